/*
 * Data contract for a key ratio master with five string members that start empty;
 * SetDefaultValuesAndCleanData turns any null among them back into an empty string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebKeyRatioMasterInfo
    {
        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public string Name = string.Empty;

        [DataMember]
        public string Alias = string.Empty;

        [DataMember]
        public string KeyRatioTypeID = string.Empty;

        [DataMember]
        public string Calculation = string.Empty;

        /// <summary>
        /// Call this after deserialization. DataContractSerializer does not run field initializers,
        /// so a member missing from the payload arrives null and is reset here. Non-null values are
        /// kept exactly as they are and are not trimmed.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            ID = ID ?? string.Empty;
            Name = Name ?? string.Empty;
            Alias = Alias ?? string.Empty;
            KeyRatioTypeID = KeyRatioTypeID ?? string.Empty;
            Calculation = Calculation ?? string.Empty;
        }
    }
}
