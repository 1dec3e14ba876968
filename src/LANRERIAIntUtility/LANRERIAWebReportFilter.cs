/*
 * Carries the values a report run is filtered by as one data contract. These are a date range, a
 * year and month, many IDName selections for branches, parties, items, ledgers and the like, and a
 * few generic slots such as Check1, Combo1, MiscTextBox1 and the Misc selections. Every IDName
 * member starts as an empty object, so a caller sets only the filters that apply.
 * LANRERIAWebReportSchedulerInfo keeps one of these in ReportParameter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebReportFilter
    {
        [DataMember]
        public bool Check1;
        /// <summary>
        /// Starts empty, not null.
        /// </summary>
        [DataMember]
        public List<LANRERIA_DecimalFromTo> AgeingList = new List<LANRERIA_DecimalFromTo>();
        /// <summary>
        /// Unlike the IDName members, this has no initializer and stays null until set.
        /// </summary>
        [DataMember]
        public LANRERIAPrintAddress printAddress;
        /// <summary>
        /// Year and Month are plain ints with no range check here; both are zero until set.
        /// </summary>
        [DataMember]
        public int Year;
        [DataMember]
        public IDName Misc1IDs = new IDName();
        [DataMember]
        public int Month;
        /// <summary>
        /// Despite the plural names, each of these members holds one IDName object, not a list.
        /// </summary>
        [DataMember]
        public IDName BranchIDs = new IDName();
        [DataMember]
        public string UserType = string.Empty;
        [DataMember]
        public IDName PartyIDs = new IDName();
        [DataMember]
        public IDName EmployeeIDs = new IDName();
        [DataMember]
        public IDName ItemIDs = new IDName();
        [DataMember]
        public IDName SubGroupIDs = new IDName();
        /// <summary>
        /// FromDate and ToDate are strings, not DateTime values; nothing here parses them, so their
        /// format is whatever the filler uses.
        /// </summary>
        [DataMember]
        public string FromDate = string.Empty;
        [DataMember]
        public string ToDate = string.Empty;
        [DataMember]
        public int Combo1;
        /// <summary>
        /// This is a plain string, while Misc1IDs and Misc2IDs are IDName objects.
        /// </summary>
        [DataMember]
        public string Misc3IDs = string.Empty;
        [DataMember]
        public IDName DivisionIDs = new IDName();
        [DataMember]
        public IDName RegionIDs = new IDName();
        [DataMember]
        public IDName WareHouseIDs = new IDName();
        [DataMember]
        public IDName ToBranchIDs = new IDName();
        [DataMember]
        public IDName GLGroupIDs = new IDName();
        [DataMember]
        public IDName LedgerIDs = new IDName();
        [DataMember]
        public IDName SubLedgerIDs = new IDName();
        [DataMember]
        public IDName PartyGLIDs = new IDName();
        [DataMember]
        public IDName SubPartyIDs = new IDName();
        [DataMember]
        public IDName SalesExecutiveIDs = new IDName();
        [DataMember]
        public IDName TerritoryIDs = new IDName();
        [DataMember]
        public IDName MainGroupIds = new IDName();
        [DataMember]
        public IDName GroupIDs = new IDName();
        [DataMember]
        public IDName SubItemIDs = new IDName();
        [DataMember]
        public IDName UPCIDs = new IDName();
        [DataMember]
        public string ViewName = string.Empty;
        [DataMember]
        public string MiscTextBox1 = string.Empty;
        [DataMember]
        public IDName Misc2IDs = new IDName();
    }
}
