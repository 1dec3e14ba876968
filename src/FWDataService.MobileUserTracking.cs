/*
 * Serves mobile and point-of-sale service calls: a trimmed master list, storing a user's push
 * token, switching and reading location tracking, saving location points, attendance status,
 * raw-material requirements for finished rows, and per-tender totals for day and shift entries.
 * Most methods follow one pattern: validate inputs, get the caller's extended data (which carries
 * the database name), run a query or save, treat an empty data set as a blank success, and return
 * the rows as JSON inside a LANRERIAServiceRetObject. Error text from the data layer, passed back
 * through an out string, ends the call early with that text. Exceptions become an Error result
 * that names the API. The methods share no state and need no call order.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        /// <summary>
        /// Reduces a master list to a fixed four-column table (id, name, code, parentid) and
        /// returns it as JSON. An Unknown list type or a null ID is rejected before any lookup, but
        /// an empty ID string passes through to the list query.
        /// </summary>
        public LANRERIAServiceRetObject Mobile_ShortList(LANRERIAMasterListType ListType, LANRERIAMasterListSubType ListSubType, LANRERIAMenuMaster VType, string ID)
        {
            string sErr = "";
            if (ListType == LANRERIAMasterListType.Unknown)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorInInitialOperation, "InvalidInput: ListType"));
            else if (ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorInInitialOperation, "InvalidInput: ID"));

            // Result starts as a generic Error and is handed to GetExtendedData. When no info
            // comes back, Result is returned as it stands. It becomes the success reply only once
            // its JSON is filled.
            var Result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            bool GetFullData = false;
            bool TransferIDFromVoucher = false;
            bool DontFromLink = false;
            try
            {
                var info = APIExtendedData.GetExtendedData(Result);
                if (info == null)
                    return FWUtilityFunction.ReturnWithQuery(Result);

                // The source list is fetched with the fixed flags above (no full data, no voucher
                // transfer, no link restriction) and empty filter strings. Any text in sErr stops
                // the call with that message.
                var dtSearch = FWListFunction.GetMaterListData(info, ListType, ListSubType, VType, ID, "", GetFullData, "", TransferIDFromVoucher, false, null, DontFromLink, out sErr);
                if (!string.IsNullOrWhiteSpace(sErr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sErr));

                // No rows is not a failure: the caller receives a success with no JSON.
                if (LANRERIAValidateData.IsNotValidDataSet(dtSearch))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SuccessfullyCompleted, ""));

                DataTable dt = new DataTable();
                dt.Columns.Add("id");
                dt.Columns.Add("name");
                dt.Columns.Add("code");
                dt.Columns.Add("parentid");
                // These are the defaults when there is no list view configuration: id and name
                // come from columns of those names, and neither a parent nor a code is copied.
                string sIDColumn = "id";
                string sNameColumn = "name";
                string sParentColumn = "";
                bool bIsCodeColumn = false;
                var WebSVParam = LANRERIAWebServiceStaticData.GetListViewConfiguration(info, ListType, out sErr);
                if (!string.IsNullOrWhiteSpace(sErr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sErr));
                if (WebSVParam != null)
                {
                    // Code is copied on its own only when the source has a Code column and the
                    // configured transfer column is something else. With a TransferColumn of Code,
                    // the codes already land in name, so the code column stays empty.
                    bIsCodeColumn = dtSearch.Tables[0].Columns.Contains("Code") && WebSVParam.TransferColumn.ToUpper() != "CODE";
                    sNameColumn = WebSVParam.TransferColumn.ToLower();
                }
                // A blank configured transfer column falls back to the source's name column when
                // one exists.
                if (string.IsNullOrWhiteSpace(sNameColumn) && dtSearch.Tables[0].Columns.Contains("name"))
                    sNameColumn = "name";
                // The parent column depends on the list type. Ledger and party lists point at
                // ledgerid or partyid, group lists at groupid, sub-group lists at subgroupid, and
                // project sites at itemid. Other types carry no parent.
                switch (ListType)
                {
                    case LANRERIAMasterListType.LedgerList:
                        sParentColumn = "ledgerid";
                        break;
                    case LANRERIAMasterListType.PartyMasterList:
                        sParentColumn = "partyid";
                        break;
                    case LANRERIAMasterListType.ItemGroupList:
                    case LANRERIAMasterListType.PartyGroupList:
                    case LANRERIAMasterListType.ProjectGroupList:
                    case LANRERIAMasterListType.CityGroupList:
                    case LANRERIAMasterListType.TagGroupList:
                    case LANRERIAMasterListType.EmployeeGroupList:
                        sParentColumn = "groupid";
                        break;
                    case LANRERIAMasterListType.ItemSubGroupList:
                    case LANRERIAMasterListType.PartySubGroupList:
                    case LANRERIAMasterListType.ProjectSubGroupList:
                    case LANRERIAMasterListType.CitySubGroupList:
                    case LANRERIAMasterListType.TagSubGroupList:
                    case LANRERIAMasterListType.EmployeeSubGroupList:
                        sParentColumn = "subgroupid";
                        break;
                    case LANRERIAMasterListType.ProjectSiteMasterList:
                        sParentColumn = "itemid";
                        break;
                }
                // A parent column that the source table lacks is dropped, so the row copy never
                // reads a missing column and parentid stays empty.
                if ((!string.IsNullOrWhiteSpace(sParentColumn)) && (!dtSearch.Tables[0].Columns.Contains(sParentColumn)))
                    sParentColumn = "";

                // One output row is made per source row, in source order. id always comes from the
                // id column, whatever the configuration says.
                foreach (DataRow dataRow in dtSearch.Tables[0].Rows)
                {
                    var NewRow = dt.NewRow();
                    NewRow["id"] = dataRow[sIDColumn];
                    NewRow["name"] = dataRow[sNameColumn];
                    if (bIsCodeColumn)
                        NewRow["code"] = dataRow["code"];
                    if (!string.IsNullOrWhiteSpace(sParentColumn))
                        NewRow["parentid"] = dataRow[sParentColumn];
                    dt.Rows.Add(NewRow);
                }

                Result.JsonDataTable = LANRERIAConvert.DataTableToJSon(dt);
                return LANRERIAWebGenericFunction.ReturnOK(Result);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: Mobile_ShortList, ListType: "+ListType+" " + ex.Message));
            }
        }
        /// <summary>
        /// Stores the device push token for a user in the master company database. UserID must be a
        /// valid GUID and Token must be non-blank. StartStopUserTracking later reads this saved
        /// token to send its notice.
        /// </summary>
        public LANRERIAServiceRetObject UpdateUserMobileToken(string UserID, string Token)
        {
            if (!LANRERIAValidateData.IsValidGUID(UserID))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorInInitialOperation, "InvalidInput: UserID"));
            else if (string.IsNullOrWhiteSpace(Token))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorInInitialOperation, "InvalidInput: Token"));


            var Result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                // The set query receives the user ID as an ID parameter and the token as a string
                // parameter, in that order. The save result is passed back through
                // ReturnWithQuery.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(null, new SetDataInfo(DatabaseType.MasterCompany, FCADBQueries.LANRERIASetQuerySubType.UpdateUserMobileToken,
                    new QueryParamML(ParamTypeML.ID, UserID), new QueryParamML(ParamTypeML.String,Token))));
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: UpdateUserMobileToken: " + exp.Message));
            }
        }
        /// <summary>
        /// Lists users for tracking from the company database named by configuration, without
        /// needing the caller's extended data. The query takes no parameters, and an empty result
        /// is a success with no JSON.
        /// </summary>
        public LANRERIAServiceRetObject GetUserListForTracking()
        {
            var Result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            string sErr = string.Empty;
            var dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetUserListForTracking, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] {
                }, false, out sErr, true);
            if (!string.IsNullOrWhiteSpace(sErr))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sErr));

            if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SuccessfullyCompleted, ""));

            Result.JsonDataTable = LANRERIAConvert.DataTableToJSon(dsData.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(Result);
        }
        /// <summary>
        /// Turns tracking on or off for a user, then tries to notify that user's device. The flag
        /// is stored as 1 or 0. A failed update returns its result at once, and no message is sent.
        /// </summary>
        public LANRERIAServiceRetObject StartStopUserTracking(string UserID, bool TrackingOn)
        {
            string sErr = string.Empty;
            if (!LANRERIAValidateData.IsValidGUID(UserID))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorInInitialOperation, "InvalidInput: UserID"));

            var Result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                Result = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(null, new SetDataInfo(DatabaseType.MasterCompany, FCADBQueries.LANRERIASetQuerySubType.StartStopUserTracking, 
                    new QueryParamML(ParamTypeML.ID, UserID),
                    new QueryParamML(ParamTypeML.Int, TrackingOn ? 1 : 0))));

                if (Result.ReturnCode != LANRERIAServiceError.SuccessfullyCompleted)
                    return Result;

                // The token is read from UserMaster by the user's ID. When no row comes back, the
                // push is skipped but the call still reports success.
                var Token = FWDataFunctions.GetMiscData("Select MobileToken From UserMaster Where ID = '" + UserID + "'", LANRERIAWebServerConfiguration.GetCompanyDBName(null), out sErr, true);
                if (!string.IsNullOrWhiteSpace(sErr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sErr));
                if (!LANRERIAValidateData.IsNotValidDataSet(Token))
                {
                    // The notice text depends only on the new flag, and the token from the first
                    // returned row is the push target.
                    string TrackingStatus = TrackingOn ? "Your Tracking is On" : "Your Tracking is Off";
                    LANRERIAWebEmailUtility.SendMobilePushMessage(LANRERIAConvert.ToString(Token.Tables[0].Rows[0]["MobileToken"]), TrackingStatus);
                }
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: StartStopUserTracking: " + exp.Message));
            }
            // This is reached after a successful update whether or not a push was sent, and it
            // carries an empty message.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SuccessfullyCompleted, ""));
        }
        /// <summary>
        /// Groups tracked location points by user over a date range. All three arguments must be
        /// non-null, and an empty user_ids string applies no user filter. Replies here are returned
        /// directly rather than through ReturnWithQuery.
        /// </summary>
        public LANRERIAServiceRetObject GetUserTracking(string user_ids, string from_date, string to_date)
        {
            if (user_ids == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorInInitialOperation, "Invalid Input : user_ids");
            if (from_date == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorInInitialOperation, "Invalid Input : from_date");
            if (to_date == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorInInitialOperation, "Invalid Input : to_date");

            var Result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var info = APIExtendedData.GetExtendedData(Result);
                if (info == null)
                    return Result;

                string sFilter = "";
                if (!string.IsNullOrWhiteSpace(user_ids))
                {
                    // Single quotes and backslashes are stripped, then each comma-separated ID is
                    // quoted. For example, a,b becomes 'a','b' and the filter reads And t.EmpID in
                    // ('a','b'). The filter text goes to the query as its third argument.
                    user_ids = user_ids.Replace("'", "").Replace("\\", "");
                    user_ids = "'" + user_ids.Replace(",", "','") + "'";
                    sFilter = sFilter + " And t.EmpID in (" + user_ids + ")";
                }

                // The range is widened to whole days: from_date moves to the start of its day and
                // to_date to the end of its day. So the same date given for both covers that full
                // day.
                from_date = LANRERIAConvert.ToDateTime_DayStart(from_date);
                to_date = LANRERIAConvert.ToDateTime_DayEnd(to_date);

                string sError = string.Empty;
                var dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetUserTracking, info.db_name, new object[] {
                from_date, to_date, sFilter}, false, out sError, true);
                if (!string.IsNullOrWhiteSpace(sError))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sError);

                // An empty data set is a success with no JSON.
                if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.SuccessfullyCompleted, "");

                List<ABUserTrackingDetail> lstMobVisitDet = new List<ABUserTrackingDetail>();
                // lstLocDetail holds the user IDs already grouped, so each user yields one object
                // even though the query returns one row per location point.
                List<string> lstLocDetail = new List<string>();

                foreach (DataRow dr in dsData.Tables[0].Rows)
                {

                    string sUserID = LANRERIAConvert.ToString(dr["user_id"]);
                    // Later rows for a user are skipped because the Select below has already
                    // collected them. Rows u1, u2, u1 give two objects, u1 with two points and u2
                    // with one, ordered by each user's first appearance.
                    if (lstLocDetail.Contains(sUserID))
                        continue;
                    lstLocDetail.Add(sUserID);
                    ABUserTrackingDetail ObjData = new ABUserTrackingDetail();
                    ObjData.user_id = sUserID;
                    ObjData.user_name = LANRERIAConvert.ToString(dr["user_name"]);
                    ObjData.location_detail = new List<ABUserTrackingLocationDetail>();

                    //filter condition
                    DataRow[] temp = dsData.Tables[0].Select("user_id = '" + (sUserID) + "'");
                    // Points keep the table order of the matching rows. Each point carries
                    // location text, UpdatedAt as time, longitude and latitude, all as strings.
                    foreach (DataRow r in temp)
                    {
                        ABUserTrackingLocationDetail ObjLoc = new ABUserTrackingLocationDetail();
                        ObjLoc.location = LANRERIAConvert.ToString(r["Location"]);
                        ObjLoc.time = LANRERIAConvert.ToString(r["UpdatedAt"]);
                        ObjLoc.longitude = LANRERIAConvert.ToString(r["Longitude"]);
                        ObjLoc.latitude = LANRERIAConvert.ToString(r["Latitude"]);
                        ObjData.location_detail.Add(ObjLoc);
                    }
                    lstMobVisitDet.Add(ObjData);
                }
                Result.JsonDataTable = LANRERIAConvert.ClassToJson(lstMobVisitDet);
                Result.Message = "";
                return LANRERIAWebGenericFunction.ReturnOK(Result);
            }
            catch (Exception exp)
            {
                // The exception is logged before the error reply, which puts the message on a new
                // line after the API name.
                LANRERIAMessageLogger.LogMessageException("GetUserTracking", exp);
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: GetUserTracking" + Environment.NewLine+ exp.Message.ToString());
            }
        }
        /// <summary>
        /// Accepts the newer tracking payload and logs both a start entry and the whole payload as
        /// JSON. It then maps the payload onto the LANRERIAWebMobileTrackingData shape and saves it
        /// as a one-element list through the same routine SaveUserTrackingData uses.
        /// </summary>
        public LANRERIAServiceRetObject SaveUserTrackingDataList(LANRERIAWebMobileTrackingDataNew info)
        {
            LANRERIAMessageLogger.LogMessage("##### SaveUserTrackingDataList", "Started SaveUserTrackingDataList", System.Diagnostics.EventLogEntryType.Information, false, ""); ;
            LANRERIAMessageLogger.LogMessage("##### SaveUserTrackingDataList", LANRERIAConvert.ClassToJson(info), System.Diagnostics.EventLogEntryType.Information, false, ""); ;

            var ObjData = new LANRERIAWebMobileTrackingData();
            ObjData.Emp = info.Emp;
            ObjData.Party = info.Party;
            ObjData.SubParty = info.SubParty;
            ObjData.Project = info.Project;
            ObjData.Site = info.Site;
            ObjData.DeviceID = info.DeviceID;
            ObjData.ImageData = info.ImageData;
            // Address maps to Location, and the coordinates are read from the nested
            // location.coords object.
            ObjData.Location = info.Address;
            ObjData.Latitude = info.location.coords.latitude;
            ObjData.Longitude = info.location.coords.longitude;
            // Each T in the timestamp is replaced by a space, and the result is cut to 19
            // characters, the length of a yyyy-MM-dd HH:mm:ss value. So fractional seconds or a
            // zone suffix after the seconds are dropped.
            ObjData.TimeStamp = LANRERIAConvert.LeftString(info.location.timestamp.Replace("T", " "), 19);
            ObjData.Remark = info.Remark;
            return FWDataFunctions.SaveUserTrackingDataList(new List<LANRERIAWebMobileTrackingData>() { ObjData });
        }
        /// <summary>
        /// Saves an already shaped tracking point by wrapping it in a one-element list.
        /// </summary>
        public LANRERIAServiceRetObject SaveUserTrackingData(LANRERIAWebMobileTrackingData info)
        {
            return FWDataFunctions.SaveUserTrackingDataList(new List<LANRERIAWebMobileTrackingData>() { info });
        }
        /// <summary>
        /// Reads an employee's attendance status from the caller's database. Only the first
        /// returned row is used. In, out and shift times become date-time strings, coordinates
        /// become doubles and locations stay text. No rows gives a success with no JSON.
        /// </summary>
        public LANRERIAServiceRetObject GetAttendenceStatus(string EmpID)
        {
            var Result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var info = APIExtendedData.GetExtendedData(Result);
                if (info == null)
                    return FWUtilityFunction.ReturnWithQuery(Result);

                string sErr = string.Empty;
                var dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetAttendenceStatus, info.db_name,
                    new object[] { EmpID }, false, out sErr, true);
                if (!string.IsNullOrWhiteSpace(sErr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sErr));

                if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SuccessfullyCompleted, ""));

                var drRow = dsData.Tables[0].Rows[0];
                LANRERIAAttendenceStatusInfo ObjData = new LANRERIAAttendenceStatusInfo();
                ObjData.InDateTime = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(drRow["InDateTime"]));
                ObjData.OutDateTime = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(drRow["OutDateTime"]));
                ObjData.ShiftInDateTime = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(drRow["ShiftInDateTime"]));
                ObjData.ShiftOutDateTime = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(drRow["ShiftOutDateTime"]));
                ObjData.InLongitude = LANRERIAConvert.ToDouble(drRow["InLongitude"]);
                ObjData.InLatitude = LANRERIAConvert.ToDouble(drRow["InLatitude"]);
                ObjData.InLocation = LANRERIAConvert.ToString(drRow["InLocation"]);
                ObjData.OutLongitude = LANRERIAConvert.ToDouble(drRow["OutLongitude"]);
                ObjData.OutLatitude = LANRERIAConvert.ToDouble(drRow["OutLatitude"]);
                ObjData.OutLocation = LANRERIAConvert.ToString(drRow["OutLocation"]);

                Result.JsonDataTable = LANRERIAConvert.ClassToJson(ObjData);
                return LANRERIAWebGenericFunction.ReturnOK(Result);
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: GetAttendenceStatus: " + exp.Message));
            }
        }
        /// <summary>
        /// Builds the raw-material lines needed for a set of finished rows. The source of the lines
        /// defaults to the bill of materials. For Production entries it comes from the document
        /// setup's AutoRawMaterialDetailBasedOn. A setting of NA returns an empty JSON list at
        /// once.
        /// </summary>
        public LANRERIAServiceRetObject GetRawMaterialRequirement(LANRERIAMenuMaster VType, List<LANRERIAWebInputRMConsumption> lstFinishRow, string VoucherDate)
        {
            var Result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var info = APIExtendedData.GetExtendedData(Result);
                if (info == null)
                    return FWUtilityFunction.ReturnWithQuery(Result);

                string sErr = string.Empty;
                var lstRet = new List<LANRERIAWebBillOfMaterial>();
                var eBOMBasedOn = LANRERIASaveRawMaterialReqBasedOn.BOM;
                if (VType == LANRERIAMenuMaster.Production)
                    eBOMBasedOn = (LANRERIASaveRawMaterialReqBasedOn)LANRERIAConvert.ToInt32(LANRERIAWebServiceStaticData.GetDocumentSetup(info, VType, out sErr).AutoRawMaterialDetailBasedOn);
                if (eBOMBasedOn == LANRERIASaveRawMaterialReqBasedOn.NA)
                {
                    Result.JsonDataTable = LANRERIAConvert.ClassToJson(lstRet);
                    return LANRERIAWebGenericFunction.ReturnOK(Result);
                }
                // Each finished row becomes one recursive, finished-type BOM request. It carries
                // the row's voucher, branch, division, item, UPC, quantity, production order
                // detail and ten attribute IDs. Sub-item, tax code, warehouse and voucher date are
                // sent blank, and the entry type is always Production.
                foreach (var objSrc in lstFinishRow)
                {
                    List<LANRERIAWebBillOfMaterial> lstBOMData = null;
                    var InputBOMParam = new LANRERIAWebInputForBillOfMaterial();
                    InputBOMParam.BOMID = "";
                    InputBOMParam.Type = BOMType.Finish;
                    InputBOMParam.VoucherID = objSrc.ID;
                    InputBOMParam.BranchID = objSrc.Branch.id;
                    InputBOMParam.DivisionID = objSrc.Division.id;
                    InputBOMParam.EntryType = LANRERIAMenuMaster.Production;
                    InputBOMParam.FinishQty = objSrc.Qty;
                    InputBOMParam.ProdOrderDetailID = objSrc.PODetail.id;
                    InputBOMParam.ItemID = objSrc.Item.id;
                    InputBOMParam.SubItemID = "";
                    InputBOMParam.TaxCodeID = "";
                    InputBOMParam.UPCID = objSrc.UPC.id;
                    InputBOMParam.VoucherDate = "";
                    InputBOMParam.WarehouseID = "";
                    InputBOMParam.SubDet1ID = objSrc.Attribute.Attribute1.id;
                    InputBOMParam.SubDet2ID = objSrc.Attribute.Attribute2.id;
                    InputBOMParam.SubDet3ID = objSrc.Attribute.Attribute3.id;
                    InputBOMParam.SubDet4ID = objSrc.Attribute.Attribute4.id;
                    InputBOMParam.SubDet5ID = objSrc.Attribute.Attribute5.id;
                    InputBOMParam.SubDet6ID = objSrc.Attribute.Attribute6.id;
                    InputBOMParam.SubDet7ID = objSrc.Attribute.Attribute7.id;
                    InputBOMParam.SubDet8ID = objSrc.Attribute.Attribute8.id;
                    InputBOMParam.SubDet9ID = objSrc.Attribute.Attribute9.id;
                    InputBOMParam.SubDet10ID = objSrc.Attribute.Attribute10.id;
                    InputBOMParam.Recursive = true;
                    // BOM and ProdSpecificationBOM read the bill of materials, while
                    // ProdSpecification and ProdSpecificationHistory read production history. Any
                    // other setting leaves lstBOMData null, so that row adds nothing.
                    if (eBOMBasedOn == LANRERIASaveRawMaterialReqBasedOn.BOM || eBOMBasedOn == LANRERIASaveRawMaterialReqBasedOn.ProdSpecificationBOM)
                        lstBOMData = FWDataFunctions.GetBillofMaterial(info, InputBOMParam, out sErr);
                    else if (eBOMBasedOn == LANRERIASaveRawMaterialReqBasedOn.ProdSpecification || eBOMBasedOn == LANRERIASaveRawMaterialReqBasedOn.ProdSpecificationHistory)
                        lstBOMData = FWDataFunctions.GetFromProductionHistory(info, InputBOMParam, out sErr);
                    // sErr is shared across the loop and with the document setup read above. Any
                    // error text ends the whole request and drops the lines gathered for earlier
                    // rows.
                    if (!string.IsNullOrWhiteSpace(sErr))
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sErr));
                    if (lstBOMData != null && lstBOMData.Count > 0)
                    {
                        foreach (var obj in lstBOMData)
                        {
                            // Each returned line is tagged with its finished row's production
                            // order detail, and its Qty and ParentQty are rounded to three decimal
                            // places. The combined list keeps finished-row order.
                            obj.PODetailID = objSrc.PODetail.id;
                            obj.Qty = LANRERIAConvert.ToLANRERIARound(obj.Qty, 3);
                            obj.ParentQty = LANRERIAConvert.ToLANRERIARound(obj.ParentQty, 3);
                            lstRet.Add(obj);
                        }
                    }
                }
                Result.JsonDataTable = LANRERIAConvert.ClassToJson(lstRet);
                return LANRERIAWebGenericFunction.ReturnOK(Result);
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exp.Message));
            }
        }
        /// <summary>
        /// Lists each tender defined for a counter, store and date, with the amounts that a day
        /// start, shift handover or day end entry needs. Having no tender rows is an Error carrying
        /// a resource message, not an empty success.
        /// </summary>
        public LANRERIAServiceRetObject GetTenderDetailForTheDay(LANRERIAMenuMaster VType, string CounterID, string StoreID, string VoucherDate)
        {
            var Result = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                var info = APIExtendedData.GetExtendedData(Result);
                if (info == null)
                    return FWUtilityFunction.ReturnWithQuery(Result);

                string sErr = string.Empty;
                var dsTenderCounter = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectTenderOfCounter, info.db_name,
                    new object[] { CounterID, StoreID, VoucherDate }, false, out sErr, true);
                if (!string.IsNullOrWhiteSpace(sErr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sErr));

                if (LANRERIAValidateData.IsNotValidDataSet(dsTenderCounter))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error,
                        LANRERIAResourceUtility.GetStringValue("", "MsgNoTenderDefineForTheCounter", StringType.Message.ToString())));

                List<LANRERIAWebPOSDayStartCloseDetail> lstRet = new List<LANRERIAWebPOSDayStartCloseDetail>();

                foreach (DataRow drRow in dsTenderCounter.Tables[0].Rows)
                {
                    var objData = new LANRERIAWebPOSDayStartCloseDetail();
                    // Tender and tender type are set as ID and name pairs, and GLBalance is filled
                    // for every entry type. Other VType values get only these three fields.
                    objData.Tender.SetValue(LANRERIAConvert.ToString(drRow["TenderID"]), LANRERIAConvert.ToString(drRow["TenderName"]));
                    objData.TenderType.SetValue(LANRERIAConvert.ToString(drRow["Type"]), LANRERIAConvert.ToString(drRow["TypeName"]));
                    objData.GLBalance = LANRERIAConvert.ToDouble(drRow["GLBalance"]);
                    // Day start opens with the previous day's declared closing, and shift handover
                    // opens with the previous shift's declared handover amount.
                    if (VType == LANRERIAMenuMaster.POSDayStart)
                    {
                        objData.Opening = LANRERIAConvert.ToDouble(drRow["PrevDayClosingDeclared"]);
                    }
                    else if (VType == LANRERIAMenuMaster.POSShiftHandover)
                    {
                        objData.Opening = LANRERIAConvert.ToDouble(drRow["PrevShiftHandOverDeclared"]);
                    }
                    else if (VType == LANRERIAMenuMaster.POSDayEnd)
                    {
                        // Day end takes opening, sales and payments from the row and derives
                        // closing as opening plus sales minus payments. For example, an opening of
                        // 1000, sales of 250 and payments of 100 give a closing of 1150.
                        objData.Opening = LANRERIAConvert.ToDouble(drRow["OpeningForDay"]);
                        objData.Sales = LANRERIAConvert.ToDouble(drRow["SalesForDay"]);
                        objData.Payment = LANRERIAConvert.ToDouble(drRow["PaymentForDay"]);
                        objData.Closing = LANRERIAConvert.ToDouble(drRow["OpeningForDay"])
                            + LANRERIAConvert.ToDouble(drRow["SalesForDay"]) - LANRERIAConvert.ToDouble(drRow["PaymentForDay"]);
                    }
                    lstRet.Add(objData);
                }
                Result.JsonDataTable = LANRERIAConvert.ClassToJson(lstRet);
                return LANRERIAWebGenericFunction.ReturnOK(Result);
            }
            catch (Exception exp)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: GetTenderDetailForTheDay: " + exp.Message));
            }
        }
    }
}
