/*
 * Ledger group master holding the shared master fields and a StateID, with
 * SetDefaultValuesAndCleanData to repair nulls left by deserialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebLedgerGroupMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public string StateID = string.Empty;

        /// <summary>
        /// Replaces a null CommonInfo with a new instance and a null StateID with an empty string;
        /// it does not go into CommonInfo's own members.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            CommonInfo = CommonInfo ?? new LANRERIAWebMasterCommonInfo();
            StateID = StateID ?? string.Empty;
        }
    }
}
