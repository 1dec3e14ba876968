/*
 * Turns saved vouchers of many kinds into stock ledger rows and queues the database commands that
 * write them. These include invoices, inter-branch documents, POS orders and bills, alterations,
 * gift vouchers, challans, material documents and production documents. Each SaveStockPosting_
 * method first decides whether the voucher posts stock at all. It then maps every document line to
 * one or more StockPostingInfo rows, each with a receipt or issue direction, godown, party and
 * quantities. Most methods pass that list to SaveInDB, which queues a delete for the voucher ID,
 * then one insert per postable row and one insert per multi-detail entry, each entry linked to its
 * row by a fresh stock transaction GUID. Commands are only appended to the caller's lstSetData or
 * query list, so the caller owns when and how they run. The child-part TRC method instead appends
 * its own insert commands and queues no delete.
 */
using LANRERIASetQuerySubType = SyreZa.FCADBQueries.LANRERIASetQuerySubType;
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;

namespace SyreZa
{
    /// <summary>
    /// Holds no fields; every method works only on its arguments and locals, so calls for different
    /// vouchers share nothing except the lookups made through LANRERIAWebServiceStaticData.
    /// </summary>
    internal static class LANRERIAWebStockPosting
    {
        #region Internal Method
        /// <summary>
        /// Posts one row per invoice line, with a single direction chosen from the voucher type.
        /// VchPurchase and VchPurchaseReturn get Receipt, VchSales and VchSalesReturn get Issue,
        /// and any other type keeps the Receipt default. When the voucher's process variables turn
        /// stock update off, it returns NoError without touching lstSetData, so not even the delete
        /// for the voucher is queued.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_Invoice(APIExtendedData apiData, LANRERIAWebInvoiceInfo info, List<SetDataInfo> lstSetData)
        {
            if (info.CommonInfo.VoucherProcessVariables.IsStockUpdate == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
            }
            // Default used for any voucher type the switch below does not list.
            LANRERIAReceiptIssue RITag = LANRERIAReceiptIssue.Receipt;
            switch (info.CommonInfo.VType)
            {
                case LANRERIAMenuMaster.VchPurchase:
                    RITag = LANRERIAReceiptIssue.Receipt;
                    break; case LANRERIAMenuMaster.VchPurchaseReturn:
                    RITag = LANRERIAReceiptIssue.Receipt;
                    break;
                case LANRERIAMenuMaster.VchSales:
                    RITag = LANRERIAReceiptIssue.Issue;
                    break;
                case LANRERIAMenuMaster.VchSalesReturn:
                    RITag = LANRERIAReceiptIssue.Issue;
                    break;
            }

            // Rows keep the order of info.Detail, and SaveInDB numbers them by that position.
            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();
            foreach (LANRERIAWebDocItemDetail item in info.Detail)
            {
                    // Voucher-level fields go in first. SetValue(item) then fills the line fields,
                    // including GodownID and MultiDetail, so any field a caller must override has
                    // to be assigned after it.
                    StockPostingInfo pt = new StockPostingInfo();
                    pt.SetValue(info.CommonInfo);
                    pt.PartyID = info.Party.id;
                    pt.RITag = RITag;
                    pt.SetValue(item);
                    lstPosting.Add(pt);
            }
            // An empty Detail still reaches SaveInDB, which then queues the delete for this
            // voucher ID with no inserts after it.
            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, lstSetData);
        }

        /// <summary>
        /// For VchDCTransfer and VchDCSLoanIssue, each line yields two rows: an issue on the
        /// sending side and a receipt at the target branch and godown. The other listed types yield
        /// one row in the direction the switch picks. This overload queues parameterized
        /// SetDataInfo commands; the overload below builds the same rows but queues query strings.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_InterBranch(APIExtendedData apiData, LANRERIAWebInterBranchInfo info, List<SetDataInfo> lstSetData)
        {
            if (info.CommonInfo.VoucherProcessVariables.IsStockUpdate == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
            }
            LANRERIAReceiptIssue RITag = LANRERIAReceiptIssue.Receipt;
            switch (info.CommonInfo.VType)
            {
                case LANRERIAMenuMaster.VchDCTransfer:
                case LANRERIAMenuMaster.VchDCSLoanIssue:
                case LANRERIAMenuMaster.VchDCDelivery:
                case LANRERIAMenuMaster.VchDCJobWorkIssued:
                    RITag = LANRERIAReceiptIssue.Issue;
                    break;
                case LANRERIAMenuMaster.VchDCStockLoanReceived:
                case LANRERIAMenuMaster.VchDCJobWorkReceived:
                    RITag = LANRERIAReceiptIssue.Receipt;
                    break;
            }

            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();
            // Reused for both rows of a line, but each row gets a new instance, so the list never
            // holds the same object twice.
            StockPostingInfo stockPosting = null;
            foreach (LANRERIAWebDocItemDetail item in info.Detail)
            {
                    stockPosting = new StockPostingInfo();
                    stockPosting.SetValue(info.CommonInfo);
                    stockPosting.PartyID = info.Party.id;
                    stockPosting.RITag = RITag;
                    stockPosting.SetValue(item);
                    lstPosting.Add(stockPosting);

                    // Mirror row with the same item fields and quantities as the issue row, but
                    // with Receipt and the target branch and godown. Only VchDCTransfer also
                    // switches the division; VchDCSLoanIssue keeps the voucher's division.
                    // Example: a transfer with two lines gives four rows in the order issue1,
                    // receipt1, issue2, receipt2, numbered 0 to 3 by SaveInDB if none is skipped.
                    if (info.CommonInfo.VType == LANRERIAMenuMaster.VchDCSLoanIssue || info.CommonInfo.VType == LANRERIAMenuMaster.VchDCTransfer)
                    {
                        stockPosting = new StockPostingInfo();
                        stockPosting.SetValue(info.CommonInfo);
                        // Setting BranchID before SetValue(item) is safe, because the line
                        // overload of SetValue touches neither BranchID nor DivisionID.
                        stockPosting.BranchID = info.ToBranch.id;
                        if (info.CommonInfo.VType == LANRERIAMenuMaster.VchDCTransfer)
                            stockPosting.DivisionID = info.ToDivision.id;
                        stockPosting.PartyID = info.Party.id;
                        stockPosting.RITag = LANRERIAReceiptIssue.Receipt;
                        stockPosting.SetValue(item);
                        // Assigned after SetValue(item); otherwise the receipt row would keep the
                        // line's own godown.
                        stockPosting.GodownID = info.ToGodown.id;
                        lstPosting.Add(stockPosting);
                    }
            }
            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, lstSetData);
        }

        /// <summary>
        /// Builds the same rows as the SetDataInfo overload above. The List&lt;string&gt; type of
        /// the last argument selects the SaveInDB overload that renders each command as query text
        /// through FCADBQueries.GetQuery.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_InterBranch(APIExtendedData apiData, LANRERIAWebInterBranchInfo info, List<string> listQuery)
        {
            if (info.CommonInfo.VoucherProcessVariables.IsStockUpdate == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
            }
            LANRERIAReceiptIssue RITag = LANRERIAReceiptIssue.Receipt;
            switch (info.CommonInfo.VType)
            {
                case LANRERIAMenuMaster.VchDCTransfer:
                case LANRERIAMenuMaster.VchDCSLoanIssue:
                case LANRERIAMenuMaster.VchDCDelivery:
                case LANRERIAMenuMaster.VchDCJobWorkIssued:
                    RITag = LANRERIAReceiptIssue.Issue;
                    break;
                case LANRERIAMenuMaster.VchDCStockLoanReceived:
                case LANRERIAMenuMaster.VchDCJobWorkReceived:
                    RITag = LANRERIAReceiptIssue.Receipt;
                    break;
            }

            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();
            StockPostingInfo stockPosting = null;
            foreach (LANRERIAWebDocItemDetail item in info.Detail)
            {
                    stockPosting = new StockPostingInfo();
                    stockPosting.SetValue(info.CommonInfo);
                    stockPosting.PartyID = info.Party.id;
                    stockPosting.RITag = RITag;
                    stockPosting.SetValue(item);
                    lstPosting.Add(stockPosting);

                    if (info.CommonInfo.VType == LANRERIAMenuMaster.VchDCSLoanIssue || info.CommonInfo.VType == LANRERIAMenuMaster.VchDCTransfer)
                    {
                        stockPosting = new StockPostingInfo();
                        stockPosting.SetValue(info.CommonInfo);
                        stockPosting.BranchID = info.ToBranch.id;
                        if (info.CommonInfo.VType == LANRERIAMenuMaster.VchDCTransfer)
                            stockPosting.DivisionID = info.ToDivision.id;
                        stockPosting.PartyID = info.Party.id;
                        stockPosting.RITag = LANRERIAReceiptIssue.Receipt;
                        stockPosting.SetValue(item);
                        stockPosting.GodownID = info.ToGodown.id;
                        lstPosting.Add(stockPosting);
                    }
            }
            // Resolves to the List<string> SaveInDB, which converts VDate and RefDate to DateTime
            // itself before building the query text.
            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, listQuery);
        }

        /// <summary>
        /// Moves in-stock POS order lines out of the selling warehouse. Each line gives an Issue
        /// row from FromWarehouse and a Receipt row for ReserveWarehouse. It posts only when stock
        /// update is on, the order type is InStock and the company division setup uses warehouses.
        /// If any of these fails, it returns NoError and queues nothing.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_POSOrder(APIExtendedData apiData, LANRERIAWebPOSOrderInfo info, List<SetDataInfo> lstSetData)
        {
            string msg = "";
            // The || chain stops at the first true test, so the division setup is fetched only
            // when the first two tests pass; the msg it fills is not read afterwards.
            if (!info.CommonInfo.VoucherProcessVariables.IsStockUpdate || info.OrderType != LANRERIAOrderStock.InStock
                || LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out msg).Inventory.UseWarehouse != LANRERIAYesNo.Yes)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
            }
            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();
            foreach (LANRERIAWebDocItemDetail item in info.Detail)
            {
                StockPostingInfo pt = new StockPostingInfo();
                pt.SetValue(info.CommonInfo);
                pt.PartyID = info.Party.id;
                pt.RITag = LANRERIAReceiptIssue.Issue;
                pt.SetValue(item);
                // Set after SetValue(item) so the issue row leaves from the order's FromWarehouse
                // instead of the line's godown.
                pt.GodownID = info.FromWarehouse.id;
                lstPosting.Add(pt);

                    pt = new StockPostingInfo();
                    pt.SetValue(info.CommonInfo);
                    pt.PartyID = info.Party.id;
                    pt.RITag = LANRERIAReceiptIssue.Receipt;
                    pt.GodownID = info.ReserveWarehouse.id;
                    // When ForBranch is not a valid GUID, the branch copied from the voucher stays
                    // on the receipt row.
                    if (LANRERIAValidateData.IsValidGUID(info.ForBranch.id))
                    {
                        pt.BranchID = info.ForBranch.id;
                    }
                    pt.SetValue(item);
                    lstPosting.Add(pt);
            }
            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, lstSetData);
        }

        /// <summary>
        /// Posts only hold bills that have stock update on; any other bill returns NoError with
        /// nothing queued. The party comes from POSParty rather than Party.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_POSInvoice(APIExtendedData apiData, LANRERIAWebPOSInvoiceInfo info, List<SetDataInfo> lstSetData)
        {
            if (info.CommonInfo.VoucherProcessVariables.IsStockUpdate == false || info.HoldBill != true)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
            }
            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();
            foreach (LANRERIAWebDocItemDetail item in info.Detail)
            {
                StockPostingInfo pt = new StockPostingInfo();
                pt.SetValue(info.CommonInfo);
                pt.PartyID = info.POSParty.id;
                // Each line picks its own direction: a line in Invoice sale mode issues stock, and
                // a line in any other mode receives it back.
                pt.RITag = item.POSInfo.POSSalesReturn == FCAPOSSaleMode.Invoice ? LANRERIAReceiptIssue.Issue : LANRERIAReceiptIssue.Receipt;
                pt.SetValue(item);
                lstPosting.Add(pt);
            }
            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, lstSetData);
        }

        /// <summary>
        /// Builds the stock movement for one altered item without reading IsStockUpdate. Pass 0
        /// always receives one unit into AlterWarehouse. Pass 1 runs only for the Altered type and
        /// issues one unit from FromWarehouse. Both rows carry quantity 1 at rate 0, with the item
        /// master's inventory unit as both stock and document unit.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_POSAlteration(APIExtendedData apiData, LANRERIAWebPOSAlterationInfo info, List<SetDataInfo> lstSetData)
        {
            string msg = "";
            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();
            // The item master is looked up once and supplies the inventory unit for both rows.
            LANRERIAWebItemMasterInfo itemInfo = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, info.Item.id, out msg);
            for (int i = 0; i < 2; i++)
            {
                // Example: AlterationType Altered gives two rows, a receipt then an issue, with
                // serials 0 and 1; any other type gives only the receipt.
                if (i == 1 && info.AlterationType != FCAPOSAlterationType.Altered)
                    continue;

                StockPostingInfo pt = new StockPostingInfo();
                pt.SetValue(info.CommonInfo);
                pt.PartyID = info.Party.id;
                // The same index picks both direction and warehouse, so the receipt always goes
                // with AlterWarehouse and the issue with FromWarehouse.
                pt.RITag = i == 1 ? LANRERIAReceiptIssue.Issue : LANRERIAReceiptIssue.Receipt;
                pt.GodownID = i == 1 ? info.FromWarehouse.id : info.AlterWarehouse.id;
                pt.ItemID = info.Item.id;
                pt.SubItemID = info.SubItem.id;
                pt.DocQty = 1;
                pt.StockQty = 1;
                pt.Rate = 0;
                // Always 1 * 0 = 0 here, and SaveInDB stores StockQty * Rate in any case.
                pt.ItemValue = pt.StockQty * pt.Rate;
                pt.UnitID = itemInfo.Properties.InventoryUnit.id;
                pt.DocUnitID = itemInfo.Properties.InventoryUnit.id;
                pt.DocRate = pt.Rate;
                pt.Narration = info.CommonInfo.Narration;
                pt.SubDetAttribute = info.SDAttribute;

                // A serial is attached only when the alteration is based on a new serial number or
                // a barcode and SerialNo is not blank. It becomes a single multi-detail entry of
                // quantity 1 whose Attibute1.name holds the serial.
                if ((info.BasedOn == FCAPOSAlterationBasedOn.NewSerialNo || info.BasedOn == FCAPOSAlterationBasedOn.Barcode) && !string.IsNullOrWhiteSpace(info.SerialNo))
                {
                    pt.MultiDetail = new List<LANRERIAWebDocMultiDetail>();
                    LANRERIAWebDocMultiDetail DMML = new LANRERIAWebDocMultiDetail();

                    DMML.Attibute1.name = info.SerialNo;
                    DMML.DocQty = 1;
                    DMML.StkQty = 1;
                    pt.MultiDetail.Add(DMML);
                }

                lstPosting.Add(pt);

            }
            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, lstSetData);
        }

        /// <summary>
        /// Makes one receipt row for the whole batch of cards. Quantity is the card count and rate
        /// is the voucher Amount, so 4 cards at 500 give StockQty 4 and a stored value of 2000. No
        /// stock-update check is made, and neither party nor godown is set.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_POSGiftVoucher(APIExtendedData apiData, LANRERIAWebPOSGiftVoucherInfo info, List<SetDataInfo> lstSetData)
        {
            string msg = "";
            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();
            LANRERIAWebItemMasterInfo itemInfo = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, info.UnderItem.id, out msg);
            StockPostingInfo pt = new StockPostingInfo();
            pt.SetValue(info.CommonInfo);
            pt.RITag = LANRERIAReceiptIssue.Receipt;
            pt.ItemID = info.UnderItem.id;
            // An empty CardNos leaves both quantities at 0, so SaveInDB skips the row and only the
            // delete is queued.
            pt.DocQty = info.CardNos.Count;
            pt.StockQty = info.CardNos.Count;
            pt.Rate = info.Amount;
            pt.ItemValue = pt.StockQty * pt.Rate;
            pt.UnitID = itemInfo.Properties.InventoryUnit.id;
            pt.DocUnitID = itemInfo.Properties.InventoryUnit.id;
            pt.DocRate = pt.Rate;
            pt.Narration = info.CommonInfo.Narration;
            // DetailID reuses the voucher ID, because this voucher has a single row.
            pt.DetailID = info.CommonInfo.ID;
            pt.MultiDetail = new List<LANRERIAWebDocMultiDetail>();
            // One multi-detail entry of quantity 1 per card number, so the entry count matches the
            // row's quantity.
            foreach (var item in info.CardNos)
            {
                LANRERIAWebDocMultiDetail DMML = new LANRERIAWebDocMultiDetail();
                DMML.Attibute1.name = item.name;
                DMML.DocQty = 1;
                DMML.StkQty = 1;
                pt.MultiDetail.Add(DMML);
            }
			lstPosting.Add(pt);

            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, lstSetData);
        }

        /// <summary>
        /// Issues one unit of the item from Godown at rate 0, with the party taken from the
        /// delivery. Like the alteration method, it does not check IsStockUpdate.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_POSAlterationDelivery(APIExtendedData apiData, LANRERIAWebPOSAlterationDeliveryInfo info, List<SetDataInfo> lstSetData)
        {
            string msg = "";
            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();
            LANRERIAWebItemMasterInfo itemInfo = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, info.Item.id, out msg);
            StockPostingInfo pt = new StockPostingInfo();
            pt.SetValue(info.CommonInfo);
            pt.PartyID = info.Party.id;
            pt.RITag = LANRERIAReceiptIssue.Issue;
            pt.GodownID = info.Godown.id;
            pt.ItemID = info.Item.id;
            pt.DocQty = 1;
            pt.StockQty = 1;
            pt.Rate = 0;
            pt.ItemValue = pt.StockQty * pt.Rate;
            pt.UnitID = itemInfo.Properties.InventoryUnit.id;
            pt.DocUnitID = itemInfo.Properties.InventoryUnit.id;
            pt.DocRate = pt.Rate;
            pt.Narration = info.CommonInfo.Narration;

            // A blank or whitespace SerialNo leaves MultiDetail at the empty list from the
            // constructor, so no serial entry is queued.
            if (!string.IsNullOrWhiteSpace(info.SerialNo))
            {
                pt.MultiDetail = new List<LANRERIAWebDocMultiDetail>();
                LANRERIAWebDocMultiDetail DMML = new LANRERIAWebDocMultiDetail();
                DMML.Attibute1.name = info.SerialNo;
                DMML.DocQty = 1;
                DMML.StkQty = 1;
                pt.MultiDetail.Add(DMML);
            }
            lstPosting.Add(pt);
            
            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, lstSetData);
        }

        /// <summary>
        /// Uses the same one-row-per-line pattern as invoices. VchGateIn, VchEProcessIn,
        /// VchInstallationIn, VchDCStockLoanIssue and VchRGP post Issue. VchGateOut,
        /// VchEProcessOut, VchInstallationOut, VchDCStockLoanReceived and VchNRGP post Receipt. Any
        /// other type keeps the Receipt default.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_Challan(APIExtendedData apiData, LANRERIAWebChallanInfo info, List<SetDataInfo> lstSetData)
        {
            if (info.CommonInfo.VoucherProcessVariables.IsStockUpdate == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
            }
            LANRERIAReceiptIssue RITag = LANRERIAReceiptIssue.Receipt;
            switch (info.CommonInfo.VType)
            {
                case LANRERIAMenuMaster.VchGateIn:
                case LANRERIAMenuMaster.VchEProcessIn:
                case LANRERIAMenuMaster.VchInstallationIn:
                case LANRERIAMenuMaster.VchDCStockLoanIssue:
                case LANRERIAMenuMaster.VchRGP:
                    RITag = LANRERIAReceiptIssue.Issue;
                    break;

                case LANRERIAMenuMaster.VchGateOut:
                case LANRERIAMenuMaster.VchEProcessOut:
                case LANRERIAMenuMaster.VchInstallationOut:
                case LANRERIAMenuMaster.VchDCStockLoanReceived:
                case LANRERIAMenuMaster.VchNRGP:
                    RITag = LANRERIAReceiptIssue.Receipt;
                    break;
            }
            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();
            foreach (LANRERIAWebDocItemDetail item in info.Detail)
            {
                StockPostingInfo pt = new StockPostingInfo();
                pt.SetValue(info.CommonInfo);
                pt.PartyID = info.Party.id;
                pt.RITag = RITag;
                pt.SetValue(item);
                lstPosting.Add(pt);
            }
            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, lstSetData);
        }

        /// <summary>
        /// Chooses directions by membership in two voucher-type groups that overlap. The
        /// issue-to-service types only issue, and the return types only receive. VchInwardStatement
        /// and VchMRNGenerate belong to both groups, so each of their lines yields an Issue row and
        /// a Receipt row. A type in neither group builds an empty list, and SaveInDB then queues
        /// only the delete.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_LCOMaterial(APIExtendedData apiData, LANRERIAWebLCOMaterialInfo info, List<SetDataInfo> lstSetData)
        {
            if (info.CommonInfo.VoucherProcessVariables.IsStockUpdate == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
            }

            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();
            //ISSUE
            if (info.CommonInfo.VType == LANRERIAMenuMaster.VchLCOIssuetoOHIService ||
                info.CommonInfo.VType == LANRERIAMenuMaster.VchLCOIssuetoOHEService ||
                info.CommonInfo.VType == LANRERIAMenuMaster.VchInwardStatement || info.CommonInfo.VType == LANRERIAMenuMaster.VchMRNGenerate)
            {
                // All issue rows are added before any receipt row. For a VchInwardStatement with 3
                // lines, serials 0 to 2 are issues and 3 to 5 are receipts.
                foreach (LANRERIAWebDocItemDetail item in info.Detail)
                {
                    StockPostingInfo pt = new StockPostingInfo();
                    pt.SetValue(info.CommonInfo);
                    pt.PartyID = info.Party.id;
                    pt.RITag = LANRERIAReceiptIssue.Issue;
                    pt.SetValue(item);
                    lstPosting.Add(pt);
                }
            }

            //RECEIPT
            if (info.CommonInfo.VType == LANRERIAMenuMaster.VchOHIReturnLCO ||
                info.CommonInfo.VType == LANRERIAMenuMaster.VchOHEReturnLCO ||
                info.CommonInfo.VType == LANRERIAMenuMaster.VchInwardStatement || info.CommonInfo.VType == LANRERIAMenuMaster.VchMRNGenerate)
            {
                // Re-reads the same Detail list, so each receipt row mirrors its issue row field
                // for field except for the direction.
                foreach (LANRERIAWebDocItemDetail item in info.Detail)
                {
                    StockPostingInfo pt = new StockPostingInfo();
                    pt.SetValue(info.CommonInfo);
                    pt.PartyID = info.Party.id;
                    pt.RITag = LANRERIAReceiptIssue.Receipt;
                    pt.SetValue(item);
                    lstPosting.Add(pt);
                }
            }

            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, lstSetData);
        }

        /// <summary>
        /// Direction comes from each line's ReceiptIssue, so one adjustment can mix receipts and
        /// issues. Rows are filled through the material-detail SetValue, which sets neither
        /// ProductionItemID nor PackingTypeID.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_MaterialAdjustment(APIExtendedData apiData, LANRERIAWebMaterialAdjustmentInfo info, List<SetDataInfo> lstSetData)
        {
            if (info.CommonInfo.VoucherProcessVariables.IsStockUpdate == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
            }
            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();
            foreach (LANRERIAWebDocItemMaterialDetail item in info.Detail)
            {
                StockPostingInfo pt = new StockPostingInfo();
                pt.SetValue(info.CommonInfo);
                pt.PartyID = info.Party.id;
                pt.RITag = item.ReceiptIssue;
                pt.SetValue(item);
                lstPosting.Add(pt);
            }
            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, lstSetData);
        }

        /// <summary>
        /// Same logic as the adjustment method, applied to the material receipt/issue document;
        /// each line again carries its own direction.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_MaterialReceiptIssue(APIExtendedData apiData, LANRERIAWebMaterialReceiptIssueInfo info, List<SetDataInfo> lstSetData)
        {
            if (info.CommonInfo.VoucherProcessVariables.IsStockUpdate == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
            }
            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();
            foreach (LANRERIAWebDocItemMaterialDetail item in info.Detail)
            {
                StockPostingInfo pt = new StockPostingInfo();
                pt.SetValue(info.CommonInfo);
                pt.PartyID = info.Party.id;
                pt.RITag = item.ReceiptIssue;
                pt.SetValue(item);
                lstPosting.Add(pt);
            }
            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, lstSetData);
        }

        /// <summary>
        /// Posts only for VchOpeningAssets vouchers. Each detail row becomes a Receipt into the
        /// voucher's Warehouse, with the party taken from the branch warehouse master's
        /// PostingParty instead of the voucher. Fields are copied one by one, because an asset
        /// detail is not a document item line.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_OpeningAsset(APIExtendedData apiData, LANRERIAWebOpeningAssetInfo info, List<SetDataInfo> lstSetData)
        {
            if (info.CommonInfo.VType != LANRERIAMenuMaster.VchOpeningAssets)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
            }
            string msg = "";
            // Looked up once for the whole voucher, so every row shares this party.
            string fromPartyID = LANRERIAWebServiceStaticData.GetBranchWarehouseMasterInfo(apiData, info.CommonInfo.Branch.id, out msg).PostingParty.id;

            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();
            foreach (LANRERIAWebOpeningAssetDetail item in info.Detail)
            {
                StockPostingInfo pt = new StockPostingInfo();
                pt.SetValue(info.CommonInfo);
                pt.PartyID = fromPartyID;
                pt.RITag = LANRERIAReceiptIssue.Receipt;

                pt.DetailID = item.ID;
                pt.ItemID = item.InvItem.id;
                pt.SubItemID = item.SubItem.id;
                pt.UnitID = item.Unit.id;
                pt.DocUnitID = item.Unit.id;
                // Quantity fills both DocQty and StockQty, and the unit fills both unit IDs, so no
                // unit conversion is applied.
                pt.DocQty = item.Quantity;
                pt.StockQty = item.Quantity;
                pt.ItemValue = item.GrossAmount;
                pt.GodownID = info.Warehouse.id;
                pt.Narration = item.Remark;

                pt.SubDetAttribute = item.SubDetAttribute;
                // The detail's own list is passed by reference. SaveInDB therefore writes any zero
                // StkQty it replaces with 1 back into these same entries.
                pt.MultiDetail = item.MultiDetail;
                lstPosting.Add(pt);
            }
            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, lstSetData);
        }

        /// <summary>
        /// Posts a production receipt in two stages. First, consumed raw materials are issued from
        /// RMWarehouse at their valuation rate. Then each production item's finished units are
        /// received into SFGWarehouse at the pooled raw-material value spread over its finished
        /// count. Rows from both stages carry ProductionItemID, the key that joins raw-material
        /// rows (by their ID) with serial rows (by their POItemID).
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_MobProductionReceivedInSFG(APIExtendedData apiData, LANRERIAWebMobProductionReceivedInSFGInfo info, List<SetDataInfo> lstSetData)
        {
            if (info.CommonInfo.VType != LANRERIAMenuMaster.VchOpeningAssets)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
            }
            string msg = "";
            string fromPartyID = LANRERIAWebServiceStaticData.GetBranchWarehouseMasterInfo(apiData, info.CommonInfo.Branch.id, out msg).PostingParty.id;
            List<StockPostingInfo> lstPosting = new List<StockPostingInfo>();

            // Valuation cache keyed by item and sub-item GUID text, so each pair is valued at most
            // once per call.
            Dictionary<string, double> ExecOrderIDRateDic = new Dictionary<string, double>();
            string tempUnit = string.Empty;
            // Per-production-item accumulator. The first loop fills the raw-material value, and
            // the second loop fills the finished count, SFG item and serials.
            Dictionary<Guid, POItemInfo> poItemDic = new Dictionary<Guid, POItemInfo>();
            foreach (LANRERIAMobileProdRMDetailOnReceivedInSFG item in info.RMDetail)
            {
                // Inventory unit of the raw material, used for both unit IDs of its issue row.
                tempUnit = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, item.RMItem.id, out msg).Properties.InventoryUnit.id;
                Guid poItemID = LANRERIAConvert.ToGuid(item.ID);
                if (!poItemDic.ContainsKey(poItemID))
                    poItemDic.Add(poItemID, new POItemInfo());

                // The sub-item is part of the key, so the same item under two sub-items is valued
                // separately.
                string itemSubItemID = LANRERIAConvert.ToGuid(item.RMItem.id) + "|" + LANRERIAConvert.ToGuid(item.RMSubItem.id);
                double rmValue = 0;
                if (ExecOrderIDRateDic.ContainsKey(itemSubItemID))
                {
                    rmValue = ExecOrderIDRateDic[itemSubItemID];
                }
                else
                {
                    // The valuation request leaves party, sub-party and UPC empty, and asks for
                    // the item's rate in the raw-material warehouse at the voucher date, in the
                    // base currency from the company division setup.
                    LANRERIAItemRateValuationInput itemValInfo = new LANRERIAItemRateValuationInput();
                    itemValInfo.ItemID = LANRERIAConvert.ToGuid(item.RMItem.id);
                    itemValInfo.SubItemID = LANRERIAConvert.ToGuid(item.RMSubItem.id);
                    itemValInfo.UPCID = Guid.Empty;
                    itemValInfo.BranchID = LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id);
                    itemValInfo.VoucherID = LANRERIAConvert.ToGuid(info.CommonInfo.ID);
                    itemValInfo.DivisionID = LANRERIAConvert.ToGuid(info.CommonInfo.Division.id);
                    itemValInfo.GodownID = LANRERIAConvert.ToGuid(info.RMWarehouse.id);
                    itemValInfo.EffectiveFrom = LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate);
                    itemValInfo.PartyID = Guid.Empty;
                    itemValInfo.SubPartyID = Guid.Empty;
                    itemValInfo.CurrencyID = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out msg).General.BaseCurrencyID);
                    rmValue = LANRERIAWebGetItemInfo.GetItemRateAsPerValuation(apiData, itemValInfo, out msg);
                    ExecOrderIDRateDic.Add(itemSubItemID, rmValue);
                }

                // Example: two raw-material rows for one production item, 2 units at 10 and 3
                // units at 20, leave RMValue at 20 + 60 = 80.
                poItemDic[poItemID].RMValue += item.RMQty * rmValue;

                StockPostingInfo pt = new StockPostingInfo();
                pt.SetValue(info.CommonInfo);
                pt.PartyID = fromPartyID;
                pt.RITag = LANRERIAReceiptIssue.Issue;

                // Every row of this voucher uses the voucher ID as DetailID, so serial entries are
                // tied to their row through the stock transaction GUID, not through DetailID.
                pt.DetailID = info.CommonInfo.ID;
                pt.ItemID = item.RMItem.id;
                pt.SubItemID = item.RMSubItem.id;
                pt.UnitID = tempUnit;
                pt.DocUnitID = tempUnit;
                pt.DocQty = item.RMQty;
                pt.StockQty = item.RMQty;
                pt.ItemValue = rmValue * item.RMQty;
                pt.GodownID = info.RMWarehouse.id;
                pt.Narration = info.CommonInfo.Narration;
                pt.ProductionItemID = LANRERIAConvert.ToString(poItemID);

                lstPosting.Add(pt);
            }
            // Each serial row counts one finished unit. Its POItemID must already be a key added
            // by the raw-material loop, or the indexer throws KeyNotFoundException.
            foreach (LANRERIAMobileProdLookupDetailOnReceivedInSFG item in info.SerialNoDetail)
            {
                Guid poItemID = LANRERIAConvert.ToGuid(item.POItemID);
                poItemDic[poItemID].FinishQty += 1;
                // Overwritten on every serial row, so the last serial row of a production item
                // decides its SFG item.
                poItemDic[poItemID].SFGItemID = LANRERIAConvert.ToGuid(item.SFGItem.id);
                poItemDic[poItemID].lstSerialNo.Add(item.FinishSerialNo);
            }
            // Production items are received in dictionary enumeration order, which Dictionary does
            // not guarantee to match input order.
            foreach (Guid key in poItemDic.Keys)
            {
                tempUnit = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, poItemDic[key].SFGItemID.ToString(), out msg).Properties.InventoryUnit.id;
                double stkQty = poItemDic[key].FinishQty;
                // Spreads the pooled cost over the finished units. With RMValue 80 and 4 finished
                // serials, the rate is 20 and the stored value is 4 * 20 = 80, so the receipt
                // carries the full raw-material cost.
                double rate = poItemDic[key].RMValue / poItemDic[key].FinishQty;

                StockPostingInfo pt = new StockPostingInfo();
                pt.SetValue(info.CommonInfo);
                pt.PartyID = fromPartyID;
                pt.RITag = LANRERIAReceiptIssue.Receipt;

                pt.DetailID = info.CommonInfo.ID;
                pt.ItemID = poItemDic[key].SFGItemID.ToString();
                pt.SubItemID = null;
                pt.UnitID = tempUnit;
                pt.DocUnitID = tempUnit;
                pt.DocQty = stkQty;
                pt.StockQty = stkQty;
                pt.ItemValue = rate * stkQty;
                pt.GodownID = info.SFGWarehouse.id;
                pt.Narration = info.CommonInfo.Narration;
                pt.ProductionItemID = LANRERIAConvert.ToString(key);

                // One multi-detail entry per finished serial, each also carrying the branch and
                // the SFG item ID.
                pt.MultiDetail = new List<LANRERIAWebDocMultiDetail>();
                foreach (string sn in poItemDic[key].lstSerialNo)
                {
                    LANRERIAWebDocMultiDetail multiDetail = new LANRERIAWebDocMultiDetail();
                    multiDetail.Attibute1.name = sn;
                    multiDetail.DocQty = 1;
                    multiDetail.StkQty = 1;
                    multiDetail.branchID = info.CommonInfo.Branch.id;
                    multiDetail.itemID = poItemDic[key].SFGItemID.ToString();
                    pt.MultiDetail.Add(multiDetail);
                }
                lstPosting.Add(pt);
            }
            return SaveInDB(apiData, info.CommonInfo.ID, lstPosting, lstSetData);
        }

        /// <summary>
        /// Splits each TRC detail line into up to three stock rows: the QC quantity in
        /// TRCWarehouse, the OK quantity in TRCOKWarehouse and the rejected quantity in
        /// TRCRejWarehouse. Any zero quantity is skipped. Unlike the other methods, it appends
        /// SaveEtStockTrans commands straight to lstSetData. As a result, no DeleteStockFile is
        /// queued and isItemExcludeForStockPosting is not applied.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveStockPosting_MobProductionChildpartTRCAction(APIExtendedData apiData, LANRERIAWebMobProductionChildPartTRCActionInfo info, List<SetDataInfo> lstSetData)
        {
            if (info.CommonInfo.VType != LANRERIAMenuMaster.VchOpeningAssets)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
            }
            string msg = "";
            string fromPartyID = LANRERIAWebServiceStaticData.GetBranchWarehouseMasterInfo(apiData, info.CommonInfo.Branch.id, out msg).PostingParty.id;

            // Hold the warehouse and direction flag of the current pass; each pass sets both
            // before they are used.
            Guid tmpWarehouseID = Guid.Empty;
            int tmpFlag = 0;
            Dictionary<string, double> ItemIDRateDic = new Dictionary<string, double>();

            // Written into Att9 of every row. It stays the empty GUID when ExecOrderID is null;
            // otherwise it is POItemID converted to a GUID.
            Guid tempExecOrderID = Guid.Empty;
            if(info.ExecOrderID!=null)
            {
                tempExecOrderID = LANRERIAConvert.ToGuid(info.POItemID);
            }
            foreach (LANRERIAWebMobProductionChildPartTRCActionDetail item in info.Detail)
            {
                // Pass 1 is the QC quantity with flag 1, which in SaveInDB's encoding means Issue;
                // passes 2 and 3 use 0, meaning Receipt. Example: QC 5, OK 4 and Rej 0 give an
                // issue of 5 from the TRC warehouse and a receipt of 4 into the OK warehouse, and
                // the rejected pass is skipped.
                for (int i = 1; i <= 3; i++)
                {
                    double tmpQty = 0;
                    if (i == 1)
                    {
                        tmpQty = LANRERIAConvert.ToDouble(item.QCQty);
                        tmpWarehouseID = LANRERIAConvert.ToGuid(info.TRCWarehouse.id);
                        tmpFlag = 1;
                    }
                    else if (i == 2)
                    {
                        tmpQty = LANRERIAConvert.ToDouble(item.OKQty);
                        tmpWarehouseID = LANRERIAConvert.ToGuid(info.TRCOKWarehouse.id);
                        tmpFlag = 0;
                    }
                    else if (i == 3)
                    {
                        tmpQty = LANRERIAConvert.ToDouble(item.RejQty);
                        tmpWarehouseID = LANRERIAConvert.ToGuid(info.TRCRejWarehouse.id);
                        tmpFlag = 0;
                    }
                    // A converted quantity of exactly 0 skips the pass, so neither a stock row nor
                    // a serial entry is queued for it.
                    if (tmpQty == 0)
                        continue;

                    // The cache key pairs warehouse and item, because the valuation below is
                    // requested per godown.
                    string tmpStr = tmpWarehouseID + "|" + LANRERIAConvert.ToGuid(item.Item.id);
                    double ItemIDRateVal = 0;
                    if (ItemIDRateDic.ContainsKey(tmpStr))
                        ItemIDRateVal = ItemIDRateDic[tmpStr];
                    else
                    {
                        LANRERIAItemRateValuationInput itemValInfo = new LANRERIAItemRateValuationInput();
                        itemValInfo.ItemID = LANRERIAConvert.ToGuid(item.Item.id);
                        itemValInfo.SubItemID = LANRERIAConvert.ToGuid(item.SubItem.id);
                        itemValInfo.UPCID = Guid.Empty;
                        itemValInfo.BranchID = LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id);
                        itemValInfo.VoucherID = LANRERIAConvert.ToGuid(info.CommonInfo.ID);
                        itemValInfo.DivisionID = LANRERIAConvert.ToGuid(info.CommonInfo.Division.id);
                        itemValInfo.GodownID = tmpWarehouseID;
                        itemValInfo.EffectiveFrom = LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate);
                        itemValInfo.PartyID = Guid.Empty;
                        itemValInfo.SubPartyID = Guid.Empty;
                        itemValInfo.CurrencyID = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out msg).General.BaseCurrencyID);
                        ItemIDRateVal = LANRERIAWebGetItemInfo.GetItemRateAsPerValuation(apiData, itemValInfo, out msg);
                        ItemIDRateDic.Add(tmpStr, ItemIDRateVal);
                    }

                    // A new GUID per row; the serial entry below passes the same value as
                    // StkTransID to link back to this row.
                    Guid tempStkTransID = Guid.NewGuid();
                    // Parameters follow the same column order as the SaveEtStockTrans command
                    // built in SaveInDB. Here SerialNumber is fixed at 1 for every row, SubItemID
                    // and PartyID are null, and the value is tmpQty * rate. Example: 4 units at 12
                    // give 48.
                    lstSetData.Add(new SetDataInfo(DatabaseType.Transaction, LANRERIASetQuerySubType.SaveEtStockTrans, 
                        new QueryParamML(ParamTypeML.NVarChar, tempStkTransID), //StkTransID
                        new QueryParamML(ParamTypeML.NVarChar, info.CommonInfo.ID), //VID
                        new QueryParamML(ParamTypeML.NVarChar, info.CommonInfo.ID), //DetailID
                        new QueryParamML(ParamTypeML.NVarChar, info.CommonInfo.Branch.id), //BranchID
                        new QueryParamML(ParamTypeML.NVarChar, info.CommonInfo.Division.id), //DivisionID
                        new QueryParamML(ParamTypeML.VarChar, info.CommonInfo.VNo.Prefix), //VoucherPrefix
                        new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VNo.DirectAlphaNumericNumber), //VoucherNumber  
                        new QueryParamML(ParamTypeML.VarChar, info.CommonInfo.VNo.Suffix), //VoucherSuffix
                        new QueryParamML(ParamTypeML.DateTime, info.CommonInfo.VDate), //VoucherDate
                        new QueryParamML(ParamTypeML.VarChar, string.Empty), //ReferenceNo
                        new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate), //RefDate
                        new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VType.GetHashCode()), //VType
                        new QueryParamML(ParamTypeML.Integer, 1), //SerialNumber                        
                        new QueryParamML(ParamTypeML.NVarChar, item.Item.id), //ItemID
                        new QueryParamML(ParamTypeML.NVarChar, item.Unit.id), //UnitID
                        new QueryParamML(ParamTypeML.NVarChar, null), //SubItemID
                        new QueryParamML(ParamTypeML.NVarChar, null), //UPC
                        new QueryParamML(ParamTypeML.Double, tmpQty), //StkQty
                        new QueryParamML(ParamTypeML.Integer, tmpFlag), //RITag
                        new QueryParamML(ParamTypeML.Double, 0), //GPQty
                        new QueryParamML(ParamTypeML.Double, 0), //PackQty
                        new QueryParamML(ParamTypeML.Double, ItemIDRateVal), //Rate
                        new QueryParamML(ParamTypeML.Double, tmpQty* ItemIDRateVal), //ItemValue
                        new QueryParamML(ParamTypeML.NVarChar, tmpWarehouseID), //godownID
                        new QueryParamML(ParamTypeML.NVarChar, null), //PartyID
                        new QueryParamML(ParamTypeML.VarChar, item.Remark), //Narration
                        new QueryParamML(ParamTypeML.NVarChar, null), //Att1
                        new QueryParamML(ParamTypeML.NVarChar, null), //Att2
                        new QueryParamML(ParamTypeML.NVarChar, null), //Att3
                        new QueryParamML(ParamTypeML.NVarChar, null), //Att4
                        new QueryParamML(ParamTypeML.NVarChar, null), //Att5
                        new QueryParamML(ParamTypeML.NVarChar, null), //Att6
                        new QueryParamML(ParamTypeML.NVarChar, null), //Att7
                        new QueryParamML(ParamTypeML.NVarChar, null), //Att8
                        new QueryParamML(ParamTypeML.NVarChar, tempExecOrderID), //Att9
                        new QueryParamML(ParamTypeML.NVarChar, info.ExecOrderID), //Att10
                        new QueryParamML(ParamTypeML.VarChar, info.CommonInfo.VNo.CombineVoucherNumber), //VoucherNumberPrefix
                        new QueryParamML(ParamTypeML.Double, tmpQty), //DocQty
                        new QueryParamML(ParamTypeML.Double, ItemIDRateVal), //DocRate
                        new QueryParamML(ParamTypeML.NVarChar, item.Unit.id), //DocUnitID
                        new QueryParamML(ParamTypeML.Double, 0), //Exclude
                        new QueryParamML(ParamTypeML.NVarChar, null),//InventoryGLID
                        new QueryParamML(ParamTypeML.NVarChar, null),//InventorySLID
                        new QueryParamML(ParamTypeML.Double, 0), //GrossWt
                        new QueryParamML(ParamTypeML.Double, 0),  //TareWt
                        new QueryParamML(ParamTypeML.Double, 0),//NetWt
                        new QueryParamML(ParamTypeML.VarChar, string.Empty),//UniqueSerialNo
                        new QueryParamML(ParamTypeML.Double, 0),//MRP        
                        new QueryParamML(ParamTypeML.NVarChar, null),//ProductionItemID

                        new QueryParamML(ParamTypeML.Double, 0),//JwlPureMetal
                        new QueryParamML(ParamTypeML.Double, 0),//JwlWastage
                        new QueryParamML(ParamTypeML.NVarChar, null),//JwlJobCardID
                        new QueryParamML(ParamTypeML.NVarChar, null),//PackingTypeID

                        new QueryParamML(ParamTypeML.NVarChar, null),//RackID
                        new QueryParamML(ParamTypeML.NVarChar, null),//BinID
                        new QueryParamML(ParamTypeML.Integer, LANRERIAStockPostingType.Normal.GetHashCode())//PostingType
                        ));

                    // When MdApplicable1 converts to 1, the line's SerialNo is queued as one
                    // multi-detail entry of quantity 1 for each non-zero pass. A serialised line
                    // with both QC and OK quantities therefore gets two entries, one per stock
                    // row.
                    if (LANRERIAConvert.ToInt32(item.MdApplicable1) == 1)
                    {
                        lstSetData.Add(new SetDataInfo(DatabaseType.Transaction, LANRERIASetQuerySubType.SaveEtStockTransMultiDetail,
                            new QueryParamML(ParamTypeML.NVarChar, Guid.NewGuid()), //SrNo
                            new QueryParamML(ParamTypeML.NVarChar, info.CommonInfo.ID), //VID
                            new QueryParamML(ParamTypeML.NVarChar, info.CommonInfo.ID), //DetailID
                            new QueryParamML(ParamTypeML.VarChar, LANRERIAConvert.ToString(item.SerialNo)), //Attribute1
                            new QueryParamML(ParamTypeML.VarChar, string.Empty), //Attribute2
                            new QueryParamML(ParamTypeML.VarChar, string.Empty), //Attribute3
                            new QueryParamML(ParamTypeML.VarChar, string.Empty), //Attribute4
                            new QueryParamML(ParamTypeML.VarChar, string.Empty), //Attribute5
                            new QueryParamML(ParamTypeML.NVarChar, null), //Attribute1ID
                            new QueryParamML(ParamTypeML.NVarChar, null), //Attribute2ID
                            new QueryParamML(ParamTypeML.NVarChar, null), //Attribute3ID
                            new QueryParamML(ParamTypeML.NVarChar, null), //Attribute4ID
                            new QueryParamML(ParamTypeML.NVarChar, null), //Attribute5ID
                            new QueryParamML(ParamTypeML.Double, 1), //stkqty
                            new QueryParamML(ParamTypeML.Double, 0), //gpackqty
                            new QueryParamML(ParamTypeML.Double, 0), //Packqyy
                            new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VType.GetHashCode()), //VType
                            new QueryParamML(ParamTypeML.NVarChar, info.CommonInfo.Branch.id), //BranchID
                            new QueryParamML(ParamTypeML.NVarChar, info.CommonInfo.Division.id), //DivisionID
                            new QueryParamML(ParamTypeML.NVarChar, tempStkTransID), //StkTransID
                            new QueryParamML(ParamTypeML.Double, 0), //GrossWt
                            new QueryParamML(ParamTypeML.Double, 0), //TareWt
                            new QueryParamML(ParamTypeML.Double, 0), //NetWt
                            new QueryParamML(ParamTypeML.NVarChar, item.Item.id) //itemID
                            ));
                    }
                }
            }

            // Always reports NoError; all of the result lies in the commands added to lstSetData.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
        }

        #endregion

        /// <summary>
        /// Decides whether an item is left out of stock posting. Item ledger groups, Service and
        /// Asset inventory items, and any item flagged non-inventory are excluded, while an item
        /// the master lookup does not return is posted. SaveInDB calls it once per candidate row,
        /// and each call does its own item master lookup.
        /// </summary>
        private static bool isItemExcludeForStockPosting(APIExtendedData apiData, Guid itemID)
        {
            string msg = string.Empty;
            LANRERIAWebItemMasterInfo info = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, LANRERIAConvert.ToString(itemID), out msg);
            // Returns before any property is read when the lookup gives null.
            if (info == null)
                return false;
            else if (info.CommonInfo.MasterType == LANRERIAMasterType.ptItemLedGroup)
            {
                return true;
            }
            else if (info.CommonInfo.MasterType == LANRERIAMasterType.ptInvItem)
            {
                if (info.Properties.Category == LANRERIAItemMasterCategory.Service ||
                    info.Properties.Category == LANRERIAItemMasterCategory.Asset)
                {
                    return true;
                }
            }
            // Reached by inventory items of other categories and by other master types; the
            // non-inventory flag still excludes them.
            if (info.Properties.IsNonInventory)
                return true;

            return false;
        }

        /// <summary>
        /// Turns the rows into query text through FCADBQueries.GetQuery. It first queues the delete
        /// for VID, then, for each postable row, one SaveEtStockTrans insert followed by one
        /// SaveEtStockTransMultiDetail insert per multi-detail entry. The argument arrays are
        /// positional, so their order must stay in step with the query templates and with the
        /// SetDataInfo overload below.
        /// </summary>
        private static LANRERIAServiceRetObject SaveInDB(APIExtendedData apiData, string VID, List<StockPostingInfo> lstPosting, List<string> listQuery)
        {
            Guid tempStockTransID = Guid.Empty;
            int SerialNumber = 0;
            // Queued before any insert, even when lstPosting is empty or every row is later
            // skipped.
            listQuery.Add(FCADBQueries.GetQuery(LANRERIASetQuerySubType.DeleteStockFile, VID));
            foreach (StockPostingInfo item in lstPosting)
            {
                // A zero stock quantity falls back to the document quantity, written back into the
                // row. For example, DocQty 5 with StkQty 0 posts 5.
                if (item.StockQty == 0)
                {
                    item.StockQty = item.DocQty;
                }

                // Rows still at quantity 0, rows whose item is not a valid GUID, and rows with an
                // excluded item are skipped, but SerialNumber still advances. Serials therefore
                // follow list positions: for rows 0, 1 and 2 with row 1 skipped, the saved serials
                // are 0 and 2.
                if (item.StockQty == 0 || !LANRERIAValidateData.IsValidGUID(item.ItemID) || isItemExcludeForStockPosting(apiData, LANRERIAConvert.ToGuid(item.ItemID)))
                {
                    SerialNumber++;
                    continue;
                }

                // All ten attribute IDs are read below, so a missing attribute set is replaced
                // with a new empty one.
                if (item.SubDetAttribute == null)
                {
                    item.SubDetAttribute = new LANRERIAWebAttributes();
                }

                // Kept so every multi-detail insert for this row points at the same stock
                // transaction.
                tempStockTransID = Guid.NewGuid();
                // Direction is stored as 1 for Issue and 0 otherwise. The value column is StockQty
                // * Rate computed here, not the row's ItemValue field. Both dates are converted
                // from their string form, and SerialNumber++ passes the current value before
                // advancing it.
                object[] args = {
                                        tempStockTransID,
                                        VID,
                                        item.DetailID,
                                        item.BranchID,
                                        item.DivisionID,
                                        item.VNo.Prefix,
                                        item.VNo.DirectAlphaNumericNumber,
                                        item.VNo.Suffix,
                                        LANRERIAConvert.ToDateTimeFromString(item.VDate),
                                        item.RefNo,
                                        LANRERIAConvert.ToDateTimeFromString(item.RefDate),
                                        item.VType.GetHashCode(),
                                        SerialNumber++,
                                        item.ItemID,
                                        item.UnitID,
                                        item.SubItemID,
                                        item.UPCID,
                                        item.StockQty,
                                        (item.RITag == LANRERIAReceiptIssue.Issue ? 1 : 0),
                                        item.GPQty,
                                        item.PackQty,
                                        item.Rate,
                                        item.StockQty * item.Rate,
                                        item.GodownID,
                                        item.PartyID,
                                        item.Narration,
                                        item.SubDetAttribute.Attribute1.id,
                                        item.SubDetAttribute.Attribute2.id,
                                        item.SubDetAttribute.Attribute3.id,
                                        item.SubDetAttribute.Attribute4.id,
                                        item.SubDetAttribute.Attribute5.id,
                                        item.SubDetAttribute.Attribute6.id,
                                        item.SubDetAttribute.Attribute7.id,
                                        item.SubDetAttribute.Attribute8.id,
                                        item.SubDetAttribute.Attribute9.id,
                                        item.SubDetAttribute.Attribute10.id,
                                        item.VNo.CombineVoucherNumber,
                                        item.DocQty,
                                        item.DocRate,
                                        item.DocUnitID,
                                        item.Exclude,
                                        item.InventoryGLID,
                                        item.InventorySLID,
                                        item.GrossWt,
                                        item.TareWt,
                                        item.NetWt,
                                        item.UniqueSerialNo,
                                        item.MRP,
                                        item.ProductionItemID,
                                        item.JwlPureMetal,
                                        item.JwlWastage,
                                        item.JwlJobCardID,
                                        item.PackingTypeID,
                                        item.RackID,
                                        item.BinID,
                                        item.PostingType.GetHashCode()
                                    };
                listQuery.Add(FCADBQueries.GetQuery(LANRERIASetQuerySubType.SaveEtStockTrans, args));

                if (item.MultiDetail != null)
                {
                    foreach (LANRERIAWebDocMultiDetail sn in item.MultiDetail)
                    {
                        // An entry with zero stock quantity is set to 1 in place. All three entry
                        // quantities are rounded to 4 places before they are queued.
                        if (sn.StkQty == 0)
                        {
                            sn.StkQty = 1;
                        }

                        args = new object[] {
                                    Guid.NewGuid(),
                                    VID,
                                    item.DetailID,
                                    sn.Attibute1.name,
                                    sn.Attibute2.name,
                                    sn.Attibute3.name,
                                    sn.Attibute4.name,
                                    sn.Attibute5.name,
                                    sn.Attibute1.id,
                                    sn.Attibute2.id,
                                    sn.Attibute3.id,
                                    sn.Attibute4.id,
                                    sn.Attibute5.id,
                                    LANRERIAConvert.ToLANRERIARound(sn.StkQty, 4),
                                    LANRERIAConvert.ToLANRERIARound(sn.GPackQty, 4),
                                    LANRERIAConvert.ToLANRERIARound(sn.PackQty, 4),
                                    item.VType.GetHashCode(),
                                    item.BranchID,
                                    item.DivisionID,
                                    tempStockTransID,
                                    sn.GrossWt,
                                    sn.TareWt,
                                    sn.NetWt,
                                    item.ItemID
                                };
                        listQuery.Add(FCADBQueries.GetQuery(LANRERIASetQuerySubType.SaveEtStockTransMultiDetail, args));
                    }
                }
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
        }

        /// <summary>
        /// Follows the same skip, numbering and linking rules as the string overload, but queues
        /// parameterized SetDataInfo commands for the transaction database. Dates are passed as
        /// their strings under ParamTypeML.DateTime, and Exclude is sent as Integer.
        /// </summary>
        private static LANRERIAServiceRetObject SaveInDB(APIExtendedData apiData, string VID, List<StockPostingInfo> lstPosting, List<SetDataInfo> lstSetData)
        {
            Guid tempStockTransID = Guid.Empty;
            int SerialNumber = 0;
            // The delete for VID always goes first, so it precedes every insert this call adds to
            // lstSetData.
            lstSetData.Add(new SetDataInfo(DatabaseType.Transaction, LANRERIASetQuerySubType.DeleteStockFile,
                new QueryParamML(ParamTypeML.NVarChar, VID)
                ));
            foreach (StockPostingInfo item in lstPosting)
            {
                if (item.StockQty == 0)
                {
                    item.StockQty = item.DocQty;
                }

                // Same skip test as the string overload; a skipped row still uses up its serial
                // number.
                if (item.StockQty == 0 || !LANRERIAValidateData.IsValidGUID(item.ItemID) || isItemExcludeForStockPosting(apiData, LANRERIAConvert.ToGuid(item.ItemID)))
                {
                    SerialNumber++;
                    continue;
                }
                if (item.SubDetAttribute == null)
                {
                    item.SubDetAttribute = new LANRERIAWebAttributes();
                }

                tempStockTransID = Guid.NewGuid();
                // Parameter order matches the argument array of the string overload field for
                // field; direction is again 1 for Issue and 0 otherwise.
                lstSetData.Add(new SetDataInfo(DatabaseType.Transaction, LANRERIASetQuerySubType.SaveEtStockTrans,
                    new QueryParamML(ParamTypeML.NVarChar, tempStockTransID),
                        new QueryParamML(ParamTypeML.NVarChar, VID),
                        new QueryParamML(ParamTypeML.NVarChar, item.DetailID),
                        new QueryParamML(ParamTypeML.NVarChar, item.BranchID),
                        new QueryParamML(ParamTypeML.NVarChar, item.DivisionID),
                        new QueryParamML(ParamTypeML.VarChar, item.VNo.Prefix),
                        new QueryParamML(ParamTypeML.Integer, item.VNo.DirectAlphaNumericNumber),
                        new QueryParamML(ParamTypeML.VarChar, item.VNo.Suffix),
                        new QueryParamML(ParamTypeML.DateTime, item.VDate),
                        new QueryParamML(ParamTypeML.VarChar, item.RefNo),
                        new QueryParamML(ParamTypeML.DateTime, item.RefDate),
                        new QueryParamML(ParamTypeML.Integer, item.VType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Integer, SerialNumber++),
                        new QueryParamML(ParamTypeML.NVarChar, item.ItemID),
                        new QueryParamML(ParamTypeML.NVarChar, item.UnitID),
                        new QueryParamML(ParamTypeML.NVarChar, item.SubItemID),
                        new QueryParamML(ParamTypeML.NVarChar, item.UPCID),
                        new QueryParamML(ParamTypeML.Double, item.StockQty),
                        new QueryParamML(ParamTypeML.Integer, (item.RITag == LANRERIAReceiptIssue.Issue ? 1 : 0)),
                        new QueryParamML(ParamTypeML.Double, item.GPQty),
                        new QueryParamML(ParamTypeML.Double, item.PackQty),
                        new QueryParamML(ParamTypeML.Double, item.Rate),
                        new QueryParamML(ParamTypeML.Double, item.StockQty * item.Rate),
                        new QueryParamML(ParamTypeML.NVarChar, item.GodownID),
                        new QueryParamML(ParamTypeML.NVarChar, item.PartyID),
                        new QueryParamML(ParamTypeML.VarChar, item.Narration),
                        new QueryParamML(ParamTypeML.NVarChar, item.SubDetAttribute.Attribute1.id),
                        new QueryParamML(ParamTypeML.NVarChar, item.SubDetAttribute.Attribute2.id),
                        new QueryParamML(ParamTypeML.NVarChar, item.SubDetAttribute.Attribute3.id),
                        new QueryParamML(ParamTypeML.NVarChar, item.SubDetAttribute.Attribute4.id),
                        new QueryParamML(ParamTypeML.NVarChar, item.SubDetAttribute.Attribute5.id),
                        new QueryParamML(ParamTypeML.NVarChar, item.SubDetAttribute.Attribute6.id),
                        new QueryParamML(ParamTypeML.NVarChar, item.SubDetAttribute.Attribute7.id),
                        new QueryParamML(ParamTypeML.NVarChar, item.SubDetAttribute.Attribute8.id),
                        new QueryParamML(ParamTypeML.NVarChar, item.SubDetAttribute.Attribute9.id),
                        new QueryParamML(ParamTypeML.NVarChar, item.SubDetAttribute.Attribute10.id),
                        new QueryParamML(ParamTypeML.VarChar, item.VNo.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.Double, item.DocQty),
                        new QueryParamML(ParamTypeML.Double, item.DocRate),
                        new QueryParamML(ParamTypeML.NVarChar, item.DocUnitID),
                        new QueryParamML(ParamTypeML.Integer, item.Exclude),
                        new QueryParamML(ParamTypeML.NVarChar, item.InventoryGLID),
                        new QueryParamML(ParamTypeML.NVarChar, item.InventorySLID),
                        new QueryParamML(ParamTypeML.Double, item.GrossWt),
                        new QueryParamML(ParamTypeML.Double, item.TareWt),
                        new QueryParamML(ParamTypeML.Double, item.NetWt),
                        new QueryParamML(ParamTypeML.VarChar, item.UniqueSerialNo),
                        new QueryParamML(ParamTypeML.Double, item.MRP),
                        new QueryParamML(ParamTypeML.NVarChar, item.ProductionItemID),
                        new QueryParamML(ParamTypeML.Double, item.JwlPureMetal),
                        new QueryParamML(ParamTypeML.Double, item.JwlWastage),
                        new QueryParamML(ParamTypeML.NVarChar, item.JwlJobCardID),
                        new QueryParamML(ParamTypeML.NVarChar, item.PackingTypeID),
                        new QueryParamML(ParamTypeML.NVarChar, item.RackID),
                        new QueryParamML(ParamTypeML.NVarChar, item.BinID),
                        new QueryParamML(ParamTypeML.Integer, item.PostingType.GetHashCode())
                        ));
                if (item.MultiDetail != null)
                {
                    foreach (LANRERIAWebDocMultiDetail sn in item.MultiDetail)
                    {
                        // A zero entry quantity is set to 1 before it is queued, and the change
                        // stays on the caller's entry object.
                        if (sn.StkQty == 0)
                        {
                            sn.StkQty = 1;
                        }

                        // Each entry carries this row's tempStockTransID together with its item,
                        // branch, division and VType.
                        lstSetData.Add(new SetDataInfo(DatabaseType.Transaction, LANRERIASetQuerySubType.SaveEtStockTransMultiDetail,
                            new QueryParamML(ParamTypeML.NVarChar, Guid.NewGuid()),
                                new QueryParamML(ParamTypeML.NVarChar, VID),
                                new QueryParamML(ParamTypeML.NVarChar, item.DetailID),
                                new QueryParamML(ParamTypeML.VarChar, sn.Attibute1.name),
                                new QueryParamML(ParamTypeML.VarChar, sn.Attibute2.name),
                                new QueryParamML(ParamTypeML.VarChar, sn.Attibute3.name),
                                new QueryParamML(ParamTypeML.VarChar, sn.Attibute4.name),
                                new QueryParamML(ParamTypeML.VarChar, sn.Attibute5.name),
                                new QueryParamML(ParamTypeML.NVarChar, sn.Attibute1.id),
                                new QueryParamML(ParamTypeML.NVarChar, sn.Attibute2.id),
                                new QueryParamML(ParamTypeML.NVarChar, sn.Attibute3.id),
                                new QueryParamML(ParamTypeML.NVarChar, sn.Attibute4.id),
                                new QueryParamML(ParamTypeML.NVarChar, sn.Attibute5.id),
                                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToLANRERIARound(sn.StkQty, 4)),
                                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToLANRERIARound(sn.GPackQty, 4)),
                                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToLANRERIARound(sn.PackQty, 4)),
                                new QueryParamML(ParamTypeML.Integer, item.VType.GetHashCode()),
                                new QueryParamML(ParamTypeML.NVarChar, item.BranchID),
                                new QueryParamML(ParamTypeML.NVarChar, item.DivisionID),
                                new QueryParamML(ParamTypeML.NVarChar, tempStockTransID),
                                new QueryParamML(ParamTypeML.Double, sn.GrossWt),
                                new QueryParamML(ParamTypeML.Double, sn.TareWt),
                                new QueryParamML(ParamTypeML.Double, sn.NetWt),
                                new QueryParamML(ParamTypeML.NVarChar, item.ItemID)
                                ));
                    }
                }
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError);
        }
        #region Private Methods
        /// <summary>
        /// Flat holder for one stock movement before it becomes an insert. Callers fill it in a
        /// fixed order: SetValue(CommonInfo) for voucher fields, then a line SetValue or direct
        /// assignments, then any overrides. SaveInDB reads the fields in a fixed position order.
        /// </summary>
        private class StockPostingInfo
        {
            internal string VDate;
            internal LANRERIAMenuMaster VType;
            internal LANRERIAWebVoucherNumberInfo VNo;
            internal string DetailID;
            internal string DivisionID;
            internal string BranchID;

            internal string GodownID;

            internal string PartyID;

            internal string RefNo;
            internal string RefDate;
            internal string ItemID;
            internal string UnitID;
            internal string DocUnitID;
            internal string SubItemID;
            internal string UPCID;
            internal double StockQty;
            internal double DocQty;
            internal double GPQty;
            internal double PackQty;
            internal double Rate;
            /// <summary>
            /// Filled by several callers but not read by SaveInDB, which derives the stored value
            /// from StockQty and Rate.
            /// </summary>
            internal double ItemValue;
            internal double DocRate;
            /// <summary>
            /// Only Issue versus anything else matters downstream: SaveInDB writes 1 for Issue and
            /// 0 otherwise.
            /// </summary>
            internal LANRERIAReceiptIssue RITag;
            internal string Narration;
            internal LANRERIAWebAttributes SubDetAttribute;
            internal int CancelFlag;
            internal int Exclude;
            internal string InventoryGLID;
            internal string InventorySLID;
            internal double GrossWt;
            internal double TareWt;
            internal double NetWt;
            internal string UniqueSerialNo;
            internal double MRP;
            internal string ProductionItemID;
            internal double JwlPureMetal;
            internal double JwlWastage;
            internal string JwlJobCardID;
            internal string PackingTypeID;
            internal string RackID;
            internal string BinID;
            internal LANRERIAStockPostingType PostingType;
            internal List<LANRERIAWebDocMultiDetail> MultiDetail;

            /// <summary>
            /// Starts with an empty multi-detail list and the Normal posting type. A line SetValue
            /// replaces the list with the line's own, and SaveInDB checks it for null before use.
            /// </summary>
            public StockPostingInfo()
            {
                MultiDetail = new List<LANRERIAWebDocMultiDetail>();
                PostingType = LANRERIAStockPostingType.Normal;
            }

            /// <summary>
            /// Copies a document item line. DocRate takes the line's Rate, while Rate takes
            /// ItemCostPrice, so the stored value is quantity times cost price. StockQty is copied
            /// as given, and a zero is replaced by DocQty only later, in SaveInDB.
            /// </summary>
            public void SetValue(LANRERIAWebDocItemDetail Detail)
            {
                DetailID = Detail.ID;
                ItemID = Detail.Item.id;
                SubItemID = Detail.SubItem.id;
                UPCID = Detail.UPC.id;
                SubDetAttribute = Detail.ItemSDAttributes;
                DocUnitID = Detail.DocUnit.id;
                UnitID = Detail.ItemUIProperty.InventoryUnit.id;
                DocQty = Detail.DocQty;
                StockQty = Detail.StkQty;
                GPQty = Detail.GPackQty;
                PackQty = Detail.PackQty;
                GrossWt = Detail.GrossWt;
                TareWt = Detail.TareWt;
                NetWt = Detail.NetWt;
                DocRate = Detail.Rate;
                Rate = Detail.ItemCostPrice;
                // Example: StkQty 3 at cost 12.5 gives 37.5.
                ItemValue = Detail.StkQty * Detail.ItemCostPrice;
                GodownID = Detail.Godown.id;
                InventoryGLID = Detail.LineLevelPostingGL.InventoryGL.id;
                InventorySLID = Detail.LineLevelPostingGL.InventorySL.id;
                UniqueSerialNo = Detail.UniqueSerialNo;
                RackID = Detail.Rack.id;
                BinID = Detail.Bin.id;
                MRP = Detail.MRP;
                Narration = Detail.Remark;
                ProductionItemID = Detail.ItemDetailCustomFields.ProductionProcess.id;
                PackingTypeID = Detail.ItemDetailCustomFields.PackingType.id;
                // The line's own list is assigned, not copied, so later changes to its entries are
                // visible through the line.
                MultiDetail = Detail.MultiDetail;
            }
            /// <summary>
            /// Same mapping for material lines, except that ProductionItemID and PackingTypeID are
            /// left unset.
            /// </summary>
            public void SetValue(LANRERIAWebDocItemMaterialDetail Detail)
            {
                DetailID = Detail.ID;
                ItemID = Detail.Item.id;
                SubItemID = Detail.SubItem.id;
                UPCID = Detail.UPC.id;
                SubDetAttribute = Detail.ItemSDAttributes;
                DocUnitID = Detail.DocUnit.id;
                UnitID = Detail.ItemUIProperty.InventoryUnit.id;
                DocQty = Detail.DocQty;
                StockQty = Detail.StkQty;
                GPQty = Detail.GPackQty;
                PackQty = Detail.PackQty;
                GrossWt = Detail.GrossWt;
                TareWt = Detail.TareWt;
                NetWt = Detail.NetWt;
                DocRate = Detail.Rate;
                Rate = Detail.ItemCostPrice;
                ItemValue = Detail.StkQty * Detail.ItemCostPrice;
                GodownID = Detail.Godown.id;
                InventoryGLID = Detail.LineLevelPostingGL.InventoryGL.id;
                InventorySLID = Detail.LineLevelPostingGL.InventorySL.id;
                UniqueSerialNo = Detail.UniqueSerialNo;
                RackID = Detail.Rack.id;
                BinID = Detail.Bin.id;
                MRP = Detail.MRP;
                Narration = Detail.Remark;
                MultiDetail = Detail.MultiDetail;
            }

            /// <summary>
            /// Sets voucher-level fields only; item, godown and party are left to the caller.
            /// </summary>
            public void SetValue(LANRERIAWebTransactionCommonInfo CommonInfo)
            {
                VDate = CommonInfo.VDate;
                VType = CommonInfo.VType;
                VNo = CommonInfo.VNo;
                DivisionID = CommonInfo.Division.id;
                BranchID = CommonInfo.Branch.id;
                RefNo = CommonInfo.ReferenceNo;
                RefDate = CommonInfo.ReferenceDate;
                // The exclude status is turned into an int with GetHashCode, which for an
                // int-backed enum returns its underlying value.
                Exclude = CommonInfo.VoucherProcessVariables.StockExcludeStatus.GetHashCode();
            }
        }

        /// <summary>
        /// Per-production-item totals used only by the SFG receipt method. RMValue sums quantity
        /// times valuation rate of the consumed raw materials, FinishQty counts serial rows, and
        /// the receipt rate is RMValue / FinishQty.
        /// </summary>
        private class POItemInfo
        {
            internal Guid SFGItemID = Guid.Empty;
            internal double FinishQty = 0;
            internal double RMValue = 0;
            internal List<string> lstSerialNo = new List<string>();
        }

        #endregion
    }
}
