/*
 * Exposes payroll service operations in pairs: SaveUpdate methods check their input and pass it to
 * FWPayrollFunction, and Display methods run a named read query and map its first table into info
 * objects that are serialized to JSON in JsonDataTable. Every operation first gets APIExtendedData
 * from a result object that starts as Negative. Its db_name and user_id scope the queries, and
 * when it is null that same Negative object is returned. Results leave through
 * FWUtilityFunction.ReturnWithQuery, except successful reads, which go through
 * LANRERIAWebGenericFunction.ReturnOK. Save_LeaveOpening alone builds its own write batch: one
 * delete for the filtered employees, then one insert per nonzero balance, all sent in a single
 * SetData call.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace SyreZa
{
    public partial class FWPayrollService : IFWPayrollInterface
    {
        /// <summary>
        /// Thin wrapper that checks the list and forwards it with the caller's extended data to
        /// FWPayrollFunction.SaveUpdate_LockPayroll.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_LockPayroll(List<LANRERIAWebLockPayrollInfo> info_list)
        {
            // The list is checked before any extended data is fetched, so a null list always
            // yields InvalidInput. An empty list passes this check and is forwarded unchanged.
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            // ret starts as Negative and is handed to GetExtendedData, so when that call yields
            // null this same object, with whatever GetExtendedData left in it, is what the caller
            // receives.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
            if (ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(ret);

            // This method has no try block, so an exception thrown inside
            // FWPayrollFunction.SaveUpdate_LockPayroll propagates out rather than becoming a
            // Negative result as it does in the Display methods.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_LockPayroll(ext_data, info_list));
        }

        /// <summary>
        /// Reads the locked payroll periods for the current company database and user and returns
        /// them as a JSON list of Month, Year and FreezeOn.
        /// </summary>
        public LANRERIAServiceRetObject Display_LockPayroll()
        {
            // Filled through the out parameter of GetData; a non-blank value after the call is
            // treated as a failure.
            string err_msg = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            try
            {
                APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
                if (ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                // Arguments are positional: company database name first, then the caller's
                // user_id. Their order must match what the DisplayFreezePayroll query expects.
                DataSet result = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayFreezePayroll, ext_data.db_name, new object[]{ LANRERIAWebServerConfiguration.GetCompanyDBName(), ext_data.user_id }, false, out err_msg, true);
                // Any non-blank error message aborts with Negative, even if a DataSet also came
                // back.
                if (!string.IsNullOrWhiteSpace(err_msg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, err_msg));

                // An empty or invalid DataSet yields NoRecordFound with an empty message, unlike
                // the slab and master displays below, which return Negative with "Data Not Exist".
                if (LANRERIAValidateData.IsNotValidDataSet(result))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecordFound, ""));

                List<LANRERIAWebLockPayrollInfo> info_list = new List<LANRERIAWebLockPayrollInfo>();
                // Only Tables[0] is read; every row becomes one info object, with FreezeOn carried
                // as a formatted string rather than a DateTime.
                foreach (DataRow row in result.Tables[0].Rows)
                {
                    LANRERIAWebLockPayrollInfo info = new LANRERIAWebLockPayrollInfo();
                    info.Month = LANRERIAConvert.ToInt32(row["Month"]);
                    info.Year = LANRERIAConvert.ToInt32(row["Year"]);
                    info.FreezeOn = LANRERIAConvert.ToDateTimeString(row["FreezeOn"]);
                    info_list.Add(info);
                }
                ret.JsonDataTable = LANRERIAConvert.ClassToJson(info_list);
                // Success goes through ReturnOK instead of ReturnWithQuery, so the populated ret
                // with its JsonDataTable is what the caller gets.
                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                // Any exception in the block, including an ArgumentException from a missing column
                // name in a row lookup, becomes a Negative result carrying the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, ex.Message));
            }
        }

        //-- PermitITDeclaration ----
        public LANRERIAServiceRetObject SaveUpdate_PermitITDeclaration(List<LANRERIAWebLockPayrollInfo> info_list)
        {
            // Uses the same LANRERIAWebLockPayrollInfo type as the lock-payroll save, with the
            // same null-list rule and no try block around the forwarded call.
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
            if (ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(ret);

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PermitITDeclaration(ext_data, info_list));
        }

        /// <summary>
        /// Same flow as Display_LockPayroll but runs DisplayPermitITDeclaration. The query must
        /// return Month, Year and FreezeOn columns, because rows are mapped into the same info
        /// type.
        /// </summary>
        public LANRERIAServiceRetObject Display_PermitITDeclaration()
        {
            string err_msg = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            try
            {
                APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
                if (ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                // Same positional arguments as the lock-payroll read: company database name, then
                // user_id.
                DataSet result = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPermitITDeclaration, ext_data.db_name, new object[] { LANRERIAWebServerConfiguration.GetCompanyDBName(), ext_data.user_id }, false, out err_msg, true);
                if (!string.IsNullOrWhiteSpace(err_msg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, err_msg));

                // Empty result yields NoRecordFound, matching Display_LockPayroll.
                if (LANRERIAValidateData.IsNotValidDataSet(result))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecordFound, ""));

                List<LANRERIAWebLockPayrollInfo> info_list = new List<LANRERIAWebLockPayrollInfo>();
                foreach (DataRow row in result.Tables[0].Rows)
                {
                    LANRERIAWebLockPayrollInfo info = new LANRERIAWebLockPayrollInfo();
                    info.Month = LANRERIAConvert.ToInt32(row["Month"]);
                    info.Year = LANRERIAConvert.ToInt32(row["Year"]);
                    info.FreezeOn = LANRERIAConvert.ToDateTimeString(row["FreezeOn"]);
                    info_list.Add(info);
                }
                ret.JsonDataTable = LANRERIAConvert.ClassToJson(info_list);
                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, ex.Message));
            }
        }

        //-- ProfessionalTaxSlabMaster ------------
        public LANRERIAServiceRetObject SaveUpdate_ProfessionalTaxSlabMaster(int StateISID, int Year, List<LANRERIAWebProfessionalTaxSlabInfo> info_list)
        {
            // StateISID and Year are passed through unchecked; only the slab list is tested for
            // null.
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
            if (ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(ret);

            // The state and year select which slab set FWPayrollFunction saves; the list holds the
            // slab rows themselves.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_ProfessionalTaxSlabMaster(ext_data, StateISID, Year, info_list));
        }

        /// <summary>
        /// Returns the professional tax slabs for one state and year as a JSON list.
        /// </summary>
        public LANRERIAServiceRetObject Display_ProfessionalTaxSlabMaster(int StateISID, int Year)
        {
            string err_msg = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            try
            {
                APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
                if (ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                // The filter is built as SQL text with the two ints inlined, e.g. Year = 10 and
                // StateISID = 3 give " And Year = 10 And StateISID = 3", which the query appends
                // to its own condition.
                string filter1 = string.Empty;
                filter1 += " And Year = " + Year + " And StateISID = " + StateISID;

                // The first argument is the ProfessionTaxSlabPostingDetail menu entry's
                // GetHashCode value and the second is the filter text. DisplayITPTSlab consumes
                // both in that order.
                DataSet result = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayITPTSlab, ext_data.db_name, new object[] { LANRERIAMenuMaster.ProfessionTaxSlabPostingDetail.GetHashCode(), filter1 }, false, out err_msg, true);
                if (!string.IsNullOrWhiteSpace(err_msg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, err_msg));

                // No rows means Negative with "Data Not Exist", not NoRecordFound, so callers
                // cannot tell an empty slab set from other failures by error code alone.
                if (LANRERIAValidateData.IsNotValidDataSet(result))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, "Data Not Exist"));

                List<LANRERIAWebProfessionalTaxSlabInfo> info_list = new List<LANRERIAWebProfessionalTaxSlabInfo>();
                foreach (DataRow row in result.Tables[0].Rows)
                {
                    LANRERIAWebProfessionalTaxSlabInfo info = new LANRERIAWebProfessionalTaxSlabInfo();
                    info.ID = LANRERIAConvert.ToString(row["ID"]);
                    info.FromAmount = LANRERIAConvert.ToDouble(row["FromAmount"]);
                    info.ToAmount = LANRERIAConvert.ToDouble(row["ToAmount"]);
                    info.TaxRate = LANRERIAConvert.ToDouble(row["TaxRate"]);
                    // The stored integer is cast straight to LANRERIAMonth with no range check, so
                    // any value in the column comes through as is.
                    info.SpecialMonth = (LANRERIAMonth)LANRERIAConvert.ToInt32(row["SpecialMonth"]);
                    info.SpecialAmount = LANRERIAConvert.ToDouble(row["SpecialAmount"]);
                    info_list.Add(info);
                }
                ret.JsonDataTable = LANRERIAConvert.ClassToJson(info_list);
                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, ex.Message));
            }
        }

        //-- LWFSlabMaster ------------
        public LANRERIAServiceRetObject SaveUpdate_LWFSlabMaster(int Year, List<LANRERIAWebLWFSlabInfo> info_list)
        {
            // Same wrapper pattern: only the list is checked, and Year is forwarded as given.
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
            if (ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(ret);

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_LWFSlabMaster(ext_data, Year, info_list));
        }

        /// <summary>
        /// Returns per-state LWF employee and employer amounts for one year as a JSON list.
        /// </summary>
        public LANRERIAServiceRetObject Display_LWFSlabMaster(int Year)
        {
            string err_msg = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            try
            {
                APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
                if (ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                // Arguments are the company database name and the year, in that order.
                DataSet result = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayLWFSlab, ext_data.db_name, new object[] { LANRERIAWebServerConfiguration.GetCompanyDBName(), Year }, false, out err_msg, true);
                if (!string.IsNullOrWhiteSpace(err_msg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, err_msg));

                // Empty result yields Negative "Data Not Exist", as in the professional tax
                // display.
                if (LANRERIAValidateData.IsNotValidDataSet(result))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, "Data Not Exist"));

                List<LANRERIAWebLWFSlabInfo> info_list = new List<LANRERIAWebLWFSlabInfo>();
                foreach (DataRow row in result.Tables[0].Rows)
                {
                    LANRERIAWebLWFSlabInfo info = new LANRERIAWebLWFSlabInfo();
                    // Each row carries the state's ID and name alongside the two contribution
                    // amounts read as doubles.
                    info.StateISID = LANRERIAConvert.ToInt32(row["StateISID"]);
                    info.StateName = LANRERIAConvert.ToString(row["StateName"]);
                    info.LWFEmployee = LANRERIAConvert.ToDouble(row["LWFEmployee"]);
                    info.LWFEmployer = LANRERIAConvert.ToDouble(row["LWFEmployer"]);
                    info_list.Add(info);
                }
                ret.JsonDataTable = LANRERIAConvert.ClassToJson(info_list);
                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, ex.Message));
            }
        }

        //-- LeaveOpening ------------
        public LANRERIAServiceRetObject Save_LeaveOpening(string LeaveID, string EffectiveFrom, LANRERIAEmployeeFilter Filter, List<LANRERIALeaveOpeningDetail> lstDetail)
        {
            // Both Filter and lstDetail must be non-null before anything else runs; either missing
            // returns InvalidInput naming that parameter.
            if (Filter == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Filter"));

            // An empty lstDetail is allowed, and then the batch holds only the delete.
            if (lstDetail == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstDetail"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            try
            {
                // Unlike the SaveUpdate wrappers, this call sits inside the try, so later failures
                // come back as Negative with the exception message.
                APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
                if (ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                //Delete Old Setting
                List<SetDataInfo> lstQuery = new List<SetDataInfo>();

                // filter1 applies directly to the opening-leave rows through their EmpID column,
                // so employee IDs narrow the delete without the posting subquery.
                string filter1 = string.Empty;
                filter1 += LANRERIAWebGenericUtility.AddFilter("EmpID", Filter.EmployeeIDs);

                // filter2 collects conditions on the employee and the posting. Whatever adds no
                // salary/wages condition; any other value is inlined as its integer.
                string filter2 = "";
                if (Filter.SalaryWages != LANRERIASalaryWages.Whatever)
                    filter2 += " And Emp.SalaryWages = " + (int)Filter.SalaryWages;

                // Each AddFilter call adds a condition for one posting column from the matching ID
                // list in Filter.
                filter2 += LANRERIAWebGenericUtility.AddFilter("Posting.DivisionID", Filter.DivisionIDs);
                filter2 += LANRERIAWebGenericUtility.AddFilter("Posting.BranchID", Filter.BranchIDs);
                filter2 += LANRERIAWebGenericUtility.AddFilter("Posting.GradeID", Filter.GradeIDs);
                filter2 += LANRERIAWebGenericUtility.AddFilter("Posting.DeptID", Filter.DepartmentIDs);
                filter2 += LANRERIAWebGenericUtility.AddFilter("Posting.SectionID", Filter.DeptSectionIDs);
                filter2 += LANRERIAWebGenericUtility.AddFilter("Posting.DesigID", Filter.DesignationIDs);
                filter2 += LANRERIAWebGenericUtility.AddFilter("Posting.CategoryID", Filter.CategoryIDs);
                filter2 += LANRERIAWebGenericUtility.AddFilter("Posting.ParentID", Filter.ReportingToIDs);
                filter2 += LANRERIAWebGenericUtility.AddFilter("Posting.ShiftID", Filter.ShiftIDs);

                // The subquery is added only when filter2 has something. It joins each employee to
                // the single latest posting, ordered by EffectiveFrom descending, and keeps the
                // employees whose latest posting matches filter2.
                if (!string.IsNullOrWhiteSpace(filter2))
                {
                    filter1 += " And EmpID IN (Select Emp.ID " +
                                                " From PayMstEmployee Emp " +
                                                " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc) " +
                                                " Where 1=1 " + filter2 + ") ";
                }

                // The delete is queued first, with LeaveID and the built filter as its parameters.
                // Its place ahead of the inserts is what lets the new openings replace the old
                // ones in the same batch.
                lstQuery.Add(new SetDataInfo(DatabaseType.PAYMaster, FCADBQueries.LANRERIASetQuerySubType.DeleteLeaveOpening,
                    new QueryParamML[] { new QueryParamML(ParamTypeML.String, LeaveID), new QueryParamML(ParamTypeML.Filter, filter1) })
                );

                // One group GUID is shared by every insert of this call, while each inserted row
                // still gets its own fresh GUID.
                var bulk_effective_group = Guid.NewGuid();

                foreach (LANRERIALeaveOpeningDetail info in lstDetail)
                {
                    // Zero balances get no insert, so an employee whose earlier opening the delete
                    // matched ends with no opening row for this leave.
                    if (info.BalanceLeave == 0)
                        continue;

                    // Parameter order must match SaveEtOpeningLeave: the new row ID, the employee
                    // ID, LeaveID, the shared group, the text "Opening", the balance leave and
                    // amount, the EncashmentLeave menu code and EffectiveFrom. A null EmpInfo
                    // throws here and is caught below.
                    lstQuery.Add(new SetDataInfo(DatabaseType.PAYMaster, FCADBQueries.LANRERIASetQuerySubType.SaveEtOpeningLeave,
                                                    new QueryParamML[] {
                                                    new QueryParamML(ParamTypeML.String, Guid.NewGuid()),
                                                    new QueryParamML(ParamTypeML.String, info.EmpInfo.ID),
                                                    new QueryParamML(ParamTypeML.String, LeaveID),
                                                    new QueryParamML(ParamTypeML.String, bulk_effective_group),
                                                    new QueryParamML(ParamTypeML.Text, "Opening"),
                                                    new QueryParamML(ParamTypeML.Int, 1),
                                                    new QueryParamML(ParamTypeML.Decimal, info.BalanceLeave),
                                                    new QueryParamML(ParamTypeML.Int, 0),
                                                    new QueryParamML(ParamTypeML.Decimal, info.BalanceAmount),
                                                    new QueryParamML(ParamTypeML.Int, LANRERIAMenuMaster.EncashmentLeave.GetHashCode()),
                                                    new QueryParamML(ParamTypeML.DateTime, EffectiveFrom),
                                                    new QueryParamML(ParamTypeML.Int, 0)
                                                    })
                                                );
                }

                // SetData receives the whole list in its order: delete first, then the inserts.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(ext_data, lstQuery));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, ex.Message));
            }
        }

        /// <summary>
        /// Reads opening leave balances for one leave and effective date, limited to employees
        /// chosen by Filter, and returns a JSON list of employee detail rows.
        /// </summary>
        public LANRERIAServiceRetObject Display_LeaveOpening(string LeaveID, string EffectiveFrom, LANRERIAEmployeeFilter Filter)
        {
            if (Filter == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Filter"));

            string err_msg = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            try
            {
                APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
                if (ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                string filter_emp = "";
                // Here the employee ID condition is on Emp.ID, the alias the Display_LeaveOpening
                // query uses, not EmpID as in the save.
                filter_emp += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);

                // GetEmployeeFilter builds the remaining conditions from Filter. When it is
                // non-empty they are applied through a subquery over each employee's latest
                // posting.
                string filter1 = FWPayrollFunction.GetEmployeeFilter(Filter);
                if (!string.IsNullOrWhiteSpace(filter1))
                {
                    filter_emp += " And Emp.ID IN (Select Emp1.ID " +
                                                    " From PayMstEmployee Emp1 " +
                                                    " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp1.ID Order By EffectiveFrom Desc Limit 1) " +
                                                    " Where 1=1 " + filter1 + ") ";
                }

                // Arguments in order: LeaveID, EffectiveFrom as passed in, then the employee
                // filter text.
                DataSet result = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.Display_LeaveOpening, ext_data.db_name, new object[] { LeaveID, EffectiveFrom, filter_emp }, false, out err_msg, true);
                if (!string.IsNullOrWhiteSpace(err_msg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, err_msg));

                if (LANRERIAValidateData.IsNotValidDataSet(result))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecordFound, ""));

                List<LANRERIALeaveOpeningDetail> lstDetail = new List<LANRERIALeaveOpeningDetail>();
                foreach (DataRow dr in result.Tables[0].Rows)
                {
                    LANRERIALeaveOpeningDetail info = new LANRERIALeaveOpeningDetail();
                    // Employee identity columns are mapped by DisplayForEmployeeColumn from the
                    // same row that carries the leave figures.
                    info.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(dr);
                    info.BalanceLeave = LANRERIAConvert.ToDouble(dr["LeaveNo"]);
                    // Amount is rounded to two places with Math.Round's default midpoint-to-even
                    // rule, so 12.345 gives 12.34 and 12.346 gives 12.35. LeaveNo is not rounded.
                    info.BalanceAmount = Math.Round(LANRERIAConvert.ToDouble(dr["Amount"]), 2);
                    // PaidFactor is worked out per row from ext_data and the row through
                    // GetPaidFactorForOpeningLeave.
                    info.PaidFactor = FWPayrollFunction.GetPaidFactorForOpeningLeave(ext_data, dr, out err_msg);
                    lstDetail.Add(info);
                }

                ret.JsonDataTable = LANRERIAConvert.ClassToJson(lstDetail);
                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, ex.Message));
            }
        }

        //-- ManpowerRequisitionLevelMaster -------------
        public LANRERIAServiceRetObject SaveUpdate_ManpowerRequisitionLevelMaster(LANRERIAWebManpowerRequisitionLevelMasterInfo info)
        {
            // A null info object returns InvalidInput; otherwise the whole object goes to
            // FWPayrollFunction, which does the saving.
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
            if (ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(ret);

            // No try block here, so exceptions from the forwarded save propagate.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_ManpowerRequisitionLevelMaster(ext_data, info));
        }

        /// <summary>
        /// Loads one manpower requisition level record by ID, including its mapped designation IDs,
        /// and returns it as a single JSON object.
        /// </summary>
        public LANRERIAServiceRetObject Display_ManpowerRequisitionLevelMaster(string ID)
        {
            string err_msg = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            try
            {
                APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
                if (ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                // DisplayMstCommonByID is a shared common-master lookup; only the ID is passed.
                DataSet result = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstCommonByID, ext_data.db_name, new object[] { ID }, false, out err_msg, true);
                if (!string.IsNullOrWhiteSpace(err_msg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, err_msg));

                if (LANRERIAValidateData.IsNotValidDataSet(result))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, "Data Not Exist"));

                LANRERIAWebManpowerRequisitionLevelMasterInfo record = new LANRERIAWebManpowerRequisitionLevelMasterInfo();
                // Only the first row is used; any further rows returned for the ID are ignored.
                DataRow row = result.Tables[0].Rows[0];
                record.CommonInfo.ID = LANRERIAConvert.ToString(row["ID"]);
                // The code is read from the row by the Code object itself rather than by a column
                // lookup here.
                record.CommonInfo.Code.Display(row);
                record.CommonInfo.Name = LANRERIAConvert.ToString(row["Name"]);
                record.CommonInfo.FLName = LANRERIAConvert.ToString(row["FLName"]);
                record.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(row["Inactive"]);

                // Designation IDs come from the common mapping stored under
                // ManpowerRequisitionLevel_WithDesignation for this record's ID, returned as a
                // single string.
                record.DesignationIDs = FWDataFunctions.GetCommonMappingString(ext_data, record.CommonInfo.ID, LANRERIAMappingType.ManpowerRequisitionLevel_WithDesignation, out err_msg);
                // DisplayMasterCommon fills further common fields on CommonInfo using ext_data,
                // and a non-blank error from it aborts with Negative.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(ext_data, record.CommonInfo, out err_msg);
                if (!string.IsNullOrWhiteSpace(err_msg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, err_msg));

                ret.JsonDataTable = LANRERIAConvert.ClassToJson(record);
                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, ex.Message));
            }
        }

        //-- PayCommonMaster -------------
        public LANRERIAServiceRetObject SaveUpdate_PayCommonMaster(LANRERIAWebPayCommonMasterInfo info)
        {
            // Same null check and forwarding pattern as the other single-object saves.
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
            if (ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(ret);

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PayCommonMaster(ext_data, info));
        }

        /// <summary>
        /// Loads one pay common master record by ID, with its type, misc value and parent, as a
        /// single JSON object.
        /// </summary>
        public LANRERIAServiceRetObject Display_PayCommonMaster(string ID)
        {
            string err_msg = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            try
            {
                APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
                if (ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                // Uses the pay-specific common lookup DisplayPayMstCommonByID rather than
                // DisplayMstCommonByID.
                DataSet result = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayMstCommonByID, ext_data.db_name, new object[] { ID }, false, out err_msg, true);
                if (!string.IsNullOrWhiteSpace(err_msg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, err_msg));

                // No row for the ID yields Negative with "Data Not Exist".
                if (LANRERIAValidateData.IsNotValidDataSet(result))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, "Data Not Exist"));

                DataRow row = result.Tables[0].Rows[0];
                LANRERIAWebPayCommonMasterInfo record = new LANRERIAWebPayCommonMasterInfo();
                record.CommonInfo.ID = LANRERIAConvert.ToString(row["ID"]);
                record.CommonInfo.Code.Display(row);
                // MasterType is the stored integer cast to LANRERIAMenuMaster without a range
                // check.
                record.CommonInfo.MasterType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(row["MasterType"]);
                record.CommonInfo.Name = LANRERIAConvert.ToString(row["Name"]);
                record.CommonInfo.FLName = LANRERIAConvert.ToString(row["FLName"]);
                record.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(row["Inactive"]);

                // SubType and SubTypeName come from the Type and TypeName columns, so the query
                // must supply both.
                record.SubType = LANRERIAConvert.ToInt32(row["Type"]);
                record.SubTypeName = LANRERIAConvert.ToString(row["TypeName"]);
                record.Misc1 = LANRERIAConvert.ToString(row["Misc1"]);
                // Parent is set from the ParentID and ParentName columns together as one ID/name
                // pair.
                record.Parent.SetValue(LANRERIAConvert.ToString(row["ParentID"]), LANRERIAConvert.ToString(row["ParentName"]));

                // As in the manpower display, any error from DisplayMasterCommon replaces the
                // result with Negative.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(ext_data, record.CommonInfo, out err_msg);
                if (!string.IsNullOrWhiteSpace(err_msg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, err_msg));

                ret.JsonDataTable = LANRERIAConvert.ClassToJson(record);
                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Negative, ex.Message));
            }
        }

        //-- ESIDispensaryMaster -------------
        public LANRERIAServiceRetObject SaveUpdate_ESIDispensaryMaster(LANRERIAWebESIDispensaryMasterInfo info)
        {
            // A null info returns InvalidInput before extended data is fetched.
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Negative);
            APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret);
            if (ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(ret);

            // Forwards to FWPayrollFunction.SaveUpdate_ESIDispensaryMaster with no try block, so
            // its exceptions propagate to the caller.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_ESIDispensaryMaster(ext_data, info));
        }
    }
}
