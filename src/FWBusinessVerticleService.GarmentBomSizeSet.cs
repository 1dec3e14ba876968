/*
 * Serves garment data for a web API: one garment bill of material, style-versus-colour/shade/size
 * mappings, a garment size set, a measurement sheet for a style, and saves of mappings, size sets
 * and fabric element analysis. Each display method checks its input, gets the caller's extended
 * data (which carries the database name), and runs one or more queries. It stops at the first
 * error message or empty result. Otherwise it copies rows into a web info object, serializes it
 * into JsonDataTable and returns through ReturnOK. The save methods do the same input and context
 * checks and then pass the work to FWBusinessVerticleFunction. Errors, missing data and caught
 * exceptions all come back with LANRERIAServiceError.OK and only the message text set, so callers
 * must read the message to tell failure from success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWBusinessVerticleService : IFWBusinessVerticleInterface
    {
        /// <summary>
        /// Builds the full bill of material for one ID from four result sets. The first set holds
        /// the header, by-product and raw-material rows, told apart by a Type column. The second
        /// holds finish-attribute sub-item rows, the third holds size-wise quantities and the
        /// fourth holds size-wise overheads. The last three are joined to raw-material rows through
        /// DetailID.
        /// </summary>
        public LANRERIAServiceRetObject Display_GarmentBillOfMaterial(string ID)
        {
            // Only null is rejected here; an empty or blank ID goes on to the query and normally
            // ends in the "Data Not Exist" return.
            if (ID == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));

            string FWErrorMsg = string.Empty;
            // This object starts with status OK and the text "Error", and is handed to
            // GetExtendedData; when no context is found, the method returns this same object as
            // GetExtendedData left it.
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            try
            {
                APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret_obj);
                if (ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(ret_obj);

                // The main query takes the ID and the menu code of GarmentBillOfMaterial as its
                // parameters; a non-blank FWErrorMsg after the call is the failure signal, not an
                // exception.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayBOM, ext_data.db_name, new object[] { ID, (int)LANRERIAMenuMaster.GarmentBillOfMaterial }, false, out FWErrorMsg, true);
                if (!string.IsNullOrWhiteSpace(FWErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, FWErrorMsg));
                // Only the main set decides whether the BOM exists; the three detail sets below
                // may be empty without stopping the method.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Data Not Exist"));

                // All three detail sets are loaded before any object is built, so a query error in
                // any of them aborts the whole call even when the header was found.
                DataSet DetailData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayBOMDetail, ext_data.db_name, new object[] { ID }, false, out FWErrorMsg, true);
                if (!string.IsNullOrWhiteSpace(FWErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, FWErrorMsg));

                // Size-wise quantity rows, matched later to each raw-material row by DetailID and
                // copied into FinishSizeWiseQtyDetail.
                DataSet ColPanel = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayBOMSizeQtyDetail, ext_data.db_name, new object[] { ID }, false, out FWErrorMsg, true);
                if (!string.IsNullOrWhiteSpace(FWErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, FWErrorMsg));

                // Size-wise overhead rows are not tied to any detail row; every row goes into the
                // header's SizeWiseOverhead list.
                DataSet SizeWiseOH = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayBOMSizeOverheadDetail, ext_data.db_name, new object[] { ID }, false, out FWErrorMsg, true);
                if (!string.IsNullOrWhiteSpace(FWErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, FWErrorMsg));

                LANRERIAWebBillOfMaterialInfo info = new LANRERIAWebBillOfMaterialInfo();

                // DataTable.Select with a filter such as "Type = n", where n is the integer value
                // of BOMType.MainInformation; only the first matching row is used as the header,
                // and if none matches the header fields keep their defaults.
                DataRow[] main_rows = ds.Tables[0].Select("Type = " + (int)BOMType.MainInformation);
                if (main_rows != null && main_rows.Length > 0)
                {
                    DataRow ProdDetailRow = main_rows[0];
                    // Only the item gets both an ID and a name here; unit, UPC and the ten
                    // sub-detail attributes get their IDs with empty names, unlike the detail rows
                    // below, which carry both.
                    info.Item.SetValue(LANRERIAConvert.ToString(ProdDetailRow["ItemID"]), LANRERIAConvert.ToString(ProdDetailRow["ItemName"]));
                    info.Unit.SetValue(LANRERIAConvert.ToString(ProdDetailRow["UnitID"]), string.Empty);
                    info.UPC.SetValue(LANRERIAConvert.ToString(ProdDetailRow["UPCID"]), string.Empty);
                    info.SubDetAttribute.Attribute1.SetValue(LANRERIAConvert.ToString(ProdDetailRow["SubDetAttribID1"]), string.Empty);
                    info.SubDetAttribute.Attribute2.SetValue(LANRERIAConvert.ToString(ProdDetailRow["SubDetAttribID2"]), string.Empty);
                    info.SubDetAttribute.Attribute3.SetValue(LANRERIAConvert.ToString(ProdDetailRow["SubDetAttribID3"]), string.Empty);
                    info.SubDetAttribute.Attribute4.SetValue(LANRERIAConvert.ToString(ProdDetailRow["SubDetAttribID4"]), string.Empty);
                    info.SubDetAttribute.Attribute5.SetValue(LANRERIAConvert.ToString(ProdDetailRow["SubDetAttribID5"]), string.Empty);
                    info.SubDetAttribute.Attribute6.SetValue(LANRERIAConvert.ToString(ProdDetailRow["SubDetAttribID6"]), string.Empty);
                    info.SubDetAttribute.Attribute7.SetValue(LANRERIAConvert.ToString(ProdDetailRow["SubDetAttribID7"]), string.Empty);
                    info.SubDetAttribute.Attribute8.SetValue(LANRERIAConvert.ToString(ProdDetailRow["SubDetAttribID8"]), string.Empty);
                    info.SubDetAttribute.Attribute9.SetValue(LANRERIAConvert.ToString(ProdDetailRow["SubDetAttribID9"]), string.Empty);
                    info.SubDetAttribute.Attribute10.SetValue(LANRERIAConvert.ToString(ProdDetailRow["SubDetAttribID10"]), string.Empty);
                    info.Quantity = LANRERIAConvert.ToDouble(ProdDetailRow["Quantity"]);
                    // On the header the CostAllocation column feeds OverheadPercentageOnRMCost and
                    // OverheadAmount feeds FixCostPerUnit, so the column names differ from the
                    // property names they fill.
                    info.OverheadPercentageOnRMCost = LANRERIAConvert.ToDouble(ProdDetailRow["CostAllocation"]);
                    info.FixCostPerUnit = LANRERIAConvert.ToDouble(ProdDetailRow["OverheadAmount"]);
                    info.CommonInfo.Name = LANRERIAConvert.ToString(ProdDetailRow["Description"]);
                    info.EffectiveFrom = LANRERIAConvert.ToDateTimeString(ProdDetailRow["EffectiveFrom"]);
                }
                // IsNotValidDataSet is negated, so this block runs only when the overhead set
                // passed that helper's check; otherwise SizeWiseOverhead is left as constructed.
                if (!LANRERIAValidateData.IsNotValidDataSet(SizeWiseOH))
                {
                    foreach (DataRow dr in SizeWiseOH.Tables[0].Rows)
                    {
                        LANRERIAWebGarmentBillOfMaterialSizeWiseOverhead detail = new LANRERIAWebGarmentBillOfMaterialSizeWiseOverhead();
                        detail.Size.id = LANRERIAConvert.ToString(dr["SizeID"]);
                        detail.OverheadPercentageOnRMCost = LANRERIAConvert.ToDouble(dr["OverheadPercentageOnRMCost"]);
                        detail.FixCostPerUnit = LANRERIAConvert.ToDouble(dr["FixCostPerUnit"]);
                        info.SizeWiseOverhead.Add(detail);
                    }
                }
                // By-product rows become BOM detail entries that carry Quantity and CostAllocation
                // but none of the garment, process or rate fields that raw-material rows get.
                DataRow[] byPRod_rows = ds.Tables[0].Select("Type = " + (int)BOMType.ByProduct);
                if (byPRod_rows != null && byPRod_rows.Length > 0)
                {
                    // A new list is assigned only when at least one by-product row exists; with
                    // none, ByProductDetail keeps whatever value the info object was created with.
                    info.ByProductDetail = new List<LANRERIAWebBillOfMaterialDetail>();
                    foreach (DataRow dr in byPRod_rows)
                    {
                        LANRERIAWebBillOfMaterialDetail detail = new LANRERIAWebBillOfMaterialDetail();
                        detail.ID = LANRERIAConvert.ToString(dr["ID"]);
                        detail.Item.SetValue(LANRERIAConvert.ToString(dr["ItemID"]), LANRERIAConvert.ToString(dr["ItemName"]));
                        detail.SubItem.SetValue(LANRERIAConvert.ToString(dr["SubItemID"]), LANRERIAConvert.ToString(dr["SubItemName"]));
                        // Item UI properties are looked up per by-product row, one call per row;
                        // an error message from any row returns that message and discards
                        // everything built so far. Raw-material rows never make this call.
                        detail.ItemUIProperty = LANRERIAWebGetItemInfo.DisplayItemUIProperty(ext_data, LANRERIAMenuMaster.GarmentBillOfMaterial, detail.Item.id, detail.SubItem.id, out FWErrorMsg);
                        if (!string.IsNullOrWhiteSpace(FWErrorMsg))
                            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, FWErrorMsg));
                        detail.Unit.SetValue(LANRERIAConvert.ToString(dr["UnitID"]), LANRERIAConvert.ToString(dr["UnitName"]));
                        detail.UPC.SetValue(LANRERIAConvert.ToString(dr["UPCID"]), LANRERIAConvert.ToString(dr["UPCName"]));
                        detail.SubDetAttribute.Attribute1.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID1"]), LANRERIAConvert.ToString(dr["SubDetAttribName1"]));
                        detail.SubDetAttribute.Attribute2.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID2"]), LANRERIAConvert.ToString(dr["SubDetAttribName2"]));
                        detail.SubDetAttribute.Attribute3.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID3"]), LANRERIAConvert.ToString(dr["SubDetAttribName3"]));
                        detail.SubDetAttribute.Attribute4.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID4"]), LANRERIAConvert.ToString(dr["SubDetAttribName4"]));
                        detail.SubDetAttribute.Attribute5.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID5"]), LANRERIAConvert.ToString(dr["SubDetAttribName5"]));
                        detail.SubDetAttribute.Attribute6.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID6"]), LANRERIAConvert.ToString(dr["SubDetAttribName6"]));
                        detail.SubDetAttribute.Attribute7.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID7"]), LANRERIAConvert.ToString(dr["SubDetAttribName7"]));
                        detail.SubDetAttribute.Attribute8.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID8"]), LANRERIAConvert.ToString(dr["SubDetAttribName8"]));
                        detail.SubDetAttribute.Attribute9.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID9"]), LANRERIAConvert.ToString(dr["SubDetAttribName9"]));
                        detail.SubDetAttribute.Attribute10.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID10"]), LANRERIAConvert.ToString(dr["SubDetAttribName10"]));
                        detail.Remark = LANRERIAConvert.ToString(dr["Remark"]);
                        detail.Quantity = LANRERIAConvert.ToDouble(dr["Quantity"]);
                        detail.CostAllocation = LANRERIAConvert.ToDouble(dr["CostAllocation"]);
                        info.ByProductDetail.Add(detail);
                    }
                }

                // Raw-material rows carry the most fields: lead days, garment settings, component,
                // alternate item, process and operation, and rates. Each one is also matched
                // against the two per-detail sets.
                DataRow[] RawMat_rows = ds.Tables[0].Select("Type = " + (int)BOMType.RawMaterial);
                if (RawMat_rows != null && RawMat_rows.Length > 0)
                {
                    info.RawMaterialDetail = new List<LANRERIAWebBillOfMaterialDetail>();
                    foreach (DataRow dr in RawMat_rows)
                    {
                        LANRERIAWebBillOfMaterialDetail detail = new LANRERIAWebBillOfMaterialDetail();

                        detail.ID = LANRERIAConvert.ToString(dr["ID"]);
                        detail.Item.SetValue(LANRERIAConvert.ToString(dr["ItemID"]), LANRERIAConvert.ToString(dr["ItemName"]));
                        detail.SubItem.SetValue(LANRERIAConvert.ToString(dr["SubItemID"]), LANRERIAConvert.ToString(dr["SubItemName"]));
                        detail.Unit.SetValue(LANRERIAConvert.ToString(dr["UnitID"]), LANRERIAConvert.ToString(dr["UnitName"]));
                        detail.UPC.SetValue(LANRERIAConvert.ToString(dr["UPCID"]), LANRERIAConvert.ToString(dr["UPCName"]));
                        detail.SubDetAttribute.Attribute1.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID1"]), LANRERIAConvert.ToString(dr["SubDetAttribName1"]));
                        detail.SubDetAttribute.Attribute2.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID2"]), LANRERIAConvert.ToString(dr["SubDetAttribName2"]));
                        detail.SubDetAttribute.Attribute3.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID3"]), LANRERIAConvert.ToString(dr["SubDetAttribName3"]));
                        detail.SubDetAttribute.Attribute4.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID4"]), LANRERIAConvert.ToString(dr["SubDetAttribName4"]));
                        detail.SubDetAttribute.Attribute5.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID5"]), LANRERIAConvert.ToString(dr["SubDetAttribName5"]));
                        detail.SubDetAttribute.Attribute6.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID6"]), LANRERIAConvert.ToString(dr["SubDetAttribName6"]));
                        detail.SubDetAttribute.Attribute7.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID7"]), LANRERIAConvert.ToString(dr["SubDetAttribName7"]));
                        detail.SubDetAttribute.Attribute8.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID8"]), LANRERIAConvert.ToString(dr["SubDetAttribName8"]));
                        detail.SubDetAttribute.Attribute9.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID9"]), LANRERIAConvert.ToString(dr["SubDetAttribName9"]));
                        detail.SubDetAttribute.Attribute10.SetValue(LANRERIAConvert.ToString(dr["SubDetAttribID10"]), LANRERIAConvert.ToString(dr["SubDetAttribName10"]));
                        detail.Remark = LANRERIAConvert.ToString(dr["Remark"]);
                        detail.Quantity = LANRERIAConvert.ToDouble(dr["Quantity"]);
                        // LeadDays goes through ToInt32, so the value is held in whole days.
                        detail.LeadDays = LANRERIAConvert.ToInt32(dr["LeadDays"]);

                        // MadeIn and BOMPurchaseType are stored as integers and cast straight to
                        // their enums; the cast has no range check, so an integer with no named
                        // member is still kept as that raw value.
                        detail.GarmentInfo.MadeIn = (LANRERIAGarMadeIn)LANRERIAConvert.ToInt32(dr["MadeIn"]);
                        detail.GarmentInfo.BOMPurchaseType = (FCABOMPurchaseType)LANRERIAConvert.ToInt32(dr["BOMPurchaseType"]);
                        detail.GarmentInfo.GarBOMExtraPer = LANRERIAConvert.ToDouble(dr["GarBOMExtraPer"]);
                        // GarQtyAvg is read as an integer while GarBOMExtraPer above is read as a
                        // double.
                        detail.GarmentInfo.GarQtyAvg = LANRERIAConvert.ToInt32(dr["GarQtyAvg"]);
                        detail.GarmentInfo.Component.SetValue(LANRERIAConvert.ToString(dr["ComponentID"]), LANRERIAConvert.ToString(dr["ComponentName"]));
                        detail.AlternateItemFor.SetValue(LANRERIAConvert.ToString(dr["AlternateItemForID"]), LANRERIAConvert.ToString(dr["AlternateItemForName"]));
                        detail.Process.SetValue(LANRERIAConvert.ToString(dr["ProcessID"]), LANRERIAConvert.ToString(dr["ProcessName"]));
                        detail.Operation.SetValue(LANRERIAConvert.ToString(dr["OperationID"]), LANRERIAConvert.ToString(dr["OperationName"]));

                        // The RMRate column feeds Rate; ProcessRate and ProcessValue are copied as
                        // stored and are not recomputed from quantity here.
                        detail.Rate = LANRERIAConvert.ToDouble(dr["RMRate"]);
                        detail.ProcessRate = LANRERIAConvert.ToDouble(dr["ProcessRate"]);
                        detail.ProcessValue = LANRERIAConvert.ToDouble(dr["ProcessValue"]);

                        // The finish-attribute set is searched once per raw-material row, so the
                        // work grows with raw-material rows times rows in this set.
                        if (!LANRERIAValidateData.IsNotValidDataSet(DetailData))
                        {
                            // Selects the rows whose DetailID equals this row's ID, compared as a
                            // quoted string; for an ID of 42 the filter is "DetailID = '42'".
                            DataRow[] DetailaRows = DetailData.Tables[0].Select("DetailID = '"+detail.ID+"'");
                            if (DetailaRows != null && DetailaRows.Length > 0)
                            {
                                foreach (DataRow ddr in DetailaRows)
                                {
                                    LANRERIAWebGarmentFinishAttributeWiseSubItemDetail info_list = new LANRERIAWebGarmentFinishAttributeWiseSubItemDetail();
                                    // The colour comes from FinishMDAttribute2ID and the size from
                                    // FinishMDAttribute1ID, which is the reverse of the attribute
                                    // numbering; only IDs are set here, no names.
                                    info_list.FinColor.id = LANRERIAConvert.ToString(ddr["FinishMDAttribute2ID"]);
                                    info_list.FinSize.id = LANRERIAConvert.ToString(ddr["FinishMDAttribute1ID"]);
                                    info_list.RMSubItem.SetValue(LANRERIAConvert.ToString(ddr["RMSubItemID"]), LANRERIAConvert.ToString(ddr["RMSubItemName"]));
                                    detail.GarmentInfo.FinishAttributeWiseSubItemDetail.Add(info_list);
                                }
                            }
                        }
                        // Same DetailID match as above, against the size-wise quantity set; each
                        // match adds one size and quantity pair to this row's
                        // FinishSizeWiseQtyDetail.
                        if (!LANRERIAValidateData.IsNotValidDataSet(ColPanel))
                        {
                            DataRow[] ColRows = ColPanel.Tables[0].Select("DetailID = '" + detail.ID + "'");
                            if (ColRows != null && ColRows.Length > 0)
                            {
                                foreach (DataRow cdr in ColRows)
                                {
                                    LANRERIAWebGarmentFinishSizeWiseQtyDetail info_list = new LANRERIAWebGarmentFinishSizeWiseQtyDetail();
                                    info_list.FinSize.id = LANRERIAConvert.ToString(cdr["SizeID"]);
                                    info_list.Qty = LANRERIAConvert.ToDouble(cdr["Qty"]);
                                    detail.GarmentInfo.FinishSizeWiseQtyDetail.Add(info_list);
                                }
                            }
                        }                        
                        // The row is added only after both per-detail lists are filled, so its
                        // entry holds all of its sub-item and size rows.
                        info.RawMaterialDetail.Add(detail);
                    }
                }
                // The whole info object, header plus lists, is serialized to JSON; the lists keep
                // the order the rows had in their tables.
                ret_obj.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(ret_obj);

            }
            catch (Exception ex)
            {
                // Any exception, such as a missing column in a result row, is reported only
                // through its message with status OK.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }
        }

        /// <summary>
        /// Checks that info is not null and that a caller context exists, then hands the save to
        /// the shared business function and returns that function's result object.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_GarStyleVsColor_SizeMapping(LANRERIAWebGarStyleVsColor_SizeMappingInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret_obj);
            if (ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(ret_obj);
            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_GarStyleVsColor_SizeMapping(ext_data, info));
        }

        /// <summary>
        /// Builds the colour, shade and size lists for one style from a single result set whose
        /// Type column marks which list each row belongs to.
        /// </summary>
        public LANRERIAServiceRetObject Display_GarStyleVsColor_SizeMapping(string StyleID)
        {
            if (StyleID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: StyleID"));
            string FWErrorMsg = string.Empty;
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            try
            {
                APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret_obj);
                if (ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(ret_obj);

                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.Display_GarStyleVsColor_SizeMapping, ext_data.db_name, new object[] { StyleID }, false, out FWErrorMsg, true);
                if (!string.IsNullOrWhiteSpace(FWErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, FWErrorMsg));
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Data Not Exist"));

                LANRERIAWebGarStyleVsColor_SizeMappingInfo info_dt = new LANRERIAWebGarStyleVsColor_SizeMappingInfo();
                // StyleID is copied from the request, not from the rows, so the reply echoes the
                // ID that was asked for.
                info_dt.StyleID = StyleID;

                // Rows of type ColorDetail fill ComboDetail, not a list named for colour; each
                // row's ID2 and Name2 columns become one IDName pair.
                DataRow[] data_info_row = ds.Tables[0].Select("Type = " + ((int)LANRERIAMappingType.ColorDetail).ToString());
                if (data_info_row != null && data_info_row.Length > 0)
                {
                    foreach (DataRow dr in data_info_row)
                    {
                        info_dt.ComboDetail.Add(new IDName(LANRERIAConvert.ToString(dr["ID2"]), LANRERIAConvert.ToString(dr["Name2"])));
                    }
                }

                // The same table is filtered again for each mapping type, so a row whose Type
                // matches none of the three kinds is ignored.
                data_info_row = ds.Tables[0].Select("Type = " + ((int)LANRERIAMappingType.ShadeDetail).ToString());
                if (data_info_row != null && data_info_row.Length > 0)
                {
                    foreach (DataRow dr in data_info_row)
                    {
                        info_dt.ShadeDetail.Add(new IDName(LANRERIAConvert.ToString(dr["ID2"]), LANRERIAConvert.ToString(dr["Name2"])));
                    }
                }
                data_info_row = ds.Tables[0].Select("Type = " + ((int)LANRERIAMappingType.SizeDetail).ToString());
                if (data_info_row != null && data_info_row.Length > 0)
                {
                    foreach (DataRow dr in data_info_row)
                    {
                        info_dt.SizeDetail.Add(new IDName(LANRERIAConvert.ToString(dr["ID2"]), LANRERIAConvert.ToString(dr["Name2"])));
                    }
                }


                // A list with no matching rows is left as the info object created it, so an empty
                // group still appears in the JSON.
                ret_obj.JsonDataTable = LANRERIAConvert.ClassToJson(info_dt);
                return LANRERIAWebGenericFunction.ReturnOK(ret_obj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }
        }

        public LANRERIAServiceRetObject SaveUpdate_GarGarmentSizeSetMaster(LANRERIAWebGarGarmentSizeSetMasterInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret_obj);
            if (ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(ret_obj);
            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_GarGarmentSizeSetMaster(ext_data, info));
        }

        /// <summary>
        /// Returns one size set: its master ID, description and inactive flag, and its sizes in
        /// sequence order. Unlike the other display methods it does not reject a null ID.
        /// </summary>
        public LANRERIAServiceRetObject Display_GarGarmentSizeSetMaster(string ID)
        {
            string FWErrorMsg = string.Empty;
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            try
            {
                APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret_obj);
                if (ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(ret_obj);

                // A null ID becomes an empty string, and every single quote is doubled so the
                // value stays inside the quoted SQL literal; for example A'B becomes A''B.
                string safe_id = (ID ?? string.Empty).Replace("'", "''");
                // The query is built as SQL text instead of a named query subtype. The left join
                // keeps size set rows whose SizeID has no MstCommon entry, and their SizeName then
                // comes back null.
                DataSet ds = FWDataFunctions.GetMiscData( " Select GarMstSizeSet.SizeID, MstSize.Name as SizeName, GarMstSizeSet.MasterID, GarMstSizeSet.Description, GarMstSizeSet.Inactive " +
                                                         " From GarMstSizeSet " +
                                                         " Left Outer Join MstCommon MstSize on MstSize.ID = GarMstSizeSet.SizeID " +
                                                         " Where GarMstSizeSet.MasterID = '"+safe_id+"' Order By GarMstSizeSet.Sequence ", ext_data.db_name, out FWErrorMsg, true);
                if (!string.IsNullOrWhiteSpace(FWErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, FWErrorMsg));
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Data Not Exist"));

                LANRERIAWebGarGarmentSizeSetMasterInfo GarSizeInfo = new LANRERIAWebGarGarmentSizeSetMasterInfo();

                // Every row repeats the master's ID, description and Inactive value, so the header
                // is read once from the first row.
                DataRow drh = ds.Tables[0].Rows[0];
                GarSizeInfo.ID = LANRERIAConvert.ToString(drh["MasterID"]);
                GarSizeInfo.Name = LANRERIAConvert.ToString(drh["Description"]);
                // Inactive is true only when the stored value converts to exactly 1; any other
                // number gives false.
                GarSizeInfo.Inactive = LANRERIAConvert.ToInt32(drh["Inactive"]) == 1;

                // Each row adds one size; because the query orders by Sequence, SizeList keeps
                // that order.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    GarSizeInfo.SizeList.Add(new IDName(LANRERIAConvert.ToString(dr["SizeID"]), LANRERIAConvert.ToString(dr["SizeName"])));
                }
                ret_obj.JsonDataTable = LANRERIAConvert.ClassToJson(GarSizeInfo);
                return LANRERIAWebGenericFunction.ReturnOK(ret_obj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }
        }

        /// <summary>
        /// Returns the measurement sheet for a style as a plain JSON table, with no info object
        /// built from it.
        /// </summary>
        public LANRERIAServiceRetObject DisplayGarMstMeasurementSheet(string StyleID)
        {
            if (StyleID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: StyleID"));
            string FWErrorMsg = string.Empty;
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            try
            {
                APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret_obj);
                if (ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(ret_obj);

                // The server's current local time is passed as the second query parameter along
                // with the style ID, so the rows returned can depend on when the call is made.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayGarMstMeasurementSheet, ext_data.db_name, new object[] { StyleID, DateTime.Now },false, out FWErrorMsg, true);
                if (!string.IsNullOrWhiteSpace(FWErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, FWErrorMsg));
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Data Not Exist"));

                // Only the first table of the set is serialized; any further tables the query
                // returns are dropped.
                ret_obj.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(ret_obj);


            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }
            
        }

        /// <summary>
        /// NewMode is passed through unchanged to the shared save function, along with the caller
        /// context and info, and that function's result is returned.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_GarStyleFabricElementAnalysis(bool NewMode, LANRERIAWebGarStyleFabricElementAnalysisInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            LANRERIAServiceRetObject ret_obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            APIExtendedData ext_data = APIExtendedData.GetExtendedData(ret_obj);
            if (ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(ret_obj);
            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_GarStyleFabricElementAnalysis(ext_data, NewMode, info));
        }
    }
}
