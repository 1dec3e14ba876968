/*
 * Request for an automatic master number: the master type, a manual prefix, a description, and the
 * codes and names of the parent and grandparent the new master sits under.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebGetAutoMasterNumberInputInfo
    {
        [DataMember]
        public LANRERIAMenuMaster MasterType;
        [DataMember]
        public string ManualPrefix = string.Empty;
        [DataMember]
        public string Description = string.Empty;
        /// <summary>
        /// Parent and grandparent each come as a code and name pair of strings, not as IDName.
        /// </summary>
        [DataMember]
        public string GrandParentCode = string.Empty;
        [DataMember]
        public string GrandParentName = string.Empty;
        [DataMember]
        public string ParentCode = string.Empty;
        [DataMember]
        public string ParentName = string.Empty;
    }
}
