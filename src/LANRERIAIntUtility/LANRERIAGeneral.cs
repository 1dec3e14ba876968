/*
 * Company-wide settings: the base currency ID and name, the branch count, yes/no switches, and
 * enum choices for history, language, business vertical, time and date formats. The two base
 * currency strings and ConsolidationCurrency start empty rather than null.
 */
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
        public int BranchCount;
        [DataMember]
        public LANRERIAYesNo DisplayUserDetailWithDocument;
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
        public string ConsolidationCurrency = string.Empty;
        /// <summary>
        /// TimeFormat, ReportDateFormat and DateSeparator pick a format by enum value; no format
        /// text is stored in this class.
        /// </summary>
        [DataMember]
        public LANRERIATimeFormat TimeFormat;
        [DataMember]
        public LANRERIADateTimeType ReportDateFormat;
        [DataMember]
        public LANRERIADateMaskSeperator DateSeparator;
        [DataMember]
        public LANRERIAYesNo UseNegativeAmountForReverseEntry;
        [DataMember]
        public LANRERIAYesNo SeperateDBForLog;
        [DataMember]
        public LANRERIAYesNo ApplyPartyTypeWiseUserRight;
        [DataMember]
        public LANRERIAYesNo ManageSystemPerformanceLog;
    }
}
