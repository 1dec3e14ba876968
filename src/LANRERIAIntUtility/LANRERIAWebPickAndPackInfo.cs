/*
 * Groups pick-and-pack item lines under one ID and description, tagged with a menu type in VType.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebPickAndPackInfo
    {
        [DataMember]
        public List<LANRERIAWebPickAndPackDetail> ItemDetail = new List<LANRERIAWebPickAndPackDetail>();

        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public string Description = string.Empty;

        [DataMember]
        public LANRERIAMenuMaster VType;

        /// <summary>
        /// Restores an empty list and empty strings where deserialization left nulls. The rows
        /// inside ItemDetail are not cleaned, and VType needs no default because it is an enum.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            ItemDetail = ItemDetail ?? new List<LANRERIAWebPickAndPackDetail>();
            ID = ID ?? string.Empty;
            Description = Description ?? string.Empty;
        }
    }
}
