/*
 * Holds a project site master: the shared header, branch, address, site type and project, each
 * reference starting non-null through its initializer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebProjectSiteMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public IDName Branch = new IDName();
        [DataMember]
        public LANRERIAAddress Address = new LANRERIAAddress();
        [DataMember]
        public IDName SiteType = new IDName();
        [DataMember]
        public IDName Project = new IDName();
    }
}
