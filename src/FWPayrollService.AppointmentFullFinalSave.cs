/*
 * Serves payroll endpoints for appointments, leave adjustments, leave and loan balances, employee
 * postings, gate passes, evaluation criteria and full-and-final settlement, each returning a
 * LANRERIAServiceRetObject. Every method first builds a retObj preset to Error and resolves
 * APIExtendedData from it; when that yields null, the same retObj is returned through
 * FWUtilityFunction.ReturnWithQuery. Reads use either LANRERIAWebDataUtility.GetData with a named
 * query subtype or FWDataFunctions.GetMiscData with SQL assembled in the method, and the result is
 * written into JsonDataTable before ReturnOK. Writes either delegate to FWPayrollFunction or queue
 * SetDataInfo commands that go to LANRERIAWebDataUtility.SetData in a single call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWPayrollService : IFWPayrollInterface
    {
        /// <summary>
        /// Returns net pay and paid days from an employee's full-and-final settlement as of
        /// ApplicationDate. Neither argument is validated here; both go straight into the named
        /// query.
        /// </summary>
        public LANRERIAServiceRetObject GetNetPaidOnFullAndFinal(string EmpID, string ApplicationDate)
        {
            string ErrMessage = string.Empty;
            // retObj is created before GetExtendedData because it is handed to that call, and on a
            // null result this same object is what the caller receives.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
                if (oAPIExtendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObj);
                }
                // The order of the parameter array, EmpID then ApplicationDate, must match the
                // placeholders of SelectNetPaidOnFullAndFinal.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectNetPaidOnFullAndFinal, oAPIExtendedData.db_name,
                    new object[] { EmpID, ApplicationDate }, false, out ErrMessage, true);
                // A non-blank ErrMessage wins over any rows that were returned, so a partial
                // result is never serialized.
                if (!string.IsNullOrWhiteSpace(ErrMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMessage));
                }
                // An empty or invalid dataset is reported as ServerNoDataFound with an empty
                // message, so callers can tell a missing settlement apart from a failed query.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServerNoDataFound, ""));
                }
                // Only the first row of the first table is read, and any further rows are ignored.
                DataRow dr = ds.Tables[0].Rows[0];
                LANRERIANetPaidOnFullAndFinalInfo infoOut = new LANRERIANetPaidOnFullAndFinalInfo();
                infoOut.NetPaid = LANRERIAConvert.ToDouble(dr["NetPaid"]);
                infoOut.PaidDays = LANRERIAConvert.ToDouble(dr["PaidDays"]);
                // The filled info object is serialized into the same retObj that ReturnOK then
                // turns into a success result.
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(infoOut);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                // Any exception is reduced to its message in an Error result, so the stack trace
                // does not reach the caller.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        /// <summary>
        /// Reads PF challan figures for one pay month. Month and Year are passed unchecked, so an
        /// out-of-range month reaches the query as is.
        /// </summary>
        public LANRERIAServiceRetObject GetPFChallanValueFromPayChart(int Month, int Year)
        {
            string ErrMessage = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
                if (oAPIExtendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObj);
                }
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPFChallanValueFromPayChart, oAPIExtendedData.db_name,
                    new object[] { Month, Year }, false, out ErrMessage, true);
                if (!string.IsNullOrWhiteSpace(ErrMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMessage));
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServerNoDataFound, ""));
                }
                DataRow dr = ds.Tables[0].Rows[0];
                LANRERIAPFChallanValueFromPayChartInfo infoOut = new LANRERIAPFChallanValueFromPayChartInfo();
                // The one Employees column fills all three account head counts, AC1, AC10 and
                // AC21, so they always come back equal.
                infoOut.AC1_NOS = LANRERIAConvert.ToInt32(dr["Employees"]);
                infoOut.AC10_NOS = LANRERIAConvert.ToInt32(dr["Employees"]);
                infoOut.AC21_NOS = LANRERIAConvert.ToInt32(dr["Employees"]);
                // Likewise the single PFEmployeeOn column supplies the wages for all three account
                // heads.
                infoOut.AC1_Wages = LANRERIAConvert.ToDouble(dr["PFEmployeeOn"]);
                infoOut.AC10_Wages = LANRERIAConvert.ToDouble(dr["PFEmployeeOn"]);
                infoOut.AC21_Wages = LANRERIAConvert.ToDouble(dr["PFEmployeeOn"]);
                // Each employer contribution comes from its own column. EmployerPFAc2 and
                // EmployerPFAC22 have no matching count or wage fields set here.
                infoOut.EmployerPFAc1 = LANRERIAConvert.ToDouble(dr["EmployerPFAc1"]);
                infoOut.EmployerPFAc10 = LANRERIAConvert.ToDouble(dr["EmployerPFAc10"]);
                infoOut.EmployerPFAc2 = LANRERIAConvert.ToDouble(dr["EmployerPFAc2"]);
                infoOut.EmployerPFAc21 = LANRERIAConvert.ToDouble(dr["EmployerPFAc21"]);
                infoOut.EmployerPFAC22 = LANRERIAConvert.ToDouble(dr["EmployerPFAC22"]);
                infoOut.PFDeduction = LANRERIAConvert.ToDouble(dr["PFDeduction"]);
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(infoOut);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        /// <summary>
        /// Thin wrapper that only rejects a null info. It has no try/catch, so an exception thrown
        /// inside FWPayrollFunction.SaveUpdate_PayAppointment propagates to the caller instead of
        /// becoming an Error result.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_PayAppointment(LANRERIAPayAppointmentInfo info)
        {
            #region Verify Input Parameter
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            #endregion
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
            if (oAPIExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObj);
            }
            // Whatever result object the payroll function builds, success or failure, is passed
            // through ReturnWithQuery unchanged.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PayAppointment(oAPIExtendedData, info));
        }
        /// <summary>
        /// Loads one appointment by ID for display. CopyDocumentMode is forwarded so the payroll
        /// function can prepare the document for copying. Only a null ID is rejected, and an empty
        /// string passes through.
        /// </summary>
        public LANRERIAServiceRetObject Display_PayAppointment(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            #region Verify Input Parameter
            if (ID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));
            }
            #endregion
            string ErrMessage = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
                if (oAPIExtendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObj);
                }
                LANRERIAPayAppointmentInfo infoOut = FWPayrollFunction.Display_PayAppointment(oAPIExtendedData, Vtype, ID, CopyDocumentMode, out ErrMessage);
                // A null result with an empty ErrMessage still yields an Error, in that case with
                // a blank message.
                if (infoOut == null || !string.IsNullOrWhiteSpace(ErrMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMessage));
                }
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(infoOut);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        /// <summary>
        /// Same wrapper shape as SaveUpdate_PayAppointment. A null info is rejected, and exceptions
        /// from the payroll function are not caught here.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_PayLeaveAdjustment(LANRERIAPayLeaveAdjustmentInfo info)
        {
            #region Verify Input Parameter
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            #endregion
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
            if (oAPIExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObj);
            }
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PayLeaveAdjustment(oAPIExtendedData, info));
        }
        /// <summary>
        /// Mirrors Display_PayAppointment for leave adjustments, with the same null-ID check and
        /// the same handling when the result is null or ErrMessage is set.
        /// </summary>
        public LANRERIAServiceRetObject Display_PayLeaveAdjustment(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            #region Verify Input Parameter
            if (ID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));
            }
            #endregion
            string ErrMessage = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
                if (oAPIExtendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObj);
                }
                LANRERIAPayLeaveAdjustmentInfo infoOut = FWPayrollFunction.Display_PayLeaveAdjustment(oAPIExtendedData, Vtype, ID, CopyDocumentMode, out ErrMessage);
                if (infoOut == null || !string.IsNullOrWhiteSpace(ErrMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMessage));
                }
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(infoOut);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        /// <summary>
        /// Returns an employee's remaining balance of one leave type as of VDate. EmployeeID and
        /// LeaveID must be GUID strings and VDate must parse as a date. VoucherId is passed on
        /// without a check.
        /// </summary>
        public LANRERIAServiceRetObject GetBalanceLeave(string EmployeeID, string LeaveID, string VDate, string VoucherId)
        {
            #region Verify Input Parameter
            if (!LANRERIAValidateData.IsValidGUID(EmployeeID))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "EmployeeID: " + LANRERIAConvert.ToString(EmployeeID)));
            }
            if (!LANRERIAValidateData.IsValidGUID(LeaveID))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "LeaveID: " + LANRERIAConvert.ToString(LeaveID)));
            }
            // A VDate that converts to DBMinimumDate is treated as unparseable, so an empty or
            // malformed string is rejected here before any database work.
            if (LANRERIAConvert.ToDateTimeFromString(VDate) == LANRERIAConvert.DBMinimumDate)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "VDate: " + LANRERIAConvert.ToString(VDate)));
            }
            #endregion

            string ErrMessage = string.Empty;

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
            if (oAPIExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObj);
            }
            // A failure inside GetBalanceLeave is reported through ErrMessage and returned as an
            // error.
            double OutData = FWPayrollFunction.GetBalanceLeave(oAPIExtendedData, EmployeeID, LeaveID, VDate, VoucherId, out ErrMessage);
            if (!string.IsNullOrWhiteSpace(ErrMessage))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMessage));
            }
            // The balance is returned as double.ToString() text, which follows the server's
            // current culture. For example, 2.5 may come back as "2,5".
            retObj.JsonDataTable = OutData.ToString();
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }
        /// <summary>
        /// Returns the outstanding loan amount for one employee across approved loans as a single
        /// number.
        /// </summary>
        public LANRERIAServiceRetObject GetPendingLoan(string EmployeeID)
        {
            #region Verify Input Parameter
            if (!LANRERIAValidateData.IsValidGUID(EmployeeID))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput"));
            }
            #endregion

            string ErrMessage = string.Empty;

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
            if (oAPIExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObj);
            }
            string Query = string.Empty;
            // Rows with DebitCredit 0 add their amount and all others subtract it. For example, a
            // 1000 row with flag 0 and a 300 row with flag 1 give a balance of 700.
            Query += "Select Sum(Case When Det.DebitCredit = 0 then Det.Amount Else -Det.Amount End) as Balance ";
            Query += " From PayEtLoanDetail Det ";
            // Because the WHERE clause tests PayEtLoan.LoanStatus, detail rows with no matching
            // loan header drop out despite the LEFT OUTER JOIN, since a NULL status never equals
            // Approved.
            Query += " LEFT OUTER JOIN PayEtLoan ON PayEtLoan.ID = Det.MasterID ";
            // EmployeeID has already passed the GUID check and is round-tripped through ToGuid
            // before it is placed into the SQL text.
            Query += " Where Det.EmpID = '" + LANRERIAConvert.ToGuid(EmployeeID) + "' And PayEtLoan.LoanStatus = " + LANRERIAApprovalStatus.Approved.GetHashCode();
            DataSet ds = FWDataFunctions.GetMiscData(Query, oAPIExtendedData.db_name, out ErrMessage, true);
            // Any ErrMessage from the query is returned as an error before the balance is read.
            if (!string.IsNullOrWhiteSpace(ErrMessage))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMessage));
            }
            // When the dataset is invalid the balance stays 0 and the call still succeeds, so "no
            // loans" is not reported as an error.
            double Bal = 0;
            if (!LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                Bal = LANRERIAConvert.ToDouble(ds.Tables[0].Rows[0]["Balance"]);
            }
            retObj.JsonDataTable = Bal.ToString();
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }
        /// <summary>
        /// Returns the balance of the GeneralKnockOff posting ledger up to VDate, limited to one
        /// employee. VDate is not validated before it is converted.
        /// </summary>
        public LANRERIAServiceRetObject GetFinanceDebitsAmount(string EmployeeID, string VDate)
        {
            #region Verify Input Parameter
            if (!LANRERIAValidateData.IsValidGUID(EmployeeID))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput"));
            }
            #endregion

            string ErrMessage = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
            if (oAPIExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObj);
            }
            // The ledger is looked up for GeneralKnockOff with empty GUIDs and 0 for the remaining
            // keys, giving one ledger that is not tied to a specific employee.
            LANRERIALedger ledger = FWPayrollFunction.GetPayrollPostingGL(oAPIExtendedData, LANRERIAPayExtraComponent.GeneralKnockOff,
                                Guid.Empty, Guid.Empty, Guid.Empty, 0, out ErrMessage);
            // The extra criteria string "And EmpID = ..." narrows the ledger balance to this
            // employee's entries, and VDate is the date the balance is taken at.
            double Bal = FWDataFunctions.GetLedgerBalance(oAPIExtendedData, GetBalanceType.Misc, LANRERIAConvert.ToGuid(ledger.Ledger.id),
                "", "", LANRERIAConvert.ToDateTimeFromString(VDate), Guid.Empty, out ErrMessage, "", BalanceDisplayMode.FullCurrencyWithColAC, "And EmpID = '" + EmployeeID + "'", false);
            if (!string.IsNullOrWhiteSpace(ErrMessage))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMessage));
            }
            retObj.JsonDataTable = Bal.ToString();
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }
        /// <summary>
        /// Returns the leave of one type taken within a period. The period string is wrapped in
        /// LANRERIAPeriod, and null is passed for the sixth argument of GetLeaveInPeriod.
        /// </summary>
        public LANRERIAServiceRetObject GetLeaveInPeriod(string employeeID, string leaveID, string voucherid, LANRERIAPeriodString period)
        {
            string ErrMessage = string.Empty;

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
            if (oAPIExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObj);
            }

            // No input is validated here. A null period is handed straight to the LANRERIAPeriod
            // constructor.
            double OutData = FWPayrollFunction.GetLeaveInPeriod(oAPIExtendedData, employeeID, leaveID, voucherid, new LANRERIAPeriod(period), null, out ErrMessage);
            if (!string.IsNullOrWhiteSpace(ErrMessage))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMessage));
            }
            // As in GetBalanceLeave, the number is sent back as culture-dependent text.
            retObj.JsonDataTable = OutData.ToString();
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }
        /// <summary>
        /// Lists the manpower position codes still free for an employee posting, filtered by the
        /// position types that match the posting's key components.
        /// </summary>
        public LANRERIAServiceRetObject GetPostingCodeList(string VoucherID, LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterPostingInfo input)
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
            if (oAPIExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObj);
            }
            string ErrMessage = string.Empty;

            // The criteria returned here is appended after "Where 1=1" in the position-type
            // subquery, so an empty string leaves every position type allowed.
            string criteria = FWPayrollFunction.GetKeyComponentsCrit(oAPIExtendedData, input, out ErrMessage);
            string data = "";

            // Only codes whose Status is 0 are offered.
            data += " And PayEtManpowerPositionCode.Status = 0 ";
            // A code is excluded when an employee with no LeaveDate already holds it. The employee
            // identified by VoucherID is skipped in that check, so the person being edited still
            // sees his own current code.
            data += " And PayEtManpowerPositionCode.Code Not IN (Select PositionCode From PayMstEmployee Where PositionCode IS NOT NULL And LeaveDate IS NULL And ID <> '" + LANRERIAConvert.ToGuid(VoucherID) + "') ";
            // Codes already reserved by any recruitment vacancy are also excluded.
            data += " And PayEtManpowerPositionCode.Code Not IN (Select PositionCode From PayEtRecruitVacancy Where PositionCode IS NOT NULL) ";
            data += " And PayEtManpowerPositionCode.PositionTypeID IN (Select ID From PayMstPositionType Where 1=1 " + criteria + ") ";

            // "Where 1=1" lets every filter in data start with "And". Results are sorted by Code.
            string strQuery = " Select PayEtManpowerPositionCode.Code " +
                                  " From PayEtManpowerPositionCode " +
                                 " Where 1=1 " + data +
                              " Order By Code";

            DataSet dt = FWDataFunctions.GetMiscData(strQuery, oAPIExtendedData.db_name, out ErrMessage, true);
            if (!string.IsNullOrWhiteSpace(ErrMessage))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMessage));
            }
            // No matching codes is returned as Error with "Data Not Exist", unlike the
            // ServerNoDataFound result used by the other reads in this class.
            if (LANRERIAValidateData.IsNotValidDataSet(dt))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));
            }
            // The whole first table, one Code column, is serialized as JSON.
            retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(dt.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }
        /// <summary>
        /// Saves a new posting record for an employee and updates the employee's position code,
        /// queuing both writes so they go to SetData in one call.
        /// </summary>
        public LANRERIAServiceRetObject Update_EmployeePosting(string EmpID, LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterPostingInfo input)
        {
            #region Verify Input Parameter
            if (input == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: input"));
            }
            if (EmpID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: EmpID"));
            }
            #endregion
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
                if (oAPIExtendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObj);
                }

                // Initialize Data to SetDataML
                List<SetDataInfo> listSetDataInfo = new List<SetDataInfo>();
                // A fresh GUID is generated for each call, so each save creates its own posting
                // row. The parameter order must match SavePayMstEmployeePosting.
                listSetDataInfo.Add(new SetDataInfo(DatabaseType.Core, FCADBQueries.LANRERIASetQuerySubType.SavePayMstEmployeePosting,
                    new QueryParamML[] {
                            new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0),
                            new QueryParamML(ParamTypeML.Guid, EmpID, 0),
                            new QueryParamML(ParamTypeML.Date, input.EffectiveFrom, 0),
                            new QueryParamML(ParamTypeML.Guid, input.ReportingTo.id, 0),
                            new QueryParamML(ParamTypeML.Guid, input.Designation.id, 0),
                            new QueryParamML(ParamTypeML.Guid, input.Department.id, 0),
                            new QueryParamML(ParamTypeML.Guid, input.Division.id, 0),
                            new QueryParamML(ParamTypeML.Guid, input.Branch.id, 0),
                            new QueryParamML(ParamTypeML.Guid, input.Grade.id, 0),
                            new QueryParamML(ParamTypeML.Guid, input.Category.id, 0),
                            new QueryParamML(ParamTypeML.Guid, input.Shift.id, 0),
                            new QueryParamML(ParamTypeML.Integer, input.WeeklyOff, 0),
                            new QueryParamML(ParamTypeML.Integer, input.SecondWeeklyOff, 0),
                            new QueryParamML(ParamTypeML.Integer, input.OffCompensate.GetHashCode(), 0),
                            new QueryParamML(ParamTypeML.Guid, input.LateIn.id, 0),
                            new QueryParamML(ParamTypeML.Guid, input.EarlyOut.id, 0),
                            new QueryParamML(ParamTypeML.Guid, input.Section.id, 0),
                            new QueryParamML(ParamTypeML.Guid, input.Circle.id, 0),
                            new QueryParamML(ParamTypeML.Guid, input.Zone.id, 0),
                            new QueryParamML(ParamTypeML.Guid, input.Location.id, 0)
                    }));
                // This second command runs after the posting insert in the same SetData call.
                // EmpID is typed as String here but as Guid in the first command.
                listSetDataInfo.Add(new SetDataInfo(DatabaseType.Core, FCADBQueries.LANRERIASetQuerySubType.UpdatePayMstEmployeePositionCode,
                    new QueryParamML[] {
                            new QueryParamML(ParamTypeML.String, EmpID, 0),
                            new QueryParamML(ParamTypeML.String, input.PositionCode, 0)
                    }));
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(oAPIExtendedData, listSetDataInfo));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        /// <summary>
        /// Same wrapper shape as SaveUpdate_PayAppointment. It rejects a null info and delegates to
        /// the payroll function without catching exceptions.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_EmpGatePassTroubleTicket(LANRERIAPayEmpGatePassTroubleTicketInfo info)
        {
            #region Verify Input Parameter
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            #endregion
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
            if (oAPIExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObj);
            }
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_EmpGatePassTroubleTicket(oAPIExtendedData, info));
        }
        /// <summary>
        /// Mirrors Display_PayAppointment for gate pass records, with the same null-ID check and
        /// the same error mapping.
        /// </summary>
        public LANRERIAServiceRetObject Display_EmpGatePassTroubleTicket(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            #region Verify Input Parameter
            if (ID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));
            }
            #endregion
            string ErrMessage = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
                if (oAPIExtendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObj);
                }
                LANRERIAPayEmpGatePassTroubleTicketInfo infoOut = FWPayrollFunction.Display_EmpGatePassTroubleTicket(oAPIExtendedData, Vtype, ID, CopyDocumentMode, out ErrMessage);
                if (infoOut == null || !string.IsNullOrWhiteSpace(ErrMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrMessage));
                }
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(infoOut);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        /// <summary>
        /// Builds a flat list in which each evaluation criterion is followed by its components.
        /// Components are shown by a " \t " prefix on their names, not by nesting.
        /// </summary>
        public LANRERIAServiceRetObject GetEvaluationCriteria()
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
            if (oAPIExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObj);
            }
            string ErrMessage = "";

            // One query returns rows of both master types, criteria and components, so the
            // hierarchy is rebuilt in memory below.
            DataSet dsFetch = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEvaluation,
                oAPIExtendedData.db_name, new object[] { LANRERIAMenuMaster.Evaluation_Criteria.GetHashCode(), LANRERIAMenuMaster.Evaluation_Component.GetHashCode() }, false, out ErrMessage, true);

            if (LANRERIAValidateData.IsNotValidDataSet(dsFetch))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServerNoDataFound, ""));
            }

            // DataTable.Select keeps only the criterion rows, comparing MasterType with the
            // numeric code of Evaluation_Criteria.
            DataRow[] drs = dsFetch.Tables[0].Select("MasterType = " + LANRERIAMenuMaster.Evaluation_Criteria.GetHashCode());
            if (drs == null || drs.Length == 0)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServerNoDataFound, ""));
            }

            List<IDName> temp = new List<IDName>();

            foreach (DataRow dr in drs)
            {
                temp.Add(new IDName(LANRERIAConvert.ToString(dr["ID"]), LANRERIAConvert.ToString(dr["Name"])));
                // The children of a criterion are the rows whose ParentID string equals that
                // criterion's ID. For example, criterion A with components B and C yields A, " \t
                // B", " \t C".
                DataRow[] drs1 = dsFetch.Tables[0].Select("ParentID = '" + LANRERIAConvert.ToString(dr["ID"]) + "'");
                // A criterion with no components is still listed. It just has no indented rows
                // after it.
                if (drs1 == null || drs1.Length == 0)
                {
                    continue;
                }
                foreach (DataRow dr1 in drs1)
                {
                    temp.Add(new IDName(LANRERIAConvert.ToString(dr1["ID"]), " \t " + LANRERIAConvert.ToString(dr1["Name"])));
                }
            }
            // The list is serialized in insertion order, so each criterion stays directly ahead of
            // its components.
            retObj.JsonDataTable = LANRERIAConvert.ClassToJson(temp);
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }
        /// <summary>
        /// Records leave and indemnity paid dates and the StopInFinance flag on a full-and-final
        /// settlement, together with any leave transactions for it.
        /// </summary>
        public LANRERIAServiceRetObject UpdatePaidDateInFullAndFinal(LANRERIAWebFullAndFinalInfo info)
        {
            #region Verify Input Parameter
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: VoucherID"));
            }
            #endregion
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            // The command list is created up front so that the paid-date update and whatever
            // SaveLeaveTransaction adds all reach SetData in one call.
            List<SetDataInfo> listSetDataInfo = new List<SetDataInfo>();
            try
            {
                APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
                if (oAPIExtendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObj);
                }
                // CommonInfo.ID identifies the settlement. Both paid dates are parsed from
                // strings, and StopInFinance is stored as 1 or 0.
                listSetDataInfo.Add(new SetDataInfo(DatabaseType.Core, FCADBQueries.LANRERIASetQuerySubType.UpdatePaidDateInFullAndFinal,
                    new QueryParamML[] {
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.ID, 0),
                        new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.LeavePaidDate), 0),
                        new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.IndemnityPaidDate), 0),
                        new QueryParamML(ParamTypeML.Integer, (info.StopInFinance ? 1 : 0), 0) }));
                // SaveLeaveTransaction appends to the same list, so it must run before SetData,
                // and its commands come after the paid-date update.
                FWPayrollFunction.SaveLeaveTransaction(oAPIExtendedData, info, listSetDataInfo);
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(oAPIExtendedData, listSetDataInfo));
            }
            catch (Exception ex)
            {
                // Exceptions are prefixed with the API method name, unlike the bare ex.Message
                // used elsewhere in this class.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: UpdatePaidDateInFullAndFinal: " + ex.Message));
            }
        }
        /// <summary>
        /// Thin wrapper that rejects a null info and passes the full-and-final save to
        /// FWPayrollFunction. Exceptions from that call are not caught here.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_FullAndFinal(LANRERIAWebFullAndFinalInfo info)
        {
            #region Verify Input Parameter
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            #endregion
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData oAPIExtendedData = APIExtendedData.GetExtendedData(retObj);
            if (oAPIExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObj);
            }
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_FullAndFinal(oAPIExtendedData, info));
        }
    }
}
