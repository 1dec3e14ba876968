/*
 * Holds a team member row as a row ID string and an employee reference.
 */
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>One employee of a project team.</summary>
    [DataContract]
    public partial class LANRERIAWebProjectTeamMappingMasterInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName Employee = new IDName();
    }
}
