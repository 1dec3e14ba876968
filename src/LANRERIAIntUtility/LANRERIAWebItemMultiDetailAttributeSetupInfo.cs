/*
 * Serializable multi-detail attribute setup: a list of detail rows plus Length, the multi-detail
 * option and the outward selection option.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebItemMultiDetailAttributeSetupInfo
    {
        /// <summary>
        /// Starts empty; rows keep their list order when serialized.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebItemMultiDetailAttributeSetupDetail> Detail = new List<LANRERIAWebItemMultiDetailAttributeSetupDetail>();
        [DataMember]
        public int Length;
        [DataMember]
        public LANRERIAMultiDetailOption MultiDetailOption;
        [DataMember]
        public LANRERIAMultiDetailOutwardSelectionOption OutwardSelection;
    }
}
