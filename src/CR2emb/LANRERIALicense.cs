using System;
using System.Collections.Generic;

namespace CR2emb
{
    /// <summary>
    /// The licence the server runs under, as Config\LANRERIALicense.xml holds it (XmlSerializer form). No licence
    /// file means no licence: every limit is 0 and no module is switched on.
    /// </summary>
    public class LANRERIALicense
    {
        /// <summary>The address the licence is issued for; the program's own links are built on it.</summary>
        public string IPAddress = string.Empty;
        public DateTime ActivationDate = DateTime.MinValue;
        public DateTime ExpiryDate = DateTime.MinValue;
        public int MaxCompanies = 0;
        public int MaxBranches = 0;
        /// <summary>The modules (numbers) the licence switches on.</summary>
        public List<int> SwitchedOnModules = new List<int>();
        /// <summary>The same modules as one comma-separated text.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string switchedOnModules
        {
            get { return SwitchedOnModules == null ? string.Empty : string.Join(",", SwitchedOnModules); }
        }
        /// <summary>Concurrent users allowed, per kind of user or client (the kind's name).</summary>
        public List<LANRERIALicenseUserLimit> ConcurrentUsers = new List<LANRERIALicenseUserLimit>();
    }

    public class LANRERIALicenseUserLimit
    {
        public string Kind = string.Empty;
        public int Count = 0;
    }
}
