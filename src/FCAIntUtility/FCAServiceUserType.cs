using System;

namespace FCAIntUtility
{
    /// <summary>
    /// Role of a user as the dashboard configuration (FWDataService.Display_UserDashboardMapping)
    /// offers key figures and widgets by it. Values shared with LANRERIAServiceUserType keep its numbers.
    /// </summary>
    public enum FCAServiceUserType
    {
        NONE = 0,
        ADMIN = 4,
        SALES_PERSON = 9,
        PURCHASE = 14,
        HR = 15
    }
}
