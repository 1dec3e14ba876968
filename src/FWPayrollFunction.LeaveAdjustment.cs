/*
 * Saves and loads leave adjustment vouchers, and holds payroll helpers for leave balances, payroll
 * month periods, leave-day counts, SQL filter fragments, resume-date leave entries and loan
 * figures. Saving runs validation, numbering and authorization in turn, then builds an ordered
 * list of SetDataInfo commands and hands the whole list to SaveVoucher in one call. Display reads
 * one query's rows back into the same info type, and copy mode strips its identity so it saves as
 * a new voucher. GetBalanceLeave uses GetPayrollMonthPeriod, and GetLeaveInPeriod and
 * SaveResumeDateEffect both consult GetLeaveDeductionBasedOn; SaveResumeDateEffect only appends
 * commands to a list the caller owns. Most helpers report problems through a strErrorInfo out
 * parameter, and the save and display methods turn exceptions into error results.
 */
using System;
using System.Data;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.Data;
using System.Configuration.Internal;
using System.Linq;

namespace SyreZa
{
    static partial class FWPayrollFunction
    {
        /// <summary>
        /// Runs validation, voucher numbering and authorization setup in that order, stopping at
        /// the first one that does not succeed, then queues every database command and writes
        /// nothing itself until SaveVoucher at the end. A null info returns InvalidInput before any
        /// of this runs.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PayLeaveAdjustment(APIExtendedData apiData, LANRERIAPayLeaveAdjustmentInfo info)
        {
            // Filled only by SetVoucherAuthRequirementAndException; any non-blank text there is
            // treated as failure.
            string strErrorInfo = "";
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            // Commands run in the order they are added, so the header, the detail delete and the
            // per-line inserts must stay in this sequence.
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            // Starts as a generic Error result and is replaced by each stage's own result.
            LANRERIAServiceRetObject authreturnDisplay = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                authreturnDisplay = LANRERIAWebDocumentValidation.ValidatePayLeaveAdjustment(apiData, info);
                if (authreturnDisplay.ReturnCode != LANRERIAServiceError.Success)
                    return authreturnDisplay;

                // Numbering runs before the header command is built, and the header and
                // transaction commands read Prefix, DirectAlphaNumericNumber, Suffix and
                // CombineVoucherNumber from info.CommonInfo.VNo.
                authreturnDisplay = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (authreturnDisplay.ReturnCode != LANRERIAServiceError.Success)
                    return authreturnDisplay;

                // The same VRH object is set up here and later passed to SaveVoucher, so both
                // steps see the same authorization data.
                LANRERIAWebVoucherAuthorizationInfo VRH = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, VRH, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);

                //----Header
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // Header command; DisplayJSON was serialized just before, so the stored snapshot
                // reflects info after validation and numbering. Enum fields go in as ints through
                // GetHashCode.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SaveEtLeaveAdjustment,
                    new QueryParamML(ParamTypeML.MySQLParameter_Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.MySQLParameter_Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.MySQLParameter_Guid,info.CommonInfo.Division.id), 
                    new QueryParamML(ParamTypeML.MySQLParameter_VarChar,info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.MySQLParameter_Int,info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.MySQLParameter_VarChar,info.CommonInfo.VNo.Suffix), 
                    new QueryParamML(ParamTypeML.MySQLParameter_DateTime, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.MySQLParameter_Int,info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.MySQLParameter_Int,info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.MySQLParameter_Int,info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.MySQLParameter_VarChar, info.CommonInfo.VNo.CombineVoucherNumber)
                ));
                //---Detail
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.DeleteLeaveAdjustmentDetailByVID ,new QueryParamML(ParamTypeML.MySQLParameter_Guid, info.CommonInfo.ID)));

                // The delete keyed on the voucher ID is queued ahead of these inserts, so a resave
                // replaces the lines instead of adding to them; an empty lstDetail leaves only the
                // header and the delete.
                foreach (LANRERIAPayLeaveAdjustmentDetail item in info.lstDetail)
                {
                    // item.ID is sent as given, so a loaded voucher keeps its line IDs and a
                    // copied one uses the fresh IDs made in Display_PayLeaveAdjustment.
                    lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SaveEtLeaveAdjustmentDetail,
                                                 new QueryParamML(ParamTypeML.MySQLParameter_Guid, item.ID),
                                                 new QueryParamML(ParamTypeML.MySQLParameter_Guid, info.CommonInfo.ID),
                                                 new QueryParamML(ParamTypeML.MySQLParameter_Guid, item.Employee.id),
                                                 new QueryParamML(ParamTypeML.MySQLParameter_Guid, item.Leave.id),
                                                 new QueryParamML(ParamTypeML.MySQLParameter_Int, item.AdjustmentType.GetHashCode()),
                                                 new QueryParamML(ParamTypeML.MySQLParameter_Decimal, item.Days), 
                                                 new QueryParamML(ParamTypeML.MySQLParameter_Decimal, item.Rate), 
                                                 new QueryParamML(ParamTypeML.MySQLParameter_Decimal, item.Amount), 
                                                 new QueryParamML(ParamTypeML.MySQLParameter_VarChar, item.Remark) 
                        ));

                    // Every detail row also posts a leave transaction. A Credit adjustment is
                    // posted as Credit, and any other type as Debit. Each run creates a new
                    // transaction ID with Guid.NewGuid.
                    lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SavePayEtLeaveTransaction,
                                                new QueryParamML(ParamTypeML.MySQLParameter_Guid, Guid.NewGuid()),
                                                new QueryParamML(ParamTypeML.MySQLParameter_Guid, item.Employee.id),
                                                new QueryParamML(ParamTypeML.MySQLParameter_Guid, item.Leave.id),
                                                new QueryParamML(ParamTypeML.MySQLParameter_Guid, info.CommonInfo.ID),
                                                new QueryParamML(ParamTypeML.MySQLParameter_VarChar, info.CommonInfo.VNo.CombineVoucherNumber),
                                                new QueryParamML(ParamTypeML.MySQLParameter_Int, item.AdjustmentType == LANRERIALeaveAdjustmentType.Credit ? (int)LANRERIADebitCreditMode.Credit : (int)LANRERIADebitCreditMode.Debit),
                                                new QueryParamML(ParamTypeML.MySQLParameter_Decimal, item.Days),
                                                new QueryParamML(ParamTypeML.MySQLParameter_Decimal, item.Rate),
                                                new QueryParamML(ParamTypeML.MySQLParameter_Decimal, item.Amount),
                                                new QueryParamML(ParamTypeML.MySQLParameter_Int, info.CommonInfo.VType.GetHashCode()),
                                                new QueryParamML(ParamTypeML.MySQLParameter_DateTime, info.CommonInfo.VDate),
                                                new QueryParamML(ParamTypeML.MySQLParameter_Int, 0)
                        ));
                }

                // Every queued command goes to SaveVoucher together with the header info and VRH;
                // this is the only place the method writes data.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, VRH, lstSetData, true);
            }
            catch (Exception ex)
            {
                // The exception message becomes the text of an Error result, so callers never see
                // the exception itself.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Loads a leave adjustment voucher. It returns null and sets strErrorInfo on a query
        /// error, on no rows ("Data not Exist"), on a common display error, or on an exception.
        /// In copy mode the voucher and its lines come with new IDs and no number, so saving
        /// the copy makes a new voucher.
        /// </summary>
        internal static LANRERIAPayLeaveAdjustmentInfo Display_PayLeaveAdjustment(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            //----Common
            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                // A single query returns header and detail columns on the same rows, keyed only by
                // the voucher ID passed in.
                DataSet dsDoc = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayEtLeaveAdjustment, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                // No table or no rows counts as a missing voucher, not a query error, so
                // strErrorInfo gets its own message here.
                if (LANRERIAValidateData.IsNotValidDataSet(dsDoc))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }

                LANRERIAPayLeaveAdjustmentInfo infoWebEmployee = new LANRERIAPayLeaveAdjustmentInfo();
                // Header fields come from the first row only; the loop below reads every row, the
                // first included, as a detail line.
                DataRow dataComm = dsDoc.Tables[0].Rows[0];
                
                // The stored ID is kept until after DisplayVoucherCommon, which works on the saved
                // voucher; copy mode swaps it only afterwards.
                infoWebEmployee.CommonInfo.ID = ID;
                infoWebEmployee.CommonInfo.VType = Vtype; 
                infoWebEmployee.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dataComm["BranchID"])); 
                infoWebEmployee.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dataComm["DivisionID"])); 
                infoWebEmployee.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dataComm["VDate"]);
                infoWebEmployee.CommonInfo.VNo.Display(dataComm);

                //----Detail

                foreach (DataRow item in dsDoc.Tables[0].Rows)
                {
                    LANRERIAPayLeaveAdjustmentDetail infoDetail = new LANRERIAPayLeaveAdjustmentDetail();
                    // In copy mode each line gets a new GUID, so saving the copy inserts new
                    // detail rows instead of reusing the source's IDs.
                    infoDetail.ID = CopyDocumentMode ? Guid.NewGuid().ToString() : LANRERIAConvert.ToString(item["DetailID"]);
                    infoDetail.Employee.SetValue(LANRERIAConvert.ToString(item["EmpID"]), LANRERIAConvert.ToString(item["EmployeeName"]));
                    infoDetail.Leave.SetValue(LANRERIAConvert.ToString(item["LeaveID"]), LANRERIAConvert.ToString(item["LeaveName"]));
                    // The stored int is cast straight back to the enum; on save this value decides
                    // whether the line posts as Credit or Debit.
                    infoDetail.AdjustmentType = (LANRERIALeaveAdjustmentType)LANRERIAConvert.ToInt32(item["AdjustmentType"]);
                    infoDetail.Days = LANRERIAConvert.ToDouble(item["Days"]);
                    infoDetail.Amount = LANRERIAConvert.ToDouble(item["Amount"]);
                    infoDetail.Rate = LANRERIAConvert.ToDouble(item["Rate"]);
                    infoDetail.Remark = LANRERIAConvert.ToString(item["Remark"]);

                    infoWebEmployee.lstDetail.Add(infoDetail);
                }

                //---Common Function For Display
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, infoWebEmployee.InputFor_VoucherAuthorizationInfo(), infoWebEmployee.CommonInfo, out strErrorInfo);
                // A failure in the common display step discards the whole result, even though
                // header and lines were already read.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;
                // Reset happens last, so the shared display step above still saw the original ID
                // and number.
                if (CopyDocumentMode)
                {
                    infoWebEmployee.CommonInfo.ID = Guid.NewGuid().ToString();
                    infoWebEmployee.CommonInfo.NewMode = true;
                    // The loaded number is replaced by a new, empty LANRERIAWebVoucherNumberInfo,
                    // so the copy carries none of the source's number.
                    infoWebEmployee.CommonInfo.VNo = new LANRERIAWebVoucherNumberInfo();
                }

                return infoWebEmployee;
            }
            catch (Exception ex)
            {
                // The message is returned through strErrorInfo along with a null result, the same
                // way as the query and missing-data failures.
                strErrorInfo = ex.Message;
                return null;
            }
        }
        /// <summary>
        /// Returns an employee's leave balance on VDate, excluding VoucherId from the queried
        /// totals. It returns 0 silently for non-GUID IDs or an unparsable date, and 0 when the
        /// leave master row is missing. Otherwise the stored balance is kept or reworked by the
        /// leave's Applicable setting. strErrorInfo is overwritten by each query, so only the last
        /// query's error survives.
        /// </summary>
        internal static double GetBalanceLeave(APIExtendedData apiData, string EmployeeID, string LeaveID, string VDate, string VoucherId, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // An unparsable VDate converts to DBMinimumDate, which is how a bad date is caught;
            // this early return leaves strErrorInfo empty.
            if (!(LANRERIAValidateData.IsValidGUID(EmployeeID) && LANRERIAValidateData.IsValidGUID(LeaveID))
                || LANRERIAConvert.ToDateTimeFromString(VDate) == LANRERIAConvert.DBMinimumDate
                ) return 0;
            DateTime vDate = LANRERIAConvert.ToDateTimeFromString(VDate);
            // Besides VDate, the query gets the first day of VDate's year and the first day of its
            // month, e.g. a VDate on the 15th of the third month gives the 1st of the first month
            // and the 1st of the third month of that year.
            DataSet dsBalance = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectBalanceLeave, apiData.db_name,
                  new object[] { EmployeeID, LeaveID,
                               vDate,
                              new DateTime(vDate.Year, 1, 1),
                              new DateTime(vDate.Year, vDate.Month, 1),
                              VoucherId },
                              false, out strErrorInfo);

            // All three stay 0 when the balance query returns nothing, so later branches start
            // from a zero balance.
            double curBalance = 0, levaeYTD = 0, levaeMTD = 0;
            if (!LANRERIAValidateData.IsNotValidDataSet(dsBalance))
            {
                DataRow rBalance = dsBalance.Tables[0].Rows[0];
                // Column names must match the query's result columns exactly as spelled here.
                curBalance = LANRERIAConvert.ToDouble(rBalance["BalanceLevae"]);
                levaeYTD = LANRERIAConvert.ToDouble(rBalance["OpeningBalanceForYear"]);
                levaeMTD = LANRERIAConvert.ToDouble(rBalance["OpeningBalanceForMonth"]);
            }

            // Unpaid leave skips the leave master and entitlement lookups and returns the queried
            // balance.
            if (LANRERIAConvert.ToGuid(LeaveID) == LANRERIAGuidConstants.DefUnpaidLeaveID)
                return curBalance;

            DataSet dsLeaveType = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayPayMstLeave, apiData.db_name, new object[] { LeaveID }, false, out strErrorInfo);
            // A missing leave master row returns 0, even when a stored balance was read above.
            if (LANRERIAValidateData.IsNotValidDataSet(dsLeaveType))
                return 0;

            DataRow dtLeaveType = dsLeaveType.Tables[0].Rows[0];
            LANRERIALeaveApplicable applicable = (LANRERIALeaveApplicable)LANRERIAConvert.ToInt32(dtLeaveType["Applicable"]);
            double nos = 0;
            // nos is the employee's entitlement for this leave, or 0 when no row exists; the leave
            // filter is passed as a ready SQL fragment.
            DataSet dsEmpLeaveApp = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectEmpLeaveApplicable, apiData.db_name, new object[] { EmployeeID, " And LeaveID = '" + LeaveID + "'" }, false, out strErrorInfo);
            if (!LANRERIAValidateData.IsNotValidDataSet(dsEmpLeaveApp)) nos = LANRERIAConvert.ToDouble(dsEmpLeaveApp.Tables[0].Rows[0]["Numbers"]);
            switch (applicable)
            {
                // These three types use the stored balance as is, with no entitlement or period
                // work.
                case LANRERIALeaveApplicable.Optional:
                case LANRERIALeaveApplicable.OnCompletionOfYear:
                case LANRERIALeaveApplicable.OnCompletionOfMonth:
                    return curBalance;
                case LANRERIALeaveApplicable.AsPayableIn:
                case LANRERIALeaveApplicable.ProRata:
                    double leaveTaken = 0;
                    DateTime monthPeriodFrom = LANRERIAConvert.DBMinimumDate;
                    if (applicable == LANRERIALeaveApplicable.AsPayableIn)
                    {
                        // With BalTrans set to Yes, AsPayableIn leave also returns the stored
                        // balance.
                        if (LANRERIAConvert.ToInt32(dtLeaveType["BalTrans"]) == (int)LANRERIAYesNo.Yes)
                            return curBalance;
                        // With MonthStartEndDateBased true, GetPayrollMonthPeriod always gives the
                        // calendar month, and the end is capped at VDate. The result ignores the
                        // stored balance: entitlement 2 with 0.5 days taken returns 1.5.
                        var period = GetPayrollMonthPeriod(apiData, vDate.Month, vDate.Year, true);
                        monthPeriodFrom = period.FromDate;
                        DataSet dsLeaveTaken = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectLeaveTaken, apiData.db_name, new object[] { EmployeeID, LeaveID, monthPeriodFrom, period.ToDate < vDate ? period.ToDate : vDate, VoucherId }, false, out strErrorInfo);
                        if (!LANRERIAValidateData.IsNotValidDataSet(dsLeaveTaken)) leaveTaken = LANRERIAConvert.ToDouble(dsLeaveTaken.Tables[0].Rows[0]["LevaeTaken"]);
                        curBalance = nos - leaveTaken;
                        return curBalance;
                    }
                    else if (applicable == LANRERIALeaveApplicable.ProRata)
                    {
                        // Start of the company's accounting period, used as the reference date for
                        // prorating.
                        DateTime companyFromPeriod = LANRERIAConvert.ToDateTimeFromString(LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo).AccountingPeriod.from_period);
                        monthPeriodFrom = LANRERIAConvert.DBMinimumDate;
                        DateTime joiningDate = LANRERIAConvert.ToDateTimeFromString(FWDataFunctions.GetMasterName(apiData, LANRERIAMenuMaster.mnuHRMEmployee, EmployeeID.ToString(), "JoiningDate", out strErrorInfo));
                        // Entitlement is cut only for employees who joined after the period start,
                        // by the share of a 365-day year already gone: 12 days with 183 days
                        // elapsed gives 12 − 12 × 183/365 ≈ 5.98.
                        if (joiningDate != LANRERIAConvert.DBMinimumDate && joiningDate > companyFromPeriod)
                        {
                            int dayDiffFromCompanyPeriod = joiningDate.Subtract(companyFromPeriod).Days;
                            nos = nos - (nos * (dayDiffFromCompanyPeriod / 365.0));
                        }
                        // The prorated entitlement is added to the stored balance rather than
                        // replacing it.
                        curBalance += nos;

                        // With BalTrans Yes, the opening balance for the year from the balance
                        // query is added as well.
                        if (LANRERIAConvert.ToInt32(dtLeaveType["BalTrans"]) == (int)LANRERIAYesNo.Yes)
                        {
                            curBalance += levaeYTD;
                        }
                        return curBalance;
                    }
                    break;
            }
            // Reached for Applicable values that no case lists, which return the stored balance.
            return curBalance;
        }
        /// <summary>
        /// Works out the payroll period for a month. A month or year of 0 returns an empty
        /// LANRERIAPeriod.
        /// </summary>
        internal static LANRERIAPeriod GetPayrollMonthPeriod(APIExtendedData apiData, int month, int year, bool MonthStartEndDateBased = false)
        {
            LANRERIAPeriod payrollPeriod = new LANRERIAPeriod();
            if (month == 0 || year == 0)
                return payrollPeriod;

            string strError = "";

            // Calendar bounds of the month: the 1st and the day before the next month's 1st.
            DateTime monthFromDate = new DateTime(year, month, 1);
            DateTime monthToDate = monthFromDate.AddMonths(1).AddDays(-1);

            // Only the cutoff day is used from the setup; strError is not checked. A cutoff of 0
            // becomes 32, which exceeds every month's last day, so it always picks the calendar
            // month.
            int payrollCutoff = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strError).Configuration.PayrollCutoffDate;
            if (payrollCutoff == 0)
                payrollCutoff = 32;

            // The calendar month is used when MonthStartEndDateBased is true, when the cutoff is
            // 32, or when it is past the month's last day. Otherwise the period ends on the cutoff
            // day and starts the day after that day in the previous month, e.g. cutoff 25 in the
            // third month gives the 26th of the second month to the 25th of the third.
            if (!(!MonthStartEndDateBased && payrollCutoff != 32) || payrollCutoff > monthToDate.Day)
            {
                payrollPeriod.FromDate = monthFromDate;
                payrollPeriod.ToDate = monthToDate;
            }
            else
            {
                payrollPeriod.ToDate = new DateTime(year, month, payrollCutoff);
                payrollPeriod.FromDate = payrollPeriod.ToDate.AddMonths(-1).AddDays(1);
            }
            return payrollPeriod;
        }
        /// <summary>
        /// Counts leave days that fall inside the period. When dsLeave is passed in, its rows are
        /// filtered by employee and leaveID. The voucherid filter applies only when this method
        /// queries the data itself.
        /// </summary>
        internal static double GetLeaveInPeriod(APIExtendedData apiData, string employeeID, string leaveID, string voucherid, LANRERIAPeriod period, DataSet dsLeave, out string strErrorInfo)
        {
            strErrorInfo = "";
            string strFilter = string.Empty;
            // The weekly off day comes from the employee master and applies to every row counted
            // below.
            DayOfWeek weeklyOff = (DayOfWeek)LANRERIAWebServiceStaticData.GetEmployeeMasterInfo(apiData, employeeID, out strErrorInfo).PostingInfo.WeeklyOff;

            DataRow[] drLeaves = null;
            // Without a supplied DataSet the method queries by employee, optional leave and
            // excluded voucher itself; a query with no rows returns 0.
            if (dsLeave == null)
            {
                if (LANRERIAValidateData.IsValidGUID(leaveID))
                {
                    // A leaveID that is not a valid GUID adds no leave clause, so every leave type
                    // for the employee is counted.
                    strFilter += " And PayEtLeaveDetail.LeaveID = LANRERIA_QUERY_FORMATUNIQUEID(" + leaveID + ") ";
                }
                strFilter += " And PayEtLeaveDetail.VID <> '" + MySqlHelper.EscapeString(voucherid ?? "") + "' ";
                strFilter += " And PayEtLeave.EmpID = '" + MySqlHelper.EscapeString(employeeID ?? "") + "' ";

                dsLeave = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectLeaveForEmployee, apiData.db_name, new object[] { strFilter }, false, out strErrorInfo);
                if (LANRERIAValidateData.IsNotValidDataSet(dsLeave)) return 0;

                drLeaves = dsLeave.Tables[0].Select();
            }
            else
            {
                // With a supplied DataSet, rows are picked by DataTable.Select on EmpID, plus
                // LeaveID only when it is a valid GUID.
                drLeaves = dsLeave.Tables[0].Select("EmpID = '" + employeeID + "'" + (LANRERIAValidateData.IsValidGUID(leaveID) ? " And LeaveID = '" + leaveID + "'" : ""));
            }

            if (drLeaves == null || drLeaves.Length == 0)
                return 0;

            double nos = 0;
            foreach (DataRow row in drLeaves)
            {
                // The deduction rule is looked up per row by that row's own LeaveID, since rows
                // may be of different leave types.
                LANRERIALeaveDeductionBasedOn deductionBasedOn = GetLeaveDeductionBasedOn(apiData, LANRERIAConvert.ToGuid(row["LeaveID"]), out strErrorInfo);
                DateTime fromDate = LANRERIAConvert.ToDateTime(row["FromDate"]);
                DateTime toDate = LANRERIAConvert.ToDateTime(row["ToDate"]);
                // Rows of these two period types subtract one per covered day; all other types add
                // days. Dates are swapped when stored in reverse, as the early-resume rows from
                // SaveResumeDateEffect are.
                if (LANRERIAConvert.ToInt32(row["LeavePeriodType"]) == LANRERIALeavePeriodType.FromDate1Date2.GetHashCode()
                    || LANRERIAConvert.ToInt32(row["LeavePeriodType"]) == LANRERIALeavePeriodType.DateDescriTrans.GetHashCode()
                    )
                {
                    DateTime startingDate = fromDate <= toDate ? fromDate : toDate;
                    DateTime endingDate = fromDate <= toDate ? toDate : fromDate;
                    for (DateTime dtDate = startingDate; dtDate <= endingDate; dtDate = dtDate.AddDays(1))
                    {
                        // Only days that the period covers are counted, so a leave running past
                        // either end of the period counts just its overlap.
                        if (period.IsCover(dtDate, true))
                        {
                            // Under ExSunday or WeeklyOff deduction, the employee's weekly off day
                            // is skipped in both directions of counting.
                            if ((deductionBasedOn == LANRERIALeaveDeductionBasedOn.ExSunday || deductionBasedOn == LANRERIALeaveDeductionBasedOn.WeeklyOff) && dtDate.DayOfWeek == weeklyOff)
                                continue;
                            nos--;
                        }
                    }
                }
                else
                {
                    // No swap here: a row whose FromDate is after its ToDate counts nothing.
                    for (DateTime dtDate = fromDate; dtDate <= toDate; dtDate = dtDate.AddDays(1))
                    {
                        if (period.IsCover(dtDate, true))
                        {
                            if ((deductionBasedOn == LANRERIALeaveDeductionBasedOn.ExSunday || deductionBasedOn == LANRERIALeaveDeductionBasedOn.WeeklyOff) && dtDate.DayOfWeek == weeklyOff)
                                continue;

                            // Whole leave counts 1 per day and any other value 0.5. Whole leave
                            // over five covered days with one weekly off and WeeklyOff deduction
                            // gives 4.
                            if (LANRERIAConvert.ToInt32(row["LeaveIn"]) == (int)LANRERIAWhole_Half.Whole)
                                nos += 1;
                            else
                                nos += 0.5;
                        }
                    }
                }
            }
            // Subtracting rows can make the total smaller than the added days, or negative.
            return nos;
        }
        /// <summary>
        /// Builds " And column = 'guid'" clauses for each manpower key component the company setup
        /// lists, or returns an empty string when manpower planning is off or no components are
        /// set. Each id passes through ToGuid before it is placed in the text. Cost center adds
        /// three clauses: circle, zone and location.
        /// </summary>
        internal static string GetKeyComponentsCrit(APIExtendedData apiData, LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterPostingInfo input, out string strErrorInfo)
        {
            FCANCompanyPayrollSetup ccfg = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo);

            if (ccfg.Configuration.ManageManpowerPlanning == LANRERIAYesNo.No)
                return string.Empty;

            List<LANRERIAMenuMaster> lstManpowerKeyComponents = ccfg.Configuration.ManpowerKeyComponents;
            if (lstManpowerKeyComponents == null || lstManpowerKeyComponents.Count <= 0)
                return string.Empty;

            string firstFilter = string.Empty;

            if (lstManpowerKeyComponents.Contains(LANRERIAMenuMaster.mnuDivision))
                firstFilter += " And DivisionID = '" + LANRERIAConvert.ToGuid(input.Division.id) + "'";

            if (lstManpowerKeyComponents.Contains(LANRERIAMenuMaster.mnuBranch))
                firstFilter += " And BranchID = '" + LANRERIAConvert.ToGuid(input.Branch.id) + "'";

            if (lstManpowerKeyComponents.Contains(LANRERIAMenuMaster.mnuDepartment))
                firstFilter += " And DepartmentID = '" + LANRERIAConvert.ToGuid(input.Department.id) + "'";

            if (lstManpowerKeyComponents.Contains(LANRERIAMenuMaster.mnuDeptSection))
                firstFilter += " And SubDepartmentID = '" + LANRERIAConvert.ToGuid(input.Section.id) + "'";

            if (lstManpowerKeyComponents.Contains(LANRERIAMenuMaster.mnuDesignation))
                firstFilter += " And DesignationID = '" + LANRERIAConvert.ToGuid(input.Designation.id) + "'";

            if (lstManpowerKeyComponents.Contains(LANRERIAMenuMaster.mnuCategory))
                firstFilter += " And CategoryID = '" + LANRERIAConvert.ToGuid(input.Category.id) + "'";

            if (lstManpowerKeyComponents.Contains(LANRERIAMenuMaster.mnuGrade))
                firstFilter += " And GradeID = '" + LANRERIAConvert.ToGuid(input.Grade.id) + "'";

            if (lstManpowerKeyComponents.Contains(LANRERIAMenuMaster.mnuCostCenter))
            {
                firstFilter += " And CircleID = '" + LANRERIAConvert.ToGuid(input.Circle.id) + "'";
                firstFilter += " And ZoneID = '" + LANRERIAConvert.ToGuid(input.Zone.id) + "'";
                firstFilter += " And LocationID = '" + LANRERIAConvert.ToGuid(input.Location.id) + "'";
            }

            return firstFilter;
        }
        /// <summary>
        /// Appends unpaid-leave commands to lstSetData for the gap between the expected and actual
        /// resume dates, and saves nothing itself. An expected date of DBMinimumDate means there is
        /// no expectation, so nothing is added.
        /// </summary>
        internal static void SaveResumeDateEffect(APIExtendedData apiData, string LeaveApplicationID, Guid EmpID, Guid StateID, DateTime resumeDate, DateTime ExpectedResumeDate, List<SetDataInfo> lstSetData)
        {
            if (ExpectedResumeDate == LANRERIAConvert.DBMinimumDate)
                return;

            string strError = "";
            // The day after the expected date is the first unpaid day: expected on the 10th and
            // resumed on the 14th gives 11th to 13th, 3 days; resuming on the 11th gives 0 and
            // adds nothing.
            ExpectedResumeDate = ExpectedResumeDate.AddDays(1);
            int noofdays = resumeDate.Subtract(ExpectedResumeDate).Days; ;
            // When unpaid leave is deducted excluding weekly offs, the plain day difference is
            // replaced by GetWorkingDaysinPeriod over the adjusted expected date to the resume
            // date, truncated to an int.
            LANRERIALeaveDeductionBasedOn deductionBasedOn = GetLeaveDeductionBasedOn(apiData, LANRERIAGuidConstants.DefUnpaidLeaveID, out strError);
            if (deductionBasedOn == LANRERIALeaveDeductionBasedOn.ExSunday || deductionBasedOn == LANRERIALeaveDeductionBasedOn.WeeklyOff)
            {
                noofdays = LANRERIAConvert.ToInt32(GetWorkingDaysinPeriod(apiData, EmpID, StateID, new LANRERIAPeriod(ExpectedResumeDate, resumeDate), out strError));
            }

            if (noofdays == 0) return;

            // Resuming late adds an unpaid leave detail for the missed days and a Credit leave
            // transaction of the same count, tied to the leave application ID with an empty
            // voucher number.
            if (noofdays > 0)
            {
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SavePayETLeaveDetail,
                              new QueryParamML(ParamTypeML.MySQLParameter_Guid, Guid.NewGuid()),
                              new QueryParamML(ParamTypeML.MySQLParameter_Guid, LeaveApplicationID),
                              new QueryParamML(ParamTypeML.MySQLParameter_Guid, LANRERIAGuidConstants.DefUnpaidLeaveID),
                              new QueryParamML(ParamTypeML.MySQLParameter_DateTime, ExpectedResumeDate),
                              new QueryParamML(ParamTypeML.MySQLParameter_DateTime, resumeDate.AddDays(-1)),
                              new QueryParamML(ParamTypeML.MySQLParameter_Int, noofdays),
                              new QueryParamML(ParamTypeML.MySQLParameter_VarChar, "Resume After Expected Date"),
                              new QueryParamML(ParamTypeML.MySQLParameter_Int, (int)LANRERIAWhole_Half.Whole),
                              new QueryParamML(ParamTypeML.MySQLParameter_Int, 0),
                              new QueryParamML(ParamTypeML.MySQLParameter_Guid, EmpID),
                              new QueryParamML(ParamTypeML.MySQLParameter_Decimal, 0),
                              new QueryParamML(ParamTypeML.MySQLParameter_Int, (int)LANRERIALeavePeriodType.FromDateToDate),
                              new QueryParamML(ParamTypeML.MySQLParameter_Int, 0)
                              ));

                // This transaction is dated on the resume date and carries mnuPayLeaveApplication
                // as its voucher type.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SavePayEtLeaveTransaction,
                                          new QueryParamML(ParamTypeML.MySQLParameter_Guid, Guid.NewGuid()),
                                          new QueryParamML(ParamTypeML.MySQLParameter_Guid, EmpID),
                                          new QueryParamML(ParamTypeML.MySQLParameter_Guid, LANRERIAGuidConstants.DefUnpaidLeaveID),
                                          new QueryParamML(ParamTypeML.MySQLParameter_Guid, LeaveApplicationID),
                                          new QueryParamML(ParamTypeML.MySQLParameter_VarChar, ""),
                                          new QueryParamML(ParamTypeML.MySQLParameter_Int, LANRERIADebitCreditMode.Credit.GetHashCode()),
                                          new QueryParamML(ParamTypeML.MySQLParameter_Int, noofdays),
                                          new QueryParamML(ParamTypeML.MySQLParameter_Int, 1),
                                          new QueryParamML(ParamTypeML.MySQLParameter_Int, 0),
                                          new QueryParamML(ParamTypeML.MySQLParameter_Int, LANRERIAMenuMaster.mnuPayLeaveApplication.GetHashCode()),
                                          new QueryParamML(ParamTypeML.MySQLParameter_DateTime, resumeDate),
                                          new QueryParamML(ParamTypeML.MySQLParameter_Int, 0)
                    ));
            }
            else
            {
                // Resuming early adds only a detail row with a negative day count, running from
                // the expected date back to the resume date. It uses FromDate1Date2, which
                // GetLeaveInPeriod swaps and subtracts, so these days reduce counted leave.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SavePayETLeaveDetail,
                                new QueryParamML(ParamTypeML.MySQLParameter_Guid, Guid.NewGuid()),
                                new QueryParamML(ParamTypeML.MySQLParameter_Guid, LeaveApplicationID),
                                new QueryParamML(ParamTypeML.MySQLParameter_Guid, LANRERIAGuidConstants.DefUnpaidLeaveID),
                                new QueryParamML(ParamTypeML.MySQLParameter_DateTime, ExpectedResumeDate.AddDays(-1)),
                                new QueryParamML(ParamTypeML.MySQLParameter_DateTime, resumeDate),
                                new QueryParamML(ParamTypeML.MySQLParameter_Int, noofdays),
                                new QueryParamML(ParamTypeML.MySQLParameter_VarChar, "Resume Before Expected Date"),
                                new QueryParamML(ParamTypeML.MySQLParameter_Int, (int)LANRERIAWhole_Half.Whole),
                                new QueryParamML(ParamTypeML.MySQLParameter_Int, 0),
                                new QueryParamML(ParamTypeML.MySQLParameter_Guid, EmpID),
                                new QueryParamML(ParamTypeML.MySQLParameter_Decimal, 0),
                                new QueryParamML(ParamTypeML.MySQLParameter_Int, (int)LANRERIALeavePeriodType.FromDate1Date2),
                                new QueryParamML(ParamTypeML.MySQLParameter_Int, 0)
                                ));
            }
        }
        /// <summary>
        /// Builds an SQL fragment of " And" clauses for employee selection: a SalaryWages clause
        /// only when the filter is not Both, then one AddFilter call per ID list, appended in this
        /// fixed order.
        /// </summary>
        internal static string GetEmployeeFilter(LANRERIAEmployeeFilter Filter)
        {
            string filter = "";
            if (Filter.SalaryWages != LANRERIASalaryWages.Both)
            {
                filter = filter + " And Emp.SalaryWages = " + Filter.SalaryWages.GetHashCode();
            }
            filter += LANRERIAWebGenericUtility.AddFilter("Posting.DivisionID", Filter.DivisionIDs);
            filter += LANRERIAWebGenericUtility.AddFilter("Posting.BranchID", Filter.BranchIDs);
            filter += LANRERIAWebGenericUtility.AddFilter("Posting.GradeID", Filter.GradeIDs);
            filter += LANRERIAWebGenericUtility.AddFilter("Posting.DeptID", Filter.DepartmentIDs);
            filter += LANRERIAWebGenericUtility.AddFilter("Posting.SectionID", Filter.DeptSectionIDs);
            filter += LANRERIAWebGenericUtility.AddFilter("Posting.DesigID", Filter.DesignationIDs);
            filter += LANRERIAWebGenericUtility.AddFilter("Posting.CategoryID", Filter.CategoryIDs);
            filter += LANRERIAWebGenericUtility.AddFilter("Posting.ParentID", Filter.ReportingToIDs);
            filter += LANRERIAWebGenericUtility.AddFilter("Posting.ShiftID", Filter.ShiftIDs);
            return filter;
        }

        /// <summary>
        /// Works out interest, total, installment count and installment size for a loan, with
        /// period in months and InterestRate as a percent. Flat interest on 12000 at 10% for 12
        /// months is 1200. Reducing interest charges each month on the balance left, dropping by
        /// 1/period of the loan each month, which gives 650. Quarterly splits the 12650 total into
        /// 12/3 = 4 installments of 3162.5.
        /// </summary>
        internal static void CalculateLoanAmounts(double amount, double approvedAmount, double InterestRate, int period, LANRERIALoanInterestType InserestType, LoanPayable payable, out double InterestAmount, out double TotalAmount, out int NoOfInstallments, out double InstallmentAmount)
        {
            // An approved amount of 0 means none was set, so the requested amount is used.
            double loanAmount = approvedAmount == 0 ? amount : approvedAmount;
            InterestRate /= 100;
            InterestAmount = 0;
            if (InserestType == LANRERIALoanInterestType.Flat)
            {
                InterestAmount = (loanAmount) * (InterestRate) * (period) / 12;
            }
            else
            {
                double bal = loanAmount;
                // A period of 0 skips this loop and leaves the interest at 0, as the flat formula
                // also gives.
                for (int i = 1; i <= period; i++)
                {
                    InterestAmount += (bal) * (InterestRate) * (1.0 / 12.0);
                    bal -= (loanAmount / (period));
                }
            }
            TotalAmount = loanAmount + InterestAmount;
            NoOfInstallments = period;
            switch (payable)
            {
                case LoanPayable.Quarterly:
                    // Integer division: 10 months quarterly gives 3 installments, and a period
                    // under 3 gives 0.
                    NoOfInstallments = period / 3;
                    break;
                case LoanPayable.HalfYearly:
                    NoOfInstallments = period / 6;
                    break;
                case LoanPayable.Lumpsum:
                    NoOfInstallments = 1;
                    break;
            }
            // These are doubles, so zero installments gives infinity or NaN here rather than an
            // exception.
            InstallmentAmount = TotalAmount / NoOfInstallments;
        }

    }
}
