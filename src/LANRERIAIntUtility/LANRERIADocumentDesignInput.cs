/*
 * Carries a print layout to be stored: the object type it belongs to, its format ID and the layout
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A print format layout saved from the designer.</summary>
    [DataContract]
    public class LANRERIADocumentDesignInput
    {
        [DataMember]
        public LANRERIAMenuMaster ObjectType;
        [DataMember]
        public string FormatID = string.Empty;
        /// <summary>
        /// Null until assigned, unlike the string members.
        /// </summary>
        [DataMember]
        public byte[] RepxData;
    }
}
