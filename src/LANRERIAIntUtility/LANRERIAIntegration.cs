/*
 * Holds integration settings as a data contract. It has a yes/no update switch, a nested
 * LANRERIAAlignBooksIntegration allocated on construction, and service and messaging URLs. User
 * names, keys and passwords are plain strings, alongside an int timer and a bool switch.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAIntegration
    {
        [DataMember]
        public LANRERIAYesNo UpdateSalesInAlignBooks;
        /// <summary>
        /// These keys and passwords are ordinary [DataMember] strings, so they are written out
        /// whenever this object is serialized.
        /// </summary>
        [DataMember]
        public string BajajFinanceSecuritykey = string.Empty;
        [DataMember]
        public string WebServiceURL = string.Empty;
        [DataMember]
        public string WhatsAppURL = string.Empty;
        [DataMember]
        public string WhatsAppUserName = string.Empty;
        [DataMember]
        public string WhatsAppPassword = string.Empty;
        /// <summary>
        /// The lower-case key field names are the serialized member names exactly as written.
        /// </summary>
        [DataMember]
        public string google_api_key = string.Empty;
        [DataMember]
        public string google_api_key_attendance = string.Empty;
        /// <summary>
        /// tracking_timer is an int that stays 0 until set.
        /// </summary>
        [DataMember]
        public int tracking_timer;
        [DataMember]
        public LANRERIAAlignBooksIntegration AlignBooksIntegration = new LANRERIAAlignBooksIntegration();
        [DataMember]
        public string MobiKwickProcessURL = string.Empty;
        [DataMember]
        public string MobiKwickMID = string.Empty;
        [DataMember]
        public string MobiKwickMerchantName = string.Empty;
        [DataMember]
        public string MobiKwickSecretKey = string.Empty;
        [DataMember]
        public bool MobiKwickSIEnabled;
    }
}
