using System.Collections.Generic;
using System.Data;
using System;

using FCAIntUtility;
using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWPayrollService
    {
        public FCAServiceRetObject Display_LoanApplication(FCAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            if (object.Equals(ID, null))
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: " + "ID"));

            string strErrorMsg = string.Empty;
            FCAServiceRetObject retobj = new FCAServiceRetObject(FCAServiceError.Unexpected, "Error");

            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);

                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                }

                DataSet ds = FCAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayETLoan,
                    extendedData.db_name,
                    new object[] { ID, }, false, out strErrorMsg, true);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new FCAServiceRetObject(FCAServiceError.Unexpected, strErrorMsg)
                        );
                }

                if (FCAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new FCAServiceRetObject(FCAServiceError.Unexpected, "Data Not Exist"));
                }

                LANRERIAWebLoanApplicationInfo data = new LANRERIAWebLoanApplicationInfo();

                DataRow drow = ds.Tables[0].Rows[0];
                
                data.CommonInfo.ID                  = ID;
                data.CommonInfo.VType               = Vtype;

                data.Employee.SetValue(FCAConvert.ToString(drow["EmpID"]), FCAConvert.ToString(drow["EmpName"]));
                data.LoanType.SetValue(FCAConvert.ToString(drow["LoanID"]), FCAConvert.ToString(drow["LoanName"]));
                
                data.CommonInfo.VDate           = FCAConvert.ToDateTimeString(drow["VDate"]);
                data.CommonInfo.VNo.Display(drow);
                data.CommonInfo.Division.SetValue(FCAConvert.ToString(drow["DivisionID"]), FCAConvert.ToString(drow["DivisionName"]));
                data.CommonInfo.Branch.SetValue(FCAConvert.ToString(drow["BranchID"]), FCAConvert.ToString(drow["BranchName"]));

                data.Amount                     = FCAConvert.ToDouble(drow["Amount"]);
                data.ApprovedAmount             = FCAConvert.ToDouble(drow["ApprovedAmount"]);
                data.ForMonths                  = FCAConvert.ToInt32(drow["Period"]);
                data.InterestType               = (LANRERIALoanInterestType)FCAConvert.ToInt32(drow["InterestType"]);
                data.InterestRate               = FCAConvert.ToDouble(drow["InterestRate"]);
                data.InterestAmount             = FCAConvert.ToDouble(drow["InterestAmount"]);
                data.TotalAmount                = FCAConvert.ToDouble(drow["TotalAmount"]);
                data.NoofInstallment            = FCAConvert.ToInt32(drow["NoofInst"]);
                data.Payable                    = (LoanPayable)FCAConvert.ToInt32(drow["Payable"]);
                data.InstallmentAmount          = FCAConvert.ToDouble(drow["InstAmount"]);
                data.PayOption                  = (LoanPayoption)FCAConvert.ToInt32(drow["PayOption"]);
                data.FirstInstallmentDate       = FCAConvert.ToDateTimeString(drow["FirstInstallment"]);
                data.Purpose                    = FCAConvert.ToString(drow["Purpose"]);

                data.PaidBy                     = (CashCheque)FCAConvert.ToInt32(drow["PaidBy"]);
                data.ChequeDate                 = FCAConvert.ToDateTimeString(drow["ChequeDate"]);
                data.ChequeNo                   = FCAConvert.ToString(drow["ChequeNo"]);
                data.Bank.SetValue(FCAConvert.ToString(drow["BankID"]), FCAConvert.ToString(drow["BankName"]));

                data.CommonInfo.VoucherStatusInfo.ApprovalStatus = (FCAApprovalStatus)FCAConvert.ToInt32(drow["LoanStatus"]);

                foreach (DataRow drowDetail in ds.Tables[0].Rows)
                {
                    LANRERIAWebLoanApplicationDetail temp    = new LANRERIAWebLoanApplicationDetail();
                    temp.ID                             = FCAConvert.ToString(drowDetail["detailID"]);
                    temp.Date                           = FCAConvert.ToDateTimeString(drowDetail["Date"]);
                    temp.Amount                         = FCAConvert.ToDouble(drowDetail["DetailAmount"]);
                    temp.InstallmentNo                  = FCAConvert.ToInt32(drowDetail["InstNo"]);

                    data.Detail.Add(temp);
                }

                FCAWebSaveDisplayCommonFunction.DisplayVoucherCommon(
                        extendedData,
                        data.InputFor_VoucherAuthorizationInfo(),
                        data.CommonInfo,
                        out strErrorMsg);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new FCAServiceRetObject(FCAServiceError.Unexpected, strErrorMsg)
                        );
                }

                retobj.JsonDataTable = data.ClassToJson();
                return FCAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Unexpected, ex.Message));
            }
        }

        public FCAServiceRetObject SaveUpdate_EmployeeTroubleTicket(LANRERIAWebEmployeeTroubleTicketInfo info)
        {
            if (object.Equals(info, null))
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: info"));

            FCAServiceRetObject retobj = new FCAServiceRetObject(FCAServiceError.Unexpected, "Error");

            APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retobj);
            }

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_EmployeeTroubleTicket(extendedData, info));
        }

        public FCAServiceRetObject Display_EmployeeTroubleTicket(string ID, FCAMenuMaster VType)
        {
            if (object.Equals(ID, null))
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: " + "ID"));

            string strErrorMsg = string.Empty;
            FCAServiceRetObject retobj = new FCAServiceRetObject(FCAServiceError.Unexpected, "Error");

            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);

                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                }
                                                
                DataSet ds = FCAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEmp_TT_Tour,
                    extendedData.db_name,
                    new object[] { ID, (int)VType, }, false, out strErrorMsg, true);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new FCAServiceRetObject(FCAServiceError.Unexpected, strErrorMsg)
                        );
                }

                if (FCAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new FCAServiceRetObject(FCAServiceError.Unexpected, "Data Not Exist"));
                }

                LANRERIAWebEmployeeTroubleTicketInfo data = new LANRERIAWebEmployeeTroubleTicketInfo();

                DataRow drow = ds.Tables[0].Rows[0];

                data.CommonInfo.ID = ID;
                data.CommonInfo.VType = VType;

                data.CommonInfo.Branch.id = FCAConvert.ToString(drow["BranchID"]);
                data.Employee.id = FCAConvert.ToString(drow["EmpID"]);

                data.CommonInfo.VNo.Display(drow);
                data.CommonInfo.VDate = FCAConvert.ToDateTimeString(drow["VDate"]);
                data.IssueCategory.id = FCAConvert.ToString(drow["IssueCategoryID"]);
                data.IssueReported = FCAConvert.ToString(drow["Reason_Issue"]);
                data.HRUpdate = FCAConvert.ToString(drow["HRUpdate"]);

                FCAWebSaveDisplayCommonFunction.DisplayVoucherCommon(
                        extendedData,
                        new FCAWebVoucherAuthorizationInfo(data.CommonInfo),
                        data.CommonInfo,
                        out strErrorMsg);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new FCAServiceRetObject(FCAServiceError.Unexpected, strErrorMsg)
                        );
                }

                retobj.JsonDataTable = data.ClassToJson();
                return FCAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Unexpected, ex.Message));
            }
        }

        public FCAServiceRetObject SaveUpdate_DailyAttendanceSingleEmployee(LANRERIAWebDailyAttendanceSingleEmployeeInfo info)
        {
            if (object.Equals(info, null))
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: info"));

            FCAServiceRetObject retobj = new FCAServiceRetObject(FCAServiceError.Unexpected, "Error");

            retobj = info.IsValid(FCAMenuMaster.eAA00082);
            if (retobj.ReturnCode != FCAReturnCodes.SaveSuccessfull)
                return FWUtilityFunction.ReturnWithQuery(retobj);

            List<SetDataInfo> sqlCollection = new List<SetDataInfo>();

            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);

                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                }

                sqlCollection.Add(
                        new SetDataInfo(DatabaseType.MySQL,
                        FCADBQueries.LANRERIASetQuerySubType.DeleteEmployeeAttendanceForDay,
                        new QueryParamML[] {
                                new QueryParamML(ParamTypeML.STR, info.Employee.id),
                                new QueryParamML(ParamTypeML.DTM, info.Date),
                        })
                    );

                double AttendanceValue = 0;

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

                return FWUtilityFunction.ReturnWithQuery(FCAWebDataUtility.SetData(extendedData, sqlCollection));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Unexpected, ex.Message));
            }
        }

        public FCAServiceRetObject Display_DailyAttendanceSingleEmployee(string emp_id, string for_date)
        {
            DateTime parsedForDate;
            if (object.Equals(for_date, null) || !DateTime.TryParse(for_date, out parsedForDate))
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: " + "for_date"));

            string strErrorMsg = string.Empty;
            FCAServiceRetObject retobj = new FCAServiceRetObject(FCAServiceError.Unexpected, "Error");

            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);

                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                }

                string safeEmpID = (emp_id ?? string.Empty).Replace("'", "''");

                DataSet ds = FWDataFunctions.GetMiscData(" Select " + FCAGuidConstants.strEmpColumn +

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
                    FCAGuidConstants.strEmpJoining +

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
                        new FCAServiceRetObject(FCAServiceError.Unexpected, strErrorMsg)
                        );
                }

                if (FCAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new FCAServiceRetObject(FCAServiceError.Unexpected, "Data Not Exist"));
                }

                LANRERIAWebDailyAttendanceSingleEmployeeInfo data = new LANRERIAWebDailyAttendanceSingleEmployeeInfo();

                DataRow drow = ds.Tables[0].Rows[0];

                data.Employee.SetValue(FCAConvert.ToString(drow["EmpID"]), FCAConvert.ToString(drow["EmpName"]));
                data.Date = for_date;
                data.LeaveCodeID = FCAConvert.ToString(drow["LeaveCodeID"]);
                data.TourID = FCAConvert.ToString(drow["TourID"]);
                data.Employee_Code = FCAConvert.ToString(drow["EmpCode"]);

                if (FCAValidateData.IsValidGUID(data.LeaveCodeID))
                {
                    data.DayType = LANRERIAPresence.Leave;
                }
                else if (FCAConvert.ToInt32(drow["WeekOff"]) != 0)
                {
                    data.DayType = LANRERIAPresence.WeekOff;
                }
                else if (FCAValidateData.IsValidGUID(data.TourID))
                {
                    data.DayType = LANRERIAPresence.Tour;
                }
                
                data.in_info.date_time = FCAConvert.ToDateTimeString(drow["InDateTime"]);
                data.in_info.shift_time = FCAConvert.ToDateTimeString(drow["ShiftInTime"]);
                data.in_info.longitude = FCAConvert.ToString(drow["InLongitude"]);
                data.in_info.latitude = FCAConvert.ToString(drow["InLatitude"]);
                data.in_info.location = FCAConvert.ToString(drow["InLocation"]);

                data.out_info.date_time = FCAConvert.ToDateTimeString(drow["OutDateTime"]);
                data.out_info.shift_time = FCAConvert.ToDateTimeString(drow["ShiftOutTime"]);
                data.out_info.longitude = FCAConvert.ToString(drow["OutLongitude"]);
                data.out_info.latitude = FCAConvert.ToString(drow["OutLatitude"]);
                data.out_info.location = FCAConvert.ToString(drow["OutLocation"]);
                
                retobj.JsonDataTable = data.ClassToJson();
                return FCAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Unexpected, ex.Message));
            }
        }

        public FCAServiceRetObject SaveUpdate_PerquisiteClaim(LANRERIAWebPerquisiteClaimInfo info)
        {
            if (object.Equals(info, null))
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: info"));

            FCAServiceRetObject retobj = new FCAServiceRetObject(FCAServiceError.Unexpected, "Error");

            APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retobj);
            }

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PerquisiteClaim(extendedData, info));
        }

        public FCAServiceRetObject Display_PerquisiteClaim(string ID)
        {
            if (object.Equals(ID, null))
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: " + "ID"));

            string strErrorMsg = string.Empty;
            FCAServiceRetObject retobj = new FCAServiceRetObject(FCAServiceError.Unexpected, "Error");

            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);

                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                }

                DataSet ds = FCAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtPerquisiteClaim,
                    extendedData.db_name,
                    new object[] { ID, }, false, out strErrorMsg, true);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new FCAServiceRetObject(FCAServiceError.Unexpected, strErrorMsg)
                        );
                }

                if (FCAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new FCAServiceRetObject(FCAServiceError.Unexpected, "Data Not Exist"));
                }

                LANRERIAWebPerquisiteClaimInfo data = new LANRERIAWebPerquisiteClaimInfo();

                DataRow drow = ds.Tables[0].Rows[0];

                data.CommonInfo.ID                  = ID;
                data.CommonInfo.VType               = FCAMenuMaster.eAC00128;
                data.CommonInfo.Division.id         = FCAConvert.ToString(drow["DivisionID"]);
                data.CommonInfo.Branch.id           = FCAConvert.ToString(drow["BranchID"]);

                data.CommonInfo.VNo.Display(drow);
                data.CommonInfo.VDate               = FCAConvert.ToDateTimeString(drow["VDate"]);
                data.Employee.id                    = FCAConvert.ToString(drow["EmpID"]);
                data.Month                          = FCAConvert.ToInt32(drow["Month"]);
                data.Year                           = FCAConvert.ToInt32(drow["Year"]);

                foreach (DataRow drowDetail in ds.Tables[0].Rows)
                {
                    LANRERIAWebPerquisiteClaimDetail temp    = new LANRERIAWebPerquisiteClaimDetail();
                    temp.ID                             = FCAConvert.ToString(drowDetail["DetailID"]);
                    temp.PerqIndex                      = FCAConvert.ToInt32(drowDetail["PerqIndex"]);
                    temp.Amount                         = FCAConvert.ToDouble(drowDetail["Amount"]);

                    data.lstDetail.Add(temp);
                }

                FCAWebSaveDisplayCommonFunction.DisplayVoucherCommon(
                        extendedData,
                        data.InputFor_VoucherAuthorizationInfo(),
                        data.CommonInfo,
                        out strErrorMsg);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new FCAServiceRetObject(FCAServiceError.Unexpected, strErrorMsg)
                        );
                }

                retobj.JsonDataTable = data.ClassToJson();
                return FCAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Unexpected, ex.Message));
            }
        }

        public FCAServiceRetObject SaveUpdate_PaySalaryCalculator(FCAMenuMaster MasterType, string GradeID, List<LANRERIAWebPaySalaryCalculatorInfo> info_list)
        {
            if (object.Equals(info_list, null))
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: info_list"));

            FCAServiceRetObject retobj = new FCAServiceRetObject(FCAServiceError.Unexpected, "Error");

            APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retobj);
            }

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PaySalaryCalculator(extendedData, MasterType, GradeID, info_list));
        }

        public FCAServiceRetObject SaveUpdate_ESIChallan(LANRERIAWebESIChallanInfo info)
        {
            if (object.Equals(info, null))
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: info"));

            FCAServiceRetObject retobj = new FCAServiceRetObject(FCAServiceError.Unexpected, "Error");

            APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retobj);
            }

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_ESIChallan(extendedData, info));
        }

        public FCAServiceRetObject Display_ESIChallan(string ID)
        {
            if (object.Equals(ID, null))
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: " + "ID"));

            string strErrorMsg = string.Empty;
            FCAServiceRetObject retobj = new FCAServiceRetObject(FCAServiceError.Unexpected, "Error");

            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(retobj);

                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                }

                DataSet ds = FCAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayEtESI_PF_TDSChallan,
                    extendedData.db_name,
                    new object[] { ID, }, false, out strErrorMsg, true);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new FCAServiceRetObject(FCAServiceError.Unexpected, strErrorMsg)
                        );
                }

                if (FCAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new FCAServiceRetObject(FCAServiceError.Unexpected, "Data Not Exist"));
                }

                LANRERIAWebESIChallanInfo data = new LANRERIAWebESIChallanInfo();

                DataRow drow = ds.Tables[0].Rows[0];

                data.CommonInfo.ID                  = ID;
                data.CommonInfo.VType               = FCAMenuMaster.eFW00024;
                data.CommonInfo.Branch.id           = FCAConvert.ToString(drow["BranchID"]);

                data.CommonInfo.VNo.Display(drow);
                data.CommonInfo.VDate               = FCAConvert.ToDateTimeString(drow["VDate"]);

                data.Bank.id                        = FCAConvert.ToString(drow["BankID"]);
                data.Month                          = FCAConvert.ToInt32(drow["Month"]);
                data.Year                           = FCAConvert.ToInt32(drow["Year"]);
                data.SerialNo                       = FCAConvert.ToString(drow["ChallanSNo"]);
                data.PaymentMode                    = (CashCheque)FCAConvert.ToInt32(drow["PaidBy"]);
                data.Total                          = FCAConvert.ToDouble(drow["Total"]);

                data.NoOfEmployee                   = FCAConvert.ToInt32(drow["TotalNos"]);
                data.TotalWages                     = FCAConvert.ToDouble(drow["TotalWages"]);
                data.EmployeePer                    = FCAConvert.ToDouble(drow["EmpPer"]);
                data.EmployeeAmount                 = FCAConvert.ToDouble(drow["EmpAmount"]);
                data.EmployerPer                    = FCAConvert.ToDouble(drow["EmployerPer"]);
                data.EmployerAmount                 = FCAConvert.ToDouble(drow["EmployerAmount"]);

                data.ChequeNo                       = FCAConvert.ToString(drow["ChequeNo"]);

                FCAWebSaveDisplayCommonFunction.DisplayVoucherCommon(
                        extendedData,
                        data.InputFor_VoucherAuthorizationInfo(),
                        data.CommonInfo,
                        out strErrorMsg);

                if (!string.IsNullOrWhiteSpace(strErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(
                        new FCAServiceRetObject(FCAServiceError.Unexpected, strErrorMsg)
                        );
                }

                retobj.JsonDataTable = data.ClassToJson();
                return FCAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Unexpected, ex.Message));
            }
        }
    }
}
