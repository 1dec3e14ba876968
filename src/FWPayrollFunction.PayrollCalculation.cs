/*
 * Computes one employee's payroll for a single pay date, turning company salary setup, employee
 * statutory flags and per-component formula strings into a populated PayRollOutputs. Two
 * alias-to-amount dictionaries are filled in strict order: one holds the paid, rounded figures and
 * the other the full, unprorated ones, and each formula is evaluated against one of them, so a
 * formula can only refer to aliases added before it. Earnings come first, then overtime, leave
 * benefits and leave provisions, then ESI, PF, NPS, professional tax and LWF deductions. Totals,
 * net pay, gross and CTC are derived last from the component values already written.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa {
  internal static partial class FWPayrollFunction {
    /// <summary>
    /// Passing dicFixValues overrides any salary-structure component whose gcPayProcess key it
    /// contains: the fixed figure replaces both the paid and full values, skipping the formula and
    /// the paid factor, though the paid value is still rounded by the row's RoundOff.
    /// </summary>
    internal static PayRollOutputs CalculatePayRoll(APIExtendedData apiData, PayRollInputs payRollInput, Dictionary<gcPayProcess, double> dicFixValues = null) {
      DateTime paymentDate = LANRERIAConvert.ToDateTimeFromString(payRollInput.Date);
      int payrollYear = paymentDate.Year;
      int payrollMonth = paymentDate.Month;
      DateTime payrollDate = paymentDate;
      // PaidFactor scales presence-dependent earnings, e.g. a formula giving 10000 with a factor
      // of 0.8 yields a paid value of 8000 while the full value stays 10000.
      double paidFactor = payRollInput.PaidFactor;

      // A single counter numbers all salary rows by position, whether addition or deduction, so
      // the third row maps to AdditionMisc3 or DeductionMisc3 and the other slot with that number
      // stays unused.
      int addDeductIndex = 1;
      string strComponentCalculation = string.Empty;
      // Holds the paid amounts: prorated and rounded. Statutory bases evaluated against it follow
      // what is actually paid this month.
      Dictionary<string, double> dicKeyValuesPayrollDBStore = new Dictionary<string, double>();
      // Holds the full, unprorated amounts. Every key is added with Dictionary.Add, so an alias
      // repeating an existing key such as GR, OT, EL, PF or PT throws ArgumentException.
      Dictionary<string, double> dicKeyValues = new Dictionary<string, double>();

      double calculationValue = 0;
      double calculationValueActual = 0;
      gcPayProcess tmpPayProcess;

      PayRollOutputs outPayrollComponent = new PayRollOutputs();

      string strError = "";
      // The company setup drives every section below: salary structure rows, overtime and leave
      // configuration, and statutory rates, limits and rounding.
      FCANCompanyPayrollSetup companyPayrollSetup = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData,out strError);
      LANRERIAWebEmployeeMasterInfo employeeMasterData = LANRERIAWebServiceStaticData.GetEmployeeMasterInfo(apiData, payRollInput.EmployeeID, out strError);
      if (employeeMasterData == null) {
        // An empty master record stands in when none is returned, so later reads of LeaveDetail
        // run against its defaults instead of a null reference.
        employeeMasterData = new LANRERIAWebEmployeeMasterInfo();
      }

      // Only when the caller did not supply employee data and the call is not the
      // multiple-transaction menu are the statutory flags, dates, leave flags and gross salary
      // copied from the master record, overwriting what the caller set on payRollInput.
      if (payRollInput.FromEmployeeMaster == false && payRollInput.CalledFromMenu != LANRERIAMenuMaster.PayrollTransactionMultiple) {
        if (employeeMasterData != null) {
          payRollInput.EmployeeESIApplicable = employeeMasterData.StatutoryInfo.ESIApplicable;
          payRollInput.EmployeeESIStartDate = employeeMasterData.StatutoryInfo.ESIStartDate;
          payRollInput.EmployeeNPSApplicable = employeeMasterData.StatutoryInfo.NPSApplicable;
          payRollInput.EmployeeNPSStartDate = employeeMasterData.StatutoryInfo.NPSStartDate;
          payRollInput.EmployeeNIAApplicable = employeeMasterData.StatutoryInfo.NIAApplicable;
          payRollInput.EmployeeJoiningDate = employeeMasterData.JoiningInfo.JoiningDate;
          payRollInput.EmployeePFApplicable = employeeMasterData.StatutoryInfo.PFApplicable;
          payRollInput.EmployeePFOnFullAmount = employeeMasterData.StatutoryInfo.PFonFullAmount_Emp;
          payRollInput.EmployerPFOnFullAmount = employeeMasterData.StatutoryInfo.PFonFullAmount_Employer;
          payRollInput.EmployeePFStartDate = employeeMasterData.StatutoryInfo.PFStartDate;
          payRollInput.EmployeeLWFApplicable = employeeMasterData.StatutoryInfo.LWFApplicable;
          payRollInput.EmployeeProfessionalTaxApplicable = employeeMasterData.StatutoryInfo.ProfTaxApplicable;
          payRollInput.EmployeeOverTimeApplicable = employeeMasterData.BenefitInfo.OTApplicable;
          payRollInput.DateOfBirth = employeeMasterData.PersonalInfo.DOB;
          // Leave flags are only ever set to true here, so a flag already true on the input stays
          // true even when the master has no matching leave row.
          foreach (LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterLeaveDetail row in employeeMasterData.LeaveDetail) {
            if (row.LeaveType == LANRERIALeaveType.EL) {
              payRollInput.EarnedLeaveApplicable = true;

            }
            if (row.LeaveType == LANRERIALeaveType.CL) {
              payRollInput.CasualLeaveApplicable = true;

            }
            if (row.LeaveType == LANRERIALeaveType.SL) {
              payRollInput.SickLeaveApplicable = true;
            }
            if (row.LeaveIndemnity == LANRERIALeaveIndemnity.Yes) payRollInput.IndemnityApplicable = true;
          }

          payRollInput.GrossSalary = employeeMasterData.BenefitInfo.SalaryInfo.Gross;
        }
      }

      // Gross is seeded into both dictionaries under GR so the first salary formulas have a base
      // to reference.
      dicKeyValuesPayrollDBStore.Add("GR",payRollInput.GrossSalary);
      dicKeyValues.Add("GR", payRollInput.GrossSalary);

      #region Earning - Additions
      addDeductIndex = 1;
      // Each row's formula sees GR plus the aliases of all earlier rows, so row order in
      // SalaryStructure is also evaluation order.
      foreach (FCANCompanyPayrollSetup.LANRERIASalarySetupRow row in companyPayrollSetup.SalaryStructure) {
        String strKeyAlias = row.Alias;
        if (row.AddDeduct == LANRERIABillSetupAddDeduct.Deduction) {
          Enum.TryParse<gcPayProcess>("DeductionMisc" + addDeductIndex, out tmpPayProcess);
        } else {
          Enum.TryParse<gcPayProcess>("AdditionMisc" + addDeductIndex, out tmpPayProcess);
        }

        strComponentCalculation = payRollInput.Component.GetComponent(tmpPayProcess).Calculation;

        if (dicFixValues != null && dicFixValues.ContainsKey(tmpPayProcess)) {
          calculationValue = dicFixValues[tmpPayProcess];
          calculationValueActual = dicFixValues[tmpPayProcess];
        } else {
          // A presence-independent row takes its paid value from the paid dictionary without
          // scaling; a presence-dependent row is evaluated on full values and then multiplied by
          // paidFactor.
          if (row.PresenceDependent == LANRERIAYesNo.No) {
            calculationValue = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValuesPayrollDBStore));
            calculationValueActual = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValues));
          } else {
            calculationValue = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValues)) * paidFactor;
            calculationValueActual = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValues));
          }
        }

        // The full value goes in unrounded, while the paid value is rounded first, so the two
        // dictionaries can differ even when paidFactor is 1.
        dicKeyValues.Add(strKeyAlias, calculationValueActual);
        calculationValue = LANRERIAConvert.ToRoundOff(calculationValue, row.RoundOff);
        dicKeyValuesPayrollDBStore.Add(strKeyAlias, calculationValue);
        if (row.AddDeduct == LANRERIABillSetupAddDeduct.Deduction) {
          Enum.TryParse<gcPayProcess>("DeductionMisc" + addDeductIndex, out tmpPayProcess);
        } else {
          Enum.TryParse<gcPayProcess>("AdditionMisc" + addDeductIndex, out tmpPayProcess);
        }

        // Presence-dependent rows publish the rounded paid value; presence-independent rows
        // publish the full, unrounded value computed from dicKeyValues.
        outPayrollComponent.Component.GetComponent(tmpPayProcess).Value = row.PresenceDependent == LANRERIAYesNo.Yes ? calculationValue : calculationValueActual;
        addDeductIndex++;
      }
      #endregion

      #region OverTime
      // Overtime needs both the company switch and the employee flag. Its formula is evaluated on
      // full values, and its result is stored only in the paid dictionary under OT.
      if (companyPayrollSetup.Configuration.OverTimeApplicable == LANRERIAYesNo.Yes && payRollInput.EmployeeOverTimeApplicable == true) {
        strComponentCalculation = payRollInput.Component.OverTime.Calculation;
        calculationValue = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValues));
        // The divisor depends on the configured day mode: the pay date's day number, a configured
        // day count, or the pay date's day number less the input's holidays. A divisor of zero
        // yields zero overtime.
        double perHourDays = 0;
        if (companyPayrollSetup.Configuration.OverTime.DaysInMonth == LANRERIADaysInMonth.ActualMonthDays) {
          perHourDays = LANRERIAConvert.ToDouble(payrollDate.Day);
        } else if (companyPayrollSetup.Configuration.OverTime.DaysInMonth == LANRERIADaysInMonth.UserDefinitionMonthDays) {
          perHourDays = LANRERIAConvert.ToDouble(companyPayrollSetup.Configuration.OverTime.Days);
        } else if (companyPayrollSetup.Configuration.OverTime.DaysInMonth == LANRERIADaysInMonth.MonthDaysWithHoliday) {
          perHourDays = LANRERIAConvert.ToDouble(payrollDate.Day) - payRollInput.HoliDays;
        }

        calculationValue = perHourDays == 0 ? 0 : calculationValue / perHourDays;
        // Base divided by days and by hours per day gives an hourly rate, scaled by OTHours: base
        // 30000 over 30 days and 8 hours is 125 per hour, and 5 hours gives 625 before rounding.
        calculationValue = companyPayrollSetup.Configuration.OverTime.HoursPerDay == 0 ? 0 : calculationValue / companyPayrollSetup.Configuration.OverTime.HoursPerDay;
        calculationValue = calculationValue * payRollInput.OTHours;
        calculationValue = LANRERIAConvert.ToRoundOff(calculationValue, companyPayrollSetup.Configuration.OverTime.RoundOff);
        outPayrollComponent.Component.OverTime.Value = calculationValue;
        dicKeyValuesPayrollDBStore.Add("OT", calculationValue);

      }
      #endregion

      #region Leave Benefits
      // Each leave benefit runs only when a non-empty Guid is configured. Its amount comes from
      // the leave records for the payroll month period and enters TotalEarnings but neither
      // dictionary.
      if (LANRERIAConvert.ToGuid(companyPayrollSetup.Configuration.LeaveBenefit1) != Guid.Empty) {
        calculationValue = GetLeaveAmountInPeriod(apiData, LANRERIAConvert.ToGuid(payRollInput.EmployeeID), LANRERIAConvert.ToGuid(companyPayrollSetup.Configuration.LeaveBenefit1), GetPayrollMonthPeriod(apiData, paymentDate.Month, paymentDate.Year, false), true, out strError);
        outPayrollComponent.Component.LeaveBenefit1.Value = calculationValue;
      }
      if (LANRERIAConvert.ToGuid(companyPayrollSetup.Configuration.LeaveBenefit2) != Guid.Empty) {
        calculationValue = GetLeaveAmountInPeriod(apiData, LANRERIAConvert.ToGuid(payRollInput.EmployeeID), LANRERIAConvert.ToGuid(companyPayrollSetup.Configuration.LeaveBenefit2), GetPayrollMonthPeriod(apiData, paymentDate.Month, paymentDate.Year, false), true, out strError);
        outPayrollComponent.Component.LeaveBenefit2.Value = calculationValue;
      }
      #endregion

      #region Leave
      // Passes 0 to 2 look up the leave type whose underlying enum value equals i; pass 3 handles
      // the indemnity leave. Each pass leaves a zero amount when no matching leave row is found.
      for (int i = 0; i <= 3; ++i) {
        LANRERIAWebLeaveMasterInfo leaveRow = null;
        if (i <= 2) {
          foreach (LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterLeaveDetail row in employeeMasterData.LeaveDetail) {
            if (row.LeaveType.GetHashCode() == i) {
              // The first row of that type that is not indemnity and not the default unpaid leave
              // is used; later matches are ignored.
              if (row.LeaveIndemnity == LANRERIALeaveIndemnity.No && LANRERIAConvert.ToGuid(row.Leave.id) != LANRERIAGuidConstants.DefUnpaidLeaveID) {
                leaveRow = LANRERIAWebServiceStaticData.GetLeaveMasterInfo(apiData, row.Leave.id, out strError);
                break;
              }
            }
          }
        } else {
          foreach (LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterLeaveDetail row in employeeMasterData.LeaveDetail) {
            if (row.LeaveIndemnity == LANRERIALeaveIndemnity.Yes) {
              leaveRow = LANRERIAWebServiceStaticData.GetLeaveMasterInfo(apiData, row.Leave.id, out strError);
              break;
            }
          }
        }
        calculationValue = 0;

        if (leaveRow != null) {
          LANRERIALeaveApplicable leaveApplicable = leaveRow.LeaveApplicable;
          // Encashment and full-and-final menus use their own leave formulas; any other caller
          // uses the regular one. All of them read full values.
          if (payRollInput.CalledFromMenu == LANRERIAMenuMaster.EncashmentLeave) {
            strComponentCalculation = leaveRow.EncashCalculation;
          } else if (payRollInput.CalledFromMenu == LANRERIAMenuMaster.FullAndFinalSettlement) {
            strComponentCalculation = leaveRow.FullFinalCalculation;
          } else {
            strComponentCalculation = leaveRow.Calculation;
          }
          calculationValue = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValues));
          // The rate factor is fetched with a period built using the true flag, while the leave
          // benefits above use false.
          double factor = GetLeavePaymentRateFactor(apiData, LANRERIAConvert.ToGuid(payRollInput.EmployeeID), LANRERIAConvert.ToGuid(payRollInput.StateID), LANRERIAConvert.ToGuid(leaveRow.CommonInfo.ID), GetPayrollMonthPeriod(apiData, paymentDate.Month, paymentDate.Year, true), out strError);

          // Casual and level-wise leave scale by a twelfth of the yearly count, sick leave by the
          // full count with the factor rounded to 3 places, and any other applicability gives
          // zero.
          if (leaveApplicable == LANRERIALeaveApplicable.Casual || leaveApplicable == LANRERIALeaveApplicable.Levelwise) {
            calculationValue = calculationValue * factor * (leaveRow.Numbers / 12);
          } else if (leaveApplicable == LANRERIALeaveApplicable.Sick) {
            calculationValue = calculationValue * Math.Round(factor, 3) * leaveRow.Numbers;
          } else if (leaveApplicable == LANRERIALeaveApplicable.Combination) {
            // Service years are days since joining over 365.0, e.g. 730 days gives 2.0; a value
            // equal to SOPYears still takes the BeforeSOP count.
            double years = (paymentDate.Subtract(LANRERIAConvert.ToDateTimeFromString(payRollInput.EmployeeJoiningDate))).Days / 365.0;
            if (years <= leaveRow.SOPYears) {
              calculationValue = calculationValue * factor * (leaveRow.BeforeSOP / 12);
            } else {
              calculationValue = calculationValue * factor * (leaveRow.AfterSOP / 12);
            }
          } else {
            calculationValue = 0;
          }
        }
        // The amount is rounded to 3 places and is published and added to both dictionaries only
        // when the matching applicable flag is set; otherwise it is discarded.
        calculationValue = LANRERIAConvert.ToLANRERIARound(calculationValue, 3);
        if (i == LANRERIALeaveType.EL.GetHashCode() && payRollInput.EarnedLeaveApplicable) {
          outPayrollComponent.Component.LeaveEL.Value = calculationValue;
          dicKeyValues.Add("EL", calculationValue);
          dicKeyValuesPayrollDBStore.Add("EL", calculationValue);
        } else if (i == LANRERIALeaveType.CL.GetHashCode() && payRollInput.CasualLeaveApplicable) {
          outPayrollComponent.Component.LeaveCL.Value = calculationValue;
          dicKeyValues.Add("CL", calculationValue);
          dicKeyValuesPayrollDBStore.Add("CL", calculationValue);
        } else if (i == LANRERIALeaveType.SL.GetHashCode() && payRollInput.SickLeaveApplicable) {
          outPayrollComponent.Component.LeaveSL.Value = calculationValue;
          dicKeyValues.Add("SL", calculationValue);
          dicKeyValuesPayrollDBStore.Add("SL", calculationValue);
        } else if (i == 3 && payRollInput.IndemnityApplicable == true) {
          outPayrollComponent.Component.LeaveIndemnity.Value = calculationValue;
          dicKeyValues.Add("IN", calculationValue);
          dicKeyValuesPayrollDBStore.Add("IN", calculationValue);
        }
      }

      #endregion

      // Total earnings cover the twenty addition slots, overtime and both leave benefits, but not
      // the EL, CL, SL or indemnity provisions.
      double totalEarning = 0;
      calculationValue = 0;
      for (int i = 1; i <= 20; ++i) {
        Enum.TryParse<gcPayProcess>("AdditionMisc" + i, out tmpPayProcess);
       calculationValue += outPayrollComponent.Component.GetComponent(tmpPayProcess).Value; 
      }
      calculationValue += outPayrollComponent.Component.OverTime.Value;
      calculationValue += outPayrollComponent.Component.LeaveBenefit1.Value;
      calculationValue += outPayrollComponent.Component.LeaveBenefit2.Value;
      totalEarning = calculationValue;
      outPayrollComponent.Component.TotalEarnings.Value = calculationValue;

      #region ESI
      // ESI applies only when the company and employee both have it, NIA is off, a real start date
      // is set, and the pay date is on or after that start date.
      if (companyPayrollSetup.Statutory.ESIApplicable == LANRERIAYesNo.Yes
      && payRollInput.EmployeeESIApplicable == true && payRollInput.EmployeeNIAApplicable == false
      && LANRERIAConvert.ToDateTimeFromString(payRollInput.EmployeeESIStartDate) != LANRERIAConvert.DBMinimumDate
      && (payrollDate.Subtract(LANRERIAConvert.ToDateTimeFromString(payRollInput.EmployeeESIStartDate)).Days >= 0)) {
        double esiOnValue = 0;
        double employeeESIValue = 0;
        double employerESIValue = 0;
        double esiOnValueActual = 0;
        double employeeESIValueActual = 0;

        strComponentCalculation = payRollInput.Component.ESI.Calculation;
        // The ESI base is evaluated twice: on paid values for the posted amount and on full values
        // for the figure later formulas read as ES.
        esiOnValue = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValuesPayrollDBStore));
        esiOnValueActual = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValues));

        // The ceiling is checked on the full base. Above it, the base is zeroed in April and
        // October, and in other months only when ESI was not deducted the previous month, so base
        // 25000 against a 21000 limit keeps ESI in June if May had a deduction.
        if (esiOnValueActual > companyPayrollSetup.Statutory.ESI.MaxAmount) {
          if (payrollDate.Month == 4 || payrollDate.Month == 10) {
            esiOnValue = 0;
            esiOnValueActual = 0;
          } else if (payRollInput.ESIDeductInPreviousMonth == false) {
            esiOnValue = 0;
            esiOnValueActual = 0;
          }
        }

        outPayrollComponent.Component.ESIOn.Value = esiOnValue;
        employeeESIValue = esiOnValue * companyPayrollSetup.Statutory.ESI.EmployeeRate / 100;
        // The minimum applies after the rate. A zeroed base gives no employee share.
        if (esiOnValue > 0 && employeeESIValue < companyPayrollSetup.Statutory.ESI.MinAmount) {
          employeeESIValue = companyPayrollSetup.Statutory.ESI.MinAmount;
        }
        employeeESIValue = LANRERIAConvert.ToRoundOff(employeeESIValue, companyPayrollSetup.Statutory.ESI.RoundOff);
        dicKeyValuesPayrollDBStore.Add("ES", employeeESIValue);
        outPayrollComponent.Component.ESI.Value = employeeESIValue;

        // The full-value twin follows the same rate, minimum and rounding, but only feeds ES in
        // dicKeyValues and never the output.
        employeeESIValueActual = esiOnValueActual * companyPayrollSetup.Statutory.ESI.EmployeeRate / 100;
        if (esiOnValueActual > 0 && employeeESIValueActual < companyPayrollSetup.Statutory.ESI.MinAmount) {
          employeeESIValueActual = companyPayrollSetup.Statutory.ESI.MinAmount;
        }
        employeeESIValueActual = LANRERIAConvert.ToRoundOff(employeeESIValueActual, companyPayrollSetup.Statutory.ESI.RoundOff);
        dicKeyValues.Add("ES", employeeESIValueActual);


        strComponentCalculation = payRollInput.Component.EmployerESI.Calculation;
        // A Calculation that converts to a non-zero number is a fixed employer amount used as is
        // after rounding; otherwise the employer rate is applied to the paid base.
        if (LANRERIAConvert.ToDouble(strComponentCalculation) != 0) {
          employerESIValue = LANRERIAConvert.ToRoundOff(LANRERIAConvert.ToDouble(strComponentCalculation), companyPayrollSetup.Statutory.ESI.RoundOff);
        } else {
          employerESIValue = esiOnValue * companyPayrollSetup.Statutory.ESI.EmployerRate / 100;

          employerESIValue = LANRERIAConvert.ToRoundOff(employerESIValue, companyPayrollSetup.Statutory.ESI.RoundOff);
        }
        outPayrollComponent.Component.EmployerESI.Value = employerESIValue;
      }
      #endregion

      #region PF
      // PF has the same gating pattern as ESI: company and employee flags, a real start date, and
      // a pay date on or after it.
      if (companyPayrollSetup.Statutory.PFApplicable == LANRERIAYesNo.Yes
      && payRollInput.EmployeePFApplicable == true
      && LANRERIAConvert.ToDateTimeFromString(payRollInput.EmployeePFStartDate) != LANRERIAConvert.DBMinimumDate
      && (payrollDate.Subtract(LANRERIAConvert.ToDateTimeFromString(payRollInput.EmployeePFStartDate)).Days >= 0)) {
        strComponentCalculation = payRollInput.Component.PF.Calculation;
        calculationValue = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValuesPayrollDBStore));

        // Without full-amount PF the base is capped, e.g. base 20000 with a 15000 limit and a 12
        // percent rate gives 15000 as PFEmployeeOn and 1800 as PF.
        if (payRollInput.EmployeePFOnFullAmount == false && calculationValue > companyPayrollSetup.Statutory.ProvidentFund.MaxAmount) {
          calculationValue = companyPayrollSetup.Statutory.ProvidentFund.MaxAmount;
        }

        outPayrollComponent.Component.PFEmployeeOn.Value = calculationValue;
        calculationValue = calculationValue * companyPayrollSetup.Statutory.ProvidentFund.AC1_EmployeePer / 100;

        // A result below AC1_MinAmount is raised to it before rounding.
        if (calculationValue < companyPayrollSetup.Statutory.ProvidentFund.AC1_MinAmount) {
          calculationValue = companyPayrollSetup.Statutory.ProvidentFund.AC1_MinAmount;
        }
        calculationValue = LANRERIAConvert.ToRoundOff(calculationValue, companyPayrollSetup.Statutory.ProvidentFund.RoundOff);
        dicKeyValuesPayrollDBStore.Add("PF", calculationValue);

        // The full-value twin repeats cap, rate, minimum and rounding, and only feeds PF in
        // dicKeyValues.
        calculationValueActual = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValues));
        if (payRollInput.EmployeePFOnFullAmount == false && calculationValueActual > companyPayrollSetup.Statutory.ProvidentFund.MaxAmount) {
          calculationValueActual = companyPayrollSetup.Statutory.ProvidentFund.MaxAmount;
        }
        calculationValueActual = calculationValueActual * companyPayrollSetup.Statutory.ProvidentFund.AC1_EmployeePer / 100;

        if (calculationValueActual < companyPayrollSetup.Statutory.ProvidentFund.AC1_MinAmount) {
          calculationValueActual = companyPayrollSetup.Statutory.ProvidentFund.AC1_MinAmount;
        }
        calculationValueActual = LANRERIAConvert.ToRoundOff(calculationValueActual, companyPayrollSetup.Statutory.ProvidentFund.RoundOff);
        dicKeyValues.Add("PF", calculationValueActual);

        outPayrollComponent.Component.PF.Value = calculationValue;

        #region Employer PF Calculation
        // The employer base is evaluated again from the paid dictionary and capped according to
        // the employer's own full-amount flag, which can differ from the employee's.
        calculationValue = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValuesPayrollDBStore));
        if (payRollInput.EmployerPFOnFullAmount == false) {
          if (calculationValue > companyPayrollSetup.Statutory.ProvidentFund.MaxAmount) {
            calculationValue = companyPayrollSetup.Statutory.ProvidentFund.MaxAmount;
          }
        }

        outPayrollComponent.Component.PFEmployerOn.Value = calculationValue;
        outPayrollComponent.Component.EmployerPFAc1.Value = LANRERIAConvert.ToRoundOff(calculationValue * companyPayrollSetup.Statutory.ProvidentFund.AC1_EmployerPer / 100, companyPayrollSetup.Statutory.ProvidentFund.RoundOff);

        // When the employee's sixtieth birthday falls before the pay date, the AC10 share is zero;
        // the other accounts are unaffected.
        if (LANRERIAConvert.ToDateTimeFromString(payRollInput.DateOfBirth).AddYears(60) < payrollDate) {
          outPayrollComponent.Component.EmployerPFAc10.Value = 0;
        } else {
          outPayrollComponent.Component.EmployerPFAc10.Value = LANRERIAConvert.ToRoundOff(calculationValue * companyPayrollSetup.Statutory.ProvidentFund.AC10_EmployerPer / 100, companyPayrollSetup.Statutory.ProvidentFund.RoundOff);
        }
        outPayrollComponent.Component.EmployerPFAc2.Value = LANRERIAConvert.ToRoundOff(calculationValue * companyPayrollSetup.Statutory.ProvidentFund.AC2_EmployerPer / 100, companyPayrollSetup.Statutory.ProvidentFund.RoundOff);
        outPayrollComponent.Component.EmployerPFAc21.Value = LANRERIAConvert.ToRoundOff(calculationValue * companyPayrollSetup.Statutory.ProvidentFund.AC21_EmployerPer / 100, companyPayrollSetup.Statutory.ProvidentFund.RoundOff);
        outPayrollComponent.Component.EmployerPFAC22.Value = LANRERIAConvert.ToRoundOff(calculationValue * companyPayrollSetup.Statutory.ProvidentFund.AC22_EmployerPer / 100, companyPayrollSetup.Statutory.ProvidentFund.RoundOff);

        // The five employer shares are summed and rounded; a fixed non-zero figure in
        // EmployerPFTotal.Calculation replaces that sum.
        double totalPF = outPayrollComponent.Component.EmployerPFAc1.Value + outPayrollComponent.Component.EmployerPFAc10.Value + outPayrollComponent.Component.EmployerPFAc2.Value + outPayrollComponent.Component.EmployerPFAc21.Value + outPayrollComponent.Component.EmployerPFAC22.Value;
        totalPF = LANRERIAConvert.ToRoundOff(totalPF, companyPayrollSetup.Statutory.ProvidentFund.RoundOff);
        strComponentCalculation = payRollInput.Component.EmployerPFTotal.Calculation;
        if (LANRERIAConvert.ToDouble(strComponentCalculation) != 0) {
          totalPF = LANRERIAConvert.ToRoundOff(LANRERIAConvert.ToDouble(strComponentCalculation), companyPayrollSetup.Statutory.ProvidentFund.RoundOff);
        }
        outPayrollComponent.Component.EmployerPFTotal.Value = totalPF;
        // The employer total is exposed only to the full-value dictionary; the paid dictionary
        // gets no employer PF key.
        dicKeyValues.Add("PFEmployer", totalPF);
        #endregion
      }
      #endregion

      #region NPS
      // NPS uses the same flag, start-date and twin-base structure as ESI but has no ceiling and
      // no minimum.
      if (companyPayrollSetup.Statutory.NPSApplicable == LANRERIAYesNo.Yes
      && payRollInput.EmployeeNPSApplicable == true
      && LANRERIAConvert.ToDateTimeFromString(payRollInput.EmployeeNPSStartDate) != LANRERIAConvert.DBMinimumDate
      && (payrollDate.Subtract(LANRERIAConvert.ToDateTimeFromString(payRollInput.EmployeeNPSStartDate)).Days >= 0)) {
        double npsOnValue = 0;
        double employeeNPSValue = 0;
        double employerNPSValue = 0;
        double npsOnValueActual = 0;
        double employeeNPSValueActual = 0;


        strComponentCalculation = payRollInput.Component.NPS.Calculation;
        npsOnValue = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValuesPayrollDBStore));
        npsOnValueActual = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValues));


        outPayrollComponent.Component.NPSOn.Value = npsOnValue;
        employeeNPSValue = npsOnValue * companyPayrollSetup.Statutory.NPS.EmployeeRate / 100;
        employeeNPSValue = LANRERIAConvert.ToRoundOff(employeeNPSValue, companyPayrollSetup.Statutory.NPS.RoundOff);
        dicKeyValuesPayrollDBStore.Add("NPS", employeeNPSValue);
        outPayrollComponent.Component.NPS.Value = employeeNPSValue;

        employeeNPSValueActual = npsOnValueActual * companyPayrollSetup.Statutory.NPS.EmployeeRate / 100;
        employeeNPSValueActual = LANRERIAConvert.ToRoundOff(employeeNPSValueActual, companyPayrollSetup.Statutory.NPS.RoundOff);
        dicKeyValues.Add("NPS", employeeNPSValueActual);

        strComponentCalculation = payRollInput.Component.EmployerNPS.Calculation;
        // As with ESI, a non-zero numeric Calculation is taken as a fixed employer amount instead
        // of the rate.
        if (LANRERIAConvert.ToDouble(strComponentCalculation) != 0) {
          employerNPSValue = LANRERIAConvert.ToRoundOff(LANRERIAConvert.ToDouble(strComponentCalculation), companyPayrollSetup.Statutory.NPS.RoundOff);
        } else {
          employerNPSValue = npsOnValue * companyPayrollSetup.Statutory.NPS.EmployerRate / 100;

          employerNPSValue = LANRERIAConvert.ToRoundOff(employerNPSValue, companyPayrollSetup.Statutory.NPS.RoundOff);
        }
        outPayrollComponent.Component.EmployerNPS.Value = employerNPSValue;
      }
      #endregion

      #region Loan
      // Loan and finance deductions are copied from the input; they are not part of TotalDeduction
      // but are subtracted when NetPayable is computed.
      outPayrollComponent.Component.Loan.Value = payRollInput.Component.Loan.Value;
      #endregion

      #region FinanceComponent
      outPayrollComponent.Component.FinanaceDeduction.Value = payRollInput.Component.FinanaceDeduction.Value;
      #endregion


      #region Professional Tax
      if (companyPayrollSetup.Statutory.ProfessionalTaxApplicable == LANRERIAYesNo.Yes && payRollInput.EmployeeProfessionalTaxApplicable == true) {
        strComponentCalculation = payRollInput.Component.ProfessionalTax.Calculation;
        double ptTaxableBase = 0;
        calculationValue = 0;
        ptTaxableBase = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValuesPayrollDBStore));
        // With slabs present and a positive base, the first slab whose inclusive range holds the
        // base wins; the special amount is used when the payroll month equals the slab's special
        // month value and that amount is non-zero. If no slab matches, the tax stays zero.
        if (payRollInput.drArrayProfessionalTaxSlab != null && payRollInput.drArrayProfessionalTaxSlab.Count > 0 && ptTaxableBase > 0) {
          foreach (LANRERIAWebProfessionalTaxSlabInfo row in payRollInput.drArrayProfessionalTaxSlab) {
            if (row.FromAmount <= ptTaxableBase && row.ToAmount >= ptTaxableBase) {
              if (payrollMonth == row.SpecialMonth.GetHashCode() && row.SpecialAmount != 0) {
                calculationValue = row.SpecialAmount;
              } else {
                calculationValue = row.TaxRate;
              }
              break;
            }
          }
        } else {
          // Without slabs, or with a base of zero or less, the evaluated formula result itself
          // becomes the tax.
          calculationValue = ptTaxableBase;
        }

        dicKeyValuesPayrollDBStore.Add("PT", calculationValue);
        calculationValueActual = calculationValue;
        dicKeyValues.Add("PT", calculationValueActual);
        outPayrollComponent.Component.ProfessionalTax.Value = calculationValue;
      }
      #endregion

      #region LWF
      // LWF is skipped when total earnings are zero or less, even if both flags are on.
      if (companyPayrollSetup.Statutory.LWFApplicable == LANRERIAYesNo.Yes && payRollInput.EmployeeLWFApplicable == true
        && totalEarning > 0) {
        strComponentCalculation = payRollInput.Component.LWF.Calculation;
        calculationValue = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValuesPayrollDBStore));

        dicKeyValuesPayrollDBStore.Add("LW", calculationValue);
        // The full-value dictionary receives the input component's Value rather than the evaluated
        // formula, for both the employee and employer LWF keys.
        calculationValueActual = payRollInput.Component.LWF.Value;
        dicKeyValues.Add("LW", calculationValueActual);
        outPayrollComponent.Component.LWF.Value = calculationValue;

        strComponentCalculation = payRollInput.Component.LWFEmployer.Calculation;
        calculationValue = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(strComponentCalculation, dicKeyValuesPayrollDBStore));

        dicKeyValuesPayrollDBStore.Add("LWE", calculationValue);
        calculationValueActual = payRollInput.Component.LWFEmployer.Value;
        dicKeyValues.Add("LWE", calculationValueActual);
        outPayrollComponent.Component.LWFEmployer.Value = calculationValue;
      }
      #endregion

      // Total deduction covers the twenty deduction slots plus ESI, PF, NPS, professional tax and
      // employee LWF; employer shares, loan and finance are excluded.
      calculationValue = 0;
      for (int i = 1; i <= 20; ++i) {
        Enum.TryParse<gcPayProcess>("DeductionMisc" + i, out tmpPayProcess);
        calculationValue += outPayrollComponent.Component.GetComponent(tmpPayProcess).Value;
      }
      calculationValue += outPayrollComponent.Component.ESI.Value;
      calculationValue += outPayrollComponent.Component.PF.Value;
      calculationValue += outPayrollComponent.Component.NPS.Value;
      calculationValue += outPayrollComponent.Component.ProfessionalTax.Value;
      calculationValue += outPayrollComponent.Component.LWF.Value;
      outPayrollComponent.Component.TotalDeduction.Value = calculationValue;

      // Net salary is earnings less deductions and can go negative when deductions exceed
      // earnings.
      calculationValue = outPayrollComponent.Component.TotalEarnings.Value - outPayrollComponent.Component.TotalDeduction.Value;
      outPayrollComponent.Component.NetSalary.Value = calculationValue;


      #region Incentive
      if (companyPayrollSetup.Configuration.IncentiveApplicable == LANRERIAYesNo.Yes) {
        // When incentives are enabled the incentive is set to zero.
        outPayrollComponent.Component.Incentive.Value = 0;
      }
      #endregion  

      #region Arrear
      outPayrollComponent.Component.Arrear.Value = payRollInput.Component.Arrear.Value;
      #endregion

      #region TDS
      // TDS is fetched for the payroll month and year and is subtracted only in NetPayable.
      outPayrollComponent.Component.TDS.Value = GetTDSAmount(apiData, LANRERIAConvert.ToGuid(payRollInput.EmployeeID), payrollMonth, payrollYear);
      #endregion

      #region Net Pay
      // Net payable adds incentive and arrear and subtracts TDS, loan and finance, e.g. net salary
      // 20000 with arrear 500, TDS 1000 and loan 2000 gives 17500.
      outPayrollComponent.Component.NetPayable.Value = outPayrollComponent.Component.NetSalary.Value + outPayrollComponent.Component.Incentive.Value + outPayrollComponent.Component.Arrear.Value - outPayrollComponent.Component.TDS.Value - payRollInput.Component.Loan.Value - payRollInput.Component.FinanaceDeduction.Value;
      #endregion

      #region Gross Salary
      // Gross is rebuilt from full, unprorated salary values: addition aliases add and deduction
      // aliases subtract, and rows missing from dicKeyValues are skipped.
      double grossAdditions = 0;
      foreach (FCANCompanyPayrollSetup.LANRERIASalarySetupRow row in companyPayrollSetup.SalaryStructure) {
        if (!dicKeyValues.ContainsKey(row.Alias)) continue;
        if (row.AddDeduct == LANRERIABillSetupAddDeduct.Deduction) {
          grossAdditions -= dicKeyValues[row.Alias];
        } else {
          grossAdditions += dicKeyValues[row.Alias];
        }
      }
      double grossBenefits = 0;
      outPayrollComponent.Component.GrossSalary.Value = grossAdditions + grossBenefits;
      // CTC is gross plus employer ESI, NPS and PF total; leave provisions are added only when the
      // calling menu's document setup marks leave salary as part of CTC.
      double ctcAmount = grossAdditions + outPayrollComponent.Component.EmployerESI.Value + outPayrollComponent.Component.EmployerNPS.Value + outPayrollComponent.Component.EmployerPFTotal.Value;
      if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, payRollInput.CalledFromMenu, out strError).LeaveSalaryPartOFCTC == LANRERIAYesNo.Yes) {
        ctcAmount += outPayrollComponent.Component.LeaveEL.Value + outPayrollComponent.Component.LeaveCL.Value + outPayrollComponent.Component.LeaveSL.Value + outPayrollComponent.Component.LeaveIndemnity.Value;
      }

      outPayrollComponent.Component.CTC.Value = ctcAmount;
      #endregion

      // The alias map is built from the finished components, so it must come after every value
      // above has been written.
      outPayrollComponent.dicAliasValues = GetAliasListFromPayrollComponent(companyPayrollSetup, outPayrollComponent.Component);
      return outPayrollComponent;
    }
  }
}
