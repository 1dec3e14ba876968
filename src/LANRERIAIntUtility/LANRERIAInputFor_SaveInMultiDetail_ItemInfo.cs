/*
 * One item's entry in a multi-detail save: its list of LANRERIAWebDocMultiDetail rows and the ID,
 * ItemID, SubItemID, UPCID and parentDetailID strings that go with it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInMultiDetail_ItemInfo
    {
        [DataMember]
        public List<LANRERIAWebDocMultiDetail> lstMultiDetail = new List<LANRERIAWebDocMultiDetail>();

        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public string ItemID = string.Empty;

        [DataMember]
        public string SubItemID = string.Empty;

        [DataMember]
        public string UPCID = string.Empty;

        /// <summary>
        /// The serialized name keeps the lower-case first letter, and data-contract names are
        /// case-sensitive, so a sender must use parentDetailID exactly.
        /// </summary>
        [DataMember]
        public string parentDetailID = string.Empty;
    }
}
