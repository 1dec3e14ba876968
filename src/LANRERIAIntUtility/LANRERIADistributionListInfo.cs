/*
 * A distribution list with an ID, a description and its recipients.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIADistributionListInfo
    {
        /// <summary>
        /// Empty after new, but DataContractSerializer does not run field initializers, so a
        /// payload without Detail leaves it null.
        /// </summary>
        [DataMember]
        public List<LANRERIADistributionListDetail> Detail = new List<LANRERIADistributionListDetail>();

        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public string Description = string.Empty;
    }
}
