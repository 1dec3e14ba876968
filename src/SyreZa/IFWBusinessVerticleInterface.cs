/*
 * Declares the WCF web operations that FWBusinessVerticleService serves as JSON. Every operation
 * returns the same LANRERIAServiceRetObject wrapper, so clients parse a single response shape. A
 * WebGet operation takes all of its arguments from the query string. A WebInvoke POST operation
 * uses a bare body: the one parameter not named in its UriTemplate is read from the JSON request
 * body, and all the others come from the query. When the host opens, WCF checks that each template
 * variable names a parameter and that a bare body has at most one unbound parameter. Renaming a
 * parameter without also changing its template therefore stops the service from starting.
 */
using LANRERIAIntUserControl;
using LANRERIAIntUtility;
using LANRERIAWebUtilityLib;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Net.Sockets;
using System.ServiceModel.Web;
using System.ServiceModel;
using System;

namespace SyreZa
{
    /// <summary>
    /// The REST contract of FWBusinessVerticleService: one operation per public method, named by its UriTemplate.
    /// </summary>
    [ServiceContract]
    public partial interface IFWBusinessVerticleInterface
    {
        /// <summary>
        /// MobileNo is the only input and comes straight from the query text. The binding does no
        /// format check, and an omitted value reaches the method as null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Login_Influencer?MobileNo={MobileNo}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Login_Influencer(string MobileNo);

        /// <summary>
        /// Nothing is read from the URL here; the entire JSON body is deserialized into one
        /// Influencer_Info.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Create_Influencer", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Create_Influencer(Influencer_Info Info);

        /// <summary>
        /// retailer_id is passed on as a raw string, so any parsing or validation of the key
        /// happens in the method, not in the binding.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetInfluencerForRetailer?retailer_id={retailer_id}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetInfluencerForRetailer(string retailer_id);

        /// <summary>
        /// This operation mixes two sources. approver_id comes from the query string, while the
        /// body must be a JSON array that becomes influencer_list. An empty array arrives as an
        /// empty list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveInfluencer?approver_id={approver_id}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject ApproveInfluencer(string approver_id, List<Influencer_ApprovalInfo> influencer_list);

        /// <summary>
        /// This read-only lookup is keyed by ID, which stays a string; the template applies no
        /// numeric or length rule to it.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DisplayInfluencer?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject DisplayInfluencer(string ID);

        /// <summary>
        /// The body has the same shape as in Create_Influencer: a single Influencer_Info taken from
        /// the bare JSON body, with no URL arguments.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Update_Influencer_Profile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Update_Influencer_Profile(Influencer_Info Info);

        /// <summary>
        /// The template has no variables, so the route matches only this exact path. The path text,
        /// spelling included, is the contract clients call.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetItemtList", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetItemtList();

        /// <summary>
        /// The single bare body parameter is one Influencer_Purchase object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveInfluencer_Purchase", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveInfluencer_Purchase(Influencer_Purchase Info);

        /// <summary>
        /// ID, From_Date and To_Date pass through as unparsed text, so the method interprets the
        /// dates itself. Status is converted to LANRERIAInfluencerStatus before the call, and a
        /// value the enum converter rejects fails the request before the method runs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetRetailerPurchase?ID={ID}&From_Date={From_Date}&To_Date={To_Date}&Status={Status}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetRetailerPurchase(string ID, string From_Date, string To_Date, LANRERIAInfluencerStatus Status);

        /// <summary>
        /// Each inspection document is saved from the bare JSON body alone; no query variables are
        /// involved.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_FabricInspection", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_FabricInspection(LANRERIAWebFabricInspection info);

        /// <summary>
        /// CopyDocumentMode is parsed as a boolean, so clients send true or false. Other text fails
        /// the request, and an omitted value arrives as false.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_FabricInspection?ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_FabricInspection(string ID, bool CopyDocumentMode);

        /// <summary>
        /// The body is deserialized into LANRERIAWebAccessoriesInspection. This has the same save
        /// pattern as the fabric inspection route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_AccessoriesInspection", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_AccessoriesInspection(LANRERIAWebAccessoriesInspection info);

        /// <summary>
        /// This takes the same ID and CopyDocumentMode pair as Display_FabricInspection, with the
        /// same boolean parsing.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_AccessoriesInspection?ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_AccessoriesInspection(string ID, bool CopyDocumentMode);

        /// <summary>
        /// The single body parameter is LANRERIAWebFabricShrinkage.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_FabricShrinkage", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_FabricShrinkage(LANRERIAWebFabricShrinkage info);

        /// <summary>
        /// ID stays a string, and CopyDocumentMode follows the same true or false parsing as the
        /// other display routes.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_FabricShrinkage?ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_FabricShrinkage(string ID, bool CopyDocumentMode);

        /// <summary>
        /// The whole document arrives as the bare LANRERIAWebSpreadingCutting body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_SpreadingCutting", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_SpreadingCutting(LANRERIAWebSpreadingCutting info);

        /// <summary>
        /// This pairs with SaveUpdate_SpreadingCutting and uses the same ID and CopyDocumentMode
        /// query inputs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_SpreadingCutting?ID={ID}&CopyDocumentMode={CopyDocumentMode}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_SpreadingCutting(string ID, bool CopyDocumentMode);

        /// <summary>
        /// There are five query inputs. vtype is converted to LANRERIAMenuMaster by the query
        /// converter, while branch_id, warehouse_id, style_id and vid reach the method unchanged as
        /// strings.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetStyleInfoOnFabricInspection?vtype={vtype}&branch_id={branch_id}&warehouse_id={warehouse_id}&style_id={style_id}&vid={vid}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetStyleInfoOnFabricInspection(LANRERIAMenuMaster vtype, string branch_id, string warehouse_id, string style_id, string vid);

        /// <summary>
        /// Both branch_id and vid are plain strings taken from the query, with no conversion.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetAccessoriesDocumentForInspection?branch_id={branch_id}&vid={vid}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetAccessoriesDocumentForInspection(string branch_id, string vid);

        /// <summary>
        /// document_id is the only input and is passed through as text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetAccessoriesDetailForInspection?document_id={document_id}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetAccessoriesDetailForInspection(string document_id);

        /// <summary>
        /// This uses the same four string keys as GetStyleInfoOnFabricInspection but without its
        /// vtype enum.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetLotOnSpreadingCutting?branch_id={branch_id}&warehouse_id={warehouse_id}&style_id={style_id}&vid={vid}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetLotOnSpreadingCutting(string branch_id, string warehouse_id, string style_id, string vid);

        /// <summary>
        /// buyer_id is a single string key taken from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetStyleForBuyer?buyer_id={buyer_id}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetStyleForBuyer(string buyer_id);

        /// <summary>
        /// style_id is passed unchanged as a string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetSizeForStyle?style_id={style_id}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetSizeForStyle(string style_id);

        /// <summary>
        /// GarTypeID is bound by that exact variable name; the template and the parameter must
        /// match in case-sensitive spelling.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPointOfMeasurement?GarTypeID={GarTypeID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetPointOfMeasurement(string GarTypeID);

        /// <summary>
        /// The bill of material arrives as one bare LANRERIAWebBillOfMaterialInfo body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GarmentBillOfMaterial", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GarmentBillOfMaterial(LANRERIAWebBillOfMaterialInfo info);

        /// <summary>
        /// This is a lookup by a string ID only.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_GarmentBillOfMaterial?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_GarmentBillOfMaterial(string ID);

        /// <summary>
        /// The single body parameter is LANRERIAWebGarStyleVsColor_SizeMappingInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GarStyleVsColor_SizeMapping", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GarStyleVsColor_SizeMapping(LANRERIAWebGarStyleVsColor_SizeMappingInfo info);

        /// <summary>
        /// This reads by StyleID rather than by a document ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_GarStyleVsColor_SizeMapping?StyleID={StyleID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_GarStyleVsColor_SizeMapping(string StyleID);

        /// <summary>
        /// The body is one LANRERIAWebGarGarmentSizeSetMasterInfo object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GarGarmentSizeSetMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GarGarmentSizeSetMaster(LANRERIAWebGarGarmentSizeSetMasterInfo info);

        /// <summary>
        /// This is a lookup by a string ID taken from the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_GarGarmentSizeSetMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_GarGarmentSizeSetMaster(string ID);

        /// <summary>
        /// StyleID is the only key and stays a string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DisplayGarMstMeasurementSheet?StyleID={StyleID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject DisplayGarMstMeasurementSheet(string StyleID);

        /// <summary>
        /// NewMode is a query boolean and info is the body. Because a bare body allows only one
        /// unbound parameter, NewMode must stay in the template.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GarStyleFabricElementAnalysis?NewMode={NewMode}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GarStyleFabricElementAnalysis(bool NewMode, LANRERIAWebGarStyleFabricElementAnalysisInfo info);

        /// <summary>
        /// StyleID comes from the query while the body is a JSON array deserialized into info_list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GarYarn_FabricShadeAnalysis?StyleID={StyleID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GarYarn_FabricShadeAnalysis(string StyleID, List<LANRERIAWebGarYarn_FabricShadeAnalysisInfo> info_list);

        /// <summary>
        /// MasterType is converted from the query to LANRERIAMenuMaster, and the measurement sheet
        /// itself is the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GarMeasurementSheet?MasterType={MasterType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GarMeasurementSheet(LANRERIAMenuMaster MasterType, LANRERIAWebGarMeasurementSheetInfo info);

        /// <summary>
        /// EffectiveFrom is kept as a string, so the date format is left to the method. The other
        /// three inputs are the enum and two string keys.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_GarMeasurementSheet?MasterType={MasterType}&StyleID={StyleID}&GarmentTypeID={GarmentTypeID}&EffectiveFrom={EffectiveFrom}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_GarMeasurementSheet(LANRERIAMenuMaster MasterType, string StyleID, string GarmentTypeID, string EffectiveFrom);

        /// <summary>
        /// MasterType and ProductionLineID come from the query, and info_list is a JSON array body.
        /// An empty array still reaches the method.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GarLineStyleCapacity?MasterType={MasterType}&ProductionLineID={ProductionLineID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GarLineStyleCapacity(LANRERIAMenuMaster MasterType, string ProductionLineID, List<LANRERIAWebGarLineStyleCapacityInfo> info_list);

        /// <summary>
        /// This reads by the same MasterType and ProductionLineID pair used when saving.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_GarLineStyleCapacity?MasterType={MasterType}&ProductionLineID={ProductionLineID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_GarLineStyleCapacity(LANRERIAMenuMaster MasterType, string ProductionLineID);

        /// <summary>
        /// This has the same shape as the capacity save: an enum and a string key in the query,
        /// plus a list body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GarStylePacketDefination?MasterType={MasterType}&StyleID={StyleID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GarStylePacketDefination(LANRERIAMenuMaster MasterType, string StyleID, List<LANRERIAWebGarStylePacketDefinationInfo> info_list);

        /// <summary>
        /// MasterType and StyleID are both query inputs; there is no body on this GET.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_GarStylePacketDefination?MasterType={MasterType}&StyleID={StyleID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_GarStylePacketDefination(LANRERIAMenuMaster MasterType, string StyleID);

        /// <summary>
        /// MasterType comes from the query and LANRERIAWebGarStyleBOM_SizeWiseInfo is the single
        /// body parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GarStyleBOM_SizeWise?MasterType={MasterType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GarStyleBOM_SizeWise(LANRERIAMenuMaster MasterType, LANRERIAWebGarStyleBOM_SizeWiseInfo info);

        /// <summary>
        /// This is keyed by FinItemID rather than StyleID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_GarStyleBOM_SizeWise?MasterType={MasterType}&FinItemID={FinItemID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_GarStyleBOM_SizeWise(LANRERIAMenuMaster MasterType, string FinItemID);

        /// <summary>
        /// The query enum plus body object pattern is repeated here for the component master.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_GarStyleComponent?MasterType={MasterType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_GarStyleComponent(LANRERIAMenuMaster MasterType, LANRERIAWebGarStyleComponentInfo info);

        /// <summary>
        /// This reads by MasterType and StyleID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_GarStyleComponent?MasterType={MasterType}&StyleID={StyleID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_GarStyleComponent(LANRERIAMenuMaster MasterType, string StyleID);

        /// <summary>
        /// MasterType comes from the query, and the rate data arrives as the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_RateSaleSizeWise?MasterType={MasterType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_RateSaleSizeWise(LANRERIAMenuMaster MasterType, LANRERIAWebRateSaleSizeWiseInfo info);

        /// <summary>
        /// Although it only returns data, this operation is a POST because its lookup input is a
        /// LANRERIAWebRateSaleSizeWiseInfo body, the same type the save route takes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Display_RateSaleSizeWise?MasterType={MasterType}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject Display_RateSaleSizeWise(LANRERIAMenuMaster MasterType, LANRERIAWebRateSaleSizeWiseInfo info);

        /// <summary>
        /// The single body parameter is LANRERIAWebWDDieMasterInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_WDDieMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_WDDieMaster(LANRERIAWebWDDieMasterInfo info);

        /// <summary>
        /// This is a lookup by a string ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_WDDieMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_WDDieMaster(string ID);

        /// <summary>
        /// The testing stages arrive as one bare body object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_MobPrdMobileTestingStages", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_MobPrdMobileTestingStages(LANRERIAWebMobPrdMobileTestingStagesInfo info);

        /// <summary>
        /// ID is passed through as text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_MobPrdMobileTestingStages?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_MobPrdMobileTestingStages(string ID);

        /// <summary>
        /// The only input is a JSON array body; the URL carries nothing.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_MobPrdItemSerialNoPrefixMapping", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_MobPrdItemSerialNoPrefixMapping(List<LANRERIAWebMobPrdItemSerialNoPrefixMappingInfo> info_list);

        /// <summary>
        /// This GET has no parameters and matches only the bare path.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_MobPrdItemSerialNoPrefixMapping", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_MobPrdItemSerialNoPrefixMapping();

        /// <summary>
        /// MasterType and ItemID come from the query while info_list is the array body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_MobPrdMobileVersionMapping?MasterType={MasterType}&ItemID={ItemID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_MobPrdMobileVersionMapping(LANRERIAMenuMaster MasterType, string ItemID, List<LANRERIAWebMobPrdMobileVersionMappingInfo> info_list);

        /// <summary>
        /// This reads with the same MasterType and ItemID pair used when saving.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_MobPrdMobileVersionMapping?MasterType={MasterType}&ItemID={ItemID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_MobPrdMobileVersionMapping(LANRERIAMenuMaster MasterType, string ItemID);

        /// <summary>
        /// The project group arrives as the bare body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ProjectGroupMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ProjectGroupMaster(LANRERIAWebProjectGroupMasterInfo info);

        /// <summary>
        /// This is a lookup by a string ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ProjectGroupMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ProjectGroupMaster(string ID);

        /// <summary>
        /// The single body parameter is LANRERIAWebProjectMasterInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ProjectMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ProjectMaster(LANRERIAWebProjectMasterInfo info);

        /// <summary>
        /// ID stays a string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ProjectMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ProjectMaster(string ID);

        /// <summary>
        /// The site master is the whole JSON body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveUpdate_ProjectSiteMaster", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject SaveUpdate_ProjectSiteMaster(LANRERIAWebProjectSiteMasterInfo info);

        /// <summary>
        /// This is a lookup by a string ID.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ProjectSiteMaster?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ProjectSiteMaster(string ID);

        /// <summary>
        /// MasterType is converted to LANRERIAMenuMaster and ProjectTeamID passes through as text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Display_ProjectTeamMappingMaster?MasterType={MasterType}&ProjectTeamID={ProjectTeamID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Display_ProjectTeamMappingMaster(LANRERIAMenuMaster MasterType, string ProjectTeamID);

        /// <summary>
        /// The body must be a JSON array that becomes Info_List; nothing comes from the URL.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ApproveInfluencerPurchase", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LANRERIAServiceRetObject ApproveInfluencerPurchase(List<InfluencerPurchase_ApprovalInfo> Info_List);

        /// <summary>
        /// RedeemPoint is parsed from the query as a double written with a dot as its decimal
        /// separator. Unparsable text fails the request, and an omitted value arrives as 0.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "InfluencerRequestRedeem?ID={ID}&RedeemPoint={RedeemPoint}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject InfluencerRequestRedeem(string ID, double RedeemPoint);

        /// <summary>
        /// ID is the only key, taken as a string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetInfluencerEarning?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject GetInfluencerEarning(string ID);

        /// <summary>
        /// Two enum conversions happen here, LANRERIAMasterListType and LANRERIAMasterListSubType,
        /// before the method runs, while ID remains text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "ShortListForInfluencerApp?ListType={ListType}&ListSubType={ListSubType}&ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject ShortListForInfluencerApp(LANRERIAMasterListType ListType, LANRERIAMasterListSubType ListSubType, string ID);

        /// <summary>
        /// All three inputs are strings taken from the query, and any of them may be omitted and
        /// arrive as null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Verify_Influncer_Registration?UserName={UserName}&MobileNo={MobileNo}&Email={Email}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject Verify_Influncer_Registration(string UserName, string MobileNo, string Email);

        /// <summary>
        /// This is a lookup by a string ID only.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DisplayInfluencer_Scheme?ID={ID}", ResponseFormat = WebMessageFormat.Json)]
        LANRERIAServiceRetObject DisplayInfluencer_Scheme(string ID);
    }
}
