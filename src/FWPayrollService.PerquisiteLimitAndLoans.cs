/*
 * Saves and lists payroll records of four kinds: perquisite amounts per employee in twenty
 * numbered slots, resume dates for employees back from leave, loan disbursement approvals with
 * their instalment schedules, and approval decisions on trouble-shooting entries. Each save method
 * gets the request context from GetExtendedData, turns every input detail into one or more
 * parameterized SetDataInfo statements in a single list, and hands that list to SetData in one
 * call. Each display method builds a SQL text from the employee filter, runs it through
 * GetMiscData, maps each row into a detail object and returns the list as JSON in
 * sr.JsonDataTable. The IDs that the display methods return, such as LeaveApplicationID and the
 * loan ID, are the keys that the matching save methods write back under. Each call builds its own
 * result object and shares no state with the other methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWPayrollService : IFWPayrollInterface
    {
        /// <summary>
        /// Stores twenty amounts for each employee in lstDetail, all effective from Date.
        /// Display_EmployeePerquisiteLimitMaster reads them back by picking, for each slot, the
        /// latest EffectiveFrom on or before its own Date.
        /// </summary>
        public LANRERIAServiceRetObject Save_PerquisiteLimitMaster(string Date, List<LANRERIAPerquisiteDetail> lstDetail)
        {
            // A null list is rejected before the context lookup, but an empty list passes and
            // reaches SetData with no statements.
            if (lstDetail == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstDetail"));
            }

            // sr starts as OK; GetExtendedData is handed sr, and when it returns null, sr is
            // returned as it then stands.
            LANRERIAServiceRetObject sr = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            // The context lookup, the building of rows and SetData all sit inside this try, so any
            // exception among them ends in the catch below.
            try
            {
                APIExtendedData ad = APIExtendedData.GetExtendedData(sr);
                if (ad == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(sr);
                }

                // Holds one entry per employee per slot, so n employees give 20 × n entries; three
                // employees give 60.
                List<SetDataInfo> lstSQLInfo = new List<SetDataInfo>();

                foreach (LANRERIAPerquisiteDetail objetempState in lstDetail)
                {
                    // Every employee gets exactly 20 rows, one per perquisite slot, read from
                    // lstPerquisite[0..19]; a detail whose lstPerquisite holds fewer than 20
                    // entries throws inside the loop, which lands in the catch and nothing is
                    // saved for any employee.
                    for (int i = 1; i <= 20; i++)
                    {
                        // The parameters are the employee ID, the 1-based slot number i, the
                        // amount and the Date string as given. Slot i = 1 reads lstPerquisite[0],
                        // and slot 20 reads lstPerquisite[19].
                        lstSQLInfo.Add(new SetDataInfo(DatabaseType.MasterCloud, FCADBQueries.LANRERIASetQuerySubType.SaveEmployeePerquisite, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.OBJECTID, objetempState.EmpInfo.ID),
                            new QueryParamML(ParamTypeML.INT32, i),
                            new QueryParamML(ParamTypeML.DOUBLE, objetempState.lstPerquisite[i - 1].Amount),
                            new QueryParamML(ParamTypeML.DATE, Date)
                        }));
                    }
                }

                // All rows built above are sent in a single SetData call, so nothing is written
                // when any earlier row throws.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(ad, lstSQLInfo));
            }
            catch (Exception cdn)
            {
                // Exceptions come back with status OK and the exception message as text, so
                // callers must read the message to tell a failure from success.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, cdn.Message));
            }
        }

        /// <summary>
        /// Lists the active employees flagged for perquisites, with the amount in force on Date for
        /// each of the twenty slots. Month and Year only set the posting, joining and leaving
        /// cut-offs, while Date alone chooses the amounts. Each row maps to the same
        /// LANRERIAPerquisiteDetail shape that Save_PerquisiteLimitMaster takes.
        /// </summary>
        public LANRERIAServiceRetObject Display_EmployeePerquisiteLimitMaster(int Month, int Year, string Date, LANRERIAEmployeeFilter Filter)
        {
            if (Filter == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Filter"));
            }

            // GetMiscData fills this through its out parameter, and the text is checked before the
            // result set is used.
            string strError = string.Empty;
            LANRERIAServiceRetObject sr = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            try
            {
                APIExtendedData ad = APIExtendedData.GetExtendedData(sr);
                if (ad == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(sr);
                }

                // Both pieces are spliced into the Where clause after its fixed conditions, so
                // each must be empty or begin with its own And for the query to stay valid.
                string strFilter = "";
                strFilter += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                strFilter += FWPayrollFunction.GetEmployeeFilter(Filter);

                // Two periods are fetched for the same month: without attendance for the posting
                // and joining cut-off, with attendance for the leaving cut-off.
                LANRERIAPeriod objPFMonthPeriod = FWPayrollFunction.GetPayrollMonthPeriod(ad, Month, Year, false);
                LANRERIAPeriod objPeriodWithAttendance = FWPayrollFunction.GetPayrollMonthPeriod(ad, Month, Year, true);

                // Employee columns from strEmpColumn come first so that DisplayForEmployeeColumn
                // can read them from each row; ID, posting and shift columns follow.
                string strQuery = " Select " + LANRERIAGuidConstants.strEmpColumn + @" Emp.ID as ID, Posting.WeeklyOff, Posting.SweeklyOff, PayMstShift.SworkTime as ShiftInTime, PayMstShift.EWorkTime as ShiftOutTime, Posting.OffCompensate, Posting.LateInID, Posting.EarlyOutID ";
                // The same i goes into the PerqIndex condition and the column alias, so PerqIndex
                // 1 comes back as Amount1. This matches the slot number Save_PerquisiteLimitMaster
                // writes for lstPerquisite[0].
                for (int i = 1; i <= 20; i++)
                {
                    // Each of the 20 subqueries picks the latest amount whose EffectiveFrom is on
                    // or before Date, so an older entry stays visible until a newer one takes
                    // effect; a slot with no row at all comes back as NULL.
                    strQuery += ", (Select Top 1 Amount From PayMstEmployeePerquisite Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + LANRERIAConvert.ToDateTimeFromString(Date) + ") And PerqIndex = " + i + " Order By EffectiveFrom Desc) as Amount" + (i);
                }

                // The posting joined is the latest one effective by the payroll month's ToDate.
                // ISNULL counts a missing Inactive as active and a missing Perquisite flag as not
                // flagged. For example, an employee who joined after the month's ToDate is left
                // out. One whose LeaveDate is on or before the attendance period's FromDate is
                // also dropped.
                strQuery += @" From PayMstEmployee Emp 
                                    LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + objPFMonthPeriod.ToDate + @") Order By EffectiveFrom Desc) 
                                    " + LANRERIAGuidConstants.strEmpJoining + @"
                                    LEFT OUTER JOIN PayMstShift ON PayMstShift.ID = Posting.ShiftID 
                                    Where ISNULL(Emp.Inactive, 0) = 0 And ISNULL(Emp.PayMode, 0) <> " + (int)LANRERIAEmployeePaymentMode.NonKIT + @" And ISNULL(Emp.Perquisite, 0) = 1 
                                    And (Emp.LeaveDate IS NULL OR Emp.LeaveDate > LANRERIA_QUERY_FORMATDATE(" + objPeriodWithAttendance.FromDate + @")) 
                                    And Emp.JoiningDate IS NOT NULL And Emp.JoiningDate <= LANRERIA_QUERY_FORMATDATE(" + objPFMonthPeriod.ToDate + @") 
                                    " + strFilter + @"
                                    Order By Emp.Name, Emp.ID ";

                // The query runs against the database named in ad.db_name, and failure is reported
                // through strError instead of the return value.
                DataSet dsOutput = FWDataFunctions.GetMiscData(strQuery, ad.db_name, out strError, true);
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    // A query error also comes back with status OK and carries the error text as
                    // its message.
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, strError));
                }
                else if (LANRERIAValidateData.IsNotValidDataSet(dsOutput))
                {
                    // An empty result is returned as NoDataFound instead of an empty JSON list.
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoDataFound, CommonKeyword.NoDataFound));
                }

                List<LANRERIAPerquisiteDetail> lstperquisiteemployee = new List<LANRERIAPerquisiteDetail>();
                // The query orders rows by name and then ID, so the JSON list comes out in that
                // order, one entry per employee.
                foreach (DataRow drowPayment in dsOutput.Tables[0].Rows)
                {
                    LANRERIAPerquisiteDetail LANRERIAPerquisite = new LANRERIAPerquisiteDetail();
                    LANRERIAPerquisite.ID = LANRERIAConvert.ToString(drowPayment["ID"]);
                    // DisplayForEmployeeColumn reads the strEmpColumn columns that the query puts
                    // at the front of every row.
                    LANRERIAPerquisite.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(drowPayment);
                    for (int i = 1; i <= 20; i++)
                    {
                        // Each returned row carries Amount1..Amount20, filled by the query loop
                        // above; slot i of lstPerquisite is read from column "Amount" + i, so the
                        // list on the detail object must already hold 20 entries when it is
                        // constructed.
                        LANRERIAPerquisite.lstPerquisite[i - 1].Amount = LANRERIAConvert.ToDouble(drowPayment["Amount" + (i)]);
                    }
                    lstperquisiteemployee.Add(LANRERIAPerquisite);

                }
                // Only this success path fills JsonDataTable and returns through ReturnOK, while
                // the early exits return new result objects through ReturnWithQuery.
                sr.JsonDataTable = LANRERIAConvert.ClassToJson(lstperquisiteemployee);
                return LANRERIAWebGenericFunction.ReturnOK(sr);
            }
            catch (Exception EmployeePerquisite)
            {
                // A failure here replaces sr entirely, so no partly built JSON is returned.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, EmployeePerquisite.Message));
            }
        }

        #region ReportAfterLeave

        /// <summary>
        /// Records the resume date of each leave application and adds, for each one, the follow-on
        /// statements that SaveResumeDateEffect builds from the employee, their state, the resume
        /// date and the sanctioned end date.
        /// </summary>
        public LANRERIAServiceRetObject Save_ReportAfterLeave(List<LANRERIAReportAfterLeaveDetail> lstDetail)
        {
            // As with the perquisite save, only a null list is rejected here, and an empty one
            // reaches SetData with nothing to write.
            if (lstDetail == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstDetail"));
            }

            LANRERIAServiceRetObject sr = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            try
            {
                APIExtendedData ad = APIExtendedData.GetExtendedData(sr);
                if (ad == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(sr);
                }

                List<SetDataInfo> lstSQLInfo = new List<SetDataInfo>();
                // For each detail, the resume date update is added first and its effect statements
                // after it. The order in lstSQLInfo therefore follows the input list, with each
                // update ahead of its own effects. ResumeDate and SancTo arrive as strings, with
                // SancTo being the value Display_ReportAfterLeave fills from the latest detail
                // ToDate.
                foreach (LANRERIAReportAfterLeaveDetail objetempState in lstDetail)
                {
                    // LeaveApplicationID is the leave's own ID as returned by
                    // Display_ReportAfterLeave, and ResumeDate is passed as the raw string, typed
                    // as DATETIME.
                    lstSQLInfo.Add(new SetDataInfo(DatabaseType.MasterCloud, FCADBQueries.LANRERIASetQuerySubType.UpdateResumeDate, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.OBJECTID, objetempState.LeaveApplicationID),
                            new QueryParamML(ParamTypeML.DATETIME, objetempState.ResumeDate)
                        }));

                    // The resume-date effect appends its statements to the same lstSQLInfo, so the
                    // resume date update and its effects are all handed to SetData together at the
                    // end.
                    FWPayrollFunction.SaveResumeDateEffect(ad, objetempState.LeaveApplicationID, LANRERIAConvert.ToGuid(objetempState.EmpInfo.ID), LANRERIAConvert.ToGuid(objetempState.EmpInfo.State.id), LANRERIAConvert.ToDateTimeFromString(objetempState.ResumeDate), LANRERIAConvert.ToDateTimeFromString(objetempState.SancTo), lstSQLInfo);
                }

                // Every resume date update and its effects for the whole list go to SetData in
                // this one call.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(ad, lstSQLInfo));
            }
            catch (Exception cdn)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, cdn.Message));
            }
        }

        /// <summary>
        /// Lists payroll leave requests in the caller's division that are pending or approved, one
        /// row per leave. Each row carries a sanctioned span taken from that leave's detail rows.
        /// PendingClearAll picks between leaves awaiting a resume date and those already resumed.
        /// </summary>
        public LANRERIAServiceRetObject Display_ReportAfterLeave(int PendingClearAll, int Month, int Year, LANRERIAEmployeeFilter Filter)
        {
            if (Filter == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Filter"));
            }

            string strError = string.Empty;
            LANRERIAServiceRetObject sr = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            try
            {
                // Besides the database name, the context supplies division_id, which limits the
                // list to leaves of the current division.
                APIExtendedData ad = APIExtendedData.GetExtendedData(sr);
                if (ad == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(sr);
                }

                // This filter is inserted after the leave type and approval conditions and before
                // the division condition. So, like the division condition, it must begin with And
                // or be empty.
                string strFilter = "";
                strFilter += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                strFilter += FWPayrollFunction.GetEmployeeFilter(Filter);

                // The posting joined is the latest one effective as of now, not as of the month
                // asked for, so the employee columns show current posting details.
                string strQuery = " Select " + LANRERIAGuidConstants.strEmpColumn + @" L.ID, L.ResumeDate, L.Remark as Reason, L.ApprovalStatus, 
                                    (Select Min(FromDate) From PayEtLeaveDetail Where VID = L.ID) as FromDate, (Select Max(ToDate) From PayEtLeaveDetail Where VID = L.ID) as ToDate 
                                    From PayEtLeave L 
                                    LEFT OUTER JOIN PayMstEmployee Emp ON Emp.ID = L.EmpID 
                                    LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + DateTime.Now + @") 
                                    Order By EffectiveFrom Desc Limit 1) " + LANRERIAGuidConstants.strEmpJoining + @"
                                    Where L.VType = " + (int)LANRERIAMenuMaster.PayrollLeaveRequest + @" And ISNULL(L.ApprovalStatus, 0) IN (" + (int)LANRERIAApprovalStatus.Pending + ", " + (int)LANRERIAApprovalStatus.Approved + @") 
                                    " + strFilter + @" And L.DivisionID = '" + ad.division_id + @"'";
                // PendingClearAll 0 lists leaves with no resume date yet; 1 lists those already
                // resumed within the given Month and Year; any other value adds no resume filter,
                // so both kinds are listed and Month and Year are ignored.
                if (PendingClearAll == 0)
                {
                    strQuery += " And L.ResumeDate IS NULL ";
                }
                else if (PendingClearAll == 1)
                {
                    strQuery += " And L.ResumeDate IS NOT NULL ";
                    strQuery += " And Month(L.ResumeDate) = " + Month + " And Year(L.ResumeDate) = " + Year;
                }
                // Sorting by employee name, then employee ID, then leave ID keeps each employee's
                // leaves together in a fixed order.
                strQuery += " Order By Emp.Name, Emp.ID, L.ID ";

                // Errors and empty results are handled the same way as in the perquisite display.
                DataSet dsOutput = FWDataFunctions.GetMiscData(strQuery, ad.db_name, out strError, true);
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, strError));
                }
                else if (LANRERIAValidateData.IsNotValidDataSet(dsOutput))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoDataFound, CommonKeyword.NoDataFound));
                }

                List<LANRERIAReportAfterLeaveDetail> lstReportAfterdetails = new List<LANRERIAReportAfterLeaveDetail>();
                foreach (DataRow drowPayment in dsOutput.Tables[0].Rows)
                {
                    LANRERIAReportAfterLeaveDetail objLANRERIAReportAfter = new LANRERIAReportAfterLeaveDetail();
                    // Because the employee is joined with LEFT OUTER JOIN, a leave without a
                    // matching employee still gives a row, with its employee columns null.
                    objLANRERIAReportAfter.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(drowPayment);
                    // This ID is the key that Save_ReportAfterLeave passes to UpdateResumeDate.
                    objLANRERIAReportAfter.LeaveApplicationID = LANRERIAConvert.ToString(drowPayment["ID"]);
                    objLANRERIAReportAfter.Reason = LANRERIAConvert.ToString(drowPayment["Reason"]);
                    // SancFrom is the earliest FromDate and SancTo the latest ToDate among the
                    // leave's detail rows. A leave stored as several detail rows is therefore
                    // shown as one span covering all of them.
                    objLANRERIAReportAfter.SancFrom = LANRERIAConvert.ToDateTimeString(drowPayment["FromDate"]);
                    objLANRERIAReportAfter.SancTo = LANRERIAConvert.ToDateTimeString(drowPayment["ToDate"]);
                    // Sanctioned days count both ends of the leave: FromDate 1st and ToDate 3rd
                    // give 2 days of difference plus 1, so 3.
                    objLANRERIAReportAfter.SancDays = LANRERIAConvert.ToDateTime(drowPayment["ToDate"]).Subtract(LANRERIAConvert.ToDateTime(drowPayment["FromDate"])).Days + 1;
                    objLANRERIAReportAfter.ResumeDate = LANRERIAConvert.ToDateTimeString(drowPayment["ResumeDate"]);

                    lstReportAfterdetails.Add(objLANRERIAReportAfter);
                }
                // The list is serialized only after every row maps without throwing; any error in
                // the loop ends in the catch.
                sr.JsonDataTable = LANRERIAConvert.ClassToJson(lstReportAfterdetails);
                return LANRERIAWebGenericFunction.ReturnOK(sr);
            }
            catch (Exception ReportAfterLeave)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ReportAfterLeave.Message));
            }
        }

        #endregion

        #region LoanDisburseMent
        /// <summary>
        /// For each loan being approved, computes interest, principal, instalment count and
        /// instalment amount, then writes them with the payment details and status onto the loan.
        /// When the approved amount differs from the amount asked for, the method also replaces the
        /// loan's instalment schedule.
        /// </summary>
        public LANRERIAServiceRetObject Save_LoanDisbursement(List<LANRERIALoanDisbursementDetail> lstDetail)
        {
            // An empty list is rejected here as invalid input, while the other save methods accept
            // an empty list and pass an empty batch to SetData.
            if (lstDetail == null || lstDetail.Count <= 0)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstDetail"));
            }

            LANRERIAServiceRetObject sr = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            try
            {
                APIExtendedData ad = APIExtendedData.GetExtendedData(sr);
                if (ad == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(sr);
                }

                List<SetDataInfo> lstSQLInfo = new List<SetDataInfo>();
                // Rows of different loans are added in input order, and each loan's update comes
                // before its schedule rows.
                foreach (LANRERIALoanDisbursementDetail objetempState in lstDetail)
                {
                    // A zero approved amount or a rejected or cancelled status skips the row
                    // entirely, so neither the loan nor its instalment schedule is changed for it.
                    if (objetempState.ApprovalAmount == 0 || objetempState.LoanStatus == LANRERIARequitionStatus.RejectedOrCancelled)
                    { 
                        //Do not process further since nothing to update...
                        continue; 
                    }

                    // interestAmount, principleAmount and noOfInstallment are out parameters of
                    // CalculateLoanAmounts, so only installmentAmount needs a starting value here.
                    double interestAmount, principleAmount, installmentAmount = 0;
                    int noOfInstallment;
                    // installmentAmount feeds both the loan update and the new schedule, while
                    // noOfInstallment is used only for the schedule.
                    FWPayrollFunction.CalculateLoanAmounts(objetempState.LoanAmount, objetempState.ApprovalAmount, objetempState.InterestRate, objetempState.ForPeriod, objetempState.InterestType, objetempState.Payable, out interestAmount, out principleAmount, out noOfInstallment, out installmentAmount);

                    // The enum values are passed through GetHashCode, which for an int-backed enum
                    // gives its numeric value. Bank is read directly for its id, so a detail
                    // without a Bank object throws and ends in the catch.
                    lstSQLInfo.Add(new SetDataInfo(DatabaseType.MasterCloud, FCADBQueries.LANRERIASetQuerySubType.UpdateLoanDisbursement, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.OBJECTID, objetempState.ID),
                            new QueryParamML(ParamTypeML.INT32, objetempState.PaidBy.GetHashCode()),
                            new QueryParamML(ParamTypeML.STRING, objetempState.ChequeNo),
                            new QueryParamML(ParamTypeML.DATETIME, objetempState.ChequeDate),
                            new QueryParamML(ParamTypeML.OBJECTID, objetempState.Bank.id),
                            new QueryParamML(ParamTypeML.DOUBLE, objetempState.ApprovalAmount),
                            new QueryParamML(ParamTypeML.STRING, objetempState.ApprovalRemark),
                            new QueryParamML(ParamTypeML.DOUBLE, interestAmount),
                            new QueryParamML(ParamTypeML.DOUBLE, principleAmount),
                            new QueryParamML(ParamTypeML.DOUBLE, installmentAmount),
                            new QueryParamML(ParamTypeML.INT32, objetempState.LoanStatus.GetHashCode())
                        }));

                    // The schedule is rebuilt only when the approved amount differs from the
                    // amount asked for; when they match, the instalment rows already stored for
                    // the loan are left in place.
                    if (objetempState.ApprovalAmount != objetempState.LoanAmount)
                    {
                        // The schedule is built from the instalment amount and count computed
                        // above, starting at FirstInstallmentDate. That date arrives as the string
                        // Display_LoanDisbursement produced and is parsed back here.
                        List<PayRollLoanInstallment> lstInstallment = FWPayrollFunction.GetLoanInstallmentDetail(installmentAmount, noOfInstallment, LANRERIAConvert.ToDateTimeFromString(objetempState.FirstInstallmentDate), objetempState.Payable);
                        // Existing instalment rows are deleted before the new ones are added, and
                        // this order is kept in lstSQLInfo, so the saved schedule never mixes old
                        // and new rows.
                        lstSQLInfo.Add(new SetDataInfo(DatabaseType.MasterCloud, FCADBQueries.LANRERIASetQuerySubType.DeletePayEtLoanDetail, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.OBJECTID, objetempState.ID)
                        }));
                        // If no instalments come back, the delete above still runs, so the loan is
                        // left with no instalment rows at all.
                        if (lstInstallment != null && lstInstallment.Count > 0)
                        {
                            // drcrmode numbers the instalments 0, 1, 2 in the order returned by
                            // GetLoanInstallmentDetail, giving each new row its position in the
                            // schedule.
                            int drcrmode = 0;
                            // Every new row gets a fresh Guid and is tied to the loan ID and the
                            // employee. It carries the loan's current status and pay option, with
                            // the mode set to Auto.
                            foreach (PayRollLoanInstallment nstlRow in lstInstallment)
                            {
                                lstSQLInfo.Add(new SetDataInfo(DatabaseType.MasterCloud, FCADBQueries.LANRERIASetQuerySubType.SavePayEtLoanDetail, new QueryParamML[]
                                {
                                    new QueryParamML(ParamTypeML.OBJECTID, Guid.NewGuid()),
                                    new QueryParamML(ParamTypeML.OBJECTID, objetempState.ID),
                                    new QueryParamML(ParamTypeML.DATETIME, nstlRow.InstallmentDate),
                                    new QueryParamML(ParamTypeML.DOUBLE, nstlRow.InstallmentAmount),
                                    new QueryParamML(ParamTypeML.INT32, drcrmode),
                                    new QueryParamML(ParamTypeML.INT32, objetempState.LoanStatus.GetHashCode()),
                                    new QueryParamML(ParamTypeML.OBJECTID, objetempState.EmpInfo.ID),
                                    new QueryParamML(ParamTypeML.INT32, LANRERIADebitCreditMode.Auto.GetHashCode()),
                                    new QueryParamML(ParamTypeML.INT32, objetempState.Payoption.GetHashCode()),
                                }));
                                // After three instalments the counter holds 3, so the next row, if
                                // any, would be numbered 3.
                                drcrmode = drcrmode + 1;
                            }
                        }
                    }
                }

                // The loan updates, deletions and new instalment rows for all details are handed
                // to SetData together.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(ad, lstSQLInfo));
            }
            catch (Exception cdn)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, cdn.Message));
            }
        }

        /// <summary>
        /// Lists loans still pending approval whose status equals Status and whose first instalment
        /// is on or after EffectiveFrom. Status is written as a single number inside the IN list,
        /// so each call matches one status. The fields read here are the ones Save_LoanDisbursement
        /// expects back.
        /// </summary>
        public LANRERIAServiceRetObject Display_LoanDisbursement(string EffectiveFrom, int Status, LANRERIAEmployeeFilter Filter)
        {
            if (Filter == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Filter"));
            }

            string strError = string.Empty;
            LANRERIAServiceRetObject sr = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            try
            {
                APIExtendedData ad = APIExtendedData.GetExtendedData(sr);
                if (ad == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(sr);
                }

                string strFilter = "";
                strFilter += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                // The filter follows the first-instalment condition in the Where clause, so it
                // must be empty or begin with And.
                strFilter += FWPayrollFunction.GetEmployeeFilter(Filter);

                // Only loans still pending approval are listed, restricted to the given statuses
                // and to those whose first instalment falls on or after EffectiveFrom.
                string strQuery = " Select " + LANRERIAGuidConstants.strEmpColumn + @" Loan.ID, Loan.LoanID, PayMstLoanScheme.Name as LoanName, Loan.Amount, Loan.Period, Loan.InterestType, Loan.InterestRate, Loan.TotalAmount, 
                                    Loan.Purpose, Loan.NoofInst,  Loan.Payable, Loan.FirstInstallment, Loan.InstAmount, Loan.PayOption, Loan.ApprovedAmount, Loan.ApprovalRemark, 
                                    Loan.PaidBy, Loan.ChequeNo, Loan.ChequeDate, Loan.BankID, MstReferenceBank.Name as BankName, Loan.LoanStatus  
                                    From PayEtLoan Loan
                                    LEFT OUTER JOIN PayMstLoanScheme ON PayMstLoanScheme.ID = Loan.LoanID
                                    LEFT OUTER JOIN MstReferenceBank ON MstReferenceBank.ID = Loan.BankID
                                    LEFT OUTER JOIN PayMstEmployee Emp ON Emp.ID = Loan.EmpID
                                    LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc Limit 1) " + LANRERIAGuidConstants.strEmpJoining + @"
                                    Where Loan.ApprovalStatus = " + (int)LANRERIAApprovalStatus.Pending + @"
                                    And ISNULL(Loan.LoanStatus, 0) In (" + Status + @") 
                                    And Loan.FirstInstallment >= LANRERIA_QUERY_FORMATDATE(" + LANRERIAConvert.ToDateTimeFromString(EffectiveFrom) + @")
                                    " + strFilter + @"
                                    Order By Emp.Name, Emp.ID ";
                // The posting joined for the employee columns is the latest posting on record,
                // with no date limit.
                DataSet dsOutput = FWDataFunctions.GetMiscData(strQuery, ad.db_name, out strError, true);
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, strError));
                }
                else if (LANRERIAValidateData.IsNotValidDataSet(dsOutput))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoDataFound, CommonKeyword.NoDataFound));
                }

                List<LANRERIALoanDisbursementDetail> lst = new List<LANRERIALoanDisbursementDetail>();
                foreach (DataRow dr in dsOutput.Tables[0].Rows)
                {
                    LANRERIALoanDisbursementDetail obj = new LANRERIALoanDisbursementDetail();
                    // This loan ID is the key that Save_LoanDisbursement uses both for the update
                    // and for deleting and re-adding instalment rows.
                    obj.ID = LANRERIAConvert.ToString(dr["ID"]);
                    obj.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(dr);
                    // SetValue is called directly on LoanType and on Bank further down, so a new
                    // detail must already hold both objects.
                    obj.LoanType.SetValue(new IDName(LANRERIAConvert.ToString(dr["LoanID"]), LANRERIAConvert.ToString(dr["LoanName"])));
                    obj.LoanAmount = LANRERIAConvert.ToDouble(dr["Amount"]);
                    obj.ForPeriod = LANRERIAConvert.ToInt32(dr["Period"]);
                    // Integer columns are cast straight to their enum types, so any stored number
                    // becomes an enum value even if no named member matches it.
                    obj.InterestType = (LANRERIALoanInterestType)LANRERIAConvert.ToInt32(dr["InterestType"]);
                    obj.InterestRate = LANRERIAConvert.ToDouble(dr["InterestRate"]);
                    obj.TotalAmount = LANRERIAConvert.ToDouble(dr["TotalAmount"]);
                    obj.Purpose = LANRERIAConvert.ToString(dr["Purpose"]);
                    obj.NoOfInstallment = LANRERIAConvert.ToInt32(dr["NoofInst"]);
                    obj.Payable = (LoanPayable)LANRERIAConvert.ToInt32(dr["Payable"]);
                    obj.LoanStatus = (LANRERIARequitionStatus)LANRERIAConvert.ToInt32(dr["LoanStatus"]);

                    obj.InstallmentAmount = LANRERIAConvert.ToDouble(dr["InstAmount"]);
                    obj.Payoption = (LoanPayoption)LANRERIAConvert.ToInt32(dr["PayOption"]);
                    // A loan returned with a zero approved amount and saved back unchanged is
                    // skipped by Save_LoanDisbursement.
                    obj.ApprovalAmount = LANRERIAConvert.ToDouble(dr["ApprovedAmount"]);
                    obj.ApprovalRemark = LANRERIAConvert.ToString(dr["ApprovalRemark"]);
                    obj.PaidBy = (CashCheque)LANRERIAConvert.ToInt32(dr["PaidBy"]);
                    obj.ChequeNo = LANRERIAConvert.ToString(dr["ChequeNo"]);
                    obj.ChequeDate = LANRERIAConvert.ToABDateTimeString(dr["ChequeDate"]);
                    // ChequeDate and FirstInstallmentDate come back as strings in the form
                    // ToABDateTimeString gives. Save_LoanDisbursement parses FirstInstallmentDate
                    // back when it rebuilds the schedule.
                    obj.FirstInstallmentDate = LANRERIAConvert.ToABDateTimeString(dr["FirstInstallment"]);
                    obj.Bank.SetValue(new IDName(LANRERIAConvert.ToString(dr["BankID"]), LANRERIAConvert.ToString(dr["BankName"])));

                    lst.Add(obj);
                }
                sr.JsonDataTable = LANRERIAConvert.ClassToJson(lst);
                return LANRERIAWebGenericFunction.ReturnOK(sr);
            }
            catch (Exception LoanDisbursement)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, LoanDisbursement.Message));
            }
        }
        #endregion

        #region TroubleShooting
        /// <summary>
        /// Writes an approval remark and status for each trouble-shooting entry, stamped with
        /// EffectiveFrom and the calling user's EmployeeCVID.
        /// </summary>
        public LANRERIAServiceRetObject Save_TroubleShooting(string EffectiveFrom, List<LANRERIATroubleShootingDetail> lstDetail)
        {
            if (lstDetail == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstDetail"));
            }

            LANRERIAServiceRetObject sr = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            string strError = "";
            try
            {
                // The same context is passed to GetUserMasterInfo for every entry below.
                APIExtendedData ad = APIExtendedData.GetExtendedData(sr);
                if (ad == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(sr);
                }
                List<SetDataInfo> lstSQLInfo = new List<SetDataInfo>();

                foreach (LANRERIATroubleShootingDetail objetempState in lstDetail)
                {
                    // The user lookup runs once per entry. Its result is read directly for Basic,
                    // so a null result throws and ends in the catch, and the strError it fills is
                    // not read in this method.
                    lstSQLInfo.Add(new SetDataInfo(DatabaseType.MasterCloud, FCADBQueries.LANRERIASetQuerySubType.UpdateTroubleShooting, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.OBJECTID, objetempState.ID),
                        new QueryParamML(ParamTypeML.STRING, objetempState.ApprovalRemark),
                        new QueryParamML(ParamTypeML.INT32, objetempState.ApprovalStatus.GetHashCode()),
                        new QueryParamML(ParamTypeML.DATETIME, EffectiveFrom),
                        new QueryParamML(ParamTypeML.OBJECTID, LANRERIAWebServiceStaticData.GetUserMasterInfo(ad, out strError).Basic.EmployeeCVID),

                    }));
                }

                // All entries' updates go to SetData in one call, and an empty list reaches it
                // with none.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(ad, lstSQLInfo));
            }
            catch (Exception TroubleShooting)
            {
                // As in the other methods, a thrown error returns status OK with the message as
                // its text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, TroubleShooting.Message));
            }
        }

        #endregion
    }
}
