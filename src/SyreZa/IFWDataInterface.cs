using FCAIntUtility;
using LANRERIAIntUtility;
using System.Data;
using System.ServiceModel.Web;
using System.ServiceModel;
using System;

namespace SyreZa
{
    /// <summary>
    /// The REST contract of FWDataService: one operation per public method, named by its UriTemplate.
    /// </summary>
    [ServiceContract]
    public partial interface IFWDataInterface
    {
        [OperationContract]
        [WebGet(UriTemplate = "Display_UserDashboardMapping?UserID={UserID}&UserType={UserType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UserDashboardMapping(string UserID, LANRERIAServiceUserType UserType);
    }
}
