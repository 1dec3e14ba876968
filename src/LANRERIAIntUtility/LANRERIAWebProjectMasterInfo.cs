/*
 * Holds a project master that ties a project to its group, party and branch, with a project value,
 * a remark and the shared master header.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebProjectMasterInfo
    {
        [DataMember]
        public IDName ProjectGroup = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName Branch = new IDName();
        /// <summary>
        /// StartDate and EndDate are strings that are never parsed here, so their order is not
        /// checked.
        /// </summary>
        [DataMember]
        public string StartDate = string.Empty;
        [DataMember]
        public string EndDate = string.Empty;
        [DataMember]
        public double ProjectValue;
        [DataMember]
        public string Remark = string.Empty;
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
    }
}
