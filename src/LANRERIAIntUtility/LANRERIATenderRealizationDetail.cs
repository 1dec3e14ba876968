using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIATenderRealizationDetail
    {
        [DataMember]
        public string Realization = string.Empty;
        [DataMember]
        public string Charges = string.Empty;
        [DataMember]
        public string GL = string.Empty;
        [DataMember]
        public string SL = string.Empty;
        [DataMember]
        public IDName Store = new IDName();
        [DataMember]
        public string Remark = string.Empty;
    }
}
