/*
 * Common fields shared by master records and embedded as CommonInfo in classes such as
 * LANRERIAWebManpowerRequisitionLevelMasterInfo, LANRERIAWebMobPrdMobileTestingStagesInfo and
 * LANRERIAWebNarrationMasterInfo. It carries identity (ID, Code, Name, FLName), the Inactive and
 * NewMode flags, MasterType, process and voucher status objects, and attachments.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMasterCommonInfo
    {
        [DataMember]
        public bool Inactive;
        [DataMember]
        public string FLName = string.Empty;
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public bool NewMode;
        /// <summary>
        /// DisplayJSON is kept as an opaque string; nothing here parses it.
        /// </summary>
        [DataMember]
        public string DisplayJSON = string.Empty;
        /// <summary>
        /// Each object and list member starts as a fresh instance, so two constructed masters never
        /// share them.
        /// </summary>
        [DataMember]
        public LANRERIAProcessVariables ProcessVariables = new LANRERIAProcessVariables();
        [DataMember]
        public LANRERIAVoucherStatusInfo VoucherStatusInfo = new LANRERIAVoucherStatusInfo();
        [DataMember]
        public LANRERIAWebVoucherNumberInfo Code = new LANRERIAWebVoucherNumberInfo();
        [DataMember]
        public LANRERIAMenuMaster MasterType;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public List<LANRERIAWebAttachmentInfo> AttachmentDetail = new List<LANRERIAWebAttachmentInfo>();
    }
}
