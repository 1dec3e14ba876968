/*
 * Holds the settings for one external accounting connection: base URL, login, API key, cut-off
 * date, item level, and the enterprise, company and user ids used with it.
 */
using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    // The AlignBooks connection of the company-division setup.
    [DataContract]
    public partial class LANRERIAAlignBooksIntegration
    {
        [DataMember]
        public string BaseURL = string.Empty;
        [DataMember]
        public string UserName = string.Empty;
        [DataMember]
        public string Password = string.Empty;
        [DataMember]
        public string APIKey = string.Empty;
        /// <summary>
        /// CutOffDate is text, not a date type, so its format is up to whoever sends it.
        /// </summary>
        [DataMember]
        public string CutOffDate = string.Empty;
        [DataMember]
        public LANRERIAAlignBookItemLevel ItemLevel;
        [DataMember]
        public string EnterpriseID = string.Empty;
        [DataMember]
        public string CompanyID = string.Empty;
        [DataMember]
        public string UserID = string.Empty;
    }
}
