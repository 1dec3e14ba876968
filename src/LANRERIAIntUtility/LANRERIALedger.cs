using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The account a posting line goes to: the ledger, its party/sub-ledger and the sub-party.
    /// </summary>
    [DataContract]
    public partial class LANRERIALedger
    {
        [DataMember]
        public IDName Ledger = new IDName();
        [DataMember]
        public IDName Party_SubLedger = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();

        public LANRERIALedger()
        {
        }

        public LANRERIALedger(IDName ledger, IDName party_SubLedger = null, IDName subParty = null)
        {
            CopyFrom(ledger, party_SubLedger, subParty);
        }

        public void CopyFrom(LANRERIALedger source)
        {
            if (source == null)
            {
                CopyFrom((IDName)null, null, null);
                return;
            }
            CopyFrom(source.Ledger, source.Party_SubLedger, source.SubParty);
        }

        public void CopyFrom(IDName ledger, IDName party_SubLedger = null, IDName subParty = null)
        {
            Ledger.SetValue(ledger);
            Party_SubLedger.SetValue(party_SubLedger);
            SubParty.SetValue(subParty);
        }

        /// <summary>
        /// A ledger with its sub-ledger or party: the party goes in Party_SubLedger when it is a valid one,
        /// the sub-ledger otherwise.
        /// </summary>
        public void CopyFrom(IDName ledger, IDName subLedger, IDName party, IDName subParty)
        {
            IDName partySubLedger = (party != null && LANRERIAValidateData.IsValidGUID(party.id)) ? party : subLedger;
            CopyFrom(ledger, partySubLedger, subParty);
        }
    }
}
