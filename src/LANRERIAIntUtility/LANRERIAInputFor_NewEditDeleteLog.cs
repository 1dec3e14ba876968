/*
 * Identifies one voucher for a new, edit or delete log entry by its VType, VID, number, date,
 * branch and division.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_NewEditDeleteLog
    {
        [DataMember]
        public LANRERIAMenuMaster VType;

        [DataMember]
        public string VID = string.Empty;

        [DataMember]
        public string CombineVoucherNumber = string.Empty;

        [DataMember]
        public string VDate = string.Empty;

        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public string DivisionID = string.Empty;

        /// <summary>
        /// DisplayJSON holds JSON text as a plain string and is empty when unset. Nothing here
        /// checks that it parses.
        /// </summary>
        [DataMember]
        public string DisplayJSON = string.Empty;
    }
}
