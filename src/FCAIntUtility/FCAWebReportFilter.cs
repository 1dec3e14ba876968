/*
 * Collects the filter values a report request can carry, as one data contract. Selections are
 * IDName groups, text inputs and dates are strings, amounts are doubles, and ageing bands form a
 * list of LANRERIA_DecimalFromTo. Every reference member starts as an empty object or empty
 * string, so a newly built filter has no nulls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LANRERIAIntUtility;

namespace FCAIntUtility
{
    [DataContract]
    public partial class FCAWebReportFilter
    {
        [DataMember]
        public IDName Misc2IDs = new IDName();
        [DataMember]
        public IDName Misc1IDs = new IDName();
        [DataMember]
        public IDName BranchIDs = new IDName();
        [DataMember]
        public IDName BrandIDs = new IDName();
        [DataMember]
        public IDName ChkCombo1Values = new IDName();
        /// <summary>
        /// Combo1 is an int, while Combo2 and Combo3 are strings.
        /// </summary>
        [DataMember]
        public int Combo1;
        /// <summary>
        /// Month and Year start at 0, a value that no calendar month or year takes.
        /// </summary>
        [DataMember]
        public int Month;
        [DataMember]
        public int Year;
        [DataMember]
        public string MiscTextBox1 = string.Empty;
        [DataMember]
        public bool SkipZeroBalance;
        [DataMember]
        public string Combo2 = string.Empty;
        [DataMember]
        public bool Check1;
        [DataMember]
        public IDName DivisionIDs = new IDName();
        [DataMember]
        public IDName PartyIDs = new IDName();
        [DataMember]
        public IDName ProjectIDs = new IDName();
        [DataMember]
        public string MiscTextBox2 = string.Empty;
        /// <summary>
        /// Misc3IDs is a plain string, unlike Misc1IDs and Misc2IDs, which are IDName members.
        /// </summary>
        [DataMember]
        public string Misc3IDs = string.Empty;
        [DataMember]
        public string Combo3 = string.Empty;
        [DataMember]
        public double FromAmount;
        [DataMember]
        public double ToAmount;
        /// <summary>
        /// FromDate and ToDate are text, and this class neither parses nor orders them.
        /// </summary>
        [DataMember]
        public string FromDate = string.Empty;
        [DataMember]
        public string ToDate = string.Empty;
        [DataMember]
        public string MiscTextBox4 = string.Empty;
        [DataMember]
        public List<LANRERIA_DecimalFromTo> AgeingList = new List<LANRERIA_DecimalFromTo>();
        /// <summary>
        /// Declaration order does not shape the serialized form. DataContractSerializer orders
        /// members that have no Order alphabetically, so listing attributes 5 to 10 before 1 to 4
        /// changes nothing.
        /// </summary>
        [DataMember]
        public IDName ItemAttribute5IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute6IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute7IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute8IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute9IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute10IDs = new IDName();
        [DataMember]
        public IDName GLGroupIDs = new IDName();
        [DataMember]
        public IDName EmployeeIDs = new IDName();
        [DataMember]
        public IDName LedgerIDs = new IDName();
        [DataMember]
        public IDName ItemAttribute1IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute2IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute3IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute4IDs = new IDName();
        [DataMember]
        public IDName SubLedgerIDs = new IDName();
    }
}
