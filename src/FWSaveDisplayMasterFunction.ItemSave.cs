/*
 * Saves one item master record by validating it, assigning its code number and approval
 * requirement, and then queuing a long list of parameterised database operations that are handed
 * to a shared master-save routine. The work happens in SaveUpdate_Item in a fixed order: company
 * setup lookup, validation, numbering, authorization, JSON snapshot, then queued writes for the
 * item row, its extra-info row, division mapping, customer, vendor and project mapping, an
 * optional two-line BOM, and an optional garment size mapping. All these writes build up in one
 * list, sqlDataSetQuery, which SaveMaster receives together with the authorization info. After
 * that the list is cleared and reused for an optional UPC update batch, and the cached item master
 * entry for this ID is dropped so later reads reload it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FCAIntUtility; using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {
        

        /// <summary>
        /// Returns NoError only when every step succeeds; any failed step returns its own error
        /// object at once, so queries queued so far are never handed to SaveMaster. Several early
        /// returns go through FWUtilityFunction.ReturnWithQuery, while results from validation,
        /// numbering and SaveMaster are returned as they are. Any exception, including a bad Base64
        /// image or a null nested property, ends up in the catch block and is returned as an Error
        /// carrying the exception message.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Item(APIExtendedData apiData,LANRERIAWebItemMasterInfo info)
        {
            // A null info is rejected before anything else because every later step dereferences
            // it.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // Starts as a generic Error so nothing can look like success by accident; each call
            // below overwrites it, and the method checks it straight after.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            // Collects every write for the save so that one call can apply them together; the
            // order of entries matters because the delete queries are added ahead of the inserts
            // they clear the way for.
            List<SetDataInfo> sqlDataSetQuery = new List<SetDataInfo>();

            // Shared out-parameter for the lookups below; after each call that fills it, any
            // non-blank text counts as a failure.
            string strErr = string.Empty;

            try
            {

                // The company and division setup is read once and decides several branches later
                // on: whether the foreign-language name is kept, which BOM menu code is used,
                // whether size mapping runs, and whether the UPC batch runs.
                FCANCompanyDivisionSetup ds = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErr);
                // A blank or whitespace-only message means success; any other text stops the save
                // before validation runs.
                if (!string.IsNullOrWhiteSpace(strErr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject (LANRERIAServiceError.Error, strErr));

                //cr20210405_1612 - validation moved into validation function.
                ret = LANRERIAWebDocumentValidation.ValidateItemMaster(apiData, info);
                // Validation failures are returned as ValidateItemMaster produced them, without
                // the ReturnWithQuery wrapper.
                if (ret.ReturnCode != LANRERIAServiceError.NoError)
                    return ret;


                //cr20210405_1613 - clean-up code. Moved to SetMasterNumber function.
                ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                // Numbering runs after validation and before the item row is built, so the Code
                // prefix, number and combined voucher number written below hold whatever this call
                // set.
                if(ret.ReturnCode != LANRERIAServiceError.NoError)
                    return ret;

                //cr20210405_1614 - clean-up code. Moved out to new funtion
                LANRERIAWebVoucherAuthorizationInfo auth = info.InputFor_VoucherAuthorizationInfo();
                
                //cr20210405_1617 - removed bool variable to get IsApproved and used ref variable value to validate in the code.
                //No changes in code, just refectoring
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, auth, info.CommonInfo, out strErr);
                // Same error convention as before: a non-empty strErr from
                // SetMasterAuthRequirement aborts with that text as the message.
                if (!string.IsNullOrWhiteSpace(strErr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErr));

                // The JSON snapshot of the whole info object is taken after numbering and
                // authorization setup and before the queries are built, so it holds whatever those
                // calls changed on info but no later change.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // Parameters are positional, so their order and count must match the SaveMstItem
                // query exactly; inserting or removing one shifts every later column. Inactive
                // becomes 1 or 0, enums are sent both as their integer value and as their name,
                // and the foreign-language name is replaced by an empty string unless
                // multi-language is set to Yes. The last parameter decodes ItemImage from Base64;
                // text that is not valid Base64 makes Convert.FromBase64String throw, and the
                // catch block turns that into an Error result.
                sqlDataSetQuery.Add(new SetDataInfo(DatabaseType.WmsDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveMstItem
                    , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                    , new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0)
                    , new QueryParamML(ParamTypeML.String, info.CommonInfo.Name)
                    , new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber)
                    , new QueryParamML(ParamTypeML.String, ds.General.MultiLanguageApplicable != LANRERIAYesNo.Yes ? string.Empty : info.CommonInfo.FLName)
                    , new QueryParamML(ParamTypeML.String, info.PrintName)
                    , new QueryParamML(ParamTypeML.Guid, info.SubGroup.id)
                    , new QueryParamML(ParamTypeML.Int, 0)
                    , new QueryParamML(ParamTypeML.String, "")
                    , new QueryParamML(ParamTypeML.Int, (int)info.Properties.Category)
                    , new QueryParamML(ParamTypeML.String, info.Properties.Category.ToString())
                    , new QueryParamML(ParamTypeML.Int, 0)
                    , new QueryParamML(ParamTypeML.Guid, "")
                    , new QueryParamML(ParamTypeML.Guid, info.Properties.GrandPackUnit.id)
                    , new QueryParamML(ParamTypeML.Guid, info.Properties.PackUnit.id)
                    , new QueryParamML(ParamTypeML.Guid, info.Properties.SalesUnit.id)
                    , new QueryParamML(ParamTypeML.Guid, info.Properties.PurchaseUnit.id)
                    , new QueryParamML(ParamTypeML.Guid, info.Properties.InventoryUnit.id)
                    , new QueryParamML(ParamTypeML.Double, info.Properties.RateFactor)
                    , new QueryParamML(ParamTypeML.Int, (int)info.Properties.ProcurementType)
                    , new QueryParamML(ParamTypeML.String, info.Properties.ProcurementType.ToString())
                    , new QueryParamML(ParamTypeML.Int, (int)info.Properties.ValuationMethod)
                    , new QueryParamML(ParamTypeML.String, info.Properties.ValuationMethod.ToString())
                    , new QueryParamML(ParamTypeML.Double, info.Properties.DefaultLeadTime)
                    , new QueryParamML(ParamTypeML.Double, info.Properties.OrderMultiple)
                    , new QueryParamML(ParamTypeML.Int, (int)info.Properties.BillOfMaterialOption)
                    , new QueryParamML(ParamTypeML.Double, info.MiscInfo.Length)
                    , new QueryParamML(ParamTypeML.Double, info.MiscInfo.Height)
                    , new QueryParamML(ParamTypeML.Double, info.MiscInfo.Width)
                    , new QueryParamML(ParamTypeML.Double, info.MiscInfo.Volume)
                    , new QueryParamML(ParamTypeML.Double, info.MiscInfo.Weight)
                    , new QueryParamML(ParamTypeML.Int, info.MiscInfo.DepreciationMonth)
                    , new QueryParamML(ParamTypeML.Double, info.Properties.SalesReturnDays)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.SubItemApplicable)
                    , new QueryParamML(ParamTypeML.Int, (int)info.Properties.QuantityInput)
                    , new QueryParamML(ParamTypeML.String, info.Remark)
                    , new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.MasterType)
                    , new QueryParamML(ParamTypeML.Guid, info.Properties.RateUnit.id)
                    , new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix)
                    , new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num)
                    , new QueryParamML(ParamTypeML.Guid, info.Properties.Brand.id)
                    , new QueryParamML(ParamTypeML.String, info.MappingCode)
                    , new QueryParamML(ParamTypeML.Bool, info.MiscInfo.CustomerSpecific)
                    , new QueryParamML(ParamTypeML.Bool, info.MiscInfo.VendorSpecific)
                    , new QueryParamML(ParamTypeML.Guid, info.Contract.ProjectGroup.id)
                    , new QueryParamML(ParamTypeML.Bool, info.Contract.ProjectSpecific)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.UPCApplicable)
                    , new QueryParamML(ParamTypeML.Double, info.Properties.AdditionalPerAllowed)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.RateInclusiveOfTax)
                    , new QueryParamML(ParamTypeML.Bool, info.MiscInfo.AutoRequisitionOnLevel)
                    , new QueryParamML(ParamTypeML.Double, info.Properties.PackVsStock)
                    , new QueryParamML(ParamTypeML.Double, info.Properties.GPackVsPack)
                    , new QueryParamML(ParamTypeML.Int, info.Properties.MultiDetLength)
                    , new QueryParamML(ParamTypeML.Guid, info.Properties.ItemType.id)
                    , new QueryParamML(ParamTypeML.Int, (int)info.MiscInfo.ProductionStage)
                    , new QueryParamML(ParamTypeML.String, info.MiscInfo.ProductionStage.ToString())
                    , new QueryParamML(ParamTypeML.Guid, null)
                    , new QueryParamML(ParamTypeML.Int, info.Garment.FinishAttributeInBOMMatrix.GetHashCode())
                    , new QueryParamML(ParamTypeML.Guid, info.MiscInfo.Process.id)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.GenerateUniqueSerialNo)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.AllowChangeInRate)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.SkipStockChecking)
                    , new QueryParamML(ParamTypeML.Int, info.MiscInfo.Stage.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int, (int)info.Garment.GarmentItemType)
                    , new QueryParamML(ParamTypeML.Guid, info.MiscInfo.AlternateItem.id)
                    , new QueryParamML(ParamTypeML.Double, info.MiscInfo.AlternateQty)
                    , new QueryParamML(ParamTypeML.Int, (int)info.Properties.AllowZeroRate)
                    , new QueryParamML(ParamTypeML.Double, info.Properties.MinRate)
                    , new QueryParamML(ParamTypeML.Double, info.Properties.MaxRate)
                    , new QueryParamML(ParamTypeML.Guid, info.Garment.GarmentType.id)
                    , new QueryParamML(ParamTypeML.Double, info.POS.MarkupRatePer)
                    , new QueryParamML(ParamTypeML.Guid, info.Garment.SKUDesigner.id)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.GrossTareApplicable)
                    , new QueryParamML(ParamTypeML.Guid, info.Garment.CustomerBrand.id)
                    , new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VoucherStatusInfo.ApprovalStatus)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.IsNonInventory)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.IsCompositeItem)
                    , new QueryParamML(ParamTypeML.Double, info.MiscInfo.LotSize)
                    , new QueryParamML(ParamTypeML.Double, info.MiscInfo.SampleSize)
                    , new QueryParamML(ParamTypeML.Int, (int)info.Garment.PackingType)
                    , new QueryParamML(ParamTypeML.Guid, info.Garment.SizeSet.id)
                    , new QueryParamML(ParamTypeML.Double, info.MiscInfo.MinWeight)
                    , new QueryParamML(ParamTypeML.Guid, info.Mobile.IMEIBankType.id)
                    , new QueryParamML(ParamTypeML.Double, info.MiscInfo.BundleQty)
                    , new QueryParamML(ParamTypeML.Double, info.Garment.NoOfColors)
                    , new QueryParamML(ParamTypeML.String, info.MiscInfo.PalletPrefix)
                    , new QueryParamML(ParamTypeML.Guid, info.Properties.HSNCode.id)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.ReverseInputNotApplicable)
                    , new QueryParamML(ParamTypeML.Double, info.MiscInfo.GSTTaxOverrideAmount)
                    , new QueryParamML(ParamTypeML.Guid, info.MiscInfo.GSTTaxOverride.id)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.RequiredENCode)
                    , new QueryParamML(ParamTypeML.String, info.Properties.ENCode)
                    , new QueryParamML(ParamTypeML.String, info.Properties.ENCodePrefix)
                    , new QueryParamML(ParamTypeML.Double, info.Properties.ENCodeNo)
                    , new QueryParamML(ParamTypeML.Double, info.MiscInfo.WeightCBM)
                    , new QueryParamML(ParamTypeML.Guid, info.Properties.QualtityParameterTemplate.id)
                    , new QueryParamML(ParamTypeML.Guid, info.Properties.PurchaseRateUnit.id)
                    , new QueryParamML(ParamTypeML.Int, (int)info.Properties.ServiceType)
                    , new QueryParamML(ParamTypeML.Int, 0)
                    , new QueryParamML(ParamTypeML.Int, 0)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.BatchApplicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.BatchwiseRate)
                    , new QueryParamML(ParamTypeML.Image, Convert.FromBase64String(LANRERIAConvert.ToString(info.ItemImage)))
                    ));

                #region Save Extra Info

                // The extra-info row uses the same item ID as its key and is also positional: ten
                // attribute IDs, ten sub-detail flags, five multi-detail flags, UDF1 to UDF10,
                // five warranty values, then UDF11 to UDF20, in that order.
                sqlDataSetQuery.Add(new SetDataInfo(DatabaseType.WmsDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveMstItemExtin
                    , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                    , new QueryParamML(ParamTypeML.Guid, info.ItemAttribute.Attribute1.id)
                    , new QueryParamML(ParamTypeML.Guid, info.ItemAttribute.Attribute2.id)
                    , new QueryParamML(ParamTypeML.Guid, info.ItemAttribute.Attribute3.id)
                    , new QueryParamML(ParamTypeML.Guid, info.ItemAttribute.Attribute4.id)
                    , new QueryParamML(ParamTypeML.Guid, info.ItemAttribute.Attribute5.id)
                    , new QueryParamML(ParamTypeML.Guid, info.ItemAttribute.Attribute6.id)
                    , new QueryParamML(ParamTypeML.Guid, info.ItemAttribute.Attribute7.id)
                    , new QueryParamML(ParamTypeML.Guid, info.ItemAttribute.Attribute8.id)
                    , new QueryParamML(ParamTypeML.Guid, info.ItemAttribute.Attribute9.id)
                    , new QueryParamML(ParamTypeML.Guid, info.ItemAttribute.Attribute10.id)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.SubDetailAttribute1Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.SubDetailAttribute2Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.SubDetailAttribute3Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.SubDetailAttribute4Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.SubDetailAttribute5Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.SubDetailAttribute6Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.SubDetailAttribute7Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.SubDetailAttribute8Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.SubDetailAttribute9Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.SubDetailAttribute10Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.MultiDetailAttribute1Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.MultiDetailAttribute2Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.MultiDetailAttribute3Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.MultiDetailAttribute4Applicable)
                    , new QueryParamML(ParamTypeML.Bool, info.Properties.MultiDetailAttribute5Applicable)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF1)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF2)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF3)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF4)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF5)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF6)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF7)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF8)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF9)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF10)
                    , new QueryParamML(ParamTypeML.Bool, info.MiscInfo.WarrantyApplicable)
                    , new QueryParamML(ParamTypeML.String, info.MiscInfo.WarrantyPeriod)
                    , new QueryParamML(ParamTypeML.Guid, info.MiscInfo.WarrantyType.id)
                    , new QueryParamML(ParamTypeML.String, info.MiscInfo.WarrantyTerms)
                    , new QueryParamML(ParamTypeML.Int, (int)info.MiscInfo.WarrantyServiceType)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF11)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF12)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF13)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF14)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF15)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF16)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF17)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF18)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF19)
                    , new QueryParamML(ParamTypeML.String, info.Extin.UDF20)
                    ));
                #endregion Save Extra Info


                // The division mapping is built from UnderDivisionIDs turned into a string, and
                // the same query list is passed in so that its writes join this batch.
                SaveDivisionMapping(apiData, info.CommonInfo.ID.ToGuid(), LANRERIAMappingType.UnderDivisionWise, LANRERIAConvert.ToString(info.Properties.UnderDivisionIDs), sqlDataSetQuery);

                #region Item Customer Vendor Mapping

                // Every existing party mapping for this item is deleted before any is added, so a
                // save replaces the whole set; when an item is no longer customer, vendor or
                // project specific, its old mappings simply go away.
                sqlDataSetQuery.Add(new SetDataInfo(DatabaseType.WmsDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteItemPartyMappingBasedOnItemID, new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)));

                // One list covers both the customer and the vendor loops, so an ID already mapped
                // as a customer is skipped when it shows up again in the vendor list.
                List<string> lstMapped = new List<string>();

                // Customer IDs are read only when the item is flagged as customer specific; the ID
                // string by itself has no effect.
                if (info.MiscInfo.CustomerSpecific)
                {
                    string custids = info.MiscInfo.MappedCustomerIDs;
                    if (!string.IsNullOrWhiteSpace(custids))
                    {
                        // Splits on commas without trimming; for "A,B,A" the second A is skipped
                        // as a duplicate, and an empty piece from ",," fails the GUID check and is
                        // dropped.
                        string[] custs = custids.Split(",".ToArray());
                        foreach (string s in custs)
                        {
                            if (!LANRERIAValidateData.IsValidGUID(s) || lstMapped.Contains(s))
                                continue;

                            lstMapped.Add(s);
                            // Each mapping row gets a fresh ID; the item ID, the party ID and the
                            // numeric Customer mapping code follow it, in the order the
                            // SaveItemPartyMapping query expects.
                            sqlDataSetQuery.Add(new SetDataInfo(DatabaseType.WmsDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveItemPartyMapping
                                                      , new QueryParamML(ParamTypeML.Guid, Guid.NewGuid())
                                                      , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID) // itemid
                                                      , new QueryParamML(ParamTypeML.Guid, s) // customer vendor erquipmentid
                                                      , new QueryParamML(ParamTypeML.Int, FCAItemMapping.Customer.GetHashCode())
                                                      ));
                        }
                    }
                }

                // Vendor IDs follow the same rules as customers, but only when the item is vendor
                // specific.
                if (info.MiscInfo.VendorSpecific)
                {
                    string vendorids = info.MiscInfo.MappedVendorIDs;
                    if (!string.IsNullOrWhiteSpace(vendorids))
                    {
                        string[] custs = vendorids.Split(",".ToArray());
                        foreach (string s in custs)
                        {
                            if (!LANRERIAValidateData.IsValidGUID(s) || lstMapped.Contains(s))
                                continue;

                            lstMapped.Add(s);
                            // The type code for vendor rows comes from
                            // LANRERIABusinessPartnerType.Vendor and not from FCAItemMapping as
                            // the customer and project rows do, so the number stored depends on
                            // that enum.
                            sqlDataSetQuery.Add(new SetDataInfo(DatabaseType.WmsDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveItemPartyMapping
                                                      , new QueryParamML(ParamTypeML.Guid, Guid.NewGuid())
                                                      , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID) // itemid
                                                      , new QueryParamML(ParamTypeML.Guid, s) // customer vendor erquipmentid
                                                      , new QueryParamML(ParamTypeML.Int, LANRERIABusinessPartnerType.Vendor.GetHashCode())
                                                      ));
                        }
                    }
                }

                // Project IDs are read only when the contract info marks the item as project
                // specific.
                if (info.Contract.ProjectSpecific)
                {
                    string projids = info.Contract.MappedProjectIDs;
                    if (!string.IsNullOrWhiteSpace(projids))
                    {
                        string[] custs = projids.Split(",".ToArray());
                        foreach (string s in custs)
                        {
                            // Only blank pieces are skipped here; project IDs get no GUID-format
                            // check and no duplicate check, and lstMapped is not used, so a
                            // repeated ID adds a row each time it appears.
                            if (string.IsNullOrWhiteSpace(s))
                                continue;

                            sqlDataSetQuery.Add(new SetDataInfo(DatabaseType.WmsDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveItemPartyMapping
                                                      , new QueryParamML(ParamTypeML.Guid, Guid.NewGuid())
                                                      , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID) // itemid
                                                      , new QueryParamML(ParamTypeML.Guid, s) // customer vendor erquipmentid
                                                      , new QueryParamML(ParamTypeML.Int, FCAItemMapping.Project.GetHashCode())
                                                      ));
                        }
                    }
                }

                #endregion Item Customer Vendor Mapping

                #region BOM

                // A BOM is written only when the item's BOM option is BillOfMaterial and an
                // alternate item with a valid GUID and a non-zero quantity is set; with a quantity
                // of 0 or no alternate, any existing BOM is left as it is.
                if (info.Properties.BillOfMaterialOption == LANRERIABillOfMaterialOption.BillOfMaterial)
                {
                    if (LANRERIAValidateData.IsValidGUID(info.MiscInfo.AlternateItem.id) && info.MiscInfo.AlternateQty != 0)
                    {
                        // Menu code that tags the BOM rows; the delete and both inserts all use
                        // this same value, so rows saved under one code are only cleared by a
                        // delete with that code.
                        LANRERIAMenuMaster mnubom = LANRERIAMenuMaster.MstBOM;

                        // Garment and Liquor businesses store the BOM under the reroute menu code;
                        // every other vertical uses the plain BOM code.
                        if (ds.General.BusinessVertical == LANRERIABusinessVertical.Garment || ds.General.BusinessVertical == LANRERIABusinessVertical.Liquor)
                            mnubom = LANRERIAMenuMaster.MstBOMReRoute;

                        // Removes the item's existing BOM for this menu code before the two new
                        // lines are added, so saving again replaces the BOM and does not stack new
                        // lines on old ones.
                        sqlDataSetQuery.Add(new SetDataInfo(DatabaseType.WmsDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteBom
                                        , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                                        , new QueryParamML(ParamTypeML.Int, mnubom.GetHashCode())));

                        // First BOM line: the item itself as output with quantity 1, its own
                        // inventory unit, and its own grand pack and pack units. The fixed
                        // description text and the item name cut to 100 characters fill the name
                        // fields; most other columns are sent as null or zero.
                        sqlDataSetQuery.Add(new SetDataInfo(DatabaseType.WmsDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveBom
                                        , new QueryParamML(ParamTypeML.Guid, Guid.NewGuid())
                                        , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                                        , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                                        , new QueryParamML(ParamTypeML.Guid, null)
                                        , new QueryParamML(ParamTypeML.Double, 1)
                                        , new QueryParamML(ParamTypeML.Double, 0)
                                        , new QueryParamML(ParamTypeML.Int, BOMType.BillOfMaterial.GetHashCode())
                                        , new QueryParamML(ParamTypeML.String, BOMType.BillOfMaterial.ToString())
                                        , new QueryParamML(ParamTypeML.String, info.CommonInfo.Name.LeftString(100))
                                        , new QueryParamML(ParamTypeML.Int, mnubom.GetHashCode())
                                        , new QueryParamML(ParamTypeML.Guid, null)
                                        , new QueryParamML(ParamTypeML.Guid, null)
                                        , new QueryParamML(ParamTypeML.Guid, null)
                                        , new QueryParamML(ParamTypeML.Guid, null)
                                        , new QueryParamML(ParamTypeML.Guid, null)
                                        , new QueryParamML(ParamTypeML.Guid, null)
                                        , new QueryParamML(ParamTypeML.Guid, null)
                                        , new QueryParamML(ParamTypeML.Guid, null)
                                        , new QueryParamML(ParamTypeML.Guid, null)
                                        , new QueryParamML(ParamTypeML.Guid, null)
                                        , new QueryParamML(ParamTypeML.Guid, null)
                                        , new QueryParamML(ParamTypeML.String, string.Empty)
                                        , new QueryParamML(ParamTypeML.Double, 0)
                                        , new QueryParamML(ParamTypeML.Guid, info.Properties.InventoryUnit.id)
                                        , new QueryParamML(ParamTypeML.String, "BOM Generated From Item Master(Single BOM Case)") // filter 2
                                        , new QueryParamML(ParamTypeML.Int, 0) // nature of bom
                                        , new QueryParamML(ParamTypeML.Int, 0) // bomlevel
                                        , new QueryParamML(ParamTypeML.Double, 0) // Wastge
                                        , new QueryParamML(ParamTypeML.Int, 0) // Bom MultiDetLength
                                        , new QueryParamML(ParamTypeML.Double, 0) // lead time
                                        , new QueryParamML(ParamTypeML.Guid, null)  // costcenter
                                        , new QueryParamML(ParamTypeML.Double, 0) // min qty
                                        , new QueryParamML(ParamTypeML.Double, 0) // max qty
                                        , new QueryParamML(ParamTypeML.Guid, null) // sales
                                        , new QueryParamML(ParamTypeML.Guid, null) // udf1
                                        , new QueryParamML(ParamTypeML.Guid, null) // udf2
                                        , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)// stdbomformsg
                                        , new QueryParamML(ParamTypeML.Date, LANRERIAConvert.DBMinimumDate)
                                        , new QueryParamML(ParamTypeML.Double, 0.0) // prodqty
                                        , new QueryParamML(ParamTypeML.Double, 0.0) // productionyield
                                        , new QueryParamML(ParamTypeML.Double, 1.0) // cost ratio
                                        , new QueryParamML(ParamTypeML.Guid, info.Properties.GrandPackUnit.id) // ProductionGPACKUnitID
                                        , new QueryParamML(ParamTypeML.Double, 0.0) // ProductionGPACKRate
                                        , new QueryParamML(ParamTypeML.Guid, info.Properties.PackUnit.id) // ProductionPACKUnitID
                                        , new QueryParamML(ParamTypeML.Double, 0.0) // ProductionPACKRate
                                        , new QueryParamML(ParamTypeML.Int, 1) // stdpackqty
                                        ));

                        // Second BOM line: the alternate item with AlternateQty as its quantity,
                        // its name cut to 100 characters, and empty pack unit IDs. Its inventory
                        // unit is looked up from the alternate item's own master record while this
                        // parameter list is being built.
                        sqlDataSetQuery.Add(new SetDataInfo(DatabaseType.WmsDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveBom
                                         , new QueryParamML(ParamTypeML.Guid, Guid.NewGuid())
                                         , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                                         , new QueryParamML(ParamTypeML.Guid, info.MiscInfo.AlternateItem.id)
                                         , new QueryParamML(ParamTypeML.Guid, null)
                                         , new QueryParamML(ParamTypeML.Double, info.MiscInfo.AlternateQty)
                                         , new QueryParamML(ParamTypeML.Double, 0)
                                         , new QueryParamML(ParamTypeML.Int, BOMType.AlternateBOM.GetHashCode())
                                         , new QueryParamML(ParamTypeML.String, BOMType.AlternateBOM.ToString())
                                         , new QueryParamML(ParamTypeML.String, info.MiscInfo.AlternateItem.name.LeftString(100))
                                         , new QueryParamML(ParamTypeML.Int, mnubom.GetHashCode())
                                         , new QueryParamML(ParamTypeML.Guid, null)
                                         , new QueryParamML(ParamTypeML.Guid, null)
                                         , new QueryParamML(ParamTypeML.Guid, null)
                                         , new QueryParamML(ParamTypeML.Guid, null)
                                         , new QueryParamML(ParamTypeML.Guid, null)
                                         , new QueryParamML(ParamTypeML.Guid, null)
                                         , new QueryParamML(ParamTypeML.Guid, null)
                                         , new QueryParamML(ParamTypeML.Guid, null)
                                         , new QueryParamML(ParamTypeML.Guid, null)
                                         , new QueryParamML(ParamTypeML.Guid, null)
                                         , new QueryParamML(ParamTypeML.Guid, null)
                                         , new QueryParamML(ParamTypeML.String, string.Empty)
                                         , new QueryParamML(ParamTypeML.Double, 0)
                                         , new QueryParamML(ParamTypeML.Guid, LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, info.MiscInfo.AlternateItem.id, out strErr).Properties.InventoryUnit.id)
                                         , new QueryParamML(ParamTypeML.String, "BOM Generated From Item Master(Single BOM Case)") // filter 2
                                         , new QueryParamML(ParamTypeML.Int, 0) // nature of bom
                                         , new QueryParamML(ParamTypeML.Double, 0) // bomlevel
                                         , new QueryParamML(ParamTypeML.Double, 0) // Wastge
                                         , new QueryParamML(ParamTypeML.Int, 0) // Bom MultiDetLength
                                         , new QueryParamML(ParamTypeML.Double, 0) // lead time
                                         , new QueryParamML(ParamTypeML.Guid, null)  // costcenter
                                         , new QueryParamML(ParamTypeML.Double, 0) // min qty
                                         , new QueryParamML(ParamTypeML.Double, 0) // max qty
                                         , new QueryParamML(ParamTypeML.Guid, null) // sales
                                         , new QueryParamML(ParamTypeML.Guid, null) // udf1
                                         , new QueryParamML(ParamTypeML.Guid, null) // udf2
                                         , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID) // stdbomformsg
                                         , new QueryParamML(ParamTypeML.Date, LANRERIAConvert.DBMinimumDate)
                                         , new QueryParamML(ParamTypeML.Double, 0.0) // prodqty
                                         , new QueryParamML(ParamTypeML.Double, 0.0) // productionyield
                                         , new QueryParamML(ParamTypeML.Double, 1.0) // cost ratio
                                         , new QueryParamML(ParamTypeML.Guid, Guid.Empty) // ProductionGPACKUnitID
                                         , new QueryParamML(ParamTypeML.Double, 0.0) // ProductionGPACKRate
                                         , new QueryParamML(ParamTypeML.Guid, Guid.Empty) // ProductionPACKUnitID
                                         , new QueryParamML(ParamTypeML.Double, 0.0) // ProductionPACKRate
                                         , new QueryParamML(ParamTypeML.Int, 1) // stdpackqty
                                         ));
                    }
                }

               
                #endregion Bom


                #region Item Size Standard Mapping

                // Size mapping applies only to plain items in Garment or Liquor businesses that
                // have a size set and the WelvoRix customization. All four conditions must hold.
                if (info.CommonInfo.MasterType == LANRERIAMenuMaster.ItemConfig
                    && (ds.General.BusinessVertical == LANRERIABusinessVertical.Garment || ds.General.BusinessVertical == LANRERIABusinessVertical.Liquor)
                    && LANRERIAConvert.ToGuid(info.Garment.SizeSet.id) != Guid.Empty
                    && ds.General.CustomizationFor == LANRERIACustomizationFor.WelvoRix)
                {
                    // Old item-vs-size mappings are cleared first, so the set written below
                    // replaces the whole previous one.
                    sqlDataSetQuery.Add(new SetDataInfo(DatabaseType.WmsDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteMapCommon
                                                    , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                                                    , new QueryParamML(ParamTypeML.Int, LANRERIAMappingType.GarItemVsSize.GetHashCode())));

                    // Reads the size rows of the chosen size set, ordered by sequence, so the
                    // mappings come out in size-set order; the ID is put into the SQL text as a
                    // converted Guid.
                    DataSet dsTmp = FWDataFunctions.GetMiscData("Select * from GarMstSizeSet Where MasterID = '" + LANRERIAConvert.ToGuid(info.Garment.SizeSet.id) + "' order by MasterID, Sequence", apiData.db_name, out strErr, true);
                    // A read failure aborts the save before SaveMaster runs, so the queries queued
                    // so far are never applied.
                    if (!string.IsNullOrWhiteSpace(strErr))
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErr));

                    // When the size set returns no usable data, no size mappings are added; the
                    // delete above has still been queued, so the item ends up with none.
                    if (!LANRERIAValidateData.IsNotValidDataSet(dsTmp))
                    {
                        // Each row adds one mapping from the item to its SizeID, carrying that
                        // row's Sequence; for example, three rows with sequences 1, 2 and 3 give
                        // three mappings in that order.
                        foreach (DataRow dtrow in dsTmp.Tables[0].Rows)
                            SaveMapping(LANRERIAMappingType.GarItemVsSize, info.CommonInfo.ID.ToGuid(), LANRERIAConvert.ToGuid(dtrow["SizeID"]), sqlDataSetQuery, LANRERIAConvert.ToInt32(dtrow["Sequence"]));
                    }
                    // A default colour detail row is inserted only if the item has no ColorDetail
                    // mapping yet; existing colour rows are never deleted or changed here, unlike
                    // the size mappings above.
                    sqlDataSetQuery.Add(new SetDataInfo(DatabaseType.WmsDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveMiscQuery
                                                    , new QueryParamML(ParamTypeML.Text, " If Not Exists (Select ID From MapCommon Where Type = " + LANRERIAMappingType.ColorDetail.GetHashCode() + " And ID1 = '" + LANRERIAConvert.ToGuid(info.CommonInfo.ID) + "' ) "
                                                        + " Insert Into MapCommon (UpdatedAt, ID, Type, TypeName, ID1, ID2, Sequence) Values (GetDate(), '" + Guid.NewGuid() + "', " + LANRERIAMappingType.ColorDetail.GetHashCode() + ", '" + LANRERIAMappingType.ColorDetail.ToString() + "', '" + LANRERIAConvert.ToGuid(info.CommonInfo.ID) + "', '" + LANRERIAGuidConstants.DefGarColor_Assort + "', 1) ")));
                }

                #endregion Item Size Standard Mapping

                //cr20210405_1619 - clean-up logic to save details. Please refer to FCAWebSaveDisplayCommonFunction.SaveMaster() function
                ret = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, auth, sqlDataSetQuery);
                // SaveMaster gets the common info, the authorization info and the full batch; if
                // it fails, its result is returned as is and the cached item entry is not cleared.
                if (ret.ReturnCode != LANRERIAServiceError.NoError)
                    return ret;

                // Clearing lets the list be reused for the follow-up batch, so the SetData call
                // below receives only the UPC update and none of the queries already handed to
                // SaveMaster.
                sqlDataSetQuery.Clear();

                #region Garment

                // The UPC update runs as a separate step after the master save, and only when the
                // company's garment setup turns on multi-detail UPC generation.
                if (ds.Garment.GenerateMultiDetailUPC == LANRERIAYesNo.Yes)
                {
                    sqlDataSetQuery.Add(new SetDataInfo(DatabaseType.WmsDatabase, FCADBQueries.LANRERIASetQuerySubType.UpdateGarMstMultiDetailUPCCode
                                                    , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)));

                    // The cache entry is dropped before returning, so a later GetItemMasterInfo
                    // for this ID reads the saved data and not an earlier copy.
                    LANRERIAWebServiceStaticData.ClearItemMasterInfo(info.CommonInfo.ID);
                    // In this branch the result comes from the UPC update, so a failure here is
                    // reported even though the master save itself has already gone through.
                    return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, sqlDataSetQuery));
                }

                #endregion Garment

                // Without UPC generation the cache entry is still cleared, and success is returned
                // with an empty message.
                LANRERIAWebServiceStaticData.ClearItemMasterInfo(info.CommonInfo.ID);
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, ""));
            }
            catch (Exception ex)
            {
                // Any exception, for example from image decoding or a null nested object while the
                // parameters are built, ends the save with its message as an Error result.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }

        }
    }
}
