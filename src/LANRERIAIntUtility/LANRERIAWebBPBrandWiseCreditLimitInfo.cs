/*
 * Sets a credit limit, maximum limit, credit days and grace days for one party, sub-party and
 * brand. All three are identified by plain string IDs rather than IDName pairs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebBPBrandWiseCreditLimitInfo
    {
        [DataMember]
        public string PartyID = string.Empty;

        [DataMember]
        public string SubPartyID = string.Empty;

        [DataMember]
        public string BrandID = string.Empty;

        [DataMember]
        public double CreditLimit;

        [DataMember]
        public double MaxLimit;

        [DataMember]
        public int CreditDays;

        [DataMember]
        public int GraceDays;
    }
}
