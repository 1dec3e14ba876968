/*
 * Defines a point-of-sale gift voucher as a data contract: its name and parent item, amount, the
 * card numbers issued, and the brands and stores it covers, each held as a single ID string. The
 * start and end of validity each pair a CardValidityType with both a date string and a day count.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebPOSGiftVoucherInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public IDName UnderItem = new IDName();
        [DataMember]
        public CardValidityType ValidityFromType;
        [DataMember]
        public string ValidFrom = string.Empty;
        [DataMember]
        public int ValidFromDays;
        [DataMember]
        public CardValidityType ValidityUptoType;
        [DataMember]
        public string ValidUpto = string.Empty;
        [DataMember]
        public int ValidUptoDays;
        [DataMember]
        public double Amount;
        [DataMember]
        public string BrandIDs = string.Empty;
        [DataMember]
        public string StoreIDs = string.Empty;
        [DataMember]
        public List<IDName> CardNos = new List<IDName>();
    }
}
