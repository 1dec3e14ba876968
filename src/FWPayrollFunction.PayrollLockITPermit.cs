/*
 * Computes leave encashment and indemnity amounts for a full-and-final settlement, and saves month
 * and year freeze records for IT declaration permits and for payroll locks. Both calculation
 * methods build the same payroll input from the employee's stored salary values and run
 * CalculatePayRoll once. For each matching leave master row, they multiply the balance leave by a
 * rate from the row's formula, evaluated against the payroll output's alias values, and by a leave
 * payment rate factor. Indemnity also passes that amount through GetIndemnityPayable, which picks
 * a percentage from a slab string by years since confirmation. The two save methods each queue a
 * delete query ahead of one insert per entry and send them to SetData as one batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWPayrollFunction
    {
        /// <summary>
        /// Returns null when no leave type qualifies, otherwise a dictionary keyed by leave id;
        /// leave types whose balance is zero get no entry.
        /// </summary>
        static Dictionary<Guid, LeaveRate> CalculateLeaveAmount(APIExtendedData apiData, LANRERIAWebFullAndFinalInfo info)
        {
            Dictionary<Guid, LeaveRate> dicRate = new Dictionary<Guid, LeaveRate>();
            string strErrMess = "";
            // Only leave masters of the encashment type that are both cashable and
            // balance-transferable are read; GetHashCode on the enum yields its underlying integer
            // for the query text.
            DataSet dsLeave = FWDataFunctions.GetMiscData("Select ID, FullFinalCalculation  From PayMstLeave  Where Type = " +
                LANRERIALeaveIndemnity.LeaveEncashment.GetHashCode() + " And Cashable = 1 And BalTrans = 1 ", apiData.db_name, out strErrMess, true);
            // Callers get null here rather than an empty dictionary and must check for it.
            if (LANRERIAValidateData.IsNotValidDataSet(dsLeave))
                return null;
            FCANCompanyPayrollSetup CompanyPayroll = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrMess);
            PayRollInputs PayRollInputInformation = new PayRollInputs();
            // These two inputs are set even when the employee lookup below finds nothing, in which
            // case CalculatePayRoll runs without state, date or component values.
            PayRollInputInformation.CalledFromMenu = info.CommonInfo.VType;
            PayRollInputInformation.EmployeeID = LANRERIAConvert.ToString(info.Employee.id);
            DataSet dsEmployee = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectEmployeeInformation,
                apiData.db_name, new object[] { info.CommonInfo.VDate, info.Employee.id }, false, out strErrMess, true);
            if (!LANRERIAValidateData.IsNotValidDataSet(dsEmployee))
            {
                // Only the first returned row is used.
                DataRow drEmployee = dsEmployee.Tables[0].Rows[0];
                if (drEmployee != null)
                {
                    PayRollInputInformation.StateID = LANRERIAConvert.ToString(drEmployee["StateID"]);
                    PayRollInputInformation.Date = info.ReleivingDate;
                    PayRollInputInformation.HoliDays = 0;
                    PayRollInputInformation.PaidFactor = 1;
                    int index = 1;
                    // The running index pairs the nth salary structure row with the nth misc
                    // component and the column MiscValueN; for example the third row with a Blank
                    // AddDeduct maps to DeductionMisc3 and reads MiscValue3.
                    foreach (FCANCompanyPayrollSetup.LANRERIASalarySetupRow dr in CompanyPayroll.SalaryStructure)
                    {
                        gcPayProcess process;
                        // A Blank AddDeduct is treated as a deduction and every other value as an
                        // addition; a name the enum lacks leaves process at its default value.
                        if (dr.AddDeduct == LANRERIABillSetupAddDeduct.Blank)
                            Enum.TryParse("DeductionMisc" + index, out process);
                        else
                            Enum.TryParse("AdditionMisc" + index, out process);
                        PayRollInputInformation.Component.GetComponent(process).Value = LANRERIAConvert.ToDouble(drEmployee["MiscValue" + index]);
                        index++;
                    }
                    // Statutory components are filled after the misc loop from their own employee
                    // columns.
                    PayRollInputInformation.Component.ESI.Value = LANRERIAConvert.ToDouble(drEmployee["ESIValue"]);
                    PayRollInputInformation.Component.NPS.Value = LANRERIAConvert.ToDouble(drEmployee["NPSValue"]);
                    PayRollInputInformation.Component.PF.Value = LANRERIAConvert.ToDouble(drEmployee["PFValue"]);
                    PayRollInputInformation.Component.LWF.Value = LANRERIAConvert.ToDouble(drEmployee["LWFAmount"]);
                    PayRollInputInformation.Component.LWFEmployer.Value = LANRERIAConvert.ToDouble(drEmployee["LWFEmployerAmount"]);
                    PayRollInputInformation.Component.ProfessionalTax.Value = LANRERIAConvert.ToDouble(drEmployee["ProfTaxValue"]);
                }
            }
            // One payroll run serves every leave row; its dicAliasValues supplies the variables
            // that each row's formula is evaluated against.
            PayRollOutputs output = CalculatePayRoll(apiData, PayRollInputInformation, null);
            foreach (DataRow dr in dsLeave.Tables[0].Rows)
            {
                LeaveRate lvDet = new LeaveRate();
                // The balance is taken up to the end of the company's accounting period, with the
                // settlement's own id passed along; company info is fetched again for each row.
                lvDet.Leaves = GetBalanceLeave(apiData, info.Employee.id, LANRERIAConvert.ToString(dr["id"]), LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrMess).AccountingPeriod.to_period, info.CommonInfo.ID, out strErrMess);
                // Only an exact zero is skipped, so negative balances still produce an entry.
                if (lvDet.Leaves == 0)
                    continue;
                // The per-day rate is the row's FullFinalCalculation formula evaluated with the
                // payroll alias values.
                lvDet.Rate = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(LANRERIAConvert.ToString(dr["FullFinalCalculation"]), output.dicAliasValues));
                // For example 10 leaves at a rate of 500 with a factor of 1 give 5000; the factor
                // is looked up per employee, state and leave type.
                lvDet.Amount = lvDet.Leaves * lvDet.Rate * GetLeavePaymentRateFactor(apiData, LANRERIAConvert.ToGuid(info.Employee.id), LANRERIAConvert.ToGuid(PayRollInputInformation.StateID), LANRERIAConvert.ToGuid(dr["id"]), null, out strErrMess);
                // Dictionary.Add throws if the same id appears twice in the query result.
                dicRate.Add(LANRERIAConvert.ToGuid(dr["id"]), lvDet);
            }

            return dicRate;
        }

        /// <summary>
        /// Same preparation and payroll run as CalculateLeaveAmount, but over indemnity-type leave
        /// masters with no cashable or transfer filter, and each entry also carries the payable
        /// share from the slab rules.
        /// </summary>
        static Dictionary<Guid, IndemnityRate> CalculateIndemnityAmount(APIExtendedData apiData, LANRERIAWebFullAndFinalInfo info)
        {
            string strErrMess = "";
            Dictionary<Guid, IndemnityRate> dicRate = new Dictionary<Guid, IndemnityRate>();
            // A subquery repeats the employee's confirmation date on every row so the slab
            // calculation can read it alongside the slab strings; the id is converted to a Guid
            // before being placed in the text.
            DataSet dsLeave = FWDataFunctions.GetMiscData("Select ID, FullFinalCalculation, IndemnityPayableSlab, IndemnityPayableSlab2, " + "(select ConfirmationDate From PayMstEmployee Where ID = '" + LANRERIAConvert.ToGuid(info.Employee.id) + "') as ConfirmationDate " +
                " From PayMstLeave  Where Type = " + LANRERIALeaveIndemnity.IndemnityCalculation.GetHashCode(), apiData.db_name, out strErrMess, true);
            if (LANRERIAValidateData.IsNotValidDataSet(dsLeave))
                return null;
            FCANCompanyPayrollSetup CompanyPayroll = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrMess);
            PayRollInputs PayRollInputInformation = new PayRollInputs();
            PayRollInputInformation.CalledFromMenu = info.CommonInfo.VType;
            PayRollInputInformation.EmployeeID = LANRERIAConvert.ToString(info.Employee.id);
            DataSet dsEmployee = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectEmployeeInformation,
                apiData.db_name, new object[] { info.CommonInfo.VDate, info.Employee.id }, false, out strErrMess, true);
            if (!LANRERIAValidateData.IsNotValidDataSet(dsEmployee))
            {
                DataRow drEmployee = dsEmployee.Tables[0].Rows[0];
                if (drEmployee != null)
                {
                    PayRollInputInformation.StateID = LANRERIAConvert.ToString(drEmployee["StateID"]);
                    PayRollInputInformation.Date = info.ReleivingDate;
                    PayRollInputInformation.HoliDays = 0;
                    PayRollInputInformation.PaidFactor = 1;
                    int index = 1;
                    foreach (FCANCompanyPayrollSetup.LANRERIASalarySetupRow dr in CompanyPayroll.SalaryStructure)
                    {
                        gcPayProcess process;
                        if (dr.AddDeduct == LANRERIABillSetupAddDeduct.Blank)
                            Enum.TryParse("DeductionMisc" + index, out process);
                        else
                            Enum.TryParse("AdditionMisc" + index, out process);
                        PayRollInputInformation.Component.GetComponent(process).Value = LANRERIAConvert.ToDouble(drEmployee["MiscValue" + index]);
                        index++;
                    }
                    PayRollInputInformation.Component.ESI.Value = LANRERIAConvert.ToDouble(drEmployee["ESIValue"]);
                    PayRollInputInformation.Component.NPS.Value = LANRERIAConvert.ToDouble(drEmployee["NPSValue"]);
                    PayRollInputInformation.Component.PF.Value = LANRERIAConvert.ToDouble(drEmployee["PFValue"]);
                    PayRollInputInformation.Component.LWF.Value = LANRERIAConvert.ToDouble(drEmployee["LWFAmount"]);
                    PayRollInputInformation.Component.LWFEmployer.Value = LANRERIAConvert.ToDouble(drEmployee["LWFEmployerAmount"]);
                    PayRollInputInformation.Component.ProfessionalTax.Value = LANRERIAConvert.ToDouble(drEmployee["ProfTaxValue"]);
                }
            }
            // As in CalculateLeaveAmount, this single payroll output feeds every formula in the
            // loop below.
            PayRollOutputs output = CalculatePayRoll(apiData, PayRollInputInformation, null);

            foreach (DataRow dr in dsLeave.Tables[0].Rows)
            {
                double leaves = GetBalanceLeave(apiData, info.Employee.id, LANRERIAConvert.ToString(dr["id"]), LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrMess).AccountingPeriod.to_period, info.CommonInfo.ID, out strErrMess);
                if (leaves == 0)
                    continue;
                double dayRate = LANRERIAConvert.ToDouble(LANRERIAApplicationMethod.StringEvaluation(LANRERIAConvert.ToString(dr["FullFinalCalculation"]), output.dicAliasValues));
                // The full amount is computed exactly as for leave encashment before the slab
                // percentage is applied.
                double amount = leaves * dayRate * GetLeavePaymentRateFactor(apiData, LANRERIAConvert.ToGuid(info.Employee.id), LANRERIAConvert.ToGuid(PayRollInputInformation.StateID), LANRERIAConvert.ToGuid(dr["id"]), null, out strErrMess);
                double indemnityPayable = 0;
                // A resignation uses the first slab string; any other resign or terminate type
                // uses IndemnityPayableSlab2.
                if (info.ResignTerminateType == LANRERIAResignTerminateType.Resign)
                    indemnityPayable = GetIndemnityPayable(LANRERIAConvert.ToString(dr["IndemnityPayableSlab"]), amount, LANRERIAConvert.ToDateTime(dr["ConfirmationDate"]), LANRERIAConvert.ToDateTimeFromString(info.ReleivingDate));
                else
                    indemnityPayable = GetIndemnityPayable(LANRERIAConvert.ToString(dr["IndemnityPayableSlab2"]), amount, LANRERIAConvert.ToDateTime(dr["ConfirmationDate"]), LANRERIAConvert.ToDateTimeFromString(info.ReleivingDate));
                // Amount keeps the full value while Payable holds only the slab share of it.
                IndemnityRate indRate = new IndemnityRate() { Leaves = leaves, Rate = dayRate, Amount = amount, Payable = indemnityPayable };
                dicRate.Add(LANRERIAConvert.ToGuid(dr["ID"]), indRate);
            }

            return dicRate;
        }

        /// <summary>
        /// Returns the slab percentage of amount for the years served from confirmation to
        /// relieving, or 0 when the amount is zero, the slab text is blank, or either date is the
        /// database minimum.
        /// </summary>
        static double GetIndemnityPayable(string IndemnityPayableSlab, double amount, DateTime confirmationDate, DateTime RelievingDate)
        {
            if (amount == 0 || string.IsNullOrWhiteSpace(IndemnityPayableSlab) || confirmationDate == LANRERIAConvert.DBMinimumDate ||
                RelievingDate == LANRERIAConvert.DBMinimumDate)
                return 0;
            // Whole days divided by 365.0, ignoring leap days; for example 1534 days gives about
            // 4.2 years.
            double timePeriod = RelievingDate.Subtract(confirmationDate).Days / 365.0;
            // Slabs are separated by pipes, each in the form [years][percent], such as
            // "[3][25]|[5][50]|[99][100]".
            string[] slabArray = IndemnityPayableSlab.Split("|".ToCharArray());
            double payablePercentage = 0;
            foreach (string s in slabArray)
            {
                // Entries of four characters or fewer are too short to hold two bracketed values
                // and are skipped.
                if (s.Length <= 4)
                    continue;
                // Dropping the first and last characters and turning "][" into a pipe turns
                // "[5][50]" into "5|50", giving year 5 and percent 50.
                string slab = LANRERIAConvert.LeftString(s, s.Length - 1);
                slab = LANRERIAConvert.RightString(slab, slab.Length - 1);
                slab = slab.Replace("][", "|");
                string[] slabDetails = slab.Split("|".ToCharArray());
                double year = LANRERIAConvert.ToDouble(slabDetails[0]);
                // The first slab whose year exceeds the service period wins, so slabs must be in
                // ascending order; with the example slabs and 4.2 years, 3 fails and 5 matches,
                // giving 50 percent, and if no slab exceeds the period the percentage stays 0.
                if (year > timePeriod)
                {
                    payablePercentage = LANRERIAConvert.ToDouble(slabDetails[1]);
                    break;
                }
            }
            // For example an amount of 20000 at 50 percent returns 10000.
            return amount * payablePercentage / 100;
        }

        /// <summary>
        /// A null list is rejected, but an empty list still sends the delete query on its own.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PermitITDeclaration(APIExtendedData apiData, List<LANRERIAWebLockPayrollInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // This placeholder is replaced by the SetData result whenever the batch is sent.
            LANRERIAServiceRetObject serviceRet = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            string strErrMess = string.Empty;
            try
            {
                List<SetDataInfo> Lst = new List<SetDataInfo>();
                // The delete goes first in the batch so that it runs before the inserts that
                // follow.
                Lst.Add(new SetDataInfo(DatabaseType.Company, FCADBQueries.LANRERIASetQuerySubType.DeletePermitITDeclarationNew));

                foreach (LANRERIAWebLockPayrollInfo info in info_list)
                {
                    // A FreezeOn that is missing or does not parse as a date is replaced with the
                    // current time, and the change is written back onto the caller's object.
                    if (LANRERIAConvert.ToDateTimeFromString(info.FreezeOn) == LANRERIAConvert.DBMinimumDate)
                        info.FreezeOn = LANRERIAConvert.ToDateTimeString(DateTime.Now);

                    // Each entry gets a new Guid and records its month, year, freeze time and the
                    // calling user.
                    Lst.Add(new SetDataInfo(DatabaseType.Company, FCADBQueries.LANRERIASetQuerySubType.SavePermitITDeclarationNew,
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Int, info.Month),
                        new QueryParamML(ParamTypeML.Int, info.Year),
                        new QueryParamML(ParamTypeML.DateTime, info.FreezeOn),
                        new QueryParamML(ParamTypeML.Guid, apiData.user_id)
                        ));
                }
                serviceRet = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, Lst));
            }
            catch (Exception ex)
            {
                // Any exception, whatever its cause, is reported as InvalidInput with the
                // exception's message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, ex.Message);
            }

            return serviceRet;
        }

        /// <summary>
        /// Same flow as SaveUpdate_PermitITDeclaration, using the freeze payroll delete and save
        /// queries instead.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_LockPayroll(APIExtendedData apiData, List<LANRERIAWebLockPayrollInfo> info_list)
        {
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject serviceRet = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            string strErrMess = string.Empty;
            try
            {
                List<SetDataInfo> Lst = new List<SetDataInfo>();
                // Queued first so the inserts below follow it within the same batch.
                Lst.Add(new SetDataInfo(DatabaseType.Company, FCADBQueries.LANRERIASetQuerySubType.DeleteFreezePayrollNew));

                foreach (LANRERIAWebLockPayrollInfo info in info_list)
                {
                    // Entries without a usable freeze date are stamped with the current time on
                    // the caller's object.
                    if (LANRERIAConvert.ToDateTimeFromString(info.FreezeOn) == LANRERIAConvert.DBMinimumDate)
                        info.FreezeOn = LANRERIAConvert.ToDateTimeString(DateTime.Now);

                    Lst.Add(new SetDataInfo(DatabaseType.Company, FCADBQueries.LANRERIASetQuerySubType.SaveFreezePayrollNew,
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Int, info.Month),
                        new QueryParamML(ParamTypeML.Int, info.Year),
                        new QueryParamML(ParamTypeML.DateTime, info.FreezeOn),
                        new QueryParamML(ParamTypeML.Guid, apiData.user_id)
                        ));
                }

                // The whole batch, the delete plus one insert per entry, is sent in a single
                // SetData call.
                serviceRet = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, Lst));
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, ex.Message);
            }

            return serviceRet;
        }
    }
}
