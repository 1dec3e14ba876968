/*
 * Declares the REST operations that the WCF web programming model exposes, each tying one URL
 * route and HTTP verb to one method whose LANRERIAServiceRetObject result is written back as JSON.
 * GET operations take every input from query variables in their UriTemplate, matched to parameters
 * by name, and values are converted from text before the method runs. POST operations bind
 * whatever the template names from the query string, and the one remaining parameter becomes the
 * bare JSON body, with no wrapping property. The template text, not the method name, is the public
 * route, so editing a template changes what clients must call.
 */
using CR2emb;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using FCAIntUtility;
using Integration.BankIntegration.ICICI;
using Integration;
using LANRERIAIntUserControl;
using LANRERIAIntUtility;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using System.Linq;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Net.Mime;
using System.Net;
using System.Reflection.Emit;
using System.Reflection;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Security;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Transactions;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web;
using System.Windows.Forms;
using System;

namespace SyreZa
{
    /// <summary>
    /// The REST contract of FWDataService: one operation per public method, named by its UriTemplate.
    /// </summary>
    [ServiceContract]
    public partial interface IFWDataInterface
    {
        /// <summary>
        /// GET route whose three query variables arrive as raw strings; FromDate and ToDate are not
        /// parsed at this layer, so their date format is settled where the method is implemented.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DeleteBankStatement?BankGLID={BankGLID}&FromDate={FromDate}&ToDate={ToDate}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject DeleteBankStatement(string BankGLID, string FromDate, string ToDate);

        /// <summary>
        /// GET keyed only by ItemID, handed over as the raw query string value.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMeasurement?ItemID={ItemID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetMeasurement(string ItemID);

        /// <summary>
        /// VType is typed LANRERIAMenuMaster yet comes from the query string, so the WCF query
        /// string converter must be able to turn its text into that type before the method is
        /// called.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetDocumentTypeForGateEntry?VType={VType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetDocumentTypeForGateEntry(LANRERIAMenuMaster VType);

        /// <summary>
        /// Same route shape as GetMeasurement plus PartyID; both identifiers reach the method as
        /// strings.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMeasurementFromHistory?ItemID={ItemID}&PartyID={PartyID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetMeasurementFromHistory(string ItemID, string PartyID);

        /// <summary>
        /// BankGLID comes from the query string, and because the body style is Bare the request
        /// body is a top-level JSON array of BankStatement objects rather than an object wrapping
        /// the list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveBankStatement?BankGLID={BankGLID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveBankStatement(string BankGLID, List<BankStatement> lstStatement);

        /// <summary>
        /// ClearingDateType binds from the query and is converted from text into
        /// LANRERIABankRecoClearingDateType, while lstInfo, the only unbound parameter, is read
        /// from the bare JSON array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveBankReconciliation?ClearingDateType={ClearingDateType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveBankReconciliation(LANRERIABankRecoClearingDateType ClearingDateType, List<LANRERIABankReconciliationInfo> lstInfo);

        /// <summary>
        /// Same split as SaveBankStatement: ItemID travels in the URL and the barcode list is the
        /// bare JSON array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveItemBarcode?ItemID={ItemID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveItemBarcode(string ItemID, List<LANRERIAItemBarcodeInfo> lstInfo);

        /// <summary>
        /// The template has no query variables, so the single info parameter is the entire JSON
        /// body, sent as the object itself.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_POSTenderHandover", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_POSTenderHandover(LANRERIAWebTenderHandoverInfo info);

        /// <summary>
        /// UserName, Password and api_key are query variables on every Garmero route, so they are
        /// part of the URL while the info object travels alone as the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PurchaseOrderGarmero?UserName={UserName}&Password={Password}&api_key={api_key}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PurchaseOrderGarmero(string UserName, string Password, string api_key, LANRERIAWebGarmeroPurchaseOrderInfo info);

        /// <summary>
        /// Shares the three query variables of SaveUpdate_PurchaseOrderGarmero; only the body type
        /// differs, here LANRERIAWebGarmeroPurchaseGRNInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PurchaseGRNGarmero?UserName={UserName}&Password={Password}&api_key={api_key}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PurchaseGRNGarmero(string UserName, string Password, string api_key, LANRERIAWebGarmeroPurchaseGRNInfo info);

        /// <summary>
        /// Third route with the same three query variables; its body deserializes into
        /// LANRERIAWebGarmeroToGarmeroInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GarmeroToGarmero?UserName={UserName}&Password={Password}&api_key={api_key}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GarmeroToGarmero(string UserName, string Password, string api_key, LANRERIAWebGarmeroToGarmeroInfo info);

        /// <summary>
        /// GET with five query variables and no body; fin_start_date and fin_end_date stay strings,
        /// so no date checking happens in the contract.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "AutoImportGarmero?UserName={UserName}&Password={Password}&api_key={api_key}&fin_start_date={fin_start_date}&fin_end_date={fin_end_date}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject AutoImportGarmero(string UserName, string Password, string api_key, string fin_start_date, string fin_end_date);

        /// <summary>
        /// Identical parameter list and template shape to AutoImportGarmero, differing only in the
        /// route name, so the two are told apart solely by the path segment.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "AutoImportExcelVRP?UserName={UserName}&Password={Password}&api_key={api_key}&fin_start_date={fin_start_date}&fin_end_date={fin_end_date}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject AutoImportExcelVRP(string UserName, string Password, string api_key, string fin_start_date, string fin_end_date);

        /// <summary>
        /// POST with the same three Garmero query variables and a
        /// LANRERIAWebGarmeroDispatchToERPInfo object as the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_DispatchToERPGarmero?UserName={UserName}&Password={Password}&api_key={api_key}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_DispatchToERPGarmero(string UserName, string Password, string api_key, LANRERIAWebGarmeroDispatchToERPInfo info);

        /// <summary>
        /// Query variables as on the other Garmero routes; the bare body is typed
        /// LANRERIAWebReturnToGarmeroInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ReturnToGarmero?UserName={UserName}&Password={Password}&api_key={api_key}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ReturnToGarmero(string UserName, string Password, string api_key, LANRERIAWebReturnToGarmeroInfo info);

        /// <summary>
        /// Although it returns data for display, this operation is a POST, so the filter object is
        /// sent as a JSON body instead of being flattened into query variables.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_AdminPurchase_ServiceRequisitionProcess", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_AdminPurchase_ServiceRequisitionProcess(LANRERIAAdminPurServiceReqProcessFilter filter);

        /// <summary>
        /// POST carrying an FCARMPlanningInfoHdr object as its whole bare body; the route has no
        /// URL parameters.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_RMPlanning", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_RMPlanning(FCARMPlanningInfoHdr HdrInfo);

        /// <summary>
        /// The body is a bare JSON array deserialized into
        /// List&lt;LANRERIAAdminPurServiceReqProcessInfo&gt;; an empty array binds to an empty
        /// list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Save_AdminPurchase_ServiceRequisitionProcess", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Save_AdminPurchase_ServiceRequisitionProcess(List<LANRERIAAdminPurServiceReqProcessInfo> info_list);

        /// <summary>
        /// GET route taking a date range as two unparsed strings; any GET request to the URL with
        /// those values invokes it.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SplitFinancialYear_DeleteAllTransaction?FromDate={FromDate}&ToDate={ToDate}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject SplitFinancialYear_DeleteAllTransaction(string FromDate, string ToDate);

        /// <summary>
        /// DbName is the only input, read as raw text from the query string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SplitFinancialYear_SyncBasicMastersToFetchFinancialsFromOtherDB?DbName={DbName}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject SplitFinancialYear_SyncBasicMastersToFetchFinancialsFromOtherDB(string DbName);

        /// <summary>
        /// Takes DbName plus Upto; both arrive as strings, so the format of Upto is not checked by
        /// the contract.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SplitFinancialYear_UpdateBalanceSheet?DbName={DbName}&Upto={Upto}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject SplitFinancialYear_UpdateBalanceSheet(string DbName, string Upto);

        /// <summary>
        /// Same query shape as SplitFinancialYear_UpdateBalanceSheet, bound to its own route.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SplitFinancialYear_UpdateProfitLoss?DbName={DbName}&Upto={Upto}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject SplitFinancialYear_UpdateProfitLoss(string DbName, string Upto);

        /// <summary>
        /// Three string query variables; the variable here is ProductionLine while the
        /// serial-burning route uses ProductionLineID, and each template must keep the exact name
        /// of its own parameter.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "MobileProductionSerialNoValidationOnTesting?SerialNo={SerialNo}&ProductionLine={ProductionLine}&TestingStageID={TestingStageID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject MobileProductionSerialNoValidationOnTesting(string SerialNo, string ProductionLine, string TestingStageID);

        /// <summary>
        /// Two query variables; if ProductionLineID were renamed in only the template or only the
        /// signature, WCF would reject the contract when the service opens.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "MobileProductionSerialNoValidationOnSerialBurning?SerialNo={SerialNo}&ProductionLineID={ProductionLineID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject MobileProductionSerialNoValidationOnSerialBurning(string SerialNo, string ProductionLineID);

        /// <summary>
        /// Five string query variables, all named in the template; ItemID_ExecOrder keeps its
        /// underscore in both the URL and the parameter.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "MobileProductionSerialNoValidationOnFinishingAndPack?SerialNo={SerialNo}&ProductionLine={ProductionLine}&ExeOrderID={ExeOrderID}&ProdOrdDetail={ProdOrdDetail}&ItemID_ExecOrder={ItemID_ExecOrder}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject MobileProductionSerialNoValidationOnFinishingAndPack(string SerialNo, string ProductionLine, string ExeOrderID, string ProdOrdDetail, string ItemID_ExecOrder);

        /// <summary>
        /// Qty is an int, so its query value is parsed before the call; a request with Qty=abc
        /// fails binding and the method never runs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GenerateSerialNo?ItemID={ItemID}&Qty={Qty}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GenerateSerialNo(string ItemID, int Qty);

        /// <summary>
        /// StateID is passed through as a string; one query variable, no body.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetBranchIDForState?StateID={StateID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetBranchIDForState(string StateID);

        /// <summary>
        /// BasedOn is converted from its query text into FCAPOSAlterationBasedOn, while PartyID and
        /// VoucherID stay strings.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPendingAlterationDetail?BasedOn={BasedOn}&PartyID={PartyID}&VoucherID={VoucherID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPendingAlterationDetail(FCAPOSAlterationBasedOn BasedOn, string PartyID, string VoucherID);

        /// <summary>
        /// Single VoucherID query variable, passed unchanged.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPendingProformaInvoiceInForwardCargoReceipt?VoucherID={VoucherID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPendingProformaInvoiceInForwardCargoReceipt(string VoucherID);

        /// <summary>
        /// BranchID and VoucherID as strings; this template shape repeats on the pending-shipping
        /// routes that follow.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPendingShippingNoOnSelfSealContainer?BranchID={BranchID}&VoucherID={VoucherID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPendingShippingNoOnSelfSealContainer(string BranchID, string VoucherID);

        /// <summary>
        /// Same BranchID and VoucherID pair as GetPendingShippingNoOnSelfSealContainer, on a
        /// separate route.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPendingShippingInstructionOnMasterDispatchDetail?BranchID={BranchID}&VoucherID={VoucherID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPendingShippingInstructionOnMasterDispatchDetail(string BranchID, string VoucherID);

        /// <summary>
        /// Again BranchID plus VoucherID, each delivered as a string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPendingChallanOnIndividualDispatchDetail?BranchID={BranchID}&VoucherID={VoucherID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPendingChallanOnIndividualDispatchDetail(string BranchID, string VoucherID);

        /// <summary>
        /// Takes only VoucherID, without the BranchID that the neighbouring routes require.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPendingShippingDetail?VoucherID={VoucherID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPendingShippingDetail(string VoucherID);

        /// <summary>
        /// GET with no parameters; the route is just the operation name.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetUDFListInForwardCargoReceipt", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetUDFListInForwardCargoReceipt();

        /// <summary>
        /// Four string variables plus POSSalesMode, whose FCAPOSSaleMode type must be convertible
        /// from query text; VoucherDate stays unparsed.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPOSKittyBalance?BranchID={BranchID}&ItemID={ItemID}&VoucherID={VoucherID}&VoucherDate={VoucherDate}&POSSalesMode={POSSalesMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPOSKittyBalance(string BranchID, string ItemID, string VoucherID, string VoucherDate, FCAPOSSaleMode POSSalesMode);

        /// <summary>
        /// GET with no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetDocumentTypeInReversalJournal", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetDocumentTypeInReversalJournal();

        /// <summary>
        /// Uses the fully qualified LANRERIAIntUtility types; DescriptionType is converted from the
        /// query value into LANRERIAMiscellaneousDescription.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMiscComboOption?DescriptionType={DescriptionType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetMiscComboOption(LANRERIAIntUtility.LANRERIAMiscellaneousDescription DescriptionType);

        /// <summary>
        /// BranchID and VoucherID, both strings.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPendingMarineInsuranceNo?BranchID={BranchID}&VoucherID={VoucherID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetPendingMarineInsuranceNo(string BranchID, string VoucherID);

        /// <summary>
        /// Five string variables; SubItemID is part of the template, so clients include it on every
        /// call.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPendingRackBinForIssue?GodownID={GodownID}&ItemID={ItemID}&SubItemID={SubItemID}&VoucherID={VoucherID}&VoucherDate={VoucherDate}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetPendingRackBinForIssue(string GodownID, string ItemID, string SubItemID, string VoucherID, string VoucherDate);

        /// <summary>
        /// Five string variables, with BranchID in place of the SubItemID that
        /// GetPendingRackBinForIssue takes.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPendingItemUniqueSerialNo?BranchID={BranchID}&GodownID={GodownID}&ItemID={ItemID}&VoucherID={VoucherID}&VoucherDate={VoucherDate}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetPendingItemUniqueSerialNo(string BranchID, string GodownID, string ItemID, string VoucherID, string VoucherDate);

        /// <summary>
        /// VType is converted from text into LANRERIAMenuMaster; PartyID and VoucherID are strings.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPendingPDC_ForOrder?VType={VType}&PartyID={PartyID}&VoucherID={VoucherID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetPendingPDC_ForOrder(LANRERIAIntUtility.LANRERIAMenuMaster VType, string PartyID, string VoucherID);

        /// <summary>
        /// VType, converted into LANRERIAMenuMaster, is the only input.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPrintFormatListForVtype?VType={VType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetPrintFormatListForVtype(LANRERIAIntUtility.LANRERIAMenuMaster VType);

        /// <summary>
        /// GET with no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "ItemGroupPropertyToFilterGroupList", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject ItemGroupPropertyToFilterGroupList();

        /// <summary>
        /// GET with no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "ItemSubGroupPropertyToFilterSubGroup", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject ItemSubGroupPropertyToFilterSubGroup();

        /// <summary>
        /// GET with no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "ItemPropertyToFilterItems", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject ItemPropertyToFilterItems();

        /// <summary>
        /// GET with no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "PartyPropertyToFilterParty", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject PartyPropertyToFilterParty();

        /// <summary>
        /// GET with no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetWarehouseFilterProperty", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetWarehouseFilterProperty();

        /// <summary>
        /// WorkOrderIDs and siteIDs are each a single string, so a caller with several IDs packs
        /// them into one value; the contract itself does not split them.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetWorkOrderItemsForWorkorderAndSite?WorkOrderIDs={WorkOrderIDs}&siteIDs={siteIDs}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetWorkOrderItemsForWorkorderAndSite(string WorkOrderIDs, string siteIDs);

        /// <summary>
        /// POST whose whole bare body is a LANRERIAValidateItemDetailInput object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ValidateItemDetailInput", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAIntUtility.LANRERIAServiceRetObject ValidateItemDetailInput(LANRERIAIntUtility.LANRERIAValidateItemDetailInput info);

        /// <summary>
        /// prefix, lowercase in both the template and the signature, is the single query variable
        /// and is handed over unchanged.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMaxItemUniqueSerialNo?prefix={prefix}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetMaxItemUniqueSerialNo(string prefix);

        /// <summary>
        /// POST whose bare body is a LANRERIAWebInputBOMSerialDetail_MobPrdExecutionOrder object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBOMSerialDetailOnMobPrdExecutionOrder", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAIntUtility.LANRERIAServiceRetObject GetBOMSerialDetailOnMobPrdExecutionOrder(LANRERIAIntUtility.LANRERIAWebInputBOMSerialDetail_MobPrdExecutionOrder input);

        /// <summary>
        /// POST with LANRERIAWebMarketPlacePaymentInfo as the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_MarketPlacePayment", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_MarketPlacePayment(LANRERIAWebMarketPlacePaymentInfo info);

        /// <summary>
        /// Takes the same body type as SaveUpdate_MarketPlacePayment, so one client payload fits
        /// either route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFinancePosting_MarketPlacePayment", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject GetFinancePosting_MarketPlacePayment(LANRERIAWebMarketPlacePaymentInfo info);

        /// <summary>
        /// CopyDocumentMode is a bool parsed from query text, so it has to be given as true or
        /// false; ID stays a string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_MarketPlacePayment?ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_MarketPlacePayment(string ID, bool CopyDocumentMode);

        /// <summary>
        /// Bare body of type LANRERIAWebEnquiryInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_Enquiry", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_Enquiry(LANRERIAWebEnquiryInfo info);

        /// <summary>
        /// The variable is spelled Vtype in both places and converts to LANRERIAMenuMaster, while
        /// CopyDocumentMode parses as a bool.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_Enquiry?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_Enquiry(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode);

        /// <summary>
        /// Bare LANRERIAWebPDCReceivedInfo body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PDCReceived", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PDCReceived(LANRERIAWebPDCReceivedInfo info);

        /// <summary>
        /// ID string and CopyDocumentMode bool, the same pair as Display_MarketPlacePayment.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_PDCReceived?ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PDCReceived(string ID, bool CopyDocumentMode);

        /// <summary>
        /// Bare LANRERIAWebMaterialRequisitionInfo body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_MaterialRequisition", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_MaterialRequisition(LANRERIAWebMaterialRequisitionInfo info);

        /// <summary>
        /// Vtype, ID and CopyDocumentMode, bound as in Display_Enquiry.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_MaterialRequisition?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_MaterialRequisition(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode);

        /// <summary>
        /// Bare LANRERIAWebJournalVoucherInfo body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_JournalVoucher", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_JournalVoucher(LANRERIAWebJournalVoucherInfo info);

        /// <summary>
        /// Same body type as SaveUpdate_JournalVoucher, sent to its own route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFinancePosting_JournalVoucher", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject GetFinancePosting_JournalVoucher(LANRERIAWebJournalVoucherInfo info);

        /// <summary>
        /// Vtype, ID and CopyDocumentMode query variables, as on the other Display routes that take
        /// a voucher type.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_JournalVoucher?Vtype={Vtype}&ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_JournalVoucher(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode);

        /// <summary>
        /// Bare LANRERIABankStatementVoucherInfo body, with no URL parameters.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveRecoAdditionalVoucher", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveRecoAdditionalVoucher(LANRERIABankStatementVoucherInfo info);

        /// <summary>
        /// Bare LANRERIAWebCashBankVoucherInfo body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_CashBankVoucher", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_CashBankVoucher(LANRERIAWebCashBankVoucherInfo info);

        /// <summary>
        /// Three of the four query variables are converted into LANRERIAMasterListType,
        /// LANRERIAMasterListSubType and LANRERIAMenuMaster; only ID stays a string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Mobile_ShortList?ListType={ListType}&ListSubType={ListSubType}&VType={VType}&ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Mobile_ShortList(LANRERIAMasterListType ListType, LANRERIAMasterListSubType ListSubType, LANRERIAMenuMaster VType, string ID);

        /// <summary>
        /// UserID and Token both travel as query variables on a GET.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UpdateUserMobileToken?UserID={UserID}&Token={Token}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject UpdateUserMobileToken(string UserID, string Token);

        /// <summary>
        /// GET with no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetUserListForTracking", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetUserListForTracking();

        /// <summary>
        /// TrackingOn is parsed as a bool, so a single route carries both TrackingOn=true and
        /// TrackingOn=false.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "StartStopUserTracking?UserID={UserID}&TrackingOn={TrackingOn}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject StartStopUserTracking(string UserID, bool TrackingOn);

        /// <summary>
        /// Snake-case variables user_ids, from_date and to_date; user_ids is a single string, so
        /// multiple users are encoded into it by the caller.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetUserTracking?user_ids={user_ids}&from_date={from_date}&to_date={to_date}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetUserTracking(string user_ids, string from_date, string to_date);

        /// <summary>
        /// Bare body of type LANRERIAWebMobileTrackingDataNew.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUserTrackingDataList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUserTrackingDataList(LANRERIAWebMobileTrackingDataNew info);

        /// <summary>
        /// Bare LANRERIAWebMobileTrackingData body, a different type from the one
        /// SaveUserTrackingDataList takes, so the two routes do not accept the same payload.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUserTrackingData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUserTrackingData(LANRERIAWebMobileTrackingData info);

        /// <summary>
        /// EmpID is the only query variable.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetAttendenceStatus?EmpID={EmpID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetAttendenceStatus(string EmpID);

        /// <summary>
        /// VType and VoucherDate bind from the query, while lstFinishRow, though listed between
        /// them, becomes the bare JSON array body, because binding goes by name and not by
        /// position.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetRawMaterialRequirement?VType={VType}&VoucherDate={VoucherDate}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject GetRawMaterialRequirement(LANRERIAMenuMaster VType, List<LANRERIAWebInputRMConsumption> lstFinishRow, string VoucherDate);

        /// <summary>
        /// VType converts from text; CounterID, StoreID and VoucherDate are passed as strings.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetTenderDetailForTheDay?VType={VType}&CounterID={CounterID}&StoreID={StoreID}&VoucherDate={VoucherDate}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetTenderDetailForTheDay(LANRERIAMenuMaster VType, string CounterID, string StoreID, string VoucherDate);

        /// <summary>
        /// entryType is typed LANRERIAMenuMaster and converted from query text; the other five
        /// values are strings, with cardNo first in the template.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetGiftVoucherDetail?cardNo={cardNo}&entryType={entryType}&StoreID={StoreID}&BrandID={BrandID}&VoucherID={VoucherID}&VoucherDate={VoucherDate}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetGiftVoucherDetail(string cardNo, LANRERIAMenuMaster entryType, string StoreID, string BrandID, string VoucherID, string VoucherDate);

        /// <summary>
        /// Longitude and Latitude are doubles parsed from query text in invariant format, so 72.88
        /// binds but 72,88 fails before the call; OutFlag parses as a bool.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "MarkAttendence?EmpID={EmpID}&OutFlag={OutFlag}&Longitude={Longitude}&Latitude={Latitude}&Location={Location}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject MarkAttendence(string EmpID, bool OutFlag, double Longitude, double Latitude, string Location);

        /// <summary>
        /// GET with no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPermissionType", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPermissionType();

        /// <summary>
        /// GET with no parameters; a plain request to the route is enough to invoke it.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CloseLeaveBalance", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject CloseLeaveBalance();

        /// <summary>
        /// Date is the only query variable and is not parsed by the contract.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetRecurringJournalOccurs?Date={Date}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetRecurringJournalOccurs(string Date);

        /// <summary>
        /// EffectiveFrom and OperationID come from the query, and the bare body is a JSON array of
        /// LANRERIAWebProcessRateDetailInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ProcessRateMaster?EffectiveFrom={EffectiveFrom}&OperationID={OperationID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ProcessRateMaster(string EffectiveFrom, string OperationID, List<LANRERIAWebProcessRateDetailInfo> info_list);

        /// <summary>
        /// Same EffectiveFrom and OperationID pair as the save route, here as a GET.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ProcessRateMaster?EffectiveFrom={EffectiveFrom}&OperationID={OperationID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ProcessRateMaster(string EffectiveFrom, string OperationID);

        /// <summary>
        /// The bare body is a JSON array of LANRERIAWebPrintingPressCartageRateDetailInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PrintingPressCartageRate", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PrintingPressCartageRate(List<LANRERIAWebPrintingPressCartageRateDetailInfo> info_list);

        /// <summary>
        /// GET with no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_PrintingPressCartageRate", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PrintingPressCartageRate();

        /// <summary>
        /// Bare JSON array body of LANRERIAWebFunctionMasterInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_FunctionMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_FunctionMaster(List<LANRERIAWebFunctionMasterInfo> info_list);

        /// <summary>
        /// The route text is Display_FinctionMaster, spelled as in the method name, and clients
        /// must use that exact spelling.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_FinctionMaster", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_FinctionMaster();

        /// <summary>
        /// Bare LANRERIAWebItemTariffMasterInfo body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ItemTariff", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ItemTariff(LANRERIAWebItemTariffMasterInfo info);

        /// <summary>
        /// ID is the single query variable.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ItemTariff?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ItemTariff(string ID);

        /// <summary>
        /// Bare LANRERIAWebExportLicenseMasterInfo body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ExportLicenseMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ExportLicenseMaster(LANRERIAWebExportLicenseMasterInfo info);

        /// <summary>
        /// ID is the single query variable.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ExportLicenseMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ExportLicenseMaster(string ID);

        /// <summary>
        /// The body type is FCAEPGCLicenseMaster itself, not one of the LANRERIAWeb info types used
        /// by most save routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_EPGCLicenseMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_EPGCLicenseMaster(FCAEPGCLicenseMaster info);

        /// <summary>
        /// ID is the single query variable.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_EPGCLicenseMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_EPGCLicenseMaster(string ID);

        /// <summary>
        /// Bare body typed FCAROSLicenseMaster.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ROSLicenseMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ROSLicenseMaster(FCAROSLicenseMaster info);

        /// <summary>
        /// ID is the single query variable.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ROSLicenseMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ROSLicenseMaster(string ID);

        /// <summary>
        /// Bare LANRERIAWebTermsAndConditionsInfo body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_TermsAndConditions", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_TermsAndConditions(LANRERIAWebTermsAndConditionsInfo info);

        /// <summary>
        /// ID is the single query variable.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_TermsAndConditions?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_TermsAndConditions(string ID);

        /// <summary>
        /// Bare LANRERIAWebGenericContactsInfo body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GenericContact", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GenericContact(LANRERIAWebGenericContactsInfo info);

        /// <summary>
        /// Singular route that takes one ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_GenericContact?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_GenericContact(string ID);

        /// <summary>
        /// Route with no parameters, told apart from Display_GenericContact only by the trailing s.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_GenericContacts", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_GenericContacts();

        /// <summary>
        /// Bare JSON array of LANRERIAWebBudgetTemplateInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_BudgetTemplate", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_BudgetTemplate(List<LANRERIAWebBudgetTemplateInfo> info_list);

        /// <summary>
        /// ID is the single query variable.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_BudgetTemplate?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_BudgetTemplate(string ID);

        /// <summary>
        /// OverrideType is an int parsed from the query, so OverrideType=2 binds while a
        /// non-numeric value fails; StateID is a string and info_list is the bare array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_TaxCodeOverride?StateID={StateID}&OverrideType={OverrideType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_TaxCodeOverride(string StateID, int OverrideType, List<LANRERIAWebTaxCodeOverrideInfo> info_list);

        /// <summary>
        /// Same StateID and OverrideType pair as the save route, with the same int parsing.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_TaxCodeOverride?StateID={StateID}&OverrideType={OverrideType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_TaxCodeOverride(string StateID, int OverrideType);

        /// <summary>
        /// PartyID and SubPartyID come from the query, and the bare array body holds
        /// LANRERIAWebBPCreditLimitAlterInfo items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_BPCreditLimitAlter?PartyID={PartyID}&SubPartyID={SubPartyID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_BPCreditLimitAlter(string PartyID, string SubPartyID, List<LANRERIAWebBPCreditLimitAlterInfo> info_list);

        /// <summary>
        /// MasterType converts from text into LANRERIAMenuMaster; the four old and new identifiers
        /// are strings and all appear in the template.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "MergeMaster?MasterType={MasterType}&OldMasterID={OldMasterID}&OldMasterParentID={OldMasterParentID}&NewMasterID={NewMasterID}&NewMasterParentID={NewMasterParentID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject MergeMaster(LANRERIAMenuMaster MasterType, string OldMasterID, string OldMasterParentID, string NewMasterID, string NewMasterParentID);

        /// <summary>
        /// VType and two LANRERIADocumentStatus values are converted from query text, and ID stays
        /// a string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UpdateGridRowStatus?VType={VType}&currentRowStatus={currentRowStatus}&NewStatus={NewStatus}&ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject UpdateGridRowStatus(LANRERIAMenuMaster VType, LANRERIADocumentStatus currentRowStatus, LANRERIADocumentStatus NewStatus, string ID);

        /// <summary>
        /// Takes LANRERIAInputForUpdateDocumentStatus as the bare body; ForceCloseDocument and
        /// RestoreDocument share this body type on their own routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CancelDocument", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject CancelDocument(LANRERIAInputForUpdateDocumentStatus info);

        /// <summary>
        /// Same body type as CancelDocument.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ForceCloseDocument", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject ForceCloseDocument(LANRERIAInputForUpdateDocumentStatus info);

        /// <summary>
        /// Same body type as CancelDocument and ForceCloseDocument.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RestoreDocument", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject RestoreDocument(LANRERIAInputForUpdateDocumentStatus info);

        /// <summary>
        /// Query arrives as raw text from the URL, so the caller must URL-encode any reserved
        /// characters in it; IsCompanyDB parses as a bool.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMiscData?Query={Query}&IsCompanyDB={IsCompanyDB}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetMiscData(string Query, bool IsCompanyDB);

        /// <summary>
        /// ID is declared with the String alias, which is the same type as string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_BPBillingChargesMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_BPBillingChargesMaster(String ID);

        /// <summary>
        /// Bare LANRERIAWebInputForLatestBPBillingChargesRate body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLatest_BPBillingChargesMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject GetLatest_BPBillingChargesMaster(LANRERIAWebInputForLatestBPBillingChargesRate info);

        /// <summary>
        /// Bare JSON array of LANRERIAWebLockPeriodInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_LockPeriod", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_LockPeriod(List<LANRERIAWebLockPeriodInfo> info_list);

        /// <summary>
        /// GET with no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_LockPeriod", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_LockPeriod();

        /// <summary>
        /// EffectiveFrom comes from the query, and the bare body is an array of
        /// LANRERIAWebDepreciationRateDetailInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_LedgerBasedDepreciationRate?EffectiveFrom={EffectiveFrom}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_LedgerBasedDepreciationRate(String EffectiveFrom, List<LANRERIAWebDepreciationRateDetailInfo> info_list);

        /// <summary>
        /// EffectiveFrom is the only query variable.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_LedgerBasedDepreciationRate?EffectiveFrom={EffectiveFrom}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_LedgerBasedDepreciationRate(String EffectiveFrom);

        /// <summary>
        /// Bare LANRERIAWebCashDiscountMasterInfo body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_CashDiscountMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_CashDiscountMaster(LANRERIAWebCashDiscountMasterInfo info);

        /// <summary>
        /// ID is the single query variable.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_CashDiscountMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_CashDiscountMaster(String ID);

        /// <summary>
        /// EffectiveFrom and CurrencyID are query variables, plus a bare array of
        /// LANRERIAWebCurrencyConversionRateInfo as the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_CurrencyConversionRate?EffectiveFrom={EffectiveFrom}&CurrencyID={CurrencyID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_CurrencyConversionRate(String EffectiveFrom, String CurrencyID, List<LANRERIAWebCurrencyConversionRateInfo> info_list);

        /// <summary>
        /// Same EffectiveFrom and CurrencyID pair as the save route.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_CurrencyConversionRate?EffectiveFrom={EffectiveFrom}&CurrencyID={CurrencyID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_CurrencyConversionRate(String EffectiveFrom, String CurrencyID);

        /// <summary>
        /// Bare LANRERIAWebLedgerMasterInfo body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_Ledger", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_Ledger(LANRERIAWebLedgerMasterInfo info);

        /// <summary>
        /// Bare LANRERIAWebPromotionMasterInfo body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_PromotionMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_PromotionMaster(LANRERIAWebPromotionMasterInfo info);

        /// <summary>
        /// ID is the single query variable.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_PromotionMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_PromotionMaster(string ID);

        /// <summary>
        /// PromotionID is a string and BillWise is parsed as a bool.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_TradingPromotionEvaluation?PromotionID={PromotionID}&BillWise={BillWise}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_TradingPromotionEvaluation(string PromotionID, bool BillWise);

        /// <summary>
        /// UserType is converted from query text into LANRERIAServiceUserType, and UserID stays a
        /// string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_UserDashboardMapping?UserID={UserID}&UserType={UserType}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_UserDashboardMapping(string UserID, LANRERIAServiceUserType UserType);

        /// <summary>
        /// GET with no parameters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetDashboardData", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetDashboardData();

        /// <summary>
        /// UserID comes from the query, and a single LANRERIAWebUserDashboardMappingConfiguration
        /// object is the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_UserDashboardMapping?UserID={UserID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_UserDashboardMapping(string UserID, LANRERIAWebUserDashboardMappingConfiguration info);
    }
}
