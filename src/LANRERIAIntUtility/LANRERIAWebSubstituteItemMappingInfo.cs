/*
 * Carries one substitute item row with its row status and ID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebSubstituteItemMappingInfo
    {
        [DataMember]
        public LANRERIARowStatus RowStatus;

        [DataMember]
        public IDName SubstituteItem = new IDName();

        [DataMember]
        public string ID = string.Empty;

        /// <summary>
        /// Replaces null fields with empty values, because deserialization skips initializers.
        /// RowStatus is an enum and cannot be null.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            SubstituteItem = SubstituteItem ?? new IDName();
            ID = ID ?? string.Empty;
        }
    }
}
