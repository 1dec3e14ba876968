using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAProduction
    {
        [DataMember]
        public string PlantCapacityPerDayBasedOn = string.Empty;
        [DataMember]
        public string UseBinQC = string.Empty;
        [DataMember]
        public string QualityParameterBasedOn = string.Empty;
    }
}
