/*
 * Pairs a Plan with an int Frequency as one serializable detail row; Plan starts as a fresh IDName
 * and Frequency at 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebMachineMasterMaintenenanceDetail
    {
        [DataMember]
        public IDName Plan = new IDName();

        [DataMember]
        public int Frequency;
    }
}
