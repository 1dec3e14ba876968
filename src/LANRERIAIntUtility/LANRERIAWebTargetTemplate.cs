using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebTargetTemplate
    {
        [DataMember]
        public string Periodicity = string.Empty;
        [DataMember]
        public string Level2 = string.Empty;
        [DataMember]
        public string Level1 = string.Empty;
        [DataMember]
        public Guid ID;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string TargetBasedOn = string.Empty;
        [DataMember]
        public string TargetFor = string.Empty;
    }
}
