using FCAIntUtility;
using LANRERIAIntUtility;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SyreZa
{
    /// <summary>
    /// The operation of FWConfigurationService that takes two classes (TransferDataFromSQLToMySQL): Mono's host
    /// carries one bare body only, so the two arrive as the members of one body, named as its parameters are
    /// (the JSON a wrapped request of the two carries).
    /// </summary>
    public partial interface IFWConfigurationInterface
    {
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "TransferDataFromSQLToMySQL", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject TransferDataFromSQLToMySQL(FCASQLToMySQLTransferInfo info);
    }

    public partial class FWConfigurationService
    {
        LANRERIAServiceRetObject IFWConfigurationInterface.TransferDataFromSQLToMySQL(FCASQLToMySQLTransferInfo info)
        {
            return TransferDataFromSQLToMySQL(info.SQLInfo, info.MySQLInfo);
        }
    }
}
