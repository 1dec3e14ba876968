/*
 * Groups the server, licence and session snapshot into three serialized parts. LicenseInfo and
 * ServerInfo are single objects, and Detail holds one row per session. The nested classes are
 * plain data contracts, and every reference member starts non-null after construction. The counts,
 * limits and times are stored as given, and nothing here compares the sessions against the licence
 * limits.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Server, licence and session information: the licence limits, the server settings and one row
    /// per signed-in session.
    /// </summary>
    [DataContract]
    public class FCANAllLoginedUserInformation
    {
        /// <summary>
        /// The three parts are created up front, so a freshly built instance has empty but non-null
        /// sections. Detail starts as an empty list.
        /// </summary>
        [DataMember] public FCANLicenseInfo LicenseInfo = new FCANLicenseInfo();
        [DataMember] public FCANServerInfo ServerInfo = new FCANServerInfo();
        [DataMember] public List<FCANUserDetail> Detail = new List<FCANUserDetail>();

        /// <summary>
        /// The licence dates are strings, and each limit is an int that starts at 0 until it is
        /// filled in.
        /// </summary>
        [DataContract]
        public class FCANLicenseInfo
        {
            [DataMember] public string ActivationDate = string.Empty;
            [DataMember] public string ExpiryDate = string.Empty;
            [DataMember] public int MaximumBranch;
            [DataMember] public int MaximumCompany;
            [DataMember] public int MaximumConcurrentUser;
            [DataMember] public int MaximumConcurrentCustomer;
            [DataMember] public int MaximumConcurrentVendor;
            [DataMember] public int MaximumConcurrentEmployee;
            [DataMember] public int MaximumDesktopUser;
            [DataMember] public int MaximumMobileUser;
            [DataMember] public int MaximumWebUser;
        }

        /// <summary>
        /// The idle limit is a whole number of minutes. The two server-name strings are kept
        /// separately and are not reconciled here.
        /// </summary>
        [DataContract]
        public class FCANServerInfo
        {
            [DataMember] public int MaxIdleTimeInMinutes;
            [DataMember] public string ServerNameFromClient = string.Empty;
            [DataMember] public string ServerName = string.Empty;
        }

        /// <summary>
        /// Each session row names its company and user as IDName pairs. The login and last-usage
        /// times are strings with no format enforced.
        /// </summary>
        [DataContract]
        public class FCANUserDetail
        {
            [DataMember] public IDName Company = new IDName();
            [DataMember] public IDName User = new IDName();
            [DataMember] public string MachineName = string.Empty;
            [DataMember] public string LogInTime = string.Empty;
            [DataMember] public string LastUsageTime = string.Empty;
            [DataMember] public string DBName = string.Empty;
            /// <summary>
            /// UserType holds the enum's zero-valued member unless it is set.
            /// </summary>
            [DataMember] public LANRERIAServiceUserType UserType;
            [DataMember] public string SessionID = string.Empty;
        }
    }
}
