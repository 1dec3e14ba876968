/*
 * Builds, for one payroll month, a per-employee dataset of year-to-date pay, salary provisions,
 * approved income-tax declarations and the tax rule row for the year, then turns each row into a
 * TDS detail object and returns the whole list as JSON. Display_TDSProcess resolves the caller's
 * credentials and the company payroll setup and derives the month and financial-year periods. It
 * then concatenates one large SQL statement of correlated sub-selects per employee and runs it
 * through FWDataFunctions.GetMiscData. Next it computes one company-wide amount from the
 * perquisite setup and the months left in the accounting period, and passes each row to
 * FWPayrollFunction.CalculateTDSProcess. Every failure path returns a LANRERIAServiceRetObject
 * that carries an error kind, so exceptions never reach the caller.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Data.SqlClient;
using LANRERIAIntUtility;
using System.Web;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Configuration;
using System.Net.Mail;
using System.Data.Common;
using MySql.Data.MySqlClient;
using System.Web.UI;

namespace SyreZa
{
    public partial class FWPayrollService : IFWPayrollInterface
    {
        /// <summary>
        /// Month is a calendar month (1–12) and Year the calendar year it falls in; both pick the
        /// payroll month and, through the April–March split below, the tax year. IsProcess is not
        /// used here beyond being passed unchanged to CalculateTDSProcess for every employee. The
        /// result's JsonDataTable holds one LANRERIATDSProcessDetail per matching employee, ordered
        /// by name then ID.
        /// </summary>
        public LANRERIAServiceRetObject Display_TDSProcess(int Month, int Year, bool IsProcess, LANRERIAEmployeeFilter Filter)
        {
            // A null Filter is rejected before any credential lookup or database work, because
            // Filter.EmployeeIDs and GetEmployeeFilter both read it below.
            if (Filter == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataValidation, "InvalidInput: Filter"));

            string ErrMsg = string.Empty;
            // retObject starts as NoError and is passed to GetExtendedData, so if no credentials
            // come back, this same object, as that call left it, is what the caller receives.
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
            try
            {
                APIExtendedData drCred = APIExtendedData.GetExtendedData(retObject);
                if (drCred == null) return FWUtilityFunction.ReturnWithQuery(retObject);

                // ErrMsg is reused as the out target of several calls; only the value left by
                // GetMiscData is tested further down, so messages from these earlier lookups are
                // overwritten.
                FCANCompanyPayrollSetup CompanyPayrollSetup = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(drCred, out ErrMsg);

                string sQuery = string.Empty;

                // EmpFilter is a run of SQL conditions appended after the fixed WHERE clause, so
                // each piece added here has to start with its own connector to join correctly.
                string EmpFilter = string.Empty;
                EmpFilter += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                EmpFilter += FWPayrollFunction.GetEmployeeFilter(Filter);

                // Three periods drive the query: the month period, the same month as plain dates
                // (the "AloneDate" variant, used for every date comparison in SQL) and the
                // financial period, whose FromDate is the lower bound for year-to-date sums.
                LANRERIAPeriod PayrollMonthPeriod = FWPayrollFunction.GetPayrollMonthPeriod(drCred, Month, Year);
                LANRERIAPeriod PayrollMonthPeriodAloneDate = FWPayrollFunction.GetPayrollMonthPeriod(drCred, Month, Year, true);
                LANRERIAPeriod PayrollFinancialPeriod = FWPayrollFunction.GetFinPeriod(drCred, Month, Year);
                
                // The end of the company's accounting period bounds the month count further down;
                // it is parsed from its string form and read straight off GetCompanyInfo's result.
                DateTime ToPeriodForCompany = LANRERIAConvert.ToDateTimeFromString(LANRERIAWebServiceStaticData.GetCompanyInfo(drCred, out ErrMsg).AccountingPeriod.to_period);
                
                // Each PayEtPayProcess row stores Month and Year separately, so the SQL rebuilds
                // the first day of that month as a DateTime and keeps rows from the financial
                // period start up to and including the current month. With Month 7 and a period
                // starting in month 4, months 4, 5, 6 and 7 are summed.
                string EmpPayTableFilter = " And Cast(Cast(P.Month as nvarchar) + '/' + Cast(1 as nvarchar) + '/' + Cast(P.Year as nvarchar) as DateTime) <= LANRERIA_QUERY_FORMATDATE(" + PayrollMonthPeriodAloneDate.FromDate + ") " +
                    " And Cast(Cast(P.Month as nvarchar) + '/' + Cast(1 as nvarchar) + '/' + Cast(P.Year as nvarchar) as DateTime) >= LANRERIA_QUERY_FORMATDATE(" + PayrollFinancialPeriod.FromDate + ") ";

                // Same window but with a strict less-than at the top, so TDS already deducted is
                // summed only for months before the current one. With Month 7 it covers months 4,
                // 5 and 6, and in the first month of the financial period it matches no rows.
                string EmpPayTableForTDSFilter = " And Cast(Cast(P.Month as nvarchar) + '/' + Cast(1 as nvarchar) + '/' + Cast(P.Year as nvarchar) as DateTime) < LANRERIA_QUERY_FORMATDATE(" + PayrollMonthPeriodAloneDate.FromDate + ") " +
                    " And Cast(Cast(P.Month as nvarchar) + '/' + Cast(1 as nvarchar) + '/' + Cast(P.Year as nvarchar) as DateTime) >= LANRERIA_QUERY_FORMATDATE(" + PayrollFinancialPeriod.FromDate + ") ";

                // Tax year key used for declarations and the IT rule table: months 1–3 belong to
                // the year ending in the given Year, months 4–12 to the following one. Month 2 of
                // year Y gives Y; month 7 of year Y gives Y+1.
                int Year_For_TDS = Month <= 3 ? Year : Year + 1;

                // SQL expressions for the HRA, Basic and Conveyance components over
                // PayEtPayProcess alias P, built from the company setup; they are reused as the
                // selected value in every month-wise sub-select below.
                string sHRA = FWPayrollFunction.GetComponentString(CompanyPayrollSetup, LANRERIASalaryComoponentType.HRA, "P", "Misc0");
                string sCompBasic = FWPayrollFunction.GetComponentString(CompanyPayrollSetup, LANRERIASalaryComoponentType.Basic, "P", "Misc0");
                string sCompConv = FWPayrollFunction.GetComponentString(CompanyPayrollSetup, LANRERIASalaryComoponentType.Conv, "P", "Misc0");

                // Every alias written from here on becomes a column of the DataRow later given to
                // DisplayForEmployeeColumn and CalculateTDSProcess, so renaming or dropping one
                // changes what those calls receive.
                sQuery = @" Select " + LANRERIAGuidConstants.strEmpColumn +
                    @" Emp.ID as ID, Emp.Sex, Emp.CityType, Emp.Perquisite as PerquisiteApplicable, ";

                // Twenty Misc component slots are emitted in pairs: the year-to-date paid sum from
                // processed payroll (month window inclusive of the current month) and the
                // provision from the current salary row S. The loop bound must stay in step with
                // the 20 perquisite entries summed below.
                for (int i = 1; i <= 20; i++)
                {
                    sQuery += " (Select Sum(Misc" + i + ") From PayEtPayProcess P Where P.EmpID = Emp.ID " + EmpPayTableFilter + " ) as Misc" + i + "Paid, ";
                    sQuery += @" S.MiscValue" + i + @" as Misc" + i + @"Provision, ";
                }

                // PF and professional tax provisions come from the employee's salary row effective
                // at the month end.
                sQuery += @" S.PFValue as PFProvision, S.ProfTaxValue as PTProvision, ";

                // TDS already deducted this financial year uses the exclusive window, while the PF
                // and PT actuals that follow use the inclusive one, so the current month counts
                // toward contributions but not toward prior deductions.
                sQuery += " (Select Sum(TDSDeduction) From PayEtPayProcess P Where P.EmpID = Emp.ID " + EmpPayTableForTDSFilter + " ) as TDSDeduction, " + Environment.NewLine;
                sQuery += " (Select Sum(PFDeduction) From PayEtPayProcess P Where P.EmpID = Emp.ID " + EmpPayTableFilter + " ) as PFActual, " +
                    " (Select Sum(PTDeduction) From PayEtPayProcess P Where P.EmpID = Emp.ID " + EmpPayTableFilter + " ) as PTActual, ";

                // Previous-employer gross and the twelve monthly HRA figures come from the single
                // approved declaration row joined as ITDecl; with no approved row these are all
                // NULL.
                sQuery += @" ITDecl.Taxable as PrevEmplGrossSalary, ITDecl.HRAApr, ITDecl.HRAMay, ITDecl.HRAJun, 
                        ITDecl.HRAJul, ITDecl.HRAAug, ITDecl.HRASep, ITDecl.HRAOct, ITDecl.HRANov, ITDecl.HRADec, 
                        ITDecl.HRAJan, ITDecl.HRAFeb, ITDecl.HRAMar, ";

                // OtherIncome adds each approved non-deduction declaration's Amount plus only the
                // part of EarningIntOnSaving above 10000. A row with 12500 contributes 2500; one
                // with 8000 contributes 0. ISNULL keeps a missing value from nulling the whole
                // row's term.
                sQuery += " (Select Sum(ISNULL(Amount,0) " +
                    @" + (Case When ISNULL(EarningIntOnSaving,0)<=10000 then 0 else ISNULL(EarningIntOnSaving,0) - 10000 End) " +
                    @" ) From PayEtEmpITDeclaration Where EmpID = Emp.ID And Year = " + Year_For_TDS +
                    @" And DeductionID IS NULL And ISNULL(Approved,0) = 1) as OtherIncome, " +
                    @" (ITDecl.TDS + ITDecl.Surcharge + ITDecl.EDUCess) as TDSByPrevEmployer, " + Environment.NewLine;

                // Perquisite taxable value is summed over all accruals dated on or before the
                // month start, with no financial-year lower bound.
                sQuery += @" (Select Sum(Taxable) From PayEtEmployeePerquisiteAccrual 
                        Where EmpID = Emp.ID And VDate <= LANRERIA_QUERY_FORMATDATE(" + PayrollMonthPeriodAloneDate.FromDate + ")) as PerquisiteTaxable, ";

                // Month-wise HRA actually paid, one sub-select per month of the April–March tax
                // year: April to December read the earlier calendar year and January to March the
                // later. For Month 7 of year Y, April–December use Y and January–March use Y+1;
                // for Month 2 of year Y, April–December use Y-1 and January–March use Y. A month
                // with no payroll row yields NULL.
                sQuery += " (Select " + sHRA + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 4) as CompHRAApr, " +
                    " (Select " + sHRA + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 5) as CompHRAMay, " +
                    " (Select " + sHRA + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 6) as CompHRAJun, " +
                    " (Select " + sHRA + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 7) as CompHRAJul, " +
                    " (Select " + sHRA + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 8) as CompHRAAug, " +
                    " (Select " + sHRA + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 9) as CompHRASep, " +
                    " (Select " + sHRA + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 10) as CompHRAOct, " +
                    " (Select " + sHRA + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 11) as CompHRANov, " +
                    " (Select " + sHRA + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 12) as CompHRADec, " +
                    " (Select " + sHRA + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year : Year + 1) + " And Month = 1) as CompHRAJan, " +
                    " (Select " + sHRA + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year : Year + 1) + " And Month = 2) as CompHRAFeb, " +
                    " (Select " + sHRA + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year : Year + 1) + " And Month = 3) as CompHRAMar, " +
                    " " + FWPayrollFunction.GetComponentString(CompanyPayrollSetup, LANRERIASalaryComoponentType.HRA, "S", "MiscValue0") + " As HRAProvision, " + Environment.NewLine;

                // Basic paid per month of the tax year, built with the same year split as the HRA
                // block; changing the split in one block without the others would misalign the
                // months.
                sQuery += " (Select " + sCompBasic + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 4) as BasicApr, " +
                    " (Select " + sCompBasic + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 5) as BasicMay, " +
                    " (Select " + sCompBasic + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 6) as BasicJun, " +
                    " (Select " + sCompBasic + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 7) as BasicJul, " +
                    " (Select " + sCompBasic + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 8) as BasicAug, " +
                    " (Select " + sCompBasic + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 9) as BasicSep, " +
                    " (Select " + sCompBasic + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 10) as BasicOct, " +
                    " (Select " + sCompBasic + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 11) as BasicNov, " +
                    " (Select " + sCompBasic + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 12) as BasicDec, " +
                    " (Select " + sCompBasic + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year : Year + 1) + " And Month = 1) as BasicJan, " +
                    " (Select " + sCompBasic + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year : Year + 1) + " And Month = 2) as BasicFeb, " +
                    " (Select " + sCompBasic + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year : Year + 1) + " And Month = 3) as BasicMar, " +
                    " " + FWPayrollFunction.GetComponentString(CompanyPayrollSetup, LANRERIASalaryComoponentType.Basic, "S", "MiscValue0") + " As BasicProvision, " + Environment.NewLine;

                // Conveyance paid per month of the tax year, again with the same April–March year
                // split, followed by the conveyance provision from S.
                sQuery += " (Select " + sCompConv + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 4) as ConveyanceApr, " +
                    " (Select " + sCompConv + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 5) as ConveyanceMay, " +
                    " (Select " + sCompConv + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 6) as ConveyanceJun, " +
                    " (Select " + sCompConv + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 7) as ConveyanceJul, " +
                    " (Select " + sCompConv + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 8) as ConveyanceAug, " +
                    " (Select " + sCompConv + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 9) as ConveyanceSep, " +
                    " (Select " + sCompConv + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 10) as ConveyanceOct, " +
                    " (Select " + sCompConv + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 11) as ConveyanceNov, " +
                    " (Select " + sCompConv + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year - 1 : Year) + " And Month = 12) as ConveyanceDec, " +
                    " (Select " + sCompConv + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year : Year + 1) + " And Month = 1) as ConveyanceJan, " +
                    " (Select " + sCompConv + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year : Year + 1) + " And Month = 2) as ConveyanceFeb, " +
                    " (Select " + sCompConv + " From PayEtPayProcess P Where P.EmpID = Emp.ID And Year = " + (Month <= 3 ? Year : Year + 1) + " And Month = 3) as ConveyanceMar, " +
                    " " + FWPayrollFunction.GetComponentString(CompanyPayrollSetup, LANRERIASalaryComoponentType.Conv, "S", "MiscValue0")
                    + " As ConveyanceProvision, " + Environment.NewLine;
                // Each deduction column sums approved declaration Amounts for the tax year whose
                // master deduction has one given ITSubSection value; GetHashCode on these enums
                // gives their integer value, which is what the SubSection column is compared with.
                // Deduction80CCC combines two subsections in one IN list, and DeductionChapter24
                // filters on Section instead of SubSection. SUM over no matching rows yields NULL.
                sQuery += @" (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN("
                        + ITSubSection.S80C.GetHashCode() + ", " + ITSubSection.S80CCF.GetHashCode() + ")" +
                        @" ) as Deduction80CCC, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80CCD.GetHashCode() + ")" +
                        @" ) as Deduction80CCD, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.Section = 1 " +
                        @" ) as DeductionChapter24, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80TTA.GetHashCode() + ")" +
                        @" ) as Deduction80TTA, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80CCG.GetHashCode() + ")" +
                        @" ) as Deduction80CCG, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80E.GetHashCode() + ")" +
                        @" ) as Deduction80E, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80U0.GetHashCode() + ")" +
                        @" ) as Deduction80USelfDisabled, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80U1.GetHashCode() + ")" +
                        @" ) as Deduction80USelfSeverelyDisabled, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80D0.GetHashCode() + ")" +
                        @" ) as Ded80D_Self_Premium, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80D4.GetHashCode() + ")" +
                        @" ) as Ded80D_Self_Checkup, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80D1.GetHashCode() + ")" +
                        @" ) as Ded80D_SelfSenior_Premium, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80D5.GetHashCode() + ")" +
                        @" ) as Ded80D_SelfSenior_Checkup, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80DD.GetHashCode() + ")" +
                        @" ) as Ded80D_Parent_Premium, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80DD1.GetHashCode() + ")" +
                        @" ) as Ded80D_Parent_Checkup, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80DD2.GetHashCode() + ")" +
                        @" ) as Ded80D_ParentSenior_Premium, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80DD3.GetHashCode() + ")" +
                        @" ) as Ded80D_ParentSenior_Checkup, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80DDB1.GetHashCode() + ")" +
                        @" ) as Deduction80DDB_SpeDiseaseBelow60, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80DDSPNR.GetHashCode() + ")" +
                        @" ) as Deduction80DD_DependentDisabled, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80DDSPNN.GetHashCode() + ")" +
                        @" ) as Deduction80DD_DependentSeverelyDisabled, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80DDB2.GetHashCode() + ")" +
                        @" ) as Deduction80DDB_SpeDiseaseSenior, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80DDB3.GetHashCode() + ")" +
                        @" ) as Deduction80DDB_SpeDiseaseVerySenior, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80GOtherFund.GetHashCode() + ")" +
                        @" ) as Deduction80G_10PerOfGrossIncome, 
                        (Select Sum(Amount) From PayEtEmpITDeclaration 
                        LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = PayEtEmpITDeclaration.DeductionID
                        Where PayEtEmpITDeclaration.EmpID = Emp.ID And PayEtEmpITDeclaration.DeductionID IS NOT NULL
                        And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 
                        And PayMstITDeduction.SubSection IN(" + ITSubSection.S80GPMNRF.GetHashCode() + ")" +
                        @" ) as Deduction80G_WithoutCaping, " + Environment.NewLine;

                // Constant 0 as Temp, then the tax rule columns (slabs by sex, deduction limits,
                // surcharge, cess, rebate and conveyance exemption) from the ITRule row of the tax
                // year; every employee row carries the same rule values.
                sQuery += @" 0 as Temp, ITRule.Exempted_Male, 
                        ITRule.Exempted_Female, ITRule.Exempted_TaxRate,
                        ITRule.Slab1_Male, ITRule.Slab1_Female, ITRule.Slab1_TaxRate,
                        ITRule.Slab2_Male, ITRule.Slab2_Female, ITRule.Slab2_TaxRate,
                        ITRule.Slab3_Male, ITRule.Slab3_Female, ITRule.Slab3_TaxRate, 
                        ITRule.StandardDeduction, ITRule.Deduction80CAllowed,
                        ITRule.Deduction80CCDAllowed, ITRule.Section24Deduction, ITRule.Ded80TTA,
                        ITRule.Ded80CCG, ITRule.Ded80E, ITRule.Ded80U_Disabled, ITRule.Ded80U_SeverelyDisabled, 
                        ITRule.Ded80D_Self_Premium_Limit, ITRule.Ded80D_Self_Checkup_Limit, ITRule.Ded80D_Self_Combined_Limit,
                        ITRule.Ded80D_SelfSenior_Premium_Limit, ITRule.Ded80D_SelfSenior_Checkup_Limit, ITRule.Ded80D_SelfSenior_Combined_Limit,
                        ITRule.Ded80D_Parent_Premium_Limit, ITRule.Ded80D_Parent_Checkup_Limit, ITRule.Ded80D_Parent_Combined_Limit,
                        ITRule.Ded80D_ParentSenior_Premium_Limit, ITRule.Ded80D_ParentSenior_Checkup_Limit, ITRule.Ded80D_ParentSenior_Combined_Limit, 
                        ITRule.Ded80DDB_SpDisBelow60, ITRule.Ded80DDB_SpDisSenior, ITRule.Ded80DDB_SpDisVerySenior, 
                        ITRule.SurchargeLimit, ITRule.SurchargePer, ITRule.ConveyanceExemption, ITRule.EduCess,
                        ITRule.Deduction87ALimit, ITRule.Deduction87AAmount, ITRule.Ded80DD_DepDisabled, ITRule.Ded80DD_DepSeverelyDisabled, " + Environment.NewLine;
                // Tax amount already posted for this exact calendar month of the TDS process
                // voucher type. This uses the raw Year and Month, not the tax year. It is the last
                // select column and has no trailing comma, so the FROM clause attaches directly.
                sQuery += " (Select Sum(TDSAmount) From EtTDSDeduction Where VType = " + LANRERIAMenuMaster.PayrollTDSProcess.GetHashCode() +
                    @" And EmpIDDeductee = Emp.ID And Year(DocDate) = " + Year + " And Month(DocDate) = " + Month + ") as TDSAmount";

                // Posting and salary each join the latest row effective on or before the month
                // end, so a revision dated later in the same month still applies. The declaration
                // join takes one approved row for the tax year. The rule join matches on year
                // alone, and if no rule exists for that year all rule columns are NULL.
                sQuery += @" From PayMstEmployee Emp 
                        LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = 
                        (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID 
                        And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + PayrollMonthPeriodAloneDate.ToDate + ") Order By EffectiveFrom Desc Limit 1) "
                        + LANRERIAGuidConstants.strEmpJoining + @"
                        LEFT OUTER JOIN PayMstEmployeeSalary S ON S.ID =
                        (Select Top 1 ID From PayMstEmployeeSalary Where EmpID = Emp.ID 
                        And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + PayrollMonthPeriodAloneDate.ToDate + @") Order By EffectiveFrom Desc Limit 1) 
                        LEFT OUTER JOIN PayEtEmpITDeclaration ITDecl ON ITDecl.ID = 
                        (Select Top 1 ID From PayEtEmpITDeclaration Where EmpID = Emp.ID And Year = " + Year_For_TDS + @" And ISNULL(PayEtEmpITDeclaration.Approved, 0) = 1 Limit 1) 
                        LEFT OUTER JOIN PayConITSetup ITRule ON ITRule.Year = " + Year_For_TDS + Environment.NewLine;

                // Employees are included only if active, not paid in contractor mode, not left
                // before the month start and joined by the month end. The caller's filters come
                // next, and the sort by name then ID gives a stable output order.
                sQuery += " Where ISNULL(Emp.Inactive, 0) = 0 " +
                    " And ISNULL(Emp.PayMode, 0) <> " + LANRERIAEmployeePaymentMode.Contractor.GetHashCode() + " " +
                    " And (Emp.LeaveDate IS NULL OR Emp.LeaveDate > LANRERIA_QUERY_FORMATDATE(" + PayrollMonthPeriodAloneDate.FromDate + ")) " +
                    "And Emp.JoiningDate <= LANRERIA_QUERY_FORMATDATE(" + PayrollMonthPeriodAloneDate.ToDate + ") " + EmpFilter + @" Order By Emp.Name, Emp.ID ";
                  
                // The assembled text is run against the credential's own database; errors come
                // back through ErrMsg rather than as exceptions.
                DataSet dsRes = FWDataFunctions.GetMiscData(sQuery, drCred.db_name, out ErrMsg, true);
                // A non-blank ErrMsg from the query is returned as OtherSystemError carrying that
                // message, before the result set is examined.
                if (!string.IsNullOrWhiteSpace(ErrMsg)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OtherSystemError, ErrMsg));

                // A result that fails the data set check returns OtherSystemError with an empty
                // message, so the caller cannot tell it apart from other system errors by text.
                if (LANRERIAValidateData.IsNotValidDataSet(dsRes)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OtherSystemError, ""));

                double Conveyance80GApplicableAmount = 0;
                // Counting starts at the end date of the current payroll month, so the current
                // month itself is always counted when it falls within the accounting period.
                DateTime StartMonthDate = PayrollMonthPeriodAloneDate.ToDate;

                int EndMonthDateCount = 0;
                // Counts the months from the current one through the end of the company accounting
                // period, inclusive. If the period ends five months later, the loop runs for the
                // current month plus five, giving 6. If the month end is already past the period
                // end, the count is 0.
                for (DateTime edate = StartMonthDate; edate <= ToPeriodForCompany; edate = edate.AddMonths(1))
                    EndMonthDateCount += 1;

                double Amount = 0;
                // Sums the Taxable value of the first 20 entries of the company's perquisite list;
                // the list must hold at least 20 entries, otherwise the index throws and the outer
                // catch returns OtherSystemError.
                for (int k = 1; k <= 20; k++)
                    Amount += CompanyPayrollSetup.PerquisiteList[k - 1].Taxable;

                // The per-month total is scaled by the remaining month count, for example 1500 × 6
                // = 9000. This single value is computed once and passed to the calculation for
                // every employee.
                Conveyance80GApplicableAmount = Amount * EndMonthDateCount;

                List<LANRERIATDSProcessDetail> lstList = new List<LANRERIATDSProcessDetail>();
                // Rows are handled in query order, so the output list keeps the name-then-ID
                // ordering; an empty table gives an empty list, which still returns OK.
                foreach (DataRow dr in dsRes.Tables[0].Rows)
                {
                    LANRERIATDSProcessDetail tdsProcess = new LANRERIATDSProcessDetail();

                    tdsProcess.ID = LANRERIAConvert.ToString(dr["ID"]);
                    // ID is copied from the row as text, and the employee display columns are read
                    // from the same row.
                    tdsProcess.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(dr);

                    // The detail object is filled in place from the row, the month and year,
                    // IsProcess, the company-wide amount and the payroll setup, and is added to
                    // the list after this call returns.
                    FWPayrollFunction.CalculateTDSProcess(drCred, Month, Year, tdsProcess, dr, IsProcess, Conveyance80GApplicableAmount, CompanyPayrollSetup);
                    lstList.Add(tdsProcess);
                }
                // The list is serialized into JsonDataTable on the retObject created at the start,
                // so the OK response is that same object.
                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(lstList);
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception ex)
            {
                // Any exception raised after the filter check, such as a date parse or setup index
                // failure, is returned as OtherSystemError carrying the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OtherSystemError, ex.Message));
            }
        }
    }
}
