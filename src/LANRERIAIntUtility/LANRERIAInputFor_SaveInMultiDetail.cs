/*
 * Wraps the multi-detail rows of one document for a save: a list of per-item entries plus the
 * document's VID, VType, branch, division, voucher-number info and date.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInMultiDetail
    {
        /// <summary>
        /// lstDetail and VNo are allocated on construction; the lower-case field name is also the
        /// serialized member name.
        /// </summary>
        [DataMember]
        public List<LANRERIAInputFor_SaveInMultiDetail_ItemInfo> lstDetail = new List<LANRERIAInputFor_SaveInMultiDetail_ItemInfo>();

        [DataMember]
        public string VID = string.Empty;

        [DataMember]
        public LANRERIAMenuMaster VType;

        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public string DivisionID = string.Empty;

        [DataMember]
        public LANRERIAWebVoucherNumberInfo VNo = new LANRERIAWebVoucherNumberInfo();

        [DataMember]
        public string VDate = string.Empty;
    }
}
