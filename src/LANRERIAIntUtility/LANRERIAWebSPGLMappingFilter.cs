using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The filter of the item-wise special GL mapping screen: which masters and items the
    /// mapping rows are read or replaced for (comma-separated IDs), and at which item level.
    /// </summary>
    [DataContract]
    public class LANRERIAWebSPGLMappingFilter
    {
        [DataMember]
        public string MasterIDs = string.Empty;

        [DataMember]
        public string ItemIDs = string.Empty;

        [DataMember]
        public string ItemSubGroupIDs = string.Empty;

        [DataMember]
        public string ItemGroupIDs = string.Empty;

        [DataMember]
        public FCAMappingType GLMappingType = FCAMappingType.None;

        [DataMember]
        public LANRERIAItemLevel ItemLevel = LANRERIAItemLevel.Item;
    }
}
