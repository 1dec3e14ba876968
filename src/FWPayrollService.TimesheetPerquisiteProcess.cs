/*
 * Four payroll service operations: two list-and-save pairs plus a TDS save. The first pair lists
 * each employee-day in the pay period that has no timesheet time, holiday, weekly off, leave or
 * pre-joining status, and saves chosen days back as single-day unpaid leave. The second pair reads
 * and writes twenty numbered perquisite slots per employee for a month. Save_TDSProcess writes a
 * monthly TDS deduction from the chosen month to the end of the accounting period, plus a pair of
 * linked TDS entries when a salary ledger resolves. Each method gets request context from
 * APIExtendedData.GetExtendedData, then either runs one SQL batch through GetMiscData or queues
 * SetDataInfo writes for a single SetData call; any exception becomes a DataBaseProcessError
 * carrying the exception message.
 */
using System;
using System.Data;
using Integration;
using LANRERIAIntUtility;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace SyreZa
{
    /// <summary>
    /// Web Service to handle all the requests
    /// </summary>
    public partial class FWPayrollService : IFWPayrollInterface
    {
        #region IFWPayrollInterface Members

        /// <summary>
        /// Turns every missing-timesheet entry into a single-day unpaid leave, queuing two linked
        /// writes per entry and submitting them all in one SetData call. The entries are expected
        /// to be the ones returned by Display_PayAttendanceProcess_TimeSheet, whose date string
        /// format this method parses back.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject Save_PayAttendanceProcess_TimeSheet(int Month, int Year, List<LANRERIAPayAttendanceProcess_TimeSheetDetail> lstDetail)
        {
            // The null check runs before the try block and before any context is fetched, so a
            // missing list gives InvalidInput and nothing is written. An empty list passes and
            // reaches SetData with no queued writes.
            if (lstDetail == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(lstDetail)}"));

            // objRet starts as a generic DataBaseProcessError. It is passed to GetExtendedData,
            // and when no context comes back this same object is what the caller receives.
            LANRERIAIntUtility.LANRERIAServiceRetObject objRet = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.DataBaseProcessError, "Error");
            string Error = "";

            try
            {
                // dr carries the database and division context that SetData and the period lookups
                // need; nothing below runs without it.
                APIExtendedData dr = APIExtendedData.GetExtendedData(objRet);
                if (dr == null)
                    return FWUtilityFunction.ReturnWithQuery(objRet);

                List<SetDataInfo> lstSetData = new List<SetDataInfo>();

                LANRERIAPeriod prAttendance = FWPayrollFunction.GetPayrollMonthPeriod(dr, Month, Year, false);
                LANRERIAPeriod prPay = FWPayrollFunction.GetPayrollMonthPeriod(dr, Month, Year, true);

                foreach (LANRERIAPayAttendanceProcess_TimeSheetDetail ObjDetail in lstDetail)
                {

                    // One LeaveDetailID per entry. It is the second parameter of the leave detail
                    // and the fourth of the leave transaction, which ties the transaction to its
                    // detail row, while each row's first parameter is its own fresh Guid.
                    Guid LeaveDetailID = Guid.NewGuid();
                    // TimesheetMissing holds the date string written by
                    // LANRERIAConvert.ToDateTimeString in the display method; a string that does
                    // not parse throws and ends in the catch below.
                    DateTime TSDate = LANRERIAConvert.ToDateTimeFromString(ObjDetail.TimesheetMissing);

                    // Leave detail row: the from and to dates are both TSDate, so the leave covers
                    // exactly one day, of type DefUnpaidLeaveID, for the entry's employee, with
                    // the AsPeriod period type passed as its integer value.
                    lstSetData.Add(new SetDataInfo(DatabaseType.App, FCADBQueries.LANRERIASetQuerySubType.SavePayETLeaveDetail,
                    new QueryParamML(ParamTypeML.UniqueID, Guid.NewGuid()),
                    new QueryParamML(ParamTypeML.UniqueID, LeaveDetailID),
                    new QueryParamML(ParamTypeML.UniqueID, LANRERIAGuidConstants.DefUnpaidLeaveID ),
                    new QueryParamML(ParamTypeML.Date, TSDate),
                    new QueryParamML(ParamTypeML.Date, TSDate),
                    new QueryParamML(ParamTypeML.Integer, 1), 
                    new QueryParamML(ParamTypeML.String, "Absent"),
                    new QueryParamML(ParamTypeML.Integer, 0),
                    new QueryParamML(ParamTypeML.Number, 0),
                    new QueryParamML(ParamTypeML.UniqueID, ObjDetail.EmpInfo.ID),
                    new QueryParamML(ParamTypeML.Number, 0),
                    new QueryParamML(ParamTypeML.Integer, LANRERIALeavePeriodType.AsPeriod.GetHashCode()),
                    new QueryParamML(ParamTypeML.Integer, 0)
                    ));


                    // Matching leave transaction row for the same employee, leave type and detail
                    // id. It is dated TSDate and stamped with the PerquisiteProcess menu value as
                    // its integer source code.
                    lstSetData.Add(new SetDataInfo(DatabaseType.App, FCADBQueries.LANRERIASetQuerySubType.SavePayEtLeaveTransaction,
                     new QueryParamML(ParamTypeML.UniqueID, Guid.NewGuid()),
                     new QueryParamML(ParamTypeML.UniqueID, ObjDetail.EmpInfo.ID),
                     new QueryParamML(ParamTypeML.UniqueID, LANRERIAGuidConstants.DefUnpaidLeaveID),
                     new QueryParamML(ParamTypeML.UniqueID, LeaveDetailID),
                     new QueryParamML(ParamTypeML.String, ""), 
                     new QueryParamML(ParamTypeML.Integer, 0),
                     new QueryParamML(ParamTypeML.Number, 1),
                     new QueryParamML(ParamTypeML.Number, 1),
                     new QueryParamML(ParamTypeML.Number, 0),
                     new QueryParamML(ParamTypeML.Integer, LANRERIAMenuMaster.PerquisiteProcess.GetHashCode()),
                     new QueryParamML(ParamTypeML.Date, TSDate),
                     new QueryParamML(ParamTypeML.Integer, 0)
                     ));

                }

                // All queued rows go to the database in one SetData call, so a list of N entries
                // sends 2N writes, detail then transaction for each entry in input order.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(dr, lstSetData));
            }
            catch (Exception ex)
            {
                // Failures such as a null EmpInfo on an entry (NullReferenceException) or a bad
                // date string surface here as DataBaseProcessError with the exception text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.DataBaseProcessError, ex.Message));
            }
        }

        /// <summary>
        /// Lists every employee-day in the pay period that has nothing to explain it. It builds one
        /// SQL batch that expands the period into a day table, cross-joins it with employees,
        /// computes five status counters per day and keeps only the days where all five are zero.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject Display_PayAttendanceProcess_TimeSheet(int Month, int Year, LANRERIAEmployeeFilter Filter)
        {
            // A null filter is rejected before any context or SQL work.
            if (Filter == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(Filter)}"));

            #region Variable
            string Error = string.Empty;
            LANRERIAIntUtility.LANRERIAServiceRetObject objRet = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.DataBaseProcessError, "Error");
            #endregion

            try
            {
                APIExtendedData dr = APIExtendedData.GetExtendedData(objRet);
                if (dr == null)
                    return FWUtilityFunction.ReturnWithQuery(objRet);

                string strFilter = "";
              
                string strSQL = "";
                // Both filter fragments are appended right after the resignation test in the inner
                // WHERE. Each fragment must therefore be empty or start with its own connector,
                // such as And, for the statement to stay valid.
                strFilter += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                strFilter += FWPayrollFunction.GetEmployeeFilter(Filter);

                // The pay period (true) bounds the day range here. The attendance period is not
                // used by this method.
                LANRERIAPeriod pr = FWPayrollFunction.GetPayrollMonthPeriod(dr, Month, Year, true);

                // The batch sets @FromDate and @ToDate from the period (SQL style 103 reads
                // day/month/year). It fills #TMP with one row per day, both ends inclusive, so a
                // 30-day period gives 30 rows per employee after the CROSS JOIN. TSTime sums
                // timesheet time on that day, LeaveCount counts leave spans covering it,
                // HolidayCount counts holidays for the division and the branch's state, NotJoin
                // flags days before joining or with no joining date, and WeeklyOff is 1 or 2 when
                // DATEPART(dw) matches the posting's weekly off or second weekly off.
                strSQL = " Declare @FromDate DateTime " +
                    " Declare @ToDate DateTime " +
                    " Set @FromDate = Convert(DateTime, '" + pr.FromDate.ToString("dd/MM/yyy") + "', 103) " +
                    " Set @ToDate = Convert(DateTime, '" + pr.ToDate.ToString("dd/MM/yyy") + "', 103) " +

                    " if OBJECT_ID('tempdb..#TMP') IS NOT NULL DROP TABLE #TMP " +

                    " Create Table #TMP (tempDate DateTime) " +
                    " Declare @Date DateTime; " +
                    " Set @Date = @FromDate; " +
                    " While @Date <= @ToDate " +
                    " BEGIN " +
                    "    Insert Into #TMP Values(@Date)" +
                    "\tSet @Date = DateAdd(d, 1, @Date) " +
                    " End " +

                    " Select A.*, " +
                    " (Case When ISNULL(TSTime,0) > 0 then 'PR' " +
                    " When ISNULL(HolidayCount,0) > 0 then 'H' " +
                    " When ISNULL(NotJoin,0) > 0 then 'NJ' " +
                    " When ISNULL(WeeklyOff,0) = 1 then 'W1' " +
                    " When ISNULL(WeeklyOff,0) = 2 then 'W2' " +
                    " When ISNULL(LeaveCount,0) > 0 then 'L' Else '' End) as TSStatus " +

                    " From " +

                    " (Select Emp.ID, " + LANRERIAGuidConstants.strEmpColumn + 
                    " #TMP.tempDate as TSDate, Day(#TMP.tempDate) as TSDay, " +

                    "(Select Sum(Time) From PMEtTimeSheetDetail LEFT OUTER JOIN PMEtTimeSheet ON PMEtTimeSheet.ID = PMEtTimeSheetDetail.VID Where EmpID = Emp.ID And VDate = #TMP.tempDate) as TSTime, " +
                    "(Select Count(ID) From PayEtLeaveDetail Where EmpID = Emp.ID And FromDate <= #TMP.tempDate And ToDate >= #TMP.tempDate) as LeaveCount, " +
                    "(Select Count(ID) From PayMstHolidays Where FromDate <= #TMP.tempDate And ToDate >= #TMP.tempDate And DivisionID = '" + dr.division_id + "' And StateID = MstBranch.StateID) as HolidayCount, " +
                    "(Case When Emp.JoiningDate IS NULL OR Emp.JoiningDate > #TMP.tempDate then 1 else 0 End) as NotJoin,  " +
                    "(Case When Posting.WeeklyOff = DatePart(dw, #TMP.tempDate) then 1 When Posting.SweeklyOff = DatePart(dw, #TMP.tempDate) then 2 else 0 end) as WeeklyOff   " +
                    " From PayMstEmployee Emp   " +
                    " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID And EffectiveFrom <= @ToDate Order By EffectiveFrom Desc Limit 1) " + LANRERIAGuidConstants.strEmpJoining +
                    " CROSS JOIN #TMP   " +
                    " Where Emp.ID NOT IN (Select EmpID From PayEtEmpResignTermination Where Acceptance = 0 And ReleivingDate <= @ToDate) " + strFilter + 
                    " ) As A   " +
                    " Where ISNULL(TSTime,0) = 0 And ISNULL(HolidayCount,0) = 0 And ISNULL(NotJoin,0) = 0 And ISNULL(WeeklyOff,0) = 0 And ISNULL(LeaveCount,0) = 0 " +
                   " Order By EmpName, EmpID, TSDate       " +

                    " if OBJECT_ID('tempdb..#TMP') IS NOT NULL DROP TABLE #TMP ";

                // GetMiscData runs the whole batch against dr.db_name. A non-blank Error is
                // checked first and returned as DataBaseProcessError before the dataset is looked
                // at.
                DataSet objDs = FWDataFunctions.GetMiscData(strSQL, dr.db_name, out Error, true);
                if (!string.IsNullOrWhiteSpace(Error))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.DataBaseProcessError, Error));

                // A dataset rejected by IsNotValidDataSet is reported as ObjectNotFound with an
                // empty message rather than as an empty JSON list.
                if (LANRERIAValidateData.IsNotValidDataSet(objDs))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.ObjectNotFound, ""));

                List<LANRERIAIntUtility.LANRERIAPayAttendanceProcess_TimeSheetDetail> lstRetObj = new List<LANRERIAIntUtility.LANRERIAPayAttendanceProcess_TimeSheetDetail>();

                // Each row is one employee-day. The ordering by employee name, employee id and
                // date from the SQL is kept in the returned list.
                foreach (DataRow dr1 in objDs.Tables[0].Rows)
                {
                    LANRERIAIntUtility.LANRERIAPayAttendanceProcess_TimeSheetDetail objItem = new LANRERIAPayAttendanceProcess_TimeSheetDetail();

                    objItem.ID = LANRERIAConvert.ToString(dr1["ID"]);
                    // DisplayForEmployeeColumn reads the employee columns that strEmpColumn added
                    // to the select.
                    objItem.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(dr1);
                    // This date string is what Save_PayAttendanceProcess_TimeSheet later parses
                    // with ToDateTimeFromString, so both sides must keep the same format.
                    objItem.TimesheetMissing = LANRERIAConvert.ToDateTimeString(dr1["TSDate"]);

                    lstRetObj.Add(objItem);
                }

                // The result list is serialized into JsonDataTable on the same objRet that was
                // passed to GetExtendedData, then returned through ReturnOK.
                objRet.JsonDataTable = LANRERIAConvert.ClassToJson(lstRetObj);
                return LANRERIAWebGenericFunction.ReturnOK(objRet);
            }
            catch (Exception ex)
            {
                // Any exception, including a missing column in a row, comes back as
                // DataBaseProcessError with the exception text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.DataBaseProcessError, ex.Message));
            }
        }

        /// <summary>
        /// Writes the twenty perquisite slots of every employee for Month and Year, then queues one
        /// cleanup of zero-amount monthly rows, all in a single SetData call. Three employees give
        /// 3 × 20 saves plus 1 delete, 61 writes in all. Each entry's lstPerquisite must hold at
        /// least twenty items; a shorter list throws ArgumentOutOfRangeException and the catch
        /// returns DataBaseProcessError.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject Save_PerquisiteProcess(int Month, int Year, List<LANRERIAPerquisiteDetail> lstDetail)
        {
            // A null list is rejected before any context is fetched; an empty list still queues
            // the zero-amount delete.
            if (lstDetail == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(lstDetail)}"));

            LANRERIAIntUtility.LANRERIAServiceRetObject objRet = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.DataBaseProcessError, "Error");
            string Error = "";

            try
            {
                APIExtendedData dr = APIExtendedData.GetExtendedData(objRet);
                if (dr == null)
                    return FWUtilityFunction.ReturnWithQuery(objRet);

                List<SetDataInfo> lstSetData = new List<SetDataInfo>();

                LANRERIAPeriod prAttendance = FWPayrollFunction.GetPayrollMonthPeriod(dr, Month, Year, false);
                LANRERIAPeriod prPay = FWPayrollFunction.GetPayrollMonthPeriod(dr, Month, Year, true);

                // One LogID per call, shared by every slot row written by this save.
                Guid LogID = Guid.NewGuid();

                foreach (LANRERIAPerquisiteDetail ObjDetail in lstDetail)
                {
                    // Slot numbers are 1-based in the database (PerqIndex 1 to 20) and 0-based in
                    // lstPerquisite, hence index - 1.
                    for (int index = 1; index <= 20; index++)
                    {
                        lstSetData.Add(new SetDataInfo(DatabaseType.App, FCADBQueries.LANRERIASetQuerySubType.SaveEmployeePerquisiteMonthly,
                             new QueryParamML(ParamTypeML.UniqueID, ObjDetail.EmpInfo.ID),
                             new QueryParamML(ParamTypeML.Integer, index),
                             new QueryParamML(ParamTypeML.Number, ObjDetail.lstPerquisite[index - 1].Amount),
                             new QueryParamML(ParamTypeML.Integer, Month),
                             new QueryParamML(ParamTypeML.Integer, Year),
                             new QueryParamML(ParamTypeML.UniqueID, LogID)));
                    }
                }
                // The zero-amount delete takes no real parameters (a single None placeholder). It
                // is queued after every save so it comes last in the list handed to SetData.
                lstSetData.Add(new SetDataInfo(DatabaseType.App, FCADBQueries.LANRERIASetQuerySubType.DeleteEmployeePerquisiteMonthlyWithZeroAmount,
                             new QueryParamML(ParamTypeML.None, "")));


                // The whole batch is submitted once and its result is wrapped by ReturnWithQuery.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(dr, lstSetData));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.DataBaseProcessError, ex.Message));
            }
        }

        /// <summary>
        /// Returns every eligible employee with twenty perquisite slots, each carrying an amount,
        /// the month's claimed total and an available limit. IsProcess picks where each slot's
        /// Amount comes from. The query yields sixty computed columns per employee: Amount1..20,
        /// Claim1..20 and AvailableLimit1..20.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject Display_PerquisiteProcess(int Month, int Year, bool IsProcess, LANRERIAEmployeeFilter Filter)
        {
            // A null filter is rejected before any context or SQL work.
            if (Filter == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(Filter)}"));

            #region Variable
            string Error = string.Empty;
            LANRERIAIntUtility.LANRERIAServiceRetObject objRet = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.DataBaseProcessError, "Error");
            #endregion

            try
            {
                APIExtendedData dr = APIExtendedData.GetExtendedData(objRet);
                if (dr == null)
                    return FWUtilityFunction.ReturnWithQuery(objRet);

                string strFilter = "";

                string strSQL = "";
                // Same filter rule as the timesheet display: each fragment is appended after the
                // last WHERE condition, so it must be empty or start with its own connector.
                strFilter += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                strFilter += FWPayrollFunction.GetEmployeeFilter(Filter);

                // The attendance period's end bounds the posting lookup and the joining-date test.
                // The pay period bounds the perquisite master, the accrual total and the
                // leave-date test.
                LANRERIAPeriod prAttendance = FWPayrollFunction.GetPayrollMonthPeriod(dr, Month, Year, false);
                LANRERIAPeriod prPay = FWPayrollFunction.GetPayrollMonthPeriod(dr, Month, Year, true);

                // strEmpColumn is followed directly by Emp.ID, so it must end with a comma.
                strSQL = " Select "+ LANRERIAGuidConstants.strEmpColumn +" Emp.ID as ID, Posting.WeeklyOff, Posting.SweeklyOff, PayMstShift.SworkTime as ShiftInTime, PayMstShift.EWorkTime as ShiftOutTime, " +
                    " Posting.OffCompensate, Posting.LateInID, Posting.EarlyOutID ";
                for (int index = 1; index <= 20; index++)
                {
                    // With IsProcess set, Amount n is the latest PayMstEmployeePerquisite amount
                    // effective on or before the pay period end. Otherwise it is the monthly
                    // PayEtEmployeePerquisite amount stored for this Month and Year.
                    if (IsProcess)
                        strSQL += ", (Select Top 1 Amount From PayMstEmployeePerquisite Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + prPay.ToDate + ") " +
                            " And PerqIndex = " + index + " Order By EffectiveFrom Desc Limit 1) as Amount" + index;
                    else
                        strSQL += ", (Select Top 1 Amount From PayEtEmployeePerquisite Where EmpID = Emp.ID And Month = " + Month + " And Year = " + Year + " And PerqIndex = " + index + " Limit 1) as Amount" + index;

                    // Claim n sums claim detail amounts for the employee's claims in this Month
                    // and Year for slot n. ISNULL turns "no claims" into 0 rather than NULL.
                    strSQL += ", ISNULL((Select Sum(CD.Amount) From PayEtEmployeePerquisiteClaimDetail CD LEFT OUTER JOIN PayEtEmployeePerquisiteClaim C ON C.ID = CD.VID " +
                      " Where C.EmpID = Emp.ID And C.Month = " + Month + " And C.Year = " + Year + " And CD.PerqIndex = " + index + "), 0) as Claim" + index;

                    // AvailableLimit n is the accrual total up to the pay period end minus the
                    // monthly amounts of months whose first day falls before the pay period start.
                    // With a period starting on the 1st, 12000 accrued and five earlier months of
                    // 1000 each gives 7000; the current month's own row is not subtracted because
                    // its first day is not earlier than FromDate.
                    strSQL += ", ISNULL((Select Sum(Amount) From PayEtEmployeePerquisiteAccrual Where EmpID = Emp.ID " +
                      " And VDate <= LANRERIA_QUERY_FORMATDATE(" + prPay.ToDate + ") And PerqIndex = " + index + " ),0) " +
                      " - ISNULL((Select Sum(Amount) From PayEtEmployeePerquisite Where EmpID = Emp.ID " +
                      " And DateFromParts(Year, Month, 1) < LANRERIA_QUERY_FORMATDATE(" + prPay.FromDate + ") " +
                      " And PerqIndex = " + index + " ), 0) as AvailableLimit" + index;
                }
                // Only active employees qualify: not paid by stipend, Perquisite flag set, no
                // leave date or one after the pay period start, and joined on or before the
                // attendance period end. The posting is the latest one effective by the attendance
                // period end, and the shift comes from that posting.
                strSQL += " From PayMstEmployee Emp " +
                    " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + prAttendance.ToDate + ") Order By EffectiveFrom Desc Limit 1) " + LANRERIAGuidConstants.strEmpJoining +
                    " LEFT OUTER JOIN PayMstShift ON PayMstShift.ID = Posting.ShiftID " +
                    " Where ISNULL(Emp.Inactive, 0) = 0 And ISNULL(Emp.PayMode, 0) <> " + LANRERIAEmployeePaymentMode.Stipend.GetHashCode() + " And ISNULL(Emp.Perquisite, 0) = 1 " +
                      " And (Emp.LeaveDate IS NULL OR Emp.LeaveDate > LANRERIA_QUERY_FORMATDATE(" + prPay.FromDate + ")) " +
                      " And Emp.JoiningDate IS NOT NULL And Emp.JoiningDate <= LANRERIA_QUERY_FORMATDATE(" + prAttendance.ToDate + ") " + strFilter +
                    " Order By Emp.Name, Emp.ID ";

                // The query runs against dr.db_name. A non-blank Error is returned as
                // DataBaseProcessError before the dataset is checked.
                DataSet objDs = FWDataFunctions.GetMiscData(strSQL, dr.db_name, out Error, true);
                if (!string.IsNullOrWhiteSpace(Error))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.DataBaseProcessError, Error));

                // A dataset rejected by IsNotValidDataSet becomes ObjectNotFound with an empty
                // message.
                if (LANRERIAValidateData.IsNotValidDataSet(objDs))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.ObjectNotFound, ""));

                List<LANRERIAIntUtility.LANRERIAPerquisiteDetail> lstRetObj = new List<LANRERIAIntUtility.LANRERIAPerquisiteDetail>();

                foreach (DataRow dr1 in objDs.Tables[0].Rows)
                {
                    LANRERIAIntUtility.LANRERIAPerquisiteDetail objItem = new LANRERIAPerquisiteDetail();

                    objItem.ID = LANRERIAConvert.ToString(dr1["ID"]);
                    objItem.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(dr1);

                    // The new LANRERIAPerquisiteDetail's lstPerquisite must already hold twenty
                    // items for these writes. Otherwise the indexer throws and the catch returns
                    // DataBaseProcessError.
                    for (int index = 1; index <= 20; index++)
                    {
                        objItem.lstPerquisite[index - 1].AvailableLimit = LANRERIAConvert.ToDouble(dr1["AvailableLimit" + index]);
                        objItem.lstPerquisite[index - 1].Claim = LANRERIAConvert.ToDouble(dr1["Claim" + index]);
                        // Without IsProcess, Amount is the stored monthly amount. With IsProcess,
                        // Amount is filled from the Claim column, so it equals the month's claimed
                        // total for that slot.
                        if (!IsProcess)
                            objItem.lstPerquisite[index - 1].Amount = LANRERIAConvert.ToDouble(dr1["Amount" + index]);
                        else
                            objItem.lstPerquisite[index - 1].Amount = LANRERIAConvert.ToDouble(dr1["Claim" + index]);
                    }

                    lstRetObj.Add(objItem);
                }

                // The list is serialized into JsonDataTable and returned through ReturnOK.
                objRet.JsonDataTable = LANRERIAConvert.ClassToJson(lstRetObj);
                return LANRERIAWebGenericFunction.ReturnOK(objRet);
            }
            catch (Exception ex)
            {
                // Exceptions, including a missing AmountN, ClaimN or AvailableLimitN column, come
                // back as DataBaseProcessError with the exception text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.DataBaseProcessError, ex.Message));
            }
        }

        /// <summary>
        /// For each employee, deletes and rewrites a monthly TDS row at every month end from the
        /// chosen month through the accounting period end, each holding ObjDetail.Deduct. When the
        /// PfYr salary ledger resolves to a non-empty id, it also deletes the month's earlier TDS
        /// entries and queues two SaveEtTDSInfo rows that share one JvID. Everything goes to the
        /// database in one SetData call.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject Save_TDSProcess(int Month, int Year, List<LANRERIATDSProcessDetail> lstDetail)
        {
            // A null list is rejected before any context is fetched.
            if (lstDetail == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(lstDetail)}"));

            LANRERIAIntUtility.LANRERIAServiceRetObject objRet = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.DataBaseProcessError, "Error");
            string Error = "";

            try
            {
                APIExtendedData dr = APIExtendedData.GetExtendedData(objRet);
                if (dr == null)
                    return FWUtilityFunction.ReturnWithQuery(objRet);

                List<SetDataInfo> lstSetData = new List<SetDataInfo>();

                // objSalGl is resolved once for the whole call with empty branch, division and
                // third Guid. companyInfo supplies the accounting period whose end is the last
                // month written.
                LANRERIALedger objSalGl = FWPayrollFunction.GetPayrollPostingGL(dr, LANRERIAPayExtraComponent.PfYr, Guid.Empty, Guid.Empty, Guid.Empty, 0, out Error);
                FCANCompanyInfo companyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(dr, out Error);

                // toDate is the inclusive upper bound of the month-end loop below.
                DateTime toDate = LANRERIAConvert.ToDateTimeFromString(companyInfo.AccountingPeriod.to_period);
                foreach (LANRERIATDSProcessDetail ObjDetail in lstDetail)
                {
                    // StartDate is the last day of the chosen month; Month 2 in a leap year gives
                    // the 29th. A Month outside 1 to 12 throws here and ends in the catch.
                    DateTime StartDate = new DateTime(Year, Month, DateTime.DaysInMonth(Year, Month));
                    // The delete for the employee from this month end is queued ahead of the
                    // inserts, so it precedes them in the SetData list.
                    lstSetData.Add(new SetDataInfo(DatabaseType.App, FCADBQueries.LANRERIASetQuerySubType.DeletePayEtEmpTDS,
                      new QueryParamML(ParamTypeML.UniqueID, ObjDetail.EmpInfo.ID),
                      new QueryParamML(ParamTypeML.Date, StartDate)));

                    // If the accounting period ends before the chosen month end, no rows are
                    // inserted, though the delete is still queued.
                    while (StartDate <= toDate)
                    {
                        lstSetData.Add(new SetDataInfo(DatabaseType.App, FCADBQueries.LANRERIASetQuerySubType.SavePayEtEmpTDS,
                        new QueryParamML(ParamTypeML.UniqueID, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.UniqueID, ObjDetail.EmpInfo.ID),
                        new QueryParamML(ParamTypeML.Integer, StartDate.Month),
                        new QueryParamML(ParamTypeML.Integer, StartDate.Year),
                        new QueryParamML(ParamTypeML.Number, ObjDetail.Deduct),
                        new QueryParamML(ParamTypeML.Date, StartDate)));

                        // AddMonths alone does not always land on a month end: from the 30th of
                        // month 4 it gives the 30th of month 5. The next line takes the first of
                        // that month, adds a month and subtracts a day, which yields the 31st and
                        // keeps every row on a true month end.
                        StartDate = StartDate.AddMonths(1);
                        StartDate = new DateTime(StartDate.Year, StartDate.Month, 1).AddMonths(1).AddDays(-1);
                    }

                    // The journal-style entries are written only when objSalGl has a ledger id
                    // that converts to a non-empty Guid; otherwise only the monthly rows above are
                    // queued.
                    if (LANRERIAConvert.ToGuid(objSalGl.Ledger.id) != Guid.Empty)
                    {
                        // JvID links the two entries below. StartDate is reset to the first of the
                        // chosen month for the delete and for both entries' date and reference.
                        Guid JvID = Guid.NewGuid();
                        StartDate = new DateTime(Year, Month, 1);
                        // Earlier TDS entries for this employee and month start are removed ahead
                        // of the new pair in the queue.
                        lstSetData.Add(new SetDataInfo(DatabaseType.App, FCADBQueries.LANRERIASetQuerySubType.DeleteTDSInPayEmployeeTDSProcess,
                          new QueryParamML(ParamTypeML.UniqueID, ObjDetail.EmpInfo.ID),
                          new QueryParamML(ParamTypeML.Date, StartDate)));

                        // The TDS ledger is resolved per employee from that employee's branch and
                        // the request division, while objSalGl stays the same for every employee.
                        LANRERIALedger objTdsGl = FWPayrollFunction.GetPayrollPostingGL(dr, LANRERIAPayExtraComponent.PayTDS, LANRERIAConvert.ToGuid(ObjDetail.EmpInfo.Branch.id), LANRERIAConvert.ToGuid(dr.division_id), Guid.Empty, 0, out Error);

                        #region Salary TDS Payble
                        #region Step 1
                        // First entry: the salary ledger and sub-ledger take the main ledger slots
                        // and Deduct goes into the AmountFund2 slot. The TDS ledger, the
                        // employee's branch and the division take the later ledger slots, and
                        // DefTDSSection192BSalary is the section. The reference text is the
                        // two-digit month, a slash and the year, so month 4 gives "04/" followed
                        // by the year.
                        lstSetData.Add(new SetDataInfo(DatabaseType.App, FCADBQueries.LANRERIASetQuerySubType.SaveEtTDSInfo,
                        new QueryParamML(ParamTypeML.UniqueID, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.UniqueID, JvID),
                        new QueryParamML(ParamTypeML.UniqueID, null),
                        new QueryParamML(ParamTypeML.String, StartDate.Month.ToString("D2") + "/" + StartDate.Year),
                        new QueryParamML(ParamTypeML.Date, StartDate.Date),
                        new QueryParamML(ParamTypeML.Integer, LANRERIAMenuMaster.PayrollTDSProcess.GetHashCode()),
                        new QueryParamML(ParamTypeML.UniqueID, objSalGl.Ledger.id),
                        new QueryParamML(ParamTypeML.UniqueID, objSalGl.Party_SubLedger.id),
                        new QueryParamML(ParamTypeML.UniqueID, null),
                        new QueryParamML(ParamTypeML.UniqueID, null),
                        new QueryParamML(ParamTypeML.UniqueID, ObjDetail.EmpInfo.ID),
                        new QueryParamML(ParamTypeML.UniqueID, LANRERIAGuidConstants.DefTDSSection192BSalary),
                        new QueryParamML(ParamTypeML.Number, 0), //Discount
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund1
                        new QueryParamML(ParamTypeML.Number, ObjDetail.Deduct), // AmountFund2
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund3
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund4
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund5
                        new QueryParamML(ParamTypeML.Number, 0), // AmountDimension1
                        new QueryParamML(ParamTypeML.Number, 0), // AmountDimension2
                        new QueryParamML(ParamTypeML.Number, 0), // SurchargeAmount
                        new QueryParamML(ParamTypeML.UniqueID, objTdsGl.Ledger.id),
                        new QueryParamML(ParamTypeML.UniqueID, objTdsGl.Party_SubLedger.id),
                        new QueryParamML(ParamTypeML.UniqueID, LANRERIAConvert.ToGuid(ObjDetail.EmpInfo.Branch.id)),
                        new QueryParamML(ParamTypeML.UniqueID, dr.division_id),
                        new QueryParamML(ParamTypeML.Number, 0), // Discount2
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund1_2
                        new QueryParamML(ParamTypeML.UniqueID, null), // Dimension1_2
                        new QueryParamML(ParamTypeML.UniqueID, null), // Dimension2_2
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund2_2
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund3_2
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund4_2
                        new QueryParamML(ParamTypeML.UniqueID, null), // Employee_2
                        new QueryParamML(ParamTypeML.UniqueID, null), // Ledger/Sub-Ledger
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund5_2
                        new QueryParamML(ParamTypeML.Number, 0), // Amount Applied
                        new QueryParamML(ParamTypeML.Number, 0), // Amount Fund1 Applied
                        new QueryParamML(ParamTypeML.UniqueID, null), // Dimension1_2
                        new QueryParamML(ParamTypeML.UniqueID, null), // Dimension2_2
                        new QueryParamML(ParamTypeML.Number, 0), // Amount Fund 2 Applied
                        new QueryParamML(ParamTypeML.Number, 0), // PFRate
                        new QueryParamML(ParamTypeML.Number, 0), // PFAmount
                        new QueryParamML(ParamTypeML.UniqueID, null), // CDGLID
                        new QueryParamML(ParamTypeML.UniqueID, null), // CDSLID
                        new QueryParamML(ParamTypeML.Number, 0), // CDAmount
                        new QueryParamML(ParamTypeML.UniqueID, null), // CurFluctGLID
                        new QueryParamML(ParamTypeML.UniqueID, null), // CurFluctSLID
                        new QueryParamML(ParamTypeML.Number, 0) // CurFluctAmount
                        ));
                        #endregion
                        #region Step 2
                        // Second entry, mirroring the first: the TDS ledger, branch and division
                        // take the main ledger slots with Deduct in the Discount slot, and the
                        // salary ledger and sub-ledger take the later slots. The same JvID,
                        // reference and date as the first entry tie the pair together.
                        lstSetData.Add(new SetDataInfo(DatabaseType.App, FCADBQueries.LANRERIASetQuerySubType.SaveEtTDSInfo,
                        new QueryParamML(ParamTypeML.UniqueID, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.UniqueID, JvID),
                        new QueryParamML(ParamTypeML.UniqueID, null),
                        new QueryParamML(ParamTypeML.String, StartDate.Month.ToString("D2") + "/" + StartDate.Year),
                        new QueryParamML(ParamTypeML.Date, StartDate.Date),
                        new QueryParamML(ParamTypeML.Integer, LANRERIAMenuMaster.PayrollTDSProcess.GetHashCode()),
                        new QueryParamML(ParamTypeML.UniqueID, objTdsGl.Ledger.id),
                        new QueryParamML(ParamTypeML.UniqueID, objTdsGl.Party_SubLedger.id),
                        new QueryParamML(ParamTypeML.UniqueID, LANRERIAConvert.ToGuid(ObjDetail.EmpInfo.Branch.id)),
                        new QueryParamML(ParamTypeML.UniqueID, dr.division_id),
                        new QueryParamML(ParamTypeML.UniqueID, ObjDetail.EmpInfo.ID),
                        new QueryParamML(ParamTypeML.UniqueID, LANRERIAGuidConstants.DefTDSSection192BSalary),
                        new QueryParamML(ParamTypeML.Number, ObjDetail.Deduct), //Discount
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund1
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund2
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund3
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund4
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund5
                        new QueryParamML(ParamTypeML.Number, 0), // AmountDimension1
                        new QueryParamML(ParamTypeML.Number, 0), // AmountDimension2
                        new QueryParamML(ParamTypeML.Number, 0), // SurchargeAmount
                        new QueryParamML(ParamTypeML.UniqueID, objSalGl.Ledger.id),
                        new QueryParamML(ParamTypeML.UniqueID, objSalGl.Party_SubLedger.id),
                        new QueryParamML(ParamTypeML.UniqueID, null),
                        new QueryParamML(ParamTypeML.UniqueID, null),
                        new QueryParamML(ParamTypeML.Number, 0), // Discount2
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund1_2
                        new QueryParamML(ParamTypeML.UniqueID, null), // Dimension1_2
                        new QueryParamML(ParamTypeML.UniqueID, null), // Dimension2_2
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund2_2
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund3_2
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund4_2
                        new QueryParamML(ParamTypeML.UniqueID, null), // Employee_2
                        new QueryParamML(ParamTypeML.UniqueID, null), // Dimension2_2
                        new QueryParamML(ParamTypeML.Number, 0), // AmountFund5_2
                        new QueryParamML(ParamTypeML.Number, 0), // Amount Applied
                        new QueryParamML(ParamTypeML.Number, 0), // Amount Fund1 Applied
                        new QueryParamML(ParamTypeML.UniqueID, null), // Dimension1_2
                        new QueryParamML(ParamTypeML.UniqueID, null), // Dimension2_2
                        new QueryParamML(ParamTypeML.Number, 0), // Amount Fund 2 Applied
                        new QueryParamML(ParamTypeML.Number, 0), // PFRate
                        new QueryParamML(ParamTypeML.Number, 0), // PFAmount
                        new QueryParamML(ParamTypeML.UniqueID, null), // CDGLID
                        new QueryParamML(ParamTypeML.UniqueID, null), // CDSLID
                        new QueryParamML(ParamTypeML.Number, 0), // CDAmount
                        new QueryParamML(ParamTypeML.UniqueID, null), // CurFluctGLID
                        new QueryParamML(ParamTypeML.UniqueID, null), // CurFluctSLID
                        new QueryParamML(ParamTypeML.Number, 0) // CurFluctAmount
                        ));
                        #endregion
                        #endregion
                    }
                }

                // All monthly deletes and inserts and any entry pairs are submitted together in
                // one SetData call.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(dr, lstSetData));
            }
            catch (Exception ex)
            {
                // A null companyInfo or AccountingPeriod, a null ledger object, or an invalid
                // Month or Year ends here as DataBaseProcessError with the exception text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAServiceError.DataBaseProcessError, ex.Message));
            }
        }
        #endregion
    }
}
