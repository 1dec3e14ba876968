/*
 * Builds the database commands that store extended per-line data for one document, and appends
 * them to a list the caller supplies and later executes. The order of the list is part of how it
 * works: a single delete of the document's user-defined field rows comes first, and then each
 * detail line contributes one Extin save and one UDF save, in line order. Parameters are passed
 * positionally, so each array must match its query's parameter order.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Web;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        /// <summary>
        /// Queues, for one document, a delete of its user-defined field rows and then two save
        /// commands for each detail line. Nothing runs here; the commands only run when the caller
        /// executes lstSetData. If Info.lstDetail is empty, only the delete is queued, so running
        /// the batch clears the document's user-defined field rows and stores nothing. Each item
        /// needs non-null ItemExtin, ItemSDAttributes with Attribute1 to Attribute10, and
        /// ItemDetailCustomFields with the sub-objects read below, or building the parameters
        /// throws a NullReferenceException partway through and leaves lstSetData holding only part
        /// of the batch.
        /// </summary>
        internal static void SaveInDocumentDetailExtin(APIExtendedData apiData , LANRERIAInputFor_SaveInDocumentDetailExtin Info, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            // This method never sets a non-empty error, so the caller always receives an empty
            // string. Failures show up only as exceptions while the commands are being built, or
            // later when the batch runs.
            strErrorInfo = string.Empty;

            // The delete is queued once, ahead of every save command in the list, so the
            // document's old user-defined field rows are cleared before the new ones are written.
            // If it were moved inside the loop or after it, the batch would remove rows that this
            // same call had just queued for saving.
            lstSetData.Add(new SetDataInfo(DatabaseType.currentDBType, FCADBQueries.LANRERIASetQuerySubType.DeleteEtDocumentDetailUDF, new QueryParamML[]
            {
                new QueryParamML(ParamTypeML.Int, Info.VID)
            }));
            // There is one Extin and one UDF command per line, in line order, so for n lines the
            // list grows by 2n + 1 entries (including the delete). For example, 3 lines give 7
            // commands.
            foreach (LANRERIAInputFor_SaveInDocumentDetailExtin_ItemInfo item in Info.lstDetail)
            {              
                #region EtDocumentDetailExtin
                // The Extin command's parameters are positional and must line up with the
                // SaveEtDocumentDetailExtin query. Several slots always receive a fixed 0, and one
                // receives null, whatever the item holds. EffectiveRate is converted to base
                // currency using Info.ConvRate. PrintName passes through RemoveSpecialSymbols, and
                // the two delivery date strings are converted with ToDateTimeFromString. VType and
                // the two custom-field enums are passed as Long through GetHashCode. The nested id
                // reads, from ItemDetailCustomFields.AssetNo through SellerexAutoRateList, each
                // require their sub-object to be non-null.
                lstSetData.Add(new SetDataInfo(DatabaseType.currentDBType, FCADBQueries.LANRERIASetQuerySubType.SaveEtDocumentDetailExtin, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Int, item.ID),
                    new QueryParamML(ParamTypeML.Int, Info.VID),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF1),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF2),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF3),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF4),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF5),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF6),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF7),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF8),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF9),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF10),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF11),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF12),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF13),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF14),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF15),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF16),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF17),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF18),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF19),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF20),
                    new QueryParamML(ParamTypeML.Double, item.TaxRate),
                    new QueryParamML(ParamTypeML.Double, 0),// item.TaxableItemChargeAmount
                    new QueryParamML(ParamTypeML.Double, item.Misc1Percent),
                    new QueryParamML(ParamTypeML.Double, item.Misc2Percent),
                    new QueryParamML(ParamTypeML.Double, item.Misc3Percent),
                    new QueryParamML(ParamTypeML.Double, item.Misc4Percent),
                    new QueryParamML(ParamTypeML.Double, item.Misc5Percent),
                    new QueryParamML(ParamTypeML.Double, item.Misc6Percent),
                    new QueryParamML(ParamTypeML.Double, item.Misc7Percent),
                    new QueryParamML(ParamTypeML.Double, item.Misc8Percent),
                    new QueryParamML(ParamTypeML.Double, item.Misc9Percent),
                    new QueryParamML(ParamTypeML.Double, item.Misc10Percent),
                    new QueryParamML(ParamTypeML.Double, item.Discount1Percent),
                    new QueryParamML(ParamTypeML.Double, item.Discount2Percent),
                    new QueryParamML(ParamTypeML.Double,0),// item.DiscValuePercent
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemSubTotalValuePercent
                    new QueryParamML(ParamTypeML.Double, 0),// item.TaxableItemChargeValuePercent
                    new QueryParamML(ParamTypeML.Double, 0),// item.MiscValuePercent
                    new QueryParamML(ParamTypeML.Double, item.TCSPercentage),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute1.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute2.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute3.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute4.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute5.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute6.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute7.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute8.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute9.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute10.id),
                    new QueryParamML(ParamTypeML.Long, Info.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Double, item.ClaimedPercentage),
                    new QueryParamML(ParamTypeML.Double, item.AdvancePercentage),
                    new QueryParamML(ParamTypeML.Double, item.Retention1Per),
                    new QueryParamML(ParamTypeML.Double, item.Retention2Per),
                    new QueryParamML(ParamTypeML.Double, 0),// (double)item.ItemValue
                    new QueryParamML(ParamTypeML.Double,0),// item.WDInsValuePercen
                    new QueryParamML(ParamTypeML.Double, 0),// item.WDMetalValuePercen
                    new QueryParamML(ParamTypeML.Double,0),// (double)item.ItemTotalValue
                    new QueryParamML(ParamTypeML.Double, item.PromDiscount1Percent),
                    new QueryParamML(ParamTypeML.Double, item.CardDiscountPercentage),
                    new QueryParamML(ParamTypeML.Int, Info.BranchID),
                    new QueryParamML(ParamTypeML.Int, Info.DivisionID),
                    new QueryParamML(ParamTypeML.Text, item.Remark),
                    new QueryParamML(ParamTypeML.Int, item.GPackUnitID),
                    new QueryParamML(ParamTypeML.Int, item.PackUnitID),
                    new QueryParamML(ParamTypeML.Text, LANRERIAConvert.RemoveSpecialSymbols(item.PrintName)),
                    new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(item.EffectiveRate, Info.ConvRate)),
                    new QueryParamML(ParamTypeML.Double, item.ItemCostPrice),
                    new QueryParamML(ParamTypeML.Double,0),// item.LocationBinRackTransferIssueItemUniqueRow
                    new QueryParamML(ParamTypeML.Double,0),// item.LocationBinRackReceiptItemUniqueRow
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.CurrentLocationStock
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.AgainstQty
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.ActivityIssuedQty
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.ActivityCostPerUnit
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.ActivityJobCardQty
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.ActivityJobCardIssuedQty
                        new QueryParamML(ParamTypeML.Int, item.ItemDetailCustomFields.AssetNo.id),
                    new QueryParamML(ParamTypeML.Text, item.ItemDetailCustomFields.JobCardNo),
                    new QueryParamML(ParamTypeML.Int, item.ItemDetailCustomFields.AgainstActivity.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemDetailCustomFields.AgainstRMIssue.id),
                    new QueryParamML(ParamTypeML.Text, item.UniqueSerialNo),
                    new QueryParamML(ParamTypeML.Long, item.UniqueSerialValue),
                    new QueryParamML(ParamTypeML.Double, 0),// item.uniquerow
                    new QueryParamML(ParamTypeML.Double, 0),// item.uniquesrnorow
                    new QueryParamML(ParamTypeML.Double, 0),// item.uniquesrnorow_ccf
                    new QueryParamML(ParamTypeML.Double, 0),// item.uniquesrno_ccfrow
                    new QueryParamML(ParamTypeML.Double, 0),// item.uniqueserialno_s_s_uniquerow
                    new QueryParamML(ParamTypeML.Double, 0),// item.uniqueserialno_s_s_uniquesrnorow
                    new QueryParamML(ParamTypeML.Double, 0),// item.uniqueserialno_s_s_uniquesrno_ccfrow
                    new QueryParamML(ParamTypeML.Double, 0),// item.uniqueserialno_s_s_uniquesrnorow_ccf
                    new QueryParamML(ParamTypeML.Double, 0),// item.uniqueserialno_r_rp_uniquerow
                    new QueryParamML(ParamTypeML.Double, 0),// item.uniqueserialno_r_rp_uniquesrnorow
                    new QueryParamML(ParamTypeML.Double, 0),// item.uniqueserialno_r_rp_uniquesrno_ccfrow
                    new QueryParamML(ParamTypeML.Double, 0),// item.uniqueserialno_r_rp_uniquesrnorow_ccf
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.SpecialDiscountOnMrp
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.SellerCostPrice
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.SellerCostPriceAfterDiscount
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.SavedMarginPerUnit
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.buyingprice
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.buyingpriceafterdisc
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.costpriceafterdisc
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.kfactor
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.excessqtyrow    
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.uniquesrnocompleterow
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.UniqueSRNoCompleteWithPurVIDRow
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.BatchOnlyRow
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.BatchOrGenericRow          
                    new QueryParamML(ParamTypeML.Int, item.ItemDetailCustomFields.ProductionProcess.id),
                              new QueryParamML(ParamTypeML.Int, null),//  item.ItemDetailCustomFields.EtReceiptNote.ID
                        new QueryParamML(ParamTypeML.Double,0),// item.ItemDetailCustomFields.CalculationOnMrp
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.CalculationOnPriceList
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.CalculationFixedAmt
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.FromCapacity
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.ToCapacity
                    new QueryParamML(ParamTypeML.Double, 0),// item.ItemDetailCustomFields.CumulativeQtyTotal
                    new QueryParamML(ParamTypeML.Int, item.ItemDetailCustomFields.PackingType.id),
                    new QueryParamML(ParamTypeML.Long, 0),// item.ItemDetailCustomFields.CummProdLife
                    new QueryParamML(ParamTypeML.Double, 0),// item.PurIssueQty
                    new QueryParamML(ParamTypeML.Double, 0),// item.RefuConsumptionQty
                    new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.ToDateTimeFromString(item.ExpectedDeliveryDate)),
                    new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.ToDateTimeFromString(item.DeliveryRequiredBy)),
                    new QueryParamML(ParamTypeML.Long, item.UrgencyLevel),
                    new QueryParamML(ParamTypeML.Int, item.RackID),
                    new QueryParamML(ParamTypeML.Int, item.BinID),
                    new QueryParamML(ParamTypeML.Double, item.ItemDetailCustomFields.WDMetalRate),
                    new QueryParamML(ParamTypeML.Double, item.ItemDetailCustomFields.WDFabRate),
                    new QueryParamML(ParamTypeML.Double, item.RetentionOtherPer),
                    new QueryParamML(ParamTypeML.Text, item.ItemDetailCustomFields.MultiDetailRatio),
                    new QueryParamML(ParamTypeML.Double, item.ItemDetailCustomFields.WDInsRate),
                    new QueryParamML(ParamTypeML.Double, item.ItemDetailCustomFields.StructureRate),
                    new QueryParamML(ParamTypeML.Int, item.ItemDetailCustomFields.CompositeParent.id),
                    new QueryParamML(ParamTypeML.Long, item.ItemDetailCustomFields.BodycareMultiDetailInputType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Double, item.CGSTRate),
                    new QueryParamML(ParamTypeML.Double, item.CGSTAmount),
                    new QueryParamML(ParamTypeML.Double, item.SGSTRate),
                    new QueryParamML(ParamTypeML.Double, item.SGSTAmount),
                    new QueryParamML(ParamTypeML.Double, item.IGSTRate),
                    new QueryParamML(ParamTypeML.Double, item.IGSTAmount),
                    new QueryParamML(ParamTypeML.Long, item.ItemDetailCustomFields.TelrerexRateCalculateOn.GetHashCode()),
                    new QueryParamML(ParamTypeML.Double, item.CessRate),
                    new QueryParamML(ParamTypeML.Double, item.CessValue),
                    new QueryParamML(LANRERIAIntUtility.ParamTypeML.Int, item.ItemDetailCustomFields.SellerexAutoRateList.id),
                }));
                #endregion

                #region EtDocumentDetailUDF 
                // This second command writes the same user-defined fields and attributes to the
                // UDF table, keyed by line ID, document ID, type, branch and division. Its
                // positional order differs from the Extin command (the keys come first here), so
                // each parameter list must follow its own query. This is the table the delete
                // before the loop clears, which is why the whole document's UDF rows can be
                // replaced on every save without leaving duplicates behind.
                lstSetData.Add(new SetDataInfo(DatabaseType.currentDBType, FCADBQueries.LANRERIASetQuerySubType.SaveEtDocumentDetailUDF, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Int, item.ID),
                    new QueryParamML(ParamTypeML.Int, Info.VID),
                    new QueryParamML(ParamTypeML.Long, Info.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, Info.BranchID),
                    new QueryParamML(ParamTypeML.Int, Info.DivisionID),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF1),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF2),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF3),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF4),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF5),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF6),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF7),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF8),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF9),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF10),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF11),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF12),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF13),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF14),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF15),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF16),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF17),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF18),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF19),
                    new QueryParamML(ParamTypeML.Text, item.ItemExtin.UDF20),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute1.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute2.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute3.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute4.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute5.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute6.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute7.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute8.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute9.id),
                    new QueryParamML(ParamTypeML.Int, item.ItemSDAttributes.Attribute10.id),
                }));
                #endregion               
            }
        }
    }
}
