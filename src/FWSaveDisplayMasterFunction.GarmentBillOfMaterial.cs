/*
 * Builds ordered lists of SetDataInfo write steps for three kinds of master records and sends each
 * list on in a single call. Each step pairs a query subtype with a positional QueryParamML array.
 * The garment bill of material queues a header row, then size-wise overhead rows, by-product rows,
 * raw-material rows, and two kinds of child rows under each raw material. Pick-and-pack always
 * queues a delete followed by one row per item detail, numbered in order. The TDS section runs
 * validation, numbering and authorization before queuing its single row. Any exception thrown
 * while building or sending becomes an ErrorMsg return object that carries the exception message.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;

namespace SyreZa
{
    static partial class FWSaveDisplayMasterFunction
    {
        /// <summary>
        /// Saves a garment bill of material as one batch. The method checks for null, normalizes
        /// the input, optionally queues a delete, then queues every row in a fixed order: header,
        /// overheads, by-products, raw materials, and each raw material's children. The whole list
        /// goes to SaveMaster at the end, so nothing is sent while the list is still being built.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_GarmentBillOfMaterial(APIExtendedData apiData, LANRERIAWebBillOfMaterialInfo info)
        {
            // A null info returns InvalidInput straight away instead of throwing, so the caller
            // always gets a return object.
            if ((info == null)) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // This runs before any property of info is read, so every parameter queued below is
            // built from the cleaned values.
            info.SetDefaultValuesAndCleanData();

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorMsg, "Error");
            List<SetDataInfo> setData = new List<SetDataInfo>();

            string item_JSON = string.Empty;

            try
            {
                // When NewMode is false, the record already exists. A DeleteBom step keyed by the
                // record ID and the master type's GetHashCode is therefore queued ahead of every
                // insert. In the list's order, removing the old rows comes before writing the new
                // ones.
                if (!info.CommonInfo.NewMode)
                {
                    setData.Add(new SetDataInfo(DatabaseType.Domain, LANRERIASetQuerySubType.DeleteBom, new QueryParamML[]
                    {
                    new QueryParamML(ParamTypeML.ID,info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.GC, info.CommonInfo.MasterType.GetHashCode())
                    }));
                }

                // Header row of the bill. SaveBom parameters are positional, and the same slot
                // layout is used by the by-product, raw-material and pick-and-pack arrays, so a
                // slot added or moved here must change the same way in all four. The row gets a
                // fresh Guid, FinishGood as both a numeric code and a name, Quantity and
                // OverheadPercentageOnRMCost in the two number slots, EffectiveFrom, and
                // FixCostPerUnit. It also gets a literal 1 in the slot where child rows carry
                // their Sequence.
                setData.Add(new SetDataInfo(DatabaseType.Domain, LANRERIASetQuerySubType.SaveBom, new QueryParamML[]
                {
                new QueryParamML(ParamTypeML.ID, Guid.NewGuid()),
                new QueryParamML(ParamTypeML.ID, info.CommonInfo.ID),
                new QueryParamML(ParamTypeML.ID, info.Item.id),
                new QueryParamML(ParamTypeML.ID, info.SubItem.id),
                new QueryParamML(ParamTypeML.Number, info.Quantity),
                new QueryParamML(ParamTypeML.Number, info.OverheadPercentageOnRMCost),
                new QueryParamML(ParamTypeML.GC, BOMType.FinishGood.GetHashCode()),
                new QueryParamML(ParamTypeML.Text, BOMType.FinishGood.ToString()),
                new QueryParamML(ParamTypeML.Text,info.CommonInfo.Name),
                new QueryParamML(ParamTypeML.GC, info.CommonInfo.MasterType.GetHashCode()),          
                new QueryParamML(ParamTypeML.ID, info.UPC.id),
                new QueryParamML(ParamTypeML.ID, info.SubDetAttribute.Attribute1.id),
                new QueryParamML(ParamTypeML.ID, info.SubDetAttribute.Attribute2.id),
                new QueryParamML(ParamTypeML.ID, info.SubDetAttribute.Attribute3.id),
                new QueryParamML(ParamTypeML.ID, info.SubDetAttribute.Attribute4.id),
                new QueryParamML(ParamTypeML.ID, info.SubDetAttribute.Attribute5.id),
                new QueryParamML(ParamTypeML.ID, info.SubDetAttribute.Attribute6.id),
                new QueryParamML(ParamTypeML.ID, info.SubDetAttribute.Attribute7.id),
                new QueryParamML(ParamTypeML.ID, info.SubDetAttribute.Attribute8.id),
                new QueryParamML(ParamTypeML.ID, info.SubDetAttribute.Attribute9.id),
                new QueryParamML(ParamTypeML.ID, info.SubDetAttribute.Attribute10.id),

                new QueryParamML(ParamTypeML.Text, string.Empty),
                new QueryParamML(ParamTypeML.Number,0),
                new QueryParamML(ParamTypeML.ID,info.Unit.id),
                new QueryParamML(ParamTypeML.Text, ""),
                new QueryParamML(ParamTypeML.GC,0),//Lead Day
                new QueryParamML(ParamTypeML.GC,0),
                new QueryParamML(ParamTypeML.Number,0),
                new QueryParamML(ParamTypeML.GC,0),
                new QueryParamML(ParamTypeML.Number,0),
                new QueryParamML(ParamTypeML.ID,null),
                new QueryParamML(ParamTypeML.Number,0),
                new QueryParamML(ParamTypeML.Number,0),
                new QueryParamML(ParamTypeML.ID,null),
                new QueryParamML(ParamTypeML.ID,null),
                new QueryParamML(ParamTypeML.ID,null),
                new QueryParamML(ParamTypeML.ID, info.Item.id),
                new QueryParamML(ParamTypeML.DateTime, info.EffectiveFrom),
                new QueryParamML(ParamTypeML.Number,0),
                new QueryParamML(ParamTypeML.Number, info.FixCostPerUnit),
                new QueryParamML(ParamTypeML.GC,1),
                new QueryParamML(ParamTypeML.ID,null),
                new QueryParamML(ParamTypeML.Number,0),
                new QueryParamML(ParamTypeML.ID,null),
                new QueryParamML(ParamTypeML.Number,0),
                new QueryParamML(ParamTypeML.GC, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                }));

                // A null SizeWiseOverhead skips this block, and an empty one queues nothing. Each
                // size queues its own overhead row with a fresh Guid, keyed by the bill ID, the
                // finished item and the size, and carrying that size's own percentage and fixed
                // cost.
                if(info.SizeWiseOverhead != null)
                {
                    foreach (LANRERIAWebGarmentBillOfMaterialSizeWiseOverhead item in info.SizeWiseOverhead)
                    {
                        setData.Add(new SetDataInfo(DatabaseType.Domain, LANRERIASetQuerySubType.SaveBomOverheadDetail, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.ID, Guid.NewGuid()),
                            new QueryParamML(ParamTypeML.ID, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.ID, info.Item.id),
                            new QueryParamML(ParamTypeML.ID, item.Size.id),
                            new QueryParamML(ParamTypeML.Number, item.OverheadPercentageOnRMCost),
                            new QueryParamML(ParamTypeML.Number, item.FixCostPerUnit)
                        }));   
                    }
                }

                // By-products reuse the SaveBom layout with BOMType.ByProduct. CostAllocation goes
                // in the slot the header uses for its overhead percentage, and the row's Remark
                // and Sequence fill their slots. The finished item ID and EffectiveFrom come from
                // info rather than the row, so every by-product row carries the header's item and
                // date.
                if (info.ByProductDetail != null)
                { 
                    foreach (LANRERIAWebBillOfMaterialDetail item in info.ByProductDetail)
                    {
                       setData.Add(new SetDataInfo(DatabaseType.Domain, LANRERIASetQuerySubType.SaveBom, new QueryParamML[]
                        {
                        new QueryParamML(ParamTypeML.ID, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.ID, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.ID, item.Item.id),
                        new QueryParamML(ParamTypeML.ID, item.SubItem.id),
                        new QueryParamML(ParamTypeML.Number, item.Quantity),
                        new QueryParamML(ParamTypeML.Number, item.CostAllocation),
                        new QueryParamML(ParamTypeML.GC, BOMType.ByProduct.GetHashCode()),
                        new QueryParamML(ParamTypeML.Text, BOMType.ByProduct.ToString()),
                        new QueryParamML(ParamTypeML.Text,item.Description),
                        new QueryParamML(ParamTypeML.GC, info.CommonInfo.MasterType.GetHashCode()),          
                        new QueryParamML(ParamTypeML.ID, item.UPC.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute1.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute2.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute3.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute4.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute5.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute6.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute7.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute8.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute9.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute10.id),

                        new QueryParamML(ParamTypeML.Text, string.Empty),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.ID,item.Unit.id),
                        new QueryParamML(ParamTypeML.Text, item.Remark),
                        new QueryParamML(ParamTypeML.GC,0),//Lead Day
                        new QueryParamML(ParamTypeML.GC,0),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.GC,0),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.ID,null),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.ID,null),
                        new QueryParamML(ParamTypeML.ID,null),
                        new QueryParamML(ParamTypeML.ID,null),
                        new QueryParamML(ParamTypeML.ID, info.Item.id),
                        new QueryParamML(ParamTypeML.DateTime, info.EffectiveFrom),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.GC, item.Sequence),
                        new QueryParamML(ParamTypeML.ID,null),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.ID,null),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.GC, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),

                        }));
                    }
                }

                // Raw-material rows keep their own item.ID instead of a new Guid. The
                // SaveBomDetail and SaveBomSizewiseQtyDetail rows queued inside this loop use that
                // same item.ID as their parent reference, so it must match. If two rows share an
                // ID, two SaveBom steps with the same key are queued.
                if (info.RawMaterialDetail != null)
                {
                    foreach (LANRERIAWebBillOfMaterialDetail item in info.RawMaterialDetail)
                    {
                       // Unlike the header and by-product rows, this array fills the
                       // garment-specific slots. These are LeadDays, MadeIn, GarBOMExtraPer,
                       // BOMPurchaseType, Rate, the process with its rate and value, Component,
                       // Operation, AlternateItemFor and GarQtyAvg. The cost-allocation slot is
                       // fixed at 0.
                       setData.Add(new SetDataInfo(DatabaseType.Domain, LANRERIASetQuerySubType.SaveBom, new QueryParamML[]
                        {
                        new QueryParamML(ParamTypeML.ID, item.ID),
                        new QueryParamML(ParamTypeML.ID, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.ID, item.Item.id),
                        new QueryParamML(ParamTypeML.ID, item.SubItem.id),
                        new QueryParamML(ParamTypeML.Number, item.Quantity),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.GC, BOMType.RawMaterial.GetHashCode()),
                        new QueryParamML(ParamTypeML.Text, BOMType.RawMaterial.ToString()),
                        new QueryParamML(ParamTypeML.Text,item.Description),
                        new QueryParamML(ParamTypeML.GC, info.CommonInfo.MasterType.GetHashCode()),          
                        new QueryParamML(ParamTypeML.ID, item.UPC.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute1.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute2.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute3.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute4.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute5.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute6.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute7.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute8.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute9.id),
                        new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute10.id),
                        new QueryParamML(ParamTypeML.Text, ""),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.ID, item.Unit.id),
                        new QueryParamML(ParamTypeML.Text, item.Remark),//Remark
                        new QueryParamML(ParamTypeML.GC,item.LeadDays),
                        new QueryParamML(ParamTypeML.GC,item.GarmentInfo.MadeIn.GetHashCode()),                      
                        new QueryParamML(ParamTypeML.Number,item.GarmentInfo.GarBOMExtraPer),
                        new QueryParamML(ParamTypeML.GC,item.GarmentInfo.BOMPurchaseType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Number,item.Rate),
                        new QueryParamML(ParamTypeML.ID,item.Process.id),
                        new QueryParamML(ParamTypeML.Number,item.ProcessRate),
                        new QueryParamML(ParamTypeML.Number,item.ProcessValue),
                        new QueryParamML(ParamTypeML.ID,item.GarmentInfo.Component.id),
                        new QueryParamML(ParamTypeML.ID,item.Operation.id),
                        new QueryParamML(ParamTypeML.ID,item.AlternateItemFor.id),                      
                        new QueryParamML(ParamTypeML.ID, info.Item.id),
                        new QueryParamML(ParamTypeML.DateTime, info.EffectiveFrom),
                        new QueryParamML(ParamTypeML.Number,item.GarmentInfo.GarQtyAvg),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.GC, item.Sequence),
                        new QueryParamML(ParamTypeML.ID,null),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.ID,null),
                        new QueryParamML(ParamTypeML.Number,0),
                        new QueryParamML(ParamTypeML.GC, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                        }));
                        // One SaveBomDetail row is queued per finish size and colour entry,
                        // recording which raw-material sub item applies to that combination. The
                        // parameter order here is finished item, raw-material row ID, size,
                        // colour, sub item, then the bill ID last, unlike the SaveBom arrays. The
                        // outer lists are null-checked, but FinishAttributeWiseSubItemDetail and
                        // FinishSizeWiseQtyDetail are iterated directly, so both must be non-null
                        // on every raw-material row.
                        foreach (LANRERIAWebGarmentFinishAttributeWiseSubItemDetail item1 in item.GarmentInfo.FinishAttributeWiseSubItemDetail)
                        {
                            setData.Add(new SetDataInfo(DatabaseType.Domain, LANRERIASetQuerySubType.SaveBomDetail, new QueryParamML[]
                            {
                                new QueryParamML(ParamTypeML.ID,Guid.NewGuid()),
                                new QueryParamML(ParamTypeML.ID,info.Item.id),
                                new QueryParamML(ParamTypeML.ID,item.ID),
                                new QueryParamML(ParamTypeML.ID,item1.FinSize.id),
                                new QueryParamML(ParamTypeML.ID,item1.FinColor.id),
                                new QueryParamML(ParamTypeML.ID,item1.RMSubItem.id),
                                new QueryParamML(ParamTypeML.ID,info.CommonInfo.ID),
                            }));
                        }
                        // One SaveBomSizewiseQtyDetail row is queued per finished size, holding
                        // that size's quantity for this raw material. The order is bill ID,
                        // raw-material row ID, finished item, raw item, size, quantity. For
                        // example, three sizes on one raw material add three steps right after
                        // that material's attribute rows.
                        foreach (var item2 in item.GarmentInfo.FinishSizeWiseQtyDetail)
                        {
                            setData.Add(new SetDataInfo(DatabaseType.Domain, LANRERIASetQuerySubType.SaveBomSizewiseQtyDetail, new QueryParamML[]
                            {
                                new QueryParamML(ParamTypeML.ID,Guid.NewGuid()),
                                new QueryParamML(ParamTypeML.ID,info.CommonInfo.ID),
                                new QueryParamML(ParamTypeML.ID,item.ID),
                                new QueryParamML(ParamTypeML.ID,info.Item.id),
                                new QueryParamML(ParamTypeML.ID,item.Item.id),
                                new QueryParamML(ParamTypeML.ID,item2.FinSize.id),
                                new QueryParamML(ParamTypeML.Number,item2.Qty),
                            }));
                        }
                    }
                }

                // The list goes out in the order it was built, together with CommonInfo. No
                // authorization info is passed, unlike the TDS save, which hands its authInfo
                // over.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, setData);
            }
            catch (Exception ex)
            {
                // Exceptions from building the list or from SaveMaster are turned into an ErrorMsg
                // result carrying only the exception message, and the result is passed through
                // ReturnWithQuery.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorMsg, ex.Message));
            }

        }

        /// <summary>
        /// Saves a pick-and-pack list by deleting any existing rows for the ID and queuing one
        /// SaveBom row per item detail. Unlike the bill of material, it has no new/edit branch. It
        /// sends the list through SetData directly instead of SaveMaster, so no master-level save
        /// logic runs around it.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PickAndPack(APIExtendedData apiData, LANRERIAWebPickAndPackInfo info)
        {
            // Both info and ItemDetail must be non-null. An empty ItemDetail passes this check and
            // queues only the delete.
            if ((info == null) || (info.ItemDetail==null)) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            info.SetDefaultValuesAndCleanData();

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorMsg, "Error");
            List<SetDataInfo> setData = new List<SetDataInfo>();

            string item_JSON = string.Empty;

            try
            {
                // The delete is keyed by info.ID and the PickAndPack menu code rather than a
                // master type. It is queued first so that it comes before the new rows in the
                // list.
                setData.Add(new SetDataInfo(DatabaseType.Domain, LANRERIASetQuerySubType.DeleteBom, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.ID,info.ID),
                    new QueryParamML(ParamTypeML.GC, LANRERIAMenuMaster.PickAndPack.GetHashCode())
                }));
                // The sequence starts at 1 and rises once per detail in list order. For example,
                // three details get 1, 2 and 3 in the slot where bill rows put their Sequence.
                int idx = 1;
                foreach (LANRERIAWebPickAndPackDetail item in info.ItemDetail)
                {
                    // This fills the shared SaveBom layout with fewer values. The cost slot and
                    // the BOM type code are both 0, the type name is empty, and the master-type
                    // slot holds info.VType. The UPC is null, and the date is
                    // LANRERIAConvert.DBMinimumDate in place of an effective date. The final slot
                    // is a literal 1 where bill rows carry the approval status.
                    setData.Add(new SetDataInfo(DatabaseType.Domain, LANRERIASetQuerySubType.SaveBom, new QueryParamML[]
                    {
                    new QueryParamML(ParamTypeML.ID, Guid.NewGuid()),
                    new QueryParamML(ParamTypeML.ID, info.ID),
                    new QueryParamML(ParamTypeML.ID, item.Item.id),
                    new QueryParamML(ParamTypeML.ID, item.SubItem.id),
                    new QueryParamML(ParamTypeML.Number, item.Quantity),
                    new QueryParamML(ParamTypeML.Number, 0),
                    new QueryParamML(ParamTypeML.Number, 0),
                    new QueryParamML(ParamTypeML.Text, string.Empty),
                    new QueryParamML(ParamTypeML.Text, info.Description),
                    new QueryParamML(ParamTypeML.GC, info.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.ID, null),
                    new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute1.id),
                    new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute2.id),
                    new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute3.id),
                    new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute4.id),
                    new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute5.id),
                    new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute6.id),
                    new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute7.id),
                    new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute8.id),
                    new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute9.id),
                    new QueryParamML(ParamTypeML.ID, item.SubDetAttribute.Attribute10.id),
                    
                    new QueryParamML(ParamTypeML.Text, ""),
                    new QueryParamML(ParamTypeML.Number,0),
                    new QueryParamML(ParamTypeML.ID,item.Unit.id),
                    new QueryParamML(ParamTypeML.Text, string.Empty),
                    new QueryParamML(ParamTypeML.GC,0),//Lead Day
                    new QueryParamML(ParamTypeML.GC,0),
                    new QueryParamML(ParamTypeML.Number,0),
                    new QueryParamML(ParamTypeML.GC,0),
                    new QueryParamML(ParamTypeML.Number,0),
                    new QueryParamML(ParamTypeML.ID,null),
                    new QueryParamML(ParamTypeML.Number,0),
                    new QueryParamML(ParamTypeML.Number,0),
                    new QueryParamML(ParamTypeML.ID,null),
                    new QueryParamML(ParamTypeML.ID,null),
                    new QueryParamML(ParamTypeML.ID,null),
                    new QueryParamML(ParamTypeML.ID, item.Item.id),
                    new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                    new QueryParamML(ParamTypeML.Number,0),
                    new QueryParamML(ParamTypeML.Number,0),
                    new QueryParamML(ParamTypeML.GC, idx),
                    new QueryParamML(ParamTypeML.ID,null),
                    new QueryParamML(ParamTypeML.Number,0),
                    new QueryParamML(ParamTypeML.ID,null),
                    new QueryParamML(ParamTypeML.Number,0),
                    new QueryParamML(ParamTypeML.GC, 1),
                    }));
                    // The increment comes after the step is added, so the first detail gets 1, not
                    // 2.
                    idx++;
                }

                // SetData runs the delete and insert steps as queued, and its result is passed
                // through ReturnWithQuery before being returned.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, setData));

            }
            catch (Exception ex)
            {
                // Any exception is returned as ErrorMsg with its message, so the caller sees an
                // error object rather than a thrown exception.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorMsg, ex.Message));

            }
        }


        /// <summary>
        /// Saves a TDS section master. The steps run in this order: validation, master numbering,
        /// authorization check, JSON snapshot, queuing one row, and SaveMaster with the
        /// authorization info. Each earlier step that fails returns at once, so later steps never
        /// run for input that failed validation.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_TDSSection(APIExtendedData apiData, LANRERIAWebTDSSectionMasterInfo info)
        {
            if ((info == null)) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorMsg, "Error");
            List<SetDataInfo> setData = new List<SetDataInfo>();

            string by = string.Empty;
            try
            {
                // Validation runs first. Any return code other than NoError is handed back
                // unchanged.
                ret = LANRERIAWebDocumentValidation.ValidateTDSSectionMaster(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.NoError) return ret;

                // Numbering runs only after validation has passed, and it gets the numbering input
                // built from info together with the current Code. A failure returns its result
                // unchanged.
                ret = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (ret.ReturnCode != LANRERIAServiceError.NoError) return ret;

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                // A non-empty text in by means the save is blocked. That text is returned as an
                // Error result, and nothing is queued.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out by);
                if (!string.IsNullOrWhiteSpace(by)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, by));

                // The snapshot is serialized after numbering and authorization have run, so it
                // reflects whatever those calls changed on info.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The code is stored both combined and as separate Prefix and Num. FormType is
                // stored as both a numeric code and a name, and Inactive becomes 1 or 0.
                // Parameters are positional and must match the SaveMstTDSSection query.
                setData.Add(new SetDataInfo(DatabaseType.Domain, LANRERIASetQuerySubType.SaveMstTDSSection, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.ID,info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Text,info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Text,info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.GC,info.FormType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Text,info.FormType.ToString()),
                        new QueryParamML(ParamTypeML.Number,info.TDSRate),
                        new QueryParamML(ParamTypeML.Number,info.SurchargeRate),
                        new QueryParamML(ParamTypeML.Number,info.EDUCess),
                        new QueryParamML(ParamTypeML.Number,info.CessRate),
                        new QueryParamML(ParamTypeML.ID,info.GL.id),
                        new QueryParamML(ParamTypeML.ID,info.SL.id),
                        new QueryParamML(ParamTypeML.GC,info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Text,info.CommonInfo.Code.Prefix),
                        new QueryParamML(ParamTypeML.GC,info.CommonInfo.Code.Num),
                        new QueryParamML(ParamTypeML.GC,info.CommonInfo.Inactive?1:0),

                    }));

                // Unlike the bill-of-material save, this passes the authInfo built above to
                // SaveMaster along with the single queued step.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, setData);
            }
            catch (Exception ex)
            {
                // Exceptions from validation, numbering, authorization or the save are returned as
                // ErrorMsg carrying the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorMsg, ex.Message));
            }
        }
    }



}
