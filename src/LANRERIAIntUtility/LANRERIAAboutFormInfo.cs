using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// What the About screen shows: the company and the licensed modules.
    /// </summary>
    [DataContract]
    public class LANRERIAAboutFormInfo
    {
        [DataMember] public string CompanyName = string.Empty;
        [DataMember] public List<LANRERIAModuleMaster> Modules = new List<LANRERIAModuleMaster>();
    }
}
