/*
 * Resolves the default report and report view for a user, and turns a report's configured filters
 * plus the user's chosen values into SQL where-clause fragments. The default lookups first check
 * per-user and per-division overrides in the request's database, then fall back to the
 * default-flagged row in the company database. CreateWhereClause walks ReportConfig.FilterDetail
 * and classifies each filter through GetControlType. It appends " And ..." fragments to a
 * dictionary keyed by ParamName, using {n} placeholders that index into queryParameters. ID lists
 * are gathered separately through IsRecursiveChild into inParameterList, referenced by index, and
 * appended to queryParameters only after every positional value.
 */
using LANRERIAIntUtility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace SyreZa
{
    internal static partial class FWReportFunction
    {

        #region Reports
        /// <summary>
        /// Returns Guid.Empty both when no report is found and on a data error, so callers must
        /// check strErrorInfo to tell the two apart.
        /// </summary>
        internal static Guid GetDefaultReportID(APIExtendedData apiData, LANRERIAMenuMaster MenuMaster, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // Fetches every override row that matches either the user or the division, so the
            // in-memory selects below can rank them. The ObjectID value is MenuMaster's hash code.
            DataSet ds = FWDataFunctions.GetMiscData("Select UserID, DivisionID, ReportID From ConDefaultReportOverride" +
                " Where ObjectID = " + MenuMaster.GetHashCode() + " And (UserID = '" + LANRERIAConvert.ToGuid(apiData.user_id) + "' OR DivisionID = '" + LANRERIAConvert.ToGuid(apiData.division_id) + "')",
                apiData.db_name,
                out strErrorInfo, true);
            // A failed lookup stops here with strErrorInfo set; it does not fall through to the
            // company-wide default.
            if (!string.IsNullOrWhiteSpace(strErrorInfo)){
                return Guid.Empty;
            }

            // Overrides are ranked in three tiers: exact user plus division, then user with no
            // division, then division with no user. ISNULL in the DataTable expression treats a
            // null column as Guid.Empty, so a row (U, null, R1) still matches tier two. Example:
            // rows (U, null, R1) and (null, D, R2) for user U in division D fail tier one, and
            // tier two returns R1.
            if (!LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                DataRow[] drR = ds.Tables[0].Select("ISNULL(UserID, '" + Guid.Empty + "') = '" + apiData.user_id + "' And ISNULL(DivisionID, '" + Guid.Empty + "') = '" + apiData.division_id + "'");
                if (drR != null && drR.Length > 0)
                {
                    return LANRERIAConvert.ToGuid(drR[0]["ReportID"]);
                }
                drR = ds.Tables[0].Select("ISNULL(UserID, '" + Guid.Empty + "') = '" + apiData.user_id + "' And ISNULL(DivisionID, '" + Guid.Empty + "') = '" + Guid.Empty + "'");
                if (drR != null && drR.Length > 0)
                {
                    return LANRERIAConvert.ToGuid(drR[0]["ReportID"]);
                }
                drR = ds.Tables[0].Select("ISNULL(UserID, '" + Guid.Empty + "') = '" + Guid.Empty + "' And ISNULL(DivisionID, '" + Guid.Empty + "') = '" + apiData.division_id + "'");
                if (drR != null && drR.Length > 0)
                {
                    return LANRERIAConvert.ToGuid(drR[0]["ReportID"]);
                }
            }

            // Fallback read from the company database, not apiData.db_name. Sorting by
            // ISNULL(IsDefault,0) descending puts a flagged report first; among equal flags the
            // database order decides.
            ds = FWDataFunctions.GetMiscData("Select ID, IsDefault From RptDataReportMaster" +
                " Where ObjectID = " + MenuMaster.GetHashCode() + " Order By ISNULL(IsDefault,0) Desc ", LANRERIAWebServerConfiguration.GetCompanyDBName(null), out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return Guid.Empty;
            }

            // No report at all for this object gives Guid.Empty with an empty strErrorInfo.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return Guid.Empty;
            }

            // Only the first row counts, which the ORDER BY makes the default-flagged one when one
            // exists.
            DataRow dr = ds.Tables[0].Rows[0];

            return LANRERIAConvert.ToGuid(dr["ID"]);
        }

        /// <summary>
        /// Same ranking as GetDefaultReportID, applied to the views of one report.
        /// </summary>
        internal static Guid GetDefaultReportViewID(APIExtendedData apiData, Guid ReportID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // An empty ReportID, for example one returned by a failed GetDefaultReportID,
            // short-circuits without any query and without an error.
            if (ReportID == Guid.Empty){
                return Guid.Empty;
            }

            // Override rows are keyed by ReportID here rather than by menu object, and ViewID is
            // read instead of ReportID.
            DataSet ds = FWDataFunctions.GetMiscData("Select UserID, DivisionID, ViewID From ConDefaultReportOverride" +
                " Where ReportID = '" + ReportID + "' And (UserID = '" + LANRERIAConvert.ToGuid(apiData.user_id) + "' OR DivisionID = '" + LANRERIAConvert.ToGuid(apiData.division_id) + "')",
                apiData.db_name,
                out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)){
                return Guid.Empty;
            }

            // Same three-tier order: user plus division, user only, division only; null columns
            // compare as Guid.Empty.
            if (!LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                DataRow[] drR = ds.Tables[0].Select("ISNULL(UserID, '" + Guid.Empty + "') = '" + apiData.user_id + "' And ISNULL(DivisionID, '" + Guid.Empty + "') = '" + apiData.division_id + "'");
                if (drR != null && drR.Length > 0)
                {
                    return LANRERIAConvert.ToGuid(drR[0]["ViewID"]);
                }
                drR = ds.Tables[0].Select("ISNULL(UserID, '" + Guid.Empty + "') = '" + apiData.user_id + "' And ISNULL(DivisionID, '" + Guid.Empty + "') = '" + Guid.Empty + "'");
                if (drR != null && drR.Length > 0)
                {
                    return LANRERIAConvert.ToGuid(drR[0]["ViewID"]);
                }
                drR = ds.Tables[0].Select("ISNULL(UserID, '" + Guid.Empty + "') = '" + Guid.Empty + "' And ISNULL(DivisionID, '" + Guid.Empty + "') = '" + apiData.division_id + "'");
                if (drR != null && drR.Length > 0)
                {
                    return LANRERIAConvert.ToGuid(drR[0]["ViewID"]);
                }
            }

            // Falls back to the view flagged IsDefault for this report in the company database.
            // When none is flagged, the first row the database returns is used.
            ds = FWDataFunctions.GetMiscData("Select ID, IsDefault From RptDataViewDetail Where ReportID = '" + ReportID + "' Order By ISNULL(IsDefault, 0) Desc ", LANRERIAWebServerConfiguration.GetCompanyDBName(null), out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return Guid.Empty;
            }

            // A report with no views returns Guid.Empty and an empty strErrorInfo.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return Guid.Empty;
            }

            DataRow dr = ds.Tables[0].Rows[0];

            return LANRERIAConvert.ToGuid(dr["ID"]);
        }

        /// <summary>
        /// Maps a parameter name to the kind of control it uses, which picks the branch
        /// CreateWhereClause takes for it. Any name not listed returns 0, which matches no case
        /// there, so that parameter adds no fragment.
        /// </summary>
        private static LANRERIADataReportParamControlTypeEnum GetControlType (LANRERIADataReportParameterNameEnum val)
        {
            switch (val)
            {
                // ID-style parameters; CreateWhereClause further splits them by the filter's
                // AllowMultiSelect option into IN-list or single-value handling.
                case LANRERIADataReportParameterNameEnum.ItemMainGroupID:
                case LANRERIADataReportParameterNameEnum.ItemGroupID:
                case LANRERIADataReportParameterNameEnum.SubGroupID:
                case LANRERIADataReportParameterNameEnum.BranchID:
                case LANRERIADataReportParameterNameEnum.ProjectID:
                case LANRERIADataReportParameterNameEnum.DepartmentID:
                case LANRERIADataReportParameterNameEnum.LocationID:
                case LANRERIADataReportParameterNameEnum.LedgerGroupID:
                case LANRERIADataReportParameterNameEnum.LedgerID:
                case LANRERIADataReportParameterNameEnum.EmployeeID:
                case LANRERIADataReportParameterNameEnum.DesignationID:
                case LANRERIADataReportParameterNameEnum.TerritoryID:
                case LANRERIADataReportParameterNameEnum.SalesTeamID:
                case LANRERIADataReportParameterNameEnum.InTransitBranchID:
                case LANRERIADataReportParameterNameEnum.IsNonGSTEntry:
                case LANRERIADataReportParameterNameEnum.PartyID:
                case LANRERIADataReportParameterNameEnum.VoucherEntryID1:
                case LANRERIADataReportParameterNameEnum.VoucherEntryID2:
                case LANRERIADataReportParameterNameEnum.VoucherEntryID3:
                case LANRERIADataReportParameterNameEnum.VoucherEntryID4:
                case LANRERIADataReportParameterNameEnum.VoucherEntryID5:
                case LANRERIADataReportParameterNameEnum.VoucherEntryID6:
                case LANRERIADataReportParameterNameEnum.VoucherEntryID7:
                case LANRERIADataReportParameterNameEnum.VoucherEntryID8:
                case LANRERIADataReportParameterNameEnum.VoucherEntryID9:
                case LANRERIADataReportParameterNameEnum.VoucherEntryID10:
                case LANRERIADataReportParameterNameEnum.InBranchID:
                case LANRERIADataReportParameterNameEnum.OutBranchID:
                case LANRERIADataReportParameterNameEnum.InDepartmentID:
                case LANRERIADataReportParameterNameEnum.OutDepartmentID:
                case LANRERIADataReportParameterNameEnum.InProjectID:
                case LANRERIADataReportParameterNameEnum.OutProjectID:
                case LANRERIADataReportParameterNameEnum.InLocationID:
                case LANRERIADataReportParameterNameEnum.OutLocationID:
                case LANRERIADataReportParameterNameEnum.ProductionTypeID:
                case LANRERIADataReportParameterNameEnum.UOMID:
                case LANRERIADataReportParameterNameEnum.GodownID:
                case LANRERIADataReportParameterNameEnum.ItemID:
                case LANRERIADataReportParameterNameEnum.BrandID:
                case LANRERIADataReportParameterNameEnum.SizeID:
                case LANRERIADataReportParameterNameEnum.ColourID:
                case LANRERIADataReportParameterNameEnum.ProdCategoryID:
                case LANRERIADataReportParameterNameEnum.DesignStatusID:
                case LANRERIADataReportParameterNameEnum.QCGroupID:
                case LANRERIADataReportParameterNameEnum.RegionID:
                case LANRERIADataReportParameterNameEnum.AreaID:
                case LANRERIADataReportParameterNameEnum.CityID:
                case LANRERIADataReportParameterNameEnum.EmployeeBranchID:
                case LANRERIADataReportParameterNameEnum.AmthMasterCalculationTemplateID:
                case LANRERIADataReportParameterNameEnum.OTCardMasterCalculationTemplateID:
                case LANRERIADataReportParameterNameEnum.ModelID:
                case LANRERIADataReportParameterNameEnum.CompanyEmployeeNature:
                case LANRERIADataReportParameterNameEnum.TradeGroup:
                case LANRERIADataReportParameterNameEnum.CostCategoryID:
                case LANRERIADataReportParameterNameEnum.CostCenterID:
                case LANRERIADataReportParameterNameEnum.DoctorID:
                case LANRERIADataReportParameterNameEnum.PatientCategoryID:
                case LANRERIADataReportParameterNameEnum.MedicalDepartmentID:
                case LANRERIADataReportParameterNameEnum.MeasurementID:
                    return LANRERIADataReportParamControlTypeEnum.SingleSelect;

                // Only these four names are Date, so the default operator choice in
                // CreateWhereClause always finds a From or To match.
                case LANRERIADataReportParameterNameEnum.FromDate:
                case LANRERIADataReportParameterNameEnum.ToDate:
                case LANRERIADataReportParameterNameEnum.InvFromDate:
                case LANRERIADataReportParameterNameEnum.InvToDate:
                    return LANRERIADataReportParamControlTypeEnum.Date;

                // CreateWhereClause has no Radio case, so every parameter mapped to Radio here
                // adds nothing to the where clause.
                case LANRERIADataReportParameterNameEnum.ReportType:
                case LANRERIADataReportParameterNameEnum.InvReportType:
                case LANRERIADataReportParameterNameEnum.DateFormatType:
                    return LANRERIADataReportParamControlTypeEnum.Radio;

                case LANRERIADataReportParameterNameEnum.Interval:
                case LANRERIADataReportParameterNameEnum.RecordCriteria:
                case LANRERIADataReportParameterNameEnum.ShowNegative:
                case LANRERIADataReportParameterNameEnum.InvRecordCriteria:
                case LANRERIADataReportParameterNameEnum.Level1Head:
                case LANRERIADataReportParameterNameEnum.Level2Head:
                case LANRERIADataReportParameterNameEnum.Level3Head:
                case LANRERIADataReportParameterNameEnum.Level4Head:
                case LANRERIADataReportParameterNameEnum.Level5Head:
                case LANRERIADataReportParameterNameEnum.IsComponentDetail:
                case LANRERIADataReportParameterNameEnum.PrependProductCode:
                case LANRERIADataReportParameterNameEnum.ConsolidationType:
                case LANRERIADataReportParameterNameEnum.ConsolidationTransactionType:
                case LANRERIADataReportParameterNameEnum.MonthType:
                case LANRERIADataReportParameterNameEnum.PartyType:
                case LANRERIADataReportParameterNameEnum.IsInvestmentLedger:
                case LANRERIADataReportParameterNameEnum.IsFromTransaction:
                case LANRERIADataReportParameterNameEnum.GroupBy:
                case LANRERIADataReportParameterNameEnum.GroupByDt:
                case LANRERIADataReportParameterNameEnum.DueState:
                case LANRERIADataReportParameterNameEnum.RemitanceType:
                case LANRERIADataReportParameterNameEnum.SortExpReports1:
                case LANRERIADataReportParameterNameEnum.SortType1:
                case LANRERIADataReportParameterNameEnum.SortExpReports2:
                case LANRERIADataReportParameterNameEnum.SortType2:
                case LANRERIADataReportParameterNameEnum.SortExpReports3:
                case LANRERIADataReportParameterNameEnum.SortType3:
                case LANRERIADataReportParameterNameEnum.SortExpReports4:
                case LANRERIADataReportParameterNameEnum.SortType4:
                case LANRERIADataReportParameterNameEnum.SortExpReports5:
                case LANRERIADataReportParameterNameEnum.SortType5:
                case LANRERIADataReportParameterNameEnum.SortExpReports6:
                case LANRERIADataReportParameterNameEnum.SortType6:
                case LANRERIADataReportParameterNameEnum.WOType:
                case LANRERIADataReportParameterNameEnum.BranchAddress:
                case LANRERIADataReportParameterNameEnum.UseName:
                case LANRERIADataReportParameterNameEnum.PersonTypeName:
                case LANRERIADataReportParameterNameEnum.StatusName:
                case LANRERIADataReportParameterNameEnum.SortType7:
                case LANRERIADataReportParameterNameEnum.SortExpReports8:
                case LANRERIADataReportParameterNameEnum.SortType8:
                case LANRERIADataReportParameterNameEnum.SortExpReports9:
                case LANRERIADataReportParameterNameEnum.SortType9:
                case LANRERIADataReportParameterNameEnum.SortExpReports10:
                case LANRERIADataReportParameterNameEnum.SortType10:
                case LANRERIADataReportParameterNameEnum.ColumnType:
                case LANRERIADataReportParameterNameEnum.MealStatus:
                case LANRERIADataReportParameterNameEnum.ShowDateRange:
                case LANRERIADataReportParameterNameEnum.DataDisplayType:
                case LANRERIADataReportParameterNameEnum.SortExpReports100:
                case LANRERIADataReportParameterNameEnum.SortType100:
                    return LANRERIADataReportParamControlTypeEnum.Radio;
                // MultiSelect values go into the query as one positional parameter inside IN
                // (...).
                case LANRERIADataReportParameterNameEnum.Status:
                case LANRERIADataReportParameterNameEnum.ReportDetailLevel:
                case LANRERIADataReportParameterNameEnum.MinorGroupCode:
                case LANRERIADataReportParameterNameEnum.MainGroupCode:
                case LANRERIADataReportParameterNameEnum.VoucherBranchID:
                case LANRERIADataReportParameterNameEnum.HSNCode:
                case LANRERIADataReportParameterNameEnum.Nature:
                case LANRERIADataReportParameterNameEnum.UserType:
                case LANRERIADataReportParameterNameEnum.InvICode:
                case LANRERIADataReportParameterNameEnum.InvBillCategory:
                case LANRERIADataReportParameterNameEnum.VoucherType:
                case LANRERIADataReportParameterNameEnum.BillCategory:
                case LANRERIADataReportParameterNameEnum.ICode:
                case LANRERIADataReportParameterNameEnum.SalaryWages:
                case LANRERIADataReportParameterNameEnum.EmployeeType:
                    return LANRERIADataReportParamControlTypeEnum.MultiSelect;
                // Value parameters are converted to Int32 in CreateWhereClause before being bound.
                case LANRERIADataReportParameterNameEnum.YearID:
                case LANRERIADataReportParameterNameEnum.MaximumLevel:
                case LANRERIADataReportParameterNameEnum.EmployeeCodeMin:
                case LANRERIADataReportParameterNameEnum.EmployeeCodeMax:
                case LANRERIADataReportParameterNameEnum.MaxControlUsageCount:
                case LANRERIADataReportParameterNameEnum.TagID:
                case LANRERIADataReportParameterNameEnum.TagValue:
                case LANRERIADataReportParameterNameEnum.SeverityID:
                case LANRERIADataReportParameterNameEnum.MinBalance:
                case LANRERIADataReportParameterNameEnum.MaxBalance:
                    return LANRERIADataReportParamControlTypeEnum.Value;
                case LANRERIADataReportParameterNameEnum.TeamCount:
                case LANRERIADataReportParameterNameEnum.RootLedgerCount:
                case LANRERIADataReportParameterNameEnum.RenewalMandatoryDays:
                case LANRERIADataReportParameterNameEnum.MaxBookmakrs:
                case LANRERIADataReportParameterNameEnum.DisplayDay:
                case LANRERIADataReportParameterNameEnum.AgingDays:
                    return LANRERIADataReportParamControlTypeEnum.Value;
                // Text parameters support a LIKE operator across several comma-separated fields or
                // a plain comparison with a quoted value.
                case LANRERIADataReportParameterNameEnum.VoucherEntryDescription1:
                case LANRERIADataReportParameterNameEnum.VoucherEntryDescription2:
                case LANRERIADataReportParameterNameEnum.VoucherEntryDescription3:
                case LANRERIADataReportParameterNameEnum.VoucherEntryDescription4:
                case LANRERIADataReportParameterNameEnum.VoucherEntryDescription5:
                case LANRERIADataReportParameterNameEnum.VoucherEntryDescription6:
                case LANRERIADataReportParameterNameEnum.VoucherEntryDescription7:
                case LANRERIADataReportParameterNameEnum.VoucherEntryDescription8:
                case LANRERIADataReportParameterNameEnum.VoucherEntryDescription9:
                case LANRERIADataReportParameterNameEnum.VoucherEntryDescription10:
                case LANRERIADataReportParameterNameEnum.PartyName:
                case LANRERIADataReportParameterNameEnum.VendorName:
                case LANRERIADataReportParameterNameEnum.PartyAddress:
                case LANRERIADataReportParameterNameEnum.ConsignmentNo:
                case LANRERIADataReportParameterNameEnum.EmployeeName:
                case LANRERIADataReportParameterNameEnum.EmployeeLastName:
                case LANRERIADataReportParameterNameEnum.EmployeeEmailID:
                case LANRERIADataReportParameterNameEnum.CashBankName:
                case LANRERIADataReportParameterNameEnum.LedgerCodeMin:
                case LANRERIADataReportParameterNameEnum.LedgerCodeMax:
                case LANRERIADataReportParameterNameEnum.Name:
                case LANRERIADataReportParameterNameEnum.VehicleCode:
                case LANRERIADataReportParameterNameEnum.YearCode:
                case LANRERIADataReportParameterNameEnum.MinVehicleQty:
                case LANRERIADataReportParameterNameEnum.MaxVehicleQty:
                    return LANRERIADataReportParamControlTypeEnum.Text;
                // 0 is cast from int to the enum and falls outside every case CreateWhereClause
                // handles.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Builds one where-clause fragment per filter ParamName and a matching value list.
        /// Placeholders {n} index positional values in queryParameters.
        /// COMMA_SEPERATED_IN_PARAMETERSk refers to entry k of the ID lists, which are appended
        /// after all positional values. Returns null on missing parameters, a setup or rights
        /// error, or an exception.
        /// </summary>
        public static Dictionary<string, string> CreateWhereClause(APIExtendedData apiData, LANRERIAMenuMaster MenuMaster, string strQuery, LANRERIAWebReportFilter reportParameters, LANRERIAWebReportConfigInfo ReportConfig, out List<object> queryParameters, out string strErrorInfo)
        {
            strErrorInfo = "";
            queryParameters = null;

            // Without report parameters nothing is built: the result is null, queryParameters
            // stays null and strErrorInfo is empty.
            if (reportParameters == null)
            {
                return null;
            }

            try
            {
                // Division setup and user rights are read up front because branch counts,
                // brand-wise documents and allowed branches decide filtering below.
                FCANCompanyDivisionSetup CompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                FCANUserDataRights UserDataRights = LANRERIAWebServiceStaticData.GetUserDataRights(apiData, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // A UserType chosen in the report parameters overrides the login type only for
                // users who are not customers, vendors or employees. Those three always keep their
                // own type.
                LANRERIAServiceUserType LoginUserType = apiData.user_type;
                if (!string.IsNullOrWhiteSpace(reportParameters.UserType) && apiData.user_type != LANRERIAServiceUserType.Party_Customer && apiData.user_type != LANRERIAServiceUserType.Party_Vendor && apiData.user_type != LANRERIAServiceUserType.Employee)
                {
                    LoginUserType = (LANRERIAServiceUserType)LANRERIAConvert.ToInt32(reportParameters.UserType);
                }

                Dictionary<string, string> ParamList = new Dictionary<string, string>();
                queryParameters = new List<object>();
                List<string> inParameterList = new List<string>();

                int queryParameterCnt = 0;

                LANRERIAEmployeeData empData = UserDataRights.EmployeeData;
                // For party and employee logins on a menu that applies to them, the party or
                // employee filter is forced to the user's own ID, so any value sent in the request
                // is replaced.
                if (LoginUserType != 0)
                {
                    bool MenuApplicableForESS = LANRERIAConvert.MenuApplicableForCVEss(LoginUserType, MenuMaster);
                    if (MenuApplicableForESS)
                    {
                        if (LoginUserType == LANRERIAServiceUserType.Party_Customer || LoginUserType == LANRERIAServiceUserType.Party_Vendor)
                        {
                            reportParameters.PartyIDs.id = apiData.user_id;
                        }
                        else if (LoginUserType == LANRERIAServiceUserType.Employee)
                        {
                            reportParameters.EmployeeIDs.id = apiData.user_id;
                        }
                    }
                }

                // With no branch chosen, the filter defaults to the user's allowed report
                // branches, reduced to a plain comma list with Guid.Empty entries removed. Example
                // with E standing for Guid.Empty: "('A','E','B')" becomes "A,E,B", then "A,B". The
                // three Replace calls cover E in the middle or end, at the start, and alone.
                if (string.IsNullOrWhiteSpace(reportParameters.BranchIDs.id))
                {
                    string AllowedReportBranch = LANRERIAConvert.ToString(UserDataRights.AllowedReportBranch);

                    AllowedReportBranch = AllowedReportBranch.Replace("(", "").Replace(")", "").Replace("'", "");
                    AllowedReportBranch = AllowedReportBranch.Replace("," + Guid.Empty, "");
                    AllowedReportBranch = AllowedReportBranch.Replace(Guid.Empty + ",", "");
                    AllowedReportBranch = AllowedReportBranch.Replace(Guid.Empty.ToString(), "");

                    reportParameters.BranchIDs.id = AllowedReportBranch;
                }

                // Each filter detail adds its fragment to ParamList[ParamName]. Several details
                // sharing one ParamName have their fragments concatenated in configuration order.
                if (ReportConfig != null && ReportConfig.FilterDetail != null)
                {
                    foreach (var filterDetail in ReportConfig.FilterDetail)
                    {
                        if (string.IsNullOrWhiteSpace(filterDetail.FilterFieldName))
                        {
                            continue;
                        }
                        // With no query text every named filter gets an entry. Otherwise only
                        // filters whose ParamName occurs in strQuery are built; the rest are
                        // skipped without an entry.
                        if (string.IsNullOrWhiteSpace(strQuery))
                        {
                            if (!ParamList.ContainsKey(filterDetail.ParamName))
                            {
                                // The entry is created empty before any further check, so filters
                                // skipped later by a continue still appear in the result with an
                                // empty fragment.
                                ParamList.Add(filterDetail.ParamName, string.Empty);
                            }
                        }
                        else
                        {
                            if (strQuery.Contains(filterDetail.ParamName))
                            {
                                if (!ParamList.ContainsKey(filterDetail.ParamName))
                                {
                                    ParamList.Add(filterDetail.ParamName, string.Empty);
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }

                        String WhereClause = String.Empty;
                        LANRERIADataReportParameterNameEnum paramNameEnum;
                        // A ControlName that is not a known parameter name leaves only the empty
                        // entry.
                        bool success = Enum.TryParse(filterDetail.ControlName, out paramNameEnum);
                        if (!success)
                        {
                            continue;
                        }

                        LANRERIADataReportParamControlTypeEnum DataReportParamControlType = GetControlType(paramNameEnum);

                        LANRERIAMasterListType FltMasterEnum = 0;

                        // The employee-branch filter applies only when brand-wise documents are
                        // enabled; with BrandWiseDocument at 0 it adds nothing.
                        if (paramNameEnum == LANRERIADataReportParameterNameEnum.EmployeeBranchID)
                        {
                            if (CompanyDivisionSetup.Inventory.BrandWiseDocument == 0)
                            {
                                continue;
                            }
                        }

                        if (string.IsNullOrWhiteSpace(filterDetail.FltName) || !Enum.TryParse(filterDetail.FltName, out FltMasterEnum))
                        {
                            FltMasterEnum = LANRERIAMasterListType.NONE;
                        }

                        // Value is the raw text of the user's selection. For ID parameters it may
                        // be a comma-separated list.
                        string Value = reportParameters.GetParamValue(paramNameEnum);

                        switch (DataReportParamControlType)
                        {
                            case LANRERIADataReportParamControlTypeEnum.SingleSelect:
                                {
                                    // IdMultiSelect filters bind their values as an ID list. Other
                                    // single-select filters bind one value, unless
                                    // IsRecursiveChild supplies a list.
                                    if (filterDetail.AllowMultiSelect == LANRERIAReportFilterSelectionOption.IdMultiSelect)
                                    {
                                        // A parent filter is dropped when a narrower child
                                        // selection exists, so only the most specific level
                                        // restricts rows.
                                        if (ChildFilterExist(reportParameters, paramNameEnum))
                                        {
                                            continue;
                                        }

                                        // splitCnt counts the selected entries: "a,b,c" gives 3,
                                        // and an empty value gives 0.
                                        int splitCnt = 0;

                                        if (!string.IsNullOrWhiteSpace(Value))
                                        {
                                            splitCnt = Value.Split(',').Count();
                                        }

                                        // && binds tighter than ||, so this reads: party, branch
                                        // or item group; or employee or operative ledger when the
                                        // user's employee data is not Team; or sales team when not
                                        // Team; or operator ALL; or exactly one entry for a
                                        // non-admin. Those filters are mandatory: empty means no
                                        // rows rather than no restriction.
                                        if (paramNameEnum == LANRERIADataReportParameterNameEnum.PartyID ||
                                            paramNameEnum == LANRERIADataReportParameterNameEnum.BranchID ||
                                            paramNameEnum == LANRERIADataReportParameterNameEnum.ItemGroupID ||
                                            (paramNameEnum == LANRERIADataReportParameterNameEnum.EmployeeID ||
                                            filterDetail.FltName == LANRERIAMasterListType.CM_OperativeLedger.ToString()) && (empData != LANRERIAEmployeeData.Team)
                                            || paramNameEnum == LANRERIADataReportParameterNameEnum.SalesTeamID && empData != LANRERIAEmployeeData.Team
                                            || filterDetail.Operator.ToUpper().Trim() == "ALL" || splitCnt == 1 && LoginUserType != LANRERIAServiceUserType.Admin)
                                        {
                                            // Selecting every branch is treated as no branch
                                            // restriction. Example: BranchCount 4 and Value
                                            // "a,b,c,d" give splitCnt 4, so nothing is added.
                                            if (paramNameEnum == LANRERIADataReportParameterNameEnum.BranchID && splitCnt == CompanyDivisionSetup.General.BranchCount)
                                            {
                                                continue;
                                            }
                                            if (splitCnt == 0)
                                            {
                                                // An empty sales-team selection outside Team mode
                                                // gets the ESS filter instead. It is stored here
                                                // directly because continue skips the shared append
                                                // at the end of the loop.
                                                if (paramNameEnum == LANRERIADataReportParameterNameEnum.SalesTeamID && empData != LANRERIAEmployeeData.Team)
                                                {
                                                    WhereClause += FWListFunction.GetESSFilter(apiData, filterDetail.FilterFieldName);
                                                    ParamList[filterDetail.ParamName] += WhereClause;
                                                    continue;
                                                }
                                            }
                                            if (string.IsNullOrWhiteSpace(Value))
                                            {
                                                // 1=2 matches no rows, so a mandatory filter left
                                                // empty returns an empty report, for example a
                                                // PartyID filter with no party chosen.
                                                WhereClause += " And 1=2 ";
                                            }
                                            else
                                            {
                                                // Hierarchical parameters add their expanded ID list
                                                // inside IsRecursiveChild; others add the raw comma
                                                // list. The fragment then references the last list
                                                // entry by its index.
                                                if (!IsRecursiveChild(apiData, paramNameEnum, Value, inParameterList, true, out strErrorInfo))
                                                {
                                                    inParameterList.Add(Value);
                                                }
                                                // Example: with two lists already collected, this
                                                // appends " And F IN
                                                // COMMA_SEPERATED_IN_PARAMETERS2".
                                                WhereClause = WhereClause + " And " + filterDetail.FilterFieldName + " IN COMMA_SEPERATED_IN_PARAMETERS" + (inParameterList.Count - 1).ToString();
                                            }
                                        }
                                        else
                                        {
                                            // Optional IdMultiSelect filters with no selection add
                                            // no restriction.
                                            if (string.IsNullOrWhiteSpace(Value))
                                            {
                                                continue;
                                            }
                                            // MstFFCMenuSubmaster values are bound positionally
                                            // inside IN (...) rather than through the ID-list
                                            // mechanism.
                                            if (filterDetail.FltName == LANRERIAMasterListType.MstFFCMenuSubmaster.ToString())
                                            {
                                                queryParameters.Add(Value);
                                                WhereClause = WhereClause + " And " + filterDetail.FilterFieldName + " IN (" + "{" + queryParameterCnt.ToString() + "}" + ")";
                                                queryParameterCnt = queryParameterCnt + 1;
                                            }
                                            else
                                            {
                                                if (!IsRecursiveChild(apiData, paramNameEnum, Value, inParameterList, true, out strErrorInfo))
                                                {
                                                    inParameterList.Add(Value);
                                                }
                                                WhereClause = WhereClause + " And " + filterDetail.FilterFieldName + " IN COMMA_SEPERATED_IN_PARAMETERS" + (inParameterList.Count - 1).ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For a single selection the value is quoted and escaped
                                        // before expansion, because IsMultiSelect is false. If the
                                        // parameter is hierarchical, the single ID becomes an IN
                                        // list.
                                        if (IsRecursiveChild(apiData, paramNameEnum, Value, inParameterList, false, out strErrorInfo))
                                            WhereClause = WhereClause + " And " + filterDetail.FilterFieldName + " IN COMMA_SEPERATED_IN_PARAMETERS" + (inParameterList.Count - 1).ToString();
                                        else
                                        {
                                            // MstFFCMenuSubmaster is compared with "= ({n})" and
                                            // bound even when Value is empty.
                                            if (filterDetail.FltName == LANRERIAMasterListType.MstFFCMenuSubmaster.ToString())
                                            {
                                                queryParameters.Add(Value);
                                                WhereClause = WhereClause + " And " + filterDetail.FilterFieldName + " = " + "(" + "{" + queryParameterCnt.ToString() + "}" + ")";
                                            }
                                            else if (!string.IsNullOrWhiteSpace(Value))
                                            {
                                                // Ledger group types are bound inside quotes with
                                                // single quotes doubled. Other IDs go through
                                                // LANRERIA_QUERY_FORMATUNIQUEID({n}).
                                                if (filterDetail.FltName == LANRERIAMasterListType.OP_LedgerGroupType.ToString())
                                                {
                                                    queryParameters.Add(EscapeQuotes(Value));
                                                    WhereClause = WhereClause + " And " + filterDetail.FilterFieldName + " = " + "'" + "{" + queryParameterCnt.ToString() + "}" + "'";
                                                }
                                                else
                                                {
                                                    queryParameters.Add(Value);
                                                    WhereClause = WhereClause + " And " + filterDetail.FilterFieldName + " = " + "LANRERIA_QUERY_FORMATUNIQUEID(" + "{" + queryParameterCnt.ToString() + "}" + ") ";
                                                }
                                            }
                                        }
                                        // Only the branches above that actually added a value
                                        // advance the counter. This keeps queryParameterCnt equal
                                        // to queryParameters.Count, so the next {n} points at the
                                        // next value. Example: count 2, one add makes Count 3, and
                                        // the counter moves to 3.
                                        if (queryParameters.Count > queryParameterCnt)
                                        {
                                            queryParameterCnt = queryParameterCnt + 1;
                                        }
                                    }
                                }
                                break;
                            case LANRERIADataReportParamControlTypeEnum.Value:
                                {
                                    if (paramNameEnum == LANRERIADataReportParameterNameEnum.SalaryWages ||
                                        paramNameEnum == LANRERIADataReportParameterNameEnum.EmployeeType)
                                    {
                                        if ((paramNameEnum != LANRERIADataReportParameterNameEnum.SalaryWages || LANRERIAConvert.ToInt32(Value) != (int)LANRERIASalaryWages.Gratuity) && (paramNameEnum != LANRERIADataReportParameterNameEnum.EmployeeType || LANRERIAConvert.ToInt32(Value) != ((int)LANRERIAEmployeeType.Vendor)))
                                        {
                                            queryParameters.Add(LANRERIAConvert.ToInt32(Value));
                                            WhereClause = WhereClause + " And " + filterDetail.FilterFieldName + " = " + "(" + "{" + queryParameterCnt.ToString() + "}" + ")";
                                            queryParameterCnt = queryParameterCnt + 1;
                                        }
                                    }
                                    else
                                    {
                                        // Value-type parameters are bound as Int32 and compared
                                        // with "= ({n})", for example TeamCount "5" becomes " And
                                        // F = ({k})" with 5 bound.
                                        queryParameters.Add(LANRERIAConvert.ToInt32(Value));
                                        WhereClause = WhereClause + " And " + filterDetail.FilterFieldName + " = " + "(" + "{" + queryParameterCnt.ToString() + "}" + ")";
                                        queryParameterCnt = queryParameterCnt + 1;
                                    }
                                }
                                break;
                            case LANRERIADataReportParamControlTypeEnum.MultiSelect:
                                {
                                    // An empty multi-select adds no restriction. Otherwise the
                                    // whole comma text is bound as one parameter inside IN (...).
                                    if (filterDetail.Operator.ToUpper().Trim() == "ALL")
                                    {
                                        if (string.IsNullOrWhiteSpace(Value))
                                        {
                                            continue;
                                        }

                                        queryParameters.Add(Value);
                                        WhereClause = WhereClause + " And " + filterDetail.FilterFieldName + " IN (" + "{" + queryParameterCnt.ToString() + "}" + ")";
                                        queryParameterCnt = queryParameterCnt + 1;
                                    }
                                    else
                                    {
                                        if (string.IsNullOrWhiteSpace(Value))
                                        {
                                            continue;
                                        }

                                        queryParameters.Add(Value);
                                        WhereClause = WhereClause + " And " + filterDetail.FilterFieldName + " IN (" + "{" + queryParameterCnt.ToString() + "}" + ")";
                                        queryParameterCnt = queryParameterCnt + 1;
                                    }
                                }
                                break;
                            case LANRERIADataReportParamControlTypeEnum.Text:
                                {
                                    // A blank operator defaults to "="; any other operator text is
                                    // placed into the fragment as given.
                                    string op = filterDetail.Operator;
                                    if (string.IsNullOrWhiteSpace(op))
                                    {
                                        op = "=";
                                    }

                                    // LIKE accepts several comma-separated field names and ORs
                                    // them, all sharing one bound value wrapped as '%value%' with
                                    // quotes doubled. Example: fields "Name, Code" at index 3 give
                                    // " And (Name Like {3} or Code Like {3}  )". Remove cuts the
                                    // trailing "or ".
                                    if (op.ToUpper().Trim() == "LIKE")
                                    {
                                        if (!string.IsNullOrWhiteSpace(Value) && !string.IsNullOrWhiteSpace(filterDetail.FilterFieldName))
                                        {
                                            string[] FilterFields = filterDetail.FilterFieldName.Split(',');
                                            if (FilterFields != null && FilterFields.Length > 0)
                                            {
                                                queryParameters.Add("'%" + EscapeQuotes(Value) + "%'");
                                                WhereClause += " And (";
                                                for (int i = 0; i < FilterFields.Length; i++)
                                                {
                                                    WhereClause = WhereClause + FilterFields[i].Trim() + " Like " + "{" + queryParameterCnt.ToString() + "}" + " or ";
                                                }
                                                WhereClause = WhereClause.Remove(WhereClause.Length - 3) + " )";
                                                queryParameterCnt = queryParameterCnt + 1;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Vehicle quantities are bound unquoted, and a value of 0
                                        // counts as not set, so no filter is added.
                                        if (paramNameEnum == LANRERIADataReportParameterNameEnum.MinVehicleQty || paramNameEnum == LANRERIADataReportParameterNameEnum.MaxVehicleQty)
                                        {
                                            if (LANRERIAConvert.ToDouble(Value) != 0.0)
                                            {
                                                queryParameters.Add(Value);
                                            }
                                            else
                                            {
                                                continue;
                                            }
                                        }
                                        else
                                        {

                                            // Other text values are bound quoted with single
                                            // quotes doubled; an empty value adds no filter.
                                            if (!string.IsNullOrWhiteSpace(Value))
                                            {
                                                queryParameters.Add("'" + EscapeQuotes(Value) + "'");
                                            }
                                            else
                                            {
                                                continue;
                                            }
                                        }
                                        WhereClause = WhereClause + " And " + filterDetail.FilterFieldName + " " + op + " " + "{" + queryParameterCnt.ToString() + "}";
                                        queryParameterCnt = queryParameterCnt + 1;
                                    }
                                }
                                break;
                            case LANRERIADataReportParamControlTypeEnum.Date:
                                {
                                    // FltCriterion "Blank" lets a date left at DBMinimumDate skip
                                    // the filter. Otherwise that date is still bound.
                                    DateTime DateValue = LANRERIAConvert.ToDateTimeFromString(Value);
                                    string op = filterDetail.Operator;
                                    if (filterDetail.FltCriterion == "Blank" && DateValue == LANRERIAConvert.DBMinimumDate)
                                    {
                                        continue;
                                    }
                                    // With no operator configured, From dates use >= and To dates
                                    // use <=, giving an inclusive range.
                                    if (string.IsNullOrWhiteSpace(op))
                                    {
                                        if (paramNameEnum == LANRERIADataReportParameterNameEnum.FromDate || paramNameEnum == LANRERIADataReportParameterNameEnum.InvFromDate)
                                        {
                                            op = ">=";
                                        }
                                        else if (paramNameEnum == LANRERIADataReportParameterNameEnum.ToDate || paramNameEnum == LANRERIADataReportParameterNameEnum.InvToDate)
                                        {
                                            op = "<=";
                                        }
                                    }
                                    // The DateTime object itself is bound and wrapped in
                                    // LANRERIA_QUERY_FORMATDATE({n}) in the fragment.
                                    queryParameters.Add(DateValue);
                                    WhereClause = WhereClause + " And " + filterDetail.FilterFieldName + " " + op + " " + "LANRERIA_QUERY_FORMATDATE(" + "{" + queryParameterCnt.ToString() + "}" + ")";
                                    queryParameterCnt = queryParameterCnt + 1;
                                }
                                break;

                        }
                        // Appends rather than assigns, so fragments from detail rows sharing a
                        // ParamName build up in order.
                        ParamList[filterDetail.ParamName] += WhereClause;
                    }
                }

                // ID lists go after all positional values and in collection order, so list index k
                // follows the last {n} value.
                foreach (var ipVal in inParameterList)
                {
                    queryParameters.Add(ipVal);
                }

                return ParamList;
            }
            catch (Exception ex)
            {
                LANRERIAMessageLogger.LogMessageException("CreateWhereClause", ex, true);
                return null;
            }
        }

        /// <summary>
        /// Returns true when a narrower item filter is set: items override sub-groups, and items or
        /// sub-groups override item groups. Other parameters always return false.
        /// </summary>
        private static bool ChildFilterExist(LANRERIAWebReportFilter reportParameters, LANRERIADataReportParameterNameEnum paramNameEnum)
        {
            if (paramNameEnum == LANRERIADataReportParameterNameEnum.SubGroupID)
            {
                if (!string.IsNullOrWhiteSpace(reportParameters.ItemIDs.id))
                {
                    return true;
                }
            }
            else if (paramNameEnum == LANRERIADataReportParameterNameEnum.ItemGroupID)
            {
                if (!string.IsNullOrWhiteSpace(reportParameters.ItemIDs.id))
                {
                    return true;
                }
                if (!string.IsNullOrWhiteSpace(reportParameters.SubGroupIDs.id))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false only for parameters without a hierarchy table, in which case the caller
        /// handles Value itself. For the five hierarchical kinds it always returns true, and adds
        /// the GetRecursiveChild result to inParameterList only when that result is non-empty.
        /// </summary>
        private static bool IsRecursiveChild(APIExtendedData apiData, LANRERIADataReportParameterNameEnum paramNameEnum, String Value, List<string> inParameterList, bool IsMultiSelect, out string strErrorInfo)
        {
            strErrorInfo = "";
            String TableName = "";

            switch (paramNameEnum)
            {
                case LANRERIADataReportParameterNameEnum.DepartmentID:
                    TableName = "PayMstEmployeePosting";
                    break;
                case LANRERIADataReportParameterNameEnum.ItemMainGroupID:
                    TableName = "MstItemMainGroup";
                    break;
                case LANRERIADataReportParameterNameEnum.SalesTeamID:
                    TableName = "MstSalesTeam";
                    break;
                case LANRERIADataReportParameterNameEnum.TerritoryID:
                    TableName = "MstTerritory";
                    break;
                case LANRERIADataReportParameterNameEnum.LedgerGroupID:
                    TableName = "MstLedgerGroup";
                    break;
                default:
                    return false;
            }

            // Multi-select values pass through as the existing comma list. A single value is
            // quoted with its quotes doubled first, so O'Brien is passed as 'O''Brien'.
            string ParentIDs = GetRecursiveChild(apiData, IsMultiSelect ? Value : "'" + EscapeQuotes(Value) + "'", TableName, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(ParentIDs))
            {
                inParameterList.Add(ParentIDs);
            }

            return true;
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a SQL string literal; null becomes
        /// empty. Example: "O'Brien" becomes "O''Brien".
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        #endregion
    }
}
