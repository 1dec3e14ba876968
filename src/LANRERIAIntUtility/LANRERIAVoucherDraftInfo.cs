/*
 * A serialized voucher draft: JSON text, a LANRERIAMenuMaster voucher type, a description and an
 * ID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAVoucherDraftInfo
    {
        [DataMember]
        public string JSON = string.Empty;

        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public LANRERIAMenuMaster VType;

        [DataMember]
        public string Description = string.Empty;

        /// <summary>
        /// The data-contract serializer skips field initializers, so strings missing from incoming
        /// data arrive null. Call this after deserializing to restore empty strings; VType is left
        /// as it is.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            JSON = JSON ?? string.Empty;
            ID = ID ?? string.Empty;
            Description = Description ?? string.Empty;
        }
    }
}
