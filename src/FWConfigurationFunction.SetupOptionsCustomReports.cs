/*
 * Reads lookup lists and master values from the database and builds write batches for
 * configuration and voucher screens. It covers document setup option lists, the next support
 * ticket number, currency lookup-or-create, comma-joined attribute strings, division names, custom
 * report maintenance and opening bank reconciliation saving. Reads go through
 * LANRERIAWebDataUtility.GetData or FWDataFunctions.GetMiscData and report failure through an out
 * error string, so callers get null, empty, Guid.Empty or 1 instead of an exception. The two save
 * routines collect SetDataInfo entries in a list and pass the whole list to a single SetData or
 * SaveVoucher call at the end, so nothing is written until every entry is built.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using System.Data;
using System.Diagnostics;
using System.Transactions;
using System.Net.Http;
using System.Net.Http.Headers;

namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        /// <summary>
        /// Maps a document setup type to one lookup query against the client database in
        /// apiData.db_name and turns the first result table into ID/Name pairs. It returns null for
        /// an unhandled setup type, on a query error (strErrorInfo then holds the message), or when
        /// the data set fails validation. Otherwise it returns one entry per row.
        /// </summary>
        private static List<LANRERIAIntUtility.IDName> GetDocumentSetupOptionList(APIExtendedData apiData, LANRERIADocumentSetupType DocumentSetupType, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            DataSet ds = null;

            // Several setup types share a query. Filter values come from enum members through
            // GetHashCode, which for an int-based enum is its underlying integer value.
            switch (DocumentSetupType)
            {
                case LANRERIADocumentSetupType.BankAC:
                case LANRERIADocumentSetupType.CashAC:
                case LANRERIADocumentSetupType.GodownQC:
                case LANRERIADocumentSetupType.GodownPC:
                case LANRERIADocumentSetupType.BEGodown:
                    {
                        ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, apiData.db_name, new object[] { "Select ID, Name From MstBranchWarehouse Where MasterType = " + LANRERIAMenuMaster.STK_DOCWISE_GODOWN.GetHashCode() + " Order By Name" }, true, out strErrorInfo);
                    }
                    break;
                case LANRERIADocumentSetupType.TaxCode:
                case LANRERIADocumentSetupType.BEPurchaseTaxCode:
                    {
                        ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, apiData.db_name, new object[] { "Select ID, Name From MstTaxcode Order By Name" }, true, out strErrorInfo);
                    }
                    break;
                case LANRERIADocumentSetupType.StockableItemsSQC:
                    {
                        ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, apiData.db_name, new object[] { "Select ID, Name From MstItem Where Category = " + LANRERIAItemMasterCategory.STOCKABLEITEMSQC.GetHashCode() + " Order By Name" }, true, out strErrorInfo);
                    }
                    break;
                case LANRERIADocumentSetupType.ProjectIssue:
                case LANRERIADocumentSetupType.ProjectMaterialRequisition:
                    {
                        // Project setup types use a named query subtype with no arguments instead
                        // of a SQL string, but the result still needs ID and Name columns for the
                        // row mapping below.
                        ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectProjectTeam, apiData.db_name, new object[0], true, out strErrorInfo);
                    }
                    break;
                case LANRERIADocumentSetupType.Rate:
                case LANRERIADocumentSetupType.NDRate:
                    {
                        // Rate and NDRate read the same table; the ternary chooses the MasterType
                        // filter, CI_SL_C for Rate and CI_SL_DD for NDRate.
                        ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, apiData.db_name, new object[] { "Select ID, Name From MstRate Where MasterType = " + ((DocumentSetupType == LANRERIADocumentSetupType.Rate) ? LANRERIAMenuMaster.CI_SL_C.GetHashCode() : LANRERIAMenuMaster.CI_SL_DD.GetHashCode()) + " Order By Name " }, true, out strErrorInfo);
                    }
                    break;
                case LANRERIADocumentSetupType.NDItemSubGroup:
                    {
                        ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, apiData.db_name, new object[] { "Select ID, Name From MstItemSubGroup Order By Name" }, true, out strErrorInfo);
                    }
                    break;
                case LANRERIADocumentSetupType.NDItems:
                    {
                        // This query selects Name before ID. Order does not matter because the
                        // rows are read by column name below.
                        ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, apiData.db_name, new object[] { "Select Name, ID From MstItem Where GarmentItemType = " + LANRERIAGarmentItemType.Garment.GetHashCode() + " Order By Name" }, true, out strErrorInfo);
                    }
                    break;
                case LANRERIADocumentSetupType.FundReceiptLedger:
                case LANRERIADocumentSetupType.FundPaymentLedger:
                    {
                        ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, apiData.db_name, new object[] { "Select Name, ID From MstCommon Where MasterType = " + LANRERIAMenuMaster.EnterprisePlannerSetup_Ledger.GetHashCode() + " Order By Name" }, true, out strErrorInfo);
                    }
                    break;
                case LANRERIADocumentSetupType.FundCategory:
                    {
                        ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, apiData.db_name, new object[] { "Select Name, ID From MstItem Where MasterType = " + LANRERIAMenuMaster.EnterprisePlannerSetup_FundCategory.GetHashCode() + " Order By Name" }, true, out strErrorInfo);
                    }
                    break;
                case LANRERIADocumentSetupType.BRDepartment:
                case LANRERIADocumentSetupType.FundFolderDD:
                    {
                        // "Where 1 = 1" adds no filter, so every MstItem row is listed for both
                        // setup types.
                        ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, apiData.db_name, new object[] { "Select Name, ID From MstItem Where 1 = 1 Order By Name" }, true, out strErrorInfo);
                    }
                    break;
                // strErrorInfo stays empty on this path, which lets a caller tell an unhandled
                // setup type apart from a failed query.
                default:
                    return null;
            }

            // The error check comes before data set validation, so a failed query returns null
            // with its message kept in strErrorInfo.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return null;

            var SelectList = new List<IDName>();

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
                return null;

            // Only the first table is read. Both columns go through LANRERIAConvert.ToString, so
            // IDs reach IDName as text whatever their database type.
            foreach (DataRow drDatarow in ds.Tables[0].Rows)
                SelectList.Add(new IDName(LANRERIAConvert.ToString(drDatarow["ID"]), LANRERIAConvert.ToString(drDatarow["Name"])));

            return SelectList;
        }

        /// <summary>
        /// Gets the TicketNo from the first row of the SelectTicketNo query on the support
        /// database, filtered by crit, and returns it plus one. A query error, an invalid data set
        /// or any exception all yield 1, so the caller always gets a usable number. After a query
        /// error, strErrorInfo also carries the message.
        /// </summary>
        internal static int GetSupportTicketNumber(string crit, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            var objRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            try
            {
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectTicketNo, "LANRERIASupport", new object[] { crit }, false, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return 1;

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return 1;

                // For example, a stored TicketNo of 41 gives 42 as the next number.
                return LANRERIAConvert.ToInt32(ds.Tables[0].Rows[0]["TicketNo"]) + 1;
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns the ID of the currency whose ISID matches in the client database. If none
        /// exists, it looks the code up in the company currency master; when found, it queues the
        /// save of a new currency detail row under a fresh GUID and returns that GUID. If the
        /// master also has no row, a fresh GUID is returned with nothing saved, and any query error
        /// returns Guid.Empty.
        /// </summary>
        private static Guid GetCurrencyID(APIExtendedData apiData, string isid, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // Single quotes are doubled so the code stays inside the SQL string literal built for
            // the ISID filter.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectCurrencyInfo, apiData.db_name, new object[] { " And ISID = '" + isid.Trim().Replace("'", "''") + "'" }, false, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return Guid.Empty;

            if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                return LANRERIAConvert.ToGuid(ds.Tables[0].Rows[0]["ID"]);

            // The new ID is created before the master lookup so that both later return paths can
            // hand back the same value.
            var DocID = Guid.NewGuid();

            DataSet ds1 = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectCurrencyMaster, LANRERIAWebServerConfiguration.GetCompanyDBName(), new object[] { " And ID = '" + isid.Replace("'", "''") + "'" }, false, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return Guid.Empty;

            // With no master row there is nothing to copy, so the generated ID is returned without
            // being stored anywhere.
            if (LANRERIAValidateData.IsNotValidDataSet(ds1))
                return DocID;

            string CurrencyID = LANRERIAConvert.ToString(ds1.Tables[0].Rows[0]["ID"]);

            string WholePart = string.Empty;
            string WholePartPlural = string.Empty;
            string DecimalPart = string.Empty;
            string FormatPattern = string.Empty;
            int DecimalLength = 0;

            // Only INR gets names, a denomination pattern and two decimal places. Every other code
            // is saved with empty name and pattern strings and a DecimalLength of 0.
            if (isid == @"INR") //Reference: http://rbidocs.rbi.org.in/rdocs/notification/PDFs/B_110513.pdf which cannot be implemented currently in any manner
            {
                WholePart = "Rs";
                WholePartPlural = "INR";
                DecimalPart = "Paisa";
                // The pattern lists denominations separated by pipes, ending with a trailing pipe.
                FormatPattern = @"1|2|5|10|20|50|100|500|1000|"; //derived at least from: https://www.rbi.org.in/scripts/ATMView.aspx?ATMID=4, https://www.rbi.org.in/scripts/AnnualPublications.aspx?head=Banking%20Code%20and%20Standards%20Board%20of%20India
                DecimalLength = 2;
            }

            // Parameters are positional, so their order must match the SaveCurrencyDetails query
            // exactly. WholePart is supplied twice, in the third and fourteenth positions.
            var qParams = new List<QueryParamML>();
            qParams.Add(new QueryParamML(ParamTypeML.GuidParam, DocID));
            qParams.Add(new QueryParamML(ParamTypeML.StringParam, CurrencyID));
            qParams.Add(new QueryParamML(ParamTypeML.StringParam, WholePart));
            qParams.Add(new QueryParamML(ParamTypeML.StringParam, DecimalPart));
            qParams.Add(new QueryParamML(ParamTypeML.IntParam, 2)); //2 for selected
            qParams.Add(new QueryParamML(ParamTypeML.StringParam, isid));
            qParams.Add(new QueryParamML(ParamTypeML.StringParam, FormatPattern));
            qParams.Add(new QueryParamML(ParamTypeML.StringParam, WholePartPlural));
            qParams.Add(new QueryParamML(ParamTypeML.IntParam, 0)); //Custom quick
            qParams.Add(new QueryParamML(ParamTypeML.IntParam, 2004)); //Custom qualifier
            qParams.Add(new QueryParamML(ParamTypeML.StringParam, ".")); //Separator decimal
            qParams.Add(new QueryParamML(ParamTypeML.StringParam, ","));
            qParams.Add(new QueryParamML(ParamTypeML.IntParam, DecimalLength));
            qParams.Add(new QueryParamML(ParamTypeML.StringParam, WholePart));
            qParams.Add(new QueryParamML(ParamTypeML.IntParam, 1));
            qParams.Add(new QueryParamML(ParamTypeML.StringParam, string.Empty));
            qParams.Add(new QueryParamML(ParamTypeML.IntParam, 0));
            qParams.Add(new QueryParamML(ParamTypeML.IntParam, LANRERIACurrencyWordMapping.CP.GetHashCode()));

            LANRERIAMessageLogger.LogMessage("GetCurrencyID", "isid is: " + isid, EventLogEntryType.Information);

            // The result of this save is passed to ReturnWithQuery, and the returned DocID does
            // not depend on its outcome.
            FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.SaveCurrencyDetails, qParams.ToArray())));

            return DocID;
        }

        /// <summary>
        /// Joins each attribute plus one with commas; for example, [0, 2, 5] becomes "1,3,6". A
        /// null or empty list gives an empty string.
        /// </summary>
        private static string GetTimeSheetAttribute(List<int> TimeSheetAttribute)
        {
            if (TimeSheetAttribute == null)
                return string.Empty;

            string TimeSheetAttributeStr = string.Empty;

            foreach (int Attribute in TimeSheetAttribute)
                TimeSheetAttributeStr = TimeSheetAttributeStr + (Attribute + 1) + ",";

            // Removes the trailing comma. The check skips the removal when no attribute was
            // appended, which would otherwise call Remove with -1.
            if (!string.IsNullOrWhiteSpace(TimeSheetAttributeStr))
                TimeSheetAttributeStr = TimeSheetAttributeStr.Remove(TimeSheetAttributeStr.Length - 1);

            return TimeSheetAttributeStr;
        }

        /// <summary>
        /// Joins the integer values of the given menu enum members with commas, such as "10,25" for
        /// two members with those values. A null or empty list gives an empty string.
        /// </summary>
        private static string GetManpowerKeyComponents(List<LANRERIAMenuMaster> ManpowerKeyComponents)
        {
            if (ManpowerKeyComponents == null)
                return string.Empty;

            string ManpowerKeyComponentsStr = string.Empty;

            foreach (LANRERIAMenuMaster Component in ManpowerKeyComponents)
                ManpowerKeyComponentsStr = ManpowerKeyComponentsStr + Component.GetHashCode() + ",";

            if (!string.IsNullOrWhiteSpace(ManpowerKeyComponentsStr))
                ManpowerKeyComponentsStr = ManpowerKeyComponentsStr.Remove(ManpowerKeyComponentsStr.Length - 1);

            return ManpowerKeyComponentsStr;
        }

        /// <summary>
        /// Returns the Name of the division whose ID matches, or an empty string on a query error
        /// or when no row is found.
        /// </summary>
        private static string GetDivisionName(APIExtendedData apiData, string division_id, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // The ID passes through LANRERIAConvert.ToGuid before being placed in the query, so
            // only the GUID's text form reaches the SQL string.
            DataSet ds = FWDataFunctions.GetMiscData("Select Name From MstDivision Where ID = '" + LANRERIAConvert.ToGuid(division_id) + "'", apiData.db_name, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return "";

            if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                return LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["Name"]);

            return string.Empty;
        }

        /// <summary>
        /// Prefixes the setup type's integer value and turns commas inside Values into semicolons,
        /// so the first comma alone separates type from values. For example, type value 5 with
        /// "a,b" gives "5,a;b". Values must not be null.
        /// </summary>
        private static string GetItemTypeValues(LANRERIADocumentSetupType setuptype, string Values)
        {
            string ItemTypewiseValues = setuptype.GetHashCode() + "," + Values.Replace(",", ";");

            return ItemTypewiseValues;
        }

        /// <summary>
        /// Synchronises custom report objects with the given list. Each named entry is inserted
        /// under a new or given object ID, or updated when its ID already exists. Every existing
        /// custom report ID not in the list is deleted along with its dependent rows. All
        /// statements go to SetData as one batch.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ManageCustomReport(APIExtendedData apiData, List<LANRERIAWebManageCustomReportInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");

            var objRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            var qSets_All = new List<SetDataInfo>();

            string strError = string.Empty;

            try
            {
                // Existing custom report objects are taken as the ObjectMaster IDs from 7001 to
                // 8000. The descending order puts the highest ID in the first row.
                DataSet ds = FWDataFunctions.GetMiscData("Select ID From ObjectMaster Where ID >= 7001 And ID <= 8000 order by ID Desc", LANRERIAWebServerConfiguration.GetCompanyDBName(), out strError);
                if (!string.IsNullOrWhiteSpace(strError))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, strError));

                // The next free ID starts at 7001 when none exist, otherwise at the highest plus
                // one. For example, if the highest is 7005, new reports get 7006, then 7007.
                int mObjectRecord = 7001;

                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                    mObjectRecord = LANRERIAConvert.ToInt32(ds.Tables[0].Rows[0]["ID"]) + 1;

                var SelectedObjectIDs = new List<int>();

                foreach (LANRERIAWebManageCustomReportInfo info in info_list)
                {
                    // Entries without a name are skipped and not added to SelectedObjectIDs. An
                    // existing report sent with a blank name therefore falls into the delete pass
                    // below.
                    if (string.IsNullOrWhiteSpace(info.ReportName))
                        continue;

                    Guid SubCategoryID = Guid.NewGuid();
                    Guid ReportID = Guid.NewGuid();

                    bool IsNew = true;
                    // An ObjectID of 0 marks a new report, which takes the next number from
                    // mObjectRecord.
                    int MasterTypeId = info.ObjectID.GetHashCode();

                    if (MasterTypeId == 0)
                    {
                        MasterTypeId = mObjectRecord;
                        mObjectRecord++;
                        IsNew = true;
                    }
                    else if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        // A nonzero ID counts as existing only if it is among the IDs read above.
                        // Otherwise IsNew stays true and the report is inserted under the ID the
                        // caller supplied.
                        DataRow[] drSelectedRow = ds.Tables[0].Select("ID = " + MasterTypeId);
                        if (drSelectedRow != null && drSelectedRow.Length != 0)
                            IsNew = false;
                    }

                    // Every ID kept here, new or existing, is protected from the delete pass
                    // below.
                    SelectedObjectIDs.Add(MasterTypeId);

                    if (IsNew)
                    {
                        // Insert and update use the same parameter layout. Both get newly
                        // generated report and subcategory GUIDs on every save.
                        qSets_All.Add(new SetDataInfo(DatabaseType.TransactionDB, FCADBQueries.LANRERIASetQuerySubType.SaveCustomReport,
                            new QueryParamML(ParamTypeML.IntParam, MasterTypeId.GetHashCode()),
                            new QueryParamML(ParamTypeML.StringParam, info.ReportName),
                            new QueryParamML(ParamTypeML.IntParam, info.ViewClientType.GetHashCode()),
                            new QueryParamML(ParamTypeML.StringParam, LANRERIAConvert.GetReportViewerUIName(info.ViewClientType)),
                            new QueryParamML(ParamTypeML.StringParam, LANRERIAGuidConstants.DefUserGroupID),
                            new QueryParamML(ParamTypeML.StringParam, LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strError).Basic.UserGroupID),
                            new QueryParamML(ParamTypeML.GuidParam, ReportID),
                            new QueryParamML(ParamTypeML.GuidParam, SubCategoryID)
                            ));
                    }
                    else
                    {
                        qSets_All.Add(new SetDataInfo(DatabaseType.TransactionDB, FCADBQueries.LANRERIASetQuerySubType.UpdateCustomReport,
                            new QueryParamML(ParamTypeML.IntParam, MasterTypeId.GetHashCode()),
                            new QueryParamML(ParamTypeML.StringParam, info.ReportName),
                            new QueryParamML(ParamTypeML.IntParam, info.ViewClientType.GetHashCode()),
                            new QueryParamML(ParamTypeML.StringParam, LANRERIAConvert.GetReportViewerUIName(info.ViewClientType)),
                            new QueryParamML(ParamTypeML.StringParam, LANRERIAGuidConstants.DefUserGroupID),
                            new QueryParamML(ParamTypeML.StringParam, LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strError).Basic.UserGroupID),
                            new QueryParamML(ParamTypeML.GuidParam, ReportID),
                            new QueryParamML(ParamTypeML.GuidParam, SubCategoryID)));
                    }
                }

                // IDs from the database that no entry referenced are removed. The statements
                // delete module mappings, permissions, report details, report masters and finally
                // the object row, so child rows go before the rows they refer to.
                if(!LANRERIAValidateData.IsNotValidDataSet(ds))
                {                    
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        int dbMasterTypeId = LANRERIAConvert.ToInt32(dr["ID"]);
                        if(!SelectedObjectIDs.Contains(dbMasterTypeId))
                        {
                            qSets_All.Add(new SetDataInfo(DatabaseType.TransactionDB, FCADBQueries.LANRERIASetQuerySubType.SaveMiscQuery,
                                new QueryParamML(ParamTypeML.FreeFormatParam, "Delete From Mapping_ObjectModule Where ObjectID = " + dbMasterTypeId + ";" +
                                "Delete From PermissionMaster Where ObjectID = " + dbMasterTypeId + ";" +
                                "Delete From RptDataReportDetail Where ReportID IN (Select ID From RptDataReportMaster Where ObjectID = " + dbMasterTypeId + ");" +
                                "Delete From RptDataReportMaster Where ObjectID = " + dbMasterTypeId + ";" +
                                "Delete From ObjectMaster Where ID = " + dbMasterTypeId + "; ")));                            
                        }
                    }
                }

                // Inserts, updates and deletes are submitted together in one SetData call.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, qSets_All));
            }
            catch (Exception exp)
            {
                // Exceptions are not rethrown; the message comes back inside a return object.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, exp.Message));
            }
        }

        /// <summary>
        /// Saves an opening bank reconciliation voucher. It validates the voucher, stops if it is
        /// read-only, and queues removal of the existing detail rows for this voucher ID and master
        /// type. For every detail line it then queues two transaction rows, one for the contra side
        /// and one for the bank side, and hands the batch to SaveVoucher.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_OpeningBankReconciliation(APIExtendedData apiData, LANRERIAMenuMaster MasterType, bool NewMode, LANRERIAWebOpeningBankReconciliationInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            var objRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            var qSets_All = new List<SetDataInfo>();

            string strError = string.Empty;

            FCANCompanyDivisionSetup companydivsetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strError);
            if (!string.IsNullOrWhiteSpace(strError))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, strError));

            // Amounts are recorded in the division's base currency, with exchange rate and
            // currency amount fixed at 1.
            string lanreriaVoucherID = companydivsetup.General.BaseCurrencyID;
            double ExchangeRate = 1d;
            double CurrencyAmount = 1d;

            //Basic info validation
            objRetObject = LANRERIAWebDocumentValidation.DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            // Anything other than Successful from the common validation is returned to the caller
            // as is, before any query is built.
            if (objRetObject.ReturnCode != LANRERIAServiceError.Successful)
                return objRetObject;

            //Voucher Status check: START
            LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out strError);
            // The read-only check below reads the voucher status held in info.CommonInfo, so it
            // must follow the DisplayVoucherCommon call made with that same object.
            if (!string.IsNullOrWhiteSpace(strError))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, strError));

            // A read-only voucher returns its reason and nothing is written.
            if (info.CommonInfo.VoucherStatusInfo.isDocumentReadOnly)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.None, info.CommonInfo.VoucherStatusInfo.ReadOnlyReason);
            //Voucher Status check: END

            try
            {
                // The delete is queued first in the same batch, so saving an existing voucher
                // again replaces its detail rows instead of adding to them.
                qSets_All.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteOpeningBankReconciliationDetail,
                    new QueryParamML(ParamTypeML.GuidParam, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.IntParam, MasterType.GetHashCode())));

                // info.Detail must not be null; otherwise the loop throws, and the catch below
                // returns the exception message.
                foreach (LANRERIAWebOpeningBankReconciliationDetail detailinfo in info.Detail)
                {
                    // Contra row: the contra ledger, sub-ledger, party and sub-party are the main
                    // accounts, DrCr is taken as entered, and the bank account and sub-account are
                    // the counter accounts. It shares JRef (voucher ID) and MRef (detail ID) with
                    // the bank row below.
                    qSets_All.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.SaveEtTransactionMaster,
                        new QueryParamML(ParamTypeML.GuidParam, Guid.NewGuid()),//ID
                        new QueryParamML(ParamTypeML.GuidParam, info.CommonInfo.ID), //JRef
                        new QueryParamML(ParamTypeML.GuidParam, detailinfo.ID), //MRef
                        new QueryParamML(ParamTypeML.IntParam, (int)FCAOBDetailType.ContraData), //Type
                        new QueryParamML(ParamTypeML.GuidParam, apiData.division_id),
                        new QueryParamML(ParamTypeML.GuidParam, info.CommonInfo.Branch.id),
                        new QueryParamML(ParamTypeML.IntParam, MasterType.GetHashCode()), //vt
                        new QueryParamML(ParamTypeML.StringParam, info.CommonInfo.VNo.Prefix),//vno prefix
                        new QueryParamML(ParamTypeML.IntParam, info.CommonInfo.VNo.DirectAlphaNumericNumber), //vno
                        new QueryParamML(ParamTypeML.StringParam, info.CommonInfo.VNo.Suffix),//vno suffix
                        new QueryParamML(ParamTypeML.DateParam, info.CommonInfo.VDate),
                        new QueryParamML(ParamTypeML.GuidParam, detailinfo.ContraGL.id),
                        new QueryParamML(ParamTypeML.GuidParam, detailinfo.ContraSL.id),
                        new QueryParamML(ParamTypeML.GuidParam, detailinfo.ContraParty.id),
                        new QueryParamML(ParamTypeML.GuidParam, detailinfo.ContraSubParty.id),
                        new QueryParamML(ParamTypeML.DoubleParam, detailinfo.Amount),
                        new QueryParamML(ParamTypeML.IntParam, detailinfo.DrCr),
                        new QueryParamML(ParamTypeML.StringParam, detailinfo.ChequeNo),//ChequeNo
                        new QueryParamML(ParamTypeML.DateParam, detailinfo.ClearingDate),
                        new QueryParamML(ParamTypeML.StringParam, detailinfo.BankRef),
                        new QueryParamML(ParamTypeML.StringParam, detailinfo.Benificiery),
                        new QueryParamML(ParamTypeML.StringParam, detailinfo.Narration),
                        new QueryParamML(ParamTypeML.GuidParam, lanreriaVoucherID),
                        new QueryParamML(ParamTypeML.DoubleParam, ExchangeRate),
                        new QueryParamML(ParamTypeML.DoubleParam, detailinfo.Amount),
                        new QueryParamML(ParamTypeML.DoubleParam, CurrencyAmount),
                        new QueryParamML(ParamTypeML.GuidParam, info.BankAccount.id), //HL_GL_Id
                        new QueryParamML(ParamTypeML.GuidParam, info.SubAccount.id),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.StringParam, info.CommonInfo.VNo.CombineVoucherNumber), //VID
                        new QueryParamML(ParamTypeML.IntParam, 1),
                        new QueryParamML(ParamTypeML.StringParam, null),//RefVno
                        new QueryParamML(ParamTypeML.DateParam, null),//RefDate
                        new QueryParamML(ParamTypeML.DateParam, null)//RefDueDate
                        ));

                    // Bank row: the account roles are swapped, so the bank account is the main
                    // account and the contra accounts are the counter accounts. The debit/credit
                    // side is flipped.
                    qSets_All.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.SaveEtTransactionMaster,
                        new QueryParamML(ParamTypeML.GuidParam, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.GuidParam, info.CommonInfo.ID), //JRef
                        new QueryParamML(ParamTypeML.GuidParam, detailinfo.ID), //MRef
                        new QueryParamML(ParamTypeML.IntParam, (int)FCAOBDetailType.BankLedger), //Type
                        new QueryParamML(ParamTypeML.GuidParam, apiData.division_id),
                        new QueryParamML(ParamTypeML.GuidParam, info.CommonInfo.Branch.id),
                        new QueryParamML(ParamTypeML.IntParam, MasterType.GetHashCode()), //vt
                        new QueryParamML(ParamTypeML.StringParam, info.CommonInfo.VNo.Prefix),//vno prefix
                        new QueryParamML(ParamTypeML.IntParam, info.CommonInfo.VNo.DirectAlphaNumericNumber), //vno
                        new QueryParamML(ParamTypeML.StringParam, info.CommonInfo.VNo.Suffix),//vno suffix
                        new QueryParamML(ParamTypeML.DateParam, info.CommonInfo.VDate),
                        new QueryParamML(ParamTypeML.GuidParam, info.BankAccount.id),
                        new QueryParamML(ParamTypeML.GuidParam, info.SubAccount.id),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.DoubleParam, detailinfo.Amount),
                        new QueryParamML(ParamTypeML.IntParam, Math.Abs(detailinfo.DrCr - 1)),//Reversal of the contra side drcr value
                        new QueryParamML(ParamTypeML.StringParam, detailinfo.ChequeNo),//ChequeNo
                        new QueryParamML(ParamTypeML.DateParam, detailinfo.ClearingDate),
                        new QueryParamML(ParamTypeML.StringParam, detailinfo.BankRef),
                        new QueryParamML(ParamTypeML.StringParam, detailinfo.Benificiery),
                        new QueryParamML(ParamTypeML.StringParam, detailinfo.Narration),
                        new QueryParamML(ParamTypeML.GuidParam, lanreriaVoucherID), //Multi_CR_ID
                        new QueryParamML(ParamTypeML.DoubleParam, ExchangeRate),//CR_Amount
                        new QueryParamML(ParamTypeML.DoubleParam, detailinfo.Amount),//Multi_CR_Amount
                        new QueryParamML(ParamTypeML.DoubleParam, CurrencyAmount), //CrAmt
                        new QueryParamML(ParamTypeML.GuidParam, detailinfo.ContraGL.id),
                        new QueryParamML(ParamTypeML.GuidParam, detailinfo.ContraSL.id),
                        new QueryParamML(ParamTypeML.GuidParam, detailinfo.ContraParty.id),
                        new QueryParamML(ParamTypeML.GuidParam, detailinfo.ContraSubParty.id),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.GuidParam, null),
                        new QueryParamML(ParamTypeML.StringParam, info.CommonInfo.VNo.CombineVoucherNumber), //VID
                        new QueryParamML(ParamTypeML.IntParam, 1), //Multi
                        new QueryParamML(ParamTypeML.StringParam, null),//RefVno
                        new QueryParamML(ParamTypeML.DateParam, null),//RefDate
                        new QueryParamML(ParamTypeML.DateParam, null)//RefDueDate
                        ));
                }

                // SaveVoucher receives the delete plus two rows per detail line and writes them
                // with the voucher's common information.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, new LANRERIAWebVoucherAuthorizationInfo(info.CommonInfo), qSets_All, true);
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, exp.Message));
            }
        }
    }
}
