/*
 * Links a division, by DivisionID, to its GSTIN and to the user names and passwords for the EWay,
 * GSTN and EInv logins. Only the GSTN entry has no password field here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebDivisionGSTInfo
    {
        [DataMember]
        public string DivisionID = string.Empty;
        [DataMember]
        public string GSTIN = string.Empty;
        [DataMember]
        public string EWayUserName = string.Empty;
        [DataMember]
        public string EWayPassword = string.Empty;
        [DataMember]
        public string GSTNUserName = string.Empty;
        [DataMember]
        public string EInvUserName = string.Empty;
        [DataMember]
        public string EInvPassword = string.Empty;
    }
}
