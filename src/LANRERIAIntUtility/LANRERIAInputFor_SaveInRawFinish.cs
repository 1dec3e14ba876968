/*
 * Carries the item-detail rows of one document for a save, with its VID, division, branch, VType,
 * voucher-number info and date; Detail and VNo are allocated on construction, and VType is left at
 * its default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInRawFinish
    {
        [DataMember]
        public List<LANRERIAWebDocItemDetail> Detail = new List<LANRERIAWebDocItemDetail>();

        [DataMember]
        public string VID = string.Empty;

        [DataMember]
        public string DivisionID = string.Empty;

        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public LANRERIAMenuMaster VType;

        [DataMember]
        public LANRERIAWebVoucherNumberInfo VNo = new LANRERIAWebVoucherNumberInfo();

        [DataMember]
        public string VDate = string.Empty;
    }
}
