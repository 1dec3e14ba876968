using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// The dashboard of the signed-in user (LANRERIAWebDashboard.GetDashboardData reads the request
    /// headers itself): the widgets mapped to the user with their data, and the key figures.
    /// </summary>
    public partial class FWDataService
    {
        public LANRERIAServiceRetObject GetDashboardData()
        {
            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDashboard.GetDashboardData());
        }
    }
}
