using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Input of GetLatest_BPBillingChargesMaster: the rate master type, the parties (comma separated ids, empty for all),
    /// whether sub-parties are listed, and the date up to which the rate master must be valid.
    /// </summary>
    public class LANRERIAWebInputForLatestBPBillingChargesRate
    {
        public LANRERIAMenuMaster MasterType { get; set; }
        public string PartyIDs { get; set; }
        public bool SubPartyWise { get; set; }
        public string ValidUpto { get; set; }

        public LANRERIAWebInputForLatestBPBillingChargesRate()
        {
            PartyIDs = string.Empty;
            ValidUpto = string.Empty;
        }
    }
}
