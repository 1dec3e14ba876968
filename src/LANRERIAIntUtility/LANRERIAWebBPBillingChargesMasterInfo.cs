/*
 * Holds a billing charges setup: a list of per-party rate lines, plus the currency, validity
 * window, branches, parties and party category it covers. Two flags, BranchWise and SubPartyWise,
 * are also kept, and the dates travel as plain strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebBPBillingChargesMasterInfo
    {
        [DataMember]
        public List<LANRERIAWebBPBillingChargesDetailInfo> RateDetail = new List<LANRERIAWebBPBillingChargesDetailInfo>();
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public bool BranchWise;
        [DataMember]
        public bool SubPartyWise;
        [DataMember]
        public string CurrencyID = string.Empty;
        [DataMember]
        public string EffectiveFrom = string.Empty;
        [DataMember]
        public string ValidUpto = string.Empty;
        /// <summary>
        /// BranchIDs and PartyIDs are single strings that can hold several IDs; this class does not
        /// split or check them.
        /// </summary>
        [DataMember]
        public string BranchIDs = string.Empty;
        [DataMember]
        public string PartyIDs = string.Empty;
        [DataMember]
        public string PartyCategoryID = string.Empty;
    }
}
