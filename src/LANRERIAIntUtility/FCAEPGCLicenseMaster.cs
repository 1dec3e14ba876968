/*
 * Holds one licence record as a serialized data contract with no logic. The dates are kept as
 * plain strings, and the duty-save value is held in INR and in foreign currency. Status and Type
 * are enums. CommonInfo is created with the record, so it is set from construction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCAEPGCLicenseMaster
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        /// <summary>
        /// The three dates are strings with no format enforced here, and each starts empty rather
        /// than null.
        /// </summary>
        [DataMember]
        public string LicDate = string.Empty;
        [DataMember]
        public string AuthorisationDate = string.Empty;
        [DataMember]
        public string ValidUptoDate = string.Empty;
        [DataMember]
        public string AuthorisationNo = string.Empty;
        /// <summary>
        /// The INR and foreign values are separate doubles and both start at 0. Nothing here
        /// converts one into the other.
        /// </summary>
        [DataMember]
        public double DutySaveValueINR;
        [DataMember]
        public double DutySaveValueForeign;
        [DataMember]
        public string PortNo = string.Empty;
        [DataMember]
        public string Remark = string.Empty;
        /// <summary>
        /// Without an explicit value, Status and Type hold their enum's zero-valued member.
        /// </summary>
        [DataMember]
        public FCAEPGCLicStatus Status;
        [DataMember]
        public FCAEPGCLicType Type;
    }
}
