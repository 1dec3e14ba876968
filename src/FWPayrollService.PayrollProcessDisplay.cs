/*
 * Builds the payroll grid for one month and year and returns it as JSON on the service return
 * object. When IsProcess is true, it queries every eligible employee's attendance, latest
 * effective salary structure, statutory flags, loans, deductions, arrears and LWF rates. Each row
 * then goes to FWPayrollFunction.ProcessPayRoll, which fills the detail object. When IsProcess is
 * false, it reads rows already stored in PayEtPayProcess and copies their columns onto the detail
 * objects unchanged. Both paths narrow the employee set with the same caller filter and order rows
 * by employee name, then ID.
 */
using System;
using System.Data;
using System.Collections.Generic;
using LANRERIAIntUtility;
using LANRERIAIntUserControl;
using System.Resources;
using System.Security.Cryptography;
using System.Transactions;
using DevExpress.XtraPrinting;
using System.ServiceModel;
using System.ServiceModel.Web;
using DevExpress.XtraReports.UI;

namespace SyreZa
{
    public partial class FWPayrollService : IFWPayrollInterface
    {
        /// <summary>
        /// Returns InvalidInput for a null filter, DataNotFound when the query yields no rows, and
        /// status OK with the error text as message when the query or any other step fails. On
        /// success the JSON list is attached to objReturn.
        /// </summary>
        public LANRERIAServiceRetObject Display_PayrollProcess(int Month, int Year, bool IsProcess, LANRERIAEmployeeFilter Filter)
        {
            // Checked before any database work because both query branches read Filter.EmployeeIDs
            // and the other filter criteria from it.
            if(Filter == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Filter"));

            string strError = string.Empty;

            // The same object is given to GetExtendedData and is returned as it stands when that
            // call yields null. On success it carries the JSON payload.
            LANRERIAServiceRetObject objReturn = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");

            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(objReturn);

                if(extendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(objReturn);

                // Loaded once per call and handed unchanged to every ProcessPayRoll call in the
                // loop below.
                FCANCompanyPayrollSetup objAlertPayrollSetup = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(extendedData, out strError);

                string strQuery = "";
                string strFilter = "";

                // The filter text is appended right after the last WHERE condition in both
                // queries, so each piece has to be empty or start with its own conjunction.
                strFilter += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                strFilter += FWPayrollFunction.GetEmployeeFilter(Filter);

                // objMonthPeriod's ToDate is used only as the joining-date cutoff, so employees
                // who join by the end of that period are included.
                LANRERIAPeriod objMonthPeriod = FWPayrollFunction.GetPayrollMonthPeriod(extendedData, Month, Year, false);
                // objMonthPeriodPaid drives every other date test. Its ToDate selects the latest
                // posting and salary effective on or before it, bounds the loan balance, tests the
                // salary-hold window and finds the previous month. Its FromDate excludes employees
                // whose leave date is on or before it.
                LANRERIAPeriod objMonthPeriodPaid = FWPayrollFunction.GetPayrollMonthPeriod(extendedData, Month, Year, true);

                DataSet dsProfTaxSlab = null;

                // True computes pay from source data, starting from the employee master. False
                // only re-reads saved results, starting from PayEtPayProcess, so only employees
                // already processed for the month appear.
                if(IsProcess)
                {
                    // Slabs are loaded only for processing, keyed by Year. An invalid dataset
                    // becomes null, and ProcessPayRoll receives that null instead of an empty set.
                    dsProfTaxSlab = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectProfessionalTaxSlab, extendedData.db_name, new object[] { Year }, false, out strError, true);
                    if(LANRERIAValidateData.IsNotValidDataSet(dsProfTaxSlab)) dsProfTaxSlab = null;

                    // Keeps employees who are not inactive, are not paid in cash, and are not on a
                    // salary hold covering the paid period's end. The ID subquery returns any
                    // pay-process row already saved for this month, so reprocessing reuses it, or
                    // null when none exists. LoanDeduction nets approved in-salary loan entries
                    // dated before the paid period's end: DebitCredit 0 adds and anything else
                    // subtracts. ESIDeductInPreviousMonth counts pay-process rows one month before
                    // that end date, so a period ending in month 1 of year Y checks month 12 of
                    // Y-1. Salary columns get a Cal suffix.
                    strQuery = " Select " + LANRERIAGuidConstants.strEmpColumn +

                        " (Select Top 1 ID From PayEtPayProcess Where Month = " + Month + " And Year = " + Year + " And EmpID = Emp.ID Limit 1) as ID, MonAtt.PaidDays, MonAtt.PaidFactor, MonAtt.OTHours, MonAtt.Holidays, " +

                        " Salary.Misc1 as Misc1Cal, Salary.Misc2 as Misc2Cal, Salary.Misc3 as Misc3Cal, Salary.Misc4 as Misc4Cal, Salary.Misc5 as Misc5Cal, Salary.Misc6 as Misc6Cal, Salary.Misc7 as Misc7Cal, Salary.Misc8 as Misc8Cal, Salary.Misc9 as Misc9Cal, Salary.Misc10 as Misc10Cal, " +
                        " Salary.Misc11 as Misc11Cal, Reg.ReleivingDate, Salary.Misc12 as Misc12Cal, Salary.Misc13 as Misc13Cal, Salary.Misc14 as Misc14Cal, Salary.Misc15 as Misc15Cal, Salary.Misc16 as Misc16Cal, Salary.Misc17 as Misc17Cal, Salary.Misc18 as Misc18Cal, Salary.Misc19 as Misc19Cal, Salary.Misc20 as Misc20Cal, " +
                        " Salary.ESICal, Salary.NPSCal, Salary.PFCal, Salary.OTCal, Salary.ProfTaxCal, Salary.LeaveEL, Salary.LeaveCL, Salary.LeaveSL, Salary.LeaveIndemnity, " + 

                        " Emp.Perquisite, Emp.DOB, Emp.PFonFullAmount, Emp.ESIApplicable, Emp.ESIStartDate, Emp.NPSApplicable, Emp.NPSStartDate, Emp.PFApplicable, Emp.PFStartDate, " + 
                        " Emp.ProfTaxApplicable, Emp.LWFApplicable, Emp.OTApplicable, (Select Sum(AdjustAmount) From PayEtEmpDebitDeductions Where EmpID = Emp.ID And Month = " + Month +
                        " And Year = " + Year + ") as FinDebitDeduction, " +

                        " (Select Sum(Case When DebitCredit = 0 then Amount Else -Amount End) From PayEtLoanDetail Where EmpID = Emp.ID And Date < LANRERIA_QUERY_FORMATDATE(" + objMonthPeriodPaid.ToDate + ")" +
                        " And LoanStatus = " + ((int)LANRERIAApprovalStatus.Approve).ToString() + " And PayOption = " + ((int)LoanPayoption.InSalary).ToString() + ") as LoanDeduction, " +
                        
                        " (Select Sum(NetPaid) From PayEtArrear Where EmpID = Emp.ID And PayMonth = " + Month + " And PayYear = " + Year + ") as Arrear, " +
                        
                        " (Select Count(*) From PayEtEmpResignTermination Where EmpID = Emp.ID And ISNULL(Acceptance,0) = 0 And ReleivingDate IS NOT NULL) as EOS, " +
                        
                        " Emp.PayMode, LWF.LWFEmployee as LWFAmount, LWF.LWFEmployer as LWFEmployerAmount, " +
                        
                        " (Select Count(*) From PayEtPayProcess Where EmpID = Emp.ID And Month = " + objMonthPeriodPaid.ToDate.AddMonths(-1).Month +
                        " And Year = " + objMonthPeriodPaid.ToDate.AddMonths(-1).Year + ") as ESIDeductInPreviousMonth " +
                        
                        " From PayMstEmployee Emp " +

                        " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + objMonthPeriodPaid.ToDate + ") Order By EffectiveFrom Desc Limit 1) " +

                        " LEFT OUTER JOIN PayEtEmpResignTermination Reg ON Reg.ID = (Select Top 1 ID From PayEtEmpResignTermination Where EmpID = Emp.ID Limit 1) " +

                        " " + LANRERIAGuidConstants.strEmpJoining + " LEFT OUTER JOIN PayEtAttendenceMonthly MonAtt ON MonAtt.ID = (Select Top 1 ID From PayEtAttendenceMonthly Where EmpID = Emp.ID " +
                        " And Month = " + Month + " And Year = " + Year + " Limit 1)" +

                        " LEFT OUTER JOIN PayMstEmployeeSalary Salary ON Salary.ID = (Select Top 1 ID From PayMstEmployeeSalary Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + objMonthPeriodPaid.ToDate + ") Order By EffectiveFrom Desc Limit 1)" +
                        
                        " LEFT OUTER JOIN PayMstLWF LWF ON LWF.ID = (Select Top 1 PayMstLWF.ID From PayMstLWF Where PayMstLWF.Year = " + Year + " And PayMstLWF.StateISID = MstState.ISID Limit 1)" +
                        
                        " Where ISNULL(Emp.Inactive, 0) = 0 And ISNULL(Emp.PayMode, 0) <> " + ((int)LANRERIAEmployeePaymentMode.CashPayment).ToString() +
                        " And Emp.ID Not IN (Select EmpID From PayEtEmpOnHold Where HoldFor = " + ((int)EployeeOnHoldFor.Salary).ToString() +
                        " And FromDate <= LANRERIA_QUERY_FORMATDATE(" + objMonthPeriodPaid.ToDate + ") And ToDate >= LANRERIA_QUERY_FORMATDATE(" + objMonthPeriodPaid.ToDate + ") ) " +

                        " And (Emp.LeaveDate IS NULL OR Emp.LeaveDate > LANRERIA_QUERY_FORMATDATE(" + objMonthPeriodPaid.FromDate + ")) And Emp.JoiningDate <= LANRERIA_QUERY_FORMATDATE(" + objMonthPeriod.ToDate + ") " +

                           strFilter + " Order By Emp.Name, Emp.ID ";
                }
                else
                    strQuery = " Select " + LANRERIAGuidConstants.strEmpColumn + " PP.*, Reg.ReleivingDate, MstReferenceBank.Name as BankName, (Select Count(*) From PayEtEmpResignTermination Where EmpID = Emp.ID And ISNULL(Acceptance,0) = 0 And ReleivingDate IS NOT NULL) as EOS, " +
                        " Emp.PayMode, Emp.Perquisite, " +

                        " (Select Sum(NetPaid) From PayEtArrear Where EmpID = Emp.ID And PayMonth = " + Month + " And PayYear = " + Year + ") as Arrear " +

                        " From PayEtPayProcess PP " +

                        " LEFT OUTER JOIN PayMstEmployee Emp ON Emp.ID = PP.EmpID " +

                        " LEFT OUTER JOIN PayEtEmpResignTermination Reg ON Reg.ID = (Select Top 1 ID From PayEtEmpResignTermination Where EmpID = Emp.ID Limit 1) " +

                        " LEFT OUTER JOIN MstReferenceBank ON MstReferenceBank.ID = PP.BankID " +

                        " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + objMonthPeriodPaid.ToDate + ") Order By EffectiveFrom Desc Limit 1) " +

                        " " + LANRERIAGuidConstants.strEmpJoining + " Where PP.Month = " + Month + " And PP.Year = " + Year + " " + strFilter + " Order By Emp.Name, Emp.ID ";

                // Runs whichever query the branch built against the caller's database; strError is
                // reassigned here.
                DataSet datReturn = FWDataFunctions.GetMiscData(strQuery, extendedData.db_name, out strError, true);

                // Any reported error ends the call before the row loop. The status stays OK and
                // only the message carries the error text.
                if(!string.IsNullOrWhiteSpace(strError)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, strError));
                // An invalid or empty result ends the call with DataNotFound and an empty message,
                // so no JSON is produced.
                if(LANRERIAValidateData.IsNotValidDataSet(datReturn)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotFound, ""));

                List<LANRERIAPayrollProcessDetail> lstObjClasses = new List<LANRERIAPayrollProcessDetail>();

                // Always false in this method and passed as-is into every ProcessPayRoll call.
                bool established = false;

                // Only the first table is read, with one detail object per row, in the query's
                // name-then-ID order.
                foreach(DataRow drwCurrentRow in datReturn.Tables[0].Rows)
                {
                    LANRERIAPayrollProcessDetail objClass = new LANRERIAPayrollProcessDetail();

                    // In process mode this is the existing pay-process ID for the month, which is
                    // null in the database when none was saved yet. In display mode it comes from
                    // PP.*.
                    objClass.ID = LANRERIAConvert.ToString(drwCurrentRow["ID"]);
                    // Employee identity columns come from LANRERIAGuidConstants.strEmpColumn,
                    // which both queries place at the start of the select list.
                    objClass.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(drwCurrentRow);

                    // The process path leaves every amount, status and paid-day value to
                    // ProcessPayRoll. The menu constant, month, year, slabs, setup and established
                    // flag are passed on with the row.
                    if(IsProcess)
                       FWPayrollFunction.ProcessPayRoll(extendedData, LANRERIAMenuMaster.Payroll_Display_Of_Payroll_Process, Month, Year, objClass, drwCurrentRow, dsProfTaxSlab, established, objAlertPayrollSetup);
                    else
                    {
                        // This display path trusts the stored figures as saved and recomputes
                        // nothing.
                        objClass.PaidDays = LANRERIAConvert.ToDouble(drwCurrentRow["PaidDays"]);

                        // Stored columns are named Misc1 to Misc20 without the Cal suffix, and
                        // SetMiscValue takes the same 1-based index.
                        for(int i = 1; i <= 20; i++)
                            objClass.SalaryInfo.SetMiscValue(i, LANRERIAConvert.ToDouble(drwCurrentRow["Misc" + i]));

                        objClass.SalaryInfo.GrossSalaryValue = LANRERIAConvert.ToDouble(drwCurrentRow["GrossSalary"]);
                        objClass.SalaryInfo.CTCValue = LANRERIAConvert.ToDouble(drwCurrentRow["CTC"]);

                        objClass.SalaryInfo.TotalEarning = LANRERIAConvert.ToDouble(drwCurrentRow["GrossEarning"]);
                        // Any resignation or termination not yet accepted that has a relieving
                        // date marks the row EOS. Otherwise Status is left at its default.
                        if(LANRERIAConvert.ToInt32(drwCurrentRow["EOS"]) != 0) objClass.Status = "EOS";

                        objClass.SalaryInfo.OTAmount = LANRERIAConvert.ToDouble(drwCurrentRow["OTAmount"]);
                        objClass.SalaryInfo.LeaveEL = LANRERIAConvert.ToDouble(drwCurrentRow["LeaveEL"]);
                        objClass.SalaryInfo.LeaveCL = LANRERIAConvert.ToDouble(drwCurrentRow["LeaveCL"]);
                        objClass.SalaryInfo.LeaveSL = LANRERIAConvert.ToDouble(drwCurrentRow["LeaveSL"]);
                        objClass.SalaryInfo.LeaveIndemnity = LANRERIAConvert.ToDouble(drwCurrentRow["LeaveIndemnity"]);
                        objClass.SalaryInfo.TotalEarning = LANRERIAConvert.ToDouble(drwCurrentRow["GrossEarning"]);

                        objClass.SalaryInfo.ESIValue = LANRERIAConvert.ToDouble(drwCurrentRow["ESIDeduction"]);
                        objClass.SalaryInfo.NPSValue = LANRERIAConvert.ToDouble(drwCurrentRow["NPSDeduction"]);
                        objClass.SalaryInfo.PFValue = LANRERIAConvert.ToDouble(drwCurrentRow["PFDeduction"]);
                        objClass.SalaryInfo.ProfTaxValue = LANRERIAConvert.ToDouble(drwCurrentRow["PTDeduction"]);
                        objClass.SalaryInfo.LWFAmount = LANRERIAConvert.ToDouble(drwCurrentRow["LWFDeduction"]);
                        objClass.SalaryInfo.LWFEmployerAmount = LANRERIAConvert.ToDouble(drwCurrentRow["LWFEmployerAmount"]);
                        objClass.SalaryInfo.TotalDeduction = LANRERIAConvert.ToDouble(drwCurrentRow["GrossDeduction"]);
                        objClass.SalaryInfo.NetPayable = LANRERIAConvert.ToDouble(drwCurrentRow["NetPaid"]);

                        objClass.SalaryInfo.EmployerESI = LANRERIAConvert.ToDouble(drwCurrentRow["EmployerESI"]);
                        objClass.SalaryInfo.EmployerNPS = LANRERIAConvert.ToDouble(drwCurrentRow["EmployerNPS"]);

                        // The stored EmployerPFTotal column feeds EmployerPF, while the
                        // account-wise parts are copied separately below.
                        objClass.SalaryInfo.EmployerPF = LANRERIAConvert.ToDouble(drwCurrentRow["EmployerPFTotal"]);
                        objClass.SalaryInfo.EmployerPFAc1 = LANRERIAConvert.ToDouble(drwCurrentRow["EmployerPFAc1"]);
                        objClass.SalaryInfo.EmployerPFAc10 = LANRERIAConvert.ToDouble(drwCurrentRow["EmployerPFAc10"]);
                        objClass.SalaryInfo.EmployerPFAc2 = LANRERIAConvert.ToDouble(drwCurrentRow["EmployerPFAc2"]);
                        objClass.SalaryInfo.EmployerPFAc21 = LANRERIAConvert.ToDouble(drwCurrentRow["EmployerPFAc21"]);
                        objClass.SalaryInfo.EmployerPFAC22 = LANRERIAConvert.ToDouble(drwCurrentRow["EmployerPFAC22"]);

                        objClass.SalaryInfo.ESIOn = LANRERIAConvert.ToDouble(drwCurrentRow["ESIOn"]);
                        objClass.SalaryInfo.NPSOn = LANRERIAConvert.ToDouble(drwCurrentRow["NPSOn"]);
                        objClass.SalaryInfo.PFEmployeeOn = LANRERIAConvert.ToDouble(drwCurrentRow["PFEmployeeOn"]);
                        objClass.SalaryInfo.PFEmployerOn = LANRERIAConvert.ToDouble(drwCurrentRow["PFEmployerOn"]);

                        objClass.SalaryInfo.TDSDeduction = LANRERIAConvert.ToDouble(drwCurrentRow["TDSDeduction"]);
                        objClass.SalaryInfo.NetSalary = LANRERIAConvert.ToDouble(drwCurrentRow["NetSalary"]);
                        objClass.SalaryInfo.Arrear = LANRERIAConvert.ToDouble(drwCurrentRow["Arrear"]);

                        objClass.OTHours = LANRERIAConvert.ToDouble(drwCurrentRow["OTHours"]);
                        objClass.SalaryInfo.Incentive = LANRERIAConvert.ToDouble(drwCurrentRow["Incentive"]);
                        // The stored column name is spelled LeaveBenifits, and the key must match
                        // it exactly.
                        objClass.SalaryInfo.LeaveBenefit1 = LANRERIAConvert.ToDouble(drwCurrentRow["LeaveBenifits"]);
                        objClass.SalaryInfo.LeaveBenefit2 = LANRERIAConvert.ToDouble(drwCurrentRow["LeaveBenefit2"]);

                        objClass.SalaryInfo.LeaveEL = LANRERIAConvert.ToDouble(drwCurrentRow["LeaveEL"]);
                        objClass.SalaryInfo.LeaveCL = LANRERIAConvert.ToDouble(drwCurrentRow["LeaveCL"]);
                        objClass.SalaryInfo.LeaveSL = LANRERIAConvert.ToDouble(drwCurrentRow["LeaveSL"]);
                        objClass.SalaryInfo.LeaveIndemnity = LANRERIAConvert.ToDouble(drwCurrentRow["LeaveIndemnity"]);

                        // LoanDeduction and FinDebitDeduction come from PP.* in this branch, not
                        // from the loan and deduction subqueries used when processing.
                        objClass.SalaryInfo.LoanDeduction = LANRERIAConvert.ToDouble(drwCurrentRow["LoanDeduction"]);
                        objClass.SalaryInfo.FinanaceDeduction = LANRERIAConvert.ToDouble(drwCurrentRow["FinDebitDeduction"]);

                        objClass.ChequeNo = LANRERIAConvert.ToString(drwCurrentRow["ChequeNo"]);
                        // The bank name comes from the MstReferenceBank join on PP.BankID and is
                        // kept as the display text next to the ID.
                        objClass.Bank.SetValue(LANRERIAConvert.ToString(drwCurrentRow["BankID"]), LANRERIAConvert.ToString(drwCurrentRow["BankName"]));

                        // Relieving date comes from the first PayEtEmpResignTermination row found
                        // for the employee and is converted to a date string.
                        objClass.ReleivingDate = LANRERIAConvert.ToDateTimeString(drwCurrentRow["ReleivingDate"]);
                    }

                    lstObjClasses.Add(objClass);
                }

                // The whole list is serialized at once, so a failure in any row reaches the catch
                // and no partial list is returned.
                objReturn.JsonDataTable = LANRERIAConvert.ClassToJson(lstObjClasses);
                // Success goes through ReturnOK, while every early exit above goes through
                // ReturnWithQuery.
                return LANRERIAWebGenericFunction.ReturnOK(objReturn);
            }
            catch(Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message)); }
        }
    }
}
