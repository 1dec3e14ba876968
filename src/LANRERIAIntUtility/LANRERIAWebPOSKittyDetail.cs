/*
 * Pairs a branch ID with a kitty amount, forming one row of a kitty master's Detail list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebPOSKittyDetail
    {
        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public double KittyAmount;
    }
}
