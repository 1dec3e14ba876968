/*
 * Builds the full web configuration of one saved report by reading its setup tables in a fixed
 * order into a single config object. DisplayReportConfiguration reads the master row, then the
 * detail rows, columns, filters, drill links and pivot rows, each with its own query, and fills
 * one section of the result per query. Every lookup leaves its failure text in strErrorInfo, and
 * the first non-blank message ends the load with null. Setup tables are read from the company
 * database, while the design-mode schema query runs on the caller's own database. Its result
 * table's columns drive the column list in that mode.
 */
using System;
using System.Data;
using System.Linq;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Helpers that turn stored report setup rows into the web report configuration objects.
    /// </summary>
    internal static partial class FWReportFunction
    {
        /// <summary>
        /// Loads a saved report's full setup: master details, query details, columns, filters,
        /// drill links and pivot layout. It returns null on a null ReportID or on any reported or
        /// thrown error, with the message left in strErrorInfo. In DesignMode the columns come from
        /// running the report query; otherwise they come from the saved column table.
        /// </summary>
        internal static LANRERIAWebReportConfigInfo DisplayReportConfiguration(APIExtendedData apiData, LANRERIAMenuMaster ObjectID, string ReportID, bool DesignMode, out string strErrorInfo)
        {
            // The out parameter must hold a value before any return, including the null-ID return
            // just below. Every later lookup assigns it again, so at any moment it holds only the
            // message of the most recent call.
            strErrorInfo = "";
            // A null ID returns null while strErrorInfo stays empty. Callers cannot tell this case
            // from a missing report by the error text alone.
            if (ReportID == null) return null;

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Success);
            // Everything below runs inside this try. A thrown error at any step, such as a DataRow
            // lookup on a column name the result does not have, ends in the catch with null.
            try
            {
                // Each later step fills one part of this object in place. Basic is filled from the
                // master row, and ReportDetail, ColumnDetail, FilterDetail and DrillDetail by Add.
                // LANRERIAPivot is filled from the pivot rows. The code adds to these parts
                // without creating them.
                LANRERIAWebReportConfigInfo returnReportConfigInfo = new LANRERIAWebReportConfigInfo();

                // Holds the report's SQL text taken from the first detail row. It stays empty when
                // the report has no detail rows, and design mode then builds no column list.
                String query = "";
                // Single quotes are doubled so the ID can sit inside the quoted SQL literals
                // below; the same escaped text is reused by every query here. For example, "a'b"
                // becomes "a''b".
                String reportIDSql = ReportID.Replace("'", "''");

                // Because of Select *, every column the mapping below names must exist in
                // RptDataReportMaster. A missing one throws on the row lookup and ends in the
                // catch.
                DataSet ds = FWDataFunctions.GetMiscData("Select * From RptDataReportMaster Where ID = '" + reportIDSql + "'",
                    LANRERIAWebServerConfiguration.GetCompanyDBName(null), out strErrorInfo, true);
                // Each lookup reports failure through strErrorInfo rather than an exception. Any
                // non-blank message stops the whole load and returns null.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

                // A missing master row leaves Basic at its defaults, and no navigation control is
                // set. Loading still goes on, so a report ID with no master row can still return
                // details, columns and filters.
                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    // Report IDs are expected to be unique, so only the first row is read.
                    DataRow drReportMaster = ds.Tables[0].Rows[0];

                    // The ID is stored exactly as the caller passed it, with its quotes not
                    // doubled. reportIDSql is used only to build SQL text.
                    returnReportConfigInfo.Basic.ReportID = ReportID;
                    // Integer columns are cast straight to enum types here and below. A C# cast
                    // accepts any number, so a stored value that names no member passes through as
                    // a bare number.
                    returnReportConfigInfo.Basic.ReportType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(drReportMaster["ObjectID"]);
                    returnReportConfigInfo.Basic.ReportName = LANRERIAConvert.ToString(drReportMaster["ReportName"]);
                    returnReportConfigInfo.Basic.FileName = LANRERIAConvert.ToString(drReportMaster["FileName"]);
                    // Flag columns are kept as numbers, and only exactly 1 reads as true. For
                    // example, a stored 1 makes IsPredefined true, while 0, 2 or -1 all make it
                    // false.
                    returnReportConfigInfo.Basic.IsPredefined = LANRERIAConvert.ToInt32(drReportMaster["IsPredefined"]) == 1;
                    returnReportConfigInfo.Basic.IsDefault = LANRERIAConvert.ToInt32(drReportMaster["IsDefault"]) == 1;
                    returnReportConfigInfo.Basic.Heading = LANRERIAConvert.ToString(drReportMaster["Heading"]);
                    returnReportConfigInfo.Basic.SubHeading = LANRERIAConvert.ToString(drReportMaster["SubHeading"]);
                    // Type, DrillObjectID, GroupSummaryDisplayPos and ReportComponentType stay
                    // plain integers rather than enums. The meaning of their values is left to
                    // whatever reads the config.
                    returnReportConfigInfo.Basic.Type = LANRERIAConvert.ToInt32(drReportMaster["Type"]);
                    returnReportConfigInfo.Basic.DrillObjectID = LANRERIAConvert.ToInt32(drReportMaster["DrillObjectID"]);
                    // These report-level drill settings are separate from the per-column drill
                    // fields filled in the column loops and from the drill link rows read near the
                    // end.
                    returnReportConfigInfo.Basic.DrillObjectColumnName = LANRERIAConvert.ToString(drReportMaster["DrillObjectColumnName"]);
                    // Inactive is only read and returned. An inactive report still loads in full
                    // here.
                    returnReportConfigInfo.Basic.Inactive = LANRERIAConvert.ToInt32(drReportMaster["Inactive"]) == 1;
                    returnReportConfigInfo.Basic.DrillDataColumnName = LANRERIAConvert.ToString(drReportMaster["DrillDataColumnName"]);
                    returnReportConfigInfo.Basic.DrillReportControlName = LANRERIAConvert.ToString(drReportMaster["DrillReportControlName"]);
                    returnReportConfigInfo.Basic.GroupSummaryDisplayPos = LANRERIAConvert.ToInt32(drReportMaster["GroupSummaryDisplayPos"]);
                    returnReportConfigInfo.Basic.CellMergeDependentColumn = LANRERIAConvert.ToString(drReportMaster["CellMergeDependentColumn"]);
                    returnReportConfigInfo.Basic.ViewClientType = (LANRERIADataReportViewClientType)LANRERIAConvert.ToInt32(drReportMaster["ViewClientType"]);
                    returnReportConfigInfo.Basic.IsDrillDefault = LANRERIAConvert.ToInt32(drReportMaster["IsDrillDefault"]) == 1;
                    returnReportConfigInfo.Basic.ImageName = LANRERIAConvert.ToString(drReportMaster["ImageName"]);
                    returnReportConfigInfo.Basic.ReportComponentType = LANRERIAConvert.ToInt32(drReportMaster["ReportComponentType"]);
                    returnReportConfigInfo.Basic.DistinctRecord = LANRERIAConvert.ToInt32(drReportMaster["DistinctRecord"]) == 1;
                    returnReportConfigInfo.Basic.DesignPrintFormat = LANRERIAConvert.ToInt32(drReportMaster["DesignPrintFormat"]) == 1;
                    returnReportConfigInfo.Basic.IsFreezed = LANRERIAConvert.ToInt32(drReportMaster["IsFreezed"]) == 1;
                    returnReportConfigInfo.Basic.IsLANRERIAPivot = LANRERIAConvert.ToInt32(drReportMaster["IsLANRERIAPivot"]) == 1;
                    returnReportConfigInfo.Basic.ExcludeSubHeaderInPrint = LANRERIAConvert.ToInt32(drReportMaster["ExcludeSubHeaderInPrint"]) == 1;
                    returnReportConfigInfo.Basic.PrintUserName = LANRERIAConvert.ToInt32(drReportMaster["PrintUserName"]) == 1;
                    returnReportConfigInfo.Basic.PrintDateTime = LANRERIAConvert.ToInt32(drReportMaster["PrintDateTime"]) == 1;
                    returnReportConfigInfo.Basic.ValuationLevelinPL = (StockValuationLevelinProfitLoss)LANRERIAConvert.ToInt32(drReportMaster["ValuationLevelinPL"]);
                    returnReportConfigInfo.Basic.SMSMobileColumn = LANRERIAConvert.ToString(drReportMaster["SMSMobileColumn"]);
                    // SMSMobileColumn names a result column by text, and nothing here checks that
                    // the report query returns such a column.
                    returnReportConfigInfo.Basic.SMSMessage = LANRERIAConvert.ToString(drReportMaster["SMSMessage"]);

                    // Navigation is chosen by the ObjectID argument, not by the stored ReportType.
                    // Daybook and any object not listed here leave the navigation name and field
                    // empty.
                    switch (ObjectID)
                    {
                        // Daybook is listed only to make its empty result explicit. The break
                        // assigns nothing, just as for an object that is not listed.
                        case LANRERIAMenuMaster.Daybook:
                        {
                            break;
                        }
                        // Both ledger objects share one navigation pair, txtLedger bound to FGLID.
                        case LANRERIAMenuMaster.Ledger:
                        case LANRERIAMenuMaster.VoucherWiseLedgerAccounting:
                        {
                            returnReportConfigInfo.Basic.ReportNavigationControlName = "txtLedger";
                            returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "FGLID";
                            break;
                        }
                        case LANRERIAMenuMaster.SubLedger:
                        {
                            returnReportConfigInfo.Basic.ReportNavigationControlName = "txtSubLedger";
                            returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "FSLID";
                            break;
                        }
                        // These six objects share the txtParty control with the PartyID field.
                        // SubPartyLedgerAccounting below uses the same pair, while
                        // PartyLedgerAccounting, PartyWiseInterestCalculation and RG34 use
                        // FPartyID.
                        case LANRERIAMenuMaster.BR:
                        case LANRERIAMenuMaster.PR:
                        case LANRERIAMenuMaster.SR:
                        case LANRERIAMenuMaster.CR:
                        case LANRERIAMenuMaster.DR:
                        case LANRERIAMenuMaster.Journal:
                        {
                            returnReportConfigInfo.Basic.ReportNavigationControlName = "txtParty";
                            returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "PartyID";
                            break;
                        }
                        // These cases use the same txtParty control as above but filter on
                        // FPartyID. So the field name, not the control, is what sets them apart.
                        case LANRERIAMenuMaster.PartyLedgerAccounting:
                        case LANRERIAMenuMaster.PartyWiseInterestCalculation:
                        {
                            returnReportConfigInfo.Basic.ReportNavigationControlName = "txtParty";
                            returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "FPartyID";
                            break;
                        }
                        case LANRERIAMenuMaster.SubPartyLedgerAccounting:
                        {
                            returnReportConfigInfo.Basic.ReportNavigationControlName = "txtParty";
                            returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "PartyID";
                            break;
                        }
                        // ReportID is converted again for every comparison. The five constants are
                        // tried in turn and the first equal one wins, so at most one pair is set.
                        case LANRERIAMenuMaster.RG23A_New:
                        {
                            // For RG23A and RG1, the navigation level is picked by matching the
                            // exact ReportID GUID. Any other report under these objects gets no
                            // navigation control.
                            if (LANRERIAConvert.ToGuid(ReportID) == LANRERIAGuidConstants.RptDataRG23APart1ItemLevel)
                            {
                                returnReportConfigInfo.Basic.ReportNavigationControlName = "txtItem";
                                returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "ItemID";
                            }
                            else if(LANRERIAConvert.ToGuid(ReportID)==LANRERIAGuidConstants.RptDataRG23APart1SubGroupLevel)
                            {
                                returnReportConfigInfo.Basic.ReportNavigationControlName = "txtSubGroup";
                                returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "SubGroupID";
                            }
                            else if (LANRERIAConvert.ToGuid(ReportID) == LANRERIAGuidConstants.RptDataRG23APart1GroupLevel)
                            {
                                returnReportConfigInfo.Basic.ReportNavigationControlName = "txtGroup";
                                returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "GroupID";
                            }
                            else if (LANRERIAConvert.ToGuid(ReportID) == LANRERIAGuidConstants.RptDataRG23APart1SubItemLevel)
                            {
                                returnReportConfigInfo.Basic.ReportNavigationControlName = "txtSubItem";
                                returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "SubItemID";
                            }
                            else if (LANRERIAConvert.ToGuid(ReportID) == LANRERIAGuidConstants.RptDataRG23APart1ItemTariffLevel)
                            {
                                // These strings are copied verbatim into the config, so they are
                                // returned with this exact spelling, TarrifHeading and TarrifID.
                                returnReportConfigInfo.Basic.ReportNavigationControlName = "txtTarrifHeading";
                                returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "TarrifID";
                            }
                            break;
                        }
                        // RG1 uses the same five navigation levels and the same control and field
                        // names as RG23A_New. The level is chosen by RG1's own set of GUID
                        // constants.
                        case LANRERIAMenuMaster.RG1:
                        {
                            if (LANRERIAConvert.ToGuid(ReportID) == LANRERIAGuidConstants.RptDataRG1ItemLevel)
                            {
                                returnReportConfigInfo.Basic.ReportNavigationControlName = "txtItem";
                                returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "ItemID";
                            }
                            else if (LANRERIAConvert.ToGuid(ReportID) == LANRERIAGuidConstants.RptDataRG1SubGroupLevel)
                            {
                                returnReportConfigInfo.Basic.ReportNavigationControlName = "txtSubGroup";
                                returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "SubGroupID";
                            }
                            else if (LANRERIAConvert.ToGuid(ReportID) == LANRERIAGuidConstants.RptDataRG1GroupLevel)
                            {
                                returnReportConfigInfo.Basic.ReportNavigationControlName = "txtGroup";
                                returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "GroupID";
                            }
                            else if (LANRERIAConvert.ToGuid(ReportID) == LANRERIAGuidConstants.RptDataRG1SubItemLevel)
                            {
                                returnReportConfigInfo.Basic.ReportNavigationControlName = "txtSubItem";
                                returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "SubItemID";
                            }
                            else if (LANRERIAConvert.ToGuid(ReportID) == LANRERIAGuidConstants.RptDataRG1ItemTariffLevel)
                            {
                                returnReportConfigInfo.Basic.ReportNavigationControlName = "txtTarrifHeading";
                                returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "TarrifID";
                            }
                            break;
                        }
                        // This object navigates through the generic txtMisc1 control, bound to
                        // CardID.
                        case LANRERIAMenuMaster.StockValuationItemWise:
                        {
                            returnReportConfigInfo.Basic.ReportNavigationControlName = "txtMisc1";
                            returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "CardID";
                            break;
                        }
                        case LANRERIAMenuMaster.SubPartyWiseInterestCalculation:
                        {
                            returnReportConfigInfo.Basic.ReportNavigationControlName = "txtSubParty";
                            returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "FSubPartyID";
                            break;
                        }
                        // StockWiseLedger here and StockVoucherWiseLedgerAccounting below set the
                        // identical txtItem and FItemID pair in separate cases.
                        case LANRERIAMenuMaster.StockWiseLedger:
                        {
                            returnReportConfigInfo.Basic.ReportNavigationControlName = "txtItem";
                            returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "FItemID";
                            break;
                        }
                        case LANRERIAMenuMaster.StockVoucherWiseLedgerAccounting:
                        {
                            returnReportConfigInfo.Basic.ReportNavigationControlName = "txtItem";
                            returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "FItemID";
                            break;
                        }
                        // RG34 reuses the party ledger pair txtParty and FPartyID.
                        case LANRERIAMenuMaster.RG34:
                        {
                            returnReportConfigInfo.Basic.ReportNavigationControlName = "txtParty";
                            returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "FPartyID";
                            break;
                        }
                        // FormD is the only object in this switch that navigates through
                        // txtEmployee and EmpID.
                        case LANRERIAMenuMaster.FormD:
                        {
                            returnReportConfigInfo.Basic.ReportNavigationControlName = "txtEmployee";
                            returnReportConfigInfo.Basic.ReportNavigationFilterFieldName = "EmpID";
                            break;
                        }
                    }
                }
                #region Fetch Sub Tables

                // The LEFT joins keep detail rows whose designer or data query no longer exists.
                // In that case the query names, SelectClause and Query come back as null.
                ds = FWDataFunctions.GetMiscData("Select Det.*, DesignerQuery.QueryNameDescription as DesignerQueryName, DataQuery.QueryNameDescription as DataQueryName, DesignerQuery.SelectClause, DesignerQuery.Query " +
                    " From RptDataReportDetail Det " +
                    " LEFT OUTER JOIN RptDataQueryMaster DesignerQuery ON DesignerQuery.ID = Det.DesignerQueryID " +
                    " LEFT OUTER JOIN RptDataQueryMaster DataQuery ON DataQuery.ID = Det.DataQueryID " +
                    " Where Det.ReportID = '" + reportIDSql + "'",
                    LANRERIAWebServerConfiguration.GetCompanyDBName(null), out strErrorInfo, true);
                // A failed detail read ends the load here. The master fields already set are
                // discarded along with the whole object.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

                // With no detail rows, ReportDetail stays empty and query stays empty, so design
                // mode later produces no columns.
                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    // The SELECT and FROM text is taken from the first detail row only, even when
                    // several detail rows exist. Design mode below builds its column list from
                    // this one query.
                    query = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["SelectClause"]) + " " + LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["Query"]);
                    // The detail query has no ORDER BY, so ReportDetail entries follow whatever
                    // order the database returns. The row that supplied query above is simply
                    // whichever row came first.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        LANRERIAWebReportConfig_ReportDetailInfo report = new LANRERIAWebReportConfig_ReportDetailInfo();
                        report.ID = LANRERIAConvert.ToString(dr["ID"]);
                        // SetValue pairs the stored query ID with its description. When the LEFT
                        // join found no query, the ID is still kept and the name is converted from
                        // a null column.
                        report.DesignerQuery.SetValue(LANRERIAConvert.ToString(dr["DesignerQueryID"]), LANRERIAConvert.ToString(dr["DesignerQueryName"]));
                        report.DataQuery.SetValue(LANRERIAConvert.ToString(dr["DataQueryID"]), LANRERIAConvert.ToString(dr["DataQueryName"]));
                        // QueryExecutionType is cast to LANRERIAReportDesignMode with the same
                        // plain enum cast used for the master fields.
                        report.QueryExecutionType = (LANRERIAReportDesignMode)LANRERIAConvert.ToInt32(dr["QueryExecutionType"]);
                        report.WhereInColumn = LANRERIAConvert.ToString(dr["WhereInColumn"]);
                        report.OrderByClause = LANRERIAConvert.ToString(dr["OrderByClause"]);
                        // As with the master flags, only a stored 1 marks a detail as
                        // ForDocumentPrint.
                        report.ForDocumentPrint = LANRERIAConvert.ToInt32(dr["ForDocumentPrint"]) == 1;

                        returnReportConfigInfo.ReportDetail.Add(report);
                    }
                }

                // Both branches fill only ColumnDetail. The filter, drill and pivot steps after
                // them run the same way in either mode.
                if(DesignMode)
                {
                    // When no detail row supplied SQL text, this whole block is skipped and
                    // ColumnDetail stays empty. The load still goes on and can succeed.
                    if(LANRERIAValidateData.IsValidString(query))
                    {
                        // Both parameter placeholders become " And 1 = 2 ", so the WHERE clause is
                        // always false. The query then returns no rows but still carries its full
                        // column schema, which is all design mode needs. For example, "Where X = 5
                        // LANRERIA_REPORT_PARAM1" becomes "Where X = 5  And 1 = 2 ".
                        query = query.Replace("LANRERIA_REPORT_PARAM1", " And 1 = 2 ");
                        // The second placeholder gets the same false condition, so a query that
                        // uses either marker, or both, still returns no rows.
                        query = query.Replace("LANRERIA_REPORT_PARAM_A", " And 1 = 2 ");
                        // This runs after both replacements, so it sees the query with the false
                        // conditions already in place. Its result replaces query.
                        query = LANRERIAConvert.RemoveLANRERIAParams(query, LANRERIAWebServerConfiguration.GetCompanyDBName(null));

                        // An empty filter is passed so that only object-specific rewriting is
                        // applied, with no user criteria.
                        query = CustomizeDataQuery(apiData, ObjectID, LANRERIAConvert.ToGuid(ReportID), query, new LANRERIAWebReportFilter(), out strErrorInfo);

                        // This query runs against the caller's database (apiData.db_name), while
                        // all setup tables are read from the company database. Its error is not
                        // checked here; only a null result skips the column list.
                        DataSet dsData = FWDataFunctions.GetMiscData(query, apiData.db_name, out strErrorInfo, false);
                        // When the query fails to return a DataSet, ColumnDetail stays empty in
                        // design mode.
                        if(dsData != null)
                        {
                            // The saved column rows are read only after the schema query returned
                            // a DataSet. Unlike the schema query, a failure on this read ends the
                            // whole load with null.
                            ds = FWDataFunctions.GetMiscData("Select * From RptDataColumnDetail Where ReportID = '" + reportIDSql + "' Order By Sequence",
                                LANRERIAWebServerConfiguration.GetCompanyDBName(null), out strErrorInfo, true);
                            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

                            // Design mode lists columns in the order the query returns them, not
                            // by the saved Sequence. A query column with no saved row keeps its
                            // own name as caption, has no ID, and keeps the default Visible value.
                            // Saved rows whose name the query no longer returns are dropped.
                            foreach (DataColumn dc in dsData.Tables[0].Columns)
                            {
                                // A fresh column object is made for each query column, so every
                                // entry starts from its defaults and only a matching saved row
                                // changes them.
                                LANRERIAWebReportConfig_ColumnDetailInfo col = new LANRERIAWebReportConfig_ColumnDetailInfo();

                                // Name and Caption both start as the query's own column name, and
                                // Caption is overwritten only when a saved row matches.
                                col.Name = dc.ColumnName;
                                col.Caption = dc.ColumnName;
                                // DBDataType is derived from the .NET type of the result column,
                                // so it follows the live query. DataType below comes from the
                                // saved row.
                                col.DBDataType = LANRERIAConvert.GetDBColumnDataType(dc.DataType);

                                // Only the first saved row with a matching name is used. Matching
                                // is by the exact name the query returns.
                                DataRow[] drDetail = ds.Tables[0].Select("Name = '" + col.Name + "'");
                                // DataTable.Select returns an empty array when nothing matches. An
                                // unmatched column skips this block and is added with only Name,
                                // Caption and DBDataType set.
                                if (drDetail != null && drDetail.Length > 0)
                                {
                                    col.ID = LANRERIAConvert.ToString(drDetail[0]["ID"]);
                                    col.Caption = LANRERIAConvert.ToString(drDetail[0]["Caption"]);
                                    // A matched saved column is always marked visible, and no
                                    // stored visibility value is read.
                                    col.Visible = true;
                                    col.Expression = LANRERIAConvert.ToString(drDetail[0]["Expression"]);
                                    col.GroupCaption = LANRERIAConvert.ToString(drDetail[0]["GroupCaption"]);
                                    // GroupName is filled from the stored Band column, not from a
                                    // column named GroupName.
                                    col.GroupName = LANRERIAConvert.ToString(drDetail[0]["Band"]);
                                    col.DataType = (LANRERIADataReportColumnDataType)LANRERIAConvert.ToInt32(drDetail[0]["DataType"]);
                                    col.DataTypeDepCol = LANRERIAConvert.ToString(drDetail[0]["DataTypeDepCol"]);
                                    col.DecimalPoints = LANRERIAConvert.ToInt32(drDetail[0]["DecimalPoints"]);
                                    // MergeVertical follows the same rule as the master flags,
                                    // where only a stored 1 is true.
                                    col.MergeVertical = LANRERIAConvert.ToInt32(drDetail[0]["MergeVertical"]) == 1;
                                    col.GroupTotal = (LANRERIADataReportGroupOperation)LANRERIAConvert.ToInt32(drDetail[0]["GroupTotal"]);
                                    col.GrandTotal = (LANRERIADataReportGroupOperation)LANRERIAConvert.ToInt32(drDetail[0]["GrandTotal"]);
                                    col.DrillObjectID = LANRERIAConvert.ToInt32(drDetail[0]["DrillObjectID"]);
                                    col.DrillObjectColumnName = LANRERIAConvert.ToString(drDetail[0]["DrillObjectColumnName"]);
                                    col.DrillDataColumnName = LANRERIAConvert.ToString(drDetail[0]["DrillDataColumnName"]);
                                    col.DrillReportControlName = LANRERIAConvert.ToString(drDetail[0]["DrillReportControlName"]);
                                    col.GrandTotalDepCol = LANRERIAConvert.ToString(drDetail[0]["GrandTotalDepCol"]);
                                }
                                // Every query column is added, matched or not, so ColumnDetail has
                                // exactly one entry for each column of the result table.
                                returnReportConfigInfo.ColumnDetail.Add(col);
                            }
                        }
                    }
                }
                else
                {
                    // The saved column list is read the same way as in design mode, but here it is
                    // the only source of columns.
                    ds = FWDataFunctions.GetMiscData("Select * From RptDataColumnDetail Where ReportID = '" + reportIDSql + "' Order By Sequence",
                        LANRERIAWebServerConfiguration.GetCompanyDBName(null), out strErrorInfo, true);
                    // A failed read here returns null, as it does in design mode.
                    if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

                    // Display mode lists only saved columns, in Sequence order, whether or not the
                    // query still returns them.
                    foreach (DataRow drDetail in ds.Tables[0].Rows)
                    {
                        // Unlike design mode, ID and Name both come from the saved row, and
                        // DBDataType is never set because no query runs to supply it.
                        LANRERIAWebReportConfig_ColumnDetailInfo col = new LANRERIAWebReportConfig_ColumnDetailInfo();
                        col.ID = LANRERIAConvert.ToString(drDetail["ID"]);
                        col.Name = LANRERIAConvert.ToString(drDetail["Name"]);
                        col.Caption = LANRERIAConvert.ToString(drDetail["Caption"]);
                        // Visible is set true for every saved row, just as for matched columns in
                        // design mode.
                        col.Visible = true;
                        col.Expression = LANRERIAConvert.ToString(drDetail["Expression"]);
                        col.GroupCaption = LANRERIAConvert.ToString(drDetail["GroupCaption"]);
                        // As in design mode, the stored Band column feeds GroupName.
                        col.GroupName = LANRERIAConvert.ToString(drDetail["Band"]);
                        col.DataType = (LANRERIADataReportColumnDataType)LANRERIAConvert.ToInt32(drDetail["DataType"]);
                        col.DataTypeDepCol = LANRERIAConvert.ToString(drDetail["DataTypeDepCol"]);
                        col.DecimalPoints = LANRERIAConvert.ToInt32(drDetail["DecimalPoints"]);
                        col.MergeVertical = LANRERIAConvert.ToInt32(drDetail["MergeVertical"]) == 1;
                        col.GroupTotal = (LANRERIADataReportGroupOperation)LANRERIAConvert.ToInt32(drDetail["GroupTotal"]);
                        col.GrandTotal = (LANRERIADataReportGroupOperation)LANRERIAConvert.ToInt32(drDetail["GrandTotal"]);
                        col.DrillObjectID = LANRERIAConvert.ToInt32(drDetail["DrillObjectID"]);
                        col.DrillObjectColumnName = LANRERIAConvert.ToString(drDetail["DrillObjectColumnName"]);
                        col.DrillDataColumnName = LANRERIAConvert.ToString(drDetail["DrillDataColumnName"]);
                        col.DrillReportControlName = LANRERIAConvert.ToString(drDetail["DrillReportControlName"]);
                        col.GrandTotalDepCol = LANRERIAConvert.ToString(drDetail["GrandTotalDepCol"]);

                        // Columns are appended in the Sequence order set by the query's ORDER BY.
                        // For example, saved Sequence values 2, 1 and 3 give the columns in the
                        // order 1, 2, 3.
                        returnReportConfigInfo.ColumnDetail.Add(col);
                    }
                }

                // Filters are looked up by ObjectID, not ReportID, so every report of the same
                // object shares one filter set.
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.ReportDataFilterQueryDataOnObjectID, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new Object[] { (Int32)ObjectID }, true, out strErrorInfo, true);
                // A filter read failure discards all columns and details gathered so far.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    foreach (DataRow drDetail in ds.Tables[0].Rows)
                    {
                        // One filter object is made for each stored filter row, in the order the
                        // filter query returns them.
                        LANRERIAWebReportConfig_FilterDetailInfo filt = new LANRERIAWebReportConfig_FilterDetailInfo();
                        filt.ID = LANRERIAConvert.ToString(drDetail["ID"]);
                        filt.ControlName = LANRERIAConvert.ToString(drDetail["ControlName"]);
                        filt.Caption = LANRERIAConvert.ToString(drDetail["Caption"]);
                        filt.Operator = LANRERIAConvert.ToString(drDetail["Operator"]);
                        filt.FltCriterion = LANRERIAConvert.ToString(drDetail["FltCriterion"]);
                        filt.FilterFieldName = LANRERIAConvert.ToString(drDetail["FilterFieldName"]);
                        // ParamName and FilterFieldName are copied as stored text and are not
                        // compared with the report query.
                        filt.ParamName = LANRERIAConvert.ToString(drDetail["ParamName"]);

                        // For a few object and control pairs, the choice list is built in code
                        // instead of read from the stored ComboItems text.
                        if ((ObjectID == LANRERIAMenuMaster.RG23AStockWiseSummaryNew) && (filt.ControlName == "cmbChkCombo1"))
                        {
                            // GetLinkageVouchers supplies the whole list, replacing the filter's
                            // own. The strErrorInfo it sets is not tested in this loop, and the
                            // drill read after the loop assigns strErrorInfo again, so an error it
                            // reports does not end the load.
                            filt.ComboItems = GetLinkageVouchers(apiData, out strErrorInfo);
                        }
                        else if ((ObjectID == LANRERIAMenuMaster.Voucher) && (filt.ControlName == "cmbCombo1"))
                        {
                            // The Voucher object gets the same linkage list, but for its cmbCombo1
                            // control.
                            filt.ComboItems = GetLinkageVouchers(apiData, out strErrorInfo);
                        }

                        else if ((ObjectID == LANRERIAMenuMaster.ItemStockStatement) && (filt.ControlName == "cmbChkCombo1"))
                        {
                            // Only one of BR and PR is added, and BR is checked first. If BR
                            // updates stock, PR is left out even when PR also updates stock.
                            if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.BR, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes)
                                filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.BR.GetHashCode().ToString(), LANRERIAMenuMaster.BR.ToString()));
                            else if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.PR, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes)
                                filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.PR.GetHashCode().ToString(), LANRERIAMenuMaster.PR.ToString()));

                            // Item IDs are the enum's GetHashCode text, which for an int-backed
                            // enum is its numeric value. Display names are the enum member names.
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.MR.GetHashCode().ToString(), LANRERIAMenuMaster.MR.ToString()));
                            // These entries are appended to the list the new filter object already
                            // holds rather than assigned. So the fixed items follow the optional
                            // BR or PR item. The GetDocumentSetup calls above also write
                            // strErrorInfo, which this loop never tests.
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.ItemIssue.GetHashCode().ToString(), LANRERIAMenuMaster.ItemIssue.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.ItemReceipt.GetHashCode().ToString(), LANRERIAMenuMaster.ItemReceipt.ToString()));

                            // The fixed part of this list always appears in this order, whatever
                            // the document setups say. For example, when BR updates stock the list
                            // begins BR, MR, ItemIssue, ItemReceipt, POR, PO.
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.POR.GetHashCode().ToString(), LANRERIAMenuMaster.POR.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.PO.GetHashCode().ToString(), LANRERIAMenuMaster.PO.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.BOM.GetHashCode().ToString(), LANRERIAMenuMaster.BOM.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.MovementOrder.GetHashCode().ToString(), LANRERIAMenuMaster.MovementOrder.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.JobWork.GetHashCode().ToString(), LANRERIAMenuMaster.JobWork.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.JWI.GetHashCode().ToString(), LANRERIAMenuMaster.JWI.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.Production.GetHashCode().ToString(), LANRERIAMenuMaster.Production.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.POI.GetHashCode().ToString(), LANRERIAMenuMaster.POI.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.JobLabour.GetHashCode().ToString(), LANRERIAMenuMaster.JobLabour.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.JWOR.GetHashCode().ToString(), LANRERIAMenuMaster.JWOR.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.BOMR.GetHashCode().ToString(), LANRERIAMenuMaster.BOMR.ToString()));
                        }

                        else if ((ObjectID == LANRERIAMenuMaster.ItemMovement) && (filt.ControlName == "cmbChkCombo1"))
                        {
                            // ItemMovement starts with CR and JV unconditionally, before any
                            // document setup is looked up.
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.CR.GetHashCode().ToString(), LANRERIAMenuMaster.CR.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.JV.GetHashCode().ToString(), LANRERIAMenuMaster.JV.ToString()));

                            // Here the order is reversed: PR is checked before BR, so PR wins when
                            // both update stock.
                            if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.PR, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes)
                                filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.PR.GetHashCode().ToString(), LANRERIAMenuMaster.PR.ToString()));
                            else if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.BR, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes)
                                filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.BR.GetHashCode().ToString(), LANRERIAMenuMaster.BR.ToString()));
                            
                            // PI through MovementOrder are always listed between the optional PR
                            // or BR item and the optional WorkOrder or WO item. For example, when
                            // PR and WO update stock but WorkOrder does not, the list runs CR, JV,
                            // PR, PI, and so on to MovementOrder, then WO, then ST.
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.PI.GetHashCode().ToString(), LANRERIAMenuMaster.PI.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.MI.GetHashCode().ToString(), LANRERIAMenuMaster.MI.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.SR.GetHashCode().ToString(), LANRERIAMenuMaster.SR.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.DN.GetHashCode().ToString(), LANRERIAMenuMaster.DN.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.CN.GetHashCode().ToString(), LANRERIAMenuMaster.CN.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.DR.GetHashCode().ToString(), LANRERIAMenuMaster.DR.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.POR.GetHashCode().ToString(), LANRERIAMenuMaster.POR.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.PO.GetHashCode().ToString(), LANRERIAMenuMaster.PO.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.WOR.GetHashCode().ToString(), LANRERIAMenuMaster.WOR.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.JWOR.GetHashCode().ToString(), LANRERIAMenuMaster.JWOR.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.BOMW.GetHashCode().ToString(), LANRERIAMenuMaster.BOMW.ToString()));
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.MovementOrder.GetHashCode().ToString(), LANRERIAMenuMaster.MovementOrder.ToString()));

                            // As above, only one of WorkOrder and WO is added, and WorkOrder is
                            // checked first.
                            if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.WorkOrder, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes)
                                filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.WorkOrder.GetHashCode().ToString(), LANRERIAMenuMaster.WorkOrder.ToString()));
                            else if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.WO, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes)
                                filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.WO.GetHashCode().ToString(), LANRERIAMenuMaster.WO.ToString()));

                            // ST always closes the ItemMovement list.
                            filt.ComboItems.Add(new LANRERIAIntUtility.IDName(LANRERIAMenuMaster.ST.GetHashCode().ToString(), LANRERIAMenuMaster.ST.ToString()));
                        }
                        else
                            filt.ComboItems = LANRERIAConvert.GetReportComboItems(LANRERIAConvert.ToString(drDetail["ComboItems"]));

                        // These fields are read for every filter once its combo list is settled,
                        // whichever branch built it. For all other object and control pairs, the
                        // list is parsed from the stored ComboItems text.
                        filt.DefaultValue = LANRERIAConvert.ToString(drDetail["DefaultValue"]);
                        // AllowMultiSelect is cast to LANRERIAReportFilterSelectionOption with a
                        // plain cast, so any stored number is accepted.
                        filt.AllowMultiSelect = (LANRERIAReportFilterSelectionOption) LANRERIAConvert.ToInt32(drDetail["AllowMultiSelect"]);
                        filt.FltName = LANRERIAConvert.ToString(drDetail["FltName"]);

                        returnReportConfigInfo.FilterDetail.Add(filt);
                    }
                }

                // The LEFT joins keep drill links whose target report or view is missing; those
                // links get an empty target name.
                ds = FWDataFunctions.GetMiscData("Select D.*, RptDataReportMaster.ReportName as TargetReportName, RptDataViewDetail.ViewName as TargetViewName " +
                    " From RptDataReportDrillFilter D " +
                    " LEFT OUTER JOIN RptDataReportMaster ON RptDataReportMaster.ID = D.TargetReportID " +
                    " LEFT OUTER JOIN RptDataViewDetail ON RptDataViewDetail.ID = D.TargetViewID " +
                    " Where D.ReportID = '" + reportIDSql + "'",
                    LANRERIAWebServerConfiguration.GetCompanyDBName(null), out strErrorInfo, true);
                // A drill read failure ends the load and discards the filters as well.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    foreach (DataRow drDetail in ds.Tables[0].Rows)
                    {
                        // Each drill link row becomes one DrillDetail entry, in the order the
                        // query returns them.
                        LANRERIAWebReportConfig_DrillDetailInfo drill = new LANRERIAWebReportConfig_DrillDetailInfo();
                        drill.ID = LANRERIAConvert.ToString(drDetail["ID"]);
                        // TargetObject uses the same plain enum cast as ReportType.
                        drill.TargetObject = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(drDetail["TargetObject"]);
                        drill.DrillDataColumnName = LANRERIAConvert.ToString(drDetail["DrillDataColumnName"]);
                        drill.DrillReportControl = LANRERIAConvert.ToString(drDetail["DrillReportControl"]);
                        drill.DefaultValue = LANRERIAConvert.ToString(drDetail["DefaultValue"]);
                        // Each target keeps both its stored ID and its display name, so the client
                        // can show the name without another lookup.
                        drill.TargetReport.SetValue(LANRERIAConvert.ToString(drDetail["TargetReportID"]), LANRERIAConvert.ToString(drDetail["TargetReportName"]));
                        drill.TargetView.SetValue(LANRERIAConvert.ToString(drDetail["TargetViewID"]), LANRERIAConvert.ToString(drDetail["TargetViewName"]));

                        returnReportConfigInfo.DrillDetail.Add(drill);
                    }
                }

                // Pivot rows are fetched through a named query with ReportID passed as a parameter
                // value. So the raw ID is used here, not the quote-doubled reportIDSql that the
                // SQL text above needs.
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPivotReportDetail, LANRERIAWebServerConfiguration.GetCompanyDBName(null),
                                               new Object[] { ReportID }, true, out strErrorInfo, true);
                // Even this last lookup can void the result: a pivot failure returns null after
                // every other section was filled.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    // Rows are read in the order returned, which decides both the last-wins fields
                    // and the order of RowColumns and DataColumns.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // For the Column and ID pivot types, a later row overwrites an earlier
                        // one, so the last row wins. Row and Value entries accumulate in the order
                        // they are returned. Rows of any other type are ignored.
                        switch ((LANRERIAPivotType)LANRERIAConvert.ToInt32(dr["Type"]))
                        {
                            // ColumnCaption takes the Name of the last Column row. For example, a
                            // Column row A followed by a Column row B leaves ColumnCaption as B.
                            case LANRERIAPivotType.Column:
                                {
                                    returnReportConfigInfo.LANRERIAPivot.ColumnCaption = LANRERIAConvert.ToString(dr["Name"]);
                                    break;
                                }
                            // ColumnID is likewise the Name of the last ID row.
                            case LANRERIAPivotType.ID:
                                {
                                    returnReportConfigInfo.LANRERIAPivot.ColumnID = LANRERIAConvert.ToString(dr["Name"]);
                                    break;
                                }
                            // Every Row entry is kept, so two Row rows named X and then Y give
                            // RowColumns X, Y in that order.
                            case LANRERIAPivotType.Row:
                                {
                                    returnReportConfigInfo.LANRERIAPivot.RowColumns.Add(LANRERIAConvert.ToString(dr["Name"]));
                                    break;
                                }
                            // Value rows build DataColumns the same way, and duplicate names are
                            // kept.
                            case LANRERIAPivotType.Value:
                                {
                                    returnReportConfigInfo.LANRERIAPivot.DataColumns.Add(LANRERIAConvert.ToString(dr["Name"]));
                                    break;
                                }
                        }
                    }
                }

                #endregion

                // This is reached only when every error check passed, so strErrorInfo here is the
                // null, empty or whitespace text left by the pivot lookup.
                return returnReportConfigInfo;
            }
            catch (Exception ex)
            {
                // Any thrown error is reduced to its message, and the caller receives null, as
                // with reported errors.
                strErrorInfo = ex.Message;
                // The partly filled object is dropped, so a caller never receives a half-loaded
                // configuration.
                return null;
            }
        }
    }
}
