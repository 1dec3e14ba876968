/*
 * Queues database write commands into the caller's lstSetData list for a saved document: last-used
 * item rates, a transportation payable, and secondary sales stock rows. Nothing here runs them.
 * Each method first reads setup, either the document type's rate preference or the company
 * division setup, and returns without adding anything when the document does not qualify. Every
 * command is a SetDataInfo against DatabaseType.EasyData. Its QueryParamML values are positional,
 * so their count and order must match the query subtype they name. The methods share no state
 * beyond the list and the strErrorInfo out value.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        /// <summary>
        /// Adds one SaveMstRateTransaction command per item line, recording rate, MRP, misc and
        /// discount percentages under the document type, branch, party and currency. Nothing is
        /// added unless the document type's rate preference is one of the two Branch_Item values.
        /// An empty ItemDetail adds nothing.
        /// </summary>
        internal static void SaveLastTransactionRate(APIExtendedData apiData, LANRERIAMenuMaster VType, string BranchID, string PartyID,
            string CurrencyID, List<LANRERIAWebDocItemDetail> ItemDetail, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            strErrorInfo = "";
            // The setup lookup also overwrites strErrorInfo, so the caller sees whatever text it
            // set. Its RatePrefrences value is read directly from the returned setup.
            LANRERIARatePrefrence ReducedQueryRateTransaction = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo).RatePrefrences;
            // Only Branch_Item_NoParty and Branch_Item_Party continue. Any other preference
            // returns with lstSetData unchanged.
            if (!(ReducedQueryRateTransaction == LANRERIARatePrefrence.Branch_Item_NoParty) &&
                !(ReducedQueryRateTransaction == LANRERIARatePrefrence.Branch_Item_Party))
            {
                return;
            }

            // For Branch_Item_NoParty this stays empty, so the saved query gets no party
            // condition.
            string QueryParty = string.Empty;
            if (ReducedQueryRateTransaction == LANRERIARatePrefrence.Branch_Item_Party)
            {
                // Single quotes are doubled before the party ID is placed in the fragment. For
                // example, a value of O'B gives " And PartyID = 'O''B'". A null PartyID becomes an
                // empty quoted value.
                QueryParty += " And PartyID = '" + (PartyID ?? string.Empty).Replace("'", "''") + "'";
            }

            /// Save Rate Transaction
            foreach (LANRERIAWebDocItemDetail info in ItemDetail)
            {
                // Every line gets its own new Guid as the row key. PartyID is still sent as a
                // column even when the party condition is empty. The last value is
                // ReceiptIssue.GetHashCode() sent as an Int32.
                lstSetData.Add(new SetDataInfo(DatabaseType.EasyData, FCADBQueries.LANRERIASetQuerySubType.SaveMstRateTransaction,
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Guid.NewGuid()),
                    new QueryParamML(ParamTypeML.ColumnValue_AsInt32, (int)VType),
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, BranchID),
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, PartyID),
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, info.Item.id),
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, info.SubItem.id),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.Rate),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.MRP),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.Misc1Percent),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.Misc2Percent),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.Misc3Percent),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.Misc4Percent),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.Misc5Percent),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.Misc6Percent),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.Misc7Percent),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.Misc8Percent),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.Misc9Percent),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.Misc10Percent),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.Discount1Percent),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.Discount2Percent),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.PromDiscount1Percent),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, info.BillingInfo.CardDiscountPercentage),
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, CurrencyID),
                    new QueryParamML(ParamTypeML.ColumnValue_AsQueryString, QueryParty),
                    new QueryParamML(ParamTypeML.ColumnValue_AsInt32, info.ReceiptIssue.GetHashCode())
                    ));
            }
        }

        /// <summary>
        /// Builds a transportation payable for a stock-moving document. It totals quantities and
        /// gross weight over the item lines, works out the source and destination cities, and
        /// fetches the transporter rate. It then picks the charge basis from the company setting.
        /// The old payable for the same VID is queued for deletion before the new one.
        /// </summary>
        internal static void SaveTransportation(APIExtendedData apiData, LANRERIAInputFor_SaveTransportation info, dynamic ItemDetail, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            strErrorInfo = "";
            // Continues only when TransporterID is a valid GUID, the charges type is AtActual or
            // PerBoxOrPacket, and IsStockUpdate is true. Failing any of these returns with nothing
            // queued.
            if (!(LANRERIAValidateData.IsValidGUID(info.TransporterID) && (info.TransportationChargesType == LANRERIATransportationCharges.AtActual
                || info.TransportationChargesType == LANRERIATransportationCharges.PerBoxOrPacket)) || !info.IsStockUpdate)
            {
                return;
            }

            // GoodsReceiptNote and Lot documents are excluded even when they pass the checks
            // above.
            if (info.VType == LANRERIAMenuMaster.GoodsReceiptNote || info.VType == LANRERIAMenuMaster.Lot)
            {
                return;
            }

            double DocQty = 0;
            double PackQty = 0;
            double GPackQty = 0;
            double Amount = 0;
            double NoOfBoxes_Packets = 0;
            // The delete is added before the save, so the list holds the removal of any earlier
            // payable for this VID ahead of the new row.
            lstSetData.Add(new SetDataInfo(DatabaseType.EasyData, FCADBQueries.LANRERIASetQuerySubType.DeleteTransportationPayable,
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, info.VID)
                ));

            // ItemDetail is dynamic, so DocQty, PackQty, GPackQty and GrossWt are bound at run
            // time. An element without one of them throws a RuntimeBinderException here. Amount
            // ends up holding total gross weight.
            foreach (var info2 in ItemDetail)
            {
                DocQty += info2.DocQty;
                PackQty += info2.PackQty;
                GPackQty += info2.GPackQty;
                Amount += info2.GrossWt;
            }

            NoOfBoxes_Packets = info.NoOfBoxes_Packets;
            string PartyStateName = string.Empty;
            string AccountStateName = string.Empty;
            // The warehouse city comes from the branch's warehouse master. Each master lookup
            // overwrites strErrorInfo.
            string WareHouseCity = LANRERIAWebServiceStaticData.GetBranchWarehouseMasterInfo(apiData, info.BranchID, out strErrorInfo ).Address.City.name;
            string PartyCity = info.Destination;

            // An empty or whitespace Destination falls back to the city on the party master's
            // address.
            if (string.IsNullOrWhiteSpace(PartyCity))
            {
                PartyCity = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, info.PartyID, out strErrorInfo ).Basic.Address.City.name;
            }

            // For outward documents, the party city goes into PartyStateName and the warehouse
            // city into AccountStateName. Inward documents swap them. Any other movement leaves
            // both empty.
            LANRERIADocMovement StockInOrOut = LANRERIAConvert.StockInOrOut(info.VType);
            if (StockInOrOut == LANRERIADocMovement.Out)
            {
                PartyStateName = PartyCity;
                AccountStateName = WareHouseCity;
            }
            else if (StockInOrOut == LANRERIADocMovement.In)
            {
                PartyStateName = WareHouseCity;
                AccountStateName = PartyCity;
            }


            // The per-unit transporter rate is looked up by branch, transporter, party, sub-party
            // and document date. The IDs are converted to Guid and VDate to DateTime first.
            double RateType = LANRERIAWebGenericUtility.GetTransporterRate(apiData,
                LANRERIAConvert.ToGuid(info.BranchID),
                LANRERIAConvert.ToGuid(info.TransporterID),
                LANRERIAConvert.ToGuid(info.PartyID),
                LANRERIAConvert.ToGuid(info.SubPartyID),
                LANRERIAConvert.ToDateTimeFromString(info.VDate), out strErrorInfo);

            double TransportCharges = 0;
            // The company division setting decides which total the rate multiplies. For example,
            // DocQty basis with DocQty 10 and rate 2.5 gives charges of 25. The NoOfPackets and
            // NoOfBoxPackets branches both multiply the same NoOfBoxes_Packets value.
            LANRERIATransportationQtyBasedOn TransporterRateQty = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo).Inventory.TransporterRateQty;
            if (TransporterRateQty == LANRERIATransportationQtyBasedOn.DocQty)
            {
                TransportCharges = DocQty * RateType;
            }
            else if (TransporterRateQty == LANRERIATransportationQtyBasedOn.PackQty)
            {
                TransportCharges = PackQty * RateType;
            }
            else if (TransporterRateQty == LANRERIATransportationQtyBasedOn.GPackQty)
            {
                TransportCharges = GPackQty * RateType;
            }
            else if (TransporterRateQty == LANRERIATransportationQtyBasedOn.NetWt)
            {
                TransportCharges = Amount * RateType;
            }
            else if (TransporterRateQty == LANRERIATransportationQtyBasedOn.NoOfPackets)
            {
                TransportCharges = info.NoOfBoxes_Packets * RateType;
            }
            else if (TransporterRateQty == LANRERIATransportationQtyBasedOn.NoOfBoxPackets)
            {
                TransportCharges = NoOfBoxes_Packets * RateType;
            }
            else if (TransporterRateQty == LANRERIATransportationQtyBasedOn.TransportationAmount)
            {
                // With the TransportationAmount basis the entered amount is used as is, and the
                // rate is only stored. If the setting matches none of these branches, the charges
                // stay 0.
                TransportCharges = info.TransportationAmount;
            }

            // The new payable row stores the totals, the computed charges, the rate, the two city
            // names and the summed gross weight (Amount). Destination is also sent, as a
            // Guid-typed column.
            lstSetData.Add(new SetDataInfo(DatabaseType.EasyData, FCADBQueries.LANRERIASetQuerySubType.SaveTransportationPayable,
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Guid.NewGuid()),
                    new QueryParamML(ParamTypeML.ColumnValue_AsString, info.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDateTimeString, info.VDate),
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, info.VID),
                    new QueryParamML(ParamTypeML.ColumnValue_AsInt32, (int)info.VType),
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, info.BranchID),
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, info.TransporterID),
                    new QueryParamML(ParamTypeML.ColumnValue_AsString, info.Vehicle),
                    new QueryParamML(ParamTypeML.ColumnValue_AsString, PartyStateName),
                    new QueryParamML(ParamTypeML.ColumnValue_AsString, AccountStateName),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, DocQty),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, PackQty),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, GPackQty),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, TransportCharges),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, RateType),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, NoOfBoxes_Packets),
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, info.PartyID),
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, info.SubPartyID),
                    new QueryParamML(ParamTypeML.ColumnValue_AsInt32, (int)info.TransportationChargesType),
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, info.DivisionID),
                    new QueryParamML(ParamTypeML.ColumnValue_AsDouble, Amount),
                    new QueryParamML(ParamTypeML.ColumnValue_AsGuid, info.Destination)
                ));
        }

        /// <summary>
        /// Writes secondary sales stock rows for sales-type documents when the company manages
        /// secondary sales. It adds one row per non-blank multi-detail entry of an item. An item
        /// with no such entries gets a single row carrying its document quantity.
        /// </summary>
        internal static void SaveSecondarySalesStock(APIExtendedData apiData, LANRERIAInputFor_SaveInSecondarySales Info, List<LANRERIAWebDocItemDetail> DocDetail,
            List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            strErrorInfo = "";
            // A setup lookup that reports an error ends the method. The message stays in
            // strErrorInfo for the caller.
            FCANCompanyDivisionSetup CompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            // Nothing is written unless ManageSecondarySales is set to Yes.
            if (CompanyDivisionSetup.Documents.ManageSecondarySales!= LANRERIAYesNo.Yes)
            {
                return;
            }

            // Only SalesOrder, Sales, SalesReturnMemo, SalesReturn and DeliveryUpdate documents
            // continue.
            if (Info.VType != LANRERIAMenuMaster.SalesOrder && Info.VType != LANRERIAMenuMaster.Sales &&
                Info.VType != LANRERIAMenuMaster.SalesReturnMemo
                && Info.VType != LANRERIAMenuMaster.SalesReturn && Info.VType != LANRERIAMenuMaster.DeliveryUpdate)
            {
                return;
            }

            // Documents with Central GST type are skipped entirely.
            if (Info.GSTType == SalesGSTType.Central)
            {
                return;
            }

            // SalesOrder and SalesReturn give PartyType 0. Sales, SalesReturnMemo and
            // DeliveryUpdate give 1.
            int PartyType = 0;
            if (Info.VType == LANRERIAMenuMaster.SalesOrder || Info.VType == LANRERIAMenuMaster.SalesReturn)
            {
                PartyType = 0;
            }
            else
            {
                PartyType = 1;
            }
            foreach (LANRERIAWebDocItemDetail item in DocDetail)
            {
                bool IsMultiDataSet = false;
                // IsMultiDataSet records whether any multi-detail row was written for this item.
                // That decides whether the fallback row below is needed.
                if (item.MultiDetail != null && item.MultiDetail.Count > 0)
                {
                    foreach (LANRERIAWebDocMultiDetail multidetail in item.MultiDetail)
                    {
                        // Entries whose first attribute name is blank are skipped. Trim is called
                        // on name before the blank check.
                        if (string.IsNullOrWhiteSpace(multidetail.Attibute1.name.Trim()))
                        {
                            continue;
                        }

                        IsMultiDataSet = true;
                        // Each written entry counts as quantity 1 and carries its five attribute
                        // names. Here PartyType is sent as a Double, while the fallback row sends
                        // it as Int32.
                        lstSetData.Add(new SetDataInfo(DatabaseType.EasyData, FCADBQueries.LANRERIASetQuerySubType.SaveEtSecondaryStock,
                            new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Guid.NewGuid()),
                            new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Info.BranchID),
                            new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Info.DivisionID),
                            new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Info.VID),
                            new QueryParamML(ParamTypeML.ColumnValue_AsDateTimeString, Info.VDate),
                            new QueryParamML(ParamTypeML.ColumnValue_AsString, Info.CombinedVNo),
                            new QueryParamML(ParamTypeML.ColumnValue_AsInt32, (int)Info.VType),
                            new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Info.PartyID),
                            new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Guid.Empty),
                            new QueryParamML(ParamTypeML.ColumnValue_AsDouble, PartyType),
                            new QueryParamML(ParamTypeML.ColumnValue_AsGuid, item.Item.id),
                            new QueryParamML(ParamTypeML.ColumnValue_AsGuid, item.SubItem.id),
                            new QueryParamML(ParamTypeML.ColumnValue_AsDouble, 1),
                            new QueryParamML(ParamTypeML.ColumnValue_AsString, multidetail.Attibute1.name),
                            new QueryParamML(ParamTypeML.ColumnValue_AsString, multidetail.Attibute2.name),
                            new QueryParamML(ParamTypeML.ColumnValue_AsString, multidetail.Attibute3.name),
                            new QueryParamML(ParamTypeML.ColumnValue_AsString, multidetail.Attibute4.name),
                            new QueryParamML(ParamTypeML.ColumnValue_AsString, multidetail.Attibute5.name)
                            ));
                    }
                }

                // Runs when there were no multi-detail entries or all of them had a blank first
                // attribute. For example, three entries with one blank give two rows of quantity 1
                // each. Three blank entries give one row with the item's DocQty and empty
                // attributes.
                if (!IsMultiDataSet)
                {
                    lstSetData.Add(new SetDataInfo(DatabaseType.EasyData, FCADBQueries.LANRERIASetQuerySubType.SaveEtSecondaryStock,
                        new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Info.BranchID),
                        new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Info.DivisionID),
                        new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Info.VID),
                        new QueryParamML(ParamTypeML.ColumnValue_AsDateTimeString, Info.VDate),
                        new QueryParamML(ParamTypeML.ColumnValue_AsString, Info.CombinedVNo),
                        new QueryParamML(ParamTypeML.ColumnValue_AsInt32, (int)Info.VType),
                        new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Info.PartyID),
                        new QueryParamML(ParamTypeML.ColumnValue_AsGuid, Guid.Empty),
                        new QueryParamML(ParamTypeML.ColumnValue_AsInt32, PartyType),
                        new QueryParamML(ParamTypeML.ColumnValue_AsGuid, item.Item.id),
                        new QueryParamML(ParamTypeML.ColumnValue_AsGuid, item.SubItem.id),
                        new QueryParamML(ParamTypeML.ColumnValue_AsDouble, item.DocQty),
                        new QueryParamML(ParamTypeML.ColumnValue_AsString, string.Empty),
                        new QueryParamML(ParamTypeML.ColumnValue_AsString, string.Empty),
                        new QueryParamML(ParamTypeML.ColumnValue_AsString, string.Empty),
                        new QueryParamML(ParamTypeML.ColumnValue_AsString, string.Empty),
                        new QueryParamML(ParamTypeML.ColumnValue_AsString, string.Empty)
                    ));
                }
            }
        }
    }
}
