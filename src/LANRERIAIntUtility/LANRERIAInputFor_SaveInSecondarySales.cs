/*
 * Identifies a document for a secondary-sales save by VType, GST type, branch, division, VID,
 * date, combined voucher number and party.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInSecondarySales
    {
        [DataMember]
        public LANRERIAMenuMaster VType;

        /// <summary>
        /// GSTType is typed SalesGSTType here, while LANRERIAInputFor_UpdateTaxInfoAsPerGST carries
        /// its GSTType as a plain int, so passing a value between them needs a cast.
        /// </summary>
        [DataMember]
        public SalesGSTType GSTType;

        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public string DivisionID = string.Empty;

        [DataMember]
        public string VID = string.Empty;

        [DataMember]
        public string VDate = string.Empty;

        [DataMember]
        public string CombinedVNo = string.Empty;

        [DataMember]
        public string PartyID = string.Empty;
    }
}
