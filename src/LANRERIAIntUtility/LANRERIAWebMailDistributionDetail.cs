/*
 * Holds one recipient's contact strings, each starting empty rather than null, plus a Type that
 * tags the row with a LANRERIAWebEmailSMSSendTo value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One recipient of a mail distribution list.
    /// </summary>
    [DataContract]
    public class LANRERIAWebMailDistributionDetail
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public string Name = string.Empty;
        [DataMember] public string MobileNo = string.Empty;
        [DataMember] public string Email = string.Empty;
        [DataMember] public string Fax = string.Empty;
        /// <summary>
        /// Left unset, Type holds the enum's zero value.
        /// </summary>
        [DataMember] public LANRERIAWebEmailSMSSendTo Type;
    }
}
