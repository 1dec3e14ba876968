/*
 * Image gallery entry: an ID, a date, a subject, the user types it targets, the image data as a
 * string, and an Inactive flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebImageGallaryConfigurationInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Date = string.Empty;
        [DataMember]
        public string Subject = string.Empty;
        [DataMember]
        public string UserTypes = string.Empty;
        /// <summary>
        /// Because ImageData is a string, binary image content must be carried as text; no encoding
        /// is set here.
        /// </summary>
        [DataMember]
        public string ImageData = string.Empty;
        [DataMember]
        public bool Inactive;
    }
}
