using LANRERIAIntUtility;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SyreZa
{
    /// <summary>
    /// The operations that take two complex inputs, more than one JSON body can carry: the host takes each as one
    /// request and hands its parts on (a missing body reaches the operation's own null checks).
    /// </summary>
    public partial interface IFWDataInterface
    {
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveTargetData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveTargetData(FWDataServiceTargetDataRequest request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "LedgerDetailInputIsValid", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject LedgerDetailInputIsValid(FWDataServiceLedgerDetailRequest request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_AssetRevaluation", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_AssetRevaluation(FWDataServiceAssetRevaluationRequest request);
    }

    public partial class FWDataService
    {
        public LANRERIAServiceRetObject SaveTargetData(FWDataServiceTargetDataRequest request)
        {
            return SaveTargetData(request?.filter, request?.lstDetail);
        }

        public LANRERIAServiceRetObject LedgerDetailInputIsValid(FWDataServiceLedgerDetailRequest request)
        {
            return LedgerDetailInputIsValid(request?.input, request?.detail);
        }

        public LANRERIAServiceRetObject Save_AssetRevaluation(FWDataServiceAssetRevaluationRequest request)
        {
            return Save_AssetRevaluation(request?.filter, request?.info_list);
        }
    }
}
