/*
 * Groups recipients under one list ID and Name; Detail holds one LANRERIAWebMailDistributionDetail
 * per recipient and starts empty, not null, on a constructed instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A named list of e-mail/SMS recipients.
    /// </summary>
    [DataContract]
    public class LANRERIAWebMailDistributionListInfo
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public string Name = string.Empty;
        [DataMember] public List<LANRERIAWebMailDistributionDetail> Detail = new List<LANRERIAWebMailDistributionDetail>();
    }
}
