/*
 * Holds one perquisite line of a claim: index, limit, consumed and available amounts, the amount
 * and the claim, each stored as given rather than derived from the others.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebPerquisiteClaimDetail
    {
        public double AlreadyConsumed;
        public double Amount;
        public string ID = string.Empty;
        public double Limit;
        public int PerqIndex;
        public double AvailableLimit;
        public double Claim;
    }
}
