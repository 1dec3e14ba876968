/*
 * Serializable pair of a correction factor reference and its rate, which starts at 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebItemPropertyCorrectionRateDetailInfo
    {
        [DataMember]
        public IDName CorrectionFactor = new IDName();

        [DataMember]
        public double Rate;
    }
}
