/*
 * Service-layer methods for garment and embroidery master setup, each area pairing a save entry
 * point with a display entry point. Every save method checks its input for null, obtains the
 * per-request APIExtendedData and hands the work to FWBusinessVerticleFunction, wrapping the
 * result with FWUtilityFunction.ReturnWithQuery. Every display method obtains the same extended
 * data and fetches a DataSet for ext.db_name. It stops with a message when the query reports an
 * error or the DataSet is not valid. Otherwise it shapes the rows into info objects, serializes
 * them to JSON in ret.JsonDataTable and returns through ReturnOK. The size-wise sale rate display
 * builds its SQL text at runtime, passing every caller-supplied ID through the two private
 * sanitizers before splicing it in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;
using System.Linq;
using LANRERIAIntUserControl;

namespace SyreZa
{
    public partial class FWBusinessVerticleService : IFWBusinessVerticleInterface
    {
        #region Garment Software

        #region Garment Line Style Wise Capacity

        /// <summary>
        /// Saves the style-wise capacity rows for one production line; only info_list is checked
        /// here, while ProductionLineID and MasterType go to the save function as received.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_GarLineStyleCapacity(LANRERIAMenuMaster MasterType, string ProductionLineID,List<LANRERIAWebGarLineStyleCapacityInfo> info_list)
        {
            // A null list is rejected with InvalidInput before any extended data is fetched; an
            // empty list passes through to the save function.
            if(info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            // ret starts with code None and message "Error"; it is passed to GetExtendedData, and
            // when that yields null, the caller gets this same object as that call left it.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None,"Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null)
                return FWUtilityFunction.ReturnWithQuery(ret);

            // The caller gets the save function's own return object, passed through
            // ReturnWithQuery like every other exit here.
            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_GarLineStyleCapacity(ext, MasterType,ProductionLineID,info_list));
        }

        /// <summary>
        /// Lists capacity entries for one production line as JSON: one
        /// LANRERIAWebGarLineStyleCapacityInfo per row of the first table, in query order, with no
        /// grouping.
        /// </summary>
        public LANRERIAServiceRetObject Display_GarLineStyleCapacity(LANRERIAMenuMaster MasterType,string ProductionLineID)
        {
            string MsgError = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            try
            {
                APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
                if (ext == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                // ProductionLineID is the only query argument; MsgError is filled through the out
                // parameter and checked right after the call.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayGarMstLineStyleCapacity,
                 ext.db_name, new object[] { ProductionLineID }, false, out MsgError, true);

                // A query error is returned as message text while the error code stays None, the
                // same pattern every display method here uses.
                if (!string.IsNullOrWhiteSpace(MsgError))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, MsgError));

                // An invalid DataSet, as judged by IsNotValidDataSet, ends with "Data Not Exist",
                // so ds.Tables[0] is only read after this check.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None,"Data Not Exist"));

                List<LANRERIAWebGarLineStyleCapacityInfo> MainLineCapacityList = new List<LANRERIAWebGarLineStyleCapacityInfo>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    LANRERIAWebGarLineStyleCapacityInfo info = new LANRERIAWebGarLineStyleCapacityInfo();
                    info.ID = LANRERIAConvert.ToString(dr["ID"]);
                    // Style is set from an ID and name pair, with the ItemID column supplying the
                    // ID.
                    info.Style.SetValue(LANRERIAConvert.ToString(dr["ItemID"]), LANRERIAConvert.ToString(dr["StyleName"]));
                    info.Qty = LANRERIAConvert.ToDouble(dr["Qty"]);
                    MainLineCapacityList.Add(info);
                }

                // ClassToJson serializes the whole list, whose order matches the row order from
                // the query.
                ret.JsonDataTable = LANRERIAConvert.ClassToJson(MainLineCapacityList);

                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch(Exception ex)
            {
                // Any exception in the try block, including a column name missing from the row,
                // becomes a return object carrying only ex.Message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None,ex.Message));
            }
        }

        #endregion

        #region Garment Style Packet Definition

        /// <summary>
        /// Saves packet definitions for one style; as with the capacity save, only the list itself
        /// is null-checked.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_GarStylePacketDefination(LANRERIAMenuMaster MasterType, string StyleID,List<LANRERIAWebGarStylePacketDefinationInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null)
                return FWUtilityFunction.ReturnWithQuery(ret);

            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_GarStylePacketDefination(ext, MasterType,StyleID, info_list));
        }

        /// <summary>
        /// Returns the packets of a style, each holding the article, color and quantity rows that
        /// share its PacketName.
        /// </summary>
        public LANRERIAServiceRetObject Display_GarStylePacketDefination(LANRERIAMenuMaster MasterType, string StyleID)
        {
            // A null key is rejected before the try block, so this exit never reaches the
            // database.
            if (StyleID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: StyleID"));

            string MsgError = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            try
            {
                APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
                if (ext == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayGarStylePacketDefination,
                 ext.db_name, new object[] { StyleID }, false, out MsgError, true);

                if (!string.IsNullOrWhiteSpace(MsgError))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, MsgError));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Data Not Exist"));
                
                List<LANRERIAWebGarStylePacketDefinationInfo> StylePacketDefinationList = new List<LANRERIAWebGarStylePacketDefinationInfo>();
                // Dict groups detail rows by packet name. Example: rows (P1, A, red, 2), (P2, B,
                // blue, 1), (P1, C, red, 3) give key P1 with two details and key P2 with one,
                // whether or not rows with equal names arrive next to each other.
                Dictionary<string, List<LANRERIAWebGarStylePacketDefinationDetail>> Dict = new Dictionary<string, List<LANRERIAWebGarStylePacketDefinationDetail>>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A null PacketName becomes whatever LANRERIAConvert.ToString returns. That
                    // value must be non-null to serve as a dictionary key.
                    string Desc = LANRERIAConvert.ToString(dr["PacketName"]);
                    if (!Dict.ContainsKey(Desc))
                    {
                        Dict.Add(Desc, new List<LANRERIAWebGarStylePacketDefinationDetail>());
                    }

                    LANRERIAWebGarStylePacketDefinationDetail SubDetailInfo = new LANRERIAWebGarStylePacketDefinationDetail();
                    SubDetailInfo.Article.SetValue(LANRERIAConvert.ToString(dr["ArticleID"]),LANRERIAConvert.ToString(dr["ArticleName"]));
                    SubDetailInfo.Color.SetValue(LANRERIAConvert.ToString(dr["ColorID"]), LANRERIAConvert.ToString(dr["ColorName"]));
                    SubDetailInfo.Qty = LANRERIAConvert.ToDouble(dr["Qty"]);

                    // Each row adds exactly one detail, so the total number of details across all
                    // packets equals the row count.
                    Dict[Desc].Add(SubDetailInfo);
                }

                // One info object is made per distinct packet name, with Description set to the
                // name and Detail set to the list gathered for it.
                foreach(string key in Dict.Keys)
                {
                    LANRERIAWebGarStylePacketDefinationInfo Info = new LANRERIAWebGarStylePacketDefinationInfo();
                    Info.Description = key;
                    Info.Detail = Dict[key];
                    StylePacketDefinationList.Add(Info);
                }

                ret.JsonDataTable = LANRERIAConvert.ClassToJson(StylePacketDefinationList);

                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ex.Message));
            }
        }

        #endregion

        #region Garment Style BOM (Size Wise)

        /// <summary>
        /// Saves a size-wise bill of materials given as one info object rather than a list.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_GarStyleBOM_SizeWise(LANRERIAMenuMaster MasterType,LANRERIAWebGarStyleBOM_SizeWiseInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null)
                return FWUtilityFunction.ReturnWithQuery(ret);

            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_GarStyleBOM_SizeWise(ext, MasterType,info));
        }

        /// <summary>
        /// Rebuilds the size-wise BOM of one finished item: one master object, raw-material detail
        /// entries under it, and size rows under each detail.
        /// </summary>
        public LANRERIAServiceRetObject Display_GarStyleBOM_SizeWise(LANRERIAMenuMaster MasterType, string FinItemID)
        {
            if (FinItemID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: FinItemID"));

            string MsgError = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            try
            {
                APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
                if (ext == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayStyleBOMSizewise,
                 ext.db_name, new object[] { FinItemID }, false, out MsgError, true);

                if (!string.IsNullOrWhiteSpace(MsgError))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, MsgError));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Data Not Exist"));

                // FinItemID and FinQty are read from the first row only; the same columns in later
                // rows are not consulted.
                DataRow MasterRow = ds.Tables[0].Rows[0];

                LANRERIAWebGarStyleBOM_SizeWiseInfo MasterInfo = new LANRERIAWebGarStyleBOM_SizeWiseInfo();
                MasterInfo.FinishItemID = LANRERIAConvert.ToString(MasterRow["FinItemID"]);
                MasterInfo.FinishQty = LANRERIAConvert.ToDouble(MasterRow["FinQty"]);

                // TempGuid holds the ID of the detail currently being filled; it starts at
                // Guid.Empty, so a first row whose ID differs from that opens a new detail.
                Guid TempGuid = Guid.Empty;
                LANRERIAWebGarStyleBOM_SizeWiseDetail DetailInfo = null;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    Guid SubTempGuid = LANRERIAConvert.ToGuid(dr["ID"]);

                    // A new detail starts only when the row's ID differs from the previous row's,
                    // so rows of one raw-material line must arrive next to each other; an ID that
                    // reappears after another opens a second detail. Example: IDs X, X, Y, X give
                    // three details holding 2, 1 and 1 size rows.
                    if(SubTempGuid != TempGuid)
                    {
                        DetailInfo = new LANRERIAWebGarStyleBOM_SizeWiseDetail();
                        DetailInfo.Item.SetValue(LANRERIAConvert.ToString(dr["RMItemID"]), LANRERIAConvert.ToString(dr["RMItemName"]));
                        DetailInfo.SubItem.SetValue(LANRERIAConvert.ToString(dr["RMSubItemID"]), LANRERIAConvert.ToString(dr["RMSubItemName"]));
                        DetailInfo.Unit.SetValue(LANRERIAConvert.ToString(dr["RMUnitID"]), LANRERIAConvert.ToString(dr["RMUnitName"]));
                        DetailInfo.Stage.SetValue(LANRERIAConvert.ToString(dr["StageID"]), LANRERIAConvert.ToString(dr["StageName"]));
                        // Item, sub-item, unit, stage and extra percentage come from the first row
                        // of each run; the following rows of the run only add size entries.
                        DetailInfo.ExtraPercentage = LANRERIAConvert.ToDouble(dr["ExtraPer"]);
                        MasterInfo.RMDetail.Add(DetailInfo);

                        TempGuid = SubTempGuid;
                    }

                    // Every row, including the one that opened the detail, adds one size entry to
                    // the current DetailInfo.
                    LANRERIAWebGarStyleBOM_SizeWiseSizeDetail SubDetailInfo = new LANRERIAWebGarStyleBOM_SizeWiseSizeDetail();
                    SubDetailInfo.SizeID = LANRERIAConvert.ToString(dr["SizeID"]);
                    SubDetailInfo.Qty = LANRERIAConvert.ToDouble(dr["Qty"]);
                    SubDetailInfo.Overhead = LANRERIAConvert.ToDouble(dr["Overhead"]);
                    DetailInfo.SizeDetail.Add(SubDetailInfo);
                }

                // A single master object, not a list, is serialized here.
                ret.JsonDataTable = LANRERIAConvert.ClassToJson(MasterInfo);

                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ex.Message));
            }
        }

        #endregion

        #region Garment Style Component

        /// <summary>
        /// Saves the component list of one style, given as a single info object.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_GarStyleComponent(LANRERIAMenuMaster MasterType, LANRERIAWebGarStyleComponentInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null)
                return FWUtilityFunction.ReturnWithQuery(ret);

            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_GarStyleComponent(ext, MasterType, info));
        }

        /// <summary>
        /// Lists the components of a style with their quantities.
        /// </summary>
        public LANRERIAServiceRetObject Display_GarStyleComponent(LANRERIAMenuMaster MasterType, string StyleID)
        {
            if (StyleID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: StyleID"));

            string MsgError = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            try
            {
                APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
                if (ext == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectStyleComponentDetail,
                 ext.db_name, new object[] { StyleID }, false, out MsgError, true);

                if (!string.IsNullOrWhiteSpace(MsgError))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, MsgError));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Data Not Exist"));

                LANRERIAWebGarStyleComponentInfo Info = new LANRERIAWebGarStyleComponentInfo();
                // StyleID is taken from the argument, since each row supplies only ComponentID and
                // Qty.
                Info.StyleID = StyleID;

                // Each row becomes one component detail; repeated ComponentID values stay as
                // separate entries.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    LANRERIAWebGarComponentDetail SubDetailInfo = new LANRERIAWebGarComponentDetail();
                    SubDetailInfo.ID = LANRERIAConvert.ToString(dr["ComponentID"]);
                    SubDetailInfo.Qty = LANRERIAConvert.ToDouble(dr["Qty"]);
                    Info.ComponentDetail.Add(SubDetailInfo);
                }

                ret.JsonDataTable = LANRERIAConvert.ClassToJson(Info);

                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ex.Message));
            }
        }

        #endregion

        #region Rate Sale Size Wise

        /// <summary>
        /// Saves size-wise sale rates from a single info object.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_RateSaleSizeWise(LANRERIAMenuMaster MasterType, LANRERIAWebRateSaleSizeWiseInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null)
                return FWUtilityFunction.ReturnWithQuery(ret);

            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_RateSaleSizeWise(ext, MasterType, info));
        }

        /// <summary>
        /// Loads the rate grid of items, sizes and price categories. The caller's info object
        /// supplies the filters and is then filled and returned as the JSON payload.
        /// </summary>
        public LANRERIAServiceRetObject Display_RateSaleSizeWise(LANRERIAMenuMaster MasterType, LANRERIAWebRateSaleSizeWiseInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            string MsgError = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            try
            {
                APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
                if (ext == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                // Only one item filter applies, chosen by precedence: ItemIDs first, then
                // ItemSubGroupIDs, then GroupIDs. Example: with both ItemIDs and GroupIDs set,
                // only the MstItem.ID condition is added. With none set, FilterQuery stays empty
                // and every item passes the Where 1=1.
                string FilterQuery = string.Empty;
                if(!string.IsNullOrWhiteSpace(info.ItemIDs))
                {
                    FilterQuery = FilterQuery + " And MstItem.ID IN (" + SanitizeSqlIdList(info.ItemIDs) + ") ";
                }
                else if(!string.IsNullOrWhiteSpace(info.ItemSubGroupIDs))
                {
                    FilterQuery = FilterQuery + " And MstItemSubGroup.ID IN (" + SanitizeSqlIdList(info.ItemSubGroupIDs) + ") ";
                }
                else if (!string.IsNullOrWhiteSpace(info.GroupIDs))
                {
                    FilterQuery = FilterQuery + " And MstItemGroup.ID IN (" + SanitizeSqlIdList(info.GroupIDs) + ") ";
                }

                // PriceCategoryIDs is overwritten with an SQL condition that is spliced into the
                // price category subquery. When blank, it is inserted as given, and a null
                // concatenates as empty text. Because info is serialized at the end, the returned
                // PriceCategoryIDs holds this fragment.
                if(!string.IsNullOrWhiteSpace(info.PriceCategoryIDs))
                {
                    info.PriceCategoryIDs = " And MstCommon.ID IN (" + SanitizeSqlIdList(info.PriceCategoryIDs) + ") ";
                }

                // Lists each matching item with each size mapped to it through MapCommon, crosses
                // that with every price category, and left-joins saved rate rows of the master
                // named by CommonInfo.ID. GetHashCode on these int-based enum values yields their
                // integer for the type filters. Example: one item with sizes S and M and two price
                // categories gives four rows.
                DataSet ds = FWDataFunctions.GetMiscData("Select MstItemGroup.Name as GroupName, MstItemGroup.Code as GroupCode, MstItemGroup.ID as GroupID, " +
                        "MstItemSubGroup.Name as SubGroupName, MstItemSubGroup.Code as SubGroupCode, MstItemSubGroup.ID as SubGroupID, " +
                        "MstItem.Name as ItemName, MstItem.Code as ItemCode, MstItem.ID as ItemID, " +
                        "MstSize.ID as SizeID, MstSize.Name as SizeName,  " +
                        "Det.ID, MstPriceCat.ID as PriceCatID, MstPriceCat.Name as PriceCatName, Det.MRP, Det.Rate, Det.MarkdownPer " +
                        " From MstItem " +
                        " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                        " LEFT OUTER JOIN MstItemGroup ON MstItemGroup.ID = MstItemSubGroup.GroupID " +
                        " LEFT OUTER JOIN MapCommon StyleVsSize ON (StyleVsSize.Type = " + LANRERIAMappingType.GarItemVsSize.GetHashCode() + " And StyleVsSize.ID1 = MstItem.ID) " +
                        " LEFT OUTER JOIN MstCommon MstSize ON MstSize.ID = StyleVsSize.ID2 " +
                        " CROSS JOIN (Select ID, Name From MstCommon Where MasterType = " + LANRERIAMenuMaster.PriceCategory.GetHashCode() + 
                        " " + info.PriceCategoryIDs + " ) as MstPriceCat " +
                        " LEFT OUTER JOIN MstRateSizeDetail Det ON (Det.MasterID = '" + SanitizeSqlId(info.CommonInfo.ID) + "' And ItemID = MstItem.ID And SizeID = MstSize.ID And PriceCatID = MstPriceCat.ID) " +
                           " Where 1=1 " + FilterQuery + " Order By GroupName, GroupID, SubGroupName, SubGroupID, ItemName, ItemID, StyleVsSize.Sequence, SizeID ", 
                           ext.db_name, out MsgError, true);

                if (!string.IsNullOrWhiteSpace(MsgError))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, MsgError));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Data Not Exist"));

                // Dict merges the per-category rows into one detail per item and size pair, keyed
                // as ItemID|SizeID.
                Dictionary<string, LANRERIAWebRateSaleSizeWiseDetail> Dict = new Dictionary<string, LANRERIAWebRateSaleSizeWiseDetail>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Continuing the example, the four rows give keys I1|S and I1|M, each with two
                    // price category sub-details. An item with no mapped size still yields one
                    // key, built from whatever ToString returns for the null SizeID.
                    string Key = LANRERIAConvert.ToString(dr["ItemID"]) + "|" + LANRERIAConvert.ToString(dr["SizeID"]);
                    if (!Dict.ContainsKey(Key))
                    {
                        Dict.Add(Key, new LANRERIAWebRateSaleSizeWiseDetail());
                        Dict[Key].ItemID = LANRERIAConvert.ToString(dr["ItemID"]);
                        Dict[Key].SizeID = LANRERIAConvert.ToString(dr["SizeID"]);
                        // MRP is read from the first row of each pair only; later rows for the
                        // same pair add just rate and markdown entries.
                        Dict[Key].MRP = LANRERIAConvert.ToDouble(dr["MRP"]);
                    }

                    LANRERIAWebRateSaleSizeWiseSubDetail SubInfo = new LANRERIAWebRateSaleSizeWiseSubDetail();
                    SubInfo.PriceCategoryID = LANRERIAConvert.ToString(dr["PriceCatID"]);
                    SubInfo.Rate = LANRERIAConvert.ToDouble(dr["Rate"]);
                    SubInfo.MarkdownPer = LANRERIAConvert.ToDouble(dr["MarkdownPer"]);
                    Dict[Key].SubDetail.Add(SubInfo);
                }

                foreach (string key in Dict.Keys)
                {
                    // Details are appended to the caller's info.Detail, so entries already in that
                    // list stay ahead of them.
                    info.Detail.Add(Dict[key]);
                }

                ret.JsonDataTable = LANRERIAConvert.ClassToJson(info);

                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ex.Message));
            }
        }

        /// <summary>
        /// Turns a comma-separated ID list into text that fits inside an SQL IN (...). Each part is
        /// trimmed and stripped by SanitizeSqlId; a part that began with a single quote is wrapped
        /// in quotes again. Example: " 'A1', 7 , 'B 2' " gives 'A1',7,'B2'. Empty parts stay as
        /// empty entries, and Split on a null ids throws, so the caller checks for blank text
        /// first.
        /// </summary>
        private static string SanitizeSqlIdList(string ids)
        {
            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                string trimmed = part.Trim();
                string value = SanitizeSqlId(trimmed);
                parts.Add(trimmed.StartsWith("'") ? "'" + value + "'" : value);
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Keeps, in their original order, the characters for which char.IsLetterOrDigit is true,
        /// plus '-' and '_'; null gives an empty string. Example: "ab-1'; x" becomes "ab-1x".
        /// IsLetterOrDigit also accepts non-ASCII letters and digits.
        /// </summary>
        private static string SanitizeSqlId(string id)
        {
            if (id == null)
                return string.Empty;
            return new string(id.Where(c => char.IsLetterOrDigit(c) || c == '-' || c == '_').ToArray());
        }

        #endregion

        #endregion

        #region Embroidery Software

        #region WD Die Master

        /// <summary>
        /// Saves a die master record from a single info object.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_WDDieMaster(LANRERIAWebWDDieMasterInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
            if (ext == null)
                return FWUtilityFunction.ReturnWithQuery(ret);

            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_WDDieMaster(ext, info));
        }

        /// <summary>
        /// Loads one die master by ID, fills its info object from the first returned row, then
        /// completes the common master fields.
        /// </summary>
        public LANRERIAServiceRetObject Display_WDDieMaster(string ID)
        {
            if (ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));

            string MsgError = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            try
            {
                APIExtendedData ext = APIExtendedData.GetExtendedData(ret);
                if (ext == null)
                    return FWUtilityFunction.ReturnWithQuery(ret);

                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayWDMstDie,
                 ext.db_name, new object[] { ID }, false, out MsgError, true);

                if (!string.IsNullOrWhiteSpace(MsgError))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, MsgError));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Data Not Exist"));
                
                LANRERIAWebWDDieMasterInfo Info = new LANRERIAWebWDDieMasterInfo();

                // Only the first row is read, and the ID set on CommonInfo is the requested one,
                // not a column value.
                DataRow dr = ds.Tables[0].Rows[0];

                Info.CommonInfo.ID = ID;
                // Code.Display is given the whole row and reads its own columns from dr.
                Info.CommonInfo.Code.Display(dr);
                Info.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                Info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);
                Info.Alias = LANRERIAConvert.ToString(dr["Alias"]);
                Info.Supplier.SetValue(LANRERIAConvert.ToString(dr["DieSupplierID"]), LANRERIAConvert.ToString(dr["DieSupplierName"]));
                Info.SupplyDate = LANRERIAConvert.ToDateTimeString(dr["SupplyDate"]);
                Info.Maker.SetValue(LANRERIAConvert.ToString(dr["DieMakerID"]), LANRERIAConvert.ToString(dr["DieMakerName"]));
                Info.MakingDate = LANRERIAConvert.ToDateTimeString(dr["MakingDate"]);
                Info.DieType.SetValue(LANRERIAConvert.ToString(dr["DieCategoryID"]), LANRERIAConvert.ToString(dr["DieCategoryName"]));
                Info.DieSizeWidth = LANRERIAConvert.ToDouble(dr["DieSizeWidth"]);
                Info.DieSizeThickness = LANRERIAConvert.ToDouble(dr["DieSizeThickness"]);
                Info.DieSize.SetValue(LANRERIAConvert.ToString(dr["DieSizeID"]), LANRERIAConvert.ToString(dr["DieSizeName"]));
                Info.SubItem.SetValue(LANRERIAConvert.ToString(dr["SubItemID"]), LANRERIAConvert.ToString(dr["SubItemName"]));
                Info.Metal.SetValue(LANRERIAConvert.ToString(dr["MetalID"]), LANRERIAConvert.ToString(dr["MetalName"]));
                Info.PalletSize = LANRERIAConvert.ToString(dr["PalletSize"]);
                Info.Unit.SetValue(LANRERIAConvert.ToString(dr["UnitID"]), LANRERIAConvert.ToString(dr["UnitName"]));
                Info.Party.SetValue(LANRERIAConvert.ToString(dr["PartyID"]), LANRERIAConvert.ToString(dr["PartyName"]));
                // SizeFor is cast straight from the stored integer to LANRERIADieSizeFor; a C#
                // enum cast does not check that the number is a defined member.
                Info.SizeFor = (LANRERIADieSizeFor)LANRERIAConvert.ToInt32(dr["SizeFor"]);
                Info.SizeObtainedWidth = LANRERIAConvert.ToDouble(dr["SizeObtainedWidth"]);
                Info.SizeObtainedThickness = LANRERIAConvert.ToDouble(dr["SizeObtainedThickness"]);
                Info.SizeObtainedRadius = LANRERIAConvert.ToDouble(dr["SizeObtainedRadius"]);
                Info.Area = LANRERIAConvert.ToDouble(dr["Area"]);
                Info.WidthThicknessRatio = LANRERIAConvert.ToDouble(dr["WidthThicknessRatio"]);
                Info.DieWindowsWidth = LANRERIAConvert.ToDouble(dr["DieWindowsWidth"]);
                Info.DieWindowsThickness = LANRERIAConvert.ToDouble(dr["DieWindowsThickness"]);
                Info.Lead = LANRERIAConvert.ToDouble(dr["Lead"]);
                Info.Land = LANRERIAConvert.ToDouble(dr["Land"]);
                Info.ShrinkageWidth = LANRERIAConvert.ToDouble(dr["ShrinkageWidth"]);
                Info.ShrinkageThickness = LANRERIAConvert.ToDouble(dr["ShrinkageThickness"]);

                // DisplayMasterCommon runs after the row fields are set and reuses MsgError; any
                // text it reports discards the filled Info and returns that message instead.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(ext, Info.CommonInfo, out MsgError);

                if(!string.IsNullOrWhiteSpace(MsgError))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, MsgError));
                }

                ret.JsonDataTable = LANRERIAConvert.ClassToJson(Info);

                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ex.Message));
            }
        }

        #endregion

        #endregion
    }
}
