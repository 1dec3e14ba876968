/*
 * Payroll helpers that work out period dates, build SQL sum expressions for salary components, map
 * employee rows to display columns, load the month's attendance grid and run the payroll
 * calculation for one employee row. ProcessPayRoll reads formulas and amounts from a grid row into
 * a PayRollInputs object, calls CalculatePayRoll and copies the results into the detail's
 * SalaryInfo. The position of each row in CompanyPayrollSetup.SalaryStructure, counted from 1, is
 * the number used for the Misc columns, the Misc{n}Cal formula columns and the
 * AdditionMisc/DeductionMisc enum names. Because of this, GetComponentString and both loops in
 * ProcessPayRoll depend on that collection keeping a fixed order.
 */
using System;
using System.Data;

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Data.SqlClient;

using LANRERIAIntUtility;
using StackExchange.Redis;
using MySql.Data.MySqlClient;
using System.Transactions;
using System.ServiceModel;

namespace SyreZa
{
    internal static partial class FWPayrollFunction
    {  
        #region Process Payroll
        /// <summary>
        /// Takes the last day from DateTime.DaysInMonth, so Year 2024 and Month 2 give 29 February
        /// 2024. A month outside 1 to 12 makes the framework throw.
        /// </summary>
        internal static DateTime GetMonthEndDate(int Year, int Month)
        {
            return new DateTime(Year, Month, DateTime.DaysInMonth(Year, Month));
        }

        /// <summary>
        /// Only the month of the company's accounting start date matters here. An April start gives
        /// an April to March year, and any other start month gives the calendar year of Year.
        /// </summary>
        internal static LANRERIAPeriod GetFinPeriod(APIExtendedData apiData, int Month, int Year)
        {
            LANRERIAPeriod ReturnValue = new LANRERIAPeriod();

            string ErrorInfo = "";
            if (LANRERIAConvert.ToDateTimeFromString(LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out ErrorInfo).AccountingPeriod.from_period).Month == 4)
            {
                // January to March belong to the year that began the April before. Month 2 with
                // Year 2024 gives 1 Apr 2023 to 31 Mar 2024, while Month 5 with Year 2024 gives 1
                // Apr 2024 to 31 Mar 2025.
                if (Month <= 3)
                {
                    ReturnValue.FromDate = new DateTime(Year - 1, 4, 1);
                    ReturnValue.ToDate = new DateTime(Year, 3, 31);
                }
                else
                {
                    ReturnValue.FromDate = new DateTime(Year, 4, 1);
                    ReturnValue.ToDate = new DateTime(Year + 1, 3, 31);
                }
            }
            else
            {
                ReturnValue.FromDate = new DateTime(Year, 1, 1);
                ReturnValue.ToDate = new DateTime(Year, 12, 31);
            }

            return ReturnValue;
        }

        /// <summary>
        /// Builds a bracketed SQL expression that adds or subtracts one numbered field for each
        /// salary structure row of the given component type, with ISNULL turning missing values
        /// into zero. When no row matches, the result is "(0)".
        /// </summary>
        internal static string GetComponentString(FCANCompanyPayrollSetup CompanyPayrollSetup, LANRERIASalaryComoponentType ComoponentType, string tableName, string fieldName)
        {
            string ReturnValue = "0";

            // Numbering is 1-based and counts every row, not just matching ones, so the number is
            // the row's position in SalaryStructure and lines up with the Misc columns.
            Int32 SerialNo = 1;
            foreach (FCANCompanyPayrollSetup.LANRERIASalarySetupRow drSetup in CompanyPayrollSetup.SalaryStructure)
            {
                if (drSetup.ComoponentType == ComoponentType)
                {
                    if (drSetup.AddDeduct == LANRERIABillSetupAddDeduct.Add)
                    {
                        ReturnValue += " + ";
                    }
                    else
                    {
                        // Deduct rows are subtracted from the running expression, so the result is
                        // additions minus deductions.
                        ReturnValue += " - ";
                    }

                    // Replace swaps every '0' character in fieldName for the serial number, so the
                    // placeholder is the zero in names such as "Misc0".
                    ReturnValue += " ISNULL(" + tableName + "." + fieldName.Replace("0", SerialNo.ToString()) + ", 0)";
                    // Every matching row adds one signed term, for example
                    // "(0 +  ISNULL(T.Misc2, 0) +  ISNULL(T.Misc4, 0))".
                    SerialNo = SerialNo + 1;
                }
                else
                {
                    // Advances for skipped rows as well, keeping later numbers tied to their
                    // position.
                    SerialNo = SerialNo + 1;
                }
            }

            return "(" + ReturnValue + ")";
        }

        /// <summary>
        /// Copies one employee row into the common columns object, joining each ID with its name
        /// for department, designation, category, grade, branch, division and reporting-to. The row
        /// must contain every column named here, or the DataRow indexer throws.
        /// </summary>
        internal static LANRERIAEmployeeCommonColumns DisplayForEmployeeColumn(DataRow dr)
        {
            LANRERIAEmployeeCommonColumns ReturnValue = new LANRERIAEmployeeCommonColumns();

            string empName = LANRERIAConvert.ToString(dr["EmpName"]);
            // Puts the title in front of the name, separated by a space, only when it is a valid
            // string.
            if (LANRERIAValidateData.IsValidString(dr["EmpTitle"]))
            {
                empName = LANRERIAConvert.ToString(dr["EmpTitle"]) + " " + empName;
            }
            ReturnValue.Name = empName;
            ReturnValue.ID = LANRERIAConvert.ToString(dr["EmpID"]);
            ReturnValue.Code = LANRERIAConvert.ToString(dr["EmpCode"]);
            ReturnValue.CardNo = LANRERIAConvert.ToString(dr["CardNo"]);
            ReturnValue.MappingCode = LANRERIAConvert.ToString(dr["MappingCode"]);
            ReturnValue.Department.SetValue(LANRERIAConvert.ToString(dr["DeptID"]), LANRERIAConvert.ToString(dr["DeptName"]));
            ReturnValue.Designation.SetValue(LANRERIAConvert.ToString(dr["DesigID"]), LANRERIAConvert.ToString(dr["DesigName"]));
            ReturnValue.Category.SetValue(LANRERIAConvert.ToString(dr["CategoryID"]), LANRERIAConvert.ToString(dr["CategoryName"]));
            ReturnValue.Grade.SetValue(LANRERIAConvert.ToString(dr["GradeID"]), LANRERIAConvert.ToString(dr["GradeName"]));
            ReturnValue.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]), LANRERIAConvert.ToString(dr["BranchName"]));
            ReturnValue.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]), LANRERIAConvert.ToString(dr["DivisionName"]));
            ReturnValue.ReportingTo.SetValue(LANRERIAConvert.ToString(dr["ReportingToID"]), LANRERIAConvert.ToString(dr["ReportingToName"]));
            ReturnValue.ESINo = LANRERIAConvert.ToString(dr["ESINo"]);
            ReturnValue.PFNo = LANRERIAConvert.ToString(dr["PFNo"]);
            ReturnValue.JoiningDate = LANRERIAConvert.ToDateTimeString(dr["JoiningDate"]);
            ReturnValue.ConfirmationDate = LANRERIAConvert.ToDateTimeString(dr["ConfirmationDate"]);

            return ReturnValue;
        }

        /// <summary>
        /// Treats null, the database minimum date and any value at exactly 00:00:00 as blank. A
        /// real punch at midnight therefore counts as no time.
        /// </summary>
        internal static bool IsBlankTime(object objTime)
        {
            if (objTime == null)
            {
                return true;
            }
            else
            {
                DateTime TimeA = LANRERIAConvert.ToDateTime(objTime);
                if (TimeA == LANRERIAConvert.DBMinimumDate)
                {
                    return true;
                }
                else if (TimeA.Hour == 0 && TimeA.Minute == 0 && TimeA.Second == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns one row per employee for the monthly attendance screen, or null with
        /// strErrorInfo set when the query fails. Two periods are used: the attendance period
        /// bounds joining date, posting and daily sums, and the payroll period's start bounds the
        /// leaving date.
        /// </summary>
        internal static DataSet DisplayMonthAttendanceProcess(APIExtendedData apiData, Int32 month, Int32 year, LANRERIAEmployeeFilter Filter, out string strErrorInfo)
        {
            strErrorInfo = "";
            LANRERIAPeriod AttenancePeriod = GetPayrollMonthPeriod(apiData, month, year, false);
            LANRERIAPeriod payrollMonthPeriod = GetPayrollMonthPeriod(apiData, month, year, true);

            #region "WhereCondition"
            // Each filter is appended as text after the fixed WHERE conditions and before the
            // ORDER BY.
            string SearchParameter = "";
            SearchParameter += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
            SearchParameter += GetEmployeeFilter(Filter);
            #endregion

            #region "SQLQuery"
            // Misc1 to Misc4, leave, paid-day and OT columns are literal zeros to be filled in on
            // screen. The subqueries sum OT hours, extra days and late-in/early-out deductions
            // from daily attendance within the attendance period. The posting join takes the
            // latest posting effective on or before the period end, and the monthly join takes one
            // existing record for the month and year. NoPay is compared through GetHashCode, which
            // for an int-based enum is its numeric value.
            string sql = " Select " + LANRERIAGuidConstants.strEmpColumn + " MonAtt.ID, Posting.WeeklyOff, 0 as Misc1, 0 as Misc2, 0 as Misc3, 0 as Misc4, " +
                         " Posting.SweeklyOff, 0 as LeaveWithPay, 0 as LeaveWithoutPay, 0 as LeaveBenefit1, 0 as LeaveBenefit2, 0 as PaidDays, 0 as PaidFactor, 0 as OTHours, " +
                         " PayMstShift.SworkTime as ShiftInTime, PayMstShift.EWorkTime as ShiftOutTime, Posting.OffCompensate, " +
                         " Posting.LateInID, Posting.EarlyOutID, " +
                         " (Select Sum(OTHours) From PayEtAttendenceDaily Where EmpID = Emp.ID And ForDate >= LANRERIA_QUERY_FORMATDATE(" + AttenancePeriod.FromDate +
                         ") And ForDate <= LANRERIA_QUERY_FORMATDATE(" + AttenancePeriod.ToDate + ")) as OTHoursCalculated, " +
                         " (Select Sum(ExtraDay) From PayEtAttendenceDaily Where EmpID = Emp.ID And ForDate >= LANRERIA_QUERY_FORMATDATE(" + AttenancePeriod.FromDate +
                         ") And ForDate <= LANRERIA_QUERY_FORMATDATE(" + AttenancePeriod.ToDate + ")) as ExtraDay, " +
                         " (Select Sum(LateInEarlyOutDeduction) From PayEtAttendenceDaily Where EmpID = Emp.ID And ForDate >= LANRERIA_QUERY_FORMATDATE(" + AttenancePeriod.FromDate +
                         ") And ForDate <= LANRERIA_QUERY_FORMATDATE(" + AttenancePeriod.ToDate + ")) as LateInEarlyOutDeduction " +
                         " From PayMstEmployee Emp " +
                         " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + AttenancePeriod.ToDate + ") Order By EffectiveFrom Desc) " +
                         LANRERIAGuidConstants.strEmpJoining +
                         " LEFT OUTER JOIN PayMstShift ON PayMstShift.ID = Posting.ShiftID " +
                         " LEFT OUTER JOIN PayEtAttendenceMonthly MonAtt ON MonAtt.ID = (Select Top 1 ID From PayEtAttendenceMonthly Where EmpID = Emp.ID And Month = " + month + " And Year = " + year + ") " +
                         " Where ISNULL(Emp.Inactive, 0) = 0 And ISNULL(Emp.PayMode, 0) <> " + LANRERIAEmployeePaymentMode.NoPay.GetHashCode() +
                         " And (Emp.LeaveDate IS NULL OR Emp.LeaveDate > LANRERIA_QUERY_FORMATDATE(" + payrollMonthPeriod.FromDate +
                         ")) And Emp.JoiningDate IS NOT NULL And Emp.JoiningDate <= LANRERIA_QUERY_FORMATDATE(" + AttenancePeriod.ToDate + ") " + SearchParameter + " Order By Emp.Name, Emp.ID ";
            #endregion

            DataSet ds = FWDataFunctions.GetMiscData(sql, apiData.db_name, out strErrorInfo, true);
            // The dataset is returned only when GetMiscData reported no error text.
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
            return ds;
        }

        /// <summary>
        /// Runs the payroll calculation for one grid row and writes the results into
        /// det.SalaryInfo. The row must hold PaidDays, PaidFactor, a Misc{n}Cal column for each
        /// salary structure row, OT, leave, holiday, statutory formula, StateISID, StateID, EmpID,
        /// DOB, EOS and Paymode columns. The daily process also needs the deduction and arrear
        /// columns.
        /// </summary>
        internal static void ProcessPayRoll(APIExtendedData apiData, LANRERIAMenuMaster VType, int month, int year, LANRERIAPayrollProcessDetail det, DataRow dr, DataSet dsProfTaxSlab
            , bool KD_CurrencyCase, FCANCompanyPayrollSetup CompanyPayrollSetup)
        {
            Int32 SerialNo;
            PayRollOutputs PayRoll;

            gcPayProcess PayRollProcessType;

            PayRollInputs PayRollInput = new PayRollInputs();

            // The calculation is dated to the last day of the month.
            PayRollInput.Date = LANRERIAConvert.ToDateTimeString(new DateTime(year, month, DateTime.DaysInMonth(year, month)));

            det.PaidDays = LANRERIAConvert.ToDouble(dr["PaidDays"]);
            PayRollInput.PaidFactor = LANRERIAConvert.ToDouble(dr["PaidFactor"]);

            SerialNo = 1;

            // Each structure row n becomes the enum member AdditionMiscN or DeductionMiscN,
            // depending on its AddDeduct, and receives the formula from column Misc{n}Cal.
            foreach (FCANCompanyPayrollSetup.LANRERIASalarySetupRow drSetup in CompanyPayrollSetup.SalaryStructure)
            {
                if (drSetup.AddDeduct == LANRERIABillSetupAddDeduct.Deduct)
                {
                    Enum.TryParse<gcPayProcess>("DeductionMisc" + SerialNo, out PayRollProcessType);
                }
                else
                {
                    Enum.TryParse<gcPayProcess>("AdditionMisc" + SerialNo, out PayRollProcessType);
                }

                PayRollInput.Component.GetComponent(PayRollProcessType).Calculation = LANRERIAConvert.ToString(dr["Misc" + SerialNo + "Cal"]);

                SerialNo = SerialNo + 1;
            }

            // Only the daily payroll menu supplies fixed amounts for finance, loan, arrear and
            // both LWF parts. Other menus leave these inputs untouched.
            if (VType == LANRERIAMenuMaster.frmPayrollProcessDaily)
            {
                PayRollInput.Component.FinanaceDeduction.Value = LANRERIAConvert.ToDouble(dr["FinDebitDeduction"]);
                PayRollInput.Component.Loan.Value = LANRERIAConvert.ToDouble(dr["LoanDeduction"]);
                PayRollInput.Component.Arrear.Value = LANRERIAConvert.ToDouble(dr["Arrear"]);
                PayRollInput.Component.LWF.Value = LANRERIAConvert.ToDouble(dr["LWFAmount"]);
                PayRollInput.Component.LWFEmployer.Value = LANRERIAConvert.ToDouble(dr["LWFEmployerAmount"]);
            }

            // Any nonzero EOS flag marks the detail "EOS". Otherwise Status keeps whatever it
            // already held.
            if (LANRERIAConvert.ToInt32(dr["EOS"]) != 0)
            {
                det.Status = "EOS";
            }

            det.OTHours = LANRERIAConvert.ToDouble(dr["OTHours"]);
            PayRollInput.Component.OverTime.Calculation = LANRERIAConvert.ToString(dr["OTCal"]);
            PayRollInput.OTHours = LANRERIAConvert.ToDouble(dr["OTHours"]);

            PayRollInput.HoliDays = LANRERIAConvert.ToDouble(dr["Holidays"]);

            PayRollInput.Component.LeaveEL.Value = LANRERIAConvert.ToDouble(dr["LeaveEL"]);
            PayRollInput.Component.LeaveCL.Value = LANRERIAConvert.ToDouble(dr["LeaveCL"]);
            PayRollInput.Component.LeaveSL.Value = LANRERIAConvert.ToDouble(dr["LeaveSL"]);

            PayRollInput.Component.LeaveIndemnity.Value = LANRERIAConvert.ToDouble(dr["LeaveIndemnity"]);

            PayRollInput.Component.ESI.Calculation = LANRERIAConvert.ToString(dr["ESICal"]);

            PayRollInput.Component.NPS.Calculation = LANRERIAConvert.ToString(dr["NPSCal"]);

            PayRollInput.Component.PF.Calculation = LANRERIAConvert.ToString(dr["PFCal"]);

            PayRollInput.Component.ProfessionalTax.Calculation = LANRERIAConvert.ToString(dr["ProfTaxCal"]);

            // Copies only the professional tax slabs whose StateISID matches the employee's. If
            // the slab dataset is not valid or nothing matches, no slabs are added.
            if (!LANRERIAValidateData.IsNotValidDataSet(dsProfTaxSlab))
            {
                DataRow[] drFind = dsProfTaxSlab.Tables[0].Select("StateISID = " + LANRERIAConvert.ToInt32(dr["StateISID"]));

                if (drFind != null && drFind.Length != 0)
                {
                    foreach (DataRow drSlab in drFind)
                    {
                        LANRERIAWebProfessionalTaxSlabInfo objSlab = new LANRERIAWebProfessionalTaxSlabInfo();
                        objSlab.ID = LANRERIAConvert.ToString(drSlab["ID"]);
                        objSlab.FromAmount = LANRERIAConvert.ToDouble(drSlab["FromAmount"]);
                        objSlab.ToAmount = LANRERIAConvert.ToDouble(drSlab["ToAmount"]);
                        objSlab.TaxRate = LANRERIAConvert.ToDouble(drSlab["TaxRate"]);
                        // The stored integer is cast directly to LANRERIAMonth.
                        objSlab.SpecialMonth = (LANRERIAMonth)LANRERIAConvert.ToInt32(drSlab["SpecialMonth"]);
                        objSlab.SpecialAmount = LANRERIAConvert.ToDouble(drSlab["SpecialAmount"]);

                        PayRollInput.drArrayProfessionalTaxSlab.Add(objSlab);
                    }
                }
            }

            PayRollInput.EmployeeID = LANRERIAConvert.ToString(dr["EmpID"]);
            PayRollInput.StateID = LANRERIAConvert.ToString(dr["StateID"]);
            PayRollInput.CalledFromMenu = VType;
            // The column is optional and is read only when the row has it. Any positive value
            // means true.
            if (dr.Table.Columns.Contains("ESIDeductInPreviousMonth"))
            {
                PayRollInput.ESIDeductInPreviousMonth = LANRERIAConvert.ToInt32(dr["ESIDeductInPreviousMonth"]) > 0;
            }
            PayRollInput.DateOfBirth = LANRERIAConvert.ToDateTimeString(dr["DOB"]);

            PayRoll = CalculatePayRoll(apiData, PayRollInput, null);
            // Repeats the same row-to-enum mapping as the first loop so that each computed Misc
            // value is stored under the same serial number its formula came from.
            SerialNo = 1;
            foreach (FCANCompanyPayrollSetup.LANRERIASalarySetupRow drSetup in CompanyPayrollSetup.SalaryStructure)
            {
                if (drSetup.AddDeduct == LANRERIABillSetupAddDeduct.Deduct)
                {
                    Enum.TryParse<gcPayProcess>("DeductionMisc" + SerialNo, out PayRollProcessType);
                }
                else
                {
                    Enum.TryParse<gcPayProcess>("AdditionMisc" + SerialNo, out PayRollProcessType);
                }

                det.SalaryInfo.SetMiscValue(SerialNo, PayRoll.Component.GetComponent(PayRollProcessType).Value);

                SerialNo = SerialNo + 1;
            }

            // Arrear is written back only in the daily process, the same mode in which it was read
            // in.
            if (VType == LANRERIAMenuMaster.frmPayrollProcessDaily)
            {
                det.SalaryInfo.Arrear = PayRoll.Component.Arrear.Value;
            }


            // Copies every remaining computed component into the detail. The Misc members are
            // skipped because the loop above already stored them.
            foreach (gcPayProcess ptype in Enum.GetValues(typeof(gcPayProcess)))
            {
                if (ptype.ToString().StartsWith("AdditionMisc") || ptype.ToString().StartsWith("DeductionMisc"))
                {
                    continue;
                }

                switch (ptype)
                {
                    case gcPayProcess.OvertimeHours:
                    case (gcPayProcess.OverTimeBenefit):
                    case (gcPayProcess.LWFEmployer):
                    case (gcPayProcess.LWFCalculated):
                    case (gcPayProcess.TriggerC100):
                    case (gcPayProcess.TriggerYTE):
                    case (gcPayProcess.TilDate):
                        {
                            // Inside a switch, continue moves on to the next ptype of the foreach,
                            // so these members are never written to the detail.
                            continue;
                        }
                    default:
                        break;
                }

                double a = 0;

                // For an arrear process the detail already holds the earlier salary, so only the
                // difference is stored. A recomputed 12,000 against a stored 10,000 leaves 2,000.
                if (VType == LANRERIAMenuMaster.frmArrearSalaryProcess)
                {
                    a = PayRoll.Component.GetComponent(ptype).Value - det.SalaryInfo.GetValue(ptype);
                }
                else
                {
                    a = PayRoll.Component.GetComponent(ptype).Value;
                }

                det.SalaryInfo.SetValue(ptype, a);

                // With KD_CurrencyCase set and Paymode 0, once NetAmount has been written,
                // NetPayable is recalculated through CalculateAmountAsPerKD.
                if (KD_CurrencyCase && LANRERIAConvert.ToInt32(dr["Paymode"]) == 0 && ptype == gcPayProcess.NetAmount)
                {
                    det.SalaryInfo.NetPayable = CalculateAmountAsPerKD(det.SalaryInfo.NetPayable);
                }
            }
        }
        #endregion
    }
}
