using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebCashDiscountMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public string Code = string.Empty;
        [DataMember]
        public string DiscountOn = string.Empty;
        [DataMember]
        public List<LANRERIAWebCashDiscountDetail> Detail = new List<LANRERIAWebCashDiscountDetail>();
    }
}
