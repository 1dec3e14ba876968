/*
 * Carries a party's opening unpaid bills for one currency, division and branch as a data contract.
 * The header keys sit beside a Detail list of bill rows, and DeleteIDs travels as a single string
 * rather than as a list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebOpeningUnPaidBillsInfo
    {
        [DataMember]
        public List<LANRERIAWebOpeningUnPaidBillsDetail> Detail = new List<LANRERIAWebOpeningUnPaidBillsDetail>();
        [DataMember]
        public string CurrencyID = string.Empty;
        [DataMember]
        public string DivisionID = string.Empty;
        [DataMember]
        public string BranchID = string.Empty;
        [DataMember]
        public string PartyID = string.Empty;
        [DataMember]
        public string SubPartyID = string.Empty;
        [DataMember]
        public string DeleteIDs = string.Empty;
        [DataMember]
        public string ID = string.Empty;
    }
}
