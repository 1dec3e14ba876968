/*
 * Batch details for one voucher. VID, VType, CombinedVNo and VDate name the voucher; DivisionID,
 * BranchID and GodownID place it; and Detail lists its lines.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInBatch
    {
        [DataMember]
        public string VID = string.Empty;

        [DataMember]
        public LANRERIAMenuMaster VType;

        /// <summary>
        /// Detail starts as an empty list, so lines can be added without creating it first.
        /// </summary>
        [DataMember]
        public List<LANRERIAInputFor_SaveInBatchDetail> Detail = new List<LANRERIAInputFor_SaveInBatchDetail>();

        [DataMember]
        public string DivisionID = string.Empty;

        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public string GodownID = string.Empty;

        [DataMember]
        public string CombinedVNo = string.Empty;

        [DataMember]
        public string VDate = string.Empty;
    }
}
