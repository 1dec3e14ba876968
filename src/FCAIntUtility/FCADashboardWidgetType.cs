/*
 * Defines numeric codes for dashboard widgets, for how a widget's data is shown, and for the
 * key-figure groups. A saved FCAWebUserDashboardMapping stores these as its WidgetType, DataType
 * and key-figure values, so the numbers persist rather than the names.
 */
using System;

namespace FCAIntUtility
{
    /// <summary>
    /// Predefined dashboard widgets offered per role (FWDataService.Display_UserDashboardMapping). A saved layout
    /// stores the number, which GetDashboardData reads as a LANRERIADashboardWidgetType: each widget has the number of
    /// the one it shows there (FINANCE_MODULE_EXPENSES_MONTHWISE = Admin_DirectIndirectExpenses ...).
    /// </summary>
    public enum FCADashboardWidgetType
    {
        /// <summary>
        /// Widget values are explicit, out of order and have gaps. Changing a value breaks saved
        /// layouts that hold the old number, while moving a line changes nothing.
        /// </summary>
        NONE = 0,
        FINANCE_MODULE_CASHFLOW_MONTHWISE = 14,
        FINANCE_MODULE_CURRENTLYABILITIZ_MONTHWISE = 24,
        FINANCE_MODULE_EXPENSES_MONTHWISE = 20,
        GLOBAL_HOLIDAY_LIST = 57,
        GLOBAL_IMAGE_GALLERY = 52,
        GLOBAL_NEWS_NOTIFICATION = 53,
        GLOBAL_WORKFLOW_PENDING_APPROVAL = 54,
        HR_MODULE_NEWJOINEE_EOS = 23,
        HR_MODULE_PAYOUT_MONTHWISE = 26,
        HR_MODULE_STRENGTH_MONTHWISE = 22,
        PURCHASE_MODULE_MONTHWISE = 32,
        PURCHASE_MODULE_RECEIVABLE_AGEING_SUMMARY = 10,
        PURCHASE_MODULE_TOP_6_BRANCH = 28,
        PURCHASE_MODULE_TOP_6_BRAND = 29,
        PURCHASE_MODULE_TOP_6_CUSTOMER = 45,
        PURCHASE_MODULE_TOP_6_CUSTOMER_OVERDUE = 47,
        PURCHASE_MODULE_TOP_6_GROUP = 31,
        PURCHASE_MODULE_TOP_6_ITEMS = 30,
        SALES_MODULE_MONTHWISE = 37,
        SALES_MODULE_RECEIVABLE_AGEING_SUMMARY = 9,
        SALES_MODULE_TOP_6_BRANCH = 33,
        SALES_MODULE_TOP_6_BRAND = 34,
        SALES_MODULE_TOP_6_CUSTOMER = 42,
        SALES_MODULE_TOP_6_CUSTOMER_OVERDUE = 16,
        SALES_MODULE_TOP_6_GROUP = 35,
        SALES_MODULE_TOP_6_ITEMS = 44,
        SALES_MODULE_TOP_6_SALESPERSON = 43,
        SALES_MODULE_USER_MONTHWISE = 87,
        SALES_MODULE_USER_TOP_6_BRAND = 89,
        SALES_MODULE_USER_TOP_6_GROUP = 90,
        SALES_MODULE_USER_TOP_6_ITEMS = 91
    }

    /// <summary>
    /// NONE is 0, which is also the value of a DataType that was never set.
    /// </summary>
    public enum FCADashboardWidgetDataType
    {
        NONE = 0,
        CHART = 1,
        GRID = 2
    }

    /// <summary>
    /// NONE is 0, and the four groups run from 1 to 4.
    /// </summary>
    public enum FCADashboardKeyFigureType
    {
        NONE = 0,
        SALES = 1,
        PURCHASE = 2,
        FINANCE = 3,
        HR = 4
    }
}
