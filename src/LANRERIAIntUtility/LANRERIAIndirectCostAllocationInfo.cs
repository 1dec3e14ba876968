/*
 * One share of an indirect cost: the Percentage that goes to Ledger, together with an Attribute.
 * Nothing in this class checks that the shares add up to a total or that Percentage stays in any
 * range.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAIndirectCostAllocationInfo
    {
        [DataMember]
        public double Percentage;

        [DataMember]
        public IDName Ledger = new IDName();

        [DataMember]
        public IDName Attribute = new IDName();
    }
}
