/*
 * The constructor sets every string filter to empty, so a filter the caller skips reads as empty
 * rather than null. ObjectID, DocumentStatus and Sequence start at their zero values.
 */
using System;

namespace LANRERIAIntUtility
{
    /// <summary>What FWListFunction.GetEditListData lists: the screen (ObjectID), its parent, branch, period, status and one record.</summary>
    public class LANRERIAInputFor_EditList
    {
        public LANRERIAMenuMaster ObjectID { get; set; }
        public string ID { get; set; }
        public string ParentID { get; set; }
        public string BranchID { get; set; }
        /// <summary>
        /// FromDate and ToDate are strings, not DateTime values, so nothing here checks their
        /// format.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public LANRERIADocumentStatus DocumentStatus { get; set; }
        public int Sequence { get; set; }

        public LANRERIAInputFor_EditList()
        {
            ID = "";
            ParentID = "";
            BranchID = "";
            FromDate = "";
            ToDate = "";
        }
    }
}
