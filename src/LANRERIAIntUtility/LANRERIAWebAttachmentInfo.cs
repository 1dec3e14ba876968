/*
 * Serialized attachment: a description, a file name, raw bytes, a document category reference and
 * two identifier strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebAttachmentInfo
    {
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public string FileName = string.Empty;
        /// <summary>
        /// The only field without a default, so it stays null until content is assigned.
        /// </summary>
        [DataMember]
        public byte[] Attachment;
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string DetailID = string.Empty;
        [DataMember]
        public IDName DocumentCategory = new IDName();
    }
}
