/*
 * Defines a cash discount master: the shared master header, a code, what the discount is reckoned
 * on, and the list of day-based slabs in Detail, each one a LANRERIAWebCashDiscountDetail.
 */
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
        public LANRERIACashDiscountOn DiscountOn;
        [DataMember]
        public List<LANRERIAWebCashDiscountDetail> Detail = new List<LANRERIAWebCashDiscountDetail>();
    }
}
