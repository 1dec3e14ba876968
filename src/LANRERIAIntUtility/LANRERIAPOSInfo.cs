/*
 * Serializable point-of-sale data carried on a document: sale or return mode, row type, applied
 * promotions and their total value, campaign, markdown difference, kitty type, and the invoice it
 * is raised against.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAPOSInfo
    {
        [DataMember]
        public double PromotionAppliedValue;
        [DataMember]
        public FCAPOSSaleMode POSSalesReturn;
        [DataMember]
        public FCAPOSRowType POSRowType;
        [DataMember]
        public List<clsPromotionInfo> PromotionApplied = new List<clsPromotionInfo>();
        [DataMember]
        public IDName Campaign = new IDName();
        [DataMember]
        public double MarkDownDifference;
        [DataMember]
        public IDName POSKittyType = new IDName();
        [DataMember]
        public string POSAgainstInvoice = string.Empty;
    }
}
