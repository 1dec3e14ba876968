/*
 * Saves budget template master rows, and loads one item master record with its related data for
 * display. SaveUpdate_BudgetTemplate walks a list of rows one at a time. It sends New and Modified
 * rows to the shared SaveMaster routine, deletes Deleted rows, and stops at the first failed save.
 * Display_Item builds an item object from queries run in sequence: the main item row, party
 * mappings, division mapping, the extension row of attributes and user fields, and finally the
 * shared master fields. Display_Item reports errors as a null result plus a message in the out
 * parameter, never as a thrown exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using LANRERIAIntUtility;
using MySql.Data.MySqlClient;

namespace SyreZa
{
    /// <summary>
    /// This should not be accessed from outside of SyreZa
    /// </summary>
    internal static partial class FWSaveDisplayMasterFunction
    {
        /// <summary>
        /// Persists a batch of budget template rows according to each row's RowStatus and returns a
        /// result object. Rows are handled in list order. When a save fails, its result is returned
        /// at once, and rows earlier in the list have already gone through SaveMaster. Rows whose
        /// status is neither New, Modified nor Deleted are skipped without any call.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_BudgetTemplate(APIExtendedData apiData, List<LANRERIAWebBudgetTemplateInfo> info_list)
        {
            // A null list is rejected before any database work. An empty list skips the loop and
            // reaches the OK return at the end.
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            // Holds the latest SaveMaster result. It is only returned directly when a save fails;
            // success paths build a fresh OK object instead.
            LANRERIAServiceRetObject saveRet = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataList = new List<SetDataInfo>();
            string strError = string.Empty;
            try
            {
                foreach (var info in info_list)
                {
                    // New and Modified rows share one save path. The difference between them is
                    // carried only by the NewMode flag set below.
                    if (info.RowStatus == LANRERIARowStatus.New || info.RowStatus == LANRERIARowStatus.Modified)
                    {
                        // Runs before the parameters are built, so the query receives the cleaned
                        // and defaulted values rather than the raw input.
                        info.SetDefaultValuesAndCleanData();
                        dataList.Clear();
                        // Parameters are passed to SaveMstBudgetTemplate in this fixed order: ID,
                        // name, inactive flag, master type, the two Y-axis levels, X-axis, then
                        // branch-wise, division-wise and carry-over values. Inactive becomes 1 or
                        // 0, and the enum fields are cast to their integer values. Reordering
                        // these entries changes which value the query receives in each position.
                        dataList.Add(new SetDataInfo(DatabaseType.MySql, FCADBQueries.LANRERIASetQuerySubType.SaveMstBudgetTemplate, new QueryParamML(ParamTypeML.ID, info.CommonInfo.ID), new QueryParamML(ParamTypeML.String, info.CommonInfo.Name), new QueryParamML(ParamTypeML.Int32, info.CommonInfo.Inactive ? 1 : 0),
                        new QueryParamML(ParamTypeML.Int32, (int)info.CommonInfo.MasterType), new QueryParamML(ParamTypeML.Int32, (int)info.YAxisLevel1), new QueryParamML(ParamTypeML.Int32, (int)info.YAxisLevel2),
                        new QueryParamML(ParamTypeML.Int32, (int)info.XAxis), new QueryParamML(ParamTypeML.Int32, info.BranchWise), new QueryParamML(ParamTypeML.Int32, info.DivisionWise), new QueryParamML(ParamTypeML.Int32, info.CarryOverBalance)));

                        // SaveMaster takes CommonInfo as an argument, so this flag is set just
                        // before the call. It is true for New rows and false for Modified rows.
                        info.CommonInfo.NewMode = (info.RowStatus == LANRERIARowStatus.New);
                        // dataList is created once outside the loop and cleared for each row, so
                        // each SaveMaster call receives only the SetDataInfo entry of its own row.
                        saveRet = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, dataList);
                        // The first non-OK result ends the whole batch. Rows after the failing one
                        // are neither saved nor deleted.
                        if (saveRet.ReturnCode != LANRERIAServiceError.OK)
                            return saveRet;
                    }
                    else if (info.RowStatus == LANRERIARowStatus.Deleted)
                    {
                        // Deletion uses the row's master type and ID, the current local time
                        // converted to a date-time string, and an empty final argument. Its return
                        // value is not checked, so this branch never stops the loop.
                        FWDataFunctions.Delete_Document(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID, LANRERIAConvert.ToDateTimeString(DateTime.Now), "");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the loop becomes an Error result carrying the exception
                // message. It is passed through ReturnWithQuery, the same wrapper used for the
                // success return.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }

            // Reached only when every processed row saved without error, including when the list
            // is empty.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
        }

        /// <summary>
        /// Loads the item with the given ID and returns a filled info object, or null. Null with a
        /// message in strErrorInfo means a query failed or an exception was thrown. Null with
        /// strErrorInfo left blank means the main query returned a dataset that failed
        /// IsNotValidDataSet. The four queries run in a fixed order, and the mapping step depends
        /// on flags read from the main row.
        /// </summary>
        internal static LANRERIAWebItemMasterInfo Display_Item(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            // The out parameter must be assigned on every path. Starting it empty lets callers
            // treat a blank message with a null result as the no-data case.
            strErrorInfo = string.Empty;

            LANRERIAServiceRetObject saveRet = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                // The ID is passed as the single query argument of DisplayMstItem against the
                // request's database.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstItem, apiData.db_name, new object[] { ID }, false, out strErrorInfo);
                // A non-blank error text from GetData ends the load, and that text stays in
                // strErrorInfo for the caller.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return null;

                // Only the first row of the first table is read. Any further rows are ignored.
                DataRow dr = ds.Tables[0].Rows[0];
                LANRERIAWebItemMasterInfo info = new LANRERIAWebItemMasterInfo();

                info.CommonInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
                // Integer columns are cast directly to enum types here and below. A stored number
                // with no matching enum member still produces a value, just without a named
                // constant.
                info.CommonInfo.MasterType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["MasterType"]);
                info.SubGroup.SetValue(LANRERIAConvert.ToString(dr["SubGroupID"]), LANRERIAConvert.ToString(dr["SubGroupName"]));
                info.SubGroupCode = LANRERIAConvert.ToString(dr["SubGroupCode"]);
                info.Group.SetValue(LANRERIAConvert.ToString(dr["GroupID"]), LANRERIAConvert.ToString(dr["GroupName"]));
                info.GroupCode = LANRERIAConvert.ToString(dr["GroupCode"]);
                info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);
                info.Properties.AdditionalPerAllowed = LANRERIAConvert.ToDouble(dr["AdditionalPerAllowed"]);
                // The PhantomItem column feeds BillOfMaterialOption, so the column and property
                // names differ.
                info.Properties.BillOfMaterialOption = (LANRERIABillOfMaterialOption)LANRERIAConvert.ToInt32(dr["PhantomItem"]);
                info.Properties.GenerateUniqueSerialNo = LANRERIAConvert.ToBoolean(dr["UniqueSerialNo"]);
                info.Properties.SkipStockChecking = LANRERIAConvert.ToBoolean(dr["SkipStockChecking"]);
                info.Properties.AllowChangeInRate = LANRERIAConvert.ToBoolean(dr["AllowChangeInRate"]);
                info.Properties.RateInclusiveOfTax = LANRERIAConvert.ToBoolean(dr["RateInclusiveOfTax"]);
                info.MiscInfo.AutoRequisitionOnLevel = LANRERIAConvert.ToBoolean(dr["AutoRequisitionOnLevel"]);
                info.Properties.GrossTareApplicable = LANRERIAConvert.ToBoolean(dr["GrossTareApplicable"]);
                info.Properties.BatchApplicable = LANRERIAConvert.ToBoolean(dr["BatchwiseInventory"]);
                info.Properties.BatchwiseRate = LANRERIAConvert.ToBoolean(dr["BatchwiseRate"]);
                info.Properties.IsNonInventory = LANRERIAConvert.ToBoolean(dr["NonInventory"]);
                info.Properties.IsCompositeItem = LANRERIAConvert.ToBoolean(dr["CompositeItem"]);
                info.Properties.RequiredENCode = LANRERIAConvert.ToBoolean(dr["RequiredENCode"]);
                info.Properties.ENCode = LANRERIAConvert.ToString(dr["ENCode"]);
                info.Properties.CostSheetID = LANRERIAConvert.ToString(dr["CostSheetID"]);
                info.ProceeVariable.SubItemLevel = (LANRERIASubItemLevel)LANRERIAConvert.ToInt32(dr["SubItemLevel"]);
                info.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                // Code fills itself from the whole row rather than from one named column.
                info.CommonInfo.Code.Display(dr);
                info.CommonInfo.FLName = LANRERIAConvert.ToString(dr["FLName"]);
                info.PrintName = LANRERIAConvert.ToString(dr["PrintName"]);
                info.Properties.Category = (LANRERIAItemMasterCategory)LANRERIAConvert.ToInt32(dr["Category"]);
                info.Properties.ServiceType = (LANRERIAItemServiceType)LANRERIAConvert.ToInt32(dr["ServiceType"]);
                info.MiscInfo.Stage = (LANRERIAFinishItemStage)LANRERIAConvert.ToInt32(dr["Stage"]);
                info.Properties.AllowZeroRate = (LANRERIAItemAllowZeroRate)LANRERIAConvert.ToInt32(dr["AllowZeroRate"]);
                info.Garment.FinishAttributeInBOMMatrix = (LANRERIAGarBOMBasedOnStyle)LANRERIAConvert.ToInt32(dr["FinishAttributeInBOMMatrix"]);
                info.MiscInfo.AlternateItem.id = LANRERIAConvert.ToString(dr["AlternateItemID"]);
                info.POS.MarkupRatePer = LANRERIAConvert.ToDouble(dr["MarkupRatePer"]);
                info.MiscInfo.AlternateQty = LANRERIAConvert.ToDouble(dr["AlternateQty"]);
                info.Properties.GrandPackUnit.SetValue(LANRERIAConvert.ToString(dr["GrandPackUnitID"]), LANRERIAConvert.ToString(dr["GrandPackUnit"]));
                info.Properties.PackUnit.SetValue(LANRERIAConvert.ToString(dr["PackUnitID"]), LANRERIAConvert.ToString(dr["PackUnit"]));
                info.Properties.RateUnit.SetValue(LANRERIAConvert.ToString(dr["RateUnitID"]), LANRERIAConvert.ToString(dr["RateUnitName"]));
                info.Properties.PurchaseRateUnit.SetValue(LANRERIAConvert.ToString(dr["PurchaseRateUnitID"]), LANRERIAConvert.ToString(dr["PurchaseRateUnitName"]));
                info.Properties.SalesUnit.SetValue(LANRERIAConvert.ToString(dr["SalesUnitID"]), LANRERIAConvert.ToString(dr["SalesUnit"]));
                info.Properties.PurchaseUnit.SetValue(LANRERIAConvert.ToString(dr["PurchaseUnitID"]), LANRERIAConvert.ToString(dr["PurchaseUnit"]));
                // The unit name is read from the InventryUnit column, spelled as the query returns
                // it, while the ID comes from InventoryUnitID.
                info.Properties.InventoryUnit.SetValue(LANRERIAConvert.ToString(dr["InventoryUnitID"]), LANRERIAConvert.ToString(dr["InventryUnit"]));
                info.Properties.RateFactor = LANRERIAConvert.ToDouble(dr["RateFactor"]);
                info.Properties.ProcurementType = (LANRERIAItemProcurementType)LANRERIAConvert.ToInt32(dr["ProcurementType"]);
                info.Properties.ValuationMethod = (LANRERIAStockValuation)LANRERIAConvert.ToInt32(dr["ValuationMethod"]);
                info.Properties.DefaultLeadTime = LANRERIAConvert.ToInt32(dr["DefaultLeadTime"]);
                info.Properties.OrderMultiple = LANRERIAConvert.ToInt32(dr["OrderMultiple"]);
                info.MiscInfo.PalletPrefix = LANRERIAConvert.ToString(dr["PalletPrefix"]);
                info.Properties.MinRate = LANRERIAConvert.ToDouble(dr["MinRate"]);
                info.Properties.MaxRate = LANRERIAConvert.ToDouble(dr["MaxRate"]);
                info.Garment.GarmentType.id = LANRERIAConvert.ToString(dr["GarmentTypeID"]);
                info.Mobile.IMEIBankType.id = LANRERIAConvert.ToString(dr["IMEIBankTypeID"]);
                info.Properties.HSNCode.SetValue(LANRERIAConvert.ToString(dr["HSNCodeID"]), LANRERIAConvert.ToString(dr["HSNCodeName"]));
                info.Garment.SKUDesigner.id = LANRERIAConvert.ToString(dr["SKUDesignerID"]);
                info.Garment.SizeSet.id = LANRERIAConvert.ToString(dr["SizeSetID"]);
                info.Garment.PackingType = (LANRERIAPackingType)LANRERIAConvert.ToInt32(dr["PackingType"]);
                info.MiscInfo.Length = LANRERIAConvert.ToDouble(dr["Length"]);
                info.MiscInfo.Height = LANRERIAConvert.ToDouble(dr["Height"]);
                info.MiscInfo.Width = LANRERIAConvert.ToDouble(dr["Width"]);
                info.MiscInfo.Volume = LANRERIAConvert.ToDouble(dr["Volume"]);
                info.MiscInfo.Weight = LANRERIAConvert.ToDouble(dr["Weight"]);
                info.MiscInfo.WeightCBM = LANRERIAConvert.ToDouble(dr["WeightCBM"]);
                info.MiscInfo.MinWeight = LANRERIAConvert.ToDouble(dr["MinWeight"]);
                info.MiscInfo.DepreciationMonth = LANRERIAConvert.ToInt32(dr["DepreciationMonth"]);
                info.Properties.SalesReturnDays = LANRERIAConvert.ToInt32(dr["SalesReturnDays"]);
                info.MappingCode = LANRERIAConvert.ToString(dr["MappingCode"]);
                info.Properties.Brand.id = LANRERIAConvert.ToString(dr["BrandID"]);
                info.Contract.ProjectGroup.id = LANRERIAConvert.ToString(dr["ProjectGroupID"]);
                info.Properties.SubItemApplicable = LANRERIAConvert.ToBoolean(dr["SubItem"]);
                // The Quantity column holds the QuantityInput mode as an integer, not a quantity
                // amount.
                info.Properties.QuantityInput = (LANRERIAQuantityInput)LANRERIAConvert.ToInt32(dr["Quantity"]);
                info.Properties.ItemType.id = LANRERIAConvert.ToString(dr["ItemTypeID"]);
                info.Remark = LANRERIAConvert.ToString(dr["Remark"]);
                info.MiscInfo.BundleQty = LANRERIAConvert.ToDouble(dr["BundleQty"]);
                info.Garment.NoOfColors = LANRERIAConvert.ToDouble(dr["NoOfColors"]);
                info.MiscInfo.GSTTaxOverrideAmount = LANRERIAConvert.ToDouble(dr["GSTTaxOverrideAmount"]);
                info.MiscInfo.GSTTaxOverride.id = LANRERIAConvert.ToString(dr["GSTTaxOverrideID"]);
                info.Properties.ReverseInputNotApplicable = LANRERIAConvert.ToBoolean(dr["ReverseInputNotApplicable"]);
                info.Properties.UPCApplicable = LANRERIAConvert.ToBoolean(dr["UPCApplicable"]);
                info.Properties.PackVsStock = LANRERIAConvert.ToDouble(dr["PackVsStock"]);
                info.Properties.GPackVsPack = LANRERIAConvert.ToDouble(dr["GPackVsPack"]);
                info.MiscInfo.LotSize = LANRERIAConvert.ToDouble(dr["LotSize"]);
                info.MiscInfo.SampleSize = LANRERIAConvert.ToDouble(dr["SampleSize"]);
                // ProductionStage is filled from the JewelryType column.
                info.MiscInfo.ProductionStage = (FCARMProductionType)LANRERIAConvert.ToInt32(dr["JewelryType"]);
                info.Garment.GarmentItemType = (LANRERIAGarmentItemType)LANRERIAConvert.ToInt32(dr["GarmentItemType"]);
                info.MiscInfo.Process.id = LANRERIAConvert.ToString(dr["ProcessID"]);
                info.Properties.MultiDetLength = LANRERIAConvert.ToInt32(dr["MultiDetLength"]);
                info.Garment.CustomerBrand.id = LANRERIAConvert.ToString(dr["CustomerBrandID"]);
                info.Properties.QualtityParameterTemplate.id = LANRERIAConvert.ToString(dr["QualtityParameterTemplateID"]);
                // The as cast yields null for a DBNull or any non-byte-array value, and that null
                // is what gets handed to ToBase64String.
                info.ItemImage = LANRERIAConvert.ToBase64String(dr["ItemImage"] as byte[]);
                // VendorSpecific, CustomerSpecific and ProjectSpecific are read here, before the
                // mapping block. The mapping block uses them to decide which ID lists to keep, so
                // this order must be preserved.
                info.MiscInfo.VendorSpecific = LANRERIAConvert.ToBoolean(dr["VendorSpecific"]);
                info.MiscInfo.CustomerSpecific = LANRERIAConvert.ToBoolean(dr["CustomerSpecific"]);
                info.Contract.ProjectSpecific = LANRERIAConvert.ToBoolean(dr["ProjectSpecific"]);

                #region Get Mapping List
                // SelectItemPartyMapping takes an extra condition fragment rather than a plain ID
                // value. The ID is escaped with MySqlHelper.EscapeString so a quote in it stays
                // inside the quoted literal, and a null ID becomes an empty string.
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectItemPartyMapping, apiData.db_name, new object[] { " And ItemID = '" + MySqlHelper.EscapeString(info.CommonInfo.ID ?? string.Empty) + "'" }, false, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                // When the mapping query returns no valid data, the Mapped ID properties are left
                // as the info object created them.
                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    // Each list collects MasterIDs, each followed by a comma. Customer rows go to
                    // CustomerList, Vendor rows to VendorList, and Common rows to both. Every
                    // other PartyType value goes to ProjectList. Example: rows (Customer, C1),
                    // (Common, X9), (Vendor, V2) give CustomerList "C1,X9," and VendorList
                    // "X9,V2,".
                    StringBuilder CustomerList = new StringBuilder(string.Empty);
                    StringBuilder VendorList = new StringBuilder(string.Empty);
                    StringBuilder ProjectList = new StringBuilder(string.Empty);
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // The enum member is compared through GetHashCode. For an int-based enum
                        // this is its numeric value, which is what the PartyType column stores.
                        if (LANRERIAConvert.ToInt32(row["PartyType"]) == LANRERIABusinessPartnerType.Customer.GetHashCode())
                            CustomerList.Append((LANRERIAConvert.ToString(row["MasterID"]) + ","));
                        else if (LANRERIAConvert.ToInt32(row["PartyType"]) == LANRERIABusinessPartnerType.Vendor.GetHashCode())
                            VendorList.Append((LANRERIAConvert.ToString(row["MasterID"]) + ","));
                        else if (LANRERIAConvert.ToInt32(row["PartyType"]) == LANRERIABusinessPartnerType.Common.GetHashCode())
                        {
                            // A Common party is mapped on both the customer side and the vendor
                            // side, so it appears in both lists.
                            CustomerList.Append((LANRERIAConvert.ToString(row["MasterID"]) + ","));
                            VendorList.Append((LANRERIAConvert.ToString(row["MasterID"]) + ","));
                        }
                        else
                            ProjectList.Append((LANRERIAConvert.ToString(row["MasterID"]) + ","));
                    }

                    // Collected IDs are kept only when the matching specific flag is true.
                    // Otherwise the string is built but discarded.
                    if (info.MiscInfo.CustomerSpecific)
                        info.MiscInfo.MappedCustomerIDs = CustomerList.ToString();
                    if (info.MiscInfo.VendorSpecific)
                        info.MiscInfo.MappedVendorIDs = VendorList.ToString();
                    if (info.Contract.ProjectSpecific)
                        info.Contract.MappedProjectIDs = ProjectList.ToString();
                }
                #endregion

                // Division mapping is fetched as a single string by the common mapping helper,
                // keyed by the item ID with type UnderDivisionWise.
                info.Properties.UnderDivisionIDs = FWDataFunctions.GetCommonMappingString(apiData, info.CommonInfo.ID, LANRERIAMappingType.UnderDivisionWise, out strErrorInfo);


                /***** Get Display Extin *****/
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstItemExtin, apiData.db_name, new object[] { info.CommonInfo.ID }, false, out strErrorInfo);
                // Covers the extension query, which uses the item ID already read from the main
                // row, not the ID argument.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;
                // The extension row is optional. If it is missing or invalid, attributes, UDF
                // fields, sub-detail and multi-detail flags and warranty fields keep their
                // defaults, and the item is still returned.
                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    // As with the main query, only the first extension row is used.
                    DataRow drEx = ds.Tables[0].Rows[0];

                    // Each of the ten attributes is set from an ID column AttribIDn and a display
                    // column Attribn with the same number n.
                    info.ItemAttribute.Attribute1.SetValue(LANRERIAConvert.ToString(drEx["AttribID1"]), LANRERIAConvert.ToString(drEx["Attrib1"]));
                    info.ItemAttribute.Attribute2.SetValue(LANRERIAConvert.ToString(drEx["AttribID2"]), LANRERIAConvert.ToString(drEx["Attrib2"]));
                    info.ItemAttribute.Attribute3.SetValue(LANRERIAConvert.ToString(drEx["AttribID3"]), LANRERIAConvert.ToString(drEx["Attrib3"]));
                    info.ItemAttribute.Attribute4.SetValue(LANRERIAConvert.ToString(drEx["AttribID4"]), LANRERIAConvert.ToString(drEx["Attrib4"]));
                    info.ItemAttribute.Attribute5.SetValue(LANRERIAConvert.ToString(drEx["AttribID5"]), LANRERIAConvert.ToString(drEx["Attrib5"]));
                    info.ItemAttribute.Attribute6.SetValue(LANRERIAConvert.ToString(drEx["AttribID6"]), LANRERIAConvert.ToString(drEx["Attrib6"]));
                    info.ItemAttribute.Attribute7.SetValue(LANRERIAConvert.ToString(drEx["AttribID7"]), LANRERIAConvert.ToString(drEx["Attrib7"]));
                    info.ItemAttribute.Attribute8.SetValue(LANRERIAConvert.ToString(drEx["AttribID8"]), LANRERIAConvert.ToString(drEx["Attrib8"]));
                    info.ItemAttribute.Attribute9.SetValue(LANRERIAConvert.ToString(drEx["AttribID9"]), LANRERIAConvert.ToString(drEx["Attrib9"]));
                    info.ItemAttribute.Attribute10.SetValue(LANRERIAConvert.ToString(drEx["AttribID10"]), LANRERIAConvert.ToString(drEx["Attrib10"]));

                    // Extin1 to Extin20 map one-to-one to UDF1 to UDF20.
                    info.Extin.UDF1 = LANRERIAConvert.ToString(drEx["Extin1"]);
                    info.Extin.UDF2 = LANRERIAConvert.ToString(drEx["Extin2"]);
                    info.Extin.UDF3 = LANRERIAConvert.ToString(drEx["Extin3"]);
                    info.Extin.UDF4 = LANRERIAConvert.ToString(drEx["Extin4"]);
                    info.Extin.UDF5 = LANRERIAConvert.ToString(drEx["Extin5"]);

                    info.Extin.UDF6 = LANRERIAConvert.ToString(drEx["Extin6"]);
                    info.Extin.UDF7 = LANRERIAConvert.ToString(drEx["Extin7"]);
                    info.Extin.UDF8 = LANRERIAConvert.ToString(drEx["Extin8"]);
                    info.Extin.UDF9 = LANRERIAConvert.ToString(drEx["Extin9"]);
                    info.Extin.UDF10 = LANRERIAConvert.ToString(drEx["Extin10"]);

                    info.Extin.UDF11 = LANRERIAConvert.ToString(drEx["Extin11"]);
                    info.Extin.UDF12 = LANRERIAConvert.ToString(drEx["Extin12"]);
                    info.Extin.UDF13 = LANRERIAConvert.ToString(drEx["Extin13"]);
                    info.Extin.UDF14 = LANRERIAConvert.ToString(drEx["Extin14"]);
                    info.Extin.UDF15 = LANRERIAConvert.ToString(drEx["Extin15"]);

                    info.Extin.UDF16 = LANRERIAConvert.ToString(drEx["Extin16"]);
                    info.Extin.UDF17 = LANRERIAConvert.ToString(drEx["Extin17"]);
                    info.Extin.UDF18 = LANRERIAConvert.ToString(drEx["Extin18"]);
                    info.Extin.UDF19 = LANRERIAConvert.ToString(drEx["Extin19"]);
                    info.Extin.UDF20 = LANRERIAConvert.ToString(drEx["Extin20"]);

                    // Ten sub-detail flags come from SDApplicable1 to SDApplicable10. Only five
                    // multi-detail flags follow, from MDApplicable1 to MDApplicable5.
                    info.Properties.SubDetailAttribute1Applicable = LANRERIAConvert.ToBoolean(drEx["SDApplicable1"]);
                    info.Properties.SubDetailAttribute2Applicable = LANRERIAConvert.ToBoolean(drEx["SDApplicable2"]);
                    info.Properties.SubDetailAttribute3Applicable = LANRERIAConvert.ToBoolean(drEx["SDApplicable3"]);
                    info.Properties.SubDetailAttribute4Applicable = LANRERIAConvert.ToBoolean(drEx["SDApplicable4"]);
                    info.Properties.SubDetailAttribute5Applicable = LANRERIAConvert.ToBoolean(drEx["SDApplicable5"]);
                    info.Properties.SubDetailAttribute6Applicable = LANRERIAConvert.ToBoolean(drEx["SDApplicable6"]);
                    info.Properties.SubDetailAttribute7Applicable = LANRERIAConvert.ToBoolean(drEx["SDApplicable7"]);
                    info.Properties.SubDetailAttribute8Applicable = LANRERIAConvert.ToBoolean(drEx["SDApplicable8"]);
                    info.Properties.SubDetailAttribute9Applicable = LANRERIAConvert.ToBoolean(drEx["SDApplicable9"]);
                    info.Properties.SubDetailAttribute10Applicable = LANRERIAConvert.ToBoolean(drEx["SDApplicable10"]);

                    info.Properties.MultiDetailAttribute1Applicable = LANRERIAConvert.ToBoolean(drEx["MDApplicable1"]);
                    info.Properties.MultiDetailAttribute2Applicable = LANRERIAConvert.ToBoolean(drEx["MDApplicable2"]);
                    info.Properties.MultiDetailAttribute3Applicable = LANRERIAConvert.ToBoolean(drEx["MDApplicable3"]);
                    info.Properties.MultiDetailAttribute4Applicable = LANRERIAConvert.ToBoolean(drEx["MDApplicable4"]);
                    info.Properties.MultiDetailAttribute5Applicable = LANRERIAConvert.ToBoolean(drEx["MDApplicable5"]);

                    info.MiscInfo.WarrantyApplicable = LANRERIAConvert.ToBoolean(drEx["WarrantyApplicable"]);
                    info.MiscInfo.WarrantyPeriod = LANRERIAConvert.ToInt32(drEx["WarrantyPeriod"]);
                    info.MiscInfo.WarrantyType.id = LANRERIAConvert.ToString(drEx["WarrantyTypeID"]);
                    info.MiscInfo.WarrantyTerms = LANRERIAConvert.ToString(drEx["WarrantyTerms"]);
                    // The warranty service type is stored as an integer and cast to its enum, like
                    // the enum fields of the main row.
                    info.MiscInfo.WarrantyServiceType = (LANRERIAWarrantyServiceType)LANRERIAConvert.ToInt32(drEx["WarrantyServiceType"]);
                }
                /***** End *****/

                //common
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(apiData, info.CommonInfo, out strErrorInfo);
                // The shared master fields are loaded last, into the same CommonInfo object. A
                // failure here discards everything loaded so far and returns null with the
                // message.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                return info;
            }
            catch (Exception ex)
            {
                // Exceptions from any query or conversion are turned into a null result, with the
                // exception message in the out parameter, so callers receive no thrown exception.
                strErrorInfo = ex.Message;
                return null;
            }
        }
    }
}
