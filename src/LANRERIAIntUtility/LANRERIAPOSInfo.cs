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
        public string POSSalesReturn = string.Empty;
        [DataMember]
        public string POSRowType = string.Empty;
        [DataMember]
        public string PromotionApplied = string.Empty;
        [DataMember]
        public string Campaign = string.Empty;
        [DataMember]
        public string MarkDownDifference = string.Empty;
        [DataMember]
        public string POSKittyType = string.Empty;
        [DataMember]
        public string POSAgainstInvoice = string.Empty;
    }
}
