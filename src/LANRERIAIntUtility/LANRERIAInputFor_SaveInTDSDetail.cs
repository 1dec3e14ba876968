/*
 * Identifies a TDS-detail save by several fields. These are the GL, SL, party and sub-party IDs,
 * the document's VID, DetailID, combined voucher number, date and VType, its branch and division,
 * and a conversion rate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInTDSDetail
    {
        [DataMember]
        public string GLID = string.Empty;

        [DataMember]
        public string PartyID = string.Empty;

        [DataMember]
        public string VID = string.Empty;

        [DataMember]
        public string DetailID = string.Empty;

        [DataMember]
        public string CombineVoucherNumber = string.Empty;

        [DataMember]
        public string VDate = string.Empty;

        [DataMember]
        public LANRERIAMenuMaster VType;

        [DataMember]
        public string SLID = string.Empty;

        [DataMember]
        public string SubPartyID = string.Empty;

        /// <summary>
        /// ConvRate defaults to 0 when not sent; nothing in this class replaces it with 1.
        /// </summary>
        [DataMember]
        public double ConvRate;

        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public string DivisionID = string.Empty;
    }
}
