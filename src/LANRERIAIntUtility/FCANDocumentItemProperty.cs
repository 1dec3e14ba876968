/*
 * Bundles a document's item-level defaults as one serialized contract. It holds groupwise default
 * sub-items, item extension entries, an attribute behaviour option and two lists of attribute
 * default or skip rows. All lists start empty but non-null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANDocumentItemProperty
    {
        [DataMember]
        public List<FCANDocumentDefaultSubItemGroupwise> DefaultSubItemListGroupwise = new List<FCANDocumentDefaultSubItemGroupwise>();
        [DataMember]
        public List<FCANDocumentItemExtin> ItemExtinList = new List<FCANDocumentItemExtin>();
        [DataMember]
        public FCASDAttributeBehaviourForUI AttributeBehaviour;
        /// <summary>
        /// Both lists use FCANDocumentDefaultSDAttribute, so a row's skip flag and attribute_index
        /// are read the same way in either list.
        /// </summary>
        [DataMember]
        public List<FCANDocumentDefaultSDAttribute> DefaultSDAttributeList_forGroup = new List<FCANDocumentDefaultSDAttribute>();
        [DataMember]
        public List<FCANDocumentDefaultSDAttribute> SkipOrDefaultSDAttributeList_AllGroups = new List<FCANDocumentDefaultSDAttribute>();
    }
}
