/*
 * Builds finance posting inputs for sale and purchase style documents. It picks the ledger an item
 * line posts to, works out a line's sale or purchase value after billing charges, decides whether
 * a currency fluctuation posting applies, and reads stored conversion rates and delivery rates.
 * MakeFinancialPostingGrid_AdvanceOrder runs an invoice through a chain of setup checks and uses
 * GetOrderIDFromRow to total each line's share of the net bill by the order it came from. It then
 * queries advances for those orders and appends paired party and advance ledger rows to the shared
 * posting list. Errors come back through each method's strErrorInfo out parameter, and most
 * methods return early with an empty, zero, null or false result when it is set or data is
 * missing.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using LANRERIAIntUtility;
using System.Net.NetworkInformation;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Data.OleDb;
using System.Web;
using System.Security.Principal;
using System.Xml.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using CR2emb;
using Integration;
using System.Data.Odbc;


namespace SyreZa
{
    static partial class LANRERIAWebFinancialPosting
    {

        #region Financial Posting Related

        /// <summary>
        /// Adds advance adjustment rows to lstPosting for invoice lines linked to orders, capped at
        /// each order's share of the net bill. lstPosting is changed in place. The method returns
        /// without adding rows whenever a setup check, lookup or query stops it.
        /// </summary>
        private static void MakeFinancialPostingGrid_AdvanceOrder(APIExtendedData apiData, LANRERIAMenuMaster VType, LANRERIAWebInvoiceInfo invoice, LANRERIALedger PartyLedger, List<FinPostingInfo> lstPosting, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // An invoice with no parent document on the UI cannot carry order links, so it gets no
            // advance rows.
            if (invoice.ParentDocumentOnUI == LANRERIAMenuMaster.none)
            {
                return;
            }
            // When this document type uses payment terms based partial invoicing, no order advance
            // adjustment is made here.
            if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo).PaymentTermsBasedPartialInvoicing == LANRERIAYesNo.Yes)
            {
                return;
            }

            // Sale invoices and credit notes count as sale based and post to the sale advance
            // account. The delivery note and delivery challan types and their returns count as not
            // sale based and use the purchase advance account. Any other type leaves without rows.
            bool blnIsSaleBased = false;
            if (VType == LANRERIAMenuMaster.SaleInvoice || VType == LANRERIAMenuMaster.CreditNote)
            {
                blnIsSaleBased = true;
            }
            else if (VType == LANRERIAMenuMaster.DeliveryNote || VType == LANRERIAMenuMaster.DeliveryNoteReturn || VType == LANRERIAMenuMaster.DeliveryChallan || VType == LANRERIAMenuMaster.DeliveryChallanReturn)
            {
                blnIsSaleBased = false;
            }
            else
            {
                return;
            }
            FCANCompanyDivisionSetup compDivSet = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            // The company division setting decides which side, if any, takes part in advance
            // control through orders.
            LANRERIAPartyAdvanceControlThroughOrder enuMode = compDivSet.Finance.PartyAdvanceControlThroughOrder;
            if (enuMode == LANRERIAPartyAdvanceControlThroughOrder.none)
            {
                return;
            }
            // BothSalePurchase carries on for both sides. A sale based document under SaleBased
            // stops, and so does a delivery type under PurchaseBased. Every other combination
            // carries on.
            if (enuMode == LANRERIAPartyAdvanceControlThroughOrder.BothSalePurchase)
            {
            }
            else if (blnIsSaleBased && enuMode == LANRERIAPartyAdvanceControlThroughOrder.SaleBased)
            {
                return;
            }
            else if (!blnIsSaleBased && enuMode == LANRERIAPartyAdvanceControlThroughOrder.PurchaseBased)
            {
                return;
            }
            string strOrders = string.Empty;
            Dictionary<Guid, double> dictOrderAmount = new Dictionary<Guid, double>();
            // Scales line amounts to the net bill after TDS. For example, BillAmount 1180,
            // TotalTDS 10 and SaleValue 1000 give a ratio of 1.17, so a line of 500 adds 585 to
            // its order.
            double dblRatioOfAmountAndSaleQty = (invoice.BillingInfo.BillAmount - invoice.TDSInfo.TotalTDS) / invoice.BillingInfo.SaleValue;
            foreach (LANRERIAWebDocItemDetail ItemGridRow in invoice.Detail)
            {
                // Lines without an order link return Guid.Empty and are skipped.
                Guid gOrdGRNDetID = GetOrderIDFromRow(apiData, VType, ItemGridRow, out strErrorInfo);
                if (gOrdGRNDetID == Guid.Empty)
                {
                    continue;
                }
                // Several lines from the same order detail add into one total.
                if(!dictOrderAmount.ContainsKey(gOrdGRNDetID)) { dictOrderAmount.Add(gOrdGRNDetID, 0.0); }
                dictOrderAmount[gOrdGRNDetID] += (ItemGridRow.Amount * dblRatioOfAmountAndSaleQty);
                // Builds a quoted, comma separated id list for the query. An id repeats once for
                // each linked line.
                strOrders += "'" + gOrdGRNDetID + "',";
            }
            if (string.IsNullOrWhiteSpace(strOrders))
            {
                return;
            }
            // Drops the trailing comma, so "'a','b'," becomes "'a','b'".
            strOrders = strOrders.Remove(strOrders.Length - 1);
            Guid gBillDefaultGLMap = Guid.Empty;
            // The advance ledger is the default sale or purchase advance account. The query uses
            // it, and it also becomes the second ledger of each posting pair.
            if (blnIsSaleBased)
            {
                gBillDefaultGLMap = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.SaleAdvanceAccount, out strErrorInfo).Ledger.id);
            }
            else
            {
                gBillDefaultGLMap = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.PurchaseAdvanceAccount, out strErrorInfo).Ledger.id);
            }
            // Passes the advance ledger, the party, the order list, and the current voucher's ID
            // and date. The rows are read below through the Amount, OrderIDNo and OrderNo columns.
            DataSet dsOrders = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectAdvanceOrder, apiData.db_name, new object[] { gBillDefaultGLMap, LANRERIAConvert.ToGuid(invoice.Party.id), strOrders, invoice.CommonInfo.ID, invoice.CommonInfo.VDate }, true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            if (LANRERIAValidateData.IsNotValidDataSet(dsOrders))
            {
                return;
            }
            FinPostingInfo oFinPost = null;
            // Sale based documents debit the advance ledger and credit the party. The other types
            // do the reverse.
            LANRERIADebitCreditMode enumDRCR = (blnIsSaleBased)? LANRERIADebitCreditMode.Debit:LANRERIADebitCreditMode.Credit;
            // A zero conversion rate is treated as 1 so amounts post unchanged.
            double dblConvRate = (invoice.ConvRate != 0.0) ? invoice.ConvRate : 1.0;
            string strCurrName = string.Empty;
            Guid gCurrID = Guid.Empty;
            // Without a valid invoice currency, the company base currency and its name are used.
            if (LANRERIAValidateData.IsValidGUID(invoice.Currency.id))
            {
                gCurrID = LANRERIAConvert.ToGuid(invoice.Currency.id);
                strCurrName = invoice.Currency.name;
            }
            else
            {
                gCurrID = LANRERIAConvert.ToGuid(compDivSet.General.BaseCurrencyID);
                strCurrName = compDivSet.General.BaseCurrencyName;
            }
            int RowIndex = -1;
            // ledgerTemp carries the advance account with the invoice party and sub party. It is
            // the contra of the party row and the ledger of the advance row.
            LANRERIALedger ledgerTemp = new LANRERIALedger();
            ledgerTemp.Ledger.SetValue(gBillDefaultGLMap.ToString(), LANRERIAWebServiceStaticData.GetLedgerMasterInfo(apiData, LANRERIAConvert.ToString(gBillDefaultGLMap), out strErrorInfo).CommonInfo.Name);
            ledgerTemp.Party_SubLedger.SetValue(invoice.Party);
            ledgerTemp.SubParty.SetValue(invoice.SubParty);
            foreach (DataRow drOrders in dsOrders.Tables[0].Rows)
            {
                // The cap applies when the order's accumulated share is below the query amount. It
                // compares the raw query value before any sign change. For example, a query amount
                // of 800 against a share of 585 posts 585.
                double dblAmount = LANRERIAConvert.ToDouble(drOrders["Amount"]);
                Guid gOrderID = LANRERIAConvert.ToGuid(drOrders["OrderIDNo"]);
                if(dictOrderAmount.ContainsKey(gOrderID) && dictOrderAmount[gOrderID] < dblAmount)
                {
                    dblAmount = dictOrderAmount[gOrderID];
                }
                if(blnIsSaleBased)
                {
                    // Sale based amounts flip sign. A query value of -300 becomes 300 and is
                    // posted, while a positive value becomes negative and is skipped below.
                    dblAmount = -dblAmount;
                }
                // Zero or negative amounts add no rows.
                if (dblAmount <= 0.0)
                {
                    continue;
                }
                // Finds or adds the party ledger row in this currency and posts the amount on the
                // side opposite to enumDRCR.
                oFinPost = GetFinGridRowWith(lstPosting, PartyLedger, gCurrID, 5, out RowIndex);
                oFinPost.SetFinGridAmount(RowIndex, LANRERIAConvert.ReverseDebitCredit(enumDRCR), dblAmount, dblConvRate, 0.0d);
                oFinPost.Currency.SetValue(gCurrID.ToString(), strCurrName);
                oFinPost.ContraLedger.CopyFrom(ledgerTemp);

                // The matching advance ledger row takes the enumDRCR side, with the party as
                // contra and the order recorded against it.
                oFinPost = GetFinGridRowWith(lstPosting, ledgerTemp, gCurrID, 5, out RowIndex);
                oFinPost.SetFinGridAmount(RowIndex, enumDRCR, dblAmount, dblConvRate, 0.0d);
                oFinPost.Currency.SetValue(gCurrID.ToString(), strCurrName);
                oFinPost.ContraLedger.CopyFrom(PartyLedger);
                oFinPost.AgainstOrder.SetValue(gOrderID.ToString(), LANRERIAConvert.ToString(drOrders["OrderNo"]));
            }
        }

        /// <summary>
        /// Chooses the ledger an item line posts to. The first matching step wins, so the order of
        /// the branches decides the result. Accounts taken from dctDefaultLedger use the Dictionary
        /// indexer, which throws KeyNotFoundException if the key is not in the map.
        /// </summary>
        private static LANRERIALedger GetSalesPurchaseGL(APIExtendedData apiData, LANRERIAMenuMaster VType, string PartyID, LANRERIAWebDocItemDetail ItemGridRow, LANRERIALedger PartyLedger, InvoiceType invType, out string strErrorInfo)
        {
            LANRERIALedger ledgerSalePurchase = new LANRERIALedger();
            strErrorInfo = "";
            //Step 1: Get Sale Or Purchase Account from Default Account Map Table
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> dctDefaultLedger = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out strErrorInfo);

            //Step 2: If Payment based billing then Payment Gets Control
            if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo).PaymentTermsBasedPartialInvoicing == LANRERIAYesNo.Yes && invType != InvoiceType.CompleteBilling)
            {
                // Each of the four payment based invoice types maps to its own sale or purchase
                // default account. Any other invType leaves the account unset, and only the party
                // fields are copied below.
                if (invType == InvoiceType.AdvanceBilling)
                {
                    // SaleOrPurchase on the document type decides between the sale and purchase
                    // account in each branch.
                    if (LANRERIAConvert.SaleOrPurchase(VType) == LANRERIASalePurchaseType.Sale)
                    {
                        ledgerSalePurchase.CopyFrom(dctDefaultLedger[LANRERIADefaultLedger.SaleAdvanceAccount]);
                    }
                    else
                    {
                        ledgerSalePurchase.CopyFrom(dctDefaultLedger[LANRERIADefaultLedger.PurchaseAdvanceAccount]);
                    }
                }
                else if (invType == InvoiceType.PartialBilling)
                {
                    if (LANRERIAConvert.SaleOrPurchase(VType) == LANRERIASalePurchaseType.Sale)
                    {
                        ledgerSalePurchase.CopyFrom(dctDefaultLedger[LANRERIADefaultLedger.PartialSaleAccount]);
                    }
                    else
                    {
                        ledgerSalePurchase.CopyFrom(dctDefaultLedger[LANRERIADefaultLedger.PartialPurchaseAccount]);
                    }
                }
                else if (invType == InvoiceType.FinalBilling)
                {
                    if (LANRERIAConvert.SaleOrPurchase(VType) == LANRERIASalePurchaseType.Sale)
                    {
                        ledgerSalePurchase.CopyFrom(dctDefaultLedger[LANRERIADefaultLedger.FinalPaymentSaleAccount]);
                    }
                    else
                    {
                        ledgerSalePurchase.CopyFrom(dctDefaultLedger[LANRERIADefaultLedger.FinalPaymentPurchaseAccount]);
                    }
                }
                else if (invType == InvoiceType.RetentionBilling)
                {
                    if (LANRERIAConvert.SaleOrPurchase(VType) == LANRERIASalePurchaseType.Sale)
                    {
                        ledgerSalePurchase.CopyFrom(dctDefaultLedger[LANRERIADefaultLedger.RetentionSaleAccount]);
                    }
                    else
                    {
                        ledgerSalePurchase.CopyFrom(dctDefaultLedger[LANRERIADefaultLedger.RetentionPurchaseAccount]);
                    }
                }
                // Payment based accounts are tied to the document party and sub party from
                // PartyLedger.
                ledgerSalePurchase.Party_SubLedger.SetValue(PartyLedger.Party_SubLedger);
                ledgerSalePurchase.SubParty.SetValue(PartyLedger.SubParty);
            }
            //Step 3: For Delivery Note and Delivery Note Return
            else if ((VType == LANRERIAMenuMaster.DeliveryNote || VType == LANRERIAMenuMaster.DeliveryNoteReturn) && LANRERIAWebGenericUtility.IsIntegratedWithFinance(apiData, VType, out strErrorInfo))
            {
                //For Order based Delivery Note and Delivery Note Return, use Stock Account
                if (LANRERIAWebGenericUtility.IsStockUpdate(apiData, LANRERIAMenuMaster.SaleOrder, out strErrorInfo) && LANRERIAWebGenericUtility.GetParentDocument(apiData, VType, LANRERIAMenuMaster.none, out strErrorInfo) == LANRERIAMenuMaster.SaleOrder)
                {
                    // When sale orders update stock and this document's parent is a sale order,
                    // the line posts to the stock account under the party.
                    ledgerSalePurchase.CopyFrom(dctDefaultLedger[LANRERIADefaultLedger.StockAccount]);
                    ledgerSalePurchase.Party_SubLedger.SetValue(PartyLedger.Party_SubLedger);
                    ledgerSalePurchase.SubParty.SetValue(PartyLedger.SubParty);
                }
                else
                {
                    // Otherwise the line's own posting GL and SL are used.
                    ledgerSalePurchase.CopyFrom(ItemGridRow.LineLevelPostingGL.PostingGL, ItemGridRow.LineLevelPostingGL.PostingSL);
                }
            }
            //Step 4: For Delivery Challan and Delivery Challan Return
            else if ((VType == LANRERIAMenuMaster.DeliveryChallan || VType == LANRERIAMenuMaster.DeliveryChallanReturn) && LANRERIAWebGenericUtility.IsIntegratedWithFinance(apiData, VType, out strErrorInfo))
            {
                //For Order based Delivery Challan and Delivery Challan Return, use Stock Account
                if (LANRERIAWebGenericUtility.IsStockUpdate(apiData, LANRERIAMenuMaster.JobOrder, out strErrorInfo) && LANRERIAWebGenericUtility.GetParentDocument(apiData, VType, LANRERIAMenuMaster.none, out strErrorInfo) == LANRERIAMenuMaster.JobOrder )
                {
                    // Same rule as for delivery notes, but keyed on job orders.
                    ledgerSalePurchase.CopyFrom(dctDefaultLedger[LANRERIADefaultLedger.StockAccount]);
                    ledgerSalePurchase.Party_SubLedger.SetValue(PartyLedger.Party_SubLedger);
                    ledgerSalePurchase.SubParty.SetValue(PartyLedger.SubParty);
                }
                else
                {
                    ledgerSalePurchase.CopyFrom(ItemGridRow.LineLevelPostingGL.PostingGL, ItemGridRow.LineLevelPostingGL.PostingSL);
                }
            }
            //Step 5: For Production Slip
            else if (VType == LANRERIAMenuMaster.ProductionSlip && LANRERIAWebGenericUtility.IsIntegratedWithFinance(apiData, VType, out strErrorInfo))
            {
                // Production slips always use the line's own posting GL and SL.
                ledgerSalePurchase.CopyFrom(ItemGridRow.LineLevelPostingGL.PostingGL, ItemGridRow.LineLevelPostingGL.PostingSL);
            }
            //Step 6: Depending on Firm Type
            else
            {
                // Only reached when none of the earlier steps matched. For a sale invoice or sale
                // return to an exempted party it uses the export sale account, and no party fields
                // are set on it.
                if ((VType == LANRERIAMenuMaster.SaleInvoice || VType == LANRERIAMenuMaster.SaleReturn) && LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, PartyID, out strErrorInfo).Basic.FirmType == LANRERIAFirmType.Exempted)
                {
                    ledgerSalePurchase.CopyFrom(dctDefaultLedger[LANRERIADefaultLedger.ExportSaleAccount]);
                }
                else
                {
                    // All other documents use the line level posting GL and SL.
                    ledgerSalePurchase.CopyFrom(ItemGridRow.LineLevelPostingGL.PostingGL, ItemGridRow.LineLevelPostingGL.PostingSL);
                }
            }
            return ledgerSalePurchase;
        }

       
        /// <summary>
        /// Returns the LocalConvRate stored for an earlier document linked to OrderGRNDetID, or 0
        /// on error or when no row is found.
        /// </summary>
        private static double GetOldConversionRate(APIExtendedData apiData, InvoiceType invType, Guid OrderGRNDetID, out string strErrorInfo)
        {
            DataSet dsTemp = null; strErrorInfo = string.Empty;
            switch (invType)
            {
                // Complete billing reads the rate from the delivery header that owns the given
                // delivery detail row.
                case InvoiceType.CompleteBilling:
                    dsTemp = FWDataFunctions.GetMiscData(" Select Top 1 LocalConvRate "
                                                + " From EtDelivery "
                                                + " LEFT OUTER JOIN EtDeliveryDetail ON EtDeliveryDetail.DeliveryID = EtDelivery.ID "
                                                + " Where EtDeliveryDetail.ID = '" + OrderGRNDetID + "' "
                                                , apiData.db_name, out strErrorInfo, true);
                    break;
                // Partial, final and retention billing read it from a complete billing bill that
                // EtLinkage ties to the id, either as an order item or as a delivery item.
                case InvoiceType.PartialBilling:
                case InvoiceType.FinalBilling:
                case InvoiceType.RetentionBilling:
                    dsTemp = FWDataFunctions.GetMiscData(" Select Top 1 LocalConvRate "
                                                + " From EtBillFile "
                                                + " Where InvoiceType = " + (InvoiceType.CompleteBilling).GetHashCode()
                                                + " And (ID IN (Select VoucherID From EtLinkage Where OrderItemID = '" + OrderGRNDetID + "') OR  \t   ID IN (Select VoucherID From EtLinkage Where DeliveryItemID = '" + OrderGRNDetID + "'))"
                                                , apiData.db_name, out strErrorInfo, true);
                    break;
            }
            // Other invoice types run no query and leave dsTemp null before these checks.
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return 0; }
            if (LANRERIAValidateData.IsNotValidDataSet(dsTemp)) { return 0; }
            // Only the first row is read, matching the Top 1 in both queries.
            return LANRERIAConvert.ToDouble(dsTemp.Tables[0].Rows[0]["LocalConvRate"]);
        }
        /// <summary>
        /// Returns one row holding the delivery detail Rate, the extension's EffectiveRate and the
        /// header LocalConvRate. It returns null for an empty id, an error or no rows. The left
        /// joins can leave the last two columns as DBNull.
        /// </summary>
        private static DataRow GetGRNInfo(APIExtendedData apiData, Guid GRNItemID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            if (GRNItemID == Guid.Empty) { return null; }
            DataSet dsTemp = FWDataFunctions.GetMiscData(" Select EtDeliveryDetail.Rate,Ext.EffectiveRate, EtDelivery.LocalConvRate "
                                        + " From EtDeliveryDetail "
                                        + " LEFT OUTER JOIN EtDelivery ON EtDelivery.ID = EtDeliveryDetail.DeliveryID "
                                        + " LEFT OUTER JOIN EtDocumentDetailExtin Ext on Ext.ID=EtDeliveryDetail.ID "
                                        + " Where EtDeliveryDetail.ID = '" + GRNItemID + "' "
                                        , apiData.db_name, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
            if (LANRERIAValidateData.IsNotValidDataSet(dsTemp)) { return null; }
            return dsTemp.Tables[0].Rows[0];
        }

        /// <summary>
        /// Starts from the line's ClaimedAmount, or from Amount when that is zero, then adjusts it
        /// by each applicable billing charge. For example, with tax inclusive, Amount 1000,
        /// TotalTax 180 and cess 20 give 800. An exclusive freight of 50 without a separate ledger
        /// then raises it to 850.
        /// </summary>
        private static double GetSalePurchaseValue(APIExtendedData apiData, LANRERIAMenuMaster VType, LANRERIAWebDocItemDetail GridRow, LANRERIAWebBillingCharges BillingInfo, out string strErrorInfo, LANRERIATaxInclusiveExclusive taxInclusive = LANRERIATaxInclusiveExclusive.None, InvoiceType invtype = InvoiceType.AdvanceBilling)
        {
            strErrorInfo = "";
            double dblSalePurchaseValue = 0;
            dblSalePurchaseValue = GridRow.BillingInfo.ClaimedAmount;
            // Invoice value = Claimed Amount, Should not Adjust, Tax / Tds
            if (dblSalePurchaseValue == 0)
            {
                dblSalePurchaseValue = GridRow.Amount;
            }
            // With no billing info the unadjusted claimed or line amount is returned.
            if (BillingInfo == null)
            {
                return dblSalePurchaseValue;
            }

            // The charge setup for this document type decides, charge by charge, whether to add,
            // subtract or skip.
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dictBillingsetupRow = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, VType, out strErrorInfo);

            foreach (LANRERIAMiscCharges enuBillingChargeType in dictBillingsetupRow.Keys)
            {
                // TaxableAmount leaves the value unchanged.
                if (enuBillingChargeType == LANRERIAMiscCharges.TaxableAmount)
                {
                    continue;
                }
                else if (enuBillingChargeType == LANRERIAMiscCharges.TotalTax)
                {
                    // if tax is collected from customer then Value of Sales / Invoice should be reduced to tax amount / Cess amount as it is tax and not revenue
                    if (LANRERIAConvert.SaleOrPurchase(VType) == LANRERIASalePurchaseType.Sale)
                    {
                        // Tax and cess come out of a sale value only when the document type is tax
                        // inclusive or the caller passes Inclusive.
                        if (LANRERIAWebGenericUtility.IsTaxInclusive(apiData, VType, out strErrorInfo) || taxInclusive == LANRERIATaxInclusiveExclusive.Inclusive )
                        {
                            dblSalePurchaseValue -= GridRow.BillingInfo.GetAmount(enuBillingChargeType);
                            //Sale Purchase Value for Cess should not be done because no master ledger for cess ( i.e. only GL map will be there exclusively as value...which will be used later )
                            dblSalePurchaseValue -= GridRow.BillingInfo.CessValue;
                        }
                    }
                    else
                    {
                        // On the purchase side, inclusive tax is removed only when the line
                        // carries a valid tax code.
                        if (LANRERIAValidateData.IsValidGUID(GridRow.BillingInfo.TaxCode.id))
                        {
                            if ( LANRERIAWebGenericUtility.IsTaxInclusive(apiData, VType, out strErrorInfo) || taxInclusive == LANRERIATaxInclusiveExclusive.Inclusive)
                            {
                                dblSalePurchaseValue -= GridRow.BillingInfo.GetAmount(enuBillingChargeType);
                                dblSalePurchaseValue -= GridRow.BillingInfo.CessValue;
                            }
                        }
                    }
                }
                else
                {
                    // A charge without its own ledger is folded into the sale or purchase value.
                    // It is subtracted when inclusive in rate and added otherwise.
                    if (dictBillingsetupRow[enuBillingChargeType].SeperateLedger != LANRERIAYesNo.Yes)
                    {
                        // Reduced from Sale / Purchase Value..If inclusive in Rate
                        if (dictBillingsetupRow[enuBillingChargeType].InclusiveInRate || ((taxInclusive == LANRERIATaxInclusiveExclusive.Inclusive) && (enuBillingChargeType == LANRERIAMiscCharges.Freight)))
                        {
                            // Should be reduced only once ..
                            dblSalePurchaseValue -= GridRow.BillingInfo.GetAmount(enuBillingChargeType);
                        }
                        else
                        {
                            dblSalePurchaseValue += GridRow.BillingInfo.GetAmount(enuBillingChargeType);
                        }
                    }
                    else
                    {
                        // Reduced from Sale / Purchase Value..If inclusive in Rate
                        if (dictBillingsetupRow[enuBillingChargeType].InclusiveInRate || ((taxInclusive == LANRERIATaxInclusiveExclusive.Inclusive)  && (enuBillingChargeType == LANRERIAMiscCharges.Freight)))
                        {
                            // Should be reduced only once ..
                            dblSalePurchaseValue -= GridRow.BillingInfo.GetAmount(enuBillingChargeType);
                        }
                    }
                }
            }
            return dblSalePurchaseValue;
        }

        /// <summary>
        /// Returns true only for a delivery note or return, or a sale invoice or return, in a multi
        /// currency company, with a non base currency, a billing type other than advance, and a
        /// mapped currency fluctuation account. Sale invoices and returns under complete billing
        /// are also excluded.
        /// </summary>
        private static bool IsCurrencyFluctuationPostionRequired(APIExtendedData apiData, LANRERIAMenuMaster VType, Guid CurrencyID, InvoiceType InvType, out string strErrorInfo)
        {
            strErrorInfo = "";
            if (!(VType == LANRERIAMenuMaster.DeliveryNote || VType == LANRERIAMenuMaster.DeliveryNoteReturn || VType == LANRERIAMenuMaster.SaleReturn || VType == LANRERIAMenuMaster.SaleInvoice))
            {
                return false;
            }
            FCANCompanyDivisionSetup compDivSet = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return false; }

            // An empty currency id, the base currency or advance billing never need a fluctuation
            // posting.
            if (compDivSet.General.MultipleCurrency != LANRERIAYesNo.Yes || CurrencyID == Guid.Empty || CurrencyID == LANRERIAConvert.ToGuid(compDivSet.General.BaseCurrencyID) || InvType == InvoiceType.AdvanceBilling)
            {
                return false;
            }

            //Currency Fluctuation GL Map is not mentioned..No Need of Currency Fluctuation posting
            if (LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.CurrencyFluctuation, out strErrorInfo).Ledger.id) == Guid.Empty)
            {
                return false;
            }
            else
            {
                // With the account mapped, sale invoices and returns still qualify only under
                // partial, final or retention billing, while delivery notes qualify for any non
                // advance type.
                if ((VType == LANRERIAMenuMaster.SaleInvoice || VType == LANRERIAMenuMaster.SaleReturn) && InvType == InvoiceType.CompleteBilling)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns the linked voucher id of a line when the document's parent type works in
        /// ParentTransaction mode. Otherwise, or when the line has no linkage info, it returns
        /// Guid.Empty, which callers use to skip the line.
        /// </summary>
        private static Guid GetOrderIDFromRow(APIExtendedData apiData, LANRERIAMenuMaster VType, LANRERIAWebDocItemDetail ItemGridRow, out string strErrorInfo)
        {
            strErrorInfo = "";
            Guid gOrdGRNDetID = Guid.Empty;
            if (ItemGridRow.LinkageInfo == null)
            {
                return Guid.Empty;
            }
            LANRERIAMenuMaster enuOrderVoucherType = LANRERIAWebGenericUtility.GetParentDocument(apiData, VType, LANRERIAMenuMaster.none, out strErrorInfo);
            LinkageParentMode enuOrderMode = LANRERIAApplicationMethod.GetDocumentMode(enuOrderVoucherType);
            if (enuOrderMode == LinkageParentMode.ParentTransaction)
            {
                gOrdGRNDetID = LANRERIAConvert.ToGuid(ItemGridRow.LinkageInfo.VoucherID);
            }
            return gOrdGRNDetID;
        }
        #endregion

    }
}
