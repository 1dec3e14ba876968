/*
 * Four routines save payroll masters: late-in/early-out rules, leave masters, employee IT
 * declarations and loan schemes. Each one turns a client info object into an ordered list of
 * SetDataInfo query commands and passes that list to
 * LANRERIAWebSaveDisplayCommonFunction.SaveMaster. Three of them follow the same sequence: reject
 * null input, run document validation, assign the master number, set the authorization
 * requirement, store a JSON snapshot of the info in DisplayJSON, build the queries and save. The
 * IT declaration routine instead checks a monthly permit table, reuses any voucher ID the employee
 * already has for the year, and passes no authorization info. Failures come back as
 * LANRERIAServiceRetObject codes with a message rather than as thrown exceptions.
 */
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using System.Collections.Generic;

namespace SyreZa
{
    internal static partial class FWPayrollFunction
    {
        #region ///* Late-In/Early-Out Rule *///
        /// <summary>
        /// Saves a points-based lateness rule. The header is written once per detail row, and each
        /// row carries its own LateUpto and Points threshold.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_LateInEarlyOutRule(APIExtendedData apiData, LANRERIAWebLateInEarlyOutInfo info)
        {
            // Receives any error text from SetMasterAuthRequirement through its out parameter. A
            // non-blank value stops the save with LANRERIAServiceError.Error.
            string strLog = string.Empty;

            //Gate
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // Placeholder failure result. The validation call below replaces it before it is ever
            // read.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.FailedToGetDataFromServer, "Error");

            #region ///* Validate Client Data *///

            // Any non-success validation result is passed back to the caller unchanged.
            retObj = LANRERIAWebDocumentValidation.ValidateLateInEarlyOutRule(apiData, info);
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
                return retObj;

            #endregion

            #region ///* Get Number *///

            // The number request built from info and the info's own Code object go to the
            // numbering system. The save stops if that call does not report Success.
            retObj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
                return retObj;

            #endregion

            #region ///* Authorization and Log *///

            // The same authInfo object is handed to SaveMaster at the end, so whatever
            // SetMasterAuthRequirement sets on it travels with the save.
            LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
            // Errors are reported only through strLog, not through a return value, so the
            // whitespace check on the next line is the only failure test here.
            LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out strLog);
            if (!string.IsNullOrWhiteSpace(strLog)) return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strLog);

            #endregion

            // The snapshot is taken after numbering and authorization setup, so it includes any
            // changes those calls made to info.
            info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

            //Data Process
            List<SetDataInfo> setDataInfoList = new List<SetDataInfo>();

            // Only the query building and the save are inside the try. Exceptions thrown by the
            // validation, numbering or authorization calls above are not caught here.
            try
            {
                // The delete keyed by the master ID goes into the list before any insert. When the
                // list runs in order, rows left from an earlier save of the same rule are removed
                // before the current details are written.
                setDataInfoList.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.DeletePayMstLateRule,
                    new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID, LenType.DEFAULT)));

                // A 1-based running counter written into every detail row. With three details, the
                // rows get 1, 2 and 3 in the order of info.Detail.
                int FY = 1;

                // If Detail is empty, only the delete is queued. If Detail is null, the foreach
                // throws, and the catch below turns that into FailedToGetDataFromServer.
                foreach (LANRERIAWebLateInEarlyOutDetail _detail in info.Detail)
                {
                    // Each row repeats the header values (ID, name, combined number, PointValue,
                    // AllowedPoints, master type as integer and name, inactive flag, prefix and
                    // number) next to the detail's LateUpto and Points.
                    setDataInfoList.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.SavePayMstLateRule,
                                new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID, LenType.DEFAULT),
                                new QueryParamML(ParamTypeML.STRING, info.CommonInfo.Name, LenType.DEFAULT),
                                new QueryParamML(ParamTypeML.STRING, info.CommonInfo.Code.CombineVoucherNumber, LenType.DEFAULT),
                                new QueryParamML(ParamTypeML.DECIMAL, info.PointValue, LenType.DEFAULT),
                                new QueryParamML(ParamTypeML.INT, _detail.LateUpto, LenType.DEFAULT),
                                new QueryParamML(ParamTypeML.INT, _detail.Points, LenType.DEFAULT),
                                new QueryParamML(ParamTypeML.INT, 1, LenType.DEFAULT),
                                new QueryParamML(ParamTypeML.INT, info.CommonInfo.MasterType.GetHashCode(), LenType.DEFAULT),
                                new QueryParamML(ParamTypeML.STRING, info.CommonInfo.MasterType.ToString(), LenType.DEFAULT),
                                new QueryParamML(ParamTypeML.INT, (info.CommonInfo.Inactive ? 1 : 0), LenType.DEFAULT),
                                new QueryParamML(ParamTypeML.INT, FY, LenType.DEFAULT),
                                new QueryParamML(ParamTypeML.STRING, info.CommonInfo.Code.Prefix),
                                new QueryParamML(ParamTypeML.INT, info.CommonInfo.Code.Num),
                                new QueryParamML(ParamTypeML.DECIMAL, info.AllowedPoints, LenType.DEFAULT)));

                    // Advances the counter only after the row has been added, so the first detail
                    // keeps 1.
                    FY++;
                }

                // SaveMaster receives the common info, the authorization info and the
                // delete-then-insert list. Its result is returned unchanged.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, setDataInfoList);
            }
            catch (System.Exception ex)
            {
                // Any exception during building or saving is reported through its message alone,
                // with the FailedToGetDataFromServer code.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.FailedToGetDataFromServer, ex.Message);
            }
        }
        #endregion

        #region ///* Leave Master *///
        /// <summary>
        /// Saves a leave master as one row. Its three slab lists are packed into delimited strings,
        /// and its division links are added to the same query list.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_LeaveMaster(APIExtendedData apiData, LANRERIAWebLeaveMasterInfo info)
        {
            // Out target for authorization errors. Any non-blank text ends the save with
            // LANRERIAServiceError.Error.
            string strLog = string.Empty;

            //Gate
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // Initial failure value that the validation result overwrites right away.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.FailedToGetDataFromServer, "Error");

            #region ///* Validate Client Data *///

            // A non-success validation result is returned as is, before any numbering happens.
            retObj = LANRERIAWebDocumentValidation.ValidateLeaveMaster(apiData, info);
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
                return retObj;

            #endregion

            #region ///* Get Number *///

            // The master number must succeed before authorization is set up. On failure the
            // numbering result is returned.
            retObj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
                return retObj;

            #endregion

            #region ///* Authorization and Log *///

            // Built once here and passed later to SaveMaster, so the authorization requirement set
            // on it applies to this save.
            LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
            // Reports problems only through strLog, which is checked on the next line.
            LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out strLog);
            if (!string.IsNullOrWhiteSpace(strLog)) return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strLog);

            //Set in Info
            info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

            #endregion

            //Data Process
            List<SetDataInfo> setDataInfoList = new List<SetDataInfo>();

            #region ///* Make values of additional Parameter *///

            // Starts the packed parameter as "Numbers|SOPYears,BeforeSOP,AfterSOP|". With Numbers
            // 2, SOPYears 5, BeforeSOP 10 and AfterSOP 15 it becomes "2|5,10,15|".
            string additionprQuery = $"{info.Numbers}|{info.SOPYears},{info.BeforeSOP},{info.AfterSOP}|";
            // Holds the benefit slabs joined as "From,Upto,Percentage" groups separated by
            // semicolons.
            string slabBenefitDetails = string.Empty;
            // Each slab is appended with a trailing semicolon, and the last one is trimmed below.
            System.Text.StringBuilder str = new System.Text.StringBuilder(string.Empty);
            foreach (var item in info.SlabBenefitDetail)
            {
                // Slabs (0,12,50) and (12,24,100) produce "0,12,50;12,24,100;" at this point.
                str.Append(item.From + "," + item.Upto + "," + item.Percentage + ";");
            }
            // The joined text stays empty when SlabBenefitDetail has no items.
            slabBenefitDetails = str.ToString();
            // Drops only the final semicolon, giving "0,12,50;12,24,100". An empty string is left
            // alone, because Substring on it would fail.
            if (!string.IsNullOrWhiteSpace(slabBenefitDetails))
                slabBenefitDetails = slabBenefitDetails.Substring(0, slabBenefitDetails.Length - 1);

            // With the example values the full parameter is "2|5,10,15|0,12,50;12,24,100". With no
            // slabs it ends with the bar, as "2|5,10,15|".
            additionprQuery += slabBenefitDetails;

            // Indemnity slabs are packed as "[Upto][Percentage]" groups separated by bars, a
            // different format from the benefit slabs.
            string indemnityDetails = string.Empty;
            foreach (var item in info.IndemnitySlabBenefitDetail)
            {
                // Slabs (12,50) and (24,100) give "[12][50]|[24][100]|" before trimming.
                indemnityDetails += $"[{item.Upto}][{item.Percentage}]|";
            }
            // Removes the trailing bar, giving "[12][50]|[24][100]". An empty list stays an empty
            // string.
            if (!string.IsNullOrWhiteSpace(indemnityDetails))
                indemnityDetails = indemnityDetails.Remove(indemnityDetails.Length - 1);

            // Resignation slabs use the same bracket-and-bar format as the indemnity slabs.
            string resignationDetails = string.Empty;
            foreach (var item in info.ResignationSlabBenefitDetail)
            {
                // Each slab adds "[Upto][Percentage]|", and the last bar is removed below.
                resignationDetails += $"[{item.Upto}][{item.Percentage}]|";
            }
            // Only a non-blank result is trimmed, so no slabs means an empty parameter.
            if (!string.IsNullOrWhiteSpace(resignationDetails))
                resignationDetails = resignationDetails.Remove(resignationDetails.Length - 1);

            #endregion

            // The packing above runs outside this try, so an exception there is not turned into a
            // result object.
            try
            {
                // Enum values such as LeaveIndemnity, LeaveApplicable, Transferable, Cashable,
                // LeaveType and DeductionBasedOn are sent as the integer from GetHashCode.
                // LeaveApplicable is also sent by name. A null Ledger or SubLedger throws here,
                // and the catch reports it.
                setDataInfoList.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.SaveMstLeave,
                    new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.INT, info.LeaveIndemnity.GetHashCode(), LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.STRING, info.CommonInfo.Name, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.STRING, info.CommonInfo.Code.CombineVoucherNumber, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.INT, info.LeaveApplicable.GetHashCode(), LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.STRING, info.LeaveApplicable.ToString(), LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.INT, info.Transferable.GetHashCode(), LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.INT, info.Cashable.GetHashCode(), LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.STRING, info.Calculation, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.STRING, additionprQuery, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.GUID, info.Ledger.id, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.GUID, info.SubLedger.id, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.INT, (info.CommonInfo.Inactive ? 1 : 0), LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.INT, info.CommonInfo.MasterType.GetHashCode(), LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.STRING, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.INT, info.CommonInfo.Code.Num),
                    new QueryParamML(ParamTypeML.STRING, indemnityDetails),
                    new QueryParamML(ParamTypeML.STRING, info.EncashCalculation),
                    new QueryParamML(ParamTypeML.STRING, resignationDetails),
                    new QueryParamML(ParamTypeML.STRING, info.FullFinalCalculation),
                    new QueryParamML(ParamTypeML.INT, info.LeaveType.GetHashCode(), LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.INT, info.DeductionBasedOn.GetHashCode(), LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.INT, info.ContinueLeave)
                    ));

                // Given the same list after the leave row has been added, so any mapping commands
                // it adds are saved by the same SaveMaster call. The string ID is converted with
                // LANRERIAConvert.ToGuid.
                FWSaveDisplayMasterFunction.SaveDivisionMapping(apiData, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAMappingType.PayMasterLeaveToDivision, info.DivisionIDs, setDataInfoList);

                // The leave row and any division mapping commands are saved together with the
                // authorization info.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, setDataInfoList);
            }
            catch (System.Exception ex)
            {
                // Exceptions from building the query, the division mapping or the save come back
                // with their message and the FailedToGetDataFromServer code.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.FailedToGetDataFromServer, ex.Message);
            }
        }
        #endregion

        #region ///* IT Declaration *///
        /// <summary>
        /// Replaces all IT declaration rows for one employee and year. There is no validation,
        /// numbering or authorization step. Instead a permit row must exist for the month of VDate.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_IT_Declaration(APIExtendedData apiData, LANRERIAWebITDeclarationInfo info)
        {
            //Gate
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // Runs right after the null check, so every read of info below sees the defaulted and
            // cleaned values.
            info.SetDefaultValuesAndCleanData();

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.FailedToGetDataFromServer, "Error");

            //Data Process
            List<SetDataInfo> setDataInfoList = new List<SetDataInfo>();

            // Shared out parameter for both GetMiscData lookups. Each lookup checks it immediately
            // after the call.
            string errMsg = string.Empty;

            try
            {
                // Only the month and year of the parsed VDate are used, and only for the permit
                // lookup.
                System.DateTime vDate = LANRERIAConvert.ToDateTimeFromString(info.VDate);
                // Looks for a permit row matching that month and year. Declarations can be saved
                // only for permitted months.
                System.Data.DataSet ds = FWDataFunctions.GetMiscData("Select * From PayPermitITDeclaration Where Month = " + vDate.Month + " And Year = " + vDate.Year, apiData.db_name, out errMsg, true);
                if (!string.IsNullOrWhiteSpace(errMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.FailedToGetDataFromServer, errMsg);

                // No permit row means rejection. The month is printed with two digits, so month 3
                // renders as "03".
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.FailedToGetDataFromServer, "IT Declaration Not permitted for the Month: " + vDate.Month.ToString("D2") + "/" + vDate.Year);

                // A new voucher ID is the default and is kept when the employee has no earlier
                // declaration for the year.
                System.Guid vid = System.Guid.NewGuid();

                System.Guid empID;
                // Falls back to Guid.Empty when Employee.id does not parse as a GUID.
                if (!System.Guid.TryParse(System.Convert.ToString(info.Employee.id), out empID))
                    empID = System.Guid.Empty;

                // The earlier-voucher lookup filters on info.Year, not on the year of VDate that
                // the permit check used.
                ds = FWDataFunctions.GetMiscData("Select Top 1 VID From PayETEmpITDeclaration Where EmpID = '" + empID.ToString() + "' And Year = " + info.Year + " And VID IS NOT NULL", apiData.db_name, out errMsg, true);
                if (!string.IsNullOrWhiteSpace(errMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.FailedToGetDataFromServer, errMsg);

                // When a row is found, its VID replaces the new GUID, so repeated saves for the
                // same employee and year keep one voucher ID.
                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                    vid = LANRERIAConvert.ToGuid(ds.Tables[0].Rows[0]["VID"]);

                // Written into CommonInfo so that SaveMaster works with the reused or new voucher
                // ID.
                info.CommonInfo.ID = vid.ToString();

                // Deletes the employee's rows for the year before the inserts are queued, so each
                // save replaces the previous declaration rather than adding to it.
                setDataInfoList.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.DeleteITDeclaration,
                       new QueryParamML(ParamTypeML.GUID, info.Employee.id, LenType.DEFAULT),
                       new QueryParamML(ParamTypeML.INT, info.Year, LenType.DEFAULT)
                       ));

                // With no deduction and no income lines, one row is still written. It has a null
                // deduction, empty description and zero amount, so the header totals, monthly HRA
                // values and approval are kept.
                if (info.DeductionDetail.Count == 0 && info.IncomeDetail.Count == 0)
                {
                    // Every row gets its own new GUID and shares the voucher ID vid in the later
                    // parameter. The header-level Approved and ApprovalRemark come from info
                    // itself.
                    setDataInfoList.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.SaveITDescaration,
                               new QueryParamML(ParamTypeML.GUID, System.Guid.NewGuid(), LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.GUID, info.Employee.id, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DATE, info.VDate, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.INT, info.Year, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.GUID, null, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.STRING, "", LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, 0, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.TaxableIncome, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.PF, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.TDS, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.Surcharge, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.EDUCess, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.HRAApr, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.HRAMay, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.HRAJun, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.HRAJul, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.HRAAug, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.HRASep, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.HRAOct, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.HRANov, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.HRADec, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.HRAJan, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.HRAFeb, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.HRAMar, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.DECIMAL, info.EarningInterestOnSaving, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.GUID, vid, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.INT, info.Approved, LenType.DEFAULT),
                               new QueryParamML(ParamTypeML.STRING, info.ApprovalRemark, LenType.DEFAULT)
                               ));
                }
                else
                {
                    // One row per deduction line with that deduction's ID and amount. Approval
                    // values come from the line, and the header figures are repeated on every row.
                    foreach (LANRERIAWebITDeclarationDeductionDetail _dd in info.DeductionDetail)
                    {
                        setDataInfoList.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.SaveITDescaration,
                        new QueryParamML(ParamTypeML.GUID, System.Guid.NewGuid(), LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.GUID, info.Employee.id, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DATE, info.VDate, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.INT, info.Year, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.GUID, _dd.Deduction.id, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.STRING, "", LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, _dd.Amount, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.TaxableIncome, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.PF, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.TDS, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.Surcharge, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.EDUCess, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAApr, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAMay, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAJun, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAJul, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAAug, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRASep, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAOct, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRANov, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRADec, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAJan, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAFeb, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAMar, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.EarningInterestOnSaving, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.GUID, vid, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.INT, _dd.Approved, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.STRING, _dd.ApprovalRemark, LenType.DEFAULT)
                        ));
                    }

                    // One row per income line. The deduction ID is null, and the line's
                    // Description and Amount fill the fields the deduction rows leave empty.
                    foreach (LANRERIAWebITDeclarationIncomeDetail _id in info.IncomeDetail)
                    {
                        setDataInfoList.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.SaveITDescaration,
                        new QueryParamML(ParamTypeML.GUID, System.Guid.NewGuid(), LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.GUID, info.Employee.id, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DATE, info.VDate, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.INT, info.Year, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.GUID, null, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.STRING, _id.Description, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, _id.Amount, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.TaxableIncome, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.PF, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.TDS, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.Surcharge, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.EDUCess, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAApr, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAMay, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAJun, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAJul, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAAug, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRASep, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAOct, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRANov, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRADec, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAJan, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAFeb, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.HRAMar, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.DECIMAL, info.EarningInterestOnSaving, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.GUID, vid, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.INT, _id.Approved, LenType.DEFAULT),
                        new QueryParamML(ParamTypeML.STRING, _id.ApprovalRemark, LenType.DEFAULT)
                        ));
                    }
                }

                // No authorization info is passed, unlike the other three saves. The list holds
                // the delete followed by all inserts.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, setDataInfoList);
            }
            catch (System.Exception ex)
            {
                // Errors from date parsing, the lookups, building the rows or the save come back
                // with their message and the FailedToGetDataFromServer code.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.FailedToGetDataFromServer, ex.Message);
            }
        }
        #endregion

        #region ///* Load/advance Scheme *///
        /// <summary>
        /// Saves a loan scheme as one row. It reads the company and division setup first to decide
        /// whether the foreign-language name is stored.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_LoanSchemes(APIExtendedData apiData, LANRERIAWebLoanSchemesMasterInfo info)
        {
            //Gate
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // Placeholder failure value that the validation result replaces.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.FailedToGetDataFromServer, "Error");

            // Shared out parameter for the setup read and the authorization call. The setup check
            // returns on any non-blank text, so it is blank again when authorization writes to it.
            string errMsg = string.Empty;

            // Unlike the other saves, the try here also wraps setup, validation, numbering and
            // authorization, so exceptions from those calls are reported too.
            try
            {
                //Company and Division Setup
                FCANCompanyDivisionSetup compSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errMsg);
                // The setup is read before validation, so a setup failure stops the save before
                // any other work.
                if (!string.IsNullOrWhiteSpace(errMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.FailedToGetDataFromServer, errMsg);

                #region ///* Validate Client Data *///

                // A validation failure is returned unchanged.
                retObj = LANRERIAWebDocumentValidation.ValidateLoanSchemes(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                    return retObj;

                #endregion

                #region ///* Get Number *///

                // Numbering must succeed before authorization is set up.
                retObj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                    return retObj;

                #endregion

                #region ///* Authorization and Log *///

                // The same authInfo goes to SaveMaster, which carries the authorization
                // requirement into the save.
                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out errMsg);
                // A non-blank errMsg from authorization ends the save with
                // LANRERIAServiceError.Error.
                if (!string.IsNullOrWhiteSpace(errMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);

                //Set in Info
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                #endregion

                //Data Process
                List<SetDataInfo> setDataInfoList = new List<SetDataInfo>();

                // No delete is queued before this single row. FLName is stored only when the setup
                // marks multi-language as Yes and is empty otherwise. The number field comes from
                // Code.DirectAlphaNumericNumber, whereas the other saves use Code.Num.
                setDataInfoList.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.SaveLoadScheme,
                    new QueryParamML(ParamTypeML.GUID, info.CommonInfo.ID, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.STRING, info.CommonInfo.Name, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.STRING, info.CommonInfo.Code.CombineVoucherNumber, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.STRING, compSetup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.INT, (info.CommonInfo.Inactive ? 1 : 0), LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.INT, info.CommonInfo.MasterType.GetHashCode(), LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.STRING, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.INT, info.CommonInfo.Code.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.DECIMAL, info.MaxAmount, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.DECIMAL, info.MaxPeriod, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.DECIMAL, info.GrossPercetage, LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.INT, info.InterestType.GetHashCode(), LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.STRING, info.InterestType.ToString(), LenType.DEFAULT),
                    new QueryParamML(ParamTypeML.DECIMAL, info.InterestRate, LenType.DEFAULT)
                    )
                    );

                // Saves the one scheme row with the authorization info and returns SaveMaster's
                // result.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, setDataInfoList);
            }
            catch (System.Exception ex)
            {
                // Exceptions anywhere after the null check come back with their message and the
                // FailedToGetDataFromServer code.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.FailedToGetDataFromServer, ex.Message);
            }
        }
        #endregion
    }
}
