using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAGeneral
    {
        [DataMember]
        public string BaseCurrencyID = string.Empty;
        [DataMember]
        public string BaseCurrencyName = string.Empty;
        [DataMember]
        public string BranchCount = string.Empty;
        [DataMember]
        public string DisplayUserDetailWithDocument = string.Empty;
        [DataMember]
        public string ManageDocumentHistory = string.Empty;
        [DataMember]
        public string MultiLanguageApplicable = string.Empty;
        [DataMember]
        public string BusinessVertical = string.Empty;
        [DataMember]
        public string CustomizationFor = string.Empty;
        [DataMember]
        public IDName MultipleCurrency = new IDName();
        [DataMember]
        public IDName ConsolidationCurrency = new IDName();
        [DataMember]
        public string TimeFormat = string.Empty;
        [DataMember]
        public string ReportDateFormat = string.Empty;
        [DataMember]
        public string DateSeparator = string.Empty;
        [DataMember]
        public string UseNegativeAmountForReverseEntry = string.Empty;
        [DataMember]
        public string SeperateDBForLog = string.Empty;
        [DataMember]
        public string ApplyPartyTypeWiseUserRight = string.Empty;
        [DataMember]
        public string ManageSystemPerformanceLog = string.Empty;
    }
}
