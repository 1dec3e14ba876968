/*
 * Serves read requests for spreading-and-cutting vouchers and their lookup lists, plus one save
 * call that hands a garment bill of material to FWSaveDisplayMasterFunction. Every method resolves
 * APIExtendedData from a default DatabaseError result to get the database name. All the read
 * methods then run queries through LANRERIAWebDataUtility.GetData or FWDataFunctions.GetMiscData,
 * and any non-blank QueryString out value is treated as a failure whose text becomes the error
 * message. Results go back as JSON in the JsonDataTable fields of LANRERIAServiceRetObject,
 * through ReturnOK on success or ReturnWithQuery otherwise. Only Display_SpreadingCutting has a
 * try/catch, so in the other methods an exception reaches the caller.
 */
using System;
using System.Net.Sockets;
using System.Data;
using System.Collections.Generic;
using System.Net.Http;
using LANRERIAIntUtility;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using LANRERIAIntUserControl;

namespace SyreZa
{
    public partial class FWBusinessVerticleService : IFWBusinessVerticleInterface
    {
        /// <summary>
        /// Loads one spreading-and-cutting voucher by ID into a LANRERIAWebSpreadingCutting object
        /// and returns it serialized with ClassToJson. It runs three queries in a fixed order
        /// (header, spreading defects, cutting defects) and then fills the shared voucher details.
        /// It fails fast on any query error, and also when the header is missing. CopyDocumentMode
        /// is accepted but not read here.
        /// </summary>
        public LANRERIAServiceRetObject Display_SpreadingCutting(string ID, bool CopyDocumentMode)
        {
            // A null ID is rejected before any database work. An empty or blank ID still goes on
            // to the query.
            if (ID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));
            }

            // Default failure result. GetExtendedData receives it, and if no extended data comes
            // back it is returned as it stands.
            LANRERIAServiceRetObject serretobject = new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Error");

            string QueryString = string.Empty;

            // The catch below covers every step, including GetExtendedData and the column reads.
            // An exception becomes a DatabaseError carrying ex.Message instead of propagating.
            try
            {
                APIExtendedData ExtData = APIExtendedData.GetExtendedData(serretobject);
                if (ExtData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(serretobject);
                }

                // Header query with ID as its only parameter. QueryString is the error channel for
                // this and the later queries.
                DataSet DS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.Display_SpreadingCutting, ExtData.db_name, new object[] { ID }, false, out QueryString);

                if (!String.IsNullOrWhiteSpace(QueryString))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, QueryString));
                }

                // A missing header stops the call with "Data Not Exist". The two defect queries
                // below are allowed to come back empty.
                if (LANRERIAValidateData.IsNotValidDataSet(DS))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Data Not Exist"));
                }

                LANRERIAWebSpreadingCutting DTOpenStockInfo = new LANRERIAWebSpreadingCutting();
                // Only the first header row is read, and any further rows are ignored. Row keeps
                // pointing at this DataSet's row even after DS is reassigned below.
                DataRow Row = DS.Tables[0].Rows[0];

                // The ID from the request is echoed back, and the voucher type is fixed to
                // Spreading whatever the stored row holds.
                DTOpenStockInfo.CommonInfo.ID = ID;
                DTOpenStockInfo.CommonInfo.VType = LANRERIAMenuMaster.Spreading;

                // Lookup fields get only the stored ID. The second argument of SetValue is always
                // empty here.
                DTOpenStockInfo.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(Row["DivisionID"]), string.Empty);
                DTOpenStockInfo.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(Row["BranchID"]), string.Empty);
                DTOpenStockInfo.Godown.SetValue(LANRERIAConvert.ToString(Row["GodownID"]), string.Empty);
                DTOpenStockInfo.Party.SetValue(LANRERIAConvert.ToString(Row["BuyerID"]), string.Empty);
                DTOpenStockInfo.Spreader.SetValue(LANRERIAConvert.ToString(Row["SpreaderID"]), string.Empty);
                DTOpenStockInfo.Style.SetValue(LANRERIAConvert.ToString(Row["StyleID"]), string.Empty);
                DTOpenStockInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(Row["VDate"]);
                // VNo reads its own columns from the whole header row, so the header query must
                // supply whatever columns Display expects.
                DTOpenStockInfo.CommonInfo.VNo.Display(Row);

                DTOpenStockInfo.LotNo = LANRERIAConvert.ToString(Row["LotNo"]);
                DTOpenStockInfo.CutterName = LANRERIAConvert.ToString(Row["CutterName"]);
                DTOpenStockInfo.QAName = LANRERIAConvert.ToString(Row["QAName"]);
                // LayerHeight, NoOfSizes and TotalPcs are read as doubles. PlyCount, DefactPer and
                // the defect totals are read as Int32 values.
                DTOpenStockInfo.LayerHeight = LANRERIAConvert.ToDouble(Row["LayerHeight"]);
                DTOpenStockInfo.NoOfSizes = LANRERIAConvert.ToDouble(Row["NoOfSizes"]);
                DTOpenStockInfo.PlyCount = LANRERIAConvert.ToInt32(Row["PlyCount"]);
                DTOpenStockInfo.TotalPcs = LANRERIAConvert.ToDouble(Row["TotalPcs"]);
                DTOpenStockInfo.DefactPer = LANRERIAConvert.ToInt32(Row["DefactPer"]);
                DTOpenStockInfo.TotalOfNotOK_1 = LANRERIAConvert.ToInt32(Row["TotalOfNotOK_1"]);
                DTOpenStockInfo.TotalOfNotOK_2 = LANRERIAConvert.ToInt32(Row["TotalOfNotOK_2"]);
                DTOpenStockInfo.TotalCuttingDefacts = LANRERIAConvert.ToInt32(Row["TotalCuttingDefacts"]);

                DTOpenStockInfo.CommonInfo.Narration = LANRERIAConvert.ToString(Row["Narration"]);

                // The stored integer is cast straight to LANRERIAApprovalStatus. A number with no
                // matching member still casts, and becomes an unnamed enum value.
                DTOpenStockInfo.CommonInfo.VoucherStatusInfo.ApprovalStatus = (LANRERIAApprovalStatus)(LANRERIAConvert.ToInt32(Row["ApprovalStatus"]));

                // DS is reused for the spreading defect rows. The header values have already been
                // copied out, so overwriting it is harmless.
                DS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.Display_SpreadingDefact, ExtData.db_name, new object[] { ID }, false, out QueryString);

                if (!String.IsNullOrWhiteSpace(QueryString))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, QueryString));
                }

                // An invalid or empty result is not an error here. It leaves SpreadingDefactList
                // with no entries, whereas a non-blank QueryString above still aborts.
                if (!LANRERIAValidateData.IsNotValidDataSet(DS))
                {
                    foreach (DataRow DR in DS.Tables[0].Rows)
                    {
                        LANRERIAWebSpreadingDefact INNVInfo = new LANRERIAWebSpreadingDefact();

                        INNVInfo.DefactType = LANRERIAConvert.ToString(DR["DefactType"]);
                        INNVInfo.DefactTypeVal = LANRERIAConvert.ToInt32(DR["DefactTypeVal"]);
                        // FirstCheck and SecondCheck are stored as integers and cast to
                        // GarFabricShrinkageStatus in the same unchecked way as ApprovalStatus.
                        INNVInfo.FirstCheck = (GarFabricShrinkageStatus)(LANRERIAConvert.ToInt32(DR["FirstCheck"]));
                        INNVInfo.SecondCheck = (GarFabricShrinkageStatus)(LANRERIAConvert.ToInt32(DR["SecondCheck"]));
                        INNVInfo.Remark = LANRERIAConvert.ToString(DR["Remark"]);

                        DTOpenStockInfo.SpreadingDefactList.Add(INNVInfo);
                    }
                }

                // Third query, for cutting defects. Its rows carry a count (NoOfDefacts) in place
                // of the two check statuses.
                DS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.Display_SpreadingCuttingDefact, ExtData.db_name, new object[] { ID }, false, out QueryString);

                if (!String.IsNullOrWhiteSpace(QueryString))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, QueryString));
                }

                // As with the spreading defects, no rows leaves SpreadingCuttingDefactList with no
                // entries rather than failing the call.
                if (!LANRERIAValidateData.IsNotValidDataSet(DS))
                {
                    foreach (DataRow DR in DS.Tables[0].Rows)
                    {
                        LANRERIAWebSpreadingCuttingDefact INNVInfo = new LANRERIAWebSpreadingCuttingDefact();

                        INNVInfo.DefactType = LANRERIAConvert.ToString(DR["DefactType"]);
                        INNVInfo.DefactTypeVal = LANRERIAConvert.ToInt32(DR["DefactTypeVal"]);
                        INNVInfo.NoOfDefacts = LANRERIAConvert.ToInt32(DR["NoOfDefacts"]);
                        INNVInfo.Remark = LANRERIAConvert.ToString(DR["Remark"]);

                        DTOpenStockInfo.SpreadingCuttingDefactList.Add(INNVInfo);
                    }
                }

                // Runs after both lists are filled and fills the shared voucher parts of
                // CommonInfo. It uses the authorization input built from the voucher, and it can
                // also fail through QueryString.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(ExtData, DTOpenStockInfo.InputFor_VoucherAuthorizationInfo(), DTOpenStockInfo.CommonInfo, out QueryString, false);
                if (!String.IsNullOrWhiteSpace(QueryString))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, QueryString));
                }

                // The whole object, lists included, is serialized into JsonDataTable, and ReturnOK
                // then finishes the default result.
                serretobject.JsonDataTable = LANRERIAConvert.ClassToJson(DTOpenStockInfo);

                return LANRERIAWebGenericFunction.ReturnOK(serretobject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, ex.Message));
            }
        }

        /// <summary>
        /// Flattens fabric-inspection rows for a branch, warehouse and style into three related
        /// tables: distinct fabrics, distinct shades, and one roll line per source row. These are
        /// returned as JsonDataTable, JsonDataTableExtn and JsonDataTableExtn2. vtype and vid are
        /// not read here.
        /// </summary>
        public LANRERIAServiceRetObject GetStyleInfoOnFabricInspection(LANRERIAMenuMaster vtype, string branch_id, string warehouse_id, string style_id, string vid)
        {
            LANRERIAServiceRetObject serretobject = new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Error");

            APIExtendedData ExtData = APIExtendedData.GetExtendedData(serretobject);
            if (ExtData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(serretobject);
            }

            // SubQuery stays empty and is passed as the fourth query parameter.
            string QueryString = string.Empty, SubQuery = string.Empty;

            DataSet DS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetFabricOnFabricInspection, ExtData.db_name, new object[] { branch_id, warehouse_id, style_id, SubQuery }, false, out QueryString);

            if (!String.IsNullOrWhiteSpace(QueryString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, QueryString));
            }

            // Unlike Display_SpreadingCutting, an empty result here is reported as
            // Record_NotExisting with no message.
            if (LANRERIAValidateData.IsNotValidDataSet(DS))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Record_NotExisting, string.Empty));
            }

            // Columns added without a type hold strings, which is the DataTable default. Only Roll
            // and Qty in the roll table are typed as double.
            System.Data.DataTable DTFabricList = new System.Data.DataTable();
            DTFabricList.Columns.Add("ID");
            DTFabricList.Columns.Add("FabricID");
            DTFabricList.Columns.Add("VID");
            DTFabricList.Columns.Add("Name");
            DTFabricList.Columns.Add("Code");
            DTFabricList.Columns.Add("CombinedVNo");

            System.Data.DataTable DTShadeList = new System.Data.DataTable();
            DTShadeList.Columns.Add("ID");
            DTShadeList.Columns.Add("FabricID");
            DTShadeList.Columns.Add("ShadeID");
            DTShadeList.Columns.Add("VID");
            DTShadeList.Columns.Add("Name");
            DTShadeList.Columns.Add("CombinedVNo");

            System.Data.DataTable DTRollList = new System.Data.DataTable();
            DTRollList.Columns.Add("FabricID");
            DTRollList.Columns.Add("ShadeID");
            DTRollList.Columns.Add("VID");
            DTRollList.Columns.Add("Lot");
            DTRollList.Columns.Add("Roll", typeof(double));
            DTRollList.Columns.Add("Qty", typeof(double));
            DTRollList.Columns.Add("CombinedVNo");

            // Both dictionaries act as seen-sets keyed by composite IDs. Their values are never
            // used.
            Dictionary<string, string> DictFabricList = new Dictionary<string, string>();
            Dictionary<string, string> DictShadeList = new Dictionary<string, string>();

            foreach (DataRow DR in DS.Tables[0].Rows)
            {
                // The fabric key is FabricID|VID, so the same fabric under two VIDs gives two
                // fabric rows. The key is also stored as the row's ID column.
                string ID = LANRERIAConvert.ToString(DR["FabricID"]) + "|" + LANRERIAConvert.ToString(DR["VID"]);

                // Only the first source row for a key adds a fabric row, so its CombinedVNo, name
                // and code win. For example, rows (F1,S1,V1), (F1,S2,V1) and (F1,S1,V1) give 1
                // fabric row.
                if (!DictFabricList.ContainsKey(ID))
                {
                    DictFabricList.Add(ID, string.Empty);

                    System.Data.DataRow NewDataRow = DTFabricList.NewRow();
                    NewDataRow["ID"] = ID;
                    NewDataRow["FabricID"] = LANRERIAConvert.ToString(DR["FabricID"]);
                    NewDataRow["VID"] = LANRERIAConvert.ToString(DR["VID"]);
                    NewDataRow["CombinedVNo"] = LANRERIAConvert.ToString(DR["CombinedVNo"]);
                    NewDataRow["Name"] = LANRERIAConvert.ToString(DR["FabricName"]);
                    NewDataRow["Code"] = LANRERIAConvert.ToString(DR["FabricCode"]);

                    DTFabricList.Rows.Add(NewDataRow);
                }

                // The shade key adds ShadeID between fabric and VID. The same three example rows
                // give 2 shade rows: F1|S1|V1 and F1|S2|V1.
                ID = LANRERIAConvert.ToString(DR["FabricID"]) + "|" + LANRERIAConvert.ToString(DR["ShadeID"]) + "|" + LANRERIAConvert.ToString(DR["VID"]);
                if (!DictShadeList.ContainsKey(ID))
                {
                    DictShadeList.Add(ID, string.Empty);

                    System.Data.DataRow NewDataRow = DTShadeList.NewRow();
                    NewDataRow["ID"] = ID;
                    NewDataRow["FabricID"] = LANRERIAConvert.ToString(DR["FabricID"]);
                    NewDataRow["ShadeID"] = LANRERIAConvert.ToString(DR["ShadeID"]);
                    NewDataRow["VID"] = LANRERIAConvert.ToString(DR["VID"]);
                    NewDataRow["CombinedVNo"] = LANRERIAConvert.ToString(DR["CombinedVNo"]);
                    NewDataRow["Name"] = LANRERIAConvert.ToString(DR["ShadeName"]);

                    DTShadeList.Rows.Add(NewDataRow);
                }

                // Roll rows are not deduplicated. Every source row adds one, so the example gives
                // 3 roll rows, which the client can tie back by FabricID, ShadeID and VID.
                System.Data.DataRow NewRollRow = DTRollList.NewRow();
                NewRollRow["FabricID"] = LANRERIAConvert.ToString(DR["FabricID"]);
                NewRollRow["ShadeID"] = LANRERIAConvert.ToString(DR["ShadeID"]);
                NewRollRow["VID"] = LANRERIAConvert.ToString(DR["VID"]);
                NewRollRow["CombinedVNo"] = LANRERIAConvert.ToString(DR["CombinedVNo"]);
                NewRollRow["Lot"] = LANRERIAConvert.ToString(DR["LotNo"]);
                NewRollRow["Roll"] = LANRERIAConvert.ToDouble(DR["Rolls"]);
                NewRollRow["Qty"] = LANRERIAConvert.ToDouble(DR["Qty"]);

                DTRollList.Rows.Add(NewRollRow);
            }

            // The order of the three payloads is fixed: fabrics, then shades, then rolls, each in
            // first-seen order of the query rows.
            serretobject.JsonDataTable = LANRERIAConvert.DataTableToJSon(DTFabricList);
            serretobject.JsonDataTableExtn = LANRERIAConvert.DataTableToJSon(DTShadeList);
            serretobject.JsonDataTableExtn2 = LANRERIAConvert.DataTableToJSon(DTRollList);

            return LANRERIAWebGenericFunction.ReturnOK(serretobject);
        }

        /// <summary>
        /// Returns the accessories documents for a branch as a single JSON table. vid is turned
        /// into a Guid by ToGuid before it is passed.
        /// </summary>
        public LANRERIAServiceRetObject GetAccessoriesDocumentForInspection(string branch_id, string vid)
        {
            LANRERIAServiceRetObject serretobject = new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Error");

            APIExtendedData ExtData = APIExtendedData.GetExtendedData(serretobject);
            if (ExtData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(serretobject);
            }

            string QueryString = string.Empty;

            // A fixed DateTime is passed as the third query parameter, so callers cannot vary it.
            DataSet DS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetAccessoriesDocumentForInspection, ExtData.db_name, new object[] { branch_id, LANRERIAConvert.ToGuid(vid), new DateTime(2018,04,01) }, false, out QueryString);

            if (!String.IsNullOrWhiteSpace(QueryString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, QueryString));
            }

            if (LANRERIAValidateData.IsNotValidDataSet(DS))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Record_NotExisting, string.Empty));
            }

            serretobject.JsonDataTable = LANRERIAConvert.DataTableToJSon(DS.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(serretobject);
        }

        /// <summary>
        /// Returns the detail rows for one accessories document ID as JSON. An empty result comes
        /// back as Record_NotExisting.
        /// </summary>
        public LANRERIAServiceRetObject GetAccessoriesDetailForInspection(string document_id)
        {
            LANRERIAServiceRetObject serretobject = new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Error");

            APIExtendedData ExtData = APIExtendedData.GetExtendedData(serretobject);
            if (ExtData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(serretobject);
            }

            string QueryString = string.Empty;

            // document_id is passed as a string with no Guid conversion, unlike vid in the
            // document query.
            DataSet DS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetAccessoriesDetailForInspection, ExtData.db_name, new object[] { document_id }, false, out QueryString);

            if (!String.IsNullOrWhiteSpace(QueryString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, QueryString));
            }

            if (LANRERIAValidateData.IsNotValidDataSet(DS))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Record_NotExisting, string.Empty));
            }

            serretobject.JsonDataTable = LANRERIAConvert.DataTableToJSon(DS.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(serretobject);
        }

        /// <summary>
        /// Lists lots for spreading and cutting by branch, warehouse and style, with the same query
        /// parameter layout as the fabric-inspection call. vid is not read here.
        /// </summary>
        public LANRERIAServiceRetObject GetLotOnSpreadingCutting(string branch_id, string warehouse_id, string style_id, string vid)
        {
            LANRERIAServiceRetObject serretobject = new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Error");

            APIExtendedData ExtData = APIExtendedData.GetExtendedData(serretobject);
            if (ExtData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(serretobject);
            }

            string QueryString = string.Empty, SubQuery = string.Empty;

            // The empty SubQuery fills the fourth parameter slot, as in
            // GetStyleInfoOnFabricInspection.
            DataSet DS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetLotOnSpreadingCutting, ExtData.db_name, new object[] { branch_id, warehouse_id, style_id, SubQuery }, false, out QueryString);
            if (!String.IsNullOrWhiteSpace(QueryString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, QueryString));
            }

            if (LANRERIAValidateData.IsNotValidDataSet(DS))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Record_NotExisting, string.Empty));
            }

            serretobject.JsonDataTable = LANRERIAConvert.DataTableToJSon(DS.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(serretobject);
        }

        /// <summary>
        /// Returns the styles linked to a buyer as a single JSON table.
        /// </summary>
        public LANRERIAServiceRetObject GetStyleForBuyer(string buyer_id)
        {
            LANRERIAServiceRetObject serretobject = new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Error");

            APIExtendedData ExtData = APIExtendedData.GetExtendedData(serretobject);
            if (ExtData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(serretobject);
            }

            string QueryString = string.Empty;

            DataSet DS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetStyleForBuyer, ExtData.db_name, new object[] { buyer_id }, false, out QueryString);
            if (!String.IsNullOrWhiteSpace(QueryString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, QueryString));
            }

            if (LANRERIAValidateData.IsNotValidDataSet(DS))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Record_NotExisting, string.Empty));
            }

            serretobject.JsonDataTable = LANRERIAConvert.DataTableToJSon(DS.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(serretobject);
        }

        /// <summary>
        /// Returns the sizes mapped to a style, in their mapping Sequence order, as SizeID and
        /// SizeName columns.
        /// </summary>
        public LANRERIAServiceRetObject GetSizeForStyle(string style_id)
        {
            LANRERIAServiceRetObject serretobject = new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Error");

            APIExtendedData ExtData = APIExtendedData.GetExtendedData(serretobject);
            if (ExtData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(serretobject);
            }

            string QueryString = string.Empty;

            // The SQL is built inline rather than taken from FCADBQueries. The mapping type enum
            // is written into the text as an integer, and the style ID goes in only after
            // conversion through ToGuid. The LEFT OUTER JOIN keeps a mapped size even when no
            // MstCommon row matches, and then SizeName is null.
            DataSet DS = FWDataFunctions.GetMiscData("Select StyleVsSize.ID2 as SizeID, MstSize.Name as SizeName " +
                                                    " From MapCommon StyleVsSize " +
                                                    " LEFT OUTER JOIN MstCommon MstSize ON MstSize.ID = StyleVsSize.ID2 " +
                                                    " Where StyleVsSize.Type = " + (int)LANRERIAMappingType.StyleVsSize + " And StyleVsSize.ID1 = '" + LANRERIAConvert.ToGuid(style_id) + "'" +
                                                    " Order By StyleVsSize.Sequence ", ExtData.db_name, out QueryString);

            if (!String.IsNullOrWhiteSpace(QueryString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, QueryString));
            }

            if (LANRERIAValidateData.IsNotValidDataSet(DS))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Record_NotExisting, string.Empty));
            }

            serretobject.JsonDataTable = LANRERIAConvert.DataTableToJSon(DS.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(serretobject);
        }

        /// <summary>
        /// Returns every MstCommon column for Point of Measurement entries under a garment type, as
        /// JSON.
        /// </summary>
        public LANRERIAServiceRetObject GetPointOfMeasurement(string GarTypeID)
        {
            LANRERIAServiceRetObject serretobject = new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Error");

            APIExtendedData ExtData = APIExtendedData.GetExtendedData(serretobject);

            if (ExtData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(serretobject);
            }

            string QueryString = string.Empty;

            // Rows are filtered by MasterType, taken from the PointOfMeasurement enum as an
            // integer, and by UnderID, which is GarTypeID after ToGuid. No ordering is applied.
            DataSet DS = FWDataFunctions.GetMiscData(" Select * from MstCommon Where MasterType = " + (int)LANRERIAMenuMaster.PointOfMeasurement + " and UnderID = '" + LANRERIAConvert.ToGuid(GarTypeID) + "' ", ExtData.db_name, out QueryString);

            if (!String.IsNullOrWhiteSpace(QueryString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, QueryString));
            }

            if (LANRERIAValidateData.IsNotValidDataSet(DS))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Record_NotExisting, string.Empty));
            }

            serretobject.JsonDataTable = LANRERIAConvert.DataTableToJSon(DS.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(serretobject);
        }

        /// <summary>
        /// Rejects a null info object, resolves the extended data, then hands the whole save or
        /// update to FWSaveDisplayMasterFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_GarmentBillOfMaterial(LANRERIAWebBillOfMaterialInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }

            LANRERIAServiceRetObject serretobject = new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Error");
            APIExtendedData ExtData = APIExtendedData.GetExtendedData(serretobject);
            if (ExtData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(serretobject);
            }
            // The result of the save routine, success or failure, is passed through
            // ReturnWithQuery unchanged. No ReturnOK step is applied here.
            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_GarmentBillOfMaterial(ExtData, info));
        }
    }
}
