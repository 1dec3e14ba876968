/*
 * Describes a party priority level with a row status, the shared master header and a level string,
 * and can restore its reference fields after deserialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebPartyPriorityMasterInfo
    {
        [DataMember]
        public LANRERIARowStatus RowStatus;

        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public string Level = string.Empty;

        /// <summary>
        /// DataContractSerializer does not run field initializers, so members absent from the
        /// payload stay null; this puts back a fresh header and an empty Level.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            CommonInfo = CommonInfo ?? new LANRERIAWebMasterCommonInfo();
            Level = Level ?? string.Empty;
        }
    }
}
