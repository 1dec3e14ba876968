/*
 * Carries one license record as a data contract: common master info, license date, file number,
 * duty-save values in INR and in foreign currency, port number and a status.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCAROSLicenseMaster
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        /// <summary>
        /// LicDate is text, so its format is set by whoever sends it.
        /// </summary>
        [DataMember]
        public string LicDate = string.Empty;
        [DataMember]
        public string FileNo = string.Empty;
        [DataMember]
        public double DutySaveValueINR;
        [DataMember]
        public double DutySaveValueForeign;
        [DataMember]
        public string PortNo = string.Empty;
        [DataMember]
        public FCAROSCTLLicStatus Status;
    }
}
