/*
 * Request shape for item-level mapping: ID filters as plain strings, plus an item level selector.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebInputForItemLevelMapping
    {
        /// <summary>
        /// Empty string, not null, on a new instance; the other string filters start the same way.
        /// </summary>
        [DataMember]
        public string ItemIDs = string.Empty;

        [DataMember]
        public string ItemSubGroupIDs = string.Empty;

        [DataMember]
        public string ItemGroupIDs = string.Empty;

        [DataMember]
        public string BranchWarehouseID = string.Empty;

        [DataMember]
        public LANRERIAItemLevel ItemLevel;
    }
}
