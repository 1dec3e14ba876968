/*
 * Answers item questions for documents. GetItemRateAsPerValuation filters the stock rows a caller
 * passed in, or queries them using criteria built from GetExcludeVTypeForValuation and
 * GetExtraCostCrit. It then values the kept receipts by FIFO or by average, and falls back to
 * GetMasterRate. GetItemInfoProperty queries the stock balance and then picks a tax code through
 * GetTaxCodeInfo or GetItemTaxCodeInfo; both turn their first result row into
 * LANRERIAItemTaxcodeInfo via TaxCodeFromRow. DisplayItemUIProperty reads one row of item details,
 * and every method reports lookup errors through strErrorInfo and returns an empty or zero result
 * when a lookup gives nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FCAIntUtility;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Item look-ups the documents, postings and reports share: the item's rate as per the stock valuation
    /// method, the voucher kinds and extra cost that valuation takes in, and the item's properties a document
    /// line shows (inventory unit, group, sub-group).
    /// </summary>
    internal static class LANRERIAWebGetItemInfo
    {
        /// <summary>
        /// Voucher kinds (numbers, comma-separated) whose stock their document setup keeps out of stock valuation,
        /// for a SQL "not in (...)" list: it always ends in 0 so that the list is never empty.
        /// </summary>
        internal static string GetExcludeVTypeForValuation(APIExtendedData apiData, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            string strCommaSeperatedVTypes = string.Empty;
            // Only these six voucher kinds are ever checked; any other kind never appears in the
            // list, whatever its setup says.
            List<LANRERIAMenuMaster> lstExclude = new List<LANRERIAMenuMaster>() { LANRERIAMenuMaster.POSINVOICE, LANRERIAMenuMaster.POSReturn,
                LANRERIAMenuMaster.DeliveryChallan, LANRERIAMenuMaster.GoodsReceipt, LANRERIAMenuMaster.PurchaseInvoice, LANRERIAMenuMaster.ExportSalesOrder };

            // strErrorInfo is reassigned on every lookup, so on return it carries only what the
            // last one reported.
            foreach (LANRERIAMenuMaster item in lstExclude)
            {
                FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, item, out strErrorInfo);
                // A kind is listed only when its setup exists and its exclusion flag converts to
                // the Yes value, so a missing setup counts as not excluded. GetHashCode on these
                // int-based enum values yields their underlying numbers, which are what the Vtype
                // column is compared with.
                if (docSetup != null && LANRERIAConvert.ToInt32(docSetup.ExcludeStockInFormThisInStockValuation) == LANRERIAYesNo.Yes.GetHashCode())
                {
                    strCommaSeperatedVTypes += item.GetHashCode().ToString() + ",";
                }
            }
            // For example, with only the goods receipt and purchase invoice kinds excluded the
            // result is their two numbers followed by 0, as in "a,b,0"; with none excluded it is
            // just "0".
            strCommaSeperatedVTypes += "0";
            return strCommaSeperatedVTypes;
        }

        /// <summary>
        /// The condition that ties extra cost (EtStockTransFileExtraCost) to a stock line (EtStockTransFile): when the
        /// goods receipt updates stock, the cost is booked on the purchase invoice lines linked to the receipt line;
        /// otherwise on the stock line's own document line.
        /// </summary>
        internal static string GetExtraCostCrit(APIExtendedData apiData, out string strErrorInfo)
        {
            // Both fragments begin with " And " and name EtStockTransFile directly, so they only
            // fit a query that already has that table in scope. A missing goods receipt setup
            // falls to the direct link.
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.GoodsReceipt, out strErrorInfo);
            if (docSetup != null && LANRERIAConvert.ToInt32(docSetup.UpdateStock) == LANRERIAYesNo.Yes.GetHashCode())
            {
                // Matches the extra cost rows of the purchase invoice lines that EtLinkage ties to
                // this receipt line through DeliveryItemID, so cost booked on the invoice still
                // reaches the received stock.
                return " And DocumentDetailID in (Select DetailID From EtLinkage Where VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + " And DeliveryItemID = EtStockTransFile.VDetailID) ";
            }
            return " And DocumentDetailID = EtStockTransFile.VDetailID ";
        }

        /// <summary>
        /// Copies the caller's input into a LANRERIAItemRateValuationInput, converting each ID to a
        /// Guid and the date to a DateTime, and hands it to the overload below. The three data sets
        /// are assigned as they are.
        /// </summary>
        internal static double GetItemRateAsPerValuation(APIExtendedData apiData, FCAItemRateValuationInput input, out string strErrorInfo)
        {
            LANRERIAItemRateValuationInput valuationInput = new LANRERIAItemRateValuationInput();
            valuationInput.ItemID = LANRERIAConvert.ToGuid(input.ItemID);
            valuationInput.SubItemID = LANRERIAConvert.ToGuid(input.SubItemID);
            valuationInput.UPCID = LANRERIAConvert.ToGuid(input.UPCID);
            valuationInput.BranchID = LANRERIAConvert.ToGuid(input.BranchID);
            valuationInput.DivisionID = LANRERIAConvert.ToGuid(input.DivisionID);
            valuationInput.GodownID = LANRERIAConvert.ToGuid(input.GodownID);
            valuationInput.VoucherID = LANRERIAConvert.ToGuid(input.VoucherID);
            valuationInput.EffectiveFrom = LANRERIAConvert.ToDateTime(input.EffectiveFrom);
            valuationInput.PartyID = LANRERIAConvert.ToGuid(input.PartyID);
            valuationInput.CurrencyID = LANRERIAConvert.ToGuid(input.CurrencyID);
            valuationInput.balance = LANRERIAConvert.ToString(input.balance);
            valuationInput.DsItemRateFromStock = input.DsItemRateFromStock;
            valuationInput.DsItemRateMasterBased = input.DsItemRateMasterBased;
            valuationInput.DsItemTaxMasterBased = input.DsItemTaxMasterBased;
            return GetItemRateAsPerValuation(apiData, valuationInput, out strErrorInfo);
        }

        /// <summary>
        /// The item's rate as per the company's stock valuation method, from the receipts (RITag 0) up to the date:
        /// FIFO values the quantity in hand at the latest receipts; every other method at the weighted average of
        /// the receipts (extra cost included). With no receipt, the purchase rate of the rate master (when the caller
        /// passed it), else 0.
        /// </summary>
        internal static double GetItemRateAsPerValuation(APIExtendedData apiData, LANRERIAItemRateValuationInput input, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // No item means no rate: 0 is returned without any lookup.
            if (input == null || input.ItemID == Guid.Empty)
            {
                return 0;
            }
            // A missing date, either DateTime.MinValue or the database minimum, values stock as of
            // now.
            DateTime asOn = (input.EffectiveFrom == DateTime.MinValue || input.EffectiveFrom == LANRERIAConvert.DBMinimumDate) ? DateTime.Now : input.EffectiveFrom;

            DataSet dsStock = input.DsItemRateFromStock;
            // Stock rows the caller passed are used as they are; the database is queried only when
            // there are none.
            if (LANRERIAValidateData.IsNotValidDataSet(dsStock))
            {
                // The date bound is the last second of the as-of day, so every voucher dated that
                // day counts. Godowns flagged SkipForValuation are left out.
                string strCrit = " And EtStockTransFile.ItemID = '" + input.ItemID + "' And EtStockTransFile.VDate <= '" + LANRERIAConvert.ToDateTimeString(asOn.Date.AddDays(1).AddSeconds(-1)) + "'"
                    + " And Vtype not in (" + GetExcludeVTypeForValuation(apiData, out strErrorInfo) + ") And ISNULL(MstGodown.SkipForValuation,0) = 0 ";
                if (input.VoucherID != Guid.Empty)
                {
                    // Leaves out the voucher being valued, so its own lines do not feed its rate.
                    strCrit += " And EtStockTransFile.VID <> '" + input.VoucherID + "'";
                }
                // The arguments are evaluated first, so the error text from the two helper calls
                // is overwritten by GetData's. Only a query failure stops the valuation here.
                dsStock = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectItemRateFromStock, apiData.db_name, new object[] { strCrit, GetExtraCostCrit(apiData, out strErrorInfo) }, true, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return 0;
                }
            }

            List<DataRow> lstRows = new List<DataRow>();
            if (!LANRERIAValidateData.IsNotValidDataSet(dsStock))
            {
                // The rows are filtered again in code, which also covers caller-passed rows. An ID
                // filter applies only when the input carries that ID, and the division, branch,
                // godown, date and RITag checks are skipped when the table has no such column.
                foreach (DataRow dr in dsStock.Tables[0].Rows)
                {
                    if (LANRERIAConvert.ToGuid(dr["ItemID"]) != input.ItemID) continue;
                    if (input.SubItemID != Guid.Empty && LANRERIAConvert.ToGuid(dr["SubItemID"]) != input.SubItemID) continue;
                    if (input.UPCID != Guid.Empty && LANRERIAConvert.ToGuid(dr["UPCID"]) != input.UPCID) continue;
                    if (input.DivisionID != Guid.Empty && dr.Table.Columns.Contains("DivisionID") && LANRERIAConvert.ToGuid(dr["DivisionID"]) != input.DivisionID) continue;
                    if (input.BranchID != Guid.Empty && dr.Table.Columns.Contains("BranchID") && LANRERIAConvert.ToGuid(dr["BranchID"]) != input.BranchID) continue;
                    if (input.GodownID != Guid.Empty && dr.Table.Columns.Contains("GodownID") && LANRERIAConvert.ToGuid(dr["GodownID"]) != input.GodownID) continue;
                    if (dr.Table.Columns.Contains("VDate") && LANRERIAConvert.ToDateTime(dr["VDate"]).Date > asOn.Date) continue;
                    if (dr.Table.Columns.Contains("RITag") && LANRERIAConvert.ToInt32(dr["RITag"]) != 0) continue;
                    lstRows.Add(dr);
                }
            }

            if (lstRows.Count == 0)
            {
                // With no usable receipt the rate master decides, and it gives 0 when the caller
                // passed no master rows.
                return GetMasterRate(input);
            }

            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            // FIFO applies only when the company setup can be read and names it; a missing setup
            // falls back to the weighted average.
            bool isFIFO = setup != null && setup.Inventory != null && LANRERIAConvert.ToInt32(setup.Inventory.StockValuationMethod) == LANRERIAStockValuation.FIFO.GetHashCode();
            double dblBalance = LANRERIAConvert.ToDouble(input.balance);
            // The balance arrives as text. When it is missing, zero or negative, the quantity to
            // issue is used instead; if that is also not positive, even FIFO averages every
            // receipt.
            if (dblBalance <= 0)
            {
                dblBalance = input.quantityToIssue;
            }

            double dblQty = 0, dblValue = 0;
            IEnumerable<DataRow> rows = lstRows;
            if (isFIFO && dblBalance > 0)
            {
                // the quantity in hand is what came in last: take the receipts from the latest back
                rows = lstRows.OrderByDescending(r => r.Table.Columns.Contains("VDate") ? LANRERIAConvert.ToDateTime(r["VDate"]) : DateTime.MinValue);
            }
            foreach (DataRow dr in rows)
            {
                // Quantities are taken as positive whatever their sign. Rows with none are
                // skipped, so the division at the partial row never divides by zero.
                double rowQty = Math.Abs(LANRERIAConvert.ToDouble(dr["StockQty"]));
                if (rowQty == 0) continue;
                double rowValue = LANRERIAConvert.ToDouble(dr["ItemValue"]);
                // A row with no stored value is valued at quantity times Rate when that column
                // exists.
                if (rowValue == 0 && dr.Table.Columns.Contains("Rate"))
                {
                    rowValue = rowQty * LANRERIAConvert.ToDouble(dr["Rate"]);
                }
                if (dr.Table.Columns.Contains("ExtraCost"))
                {
                    // Extra cost is added to the row's value, so it raises the per-unit cost of
                    // that receipt.
                    rowValue += LANRERIAConvert.ToDouble(dr["ExtraCost"]);
                }
                // Worked example: balance 15, latest receipt 10 units worth 100, next 10 units
                // worth 120. The first row fits (0 + 10 ≤ 15), giving 10 units and 100; the second
                // would pass 15, so only 5 units are taken at 120 / 10 = 12, adding 60. The rate
                // is 160 / 15 = 10.6667 after rounding to four places. When all receipts together
                // fall short of the balance, every row is used.
                if (isFIFO && dblBalance > 0 && dblQty + rowQty > dblBalance)
                {
                    double part = dblBalance - dblQty;
                    dblValue += rowValue / rowQty * part;
                    dblQty += part;
                    break;
                }
                dblQty += rowQty;
                dblValue += rowValue;
            }
            // dblQty stays 0 only when every kept row had zero quantity, and then the master rate
            // is used.
            return dblQty == 0 ? GetMasterRate(input) : LANRERIAConvert.ToLANRERIARound(dblValue / dblQty, 4);
        }

        /// <summary>The purchase rate of the rate master rows the caller passed (latest effective first).</summary>
        private static double GetMasterRate(LANRERIAItemRateValuationInput input)
        {
            // No master rows, or rows without an ItemID column, give 0.
            if (LANRERIAValidateData.IsNotValidDataSet(input.DsItemRateMasterBased) || !input.DsItemRateMasterBased.Tables[0].Columns.Contains("ItemID"))
            {
                return 0;
            }
            foreach (DataRow dr in input.DsItemRateMasterBased.Tables[0].Rows)
            {
                // The first row for the item wins. It matches any sub-item when the input has
                // none, when the table has no SubItemID column, or when the row's own SubItemID is
                // empty, so a general item row can serve a specific sub-item. The Rate column is
                // read from whichever row matches.
                if (LANRERIAConvert.ToGuid(dr["ItemID"]) == input.ItemID && (input.SubItemID == Guid.Empty || !dr.Table.Columns.Contains("SubItemID") || LANRERIAConvert.ToGuid(dr["SubItemID"]) == input.SubItemID || LANRERIAConvert.ToGuid(dr["SubItemID"]) == Guid.Empty))
                {
                    return LANRERIAConvert.ToDouble(dr["Rate"]);
                }
            }
            return 0;
        }

        /// <summary>The item's properties a document line shows: inventory unit, group and sub-group.</summary>
        internal static LANRERIAItemUIProperty DisplayItemUIProperty(APIExtendedData apiData, LANRERIAMenuMaster VType, object ItemID, object SubItemID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAItemUIProperty property = new LANRERIAItemUIProperty();
            // An invalid item ID gives an empty property object, never null; the same holds when
            // the query returns nothing.
            if (!LANRERIAValidateData.IsValidGUID(ItemID))
            {
                return property;
            }
            // Only the item ID is passed to the query, and the first row supplies all three
            // values. Any query error is left in strErrorInfo for the caller.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectItemInfoPanel, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(ItemID) }, false, out strErrorInfo);
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return property;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            property.InventoryUnit.SetValue(LANRERIAConvert.ToString(dr["InventoryUnitID"]), LANRERIAConvert.ToString(dr["InventoryUnitName"]));
            property.ItemGroup.SetValue(LANRERIAConvert.ToString(dr["ItemGroupID"]), LANRERIAConvert.ToString(dr["ItemGroup"]));
            property.ItemSubGroup.SetValue(LANRERIAConvert.ToString(dr["ItemSubGroupID"]), LANRERIAConvert.ToString(dr["ItemSubGroup"]));
            return property;
        }
        /// <summary>
        /// What a document line takes from the item: the stock in hand (receipts less issues, RITag 0 being a receipt)
        /// at the branch and warehouse as of the document date, leaving out the document itself; and the tax code, the
        /// line's own when it has one, else the item's for the party.
        /// </summary>
        internal static LANRERIAOutputFor_GetItemInfo GetItemInfoProperty(APIExtendedData apiData, LANRERIAInputFor_GetItemInfo input, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAOutputFor_GetItemInfo output = new LANRERIAOutputFor_GetItemInfo();
            if (input == null || !LANRERIAValidateData.IsValidGUID(input.ItemID))
            {
                return output;
            }
            // Only the database minimum date counts as no date here and is replaced by now.
            DateTime asOn = LANRERIAConvert.ToDateTime(input.EffectiveFrom);
            if (asOn == LANRERIAConvert.DBMinimumDate)
            {
                asOn = DateTime.Now;
            }

            // The balance is bounded by the last second of the as-of day. Each further filter is
            // added only when its ID is valid, so a missing branch or warehouse gives the total
            // across all of them.
            string strCrit = " And ItemID = '" + LANRERIAConvert.ToGuid(input.ItemID) + "' And VDate <= '" + LANRERIAConvert.ToDateTimeString(asOn.Date.AddDays(1).AddSeconds(-1)) + "'";
            if (LANRERIAValidateData.IsValidGUID(input.SubItemID)) strCrit += " And SubItemID = '" + LANRERIAConvert.ToGuid(input.SubItemID) + "'";
            if (LANRERIAValidateData.IsValidGUID(input.BranchID)) strCrit += " And BranchID = '" + LANRERIAConvert.ToGuid(input.BranchID) + "'";
            if (LANRERIAValidateData.IsValidGUID(input.WarehouseID)) strCrit += " And GodownID = '" + LANRERIAConvert.ToGuid(input.WarehouseID) + "'";
            if (LANRERIAConvert.ToGuid(input.VoucherID) != Guid.Empty) strCrit += " And VID <> '" + LANRERIAConvert.ToGuid(input.VoucherID) + "'";
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectItemBalance, apiData.db_name, new object[] { strCrit }, false, out strErrorInfo);
            // On a query error nothing else is looked up: the output comes back with its default
            // balance and no tax code.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return output;
            }
            if (!LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                // The first row's Balance column is taken; with no rows the balance keeps its
                // default.
                output.StockBalance = LANRERIAConvert.ToDouble(ds.Tables[0].Rows[0]["Balance"]);
            }

            LANRERIAItemTaxcodeInfo taxCode = null;
            // A tax code already on the line wins over the item's. The tax code lookup's error
            // text replaces that of the balance query.
            if (LANRERIAValidateData.IsValidGUID(input.TaxCodeID))
            {
                taxCode = GetTaxCodeInfo(apiData, LANRERIAConvert.ToGuid(input.TaxCodeID), out strErrorInfo);
            }
            else
            {
                taxCode = GetItemTaxCodeInfo(apiData, LANRERIAConvert.ToGuid(input.ItemID), LANRERIAConvert.ToGuid(input.PartyID), asOn, out strErrorInfo);
            }
            if (taxCode != null)
            {
                // Which TaxcodeValue overload runs depends on the declared type of
                // output.TaxcodeInfo.Taxcode, chosen at compile time. For a string only the tax
                // code ID is kept; for an IDName both ID and name are copied.
                output.TaxcodeInfo.Taxcode = TaxcodeValue(output.TaxcodeInfo.Taxcode, taxCode.Taxcode);
                output.TaxcodeInfo.TaxRate = taxCode.TaxRate;
            }
            return output;
        }

        private static string TaxcodeValue(string current, IDName taxCode)
        {
            return taxCode.id;
        }

        private static IDName TaxcodeValue(IDName current, IDName taxCode)
        {
            // An existing IDName is filled in place; a new one is made only when there is none.
            IDName value = current ?? new IDName();
            value.SetValue(taxCode);
            return value;
        }

        /// <summary>
        /// The item's tax code for a party: the item's tax code row for the party's state (else the one for no state),
        /// its local (VAT/intra-state) code, else its central one.
        /// </summary>
        internal static LANRERIAItemTaxcodeInfo GetItemTaxCodeInfo(APIExtendedData apiData, Guid ItemID, Guid PartyID, DateTime VoucherDate, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            if (ItemID == Guid.Empty)
            {
                // An empty item gives null without a query, as does a query with no rows; the
                // caller then leaves the tax code unset.
                return null;
            }
            // Only the first row is used, so the query's row order decides among the state,
            // no-state, local and central codes.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetItemTaxCode, apiData.db_name, new object[] { ItemID, PartyID }, false, out strErrorInfo);
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return null;
            }
            return TaxCodeFromRow(ds.Tables[0].Rows[0]);
        }

        private static LANRERIAItemTaxcodeInfo GetTaxCodeInfo(APIExtendedData apiData, Guid TaxCodeID, out string strErrorInfo)
        {
            // strErrorInfo is set only by this query.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetTaxCodeInfo, apiData.db_name, new object[] { TaxCodeID }, false, out strErrorInfo);
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return null;
            }
            return TaxCodeFromRow(ds.Tables[0].Rows[0]);
        }

        private static LANRERIAItemTaxcodeInfo TaxCodeFromRow(DataRow dr)
        {
            // Every source query must return columns named ID, Name and TaxRate.
            LANRERIAItemTaxcodeInfo info = new LANRERIAItemTaxcodeInfo();
            info.Taxcode.SetValue(LANRERIAConvert.ToString(dr["ID"]), LANRERIAConvert.ToString(dr["Name"]));
            info.TaxRate = LANRERIAConvert.ToDouble(dr["TaxRate"]);
            return info;
        }
    }
}
