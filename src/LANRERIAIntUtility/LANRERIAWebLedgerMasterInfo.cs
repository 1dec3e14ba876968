/*
 * Data contract for a ledger master. It holds the ledger type, group placement and nature, budget
 * template, depreciation and accumulated depreciation GL/SL references, and bank details. It also
 * holds flags for TDS, sub-ledger and the employee link, and two fixed-size attribute
 * applicability arrays.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebLedgerMasterInfo
    {
        /// <summary>
        /// Starts as ten false flags, but deserialization replaces the array with whatever length
        /// the payload carries, so code that indexes it should check Length.
        /// </summary>
        [DataMember]
        public bool[] AttributeApplicable = new bool[10];
        [DataMember]
        public LANRERIALedgerType LedgerType;
        /// <summary>
        /// Starts as five false flags; the same Length caveat as AttributeApplicable applies after
        /// deserialization.
        /// </summary>
        [DataMember]
        public bool[] MDAttributeApplicable = new bool[5];
        [DataMember]
        public string CurrencyIDs = string.Empty;
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        /// <summary>
        /// This string field shares its name with the IDName type used by UnderGroup and the
        /// depreciation members; type positions still resolve to the type.
        /// </summary>
        [DataMember]
        public string IDName = string.Empty;
        [DataMember]
        public IDName UnderGroup = new IDName();
        [DataMember]
        public GLMainGroupType MainGroupType;
        [DataMember]
        public bool LinkWithEmployee;
        [DataMember]
        public IDName BudgetTemplate = new IDName();
        [DataMember]
        public IDName DepreciationGL = new IDName();
        [DataMember]
        public IDName DepreciationSL = new IDName();
        [DataMember]
        public IDName AccumulatedDepreciationGL = new IDName();
        [DataMember]
        public IDName AccumulatedDepreciationSL = new IDName();
        [DataMember]
        public bool TDSApplicable;
        [DataMember]
        public LANRERIABank Bank = new LANRERIABank();
        [DataMember]
        public GLNatureType LedgerGroupNature;
        [DataMember]
        public bool SubLedger;
    }
}
