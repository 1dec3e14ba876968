using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// An e-mail/SMS server the company sends through: its kind, address, port, SSL and time-out.
    /// </summary>
    [DataContract]
    public class LANRERIAWebCommunicationServerConfigurationInfo
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public ServerType ServerType;
        [DataMember] public string ServerDescription = string.Empty;
        [DataMember] public string ServerName_URL = string.Empty;
        [DataMember] public string PortNo = string.Empty;
        [DataMember] public bool SSLRequired;
        [DataMember] public int TimeOut;

        /// <summary>
        /// A row without a valid ID gets a new one; text is trimmed and never null.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            if (!LANRERIAValidateData.IsValidGUID(ID))
            {
                ID = Guid.NewGuid().ToString();
            }
            ServerDescription = (ServerDescription ?? string.Empty).Trim();
            ServerName_URL = (ServerName_URL ?? string.Empty).Trim();
            PortNo = (PortNo ?? string.Empty).Trim();
        }
    }
}
