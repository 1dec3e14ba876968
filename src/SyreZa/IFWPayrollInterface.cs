/*
 * Declares the WCF REST contract for payroll and HR work: masters, attendance, monthly processing
 * runs, challans, recruitment, claims, loans, leave and employee exit. Most operations come in
 * pairs, a POST Save_ or SaveUpdate_ that takes a JSON body and a Display_ that reads the data
 * back by the same key, so a client saves through one and reloads through the other. Scalar
 * arguments bind from the query string by the variable names in each UriTemplate, so a parameter
 * renamed without its template variable breaks the mapping when the service starts. With Bare body
 * style an operation takes at most one body parameter, here always the last one declared, and
 * every reply is serialized as JSON.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using FCAIntUtility;
using Integration;
using LANRERIAIntUserControl;
using LANRERIAIntUtility;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics.Contracts;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Configuration;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Net.Mail;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.Transactions;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web;
using System.Windows.Forms;
using System;

namespace SyreZa
{
    /// <summary>
    /// The REST contract of FWPayrollService: one operation per public method, named by its UriTemplate.
    /// </summary>
    [ServiceContract]
    public partial interface IFWPayrollInterface
    {
        /// <summary>
        /// Reads one dispensary record by ID; its writer, SaveUpdate_ESIDispensaryMaster, is
        /// declared near the end of the contract, so the pair is not adjacent.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ESIDispensaryMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ESIDispensaryMaster(string ID);

        /// <summary>
        /// With no query variables, the whole JSON body deserializes into one
        /// LANRERIAWebITDeductionMasterInfo, so whatever identifies the record on save has to
        /// travel inside that object, as with every SaveUpdate_ here that takes only info.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ITDeductionMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ITDeductionMaster(LANRERIAWebITDeductionMasterInfo info);

        /// <summary>
        /// Read side of SaveUpdate_ITDeductionMaster; ID is a raw string, and an omitted ID binds
        /// as null rather than failing the request.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ITDeductionMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ITDeductionMaster(string ID);

        /// <summary>
        /// The loan scheme travels as the entire JSON body; no part of it is taken from the URI.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_LoanSchemes", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_LoanSchemes(LANRERIAWebLoanSchemesMasterInfo info);

        /// <summary>
        /// Reads back a scheme saved through SaveUpdate_LoanSchemes, selected only by the ID query
        /// value.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_LoanSchemes?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_LoanSchemes(string ID);

        /// <summary>
        /// One shift object in, one LANRERIAServiceRetObject out, like the other single-record
        /// masters.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_Shift", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_Shift(LANRERIAWebShiftMasterInfo info);

        /// <summary>
        /// Returns the shift selected by ID, the read side of SaveUpdate_Shift.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_Shift?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_Shift(string ID);

        /// <summary>
        /// Posts one LANRERIAWebLateInEarlyOutInfo as the body; Display_LateInEarlyOutRule reads it
        /// back by ID.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_LateInEarlyOutRule", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_LateInEarlyOutRule(LANRERIAWebLateInEarlyOutInfo info);

        /// <summary>
        /// Keyed only by ID, like the other single-record Display_ reads.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_LateInEarlyOutRule?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_LateInEarlyOutRule(string ID);

        /// <summary>
        /// Posts one LANRERIAWebLeaveMasterInfo; Display_LeaveMaster reads it back by ID.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_LeaveMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_LeaveMaster(LANRERIAWebLeaveMasterInfo info);

        /// <summary>
        /// ID arrives as an unparsed string, so no format rule on it is enforced by this binding.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_LeaveMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_LeaveMaster(string ID);

        /// <summary>
        /// Unlike the single-record masters, this posts the whole set as one JSON array, and its
        /// reader Display_PayPositionTypeMaster takes no parameters, so no single position type can
        /// be selected through this pair.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PayPositionTypeMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PayPositionTypeMaster(List<LANRERIAWebPayPositionTypeMasterInfo> info_list);

        /// <summary>
        /// Has no query variables at all, so every call sends the same request.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_PayPositionTypeMaster", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PayPositionTypeMaster();

        /// <summary>
        /// The employee record is one JSON object; posting details can also be sent on their own
        /// through Update_EmployeePosting, which takes the nested
        /// LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterPostingInfo type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_EmployeeMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_EmployeeMaster(LANRERIAWebEmployeeMasterInfo info);

        /// <summary>
        /// Reads one employee by ID; GetEmployeeInfoByAadharCard and GetEmployeeInfo further down
        /// look employees up by other keys.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_EmployeeMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_EmployeeMaster(string ID);

        /// <summary>
        /// Year binds as int, so a non-numeric Year fails conversion before the method runs; Year
        /// and StateID scope the whole posted holiday list, the same pair that keys
        /// Display_Holidays.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_Holidays?Year={Year}&StateID={StateID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_Holidays(int Year, string StateID, List<LANRERIAWebHolidayInfo> info_list);

        /// <summary>
        /// A GET, so both keys come from the query string; an omitted Year binds as 0 and an
        /// omitted StateID as null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_Holidays?Year={Year}&StateID={StateID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_Holidays(int Year, string StateID);

        /// <summary>
        /// Date is a plain string, so the binding enforces no date format; the row type
        /// LANRERIAPerquisiteDetail is shared with Save_PerquisiteProcess.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_PerquisiteLimitMaster?Date={Date}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_PerquisiteLimitMaster(string Date, List<LANRERIAPerquisiteDetail> lstDetail);

        /// <summary>
        /// A read that uses POST: the LANRERIAEmployeeFilter rides in the body, which a GET cannot
        /// carry, while Month, Year and Date come from the query; every Display_ below that takes a
        /// Filter follows the same rule.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_EmployeePerquisiteLimitMaster?Month={Month}&Year={Year}&Date={Date}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_EmployeePerquisiteLimitMaster(int Month, int Year, string Date, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// No query key, so each LANRERIAReportAfterLeaveDetail in the posted list must carry
        /// whatever identifies the row it saves.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_ReportAfterLeave", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_ReportAfterLeave(List<LANRERIAReportAfterLeaveDetail> lstDetail);

        /// <summary>
        /// PendingClearAll is an int, not a bool, so its query value must be numeric; Month and
        /// Year are ints too, and the filter comes in the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_ReportAfterLeave?PendingClearAll={PendingClearAll}&Month={Month}&Year={Year}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_ReportAfterLeave(int PendingClearAll, int Month, int Year, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// The list body is the only input, so every disbursement row has to describe itself.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_LoanDisbursement", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_LoanDisbursement(List<LANRERIALoanDisbursementDetail> lstDetail);

        /// <summary>
        /// EffectiveFrom is a string while Status is an int; a non-numeric Status fails before the
        /// method runs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_LoanDisbursement?EffectiveFrom={EffectiveFrom}&Status={Status}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_LoanDisbursement(string EffectiveFrom, int Status, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// The single EffectiveFrom query value applies to the whole posted list, so one call
        /// covers one effective date.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_TroubleShooting?EffectiveFrom={EffectiveFrom}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_TroubleShooting(string EffectiveFrom, List<LANRERIATroubleShootingDetail> lstDetail);

        /// <summary>
        /// The query lists Status before EffectiveFrom; binding goes by name, so clients may send
        /// them in any order.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_TroubleShooting?Status={Status}&EffectiveFrom={EffectiveFrom}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_TroubleShooting(int Status, string EffectiveFrom, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// Posts the checklist rows as one JSON array with no query key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_UpdateEmployeeJoiningCheckList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_UpdateEmployeeJoiningCheckList(List<LANRERIAUpdateEmpJoiningCheckListDetail> lstDetail);

        /// <summary>
        /// Status here is a string, unlike the int Status of the other Display_ reads, so no
        /// numeric conversion applies to it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_UpdateEmployeeJoiningCheckList?Status={Status}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_UpdateEmployeeJoiningCheckList(string Status, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// ForDate and TerminalID apply to every row in the posted list; ForDate is a string whose
        /// format the binding does not check.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_DailyAttendance?ForDate={ForDate}&TerminalID={TerminalID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_DailyAttendance(string ForDate, string TerminalID, List<LANRERIADailyAttendanceDetail> lstDetail);

        /// <summary>
        /// Adds InputType, an int, to the ForDate and TerminalID key used by Save_DailyAttendance.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_DailyAttendance?ForDate={ForDate}&TerminalID={TerminalID}&InputType={InputType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_DailyAttendance(string ForDate, string TerminalID, int InputType, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// Month and Year bind as ints, and the posted detail list is saved against that one
        /// period.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_MonthlyAttendanceProcess?Month={Month}&Year={Year}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_MonthlyAttendanceProcess(int Month, int Year, List<LANRERIAMonthlyAttendanceProcessDetail> lstDetail);

        /// <summary>
        /// Two bool query flags join the period; a value that does not convert to bool fails the
        /// request, and an omitted flag binds as false.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_MonthlyAttendanceProcess?Month={Month}&Year={Year}&ProcessMonthlyAlso={ProcessMonthlyAlso}&IsProcess={IsProcess}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_MonthlyAttendanceProcess(int Month, int Year, bool ProcessMonthlyAlso, bool IsProcess, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// The single EffectiveFrom query value applies to every row of the posted salary review
        /// list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_SalaryReview?EffectiveFrom={EffectiveFrom}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_SalaryReview(string EffectiveFrom, List<LANRERIASalaryReviewDetail> lstDetail);

        /// <summary>
        /// IsProcess is a bool query flag passed with the period; the same Month, Year, IsProcess
        /// and filter shape recurs in the payroll, perquisite and TDS reads below.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_Arrear?Month={Month}&Year={Year}&IsProcess={IsProcess}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_Arrear(int Month, int Year, bool IsProcess, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// Saves the payroll process rows for one Month and Year, both taken from the query as
        /// ints.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_PayrollProcess?Month={Month}&Year={Year}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_PayrollProcess(int Month, int Year, List<LANRERIAPayrollProcessDetail> lstDetail);

        /// <summary>
        /// Read side of Save_PayrollProcess, with the IsProcess flag and the employee filter body
        /// added.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_PayrollProcess?Month={Month}&Year={Year}&IsProcess={IsProcess}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_PayrollProcess(int Month, int Year, bool IsProcess, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// The widest query in the contract: Month, Year, PostingBranchID, CashBankGLID and a Dated
        /// string all scope one posted payment list, and all but Month and Year are unconverted
        /// strings.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_PayrollPaymentProcess?Month={Month}&Year={Year}&PostingBranchID={PostingBranchID}&CashBankGLID={CashBankGLID}&Dated={Dated}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_PayrollPaymentProcess(int Month, int Year, string PostingBranchID, string CashBankGLID, string Dated, List<LANRERIAPayrollPaymentProcessDetail> lstDetail);

        /// <summary>
        /// Keyed by Month and Year only; the posting values of Save_PayrollPaymentProcess are not
        /// part of this read.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_PayrollPaymentProcess?Month={Month}&Year={Year}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_PayrollPaymentProcess(int Month, int Year, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// Declared with the fully qualified return type, like several operations below; the period
        /// comes from the query and the timesheet rows from the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_PayAttendanceProcess_TimeSheet?Month={Month}&Year={Year}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAIntUtility.LANRERIAServiceRetObject Save_PayAttendanceProcess_TimeSheet(int Month, int Year, List<LANRERIAPayAttendanceProcess_TimeSheetDetail> lstDetail);

        /// <summary>
        /// Unlike most period reads it has no IsProcess flag, only Month, Year and the filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_PayAttendanceProcess_TimeSheet?Month={Month}&Year={Year}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAIntUtility.LANRERIAServiceRetObject Display_PayAttendanceProcess_TimeSheet(int Month, int Year, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// Reuses LANRERIAPerquisiteDetail, the row type Save_PerquisiteLimitMaster posts, here
        /// scoped by Month and Year instead of a Date string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_PerquisiteProcess?Month={Month}&Year={Year}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAIntUtility.LANRERIAServiceRetObject Save_PerquisiteProcess(int Month, int Year, List<LANRERIAPerquisiteDetail> lstDetail);

        /// <summary>
        /// Same period, IsProcess and filter shape as Display_PayrollProcess.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_PerquisiteProcess?Month={Month}&Year={Year}&IsProcess={IsProcess}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAIntUtility.LANRERIAServiceRetObject Display_PerquisiteProcess(int Month, int Year, bool IsProcess, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// Rows for one Month and Year, both numeric query values.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_TDSProcess?Month={Month}&Year={Year}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAIntUtility.LANRERIAServiceRetObject Save_TDSProcess(int Month, int Year, List<LANRERIATDSProcessDetail> lstDetail);

        /// <summary>
        /// Same shape as Display_PayrollProcess and Display_PerquisiteProcess.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_TDSProcess?Month={Month}&Year={Year}&IsProcess={IsProcess}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_TDSProcess(int Month, int Year, bool IsProcess, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// No query key at all; the posted rows are the only input.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_ITDeclarationProcess", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_ITDeclarationProcess(List<LANRERIAITDeclarationProcessDetail> lstDetail);

        /// <summary>
        /// Status and Year are both ints here, with the employee filter in the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_ITDeclarationProcess?Status={Status}&Year={Year}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_ITDeclarationProcess(int Status, int Year, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// EmpID applies to the whole posted on-hold list, while Display_EmployeeOnHold reads by a
        /// variable named ID.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_EmployeeOnHold?EmpID={EmpID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_EmployeeOnHold(string EmpID, List<LANRERIAEmployeeOnHoldDetail> lstDetail);

        [OperationContract]
        [WebGet(UriTemplate = "Display_EmployeeOnHold?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_EmployeeOnHold(string ID);

        /// <summary>
        /// FromDate and ToDate are strings, so neither their format nor their order is checked by
        /// the binding.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMonthlyDeductionProcessDetail?EmpID={EmpID}&FromDate={FromDate}&ToDate={ToDate}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetMonthlyDeductionProcessDetail(string EmpID, string FromDate, string ToDate);

        /// <summary>
        /// GradeID is the only key; SaveUpdate_PaySalaryCalculator writes under the same GradeID
        /// plus a MasterType.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Get_PaySalaryCalculator?GradeID={GradeID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Get_PaySalaryCalculator(string GradeID);

        /// <summary>
        /// year is an int: non-numeric text fails the request and an omitted value binds as 0.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetProfessionalTaxSlab?year={year}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetProfessionalTaxSlab(int year);

        /// <summary>
        /// Takes no parameters, so its result cannot vary by caller input through this contract.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetLeaveInEmployeeMaster", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetLeaveInEmployeeMaster();

        /// <summary>
        /// voucher_id travels with the card value; both are strings that the binding does not
        /// check.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetEmployeeInfoByAadharCard?aadhar_card={aadhar_card}&voucher_id={voucher_id}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetEmployeeInfoByAadharCard(string aadhar_card, string voucher_id);

        /// <summary>
        /// Declared as a GET, so it carries no body and appointmentID is its only input.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SetAppointmentInfo?appointmentID={appointmentID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject SetAppointmentInfo(string appointmentID);

        /// <summary>
        /// Posts one timesheet; IsTimeSheetAlreadyEntered, further down, queries by employee_id,
        /// vdate and voucher_id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_Timesheet", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_Timesheet(LANRERIAWebTimesheetInfo info);

        /// <summary>
        /// The C# default of false applies only to callers that use this interface directly; over
        /// HTTP the value comes from the query, and an omitted CopyDocumentMode binds as false
        /// anyway.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_Timesheet?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_Timesheet(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode = false);

        /// <summary>
        /// Same Vtype, ID and CopyDocumentMode shape as Display_Timesheet but without a C# default;
        /// its writer, SaveUpdate_LoanApplication, is declared near the end.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_LoanApplication?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_LoanApplication(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode);

        /// <summary>
        /// Posts one LANRERIAWebEmployeeTroubleTicketInfo; the gate-pass variant,
        /// SaveUpdate_EmpGatePassTroubleTicket, uses its own type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_EmployeeTroubleTicket", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_EmployeeTroubleTicket(LANRERIAWebEmployeeTroubleTicketInfo info);

        /// <summary>
        /// Parameters run ID then VType, the reverse of the other Vtype reads; query binding goes
        /// by name, so only direct callers of the interface see the difference.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_EmployeeTroubleTicket?ID={ID}&VType={VType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_EmployeeTroubleTicket(string ID, LANRERIAMenuMaster VType);

        /// <summary>
        /// Saves one employee's attendance as a single object, the per-employee counterpart of the
        /// list-based Save_DailyAttendance.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_DailyAttendanceSingleEmployee", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_DailyAttendanceSingleEmployee(LANRERIAWebDailyAttendanceSingleEmployeeInfo info);

        /// <summary>
        /// Keyed by emp_id and a for_date string whose format the binding does not check.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_DailyAttendanceSingleEmployee?emp_id={emp_id}&for_date={for_date}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_DailyAttendanceSingleEmployee(string emp_id, string for_date);

        /// <summary>
        /// Posts one perquisite claim; GetPerquisiteLimit, further down, reads a limit by employee,
        /// date and period.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PerquisiteClaim", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PerquisiteClaim(LANRERIAWebPerquisiteClaimInfo info);

        /// <summary>
        /// Read side of SaveUpdate_PerquisiteClaim, selected by ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_PerquisiteClaim?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PerquisiteClaim(string ID);

        /// <summary>
        /// MasterType, an LANRERIAMenuMaster, is parsed from query text, so a value that does not
        /// parse as that enum fails the request; with GradeID it scopes the whole posted list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PaySalaryCalculator?MasterType={MasterType}&GradeID={GradeID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PaySalaryCalculator(LANRERIAMenuMaster MasterType, string GradeID, List<LANRERIAWebPaySalaryCalculatorInfo> info_list);

        /// <summary>
        /// Posts one challan object; GetESIChallanValueFromPayChart supplies values for it by Month
        /// and Year.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ESIChallan", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ESIChallan(LANRERIAWebESIChallanInfo info);

        /// <summary>
        /// Read side of SaveUpdate_ESIChallan, selected by ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ESIChallan?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ESIChallan(string ID);

        /// <summary>
        /// Posts one LANRERIAWebResignationInfo as the whole body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_Resignation", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_Resignation(LANRERIAWebResignationInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_Resignation?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_Resignation(string ID);

        /// <summary>
        /// Posts one challan object, the TDS counterpart of SaveUpdate_ESIChallan.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_TDSChallan", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_TDSChallan(LANRERIAWebTDSChallanInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_TDSChallan?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_TDSChallan(string ID);

        /// <summary>
        /// Posts one challan object; GetPFChallanValueFromPayChart supplies values for it by Month
        /// and Year.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PFChallan", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PFChallan(LANRERIAWebPFChallanInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_PFChallan?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PFChallan(string ID);

        /// <summary>
        /// Five query values: EmpID, VDate and VID are strings and Month and Year ints, so a
        /// non-numeric Month or Year fails before the method runs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPerquisiteLimit?EmpID={EmpID}&VDate={VDate}&Month={Month}&Year={Year}&VID={VID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPerquisiteLimit(string EmpID, string VDate, int Month, int Year, string VID);

        /// <summary>
        /// The recruitment operations from here on cover vacancy, applicant, evaluation and action,
        /// each saved as one object and read back through its own Display_.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PayRecruitmentVacancy", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PayRecruitmentVacancy(LANRERIAPayRecruitmentVacancyInfo info);

        /// <summary>
        /// Vtype is parsed as an LANRERIAMenuMaster and CopyDocumentMode as a bool, which binds as
        /// false when omitted.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_PayRecruitmentVacancy?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PayRecruitmentVacancy(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode);

        /// <summary>
        /// Posts one applicant; its read, Display_PayRecruitmentApplicant, takes only ID, without
        /// the Vtype and CopyDocumentMode of the vacancy and action reads.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PayRecruitmentApplicant", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PayRecruitmentApplicant(LANRERIAWebRecruitmentApplicantInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_PayRecruitmentApplicant?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PayRecruitmentApplicant(string ID);

        /// <summary>
        /// Posts one LANRERIAPayRecruitmentActionInfo as the whole body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PayRecruitmentAction", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PayRecruitmentAction(LANRERIAPayRecruitmentActionInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_PayRecruitmentAction?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PayRecruitmentAction(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode);

        /// <summary>
        /// The only input is MasterType, an LANRERIAMenuMaster parsed from the query;
        /// SaveUpdate_PayCommonMaster writes single entries.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPayCommonMasterList?MasterType={MasterType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPayCommonMasterList(LANRERIAMenuMaster MasterType);

        /// <summary>
        /// VoucherID is the only key, a string the binding does not check.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPayPendingRecruitVacancy?VoucherID={VoucherID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPayPendingRecruitVacancy(string VoucherID);

        /// <summary>
        /// ReviewLevel is an int, while VacancyID and VoucherID are strings, all from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPayPendingRecruitApplicant?ReviewLevel={ReviewLevel}&VacancyID={VacancyID}&VoucherID={VoucherID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPayPendingRecruitApplicant(int ReviewLevel, string VacancyID, string VoucherID);

        /// <summary>
        /// The appointment-stage variant of GetPayPendingRecruitApplicant, keyed by VoucherID
        /// alone.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPayPendingRecruitApplicantAtAppointment?VoucherID={VoucherID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPayPendingRecruitApplicantAtAppointment(string VoucherID);

        /// <summary>
        /// Posts one evaluation object; Display_PayRecruitEvaluation reads it back with the usual
        /// Vtype, ID and CopyDocumentMode.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PayRecruitEvaluation", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PayRecruitEvaluation(LANRERIAPayRecruitEvaluationInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_PayRecruitEvaluation?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PayRecruitEvaluation(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode);

        /// <summary>
        /// Posts one LANRERIAPayEmployeeEvaluationInfo; GetEvaluationCriteria, further down, takes
        /// no parameters.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PayEmployeeEvaluation", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PayEmployeeEvaluation(LANRERIAPayEmployeeEvaluationInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_PayEmployeeEvaluation?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PayEmployeeEvaluation(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode);

        /// <summary>
        /// BranchID is a string and Year an int, so only Year is converted at the binding.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetLWFDetail?BranchID={BranchID}&Year={Year}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetLWFDetail(string BranchID, int Year);

        /// <summary>
        /// Month and Year are ints; GetPFChallanValueFromPayChart takes the same pair.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetESIChallanValueFromPayChart?Month={Month}&Year={Year}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetESIChallanValueFromPayChart(int Month, int Year);

        /// <summary>
        /// ApplicationDate is a string, so its date format is not checked by the binding.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetNetPaidOnFullAndFinal?EmpID={EmpID}&ApplicationDate={ApplicationDate}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetNetPaidOnFullAndFinal(string EmpID, string ApplicationDate);

        [OperationContract]
        [WebGet(UriTemplate = "GetPFChallanValueFromPayChart?Month={Month}&Year={Year}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPFChallanValueFromPayChart(int Month, int Year);

        /// <summary>
        /// Posts one LANRERIAPayAppointmentInfo; SetAppointmentInfo and
        /// GetPayPendingRecruitApplicantAtAppointment take appointment-related keys as GETs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PayAppointment", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PayAppointment(LANRERIAPayAppointmentInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_PayAppointment?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PayAppointment(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode);

        /// <summary>
        /// Posts one leave adjustment object as the whole body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PayLeaveAdjustment", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PayLeaveAdjustment(LANRERIAPayLeaveAdjustmentInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_PayLeaveAdjustment?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PayLeaveAdjustment(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode);

        /// <summary>
        /// All four keys are strings, so none is converted or checked at the binding.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetBalanceLeave?EmployeeID={EmployeeID}&LeaveID={LeaveID}&VDate={VDate}&VoucherId={VoucherId}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetBalanceLeave(string EmployeeID, string LeaveID, string VDate, string VoucherId);

        /// <summary>
        /// EmployeeID is the only key.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPendingLoan?EmployeeID={EmployeeID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPendingLoan(string EmployeeID);

        /// <summary>
        /// EmployeeID and VDate are both strings taken from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetFinanceDebitsAmount?EmployeeID={EmployeeID}&VDate={VDate}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetFinanceDebitsAmount(string EmployeeID, string VDate);

        /// <summary>
        /// A lookup that uses POST because the LANRERIAPeriodString period must travel in the body;
        /// the other three keys come from the query.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLeaveInPeriod?employeeID={employeeID}&leaveID={leaveID}&voucherid={voucherid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject GetLeaveInPeriod(string employeeID, string leaveID, string voucherid, LANRERIAPeriodString period);

        /// <summary>
        /// Also a POST read: the posting info body is the input and VoucherID the only query value;
        /// Update_EmployeePosting sends the same nested type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPostingCodeList?VoucherID={VoucherID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject GetPostingCodeList(string VoucherID, LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterPostingInfo input);

        /// <summary>
        /// Changes the posting for one employee named by EmpID, with the posting data as the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Update_EmployeePosting?EmpID={EmpID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Update_EmployeePosting(string EmpID, LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterPostingInfo input);

        /// <summary>
        /// Posts one LANRERIAPayEmpGatePassTroubleTicketInfo, separate from
        /// SaveUpdate_EmployeeTroubleTicket.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_EmpGatePassTroubleTicket", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_EmpGatePassTroubleTicket(LANRERIAPayEmpGatePassTroubleTicketInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_EmpGatePassTroubleTicket?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_EmpGatePassTroubleTicket(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode);

        [OperationContract]
        [WebGet(UriTemplate = "GetEvaluationCriteria", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetEvaluationCriteria();

        /// <summary>
        /// Takes the same LANRERIAWebFullAndFinalInfo as SaveUpdate_FullAndFinal, so one client
        /// object serves both calls.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdatePaidDateInFullAndFinal", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject UpdatePaidDateInFullAndFinal(LANRERIAWebFullAndFinalInfo info);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_FullAndFinal", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_FullAndFinal(LANRERIAWebFullAndFinalInfo info);

        /// <summary>
        /// Read side of SaveUpdate_FullAndFinal, selected by ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_FullAndFinal?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_FullAndFinal(string ID);

        /// <summary>
        /// Posts one LANRERIAWebUpdateEmployeeStatusInfo as the whole body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_EmployeeStatus", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_EmployeeStatus(LANRERIAWebUpdateEmployeeStatusInfo info);

        /// <summary>
        /// PayRollInputs has no LANRERIA prefix, unlike the other body types here.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CalculatePayroll", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject CalculatePayroll(PayRollInputs input);

        /// <summary>
        /// Posts the lock rows as a list with no key, and Display_LockPayroll takes no parameters,
        /// so the set is exchanged whole.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_LockPayroll", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_LockPayroll(List<LANRERIAWebLockPayrollInfo> info_list);

        [OperationContract]
        [WebGet(UriTemplate = "Display_LockPayroll", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_LockPayroll();

        /// <summary>
        /// Uses the same LANRERIAWebLockPayrollInfo list type as SaveUpdate_LockPayroll, so a row
        /// object fits both calls.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PermitITDeclaration", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PermitITDeclaration(List<LANRERIAWebLockPayrollInfo> info_list);

        [OperationContract]
        [WebGet(UriTemplate = "Display_PermitITDeclaration", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PermitITDeclaration();

        /// <summary>
        /// StateISID and Year are both ints here, while SaveUpdate_Holidays keys by a string
        /// StateID.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ProfessionalTaxSlabMaster?StateISID={StateISID}&Year={Year}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ProfessionalTaxSlabMaster(int StateISID, int Year, List<LANRERIAWebProfessionalTaxSlabInfo> info_list);

        /// <summary>
        /// Read side keyed by the same StateISID and Year pair.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ProfessionalTaxSlabMaster?StateISID={StateISID}&Year={Year}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ProfessionalTaxSlabMaster(int StateISID, int Year);

        /// <summary>
        /// Slabs are keyed by Year only, with no state value.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_LWFSlabMaster?Year={Year}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_LWFSlabMaster(int Year, List<LANRERIAWebLWFSlabInfo> info_list);

        [OperationContract]
        [WebGet(UriTemplate = "Display_LWFSlabMaster?Year={Year}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_LWFSlabMaster(int Year);

        /// <summary>
        /// Keyed by LeaveID and EffectiveFrom, the same pair Save_LeaveOpening takes, with the
        /// filter in the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_LeaveOpening?LeaveID={LeaveID}&EffectiveFrom={EffectiveFrom}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_LeaveOpening(string LeaveID, string EffectiveFrom, LANRERIAEmployeeFilter Filter);

        /// <summary>
        /// Posts one LANRERIAWebManpowerRequisitionLevelMasterInfo;
        /// Display_ManpowerRequisitionLevelMaster reads it back by ID.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ManpowerRequisitionLevelMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ManpowerRequisitionLevelMaster(LANRERIAWebManpowerRequisitionLevelMasterInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_ManpowerRequisitionLevelMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ManpowerRequisitionLevelMaster(string ID);

        /// <summary>
        /// Posts one common master entry; GetPayCommonMasterList returns lists by MasterType.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PayCommonMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PayCommonMaster(LANRERIAWebPayCommonMasterInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_PayCommonMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PayCommonMaster(string ID);

        /// <summary>
        /// The writer for Display_ESIDispensaryMaster, declared far from its reader.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ESIDispensaryMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ESIDispensaryMaster(LANRERIAWebESIDispensaryMasterInfo info);

        /// <summary>
        /// All three inputs are strings, so vdate is not checked as a date by the binding.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "IsTimeSheetAlreadyEntered?employee_id={employee_id}&vdate={vdate}&voucher_id={voucher_id}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject IsTimeSheetAlreadyEntered(string employee_id, string vdate, string voucher_id);

        /// <summary>
        /// employee_id and vdate are both strings from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetEmployeeInfo?employee_id={employee_id}&vdate={vdate}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetEmployeeInfo(string employee_id, string vdate);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ExpenseClaim", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAIntUtility.LANRERIAServiceRetObject SaveUpdate_ExpenseClaim(LANRERIAIntUtility.LANRERIAWebExpenseClaimInfo info);

        /// <summary>
        /// Posts the same LANRERIAWebExpenseClaimInfo as SaveUpdate_ExpenseClaim, so the same claim
        /// object can be sent to both calls.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFinancePosting_ExpenseClaim", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetFinancePosting_ExpenseClaim(LANRERIAIntUtility.LANRERIAWebExpenseClaimInfo info);

        /// <summary>
        /// Read side of SaveUpdate_ExpenseClaim, with the usual Vtype, ID and CopyDocumentMode.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ExpenseClaim?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject Display_ExpenseClaim(LANRERIAIntUtility.LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_IT_Declaration", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAIntUtility.LANRERIAServiceRetObject SaveUpdate_IT_Declaration(LANRERIAIntUtility.LANRERIAWebITDeclarationInfo info);

        /// <summary>
        /// year is an int and employee_id a string, so declarations are read by employee and year
        /// rather than by ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_IT_Declaration?employee_id={employee_id}&year={year}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject Display_IT_Declaration(string employee_id, int year);

        /// <summary>
        /// Posts one LANRERIAWebLeaveApplicationInfo; GetBalanceLeave and GetLeaveInPeriod take
        /// leave keys for an employee.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_LeaveApplication", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAIntUtility.LANRERIAServiceRetObject SaveUpdate_LeaveApplication(LANRERIAIntUtility.LANRERIAWebLeaveApplicationInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_LeaveApplication?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject Display_LeaveApplication(LANRERIAIntUtility.LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode);

        /// <summary>
        /// emp_id is the only key.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetLeaveApplicableForEmployee?emp_id={emp_id}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetLeaveApplicableForEmployee(string emp_id);

        /// <summary>
        /// LoanTypeID is the only key, a string the binding does not check.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetLoanTypeInfo?LoanTypeID={LoanTypeID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetLoanTypeInfo(string LoanTypeID);

        /// <summary>
        /// Declared here, far from its reader Display_LoanApplication.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_LoanApplication", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAIntUtility.LANRERIAServiceRetObject SaveUpdate_LoanApplication(LANRERIAIntUtility.LANRERIAWebLoanApplicationInfo info);

        /// <summary>
        /// Unlike the other Save_ operations, its body is a single LANRERIALeaveOpeningRequest
        /// rather than a list, while LeaveID and EffectiveFrom come from the query as in
        /// Display_LeaveOpening.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_LeaveOpening?LeaveID={LeaveID}&EffectiveFrom={EffectiveFrom}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_LeaveOpening(string LeaveID, string EffectiveFrom, LANRERIALeaveOpeningRequest Request);
    }
}
