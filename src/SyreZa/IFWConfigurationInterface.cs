using LANRERIAIntUtility;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel.Web;
using System.ServiceModel;
using System;

namespace SyreZa
{
    /// <summary>
    /// The REST contract of FWConfigurationService: one operation per public method, named by its UriTemplate.
    /// </summary>
    [ServiceContract]
    public partial interface IFWConfigurationInterface
    {
        [OperationContract]
        [WebGet(UriTemplate = "Display_CompanyInfo?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_CompanyInfo(string ID);

        [OperationContract]
        [WebGet(UriTemplate = "GetCompanyInfo?CompanyID={CompanyID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetCompanyInfo(string CompanyID);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_CompanyInfo?new_mode={new_mode}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_CompanyInfo(FCANCompanyMasterInfo companyInfo, bool new_mode);

        [OperationContract]
        [WebGet(UriTemplate = "Display_CompanyDivisionSetup", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_CompanyDivisionSetup();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_CompanyDivisionSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_CompanyDivisionSetup(FCANCompanyDivisionSetup companyDivisionSetup);

        [OperationContract]
        [WebGet(UriTemplate = "Display_BillingSetup?DocumentType={DocumentType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_BillingSetup(LANRERIABillSetupDocumentType DocumentType);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_BillingSetup?DocumentType={DocumentType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_BillingSetup(LANRERIABillSetupDocumentType DocumentType, List<FCANBillingSetupRow> setup);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_DefaultGLSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_DefaultGLSetup(List<LANRERIAWebDefaultGLSetupInfo> info_list);

        [OperationContract]
        [WebGet(UriTemplate = "Display_DefaultGLSetup", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_DefaultGLSetup();

        [OperationContract]
        [WebGet(UriTemplate = "Display_CompanyPayrollSetup", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_CompanyPayrollSetup();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_CompanyPayrollSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_CompanyPayrollSetup(FCANCompanyPayrollSetup CompanyPayrollSetup);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveReportPrintSetting", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveReportPrintSetting(LANRERIAReportPrintSetting info);

        [OperationContract]
        [WebGet(UriTemplate = "Display_PayrollITSetup?year={year}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PayrollITSetup(int year);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_PayrollITSetup?year={year}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_PayrollITSetup(int year, FCANPayrollITSetup PayrollITSetup);

        [OperationContract]
        [WebGet(UriTemplate = "Display_HRPayrollGLSetup", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_HRPayrollGLSetup();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_HRPayrollGLSetup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_HRPayrollGLSetup(List<LANRERIAWebHRPayrollGLSetupInfo> info_list);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveCustomMenu", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveCustomMenu(List<LANRERIAMenuMaster> lstMenu);

        [OperationContract]
        [WebGet(UriTemplate = "GetControlList_UIControlValidation?ObjectType={ObjectType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetControlList_UIControlValidation(LANRERIAMenuMaster ObjectType);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_UIControlValidation?ObjectType={ObjectType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_UIControlValidation(LANRERIAMenuMaster ObjectType, List<FCAUIControlValidationInfo> ValidationDetail);

        [OperationContract]
        [WebGet(UriTemplate = "Display_UIControlValidation?ObjectType={ObjectType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UIControlValidation(LANRERIAMenuMaster ObjectType);

        [OperationContract]
        [WebGet(UriTemplate = "SaveUpdate_NarrationConfiguration?VType={VType}&Narration={Narration}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject SaveUpdate_NarrationConfiguration(LANRERIAMenuMaster VType, string Narration);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ListViewConfiguration", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ListViewConfiguration(LANRERIAWebListViewConfigurationInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "GetListviewConfiguration?listViewType={listViewType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetListviewConfiguration(LANRERIAMasterListType listViewType);

        [OperationContract]
        [WebGet(UriTemplate = "DisplayListviewConfiguration?listViewType={listViewType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject DisplayListviewConfiguration(LANRERIAMasterListType listViewType);

        [OperationContract]
        [WebGet(UriTemplate = "Display_ConfigureBriefcase", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ConfigureBriefcase();

        [OperationContract]
        [WebGet(UriTemplate = "GetUserBackgroundImage", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetUserBackgroundImage();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SetUserBackgroundImage", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SetUserBackgroundImage(byte[] ImageData);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_MessageTemplate", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_MessageTemplate(LANRERIAWebMessageTemplateInfo info);

        [OperationContract]
        [WebGet(UriTemplate = "GetMessageTemplateList?ObjectID={ObjectID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetMessageTemplateList(LANRERIAMenuMaster ObjectID);

        [OperationContract]
        [WebGet(UriTemplate = "Display_MessageTemplate?ID={ID}&ObjectID={ObjectID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_MessageTemplate(string ID, LANRERIAMenuMaster ObjectID);

        [OperationContract]
        [WebGet(UriTemplate = "Delete_MessageTemplate?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Delete_MessageTemplate(string ID);

        [OperationContract]
        [WebGet(UriTemplate = "GetCompanyListforUser", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetCompanyListforUser();

        [OperationContract]
        [WebGet(UriTemplate = "GetAllCompanyList", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetAllCompanyList();

        [OperationContract]
        [WebGet(UriTemplate = "GetDivisionListforUser", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetDivisionListforUser();

        [OperationContract]
        [WebGet(UriTemplate = "GetFinancialPeriodList", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetFinancialPeriodList();

        [OperationContract]
        [WebGet(UriTemplate = "GetApplicationMenu?ApplicationType={ApplicationType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetApplicationMenu(LANRERIAServiceClientType ApplicationType);

        [OperationContract]
        [WebGet(UriTemplate = "GetReportPrintSetting?ReportID={ReportID}&ViewID={ViewID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetReportPrintSetting(string ReportID, string ViewID);

        [OperationContract]
        [WebGet(UriTemplate = "GetMenuString", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetMenuString();
    }
}
