/*
 * Attachments for one voucher. AttachmentDetail lists them and starts empty; VID, VType,
 * CombineVoucherNumber and VDate say which voucher they belong to.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveAttachment
    {
        [DataMember]
        public List<LANRERIAWebAttachmentInfo> AttachmentDetail = new List<LANRERIAWebAttachmentInfo>();

        [DataMember]
        public string VID = string.Empty;

        [DataMember]
        public LANRERIAMenuMaster VType;

        [DataMember]
        public string CombineVoucherNumber = string.Empty;

        [DataMember]
        public string VDate = string.Empty;
    }
}
