/*
 * Asks for a ledger's details in context: the ledger and sub-ledger, party and sub-party, branch,
 * division, the voucher date as text, and the voucher itself. Every member is a string that starts
 * empty, so an omitted filter reads as empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAInputFor_GetLedgerInfo
    {
        [DataMember]
        public string LedgerID = string.Empty;
        [DataMember]
        public string SubLedgerID = string.Empty;
        [DataMember]
        public string PartyID = string.Empty;
        [DataMember]
        public string SubPartyID = string.Empty;
        [DataMember]
        public string BranchID = string.Empty;
        [DataMember]
        public string DivisionID = string.Empty;
        [DataMember]
        public string VDate = string.Empty;
        [DataMember]
        public string VoucherID = string.Empty;
    }
}
