using System;

namespace FCAIntUtility
{
    /// <summary>Predefined dashboard widgets offered per role (FWDataService.Display_UserDashboardMapping).</summary>
    public enum FCADashboardWidgetType
    {
        NONE = 0,
        FINANCE_MODULE_CASHFLOW_MONTHWISE = 1,
        FINANCE_MODULE_CURRENTLYABILITIZ_MONTHWISE = 2,
        FINANCE_MODULE_EXPENSES_MONTHWISE = 3,
        GLOBAL_HOLIDAY_LIST = 4,
        GLOBAL_IMAGE_GALLERY = 5,
        GLOBAL_NEWS_NOTIFICATION = 6,
        GLOBAL_WORKFLOW_PENDING_APPROVAL = 7,
        HR_MODULE_NEWJOINEE_EOS = 8,
        HR_MODULE_PAYOUT_MONTHWISE = 9,
        HR_MODULE_STRENGTH_MONTHWISE = 10,
        PURCHASE_MODULE_MONTHWISE = 11,
        PURCHASE_MODULE_RECEIVABLE_AGEING_SUMMARY = 12,
        PURCHASE_MODULE_TOP_6_BRANCH = 13,
        PURCHASE_MODULE_TOP_6_BRAND = 14,
        PURCHASE_MODULE_TOP_6_CUSTOMER = 15,
        PURCHASE_MODULE_TOP_6_CUSTOMER_OVERDUE = 16,
        PURCHASE_MODULE_TOP_6_GROUP = 17,
        PURCHASE_MODULE_TOP_6_ITEMS = 18,
        SALES_MODULE_MONTHWISE = 19,
        SALES_MODULE_RECEIVABLE_AGEING_SUMMARY = 20,
        SALES_MODULE_TOP_6_BRANCH = 21,
        SALES_MODULE_TOP_6_BRAND = 22,
        SALES_MODULE_TOP_6_CUSTOMER = 23,
        SALES_MODULE_TOP_6_CUSTOMER_OVERDUE = 24,
        SALES_MODULE_TOP_6_GROUP = 25,
        SALES_MODULE_TOP_6_ITEMS = 26,
        SALES_MODULE_TOP_6_SALESPERSON = 27,
        SALES_MODULE_USER_MONTHWISE = 28,
        SALES_MODULE_USER_TOP_6_BRAND = 29,
        SALES_MODULE_USER_TOP_6_GROUP = 30,
        SALES_MODULE_USER_TOP_6_ITEMS = 31
    }

    public enum FCADashboardWidgetDataType
    {
        NONE = 0,
        CHART = 1,
        GRID = 2
    }

    public enum FCADashboardKeyFigureType
    {
        NONE = 0,
        SALES = 1,
        PURCHASE = 2,
        FINANCE = 3,
        HR = 4
    }
}
