/*
 * Builds and submits ordered batches of database write queries for two kinds of master record:
 * bills of material and POS footfall entries. For a bill of material, the input is cleaned and its
 * authorization requirements are set; a failure there stops the save before any query is built. It
 * then records a JSON snapshot of the input and, when editing, queues a delete of the existing
 * rows. Next it queues one SaveBom row for the finished item, one per by-product and one per raw
 * material, and passes the list with the authorization data to the shared master-save routine. For
 * footfall, it queues a single insert and hands it straight to the generic data-set call, with no
 * authorization step. Both methods catch exceptions thrown inside their try block and return them
 * as an Error result carrying the exception message.
 */
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using Integration;
using System;
using System.Collections.Generic;

namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {

        #region FWSaveDisplayMasterFunction FOR BillOfMaterial

        /// <summary>
        /// Returns InvalidInput when info is null, an Error result when authorization reports a
        /// status or an exception is thrown, and otherwise whatever the shared master-save routine
        /// returns for the queued delete and save rows.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_BillOfMaterial(APIExtendedData apiData, LANRERIAWebBillOfMaterialInfo info)
        {
            // The null check has to come first because the next line calls an instance method on
            // info.
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }
            // Cleaning runs before anything reads the object, so the authorization input, the JSON
            // snapshot and every query parameter below come from the cleaned values.
            info.SetDefaultValuesAndCleanData();

            LANRERIAServiceRetObject returnObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            // Queries run in the order they are added, so the delete for an edit is added before
            // every save row.
            List<SetDataInfo> qryList = new List<SetDataInfo>();
            string status = string.Empty;
            try
            {
                // The authorization input is derived from the bill of material, but its division
                // is overwritten with the caller's division from apiData.
                LANRERIAWebVoucherAuthorizationInfo vAuthInfo = info.InputFor_VoucherAuthorizationInfo();
                vAuthInfo.Division.id = apiData.division_id;
                // The method reports a problem only through the out status; an empty or
                // whitespace-only status is treated as success.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vAuthInfo, info.CommonInfo, out status);
                // A non-blank status returns before any query is queued, so nothing is written.
                if (!string.IsNullOrWhiteSpace(status))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, status));

                // The snapshot is taken after cleaning and after the authorization step, and it
                // travels to the save routine on CommonInfo.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // When editing, the rows stored for this master ID and master type are removed
                // first, so the rows queued below make up the whole stored set for the master.
                if (!info.CommonInfo.NewMode)
                {
                    // The master type goes in as an Int through GetHashCode, the same conversion
                    // used for the MasterType slot of every save row below.
                    qryList.Add(new SetDataInfo(DatabaseType.AdventNet, LANRERIASetQuerySubType.DeleteBom,
                        new QueryParamML[] { new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode())}));
                }

                // Header row: a fresh Guid as row ID on every save, the master Name as
                // description, OverheadPercentageOnRMCost in the sixth slot, FixCostPerUnit filled
                // in and Sequence fixed at 1. The parameters are positional and feed the same
                // SaveBom query as the by-product and raw-material rows, so all three blocks must
                // keep the same count and order of entries.
                qryList.Add(new SetDataInfo(DatabaseType.AdventNet, LANRERIASetQuerySubType.SaveBom,
                    new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Guid, info.Item.id),
                        new QueryParamML(ParamTypeML.Guid, info.SubItem.id),
                        new QueryParamML(ParamTypeML.Double, info.Quantity),
                        new QueryParamML(ParamTypeML.Double,info.OverheadPercentageOnRMCost),
                        new QueryParamML(ParamTypeML.Int, (int)BOMType.PartOf), new QueryParamML(ParamTypeML.String, BOMType.PartOf.ToString()),
                        new QueryParamML(ParamTypeML.String,  info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid, info.UPC.id),
                        new QueryParamML(ParamTypeML.Guid, info.SubDetAttribute.Attribute1.id),
                        new QueryParamML(ParamTypeML.Guid, info.SubDetAttribute.Attribute2.id),
                        new QueryParamML(ParamTypeML.Guid, info.SubDetAttribute.Attribute3.id),
                        new QueryParamML(ParamTypeML.Guid, info.SubDetAttribute.Attribute4.id),
                        new QueryParamML(ParamTypeML.Guid, info.SubDetAttribute.Attribute5.id),
                        new QueryParamML(ParamTypeML.Guid, info.SubDetAttribute.Attribute6.id),
                        new QueryParamML(ParamTypeML.Guid, info.SubDetAttribute.Attribute7.id),
                        new QueryParamML(ParamTypeML.Guid, info.SubDetAttribute.Attribute8.id),
                        new QueryParamML(ParamTypeML.Guid, info.SubDetAttribute.Attribute9.id),
                        new QueryParamML(ParamTypeML.Guid, info.SubDetAttribute.Attribute10.id),
                        new QueryParamML(ParamTypeML.String,  string.Empty),
                        new QueryParamML(ParamTypeML.Double, 0),//AlternateUnitConversionFactor
                        new QueryParamML(ParamTypeML.Guid, info.Unit.id),
                        new QueryParamML(ParamTypeML.String, ""),//Remark
                        new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Int, 0),//WastagePersent
                        new QueryParamML(ParamTypeML.Double, 0),//WastageValue
                        new QueryParamML(ParamTypeML.Guid, null),//Process
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),//ProcessValue
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),//Operation
                        new QueryParamML(ParamTypeML.Guid, null),//AlternateItemFor
                        new QueryParamML(ParamTypeML.Guid, info.Item.id),//Job
                        new QueryParamML(ParamTypeML.DateTime, info.EffectiveFrom),
                        new QueryParamML(ParamTypeML.Double, 0),//TargetRate
                        new QueryParamML(ParamTypeML.Double, info.FixCostPerUnit),//FixCostPerUnit
                        new QueryParamML(ParamTypeML.Int, 1),//Sequence
                        new QueryParamML(ParamTypeML.Guid, null),//LabourApplication
                        new QueryParamML(ParamTypeML.Double, 0),//FromProcessPercent
                        new QueryParamML(ParamTypeML.Guid, null),//ToProcess
                        new QueryParamML(ParamTypeML.Double, 0),//ToProcessPercent
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    }));

                // A null by-product list is skipped, and an empty list adds no rows.
                if (info.ByProductDetail != null)
                {
                    foreach (LANRERIAWebBillOfMaterialDetail detail in info.ByProductDetail)
                    {
                        // Each by-product row gets a new Guid and puts CostAllocation in the slot
                        // the header uses for overhead. It takes Description, Remark, UPC, unit,
                        // attributes and Sequence from the detail, while Job and EffectiveFrom
                        // still come from the header item.
                        qryList.Add(new SetDataInfo(DatabaseType.AdventNet, LANRERIASetQuerySubType.SaveBom,
                        new QueryParamML[]
                        {
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Guid, detail.Item.id),
                        new QueryParamML(ParamTypeML.Guid, detail.SubItem.id),
                        new QueryParamML(ParamTypeML.Double, detail.Quantity),
                        new QueryParamML(ParamTypeML.Double, detail.CostAllocation),
                        new QueryParamML(ParamTypeML.Int, (int)BOMType.ByProduct), new QueryParamML(ParamTypeML.String, BOMType.ByProduct.ToString()),
                        new QueryParamML(ParamTypeML.String,  detail.Description),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid, detail.UPC.id),
                        new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute1.id),
                        new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute2.id),
                        new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute3.id),
                        new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute4.id),
                        new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute5.id),
                        new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute6.id),
                        new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute7.id),
                        new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute8.id),
                        new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute9.id),
                        new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute10.id),
                        new QueryParamML(ParamTypeML.String,  string.Empty),
                        new QueryParamML(ParamTypeML.Double, 0),//AlternateUnitConversionFactor
                        new QueryParamML(ParamTypeML.Guid, detail.Unit.id),
                        new QueryParamML(ParamTypeML.String, detail.Remark),//Remark
                        new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Int, 0),//WastagePersent
                        new QueryParamML(ParamTypeML.Double, 0),//WastageValue
                        new QueryParamML(ParamTypeML.Guid, null),//Process
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),//ProcessValue
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),//Operation
                        new QueryParamML(ParamTypeML.Guid, null),//AlternateItemFor
                        new QueryParamML(ParamTypeML.Guid, info.Item.id),//Job
                        new QueryParamML(ParamTypeML.DateTime, info.EffectiveFrom),
                        new QueryParamML(ParamTypeML.Double, 0),//TargetRate
                        new QueryParamML(ParamTypeML.Double, 0),//FixCostPerUnit
                        new QueryParamML(ParamTypeML.Int, detail.Sequence),
                        new QueryParamML(ParamTypeML.Guid, null),//LabourApplication
                        new QueryParamML(ParamTypeML.Double, 0),//FromProcessPercent
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double, 0),//ToProcessPercent
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                        }));
                    }
                }

                // A null raw-material list is skipped, and an empty list adds no rows.
                if (info.RawMaterialDetail != null)
                {
                    foreach (LANRERIAWebBillOfMaterialDetail detail in info.RawMaterialDetail)
                    {
                        // Unlike the other two blocks, raw-material rows reuse detail.ID as the
                        // row ID, so a detail keeps its ID when an edit deletes and rewrites the
                        // set. These rows are the only ones that fill LeadDays, Rate, Process with
                        // its rate and value, Operation and AlternateItemFor. They send 0 in the
                        // sixth slot, where the header sends its overhead percentage and
                        // by-products send their cost allocation.
                        qryList.Add(new SetDataInfo(DatabaseType.AdventNet, LANRERIASetQuerySubType.SaveBom,
                        new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.Guid, detail.ID),
                            new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.Guid, detail.Item.id),
                            new QueryParamML(ParamTypeML.Guid, detail.SubItem.id),
                            new QueryParamML(ParamTypeML.Double, detail.Quantity),
                            new QueryParamML(ParamTypeML.Double, 0),//Cost Per Quantity
                            new QueryParamML(ParamTypeML.Int, (int)BOMType.RawMaterial), new QueryParamML(ParamTypeML.String, BOMType.RawMaterial.ToString()),//BomType and Type
                            new QueryParamML(ParamTypeML.String,  detail.Description),//Description
                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),//INT MasterType
                            new QueryParamML(ParamTypeML.Guid, detail.UPC.id),//UPC
                            new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute1.id),
                            new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute2.id),
                            new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute3.id),
                            new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute4.id),
                            new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute5.id),
                            new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute6.id),
                            new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute7.id),
                            new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute8.id),
                            new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute9.id),
                            new QueryParamML(ParamTypeML.Guid, detail.SubDetAttribute.Attribute10.id),
                            new QueryParamML(ParamTypeML.String, ""),
                            new QueryParamML(ParamTypeML.Double, 0),//AlternateUnitConversionFactor
                            new QueryParamML(ParamTypeML.Guid, detail.Unit.id),
                            new QueryParamML(ParamTypeML.String, detail.Remark),//Remark
                            new QueryParamML(ParamTypeML.Int, detail.LeadDays),//LeadDays
                            new QueryParamML(ParamTypeML.Int, 0),
                            new QueryParamML(ParamTypeML.Double, 0),//Wastage
                            new QueryParamML(ParamTypeML.Int, 0),//WastagePersent
                            new QueryParamML(ParamTypeML.Double, detail.Rate),//WastageValue
                            new QueryParamML(ParamTypeML.Guid, detail.Process.id),//Process
                            new QueryParamML(ParamTypeML.Double, detail.ProcessRate),//Rate
                            new QueryParamML(ParamTypeML.Double, detail.ProcessValue),//ProcessValue
                            new QueryParamML(ParamTypeML.Guid, null),
                            new QueryParamML(ParamTypeML.Guid, detail.Operation.id),//Operation
                            new QueryParamML(ParamTypeML.Guid, detail.AlternateItemFor.id),//AlternateItemFor
                            new QueryParamML(ParamTypeML.Guid, info.Item.id),//Job
                            new QueryParamML(ParamTypeML.DateTime, info.EffectiveFrom),
                            new QueryParamML(ParamTypeML.Double, 0),//TargetRate
                            new QueryParamML(ParamTypeML.Double, 0),//FixCostPerUnit
                            new QueryParamML(ParamTypeML.Int, detail.Sequence),
                            new QueryParamML(ParamTypeML.Guid, null),//LabourApplication
                            new QueryParamML(ParamTypeML.Double, 0),//FromProcessPercent
                            new QueryParamML(ParamTypeML.Guid, null),
                            new QueryParamML(ParamTypeML.Double, 0),//ToProcessPercent
                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                        }));
                    }
                }
                // The shared routine receives CommonInfo with its JSON snapshot, the authorization
                // input and the ordered query list. Its result is returned as is, while the error
                // paths in this method are wrapped by ReturnWithQuery.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vAuthInfo, qryList);
            }
            catch (Exception ex)
            {
                // An exception from building a parameter, for example a missing nested object on a
                // detail, or from the save itself, becomes an Error result whose message is the
                // exception text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        #endregion FWSaveDisplayMasterFunction FOR BillOfMaterial

        #region FWSaveDisplayMasterFunction FOR POSFootfall

        /// <summary>
        /// Queues one footfall insert with no authorization check, no JSON snapshot and no delete,
        /// so each successful call writes a new row under a fresh Guid.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_POSFootfall(APIExtendedData apiData, LANRERIAWebPOSFootfallInfo info)
        {
            // A null input returns InvalidInput before cleaning, which needs an instance.
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }
            // Cleaning runs before the store, times, count and category are read into the
            // parameters.
            info.SetDefaultValuesAndCleanData();

            LANRERIAServiceRetObject returnObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> qryList = new List<SetDataInfo>();
            string status = string.Empty;
            try
            {

                // Row layout: new row ID, store ID, the from and to times as TimeSpan values, the
                // visitor count, and the category sent as an Int through GetHashCode.
                qryList.Add(new SetDataInfo(DatabaseType.AdventNet, LANRERIASetQuerySubType.SavePOSFootFall,

                        new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                            new QueryParamML(ParamTypeML.Guid, info.Store.id),
                            new QueryParamML(ParamTypeML.TimeSpan, info.FromTime),
                            new QueryParamML(ParamTypeML.TimeSpan, info.ToTime),
                            new QueryParamML(ParamTypeML.Int, info.Numbers),
                            new QueryParamML(ParamTypeML.Int, info.Category.GetHashCode()),
                        }));

                // The single query goes straight to the generic data-set call rather than the
                // master-save routine, and its result is wrapped by ReturnWithQuery.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, qryList));
            }
            catch (Exception ex)
            {
                // Any exception in building or running the insert is returned as an Error result
                // carrying the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        #endregion FWSaveDisplayMasterFunction FOR POSFootfall
    }
}
