/*
 * Loads and saves a company's payroll settings through batched queries and packed text values.
 * SavePayrollDivisionConfig does not touch the database: it appends one SavePayConSetup entry to a
 * list the caller owns and later runs. Display_CompanyPayrollSetup runs two per-division reads,
 * salary structure rows and then pay configuration rows, into one FCANCompanyPayrollSetup. For
 * each configuration row it splits a pipe-delimited value and uses the row's numeric subtype to
 * decide which fields the positions fill. Save_PayrollITSetup sends a delete and an insert for one
 * year as a single batch and clears a cached copy after success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;

namespace SyreZa
{
    static partial class FWConfigurationFunction
    {
        /// <summary>
        /// Slots are 0 = constant 1, 1 = subtype code, 2 = caller's value as given, 3 = a readable
        /// note, 4 = division id. The value is not split or checked here, so a multi-field subtype
        /// needs the caller to pass the whole packed string.
        /// </summary>
        private static void SavePayrollDivisionConfig(string division_id, LANRERIAPayConSetup Subtype, string value, List<SetDataInfo> lstSetData)
        {
            // Every slot starts as an empty string and then gets overwritten, so the finished
            // array mixes types: slot 0 holds a boxed int, and slot 1 does too after the subtype
            // line.
            object[] oLANRERIAValue = new object[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            oLANRERIAValue[0] = 1;
            oLANRERIAValue[2] = value;
            // For an int-backed enum, GetHashCode returns the underlying value, so this stores the
            // numeric subtype code. The display side casts that same number back to
            // LANRERIAPayConSetup.
            oLANRERIAValue[1] = Subtype.GetHashCode();
            // Built from the enum name, so for the ESI subtype the note reads "This value is for
            // ESI".
            oLANRERIAValue[3] = "This value is for " + Subtype.ToString();
            // A division id that is not a valid GUID falls back to the combined-division constant,
            // so the queued row always carries some division key.
            if (LANRERIAValidateData.IsValidGUID(division_id))
            {
                oLANRERIAValue[4] = division_id;
            }
            else
            {
                oLANRERIAValue[4] = LANRERIAGuidConstants.DefCombinedDivisionID;
            }
            // The whole five-slot array goes to the save query as one ARRAY parameter at position
            // 0, aimed at the Production database.
            lstSetData.Add(new SetDataInfo(DatabaseType.Production,
                FCADBQueries.LANRERIASetQuerySubType.SavePayConSetup,
                new QueryParamML[] { 
                    new QueryParamML (ParamTypeML.ARRAY, oLANRERIAValue, 0) }));
        }

        /// <summary>
        /// This function will be used to fetch payroll settings of company. 
        /// </summary>
        /// <param name="apiData"></param>
        /// <param name="strErrorInfo"></param>
        /// <returns></returns>
        internal static FCANCompanyPayrollSetup Display_CompanyPayrollSetup(APIExtendedData apiData, out string strErrorInfo)
        {
            // Setting the out parameter first means it has a value on every return path. The early
            // returns below leave the query's error text in it for the caller.
            strErrorInfo = string.Empty;
            // Any exception makes the method return null, for example a missing column or an
            // out-of-range perquisite index. strErrorInfo then keeps whatever it held at that
            // moment, which may be empty.
            try
            {
                DataSet lstDataSet;
                String[] arrValue = null;
                FCANCompanyPayrollSetup oPayrollSetup = new FCANCompanyPayrollSetup();
                // Clearing makes the list hold only rows from the query below, whatever the new
                // object's list may have started with.
                oPayrollSetup.SalaryStructure.Clear();

                #region Salary Structure Section

                // Reads the salary components for this division. Any error text stops the whole
                // method with null, so no partial setup is returned.
                lstDataSet = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayPaySalaryStructure, apiData.db_name,
                    new Object[] { apiData.division_id }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                // An invalid or empty result just leaves SalaryStructure empty, and the method
                // goes on to the general setup.
                if (!LANRERIAValidateData.IsNotValidDataSet(lstDataSet))
                {
                    foreach (DataRow row in lstDataSet.Tables[0].Rows)
                    {
                        // One setup row per result row. The integer columns are cast straight to
                        // enums with no range check, so an unknown code becomes an undefined enum
                        // value, not an error.
                        FCANCompanyPayrollSetup.LANRERIASalarySetupRow itemMasterRow = new FCANCompanyPayrollSetup.LANRERIASalarySetupRow();

                        itemMasterRow.Description = LANRERIAConvert.ToString(row["Description"]);
                        itemMasterRow.Alias = LANRERIAConvert.ToString(row["Alias"]);
                        itemMasterRow.Calculation = LANRERIAConvert.ToString(row["Calculation"]);
                        itemMasterRow.RoundOff = (LANRERIARoundOFF)LANRERIAConvert.ToInt32(row["RoundOff"]);
                        itemMasterRow.Editable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(row["Editable"]);
                        itemMasterRow.Taxable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(row["Taxable"]);
                        itemMasterRow.PresenceDependent = (LANRERIAYesNo)LANRERIAConvert.ToInt32(row["PresenceDependent"]);
                        itemMasterRow.AddDeduct = (LANRERIABillSetupAddDeduct)LANRERIAConvert.ToInt32(row["AddDeduct"]);
                        // The column is read as ComponentType, but the model property keeps its
                        // own spelling, ComoponentType.
                        itemMasterRow.ComoponentType = (LANRERIASalaryComoponentType)LANRERIAConvert.ToInt32(row["ComponentType"]);
                        oPayrollSetup.SalaryStructure.Add(itemMasterRow);
                    }
                }
                #endregion

                // Only the perquisite cases use this, to pick the slot in PerquisiteList.
                Int32 iIndex = 0;


                #region General Setup


                // Second read, for the same division: one row per configuration subtype, each
                // carrying a packed value string.
                lstDataSet = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayPayConSetup, apiData.db_name,
                    new Object[] { apiData.division_id }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                if (!(LANRERIAValidateData.IsNotValidDataSet(lstDataSet)))
                {
                    // An error from this ledger lookup also ends the method with null, even though
                    // the salary structure has already loaded.
                    DataSet lstLedger = FWDataFunctions.GetMiscData("Select ID, Name From MstLedger", apiData.db_name,
                        out strErrorInfo, true);

                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return null;
                    }

                    // The subtype picks which part of the model a row fills. Subtypes with no case
                    // leave the model unchanged. A second row with the same subtype overwrites the
                    // scalar fields the first row set.
                    foreach (DataRow row in lstDataSet.Tables[0].Rows)
                    {

                        // Splitting on '|' maps each position to one field. For example, "1|0|1"
                        // gives three entries: positions 0 to 2 are set and later fields keep
                        // their defaults. An empty string still splits into one empty entry, so
                        // the length is at least 1.
                        arrValue = LANRERIAConvert.ToString(row["LANRERIAValue"]).Split("|".ToCharArray());
                        switch ((LANRERIAPayConSetup)LANRERIAConvert.ToInt(row["Subtype"]))
                        {
                            case LANRERIAPayConSetup.PAYROLLSETTINGS:

                                // Clearing here lets a repeated PAYROLLSETTINGS row replace, not
                                // append to, the two code lists filled further down.
                                oPayrollSetup.Configuration.TimeSheetAttribute.Clear();
                                oPayrollSetup.Configuration.ManpowerKeyComponents.Clear();

                                // The lock date comes from its own column, not from the packed
                                // string, so it is set even when LANRERIAValue is empty.
                                oPayrollSetup.Configuration.PayrollLockUpto = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(row["PayrollLockUpto"]));
                                // Each field is guarded by the array length, so a shorter packed
                                // string only sets its leading fields and never indexes past the
                                // end.
                                if (!(arrValue.Length < 1)) //0
                                    oPayrollSetup.Statutory.LWFApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(arrValue[0]);

                                if (!(arrValue.Length < 2)) //1
                                    oPayrollSetup.Statutory.ProfessionalTaxApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(arrValue[1]);

                                if (!(arrValue.Length < 3)) //2
                                    oPayrollSetup.Statutory.TDSApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(arrValue[2]);

                                if (!(arrValue.Length < 4)) //3
                                    oPayrollSetup.Configuration.LoanDeductionApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(arrValue[3]);

                                if (!(arrValue.Length < 5)) //4
                                    oPayrollSetup.Configuration.FinanceDedApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(arrValue[4]);

                                if (!(arrValue.Length < 6)) //5
                                    oPayrollSetup.Configuration.IncentiveApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(arrValue[5]);

                                if (!(arrValue.Length < 7)) //6
                                    oPayrollSetup.Configuration.LeaveSlabBenifit = (LANRERIAYesNo)LANRERIAConvert.ToInt32(arrValue[6]);

                                if (!(arrValue.Length < 8)) //7
                                    oPayrollSetup.Statutory.ESIApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(arrValue[7]);


                                if (!(arrValue.Length < 9)) //8
                                    oPayrollSetup.Statutory.PFApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(arrValue[8]);


                                if (!(arrValue.Length < 10)) //9
                                    oPayrollSetup.Configuration.OverTimeApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(arrValue[9]);

                                // Position 10 goes to AttendanceSystem. Position 11 is not read:
                                // the next guard goes straight to position 12.
                                if (!(arrValue.Length < 11)) //10
                                    oPayrollSetup.Configuration.AttendanceSystem = (LANRERIAAttendance)LANRERIAConvert.ToInt32(arrValue[10]);

                                if (!(arrValue.Length < 13)) //12
                                    oPayrollSetup.Configuration.AutoResumeStatusAfterLeave = (LANRERIAYesNo)LANRERIAConvert.ToInt(arrValue[12]);

                                if (!(arrValue.Length < 14)) //13
                                    oPayrollSetup.Configuration.LeaveDeductionBasedOn = (LANRERIALeaveDeductionBasedOn)LANRERIAConvert.ToInt(arrValue[13]);


                                // NoOfFixedDays is a plain integer. Position 15 is skipped, and
                                // position 16 is stored as raw text.
                                if (!(arrValue.Length < 15)) //14
                                    oPayrollSetup.Configuration.NoOfFixedDays = LANRERIAConvert.ToInt(arrValue[14]);

                                if (!(arrValue.Length < 17)) //16
                                    oPayrollSetup.Statutory.ProfessionalTax = arrValue[16];


                                // Positions 17 and 18 are enum codes for holiday and weekly-off
                                // suppression and for GL posting basis.
                                if (!(arrValue.Length < 18)) //17
                                    oPayrollSetup.Configuration.SuppressHolidayWOffFor = (LANRERIAPaySuppressHolidayWOffFor)LANRERIAConvert.ToInt(arrValue[17]);

                                if (!(arrValue.Length < 19)) //18
                                    oPayrollSetup.Configuration.PostingGLBasedOn = (LANRERIAPayPostingGLBasedOn)LANRERIAConvert.ToInt(arrValue[18]);

                                // Position 19 holds comma-separated integers, each added as a
                                // time-sheet attribute code. For example, "3,7" adds 3 and then 7.
                                // An empty or invalid entry adds nothing.
                                if (arrValue.Length >= 20 && LANRERIAValidateData.IsValidString(arrValue[19]))
                                {
                                    string[] arrReportMenu = LANRERIAConvert.ToString(arrValue[19]).Split(',');

                                    if (arrReportMenu.Length > 0)
                                    {
                                        foreach (string item in arrReportMenu)
                                        {
                                            oPayrollSetup.Configuration.TimeSheetAttribute.Add(LANRERIAConvert.ToInt32(item));
                                        }
                                    }

                                }

                                // Position 20 is not read. Position 21 is the payroll cutoff,
                                // stored as an integer.
                                if (!(arrValue.Length < 22)) //21
                                    oPayrollSetup.Configuration.PayrollCutoffDate = LANRERIAConvert.ToInt32(arrValue[21]);

                                // The two leave-benefit positions are copied as raw strings, not
                                // parsed.
                                if (!(arrValue.Length < 23)) //22
                                    oPayrollSetup.Configuration.LeaveBenefit1 = arrValue[22];

                                if (!(arrValue.Length < 24)) //23
                                    oPayrollSetup.Configuration.LeaveBenefit2 = arrValue[23];

                                if (!(arrValue.Length < 25)) //24
                                    oPayrollSetup.Configuration.SameRuleForLateInEarlyOut = (LANRERIAYesNo)LANRERIAConvert.ToInt32(arrValue[24]);

                                if (!(arrValue.Length < 26)) //25
                                    oPayrollSetup.Configuration.CommonWeeklyOff = (LANRERIACommonWeeklyOff)LANRERIAConvert.ToInt32(arrValue[25]);

                                // TDS rounding reuses the same LANRERIARoundOFF codes as the
                                // salary rows.
                                if (!(arrValue.Length < 27)) //26
                                    oPayrollSetup.Statutory.TDSRoundOff = (LANRERIARoundOFF)LANRERIAConvert.ToInt32(arrValue[26]);

                                

                                if (!(arrValue.Length < 28)) //27
                                    oPayrollSetup.Configuration.ManageManpowerPlanning = (LANRERIAYesNo)LANRERIAConvert.ToInt(arrValue[27]);

                                // Position 28 is also comma-separated, but each code is cast to
                                // LANRERIAMenuMaster. For example, "2,5" adds those two menu codes
                                // as ManpowerKeyComponents.
                                if (arrValue.Length >= 29 && LANRERIAValidateData.IsValidString(arrValue[28]))
                                {
                                    string[] arrPreSetMenu = LANRERIAConvert.ToString(arrValue[28]).Split(',');

                                    if (arrPreSetMenu.Length > 0)
                                    {
                                        foreach (string item in arrPreSetMenu)
                                        {
                                            oPayrollSetup.Configuration.ManpowerKeyComponents.Add((LANRERIAMenuMaster)LANRERIAConvert.ToInt32(item));
                                        }
                                    }
                                }

                                // The last three positions are two plain integers and the NPS
                                // flag. Strings shorter than 32 entries leave NPSApplicable at its
                                // default.
                                if (!(arrValue.Length < 30)) //29
                                    oPayrollSetup.Configuration.RecruitmentReviewLevel = LANRERIAConvert.ToInt(arrValue[29]);

                                if (!(arrValue.Length < 31))//30
                                    oPayrollSetup.Configuration.ChildLabourAge = LANRERIAConvert.ToInt(arrValue[30]);

                                if (!(arrValue.Length < 32))//31
                                    oPayrollSetup.Statutory.NPSApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(arrValue[31]);

                              
                                break;

                            // Overtime rule. Two enum codes, a calculation text, hours per day, a
                            // days-in-month mode, a day count, a minimum-hours value and a
                            // rounding code fill positions 0 to 7.
                            case LANRERIAPayConSetup.OVERTIME:

                                if (!(arrValue.Length < 1))//0
                                    oPayrollSetup.Configuration.OverTime.OverTimeFor = (LANRERIAOverTimeEnum)LANRERIAConvert.ToInt32(arrValue[0]);

                                if (!(arrValue.Length < 2))//1
                                    oPayrollSetup.Configuration.OverTime.NegetiveOverTime = (LANRERIAOverTimeEnum)LANRERIAConvert.ToInt32(arrValue[1]);

                                if (!(arrValue.Length < 3))//2
                                    oPayrollSetup.Configuration.OverTime.Calculation = arrValue[2];

                                if (!(arrValue.Length < 4))//3
                                    oPayrollSetup.Configuration.OverTime.HoursPerDay = LANRERIAConvert.ToInt32(arrValue[3]);

                                if (!(arrValue.Length < 5))//4
                                    oPayrollSetup.Configuration.OverTime.DaysInMonth = (LANRERIADaysInMonth)LANRERIAConvert.ToInt32(arrValue[4]);

                                if (!(arrValue.Length < 6))//5
                                    oPayrollSetup.Configuration.OverTime.Days = LANRERIAConvert.ToInt32(arrValue[5]);

                                // Minimum overtime hours is parsed as a double, so fractional
                                // hours such as 1.5 are kept, while HoursPerDay and Days are
                                // integers.
                                if (!(arrValue.Length < 7))//6
                                    oPayrollSetup.Configuration.OverTime.MinimumOTHrs = LANRERIAConvert.ToDouble(arrValue[6]);

                                if (!(arrValue.Length < 8))//7
                                    oPayrollSetup.Configuration.OverTime.RoundOff = (LANRERIARoundOFF)LANRERIAConvert.ToInt32(arrValue[7]);


                                break;

                            // ESI packs the employee rate, maximum amount, calculation text and
                            // rounding at positions 0 to 3. The employer rate and minimum amount
                            // come after them at 4 and 5.
                            case LANRERIAPayConSetup.ESI:

                                if (!(arrValue.Length < 1))//0
                                    oPayrollSetup.Statutory.ESI.EmployeeRate = LANRERIAConvert.ToDouble(arrValue[0]);

                                if (!(arrValue.Length < 2))//1
                                    oPayrollSetup.Statutory.ESI.MaxAmount = LANRERIAConvert.ToDouble(arrValue[1]);

                                if (!(arrValue.Length < 3))//2
                                    oPayrollSetup.Statutory.ESI.Calculation = arrValue[2];

                                if (!(arrValue.Length < 4))//3
                                    oPayrollSetup.Statutory.ESI.RoundOff = (LANRERIARoundOFF)LANRERIAConvert.ToInt32(arrValue[3]);

                                if (!(arrValue.Length < 5)) //4
                                    oPayrollSetup.Statutory.ESI.EmployerRate = LANRERIAConvert.ToDouble(arrValue[4]);

                                if (!(arrValue.Length < 6)) //5
                                    oPayrollSetup.Statutory.ESI.MinAmount = LANRERIAConvert.ToDouble(arrValue[5]);

                                break;


                            // NPS holds only four positions: calculation text, rounding, employer
                            // rate and employee rate, in that order.
                            case LANRERIAPayConSetup.NPS:

                                if (!(arrValue.Length < 1))//0
                                    oPayrollSetup.Statutory.NPS.Calculation = arrValue[0];

                                if (!(arrValue.Length < 2))//1
                                    oPayrollSetup.Statutory.NPS.RoundOff = (LANRERIARoundOFF)LANRERIAConvert.ToInt32(arrValue[1]);

                                if (!(arrValue.Length < 3))//2
                                    oPayrollSetup.Statutory.NPS.EmployerRate = LANRERIAConvert.ToDouble(arrValue[2]);

                                if (!(arrValue.Length < 4))//3
                                    oPayrollSetup.Statutory.NPS.EmployeeRate = LANRERIAConvert.ToDouble(arrValue[3]);


                                break;

                            // PF packs the employee percentage, max amount, calculation and
                            // rounding first. Positions 4 to 8 are employer percentages for
                            // accounts 1, 10, 2, 22 and 21, and positions 9 to 13 are minimum
                            // amounts for the same accounts in the same order.
                            case LANRERIAPayConSetup.PF:

                                if (!(arrValue.Length < 1)) //0
                                    oPayrollSetup.Statutory.ProvidentFund.AC1_EmployeePer = LANRERIAConvert.ToDouble(arrValue[0]);

                                if (!(arrValue.Length < 2)) //1
                                    oPayrollSetup.Statutory.ProvidentFund.MaxAmount = LANRERIAConvert.ToDouble(arrValue[1]);

                                if (!(arrValue.Length < 3)) //2
                                    oPayrollSetup.Statutory.ProvidentFund.Calculation = arrValue[2];

                                if (!(arrValue.Length < 4)) //3
                                    oPayrollSetup.Statutory.ProvidentFund.RoundOff = (LANRERIARoundOFF)LANRERIAConvert.ToInt32(arrValue[3]);

                                if (!(arrValue.Length < 5)) //4
                                    oPayrollSetup.Statutory.ProvidentFund.AC1_EmployerPer = LANRERIAConvert.ToDouble(arrValue[4]);


                                if (!(arrValue.Length < 6)) //5
                                    oPayrollSetup.Statutory.ProvidentFund.AC10_EmployerPer = LANRERIAConvert.ToDouble(arrValue[5]);

                                if (!(arrValue.Length < 7)) //6
                                    oPayrollSetup.Statutory.ProvidentFund.AC2_EmployerPer = LANRERIAConvert.ToDouble(arrValue[6]);


                                if (!(arrValue.Length < 8)) //7
                                    oPayrollSetup.Statutory.ProvidentFund.AC22_EmployerPer = LANRERIAConvert.ToDouble(arrValue[7]);


                                if (!(arrValue.Length < 9)) //8
                                    oPayrollSetup.Statutory.ProvidentFund.AC21_EmployerPer = LANRERIAConvert.ToDouble(arrValue[8]);

                                if (!(arrValue.Length < 10)) //9
                                    oPayrollSetup.Statutory.ProvidentFund.AC1_MinAmount = LANRERIAConvert.ToDouble(arrValue[9]);


                                if (!(arrValue.Length < 11)) //10
                                    oPayrollSetup.Statutory.ProvidentFund.AC10_MinAmount = LANRERIAConvert.ToDouble(arrValue[10]);

                                if (!(arrValue.Length < 12)) //11
                                    oPayrollSetup.Statutory.ProvidentFund.AC2_MinAmount = LANRERIAConvert.ToDouble(arrValue[11]);


                                if (!(arrValue.Length < 13)) //12
                                    oPayrollSetup.Statutory.ProvidentFund.AC22_MinAmount = LANRERIAConvert.ToDouble(arrValue[12]);


                                if (!(arrValue.Length < 14))//13
                                    oPayrollSetup.Statutory.ProvidentFund.AC21_MinAmount = LANRERIAConvert.ToDouble(arrValue[13]);

                                break;

                            // All twenty perquisite subtypes share one handler and differ only in
                            // which list slot they fill.
                            case LANRERIAPayConSetup.PERQUISITE1:
                            case LANRERIAPayConSetup.PERQUISITE2:
                            case LANRERIAPayConSetup.PERQUISITE3:
                            case LANRERIAPayConSetup.PERQUISITE4:
                            case LANRERIAPayConSetup.PERQUISITE5:
                            case LANRERIAPayConSetup.PERQUISITE6:
                            case LANRERIAPayConSetup.PERQUISITE7:
                            case LANRERIAPayConSetup.PERQUISITE8:
                            case LANRERIAPayConSetup.PERQUISITE9:
                            case LANRERIAPayConSetup.PERQUISITE10:
                            case LANRERIAPayConSetup.PERQUISITE11:
                            case LANRERIAPayConSetup.PERQUISITE12:
                            case LANRERIAPayConSetup.PERQUISITE13:
                            case LANRERIAPayConSetup.PERQUISITE14:
                            case LANRERIAPayConSetup.PERQUISITE15:
                            case LANRERIAPayConSetup.PERQUISITE16:
                            case LANRERIAPayConSetup.PERQUISITE17:
                            case LANRERIAPayConSetup.PERQUISITE18:
                            case LANRERIAPayConSetup.PERQUISITE19:
                            case LANRERIAPayConSetup.PERQUISITE20:

                                // The slot is the row's subtype code minus the PERQUISITE1 code.
                                // That gives 0 for PERQUISITE1 and, when the codes are
                                // consecutive, 2 for PERQUISITE3. PerquisiteList must already hold
                                // an entry at that index, or the exception ends in the catch with
                                // null.
                                iIndex = LANRERIAConvert.ToInt(row["Subtype"]) - LANRERIAPayConSetup.PERQUISITE1.GetHashCode();

                                if (!(arrValue.Length < 1))//0
                                    oPayrollSetup.PerquisiteList[iIndex].Description = arrValue[0];

                                // Positions 1 and 2 are not read. Position 3 becomes Taxable as a
                                // double.
                                if (!(arrValue.Length < 4))//3
                                    oPayrollSetup.PerquisiteList[iIndex].Taxable = LANRERIAConvert.ToDouble(arrValue[3]);

                                break;
                        }
                    }
                }
                #endregion


                // Reached only when both reads succeed. The salary list and the configuration may
                // each still be empty or at defaults.
                return oPayrollSetup;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// This method is used to save IT Selection for a specific year
        /// </summary>
        /// <param name="year"></param>
        /// <param name="PayrollITSetup"></param>
        /// <returns></returns>
        internal static LANRERIAServiceRetObject Save_PayrollITSetup(Int32 year, FCANPayrollITSetup PayrollITSetup)
        {
            // A null setup is rejected before any context lookup or query work.
            if (PayrollITSetup == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: PayrollITSetup");
            }
            // Starts as a generic API error because GetExtendedData receives this object and may
            // fill it. That object is what gets returned when no context is found.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.API, "Error");
                      
            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
                if (apiData == null)
                {
                    return retObj;
                }
                // The delete is queued before the insert in the same batch. This clears the year's
                // old row first, so one save leaves a single IT setup row for that year.
                var lstSetData = new List<SetDataInfo>();
                lstSetData.Add(new SetDataInfo(DatabaseType.Production,
                        LANRERIASetQuerySubType.DeletePayConITSetup,
                        new QueryParamML[] { 
                            new QueryParamML (ParamTypeML.INT32, (object)year, 0) }
                    ));

                // Each save gets a fresh GUID as its key. The insert's parameters are positional,
                // so their order must match the query. The two DOUBLE zeros between Slab2TaxRate
                // and Slab3TaxRate always write 0 to those positions.
                lstSetData.Add(new SetDataInfo(DatabaseType.Production,
                        LANRERIASetQuerySubType.SavePayConITSetup,
                        new QueryParamML[] { 
                            new QueryParamML (ParamTypeML.GUID, System.Guid.NewGuid(), 0),
                            new QueryParamML (ParamTypeML.INT32, (object)year, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.ExemptedMale, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.ExemptedFemale, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.ExemptedTaxRate, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.Slab1Male, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.Slab1Female, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.Slab1TaxRate, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.Slab2Male, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.Slab2Female, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.Slab2TaxRate, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)0, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)0, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.Slab3TaxRate, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80C_DeductionAllow, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.ConveyanceExemption, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.Section24Deduction, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80CCD_DeductionAllow, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._87A_UptoIncome, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._87A_TaxRebate, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.StandardDeduction, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.EducationCess, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.SurchargeLimit, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup.SurchargePer, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80TTA, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80CCG, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80E, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80U_Disabled, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80U_SeverelyDisabled, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80DDB_SpDisBelow60, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80DDB_SpDisSenior, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80DDB_SpDisVerySenior, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80DD_DepDisabled, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80DD_DepSeverelyDisabled, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80D_SelfPremium_Limit, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80D_SelfCheckup_Limit, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80D_SelfCombined, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80D_SelfSeniorPremium, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80D_SelfSeniorCheckup, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80D_SelfSeniorCombined, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80D_ParentPremium, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80D_ParentCheckup, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80D_ParentCombined, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80D_ParentSeniorPremium, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80D_ParentSeniorCheckup, 0),
                            new QueryParamML (ParamTypeML.DOUBLE, (object)PayrollITSetup._80D_ParentSeniorCombined, 0)}
                        ));

                // Stays empty, so a failed save reports an API error with an empty message.
                string ret = string.Empty;
                // The batch result is wrapped by ReturnWithQuery. Only LANRERIAData_Success counts
                // as a good save.
                retObj = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstSetData));
                // Any code other than LANRERIAData_Success, including a wrapped database error, is
                // treated as failure.
                if (retObj.ReturnCode != LANRERIAServiceError.LANRERIAData_Success)
                {
                    // The batch's own return code and message are replaced here by a generic API
                    // error.
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.API, ret));
                }
                // The cached IT setup for this year is cleared only after a successful batch. A
                // failed save leaves the cache as it was.
                LANRERIAWebServiceStaticData.ClearPayrollITSetup(apiData, year);
            }
            catch (Exception ex)
            {
                // The exception message is added after the method name and a line break, so the
                // caller sees where the failure happened.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.API, "API: Save_PayrollITSetup " + Environment.NewLine + ex.Message.ToString());
            }
            // Success goes through the same ReturnWithQuery wrapping as the failure paths, with an
            // empty message.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.LANRERIAData_Success, ""));
        }

    }
}
