/*
 * Reads and writes attendance-related payroll records: tour approval entries, employee
 * joining-checklist status, daily attendance and monthly attendance totals. Each method follows
 * the same pattern: check the input, get the tenant context from APIExtendedData, then either
 * build a SQL query and map its rows into detail objects serialized into JsonDataTable, or queue a
 * list of SetDataInfo statements that a single LANRERIAWebDataUtility.SetData call runs. Every
 * outcome, success or failure, passes through FWUtilityFunction.ReturnWithQuery. The Display
 * methods feed the matching Save methods: the IDs, employee info and presence values they return
 * are the ones the Save methods expect back.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Web;

namespace SyreZa
{
    public partial class FWPayrollService : IFWPayrollInterface
    {
        /// <summary>
        /// Lists tour-initiation entries made by employees, optionally narrowed to one approval
        /// status, with each employee's posting taken as of EffectiveFrom. Status maps 0 to
        /// Disapproved, 1 to UnApproved, 2 to Pending and 3 to Approved. Any other value, such as
        /// -1, adds no status condition, so entries in every status are returned.
        /// </summary>
        public LANRERIAServiceRetObject Display_TroubleShooting(int Status, string EffectiveFrom, LANRERIAEmployeeFilter Filter)
        {
            // A null filter is rejected before any database access, since the filter text below
            // reads Filter.EmployeeIDs.
            if (Filter == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Filter"));
            }

            string error = string.Empty;

            // ret starts as a RecordNotSaved result. When GetExtendedData yields no context, this
            // default is what the caller gets. ReturnOK replaces it only after the rows have been
            // serialized.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, "Error");

            try
            {
                APIExtendedData mdtP = APIExtendedData.GetExtendedData(ret);

                if (mdtP == null) return FWUtilityFunction.ReturnWithQuery(ret);

                // These fragments are appended directly after the VType condition of the WHERE
                // clause. Each added condition therefore begins with " And", as the status
                // conditions below do.
                string str = "";
                str += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                str += FWPayrollFunction.GetEmployeeFilter(Filter);

                if (Status == 0)
                {
                    // GetHashCode on an enum value returns its underlying integer, which is the
                    // number compared against T.ApprovalStatus.
                    str = str + " And T.ApprovalStatus = " + LANRERIAApprovalStatus.Disapproved.GetHashCode();
                }
                else if (Status == 1)
                {
                    str = str + " And T.ApprovalStatus = " + LANRERIAApprovalStatus.UnApproved.GetHashCode();
                }
                else if (Status == 2)
                {
                    str = str + " And T.ApprovalStatus = " + LANRERIAApprovalStatus.Pending.GetHashCode();
                }
                else if (Status == 3)
                {
                    str = str + " And T.ApprovalStatus = " + LANRERIAApprovalStatus.Approved.GetHashCode();
                }

                // The Posting subquery picks the employee's latest posting whose EffectiveFrom is
                // on or before the supplied date, so the posting-dependent employee columns
                // reflect that date. Both joins are LEFT OUTER, so a tour entry still appears when
                // no matching employee or posting exists. Only rows whose VType is the
                // tour-initiation employee-entry menu value are read.
                string query = " Select " + LANRERIAGuidConstants.strEmpColumn + " T.ID, T.Reason_Issue as EmpRemark, T.ApprovalStatus, T.HRUpdate as ApprovalRemark " +
                " From PayETEmpGP_TT_Tour T " +
                " LEFT OUTER JOIN PayMstEmployee Emp ON Emp.ID = T.EmpID " +
                " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting " +
                " Where EmpID = Emp.ID And EffectiveFrom <= " + FWUtilityFunction.GetDate(LANRERIAConvert.ToDateTimeFromString(EffectiveFrom)) + " Order By EffectiveFrom Desc Limit 1 ) " + LANRERIAGuidConstants.strEmpJoining +
                " Where T.VType = " + LANRERIAMenuMaster.Payroll_Tour_InitiationOfTour_EmployeeEntry.GetHashCode() + " " + str +
                " Order By Emp.Name, Emp.ID ";

                // A non-empty error from the query is returned as RecordNotSaved carrying the
                // database message. An empty or invalid result is returned as NoRecordFound with
                // an empty message instead.
                DataSet dsT = FWDataFunctions.GetMiscData(query, mdtP.db_name, out error);

                if (!string.IsNullOrWhiteSpace(error))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, error));
                }

                if (LANRERIAValidateData.IsNotValidDataSet(dsT))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecordFound, ""));
                }

                List<LANRERIATroubleShootingDetail> lstDetail = new List<LANRERIATroubleShootingDetail>();

                foreach (DataRow row in dsT.Tables[0].Rows)
                {
                    LANRERIATroubleShootingDetail item = new LANRERIATroubleShootingDetail();
                    item.ID = LANRERIAConvert.ToString(row["ID"]);
                    // DisplayForEmployeeColumn builds EmpInfo from the employee columns in the
                    // same row, which strEmpColumn put in the select list.
                    item.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(row);
                    item.EmployeeRemark = LANRERIAConvert.ToString(row["EmpRemark"]);
                    item.ApprovalRemark = LANRERIAConvert.ToString(row["ApprovalRemark"]);
                    // The stored integer is cast back to LANRERIAApprovalStatus, mirroring the
                    // GetHashCode conversion used when filtering.
                    item.ApprovalStatus = (LANRERIAApprovalStatus)LANRERIAConvert.ToInt32(row["ApprovalStatus"]);

                    lstDetail.Add(item);
                }

                ret.JsonDataTable = LANRERIAConvert.ClassToJson(lstDetail);

                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown while mapping rows, becomes a RecordNotSaved
                // result whose message is the exception text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, ex.Message));
            }
        }

        /// <summary>
        /// Saves the checklist status of each employee and checklist-item pair as one batch of
        /// statements sent through a single SetData call. Each item's ID and Document.id carry the
        /// employee ID and checklist ID that Display_UpdateEmployeeJoiningCheckList put there. An
        /// empty list is accepted, and in that case only the trailing delete statement is sent.
        /// </summary>
        public LANRERIAServiceRetObject Save_UpdateEmployeeJoiningCheckList(List<LANRERIAUpdateEmpJoiningCheckListDetail> lstDetail)
        {
            if (lstDetail == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstDetail"));
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, "Error");

            string error = "";

            try
            {
                APIExtendedData mdtP = APIExtendedData.GetExtendedData(ret);

                if (mdtP == null) return FWUtilityFunction.ReturnWithQuery(ret);

                List<SetDataInfo> lstInfo = new List<SetDataInfo>();

                foreach (var item in lstDetail)
                {
                    // Parameters are the item ID, the checklist document id and the status as an
                    // integer. A null Document on any item throws here and ends in the catch, so
                    // none of the batch is written.
                    lstInfo.Add(new SetDataInfo(DatabaseType.Mysql, FCADBQueries.LANRERIASetQuerySubType.SavePayUpdateEmployeeJoiningCheckList,
                        new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.String, item.ID), new QueryParamML(ParamTypeML.String, item.Document.id),
                            new QueryParamML(ParamTypeML.Int, item.Status.GetHashCode())
                        }));
                }

                // This statement is queued after all the per-item saves and carries a single
                // ParamTypeML.None placeholder. Its position in the list places it after every
                // save in the batch.
                lstInfo.Add(new SetDataInfo(DatabaseType.Mysql, FCADBQueries.LANRERIASetQuerySubType.DeleteEmployeeJoiningCheckList,
                    new QueryParamML[] { new QueryParamML(ParamTypeML.None, "") }));

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(mdtP, lstInfo));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, ex.Message));
            }
        }

        /// <summary>
        /// Lists every active employee paired with every checklist master entry, with the saved
        /// status of each pair. Status is a comma-separated list of status numbers. If it is blank,
        /// or none of its parts parses, no status condition is added.
        /// </summary>
        public LANRERIAServiceRetObject Display_UpdateEmployeeJoiningCheckList(string Status, LANRERIAEmployeeFilter Filter)
        {
            if (Filter == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Filter"));
            }

            string error = string.Empty;

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, "Error");

            try
            {
                APIExtendedData mdtP = APIExtendedData.GetExtendedData(ret);

                if (mdtP == null) return FWUtilityFunction.ReturnWithQuery(ret);

                string str = "";
                str += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                str += FWPayrollFunction.GetEmployeeFilter(Filter);

                if (!string.IsNullOrWhiteSpace(Status))
                {
                    List<int> lstStatus = new List<int>();

                    // Each part is trimmed before parsing and unparseable parts are skipped. For
                    // example, "0, 2,x" yields [0, 2] and the condition "in (0,2)".
                    foreach (string part in Status.Split(','))
                    {
                        int value;
                        if (int.TryParse(part.Trim(), out value)) lstStatus.Add(value);
                    }

                    if (lstStatus.Count > 0)
                    {
                        // ISNULL maps a missing checklist record to status 0. Filtering on 0
                        // therefore also returns pairs that have never been saved.
                        str = str + " And ISNULL(CL.Status, 0) in (" + string.Join(",", lstStatus) + ")";
                    }
                }

                // The CROSS JOIN produces one row per employee per checklist master entry, so 3
                // employees and 4 checklist items give 12 rows. CL attaches at most one saved
                // record per pair. Unlike the other queries, the posting here is the employee's
                // latest one, with no date limit.
                string query = " Select " + LANRERIAGuidConstants.strEmpColumn + " Emp.ID as ID, JC.ID as ChecklistID, JC.Name as ChecklistName, CL.Status " +
                " From PayMstEmployee Emp " +
                " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting " +
                " Where EmpID = Emp.ID Order By EffectiveFrom Desc Limit 1) " + LANRERIAGuidConstants.strEmpJoining +

                " CROSS JOIN (Select ID, Name from PayMstCommon Where MasterType = " + LANRERIAMenuMaster.Payroll_SetUp_EmployeeJoiningCheckListMaster.GetHashCode() + ") as JC " +

                " LEFT OUTER JOIN PayEtEmpJoiningChecklist CL ON CL.ID = (Select Top 1 ID From PayEtEmpJoiningChecklist " +
                " Where EmpID = Emp.ID And ChecklistID = JC.ID Limit 1) " +

                " Where ISNULL(Emp.Inactive, 0) = 0 " + str +
                " Order By Emp.Name, Emp.ID ";

                DataSet dsT = FWDataFunctions.GetMiscData(query, mdtP.db_name, out error);

                if (!string.IsNullOrWhiteSpace(error))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, error));
                }

                if (LANRERIAValidateData.IsNotValidDataSet(dsT))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecordFound, ""));
                }

                List<LANRERIAUpdateEmpJoiningCheckListDetail> lstDetail = new List<LANRERIAUpdateEmpJoiningCheckListDetail>();

                foreach (DataRow row in dsT.Tables[0].Rows)
                {
                    LANRERIAUpdateEmpJoiningCheckListDetail item = new LANRERIAUpdateEmpJoiningCheckListDetail();
                    // ID is the employee's ID, not the checklist record's ID. Together with
                    // Document.id it identifies the pair that Save_UpdateEmployeeJoiningCheckList
                    // writes back.
                    item.ID = LANRERIAConvert.ToString(row["ID"]);
                    item.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(row);
                    item.Document.SetValue(LANRERIAConvert.ToString(row["ChecklistID"]), LANRERIAConvert.ToString(row["ChecklistName"]));
                    item.Status = (LANRERIAJoiningListStatus)LANRERIAConvert.ToInt32(row["Status"]);

                    lstDetail.Add(item);
                }

                ret.JsonDataTable = LANRERIAConvert.ClassToJson(lstDetail);

                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, ex.Message));
            }
        }

        /// <summary>
        /// Writes one attendance row per item for ForDate and TerminalID. It first fills in any
        /// missing record ID and resolves any missing employee ID from the employee code, then
        /// sends all rows in one SetData call. If any employee code cannot be resolved, the method
        /// returns before SetData runs, so no item in the batch is written, including those already
        /// processed.
        /// </summary>
        public LANRERIAServiceRetObject Save_DailyAttendance(string ForDate, string TerminalID, List<LANRERIADailyAttendanceDetail> lstDetail)
        {
            if (lstDetail == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstDetail"));
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, "Error");

            string error = "";

            try
            {
                APIExtendedData mdtP = APIExtendedData.GetExtendedData(ret);

                if (mdtP == null) return FWUtilityFunction.ReturnWithQuery(ret);

                List<SetDataInfo> lstInfo = new List<SetDataInfo>();

                foreach (var item in lstDetail)
                {
                    double totalHours = 0;

                    DateTime inDateTime = LANRERIAConvert.ToDateTimeFromString(item.InDateTime);
                    DateTime outDateTime = LANRERIAConvert.ToDateTimeFromString(item.OutDateTime);

                    // The new GUID is written into the caller's item, so after the call the
                    // caller's list holds the IDs that were sent for saving.
                    if (!LANRERIAValidateData.IsValidGUID(item.ID))
                    {
                        item.ID = Guid.NewGuid().ToString();
                    }

                    if (!LANRERIAValidateData.IsValidGUID(item.EmpInfo.ID))
                    {
                        // Backslashes and single quotes are doubled so the code can sit inside the
                        // quoted SQL literal. For example, A'B becomes A''B. A null code is
                        // treated as empty.
                        string code = (item.EmpInfo.Code ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''");

                        DataSet ds = FWDataFunctions.GetMiscData("Select id from PayMstEmployee where Code = '" + code + "'", mdtP.db_name, out error);

                        // The first matching row's id is used. When no row matches, the method
                        // returns "Employee ID not found" at once.
                        if (!LANRERIAValidateData.IsNotValidDataSet(ds)) item.EmpInfo.ID = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["id"]);
                        else
                        {
                            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, "Employee ID not found"));
                        }
                    }

                    // In and out times are stored only when presence is neither Leave nor Absent
                    // and the time is not blank; otherwise DBMinimumDate is stored. The leave code
                    // is passed only for Leave and the tour ID only for Tour, with null in other
                    // cases. TerminalID and ForDate are the same for every row. The six trailing
                    // empty strings fill the statement's remaining string parameters.
                    lstInfo.Add(new SetDataInfo(DatabaseType.Mysql, FCADBQueries.LANRERIASetQuerySubType.SaveEtAttendance,
                        new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.String, item.ID, 0), new QueryParamML(ParamTypeML.String, item.EmpInfo.ID, 0),
                            new QueryParamML(ParamTypeML.DateTime, (item.Presence != LANRERIAPresence.Leave && item.Presence != LANRERIAPresence.Absent && !FWPayrollFunction.IsBlankTime(inDateTime) ? inDateTime : LANRERIAConvert.DBMinimumDate)),
                            new QueryParamML(ParamTypeML.DateTime, (item.Presence != LANRERIAPresence.Leave && item.Presence != LANRERIAPresence.Absent && !FWPayrollFunction.IsBlankTime(outDateTime) ? outDateTime : LANRERIAConvert.DBMinimumDate)),
                            new QueryParamML(ParamTypeML.DateTime, item.ShiftInDateTime), new QueryParamML(ParamTypeML.DateTime, item.ShiftOutDateTime),
                            new QueryParamML(ParamTypeML.Date, ForDate), new QueryParamML(ParamTypeML.Double, totalHours),
                            new QueryParamML(ParamTypeML.Int, item.Presence.GetHashCode()),
                            new QueryParamML(ParamTypeML.String, item.Presence == LANRERIAPresence.Leave ? item.LeaveCodeID : null),
                            new QueryParamML(ParamTypeML.String, item.Presence == LANRERIAPresence.Tour ? item.TourID : null),
                            new QueryParamML(ParamTypeML.String, TerminalID),

                            new QueryParamML(ParamTypeML.String, ""), new QueryParamML(ParamTypeML.String, ""), new QueryParamML(ParamTypeML.String, ""),
                            new QueryParamML(ParamTypeML.String, ""), new QueryParamML(ParamTypeML.String, ""), new QueryParamML(ParamTypeML.String, "")
                        }));
                }

                // All queued statements go through one SetData call, and its result is wrapped as
                // the method's answer.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(mdtP, lstInfo));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, ex.Message));
            }
        }

        /// <summary>
        /// Builds the daily attendance sheet for one date and terminal. It returns one row per
        /// eligible employee, filled from any saved attendance, then overridden by leave, weekly
        /// off or tour. InputType 1 prefills the in-time of employees with no saved record using
        /// their shift start.
        /// </summary>
        public LANRERIAServiceRetObject Display_DailyAttendance(string ForDate, string TerminalID, int InputType, LANRERIAEmployeeFilter Filter)
        {
            if (Filter == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Filter"));
            }

            string error = string.Empty;

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, "Error");

            try
            {
                APIExtendedData mdtP = APIExtendedData.GetExtendedData(ret);

                if (mdtP == null) return FWUtilityFunction.ReturnWithQuery(ret);

                string str = "";
                str += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                str += FWPayrollFunction.GetEmployeeFilter(Filter);

                DateTime forDateTime = LANRERIAConvert.ToDateTimeFromString(ForDate);

                // Eligible employees are active, not on the Contract pay mode, joined on or before
                // the date, and have either no leave date or one after it. The three subqueries
                // find a leave detail (code and application) and a tour whose ranges cover the
                // date. WeekOff is 1 when the date's day-of-week number minus one equals either of
                // the posting's two weekly-off values, and 0 otherwise.
                string query = " Select " + LANRERIAGuidConstants.strEmpColumn + " Att.ID as ID, Att.InDateTime, Att.OutDateTime, PayMstShift.SworkTime as ShiftInTime, PayMstShift.EWorkTime as ShiftOutTime, " +
                
                " (Select Top 1 LeaveID From PayEtLeaveDetail Where EmpID = Emp.ID And FromDate <= LANRERIA_QUERY_FORMATDATE(" + forDateTime + ") " +
                " And ToDate >= LANRERIA_QUERY_FORMATDATE(" + forDateTime + ") Limit 1) as LeaveCodeID, " +

                " (Select Top 1 VID From PayEtLeaveDetail Where EmpID = Emp.ID And FromDate <= LANRERIA_QUERY_FORMATDATE(" + forDateTime + ") " +
                " And ToDate >= LANRERIA_QUERY_FORMATDATE(" + forDateTime + ") Limit 1) as LeaveAppID, " +

                " (Select Top 1 ID From PayEtEmpGP_TT_Tour Where EmpID = Emp.ID And PeriodFrom <= LANRERIA_QUERY_FORMATDATE(" + forDateTime + ") " +
                " And PeriodTo >= LANRERIA_QUERY_FORMATDATE(" + forDateTime + ") Limit 1) as TourID, " +

                " (Case DatePart(DW, LANRERIA_QUERY_FORMATDATE(" + forDateTime + ")) - 1 When Posting.WeeklyOff then 1 When Posting.SweeklyOff then 1 else 0 end) as WeekOff " +

                " From PayMstEmployee Emp " +
                " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting " +
                " Where EmpID = Emp.ID And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + forDateTime + ") Order By EffectiveFrom Desc Limit 1) " + LANRERIAGuidConstants.strEmpJoining +

                " LEFT OUTER JOIN PayMstShift ON PayMstShift.ID = Posting.ShiftID " +

                " LEFT OUTER JOIN PayEtAttendenceDaily Att ON (Att.EmpID = Emp.ID And Att.ForDate = LANRERIA_QUERY_FORMATDATE(" + forDateTime + ") " +
                " And ISNULL(Att.TerminalID, '" + Guid.Empty + "') = '" + LANRERIAConvert.ToGuid(TerminalID) + "') " +

                " Where ISNULL(Emp.Inactive, 0) = 0 And ISNULL(Emp.PayMode, 0) <> " + LANRERIAEmployeePaymentMode.Contract.GetHashCode() + " " +
                " And (Emp.LeaveDate IS NULL OR Emp.LeaveDate > LANRERIA_QUERY_FORMATDATE(" + forDateTime + ")) And Emp.JoiningDate <= LANRERIA_QUERY_FORMATDATE(" + forDateTime + ") " + str +
                " Order By Emp.Name, Emp.ID ";

                DataSet dsT = FWDataFunctions.GetMiscData(query, mdtP.db_name, out error);

                if (!string.IsNullOrWhiteSpace(error))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, error));
                }

                if (LANRERIAValidateData.IsNotValidDataSet(dsT))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecordFound, ""));
                }

                List<LANRERIADailyAttendanceDetail> lstDetail = new List<LANRERIADailyAttendanceDetail>();

                foreach (DataRow row in dsT.Tables[0].Rows)
                {
                    LANRERIADailyAttendanceDetail item = new LANRERIADailyAttendanceDetail();
                    item.ID = LANRERIAConvert.ToString(row["ID"]);
                    item.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(row);

                    // Total hours are whole hours plus minutes divided by 100. For example, in
                    // 09:15 and out 17:45 give a span of 8:30, which becomes 8.30.
                    TimeSpan timeSpan = LANRERIAConvert.ToDateTime(row["OutDateTime"]).Subtract(LANRERIAConvert.ToDateTime(row["InDateTime"]));
                    double totalHours = timeSpan.Hours + (((double)timeSpan.Minutes) / 100);

                    // A valid ID means a saved attendance row exists for this date and terminal.
                    // Without one, ID stays as whatever the column converts to.
                    if (LANRERIAValidateData.IsValidGUID(row["ID"]))
                    {
                        // A saved row counts as Present only when its in-time is set and differs
                        // from its out-time. For example, a row with in and out both at 09:00 is
                        // shown as Absent, and so is one whose in-time is DBMinimumDate.
                        if (LANRERIAConvert.ToDateTime(row["InDateTime"]) != LANRERIAConvert.DBMinimumDate && LANRERIAConvert.ToDateTime(row["InDateTime"]) != LANRERIAConvert.ToDateTime(row["OutDateTime"]))
                        {
                            item.InDateTime = LANRERIAConvert.ToDateTimeString(row["InDateTime"]);
                            item.Presence = LANRERIAPresence.Present;
                            item.TotalHours = totalHours;
                        }
                        else
                        {
                            item.Presence = LANRERIAPresence.Absent;
                        }

                        // The out-time is shown whenever it is set, even when the row is Absent.
                        if (LANRERIAConvert.ToDateTime(row["OutDateTime"]) != LANRERIAConvert.DBMinimumDate)
                        {
                            item.OutDateTime = LANRERIAConvert.ToDateTimeString(row["OutDateTime"]);
                        }
                    }
                    else
                    {
                        // With no saved record the employee defaults to Present. Only InputType 1
                        // prefills the in-time with the shift start; any other value leaves it
                        // empty.
                        item.Presence = LANRERIAPresence.Present;

                        if (InputType == 1)
                        {
                            item.InDateTime = LANRERIAConvert.ToDateTimeString(row["ShiftInTime"]);
                        }
                    }

                    // These checks override whatever presence was set above, in a fixed priority.
                    // Leave wins over WeekOff, and WeekOff wins over Tour, so an employee on leave
                    // on a weekly off day is shown as Leave.
                    if (LANRERIAConvert.ToGuid(row["LeaveCodeID"]) != Guid.Empty)
                    {
                        item.Presence = LANRERIAPresence.Leave;
                        item.LeaveCodeID = LANRERIAConvert.ToString(row["LeaveCodeID"]);
                    }
                    else if (LANRERIAConvert.ToInt32(row["WeekOff"]) != 0)
                    {
                        item.Presence = LANRERIAPresence.WeekOff;
                    }
                    else if (LANRERIAConvert.ToGuid(row["TourID"]) != Guid.Empty)
                    {
                        item.Presence = LANRERIAPresence.Tour;
                        item.TourID = LANRERIAConvert.ToString(row["TourID"]);
                    }

                    // Shift times are copied only when the shift column converts to something
                    // other than DBMinimumDate. An employee with no posting or shift leaves them
                    // unset.
                    if (LANRERIAConvert.ToDateTime(row["ShiftInTime"]) != LANRERIAConvert.DBMinimumDate)
                    {
                        item.ShiftInDateTime = LANRERIAConvert.ToDateTimeString(row["ShiftInTime"]);
                    }

                    if (LANRERIAConvert.ToDateTime(row["ShiftOutTime"]) != LANRERIAConvert.DBMinimumDate)
                    {
                        item.ShiftOutDateTime = LANRERIAConvert.ToDateTimeString(row["ShiftOutTime"]);
                    }

                    lstDetail.Add(item);
                }

                ret.JsonDataTable = LANRERIAConvert.ClassToJson(lstDetail);

                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, ex.Message));
            }
        }

        /// <summary>
        /// Replaces the monthly attendance record of each item for Month and Year and lets the
        /// leave-accrual routine add its own statements for that item. Everything is sent in one
        /// SetData call at the end.
        /// </summary>
        public LANRERIAServiceRetObject Save_MonthlyAttendanceProcess(int Month, int Year, List<LANRERIAMonthlyAttendanceProcessDetail> lstDetail)
        {
            if (lstDetail == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstDetail"));
            }

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, "Error");

            string error = "";

            try
            {
                APIExtendedData mdtP = APIExtendedData.GetExtendedData(ret);

                if (mdtP == null) return FWUtilityFunction.ReturnWithQuery(ret);

                // Leave applicability for all employees is loaded once and shared by every item.
                // An invalid or empty result is replaced by null, and that null is what the
                // accrual routine receives.
                DataSet dslpdA = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectEmpLeaveApplicableAll, mdtP.db_name, new object[] { string.Empty }, false, out error, true);

                if (LANRERIAValidateData.IsNotValidDataSet(dslpdA)) dslpdA = null;

                List<SetDataInfo> lstInfo = new List<SetDataInfo>();

                foreach (var item in lstDetail)
                {
                    // The delete by item ID is queued before the save with the same ID, so a rerun
                    // for the same record replaces it instead of adding a second row.
                    lstInfo.Add(new SetDataInfo(DatabaseType.Mysql, FCADBQueries.LANRERIASetQuerySubType.DeleteEtMonthlyAttendance,
                        new QueryParamML[] { new QueryParamML(ParamTypeML.String, item.ID) }));

                    lstInfo.Add(new SetDataInfo(DatabaseType.Mysql, FCADBQueries.LANRERIASetQuerySubType.SaveEtMonthlyAttendance,
                        new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.String, item.ID), new QueryParamML(ParamTypeML.Int, Month), new QueryParamML(ParamTypeML.Int, Year),
                            new QueryParamML(ParamTypeML.String, item.EmpInfo.ID), new QueryParamML(ParamTypeML.Double, item.Holidays),
                            new QueryParamML(ParamTypeML.Double, item.LeaveWithPay), new QueryParamML(ParamTypeML.Double, item.LeaveWithoutPay),
                            new QueryParamML(ParamTypeML.Double, item.PaidDays), new QueryParamML(ParamTypeML.Double, item.PaidFactor),
                            new QueryParamML(ParamTypeML.Double, item.OTHours), new QueryParamML(ParamTypeML.Double, item.LeaveBenefit1), 
                            new QueryParamML(ParamTypeML.Double, item.LeaveBenefit2), new QueryParamML(ParamTypeML.Double, item.Misc1),
                            new QueryParamML(ParamTypeML.Double, item.Misc2), new QueryParamML(ParamTypeML.Double, item.Misc3), new QueryParamML(ParamTypeML.Double, item.Misc4)
                        }));

                    // The accrual routine receives lstInfo. Any statements it adds join the same
                    // batch and follow this item's delete and save.
                    FWPayrollFunction.AccuralLeaveOnMonthlyAttandanceProcess(mdtP, Month, Year, item, dslpdA, lstInfo);
                }

                // The batch is sent only after every item has been queued. An exception while
                // queuing any item goes to the catch, and then nothing is written.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(mdtP, lstInfo));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotSaved, ex.Message));
            }
        }
    }
}
