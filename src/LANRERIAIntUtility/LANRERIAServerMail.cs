/*
 * Serialized mail and SMS server settings. Every string starts empty, the port and timeout start
 * at 0 and the SSL flag starts false, so a new instance holds blanks rather than nulls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAServerMail
    {
        [DataMember]
        public string MailServer = string.Empty;
        [DataMember]
        public string MailHost = string.Empty;
        /// <summary>
        /// Starts at 0, which is no usable network port, so it has to be filled before a connection
        /// is made.
        /// </summary>
        [DataMember]
        public int MailPort;
        [DataMember]
        public bool MailSSLRequired;
        [DataMember]
        public int MailTimeOut;
        [DataMember]
        public string SMSServer = string.Empty;
        [DataMember]
        public string SMSUrl = string.Empty;
        [DataMember]
        public string SenderID = string.Empty;
        [DataMember]
        public string MailPassword = string.Empty;
    }
}
