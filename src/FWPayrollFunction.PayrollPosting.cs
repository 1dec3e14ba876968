/*
 * Builds the lines of a monthly payroll journal, and separately lays out a schedule of equal loan
 * instalments. DisplayPayrollPostingProcess walks the employee rows of a prepared payroll data
 * set. For each row it gathers that employee's attribute distribution, accrued leave, perquisite
 * and extra debit-deduction rows. Then, by posting type, it hands each pay component to
 * AddInDictionaryPayrollPosting or to the leave, perquisite and depreciation helpers. Those
 * helpers resolve a ledger, mostly through GetPayrollPostingGL, and feed one shared dictionary
 * keyed by division, branch, ledger, sub-ledger and employee. That dictionary is then flattened
 * into the caller's detail list with running Dr and Cr totals, and any gap between the totals is
 * posted to the round-off ledger.
 */
using LANRERIAIntUtility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyreZa
{
    internal static partial class FWPayrollFunction
    {
        /// <summary>
        /// Returns one entry per instalment, each with the same amount and a date stepped on from
        /// the first date by the repayment option. Returns null, not an empty list, when the amount
        /// or count is not positive or the first date equals LANRERIAConvert.DBMinimumDate.
        /// </summary>
        internal static List<PayRollLoanInstallment> GetLoanInstallmentDetail(double InstallmentAmount, int NoofInstallment,
                                                                             DateTime dtFirstInstallment, LoanPayable payOption)
        {
            if (InstallmentAmount <= 0 || dtFirstInstallment == LANRERIAConvert.DBMinimumDate || NoofInstallment <= 0)
            {
                return null;
            }

            List<PayRollLoanInstallment> lstInstallment = new List<PayRollLoanInstallment>();
            int monthsDurationBetInstallment = 0;
            // Maps the repayment option to a month gap of 1, 2, 3 or 12. Any option not listed
            // leaves the gap at 0, so every instalment then carries the first date.
            switch (payOption)
            {
                case LoanPayable.Monthly:
                    monthsDurationBetInstallment = 1;
                    break;
                case LoanPayable.OddEvenEqualMonth:
                    monthsDurationBetInstallment = 2;
                    break;
                case LoanPayable.Yearly:
                    // For yearly repayment the instalments fall 12 months apart.
                    monthsDurationBetInstallment = 12;
                    break;
                case LoanPayable.Quarterly:
                    monthsDurationBetInstallment = 3;
                    break;
            }

            // count runs from 1 to NoofInstallment inclusive, so NoofInstallment = 3 gives exactly
            // three entries.
            for (int count = 1; count <= NoofInstallment; count++)
            {
                PayRollLoanInstallment obj = new PayRollLoanInstallment();
                // The date is recorded before it is advanced, so the first entry keeps
                // dtFirstInstallment unchanged.
                obj.InstallmentDate = dtFirstInstallment;
                obj.InstallmentAmount = InstallmentAmount;
                lstInstallment.Add(obj);

                // The step is added to the previous instalment's date, not to the original start,
                // so DateTime.AddMonths clamping carries forward. Starting on 31 January with a
                // monthly gap gives 31 Jan, then the last day of Feb (28 or 29), then that same
                // day number in Mar rather than 31 Mar.
                dtFirstInstallment = dtFirstInstallment.AddMonths(monthsDurationBetInstallment);
            }

            return lstInstallment;
        }

        /// <summary>
        /// Finds the ledger and sub-ledger mapped to one pay component in PayMapPostingGL and picks
        /// the salary or the wages pair by SalaryWages. When nothing is mapped it returns an empty
        /// ledger, so callers test the returned ledger's id rather than checking for null.
        /// </summary>
        internal static LANRERIALedger GetPayrollPostingGL(APIExtendedData apiData, LANRERIAPayExtraComponent CompIndex,
                                                               Guid BranchID, Guid DivisionID, Guid DepartmentID, int SalaryWages, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            FCANCompanyPayrollSetup companyConfig = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo);

            // The component is compared with the stored CompIndex through its GetHashCode value.
            string strWhere = " And Mapping.CompIndex = " + CompIndex.GetHashCode();
            // Only the master type chosen in the company setup narrows the search, and only when
            // that ID is not empty. With an empty ID or any other setting, no MapMasterID filter
            // is added, so mappings for every master of this component qualify and the ordering
            // below decides which one is used.
            if (companyConfig.Configuration.PostingGLBasedOn == LANRERIAPayPostingGLBasedOn.Branch && BranchID != Guid.Empty)
            {
                strWhere += " And Mapping.MapMasterID = '" + BranchID + "'";
            }
            else if (companyConfig.Configuration.PostingGLBasedOn == LANRERIAPayPostingGLBasedOn.Division && DivisionID != Guid.Empty)
            {
                strWhere += " And Mapping.MapMasterID = '" + DivisionID + "'";
            }
            else if (companyConfig.Configuration.PostingGLBasedOn == LANRERIAPayPostingGLBasedOn.Department && DepartmentID != Guid.Empty)
            {
                strWhere += " And Mapping.MapMasterID = '" + DepartmentID + "'";
            }

            string strQuery = " Select Mapping.CompIndex, Mapping.MapMasterID, Mapping.SalGLID, Mapping.SalSLID, Mapping.WagGLID, Mapping.WagSLID, "; ;
            strQuery += " SalLedger.Name as SalGLName, SalSubLedger.Name as SalSLName, WagLedger.Name as WagGLName, WagSubLedger.Name as WagSLName, ";
            // ISNULL turns each unmatched join into an empty string, so the concatenation yields
            // the name from whichever master table holds MapMasterID.
            strQuery += " ISNULL(MstBranch.Name, '') + ISNULL(MstDivision.Name, '') + ISNULL(MstDept.Name, '') as MapMasterName ";
            strQuery += " From PayMapPostingGL Mapping ";
            strQuery += " LEFT OUTER JOIN MstLedger SalLedger ON SalLedger.ID = Mapping.SalGLID ";
            strQuery += " LEFT OUTER JOIN MstSubLedger SalSubLedger ON SalSubLedger.ID = Mapping.SalSLID ";
            strQuery += " LEFT OUTER JOIN MstLedger WagLedger ON WagLedger.ID = Mapping.WagGLID ";
            strQuery += " LEFT OUTER JOIN MstSubLedger WagSubLedger ON WagSubLedger.ID = Mapping.WagSLID ";
            strQuery += " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = Mapping.MapMasterID ";
            strQuery += " LEFT OUTER JOIN MstDivision ON MstDivision.ID = Mapping.MapMasterID ";
            strQuery += " LEFT OUTER JOIN PayMstCommon MstDept ON MstDept.ID = Mapping.MapMasterID ";
            strQuery += " Where 1=1 " + strWhere;
            // Ordering by CompIndex and then MapMasterID fixes which row comes first when several
            // mappings qualify.
            strQuery += " Order By Mapping.CompIndex, Mapping.MapMasterID ";

            DataSet ds = FWDataFunctions.GetMiscData(strQuery, apiData.db_name, out strErrorInfo, true);

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                // No matching mapping yields a ledger without an id. AddInDictionaryPayrollPosting
                // then drops the component when it finds no valid ledger GUID.
                return new LANRERIALedger();
            }

            // Only the first row is used, even when the query returned more.
            DataRow dr = ds.Tables[0].Rows[0];

            LANRERIALedger ledger = new LANRERIALedger();

            // SalaryWages 0 selects the salary columns; any other value, not only 1, selects the
            // wages columns.
            if (SalaryWages == 0) // Salary
            {
                ledger.Ledger.id = LANRERIAConvert.ToString(dr["SalGLID"]);
                ledger.Ledger.name = LANRERIAConvert.ToString(dr["SalGLName"]);
                ledger.Party_SubLedger.id = LANRERIAConvert.ToString(dr["SalSLID"]);
                ledger.Party_SubLedger.name = LANRERIAConvert.ToString(dr["SalSLName"]);
            }
            else
            {
                ledger.Ledger.id = LANRERIAConvert.ToString(dr["WagGLID"]);
                ledger.Ledger.name = LANRERIAConvert.ToString(dr["WagGLName"]);
                ledger.Party_SubLedger.id = LANRERIAConvert.ToString(dr["WagSLID"]);
                ledger.Party_SubLedger.name = LANRERIAConvert.ToString(dr["WagSLName"]);
            }

            return ledger;
        }

        /// <summary>
        /// Appends journal lines for one Month and Year to lstDetail, which is not cleared here. ds
        /// must hold one row per employee with EmpID, EmpName, EmpTitle, BranchID, DivisionID,
        /// DeptID, SalaryWages and the component columns read by AddInDictionaryPayrollPosting.
        /// </summary>
        internal static void DisplayPayrollPostingProcess(APIExtendedData apiData, int Month, int Year, bool WithEmpDetail,
                                                                      LANRERIAPayrollPostingType PostingType, DataSet ds, List<LANRERIAPayrollPostingProcessDetail> lstDetail, out string strErrorInfo)
        {
            // Collects postings from every employee row and every helper call in this run. It is
            // turned into detail lines only after all rows are processed.
            Dictionary<string, PayPosting> dicPayPosting = new Dictionary<string, PayPosting>();

            // The four month-level data sets are read once here and then filtered per employee
            // inside the loop, rather than queried once per employee.
            DataSet dsAttributeWiseDistribution = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectAttributeWiseDistribution, apiData.db_name,
                                                                                           new object[] { Month, Year }, false, out strErrorInfo, true);

            DataSet dsAccruedLeave = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectLeaveAccrued, apiData.db_name,
                                                                          new object[] { Month, Year }, false, out strErrorInfo, true);

            DataSet dsPerquisite = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectEmpPerquisiteMonthly, apiData.db_name,
                                                                          new object[] { Month, Year }, false, out strErrorInfo, true);

            DataSet dsDebitDeductions = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectEmpDebitDeductions, apiData.db_name,
                                                                                   new object[] { Month, Year }, false, out strErrorInfo, true);
            // Debit deductions are set to null when empty so the loop can test for null; the other
            // three sets keep a flag instead.
            if (LANRERIAValidateData.IsNotValidDataSet(dsDebitDeductions))
            {
                dsDebitDeductions = null;
            }

            bool isAttribData = !LANRERIAValidateData.IsNotValidDataSet(dsAttributeWiseDistribution);
            bool isAccruedLeave = !LANRERIAValidateData.IsNotValidDataSet(dsAccruedLeave);
            bool isPerquisite = !LANRERIAValidateData.IsNotValidDataSet(dsPerquisite);

            // The company setup supplies the leave benefit used for LeaveProvision postings below.
            FCANCompanyPayrollSetup companyConfig = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo);

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Signed running total of this employee's components: each component adds its
                // amount when posted with DrCr 0 and subtracts it when posted with DrCr 1, as
                // returned by AddInDictionaryPayrollPosting.
                double totalExtraAmount = 0;

                // These working sets are declared inside the loop, so an employee with no matches
                // gets null rather than the previous employee's rows.
                DataRow[] arrayAttribute = null;
                DataRow[] arrayLeave = null;
                DataRow[] arrayPerquisite = null;
                DataRow[] arrayAdjustDebit = null;

                DataTable dtPosting = null;
                DataTable dtLeave = null;
                DataTable dtPerquisite = null;

                if (dsDebitDeductions != null)
                {
                    arrayAdjustDebit = dsDebitDeductions.Tables[0].Select("EmpID = '" + dr["EmpID"] + "'");
                }

                if (isAttribData)
                {
                    arrayAttribute = dsAttributeWiseDistribution.Tables[0].Select("EmpID = '" + dr["EmpID"] + "'");
                    // CopyToDataTable throws on an empty sequence, hence the length check. With no
                    // matches dtPosting stays null and the helpers receive null.
                    if (arrayAttribute != null && arrayAttribute.Length > 0)
                    {
                        dtPosting = arrayAttribute.CopyToDataTable();
                    }
                }

                if (isAccruedLeave)
                {
                    arrayLeave = dsAccruedLeave.Tables[0].Select("EmpID = '" + dr["EmpID"] + "'");
                    if (arrayLeave != null && arrayLeave.Length > 0)
                    {
                        dtLeave = arrayLeave.CopyToDataTable();
                    }
                }

                if (isPerquisite)
                {
                    arrayPerquisite = dsPerquisite.Tables[0].Select("EmpID = '" + dr["EmpID"] + "'");
                    if (arrayPerquisite != null && arrayPerquisite.Length > 0)
                    {
                        dtPerquisite = arrayPerquisite.CopyToDataTable();
                    }
                }

                // Order matters here: every component whose return is added must run before
                // NetSalary, which receives the finished total.
                if (PostingType == LANRERIAPayrollPostingType.PayrollPosting)
                {
                    // Each call returns 0 when the component has no ledger mapping or its column
                    // is zero, so absent components add nothing to the total.
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceOne, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceTwo, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceThree, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceFour, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceFive, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceSix, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceSeven, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceEight, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceNine, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceTen, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceEleven, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceTwelve, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceThirteen, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceFourteen, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceFifteen, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceSixteen, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceSeventeen, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceEighteen, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceNineteen, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EarnedAllowanceTwenty, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);

                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.Incentive, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.LeaveMoney1, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.LeaveMoney2, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.OTAmount, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.WelfareFundDeductionEmp, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.WelfareFundEmployer, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.ProfessionalTaxDeduction, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.TaxDeductionAtSource, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.LoanPayableDeduction, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);

                    // The employer contribution is posted with DrCr 1 from the EmployerESI and
                    // EmployerPFTotal columns. The EmployerESI and EmployerPF calls below post
                    // those same columns with DrCr 0. Their returns are left out of the total, so
                    // they do not change net salary.
                    AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.ESICContribution, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.PFContribution, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);

                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.ESICDeduction, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);
                    totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.PFDeduction, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);

                    // Each extra debit-deduction row carries its own GL, SL and AdjustAmount. It
                    // is therefore posted with a prebuilt ledger instead of a mapping lookup, with
                    // DrCr 1, and subtracted from the total.
                    if (arrayAdjustDebit != null && arrayAdjustDebit.Length > 0)
                    {
                        foreach (DataRow dr2 in arrayAdjustDebit)
                        {
                            LANRERIALedger objLedger = new LANRERIALedger();
                            objLedger.Ledger.SetValue(LANRERIAConvert.ToString(dr2["GLID"]), LANRERIAConvert.ToString(dr2["GLName"]));
                            objLedger.Party_SubLedger.SetValue(LANRERIAConvert.ToString(dr2["SLID"]), LANRERIAConvert.ToString(dr2["SLName"]));

                            totalExtraAmount += AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.AddDrDeduction, dr, dtPosting, dicPayPosting, objLedger, LANRERIAConvert.ToDouble(dr2["AdjustAmount"]), WithEmpDetail, out strErrorInfo);
                        }
                    }

                    // Worked example: an allowance of 1000 with DrCr 0 returns +1000 and a PF
                    // deduction of 120 returns -120, so totalExtraAmount is 880 and net salary
                    // posts 880 with DrCr 1. The DrCr 0 side then totals 1000, and the DrCr 1 side
                    // totals 120 + 880 = 1000.
                    AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.NetSalary, dr, dtPosting, dicPayPosting, null, totalExtraAmount, WithEmpDetail, out strErrorInfo);

                    AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EmployerESI, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);

                    AddInDictionaryPayrollPosting(apiData, LANRERIAPayExtraComponent.EmployerPF, dr, dtPosting, dicPayPosting, null, 0, WithEmpDetail, out strErrorInfo);

                }

                if (PostingType == LANRERIAPayrollPostingType.LeaveProvision)
                {
                    // The provision uses the leave benefit chosen in the company setup, converted
                    // to a GUID.
                    AddInDictionaryPayrollPosting_LeaveProvision(apiData, Month, Year, WithEmpDetail, LANRERIAPayExtraComponent.LeaveMoney1, LANRERIAConvert.ToGuid(companyConfig.Configuration.LeaveBenefit1),
                                                                      dr, dtLeave, dicPayPosting, dtPosting, out strErrorInfo);
                }

                if (PostingType == LANRERIAPayrollPostingType.LeaveProvisionManual)
                {
                    // Lists every leave with Type = 1 and posts a provision for each one. This
                    // query is repeated for every employee row.
                    DataSet dsLeave = FWDataFunctions.GetMiscData("Select Id, Name From PayMstLeave Where Type = 1", apiData.db_name, out strErrorInfo, true);
                    if (!LANRERIAValidateData.IsNotValidDataSet(dsLeave))
                    {
                        foreach (DataRow drLeave in dsLeave.Tables[0].Rows)
                        {
                            AddInDictionaryPayrollPosting_LeaveProvision(apiData, Month, Year, WithEmpDetail, LANRERIAPayExtraComponent.LeaveProvisionManual, LANRERIAConvert.ToGuid(drLeave["ID"]),
                                                                              dr, dtLeave, dicPayPosting, dtPosting, out strErrorInfo);
                        }
                    }
                }

                //Perquisite
                if (PostingType >= LANRERIAPayrollPostingType.Perquisite)
                {
                    // Runs for Perquisite and for every posting type with a greater enum value, so
                    // the order of enum members decides which types reach this call.
                    AddInDictionaryPayrollPosting_Perquisite(apiData, WithEmpDetail, dr, dtPerquisite, dicPayPosting, dtPosting, PostingType, out strErrorInfo);
                }
            }

            // Depreciation is handled once for the whole run, outside the employee loop, and
            // writes into the same dictionary.
            if (PostingType == LANRERIAPayrollPostingType.Depreciation)
            {
                //Depreciation
                AddInDictionaryPayrollPosting_Depreciation(apiData, Month, Year, dicPayPosting, out strErrorInfo);
            }

            // branch and division take the values of the first entry that is kept and are used
            // only for the round-off line.
            IDName branch = new IDName();
            IDName division = new IDName();

            double totalDr = 0;
            double totalCr = 0;

            foreach (string key in dicPayPosting.Keys)
            {
                // Entries with no ledger, or whose Dr plus Cr is zero, produce no line. They count
                // toward neither total and cannot supply the branch used for round-off.
                if (LANRERIAConvert.ToGuid(dicPayPosting[key].Ledger.id) == Guid.Empty || dicPayPosting[key].DrAmount + dicPayPosting[key].CrAmount == 0)
                {
                    continue;
                }

                LANRERIAPayrollPostingProcessDetail objPosting = new LANRERIAPayrollPostingProcessDetail();

                if (LANRERIAConvert.ToGuid(branch.id) == Guid.Empty)
                {
                    branch.SetValue(dicPayPosting[key].Branch);
                    division.SetValue(dicPayPosting[key].Division);
                }

                // Every line gets Guid.Empty as its ID.
                objPosting.ID = Guid.Empty.ToString();

                objPosting.Branch.SetValue(dicPayPosting[key].Branch);
                objPosting.Division.SetValue(dicPayPosting[key].Division);
                objPosting.Ledger.SetValue(dicPayPosting[key].Ledger);
                objPosting.SubLedger.SetValue(dicPayPosting[key].SubLedger);
                objPosting.Employee.id = dicPayPosting[key].Employee.id;

                // Employee names come from ds, not from the dictionary; an employee id with no
                // matching row leaves the name unset.
                DataRow[] arrEmployee = ds.Tables[0].Select("EmpID = '" + dicPayPosting[key].Employee.id + "'");
                if (arrEmployee != null && arrEmployee.Length > 0)
                {
                    string empName = LANRERIAConvert.ToString(arrEmployee[0]["EmpName"]);

                    if (LANRERIAValidateData.IsValidString(arrEmployee[0]["EmpTitle"]))
                    {
                        // A non-empty title is put in front with one space, so title T and name N
                        // become "T N".
                        empName = LANRERIAConvert.ToString(arrEmployee[0]["EmpTitle"]) + " " + empName;
                    }

                    objPosting.Employee.name = empName;
                }

                objPosting.Attrib1.SetValue(dicPayPosting[key].Attribute1);
                objPosting.Attrib2.SetValue(dicPayPosting[key].Attribute2);
                objPosting.Attrib3.SetValue(dicPayPosting[key].Attribute3);
                objPosting.Attrib4.SetValue(dicPayPosting[key].Attribute4);
                objPosting.Attrib5.SetValue(dicPayPosting[key].Attribute5);
                objPosting.Attrib6.SetValue(dicPayPosting[key].Attribute6);
                objPosting.Attrib7.SetValue(dicPayPosting[key].Attribute7);
                objPosting.Attrib8.SetValue(dicPayPosting[key].Attribute8);
                objPosting.Attrib9.SetValue(dicPayPosting[key].Attribute9);
                objPosting.Attrib10.SetValue(dicPayPosting[key].Attribute10);

                objPosting.DrAmount = dicPayPosting[key].DrAmount;
                totalDr += objPosting.DrAmount;

                objPosting.CrAmount = dicPayPosting[key].CrAmount;
                totalCr += objPosting.CrAmount;

                objPosting.Error = dicPayPosting[key].Error;

                lstDetail.Add(objPosting);
            }

            // Exact equality of the two double totals ends the method without a balancing line.
            if (totalDr == totalCr)
            {
                return;
            }

            LANRERIAPayrollPostingProcessDetail objDifferencePosting = new LANRERIAPayrollPostingProcessDetail();

            objDifferencePosting.ID = Guid.Empty.ToString();
            objDifferencePosting.Branch.SetValue(branch);
            objDifferencePosting.Division.SetValue(division);

            // Only the ledger part of the default round-off account is copied; the balancing line
            // has no sub-ledger or employee.
            LANRERIALedger objLedger1 = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.RoundOffLedger, out strErrorInfo);
            objDifferencePosting.Ledger.SetValue(objLedger1.Ledger);

            // The gap goes on the smaller side, so Dr 1000.00 against Cr 999.50 produces a Cr of
            // 0.50 and both totals then match.
            if (totalCr > totalDr)
            {
                objDifferencePosting.DrAmount = totalCr - totalDr;
            }
            else
            {
                objDifferencePosting.CrAmount = totalDr - totalCr;
            }

            lstDetail.Add(objDifferencePosting);
        }

        /// <summary>
        /// Posts one pay component for one employee row and returns its signed amount: the amount
        /// when DrCr is 0, its negative when DrCr is 1, and 0 when nothing is posted. The component
        /// decides the source column, the DrCr side and the ledger. The amount, whether read from
        /// the column or passed in, goes with the ledger and key to AllocateAmountAsPerTimeSheet.
        /// </summary>
        private static double AddInDictionaryPayrollPosting(APIExtendedData apiData, LANRERIAPayExtraComponent compIndex, DataRow dr, DataTable dtDistribution,
                                                                      Dictionary<string, PayPosting> dicPayPosting, LANRERIALedger ledger, double amount, bool WithEmpDetail, out string strErrorInfo)
        {
            Guid branchID = LANRERIAConvert.ToGuid(dr["BranchID"]);
            Guid divisionID = LANRERIAConvert.ToGuid(dr["DivisionID"]);
            Guid deptID = LANRERIAConvert.ToGuid(dr["DeptID"]);
            int salaryWages = LANRERIAConvert.ToInt32(dr["SalaryWages"]);

            // A null ledger becomes an empty one so the id checks below work. Most branches
            // replace it with the mapped ledger, while AddDrDeduction keeps the one passed in.
            if (ledger == null)
            {
                ledger = new LANRERIALedger();
            }

            // Key segments are filled in two steps: division and branch now, ledger and sub-ledger
            // once the ledger is known. An empty GUID gives an empty segment, so a row with no
            // division yields "|B|L|S|{EmpID}". The {EmpID} placeholder is not replaced here and
            // stays in the key passed to AllocateAmountAsPerTimeSheet.
            string key = "{DivisionID}|{BranchID}|{LedgerID}|{SubLedgerID}|{EmpID}";
            key = key.Replace("{DivisionID}", LANRERIAConvert.ToGuid(dr["DivisionID"]) == Guid.Empty ? "" : LANRERIAConvert.ToString(dr["DivisionID"]));
            key = key.Replace("{BranchID}", LANRERIAConvert.ToGuid(dr["BranchID"]) == Guid.Empty ? "" : LANRERIAConvert.ToString(dr["BranchID"]));

            int DrCr = 0;

            string strColumnName = string.Empty;
            // Fetched on every call; it supplies the leave benefit and the DrCr side of earned
            // allowances.
            FCANCompanyPayrollSetup companyConfig = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo);

            // Statutory and deduction components have a fixed column and side and always take the
            // mapped ledger. A missing mapping is caught by the empty-ledger check after the
            // branches.
            if (compIndex == LANRERIAPayExtraComponent.WelfareFundDeductionEmp)
            {
                DrCr = 1;
                strColumnName = "LWFDeductionEmployerAmount";
                ledger = GetPayrollPostingGL(apiData, compIndex, branchID, divisionID, deptID, salaryWages, out strErrorInfo);
            }
            else if (compIndex == LANRERIAPayExtraComponent.WelfareFundEmployer)
            {
                DrCr = 0;
                strColumnName = "LWFEmployerAmount";
                ledger = GetPayrollPostingGL(apiData, compIndex, branchID, divisionID, deptID, salaryWages, out strErrorInfo);
            }
            else if (compIndex == LANRERIAPayExtraComponent.ProfessionalTaxDeduction)
            {
                DrCr = 1;
                strColumnName = "PTDeduction";
                ledger = GetPayrollPostingGL(apiData, compIndex, branchID, divisionID, deptID, salaryWages, out strErrorInfo);
            }
            else if (compIndex == LANRERIAPayExtraComponent.TaxDeductionAtSource)
            {
                DrCr = 1;
                strColumnName = "TDSDeduction";
                ledger = GetPayrollPostingGL(apiData, compIndex, branchID, divisionID, deptID, salaryWages, out strErrorInfo);
            }
            else if (compIndex == LANRERIAPayExtraComponent.LoanPayableDeduction)
            {
                DrCr = 1;
                strColumnName = "LoanDeduction";
                ledger = GetPayrollPostingGL(apiData, compIndex, branchID, divisionID, deptID, salaryWages, out strErrorInfo);
            }
            else if (compIndex == LANRERIAPayExtraComponent.ESICContribution)
            {
                DrCr = 1;
                strColumnName = "EmployerESI";
                ledger = GetPayrollPostingGL(apiData, compIndex, branchID, divisionID, deptID, salaryWages, out strErrorInfo);
            }
            else if (compIndex == LANRERIAPayExtraComponent.PFContribution)
            {
                DrCr = 1;
                strColumnName = "EmployerPFTotal";
                ledger = GetPayrollPostingGL(apiData, compIndex, branchID, divisionID, deptID, salaryWages, out strErrorInfo);
            }
            else if (compIndex == LANRERIAPayExtraComponent.AddDrDeduction)
            {
                // No column and no lookup here: the amount and ledger come from the caller's
                // deduction row.
                DrCr = 1;
            }
            else if (compIndex == LANRERIAPayExtraComponent.ESICDeduction)
            {
                strColumnName = "ESIDeduction";
                DrCr = 1;
                ledger = GetPayrollPostingGL(apiData, compIndex, branchID, divisionID, deptID, salaryWages, out strErrorInfo);
            }
            else if (compIndex == LANRERIAPayExtraComponent.PFDeduction)
            {
                strColumnName = "PFDeduction";
                DrCr = 1;
                ledger = GetPayrollPostingGL(apiData, compIndex, branchID, divisionID, deptID, salaryWages, out strErrorInfo);
            }
            else if (compIndex == LANRERIAPayExtraComponent.LeaveMoney1)
            {
                strColumnName = "LeaveBenifits";
                DrCr = 0;

                // Without a valid LeaveBenefit1 the ledger stays empty, and the component returns
                // 0 at the ledger check below.
                if (LANRERIAValidateData.IsValidGUID(companyConfig.Configuration.LeaveBenefit1))
                {
                    LANRERIAWebLeaveMasterInfo leaveInfo = LANRERIAWebServiceStaticData.GetLeaveMasterInfo(apiData, companyConfig.Configuration.LeaveBenefit1, out strErrorInfo);
                    ledger.CopyFrom(leaveInfo.Ledger, leaveInfo.SubLedger);
                }
            }
            else
            {
                // The remaining components look up the mapping first and stop at once when none
                // exists, before any column name is chosen.
                ledger = GetPayrollPostingGL(apiData, compIndex, branchID, divisionID, deptID, salaryWages, out strErrorInfo);

                if (!LANRERIAValidateData.IsValidGUID(ledger.Ledger.id))
                {
                    return 0;
                }

                // This range test treats every enum member valued between EarnedAllowanceOne and
                // EarnedAllowanceTwenty as an allowance.
                if (compIndex >= LANRERIAPayExtraComponent.EarnedAllowanceOne && compIndex <= LANRERIAPayExtraComponent.EarnedAllowanceTwenty)
                {
                    // Allowances read the column named "Misc" plus the component's GetHashCode
                    // value, so a value of 7 reads Misc7. Their side comes from the company setup
                    // through GetDrCrPayrollPosting.
                    strColumnName = "Misc" + compIndex.GetHashCode();
                    DrCr = GetDrCrPayrollPosting(companyConfig, compIndex.GetHashCode());
                }
                else if (compIndex == LANRERIAPayExtraComponent.EmployerESI)
                {
                    strColumnName = "EmployerESI";
                    DrCr = 0;
                }
                else if (compIndex == LANRERIAPayExtraComponent.EmployerPF)
                {
                    strColumnName = "EmployerPFTotal";
                    DrCr = 0;
                }
                else if (compIndex == LANRERIAPayExtraComponent.Incentive)
                {
                    strColumnName = "Incentive";
                    DrCr = 0;
                }
                else if (compIndex == LANRERIAPayExtraComponent.LeaveMoney2)
                {
                    strColumnName = "LeaveBenefit2";
                    DrCr = 0;
                }
                else if (compIndex == LANRERIAPayExtraComponent.OTAmount)
                {
                    strColumnName = "OTAmount";
                    DrCr = 0;
                }
                else if (compIndex == LANRERIAPayExtraComponent.NetSalary)
                {
                    strColumnName = "NetSalary";
                    // A negative net total flips the side and posts its size, so -250 becomes 250
                    // with DrCr 0 and the method returns +250.
                    if (amount >= 0)
                    {
                        DrCr = 1;
                    }
                    else
                    {
                        amount = -amount;
                        DrCr = 0;
                    }
                }
            }

            key = key.Replace("{LedgerID}", LANRERIAConvert.ToGuid(ledger.Ledger.id) == Guid.Empty ? "" : LANRERIAConvert.ToString(ledger.Ledger.id));
            key = key.Replace("{SubLedgerID}", LANRERIAConvert.ToGuid(ledger.Party_SubLedger.id) == Guid.Empty ? "" : LANRERIAConvert.ToString(ledger.Party_SubLedger.id));

            // Components whose ledger is still empty stop here; this covers unmapped statutory
            // items and LeaveMoney1 without a leave benefit.
            if (LANRERIAConvert.ToGuid(ledger.Ledger.id) == Guid.Empty)
            {
                return 0;
            }

            // For every component except AddDrDeduction, the named column must be present in the
            // row and non-zero. For NetSalary that column only acts as this gate, because the
            // posted amount is the total passed in.
            if (compIndex != LANRERIAPayExtraComponent.AddDrDeduction && (string.IsNullOrWhiteSpace(strColumnName) || LANRERIAConvert.ToDouble(dr[strColumnName]) == 0))
            {
                return 0;
            }

            if (compIndex != LANRERIAPayExtraComponent.NetSalary && compIndex != LANRERIAPayExtraComponent.AddDrDeduction)
            {
                // Components read from a column ignore the amount argument and post the row's
                // value.
                amount = LANRERIAConvert.ToDouble(dr[strColumnName]);
            }

            // Splitting the amount and storing it in dicPayPosting happen inside
            // AllocateAmountAsPerTimeSheet, which receives the side, the key and WithEmpDetail.
            AllocateAmountAsPerTimeSheet(apiData, WithEmpDetail, LANRERIAConvert.ToGuid(dr["EmpID"]), ledger, dtDistribution, dr, key, amount, dicPayPosting, DrCr, out strErrorInfo);

            if (DrCr == 0)
            {
                return amount;
            }
            else
            {
                return -amount;
            }
        }
    }
}
