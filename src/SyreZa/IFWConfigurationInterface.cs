/*
 * Declares the WCF web operations that FWConfigurationService serves as JSON, each returning a
 * LANRERIAServiceRetObject. WebGet routes take their arguments from the query string: strings pass
 * through unchanged, bool, int and double values are parsed from text, and enum values are
 * converted by name before the method runs. WebInvoke POST routes use a bare body, so exactly one
 * parameter comes from the JSON body and the rest from the query. Arguments are bound by name, not
 * position. The host refuses to open if a template variable matches no parameter, or if a bare
 * operation has two body parameters.
 */
using FCAIntUtility;
using Integration;
using LANRERIAIntUtility;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.OleDb;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.Text;
using System.Transactions;
using System.Web.Script.Serialization;
using System.Web;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using System.Xml.Serialization;
using System;

namespace SyreZa
{
    /// <summary>
    /// The REST contract of FWConfigurationService: one operation per public method, named by its UriTemplate.
    /// </summary>
    [ServiceContract]
    public partial interface IFWConfigurationInterface
    {
        /// <summary>
        /// This is a lookup by a string ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_CompanyInfo?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_CompanyInfo(string ID);

        /// <summary>
        /// A single string key is taken from the query, named CompanyID here, unlike ID in
        /// Display_CompanyInfo.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetCompanyInfo?CompanyID={CompanyID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetCompanyInfo(string CompanyID);

        /// <summary>
        /// companyInfo comes first in the signature but is the bare body, while new_mode is read
        /// from the query. Binding by name makes the order irrelevant, and an omitted new_mode
        /// arrives as false.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_CompanyInfo?new_mode={new_mode}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_CompanyInfo(FCANCompanyMasterInfo companyInfo, bool new_mode);

        /// <summary>
        /// This route has no template variables, so the method takes no arguments.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_CompanyDivisionSetup", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_CompanyDivisionSetup();

        /// <summary>
        /// The single body parameter is FCANCompanyDivisionSetup.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_CompanyDivisionSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_CompanyDivisionSetup(FCANCompanyDivisionSetup companyDivisionSetup);

        /// <summary>
        /// DocumentType is converted from the query text to LANRERIABillSetupDocumentType.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_BillingSetup?DocumentType={DocumentType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_BillingSetup(LANRERIABillSetupDocumentType DocumentType);

        /// <summary>
        /// DocumentType stays in the query, and the body is a JSON array of FCANBillingSetupRow. An
        /// empty array arrives as an empty list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_BillingSetup?DocumentType={DocumentType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_BillingSetup(LANRERIABillSetupDocumentType DocumentType, List<FCANBillingSetupRow> setup);

        /// <summary>
        /// The only input is a JSON array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_DefaultGLSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_DefaultGLSetup(List<LANRERIAWebDefaultGLSetupInfo> info_list);

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_DefaultGLSetup", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_DefaultGLSetup();

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_CompanyPayrollSetup", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_CompanyPayrollSetup();

        /// <summary>
        /// The payroll setup arrives as one bare body object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_CompanyPayrollSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_CompanyPayrollSetup(FCANCompanyPayrollSetup CompanyPayrollSetup);

        /// <summary>
        /// The single body parameter is LANRERIAReportPrintSetting, with nothing taken from the
        /// URL.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveReportPrintSetting", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveReportPrintSetting(LANRERIAReportPrintSetting info);

        /// <summary>
        /// year is parsed as Int32 from the query. Non-numeric text fails before the method runs,
        /// and an omitted value arrives as 0.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_PayrollITSetup?year={year}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PayrollITSetup(int year);

        /// <summary>
        /// year comes from the query and PayrollITSetup from the body, with the same integer
        /// parsing as Display_PayrollITSetup.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_PayrollITSetup?year={year}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_PayrollITSetup(int year, FCANPayrollITSetup PayrollITSetup);

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_HRPayrollGLSetup", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_HRPayrollGLSetup();

        /// <summary>
        /// The body is a JSON array deserialized into info_list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_HRPayrollGLSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_HRPayrollGLSetup(List<LANRERIAWebHRPayrollGLSetupInfo> info_list);

        /// <summary>
        /// The body is a JSON array of LANRERIAMenuMaster values. Inside a JSON body the serializer
        /// reads enums as numbers, unlike query-string enums, which are given by name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveCustomMenu", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveCustomMenu(List<LANRERIAMenuMaster> lstMenu);

        /// <summary>
        /// ObjectType is converted from the query to LANRERIAMenuMaster.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetControlList_UIControlValidation?ObjectType={ObjectType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetControlList_UIControlValidation(LANRERIAMenuMaster ObjectType);

        /// <summary>
        /// ObjectType comes from the query, and ValidationDetail is the array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_UIControlValidation?ObjectType={ObjectType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_UIControlValidation(LANRERIAMenuMaster ObjectType, List<FCAUIControlValidationInfo> ValidationDetail);

        /// <summary>
        /// This reads by the same ObjectType key used when saving.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_UIControlValidation?ObjectType={ObjectType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UIControlValidation(LANRERIAMenuMaster ObjectType);

        /// <summary>
        /// This save goes through a GET, so Narration travels as query text and must be URL-encoded
        /// by the caller. Its length is bounded by what the URI can carry.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SaveUpdate_NarrationConfiguration?VType={VType}&Narration={Narration}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject SaveUpdate_NarrationConfiguration(LANRERIAMenuMaster VType, string Narration);

        /// <summary>
        /// The single body parameter is LANRERIAWebListViewConfigurationInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ListViewConfiguration", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ListViewConfiguration(LANRERIAWebListViewConfigurationInfo info);

        /// <summary>
        /// listViewType is a LANRERIAMasterListType parsed from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetListviewConfiguration?listViewType={listViewType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetListviewConfiguration(LANRERIAMasterListType listViewType);

        /// <summary>
        /// This takes the same listViewType input as GetListviewConfiguration but is a separate
        /// route.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DisplayListviewConfiguration?listViewType={listViewType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject DisplayListviewConfiguration(LANRERIAMasterListType listViewType);

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMasterList_EditList", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetMasterList_EditList();

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetAttributeDocumentBasedOnList", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetAttributeDocumentBasedOnList();

        /// <summary>
        /// The body is a JSON array of LANRERIAWebGLAttributeSetupInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GLAttributeSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GLAttributeSetup(List<LANRERIAWebGLAttributeSetupInfo> info_list);

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_GLAttributeSetup", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_GLAttributeSetup();

        /// <summary>
        /// This takes the same list body type as SaveUpdate_GLAttributeSetup, but under its own
        /// route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GLMultiDetailAttributeSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GLMultiDetailAttributeSetup(List<LANRERIAWebGLAttributeSetupInfo> info_list);

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_GLMultiDetailAttributeSetup", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_GLMultiDetailAttributeSetup();

        /// <summary>
        /// MasterUDFType is converted from the query, and info_list is the array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_MasterUDF?MasterUDFType={MasterUDFType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_MasterUDF(LANRERIAMasterUDFType MasterUDFType, List<LANRERIAWebMasterUDFSetupInfo> info_list);

        /// <summary>
        /// This reads by MasterUDFType alone.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_MasterUDF?MasterUDFType={MasterUDFType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_MasterUDF(LANRERIAMasterUDFType MasterUDFType);

        /// <summary>
        /// The only input is a JSON array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ItemSubDetailAttributeSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ItemSubDetailAttributeSetup(List<LANRERIAWebItemSubDetailAttributeSetupInfo> info_list);

        /// <summary>
        /// GroupID is a string taken from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ItemSubDetailAttributeSetup?GroupID={GroupID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ItemSubDetailAttributeSetup(string GroupID);

        /// <summary>
        /// Unlike the sibling attribute saves, this body is a single object rather than an array.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ItemMultiDetailAttributeSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ItemMultiDetailAttributeSetup(LANRERIAWebItemMultiDetailAttributeSetupInfo info);

        /// <summary>
        /// This is keyed by GroupID as text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ItemMultiDetailAttributeSetup?GroupID={GroupID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ItemMultiDetailAttributeSetup(string GroupID);

        /// <summary>
        /// The body is a JSON array of LANRERIAWebItemAttributeSetupInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ItemAttributeSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ItemAttributeSetup(List<LANRERIAWebItemAttributeSetupInfo> info_list);

        /// <summary>
        /// GroupID passes through unchanged.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ItemAttributeSetup?GroupID={GroupID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ItemAttributeSetup(string GroupID);

        /// <summary>
        /// The only input is an array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ItemExtraFieldsSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ItemExtraFieldsSetup(List<LANRERIAWebItemExtraFieldsSetupInfo> info_list);

        /// <summary>
        /// This is a lookup by GroupID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ItemExtraFieldsSetup?GroupID={GroupID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ItemExtraFieldsSetup(string GroupID);

        /// <summary>
        /// AttributeType is converted to LANRERIAMenuMaster, and there is no group key.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetItemAttributeSetupForAllGroup?AttributeType={AttributeType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetItemAttributeSetupForAllGroup(LANRERIAMenuMaster AttributeType);

        /// <summary>
        /// DocumentType is converted to LANRERIAMenuMaster from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_SDAttributeBehaviour?DocumentType={DocumentType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_SDAttributeBehaviour(LANRERIAMenuMaster DocumentType);

        /// <summary>
        /// DocumentType comes from the query, and FCANDocumentItemProperty is the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_SDAttributeBehaviour?DocumentType={DocumentType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_SDAttributeBehaviour(LANRERIAMenuMaster DocumentType, FCANDocumentItemProperty DocumentItemProperty);

        /// <summary>
        /// The single body parameter is LANRERIAWebPasswordAdministrationInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PasswordAdministration", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PasswordAdministration(LANRERIAWebPasswordAdministrationInfo info);

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_PasswordAdministration", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PasswordAdministration();

        /// <summary>
        /// UserName is the only input, taken from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GenerateOTPForChangePassword?UserName={UserName}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GenerateOTPForChangePassword(string UserName);

        /// <summary>
        /// UserID passes through as text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "ResetPassword?UserID={UserID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject ResetPassword(string UserID);

        /// <summary>
        /// All three values are query text, so characters reserved in URLs must be percent-encoded
        /// by the caller. Omitted values arrive as null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "ChangePassword?UserName={UserName}&NewPassword={NewPassword}&OTP={OTP}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject ChangePassword(string UserName, string NewPassword, string OTP);

        /// <summary>
        /// This takes the same three-string query shape as ChangePassword, with OldPassword in
        /// place of OTP.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "ChangePasswordByOldPassword?UserName={UserName}&NewPassword={NewPassword}&OldPassword={OldPassword}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject ChangePasswordByOldPassword(string UserName, string NewPassword, string OldPassword);

        /// <summary>
        /// DocumentType is converted to LANRERIAMenuMaster.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetDocumentSetupConfiguration?DocumentType={DocumentType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetDocumentSetupConfiguration(LANRERIAMenuMaster DocumentType);

        /// <summary>
        /// This is keyed by the same DocumentType enum.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_DocumentSetup?DocumentType={DocumentType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_DocumentSetup(LANRERIAMenuMaster DocumentType);

        /// <summary>
        /// DocumentType comes from the query, and FCANDocumentSetupForUI is the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_DocumentSetup?DocumentType={DocumentType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_DocumentSetup(LANRERIAMenuMaster DocumentType, FCANDocumentSetupForUI DocumentSetup);

        /// <summary>
        /// This takes the same DocumentType input, under a separate route from
        /// Display_DocumentSetup.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Load_DocumentSetup?DocumentType={DocumentType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Load_DocumentSetup(LANRERIAMenuMaster DocumentType);

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMenuItemProperty", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetMenuItemProperty();

        /// <summary>
        /// VType is converted to LANRERIAMenuMaster.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetReportLauncherList?VType={VType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetReportLauncherList(LANRERIAMenuMaster VType);

        /// <summary>
        /// The single body parameter is LANRERIAWebDocumentNumberingSetupInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_DocumentNumberingSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_DocumentNumberingSetup(LANRERIAWebDocumentNumberingSetupInfo info);

        /// <summary>
        /// ObjectID is a LANRERIAMenuMaster parsed from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_DocumentNumberingSetup?ObjectID={ObjectID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_DocumentNumberingSetup(LANRERIAMenuMaster ObjectID);

        /// <summary>
        /// The numbering setup arrives as the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_MasterNumberingSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_MasterNumberingSetup(LANRERIAWebMasterNumberingSetupInfo info);

        /// <summary>
        /// This is keyed by ObjectID as an enum.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_MasterNumberingSetup?ObjectID={ObjectID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_MasterNumberingSetup(LANRERIAMenuMaster ObjectID);

        /// <summary>
        /// This save goes through a GET. ObjectID and PrefixSuffixType are converted enums, and
        /// PrefixSuffix is raw query text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SavePrefixSuffix?ObjectID={ObjectID}&PrefixSuffix={PrefixSuffix}&PrefixSuffixType={PrefixSuffixType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject SavePrefixSuffix(LANRERIAMenuMaster ObjectID, string PrefixSuffix, LANRERIAPrefixSuffixType PrefixSuffixType);

        /// <summary>
        /// This takes the same two enums as SavePrefixSuffix, without the text value.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "FillPrefixSuffix?ObjectID={ObjectID}&PrefixSuffixType={PrefixSuffixType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject FillPrefixSuffix(LANRERIAMenuMaster ObjectID, LANRERIAPrefixSuffixType PrefixSuffixType);

        /// <summary>
        /// ObjectID is the only input.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetNumberingConfiguration?ObjectID={ObjectID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetNumberingConfiguration(LANRERIAMenuMaster ObjectID);

        /// <summary>
        /// This is a POST because its input is a LANRERIAWebGetAutoDocumentNumberInputInfo body,
        /// even though it returns a result.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GenerateDocumentNumber", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject GenerateDocumentNumber(LANRERIAWebGetAutoDocumentNumberInputInfo info);

        /// <summary>
        /// This has the same pattern as GenerateDocumentNumber, with a
        /// LANRERIAWebGetAutoMasterNumberInputInfo body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GenerateMasterNumber", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject GenerateMasterNumber(LANRERIAWebGetAutoMasterNumberInputInfo info);

        /// <summary>
        /// ID is declared as String, which is the same type as string, so binding is unchanged.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_UserInfo?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UserInfo(String ID);

        /// <summary>
        /// userInfo is the body and new_mode the query boolean, bound by name as in
        /// Save_CompanyInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_UserInfo?new_mode={new_mode}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_UserInfo(FCANUserInfo userInfo, bool new_mode);

        /// <summary>
        /// MasterType is converted to an enum, and UserCompanyID passes through as text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_UserCompanyMapping?MasterType={MasterType}&UserCompanyID={UserCompanyID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UserCompanyMapping(LANRERIAMenuMaster MasterType, string UserCompanyID);

        /// <summary>
        /// MasterType comes from the query, and the body is a JSON array of PermissionPeriodInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_UserCompanyMapping?MasterType={MasterType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_UserCompanyMapping(LANRERIAMenuMaster MasterType, List<PermissionPeriodInfo> ListPermissionPeriod);

        /// <summary>
        /// The single body parameter is LANRERIAWebUserProfileInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_UserProfile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_UserProfile(LANRERIAWebUserProfileInfo info);

        /// <summary>
        /// No key is taken, so the URL alone does not identify a profile.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_UserProfile", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UserProfile();

        /// <summary>
        /// The user group arrives as the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_UserGroup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_UserGroup(LANRERIAWebUserGroupInfo info);

        /// <summary>
        /// This is a lookup by a string ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_UserGroup?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UserGroup(String ID);

        /// <summary>
        /// EmpID is taken as text from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetEmployeeInfoOnUserMaster?EmpID={EmpID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetEmployeeInfoOnUserMaster(String EmpID);

        /// <summary>
        /// UserID is the only key.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_UserDataLevelRight?UserID={UserID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UserDataLevelRight(String UserID);

        /// <summary>
        /// FCANUserDataRights is the whole body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_UserDataLevelRight", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_UserDataLevelRight(FCANUserDataRights UserDataRights);

        /// <summary>
        /// ObjectGroupID is parsed as Int32. Non-numeric text fails before the method runs, and an
        /// omitted value arrives as 0.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_UserGroupPermission?UserGroupID={UserGroupID}&ObjectGroupID={ObjectGroupID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UserGroupPermission(String UserGroupID, Int32 ObjectGroupID);

        /// <summary>
        /// UserGroupID and ObjectGroupID come from the query, with the same integer parsing, while
        /// lstPermission is the array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_UserGroupPermission?UserGroupID={UserGroupID}&ObjectGroupID={ObjectGroupID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_UserGroupPermission(String UserGroupID, Int32 ObjectGroupID, List<FCANUserGroupPermission> lstPermission);

        /// <summary>
        /// This update goes through a GET, with both IDs as query text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Update_UserDefaultCompany?UserID={UserID}&CompanyID={CompanyID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Update_UserDefaultCompany(String UserID, String CompanyID);

        /// <summary>
        /// Only DivisionID is sent; no user ID appears in the URL.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UpdateUserDefaultDivision?DivisionID={DivisionID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject UpdateUserDefaultDivision(String DivisionID);

        /// <summary>
        /// ThemeMenu is converted to LANRERIAMenuMaster from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UpdateUserTheme?ThemeMenu={ThemeMenu}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject UpdateUserTheme(LANRERIAMenuMaster ThemeMenu);

        /// <summary>
        /// FontSize is parsed as a double with a dot as the decimal separator, while FontName stays
        /// text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UpdateUserFont?FontName={FontName}&FontSize={FontSize}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject UpdateUserFont(String FontName, Double FontSize);

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetUserShortcutKeys", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetUserShortcutKeys();

        /// <summary>
        /// MasterType comes from the query, and info_list is the array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_UserShortCutKeys?MasterType={MasterType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_UserShortCutKeys(LANRERIAMenuMaster MasterType, List<LANRERIAWebUserShortCutKeysInfo> info_list);

        /// <summary>
        /// This is keyed by MasterType alone.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_UserShortCutKeys?MasterType={MasterType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UserShortCutKeys(LANRERIAMenuMaster MasterType);

        /// <summary>
        /// This has the same enum-plus-array pattern as SaveUpdate_UserShortCutKeys.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ConfigureBriefcase?MasterType={MasterType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ConfigureBriefcase(LANRERIAMenuMaster MasterType, List<LANRERIAWebConfigureBriefcaseInfo> info_list);

        /// <summary>
        /// No arguments are taken, although the save route takes MasterType.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ConfigureBriefcase", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ConfigureBriefcase();

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetUserBackgroundImage", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetUserBackgroundImage();

        /// <summary>
        /// The bare body is deserialized into a byte array, and the URL carries nothing.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SetUserBackgroundImage", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SetUserBackgroundImage(byte[] ImageData);

        /// <summary>
        /// The single body parameter is LANRERIAWebMessageTemplateInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_MessageTemplate", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_MessageTemplate(LANRERIAWebMessageTemplateInfo info);

        /// <summary>
        /// ObjectID is converted to LANRERIAMenuMaster.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMessageTemplateList?ObjectID={ObjectID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetMessageTemplateList(LANRERIAMenuMaster ObjectID);

        /// <summary>
        /// ID stays text, and ObjectID is an enum parsed from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_MessageTemplate?ID={ID}&ObjectID={ObjectID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_MessageTemplate(string ID, LANRERIAMenuMaster ObjectID);

        /// <summary>
        /// This deletion goes through a GET, keyed by a string ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Delete_MessageTemplate?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Delete_MessageTemplate(string ID);

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetCompanyListforUser", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetCompanyListforUser();

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetAllCompanyList", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetAllCompanyList();

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetDivisionListforUser", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetDivisionListforUser();

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetFinancialPeriodList", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetFinancialPeriodList();

        /// <summary>
        /// ApplicationType is converted to LANRERIAServiceClientType.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetApplicationMenu?ApplicationType={ApplicationType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetApplicationMenu(LANRERIAServiceClientType ApplicationType);

        /// <summary>
        /// Both ReportID and ViewID pass through as strings.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetReportPrintSetting?ReportID={ReportID}&ViewID={ViewID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetReportPrintSetting(string ReportID, string ViewID);

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMenuString", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetMenuString();

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMainGroupwiseAllMenu", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetMainGroupwiseAllMenu();

        /// <summary>
        /// MappingType is a LANRERIAMappingType parsed from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetCommonMapping?MappingType={MappingType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetCommonMapping(LANRERIAMappingType MappingType);

        /// <summary>
        /// GridType is converted to FCAUIGrid from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetGridImportFormat?GridType={GridType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetGridImportFormat(FCAUIGrid GridType);

        /// <summary>
        /// The authorization group arrives as the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_AuthorizationGroup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_AuthorizationGroup(LANRERIAWebAuthorizationGroupInfo info);

        /// <summary>
        /// This is a lookup by a string ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_AuthorizationGroup?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_AuthorizationGroup(string ID);

        /// <summary>
        /// GroupIDs is a single string, so splitting it into several IDs happens in the method, not
        /// in the binding.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Update_AuthorizationGroupUser?OldUserID={OldUserID}&NewUserID={NewUserID}&GroupIDs={GroupIDs}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Update_AuthorizationGroupUser(string OldUserID, string NewUserID, string GroupIDs);

        /// <summary>
        /// The single body parameter is LANRERIAWebAuthorityOverrideInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_AuthorityOverride", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_AuthorityOverride(LANRERIAWebAuthorityOverrideInfo info);

        /// <summary>
        /// ID stays text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_AuthorityOverride?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_AuthorityOverride(string ID);

        /// <summary>
        /// LANRERIAWebAuthorizationMatrix is the whole body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_AuthorizationMatrix", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_AuthorizationMatrix(LANRERIAWebAuthorizationMatrix info);

        /// <summary>
        /// Two enums, ObjectID and MatrixOption, are converted before the method runs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_AuthorizationMatrix?ObjectID={ObjectID}&MatrixOption={MatrixOption}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_AuthorizationMatrix(LANRERIAMenuMaster ObjectID, LANRERIAAuthorizationRequiredOption MatrixOption);

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetDocumentForAuthrizationRequired", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetDocumentForAuthrizationRequired();

        /// <summary>
        /// The only input is a JSON array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_UserVsEmployeeVsSalesmanMapping", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_UserVsEmployeeVsSalesmanMapping(List<LANRERIAWebUserVsEmployeeVsSalesmanMappingInfo> info_list);

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_UserVsEmployeeVsSalesmanMapping", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UserVsEmployeeVsSalesmanMapping();

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetStringConversion", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetStringConversion();

        /// <summary>
        /// This update goes through a GET. ForAllUI and ForAllUsers are query booleans that default
        /// to false when omitted, uiId is an enum, and StringID and NewString stay text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UpdateStringConversion?ForAllUI={ForAllUI}&ForAllUsers={ForAllUsers}&uiId={uiId}&StringID={StringID}&NewString={NewString}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject UpdateStringConversion(bool ForAllUI, bool ForAllUsers, LANRERIAMenuMaster uiId, string StringID, string NewString);

        /// <summary>
        /// The single body parameter is LANRERIAWebMenuConfigurationInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveMenuConfiguration", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveMenuConfiguration(LANRERIAWebMenuConfigurationInfo info);

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetCustomMenu", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetCustomMenu();

        /// <summary>
        /// The notification configuration is the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_NotificationConfiguration", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_NotificationConfiguration(LANRERIAWebNotificationConfigurationInfo info);

        /// <summary>
        /// This is a lookup by a string ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_NotificationConfiguration?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_NotificationConfiguration(string ID);

        /// <summary>
        /// LANRERIAWebImageGallaryConfigurationInfo is the whole body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ImageGallaryConfiguration", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ImageGallaryConfiguration(LANRERIAWebImageGallaryConfigurationInfo info);

        /// <summary>
        /// ID stays text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ImageGallaryConfiguration?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ImageGallaryConfiguration(string ID);

        /// <summary>
        /// The only input is a JSON array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_UserIPRestriction", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_UserIPRestriction(List<LANRERIAWebUserIPRestrictionInfo> info_list);

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_UserIPRestriction", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UserIPRestriction();

        /// <summary>
        /// The body is an array of LANRERIAWebCommunicationServerConfigurationInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_CommunicationServerConfiguration", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_CommunicationServerConfiguration(List<LANRERIAWebCommunicationServerConfigurationInfo> info_list);

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_CommunicationServerConfiguration", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_CommunicationServerConfiguration();

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "AllLoginedUserInformation", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject AllLoginedUserInformation();

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetSupportTicketNumber", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetSupportTicketNumber();

        /// <summary>
        /// The single body parameter is LANRERIAWebSupportTicketInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveSupportTicket", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveSupportTicket(LANRERIAWebSupportTicketInfo info);

        /// <summary>
        /// The print configuration arrives as the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_DocumentPrintConfiguration", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_DocumentPrintConfiguration(LANRERIAWebConfigurDocumentPrintFormatInfo info);

        /// <summary>
        /// ReportID passes through as text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_DocumentPrintConfiguration?ReportID={ReportID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_DocumentPrintConfiguration(string ReportID);

        /// <summary>
        /// This copy goes through a GET. ObjectID is an enum, while ReportName and CopyFromReportID
        /// are query text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Copy_DocumentPrintConfiguration?ObjectID={ObjectID}&ReportName={ReportName}&CopyFromReportID={CopyFromReportID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Copy_DocumentPrintConfiguration(LANRERIAMenuMaster ObjectID, string ReportName, string CopyFromReportID);

        /// <summary>
        /// ApplyRestriction and isDetail are parsed as booleans, and ObjectID as
        /// LANRERIAMenuMaster.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetObjectWiseDocReportName?ObjectID={ObjectID}&ApplyRestriction={ApplyRestriction}&isDetail={isDetail}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetObjectWiseDocReportName(LANRERIAMenuMaster ObjectID, bool ApplyRestriction, bool isDetail);

        /// <summary>
        /// The only input is a JSON array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ManageCustomReport", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ManageCustomReport(List<LANRERIAWebManageCustomReportInfo> info_list);

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ManageCustomReport", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ManageCustomReport();

        /// <summary>
        /// ReportType comes from the query. The fully qualified list type is the same List&lt;T&gt;
        /// used by the other array bodies.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_DefaultReportOverride?ReportType={ReportType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_DefaultReportOverride(LANRERIADocReportType ReportType, System.Collections.Generic.List<LANRERIAWebDefaultReportOverrideInfo> info_list);

        /// <summary>
        /// This is keyed by ReportType alone.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_DefaultReportOverride?ReportType={ReportType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_DefaultReportOverride(LANRERIADocReportType ReportType);

        /// <summary>
        /// VType is converted to LANRERIAMenuMaster.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPostingGLSetupForDocument?VType={VType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPostingGLSetupForDocument(LANRERIAMenuMaster VType);

        /// <summary>
        /// NewMode is a query boolean, and the reconciliation is the body, following the same
        /// bare-body limit as the other NewMode saves.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_OpeningBankReconciliation?NewMode={NewMode}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_OpeningBankReconciliation(bool NewMode, LANRERIAWebOpeningBankReconciliationInfo info);

        /// <summary>
        /// This is a lookup by a string ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_OpeningBankReconciliation?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_OpeningBankReconciliation(string ID);

        /// <summary>
        /// This has the same NewMode-plus-body shape as SaveUpdate_OpeningBankReconciliation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_OpeningDDBReceivable?NewMode={NewMode}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_OpeningDDBReceivable(bool NewMode, LANRERIAWebOpeningDDBReceivableInfo info);

        /// <summary>
        /// ID stays text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_OpeningDDBReceivable?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_OpeningDDBReceivable(string ID);

        /// <summary>
        /// The single body parameter is LANRERIAWebUserReportFormatRestrictionInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_UserReportFormatRestriction", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_UserReportFormatRestriction(LANRERIAWebUserReportFormatRestrictionInfo info);

        /// <summary>
        /// This is a lookup by a string ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_UserReportFormatRestriction?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UserReportFormatRestriction(string ID);

        /// <summary>
        /// The configuration arrives as the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_MobileProductionConfiguration", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_MobileProductionConfiguration(LANRERIAWebMobileProductionConfigurationInfo info);

        /// <summary>
        /// ProductTypeID passes through as text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_MobileProductionConfiguration?ProductTypeID={ProductTypeID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_MobileProductionConfiguration(string ProductTypeID);

        /// <summary>
        /// This action goes through a GET, and its only input is the MismatchType enum.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "ClearMismatch?MismatchType={MismatchType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject ClearMismatch(LANRERIAMenuMaster MismatchType);

        /// <summary>
        /// LANRERIAWebMailDistributionListInfo is the whole body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_MailDistributionList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_MailDistributionList(LANRERIAWebMailDistributionListInfo info);

        /// <summary>
        /// This is a lookup by a string ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_MailDistributionList?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_MailDistributionList(string ID);

        /// <summary>
        /// The single body parameter is LANRERIAWebMobileDeviceDataInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_MobileDeviceData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_MobileDeviceData(LANRERIAWebMobileDeviceDataInfo info);

        /// <summary>
        /// DeviceID stays text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_MobileDeviceData?DeviceID={DeviceID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_MobileDeviceData(string DeviceID);

        /// <summary>
        /// ObjectID is converted to LANRERIAMenuMaster.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetUserListForDocumentSetup?ObjectID={ObjectID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetUserListForDocumentSetup(LANRERIAMenuMaster ObjectID);

        /// <summary>
        /// bank_id and user_id pass through as strings, while IntType is converted to
        /// AbIntegrationType.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_Integration_Config?bank_id={bank_id}&user_id={user_id}&IntType={IntType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_Integration_Config(string bank_id, string user_id, AbIntegrationType IntType);

        /// <summary>
        /// JSONData arrives as query text, not as a body, so the caller must URL-encode the JSON
        /// and keep it within URI length.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SaveUpdate_Integration_Config?bank_id={bank_id}&user_id={user_id}&IntType={IntType}&JSONData={JSONData}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject SaveUpdate_Integration_Config(string bank_id, string user_id, AbIntegrationType IntType, string JSONData);

        /// <summary>
        /// Status is a plain string here, not an enum, so the binding accepts any text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Update_Integration_ConfigStatus?bank_id={bank_id}&user_id={user_id}&IntType={IntType}&Status={Status}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Update_Integration_ConfigStatus(string bank_id, string user_id, AbIntegrationType IntType, string Status);

        /// <summary>
        /// The single body parameter is FCAWebGridImportFormatInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveGridImportFormat", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveGridImportFormat(FCAWebGridImportFormatInfo info);

        /// <summary>
        /// All three inputs are query booleans, and any that are omitted arrive as false.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UpdateStructure?UpdateCompany={UpdateCompany}&UpdateData={UpdateData}&UpdateStatic={UpdateStatic}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject UpdateStructure(bool UpdateCompany, bool UpdateData, bool UpdateStatic);

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetServiceInfo", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetServiceInfo();

        /// <summary>
        /// ObjectType is converted to LANRERIAMenuMaster.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetEditListConfiguration?ObjectType={ObjectType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetEditListConfiguration(LANRERIAMenuMaster ObjectType);

        /// <summary>
        /// This takes the same ObjectType input as GetEditListConfiguration, under a separate
        /// route.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DisplayEditListConfiguration?ObjectType={ObjectType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject DisplayEditListConfiguration(LANRERIAMenuMaster ObjectType);

        /// <summary>
        /// GridType comes from the query as FCAUIGrid, and info_list is the array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_DataGridViewConfiguration?GridType={GridType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_DataGridViewConfiguration(FCAUIGrid GridType, List<LANRERIAWebDataGridViewConfigurationInfo> info_list);

        /// <summary>
        /// VType and GridType are both enums converted from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_DataGridViewConfiguration?VType={VType}&GridType={GridType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_DataGridViewConfiguration(LANRERIAMenuMaster VType, FCAUIGrid GridType);

        /// <summary>
        /// This GET has no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetAboutInfo", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetAboutInfo();

        /// <summary>
        /// No arguments are taken.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetGridTypeList", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetGridTypeList();
    }
}
