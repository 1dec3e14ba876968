using LANRERIAIntUtility;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SyreZa
{
    /// <summary>
    /// SaveUpdate_ProjectTeamMappingMaster takes two objects and a list, more than one JSON body can carry: the host
    /// takes them as one request (FWBusinessVerticleProjectTeamMappingRequest) and hands them on.
    /// </summary>
    public partial interface IFWBusinessVerticleInterface
    {
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ProjectTeamMappingMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ProjectTeamMappingMaster(FWBusinessVerticleProjectTeamMappingRequest request);
    }

    public partial class FWBusinessVerticleService
    {
        public LANRERIAServiceRetObject SaveUpdate_ProjectTeamMappingMaster(FWBusinessVerticleProjectTeamMappingRequest request)
        {
            if (request == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: request")); }
            return SaveUpdate_ProjectTeamMappingMaster(request.MasterType, request.ProjectTeam, request.info_list);
        }
    }
}
