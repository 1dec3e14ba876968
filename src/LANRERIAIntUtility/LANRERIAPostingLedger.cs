using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // A posting GL of a document or line (ledger and party/sub-ledger): the LANRERIALedger the posting code takes.
    [DataContract]
    public partial class LANRERIAPostingLedger : LANRERIALedger
    {
    }
}
