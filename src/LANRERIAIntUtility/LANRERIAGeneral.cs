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
        public LANRERIAManageDocumentHistory ManageDocumentHistory;
        [DataMember]
        public LANRERIAYesNo MultiLanguageApplicable;
        [DataMember]
        public LANRERIABusinessVertical BusinessVertical;
        [DataMember]
        public LANRERIACustomizationFor CustomizationFor;
        [DataMember]
        public LANRERIAYesNo MultipleCurrency;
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
        public LANRERIAYesNo SeperateDBForLog;
        [DataMember]
        public LANRERIAYesNo ApplyPartyTypeWiseUserRight;
        [DataMember]
        public LANRERIAYesNo ManageSystemPerformanceLog;
    }
}
