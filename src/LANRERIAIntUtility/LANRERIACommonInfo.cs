/*
 * Carries the header data shared by documents and masters: branch and division, voucher type,
 * number and date, reference number and date, narration, and a master's name, code and status.
 * Everything except Branch and Division is a plain string that starts empty, so a new instance
 * holds no nulls. Dates, IDs and the JSON text are held as text here and are not parsed or
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIACommonInfo
    {
        /// <summary>
        /// A fresh IDName is created for each instance, so Branch and Division are never shared
        /// between objects.
        /// </summary>
        [DataMember]
        public IDName Branch = new IDName();
        [DataMember]
        public string AttachmentDetail = string.Empty;
        [DataMember]
        public string VType = string.Empty;
        [DataMember]
        public string ID = string.Empty;
        /// <summary>
        /// VDate and ReferenceDate are strings, so their format is whatever the writer puts in.
        /// </summary>
        [DataMember]
        public string VDate = string.Empty;
        [DataMember]
        public string DetailDeleteIDs = string.Empty;
        [DataMember]
        public IDName Division = new IDName();
        [DataMember]
        public string VNo = string.Empty;
        [DataMember]
        public string ReferenceNo = string.Empty;
        [DataMember]
        public string ReferenceDate = string.Empty;
        [DataMember]
        public string Narration = string.Empty;
        [DataMember]
        public string Classification = string.Empty;
        [DataMember]
        public string PostingGLLedgerAttributes = string.Empty;
        [DataMember]
        public string NewMode = string.Empty;
        [DataMember]
        public string GetDeleteIDs = string.Empty;
        [DataMember]
        public string VoucherProcessVariables = string.Empty;
        [DataMember]
        public string VoucherStatusInfo = string.Empty;
        [DataMember]
        public string DisplayJSON = string.Empty;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string MasterType = string.Empty;
        [DataMember]
        public string Code = string.Empty;
        /// <summary>
        /// Inactive is a string rather than a bool, so any text can be stored in it.
        /// </summary>
        [DataMember]
        public string Inactive = string.Empty;
        [DataMember]
        public string FLName = string.Empty;
    }
}
