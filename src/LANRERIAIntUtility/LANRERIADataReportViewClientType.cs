/*
 * Report view client kinds numbered 1 to 14, with five more names that reuse values 9 to 13
 * instead of adding new ones.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIADataReportViewClientType
    {
        DevExpress = 1,
        SyncfusionWeb = 2,
        LANRERIAPivot = 3,
        LANRERIATreeList = 4,
        DXDocumentFormat = 5,
        Gantt = 6,
        SyncfusionWebGantt = 7,
        SyncfusionWebReporting = 8,
        GridView = 9,
        MultiLineGridHeaderView = 10,
        AccountingStyleView = 11,
        PivotView = 12,
        TreeView = 13,
        ExcelReports = 14,
        /// <summary>
        /// An alias and its target are the same value, so comparisons cannot tell them apart and
        /// ToString may print either name.
        /// </summary>
        DevExpressView = GridView,
        DevExpressViewEx = MultiLineGridHeaderView,
        DevExpressNewView = AccountingStyleView,
        DevExpressPivot = PivotView,
        ITreeView = TreeView
    }
}
