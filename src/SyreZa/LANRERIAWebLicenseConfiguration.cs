using System;
using System.IO;
using System.Linq;
using CR2emb;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Reads the licence (Config\LANRERIALicense.xml) and answers its limits. The getters take the licence a
    /// caller already holds, or load it when given null; without a licence every limit is 0.
    /// </summary>
    internal static class LANRERIAWebLicenseConfiguration
    {
        internal static LANRERIALicense LoadLicenceConfiguration()
        {
            string strPath = Path.Combine(LANRERIAResourceUtility.GetPath(LANRERIAPath.Config), "LANRERIALicense.xml");
            return (LANRERIALicense)FCAXMLUtility.ReadObjectFromFile(typeof(LANRERIALicense), strPath);
        }

        private static LANRERIALicense GetLicense(LANRERIALicense license)
        {
            return license ?? LoadLicenceConfiguration();
        }

        internal static string GetLicenseIPAddress(LANRERIALicense license)
        {
            license = GetLicense(license);
            return license == null ? string.Empty : license.IPAddress;
        }

        internal static DateTime GetLicenseActivationDate(LANRERIALicense license)
        {
            license = GetLicense(license);
            return license == null ? LANRERIAConvert.DBMinimumDate : license.ActivationDate;
        }

        internal static DateTime GetLicenseExpiryDate(LANRERIALicense license)
        {
            license = GetLicense(license);
            return license == null ? LANRERIAConvert.DBMinimumDate : license.ExpiryDate;
        }

        internal static int GetLicenseMaxCompanies(LANRERIALicense license = null)
        {
            license = GetLicense(license);
            return license == null ? 0 : license.MaxCompanies;
        }

        internal static int GetLicenseMaxBranches(LANRERIALicense license)
        {
            license = GetLicense(license);
            return license == null ? 0 : license.MaxBranches;
        }

        /// <summary>The switched-on modules as a comma list for an IN (...) clause; "0" (no module) without a licence.</summary>
        internal static string GetSwitchedOnModules(LANRERIALicense license = null)
        {
            license = GetLicense(license);
            if (license == null || license.SwitchedOnModules == null || license.SwitchedOnModules.Count == 0)
            {
                return "0";
            }
            return string.Join(",", license.SwitchedOnModules);
        }

        internal static int GetMaxConcurrentUsers(LANRERIAServiceUserType userType, LANRERIALicense license)
        {
            return GetMaxConcurrentUsers<LANRERIAServiceUserType>(userType, license);
        }

        /// <summary>
        /// The limit of the licence entry whose Kind names the same kind of user or client (any of its spellings),
        /// e.g. LANRERIAServiceClientType.Web.
        /// </summary>
        internal static int GetMaxConcurrentUsers<T>(T kind, LANRERIALicense license) where T : struct
        {
            license = GetLicense(license);
            if (license == null || license.ConcurrentUsers == null)
            {
                return 0;
            }
            T entryKind;
            LANRERIALicenseUserLimit limit = license.ConcurrentUsers.FirstOrDefault(item => Enum.TryParse<T>(item.Kind, true, out entryKind) && entryKind.Equals(kind));
            return limit == null ? 0 : limit.Count;
        }
    }
}
