/*
 * Service entry points for a style's yarn and fabric shade analysis and for its garment
 * measurement sheet. Each one checks its input, then gets the caller's APIExtendedData, and
 * returns early with the prepared error object when that comes back null. Every result goes back
 * through FWUtilityFunction.ReturnWithQuery except a successful display, which uses ReturnOK. The
 * shade save reads lookup data as it goes but only queues its writes in a list of SetDataInfo,
 * which is sent in one SetData call at the end. Along the way it can create a new item master
 * record for each distinct combination of count, blend, knitted fabric and GSM. The measurement
 * sheet save is handed straight to FWBusinessVerticleFunction, and the display reads the rows for
 * a style and date and keeps those of one garment type.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace SyreZa
{
    public partial class FWBusinessVerticleService : IFWBusinessVerticleInterface
    {

        #region Yarn
        /// <summary>
        /// Replaces the shade detail rows of StyleID with rows built from info_list, and creates an
        /// item for each new fabric name when a default knitted fabric sub group is set up. A
        /// lookup error returns at once, before SetData, so none of the writes queued in
        /// lst_set_data_info are sent.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_GarYarn_FabricShadeAnalysis(string StyleID, List<LANRERIAWebGarYarn_FabricShadeAnalysisInfo> info_list)
        {
            // Only a null list is rejected. A list with zero entries still queues the delete, so
            // the style ends up with no shade rows.
            if (info_list == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            }

            // The object starts as an Error result. When GetExtendedData gives null, this same
            // object goes back to the caller.
            LANRERIAServiceRetObject service_ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            APIExtendedData api_ext_data = APIExtendedData.GetExtendedData(service_ret_obj);
            if (api_ext_data == null)
            {
                return FWUtilityFunction.ReturnWithQuery(service_ret_obj);
            }
            // Holds every pending write in the order it is added. The delete for the style is
            // added first, ahead of every insert.
            List<SetDataInfo> lst_set_data_info = new List<SetDataInfo>();
            string error = string.Empty;
            try
            {
                lst_set_data_info.Add(new SetDataInfo(DatabaseType.Platform, FCADBQueries.LANRERIASetQuerySubType.DeleteGarMstFabricShadeDetail,
                        new QueryParamML(ParamTypeML.ID,StyleID)));

                // The next free item code is one more than the largest CodeNo in MstItem, or 1
                // when the query returns no usable row. For example, a maximum of 41 gives 42, and
                // two new items in this call get 42 and 43, because codeNo grows only when an item
                // is actually queued.
                int codeNo = 1;
                DataSet ds = FWDataFunctions.GetMiscData("Select Max(CodeNo) as MaxCodeNo From MstItem ", api_ext_data.db_name, out error, true);
                if (!string.IsNullOrWhiteSpace(error))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));
                }
                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    codeNo = LANRERIAConvert.ToInt32(ds.Tables[0].Rows[0]["MaxCodeNo"]) + 1;
                }
                // Maps each generated item name to an item ID, taken either from an existing item
                // or from one queued here. A name repeated in info_list therefore creates at most
                // one item per call.
                Dictionary<string, Guid> dc_GarYarn_fabric = new Dictionary<string, Guid>();
                // The sub group ID comes from the document setup of this menu. Guid.Empty leaves
                // row null, which turns off item creation below.
                Guid defaul_KnitFabric_SubGroup_id = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDocumentSetup(api_ext_data, LANRERIAMenuMaster.LANRERIAMenuMasterYarn_FabricElementAnalysis, out error).DefaultKnittedFabricSubGroup);
                if (!string.IsNullOrWhiteSpace(error))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));
                }
                // row holds the sub group record whose category, tariff, units, rate unit, brand
                // and group are copied onto each new item. It stays null when the ID is empty or
                // no such record is found.
                DataRow row = null;
                if (defaul_KnitFabric_SubGroup_id != Guid.Empty)
                {
                    DataSet ds_ = FWDataFunctions.GetMiscData($"Select * From MstItemSubGroup Where ID = '{defaul_KnitFabric_SubGroup_id}'", api_ext_data.db_name, out error, true);
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));
                    }
                    // Only the first row of the sub group result is used.
                    if (!LANRERIAValidateData.IsNotValidDataSet(ds_))
                    {
                        row = ds_.Tables[0].Rows[0];
                    }
                }
                foreach (LANRERIAWebGarYarn_FabricShadeAnalysisInfo info in info_list)
                {
                    // An entry is skipped only when all four of YarnType, FabricShade, YarnShade
                    // and Blend lack a valid GUID. One valid ID among them is enough to save it.
                    if (!LANRERIAValidateData.IsValidGUID(info.YarnType.id) && !LANRERIAValidateData.IsValidGUID(info.FabricShade.id)
                        && !LANRERIAValidateData.IsValidGUID(info.YarnShade.id) && !LANRERIAValidateData.IsValidGUID(info.Blend.id))
                    {
                        continue;
                    }

                    // Each kept entry gets a fresh row ID. The remaining values are the style and
                    // the entry's IDs, each passed as an ID parameter whatever its content.
                    lst_set_data_info.Add(new SetDataInfo(DatabaseType.Platform, FCADBQueries.LANRERIASetQuerySubType.SaveGarMstFabricShadeDetail,
                       new QueryParamML(ParamTypeML.ID, Guid.NewGuid()), new QueryParamML(ParamTypeML.ID, StyleID),
                       new QueryParamML(ParamTypeML.ID, info.Combo.id), new QueryParamML(ParamTypeML.ID, info.ElementDetailID),
                       new QueryParamML(ParamTypeML.ID, info.FabricDetailID), new QueryParamML(ParamTypeML.ID, info.YarnType.id),
                       new QueryParamML(ParamTypeML.ID, info.YarnShade.id), new QueryParamML(ParamTypeML.ID, info.FabricShade.id),
                       new QueryParamML(ParamTypeML.ID, info.FabricItem.id), new QueryParamML(ParamTypeML.ID, info.Blend.id),
                        new QueryParamML(ParamTypeML.ID, info.FabricYarnType.id), new QueryParamML(ParamTypeML.ID, info.FabricYarnShade.id)));

                    #region Saving Item

                    // With no sub group record, only shade details are saved, and the item steps
                    // are skipped for every entry.
                    if (row == null)
                    {
                        continue;
                    }
                    // The item name joins the four display names with single spaces, so names A,
                    // B, C and D give "A B C D". An empty Blend name still keeps its space, giving
                    // "A  C D".
                    string item_name = info.Count.name + " " + info.Blend.name + " " + info.Knit_Fabric.name + " " + info.GSM.name;
                    // A name already handled in this call, whether found or created, is not looked
                    // up or created again.
                    if (dc_GarYarn_fabric.ContainsKey(item_name))
                    {
                        continue;
                    }

                    // Single quotes in the name are doubled because the name is built into a where
                    // fragment that is passed as text to SelectItemID.
                    string where = " And Name = '" + item_name.Replace("'", "''") + "'";
                    ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectItemID, api_ext_data.db_name, new object[] { where }, false, out error, true);
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));
                    }
                    // An item with this exact name already exists. Its ID is cached and nothing is
                    // created, so it gets no extended details or division mapping here.
                    if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        dc_GarYarn_fabric.Add(item_name, LANRERIAConvert.ToGuid(ds.Tables[0].Rows[0]["ID"]));
                        continue;
                    }
                    // item_code keeps the code for this item, while codeNo moves on for the next
                    // one.
                    Guid item_id = Guid.NewGuid();
                    int item_code = codeNo;

                    // The SaveMstItem parameters carry no names, so their order alone ties each
                    // value to its slot in the query. The name fills three text slots, and
                    // item_code appears both as text and as an Int. The sub group ID and the
                    // values read from row supply the category, tariff, units, rate unit and
                    // brand. The rest are fixed defaults such as FIFO valuation, Pending approval
                    // and a fixed description.
                    lst_set_data_info.Add(new SetDataInfo(DatabaseType.Platform, FCADBQueries.LANRERIASetQuerySubType.SaveMstItem,
                       new QueryParamML(ParamTypeML.ID, item_id),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Other, item_name),
                       new QueryParamML(ParamTypeML.Other, item_code.ToString()),
                       new QueryParamML(ParamTypeML.Other, item_name),
                       new QueryParamML(ParamTypeML.Other, item_name),
                       new QueryParamML(ParamTypeML.ID, defaul_KnitFabric_SubGroup_id),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Other, string.Empty),
                       new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt(row["Category"])),
                       new QueryParamML(ParamTypeML.Other, ((LANRERIAItemMasterCategory)LANRERIAConvert.ToInt(row["Category"])).ToString()),
                       new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt(row["Exisable"])),
                       new QueryParamML(ParamTypeML.ID, LANRERIAConvert.ToGuid(row["TarrifID"])),
                       new QueryParamML(ParamTypeML.ID, LANRERIAConvert.ToGuid(row["GrandPackUnitID"])),
                       new QueryParamML(ParamTypeML.ID, LANRERIAConvert.ToGuid(row["PackUnitID"])),
                       new QueryParamML(ParamTypeML.ID, LANRERIAConvert.ToGuid(row["SalesUnitID"])),
                       new QueryParamML(ParamTypeML.ID, LANRERIAConvert.ToGuid(row["PurchaseUnitID"])),
                       new QueryParamML(ParamTypeML.ID, LANRERIAConvert.ToGuid(row["InventoryUnitID"])),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.Other, "Production"),
                       new QueryParamML(ParamTypeML.Int, (int)LANRERIAStockValuation.FIFO),
                       new QueryParamML(ParamTypeML.Other, LANRERIAStockValuation.FIFO.ToString()),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(row["SubItem"])),
                       new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(row["Quantity"])),
                       new QueryParamML(ParamTypeML.Other, "Auto Generated through Style Fabric Element Analysis"),
                       new QueryParamML(ParamTypeML.Int, (int)LANRERIAMenuMaster.LANRERIAMenuMasterStyle),
                       new QueryParamML(ParamTypeML.ID, LANRERIAConvert.ToGuid(row["RateUnitID"])),
                       new QueryParamML(ParamTypeML.Other, string.Empty),
                       new QueryParamML(ParamTypeML.Int, item_code),
                       new QueryParamML(ParamTypeML.ID, LANRERIAConvert.ToGuid(row["BrandID"])),
                       new QueryParamML(ParamTypeML.Other, string.Empty),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.ID, Guid.Empty),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.ID, Guid.Empty),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Other, string.Empty),
                       new QueryParamML(ParamTypeML.ID, Guid.Empty),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.ID, Guid.Empty),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.ID, null),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.ID, null),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.ID, null),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.ID, null),
                       new QueryParamML(ParamTypeML.Int, (int)LANRERIAApprovalStatus.Pending),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.ID, null),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.ID, null),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Other, string.Empty),
                       new QueryParamML(ParamTypeML.ID, null),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.ID, null),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Other, null),
                       new QueryParamML(ParamTypeML.Other, null),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.Number, 0),
                       new QueryParamML(ParamTypeML.ID, null),
                       new QueryParamML(ParamTypeML.ID, LANRERIAConvert.ToGuid(row["RateUnitID"])),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0),
                       new QueryParamML(ParamTypeML.Int, 0)
                       ));

                    // codeNo and the cache are updated only after the insert is queued, so the
                    // next new name gets the following code.
                    ++codeNo;
                    dc_GarYarn_fabric.Add(item_name, item_id);

                    //saving extended details
                    Guid[] arr_field_guid = new Guid[10];
                    // There are ten attribute slots, each an ID with a flag, plus five flags for
                    // the item-level detail fields. All of them start as Guid.Empty or false.
                    bool[] arr_field = new bool[10];
                    bool[] dl_fields = new bool[5];

                    for (int i = 0; i < 5; ++i)
                    {
                        dl_fields[i] = false;
                    }
                    for (int i = 0; i < 10; ++i)
                    {
                        arr_field_guid[i] = Guid.Empty;
                        arr_field[i] = false;
                    }

                    // The setup is looked up for the sub group ID and the group ID from row,
                    // joined by a comma.
                    LANRERIAWebItemMultiDetailAttributeSetupInfo multi_att = LANRERIAWebServiceStaticData.GetMultiDetailAttributeSetup(api_ext_data,
                        defaul_KnitFabric_SubGroup_id.ToString() + "," + LANRERIAConvert.ToString(row["GroupID"]), out error);
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));
                    }
                    if (multi_att != null)
                    {
                        foreach (LANRERIAWebItemMultiDetailAttributeSetupDetail temp in multi_att.Detail)
                        {
                            // Sequence is read as 1-based and must lie between 1 and 5. Any other
                            // value throws, and the catch below turns that into an Error result
                            // with nothing sent.
                            if (temp.ApplicableFor == LANRERIAApplicableForItem.Item)
                            {
                                dl_fields[temp.Sequence - 1] = true;
                            }
                        }
                    }

                    // Each attribute index is 1-based, and 0 means the attribute is not mapped for
                    // this sub group. For example, index 3 for Count puts the Count ID in slot 2
                    // and sets flag 2. If two attributes report the same index, the later one
                    // overwrites the earlier. An index above 10 throws.
                    int field_index = FWDataFunctions.GetItemAttributeIndex(api_ext_data, LANRERIADocumentBased.LANRERIAItemMultiDetailFieldCount, defaul_KnitFabric_SubGroup_id, out error);
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));
                    }
                    if (field_index != 0)
                    {
                        arr_field_guid[field_index - 1] = LANRERIAConvert.ToGuid(info.Count.id);
                        arr_field[field_index - 1] = true;
                    }
                    // Blend, GSM and knitted fabric follow the same pattern as Count.
                    field_index = FWDataFunctions.GetItemAttributeIndex(api_ext_data, LANRERIADocumentBased.LANRERIAItemMultiDetailFieldBlend, defaul_KnitFabric_SubGroup_id, out error);
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));
                    }
                    if (field_index != 0)
                    {
                        arr_field_guid[field_index - 1] = LANRERIAConvert.ToGuid(info.Blend.id);
                        arr_field[field_index - 1] = true;
                    }
                    field_index = FWDataFunctions.GetItemAttributeIndex(api_ext_data, LANRERIADocumentBased.LANRERIAItemMultiDetailFieldGSM, defaul_KnitFabric_SubGroup_id, out error);
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));
                    }
                    if (field_index != 0)
                    {
                        arr_field_guid[field_index - 1] = LANRERIAConvert.ToGuid(info.GSM.id);
                        arr_field[field_index - 1] = true;
                    }
                    field_index = FWDataFunctions.GetItemAttributeIndex(api_ext_data, LANRERIADocumentBased.LANRERIAItemMultiDetailFieldKnittedFabric, defaul_KnitFabric_SubGroup_id, out error);
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));
                    }
                    if (field_index != 0)
                    {
                        arr_field_guid[field_index - 1] = LANRERIAConvert.ToGuid(info.Knit_Fabric.id);
                        arr_field[field_index - 1] = true;
                    }
                    // Dia is looked up by the new item's ID rather than by the sub group, and only
                    // its flag is set. No ID is stored for it.
                    field_index = FWDataFunctions.GetItemSubDetailAttributeIndex(api_ext_data, LANRERIADocumentBased.LANRERIAItemMultiDetailFieldDia, item_id, out error);
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));
                    }
                    if (field_index != 0)
                    {
                        arr_field[field_index - 1] = true;
                    }

                    // The extended row pairs item_id with the ten slot IDs, the ten slot flags and
                    // the five detail flags, each flag sent as an Int. Empty or zero defaults
                    // follow.
                    lst_set_data_info.Add(new SetDataInfo(DatabaseType.Platform, FCADBQueries.LANRERIASetQuerySubType.SaveMstItemExtin,
                           new QueryParamML(ParamTypeML.ID, item_id),
                           new QueryParamML(ParamTypeML.ID, arr_field_guid[0]),
                           new QueryParamML(ParamTypeML.ID, arr_field_guid[1]),
                           new QueryParamML(ParamTypeML.ID, arr_field_guid[2]),
                           new QueryParamML(ParamTypeML.ID, arr_field_guid[3]),
                           new QueryParamML(ParamTypeML.ID, arr_field_guid[4]),
                           new QueryParamML(ParamTypeML.ID, arr_field_guid[5]),
                           new QueryParamML(ParamTypeML.ID, arr_field_guid[6]),
                           new QueryParamML(ParamTypeML.ID, arr_field_guid[7]),
                           new QueryParamML(ParamTypeML.ID, arr_field_guid[8]),
                           new QueryParamML(ParamTypeML.ID, arr_field_guid[9]),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(arr_field[0])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(arr_field[1])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(arr_field[2])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(arr_field[3])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(arr_field[4])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(arr_field[5])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(arr_field[6])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(arr_field[7])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(arr_field[8])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(arr_field[9])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(dl_fields[0])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(dl_fields[1])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(dl_fields[2])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(dl_fields[3])),
                           new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(dl_fields[4])),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Int, 0),
                           new QueryParamML(ParamTypeML.Int, 0),
                           new QueryParamML(ParamTypeML.ID, 0),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Int, 0),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty),
                           new QueryParamML(ParamTypeML.Other, string.Empty)));

                    #endregion

                    #region Saving Tag

                    // The new item is mapped to the caller's division, and the pending list is
                    // passed in. This runs only for items created in this call.
                    FWSaveDisplayMasterFunction.SaveDivisionMapping(api_ext_data, item_id, LANRERIAMappingType.LANRERIAMappingTypeItemMaster, api_ext_data.division_id, lst_set_data_info);

                    #endregion
                }


                // All queued writes go to SetData together, and its result is what the caller
                // receives.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(api_ext_data, lst_set_data_info));

            }
            catch (Exception exception)
            {
                // Any exception, including an index out of range from the slot arrays, comes back
                // as an Error that carries only the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception.Message));
            }


        }
        #endregion

        #region Measurement Sheet Scanning

        /// <summary>
        /// Checks only that info is not null and that the caller's extended data can be found. All
        /// other validation and the save itself happen in
        /// FWBusinessVerticleFunction.SaveUpdate_GarMeasurementSheet, whose result is returned
        /// through ReturnWithQuery.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_GarMeasurementSheet(LANRERIAMenuMaster MasterType, LANRERIAWebGarMeasurementSheetInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            }

            LANRERIAServiceRetObject service_ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            APIExtendedData api_ext_data = APIExtendedData.GetExtendedData(service_ret_obj);
            if (api_ext_data == null)
            {
                return FWUtilityFunction.ReturnWithQuery(service_ret_obj);
            }
            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_GarMeasurementSheet(api_ext_data, MasterType, info));
        }

        /// <summary>
        /// Returns the measurement rows of one style, effective date and garment type as JSON in
        /// JsonDataTable. Only null is rejected for the three strings, so an empty string is passed
        /// on.
        /// </summary>
        public LANRERIAServiceRetObject Display_GarMeasurementSheet(LANRERIAMenuMaster MasterType, string StyleID, string GarmentTypeID, string EffectiveFrom)
        {
            if (StyleID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: StyleID"));
            }
            if (GarmentTypeID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: GarmentTypeID"));
            }
            if (EffectiveFrom == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: EffectiveFrom"));
            }

            string error = string.Empty;
            LANRERIAServiceRetObject service_ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);

            try
            {
                // Unlike in the two save methods, the extended data is fetched inside the try, so
                // an exception here also becomes an Error result.
                APIExtendedData api_ext_data = APIExtendedData.GetExtendedData(service_ret_obj);

                if (api_ext_data == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(service_ret_obj);
                }
                // Only StyleID and EffectiveFrom go to the query, with their single quotes
                // doubled. GarmentTypeID is applied in the loop below.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayGarMstMeasurementSheet, api_ext_data.db_name, new object[] { StyleID.Replace("'", "''"), EffectiveFrom.Replace("'", "''") }, false, out error, true);
                if (!string.IsNullOrWhiteSpace(error))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, error));
                }
                // No rows for the style and date is reported as an Error with the text "Data Not
                // Exist", not as an empty sheet.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));
                }
                LANRERIAWebGarMeasurementSheetInfo sheet_info = new LANRERIAWebGarMeasurementSheetInfo();
                sheet_info.StyleID = StyleID;
                sheet_info.EffectiveFrom = EffectiveFrom;
                sheet_info.GarmentTypeID = GarmentTypeID;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // A row is kept only when its garment type equals GarmentTypeID after both are
                    // converted to Guid.
                    if (LANRERIAConvert.ToGuid(row["GarmentTypeID"]) != LANRERIAConvert.ToGuid(GarmentTypeID)) { continue; }
                    LANRERIAWebGarMeasurementSheetDetail detail = new LANRERIAWebGarMeasurementSheetDetail();
                    // The IDs are passed through ToGuid and back to string, so they come out in
                    // Guid string form rather than as stored.
                    detail.PointOfMeasurementID = LANRERIAConvert.ToGuid(row["PointOfMeasurementID"]).ToString();
                    detail.SizeID = LANRERIAConvert.ToGuid(row["SizeID"]).ToString();
                    detail.Actual = LANRERIAConvert.ToString(row["Actual"]);
                    detail.Tolerance = LANRERIAConvert.ToString(row["Tolerance"]);
                    sheet_info.Detail.Add(detail);
                }
                // When every row for the style and date belongs to another garment type, the
                // result is the same "Data Not Exist" error as when there are no rows at all.
                if (sheet_info.Detail.Count == 0)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));
                }
                // The whole sheet, including the echoed StyleID, EffectiveFrom and GarmentTypeID,
                // is serialized into JsonDataTable on the object that is returned.
                service_ret_obj.JsonDataTable = LANRERIAConvert.ClassToJson(sheet_info);

                return LANRERIAWebGenericFunction.ReturnOK(service_ret_obj);
            }
            catch (Exception exception)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, exception.Message));
            }
        }


        #endregion
    }
}
