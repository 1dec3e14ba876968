/*
 * One contact person of a party: id, name, designation and a full address, with IsDefault marking
 * the preferred contact. Nothing here limits how many contacts can be marked default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebContactPersonInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string Designation = string.Empty;
        [DataMember]
        public LANRERIAAddress Address = new LANRERIAAddress();
        [DataMember]
        public bool IsDefault;
    }
}
