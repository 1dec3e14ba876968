/*
 * Turns a dashboard widget type into a ready-to-run T-SQL query plus the metadata that describes
 * its result: grid columns, a chart argument and series, or notification and gallery field names.
 * GetStaticDashBoardConfiguration switches on the widget type. Where a branch asks for it, it
 * narrows the query by the caller's user type and ID, then returns the filled item. Only the
 * brandwise-sales branch reads the database itself, to learn the brand names it pivots on. Queries
 * are built by string concatenation: enum members are embedded through GetHashCode, caller text
 * goes through EscapeSqlText, and tokens such as @Last6Month, @AcctFrom, @PartyID and
 * [FilterParam1] stay in the text for the code that runs Query. Most sales and ledger amounts are
 * divided by 1000.0, so they show in thousands.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;

namespace SyreZa
{
    internal static partial class LANRERIAWebDashboard
    {
        /// <summary>
        /// Builds the configuration for one widget type. The locals strUserFilter and
        /// strTransUserFilter start empty on every call and collect extra And conditions.
        /// strUserFilter targets the document header (alias B or O) and strTransUserFilter the
        /// transaction table (alias TM). Each branch either appends to them or overwrites them
        /// outright. strErrorInfo is set to empty first and is changed only by the brand lookup;
        /// when that lookup fails the method returns null instead of an item.
        /// </summary>
        private static LANRERIAWebDashboardItem GetStaticDashBoardConfiguration(LANRERIADashboardWidgetType WidgetType, APIExtendedData apiData, out string strErrorInfo)
        {
            // Both filters are built as " And ..." fragments so they can be appended after any
            // existing condition without adjusting connectors; an empty filter adds nothing to the
            // query.
            string strUserFilter = string.Empty, strTransUserFilter = string.Empty;
            strErrorInfo = string.Empty;

            // The item is created before the switch so every branch only fills in Title, Query,
            // columns and chart. A widget type without a matching case still gets this item back
            // with only what its constructor sets.
            LANRERIAWebDashboardItem ret = new LANRERIAWebDashboardItem();

            // Each case sets its own Title and Query and then describes the result columns. Field
            // names passed to the column and chart objects must equal the column aliases the query
            // returns, because they are the only link between the two.
            switch (WidgetType)
            {
                // Monthly sales against collections since @Last6Month. Two grouped subqueries are
                // stacked with UNION ALL, each tagging its rows 'Sales' or 'Collection' along with
                // a month key. The outer query folds them into one row per month with conditional
                // sums. Example: sales of 125.0 and collections of 80.0 in March 2024 arrive as
                // two rows and leave as one row '03 - 2024', 125.0, 80.0. A month with sales but
                // no receipts gets Collection 0.
                case LANRERIADashboardWidgetType.Admin_SalesSummary:
                    {
                        ret.Title = "Sales & Collection";

                        // Customer and customer-group logins see only their own documents. user_id
                        // is matched against PartyID on both the bill side (B) and the receipt
                        // side (TM), with single quotes doubled by EscapeSqlText so the value
                        // stays inside its literal. Every other user type passes through without a
                        // party condition.
                        if (apiData.user_type == LANRERIAServiceUserType.Customer || apiData.user_type == LANRERIAServiceUserType.CustomerGroup)
                        {
                            strUserFilter = strUserFilter + " And B.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                            strTransUserFilter = strTransUserFilter + " And TM.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                        }

                        // The fragment that GetESSFilter returns for the B.SalesmanID column is
                        // concatenated straight after the party filter, so it has to be empty or
                        // start with its own connector. It reaches only the sales half, because
                        // strTransUserFilter never receives it.
                        strUserFilter += FWListFunction.GetESSFilter(apiData, "B.SalesmanID");

                        // The month key is the two-digit month, ' - ', then the year; Right('0' +
                        // ..., 2) pads single digits, so a March 2024 date gives '03 - 2024'.
                        // Sales take TaxableAmt from approved, non-cancelled sales invoices.
                        // Collections take cash and cheque receipt lines with DebitCredit = 1 that
                        // carry a party and are not excluded. Both halves divide by 1000.0, so
                        // 125000 becomes 125.0. The [FilterParam1] and [FilterParam2] tokens are
                        // left untouched by this method.
                        ret.Query =
                            " Select A.TMonth, Sum(Case When A.Type = 'Sales' then A.Amount Else 0 end) as Sales, Sum(Case When A.Type = 'Collection' then A.Amount Else 0 end) as Collection" +
                            " From (" +
                            " Select 'Sales' as Type, Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar) as TMonth," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() +
                            " And B.VDate >= @Last6Month [FilterParam1] " +
                            strUserFilter + 
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar)" +
                            " UNION ALL " +
                            " Select 'Collection' as Type, Right('0' + Cast(Month(TM.VDate) as nvarchar), 2) + ' - ' + Cast(Year(TM.VDate) as nvarchar) as TMonth," +
                            " Sum(TM.Amount)/1000.0 as Amount" +
                            " From EtTransactionMaster TM" +
                            " Where TM.VDate >= @Last6Month [FilterParam2] " + strTransUserFilter +
                            " And TM.VType in (" + LANRERIAMenuMaster.CashReceipt.GetHashCode() + ", " + LANRERIAMenuMaster.ChequeReceipt.GetHashCode() + ")" +
                            " And TM.PartyID IS NOT NULL" +
                            " And TM.DebitCredit = 1" +
                            " And ISNULL(TM.Exclude, 0) = 0" +
                            " Group By Right('0' + Cast(Month(TM.VDate) as nvarchar), 2) + ' - ' + Cast(Year(TM.VDate) as nvarchar)" +
                            " ) As A" +
                            " Group By A.TMonth" +
                            " order by A.TMonth ";

                        // Field names here must equal the aliases TMonth, Sales and Collection
                        // produced by the outer select. The second argument is only the header
                        // text shown for that column.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Sales", "Sales", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Collection", "Collection", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        // The chart reads the same aliased columns as the grid: months on the
                        // argument axis and one series each for Sales and Collection.
                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Sales", "Sales"),
                            new LANRERIAWebDashboardItemFieldCaption("Collection", "Collection")
                        };
                    }
                    break;

                // Ranks items by sales value since @AcctFrom. Lines are grouped per item and
                // ordered by Amount descending, so Top 6 keeps the six largest. MstItem is
                // left-joined, so any invoice lines without a matching item fall into a single
                // group with NULL ID, Name and Code, and that group can take one of the six slots.
                case LANRERIADashboardWidgetType.Admin_TopSellingItems_ByValue:
                    {
                        ret.Title = "Top Selling Items";

                        // Same party restriction as the summary widget, applied only to the bill
                        // alias B because this query has no transaction half.
                        if (apiData.user_type == LANRERIAServiceUserType.Customer || apiData.user_type == LANRERIAServiceUserType.CustomerGroup)
                        {
                            strUserFilter = strUserFilter + " And B.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                        }

                        // The salesman fragment from GetESSFilter is appended after the party
                        // condition here as well, so both restrictions apply together when a
                        // customer login also matches a salesman filter.
                        strUserFilter += FWListFunction.GetESSFilter(apiData, "B.SalesmanID");

                        // Amount and Qty are summed over the same invoice lines. Example: two
                        // lines of 4 and 6 units worth 30000 and 45000 give Qty 10 and Amount
                        // 75.0. Only approved invoices whose status is not Cancelled are counted;
                        // ISNULL treats a missing approval or status as 0.
                        ret.Query =
                            " Select Top 6 MstItem.ID, MstItem.Name, MstItem.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = BI.ItemID" +
                            " Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() +
                            " And B.VDate >= @AcctFrom [FilterParam1] " +
                            strUserFilter + 
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By MstItem.ID, MstItem.Name, MstItem.Code" +
                            " Order By Amount Desc ";

                        // Name is the widest column at 200; Code, Amount and Qty follow at 100.
                        // The same four-column layout is reused by every top-six list below.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Item", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        // The chart uses Code, not Name, on the argument axis, with Amount and Qty
                        // as two series sharing the same rows.
                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Ranks sales teams by invoice value since @AcctFrom. The condition
                // MstSalesTeam.ID IS NOT NULL discards invoices with no matching salesman, so the
                // left join acts as an inner join and no NULL group appears. No GetESSFilter
                // fragment is appended in this branch; only the customer party filter can narrow
                // it.
                case LANRERIADashboardWidgetType.Admin_TopSalesman_ByValue:
                    {
                        ret.Title = "Top Salesman & Sales";

                        if (apiData.user_type == LANRERIAServiceUserType.Customer || apiData.user_type == LANRERIAServiceUserType.CustomerGroup)
                        {
                            // For customer logins the ranking covers only salesmen who billed that
                            // customer.
                            strUserFilter = strUserFilter + " And B.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                        }

                        // strUserFilter is placed right after the VType test rather than after the
                        // date. The placement makes no difference, since every condition is joined
                        // with And.
                        ret.Query =
                            " Select Top 6 MstSalesTeam.ID, MstSalesTeam.Name, MstSalesTeam.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstSalesTeam ON MstSalesTeam.ID = B.SalesmanID" +
                            " Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + strUserFilter +
                            " And MstSalesTeam.ID IS NOT NULL" +
                            " And B.VDate >= @AcctFrom [FilterParam1] " +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By MstSalesTeam.ID, MstSalesTeam.Name, MstSalesTeam.Code" +
                            " Order By Amount Desc ";

                        // The header reads Salesman while the field stays Name, the alias shared
                        // with the other top-six queries.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Salesman", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Ranks branches by sales value, reading MstBranchWarehouse under the alias
                // MstBranch and joining on the invoice header's BranchID. Invoices with no
                // matching branch form one NULL group that can occupy a slot among the six.
                case LANRERIADashboardWidgetType.Admin_SalesByBranch:
                    {
                        ret.Title = "Top Selling Branches";

                        if (apiData.user_type == LANRERIAServiceUserType.Customer || apiData.user_type == LANRERIAServiceUserType.CustomerGroup)
                        {
                            strUserFilter = strUserFilter + " And B.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                        }

                        // The salesman restriction applies here, so a restricted user sees branch
                        // totals built only from invoices that pass that fragment.
                        strUserFilter += FWListFunction.GetESSFilter(apiData, "B.SalesmanID");

                        ret.Query =
                            " Select Top 6 MstBranch.ID, MstBranch.Name, MstBranch.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = B.BranchID" +
                            " Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() +
                            " And B.VDate >= @AcctFrom [FilterParam1] " +
                            strUserFilter +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By MstBranch.ID, MstBranch.Name, MstBranch.Code" +
                            " Order By Amount Desc ";

                        // Same layout as the item list, with the Name column headed Branch.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Branch", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Walks each invoice line up the item hierarchy, from item to sub-group to group,
                // and totals per group. A break at any level leaves NULL group columns: a line
                // with no item, an item with no sub-group, or a sub-group with no group. All such
                // lines collapse into a single NULL group row.
                case LANRERIADashboardWidgetType.Admin_SalesByItemGroup:
                    {
                        ret.Title = "Top Selling Item Groups";

                        if (apiData.user_type == LANRERIAServiceUserType.Customer || apiData.user_type == LANRERIAServiceUserType.CustomerGroup)
                        {
                            strUserFilter = strUserFilter + " And B.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                        }

                        // Salesman restriction as in the other sales rankings; it filters on the
                        // bill header, so every line of a matching invoice counts toward its
                        // group.
                        strUserFilter += FWListFunction.GetESSFilter(apiData, "B.SalesmanID");

                        // Amount is summed at line level, so an invoice whose lines span two
                        // groups splits its value between them. Example: lines of 20000 and 10000
                        // in groups X and Y add 20.0 to X and 10.0 to Y.
                        ret.Query =
                            " Select Top 6 MstItemGroup.ID, MstItemGroup.Name, MstItemGroup.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = BI.ItemID" +
                            " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID" +
                            " LEFT OUTER JOIN MstItemGroup ON MstItemGroup.ID = MstItemSubGroup.GroupID" +
                            " Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() +
                            " And B.VDate >= @AcctFrom [FilterParam1] " +
                            strUserFilter +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By MstItemGroup.ID, MstItemGroup.Name, MstItemGroup.Code" +
                            " Order By Amount Desc ";

                        // Name is headed Group here; otherwise the columns match the other
                        // rankings.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Group", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Brands come from MstCommon under the alias MstBrand and are joined on the bill
                // header's BrandID. Every line of an invoice therefore counts toward the header's
                // brand, whatever its item. The trailing MstBrand.ID IS NOT NULL drops invoices
                // without a brand.
                case LANRERIADashboardWidgetType.Admin_SalesByBrand:
                    {
                        ret.Title = "Top Selling Brands";

                        if (apiData.user_type == LANRERIAServiceUserType.Customer || apiData.user_type == LANRERIAServiceUserType.CustomerGroup)
                        {
                            strUserFilter = strUserFilter + " And B.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                        }

                        strUserFilter += FWListFunction.GetESSFilter(apiData, "B.SalesmanID");

                        // Here strUserFilter sits directly after the VType test, before the date,
                        // and the brand null check comes last; And makes the order irrelevant.
                        ret.Query =
                            " Select Top 6 MstBrand.ID, MstBrand.Name, MstBrand.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstCommon MstBrand ON MstBrand.ID = B.BrandID" +
                            " Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + strUserFilter +
                            " And B.VDate >= @AcctFrom [FilterParam1] " +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " And MstBrand.ID IS NOT NULL" +
                            " Group By MstBrand.ID, MstBrand.Name, MstBrand.Code" +
                            " Order By Amount Desc ";

                        // Brand replaces the header text of the Name column; field names stay
                        // identical to the other rankings.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Brand", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Ranks business partners by sales invoice value since @AcctFrom. This branch adds
                // no party or GetESSFilter condition for any user type. The list therefore spans
                // every partner with approved, non-cancelled sales invoices in the period.
                case LANRERIADashboardWidgetType.Admin_TopCustomer_ByValue:
                    {
                        ret.Title = "Top Customers";

                        // The partner is joined from MstBusinessPartner on the header PartyID.
                        // Invoices without a matching partner group under NULL and can take a
                        // slot.
                        ret.Query =
                            " Select Top 6 MstParty.ID, MstParty.Name, MstParty.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = B.PartyID" +
                            " Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() +
                            " And B.VDate >= @AcctFrom [FilterParam1] " +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By MstParty.ID, MstParty.Name, MstParty.Code" +
                            " Order By Amount Desc ";

                        // Customer heads the Name column; the remaining three columns repeat the
                        // standard ranking layout.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Customer", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Lists up to six customers flagged OnWatch. Four correlated subqueries give net
                // amount and quantity, each month-to-date and year-to-date. Inside each, sales
                // invoices count positive and sales returns negative. Example: MTD invoices of
                // 50000 and a return of 8000 give AmountMTD 42.0. A Sum over no rows is NULL, so a
                // customer with no documents shows NULL, and Order By AmountMTD Desc places such
                // rows after every numeric value.
                case LANRERIADashboardWidgetType.Admin_CustomerOnWatch:
                    {
                        ret.Title = "Customer on Watch";

                        // MTD subqueries start at @CurMonthFrom and YTD ones at @AcctFrom;
                        // otherwise all four share the same approval and status tests.
                        // LedgerBalance sums every non-excluded ledger entry for the party with no
                        // date limit: DebitCredit = 0 adds and any other value subtracts. Example:
                        // 10000 at 0 and 4000 at 1 give 6000. ISNULL makes a party with no entries
                        // show 0, and this balance is not divided by 1000.0.
                        ret.Query =
                            " Select Top 6 MstParty.ID, MstParty.Name, MstParty.Code," +
                            " (Select Sum(Case When B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() +
                            " then BI.TaxableAmt Else -BI.TaxableAmt End)" +
                            " From EtBillFileItems BI" +
                            " LEFT OUTER JOIN EtBillFile B ON B.ID = BI.VID" +
                            " Where B.VType in (" + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + ")" +
                            " And B.PartyID = MstParty.ID" +
                            " And B.VDate >= @CurMonthFrom" +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + "))/1000.0 as AmountMTD, " +
                            " (Select Sum(Case When B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() +
                            " then BI.DocQty Else -BI.DocQty End)" +
                            " From EtBillFileItems BI" +
                            " LEFT OUTER JOIN EtBillFile B ON B.ID = BI.VID" +
                            " Where B.VType in (" + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + ")" +
                            " And B.PartyID = MstParty.ID" +
                            " And B.VDate >= @CurMonthFrom" +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")) as QtyMTD, " +
                            " (Select Sum(Case When B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() +
                            " then BI.TaxableAmt Else -BI.TaxableAmt End)" +
                            " From EtBillFileItems BI" +
                            " LEFT OUTER JOIN EtBillFile B ON B.ID = BI.VID" +
                            " Where B.VType in (" + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + ")" +
                            " And B.PartyID = MstParty.ID" +
                            " And B.VDate >= @AcctFrom" +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + "))/1000.0 as AmountYTD, " +
                            " (Select Sum(Case When B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() +
                            " then BI.DocQty Else -BI.DocQty End)" +
                            " From EtBillFileItems BI" +
                            " LEFT OUTER JOIN EtBillFile B ON B.ID = BI.VID" +
                            " Where B.VType in (" + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + ")" +
                            " And B.PartyID = MstParty.ID" +
                            " And B.VDate >= @AcctFrom" +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")) as QtyYTD, " +
                            " ISNULL((Select Sum(Case when DebitCredit = 0 Then Amount else -Amount end) From EtTransactionMaster Where PartyID = MstParty.ID And ISNULL(Exclude, 0) = 0),0) As LedgerBalance" +
                            " From MstBusinessPartner MstParty" +
                            " Where MstParty.MasterType = " + LANRERIAMenuMaster.CustomerMaster.GetHashCode() +
                            " And ISNULL(MstParty.OnWatch, 0) = 1 [FilterParam1] " +
                            " Order By AmountMTD Desc ";

                        // The widget is a table only: seven columns and no chart argument or
                        // series.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Customer", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        // MTD and YTD amounts come from the /1000.0 subqueries, so they are in
                        // thousands, while the OS column further down is unscaled.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("AmountMTD", "MTD - Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("QtyMTD", "MTD - Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("AmountYTD", "YTD - Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("QtyYTD", "YTD - Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));
                        // LedgerBalance is shown under the short header OS.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("LedgerBalance", "OS", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                    }
                    break;

                // Only a title and a two-column layout, Description and Amount, are set in this
                // branch; no Query or chart is assigned here.
                case LANRERIADashboardWidgetType.Admin_AgeingSummary_FIFO:
                    {
                        ret.Title = "Ageing Summary - FIFO Based";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Description", "Description", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                    }
                    break;

                // Sales of one salesman by month since @Last6Month. There is no user-type check,
                // so every caller gets the salesman condition. The '@SalesmanID' token sits inside
                // quotes in the SQL text, so only a textual replacement of the token, not
                // parameter binding, can give it a value.
                case LANRERIADashboardWidgetType.User_MonthlySale:
                    {
                        ret.Title = "Monthly Sales Achieved";

                        // Order By TMonth sorts the 'MM - YYYY' text, so rows are ordered by the
                        // month digits first and the year second. Amount is in thousands; Qty is
                        // the raw DocQty sum.
                        ret.Query =
                            " Select Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar) as TMonth," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() +
                            " And B.VDate >= @Last6Month " +
                            " And B.SalesmanID = '@SalesmanID' " +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar)" +
                            " Order By TMonth ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        // Months on the axis, with Amount and Qty as two series on the same scale.
                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // The user-level version of the item ranking: the same query shape, restricted to
                // the quoted '@SalesmanID' token instead of the customer and GetESSFilter
                // fragments.
                case LANRERIADashboardWidgetType.User_TopSellingItems_ByValue:
                    {
                        ret.Title = "Top Items Sold";

                        // Top 6 with Order By Amount Desc keeps the six items this salesman sold
                        // for the most since @AcctFrom. Items missing from MstItem group under
                        // NULL, as in the admin list.
                        ret.Query =
                            " Select Top 6 MstItem.ID, MstItem.Name, MstItem.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = BI.ItemID" +
                            " Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() +
                            " And B.VDate >= @AcctFrom " +
                            " And B.SalesmanID = '@SalesmanID' " +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By MstItem.ID, MstItem.Name, MstItem.Code" +
                            " Order By Amount Desc ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Item", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Group ranking for one salesman, walking item to sub-group to group exactly as
                // the admin group widget does.
                case LANRERIADashboardWidgetType.User_TopSellingItemGroup_ByValue:
                    {
                        ret.Title = "Top Item Groups Sold";

                        ret.Query =
                            " Select Top 6 MstItemGroup.ID, MstItemGroup.Name, MstItemGroup.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = BI.ItemID" +
                            " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID" +
                            " LEFT OUTER JOIN MstItemGroup ON MstItemGroup.ID = MstItemSubGroup.GroupID" +
                            " Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() +
                            " And B.VDate >= @AcctFrom " +
                            " And B.SalesmanID = '@SalesmanID' " +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By MstItemGroup.ID, MstItemGroup.Name, MstItemGroup.Code" +
                            " Order By Amount Desc ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Group", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Brand ranking for one salesman, using the bill header's BrandID and dropping
                // invoices without a brand through MstBrand.ID IS NOT NULL.
                case LANRERIADashboardWidgetType.User_TopSellingBrand_ByValue:
                    {
                        ret.Title = "Top Brands Sold";

                        ret.Query =
                            " Select Top 6 MstBrand.ID, MstBrand.Name, MstBrand.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstCommon MstBrand ON MstBrand.ID = B.BrandID" +
                            " Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() +
                            " And B.VDate >= @AcctFrom " +
                            " And B.SalesmanID = '@SalesmanID' " +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " And MstBrand.ID IS NOT NULL" +
                            " Group By MstBrand.ID, MstBrand.Name, MstBrand.Code" +
                            " Order By Amount Desc ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Brand", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Purchase invoices against cash and cheque payments, folded per month like the
                // sales summary. Payments are the DebitCredit = 0 lines that carry a party, where
                // collections used DebitCredit = 1. Customer-type logins get the party filter on
                // both halves as before. No GetESSFilter fragment is appended, and the query holds
                // no [FilterParam] token.
                case LANRERIADashboardWidgetType.Admin_PurchaseSummary:
                    {
                        ret.Title = "Purchase & Payment";

                        if (apiData.user_type == LANRERIAServiceUserType.Customer || apiData.user_type == LANRERIAServiceUserType.CustomerGroup)
                        {
                            strUserFilter = strUserFilter + " And B.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                            strTransUserFilter = strTransUserFilter + " And TM.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                        }

                        // Example: 90.0 in purchases and no payments in a month gives that month
                        // Purchase 90.0 and Payment 0, because the outer conditional sums fill the
                        // missing type with 0. A month with neither has no row.
                        ret.Query =
                            " Select A.TMonth, Sum(Case When A.Type = 'Purchase' then A.Amount Else 0 end) as Purchase, Sum(Case When A.Type = 'Payment' then A.Amount Else 0 end) as Payment" +
                            " From (" +
                            " Select 'Purchase' as Type, Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar) as TMonth," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " Where B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + strUserFilter +
                            " And B.VDate >= @Last6Month " +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar)" +
                            " UNION ALL " +
                            " Select 'Payment' as Type, Right('0' + Cast(Month(TM.VDate) as nvarchar), 2) + ' - ' + Cast(Year(TM.VDate) as nvarchar) as TMonth," +
                            " Sum(TM.Amount)/1000.0 as Amount" +
                            " From EtTransactionMaster TM" +
                            " Where TM.VDate >= @Last6Month " + strTransUserFilter +
                            " And TM.VType in (" + LANRERIAMenuMaster.CashPayment.GetHashCode() + ", " + LANRERIAMenuMaster.ChequePayment.GetHashCode() + ")" +
                            " And TM.DebitCredit = 0" +
                            " And TM.PartyID IS NOT NULL" +
                            " And ISNULL(TM.Exclude, 0) = 0" +
                            " Group By Right('0' + Cast(Month(TM.VDate) as nvarchar), 2) + ' - ' + Cast(Year(TM.VDate) as nvarchar)" +
                            " ) As A" +
                            " Group By A.TMonth" +
                            " Order By A.TMonth ";

                        // Field names Purchase and Payment must match the outer aliases; the chart
                        // below reads the same two columns.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Purchase", "Purchase", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Payment", "Payment", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Purchase", "Purchase"),
                            new LANRERIAWebDashboardItemFieldCaption("Payment", "Payment")
                        };
                    }
                    break;

                // Ranks items by purchase invoice value since @AcctFrom, with the same grouping,
                // NULL-item behaviour and Top 6 cut as the sales item list.
                case LANRERIADashboardWidgetType.Admin_PurchaseByItem:
                    {
                        ret.Title = "Top Purchased Items";

                        // The customer-type party filter is applied to purchase invoices too, so a
                        // customer login sees only purchase documents carrying its own ID as
                        // party.
                        if (apiData.user_type == LANRERIAServiceUserType.Customer || apiData.user_type == LANRERIAServiceUserType.CustomerGroup)
                        {
                            strUserFilter = strUserFilter + " And B.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                        }

                        // strUserFilter follows the @AcctFrom token on the same line, so the token
                        // stays separated from the fragment's leading " And" by the space that
                        // precedes it.
                        ret.Query =
                            " Select Top 6 MstItem.ID, MstItem.Name, MstItem.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = BI.ItemID" +
                            " Where B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() +
                            " And B.VDate >= @AcctFrom " + strUserFilter +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By MstItem.ID, MstItem.Name, MstItem.Code" +
                            " Order By Amount Desc ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Item", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Branch ranking over purchase invoices, joined through MstBranchWarehouse on the
                // header's BranchID.
                case LANRERIADashboardWidgetType.Admin_PurchaseByBranch:
                    {
                        ret.Title = "Top Purchasing Branches";

                        if (apiData.user_type == LANRERIAServiceUserType.Customer || apiData.user_type == LANRERIAServiceUserType.CustomerGroup)
                        {
                            strUserFilter = strUserFilter + " And B.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                        }

                        ret.Query =
                            " Select Top 6 MstBranch.ID, MstBranch.Name, MstBranch.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = B.BranchID" +
                            " Where B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() +
                            " And B.VDate >= @AcctFrom " + strUserFilter +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By MstBranch.ID, MstBranch.Name, MstBranch.Code" +
                            " Order By Amount Desc ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Branch", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Group ranking over purchase invoice lines, following item to sub-group to group.
                case LANRERIADashboardWidgetType.Admin_PurchaseByItemGroup:
                    {
                        ret.Title = "Top Purchased Item Groups";

                        if (apiData.user_type == LANRERIAServiceUserType.Customer || apiData.user_type == LANRERIAServiceUserType.CustomerGroup)
                        {
                            strUserFilter = strUserFilter + " And B.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                        }

                        ret.Query =
                            " Select Top 6 MstItemGroup.ID, MstItemGroup.Name, MstItemGroup.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = BI.ItemID" +
                            " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID" +
                            " LEFT OUTER JOIN MstItemGroup ON MstItemGroup.ID = MstItemSubGroup.GroupID" +
                            " Where B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() +
                            " And B.VDate >= @AcctFrom " + strUserFilter +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By MstItemGroup.ID, MstItemGroup.Name, MstItemGroup.Code" +
                            " Order By Amount Desc ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Group", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Brand ranking over purchase invoices on the header's BrandID; rows without a
                // brand are removed.
                case LANRERIADashboardWidgetType.Admin_PurchaseByBrand:
                    {
                        ret.Title = "Top Purchased Brands";

                        if (apiData.user_type == LANRERIAServiceUserType.Customer || apiData.user_type == LANRERIAServiceUserType.CustomerGroup)
                        {
                            strUserFilter = strUserFilter + " And B.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                        }

                        ret.Query =
                            " Select Top 6 MstBrand.ID, MstBrand.Name, MstBrand.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstCommon MstBrand ON MstBrand.ID = B.BrandID" +
                            " Where B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() +
                            " And B.VDate >= @AcctFrom " + strUserFilter +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " And MstBrand.ID IS NOT NULL" +
                            " Group By MstBrand.ID, MstBrand.Name, MstBrand.Code" +
                            " Order By Amount Desc ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Brand", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Vendor counterpart of the customer ranking: purchase invoices grouped by
                // partner, with no party or salesman filter for any user type.
                case LANRERIADashboardWidgetType.Admin_TopVendor_ByValue:
                    {
                        ret.Title = "Top Vendors";

                        ret.Query =
                            " Select Top 6 MstParty.ID, MstParty.Name, MstParty.Code," +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = B.PartyID" +
                            " Where B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() +
                            " And B.VDate >= @AcctFrom " +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By MstParty.ID, MstParty.Name, MstParty.Code" +
                            " Order By Amount Desc ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Vendor", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Code", "Code");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount"),
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty")
                        };
                    }
                    break;

                // Mirrors the customer watch list for vendors: purchase invoices add, purchase
                // returns subtract, and only partners with the vendor master type and OnWatch set
                // are listed. LedgerBalance flips the sign rule, adding DebitCredit = 1 entries
                // and subtracting the rest. Example: 9000 at 1 and 2500 at 0 give 6500. This query
                // carries no [FilterParam1] token.
                case LANRERIADashboardWidgetType.Admin_VendorOnWatch:
                    {
                        ret.Title = "Vendor on Watch";

                        ret.Query =
                            " Select Top 6 MstParty.ID, MstParty.Name, MstParty.Code," +
                            " (Select Sum(Case When B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() +
                            " then BI.TaxableAmt Else -BI.TaxableAmt End)" +
                            " From EtBillFileItems BI" +
                            " LEFT OUTER JOIN EtBillFile B ON B.ID = BI.VID" +
                            " Where B.VType in (" + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.PurchaseReturn.GetHashCode() + ")" +
                            " And B.PartyID = MstParty.ID" +
                            " And B.VDate >= @CurMonthFrom" +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + "))/1000.0 as AmountMTD, " +
                            " (Select Sum(Case When B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() +
                            " then BI.DocQty Else -BI.DocQty End)" +
                            " From EtBillFileItems BI" +
                            " LEFT OUTER JOIN EtBillFile B ON B.ID = BI.VID" +
                            " Where B.VType in (" + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.PurchaseReturn.GetHashCode() + ")" +
                            " And B.PartyID = MstParty.ID" +
                            " And B.VDate >= @CurMonthFrom" +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")) as QtyMTD, " +
                            " (Select Sum(Case When B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() +
                            " then BI.TaxableAmt Else -BI.TaxableAmt End)" +
                            " From EtBillFileItems BI" +
                            " LEFT OUTER JOIN EtBillFile B ON B.ID = BI.VID" +
                            " Where B.VType in (" + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.PurchaseReturn.GetHashCode() + ")" +
                            " And B.PartyID = MstParty.ID" +
                            " And B.VDate >= @AcctFrom " +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + "))/1000.0 as AmountYTD, " +
                            " (Select Sum(Case When B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() +
                            " then BI.DocQty Else -BI.DocQty End)" +
                            " From EtBillFileItems BI" +
                            " LEFT OUTER JOIN EtBillFile B ON B.ID = BI.VID" +
                            " Where B.VType in (" + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.PurchaseReturn.GetHashCode() + ")" +
                            " And B.PartyID = MstParty.ID" +
                            " And B.VDate >= @AcctFrom " +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")) as QtyYTD, " +
                            " ISNULL((Select Sum(Case when DebitCredit = 1 Then Amount else -Amount end) From EtTransactionMaster Where PartyID = MstParty.ID And ISNULL(Exclude, 0) = 0),0) As LedgerBalance" +
                            " From MstBusinessPartner MstParty" +
                            " Where MstParty.MasterType = " + LANRERIAMenuMaster.VendorMaster.GetHashCode() +
                            " And ISNULL(MstParty.OnWatch, 0) = 1 " +
                            " Order By AmountMTD Desc ";

                        // Same seven-column table as the customer watch list, headed Vendor; there
                        // are no chart settings.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Vendor", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("AmountMTD", "MTD - Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("QtyMTD", "MTD - Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("AmountYTD", "YTD - Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("QtyYTD", "YTD - Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("LedgerBalance", "OS", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                    }
                    break;

                // Only a title and a two-column layout are set in this branch; no Query or chart
                // is assigned here.
                case LANRERIADashboardWidgetType.Admin_AgeingSummary_FIFO_Purchase:
                    {
                        ret.Title = "Ageing Summary - FIFO Based";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Description", "Description", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                    }
                    break;

                // Approved, non-cancelled purchase orders that still have unfilled quantity. For
                // each order line, ProcessedQty is the DocQty linked to purchase invoices through
                // EtLinkage. The inner WHERE keeps only lines whose DocQty exceeds it, and the
                // outer query sums the surviving lines per order. Example: lines of 100 (60
                // invoiced) and 50 (50 invoiced) keep only the first, giving OrderQty 100,
                // ProcessedQty 60 and PendingQty 40. An order with no open line drops out
                // entirely.
                case LANRERIADashboardWidgetType.Admin_PendingOrders_WithAvailabilityAndCommitted:
                    {
                        // The party filter uses the order alias O, because this query reads
                        // EtOrderFile instead of EtBillFile.
                        if (apiData.user_type == LANRERIAServiceUserType.Customer || apiData.user_type == LANRERIAServiceUserType.CustomerGroup)
                        {
                            strUserFilter = strUserFilter + " And O.PartyID = '" + EscapeSqlText(apiData.user_id) + "'";
                        }

                        ret.Title = "Pending Orders";

                        // OrderAmount is grouped on rather than summed: it belongs to the header
                        // and repeats on every line row, so summing would multiply it by the
                        // number of open lines. Rows are ordered by VDate, oldest order first.
                        ret.Query = " Select ID, CombinedVNo, VDate, OrderAmount, Sum(DocQty) as OrderQty, Sum(ProcessedQty) as ProcessedQty, Sum(DocQty) - Sum(ProcessedQty) as PendingQty" +
                            " From(Select O.ID, O.CombinedVNo, O.VDate, O.OrderAmount, ODet.DocQty, " +
                            " ISNULL((Select Sum(DocQty) From EtLinkage Where VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + " And OrderItemID = ODet.ID), 0) as ProcessedQty" +
                            " From EtOrderFile O" +
                            " LEFT OUTER JOIN EtOrderFileItems ODet ON ODet.OrderID = O.ID " +
                            " Where O.VType = " + LANRERIAMenuMaster.PurchaseOrder.GetHashCode() + strUserFilter +
                            " And ISNULL(O.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(O.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " And ODet.DocQty - ISNULL((Select Sum(DocQty) From EtLinkage Where VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + " And OrderItemID = ODet.ID), 0) > 0 " +
                            " ) as A " +
                            " Group By ID, CombinedVNo, VDate, OrderAmount" +
                            " Order By VDate ";

                        // VDate is declared as a date column; the quantity columns all carry 3 in
                        // the fifth argument.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("CombinedVNo", "Order No", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("VDate", "Date", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("OrderAmount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("OrderQty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("ProcessedQty", "Processed Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("PendingQty", "Pending Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));
                    }
                    break;

                // Nets ledger lines by month since @Last6Month for the two expense natures.
                // DebitCredit = 0 adds the amount, any other value subtracts it, and the total is
                // divided by 1000.0. Example: 20000 at 0 and 5000 at 1 on a direct-expense ledger
                // give DirectExpense 15.0. The Nature IN test keeps every other ledger out, and
                // excluded lines are skipped.
                case LANRERIADashboardWidgetType.Admin_DirectIndirectExpenses:
                    {
                        ret.Title = "Indirect/Direct Expenses";

                        // The embedded numbers are the GLNatureType members as returned by
                        // GetHashCode. They must match the values stored in MstLedger.Nature,
                        // since the same values serve both the filter and the two CASE tests.
                        ret.Query =
                            " Select Right('0' + Cast(Month(TM.VDate) as nvarchar), 2) + ' - ' + Cast(Year(TM.VDate) as nvarchar) as TMonth," +
                            " Sum(Case When MstLedger.Nature = " + (GLNatureType.DirectExpenses).GetHashCode() + " then (Case When DebitCredit = 0 Then Amount Else - Amount End) Else 0 End)/1000.0 as DirectExpense," +
                            " Sum(Case When MstLedger.Nature = " + (GLNatureType.Expenses).GetHashCode() + " then (Case When DebitCredit = 0 Then Amount Else - Amount End) Else 0 End)/1000.0 as IndirectExpense" +
                            " From EtTransactionMaster TM" +
                            " LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID" +
                            " Where MstLedger.Nature IN (" + (GLNatureType.DirectExpenses).GetHashCode() + ", " + (GLNatureType.Expenses).GetHashCode() + ")" +
                            " And TM.VDate >= @Last6Month " +
                            " And ISNULL(TM.Exclude, 0) = 0" +
                            " Group By Right('0' + Cast(Month(TM.VDate) as nvarchar), 2) + ' - ' + Cast(Year(TM.VDate) as nvarchar)" +
                            " Order By TMonth ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("DirectExpense", "Direct Expense", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("IndirectExpense", "Indirect Expense", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        // Series captions Direct and Indirect differ from the grid headers; only
                        // the field names need to match the query aliases.
                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("DirectExpense", "Direct"),
                            new LANRERIAWebDashboardItemFieldCaption("IndirectExpense", "Indirect")
                        };
                    }
                    break;

                // For each month since @Last6Month, reports a running balance: that month's
                // movement plus everything posted before the month began. DateAdd(d,
                // 1-Day(TM.VDate), TM.VDate) moves a date back to day 1 of its month; for 17 March
                // that is 1 - 17 = -16 days, giving 1 March. The same expression is in the Group
                // By, which lets the correlated subqueries refer to it for each group.
                case LANRERIADashboardWidgetType.Admin_LiabilityByAssets:
                    {
                        ret.Title = "Current Liability/Current Assets";

                        // Liabilities count DebitCredit = 1 as positive and assets DebitCredit =
                        // 0, each in its own nature. The ISNULL around each opening subquery turns
                        // a month with no earlier history into 0 instead of NULL. Only months with
                        // at least one liability or asset line since @Last6Month produce a row,
                        // because rows come from the outer month groups. Example: opening
                        // liability 50000 and March movement of 5000 give Liability 55.0.
                        ret.Query =
                            " Select Right('0' + Cast(Month(TM.VDate) as nvarchar), 2) + ' - ' + Cast(Year(TM.VDate) as nvarchar) as TMonth," +
                            " (" +
                            " Sum(Case When MstLedger.Nature = " + (GLNatureType.CurrentLiability).GetHashCode() + " then (Case When DebitCredit = 1 Then Amount Else - Amount End) Else 0 End) " +
                            " + " +
                            " ISNULL((Select Sum(Case When DebitCredit = 1 Then Amount Else - Amount End) From EtTransactionMaster TM1 LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM1.GLID " +
                            " Where MstLedger.Nature IN (" + (GLNatureType.CurrentLiability).GetHashCode() + ") And ISNULL(TM1.Exclude, 0) = 0 " +
                            " And TM1.VDate < DateAdd(d, 1-Day(TM.VDate), TM.VDate) ), 0)" +
                            " )/1000.0 as Liability," +
                            " (" +
                            " Sum(Case When MstLedger.Nature = " + (GLNatureType.CURRENTASSETS).GetHashCode() + " then (Case When DebitCredit = 0 Then Amount Else - Amount End) Else 0 End) " +
                            " + " +
                            " ISNULL((Select Sum(Case When DebitCredit = 0 Then Amount Else - Amount End) From EtTransactionMaster TM1 LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM1.GLID " +
                            " Where MstLedger.Nature IN (" + (GLNatureType.CURRENTASSETS).GetHashCode() + ") And ISNULL(TM1.Exclude, 0) = 0 " +
                            " And TM1.VDate < DateAdd(d, 1-Day(TM.VDate), TM.VDate) ), 0)" +
                            " )/1000.0 as Assets" +
                            " From EtTransactionMaster TM" +
                            " LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID" +
                            " Where MstLedger.Nature IN (" + (GLNatureType.CurrentLiability).GetHashCode() + ", " + (GLNatureType.CURRENTASSETS).GetHashCode() + ")" +
                            " And TM.VDate >= @Last6Month " +
                            " And ISNULL(TM.Exclude, 0) = 0" +
                            " Group By Right('0' + Cast(Month(TM.VDate) as nvarchar), 2) + ' - ' + Cast(Year(TM.VDate) as nvarchar), " +
                            " DateAdd(d, 1-Day(TM.VDate), TM.VDate)" +
                            " Order By TMonth ";

                        // Liability and Assets are both in thousands after the /1000.0 applied to
                        // each parenthesised total.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Liability", "Liability", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Assets", "Assets", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Liability", "Liability"),
                            new LANRERIAWebDashboardItemFieldCaption("Assets", "Assets")
                        };
                    }
                    break;

                // Cash movements per month on ledgers whose nature is cash in hand. Lines whose
                // contra ledger is also cash in hand are dropped, so a transfer between two cash
                // ledgers counts as neither inflow nor outflow. A line without a contra ledger has
                // a NULL contra nature, and the <> test is then unknown, so such lines are left
                // out as well.
                case LANRERIADashboardWidgetType.Admin_CashInFlow_vs_CashOutFlow:
                    {
                        ret.Title = "Cash Inflow Vs Outflow";

                        // DebitCredit = 0 becomes InFlow and 1 becomes OutFlow, each divided by
                        // 1000.0. Example: receipts of 12000 and payments of 7000 in a month give
                        // 12.0 and 7.0.
                        ret.Query =
                            " Select Right('0' + Cast(Month(TM.VDate) as nvarchar), 2) + ' - ' + Cast(Year(TM.VDate) as nvarchar) as TMonth," +
                            " Sum(Case When DebitCredit = 0 Then Amount Else 0 End)/1000.0 as InFlow," +
                            " Sum(Case When DebitCredit = 1 Then Amount Else 0 End)/1000.0 as OutFlow" +
                            " From EtTransactionMaster TM" +
                            " LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID" +
                            " LEFT OUTER JOIN MstLedger MstContraLedger ON MstContraLedger.ID = TM.ContraGLID" +
                            " Where MstLedger.Nature = " + (GLNatureType.CashInHand).GetHashCode() +
                            " And MstContraLedger.Nature <> " + (GLNatureType.CashInHand).GetHashCode() +
                            " And TM.VDate >= @Last6Month " +
                            " And ISNULL(TM.Exclude, 0) = 0" +
                            " Group By Right('0' + Cast(Month(TM.VDate) as nvarchar), 2) + ' - ' + Cast(Year(TM.VDate) as nvarchar)" +
                            " Order By TMonth ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("InFlow", "Cash Inflow", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("OutFlow", "Cash Outflow", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        // Captions In Flow and Out Flow label the two series; the fields stay
                        // InFlow and OutFlow.
                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("InFlow", "In Flow"),
                            new LANRERIAWebDashboardItemFieldCaption("OutFlow", "Out Flow")
                        };
                    }
                    break;

                // Holidays for the calendar year of the local clock when the query is built. A
                // holiday with no StateID applies to every caller. One with a StateID shows only
                // when it equals the state of the branch in the caller's most recent posting,
                // which Top 1 picks by EffectiveFrom descending. With no posting that subquery is
                // NULL, leaving only the state-less holidays.
                case LANRERIADashboardWidgetType.HR_List_Of_Holidays:
                    {
                        ret.Title = "List of Holidays";

                        // user_id is used as the employee ID for the posting lookup and is passed
                        // through EscapeSqlText before being quoted.
                        ret.Query =
                            " Select H.Description, H.FromDate, H.ToDate" +
                            " From PayMstHolidays H" +
                            " Where H.Year = " + DateTime.Now.Year +
                            " And(H.StateID IS NULL OR H.StateID = (Select Top 1 MstBranch.StateID From PayMstEmployeePosting P LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = P.BranchID Where P.EmpID = '" + EscapeSqlText(apiData.user_id) + "' Order By P.EffectiveFrom Desc)) ";

                        // The Description column is the widest at 300, followed by two 120-wide
                        // date columns; there is no chart.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Description", "Description", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 300, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("FromDate", "From Date", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 120, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("ToDate", "To Date", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 120, 0, 0));
                    }
                    break;

                // One row per pay process record for the calling employee since @Last6Month,
                // ordered by PPDate. The month key comes from the record's Month and Year columns
                // rather than from PPDate; Month 4 and Year 2024 give '04 - 2024'. NetSalary is
                // shown as stored, without the /1000.0 scaling.
                case LANRERIADashboardWidgetType.User_Payroll_MonthlyEarning:
                    {
                        ret.Title = "Monthly Salary Earned";

                        ret.Query =
                            " Select Right('0' + Cast(P.Month as nvarchar), 2) + ' - ' + Cast(P.Year as nvarchar) as TMonth, P.NetSalary" +
                            " From PayEtPayProcess P" +
                            " Where P.EmpID = '" + EscapeSqlText(apiData.user_id) + "'" +
                            " And P.PPDate >= @Last6Month " +
                            " Order By P.PPDate ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("NetSalary", "Salary", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        // A single series charts NetSalary against the month key.
                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("NetSalary", "Salary")
                        };
                    }
                    break;

                // Totals NetSalary across all employees per pay month. The date window applies to
                // PPDate while grouping uses the Month and Year columns. There is no Order By, so
                // rows arrive in whatever order the server returns.
                case LANRERIADashboardWidgetType.Admin_PaySummary_MonthlySalaryPayouts:
                    {
                        ret.Title = "Monthly Salary Payouts";

                        ret.Query =
                            " Select Right('0' + Cast(P.Month as nvarchar), 2) + ' - ' + Cast(P.Year as nvarchar) as TMonth, Sum(P.NetSalary) as Payout" +
                            " From PayEtPayProcess P" +
                            " Where P.PPDate >= @Last6Month " +
                            " Group By Right('0' + Cast(P.Month as nvarchar), 2) + ' - ' + Cast(P.Year as nvarchar)";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Payout", "Payout", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Payout", "Payout")
                        };
                    }
                    break;

                // Strength is the number of daily attendance rows falling in each month since
                // @Last6Month; each row counts once. The query has no Order By, so month order is
                // up to the server.
                case LANRERIADashboardWidgetType.Admin_HR_Monthwise_EmpStrength:
                    {
                        ret.Title = "Monthwise Employee Strength";

                        ret.Query =
                            " Select Right('0' + Cast(Month(A.ForDate) as nvarchar), 2) + ' - ' + Cast(Year(A.ForDate) as nvarchar) as TMonth, Count(*) as Strength" +
                            " From PayEtAttendenceDaily A" +
                            " Where A.ForDate >= @Last6Month " +
                            " Group By Right('0' + Cast(Month(A.ForDate) as nvarchar), 2) + ' - ' + Cast(Year(A.ForDate) as nvarchar)";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        // Strength is declared numeric with 0 in the fifth argument, unlike the 3
                        // used for quantities.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Strength", "Strength", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Strength", "Strength")
                        };
                    }
                    break;

                // Joining and leaving dates become one stream of (Type, ActDate) rows through
                // UNION ALL, which are then counted per month with conditional sums. Example: two
                // joinings and one leaving in May give NewJoining 2 and NewEOS 1. The @Last6Month
                // window applies to the combined dates after the union, and null dates are removed
                // before it.
                case LANRERIADashboardWidgetType.Admin_HR_Monthwise_NewJoin_EOS:
                    {
                        ret.Title = "Monthwise New Joining/EOS";

                        ret.Query =
                            " Select Right('0' + Cast(Month(A.ActDate) as nvarchar), 2) + ' - ' + Cast(Year(A.ActDate) as nvarchar) as TMonth, " +
                            " Sum(Case When A.Type = 'DOJ' then 1 else 0 End) as NewJoining, " +
                            " Sum(Case When A.Type = 'EOS' then 1 else 0 End) as NewEOS " +
                            " From ( " +
                            " Select 'DOJ' as Type, JoiningDate as ActDate From PayMstEmployee Where JoiningDate IS NOT NULL" +
                            " UNION ALL" +
                            " Select 'EOS' as Type, LeaveDate as ActDate From PayMstEmployee Where LeaveDate IS NOT NULL" +
                            " ) as A" +
                            " Where A.ActDate >= @Last6Month " +
                            " Group By Right('0' + Cast(Month(A.ActDate) as nvarchar), 2) + ' - ' + Cast(Year(A.ActDate) as nvarchar) ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("NewJoining", "New Joining", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("NewEOS", "EOS", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));

                        // Joined and EOS label the two series drawn per month.
                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("NewJoining", "Joined"),
                            new LANRERIAWebDashboardItemFieldCaption("NewEOS", "EOS")
                        };
                    }
                    break;

                // Sets the title, a Month and Absentees grid, and a chart over those two fields;
                // no Query is assigned in this branch.
                case LANRERIADashboardWidgetType.Admin_HR_Monthwise_Absentees:
                    {
                        ret.Title = "Absentees Analyses";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Month", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Absentees", "Absentees", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("Month", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Absentees", "Absentees")
                        };
                    }
                    break;

                // Authorization status rows waiting on the caller: U.UserID must equal the escaped
                // user_id, and the status must be pending, queried or pre-approved. Because that
                // condition is on the left-joined table U, status rows without a matching detail
                // row for the caller are filtered out, as with an inner join.
                case LANRERIADashboardWidgetType.Common_PendingApprovals:
                    {
                        ret.Title = "Pending Approval";

                        // ST.DocumentID is left-joined to each document table. Narration
                        // concatenates all of them through ISNULL(...,''), so the table that holds
                        // the document supplies its text and the rest add empty strings.
                        // NoOfLevels takes the first matrix row for the same VType whose
                        // AmountFrom to AmountTo range contains the amount. UserMaster is read
                        // from the database named by GetCompanyDBName using the db..table form,
                        // which relies on the default schema.
                        ret.Query =
                            " Select ST.ID, ST.DocumentDate, ST.DocumentNumber, ST.Amount, ST.AuthLevel, MstBranch.Name as BranchName, ST.Status, " +
                            " ST.AuthRemark, UM.FullName as RequestedUserName, U.RequestedUserID, MstParty.Name as PartyName, " +
                            " ST.VType, ST.BranchID, ST.DivisionID, ST.BrandID, ST.DepartmentID, ST.ProjectID, " +
                            " ST.ClassificationCodeID, ST.PartyID, ST.DocumentID, ST.ApprovalDate, ST.ApprovalTime, " +
                            " (Select Top 1 NoOfLevels From ConAuthorizationMatrix Where VType = ST.VType And AmountFrom <= ST.Amount And AmountTo >= ST.Amount) as NoOfLevels, " +
                            " ISNULL(EtBillFile.Narration,'') + ISNULL(EtCBVoucherMaster.Narration,'') + ISNULL(EtChequeReceipt.Narration,'') + ISNULL(EtCostSheet.Description,'')" +
                            " +ISNULL(EtDelivery.Narration,'')+ISNULL(EtGateEntry.Narration,'')+ISNULL(EtJournalVoucher.Narration,'')+ISNULL(EtMaterialReceiptIssue.Narration,'')" +
                            " +ISNULL(EtOrderFile.Narration,'')+ISNULL(EtProduction.Narration,'')+ISNULL(EtProductionOrder.Narration,'')+ISNULL(EtRequisition.Narration,'') as Narration," +
                            " ST.ItemGroupID, MstItemGroup.Name as ItemGroupName, ST.GodownID, MstGodown.Name as GodownName, EtOrderFile.RevisionNo as AmendmendRevisionNo" +
                            " From ETAuthorizationStatus ST" +
                            " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = ST.BranchID" +
                            " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = ST.PartyID" +
                            " LEFT OUTER JOIN ETAuthorizationUserDetail U ON U.AuthStatusID = ST.ID" +
                            " LEFT OUTER JOIN " + LANRERIAWebServerConfiguration.GetCompanyDBName(null) + "..UserMaster UM ON UM.ID = U.RequestedUserID" +
                            " LEFT OUTER JOIN EtBillFile ON EtBillFile.ID = ST.DocumentID" +
                            " LEFT OUTER JOIN EtCBVoucherMaster ON EtCBVoucherMaster.ID = ST.DocumentID" +
                            " LEFT OUTER JOIN EtChequeReceipt ON EtChequeReceipt.ID = ST.DocumentID" +
                            " LEFT OUTER JOIN EtCostSheet ON EtCostSheet.ID = ST.DocumentID" +
                            " LEFT OUTER JOIN EtDelivery ON EtDelivery.ID = ST.DocumentID" +
                            " LEFT OUTER JOIN EtGateEntry ON EtGateEntry.ID = ST.DocumentID" +
                            " LEFT OUTER JOIN EtJournalVoucher ON EtJournalVoucher.ID = ST.DocumentID" +
                            " LEFT OUTER JOIN EtMaterialReceiptIssue ON EtMaterialReceiptIssue.ID = ST.DocumentID" +
                            " LEFT OUTER JOIN EtOrderFile ON EtOrderFile.ID = ST.DocumentID" +
                            " LEFT OUTER JOIN EtProduction ON EtProduction.ID = ST.DocumentID" +
                            " LEFT OUTER JOIN EtProductionOrder ON EtProductionOrder.ID = ST.DocumentID" +
                            " LEFT OUTER JOIN EtRequisition ON EtRequisition.ID = ST.DocumentID" +
                            " LEFT OUTER JOIN MstItemGroup ON MstItemGroup.ID = ST.ItemGroupID" +
                            " LEFT OUTER JOIN MstBranchWarehouse MstGodown ON MstGodown.ID = ST.GodownID" +
                            " Where U.UserID = '" + EscapeSqlText(apiData.user_id) + "' " +
                            " And ST.Status IN (" + LANRERIAApprovalStatus.Pending.GetHashCode() + ", " + LANRERIAApprovalStatus.Queried.GetHashCode() + ",  " + LANRERIAApprovalStatus.PreApproved.GetHashCode() + ") ";

                        // Only eight of the many selected columns appear in the grid. The others,
                        // such as IDs, VType and Narration, are returned with each row without a
                        // grid column.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("DocumentDate", "Date", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 80, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("DocumentNumber", "VNo", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("AuthLevel", "AuthLevel", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("BranchName", "Branch", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("RequestedUserName", "Requested User", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Status", "Status", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 80, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("AuthRemark", "Auth.Remark", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                    }
                    break;

                // Up to ten active notifications aimed at the caller's user type. LIKE '%n%' looks
                // for the type's number anywhere in the stored UserType text, so type 3 matches
                // '1,3,5'. Admin callers use the Admin member's number and every other caller its
                // own user_type number. There is no Order By, so which ten rows come back is up to
                // the server.
                case LANRERIADashboardWidgetType.Common_NewsAndNotification:
                    {
                        ret.Title = "News & Notification";

                        if (apiData.user_type == LANRERIAServiceUserType.Admin)
                            strUserFilter = strUserFilter + " And UserType Like '%" + LANRERIAServiceUserType.Admin.GetHashCode() + "%'";
                        else
                            strUserFilter = strUserFilter + " And UserType Like '%" + apiData.user_type.GetHashCode() + "%'";

                        // The filter is appended after Inactive = 0. ISNULL makes rows with no
                        // Inactive value count as active.
                        ret.Query =
                            " Select Top 10 ID, NotificationDate, Subject, Description " +
                            " From ConNotificationConfiguration" +
                            " Where ISNULL(Inactive, 0) = 0 " + strUserFilter;

                        // Notification widgets are rendered from these three field names instead
                        // of grid columns or a chart. They must match the NotificationDate,
                        // Subject and Description columns selected above.
                        ret.Notification.Date_field = "NotificationDate";
                        ret.Notification.Subject_field = "Subject";
                        ret.Notification.Description_field = "Description";
                    }
                    break;

                // Same user-type LIKE filter and activity test as the notifications, over
                // ConImageGallery, capped at six rows without an ordering.
                case LANRERIADashboardWidgetType.Common_ImageGallery:
                    {
                        ret.Title = "Image Gallery";

                        if (apiData.user_type == LANRERIAServiceUserType.Admin)
                            strUserFilter = strUserFilter + " And UserType Like '%" + LANRERIAServiceUserType.Admin.GetHashCode() + "%'";
                        else
                            strUserFilter = strUserFilter + " And UserType Like '%" + apiData.user_type.GetHashCode() + "%'";

                        ret.Query =
                            " Select Top 6 ID, NotificationDate, Subject, GalleryImage " +
                            " From ConImageGallery" +
                            " Where ISNULL(Inactive, 0) = 0 " + strUserFilter;

                        // Subject supplies each image's title and GalleryImage its URL; ID and
                        // NotificationDate are selected but not mapped here.
                        ret.ImageGallary.Title_field = "Subject";
                        ret.ImageGallary.URL_field = "GalleryImage";
                    }
                    break;

                // The only branch that queries the database while building the configuration. It
                // loads all brand names, ordered by name, from MstCommon rows of the Brand master
                // type in the caller's database. If GetMiscData reports an error, strErrorInfo
                // carries it out and the method returns null.
                case LANRERIADashboardWidgetType.Admin_BrandWiseSales:
                    {
                        string SQLQuery = "Select Name From MstCommon Where MasterType = " + LANRERIAMenuMaster.Brand.GetHashCode() + " Order By Name";
                        DataSet ds_brand = FWDataFunctions.GetMiscData(SQLQuery, apiData.db_name, out strErrorInfo, true);
                        if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        {
                            return null;
                        }

                        string Columns = string.Empty;
                        // Each name is wrapped in square brackets with every ']' doubled, so it
                        // can serve as a PIVOT column identifier: Acme]X becomes [Acme]]X]. A
                        // comma follows each one. If the conversion yields null, the ?? fallback
                        // turns it into an empty name.
                        foreach (DataRow dr in ds_brand.Tables[0].Rows)
                        {
                            Columns = Columns + "[" + (LANRERIAConvert.ToString(dr["Name"]) ?? string.Empty).Replace("]", "]]") + "],";
                        }

                        // Drops the final comma, so three brands give '[A],[B],[C]'. With no brand
                        // rows Columns is empty, and String.Remove(-1) throws
                        // ArgumentOutOfRangeException, so this step needs at least one brand.
                        Columns = Columns.Remove(Columns.Length - 1);

                        ret.Title = "Brandwise Sales";

                        // Source rows are (month, brand, net sales) since @Last2Month. Sales
                        // returns are negated and delivery challans count like invoices. Unlike
                        // the top-brand widgets, the brand comes from the item's BrandID, not the
                        // bill header. PIVOT turns each listed brand into a column holding
                        // Sum(Sales). Sales for brands not in the list, including items with no
                        // brand, have no column and drop out. Values are not divided by 1000.0.
                        ret.Query =
                            " Select * From ( Select Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar) as TMonth," +
                            " MstBrand.Name as BrandName, " +
                            " Sum(case when B.VType = " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + " then - BDet.TaxableAmt else BDet.TaxableAmt end) as Sales" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BDet ON BDet.VID = B.ID" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = BDet.ItemID" +
                            " LEFT OUTER JOIN MstCommon MstBrand ON MstBrand.ID = MstItem.BrandID" +
                            " Where B.VDate >= @Last2Month " +
                            " And B.VType in (" + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + ", " + LANRERIAMenuMaster.DeliveryChallan.GetHashCode() + ")" +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar), MstBrand.Name " +
                            " ) as source " +
                            " PIVOT ( Sum(Sales) For BrandName In (" + Columns + ") " +
                            " ) as Target ";

                        // TMonth is the only fixed column; one decimal column per brand is added
                        // in the loop below.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>();
                        // Brands are walked in the same order as the PIVOT list. Each gets one
                        // grid column and one chart series whose field is the raw brand name,
                        // which is also the name of the pivot output column once the brackets are
                        // stripped.
                        foreach (DataRow dr in ds_brand.Tables[0].Rows)
                        {
                            ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn(
                                LANRERIAConvert.ToString(dr["Name"]), LANRERIAConvert.ToString(dr["Name"]), LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                            LANRERIAWebDashboardItemFieldCaption o = new LANRERIAWebDashboardItemFieldCaption(LANRERIAConvert.ToString(dr["Name"]), LANRERIAConvert.ToString(dr["Name"]));
                            ret.Chart.SeriesList.Add(o);
                        }
                    }
                    break;

                // Sales, cost of goods sold and gross profit per brand for the current month and
                // year of the local clock. A line's sales is DocQty × EffectiveRate and its cost
                // DocQty × ItemCostPrice, with returns negated and missing rates counted as 0.
                // Example: 10 units at 50 costing 35 give Sales 500, COGS 350 and GrossProfit 150;
                // a return of 2 units subtracts 100 and 70.
                case LANRERIADashboardWidgetType.Admin_BrandWiseSalesGP:
                    {
                        ret.Title = "Brandwise Sales/COGS/GP";

                        // GrossProfit is computed in the outer select from the two grouped sums,
                        // so it always equals Sales minus COGS for the same brand row. Lines whose
                        // item has no brand group under a NULL BrandName.
                        ret.Query = " Select A.*, A.Sales - A.COGS as GrossProfit From " +
                            " (Select MstBrand.Name as BrandName, " +
                            " Sum(case when B.VType = " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + " then - (BDet.DocQty * ISNULL(DetExt.EffectiveRate, 0)) else (BDet.DocQty * ISNULL(DetExt.EffectiveRate, 0)) end) as Sales," +
                            " Sum(case when B.VType = " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + " then - (BDet.DocQty * ISNULL(DetExt.ItemCostPrice, 0)) else (BDet.DocQty * ISNULL(DetExt.ItemCostPrice, 0)) end) as COGS" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BDet ON BDet.VID = B.ID" +
                            " LEFT OUTER JOIN EtDocumentDetailExtin DetExt ON DetExt.ID = BDet.ID" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = BDet.ItemID" +
                            " LEFT OUTER JOIN MstCommon MstBrand ON MstBrand.ID = MstItem.BrandID" +
                            " Where Month(B.VDate) = " + DateTime.Now.Month + " And Year(B.VDate) = " + DateTime.Now.Year +
                            " And B.VType in (" + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + ", " + LANRERIAMenuMaster.DeliveryChallan.GetHashCode() + ")" +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By MstBrand.Name " +
                            " ) As A ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("BrandName", "Brand", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Sales", "Sales", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("COGS", "COGS", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("GrossProfit", "GrossProfit", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        // Brand names run along the axis with three series; GP is the caption for
                        // GrossProfit.
                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("BrandName", "Brand");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Sales", "Sales"),
                            new LANRERIAWebDashboardItemFieldCaption("COGS", "COGS"),
                            new LANRERIAWebDashboardItemFieldCaption("GrossProfit", "GP")
                        };
                    }
                    break;

                // Builds one PIVOT column per month of the current year, from January through the
                // local clock's current month, in the same 'MM - YYYY' text as TMonth. In March
                // 2024 the list is [01 - 2024],[02 - 2024],[03 - 2024]. The query reads from
                // @AcctFrom, so months before January of the current year have no column and drop
                // out of the result.
                case LANRERIADashboardWidgetType.Admin_SalesSalesmanbrand:
                    {
                        ret.Title = "Month/Brandwise/Salesmanwise Sales";

                        string TMonthColumn = string.Empty;
                        for (int i = 1; i <= DateTime.Now.Month; i = i + 1)
                        {
                            // ToString("D2") pads the month to two digits, so 3 gives '03',
                            // matching the Right('0' + ..., 2) form used in SQL.
                            TMonthColumn = TMonthColumn + "[" + i.ToString("D2") + " - " + DateTime.Now.Year.ToString() + "],";
                        }

                        // The loop runs at least once, since the month is always between 1 and 12,
                        // so TMonthColumn is never empty when the comma is removed.
                        TMonthColumn = TMonthColumn.Remove(TMonthColumn.Length - 1);

                        // Source rows are grouped by month, brand and salesman, so the pivot
                        // yields one row per brand and salesman pair with one column per month.
                        // Returns are negated and values are not scaled.
                        ret.Query = " Select * From ( Select Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar) as TMonth," +
                            " MstBrand.Name as BrandName, MstSalesTeam.Name as SalesmanName, " +
                            " Sum(case when B.VType = " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + " then - BDet.TaxableAmt else BDet.TaxableAmt end) as Sales" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BDet ON BDet.VID = B.ID" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = BDet.ItemID" +
                            " LEFT OUTER JOIN MstCommon MstBrand ON MstBrand.ID = MstItem.BrandID" +
                            " LEFT OUTER JOIN MstSalesTeam ON MstSalesTeam.ID = B.SalesmanID" +
                            " Where B.VDate >= @AcctFrom " +
                            " And B.VType in (" + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + ", " + LANRERIAMenuMaster.DeliveryChallan.GetHashCode() + ")" +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar), MstBrand.Name, MstSalesTeam.Name " +
                            " ) as source " +
                            " PIVOT ( Sum(Sales) For TMonth In (" + TMonthColumn + ") " +
                            " ) as Target ";

                        // The Salesman column is the only one built with 1 as its last argument;
                        // the rest use 0.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("SalesmanName", "Salesman", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 1));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("BrandName", "Brand", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        string coloumn = string.Empty;
                        // Rebuilds the month names in the same loop shape as the pivot list and
                        // adds one decimal column per month, using the bracketed text as both
                        // field name and header.
                        for (int i = 1; i <= DateTime.Now.Month; i = i + 1)
                        {
                            coloumn = "[" + i.ToString("D2") + " - " + DateTime.Now.Year.ToString() + "]";
                            ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn(coloumn, coloumn, LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        }
                    }
                    break;

                // Counts quality checks per month since @Last3Month by QCStatus: 0 as OK, 1 as
                // reject, 2 as rework. ISNULL turns a missing status into 0, so it counts as OK.
                // Example: statuses 0, 0, NULL and 1 in one month give OK 3, Reject 1, Rework 0.
                // Other status values add to none of the three.
                case LANRERIADashboardWidgetType.Admin_MonthwiseQCCount:
                    {
                        ret.Title = "Monthwise QC Count";

                        ret.Query = " Select Right('0' + Cast(Month(QC.VDate) as nvarchar), 2) + ' - ' + Cast(Year(QC.VDate) as nvarchar) as TMonth, " +
                            " Sum(case ISNULL(QC.QCStatus, 0) when 0 then 1 else 0 end) as OKCount, " +
                            " Sum(case ISNULL(QC.QCStatus, 0) when 1 then 1 else 0 end) as RejectCount, " +
                            " Sum(case ISNULL(QC.QCStatus, 0) when 2 then 1 else 0 end) as ReworkCount " +
                            " From ChmEtQualityChecking QC " +
                            " Where QC.VDate >= @Last3Month " +
                            " Group By Right('0' + Cast(Month(QC.VDate) as nvarchar), 2) +' - ' + Cast(Year(QC.VDate) as nvarchar) ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("OKCount", "OK", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("RejectCount", "Reject", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("ReworkCount", "Rework", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));

                        // Three series are drawn per month in the order OK, Reject, Rework.
                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("OKCount", "OK"),
                            new LANRERIAWebDashboardItemFieldCaption("RejectCount", "Reject"),
                            new LANRERIAWebDashboardItemFieldCaption("ReworkCount", "Rework")
                        };
                    }
                    break;

                // Approved production orders that still have a detail row with RowStatus outside 1
                // and 2 and at least one raw-material requisition row not fully issued. The item
                // shown comes from the single detail row picked by the Top 1 subquery in the join.
                // Orders are listed oldest first by VDate.
                case LANRERIADashboardWidgetType.PendingExeOrderForRMIssue:
                    {
                        ret.Title = "Pending Execution Order For RM-Issue";

                        // Pending is judged per requisition row. It takes the total requisitioned
                        // Qty for the same order item, item and sub-item, then subtracts
                        // issue-note StockQty and adds back return-note StockQty tied to the same
                        // order and order item. Example: 100 requisitioned, 70 issued and 10
                        // returned gives 100 - (70 - 10) = 40, above 0, so the order is listed.
                        ret.Query = " " +
                            " Select EtProductionOrder.CombinedVNo, EtProductionOrder.RefDocNo, EtProductionOrder.VDate, " +
                            " MstItem.Name as ItemName " +
                            " FROM EtProductionOrder  " +
                            " LEFT OUTER JOIN EtProductionOrderDetail PD ON PD.ID = (Select Top 1 ID From EtProductionOrderDetail Where OrderID = EtProductionOrder.ID)" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = PD.ItemID" +
                            " Where EtProductionOrder.VType = " + LANRERIAMenuMaster.ProductionOrder.GetHashCode() + " " +
                            " And EtProductionOrder.ID IN " + // FOR CHECKING FINAL STATUS AND APPROVAL STATUS
                            " (Select Distinct OrderID From EtProductionOrderDetail Det Where ISNULL(RowStatus,0) NOT IN (1, 2) ) " +
                            " And ISNULL(EtProductionOrder.ApprovalStatus,0) IN (1) " + // ONLY APPROVED
                            " And EtProductionOrder.ID IN " +
                            " (Select OrderID " +
                            " From EtProductionOrderDetailRMRequisition RM" +
                            " LEFT OUTER JOIN MstItem on MstItem.ID = RM.ItemID " +
                            " Where ISNULL((Select Sum(Qty) From EtProductionOrderDetailRMRequisition Where OrderItemID = RM.OrderItemID And ItemID = RM.ItemID And ISNULL(SubItemID, '00000000-0000-0000-0000-000000000000') = ISNULL(RM.SubItemID, '00000000-0000-0000-0000-000000000000')), 0)" +
                            " - ISNULL((Select Sum(Case when VType = " + LANRERIAMenuMaster.RawMaterialIssueNote.GetHashCode() + " then StockQty else -StockQty end) From EtMaterialReceiptIssueDetail" +
                            " Where VType IN (" + LANRERIAMenuMaster.RawMaterialIssueNote.GetHashCode() + ", " + LANRERIAMenuMaster.RawMaterialReturnNote.GetHashCode() + ") And ISNULL(ProductionItemID, '00000000-0000-0000-0000-000000000000') = ISNULL(RM.OrderItemID, '00000000-0000-0000-0000-000000000000') And ISNULL(ProductionID, '00000000-0000-0000-0000-000000000000') = ISNULL(RM.OrderID, '00000000-0000-0000-0000-000000000000') And ItemID = RM.ItemID  And ISNULL(SubItemID, '00000000-0000-0000-0000-000000000000') = ISNULL(RM.SubItemID, '00000000-0000-0000-0000-000000000000') ),0) > 0  " + // FOR PENDING ITEMS ONLY
                            " ) " +
                            " Order By VDate ";

                        // The four columns are shared by all four production-order widgets: order
                        // number, reference, date and item.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("CombinedVNo", "Order No", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("RefDocNo", "Reference No", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("VDate", "Dated", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("ItemName", "Item", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                    }
                    break;

                // Approved production orders with a detail row that has received at least one
                // raw-material issue note but has no quality check recorded against it yet. Once
                // any ChmEtQualityChecking row points to a detail row, that row no longer
                // qualifies.
                case LANRERIADashboardWidgetType.PendingExeOrderForQC:
                    {
                        ret.Title = "Pending Execution Order For QC";

                        // The inner VType test repeats the ProductionOrder type on the detail
                        // table, and the two NOT IN / IN subqueries ignore NULL IDs explicitly.
                        ret.Query = " " +
                            " Select EtProductionOrder.CombinedVNo, EtProductionOrder.RefDocNo, EtProductionOrder.VDate, " +
                            " MstItem.Name as ItemName " +
                            " FROM EtProductionOrder  " +
                            " LEFT OUTER JOIN EtProductionOrderDetail PD ON PD.ID = (Select Top 1 ID From EtProductionOrderDetail Where OrderID = EtProductionOrder.ID)" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = PD.ItemID" +
                            " Where EtProductionOrder.VType = " + LANRERIAMenuMaster.ProductionOrder.GetHashCode() + " " +
                            " And EtProductionOrder.ID IN " + // FOR CHECKING FINAL STATUS AND APPROVAL STATUS
                            " (Select Distinct OrderID From EtProductionOrderDetail Det Where ISNULL(RowStatus,0) NOT IN (1, 2) ) " +
                            " And ISNULL(EtProductionOrder.ApprovalStatus,0) IN (1) " + // ONLY APPROVED
                            " And EtProductionOrder.ID IN " +
                            " (Select OrderID From EtProductionOrderDetail Where VType = " + LANRERIAMenuMaster.ProductionOrder.GetHashCode() +
                            " And ID Not In (Select ExeOrderDetailID From ChmEtQualityChecking Where ExeOrderDetailID IS NOT NULL)" + // INTEGRATED WITH QC
                            " And ID in (Select Distinct ProductionItemID From EtMaterialReceiptIssueDetail Where VType = " + LANRERIAMenuMaster.RawMaterialIssueNote.GetHashCode() + " And ProductionItemID IS NOT NULL)" + // INTEGRATED WITH RM ISSUE
                            " ) " +
                            " Order By VDate ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("CombinedVNo", "Order No", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("RefDocNo", "Reference No", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("VDate", "Dated", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("ItemName", "Item", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                    }
                    break;

                // Same outer shape as the RM-issue widget, but here pending means the absolute
                // requisitioned quantity on requisition rows with VType 611 exceeds what return
                // notes have already brought back. Example: an absolute total of 20 with 15
                // returned leaves 5, so the order is listed.
                case LANRERIADashboardWidgetType.PendingExeOrderFORRM_Return_Back:
                    {
                        ret.Title = "Pending Execution Order For RM-Return Back";

                        // Where 1=1 only gives the following conditions a fixed starting point;
                        // each one begins with And.
                        ret.Query = " " +
                            " Select EtProductionOrder.CombinedVNo, EtProductionOrder.RefDocNo, EtProductionOrder.VDate, " +
                            " MstItem.Name as ItemName " +
                            " FROM EtProductionOrder  " +
                            " LEFT OUTER JOIN EtProductionOrderDetail PD ON PD.ID = (Select Top 1 ID From EtProductionOrderDetail Where OrderID = EtProductionOrder.ID)" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = PD.ItemID" +
                            " Where EtProductionOrder.VType = " + LANRERIAMenuMaster.ProductionOrder.GetHashCode() + " " +
                            " And EtProductionOrder.ID IN " + // FOR CHECKING FINAL STATUS AND APPROVAL STATUS
                            " (Select Distinct OrderID From EtProductionOrderDetail Det Where ISNULL(RowStatus,0) NOT IN (1, 2) ) " +
                            " And ISNULL(EtProductionOrder.ApprovalStatus,0) IN (1) " + // ONLY APPROVED
                            " And EtProductionOrder.ID IN " +
                            " (Select OrderID " +
                            " From EtProductionOrderDetailRMRequisition RM" +
                            " LEFT OUTER JOIN MstItem on MstItem.ID = RM.ItemID " +
                            " Where 1=1 " +
                            " And ISNULL((Select Sum(abs(Qty)) From EtProductionOrderDetailRMRequisition Where OrderItemID = RM.OrderItemID And ItemID = RM.ItemID And ISNULL(SubItemID, '00000000-0000-0000-0000-000000000000') = ISNULL(RM.SubItemID, '00000000-0000-0000-0000-000000000000') And VType = 611), 0) " +
                            " - ISNULL((Select Sum(StockQty) From EtMaterialReceiptIssueDetail" +
                            " Where VType IN (" + LANRERIAMenuMaster.RawMaterialReturnNote.GetHashCode() + ") And ISNULL(ProductionItemID, '00000000-0000-0000-0000-000000000000') = ISNULL(RM.OrderItemID, '00000000-0000-0000-0000-000000000000') And ISNULL(ProductionID, '00000000-0000-0000-0000-000000000000') = ISNULL(RM.OrderID, '00000000-0000-0000-0000-000000000000') And ItemID = RM.ItemID  And ISNULL(SubItemID, '00000000-0000-0000-0000-000000000000') = ISNULL(RM.SubItemID, '00000000-0000-0000-0000-000000000000') ),0) > 0  " + // FOR PENDING ITEMS ONLY
                            " ) " +
                            " Order By VDate ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("CombinedVNo", "Order No", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("RefDocNo", "Reference No", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("VDate", "Dated", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("ItemName", "Item", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                    }
                    break;

                // An order qualifies when an active detail row has more quality-checked ActualQty
                // than finish production quantity already linked to it; cancelled links are
                // ignored. Example: 120 passed QC and 100 received leaves 20, so the order is
                // listed. With no QC rows the first term is 0, and the row cannot qualify.
                case LANRERIADashboardWidgetType.PendingExeOrderFORFINRECEIVED:
                    {
                        ret.Title = "Pending Execution Order For Finish Received";

                        ret.Query = " " +
                            " Select EtProductionOrder.CombinedVNo, EtProductionOrder.RefDocNo, EtProductionOrder.VDate, " +
                            " MstItem.Name as ItemName " +
                            " FROM EtProductionOrder  " +
                            " LEFT OUTER JOIN EtProductionOrderDetail PD ON PD.ID = (Select Top 1 ID From EtProductionOrderDetail Where OrderID = EtProductionOrder.ID)" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = PD.ItemID" +
                            " Where EtProductionOrder.VType = " + LANRERIAMenuMaster.ProductionOrder.GetHashCode() + " " +
                            " And EtProductionOrder.ID IN " + // FOR CHECKING FINAL STATUS AND APPROVAL STATUS
                            " (Select Distinct OrderID From EtProductionOrderDetail Det Where ISNULL(RowStatus,0) NOT IN (1, 2) ) " +
                            " And ISNULL(EtProductionOrder.ApprovalStatus,0) IN (1) " + // ONLY APPROVED
                            " And EtProductionOrder.ID IN " +
                            " (Select OrderID From EtProductionOrderDetail Where ISNULL(RowStatus,0) Not IN(1, 2) And (ISNULL((Select Sum(ActualQty) From ChmEtQualityChecking Where ExeOrderDetailID = EtProductionOrderDetail.ID), 0) " +
                            " - ISNULL((Select Sum(DocQty) From EtLinkage Where VType = " + LANRERIAMenuMaster.FinishProductionNote.GetHashCode() + " And ISNULL(EtLinkage.CancelFlag,0) = 0 And ParentItemID = EtProductionOrderDetail.ID  " +
                            " ),0 )) " +
                            "  > 0 )" + // FOR PENDING ITEMS ONLY
                            " Order By VDate ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("CombinedVNo", "Order No", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("RefDocNo", "Reference No", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("VDate", "Dated", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("ItemName", "Item", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                    }
                    break;

                // Purchase order amounts for the local clock's current year, with MonthPO limited
                // to the current month. No approval or status test applies. A year with no orders
                // still returns one row, with NULL totals, because Sum over no rows is NULL.
                case LANRERIADashboardWidgetType.User_CurMonthYTD_PO:
                    {
                        ret.Title = "Current Month/YTD PO";

                        ret.Query = " Select Sum(OrderAmount) as YTDPO, " +
                            " Sum(Case When Month(PO.VDate) = " + DateTime.Now.Month + " then OrderAmount else 0 End) as MonthPO " +
                            " From EtOrderFile PO " +
                            " Where PO.VType = " + LANRERIAMenuMaster.PurchaseOrder.GetHashCode() +
                            " And Year(PO.VDate) = " + DateTime.Now.Year;

                        // MonthPO is listed before YTDPO in the grid, the reverse of the select
                        // order.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("MonthPO", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("YTDPO", "YTD", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                    }
                    break;

                // Approved requisitions of the listed VType codes that have an active detail row
                // whose ProcessQty exceeds the quantity already turned into purchase orders.
                // PurchaseOrder links add to that quantity and links of the other listed VTypes
                // subtract. Cancelled links and links to cancelled or deleted PO items are
                // ignored. Example: ProcessQty 50, 30 ordered and 5 reversed gives 50 - 25 = 25,
                // so the requisition is listed.
                case LANRERIADashboardWidgetType.PendingRequisition_Approval_PO:
                    {
                        ret.Title = "Pending Requisition for PO";

                        // The ISNULL sits outside the Sum inside the subtracted subquery, so a
                        // requisition line with no links subtracts 0 and counts as pending
                        // whenever its ProcessQty is above 0.
                        ret.Query = " " +
                            " Select EtRequisition.CombinedVNo,  EtRequisition.VDate, EtRequisition.ItemValue as Amount " +
                            " FROM EtRequisition " +
                            " where EtRequisition.VType IN " +
                            " (189, 264, 66, 88, 87)" +
                            " And EtRequisition.ID IN " + // FOR CHECKING FINAL STATUS AND APPROVAL STATUS
                            " (Select Distinct VID From EtRequisitionDetail Det Where ISNULL(RowStatus, 0) NOT IN(1, 2) ) " +
                            " And ISNULL(EtRequisition.ApprovalStatus, 0) IN (1) " + // ONLY APPROVED
                            " And EtRequisition.ID IN " +
                                    "(Select VID From EtRequisitionDetail " +
                                    " Where ISNULL(RowStatus, 0) Not IN(1, 2) " + // ONLY ACTIVE
                                            " And(EtRequisitionDetail.ProcessQty" +
                                    " - (Select ISNULL(Sum(" +
                                                            " Case When EtLinkage.Vtype IN(" + LANRERIAMenuMaster.PurchaseOrder.GetHashCode() + ") then EtLinkage.DocQty" +
                                                            " When EtLinkage.Vtype IN(73, 350, 77, 25, 55, 50) then - EtLinkage.DocQty" +
                                                            " Else 0 End), 0)" +
                                        " From EtLinkage" +
                                        " LEFT OUTER JOIN EtOrderFileItems ON EtOrderFileItems.ID = EtLinkage.DetailID" +
                                        " Where ISNULL(EtLinkage.CancelFlag, 0) = 0" +
                                        " And EtLinkage.ReqItemID = EtRequisitionDetail.ID" +
                                        " And ISNULL(EtOrderFileItems.RowStatus, 0) Not IN(2, 1)))" + // EXCLUDES CANCELLED AND DELETED PO ITEMS
                            " > 0 )" + // FOR PENDING ITEMS ONLY
                            " Order By VDate ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("CombinedVNo", "Req. No", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("VDate", "Dated", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                    }
                    break;

                // Same requisition types and active-row check as above, but only requisitions
                // whose ApprovalStatus is 0 or NULL, with no quantity test.
                case LANRERIADashboardWidgetType.PendingRequisition_Approval:
                    {
                        ret.Title = "Pending Requisition for Approval";

                        ret.Query = " " +
                            " Select EtRequisition.CombinedVNo,  EtRequisition.VDate, EtRequisition.ItemValue as Amount " +
                            " FROM EtRequisition " +
                            " where EtRequisition.VType IN " +
                            " (189, 264, 66, 88, 87)" +
                            " And EtRequisition.ID IN " + // FOR CHECKING FINAL STATUS AND APPROVAL STATUS
                            " (Select Distinct VID From EtRequisitionDetail Det Where ISNULL(RowStatus, 0) NOT IN(1, 2) ) " +
                            " And ISNULL(EtRequisition.ApprovalStatus, 0) IN (0) " + // ONLY NOT APPROVED YET
                            " Order By VDate ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("CombinedVNo", "Req. No", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("VDate", "Dated", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                    }
                    break;

                // Approved orders of VType 45 or 191 that have an active item row, have not
                // expired (ExpiredOn empty or not before now) and still have quantity due. Item
                // rows with ScheduleType 1 always count as pending. Other rows compare scheduled
                // Qty due up to today with net received quantity. VType 49 links add DocQty less
                // the delivery Excess, the other listed link types subtract, and QC rejections are
                // added back. Example: 100 scheduled, 80 received with 5 excess and 10 rejected
                // gives 100 - 75 + 10 = 35.
                case LANRERIADashboardWidgetType.PendingPO_FOR_MRN:
                    {
                        ret.Title = "Pending PO for MRN";

                        // Today's date is written as dd/MM/yyyy with the invariant culture and
                        // parsed by CONVERT style 103, which reads the same day-first order. The
                        // literal therefore means midnight today whatever the server language.
                        // Round(..., 3) drops differences below three decimals before the > 0
                        // test. The date comes from the local clock, while the expiry test uses
                        // the database's GetDate().
                        ret.Query = " " +
                        " Select EtOrderFile.CombinedVNo, EtOrderFile.VDate, EtOrderFile.OrderAmount as Amount " +
                        " FROM EtOrderFile " +
                        " LEFT OUTER JOIN EtDocumentExtin ON EtDocumentExtin.ID = EtOrderFile.ID" +
                        " Where EtOrderFile.VType IN (45, 191)" +
                        " And EtOrderFile.ID IN " + // FOR CHECKING FINAL STATUS AND APPROVAL STATUS
                        " (Select Distinct OrderID From EtOrderFileItems Det Where ISNULL(RowStatus, 0) NOT IN(1, 2) ) " +
                        " And ISNULL(EtOrderFile.ApprovalStatus, 0) IN (1) " + // ONLY APPROVED
                        " And(EtDocumentExtin.ExpiredOn IS NULL OR EtDocumentExtin.ExpiredOn >= GetDate())" +
                        " And EtOrderFile.ID IN " +
                            " (Select OrderID From EtOrderFileItems LEFT OUTER JOIN MstItem ON MstItem.ID = EtOrderFileItems.ItemID  Where 1 = 1 " +
                            " And Not(MstItem.MasterType = 2044 And MstItem.Category = 13)" +
                            " And(Case When ScheduleType = 1 then 1 Else " +
                            " Round((ISNULL((Select Sum(Qty) From EtOrderScheduling Where DetailID = EtOrderFileItems.ID " +
                                    " And Date <= convert(datetime, '" + DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + " 00:00:00', 103) And ISNULL(CancelFlag, 0) = 0) , 0) " +
                                    " - (Select ISNULL(Sum(Case When EtLinkage.Vtype IN(49) then EtLinkage.DocQty - ISNULL(CurDet.Excess, 0) When EtLinkage.Vtype IN(73, 350, 77, 50) then - EtLinkage.DocQty Else 0 End), 0) " +
                                         " From EtLinkage " +
                                         " LEFT OUTER JOIN EtDeliveryDetail CurDet ON CurDet.ID = EtLinkage.DetailID " +
                                         " where ISNULL(EtLinkage.CancelFlag, 0) = 0 " +
                                         " And EtLinkage.OrderItemID = EtOrderFileItems.ID) " +
                                         " + ISNULL((Select Sum(RejectionQty) From EtInternalQualityCheckingDetail " +
                                                   " LEFT OUTER JOIN EtLinkage ON EtLinkage.DetailID = EtInternalQualityCheckingDetail.GRNDetailID " +
                                                    " Where EtLinkage.OrderItemID = EtOrderFileItems.ID), 0) " + // ITEMS REJECTED AT QC
                            " ),3) " +
                            " End) " +
                            " > 0 )" + // FOR PENDING ITEMS ONLY
                        " Order By VDate ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("CombinedVNo", "PO. No", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("VDate", "Dated", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                    }
                    break;

                // Quantity and value of finish production notes by month and item brand, with no
                // date limit, so every month on record appears. Lines whose item has no brand
                // group under a NULL BrandName. Amounts are not scaled and no Order By is given.
                case LANRERIADashboardWidgetType.MonthBrandFinRec:
                    {
                        ret.Title = "Month Brandwise Finish Received";
                        ret.Query = " " +
                            " Select Right('0' + Cast(Month(FinRec.VDate) as nvarchar), 2) + ' - ' + Cast(Year(FinRec.VDate) as nvarchar) as TMonth, MstBrand.Name as BrandName, " +
                            " Sum(Det.StockQty) as Qty, Sum(Det.ItemValue) as Amount " +
                            " From EtMaterialReceiptIssue FinRec" +
                            " LEFT OUTER JOIN EtMaterialReceiptIssueDetail Det ON Det.VID = FinRec.ID" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = Det.ItemID" +
                            " LEFT OUTER JOIN MstCommon MstBrand ON MstBrand.ID = MstItem.BrandID" +
                            " Where FinRec.VType = " + LANRERIAMenuMaster.FinishProductionNote.GetHashCode() +
                            " Group By Right('0' + Cast(Month(FinRec.VDate) as nvarchar), 2) + ' - ' + Cast(Year(FinRec.VDate) as nvarchar), MstBrand.Name ";
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("BrandName", "Brand", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                    }
                    break;

                // Purchase order line quantities whose expected delivery date falls in the current
                // calendar year, totalled per item for the current month and the current week. The
                // month test uses the local clock. The week window uses the database's GetDate()
                // and starts at DateAdd(day, 1 - DatePart(dw, GetDate()), today), so it depends on
                // the DATEFIRST setting.
                case LANRERIADashboardWidgetType.WeekMonthExpQty:
                    {
                        ret.Title = "Expected Qty Received For Week/Month";

                        // With Sunday as the first day, a Wednesday has dw 4. The window then runs
                        // from today minus 3 days, the previous Sunday, up to but not including
                        // today plus 4 days, the next Sunday: seven days in all.
                        ret.Query = " " +
                            " Select MstItem.Name as ItemName, MstItem.Code as ItemCode, " +
                            " Sum(Case When Month(DetExt.ExpectedDeliveryDate) = " + DateTime.Now.Month + " then PODet.DocQty else 0 End) as ExpectedForMonth, " +
                            " Sum(Case When " +
                                " DetExt.ExpectedDeliveryDate >= DateAdd(day, 1 - DatePart(dw, GetDate()), Convert(Date, GetDate())) " +
                                " And DetExt.ExpectedDeliveryDate < DateAdd(day, 8 - DatePart(dw, GetDate()), Convert(Date, GetDate())) " +
                                " then PODet.DocQty else 0 end) as ExpectedForWeek" +
                            " From EtOrderFile PO" +
                            " LEFT OUTER JOIN EtOrderFileItems PODet ON PODet.OrderID = PO.ID" +
                            " LEFT OUTER JOIN EtDocumentDetailExtin DetExt ON DetExt.ID = PODet.ID" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = PODet.ItemID" +
                            " Where PO.VType = " + LANRERIAMenuMaster.PurchaseOrder.GetHashCode() +
                            " And DetExt.ExpectedDeliveryDate IS NOT NULL" +
                            " And Year(DetExt.ExpectedDeliveryDate) = " + DateTime.Now.Year +
                            " Group By MstItem.Name, MstItem.Code ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("BrandName", "Brand", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                    }
                    break;

                // Sums StockQty of approved requisition lines of the listed types for the current
                // year, month and day. YTD covers every line in the year, MTD those in the current
                // month, FTD those on today's month and day. Example: on 12 May, lines dated 3
                // January (5), 2 May (7) and 12 May (4) give YTD 16, MTD 11 and FTD 4.
                case LANRERIADashboardWidgetType.RequisitionCount:
                    {
                        ret.Title = "Total Requisition Count For Day/Month/YTD";

                        // The date parts come from the local clock and are embedded as numbers.
                        // The Year filter at the end restricts all three sums, so the Month and
                        // Day tests never meet another year's dates.
                        ret.Query = " " +
                            " Select Sum(Det.StockQty) as YTD, " +
                            " Sum(Case When Month(Req.VDate) = " + DateTime.Now.Month + " then Det.StockQty Else 0 End) as MTD, " +
                            " Sum(Case When Month(Req.VDate) = " + DateTime.Now.Month + " And Day(Req.VDate) = " + DateTime.Now.Day + " then Det.StockQty Else 0 End) as FTD" +
                            " From EtRequisition Req" +
                            " LEFT OUTER JOIN EtRequisitionDetail Det ON Det.VID = Req.ID" +
                            " Where Req.VType IN (189, 264, 66, 88, 87)" +
                            " And Req.ID IN " + // FOR CHECKING FINAL STATUS AND APPROVAL STATUS
                            " (Select Distinct VID From EtRequisitionDetail Det Where ISNULL(RowStatus, 0) NOT IN(1, 2) ) " +
                            " And ISNULL(Req.ApprovalStatus, 0) IN (1) " + // ONLY APPROVED
                            " And Year(Req.VDate) = " + DateTime.Now.Year;

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("YTD", "YTD", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("MTD", "MTD", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("FTD", "FTD", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));
                    }
                    break;

                // The same YTD, MTD and FTD sums over delivery detail StockQty, for VType 49
                // documents that are approved and have an active detail row.
                case LANRERIADashboardWidgetType.TotalMRNCount:
                    {
                        ret.Title = "Total MRN Count For Day/Month/YTD";

                        ret.Query = " " +
                            " Select Sum(Det.StockQty) as YTD, " +
                            " Sum(Case When Month(MRN.VDate) = " + DateTime.Now.Month + " then Det.StockQty Else 0 End) as MTD, " +
                            " Sum(Case When Month(MRN.VDate) = " + DateTime.Now.Month + " And Day(MRN.VDate) = " + DateTime.Now.Day + " then Det.StockQty Else 0 End) as FTD" +
                            " From EtDelivery MRN" +
                            " LEFT OUTER JOIN EtDeliveryDetail Det ON Det.DeliveryID = MRN.ID" +
                            " Where MRN.VType IN (49)" +
                            " And MRN.ID IN " + // FOR CHECKING FINAL STATUS AND APPROVAL STATUS
                            " (Select Distinct DeliveryID From EtDeliveryDetail Det Where ISNULL(RowStatus, 0) NOT IN(1, 2)) " +
                            " And ISNULL(MRN.ApprovalStatus, 0) IN (1) " + // ONLY APPROVED
                            " And Year(MRN.VDate) = " + DateTime.Now.Year;

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("YTD", "YTD", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("MTD", "MTD", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("FTD", "FTD", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 0, 0));
                    }
                    break;

                // Shared by the customer and vendor views. OSIn is the DebitCredit value that
                // increases what is owed: 0 for customers, 1 for vendors. Outstanding rows are
                // netted per bill and currency, and Having keeps bills with a positive remainder.
                // Example: a bill entry of 1000 at 0 and a receipt of 400 at 1 leave 600 for a
                // customer, so the bill stays; a fully settled bill nets 0 and disappears.
                case LANRERIADashboardWidgetType.Customer_PendingInvoice:
                case LANRERIADashboardWidgetType.Vendor_PendingInvoice:
                    {
                        // The filter is replaced, not appended. The party comes only from the
                        // @PartyID token, so the caller's user_id plays no part in this branch.
                        strUserFilter = " And OS.PartyID = @PartyID ";
                        int OSIn = (WidgetType == LANRERIADashboardWidgetType.Customer_PendingInvoice ? 0 : 1);
                        ret.Title = "BillsOutStadning";
                        // When the bill exists in EtBillFile, its due date, conversion rate and
                        // currency take precedence; otherwise the outstanding row's values are
                        // used, with the bill date standing in for the due date. The same CASE
                        // expressions are repeated in the Group By so the select list may return
                        // them.
                        ret.Query = " Select OS.BillNo as BillNo, Curr.Name as Curr, Os.BillDate as BillDate," +
                            " (Case When B.DueDate is not NULL then B.DueDate else OS.BillDate End) as DueDate,"+
                            " (Case When B.LocalConvRate is not NULL then B.LocalConvRate else OS.LocalConvRate End) as ConvRate, " +
                            " (Case When B.CurID is not NULL then B.CurID else OS.CurID End) as CurID, " +
                            " Sum(Case When OS.DebitCredit = " + OSIn + " then OS.Amount Else - OS.Amount End) as Amount, Sum(Case When OS.DebitCredit = " + OSIn + " then OS.CurAmount Else - OS.CurAmount End) as CurAmount " +
                            " From EtBillOutstanding OS " +
                            " LEFT OUTER JOIN EtBillFile B ON B.ID = OS.BillID " +
                            " LEFT OUTER JOIN MstCurrency Curr ON Curr.ID = (Case When B.CurID is not NULL then B.CurID else OS.CurID End) " +
                            " Where 1=1 " + strUserFilter + " Group By  Os.BillNo,Curr.Name,Os.BillDate, (Case When B.CurID is not NULL then B.CurID else OS.CurID End), " +
                            "  (Case When B.DueDate is not NULL then B.DueDate else OS.BillDate End), "+
                            "  (Case When B.LocalConvRate is not NULL then B.LocalConvRate else OS.LocalConvRate End) " +
                            " Having Sum(Case When OS.DebitCredit = " + OSIn + " then OS.Amount Else - OS.Amount End) > 0 ";

                        // ConvRate and CurID are returned by the query but have no grid column;
                        // Curr shows the currency name from MstCurrency.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("BillNo", "BillNo", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 80, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("BillDate", "BillDate", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 80, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("DueDate", "DueDate", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 80, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Curr", "Currency", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 50, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("CurAmount", "FCAmount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        // DataType pins the widget to grid output; no chart argument or series is
                        // configured here.
                        ret.DataType = LANRERIADashboardWidgetDataType.Grid;
                    }
                    break;

                // Ageing per open bill for one party, using the same OSIn sign rule, @PartyID
                // filter and positive-balance test as the pending-invoice widget. Each bucket
                // column holds the bill's net amount only when its gap between due date and bill
                // date lies in that range; otherwise it holds 0.
                case LANRERIADashboardWidgetType.Admin_AgeingCustomer:
                case LANRERIADashboardWidgetType.Admin_AgeingVendor:
                    {
                        strUserFilter = " And OS.PartyID = @PartyID ";
                        int OSIn = 0;
                        // Only the title and OSIn differ between the two widget types; the query
                        // text below is identical apart from the embedded OSIn.
                        if (WidgetType == LANRERIADashboardWidgetType.Admin_AgeingCustomer) {
                            ret.Title = "Customer Ageing";
                            OSIn = 0;
                        }
                        else {
                            ret.Title = "Vendor Ageing";
                            OSIn = 1;
                        }
                        
                        // Buckets are chosen by DueDate minus BillDate, not by today's date.
                        // Example: a bill dated 1 March and due 15 April has a 45-day gap and
                        // lands in 31-60. A bill with no due date falls back to its bill date,
                        // giving a gap of 0 and the 0-30 bucket. The last alias ' >180' begins
                        // with a space, and the grid field below repeats it exactly.
                        ret.Query = " Select OS.BillNo as BillNo, Curr.Name as Curr, Os.BillDate as BillDate, " +
                                     " (Case When B.DueDate is not NULL then B.DueDate else OS.BillDate End) as DueDate, " +
                                     " (Case When B.LocalConvRate is not NULL then B.LocalConvRate else OS.LocalConvRate End) as ConvRate, " +
                                     " (Case When B.CurID is not NULL then B.CurID else OS.CurID End) as CurID, " +
                                     " Sum(Case When OS.DebitCredit = " + OSIn + " then OS.Amount Else - OS.Amount End) as Amount, " +
                                    " Sum(Case When OS.DebitCredit = " + OSIn + " then OS.CurAmount Else - OS.CurAmount End) as CurAmount, " +
                                     " case when(Case When B.DueDate is not NULL then B.DueDate else OS.BillDate End) - Os.BillDate <= 30 then Sum(Case When OS.DebitCredit = " + OSIn + " then OS.Amount Else -OS.Amount End) else 0 end as '0-30', " +
                                     " case when(Case When B.DueDate is not NULL then B.DueDate else OS.BillDate End) - Os.BillDate " +
                                     " between 31 and 60 then Sum(Case When OS.DebitCredit = " + OSIn + "  then OS.Amount Else -OS.Amount End) else 0 end as '31-60', " +
                                     " case when(Case When B.DueDate is not NULL then B.DueDate else OS.BillDate End) - Os.BillDate " +
                                     " between 61 and 90 then Sum(Case When OS.DebitCredit = " + OSIn + " then OS.Amount Else -OS.Amount End) else 0 end as '61-90', " +
                                     " case when(Case When B.DueDate is not NULL then B.DueDate else OS.BillDate End) - Os.BillDate " +
                                     " between 91 and 120 then Sum(Case When OS.DebitCredit = " + OSIn + " then OS.Amount Else -OS.Amount End) else 0 end as '91-120', " +
                                     " case when(Case When B.DueDate is not NULL then B.DueDate else OS.BillDate End) - Os.BillDate " +
                                     " between 121 and 180 then Sum(Case When OS.DebitCredit = " + OSIn + " then OS.Amount Else -OS.Amount End) else 0 end as '121-180', " +
                                     " case when(Case When B.DueDate is not NULL then B.DueDate else OS.BillDate End) - Os.BillDate > 180 then Sum(Case When OS.DebitCredit = " + OSIn + " then OS.Amount Else -OS.Amount End) else 0 end as ' >180' " +
                                     " From EtBillOutstanding OS " +
                                     " LEFT OUTER JOIN EtBillFile B ON B.ID = OS.BillID " +
                                     " LEFT OUTER JOIN MstCurrency Curr ON Curr.ID = (Case When B.CurID is not NULL then B.CurID else OS.CurID End) " +
                                     " Where 1=1 " + strUserFilter + " Group By Os.BillNo,Curr.Name,Os.BillDate, (Case When B.CurID is not NULL then B.CurID else OS.CurID End), " +
                                     " (Case When B.DueDate is not NULL then B.DueDate else OS.BillDate End), " +
                                     " (Case When B.LocalConvRate is not NULL then B.LocalConvRate else OS.LocalConvRate End) " +
                                     "  having Sum(Case When OS.DebitCredit = " + OSIn + " then OS.Amount Else - OS.Amount End) > 0 ";

                        // Unlike the pending-invoice grid, there is no Currency or FCAmount
                        // column; Amount is followed by the six buckets.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("BillNo", "BillNo", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 80, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("BillDate", "BillDate", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 80, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("DueDate", "DueDate", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 80, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("0-30", "0-30", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("31-60", "31-60", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("61-90", "61-90", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("91-120", "91-120", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("121-180", "121-180", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        // The field keeps the leading space of the SQL alias, while the header
                        // drops it.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn(" >180", ">180", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        ret.DataType = LANRERIADashboardWidgetDataType.Grid;
                    }
                    break;

                // Net bill value per month since @Last6Month for the @PartyID party. Customers
                // cover invoices, delivery challans and sales returns; vendors cover purchase
                // invoices and returns. Returns of either kind are negated. Example: invoices of
                // 30000 and a return of 5000 give 25.0 after dividing by 1000.0.
                case LANRERIADashboardWidgetType.Admin_CustomerBillTrendAnalysis:
                case LANRERIADashboardWidgetType.Admin_VendorBillTrendAnalysis:
                    {
                        strUserFilter = " And B.PartyID = @PartyID ";
                        if (WidgetType == LANRERIADashboardWidgetType.Admin_CustomerBillTrendAnalysis) {
                            ret.Title = "Last Six Month Sale";
                            // The document types are added to the filter rather than to the query
                            // body, so one query text serves both the sales and purchase variants.
                            strUserFilter = strUserFilter + " And B.VType in (" + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + "," + LANRERIAMenuMaster.DeliveryChallan.GetHashCode() + "," + LANRERIAMenuMaster.SalesReturn.GetHashCode() + ")";
                        } else {
                            ret.Title = "Last Six Month Purchase";
                            strUserFilter = strUserFilter + " And B.VType in (" + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + "," + LANRERIAMenuMaster.PurchaseReturn.GetHashCode() + ")";
                        }

                        // The CASE lists both return types, so one expression negates returns for
                        // either variant; the VType filter already limits which types can appear.
                        ret.Query =
                            " Select Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar) as TMonth," +
                            " Sum(case when B.VType in (" + LANRERIAMenuMaster.SalesReturn.GetHashCode() + ", " + LANRERIAMenuMaster.PurchaseReturn.GetHashCode() + ") then -BI.TaxableAmt else BI.TaxableAmt end)/1000.0 as Amount" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " Where  B.VDate >= @Last6Month " + strUserFilter +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar) ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount")
                        };

                        // DataType marks the result as a chart, matching the argument and single
                        // Amount series set above.
                        ret.DataType = LANRERIADashboardWidgetDataType.Chart;
                    }
                    break;

                // Monthly receipts or payments for the @PartyID party since @Last6Month. Customers
                // take cash and cheque receipt lines with DebitCredit = 1; vendors take cash and
                // cheque payment lines with DebitCredit = 0, as in the sales and purchase
                // summaries. Values are divided by 1000.0. The constant Type column is in neither
                // the grid nor the chart.
                case LANRERIADashboardWidgetType.Admin_CustomerReceiptPaymentTrendAnalysis:
                case LANRERIADashboardWidgetType.Admin_VendorReceiptPaymentTrendAnalysis:
                    {
                        strTransUserFilter = " And TM.PartyID = @PartyID";
                        if (WidgetType == LANRERIADashboardWidgetType.Admin_CustomerReceiptPaymentTrendAnalysis) {
                            ret.Title = "Last Six Month Collection";
                            strTransUserFilter = strTransUserFilter + " And TM.VType in (" + LANRERIAMenuMaster.CashReceipt.GetHashCode() + ", " + LANRERIAMenuMaster.ChequeReceipt.GetHashCode() + ") ";
                            strTransUserFilter = strTransUserFilter + " And TM.DebitCredit = 1 ";
                        } else {
                            ret.Title = "Last Six Month Payment";
                            strTransUserFilter = strTransUserFilter + " And TM.VType in (" + LANRERIAMenuMaster.CashPayment.GetHashCode() + ", " + LANRERIAMenuMaster.ChequePayment.GetHashCode() + ") ";
                            strTransUserFilter = strTransUserFilter + " And TM.DebitCredit = 0 ";
                        }

                        // The PartyID IS NOT NULL test is kept alongside the @PartyID condition;
                        // both narrow the same column.
                        ret.Query =
                            " Select 'Collection' as Type, Right('0' + Cast(Month(TM.VDate) as nvarchar), 2) + ' - ' + Cast(Year(TM.VDate) as nvarchar) as TMonth," +
                            " Sum(TM.Amount)/1000.0 as Amount" +
                            " From EtTransactionMaster TM" +
                            " Where TM.VDate >= @Last6Month " + strTransUserFilter + 
                            " And TM.PartyID IS NOT NULL" +
                            " And ISNULL(TM.Exclude, 0) = 0" +
                            " Group By Right('0' + Cast(Month(TM.VDate) as nvarchar), 2) + ' - ' + Cast(Year(TM.VDate) as nvarchar) ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount")
                        };

                        ret.DataType = LANRERIADashboardWidgetDataType.Chart;
                    }
                    break;

                // Items on the party's sales or purchase invoices since @AcctFrom. Grouping
                // includes B.Vdate, so an item appears once per document date, and Top 6 ordered
                // by B.Vdate Desc keeps the six most recent item-date pairs. An item billed on
                // three dates can therefore take three of the six rows.
                case LANRERIADashboardWidgetType.Admin_CustomerSoldItems:
                case LANRERIADashboardWidgetType.Admin_VendorPurchaseItems:
                    {
                        strUserFilter = " And B.PartyID = @PartyID ";
                        if (WidgetType == LANRERIADashboardWidgetType.Admin_CustomerSoldItems) {
                            ret.Title = "Last Six Month Sold Items";
                            strUserFilter = strUserFilter + " And B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode();
                        } else {
                            ret.Title = "Last Six Month Purchase Items";
                            strUserFilter = strUserFilter + " And B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode();
                        }

                        // Amount is in thousands and Qty is the raw DocQty sum for that item on
                        // that date.
                        ret.Query =
                            " Select Top 6 MstItem.ID, MstItem.Name, MstItem.Code,B.Vdate , " +
                            " Sum(BI.TaxableAmt)/1000.0 as Amount, Sum(BI.DocQty) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = BI.ItemID" +
                            " Where  B.VDate >= @AcctFrom " + strUserFilter +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By MstItem.ID, MstItem.Name, MstItem.Code, B.Vdate Order By B.Vdate  Desc ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Name", "Item", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Code", "Code", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.DataType = LANRERIADashboardWidgetDataType.Grid;
                    }
                    break;

                // The pending test travels inside strUserFilter into the inner WHERE. For
                // customers it compares order lines with sales invoice links, for vendors with
                // purchase invoice links. Only lines with a positive remainder reach the outer
                // sum, which then groups per order header exactly as the purchase pending-orders
                // widget does.
                case LANRERIADashboardWidgetType.Admin_CustomerPendingSaleOrder:
                case LANRERIADashboardWidgetType.Admin_VendorPendingPurchaseOrder:
                    {
                        strUserFilter = " And O.PartyID = @PartyID ";
                        if (WidgetType == LANRERIADashboardWidgetType.Admin_CustomerPendingSaleOrder) {
                            ret.Title = "Pending Sales Order";
                            strUserFilter = strUserFilter + " And O.VType = " + LANRERIAMenuMaster.SalesOrder.GetHashCode();
                            strUserFilter = strUserFilter + " And ODet.DocQty - ISNULL((Select Sum(DocQty) From EtLinkage Where VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + " And OrderItemID = ODet.ID), 0) > 0 ";
                        } else {
                            ret.Title = "Pending Purchase Order";
                            strUserFilter = strUserFilter + " And O.VType = " + LANRERIAMenuMaster.PurchaseOrder.GetHashCode();
                            strUserFilter = strUserFilter + " And ODet.DocQty - ISNULL((Select Sum(DocQty) From EtLinkage Where VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + " And OrderItemID = ODet.ID), 0) > 0 ";
                        }

                        // The approval and status tests come first here, and the combined party,
                        // type and pending filter is appended after them. There is no Order By, so
                        // order rows arrive in whatever order the server returns.
                        ret.Query = " Select ID, CombinedVNo, VDate, OrderAmount, Sum(DocQty) as OrderQty, Sum(ProcessedQty) as ProcessedQty, Sum(DocQty) - Sum(ProcessedQty) as PendingQty" +
                            " From(Select O.ID, O.CombinedVNo, O.VDate, O.OrderAmount, ODet.DocQty, " +
                            " ISNULL((Select Sum(DocQty) From EtLinkage Where VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + " And OrderItemID = ODet.ID), 0) as ProcessedQty" +
                            " From EtOrderFile O" +
                            " LEFT OUTER JOIN EtOrderFileItems ODet ON ODet.OrderID = O.ID " +
                            " Where  ISNULL(O.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(O.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ") " + strUserFilter +
                            " ) as A " +
                            " Group By ID, CombinedVNo, VDate, OrderAmount ";

                        // The grid layout matches the admin pending-orders widget: order number,
                        // date, amount and three quantity columns.
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("CombinedVNo", "Order No", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 200, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("VDate", "Date", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Date, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("OrderAmount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("OrderQty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("ProcessedQty", "Processed Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("PendingQty", "Pending Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Numeric, 100, 3, 0));

                        ret.DataType = LANRERIADashboardWidgetDataType.Grid;
                    }
                    break;

                // Monthly net quantity and value of one item for one party, given by the @PartyID
                // and @ItemID tokens, since @Last6Month. Returns are negated in both sums, and
                // amounts are not divided by 1000.0.
                case LANRERIADashboardWidgetType.Admin_SpecificItemSaleTrendAnalysis:
                case LANRERIADashboardWidgetType.Admin_SpecificItemPurchaseTrendAnalysis:
                    {
                        strUserFilter = " And B.PartyID = @PartyID And BI.Itemid = @ItemID ";
                        if (WidgetType == LANRERIADashboardWidgetType.Admin_SpecificItemSaleTrendAnalysis) {
                            ret.Title = "Last Six Month Sale";
                            // As in the bill trend widgets, the document types are appended to the
                            // shared filter to choose the sales or purchase variant.
                            strUserFilter = strUserFilter + " And B.VType in (" + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + "," + LANRERIAMenuMaster.DeliveryChallan.GetHashCode() + "," + LANRERIAMenuMaster.SalesReturn.GetHashCode() + ")";
                        } else {
                            ret.Title = "Last Six Month Purchase";
                            strUserFilter = strUserFilter + " And B.VType in (" + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + "," + LANRERIAMenuMaster.PurchaseReturn.GetHashCode() + ")";
                        }

                        ret.Query =
                            " Select Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar) as TMonth," +
                            " Sum(case when B.VType in ("+ LANRERIAMenuMaster.SalesReturn.GetHashCode()+ ", "+ LANRERIAMenuMaster.PurchaseReturn.GetHashCode() + ") then -BI.TaxableAmt else BI.TaxableAmt end) as Amount " +
                            " , Sum(case when B.VType in (" + LANRERIAMenuMaster.SalesReturn.GetHashCode() + ", " + LANRERIAMenuMaster.PurchaseReturn.GetHashCode() + ") then -BI.DocQty else BI.DocQty end) as Qty" +
                            " From EtBillFile B" +
                            " LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID" +
                            " Where  B.VDate >= @Last6Month " + strUserFilter +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar) ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        // Qty and Amount are drawn as two series against the month key.
                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty"),
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount")
                        };

                        ret.DataType = LANRERIADashboardWidgetDataType.Grid;
                    }
                    break;

                // The same monthly shape over orders. EtOrderFile and its items use the aliases B
                // and BI so the shared filter text fits, and lines join on OrderID. Sums are plain
                // because no return type is negated here.
                case LANRERIADashboardWidgetType.Admin_SpecificItemSaleOrderTrendAnalysis:
                case LANRERIADashboardWidgetType.Admin_SpecificItemPurchaseOrderTrendAnalysis:
                    {
                        strUserFilter = " And B.PartyID = @PartyID And BI.Itemid = @ItemID ";
                        if (WidgetType == LANRERIADashboardWidgetType.Admin_SpecificItemSaleOrderTrendAnalysis) {
                            ret.Title = "Last Six Month SaleOrder";
                            strUserFilter = strUserFilter + " And B.VType in (" + LANRERIAMenuMaster.SalesOrder.GetHashCode() + ")";
                        } else {
                            ret.Title = "Last Six Month PurchaseOrder";
                            strUserFilter = strUserFilter + " And B.VType in (" + LANRERIAMenuMaster.PurchaseOrder.GetHashCode() + ")";
                        }

                        // TaxableAmt and DocQty are summed straight from the order lines, with no
                        // scaling.
                        ret.Query =
                            " Select Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar) as TMonth," +
                            " Sum(BI.TaxableAmt ) as Amount, " +
                            " Sum(BI.DocQty ) as Qty" +
                            " From EtOrderFile B" +
                            " LEFT OUTER JOIN EtOrderFileItems BI ON BI.OrderID = B.ID" +
                            " Where  B.VDate >= @Last6Month " + strUserFilter +
                            " And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
                            " And ISNULL(B.Status, 0) Not IN (" + LANRERIADocumentStatus.Cancelled.GetHashCode() + ")" +
                            " Group By Right('0' + Cast(Month(B.VDate) as nvarchar), 2) + ' - ' + Cast(Year(B.VDate) as nvarchar) ";

                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("TMonth", "Month", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_String, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Qty", "Qty", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));
                        ret.ColumnConfiguration.Add(new LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbIReportColumn("Amount", "Amount", LANRERIAIntUtility.ABReportGridColumnType.GridColumn_Decimal, 100, 0, 0));

                        ret.Chart.Argument = new LANRERIAWebDashboardItemFieldCaption("TMonth", "Month");
                        ret.Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>()
                        {
                            new LANRERIAWebDashboardItemFieldCaption("Qty", "Qty"),
                            new LANRERIAWebDashboardItemFieldCaption("Amount", "Amount")
                        };

                        ret.DataType = LANRERIADashboardWidgetDataType.Grid;
                    }
                    break;
            }

            // The branch that builds the brand list can leave early with null; every other path,
            // including widget types without a case, returns the item built above.
            return ret;
        }

        /// <summary>
        /// Makes any value usable inside a single-quoted T-SQL literal by doubling each single
        /// quote, so it's becomes it''s. Convert.ToString turns a null value into an empty string
        /// before the replacement.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
