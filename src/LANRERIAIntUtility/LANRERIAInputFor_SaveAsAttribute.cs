/*
 * Carries an attribute to be saved as a master: its ID, name and code, the MasterType it is saved
 * under, and the Prefix, VNo and Suffix of its number.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveAsAttribute
    {
        [DataMember]
        public string AttributeID = string.Empty;

        [DataMember]
        public string AttributeName = string.Empty;

        [DataMember]
        public string AttributeCode = string.Empty;

        [DataMember]
        public LANRERIAMenuMaster MasterType;

        [DataMember]
        public string Prefix = string.Empty;

        [DataMember]
        public int VNo;

        [DataMember]
        public string Suffix = string.Empty;

        [DataMember]
        public string DutyDrawBack = string.Empty;

        /// <summary>
        /// Inactive is an int, not a bool, and it starts at 0.
        /// </summary>
        [DataMember]
        public int Inactive;
    }
}
