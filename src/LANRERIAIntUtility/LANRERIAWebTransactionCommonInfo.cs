/*
 * Gathers the fields shared by transaction documents: ids and numbering, date, branch and
 * division, narration, status and process data, attachments, posting attributes, classification
 * and reference. Documents hold one of these as CommonInfo and build their numbering, exception
 * and authorization requests from it. The fields read there, VType, VDate, NewMode, ID, VNo,
 * Branch and Division, must therefore be filled before those calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebTransactionCommonInfo
    {
        [DataMember]
        public string DetailDeleteIDs = string.Empty;
        [DataMember]
        public string Narration = string.Empty;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public LANRERIAWebVoucherNumberInfo Code = new LANRERIAWebVoucherNumberInfo();
        [DataMember]
        public string FLName = string.Empty;
        [DataMember]
        public bool Inactive;
        [DataMember]
        public string DisplayJSON = string.Empty;
        [DataMember]
        public LANRERIAMenuMaster MasterType;
        [DataMember]
        public LANRERIAVoucherProcessVariables VoucherProcessVariables = new LANRERIAVoucherProcessVariables();
        [DataMember]
        public LANRERIAVoucherStatusInfo VoucherStatusInfo = new LANRERIAVoucherStatusInfo();
        [DataMember]
        public LANRERIAMenuMaster VType;
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public LANRERIAWebVoucherNumberInfo VNo = new LANRERIAWebVoucherNumberInfo();
        /// <summary>
        /// VDate is a string. The numbering request converts it to a DateTime, while the exception
        /// request passes it as is, so its format must suit LANRERIAConvert.ToDateTimeFromString.
        /// </summary>
        [DataMember]
        public string VDate = string.Empty;
        [DataMember]
        public IDName Division = new IDName();
        [DataMember]
        public IDName Branch = new IDName();
        [DataMember]
        public List<LANRERIAWebAttachmentInfo> AttachmentDetail = new List<LANRERIAWebAttachmentInfo>();
        [DataMember]
        public LANRERIAWebAttributes PostingGLLedgerAttributes = new LANRERIAWebAttributes();
        [DataMember]
        public IDName Classification = new IDName();
        [DataMember]
        public bool NewMode;
        [DataMember]
        public string ReferenceNo = string.Empty;
        [DataMember]
        public string ReferenceDate = string.Empty;
    }
}
