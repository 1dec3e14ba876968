/*
 * One exclusion window for a loyalty card master, given as FromPeriod and ToPeriod strings with no
 * format or ordering check.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebLoyaltyCardMasterExclusionDetail
    {
        [DataMember]
        public string FromPeriod = string.Empty;

        [DataMember]
        public string ToPeriod = string.Empty;
    }
}
