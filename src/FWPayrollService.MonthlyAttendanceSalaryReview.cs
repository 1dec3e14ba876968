/*
 * Two service operations of the payroll class. Display_MonthlyAttendanceProcess builds one
 * attendance detail per employee row. When IsProcess is set it runs monthly attendance processing
 * and then reads the results back; otherwise it queries the stored monthly attendance rows
 * directly. For each row it works out holidays, working days, the leave split, paid days and paid
 * factors, then serializes the list to JSON on the return object. Save_SalaryReview turns each
 * salary review detail into one salary entry plus twenty perquisite entries and writes them all in
 * a single SetData call. Both methods stop early when extended settings are missing, and both
 * report any exception's message as GeneralError.
 */
using System;
using System.Collections.Generic;
using System.Data;

using LANRERIAIntUtility;
using Newtonsoft.Json.Linq;

namespace SyreZa
{
    public partial class FWPayrollService : IFWPayrollInterface
    {
        #region FWPayrollService Function

        /// <summary>
        /// Monthly Process Attendance 
        /// </summary>
        /// <param name="Month"></param>
        /// <param name="Year"></param>
        /// <param name="ProcessMonthlyAlso"></param>
        /// <param name="IsProcess"></param>
        /// <param name="Filter"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject Display_MonthlyAttendanceProcess(
            int Month, int Year, bool ProcessMonthlyAlso, bool IsProcess, LANRERIAEmployeeFilter Filter)
        {
            #region Check Input

            //BEGIN PARAM CHECK
            if (Filter == null)
            {
                // A null filter is rejected before any settings or database access, with
                // INVALID_INPUT rather than GeneralError.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.INVALID_INPUT, "InvalidInput: Filter"));
            }
            //END PARAM CHECK

            #endregion

            string strError = string.Empty;
            // retJSON starts out as a GeneralError result. It is handed to GetExtendedData and, if
            // no settings come back, this method returns it as it stands.
            LANRERIAServiceRetObject retJSON = new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, "Error");

            // Everything from here on runs inside one try, so any exception from a helper call or
            // a missing DataRow column ends in the catch at the bottom.
            try
            {
                #region Extended Data

                //BEGIN EXTENDED DATA
                APIExtendedData setting_data = APIExtendedData.GetExtendedData(retJSON);
                // Without extended settings there is no database name or company setup to work
                // from, so the method returns at once.
                if (setting_data == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retJSON);
                }
                //END EXTENDED DATA

                #endregion

                #region Get Setup

                //BEGIN GET DETAILS
                FCANCompanyPayrollSetup setup_data
                    = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(setting_data, out strError);
                //END GET DETAILS

                #endregion

                DataSet DS = null;
                // IsProcess picks the path. True runs attendance processing before reading the
                // monthly rows. False only reads rows already stored, through the inline query
                // below.
                if (IsProcess)
                {
                    // This first read supplies the DataSet that the processing calls below work
                    // on. DS is read again after processing so that the rows returned reflect what
                    // processing wrote.
                    DS = FWPayrollFunction.DisplayMonthAttendanceProcess(setting_data, Month, Year, Filter, out strError);

                    //BEGIN PROCESS ATTENDANCE MONTHLY
                    LANRERIAAttendance eAttendanceType = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(setting_data, out strError).Configuration.AttendanceSystem;
                    // Under SHIFT_IN_OUT, monthly processing always runs and the unpaid-leave
                    // insertion for employees who have not resumed is not reached.
                    if (eAttendanceType == LANRERIAAttendance.SHIFT_IN_OUT)
                    {
                        FWPayrollFunction.ProcessMonthlyAttendance(setting_data, DS, Month, Year);
                    }
                    else
                    {
                        // For other attendance systems, BIO runs monthly processing only when
                        // ProcessMonthlyAlso is true, and any other system skips it. The
                        // unpaid-leave insertion below runs for every system except SHIFT_IN_OUT.
                        if (eAttendanceType == LANRERIAAttendance.BIO && ProcessMonthlyAlso)
                        {
                            FWPayrollFunction.ProcessMonthlyAttendance(setting_data, DS, Month, Year);
                        }

                        //BEGIN INSERT UNPAID FOR NOT RESUMING EMPLOYEES
                        FWPayrollFunction.InsertUnpaidLeaveForNotResumingEmployees(setting_data, DS, Month, Year);
                        //END INSERT UNPAID FOR NOT RESUMING EMPLOYEES
                    }
                    //END PROCESS ATTENDANCE MONTHLY

                    DS = FWPayrollFunction.DisplayMonthAttendanceProcess(setting_data, Month, Year, Filter, out strError);
                }
                else
                {
                    // strWhere is appended after the month and year conditions in the WHERE
                    // clause, so each fragment added to it has to carry its own leading connector
                    // for the SQL to stay valid.
                    string strWhere = "";
                    strWhere += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                    strWhere += FWPayrollFunction.GetEmployeeFilter(Filter);

                    // This period sets the date bounds for the daily sums and for the posting
                    // lookup in the query. It is taken with the flag false, while objMonPeriod
                    // below uses true.
                    LANRERIAPeriod objPeriod = FWPayrollFunction.GetPayrollMonthPeriod(setting_data, Month, Year, false);

                    // Reads the stored monthly attendance rows for Month and Year. Each row is
                    // joined to its employee, to the latest posting effective on or before the
                    // period end (for weekly offs and shift) and to that shift. Three correlated
                    // subqueries sum daily OTHours, ExtraDay and LateInEarlyOutDeduction over the
                    // period. Because the query starts from the monthly table, only employees with
                    // a monthly row appear. Rows are ordered by employee name, then ID.
                    string strSQL = " Select " + LANRERIAGuidConstants.strEmpColumn + " MonAtt.ID, Posting.WeeklyOff, MonAtt.Misc1, MonAtt.Misc2, "
                        + "MonAtt.Misc3, MonAtt.Misc4, Posting.SweeklyOff, MonAtt.LeaveWithPay, MonAtt.LeaveWithoutPay, MonAtt.LeaveBenefit1, "
                        + "MonAtt.LeaveBenefit2, MonAtt.PaidDays, MonAtt.PaidFactor, MonAtt.OTHours, PayMstShift.SworkTime as ShiftInTime, "
                        + "PayMstShift.EWorkTime as ShiftOutTime, Posting.OffCompensate, Posting.LateInID, Posting.EarlyOutID, "
                        + " (Select Sum(OTHours) From PayEtAttendenceDaily Where EmpID = Emp.ID "
                        + "And ForDate >= LANRERIA_QUERY_FORMATDATE(" + objPeriod.FromDate
                        + ") And ForDate <= LANRERIA_QUERY_FORMATDATE(" + objPeriod.ToDate
                        + ")) as OTHoursCalculated, "
                        + " (Select Sum(ExtraDay) From PayEtAttendenceDaily Where EmpID = Emp.ID "
                        + "And ForDate >= LANRERIA_QUERY_FORMATDATE(" + objPeriod.FromDate
                        + ") And ForDate <= LANRERIA_QUERY_FORMATDATE(" + objPeriod.ToDate
                        + ")) as ExtraDay, "
                        + " (Select Sum(LateInEarlyOutDeduction) From PayEtAttendenceDaily Where EmpID = Emp.ID "
                        + "And ForDate >= LANRERIA_QUERY_FORMATDATE(" + objPeriod.FromDate
                        + ") And ForDate <= LANRERIA_QUERY_FORMATDATE(" + objPeriod.ToDate
                        + ")) as LateInEarlyOutDeduction "
                        + " From PayEtAttendenceMonthly MonAtt "
                        + " LEFT OUTER JOIN PayMstEmployee Emp ON Emp.ID = MonAtt.EmpID "
                        + " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = " 
                        + "(Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE("
                        + objPeriod.ToDate
                        + ") Order By EffectiveFrom Desc Limit 1)   "
                        + LANRERIAGuidConstants.strEmpJoining
                        + " LEFT OUTER JOIN PayMstShift ON PayMstShift.ID = Posting.ShiftID "
                        + " Where MonAtt.Month = " + Month + " And MonAtt.Year = " + Year + " "
                        + strWhere + " Order By Emp.Name, Emp.ID ";
                    // The DataSet and error string from this read go through the same checks as
                    // the processing branch below.
                    DS = FWDataFunctions.GetMiscData(strSQL, setting_data.db_name, out strError, true);
                }
                // strError holds whatever the last call that wrote it left behind. A non-blank
                // value aborts with GeneralError and that text.
                if (!String.IsNullOrWhiteSpace(strError))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, strError));
                }

                //BEGIN CHECK NULL DATA
                if (LANRERIAValidateData.IsNotValidDataSet(DS))
                {
                    // An invalid or empty DataSet gives NoRecordFound with an empty message
                    // instead of an empty list.
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecordFound, ""));
                }
                //END CHECK NULL DATA

                //BEGIN GET DETAILS
                LANRERIAPeriod objMonPeriod = FWPayrollFunction.GetPayrollMonthPeriod(setting_data, Month, Year, true);
                // Holiday counts keyed by Guid, looked up below by each row's StateID. A row whose
                // state is not a key starts from zero holidays before weekly offs are added.
                Dictionary<Guid, double> dclTotalHoliday = FWPayrollFunction.GetTotalHolidays(setting_data, objMonPeriod, out strError);
                if (!String.IsNullOrWhiteSpace(strError))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, strError));
                }

                // Counts how many times each weekday falls in objMonPeriod, so that an employee's
                // weekly-off days can be added as holidays. For example, a 31-day period starting
                // on a Monday gives Monday, Tuesday and Wednesday 5 each and the other weekdays 4
                // each.
                Dictionary<DayOfWeek, int> dclTotalWeekOffDays = new Dictionary<DayOfWeek, int>();

                // Leave records are loaded once, with an empty-string parameter, and the same
                // DataSet is passed to every GetLeaveInPeriod call in the row loop.
                DataSet objDSLeave = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectLeaveForEmployee, setting_data.db_name, new object[] { string.Empty }, false, out strError, true);
                if (!String.IsNullOrWhiteSpace(strError))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, strError));
                }

                // Both period ends are included. If FromDate is after ToDate the dictionary stays
                // empty, and a weekly-off lookup below would then throw and come back through the
                // catch as GeneralError.
                for (DateTime objDate = objMonPeriod.FromDate; objDate <= objMonPeriod.ToDate; objDate = objDate.AddDays(1))
                {
                    if (!dclTotalWeekOffDays.ContainsKey(objDate.DayOfWeek)) { dclTotalWeekOffDays.Add(objDate.DayOfWeek, 0); }
                    dclTotalWeekOffDays[objDate.DayOfWeek]++;
                }
                //END GET DETAILS

                Guid CurrEmpPostingID = Guid.Empty;
                List<LANRERIAIntUtility.LANRERIAMonthlyAttendanceProcessDetail> details = new List<LANRERIAIntUtility.LANRERIAMonthlyAttendanceProcessDetail>();
                // Builds one detail per row, in the order the rows were read.
                foreach (DataRow DR in DS.Tables[0].Rows)
                {
                    LANRERIAIntUtility.LANRERIAMonthlyAttendanceProcessDetail attendance_data = new LANRERIAIntUtility.LANRERIAMonthlyAttendanceProcessDetail();

                    //BEGIN SET DATA
                    attendance_data.ID = LANRERIAConvert.ToString(DR["ID"]);
                    // Employee information for the detail is taken from the employee columns
                    // carried in the same row.
                    attendance_data.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(DR);
                    // MonthDays is the day count of objMonPeriod, which is also the base for both
                    // deduction formulas below.
                    attendance_data.MonthDays = objMonPeriod.Days;
                    // The deduction basis is fetched with Guid.Empty, so every row in the result
                    // uses the same basis.
                    LANRERIALeaveDeductionBasedOn eLeaveDeductionBasedOn = FWPayrollFunction.GetLeaveDeductionBasedOn(setting_data, Guid.Empty, out strError);

                    double dblHolidays = 0;

                    // The holiday total starts from the state-holiday count for the row's StateID.
                    if (dclTotalHoliday != null && dclTotalHoliday.ContainsKey(LANRERIAConvert.ToGuid(DR["StateID"])))
                    {
                        dblHolidays = dclTotalHoliday[LANRERIAConvert.ToGuid(DR["StateID"])];
                    }

                    // WeeklyOff values 0 to 6 are cast to DayOfWeek (0 is Sunday, 6 is Saturday).
                    // Larger values add no weekly-off days.
                    if (LANRERIAConvert.ToInt32(DR["WeeklyOff"]) <= 6)
                    {
                        dblHolidays += dclTotalWeekOffDays[(DayOfWeek)LANRERIAConvert.ToInt32(DR["WeeklyOff"])];
                    }

                    // The second weekly off is added only when it is a valid day different from
                    // the first, so the same weekday is not counted twice. Example: a 30-day
                    // period with 4 Sundays and 4 Saturdays, WeeklyOff 0, SweeklyOff 6 and 2 state
                    // holidays gives 10 holidays and 20 working days.
                    if (LANRERIAConvert.ToInt32(DR["SweeklyOff"]) <= 6 && LANRERIAConvert.ToInt32(DR["WeeklyOff"]) != LANRERIAConvert.ToInt32(DR["SweeklyOff"]))
                    {
                        dblHolidays += dclTotalWeekOffDays[(DayOfWeek)LANRERIAConvert.ToInt32(DR["SweeklyOff"])];
                    }

                    attendance_data.Holidays = dblHolidays;
                    attendance_data.WorkingDays = objMonPeriod.Days - dblHolidays;

                    // All figures default to zero. Misc1 to Misc4 are filled only in the
                    // stored-values branch, so they stay zero on the recompute path.
                    double dblLeaveWithPay = 0;
                    double dblLeaveWithoutPay = 0;
                    double dblLeaveBenefit1 = 0;
                    double dblLeaveBenefit2 = 0;
                    double dblPaidDays = 0;
                    double dblPaidFactor = 0;
                    double dblPaidFactorForLeaveAccrual = 0;
                    double dblMisc1 = 0;
                    double dblMisc2 = 0;
                    double dblMisc3 = 0;
                    double dblMisc4 = 0;

                    // Leave is counted over the payroll period taken with the flag false, the same
                    // period the inline query uses, while day counts come from objMonPeriod.
                    LANRERIAPeriod objPayrollPeriod = FWPayrollFunction.GetPayrollMonthPeriod(setting_data, Month, Year, false);
                    // Values are recomputed from leave records when the row has no valid monthly
                    // attendance ID or when processing was requested. Otherwise the stored monthly
                    // values are reused.
                    if (LANRERIAValidateData.IsValidGUID(DR["ID"]) == false || IsProcess == true)
                    {
                        // The call with Guid.Empty as leave type gives the figure from which
                        // unpaid and benefit leave are subtracted to get leave with pay. When it
                        // is zero, the type-specific lookups are skipped and all leave figures
                        // stay zero.
                        double dblActualTotalLeave = FWPayrollFunction.GetLeaveInPeriod(setting_data, LANRERIAConvert.ToString(DR["EmpID"]), Guid.Empty.ToString(), Guid.Empty.ToString(), objPayrollPeriod, objDSLeave, out strError);

                        if (dblActualTotalLeave != 0)
                        {
                            // Unpaid leave is the leave of type DefUnpaidLeaveID. Example: a total
                            // of 5, unpaid 2, benefit1 1 and benefit2 0 gives leave with pay 2.
                            dblLeaveWithoutPay = FWPayrollFunction.GetLeaveInPeriod(setting_data, LANRERIAConvert.ToString(DR["EmpID"]), LANRERIAGuidConstants.DefUnpaidLeaveID.ToString(), Guid.Empty.ToString(), objPayrollPeriod, objDSLeave, out strError);

                            // Each benefit leave type is looked up only when the setup holds a
                            // non-empty Guid for it. Otherwise that figure stays zero.
                            if (LANRERIAConvert.ToGuid(setup_data.Configuration.LeaveBenefit1) != Guid.Empty) { dblLeaveBenefit1 = FWPayrollFunction.GetLeaveInPeriod(setting_data, LANRERIAConvert.ToString(DR["EmpID"]), setup_data.Configuration.LeaveBenefit1, Guid.Empty.ToString(), FWPayrollFunction.GetPayrollMonthPeriod(setting_data, Month, Year, false), objDSLeave, out strError); }
                            if (LANRERIAConvert.ToGuid(setup_data.Configuration.LeaveBenefit2) != Guid.Empty) { dblLeaveBenefit2 = FWPayrollFunction.GetLeaveInPeriod(setting_data, LANRERIAConvert.ToString(DR["EmpID"]), setup_data.Configuration.LeaveBenefit2, Guid.Empty.ToString(), FWPayrollFunction.GetPayrollMonthPeriod(setting_data, Month, Year, false), objDSLeave, out strError); }
                        }

                        //Changes in working days only comes into picture if deduct off days calculated in EL leave/Week Off and Holiday doesn't matter
                        dblLeaveWithPay = dblActualTotalLeave - dblLeaveWithoutPay - dblLeaveBenefit1 - dblLeaveBenefit2;

                        // Leave with pay has already been fixed above, so this adjustment changes
                        // only unpaid leave and the paid figures below. Unpaid leave is lowered by
                        // extra days and raised by late-in/early-out deductions from the daily
                        // sums. For example, unpaid 2, extra 1 and deduction 0.5 give 1.5. The row
                        // must carry the ExtraDay, LateInEarlyOutDeduction and OTHoursCalculated
                        // columns.
                        if (setup_data.Configuration.AttendanceSystem == LANRERIAIntUtility.LANRERIAAttendance.SHIFT_IN_OUT)
                        {
                            //We are changing dblExtraDays with dblLeaveWithoutPay for LATE IN / EARLY OUT
                            //and calculation of FACTOR, but we want to show in report Late-Early in Extra Day
                            //column so we are not changing in report for that.
                            dblLeaveWithoutPay -= LANRERIAConvert.ToDouble(DR["ExtraDay"]);
                            dblLeaveWithoutPay += LANRERIAConvert.ToDouble(DR["LateInEarlyOutDeduction"]);

                            // Only SHIFT_IN_OUT sets OTHours on this path, taken from the summed
                            // daily OT rather than the stored monthly figure.
                            attendance_data.OTHours = LANRERIAConvert.ToDouble(DR["OTHoursCalculated"]);
                        }

                        // DAYS divides by calendar days. WORKING_DAYS and DAYS_WORKING_DAYS divide
                        // by days minus holidays. Any other value leaves paid days and both
                        // factors at zero.
                        switch (eLeaveDeductionBasedOn)
                        {
                            case LANRERIALeaveDeductionBasedOn.DAYS:
                                // Example: 30 days, unpaid 1.5, benefit1 1 and benefit2 0 give
                                // 27.5 paid days, a paid factor of 27.5/30 ≈ 0.917 and an accrual
                                // factor of 28.5/30 = 0.95. Only unpaid leave lowers the accrual
                                // factor.
                                dblPaidDays = objMonPeriod.Days
                                                    - dblLeaveWithoutPay - dblLeaveBenefit1 - dblLeaveBenefit2;

                                // With a zero day count both factors stay zero, while paid days is
                                // still set.
                                if (objMonPeriod.Days != 0)
                                {
                                    dblPaidFactor = ((objMonPeriod.Days - dblLeaveWithoutPay
                                                - dblLeaveBenefit1 - dblLeaveBenefit2) / objMonPeriod.Days);

                                    dblPaidFactorForLeaveAccrual = ((objMonPeriod.Days - dblLeaveWithoutPay) / objMonPeriod.Days);
                                }
                                break;
                            case LANRERIALeaveDeductionBasedOn.WORKING_DAYS:
                            case LANRERIALeaveDeductionBasedOn.DAYS_WORKING_DAYS:
                                // Example: 30 days, 10 holidays, unpaid 1.5 and benefit1 1 give
                                // 17.5 paid days, a paid factor of 17.5/20 = 0.875 and an accrual
                                // factor of 18.5/20 = 0.925.
                                dblPaidDays = (objMonPeriod.Days - dblHolidays)
                                                    - dblLeaveWithoutPay - dblLeaveBenefit1 - dblLeaveBenefit2;

                                // When holidays equal the day count the divisor is zero, so both
                                // factors stay zero.
                                if ((objMonPeriod.Days - dblHolidays) != 0)
                                {
                                    dblPaidFactor = (((objMonPeriod.Days - dblHolidays) - dblLeaveWithoutPay
                                                - dblLeaveBenefit1 - dblLeaveBenefit2)
                                                     / (objMonPeriod.Days - dblHolidays));

                                    dblPaidFactorForLeaveAccrual = ((objMonPeriod.Days - dblHolidays - dblLeaveWithoutPay)
                                                                        / (objMonPeriod.Days - dblHolidays));
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Stored path: misc values, leave figures, paid days, paid factor and OT
                        // hours are taken as saved. No accrual factor is selected from the table,
                        // so it is derived below from the stored unpaid leave with the same
                        // formulas as the recompute path.
                        dblMisc1 = LANRERIAConvert.ToDouble(DR["Misc1"]);
                        dblMisc2 = LANRERIAConvert.ToDouble(DR["Misc2"]);
                        dblMisc3 = LANRERIAConvert.ToDouble(DR["Misc3"]);
                        dblMisc4 = LANRERIAConvert.ToDouble(DR["Misc4"]);

                        dblLeaveWithPay = LANRERIAConvert.ToDouble(DR["LeaveWithPay"]);
                        dblLeaveWithoutPay = LANRERIAConvert.ToDouble(DR["LeaveWithoutPay"]);
                        dblLeaveBenefit1 = LANRERIAConvert.ToDouble(DR["LeaveBenefit1"]);
                        dblLeaveBenefit2 = LANRERIAConvert.ToDouble(DR["LeaveBenefit2"]);
                        dblPaidDays = LANRERIAConvert.ToDouble(DR["PaidDays"]);
                        dblPaidFactor = LANRERIAConvert.ToDouble(DR["PaidFactor"]);

                        attendance_data.OTHours = LANRERIAConvert.ToDouble(DR["OTHours"]);

                        switch (eLeaveDeductionBasedOn)
                        {
                            case LANRERIALeaveDeductionBasedOn.DAYS:
                                // The same zero-day guard as the recompute path applies, leaving
                                // the accrual factor at zero.
                                if (objMonPeriod.Days != 0)
                                {
                                    dblPaidFactorForLeaveAccrual = ((objMonPeriod.Days - dblLeaveWithoutPay)
                                                                        / objMonPeriod.Days);
                                }
                                break;
                            case LANRERIALeaveDeductionBasedOn.WORKING_DAYS:
                            case LANRERIALeaveDeductionBasedOn.DAYS_WORKING_DAYS:

                                // The same holiday-adjusted guard as above applies.
                                if ((objMonPeriod.Days - dblHolidays) != 0)
                                {
                                    dblPaidFactorForLeaveAccrual = ((objMonPeriod.Days - dblHolidays - dblLeaveWithoutPay)
                                                                        / (objMonPeriod.Days - dblHolidays));
                                }
                                break;
                        }
                    }

                    // Holidays, WorkingDays and MonthDays were set earlier in the loop. Here the
                    // leave, paid and misc figures are copied in, whichever path produced them.
                    attendance_data.LeaveWithPay = dblLeaveWithPay;
                    attendance_data.LeaveWithoutPay = dblLeaveWithoutPay;
                    attendance_data.LeaveBenefit1 = dblLeaveBenefit1;
                    attendance_data.LeaveBenefit2 = dblLeaveBenefit2;
                    attendance_data.PaidDays = dblPaidDays;
                    attendance_data.PaidFactor = dblPaidFactor;
                    attendance_data.PaidFactorForLeaveAccrual = dblPaidFactorForLeaveAccrual;
                    attendance_data.Misc1 = dblMisc1;
                    attendance_data.Misc2 = dblMisc2;
                    attendance_data.Misc3 = dblMisc3;
                    attendance_data.Misc4 = dblMisc4;

                    details.Add(attendance_data);
                }

                // The whole list is serialized into JsonDataTable on the same retJSON created at
                // the start of the method.
                retJSON.JsonDataTable =
                   LANRERIAConvert.ClassToJson(details);

                return LANRERIAWebGenericFunction.ReturnOK(retJSON);
            }
            catch (Exception ex2)
            {
                // Any exception, including a missing DataRow column or an unknown weekly-off key,
                // becomes GeneralError carrying the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, ex2.Message));
            }
        }
        
        /// <summary>
        /// Save Salary Review
        /// </summary>
        /// <param name="EffectiveFrom"></param>
        /// <param name="lstDetail"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject Save_SalaryReview(
            string EffectiveFrom,
            List<LANRERIASalaryReviewDetail> lstDetail
            )
        {
            #region Check Input

            //BEGIN PARAM CHECK
            if (lstDetail == null)
            {
                // A null list is rejected. An empty list passes, and an empty batch is then passed
                // to SetData.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.INVALID_INPUT, "InvalidInput: lstDetail"));
            }
            //END PARAM CHECK

            #endregion

            LANRERIAServiceRetObject retJSON = new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, "Error");
            string strError = "";

            // Any exception while building the batch, such as a detail with null EmpInfo or
            // SalaryInfo, goes to the catch before SetData is called.
            try
            {
                #region Extended Data

                //BEGIN EXTENDED DATA
                APIExtendedData setting_data = APIExtendedData.GetExtendedData(retJSON);
                // As in the display method, missing extended settings return the prepared
                // GeneralError result without touching the database.
                if (setting_data == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retJSON);
                }
                //END EXTENDED DATA

                #endregion

                #region Set Data

                //BEGIN SET
                List<SetDataInfo> lstSetData = new List<SetDataInfo>();
                // Each detail appends one salary entry and then twenty perquisite entries, so N
                // details give 21×N entries. For example, 3 details give 63.
                foreach (LANRERIASalaryReviewDetail objDetails in lstDetail)
                {
                    // Each salary entry gets a fresh ID from Guid.NewGuid and shares EffectiveFrom
                    // with the detail's perquisite entries. The parameters are unnamed and
                    // positional, so their order has to line up with the SavePayMstEmpSalary
                    // query.
                    lstSetData.Add(new SetDataInfo(DatabaseType.Normal,
                                 FCADBQueries.LANRERIASetQuerySubType.SavePayMstEmpSalary,
                                 new QueryParamML(ParamTypeML.UniqueIdentifiers, Guid.NewGuid()),
                                 new QueryParamML(ParamTypeML.UniqueIdentifiers, objDetails.EmpInfo.ID),
                                 new QueryParamML(ParamTypeML.Date, EffectiveFrom),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc1),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc2),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc3),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc4),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc5),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc6),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc7),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc8),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc9),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc10),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc11),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc12),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc13),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc14),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc15),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc16),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc17),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc18),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc19),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.Misc20),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.ESICal),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.PFCal),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.OTCal),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.LWFAmount),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.LWFEmployerAmount),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue1),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue2),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue3),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue4),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue5),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue6),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue7),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue8),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue9),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue10),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue11),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue12),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue13),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue14),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue15),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue16),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue17),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue18),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue19),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.MiscValue20),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.ESIValue),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.PFValue),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.ProfTaxValue),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.CTCValue),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.GrossSalaryValue),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.EmployerESI),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.EmployerPF),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.LeaveEL),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.LeaveCL),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.LeaveSL),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.LeaveIndemnity),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.NetSalary),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.GrossSalaryValue),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.LWFEmployerAmount),
                                 new QueryParamML(ParamTypeML.String, objDetails.SalaryInfo.NPSCal),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.NPSValue),
                                 new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.EmployerNPS)));


                    // Perquisite slots 1 to 20 inclusive are written for every employee, whatever
                    // value GetPerquisiteValue returns for each slot.
                    for (int iCtr = 1; iCtr <= 20; iCtr++)
                    {
                        lstSetData.Add(new SetDataInfo(DatabaseType.Normal,
                            FCADBQueries.LANRERIASetQuerySubType.SaveEmployeePerquisite,
                            new QueryParamML(ParamTypeML.UniqueIdentifiers, objDetails.EmpInfo.ID),
                            new QueryParamML(ParamTypeML.Int, iCtr),
                            new QueryParamML(ParamTypeML.Double, objDetails.SalaryInfo.GetPerquisiteValue(iCtr)),
                            new QueryParamML(ParamTypeML.Date, EffectiveFrom)));
                    }
                }

                #endregion

                // SetData is called once, after every entry has been built, so an exception while
                // building sends nothing. Its result is returned through ReturnWithQuery.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(setting_data, lstSetData));
            }
            catch (Exception ex2)
            {
                // Exceptions are returned as GeneralError carrying the exception message, as in
                // the display method.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, ex2.Message));
            }
        }

        #endregion

    }
}
