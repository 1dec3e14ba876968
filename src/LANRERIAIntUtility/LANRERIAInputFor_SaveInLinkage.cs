/*
 * Describes a linkage save: the document's VType and the one named ParentDocumentOnUI, its VID,
 * branch, division and date, plus a list of LANRERIAInputFor_SaveInLinkageDetail rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInLinkage
    {
        [DataMember]
        public LANRERIAMenuMaster VType;

        [DataMember]
        public LANRERIAMenuMaster ParentDocumentOnUI;

        /// <summary>
        /// Detail starts empty, so an input with no rows serializes as an empty list rather than
        /// null.
        /// </summary>
        [DataMember]
        public List<LANRERIAInputFor_SaveInLinkageDetail> Detail = new List<LANRERIAInputFor_SaveInLinkageDetail>();

        [DataMember]
        public string VID = string.Empty;

        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public string DivisionID = string.Empty;

        [DataMember]
        public string VDate = string.Empty;
    }
}
