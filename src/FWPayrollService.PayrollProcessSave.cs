/*
 * Serves the arrear grid for a month and saves a processed payroll month. Display_Arrear either
 * recomputes arrears from current attendance and the latest salary structure, or re-reads stored
 * PayEtArrear rows. When recomputing, it first seeds each detail with the amounts already saved in
 * PayEtPayProcess and then lets FWPayrollFunction.ProcessPayRoll work out the rest.
 * Save_PayrollProcess writes nothing directly. It builds an ordered list of SetDataInfo commands,
 * starting with the accrued perquisite commands, then one pay-process save per detail, then
 * loan-entry changes where a loan was deducted, and submits the whole list in one SetData call.
 */
using LANRERIAIntUtility;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace SyreZa
{
    public partial class FWPayrollService : IFWPayrollInterface
    {
        /// <summary>
        /// Returns InvalidInput for a null filter, NoDataFound for an empty result, and status OK
        /// with the error text as message on any failure. On success the list is serialized to
        /// retObj.JsonDataTable.
        /// </summary>
        public LANRERIAServiceRetObject Display_Arrear(int Month, int Year, bool IsProcess, LANRERIAEmployeeFilter Filter)
        {
            // Rejected before any work because both query branches append clauses built from the
            // filter.
            if (Filter == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Filter"));

            string strErrorCode = string.Empty;
            // Passed to GetExtendedData and returned as it stands when that yields null, and
            // carries the JSON on success.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");

            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
                if (apiData == null)
                    return FWUtilityFunction.ReturnWithQuery(retObj);

                // Used only in the recompute branch, where it goes to ProcessPayRoll for every
                // row.
                FCANCompanyPayrollSetup payrollSetup = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(apiData, out strErrorCode);

                string strSubQry = "";
                string strAddQry = "";
                // Appended directly after the last WHERE condition, so each fragment must be empty
                // or begin with a conjunction.
                strAddQry += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                strAddQry += FWPayrollFunction.GetEmployeeFilter(Filter);

                LANRERIAPeriod period = FWPayrollFunction.GetPayrollMonthPeriod(apiData, Month, Year, false);
                // Every date test in both queries uses periodArrear.ToDate. That covers posting,
                // salary, leave date and joining date, so an employee leaving on or before that
                // end date is excluded.
                LANRERIAPeriod periodArrear = FWPayrollFunction.GetPayrollMonthPeriod(apiData, Month, Year, true);
                // The recompute query returns one row per eligible employee. Attendance comes from
                // the month, salary and LWF amounts from the latest salary record, and the month's
                // saved pay-process figures have a PP suffix. Every row's ID is the literal
                // Guid.Empty, not an existing key. Employees with pay mode Store are skipped. The
                // display query instead starts from PayEtArrear rows saved for the month and takes
                // all their columns through Arr.*.
                if (IsProcess)
                    strSubQry = " Select " + LANRERIAGuidConstants.strEmpColumn + " '" + Guid.Empty + "' as ID, Emp.DOB, MonAtt.PaidDays, MonAtt.PaidFactor, MonAtt.OTHours, MonAtt.Holidays, Salary.Misc1 as Misc1Cal, Salary.Misc2 as Misc2Cal, Salary.Misc3 as Misc3Cal, Salary.Misc4 as Misc4Cal, Salary.Misc5 as Misc5Cal, Salary.Misc6 as Misc6Cal, Salary.Misc7 as Misc7Cal, Salary.Misc8 as Misc8Cal, Salary.Misc9 as Misc9Cal, Salary.Misc10 as Misc10Cal,  Salary.Misc11 as Misc11Cal, Salary.Misc12 as Misc12Cal, Salary.Misc13 as Misc13Cal, Salary.Misc14 as Misc14Cal, Salary.Misc15 as Misc15Cal, Salary.Misc16 as Misc16Cal, Salary.Misc17 as Misc17Cal, Salary.Misc18 as Misc18Cal, Salary.Misc19 as Misc19Cal, Salary.Misc20 as Misc20Cal, Salary.ESICal, Salary.NPSCal, Salary.PFCal, Salary.OTCal, Salary.LWFAmount, Salary.LWFEmployerAmount, Salary.ProfTaxCal, Salary.LeaveEL, Salary.LeaveCL, Salary.LeaveSL, Salary.LeaveIndemnity, " +
                                    " Emp.PFonFullAmount, Emp.ESIApplicable, Emp.ESIStartDate, Emp.PFApplicable, Emp.PFStartDate, Emp.ProfTaxApplicable, Emp.LWFApplicable, Emp.OTApplicable,  " +
                                    " PP.ESIOn, PP.NPSOn, PP.PFEmployeeOn, PP.PFEmployerOn, PP.GrossSalary as GrossSalaryPP, PP.CTC as CTCPP, PP.Misc1 as Misc1PP, PP.Misc2 as Misc2PP, PP.Misc3 as Misc3PP, PP.Misc4 as Misc4PP, PP.Misc5 as Misc5PP, PP.Misc6 as Misc6PP, PP.Misc7 as Misc7PP, PP.Misc8 as Misc8PP, PP.Misc9 as Misc9PP, PP.Misc10 as Misc10PP, PP.Misc11 as Misc11PP, PP.Misc12 as Misc12PP, PP.Misc13 as Misc13PP, PP.Misc14 as Misc14PP, PP.Misc15 as Misc15PP, PP.Misc16 as Misc16PP, PP.Misc17 as Misc17PP, PP.Misc18 as Misc18PP, PP.Misc19 as Misc19PP, PP.Misc20 as Misc20PP, " +
                                    " PP.OTAmount as OTAmountPP, PP.GrossEarning as GrossEarningPP, PP.ESIDeduction as ESIDeductionPP, PP.NPSDeduction as NPSDeductionPP, PP.PFDeduction as PFDeductionPP, PP.LWFDeduction as LWFDeductionPP, PP.LWFEmployerAmount as LWFEmployerAmountPP, PP.GrossDeduction as GrossDeductionPP, PP.NetSalary as NetSalaryPP, PP.NetPaid as NetPaidPP, PP.EmployerESI as EmployerESIPP, PP.EmployerNPS as EmployerNPSPP, PP.EmployerPFTotal as EmployerPFTotalPP, PP.EmployerPFAc1 as EmployerPFAc1PP, PP.EmployerPFAc10 as EmployerPFAc10PP, PP.EmployerPFAc2 as EmployerPFAc2PP, PP.EmployerPFAc21 as EmployerPFAc21PP, PP.EmployerPFAC22 as EmployerPFAC22PP, PP.LeaveEL as LeaveELPP, PP.LeaveCL as LeaveCLPP, PP.LeaveSL as LeaveSLPP, PP.LeaveIndemnity as LeaveIndemnityPP, " +
                                    " (Select Count(*) From PayEtEmpResignTermination Where EmpID = Emp.ID And ISNULL(Acceptance,0) = 0 And ReleivingDate IS NOT NULL) as EOS " +
                        " From PayMstEmployee Emp " +
                        " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + periodArrear.ToDate + ") Order By EffectiveFrom Desc Limit 1)   " + LANRERIAGuidConstants.strEmpJoining +
                        " LEFT OUTER JOIN PayEtAttendenceMonthly MonAtt ON MonAtt.ID = (Select Top 1 ID From PayEtAttendenceMonthly Where EmpID = Emp.ID And Month = " + Month + " And Year = " + Year + " Limit 1) " +
                        " LEFT OUTER JOIN PayMstEmployeeSalary Salary ON Salary.ID = (Select Top 1 ID From PayMstEmployeeSalary Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + periodArrear.ToDate + ") Order By EffectiveFrom Desc Limit 1) " +
                        " LEFT OUTER JOIN PayEtPayProcess PP ON PP.ID = (Select ID From PayEtPayProcess Where EmpID = Emp.ID And Month = " + Month + " And Year = " + Year + ") " +
                        " Where ISNULL(Emp.Inactive, 0) = 0 And ISNULL(Emp.PayMode, 0) <> " + LANRERIAEmployeePaymentMode.Store.GetHashCode() + " And (Emp.LeaveDate IS NULL OR Emp.LeaveDate > LANRERIA_QUERY_FORMATDATE(" + periodArrear.ToDate + ")) And Emp.JoiningDate <= LANRERIA_QUERY_FORMATDATE(" + periodArrear.ToDate + ") " +
                        strAddQry +
                        " Order By Emp.Name, Emp.ID ";
                else
                    strSubQry = " Select " + LANRERIAGuidConstants.strEmpColumn + " Emp.DOB, Arr.*, " +
                                                       " (Select Count(*) From PayEtEmpResignTermination Where EmpID = Emp.ID And ISNULL(Acceptance,0) = 0 And ReleivingDate IS NOT NULL) as EOS " +
                                " From PayEtArrear Arr " +
                                " LEFT OUTER JOIN PayMstEmployee Emp ON Emp.ID = Arr.EmpID " +
                                " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + periodArrear.ToDate + ") Order By EffectiveFrom Desc Limit 1)   " + LANRERIAGuidConstants.strEmpJoining +
                                " Where Arr.Month = " + Month + " And Arr.Year = " + Year + " " +
                                strAddQry +
                                " Order By Emp.Name, Emp.ID ";

                // Runs the chosen query against the caller's database and replaces strErrorCode
                // with this call's result.
                DataSet empDetails = FWDataFunctions.GetMiscData(strSubQry, apiData.db_name, out strErrorCode, true);
                // A reported error stops the method before any row is read, but the status stays
                // OK with the error text as message.
                if (!string.IsNullOrWhiteSpace(strErrorCode))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, strErrorCode));

                // An invalid or empty dataset returns NoDataFound with an empty message.
                if (LANRERIAValidateData.IsNotValidDataSet(empDetails))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoDataFound, ""));

                // One entry per result row, kept in the query's name-then-ID order.
                List<LANRERIAPayrollProcessDetail> lstProcessDetail = new List<LANRERIAPayrollProcessDetail>();

                foreach (DataRow rowEmp in empDetails.Tables[0].Rows)
                {
                    LANRERIAPayrollProcessDetail processDetail = new LANRERIAPayrollProcessDetail();
                    // In recompute mode this is always Guid.Empty as text. In display mode it is
                    // the stored arrear row's ID.
                    processDetail.ID = LANRERIAConvert.ToString(rowEmp["ID"]);
                    // Employee identity columns come from strEmpColumn, which both queries put
                    // first in the select list.
                    processDetail.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(rowEmp);

                    // Recompute mode copies the already processed amounts first, so ProcessPayRoll
                    // gets both the paid figures on the object and the current Cal figures on the
                    // row.
                    if (IsProcess)
                    {
                        // Reads the PP-suffixed aliases, which hold the misc amounts saved for the
                        // month. If the employee has no pay-process row, the left join leaves them
                        // null.
                        for (int i = 1; i <= 20; i++)
                            processDetail.SalaryInfo.SetMiscValue(i, LANRERIAConvert.ToDouble(rowEmp["Misc" + i + "PP"]));

                        // Gross salary and CTC come from what was already paid, not from the
                        // current salary record.
                        processDetail.SalaryInfo.GrossSalaryValue = LANRERIAConvert.ToDouble(rowEmp["GrossSalaryPP"]);
                        processDetail.SalaryInfo.CTCValue = LANRERIAConvert.ToDouble(rowEmp["CTCPP"]);
                        processDetail.SalaryInfo.OTAmount = LANRERIAConvert.ToDouble(rowEmp["OTAmountPP"]);
                        processDetail.SalaryInfo.LeaveEL = LANRERIAConvert.ToDouble(rowEmp["LeaveELPP"]);
                        processDetail.SalaryInfo.LeaveCL = LANRERIAConvert.ToDouble(rowEmp["LeaveCLPP"]);
                        processDetail.SalaryInfo.LeaveSL = LANRERIAConvert.ToDouble(rowEmp["LeaveSLPP"]);
                        processDetail.SalaryInfo.LeaveIndemnity = LANRERIAConvert.ToDouble(rowEmp["LeaveIndemnityPP"]);
                        processDetail.SalaryInfo.TotalEarning = LANRERIAConvert.ToDouble(rowEmp["GrossEarningPP"]);
                        processDetail.SalaryInfo.ESIValue = LANRERIAConvert.ToDouble(rowEmp["ESIDeductionPP"]);
                        processDetail.SalaryInfo.NPSValue = LANRERIAConvert.ToDouble(rowEmp["NPSDeductionPP"]);
                        processDetail.SalaryInfo.PFValue = LANRERIAConvert.ToDouble(rowEmp["PFDeductionPP"]);
                        processDetail.SalaryInfo.LWFAmount = LANRERIAConvert.ToDouble(rowEmp["LWFDeductionPP"]);
                        processDetail.SalaryInfo.LWFEmployerAmount = LANRERIAConvert.ToDouble(rowEmp["LWFEmployerAmountPP"]);
                        processDetail.SalaryInfo.TotalDeduction = LANRERIAConvert.ToDouble(rowEmp["GrossDeductionPP"]);
                        processDetail.SalaryInfo.NetSalary = LANRERIAConvert.ToDouble(rowEmp["NetSalaryPP"]);
                        processDetail.SalaryInfo.NetPayable = LANRERIAConvert.ToDouble(rowEmp["NetPaidPP"]);
                        processDetail.SalaryInfo.EmployerESI = LANRERIAConvert.ToDouble(rowEmp["EmployerESIPP"]);
                        processDetail.SalaryInfo.EmployerNPS = LANRERIAConvert.ToDouble(rowEmp["EmployerNPSPP"]);
                        processDetail.SalaryInfo.EmployerPF = LANRERIAConvert.ToDouble(rowEmp["EmployerPFTotalPP"]);
                        processDetail.SalaryInfo.EmployerPFAc1 = LANRERIAConvert.ToDouble(rowEmp["EmployerPFAc1PP"]);
                        processDetail.SalaryInfo.EmployerPFAc10 = LANRERIAConvert.ToDouble(rowEmp["EmployerPFAc10PP"]);
                        processDetail.SalaryInfo.EmployerPFAc2 = LANRERIAConvert.ToDouble(rowEmp["EmployerPFAc2PP"]);
                        processDetail.SalaryInfo.EmployerPFAc21 = LANRERIAConvert.ToDouble(rowEmp["EmployerPFAc21PP"]);
                        processDetail.SalaryInfo.EmployerPFAC22 = LANRERIAConvert.ToDouble(rowEmp["EmployerPFAC22PP"]);

                        // ESI, NPS and PF base amounts are read under their unsuffixed PP names,
                        // which only the pay-process join supplies.
                        processDetail.SalaryInfo.ESIOn = LANRERIAConvert.ToDouble(rowEmp["ESIOn"]);
                        processDetail.SalaryInfo.NPSOn = LANRERIAConvert.ToDouble(rowEmp["NPSOn"]);
                        processDetail.SalaryInfo.PFEmployeeOn = LANRERIAConvert.ToDouble(rowEmp["PFEmployeeOn"]);
                        processDetail.SalaryInfo.PFEmployerOn = LANRERIAConvert.ToDouble(rowEmp["PFEmployerOn"]);

                        // Runs under the PayrollProcess menu constant with no professional tax
                        // slab dataset and the established flag false. Every other input is the
                        // seeded object, the row and the company setup.
                        FWPayrollFunction.ProcessPayRoll(apiData, LANRERIAMenuMaster.PayrollProcess, Month, Year, processDetail, rowEmp, null, false, payrollSetup);
                    }
                    else
                    {
                        // Display mode copies a stored arrear row as saved. Misc values use the
                        // unsuffixed Misc1 to Misc20 columns from Arr.*.
                        for (int i = 1; i <= 20; i++)
                            processDetail.SalaryInfo.SetMiscValue(i, LANRERIAConvert.ToDouble(rowEmp["Misc" + i]));

                        processDetail.SalaryInfo.OTAmount = LANRERIAConvert.ToDouble(rowEmp["OTAmount"]);
                        processDetail.SalaryInfo.LeaveEL = LANRERIAConvert.ToDouble(rowEmp["LeaveEL"]);
                        processDetail.SalaryInfo.LeaveCL = LANRERIAConvert.ToDouble(rowEmp["LeaveCL"]);
                        processDetail.SalaryInfo.LeaveSL = LANRERIAConvert.ToDouble(rowEmp["LeaveSL"]);
                        processDetail.SalaryInfo.LeaveIndemnity = LANRERIAConvert.ToDouble(rowEmp["LeaveIndemnity"]);
                        processDetail.SalaryInfo.TotalEarning = LANRERIAConvert.ToDouble(rowEmp["GrossEarning"]);
                        processDetail.SalaryInfo.ESIValue = LANRERIAConvert.ToDouble(rowEmp["ESIDeduction"]);
                        processDetail.SalaryInfo.NPSValue = LANRERIAConvert.ToDouble(rowEmp["NPSDeduction"]);
                        processDetail.SalaryInfo.PFValue = LANRERIAConvert.ToDouble(rowEmp["PFDeduction"]);
                        // Professional tax is read only here, because the recompute query selects
                        // no stored PTDeduction.
                        processDetail.SalaryInfo.ProfTaxValue = LANRERIAConvert.ToDouble(rowEmp["PTDeduction"]);
                        processDetail.SalaryInfo.LWFAmount = LANRERIAConvert.ToDouble(rowEmp["LWFDeduction"]);
                        processDetail.SalaryInfo.LWFEmployerAmount = LANRERIAConvert.ToDouble(rowEmp["LWFEmployerAmount"]);
                        processDetail.SalaryInfo.TotalDeduction = LANRERIAConvert.ToDouble(rowEmp["GrossDeduction"]);
                        processDetail.SalaryInfo.NetPayable = LANRERIAConvert.ToDouble(rowEmp["NetPaid"]);
                        processDetail.SalaryInfo.EmployerESI = LANRERIAConvert.ToDouble(rowEmp["EmployerESI"]);
                        processDetail.SalaryInfo.EmployerNPS = LANRERIAConvert.ToDouble(rowEmp["EmployerNPS"]);
                        processDetail.SalaryInfo.EmployerPF = LANRERIAConvert.ToDouble(rowEmp["EmployerPFTotal"]);
                        processDetail.SalaryInfo.EmployerPFAc1 = LANRERIAConvert.ToDouble(rowEmp["EmployerPFAc1"]);
                        processDetail.SalaryInfo.EmployerPFAc10 = LANRERIAConvert.ToDouble(rowEmp["EmployerPFAc10"]);
                        processDetail.SalaryInfo.EmployerPFAc2 = LANRERIAConvert.ToDouble(rowEmp["EmployerPFAc2"]);
                        processDetail.SalaryInfo.EmployerPFAc21 = LANRERIAConvert.ToDouble(rowEmp["EmployerPFAc21"]);
                        processDetail.SalaryInfo.EmployerPFAC22 = LANRERIAConvert.ToDouble(rowEmp["EmployerPFAC22"]);

                        // Arrear rows must carry their own ESIOn, NPSOn and PF base columns, since
                        // this branch reads them from Arr.*.
                        processDetail.SalaryInfo.ESIOn = LANRERIAConvert.ToDouble(rowEmp["ESIOn"]);
                        processDetail.SalaryInfo.NPSOn = LANRERIAConvert.ToDouble(rowEmp["NPSOn"]);
                        processDetail.SalaryInfo.PFEmployeeOn = LANRERIAConvert.ToDouble(rowEmp["PFEmployeeOn"]);
                        processDetail.SalaryInfo.PFEmployerOn = LANRERIAConvert.ToDouble(rowEmp["PFEmployerOn"]);
                    }

                    // Added after either branch so both modes produce the same object shape for
                    // the JSON list.
                    lstProcessDetail.Add(processDetail);
                }

                // Serialized once after the loop, so any row failure goes to the catch and returns
                // no partial list.
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(lstProcessDetail);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                // Exceptions become an OK status with the exception message as the return message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }
        }

        /// <summary>
        /// A null list is rejected. An empty list still runs AccruedPerquisite and submits whatever
        /// commands it queued. Every command for the call goes into one list passed to a single
        /// SetData call.
        /// </summary>
        public LANRERIAServiceRetObject Save_PayrollProcess(int Month, int Year, List<LANRERIAPayrollProcessDetail> lstDetail)
        {
            if (lstDetail == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstDetail"));

            // Returned as it stands only when GetExtendedData yields null; later results come from
            // SetData instead.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            string strErrorCode = "";

            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
                if (apiData == null)
                    return FWUtilityFunction.ReturnWithQuery(retObj);

                // The order of entries here is the order in which SetData receives the commands.
                List<SetDataInfo> lstData = new List<SetDataInfo>();

                // period.ToDate is the date saved on each pay-process row.
                LANRERIAPeriod period = FWPayrollFunction.GetPayrollMonthPeriod(apiData, Month, Year, false);
                // periodArrear.ToDate dates the loan deletion and the new loan entry.
                LANRERIAPeriod periodArrear = FWPayrollFunction.GetPayrollMonthPeriod(apiData, Month, Year, true);
                // Queues its commands into lstData before the loop, so they come ahead of the
                // pay-process saves. strErrorCode receives its error text.
                FWPayrollFunction.AccruedPerquisite(apiData, Month, Year, lstDetail, lstData, out strErrorCode);

                // Each detail produces one save command, plus two loan commands when a loan was
                // deducted.
                foreach (LANRERIAPayrollProcessDetail detail in lstDetail)
                {
                    // The parameters are positional and must stay in the order the
                    // SavePayEtPayProcess query expects; adding a column means inserting its
                    // parameter at the matching place. The detail's own ID is the key, so a row
                    // displayed with its existing pay-process ID is saved under that ID. The
                    // month-end date from period comes after PFEmployerOn, and the NPS figures
                    // come last.
                    lstData.Add(new SetDataInfo(DatabaseType.PayDB, FCADBQueries.LANRERIASetQuerySubType.SavePayEtPayProcess, new QueryParamML(ParamTypeML.Guid, detail.ID), new QueryParamML(ParamTypeML.Guid, detail.EmpInfo.ID), new QueryParamML(ParamTypeML.Double, detail.PaidDays),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.GrossSalaryValue), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.CTCValue),
                        new QueryParamML(ParamTypeML.Integer, Month), new QueryParamML(ParamTypeML.Integer, Year), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue1),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue2), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue3), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue4),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue5), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue6), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue7),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue8), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue9), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue10),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue11), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue12), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue13),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue14), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue15), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue16),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue17), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue18), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue19),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.MiscValue20), new QueryParamML(ParamTypeML.Double, detail.OTHours), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.OTAmount),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.LeaveBenefit1), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.ESIValue), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.PFValue),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.TDSDeduction), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.ProfTaxValue), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.LWFAmount),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.TotalDeduction), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.NetSalary), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.Incentive),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.LoanDeduction), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.FinanaceDeduction),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.NetPayable), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.EmployerESI), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.EmployerPF),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.EmployerPFAc1), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.EmployerPFAc10), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.EmployerPFAc2),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.EmployerPFAc21), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.EmployerPFAC22), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.TotalEarning),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.ESIOn), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.PFEmployeeOn), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.PFEmployerOn), new QueryParamML(ParamTypeML.Date, period.ToDate),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.LeaveBenefit2), new QueryParamML(ParamTypeML.Guid, detail.Bank.id), new QueryParamML(ParamTypeML.String, detail.ChequeNo),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.LeaveEL), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.LeaveCL), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.LeaveSL), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.LeaveIndemnity),
                        new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.LWFEmployerAmount), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.NPSValue), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.EmployerNPS), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.NPSOn)));

                    // Only a positive loan deduction queues loan commands; zero or negative values
                    // leave loan records untouched.
                    if (detail.SalaryInfo.LoanDeduction > 0)
                    {
                        //Also Modify Loan Details for Installment
                        lstData.Add(new SetDataInfo(DatabaseType.PayDB, FCADBQueries.LANRERIASetQuerySubType.DeleteLoanDetailFromPayProcess, new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(detail.EmpInfo.ID)), new QueryParamML(ParamTypeML.Date, periodArrear.ToDate)));
                        // The delete for this employee and date is queued just before this insert,
                        // so it runs before the new entry exists. Both GUID parameters are freshly
                        // generated. The entry records the loan deduction as an approved debit
                        // with pay option MonthlyInstallment, dated periodArrear.ToDate.
                        lstData.Add(new SetDataInfo(DatabaseType.PayDB, FCADBQueries.LANRERIASetQuerySubType.SavePayEtLoanDetail, new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()), new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()), new QueryParamML(ParamTypeML.Date, periodArrear.ToDate), new QueryParamML(ParamTypeML.Double, detail.SalaryInfo.LoanDeduction), new QueryParamML(ParamTypeML.Integer, 1), new QueryParamML(ParamTypeML.Integer, LANRERIAApprovalStatus.Approved.GetHashCode()), new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(detail.EmpInfo.ID)), new QueryParamML(ParamTypeML.Integer, LANRERIADebitCreditMode.DebitEntry.GetHashCode()), new QueryParamML(ParamTypeML.Integer, LoanPayoption.MonthlyInstallment.GetHashCode())));
                    }

                }

                // SetData receives every queued command at once, perquisite, pay-process and loan,
                // and its return object is passed back through ReturnWithQuery.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstData));
            }
            catch (Exception ex)
            {
                // Any exception while building or submitting commands returns status OK with the
                // exception message as the message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }
        }

    }
}
