/*
 * Holds four depreciation rates for one GL (IT_SLM, IT_WDM, CA_SLM and CA_WDM), each a double that
 * is 0 until set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebDepreciationRateDetailInfo
    {
        [DataMember]
        public IDName GL = new IDName();
        [DataMember]
        public double IT_SLM;
        [DataMember]
        public double IT_WDM;
        [DataMember]
        public double CA_SLM;
        [DataMember]
        public double CA_WDM;
    }
}
