using System.Collections.Generic;
using System.Runtime.Serialization;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// SaveUpdate_ProjectTeamMappingMaster's input as one body the host can carry: the menu the mapping is made from,
    /// the project team and its employees.
    /// </summary>
    [DataContract]
    public class FWBusinessVerticleProjectTeamMappingRequest
    {
        [DataMember]
        public LANRERIAMenuMaster MasterType;
        [DataMember]
        public IDName ProjectTeam = new IDName();
        [DataMember]
        public List<LANRERIAWebProjectTeamMappingMasterInfo> info_list = new List<LANRERIAWebProjectTeamMappingMasterInfo>();
    }
}
