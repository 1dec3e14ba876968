/*
 * One recipient in a distribution list: a name plus the phone and email to reach them, each
 * serialized and empty by default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIADistributionListDetail
    {
        [DataMember]
        public string Name = string.Empty;

        [DataMember]
        public string Phone = string.Empty;

        [DataMember]
        public string Email = string.Empty;
    }
}
