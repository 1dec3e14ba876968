/*
 * Serves configuration screens over a company database: custom report lists, per-user default
 * report overrides, opening bank reconciliation and duty drawback vouchers, user report format
 * restrictions and mobile production test settings. Every public method first resolves the
 * caller's APIExtendedData; if that fails, the pre-built "Error" object is returned. Save methods
 * check input for null and hand the work to FWConfigurationFunction or FWDataFunctions. Display
 * methods run a named query through LANRERIAWebDataUtility.GetData, turn the rows into info
 * objects and serialize them into JsonDataTable. Nearly every outcome passes through
 * FWUtilityFunction.ReturnWithQuery, except successful Display results, which go through
 * LANRERIAWebGenericFunction.ReturnOK.
 */
using LANRERIAIntUtility;
using System;

namespace SyreZa
{
    public partial class FWConfigurationService : IFWConfigurationInterface
    {
        /// <summary>
        /// Lists the custom reports as ID, name and view client type. This query runs against the
        /// company database from GetCompanyDBName(null), not against the caller's db_name. When the
        /// data set is empty this method still succeeds and returns an empty JSON list, unlike the
        /// other Display methods, which report an error.
        /// </summary>
        public LANRERIAServiceRetObject Display_ManageCustomReport()
        {
            string errormsg = string.Empty;
            // Starts as UnKnown/"Error" so that any early return reports failure, and only a
            // successful build is turned into OK by ReturnOK.
            LANRERIAServiceRetObject retobject = new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Error");

            try
            {
                // A null result means the caller context could not be resolved; retobject is then
                // returned as it stands, with whatever GetExtendedData set on it.
                APIExtendedData extenddata = APIExtendedData.GetExtendedData(retobject);
                if (extenddata == null)
                    return FWUtilityFunction.ReturnWithQuery(retobject);

                // Any failure is reported through errormsg rather than by throwing, so the string
                // is checked before the data set is used.
                System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.Display_ManageCustomReport, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { }, false, out errormsg, true);
                if (!string.IsNullOrWhiteSpace(errormsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, errormsg));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    // An empty list is serialized, so clients receive "[]" rather than a missing
                    // table.
                    retobject.JsonDataTable = LANRERIAConvert.ClassToJson(new System.Collections.Generic.List<LANRERIAWebManageCustomReportInfo>());
                    return LANRERIAWebGenericFunction.ReturnOK(retobject);
                }

                System.Collections.Generic.List<LANRERIAWebManageCustomReportInfo> list_obj = new System.Collections.Generic.List<LANRERIAWebManageCustomReportInfo>();

                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    LANRERIAWebManageCustomReportInfo info = new LANRERIAWebManageCustomReportInfo();

                    // The numeric ID column is cast straight to the LANRERIAMenuMaster enum, so
                    // the row's ID doubles as the menu object identifier.
                    info.ObjectID = (LANRERIAIntUtility.LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["ID"]);
                    info.ReportName = LANRERIAConvert.ToString(dr["ReportName"]);
                    // ViewClientType is stored as an integer and cast to
                    // LANRERIADataReportViewClientType; an unknown number still casts, as an
                    // unnamed enum value.
                    info.ViewClientType = (LANRERIADataReportViewClientType)(LANRERIAConvert.ToInt32(dr["ViewClientType"]));

                    list_obj.Add(info);
                }

                retobject.JsonDataTable = LANRERIAConvert.ClassToJson(list_obj);
                return LANRERIAWebGenericFunction.ReturnOK(retobject);

            }
            catch (Exception ex)
            {
                // An exception's message is returned as an UnKnown error instead of reaching the
                // service caller.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, ex.Message));
            }
        }
        #region Default Report Over-ride
        /// <summary>
        /// Rejects a null list before looking up the caller context, then passes the report type
        /// and the whole list to FWDataFunctions and returns its result through ReturnWithQuery. An
        /// empty but non-null list is passed on as is.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_DefaultReportOverride(LANRERIADocReportType ReportType, System.Collections.Generic.List<LANRERIAWebDefaultReportOverrideInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject retobject = new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Error");

            APIExtendedData eInfo = APIExtendedData.GetExtendedData(retobject);
            if (eInfo == null)
                return FWUtilityFunction.ReturnWithQuery(retobject);

            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.SaveUpdate_DefaultReportOverride(eInfo, ReportType, info_list));
        }
        /// <summary>
        /// Loads the default report overrides for one report type: one entry per row, each holding
        /// user, division, report and view as id/name pairs plus the object ID.
        /// </summary>
        public LANRERIAServiceRetObject Display_DefaultReportOverride(LANRERIADocReportType ReportType)
        {
            string errormsg = string.Empty;
            LANRERIAServiceRetObject retobject = new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Error");
            try
            {
                APIExtendedData extenddata = APIExtendedData.GetExtendedData(retobject);
                if (extenddata == null)
                    return FWUtilityFunction.ReturnWithQuery(retobject);

                // The query runs in the caller's db_name, and the company database name goes in as
                // its first parameter. The report type goes in as its GetHashCode result, a number
                // rather than the enum's name.
                System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayConDefaultReportOverride, extenddata.db_name, new object[] { LANRERIAWebServerConfiguration.GetCompanyDBName(null), ReportType.GetHashCode() }
                    , false, out errormsg, true);
                if (!string.IsNullOrWhiteSpace(errormsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, errormsg));

                // No rows yields DataNotExist with an empty message, a different code from the
                // "Data Not Exist" UnKnown result used further down this file.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotExist, ""));

                System.Collections.Generic.List<LANRERIAWebDefaultReportOverrideInfo> list_obj = new System.Collections.Generic.List<LANRERIAWebDefaultReportOverrideInfo>();

                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    LANRERIAWebDefaultReportOverrideInfo info = new LANRERIAWebDefaultReportOverrideInfo();

                    info.ID = LANRERIAConvert.ToString(dr["ID"]);
                    // Each pair is set through SetValue(id, name), so the client gets both the key
                    // and a display label without another lookup.
                    info.User.SetValue(LANRERIAConvert.ToString(dr["UserID"]), LANRERIAConvert.ToString(dr["UserName"]));
                    info.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]), LANRERIAConvert.ToString(dr["DivisionName"]));
                    info.Report.SetValue(LANRERIAConvert.ToString(dr["ReportID"]), LANRERIAConvert.ToString(dr["ReportName"]));
                    info.View.SetValue(LANRERIAConvert.ToString(dr["ViewID"]), LANRERIAConvert.ToString(dr["ViewName"]));
                    info.ObjectID = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["ObjectID"]);

                    list_obj.Add(info);
                }

                retobject.JsonDataTable = LANRERIAConvert.ClassToJson(list_obj);
                return LANRERIAWebGenericFunction.ReturnOK(retobject);

            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, ex.Message));
            }
        }
        #endregion

        #region Opening Bank Reconciliation
        /// <summary>
        /// Returns the posting GL setup for one voucher type, taken from FWConfigurationFunction.
        /// This method has no try/catch, so an exception thrown by the lookup reaches the caller
        /// instead of becoming an UnKnown result.
        /// </summary>
        public LANRERIAServiceRetObject GetPostingGLSetupForDocument(LANRERIAMenuMaster VType)
        {
            string errormsg = "";
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Error");
            APIExtendedData eInfo = APIExtendedData.GetExtendedData(retObj);
            if (eInfo == null)
                return FWUtilityFunction.ReturnWithQuery(retObj);

            LANRERIAPostingGLSetup info = FWConfigurationFunction.GetPostingGLSetupForDocument(eInfo, VType, out errormsg);
            // A non-empty errormsg takes priority. Otherwise info is serialized whatever it holds,
            // even if the lookup returned null.
            if (!string.IsNullOrWhiteSpace(errormsg))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, errormsg));
            else
            {
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }

        }
        /// <summary>
        /// The voucher type is always fixed to OpeningBankReconciliation, so a caller cannot save
        /// this info under another type. NewMode is passed through to tell the function whether to
        /// insert or update.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_OpeningBankReconciliation(bool NewMode, LANRERIAWebOpeningBankReconciliationInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject retobject = new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Error");

            APIExtendedData eInfo = APIExtendedData.GetExtendedData(retobject);
            if (eInfo == null)
                return FWUtilityFunction.ReturnWithQuery(retobject);

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_OpeningBankReconciliation(eInfo, LANRERIAMenuMaster.OpeningBankReconciliation, NewMode, info));
        }
        /// <summary>
        /// Rebuilds one opening bank reconciliation voucher by ID. The header comes from the first
        /// row and the detail lines from all rows. Common voucher data is filled in last.
        /// </summary>
        public LANRERIAServiceRetObject Display_OpeningBankReconciliation(string ID)
        {
            string errormsg = string.Empty;
            LANRERIAServiceRetObject retobject = new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Error");
            try
            {

                APIExtendedData extenddata = APIExtendedData.GetExtendedData(retobject);
                if (extenddata == null)
                    return FWUtilityFunction.ReturnWithQuery(retobject);
                // Rows come back joined, one per detail line and possibly more; header columns
                // repeat on every row, so reading them from the first row is enough.
                System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayOpeningBankReconciliation, extenddata.db_name, new object[] { ID }, false, out errormsg, true);
                if (!string.IsNullOrWhiteSpace(errormsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, errormsg));

                // An empty result is reported as UnKnown with "Data Not Exist", not as
                // DataNotExist.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Data Not Exist"));

                LANRERIAWebOpeningBankReconciliationInfo info = new LANRERIAWebOpeningBankReconciliationInfo();
                System.Data.DataRow dMain = ds.Tables[0].Rows[0];

                // The ID and voucher type are set from the request rather than read from the row,
                // so the returned object always carries the requested ID.
                info.CommonInfo.ID = ID;
                info.CommonInfo.VType = LANRERIAMenuMaster.OpeningBankReconciliation;
                info.CommonInfo.Branch.id = LANRERIAConvert.ToString(dMain["BranchID"]);
                // VNo reads its own columns straight from the header row.
                info.CommonInfo.VNo.Display(dMain);
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dMain["VDate"]);
                info.BankAccount.id = LANRERIAConvert.ToString(dMain["GLID"]);
                info.SubAccount.id = LANRERIAConvert.ToString(dMain["SLID"]);

                // Holds the last VDetailID seen. Only consecutive rows that share an ID are
                // skipped, so the query must return rows grouped by VDetailID, or one line will
                // appear more than once.
                System.Guid tmp = System.Guid.Empty;

                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    // A row whose VDetailID is Guid.Empty also matches the first value of tmp and
                    // is skipped.
                    if (LANRERIAConvert.ToGuid(dr["VDetailID"]) == tmp)
                        continue;
                    // Flips the stored flag between 0 and 1. For example, DebitCredit 1 gives
                    // |1-1| = 0 and DebitCredit 0 gives |0-1| = 1, so the DrCr sent to the client
                    // is the reverse of the column. A value of 2 would give 1.
                    int DC = System.Math.Abs(LANRERIAConvert.ToInt32(dr["DebitCredit"]) - 1);
                    tmp = LANRERIAConvert.ToGuid(dr["VDetailID"]);
                    LANRERIAWebOpeningBankReconciliationDetail det = new LANRERIAWebOpeningBankReconciliationDetail();
                    det.ID = LANRERIAConvert.ToString(dr["VDetailID"]);
                    det.DrCr = DC;
                    det.Amount = LANRERIAConvert.ToDouble(dr["Amount"]);
                    det.ChequeNo = LANRERIAConvert.ToString(dr["ChequeNo"]);
                    det.ClearingDate = LANRERIAConvert.ToDateTimeString(dr["ClearingDate"]);
                    det.BankRef = LANRERIAConvert.ToString(dr["BankReference"]);
                    // The property and column spellings differ ("Benificiery" and "Benificiary")
                    // and must be kept exactly as they are to match the model and the query.
                    det.Benificiery = LANRERIAConvert.ToString(dr["Benificiary"]);
                    det.Narration = LANRERIAConvert.ToString(dr["Narration"]);
                    det.ContraGL.SetValue(LANRERIAConvert.ToString(dr["ContraGLID"]), LANRERIAConvert.ToString(dr["ContraLedgerName"]));
                    det.ContraSL.SetValue(LANRERIAConvert.ToString(dr["ContraSLID"]), LANRERIAConvert.ToString(dr["ContraSLName"]));
                    det.ContraParty.SetValue(LANRERIAConvert.ToString(dr["ContraPartyID"]), LANRERIAConvert.ToString(dr["ContraPartyName"]));
                    det.ContraSubParty.SetValue(LANRERIAConvert.ToString(dr["ContraSubPartyID"]), LANRERIAConvert.ToString(dr["ContraSubPartyName"]));
                    info.Detail.Add(det);
                }

                // Runs after the details are built because InputFor_VoucherAuthorizationInfo is
                // taken from the filled info. It completes CommonInfo, and any error it reports
                // discards the whole result.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(extenddata, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out errormsg, false);
                if (!string.IsNullOrWhiteSpace(errormsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, errormsg));

                retobject.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(retobject);

            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, ex.Message));
            }
        }
        #endregion

        #region Opening Duty Draw Back
        /// <summary>
        /// Like the bank reconciliation save, this fixes the voucher type to OpeningDDBReceivable
        /// and passes NewMode and info to FWConfigurationFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_OpeningDDBReceivable(bool NewMode, LANRERIAWebOpeningDDBReceivableInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            LANRERIAServiceRetObject retobject = new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Error");

            APIExtendedData eInfo = APIExtendedData.GetExtendedData(retobject);
            if (eInfo == null)
                return FWUtilityFunction.ReturnWithQuery(retobject);

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_OpeningDDBReceivable(eInfo, LANRERIAMenuMaster.OpeningDDBReceivable, NewMode, info));
        }

        /// <summary>
        /// Rebuilds one opening duty drawback receivable by ID. Division, branch, GL, SL and date
        /// come from the first row, and every row becomes one detail line.
        /// </summary>
        public LANRERIAServiceRetObject Display_OpeningDDBReceivable(string ID)
        {
            string errormsg = string.Empty;
            LANRERIAServiceRetObject retobject = new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Error");
            try
            {
                APIExtendedData extenddata = APIExtendedData.GetExtendedData(retobject);
                if (extenddata == null)
                    return FWUtilityFunction.ReturnWithQuery(retobject);
                System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayOpeningDDB, extenddata.db_name, new object[] { ID }
                    , false, out errormsg, true);
                if (!string.IsNullOrWhiteSpace(errormsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, errormsg));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Data Not Exist"));

                LANRERIAWebOpeningDDBReceivableInfo info = new LANRERIAWebOpeningDDBReceivableInfo();
                System.Data.DataRow dMain = ds.Tables[0].Rows[0];

                // Unlike the bank reconciliation display, CommonInfo.ID and VType are left unset
                // here, and no common voucher display step runs afterwards.
                info.CommonInfo.Division.id = LANRERIAConvert.ToString(dMain["DivisionID"]);
                info.CommonInfo.Branch.id = LANRERIAConvert.ToString(dMain["BranchID"]);
                info.DDBReceivableGL.id = LANRERIAConvert.ToString(dMain["GLID"]);
                info.DDBReceivableSL.id = LANRERIAConvert.ToString(dMain["SLID"]);
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dMain["VDate"]);

                // Rows are not de-duplicated here, so each row returned by the query shows up as
                // its own detail line.
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    LANRERIAWebOpeningDDBReceivableDetail det = new LANRERIAWebOpeningDDBReceivableDetail();
                    det.ID = LANRERIAConvert.ToString(dr["ID"]);
                    det.DDBNo = LANRERIAConvert.ToString(dr["DutyDrawBack"]);
                    det.BillNo = LANRERIAConvert.ToString(dr["BillNo"]);
                    det.BillDate = LANRERIAConvert.ToDateTimeString(dr["BillDate"]);
                    det.Amount = LANRERIAConvert.ToDouble(dr["Amount"]);

                    info.Detail.Add(det);
                }

                retobject.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(retobject);

            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, ex.Message));
            }
        }
        #endregion

        #region User Report Format Restriction
        /// <summary>
        /// Checks for null, resolves the caller context, and hands the restriction to
        /// FWConfigurationFunction with no voucher type involved.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_UserReportFormatRestriction(LANRERIAWebUserReportFormatRestrictionInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            LANRERIAServiceRetObject retobject = new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Error");

            APIExtendedData eInfo = APIExtendedData.GetExtendedData(retobject);
            if (eInfo == null)
                return FWUtilityFunction.ReturnWithQuery(retobject);

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_UserReportFormatRestriction(eInfo, info));
        }
        /// <summary>
        /// Loads one report format restriction by ID and adds the users or divisions mapped to its
        /// FormatID. The mapping IDs become a comma-separated string.
        /// </summary>
        public LANRERIAServiceRetObject Display_UserReportFormatRestriction(string ID)
        {
            string errormsg = string.Empty;
            LANRERIAServiceRetObject retobject = new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Error");

            try
            {
                APIExtendedData extenddata = APIExtendedData.GetExtendedData(retobject);
                if (extenddata == null)
                    return FWUtilityFunction.ReturnWithQuery(retobject);

                // A null ID becomes empty, and each single quote is doubled, because the value is
                // placed inside a quoted literal in the filter text below.
                string safeID = (ID ?? string.Empty).Replace("'", "''");
                // The only parameter is a whole filter clause, " and ID = '...'", which the named
                // query is expected to append to its condition.
                System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayUserReportFormatRestriction, extenddata.db_name, new object[] { " and ID = '" + safeID + "'" }
                    , false, out errormsg, true);
                if (!string.IsNullOrWhiteSpace(errormsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, errormsg));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Data Not Exist"));

                // Company info is needed only to decide whether the division restriction fields
                // are filled in.
                FCANCompanyInfo company = LANRERIAWebServiceStaticData.GetCompanyInfo(extenddata, out errormsg);
                if (!string.IsNullOrWhiteSpace(errormsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, errormsg));

                // Loads every format restriction mapping at once. The rows for this format are
                // picked out in memory further down.
                System.Data.DataSet dsReportUser = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectReportFormatRestrictionMapping, extenddata.db_name, new object[] { }
                    , false, out errormsg, true);
                if (!string.IsNullOrWhiteSpace(errormsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, errormsg));

                System.Data.DataRow dr = ds.Tables[0].Rows[0];

                LANRERIAWebUserReportFormatRestrictionInfo info = new LANRERIAWebUserReportFormatRestrictionInfo();
                info.ID = LANRERIAConvert.ToString(dr["ID"]);
                info.ObjectID = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["ObjectID"]);
                info.ReportID = LANRERIAConvert.ToString(dr["FormatID"]);
                info.ReportType = (LANRERIADocReportType)LANRERIAConvert.ToInt32(dr["ReportType"]);
                info.ReportName = LANRERIAConvert.ToString(dr["Report_ViewName"]);
                info.NotApplicable = LANRERIAConvert.ToBoolean(dr["NotApplicable"]);


                string restrictUserIDs = string.Empty;
                System.Text.StringBuilder str = new System.Text.StringBuilder(string.Empty);
                if (!LANRERIAValidateData.IsNotValidDataSet(dsReportUser))
                {

                    // DataTable.Select filters the mapping rows to those whose FormatID equals
                    // this restriction's FormatID, with the value placed between quotes in the
                    // filter expression.
                    System.Data.DataRow[] sreturn = dsReportUser.Tables[0].Select("FormatID = '" + dr["FormatID"] + "'");

                    foreach (System.Data.DataRow dr1 in sreturn)
                    {
                        // Mapping rows with an empty User_DivisionID are left out of the list.
                        if (LANRERIAConvert.ToGuid(dr1["User_DivisionID"]) == System.Guid.Empty)
                            continue;

                        // Each ID is followed by a comma, so the string always ends with one; the
                        // Substring calls below remove it.
                        str.Append(LANRERIAConvert.ToString(dr1["User_DivisionID"]) + ",");
                    }
                }
                restrictUserIDs = str.ToString();

                // When DivisionApplicable is false, RestrictDivision and RestrictDivisionIDs keep
                // the defaults from the info constructor.
                if (company.DivisionApplicable)
                {
                    info.RestrictDivision = LANRERIAConvert.ToInt32(dr["RestrictDivision"]);
                    // The trailing comma is cut off, so "a,b," becomes "a,b". With no mapped IDs
                    // the field falls back to the Guid.Empty string. The same list from
                    // User_DivisionID feeds both this field and RestrictUserIDs.
                    info.RestrictDivisionIDs = !string.IsNullOrWhiteSpace(restrictUserIDs) ? restrictUserIDs.Substring(0, restrictUserIDs.Length - 1) : System.Guid.Empty.ToString();
                }

                if (!string.IsNullOrWhiteSpace(errormsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, errormsg));

                // Filled whether or not divisions apply, using the same trimmed list or Guid.Empty
                // fallback as RestrictDivisionIDs.
                info.RestrictUserIDs = !string.IsNullOrWhiteSpace(restrictUserIDs) ? restrictUserIDs.Substring(0, restrictUserIDs.Length - 1) : System.Guid.Empty.ToString();


                retobject.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(retobject);

            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, ex.Message));
            }
        }
        #endregion

        #region Mobile Production Configuration
        /// <summary>
        /// Rejects a null configuration, resolves the caller context, and passes the info to
        /// FWConfigurationFunction for saving.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_MobileProductionConfiguration(LANRERIAWebMobileProductionConfigurationInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject retobject = new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Error");

            APIExtendedData eInfo = APIExtendedData.GetExtendedData(retobject);
            if (eInfo == null)
                return FWUtilityFunction.ReturnWithQuery(retobject);

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_MobileProductionConfiguration(eInfo, info));
        }

        /// <summary>
        /// Loads the mobile production test settings for one product type and sorts each row into
        /// one of five test groups by the prefix of its test type name.
        /// </summary>
        public LANRERIAServiceRetObject Display_MobileProductionConfiguration(string ProductTypeID)
        {
            string errormsg = string.Empty;
            LANRERIAServiceRetObject retobject = new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Error");
            try
            {
                APIExtendedData extenddata = APIExtendedData.GetExtendedData(retobject);
                if (extenddata == null)
                    return FWUtilityFunction.ReturnWithQuery(retobject);
                System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMobPrdConfiguration, extenddata.db_name, new object[] { ProductTypeID }
                    , false, out errormsg, true);
                if (!string.IsNullOrWhiteSpace(errormsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, errormsg));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, "Data Not Exist"));

                LANRERIAWebMobileProductionConfigurationInfo info = new LANRERIAWebMobileProductionConfigurationInfo();
                // Declared outside the loop but set again on each row; only the current row's name
                // is used.
                string testtype = string.Empty;
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    testtype = LANRERIAConvert.ToString(dr["TestTypeName"]);
                    LANRERIAWebMobileProductionConfigurationDetail det = new LANRERIAWebMobileProductionConfigurationDetail();
                    // The numeric TestType column is cast to LANRERIAMobileProductionTestType, and
                    // TestValue stays a string whatever the test.
                    det.TestType = (LANRERIAMobileProductionTestType)LANRERIAConvert.ToInt32(dr["TestType"]);
                    det.Value = LANRERIAConvert.ToString(dr["TestValue"]);
                    // Prefixes are matched in order and case-sensitively, so a name such as
                    // "Common_X" goes only to Common_Test. A row whose name matches none of the
                    // five prefixes is dropped without any error.
                    if (testtype.StartsWith("Common_"))
                    {
                        info.Common_Test.Add(det);
                    }
                    else if (testtype.StartsWith("FTP_"))
                    {
                        info.FTP_Test.Add(det);
                    }
                    else if (testtype.StartsWith("Current_"))
                    {
                        info.Current_Test.Add(det);
                    }
                    else if (testtype.StartsWith("Antenna_"))
                    {
                        info.Antenna_Test.Add(det);
                    }
                    else if (testtype.StartsWith("IMEI_"))
                    {
                        info.IMEI_Test.Add(det);
                    }
                }
                // The whole info object, including any empty groups, is serialized as one JSON
                // document.
                retobject.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(retobject);

            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnKnown, ex.Message));
            }
        }
        #endregion
    }
}
