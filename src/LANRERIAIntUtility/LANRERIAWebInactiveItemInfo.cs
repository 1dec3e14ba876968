/*
 * Pairs one item ID with a list of voucher types, given as LANRERIAMenuMaster values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebInactiveItemInfo
    {
        [DataMember]
        public string ItemID = string.Empty;

        [DataMember]
        public List<LANRERIAMenuMaster> VoucherTypes = new List<LANRERIAMenuMaster>();
    }
}
