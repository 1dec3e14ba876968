using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIATenderRealizationInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public string DebitGL = string.Empty;
        [DataMember]
        public string DebitSL = string.Empty;
        [DataMember]
        public string ChargesGL = string.Empty;
        [DataMember]
        public string ChargesSL = string.Empty;
        [DataMember]
        public List<LANRERIATenderRealizationDetail> Detail = new List<LANRERIATenderRealizationDetail>();
    }
}
