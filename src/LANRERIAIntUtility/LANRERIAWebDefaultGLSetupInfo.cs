/*
 * Maps one default ledger type to the GL and SL chosen for it, with GLTypeName carried as text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebDefaultGLSetupInfo
    {
        [DataMember]
        public string GLTypeName = string.Empty;

        /// <summary>
        /// Passes this object to LANRERIAInfoCleaner, so the cleaning rules live there, not here.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
        [DataMember]
        public LANRERIADefaultLedger GLType;
        [DataMember]
        public IDName GL = new IDName();
        [DataMember]
        public IDName SL = new IDName();
    }
}
