using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// The dashboard of the signed-in user (LANRERIAWebDashboard.GetDashboardData reads the request
    /// headers itself): the widgets mapped to the user with their data, and the key figures; and the
    /// save of a user's layout, which Display_UserDashboardMapping shows.
    /// </summary>
    public partial class FWDataService
    {
        public LANRERIAServiceRetObject GetDashboardData()
        {
            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDashboard.GetDashboardData());
        }

        public LANRERIAServiceRetObject SaveUpdate_UserDashboardMapping(string UserID, LANRERIAWebUserDashboardMappingConfiguration info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null)
            {
                return FWUtilityFunction.ReturnWithQuery(ret);
            }
            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDashboard.SaveUpdate_UserDashboardMapping(ext, UserID, info));
        }
    }
}
