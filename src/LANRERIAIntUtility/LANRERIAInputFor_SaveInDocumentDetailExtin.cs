/*
 * Per-item extra values for one document. VID and VType name the document, BranchID and DivisionID
 * place it, and lstDetail holds one ItemInfo per detail row, starting empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInDocumentDetailExtin
    {
        [DataMember]
        public string VID = string.Empty;

        [DataMember]
        public List<LANRERIAInputFor_SaveInDocumentDetailExtin_ItemInfo> lstDetail = new List<LANRERIAInputFor_SaveInDocumentDetailExtin_ItemInfo>();

        [DataMember]
        public LANRERIAMenuMaster VType;

        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public string DivisionID = string.Empty;

        /// <summary>
        /// ConvRate is 0, not 1, if the sender leaves it out.
        /// </summary>
        [DataMember]
        public double ConvRate;
    }
}
