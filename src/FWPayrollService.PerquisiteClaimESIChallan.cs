/*
 * Serves payroll screens through one pattern: read-only display methods and save methods that
 * either delegate to FWPayrollFunction or, for daily attendance, build their own statements. Loan
 * applications, trouble tickets, perquisite claims and ESI challans are displayed with a sub-type
 * query against the caller's database; daily attendance is read with a query built in place. Every
 * method first resolves the caller's APIExtendedData, whose db_name picks the database. Display
 * methods map the first DataRow onto a web info object, often filling a detail list from every
 * row, and then complete the voucher fields through DisplayVoucherCommon. Errors are returned as
 * LANRERIAServiceRetObject values through FWUtilityFunction.ReturnWithQuery, while success goes
 * through LANRERIAWebGenericFunction.ReturnOK with the object serialised into JsonDataTable.
 */
using System.Collections.Generic;
using System.Data;
using System;

using FCAIntUtility; using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWPayrollService
    {
        /// <summary>
        /// Loads one loan application by ID and returns it as JSON, with its installment schedule
        /// in Detail. Vtype is copied into CommonInfo, so the caller decides which menu the voucher
        /// is shown under.
        /// </summary>
        public LANRERIAServiceRetObject Display_LoanApplication(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            // Only null is rejected here; an empty or unknown ID goes on to the query and ends at
            // the "Data Not Exist" check.
            if (object.Equals(ID, null))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "ID"));

            string strErrorMsg = string.Empty;
            // Preset to Unexpected/"Error" so that any path that returns retobj without filling it
            // still reports a failure.
            LANRERIAServiceRetObject retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Error");

            try
            {
                // retobj is passed in and returned unchanged when no extended data is found, so
                // the caller gets whatever state GetExtendedData left in it.
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);

                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                }

                // The query takes the ID as its only positional parameter and reports failure
                // through strErrorMsg rather than by throwing, which is why the message is checked
                // before the DataSet is used.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayETLoan,
                    extendedData.db_name,
                    new object[] { ID, }, false, out strErrorMsg, true);

                // A non-blank message means the read failed; its text is passed to the caller as
                // an Unexpected error.
                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, strErrorMsg)
                        );
                }

                // Guards the Rows[0] access below; a missing table or zero rows stops here instead
                // of throwing.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Data Not Exist"));
                }

                LANRERIAWebLoanApplicationInfo data = new LANRERIAWebLoanApplicationInfo();

                // Header fields come from the first row only. The query returns the header columns
                // repeated on every row.
                DataRow drow = ds.Tables[0].Rows[0];
                
                data.CommonInfo.ID                  = ID;
                data.CommonInfo.VType               = Vtype;

                // SetValue stores both the id and the display name, so the client gets names
                // without a second lookup.
                data.Employee.SetValue(LANRERIAConvert.ToString(drow["EmpID"]), LANRERIAConvert.ToString(drow["EmpName"]));
                data.LoanType.SetValue(LANRERIAConvert.ToString(drow["LoanID"]), LANRERIAConvert.ToString(drow["LoanName"]));
                
                data.CommonInfo.VDate           = LANRERIAConvert.ToDateTimeString(drow["VDate"]);
                // VNo reads its own columns straight from the row, so the query must return
                // whatever columns VNo.Display expects.
                data.CommonInfo.VNo.Display(drow);
                data.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(drow["DivisionID"]), LANRERIAConvert.ToString(drow["DivisionName"]));
                data.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(drow["BranchID"]), LANRERIAConvert.ToString(drow["BranchName"]));

                data.Amount                     = LANRERIAConvert.ToDouble(drow["Amount"]);
                data.ApprovedAmount             = LANRERIAConvert.ToDouble(drow["ApprovedAmount"]);
                data.ForMonths                  = LANRERIAConvert.ToInt32(drow["Period"]);
                // Stored integers are cast straight to enums; a value outside the enum's members
                // is kept as an unnamed enum value, not rejected.
                data.InterestType               = (LANRERIALoanInterestType)LANRERIAConvert.ToInt32(drow["InterestType"]);
                data.InterestRate               = LANRERIAConvert.ToDouble(drow["InterestRate"]);
                data.InterestAmount             = LANRERIAConvert.ToDouble(drow["InterestAmount"]);
                data.TotalAmount                = LANRERIAConvert.ToDouble(drow["TotalAmount"]);
                data.NoofInstallment            = LANRERIAConvert.ToInt32(drow["NoofInst"]);
                data.Payable                    = (LoanPayable)LANRERIAConvert.ToInt32(drow["Payable"]);
                data.InstallmentAmount          = LANRERIAConvert.ToDouble(drow["InstAmount"]);
                data.PayOption                  = (LoanPayoption)LANRERIAConvert.ToInt32(drow["PayOption"]);
                data.FirstInstallmentDate       = LANRERIAConvert.ToDateTimeString(drow["FirstInstallment"]);
                data.Purpose                    = LANRERIAConvert.ToString(drow["Purpose"]);

                data.PaidBy                     = (CashCheque)LANRERIAConvert.ToInt32(drow["PaidBy"]);
                data.ChequeDate                 = LANRERIAConvert.ToDateTimeString(drow["ChequeDate"]);
                data.ChequeNo                   = LANRERIAConvert.ToString(drow["ChequeNo"]);
                data.Bank.SetValue(LANRERIAConvert.ToString(drow["BankID"]), LANRERIAConvert.ToString(drow["BankName"]));

                // LoanStatus is mapped onto the voucher's approval status, which
                // DisplayVoucherCommon receives through CommonInfo further down.
                data.CommonInfo.VoucherStatusInfo.ApprovalStatus = (LANRERIAApprovalStatus)LANRERIAConvert.ToInt32(drow["LoanStatus"]);

                // Every row, the first included, becomes one detail entry. For example, a
                // three-installment loan returns three rows, giving one header and three Detail
                // items with InstNo 1 to 3.
                foreach (DataRow drowDetail in ds.Tables[0].Rows)
                {
                    LANRERIAWebLoanApplicationDetail temp    = new LANRERIAWebLoanApplicationDetail();
                    temp.ID                             = LANRERIAConvert.ToString(drowDetail["detailID"]);
                    temp.Date                           = LANRERIAConvert.ToDateTimeString(drowDetail["Date"]);
                    temp.Amount                         = LANRERIAConvert.ToDouble(drowDetail["DetailAmount"]);
                    temp.InstallmentNo                  = LANRERIAConvert.ToInt32(drowDetail["InstNo"]);

                    data.Detail.Add(temp);
                }

                // Runs after CommonInfo is filled, because it builds on those values. It works on
                // CommonInfo in place and reports failure only through strErrorMsg.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(
                        extendedData,
                        data.InputFor_VoucherAuthorizationInfo(),
                        data.CommonInfo,
                        out strErrorMsg);

                // A failure here discards the loan data already read, and the whole call fails.
                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, strErrorMsg)
                        );
                }

                // Serialisation happens last, so the JSON includes the voucher fields that
                // DisplayVoucherCommon added.
                retobj.JsonDataTable = data.ClassToJson();
                return LANRERIAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                // Any exception, including one from a missing column, is turned into an Unexpected
                // result carrying only the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, ex.Message));
            }
        }

        /// <summary>
        /// Thin wrapper: it checks for null input, resolves the caller's database, and leaves all
        /// validation and writing to FWPayrollFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_EmployeeTroubleTicket(LANRERIAWebEmployeeTroubleTicketInfo info)
        {
            if (object.Equals(info, null))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Error");

            APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retobj);
            }

            // There is no try block here, so an exception thrown by the delegated call reaches the
            // caller instead of being converted into an Unexpected result.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_EmployeeTroubleTicket(extendedData, info));
        }

        /// <summary>
        /// Loads one trouble ticket. Unlike the loan display, VType is also sent to the query as a
        /// filter, not only copied into the result.
        /// </summary>
        public LANRERIAServiceRetObject Display_EmployeeTroubleTicket(string ID, LANRERIAMenuMaster VType)
        {
            if (object.Equals(ID, null))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "ID"));

            string strErrorMsg = string.Empty;
            LANRERIAServiceRetObject retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Error");

            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);

                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                }
                                                
                // The second parameter is the numeric value of the menu enum, which lets one query
                // serve several voucher types.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEmp_TT_Tour,
                    extendedData.db_name,
                    new object[] { ID, (int)VType, }, false, out strErrorMsg, true);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, strErrorMsg)
                        );
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Data Not Exist"));
                }

                LANRERIAWebEmployeeTroubleTicketInfo data = new LANRERIAWebEmployeeTroubleTicketInfo();

                DataRow drow = ds.Tables[0].Rows[0];

                data.CommonInfo.ID = ID;
                data.CommonInfo.VType = VType;

                // Only ids are set for Branch, Employee and IssueCategory, so the JSON carries no
                // display names for them.
                data.CommonInfo.Branch.id = LANRERIAConvert.ToString(drow["BranchID"]);
                data.Employee.id = LANRERIAConvert.ToString(drow["EmpID"]);

                data.CommonInfo.VNo.Display(drow);
                data.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(drow["VDate"]);
                data.IssueCategory.id = LANRERIAConvert.ToString(drow["IssueCategoryID"]);
                data.IssueReported = LANRERIAConvert.ToString(drow["Reason_Issue"]);
                data.HRUpdate = LANRERIAConvert.ToString(drow["HRUpdate"]);

                // The authorization input is built straight from CommonInfo instead of through
                // InputFor_VoucherAuthorizationInfo as the other display methods do.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(
                        extendedData,
                        new LANRERIAWebVoucherAuthorizationInfo(data.CommonInfo),
                        data.CommonInfo,
                        out strErrorMsg);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, strErrorMsg)
                        );
                }

                retobj.JsonDataTable = data.ClassToJson();
                return LANRERIAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, ex.Message));
            }
        }

        /// <summary>
        /// Replaces an employee's attendance for one date: it deletes any existing record for that
        /// employee and date, then inserts a new one, and sends both statements in a single SetData
        /// call.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_DailyAttendanceSingleEmployee(LANRERIAWebDailyAttendanceSingleEmployeeInfo info)
        {
            if (object.Equals(info, null))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Error");

            // The preset retobj is overwritten by the validation result. Only an exact Success
            // return code lets the save continue.
            retobj = info.IsValid(LANRERIAMenuMaster.PayAttendanceDaily);
            if (retobj.ReturnCode != LANRERIAServiceError.Success)
                return FWUtilityFunction.ReturnWithQuery(retobj);

            // Statements run in the order they are added, so the delete must stay ahead of the
            // insert. Otherwise the new row would be removed or duplicated.
            List<SetDataInfo> sqlCollection = new List<SetDataInfo>();

            try
            {
                // At this point retobj holds the Success result from IsValid, and that object is
                // what gets returned if no extended data is found.
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);

                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                }

                // The delete matches on employee id and date, so one employee keeps at most one
                // record per day from this method.
                sqlCollection.Add(
                        new SetDataInfo(DatabaseType.MySQL,
                        FCADBQueries.LANRERIASetQuerySubType.DeleteEmployeeAttendanceForDay,
                        new QueryParamML[] {
                                new QueryParamML(ParamTypeML.STR, info.Employee.id),
                                new QueryParamML(ParamTypeML.DTM, info.Date),
                        })
                    );

                // The attendance value is always saved as zero here; it is never taken from info.
                double AttendanceValue = 0;

                // Each save inserts a new Guid as the row ID, so the ID changes on every resave.
                // LeaveCodeID is written only for Leave days and TourID only for Tour days; any
                // other day type stores null for both, even if info carries values for them.
                sqlCollection.Add(
                        new SetDataInfo(DatabaseType.MySQL,
                        FCADBQueries.LANRERIASetQuerySubType.SaveEtAttendance,
                        new QueryParamML[] {
                                new QueryParamML(ParamTypeML.STR, Guid.NewGuid()),
                                new QueryParamML(ParamTypeML.STR, info.Employee.id)
                                ,new QueryParamML(ParamTypeML.NODTM, info.in_info.date_time)
                                ,new QueryParamML(ParamTypeML.NODTM, info.out_info.date_time)
                                ,new QueryParamML(ParamTypeML.NODTM, info.in_info.shift_time)
                                ,new QueryParamML(ParamTypeML.NODTM, info.out_info.shift_time)
                                ,new QueryParamML(ParamTypeML.DTM, info.Date)
                                ,new QueryParamML(ParamTypeML.NODB, AttendanceValue)
                                ,new QueryParamML(ParamTypeML.NOINT, (int)info.DayType)
                                ,new QueryParamML(ParamTypeML.STR, (info.DayType == LANRERIAPresence.Leave) ? info.LeaveCodeID : null)
                                ,new QueryParamML(ParamTypeML.STR, (info.DayType == LANRERIAPresence.Tour) ? info.TourID : null)
                                ,new QueryParamML(ParamTypeML.STR, "")

                                ,new QueryParamML(ParamTypeML.NOSTR, info.in_info.longitude),
                                new QueryParamML(ParamTypeML.NOSTR, info.in_info.latitude),
                                new QueryParamML(ParamTypeML.NOSTR, info.in_info.location),
                                new QueryParamML(ParamTypeML.NOSTR, info.out_info.longitude),
                                new QueryParamML(ParamTypeML.NOSTR, info.out_info.latitude),
                                new QueryParamML(ParamTypeML.NOSTR, info.out_info.location),
                        })
                    );

                // SetData's result is returned as it stands, success or failure.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extendedData, sqlCollection));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, ex.Message));
            }
        }

        /// <summary>
        /// Builds the attendance form for one employee and date: punch times and locations, shift
        /// start and end, and a day type taken from leave, weekly-off and tour records.
        /// </summary>
        public LANRERIAServiceRetObject Display_DailyAttendanceSingleEmployee(string emp_id, string for_date)
        {
            DateTime parsedForDate;
            // for_date must parse as a DateTime before it is placed into the query text below. The
            // parsed value itself is not used again.
            if (object.Equals(for_date, null) || !DateTime.TryParse(for_date, out parsedForDate))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "for_date"));

            string strErrorMsg = string.Empty;
            LANRERIAServiceRetObject retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Error");

            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);

                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                }

                // A null emp_id becomes an empty string. Backslashes are doubled first and single
                // quotes after, so O'Brien becomes O''Brien inside the quoted literal.
                string safeEmpID = (emp_id ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''");

                // One row per employee. Posting is the employee's latest posting by EffectiveFrom,
                // and it supplies both the shift and the weekly-off days. The leave and tour
                // subqueries each pick one record whose period covers for_date. WeekOff is 1 when
                // the weekday number minus one equals either WeeklyOff or SweeklyOff. Attendance
                // is left-joined, so an employee with no punches still returns a row with empty
                // times.
                DataSet ds = FWDataFunctions.GetMiscData(" Select " + LANRERIAGuidConstants.strEmpColumn +

                    " Att.ID as ID, Att.InDateTime, Att.OutDateTime, PayMstShift.SworkTime as ShiftInTime, " +
                    "PayMstShift.EWorkTime as ShiftOutTime,   " +
                    "Emp.Code as EmpCode, Att.InLongitude, Att.InLatitude, Att.InLocation, Att.OutLongitude, " +
                    "Att.OutLatitude, Att.OutLocation,  " +

                    "(Select Top 1 LeaveID From PayEtLeaveDetail Where EmpID = Emp.ID And " +
                    "FromDate <= FCA_QUERY_FORMATDATE(" + for_date + ")" +
                    " And ToDate >= FCA_QUERY_FORMATDATE(" + for_date + ") Limit 1) as LeaveCodeID,  " + 
                    "(Select Top 1 VID From PayEtLeaveDetail Where EmpID = Emp.ID And " +
                    "FromDate <= FCA_QUERY_FORMATDATE(" + for_date + ")" +
                    " And ToDate >= FCA_QUERY_FORMATDATE(" + for_date + ") Limit 1) as LeaveAppID,  " + 
                    "(Select Top 1 ID From PayEtEmpGP_TT_Tour Where EmpID = Emp.ID And " +
                    "PeriodFrom <= FCA_QUERY_FORMATDATE(" + for_date + ")" +
                    " And PeriodTo >= FCA_QUERY_FORMATDATE(" + for_date + ") Limit 1) as TourID,  " + 
                    "(Case DatePart(DW, FCA_QUERY_FORMATDATE(" + for_date + ")) - 1 When Posting.WeeklyOff then 1 When Posting.SweeklyOff then 1 else 0 end) as WeekOff " +

                    " From PayMstEmployee Emp " +

                    " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = " +
                    "(Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc Limit 1) " +
                    LANRERIAGuidConstants.strEmpJoining +

                    " LEFT OUTER JOIN PayMstShift ON PayMstShift.ID = Posting.ShiftID " +
                    " LEFT OUTER JOIN PayEtAttendenceDaily Att ON (Att.EmpID = Emp.ID And ForDate = FCA_QUERY_FORMATDATE(" +
                    for_date + 
                    ")) " +

                    " Where Emp.ID = '" + safeEmpID + "' ",
                    extendedData.db_name,
                    out strErrorMsg, true);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, strErrorMsg)
                        );
                }

                // Catches an employee id that matches no row; the first-row read below depends on
                // at least one row existing.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Data Not Exist"));
                }

                LANRERIAWebDailyAttendanceSingleEmployeeInfo data = new LANRERIAWebDailyAttendanceSingleEmployeeInfo();

                // Only the first row is used, since the query filters on a single employee id.
                DataRow drow = ds.Tables[0].Rows[0];

                data.Employee.SetValue(LANRERIAConvert.ToString(drow["EmpID"]), LANRERIAConvert.ToString(drow["EmpName"]));
                // The date is echoed back exactly as the caller sent it, not reformatted from the
                // parsed value.
                data.Date = for_date;
                data.LeaveCodeID = LANRERIAConvert.ToString(drow["LeaveCodeID"]);
                data.TourID = LANRERIAConvert.ToString(drow["TourID"]);
                data.Employee_Code = LANRERIAConvert.ToString(drow["EmpCode"]);

                // Order sets precedence: leave wins over weekly off, and weekly off wins over
                // tour. For example, a day with both a leave record and a matching weekly off is
                // shown as Leave. If none applies, DayType keeps the default set by the info
                // class.
                if (LANRERIAValidateData.IsValidGUID(data.LeaveCodeID))
                {
                    data.DayType = LANRERIAPresence.Leave;
                }
                else if (LANRERIAConvert.ToInt32(drow["WeekOff"]) != 0)
                {
                    data.DayType = LANRERIAPresence.WeekOff;
                }
                else if (LANRERIAValidateData.IsValidGUID(data.TourID))
                {
                    data.DayType = LANRERIAPresence.Tour;
                }
                
                // Empty database values come back through the converter functions, so a day
                // without punches gives empty in and out details rather than an error.
                data.in_info.date_time = LANRERIAConvert.ToDateTimeString(drow["InDateTime"]);
                data.in_info.shift_time = LANRERIAConvert.ToDateTimeString(drow["ShiftInTime"]);
                data.in_info.longitude = LANRERIAConvert.ToString(drow["InLongitude"]);
                data.in_info.latitude = LANRERIAConvert.ToString(drow["InLatitude"]);
                data.in_info.location = LANRERIAConvert.ToString(drow["InLocation"]);

                data.out_info.date_time = LANRERIAConvert.ToDateTimeString(drow["OutDateTime"]);
                data.out_info.shift_time = LANRERIAConvert.ToDateTimeString(drow["ShiftOutTime"]);
                data.out_info.longitude = LANRERIAConvert.ToString(drow["OutLongitude"]);
                data.out_info.latitude = LANRERIAConvert.ToString(drow["OutLatitude"]);
                data.out_info.location = LANRERIAConvert.ToString(drow["OutLocation"]);
                
                retobj.JsonDataTable = data.ClassToJson();
                return LANRERIAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, ex.Message));
            }
        }

        /// <summary>
        /// Thin wrapper: it checks for null input and resolves the database, then leaves validation
        /// and saving to FWPayrollFunction. Exceptions from the delegated call are not caught here.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_PerquisiteClaim(LANRERIAWebPerquisiteClaimInfo info)
        {
            if (object.Equals(info, null))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Error");

            APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retobj);
            }

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PerquisiteClaim(extendedData, info));
        }

        /// <summary>
        /// Loads one perquisite claim with one detail line per perquisite, following the same read,
        /// map and voucher-completion steps as the loan display.
        /// </summary>
        public LANRERIAServiceRetObject Display_PerquisiteClaim(string ID)
        {
            if (object.Equals(ID, null))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "ID"));

            string strErrorMsg = string.Empty;
            LANRERIAServiceRetObject retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Error");

            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);

                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                }

                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtPerquisiteClaim,
                    extendedData.db_name,
                    new object[] { ID, }, false, out strErrorMsg, true);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, strErrorMsg)
                        );
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Data Not Exist"));
                }

                LANRERIAWebPerquisiteClaimInfo data = new LANRERIAWebPerquisiteClaimInfo();

                DataRow drow = ds.Tables[0].Rows[0];

                data.CommonInfo.ID                  = ID;
                // The voucher type is fixed instead of being taken from the caller, because this
                // query serves only perquisite claims.
                data.CommonInfo.VType               = LANRERIAMenuMaster.EmployeePerquisiteClaim;
                data.CommonInfo.Division.id         = LANRERIAConvert.ToString(drow["DivisionID"]);
                data.CommonInfo.Branch.id           = LANRERIAConvert.ToString(drow["BranchID"]);

                data.CommonInfo.VNo.Display(drow);
                data.CommonInfo.VDate               = LANRERIAConvert.ToDateTimeString(drow["VDate"]);
                data.Employee.id                    = LANRERIAConvert.ToString(drow["EmpID"]);
                data.Month                          = LANRERIAConvert.ToInt32(drow["Month"]);
                data.Year                           = LANRERIAConvert.ToInt32(drow["Year"]);

                // As with loans, each returned row, the first included, becomes one detail line
                // identified by PerqIndex.
                foreach (DataRow drowDetail in ds.Tables[0].Rows)
                {
                    LANRERIAWebPerquisiteClaimDetail temp    = new LANRERIAWebPerquisiteClaimDetail();
                    temp.ID                             = LANRERIAConvert.ToString(drowDetail["DetailID"]);
                    temp.PerqIndex                      = LANRERIAConvert.ToInt32(drowDetail["PerqIndex"]);
                    temp.Amount                         = LANRERIAConvert.ToDouble(drowDetail["Amount"]);

                    data.lstDetail.Add(temp);
                }

                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(
                        extendedData,
                        data.InputFor_VoucherAuthorizationInfo(),
                        data.CommonInfo,
                        out strErrorMsg);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, strErrorMsg)
                        );
                }

                retobj.JsonDataTable = data.ClassToJson();
                return LANRERIAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, ex.Message));
            }
        }

        /// <summary>
        /// Passes the menu type, grade and full list to FWPayrollFunction unchanged. Only a null
        /// list is rejected here; an empty list or a null GradeID is passed on as given.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_PaySalaryCalculator(LANRERIAMenuMaster MasterType, string GradeID, List<LANRERIAWebPaySalaryCalculatorInfo> info_list)
        {
            if (object.Equals(info_list, null))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Error");

            APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retobj);
            }

            // No try block here, so exceptions from the delegated save reach the caller.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PaySalaryCalculator(extendedData, MasterType, GradeID, info_list));
        }

        /// <summary>
        /// Thin wrapper for saving an ESI challan. All field validation happens in
        /// FWPayrollFunction.SaveUpdate_ESIChallan.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ESIChallan(LANRERIAWebESIChallanInfo info)
        {
            if (object.Equals(info, null))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Error");

            APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retobj);
            }

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_ESIChallan(extendedData, info));
        }

        /// <summary>
        /// Loads one ESI challan. It reads a single header row and builds no detail list.
        /// </summary>
        public LANRERIAServiceRetObject Display_ESIChallan(string ID)
        {
            if (object.Equals(ID, null))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "ID"));

            string strErrorMsg = string.Empty;
            LANRERIAServiceRetObject retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Error");

            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);

                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                }

                // The query sub-type name also covers PF and TDS challans, but this method labels
                // the result as an ESI challan.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayEtESI_PF_TDSChallan,
                    extendedData.db_name,
                    new object[] { ID, }, false, out strErrorMsg, true);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, strErrorMsg)
                        );
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, "Data Not Exist"));
                }

                LANRERIAWebESIChallanInfo data = new LANRERIAWebESIChallanInfo();

                DataRow drow = ds.Tables[0].Rows[0];

                data.CommonInfo.ID                  = ID;
                // The voucher type is fixed, so DisplayVoucherCommon always treats the record as
                // an ESI challan whatever the row holds.
                data.CommonInfo.VType               = LANRERIAMenuMaster.ESIChallan;
                data.CommonInfo.Branch.id           = LANRERIAConvert.ToString(drow["BranchID"]);

                data.CommonInfo.VNo.Display(drow);
                data.CommonInfo.VDate               = LANRERIAConvert.ToDateTimeString(drow["VDate"]);

                data.Bank.id                        = LANRERIAConvert.ToString(drow["BankID"]);
                data.Month                          = LANRERIAConvert.ToInt32(drow["Month"]);
                data.Year                           = LANRERIAConvert.ToInt32(drow["Year"]);
                data.SerialNo                       = LANRERIAConvert.ToString(drow["ChallanSNo"]);
                data.PaymentMode                    = (CashCheque)LANRERIAConvert.ToInt32(drow["PaidBy"]);
                data.Total                          = LANRERIAConvert.ToDouble(drow["Total"]);

                // Employee count, wages, rates and amounts are read as stored; nothing is
                // recalculated. For example, a stored EmpAmount is returned even if it does not
                // match TotalWages times EmpPer.
                data.NoOfEmployee                   = LANRERIAConvert.ToInt32(drow["TotalNos"]);
                data.TotalWages                     = LANRERIAConvert.ToDouble(drow["TotalWages"]);
                data.EmployeePer                    = LANRERIAConvert.ToDouble(drow["EmpPer"]);
                data.EmployeeAmount                 = LANRERIAConvert.ToDouble(drow["EmpAmount"]);
                data.EmployerPer                    = LANRERIAConvert.ToDouble(drow["EmployerPer"]);
                data.EmployerAmount                 = LANRERIAConvert.ToDouble(drow["EmployerAmount"]);

                data.ChequeNo                       = LANRERIAConvert.ToString(drow["ChequeNo"]);

                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(
                        extendedData,
                        data.InputFor_VoucherAuthorizationInfo(),
                        data.CommonInfo,
                        out strErrorMsg);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, strErrorMsg)
                        );
                }

                // JsonDataTable is set only on this success path; every error path returns a fresh
                // object that carries just the code and message.
                retobj.JsonDataTable = data.ClassToJson();
                return LANRERIAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                // Exceptions from the data read, the column mapping or DisplayVoucherCommon all
                // end here as Unexpected results.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unexpected, ex.Message));
            }
        }
    }
}
