/*
 * Turns an employee's leave, tour and holiday rows into per-day or per-state maps for a payroll
 * period, derives the day factors used to pay or deduct leave, and fills a TDS data row with gross
 * salary, exemptions, tax and the monthly deduction. The leave-factor path runs
 * GetPaidFactorForOpeningLeave → GetLeavePaymentRateFactor → GetLeaveDeductionBasedOn and, for
 * working-day leaves, GetWorkingDaysinPeriod, which subtracts GetWeeklyoffinPeriod and
 * GetTotalHolidays from the period length. CalculateTDSProcess reads and overwrites columns of the
 * DataRow it is given, calling GetConveyance and GetHRA for two exemptions. Company setup comes
 * from LANRERIAWebServiceStaticData on each call, and the position of each salary setup row picks
 * the matching numbered Misc column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANRERIAIntUtility;

namespace SyreZa
{
    static partial class FWPayrollFunction
    {
        /// <summary>
        /// Maps each day of the period that falls inside an employee leave to that leave's VID and
        /// LeaveID, in that order in the array. Returns null when the query gives no valid dataset,
        /// so callers must check for null before use; strErrorInfo holds whatever the data call
        /// reported.
        /// </summary>
        internal static Dictionary<DateTime, Guid[]> GetListLeaves(APIExtendedData apiData, Guid employeeID, LANRERIAPeriod period, out string strErrorInfo)
        {
            strErrorInfo = "";
            string strWhereClause = string.Empty;
            strWhereClause += " And PayEtLeave.EmpID = '" + employeeID + "' ";
            DataSet dsLeaves = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectLeaveForEmployee,
                                    apiData.db_name, new Object[] { strWhereClause }, false, out strErrorInfo, true);
            if (LANRERIAValidateData.IsNotValidDataSet(dsLeaves))
            {
                return null;
            }

            Dictionary<DateTime, Guid[]> leaves = new Dictionary<DateTime, Guid[]>();
            // First pass adds days, from rows whose Period is zero or more; the second pass below
            // removes days, from rows whose Period is zero or less, so removals always act on the
            // finished set of added days.
            foreach (var row in dsLeaves.Tables[0].Rows.OfType<DataRow>())
            {
                if(LANRERIAConvert.ToInt32(row["Period"]) < 0)
                {
                    continue;
                }
                DateTime fromDate = LANRERIAConvert.ToDateTime(row["FromDate"]);
                DateTime toDate = LANRERIAConvert.ToDateTime(row["ToDate"]);
                // Both ends are inclusive: a leave whose FromDate and ToDate differ by two days
                // adds up to three entries, one for each day the period covers.
                for (DateTime dt = fromDate; dt <= toDate; dt = dt.AddDays(1))
                {
                    if (period.IsCover(dt, true))
                    {
                        // When leaves overlap, the row read first keeps the day; later rows never
                        // replace its Guids.
                        if (!leaves.ContainsKey(dt))
                        {
                            leaves.Add(dt, new Guid[] { LANRERIAConvert.ToGuid(row["VID"]), LANRERIAConvert.ToGuid(row["LeaveID"]) });
                        }
                    }
                }
            }

            foreach (var row in dsLeaves.Tables[0].Rows.OfType<DataRow>())
            {
                if (LANRERIAConvert.ToInt32(row["Period"]) > 0)
                {
                    continue;
                }
                DateTime fromDate = LANRERIAConvert.ToDateTime(row["FromDate"]);
                DateTime toDate = LANRERIAConvert.ToDateTime(row["ToDate"]);
                // This walks from ToDate up to FromDate, so it only visits days when ToDate is on
                // or before FromDate; each visited day inside the period is dropped from the map
                // if present.
                for (DateTime dt = toDate; dt <= fromDate; dt = dt.AddDays(1))
                {
                    if (period.IsCover(dt, true))
                    {
                        if (leaves.ContainsKey(dt))
                        {
                            leaves.Remove(dt);
                        }
                    }
                }
            }
            return leaves;
        }

        /// <summary>
        /// Maps each day of the period inside one of the employee's tours to that tour row's ID,
        /// using PeriodFrom and PeriodTo as inclusive bounds. Returns null on an invalid dataset;
        /// strErrorInfo comes straight from the data call.
        /// </summary>
        internal static Dictionary<DateTime, Guid> GetListTours(APIExtendedData apiData, Guid employeeID, LANRERIAPeriod period, out string strErrorInfo)
        {
            string strWhereClause = string.Empty;
            strWhereClause += " And PayETEmpGP_TT_Tour.EmpID = '" + employeeID + "' ";
            DataSet dsTours = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectTourList,
                                    apiData.db_name, new Object[] { strWhereClause }, false, out strErrorInfo, true);
            if (LANRERIAValidateData.IsNotValidDataSet(dsTours))
            {
                return null;
            }

            Dictionary<DateTime, Guid> tours = new Dictionary<DateTime, Guid>();
            foreach (var row in dsTours.Tables[0].Rows.OfType<DataRow>())
            {
                DateTime fromDate = LANRERIAConvert.ToDateTime(row["PeriodFrom"]);
                DateTime toDate = LANRERIAConvert.ToDateTime(row["PeriodTo"]);
                for (DateTime dt = fromDate; dt <= toDate; dt = dt.AddDays(1))
                {
                    if (period.IsCover(dt, true))
                    {
                        // With overlapping tours the first row read owns the day.
                        if (!tours.ContainsKey(dt))
                        {
                            tours.Add(dt, LANRERIAConvert.ToGuid(row["ID"]));
                        }
                    }
                }
            }
            return tours;
        }


        /// <summary>
        /// Groups the division's holidays by StateID as lists of day-of-month numbers that fall in
        /// the payroll month given by month and year. The list is not deduplicated, so overlapping
        /// holiday rows put the same day number in twice. Returns null when the query gives no
        /// valid dataset.
        /// </summary>
        internal static Dictionary<Guid, List<int>> GetListHolidays(APIExtendedData apiData, int month, int year)
        {
            LANRERIAPeriod monthPeriod = GetPayrollMonthPeriod(apiData, month, year, true);

            string strErrorInfo = "";
            string strWhereClause = string.Empty;
            DataSet dsHolidays = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayHolidaysForDivision,
                                    apiData.db_name,
                                    new Object[] { apiData.division_id }, false, out strErrorInfo, true);
            if (LANRERIAValidateData.IsNotValidDataSet(dsHolidays))
            {
                return null;
            }

            Dictionary<Guid, List<int>> holidays = new Dictionary<Guid, List<int>>();
            foreach (var row in dsHolidays.Tables[0].Rows.OfType<DataRow>())
            {
                Guid stateID = LANRERIAConvert.ToGuid(row["StateID"]);
                // A state gets an entry as soon as it has any row, so a state whose holidays all
                // fall outside the month maps to an empty list rather than being absent.
                if (!holidays.ContainsKey(stateID))
                {
                    holidays.Add(stateID, new List<int>());
                }

                LANRERIAPeriod holiday = new LANRERIAPeriod();
                holiday.FromDate = LANRERIAConvert.ToDateTime(row["FromDate"]);
                holiday.ToDate = LANRERIAConvert.ToDateTime(row["ToDate"]);
                // A Type 0 row is tested as a whole period against the month, and only its
                // FromDate day number is recorded.
                if (LANRERIAConvert.ToInt32(row["Type"]) == 0) //one day
                {
                    if (monthPeriod.IsCover(holiday, true))
                    {
                        holidays[stateID].Add(holiday.FromDate.Day);
                    }
                }
                else //more day(s)
                {
                    // Other types are expanded day by day, so a holiday that runs across a month
                    // boundary contributes only the days inside this month.
                    for (DateTime dt = holiday.FromDate; dt <= holiday.ToDate; dt = dt.AddDays(1))
                    {
                        if (monthPeriod.IsCover(dt, true))
                        {
                            holidays[stateID].Add(dt.Day);
                        }
                    }
                }
            }
            return holidays;
        }

        /// <summary>
        /// Evaluates the row's LeaveCalculation formula over the row's salary values and scales the
        /// result by the leave payment rate factor. Returns 0 when the row is null or has no valid
        /// formula.
        /// </summary>
        internal static Double GetPaidFactorForOpeningLeave(APIExtendedData apiData, DataRow dr, out string strErrorInfo)
        {
            strErrorInfo = "";
            if (dr == null || !LANRERIAValidateData.IsValidString(dr["LeaveCalculation"]))
            {
                return (double)0;
            }

            Dictionary<string, double> parameter = new Dictionary<string, double>();
            int iDivide = 1;
            // Each salary setup alias is bound to MiscValueN, where N is the row's 1-based
            // position in SalaryStructure; with aliases BASIC and HRA and MiscValue1 = 1000,
            // MiscValue2 = 400, the formula sees {BASIC: 1000, HRA: 400}. Dictionary.Add throws if
            // two setup rows share an alias.
            List<FCANCompanyPayrollSetup.LANRERIASalarySetupRow> salaries = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo).SalaryStructure;
            foreach (FCANCompanyPayrollSetup.LANRERIASalarySetupRow setup in salaries)
            {
                parameter.Add(setup.Alias, LANRERIAConvert.ToDouble(dr["MiscValue" + iDivide]));
                iDivide++;
            }

            Double total = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(LANRERIAConvert.ToString(dr["LeaveCalculation"]), parameter));

            // No payroll period is passed, so a calendar-day leave uses the fixed factor rather
            // than one over the period length.
            total *= GetLeavePaymentRateFactor(
                apiData,
                LANRERIAConvert.ToGuid(dr["EmpID"]),
                LANRERIAConvert.ToGuid(dr["StateID"]),
                LANRERIAConvert.ToGuid(dr["LeaveID"]),
                null,
                out strErrorInfo);

            return total;
        }

        /// <summary>
        /// Returns the fraction of a salary unit paid or deducted per leave day, chosen by the
        /// leave's deduction basis. Returns 0 when company info cannot be read.
        /// </summary>
        internal static Double GetLeavePaymentRateFactor(APIExtendedData apiData, Guid EmpID, Guid StateID, Guid LeaveID, LANRERIAPeriod payrollPeriod, out string strErrorInfo)
        {
            strErrorInfo = "";
            FCANCompanyInfo info = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return (double)0;
            }

            LANRERIALeaveDeductionBasedOn leaveDeductionBasedOn = GetLeaveDeductionBasedOn(apiData, LeaveID, out strErrorInfo);

            if (leaveDeductionBasedOn == LANRERIALeaveDeductionBasedOn.CalendarDays)
            {
                if (payrollPeriod == null)
                {
                    // With no payroll period the calendar-day factor is this fixed constant.
                    return 0.032876712328767124;
                }
                else
                {
                    // For a 30-day payroll period this gives 1 / 30 ≈ 0.0333.
                    return 1.0 / payrollPeriod.Days;
                }
            }
            else if (leaveDeductionBasedOn == LANRERIALeaveDeductionBasedOn.WorkingDays)
            {
                // The divisor counts working days over the company accounting period, not over
                // payrollPeriod; a working-day count of 0 gives positive infinity because this is
                // floating-point division.
                return 1.0 / GetWorkingDaysinPeriod(apiData, EmpID, StateID, new LANRERIAPeriod(info.AccountingPeriod), out strErrorInfo);
            }
            else if (leaveDeductionBasedOn == LANRERIALeaveDeductionBasedOn.FixedDays)
            {
                //hard code check for new configuration "fixed days in colum 30 days " and earlier configuration did not have colum for fixed days
                if (LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo).Configuration.NoOfFixedDays != 0)
                {
                    // A setup with NoOfFixedDays = 26 gives 1 / 26 ≈ 0.0385.
                    return 1.0 / LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo).Configuration.NoOfFixedDays;
                }
                else
                {
                    return 0.032876712328767124;
                }
            }

            // Any other basis, including Default when the company setting is itself Default, falls
            // back to the same fixed factor.
            return 0.032876712328767124;
        }

        /// <summary>
        /// Counts working days as the period length minus weekly offs and the state's holidays.
        /// Returns 0 when strErrorInfo is set after both helper calls.
        /// </summary>
        internal static Double GetWorkingDaysinPeriod(APIExtendedData apiData, Guid EmpID, Guid StateID, LANRERIAPeriod payrollPeriod, out string strErrorInfo)
        {
            strErrorInfo = "";
            double weeklyOffInPeriod = GetWeeklyoffinPeriod(apiData, EmpID, payrollPeriod, out strErrorInfo);
            Dictionary<Guid, double> holidays = GetTotalHolidays(apiData, payrollPeriod, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return (double)0;
            }

            if (holidays != null && holidays.ContainsKey(StateID))
            {
                weeklyOffInPeriod += holidays[StateID];
            }

            // For a 31-day period with 4 weekly offs and a state total of 2.5 holiday days, the
            // result is 31 - 4 - 2.5 = 24.5.
            return payrollPeriod.Days - weeklyOffInPeriod;
        }

        /// <summary>
        /// Totals, per StateID, the division's holiday days that fall in payrollPeriod. Returns
        /// null when the query reports an error or gives no valid dataset.
        /// </summary>
        internal static Dictionary<Guid, Double> GetTotalHolidays(APIExtendedData apiData, LANRERIAPeriod payrollPeriod, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayHolidaysForDivision, apiData.db_name, new Object[] { apiData.division_id }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return null;
            }

            Dictionary<Guid, double> noofHolidays = new Dictionary<Guid, double>();
            foreach (var row in ds.Tables[0].Rows.OfType<DataRow>())
            {
                Guid stateID = LANRERIAConvert.ToGuid(row["StateID"]);
                // Every state with a holiday row gets a key, even if its total stays 0.
                if (!noofHolidays.ContainsKey(stateID))
                {
                    noofHolidays.Add(stateID, 0);
                }

                DateTime fromDate = LANRERIAConvert.ToDateTime(row["FromDate"]);
                DateTime toDate = LANRERIAConvert.ToDateTime(row["ToDate"]);
                // A Type 0 row counts as half a day and only when its FromDate lies in the period;
                // ToDate is not looked at for this type.
                if (LANRERIAConvert.ToInt32(row["Type"]) == 0)
                {
                    if (payrollPeriod.IsCover(fromDate, true))
                    {
                        noofHolidays[stateID] += 0.5;
                    }
                }
                else //more day(s)
                {
                    // Other types count one for each covered day, so two full-day rows on the same
                    // day count 2.
                    for (DateTime dt = fromDate; dt <= toDate; dt = dt.AddDays(1))
                    {
                        if (payrollPeriod.IsCover(dt, true))
                        {
                            noofHolidays[stateID] += 1;
                        }
                    }
                }
            }
            return noofHolidays;
        }

        /// <summary>
        /// Counts days in payrollPeriod that fall on the weekly off days. A period starting at the
        /// database minimum date is treated as unset and yields 0.
        /// </summary>
        private static double GetWeeklyoffinPeriod(APIExtendedData apiData, Guid EmpID, LANRERIAPeriod payrollPeriod, out string strErrorInfo)
        {
            strErrorInfo = "";
            if (payrollPeriod.FromDate == LANRERIAConvert.DBMinimumDate)
            {
                return 0;
            }

            int weeklyOff = -1;
            int secondWeeklyOff = -1;
            //Reason: POT setup must be consistent across commonWeeklyOff and weeklyOff.
            //So making commonweelklyoff override weeklyoff as it is the common setting for all employees.
            if (LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo).Configuration.CommonWeeklyOff != LANRERIACommonWeeklyOff.None) //if common weekly off not none then use it as weekly off
            {
                // The common setting's enum value minus one is compared with DayOfWeek numbers,
                // which run from Sunday = 0 to Saturday = 6; only one off day applies in this
                // branch, as secondWeeklyOff stays -1.
                weeklyOff = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo).Configuration.CommonWeeklyOff.GetHashCode() - 1;
            }
            else
            {
                // Without a common setting, the employee's posting gives up to two off days, and
                // -1 disables either one.
                LANRERIAWebEmployeeMasterInfo info = LANRERIAWebServiceStaticData.GetEmployeeMasterInfo(apiData, EmpID.ToString(), out strErrorInfo);
                weeklyOff = info.PostingInfo.WeeklyOff;
                secondWeeklyOff = info.PostingInfo.SecondWeeklyOff;
            }

            double total = 0;
            for (DateTime dt = payrollPeriod.FromDate; dt <= payrollPeriod.ToDate; dt = dt.AddDays(1))
            {
                // && binds tighter than ||, so this reads (first off day set and matches) or
                // (second off day set and matches); a 28-day period with one off day set counts 4.
                if (weeklyOff != -1 && dt.DayOfWeek.GetHashCode() == weeklyOff
                    || secondWeeklyOff != -1 && dt.DayOfWeek.GetHashCode() == secondWeeklyOff)
                {
                    total++;
                }
            }
            return total;
        }

        /// <summary>
        /// Resolves the deduction basis for a leave: an empty LeaveID, a missing leave master
        /// record, or a leave set to Default all fall back to the company configuration, and
        /// otherwise the leave's own basis is used.
        /// </summary>
        internal static LANRERIALeaveDeductionBasedOn GetLeaveDeductionBasedOn(APIExtendedData apiData, Guid LeaveID, out string strErrorInfo)
        {
            strErrorInfo = "";
            if (LeaveID == Guid.Empty)
            {
                return LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo).Configuration.LeaveDeductionBasedOn;
            }

            LANRERIAWebLeaveMasterInfo leaveInfo = LANRERIAWebServiceStaticData.GetLeaveMasterInfo(apiData, LeaveID.ToString(), out strErrorInfo);
            if (leaveInfo == null || leaveInfo.DeductionBasedOn == LANRERIALeaveDeductionBasedOn.Default)
            {
                return LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo).Configuration.LeaveDeductionBasedOn;
            }

            return leaveInfo.DeductionBasedOn;
        }

        /// <summary>
        /// Builds a SQL expression that sums or subtracts, per salary setup row of the given type,
        /// the numbered column in tableName. With fieldName "Misc0Paid", table "T" and rows (type
        /// X, Add), (type Y), (type X, Deduct), the result is "(0 +  ISNULL(T.Misc1Paid, 0) -
        /// ISNULL(T.Misc3Paid, 0))".
        /// </summary>
        internal static string GetComponentString(APIExtendedData apiData, LANRERIASalaryComoponentType ComoponentType, string tableName, string fieldName, out string strErrorInfo)
        {
            string strComponents = "0";
            int index = 1;
            List<FCANCompanyPayrollSetup.LANRERIASalarySetupRow> salaries = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo).SalaryStructure;
            foreach (FCANCompanyPayrollSetup.LANRERIASalarySetupRow setup in salaries)
            {
                if (setup.ComoponentType == ComoponentType)
                {
                    if (setup.AddDeduct == LANRERIABillSetupAddDeduct.Add)
                    {
                        strComponents += " + ";
                    }
                    else
                    {
                        strComponents += " - ";
                    }

                    // Every '0' character in fieldName is replaced by the position, so the
                    // template must have its only zero where the number goes.
                    strComponents += " ISNULL(" + tableName + "." + fieldName.Replace("0", index.ToString()) + ", 0)";
                    // Every setup row of the given type is used. With no match the result
                    // is "(0)".
                }

                // The position advances for every setup row, matched or not, so column numbers
                // stay aligned with the full SalaryStructure order.
                index++;
            }

            return "(" + strComponents + ")";
        }

        /// <summary>
        /// Recomputes a year's income tax for one employee row and writes every intermediate figure
        /// back into dr, ending with the Deduct amount for this month. Later steps read columns
        /// written by earlier ones, so the order of assignments matters. Returns without changes
        /// when company info fails to load.
        /// </summary>
        internal static void CalculateTDSProcess(APIExtendedData apiData, DataRow dr, bool blnProcess, double perquisiteProvision, LANRERIAPeriod monthPeriod, out string strErrorInfo)
        {
            LANRERIARoundOFF roundOff = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo).Statutory.TDSRoundOff;
            FCANCompanyInfo info = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            DateTime empDateJoining = LANRERIAConvert.ToDateTime(dr["JoiningDate"]);
            double perqProvPartialMonth = 1;
            DateTime accPeriodFrom = LANRERIAConvert.ToDateTimeFromString(info.AccountingPeriod.from_period);
            DateTime accPeriodTo = LANRERIAConvert.ToDateTimeFromString(info.AccountingPeriod.to_period);
            // When the employee joined after the accounting period started, exemption limits are
            // scaled by completed months to period end over 12: joining 180 days before period end
            // gives 180 / 30 = 6 and a factor of 0.5. A result of 0 months leaves the factor at 1.
            if (empDateJoining != LANRERIAConvert.DBMinimumDate && accPeriodFrom < empDateJoining)
            {
                int iCompleteMonths = LANRERIAConvert.ToInt32(((accPeriodTo.Subtract(empDateJoining)).TotalDays) / 30);
                if (iCompleteMonths > 0)
                {
                    perqProvPartialMonth = (double)iCompleteMonths / 12;
                }
            }
            //Section 10 Conditions
            double Deduction80GMedical = LANRERIAConvert.ToDouble(dr["ExemptedMedical"]) * perqProvPartialMonth;
            double Deduction80CAmount = LANRERIAConvert.ToDouble(dr["Deduction80CAllowed"]);
            double Deduction80CCDAmount = LANRERIAConvert.ToDouble(dr["Deduction80CCDAllowed"]);
            double Deduction87ALimit = LANRERIAConvert.ToDouble(dr["Deduction87ALimit"]);
            // Sex 0 selects the "_Male" exemption and slab columns, and any other value selects
            // "_Female"; the tax rates themselves are shared.
            string strSex = (LANRERIAConvert.ToInt32(dr["Sex"]) == 0) ? "Male" : "Female";
            double exempted = LANRERIAConvert.ToDouble(dr["Exempted_" + strSex]);

            double slab1 = LANRERIAConvert.ToDouble(dr["Slab1_" + strSex]);
            Double slab1Tax = LANRERIAConvert.ToDouble(dr["Slab1_TaxRate"]) / 100;

            Double slab2 = LANRERIAConvert.ToDouble(dr["Slab2_" + strSex]);
            Double slab2Tax = LANRERIAConvert.ToDouble(dr["Slab2_TaxRate"]) / 100;

            Double slab3Tax = LANRERIAConvert.ToDouble(dr["Slab3_TaxRate"]) / 100;

            int months = 0;
            double ExemMedical = 0;

            // Accounting Month Period
            for (months = 0; months < 12; months++)
            {
                if (monthPeriod.FromDate.AddMonths(months) > accPeriodTo)
                {
                    break;
                }
            }

            double dblSalaryEarned = 0;
            double dblSalaryProvision = 0;
            double ExemLTA = 0;
            double ExemGraduit = 0;
            int index = 1;
            List<FCANCompanyPayrollSetup.LANRERIASalarySetupRow> salaries = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorInfo).SalaryStructure;
            // index is the 1-based position in SalaryStructure and selects the MiscNPaid and
            // MiscNProvision columns for that component.
            foreach (FCANCompanyPayrollSetup.LANRERIASalarySetupRow setup in salaries)
            {
                double paid = LANRERIAConvert.ToDouble(dr["Misc" + index + "Paid"]);
                double prov = LANRERIAConvert.ToDouble(dr["Misc" + index + "Provision"]) * months;

                if (setup.Taxable == LANRERIAYesNo.Yes)
                {
                    if (setup.AddDeduct == LANRERIABillSetupAddDeduct.Add)
                    {
                        dblSalaryEarned += paid;
                        dblSalaryProvision += prov;
                    }
                    else
                    {
                        dblSalaryEarned -= paid;
                        dblSalaryProvision -= prov;
                    }
                }

                // LTA, Medical and Gratuity amounts are collected from paid values whether or not
                // the component is taxable.
                if (setup.ComoponentType == LANRERIASalaryComoponentType.LTA)
                {
                    ExemLTA += paid;
                }
                else if (setup.ComoponentType == LANRERIASalaryComoponentType.Medical)
                {
                    ExemMedical += paid;
                }
                else if (setup.ComoponentType == LANRERIASalaryComoponentType.Gratuity)
                {
                    ExemGraduit += paid;
                }

                index++;
            }

            dr["GrossSalaryEarned"] = dblSalaryEarned;
            dr["GrossSalaryProvision"] = dblSalaryProvision;
            dr["GrossSalaryTotal"] = dblSalaryEarned + dblSalaryProvision + LANRERIAConvert.ToDouble(dr["PrevEmplGrossSalary"]);

            // PF actual plus projected PF is added to the existing 80CCC amount here, before the
            // cap against Deduction80CAllowed below.
            dr["Deduction80CCC"] = LANRERIAConvert.ToDouble(dr["Deduction80CCC"]) + LANRERIAConvert.ToDouble(dr["PFActual"]) + LANRERIAConvert.ToDouble(dr["PFProvision"]) * months;
            dr["ExempPT"] = LANRERIAConvert.ToDouble(dr["PTActual"]) + LANRERIAConvert.ToDouble(dr["PTProvision"]) * months;
            dr["ExempLTA"] = ExemLTA;
            dr["ExempGraduity"] = ExemGraduit;
            // The medical exemption is the lower of the amount paid and the prorated
            // ExemptedMedical limit.
            dr["ExempMedical"] = ExemMedical > Deduction80GMedical ? Deduction80GMedical : ExemMedical;
            dr["ExempConveyance"] = GetConveyance(dr, accPeriodFrom, accPeriodTo);
            dr["ExempHRA"] = GetHRA(dr);

            // NetSalary uses GrossSalaryTotal just written above; ExempLTA is stored but not
            // subtracted here.
            dr["NetSalary"] = LANRERIAConvert.ToDouble(dr["GrossSalaryTotal"]) - LANRERIAConvert.ToDouble(dr["ExempPT"]) - LANRERIAConvert.ToDouble(dr["ExempGraduity"])
                - LANRERIAConvert.ToDouble(dr["ExempMedical"]) - LANRERIAConvert.ToDouble(dr["ExempConveyance"]) - LANRERIAConvert.ToDouble(dr["ExempHRA"]);


            double Section24Deduction = LANRERIAConvert.ToDouble(dr["Section24Deduction"]);

            // Each claimed deduction is capped at its allowed amount from the row before it enters
            // taxable income.
            if (LANRERIAConvert.ToDouble(dr["DeductionChapter24"]) > Section24Deduction)
            {
                dr["DeductionChapter24"] = Section24Deduction;
            }

            if (LANRERIAConvert.ToDouble(dr["Deduction80CCC"]) > Deduction80CAmount)
            {
                dr["Deduction80CCC"] = Deduction80CAmount;
            }

            if (LANRERIAConvert.ToDouble(dr["Deduction80CCD"]) > Deduction80CCDAmount)
            {
                dr["Deduction80CCD"] = Deduction80CCDAmount;
            }

            // Perquisite provision is added only when PerquisiteApplicable is 1; otherwise the
            // taxable perquisite is cleared to 0.
            if (LANRERIAConvert.ToInt32(dr["PerquisiteApplicable"]) == 1)
            {
                dr["PerquisiteTaxable"] = LANRERIAConvert.ToDouble(dr["PerquisiteTaxable"]) + perquisiteProvision;
            }
            else
            {
                dr["PerquisiteTaxable"] = 0;
            }

            double taxable = LANRERIAConvert.ToDouble(dr["NetSalary"]) - LANRERIAConvert.ToDouble(dr["DeductionChapter24"]) - LANRERIAConvert.ToDouble(dr["Deduction80CCC"])
                - LANRERIAConvert.ToDouble(dr["Deduction80CCD"]) - LANRERIAConvert.ToDouble(dr["Deduction80E"]) - LANRERIAConvert.ToDouble(dr["Deduction80G"])
                - LANRERIAConvert.ToDouble(dr["Deduction80DD"]) - LANRERIAConvert.ToDouble(dr["Deduction80DDB"])
                - LANRERIAConvert.ToDouble(dr["StandardDeduction"]) + LANRERIAConvert.ToDouble(dr["OtherIncome"]) + LANRERIAConvert.ToDouble(dr["PerquisiteTaxable"]);

            dr["Taxable"] = taxable;

            double dblTaxAmount = 0;
            // Three progressive bands, assuming exempted ≤ slab1 ≤ slab2. With exempted 250000,
            // slab1 500000, slab2 1000000, rates 5/20/30 and taxable 1200000: 200000 × 0.3 +
            // 500000 × 0.2 + 250000 × 0.05 = 172500. Taxable at or below exempted gives 0.
            if (taxable > slab2)
            {
                dblTaxAmount = ((taxable - slab2) * slab3Tax) + ((slab2 - slab1) * slab2Tax) + ((slab1 - exempted) * slab1Tax);
            }
            else if (taxable > slab1)
            {
                dblTaxAmount = ((taxable - slab1) * slab2Tax) + ((slab1 - exempted) * slab1Tax);
            }
            else if (taxable > exempted)
            {
                dblTaxAmount = ((taxable - exempted) * slab1Tax);
            }
            else
            {
            }

            dr["TaxAmount"] = dblTaxAmount;
            dr["EduCess"] = dblTaxAmount * LANRERIAConvert.ToDouble(dr["EduCessPer"]) / 100;

            // Surcharge is set only above the limit; otherwise the Surcharge column keeps whatever
            // value the row already had.
            if (taxable > LANRERIAConvert.ToDouble(dr["SurchargeLimit"]))
            {
                dr["Surcharge"] = dblTaxAmount * LANRERIAConvert.ToDouble(dr["SurchargePer"]) / 100;
            }

            dr["TotalTax"] = dblTaxAmount + LANRERIAConvert.ToDouble(dr["EduCess"]) + LANRERIAConvert.ToDouble(dr["Surcharge"]);

            // At or above the 87A limit the rebate is cleared; below it the row's existing
            // Deduction87AAmount is used as given.
            if (taxable >= Deduction87ALimit)
            {
                dr["Deduction87AAmount"] = 0;
            }

            dr["NetTax"] = LANRERIAConvert.ToDouble(dr["TotalTax"]) - LANRERIAConvert.ToDouble(dr["Deduction87AAmount"]) - LANRERIAConvert.ToDouble(dr["TDSByPrevEmployer"]) - LANRERIAConvert.ToDouble(dr["TDSDeduction"]);

            // Prior-employer and already-deducted TDS can exceed the tax, so NetTax is floored at
            // 0.
            if (LANRERIAConvert.ToDouble(dr["NetTax"]) < 0)
            {
                dr["NetTax"] = 0;
            }

            double deductTax = 0;
            // The remaining tax is spread evenly over the remaining months; with months 0 the
            // whole NetTax falls in this deduction.
            if (months != 0)
            {
                deductTax = LANRERIAConvert.ToDouble(dr["NetTax"]) / months;
            }
            else
            {
                deductTax = LANRERIAConvert.ToDouble(dr["NetTax"]);
            }

            if (deductTax < 0)
            {
                deductTax = 0;
            }

            // When not processing, all the figures above are still recomputed, but Deduct takes
            // the row's existing TDSAmount instead of the computed share.
            if (blnProcess)
            {
                dr["Deduct"] = LANRERIAConvert.ToRoundOff(deductTax, roundOff);
            }
            else
            {
                dr["Deduct"] = LANRERIAConvert.ToRoundOff(LANRERIAConvert.ToDouble(dr["TDSAmount"]), roundOff);
            }
        }



        /// <summary>
        /// Sums the year's conveyance over the twelve monthly columns and caps it at
        /// ConveyanceExemption, prorated by the same completed-months factor as
        /// CalculateTDSProcess.
        /// </summary>
        private static double GetConveyance(DataRow dr, DateTime AcctPeriodFrom, DateTime AcctPeriodTo)

        {
            double totConv = 0;
            DateTime empDateJoining = LANRERIAConvert.ToDateTime(dr["JoiningDate"]);
            double perqProvPartialMonth = 1;
            if (empDateJoining != LANRERIAConvert.DBMinimumDate && AcctPeriodFrom < empDateJoining)
            {
                int iCompleteMonths = LANRERIAConvert.ToInt32(((AcctPeriodTo.Subtract(empDateJoining)).TotalDays) / 30);
                if (iCompleteMonths > 0)
                {
                    perqProvPartialMonth = (double)iCompleteMonths / 12;
                }
            }

            for (int x = 1; x <= 12; x++)
            {
                string monName = LANRERIAApplicationMethod.MonthName(x, true);
                double tempConv = 0;

                // A month whose Basic column is 0 is treated as not yet paid and uses
                // ConveyanceProvision instead of its actual Conveyance column.
                if (LANRERIAConvert.ToDouble(dr["Basic" + monName]) == 0)
                {
                    tempConv = LANRERIAConvert.ToDouble(dr["ConveyanceProvision"]);
                }
                else
                {
                    tempConv = LANRERIAConvert.ToDouble(dr["Conveyance" + monName]);
                }

                totConv += tempConv;
            }

            double conveyanveExemp = LANRERIAConvert.ToDouble(dr["ConveyanceExemption"]) * perqProvPartialMonth;

            // With ConveyanceExemption 19200 and a factor of 0.5, totals above 9600 are cut to
            // 9600.
            if (totConv > conveyanveExemp)
            {
                totConv = conveyanveExemp;
            }

            return totConv;
        }

        /// <summary>
        /// Sums a monthly HRA exemption over twelve months, each month taking the smallest of the
        /// HRA received, the HRA column less 10% of basic, and 50% (Metro) or 40% of basic. Months
        /// with a Basic column of 0 use the provision columns instead.
        /// </summary>
        private static double GetHRA(DataRow dr)
        {
            double result = 0;
            for (int i = 1; i <= 12; i++)
            {
                string monName = LANRERIAApplicationMethod.MonthName(i, true);
                double hra = LANRERIAConvert.ToDouble(dr["HRA" + monName]);

                double compHRA = 0;
                double basic = 0;

                if (LANRERIAConvert.ToDouble(dr["Basic" + monName]) == 0)
                {
                    compHRA = LANRERIAConvert.ToDouble(dr["HRAProvision"]);
                    basic = LANRERIAConvert.ToDouble(dr["BasicProvision"]);
                }
                else
                {
                    compHRA = LANRERIAConvert.ToDouble(dr["CompHRA" + monName]);
                    basic = LANRERIAConvert.ToDouble(dr["Basic" + monName]);
                }


                // xamt is floored at 0 below, so an HRA column under 10% of basic makes that
                // month's exemption 0.
                double xamt = hra - (basic * 0.10);
                double yamt = basic * ((LANRERIAConvert.ToInt32(dr["CityType"]) == (int)LANRERIACityType.Metro) ? 0.50 : 0.40);

                if (xamt < 0)
                {
                    xamt = 0;
                }

                // This branch chain picks the minimum of the three amounts: basic 20000 Metro, HRA
                // 10000, compHRA 9000 gives xamt 8000, yamt 10000, so 8000 is added.
                if (compHRA <= xamt && compHRA <= yamt)
                {
                    result += compHRA;
                }
                else if (xamt <= yamt)
                {
                    result += xamt;
                }
                else
                {
                    result += yamt;
                }

            }
            return result;
        }
    }
}
