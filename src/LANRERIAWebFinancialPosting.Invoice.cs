/*
 * Builds the double-entry posting rows for an invoice-type voucher and hands them to
 * FinalizePostingGrid along with lstSetData. SaveFinancialPosting_Invoice first loads the company
 * setup, default ledgers, party data and billing setup. It then walks the header and each item
 * line and collects FinPostingInfo rows in one shared list, finGridRows, either through
 * GetFinGridRowWith or by building and adding them directly. The party ledger (or the cash-sale,
 * sales-return or tender ledger) forms one side. Sales/purchase values, separate-ledger charges,
 * GST, TDSInfo deductions, round off, advances, retentions, exchange differences and stock rows
 * form the other side, chosen through mainAccCredt and its reverse. Helper calls at the end add
 * further rows before finalisation, and a few failed lookups or queries end the call with a
 * dataNotFound result.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using LANRERIAIntUtility; using FCAIntUtility;
using System.Data;

namespace SyreZa
{
    internal static partial class LANRERIAWebFinancialPosting
    {
        #region ==================== Invoice ====================

        /// <summary>
        /// Returns the result of FinalizePostingGrid on success. It returns a dataNotFound object
        /// when info is null, or when the company setup, the advance-rate query, the
        /// unbilled-ledger query or the provisional expense helper reports an error. Amounts in the
        /// document currency use rate; GST and exchange-difference rows are booked in the company
        /// base currency at rate 1. lstSetData is not read here and is only forwarded to
        /// FinalizePostingGrid.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_Invoice(APIExtendedData apiData, LANRERIAWebInvoiceInfo info, List<SetDataInfo> lstSetData)
        {
            // Shared error text that every lookup writes through its out parameter. Each call
            // overwrites it, so a check has to come straight after the call it guards. Only the
            // checks written in this method stop the posting; other calls leave their message here
            // and posting goes on.
            string strError = string.Empty;

            // A null document ends the call before any lookup is made.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.dataNotFound, "data is NULL");

            // A missing attribute set is replaced by an empty one, so the Employee value passed to
            // GetCommonAttributeList in the later steps can be read.
            if (info.CommonInfo.PostingGLLedgerAttributes == null) info.CommonInfo.PostingGLLedgerAttributes = new LANRERIAWebAttributes();

            // Company setup supplies the base currency used for tax and exchange-difference rows
            // and the business vertical tested in the stock step. A lookup error returns at once.
            FCANCompanyDivisionSetup CompanyInfo = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strError);

            if (!String.IsNullOrWhiteSpace(strError))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.dataNotFound, strError);

            // Default ledgers keyed by purpose. Later steps index this dictionary directly, so
            // every key they use must be present or the indexer throws KeyNotFoundException.
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> DefaultAccount = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out strError);

            // Holds every posting row built in this method; the same list object is passed to the
            // helpers and finally to FinalizePostingGrid.
            List<FinPostingInfo> finGridRows = new List<FinPostingInfo>();
            // Scratch row, reused by each step for the row it is currently filling.
            FinPostingInfo finGridRow = null;

            // Starts as the company base currency; the block below may replace it with the
            // document currency, and from then on this pair tags every row booked at rate.
            Guid BaseCurrencyID = LANRERIAConvert.ToGuid(CompanyInfo.General.BaseCurrencyID);
            string BaseCurrencyName = CompanyInfo.General.BaseCurrencyName;
            // A zero conversion rate is treated as 1: ConvRate 0 gives rate 1, and ConvRate 82.5
            // stays 82.5. The currency-fluctuation step reads info.ConvRate directly instead of
            // this value.
            double rate = info.ConvRate != 0 ? info.ConvRate : 1;

            // When the document carries a valid currency id, rows booked at rate are tagged with
            // that currency instead of the company base currency.
            if (LANRERIAValidateData.IsValidGUID(info.Currency.id))
            {
                BaseCurrencyID = LANRERIAConvert.ToGuid(info.Currency.id);
                BaseCurrencyName = info.Currency.name;
            }

            // Row index reported by GetFinGridRowWith and consumed by SetFinGridAmount; it is set
            // to -1 before rows built directly with new FinPostingInfo.
            int index = -1;
            // Side on which the party ledger is posted for this voucher type. Party-side rows use
            // it as it is, and their counter rows use ReverseDebitCredit of it, which keeps each
            // pair on opposite sides.
            LANRERIADebitCreditMode mainAccCredt = LANRERIAConvert.GetPartyDebitCreditForInventoryVouchers(info.CommonInfo.VType);//Actually Used
            // Scratch ledger reused by most steps for the ledger of the row being built; each step
            // resets or overwrites it before use.
            LANRERIALedger lgeneral = null;

            // Party master details; only the firm type is read, when the stock step chooses the
            // UnearnedRevenue ledger for inter-company sales invoices.
            LANRERIAWebBusinessPartnerMasterInfo partyInfo = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, info.Party.id, out strError);

            // Billing setup per miscellaneous charge for this voucher type; the charge loop posts
            // only charges flagged for a separate ledger.
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dctMiscDetails = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, info.CommonInfo.VType, out strError);

            // Copy of the invoice type, read by the old-rate lookups and by the choice of ledger
            // for currency fluctuation.
            InvoiceType invType = info.MultiPartType;
            List<LANRERIAApplicationClass.CommonAttribute> clist = null;

            // Excess/shortage ledger, filled from the defaults. It receives advance rate
            // differences and currency-fluctuation amounts.
            LANRERIALedger lExcessShortage = new LANRERIALedger();
            lExcessShortage.CopyFrom(DefaultAccount[LANRERIADefaultLedger.ExcessShort]);

            // Comma-separated lists of quoted item GUIDs, one list per item attribute. They are
            // gathered in the sales/purchase loop and trimmed before being handed to
            // ExtraPostingWIPToCOS.
            string ClaimedAmountItems = string.Empty, ChargeAmountItems = string.Empty, TransAmountItems = string.Empty, OtherAmountItems = string.Empty;
            // amt holds the amount settled through tenders, llc the amount of the row being built,
            // and totaladjusted the running sum of party shares, so the last item can take the
            // remainder.
            double amt = 0, llc = 0, totaladjusted = 0;

            //Post Party Effect by actual value
            lgeneral = new LANRERIALedger();

            #region Prepare Party General Ledger For Invoice Posting

            // Party ledger with sub ledger and sub party. It is the party-side ledger and the
            // contra ledger of most counter rows; the two overrides below may replace it.
            LANRERIALedger lparty = GetPartyLedger(apiData, info.Party, info.SubParty, out strError);

            // A cash sale books the party side to the CashSale default ledger instead of the
            // customer's ledger.
            if (info.CashCredit == LANRERIAPayType.CashSale) lparty.CopyFrom(DefaultAccount[LANRERIADefaultLedger.CashSale]);

            // For a sales return whose document setup marks it as tender credit, the party side
            // goes to the SALESRETURN default ledger.
            if (info.CommonInfo.VType == LANRERIAMenuMaster.SalesReturn)
                if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strError).SalesReturnAsTenderCredit == LANRERIAYesNo.Yes) lparty.CopyFrom(DefaultAccount[LANRERIADefaultLedger.SALESRETURN]);

            // For a cash-paid document, SaveTenderPosting receives finGridRows and returns the
            // settled amount. That amount is taken off the bill before the bill is split among
            // items. For example, a bill of 1000 with a tender of 400 leaves 600 for the party
            // rows.
            if (info.CashCredit == LANRERIAPayType.CashPaid)
            {
                amt = SaveTenderPosting(apiData, info.TenderDetail, mainAccCredt, new IDName(BaseCurrencyID.ToString(), BaseCurrencyName), info.Party, info.SubParty, rate, finGridRows);
            }

            #endregion

            // Denominator for each item's ClaimedAmount share of the bill, both in the party split
            // below and in the guarantor split.
            double TotalItemAmount = LANRERIAWebGenericUtility.GetItemDetailTotal(info.Detail, ItemEnumGrid.SequenceNo);

            
            // When tenders cover the whole bill, no party rows are built from the items.
            if (info.BillingInfo.BillAmount - amt != 0)
            {
                // Splits the unsettled bill across items by ClaimedAmount share. Example: bill
                // 1000, tender 0, two items claiming 300 and 700 of a total of 1000. The first
                // item gets 1000 × 300/1000 = 300 and the last gets 1000 − 0 − 300 = 700. Any
                // rounding left over from double arithmetic lands on the last item, so the shares
                // sum to the bill.
                foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
                {
                    // The item's sales/purchase ledger becomes the contra of its party row. An
                    // item without one gets no party row and adds nothing to totaladjusted.
                    LANRERIALedger linventory = GetSalesPurchaseGL(apiData, info.CommonInfo.VType, info.Party.id, itemDetail, lparty, info.MultiPartType, out strError);
                    if (linventory == null) continue;

                    // The last item is found by comparing its id with the id of the final entry in
                    // info.Detail; it takes whatever the earlier items left.
                    if (itemDetail.ID == info.Detail[info.Detail.Count - 1].ID)
                    {
                        llc = info.BillingInfo.BillAmount - amt - totaladjusted;
                    }
                    else
                    {
                        if (itemDetail.BillingInfo.ClaimedAmount == 0)
                            llc = info.BillingInfo.BillAmount - amt;
                        else
                            llc = (info.BillingInfo.BillAmount - amt) * (itemDetail.BillingInfo.ClaimedAmount / TotalItemAmount);
                    }

                    // A zero share makes no row and is not counted in totaladjusted.
                    if (llc == 0) continue;
                    totaladjusted += llc;
                    // Common attributes come from the voucher type, the party ledger, the item and
                    // the item line; the same list is then written into the row.
                    clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lparty.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError);
                    // Party-side row in the document currency. It passes 0 as the last
                    // SetFinGridAmount argument, whereas the sales/purchase rows pass their own
                    // local value, llc × ratefluctuation.
                    finGridRow = GetFinGridRowWith(finGridRows, lparty, BaseCurrencyID, clist, 1, out index);
                    finGridRow.SetFinGridAmount(index, mainAccCredt, llc, rate, 0);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);

                    // Cheque, bank and beneficiary fields are blanked on each row this method
                    // builds itself.
                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    // Links the party row to the item's sales/purchase ledger; the item's counter
                    // row in the next loop links back to lparty.
                    finGridRow.ContraLedger.CopyFrom(linventory);
                    finGridRow.SetCommonAttributeInRow(clist);
                }
            }

            // clist is cleared before the per-item loops, each of which rebuilds it.
            clist = null;
            double actvalue = 0;

            // Posts each item's net sales/purchase value on the side opposite the party, and
            // collects the item attribute ids along the way.
            foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
            {
                // Conversion rate for this item: the document rate, or the rate of the linked
                // earlier document when fluctuation posting applies, so the local value matches
                // what the linked document booked.
                double ratefluctuation = rate;
                if (IsCurrencyFluctuationPostionRequired(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(info.Currency.id), info.MultiPartType, out strError))
                {
                    // Only linked items can carry an older rate; a zero old rate falls back to the
                    // document rate.
                    Guid linkageid = LANRERIAConvert.ToGuid(itemDetail.LinkageInfo.DetailID);
                    if (linkageid != Guid.Empty)
                    {
                        ratefluctuation = GetOldConversionRate(apiData, invType, linkageid, out strError);
                        if (ratefluctuation == 0) ratefluctuation = rate;

                    }
                }

                // Sales/purchase ledger for the item. The attribute ids below are still collected
                // when it is null, so the lists cover every item.
                lgeneral = GetSalesPurchaseGL(apiData, info.CommonInfo.VType, info.Party.id, itemDetail, lparty, info.MultiPartType, out strError);
                // Each item appends its quoted id followed by a comma; with two items a list reads
                // 'id1','id2', until the comma is trimmed later.
                ClaimedAmountItems += "'" + LANRERIAConvert.ToGuid(itemDetail.ItemSDAttributes.Attribute1.id) + "',";
                ChargeAmountItems += "'" + LANRERIAConvert.ToGuid(itemDetail.ItemSDAttributes.Attribute2.id) + "',";
                TransAmountItems += "'" + LANRERIAConvert.ToGuid(itemDetail.ItemSDAttributes.Attribute3.id) + "',";
                OtherAmountItems += "'" + LANRERIAConvert.ToGuid(itemDetail.ItemSDAttributes.Attribute4.id) + "',";
                if (lgeneral == null) continue;
                
                // Item value from billing info, with tax inclusion left at its default and the
                // document's own invoice type.
                actvalue = GetSalePurchaseValue(apiData, info.CommonInfo.VType, itemDetail, info.BillingInfo, out strError, default(LANRERIATaxInclusiveExclusive), info.MultiPartType);
                llc = actvalue;

                // True for PurchaseInv, voucher type 350, JobReceipt and voucher type 444. For
                // these, the net provisional expense (credits minus debits) is divided by the item
                // rate and shared by item Amount over SaleValue. Example: a net credit of 100 at
                // rate 2 gives 50; an item of 400 on a sale value of 1000 adds 400/1000 × 50 = 20
                // to its value.
                if (!(info.CommonInfo.VType != LANRERIAMenuMaster.PurchaseInv && (int)info.CommonInfo.VType != 350 && info.CommonInfo.VType != LANRERIAMenuMaster.JobReceipt) || (int)info.CommonInfo.VType == 444)
                {
                    // Net provisional expense for the whole document, recomputed for each item.
                    double pexptotal = 0;
                    foreach (LANRERIAWebProvisionalExpenseInfo pexp in info.ProvisionalExpenseList)
                    {
                        pexptotal += pexp.CreditAmount - pexp.DebitAmount;
                    }
                    pexptotal = pexptotal / ratefluctuation;

                    // Skipped when there is nothing to share or SaleValue is zero, which also
                    // keeps the division defined.
                    if (pexptotal != 0 && info.BillingInfo.SaleValue != 0)
                        llc = llc + (itemDetail.Amount / info.BillingInfo.SaleValue) * pexptotal;
                }
                else if (info.CommonInfo.VType == LANRERIAMenuMaster.ProcessReceiptReverse)
                {
                    //Process Receipt Reverse Adjust Asset Gross and Depreciation
                    llc = llc - itemDetail.ItemDetailCustomFields.AssetGrossValue + itemDetail.ItemDetailCustomFields.AssetDepericiation;
                }

                // For ProcessReceiptReverse, the value above has the asset gross taken off and the
                // depreciation added back; a value of 1000 with gross 800 and depreciation 300
                // gives 500. A zero result posts nothing.
                if (llc == 0) continue;

                // Unlike the party rows, the attributes here also take the header's posting
                // employee.
                clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lgeneral.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                finGridRow = GetFinGridRowWith(finGridRows, lgeneral, BaseCurrencyID, clist, 1, out index);
                // Counter side to the party. The local amount is given explicitly as llc ×
                // ratefluctuation, so it follows the item's own rate: llc 100 at an old rate of 80
                // posts a local 8000 even when the document rate is 82.
                finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), llc, ratefluctuation, llc * ratefluctuation);
                finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);

                finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                finGridRow.ContraLedger.CopyFrom(lparty);
                finGridRow.SetCommonAttributeInRow(clist);
            }

            // Separate-ledger charges: each item's amount for each such charge goes to the
            // charge's own posting ledger, on the side opposite the party.
            foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
            {
                foreach (LANRERIAMiscCharges val in dctMiscDetails.Keys)
                {
                    // Only charges set up with a separate ledger pass. RoundOff is left out here;
                    // the header round off value is posted on its own further down.
                    if (!(dctMiscDetails[val].SeperateLedger == LANRERIAYesNo.Yes && val != LANRERIAMiscCharges.RoundOff)) continue;

                    // Charge amount for this item, read from the item's billing info for this
                    // charge.
                    llc = itemDetail.BillingInfo.GetAmount(val);
                    if (llc == 0) continue;

                    clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(dctMiscDetails[val].PostingLedger.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    finGridRow = GetFinGridRowWith(finGridRows, dctMiscDetails[val].PostingLedger, BaseCurrencyID, clist, 1, out index);
                    // Booked in the document currency at rate, with 0 passed for the local amount.
                    finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), llc, rate, 0);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);

                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(lparty);
                    finGridRow.SetCommonAttributeInRow(clist);
                }
            }

            // GST rows per item; items without a valid tax code or with zero tax make none.
            foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
            {
                object objTaxCode = itemDetail.BillingInfo.TaxCode.id;
                if (!LANRERIAValidateData.IsValidGUID(objTaxCode) || itemDetail.BillingInfo.TaxAmount == 0) continue;

                // The tax code master is read only to confirm that the code exists; a null result
                // skips all of the item's tax rows.
                LANRERIAWebTaxCodeMasterInfo taxCodeMstInfo = LANRERIAWebServiceStaticData.GetTaxcodeMasterInfo(apiData, LANRERIAConvert.ToString(objTaxCode), out strError);
                if (taxCodeMstInfo == null) continue;

                //Output VAT IGST, CGST, SGST
                for (int i = 1; i <= 3; i++)
                {
                    // Pass 1 books IGST, pass 2 CGST and pass 3 SGST, each with the item's own
                    // ledgers and amount. A fresh ledger each pass means nothing from the previous
                    // pass remains.
                    lgeneral = new LANRERIALedger(); llc = 0;

                    if (i == 1)
                    {
                        lgeneral.CopyFrom(itemDetail.ItemDetailProcess.IGSTGL, itemDetail.ItemDetailProcess.IGSTSL);
                        llc = itemDetail.BillingInfo.IGSTAmount;
                    }
                    else if (i == 2)
                    {
                        lgeneral.CopyFrom(itemDetail.ItemDetailProcess.CGSTGL, itemDetail.ItemDetailProcess.CGSTSL);
                        llc = itemDetail.BillingInfo.CGSTAmount;
                    }
                    else if (i == 3)
                    {
                        lgeneral.CopyFrom(itemDetail.ItemDetailProcess.SGSTGL, itemDetail.ItemDetailProcess.SGSTSL);
                        llc = itemDetail.BillingInfo.SGSTAmount;
                    }

                    // For purchase-type vouchers under the RCM or Invald GST type, items flagged
                    // ReverseInputNotApplicable post their GST to the item's sales/purchase ledger
                    // instead of the GST ledger. GetHashCode on these enums yields the integer
                    // value that GSTType is compared with.
                    if ((info.CommonInfo.VType == LANRERIAMenuMaster.PurchaseInv || (int)info.CommonInfo.VType == 444 || info.CommonInfo.VType == LANRERIAMenuMaster.JobReceipt || info.CommonInfo.VType == LANRERIAMenuMaster.ServiceChallan) &&
                        (info.GSTType == PurchaseGSTType.RCM.GetHashCode() || info.GSTType == PurchaseGSTType.Invald.GetHashCode()))
                    {
                        //Check if item want to reverse apllicable change posting ledger
                        if (LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, itemDetail.Item.id, out strError).Properties.ReverseInputNotApplicable)
                        {
                            lgeneral = GetSalesPurchaseGL(apiData, info.CommonInfo.VType, info.Party.id, itemDetail, lparty, info.MultiPartType, out strError);
                        }
                    }

                    // Zero amounts and ledgers without an id are skipped, so a GST component the
                    // item lacks makes no row.
                    if (llc == 0 || LANRERIAConvert.ToGuid(lgeneral.Ledger.id) == Guid.Empty) continue;

                    clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lgeneral.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    // GST rows use the company base currency at rate 1, so the amounts are taken
                    // as already in base currency whatever the document currency. They are posted
                    // on the side opposite the party.
                    finGridRow = GetFinGridRowWith(finGridRows, lgeneral, LANRERIAConvert.ToGuid(CompanyInfo.General.BaseCurrencyID), clist, 1, out index);
                    finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), llc, 1, 0);
                    finGridRow.Currency.SetValue(CompanyInfo.General.BaseCurrencyID, CompanyInfo.General.BaseCurrencyName);

                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(lparty);
                    finGridRow.SetCommonAttributeInRow(clist);
                }

                //Input VAT IGST , CGST, SGST
                if ((info.CommonInfo.VType == LANRERIAMenuMaster.PurchaseInv || info.CommonInfo.VType == LANRERIAMenuMaster.MultiPartQCCheckingPurchase || info.CommonInfo.VType == LANRERIAMenuMaster.MultiPartECIPurchase || info.CommonInfo.VType == LANRERIAMenuMaster.MultiPartItemSplitPurchase || (int)info.CommonInfo.VType == 444 || info.CommonInfo.VType == LANRERIAMenuMaster.JobReceipt || info.CommonInfo.VType == LANRERIAMenuMaster.ServiceChallan) && info.GSTType == PurchaseGSTType.RCM.GetHashCode())
                {
                    // Reverse-charge input GST for purchase-type vouchers under the RCM GST type.
                    // In an IGST case the whole tax goes to the IGST reverse-charge ledger;
                    // otherwise it is split between CGST and SGST by CGSTRate over TaxRate.
                    double IGSTCGSTRate = 0, totaltaxamt = 0, cgsttaxamt = 0;
                    //Reverse Charge Case IGST, CGST, SGST
                    totaltaxamt = itemDetail.BillingInfo.TaxAmount;
                    // Example: TaxAmount 180, TaxRate 18 and CGSTRate 9 give 0.5, so CGST is
                    // Math.Round(90, 2) = 90 and SGST gets 180 − 90 = 90. SGST takes the
                    // remainder, so the two parts add up to the total after rounding.
                    IGSTCGSTRate = itemDetail.BillingInfo.CGSTRate / itemDetail.BillingInfo.TaxRate;

                    for (int i = 1; i <= 3; i++)
                    {
                        // A pass whose condition fails keeps llc at 0 and an empty ledger. The
                        // IGST pass therefore posts nothing in a CGST/SGST case, and the CGST and
                        // SGST passes post nothing in an IGST case.
                        lgeneral = new LANRERIALedger(); llc = 0;

                        if (i == 1 && info.CommonInfo.VoucherProcessVariables.IGSTCase)
                        {
                            lgeneral.Ledger.SetValue(itemDetail.ItemDetailProcess.RevChargeIGSTGL);
                            lgeneral.Party_SubLedger.SetValue(itemDetail.ItemDetailProcess.RevChargeIGSTSL);
                            llc = totaltaxamt;
                        }
                        else if (i == 2 && !info.CommonInfo.VoucherProcessVariables.IGSTCase)
                        {
                            lgeneral.Ledger.SetValue(itemDetail.ItemDetailProcess.RevChargeCGSTGL);
                            lgeneral.Party_SubLedger.SetValue(itemDetail.ItemDetailProcess.RevChargeCGSTSL);
                            llc = Math.Round(totaltaxamt * IGSTCGSTRate, 2);
                            cgsttaxamt = llc;
                        }
                        else if (i == 3 && !info.CommonInfo.VoucherProcessVariables.IGSTCase)
                        {
                            lgeneral.Ledger.SetValue(itemDetail.ItemDetailProcess.RevChargeSGSTGL);
                            lgeneral.Party_SubLedger.SetValue(itemDetail.ItemDetailProcess.RevChargeSGSTSL);
                            llc = totaltaxamt - cgsttaxamt;
                        }

                        if (llc == 0 || LANRERIAConvert.ToGuid(lgeneral.Ledger.id) == Guid.Empty) continue;

                        clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lgeneral.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        finGridRow = GetFinGridRowWith(finGridRows, lgeneral, LANRERIAConvert.ToGuid(CompanyInfo.General.BaseCurrencyID), clist, 1, out index);
                        // These rows go on the party side, opposite the output GST rows above, in
                        // base currency at rate 1.
                        finGridRow.SetFinGridAmount(index, mainAccCredt, llc, 1, 0);
                        finGridRow.Currency.SetValue(CompanyInfo.General.BaseCurrencyID, CompanyInfo.General.BaseCurrencyName);

                        finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                        finGridRow.ContraLedger.CopyFrom(lparty);
                        finGridRow.SetCommonAttributeInRow(clist);
                    }
                }
                //Output VAT Reverse Charge
                if ((info.CommonInfo.VType == LANRERIAMenuMaster.SalesInvoice || info.CommonInfo.VType == LANRERIAMenuMaster.MultiPartECISales || info.CommonInfo.VType == LANRERIAMenuMaster.MultiPartQCCheckingSales || info.CommonInfo.VType == LANRERIAMenuMaster.SalesReturn || info.CommonInfo.VType == LANRERIAMenuMaster.ServiceChallan || (int)info.CommonInfo.VType == 169) && info.GSTType == SalesGSTType.RCM.GetHashCode())
                {
                    // Sales-type vouchers, and voucher type 169, under the RCM sales GST type
                    // credit the item's tax to the OutputVAT_RevCharge default ledger.
                    lgeneral = new LANRERIALedger();
                    double blorc = 0;
                    //Output VAT Reverse Charge
                    lgeneral.CopyFrom(DefaultAccount[LANRERIADefaultLedger.OutputVAT_RevCharge]);
                    blorc = itemDetail.BillingInfo.TaxAmount;

                    if (blorc == 0 || LANRERIAConvert.ToGuid(lgeneral.Ledger.id) == Guid.Empty) continue;

                    clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lgeneral.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    finGridRow = GetFinGridRowWith(finGridRows, lgeneral, LANRERIAConvert.ToGuid(CompanyInfo.General.BaseCurrencyID), clist, 1, out index);
                    // The side is fixed as CREDIT here rather than taken from mainAccCredt.
                    finGridRow.SetFinGridAmount(index, LANRERIADebitCreditMode.CREDIT, blorc, 1, 0);
                    finGridRow.Currency.SetValue(CompanyInfo.General.BaseCurrencyID, CompanyInfo.General.BaseCurrencyName);

                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(lparty);
                    finGridRow.SetCommonAttributeInRow(clist);
                }

                if ((info.CommonInfo.VType == LANRERIAMenuMaster.PurchaseInv || info.CommonInfo.VType == LANRERIAMenuMaster.MultiPartQCCheckingPurchase || info.CommonInfo.VType == LANRERIAMenuMaster.MultiPartECIPurchase || info.CommonInfo.VType == LANRERIAMenuMaster.MultiPartItemSplitPurchase || info.CommonInfo.VType == LANRERIAMenuMaster.JobReceipt) && info.GSTType == PurchaseGSTType.InputVAT.GetHashCode())
                {
                    // Purchase-type vouchers under the InputVAT GST type debit the item's tax to
                    // the InputVAT default ledger.
                    lgeneral = new LANRERIALedger();
                    double blit = 0;
                    //Input Vat
                    lgeneral.CopyFrom(DefaultAccount[LANRERIADefaultLedger.InputVAT]);
                    blit = itemDetail.BillingInfo.TaxAmount;

                    if (blit == 0 || LANRERIAConvert.ToGuid(lgeneral.Ledger.id) == Guid.Empty) continue;

                    clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lgeneral.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    finGridRow = GetFinGridRowWith(finGridRows, lgeneral, LANRERIAConvert.ToGuid(CompanyInfo.General.BaseCurrencyID), clist, 1, out index);
                    // The side is fixed as DEBIT here rather than taken from mainAccCredt.
                    finGridRow.SetFinGridAmount(index, LANRERIADebitCreditMode.DEBIT, blit, 1, 0);
                    finGridRow.Currency.SetValue(CompanyInfo.General.BaseCurrencyID, CompanyInfo.General.BaseCurrencyName);

                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(lparty);
                    finGridRow.SetCommonAttributeInRow(clist);
                }
            }

            // Deductions carried in TDSInfo: TDS, WCT, ESI and PF each post a balanced pair
            // between the party and the deduction's ledger in the document currency. Both rows of
            // each pair are built directly and appended to finGridRows.
            if (info.TDSInfo != null)
            {
                // TDS pair: the TDS ledger on the party side and the party on the opposite side,
                // each row naming the other's ledger as contra.
                if (info.TDSInfo.TotalTDS != 0)
                {
                    //Debit TDS Amounts
                    index = -1;
                    finGridRow = new FinPostingInfo();
                    finGridRow.Ledger.CopyFrom(info.TDSInfo.TDSLedger, info.TDSInfo.TDSSubLedger);
                    finGridRow.SetFinGridAmount(index, mainAccCredt, info.TDSInfo.TotalTDS, rate, 0);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                    // The narration shows the section name and the gross amount converted with
                    // rate by ToBaseCurrency.
                    finGridRow.Narration = info.TDSInfo.Section.name + " On" + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.GrossAmount, rate).ToString();

                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(lparty);
                    finGridRows.Add(finGridRow);

                    //Credit TDS Amounts within balance party account
                    index = -1;
                    finGridRow = new FinPostingInfo();
                    finGridRow.Ledger.CopyFrom(lparty);
                    finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), info.TDSInfo.TotalTDS, rate, 0);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                    finGridRow.Narration = "TDS Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.GrossAmount, rate).ToString()
                                                + " @ " + info.TDSInfo.TDSRate.ToString();
                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(info.TDSInfo.TDSLedger, info.TDSInfo.TDSSubLedger);
                    finGridRows.Add(finGridRow);
                }

                // WCT pair: the party on the side opposite its invoice posting and the WCT posting
                // ledger on the party side, with the same narration on both rows.
                if (info.TDSInfo.WCT.Ded_Amount != 0)
                {
                    //Debit WCT Amounts
                    index = -1;
                    finGridRow = new FinPostingInfo();
                    finGridRow.Ledger.CopyFrom(lparty);
                    finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), info.TDSInfo.WCT.Ded_Amount, rate, 0);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                    finGridRow.Narration = "WCT Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.WCT.GrossAmount, rate).ToString()
                                                + " @ " + info.TDSInfo.WCT.Rate.ToString();
                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(info.TDSInfo.WCT.PostingGL, info.TDSInfo.WCT.PostingSL);
                    finGridRows.Add(finGridRow);

                    index = -1;
                    finGridRow = new FinPostingInfo();
                    finGridRow.Ledger.CopyFrom(info.TDSInfo.WCT.PostingGL, info.TDSInfo.WCT.PostingSL);
                    finGridRow.SetFinGridAmount(index, mainAccCredt, info.TDSInfo.WCT.Ded_Amount, rate, 0);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                    finGridRow.Narration = "WCT Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.WCT.GrossAmount, rate).ToString()
                                                + " @ " + info.TDSInfo.WCT.Rate.ToString();
                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(lparty);
                    finGridRows.Add(finGridRow);
                }

                // ESI pair, built the same way as the WCT pair with the ESI posting ledger and
                // rate.
                if (info.TDSInfo.ESI.Ded_Amount != 0)
                {
                    //Debit ESI Amounts
                    index = -1;
                    finGridRow = new FinPostingInfo();
                    finGridRow.Ledger.CopyFrom(lparty);
                    finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), info.TDSInfo.ESI.Ded_Amount, rate, 0);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                    finGridRow.Narration = "ESI Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.ESI.GrossAmount, rate).ToString()
                                                + " @ " + info.TDSInfo.ESI.Rate.ToString();
                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(info.TDSInfo.ESI.PostingGL, info.TDSInfo.ESI.PostingSL);
                    finGridRows.Add(finGridRow);

                    index = -1;
                    finGridRow = new FinPostingInfo();
                    finGridRow.Ledger.CopyFrom(info.TDSInfo.ESI.PostingGL, info.TDSInfo.ESI.PostingSL);
                    finGridRow.SetFinGridAmount(index, mainAccCredt, info.TDSInfo.ESI.Ded_Amount, rate, 0);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                    finGridRow.Narration = "ESI Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.ESI.GrossAmount, rate).ToString()
                                                + " @ " + info.TDSInfo.ESI.Rate.ToString();
                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(lparty);
                    finGridRows.Add(finGridRow);
                }

                // PF pair, built the same way as the WCT pair with the PF posting ledger and rate.
                if (info.TDSInfo.PF.Ded_Amount != 0)
                {
                    //Debit PF Amounts
                    index = -1;
                    finGridRow = new FinPostingInfo();
                    finGridRow.Ledger.CopyFrom(lparty);
                    finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), info.TDSInfo.PF.Ded_Amount, rate, 0);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                    finGridRow.Narration = "PF Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.PF.GrossAmount, rate).ToString()
                                                + " @ " + info.TDSInfo.PF.Rate.ToString();
                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(info.TDSInfo.PF.PostingGL, info.TDSInfo.PF.PostingSL);
                    finGridRows.Add(finGridRow);

                    index = -1;
                    finGridRow = new FinPostingInfo();
                    finGridRow.Ledger.CopyFrom(info.TDSInfo.PF.PostingGL, info.TDSInfo.PF.PostingSL);
                    finGridRow.SetFinGridAmount(index, mainAccCredt, info.TDSInfo.PF.Ded_Amount, rate, 0);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                    finGridRow.Narration = "PF Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.PF.GrossAmount, rate).ToString()
                                                + " @ " + info.TDSInfo.PF.Rate.ToString();
                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(lparty);
                    finGridRows.Add(finGridRow);
                }
            }

            // RoundOff default ledger, posted on the side opposite the party when the header
            // carries a round off value.
            lgeneral = new LANRERIALedger();
            lgeneral.CopyFrom(DefaultAccount[LANRERIADefaultLedger.RoundOff]);
            if (info.BillingInfo.RoundOffValue != 0)
            {
                // This overload takes no attribute list, and no common attributes are written into
                // this row.
                finGridRow = GetFinGridRowWith(finGridRows, lgeneral, BaseCurrencyID, 1, out index);
                finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), info.BillingInfo.RoundOffValue, rate, 0);
                finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                // The narration reads DebitCredit after SetFinGridAmount, so it names the side
                // just set.
                finGridRow.Narration = "Round Off " + finGridRow.DebitCredit.ToString() + " by " + LANRERIAConvert.ToBaseCurrency(info.BillingInfo.RoundOffValue, rate).ToString();

                finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                finGridRow.ContraLedger.CopyFrom(lparty);
            }


            // Payment-terms partial invoicing on a taxable invoice moves advance and retention
            // amounts from the party account into their own ledgers.
            if (info.MultiPartType == InvoiceType.TaxableInvoice)
                if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strError).PaymentTermsBasedPartialInvoicing == LANRERIAYesNo.Yes)
                {
                    LANRERIALedger lAdvanceAdjustment = new LANRERIALedger();
                    LANRERIALedger lRetentionAdjustment1 = new LANRERIALedger();
                    LANRERIALedger lRetentionAdjustment2 = new LANRERIALedger();
                    LANRERIALedger lRetentionAdjustmentOthers = new LANRERIALedger();

                    // Each of the four ledgers is chosen by whether the voucher is a sale or a
                    // purchase, and each carries the party's sub ledger and sub party.
                    lAdvanceAdjustment.CopyFrom(DefaultAccount[LANRERIAConvert.SaleOrPurchase(info.CommonInfo.VType) == LANRERIASalePurchaseType.SALE ? LANRERIADefaultLedger.CustomerAdvanceGL : LANRERIADefaultLedger.VendorAdvanceGL]);
                    lAdvanceAdjustment.Party_SubLedger.SetValue(lparty.Party_SubLedger);
                    lAdvanceAdjustment.SubParty.SetValue(lparty.SubParty);

                    lRetentionAdjustment1.CopyFrom(DefaultAccount[LANRERIAConvert.SaleOrPurchase(info.CommonInfo.VType) == LANRERIASalePurchaseType.SALE ? LANRERIADefaultLedger.CustomerRetPAC : LANRERIADefaultLedger.VendorRetPAC]);
                    lRetentionAdjustment1.Party_SubLedger.SetValue(lparty.Party_SubLedger);
                    lRetentionAdjustment1.SubParty.SetValue(lparty.SubParty);

                    lRetentionAdjustment2.CopyFrom(DefaultAccount[LANRERIAConvert.SaleOrPurchase(info.CommonInfo.VType) == LANRERIASalePurchaseType.SALE ? LANRERIADefaultLedger.CustomerRetFAC : LANRERIADefaultLedger.VendorRetFAC]);
                    lRetentionAdjustment2.Party_SubLedger.SetValue(lparty.Party_SubLedger);
                    lRetentionAdjustment2.SubParty.SetValue(lparty.SubParty);

                    lRetentionAdjustmentOthers.CopyFrom(DefaultAccount[LANRERIAConvert.SaleOrPurchase(info.CommonInfo.VType) == LANRERIASalePurchaseType.SALE ? LANRERIADefaultLedger.CustomerRetOthers : LANRERIADefaultLedger.VendorRetOthers]);
                    lRetentionAdjustmentOthers.Party_SubLedger.SetValue(lparty.Party_SubLedger);
                    lRetentionAdjustmentOthers.SubParty.SetValue(lparty.SubParty);

                    // From here lgeneral stands for the party ledger, on the party's counter side
                    // of each pair below.
                    lgeneral.CopyFrom(lparty);

                    foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
                    {
                        double rate1 = 0;
                        double advanceAdjust = 0;
                        double advanceDifference = 0;
                        // The advance comes from the header's AdvanceAmount, while the retentions
                        // below are read from each item.
                        advanceAdjust = info.BillingInfo.AdvanceAmount;

                        //Advance AdjustmentPosting
                        if (advanceAdjust != 0 && lAdvanceAdjustment != null)
                        {
                            // The advance is carried at the document rate unless a linked advance
                            // invoice has its own rate. That lookup runs only for linked items
                            // whose document currency differs from the company base currency.
                            rate1 = rate;
                            Guid billFileID = LANRERIAConvert.ToGuid(itemDetail.LinkageInfo.DetailID);
                            if (billFileID != Guid.Empty && BaseCurrencyID != LANRERIAConvert.ToGuid(CompanyInfo.General.BaseCurrencyID))
                            {
                                DataSet ds;
                                // Reads LocalConvRate of the advance invoice linked through the
                                // item's order or delivery line. A query error ends the call, and
                                // an empty result or a zero rate leaves rate1 equal to rate.
                                ds = FWDataFunctions.GetMiscData(" Select Top 1 LocalConvRate  From EtBillFile  Where InvoiceType = " + InvoiceType.AdvanceInvoice.GetHashCode() + " And (ID IN (Select VoucherID From EtLinkage Where OrderItemID in ('" + billFileID + "') ) OR " +
                                                                 " \t   ID IN (Select VoucherID From EtLinkage Where DeliveryItemID in ('" + billFileID + "')))", apiData.db_name, out strError);
                                if (!string.IsNullOrWhiteSpace(strError)) return new LANRERIAServiceRetObject(LANRERIAServiceError.dataNotFound, strError);
                                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                                    if (LANRERIAConvert.ToDouble(ds.Tables[0].Rows[0]["LocalConvRate"]) != 0)
                                        rate1 = LANRERIAConvert.ToDouble(ds.Tables[0].Rows[0]["LocalConvRate"]);

                                // Example: an advance of 100 at a current rate of 82 and an
                                // advance rate of 80 gives 100 × (82 − 80) = 200 of difference.
                                advanceDifference = advanceAdjust * (rate - rate1);
                            }

                            clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lgeneral.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            finGridRow = GetFinGridRowWith(finGridRows, lgeneral, BaseCurrencyID, clist, 1, out index);
                            // The party row releases the advance at the current rate, while the
                            // advance ledger row below clears it at rate1.
                            finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), advanceAdjust, rate, 0);
                            finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                            finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                            finGridRow.ContraLedger.CopyFrom(lAdvanceAdjustment);
                            finGridRow.SetCommonAttributeInRow(clist);

                            clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lAdvanceAdjustment.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            finGridRow = GetFinGridRowWith(finGridRows, lAdvanceAdjustment, BaseCurrencyID, clist, 1, out index);
                            finGridRow.SetFinGridAmount(index, mainAccCredt, advanceAdjust, rate1, 0);
                            finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                            finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                            finGridRow.ContraLedger.CopyFrom(lparty);
                            finGridRow.SetCommonAttributeInRow(clist);

                            //Advance Difference Amount
                            if (advanceDifference != 0)
                            {
                                // The difference goes to the excess/shortage ledger in company
                                // base currency at rate 1, on the party side, with the advance
                                // ledger as contra.
                                clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lExcessShortage.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                                finGridRow = GetFinGridRowWith(finGridRows, lExcessShortage, LANRERIAConvert.ToGuid(CompanyInfo.General.BaseCurrencyID), clist, 1, out index);
                                finGridRow.SetFinGridAmount(index, mainAccCredt, advanceDifference, 1, 0);
                                finGridRow.Currency.SetValue(CompanyInfo.General.BaseCurrencyID, CompanyInfo.General.BaseCurrencyName);
                                finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                                finGridRow.ContraLedger.CopyFrom(lAdvanceAdjustment);
                                finGridRow.SetCommonAttributeInRow(clist);
                            }
                        }

                        //Retention 1 Adjustment Posting
                        advanceAdjust = itemDetail.BillingInfo.Retention1Amount;
                        // Each retention pair moves the item's retention from the party to the
                        // retention ledger at the document rate. The retention-ledger row gets a
                        // due date of the voucher date plus the pay term's RetDueDays, for example
                        // 30 days later when RetDueDays is 30.
                        if (advanceAdjust != 0 && lRetentionAdjustment1 != null)
                        {
                            clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lgeneral.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            finGridRow = GetFinGridRowWith(finGridRows, lgeneral, BaseCurrencyID, clist, 1, out index);
                            finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), advanceAdjust, rate, 0);
                            finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                            finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                            finGridRow.ContraLedger.CopyFrom(lRetentionAdjustment1);
                            finGridRow.SetCommonAttributeInRow(clist);

                            clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lRetentionAdjustment1.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            finGridRow = GetFinGridRowWith(finGridRows, lRetentionAdjustment1, BaseCurrencyID, clist, 1, out index);
                            finGridRow.SetFinGridAmount(index, mainAccCredt, advanceAdjust, rate, 0);
                            finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                            finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                            finGridRow.ContraLedger.CopyFrom(lparty);
                            // RetentionPAC days apply to the first retention, RetentionFAC days to
                            // the second and RetentionOthers days to the other retention.
                            finGridRow.RetentionDueDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate).Date.AddDays(info.PartyInfo.MultiPartPayTerms.RetentionPAC.RetDueDays));
                            finGridRow.SetCommonAttributeInRow(clist);
                        }

                        //Retention 2 Adjustment Posting
                        advanceAdjust = itemDetail.BillingInfo.Retention2Amount;
                        // Second retention, same pattern with its own ledger and the RetentionFAC
                        // days.
                        if (advanceAdjust != 0 && lRetentionAdjustment2 != null)
                        {
                            clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lgeneral.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            finGridRow = GetFinGridRowWith(finGridRows, lgeneral, BaseCurrencyID, clist, 1, out index);
                            finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), advanceAdjust, rate, 0);
                            finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                            finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                            finGridRow.ContraLedger.CopyFrom(lRetentionAdjustment2);
                            finGridRow.SetCommonAttributeInRow(clist);

                            clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lRetentionAdjustment2.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            finGridRow = GetFinGridRowWith(finGridRows, lRetentionAdjustment2, BaseCurrencyID, clist, 1, out index);
                            finGridRow.SetFinGridAmount(index, mainAccCredt, advanceAdjust, rate, 0);
                            finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                            finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                            finGridRow.ContraLedger.CopyFrom(lparty);
                            finGridRow.RetentionDueDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate).Date.AddDays(info.PartyInfo.MultiPartPayTerms.RetentionFAC.RetDueDays));
                            finGridRow.SetCommonAttributeInRow(clist);
                        }

                        //Retention Other Adjustment Posting
                        advanceAdjust = itemDetail.BillingInfo.RetentionOther;
                        // Other retention, same pattern with the RetentionOthers ledger and days.
                        if (advanceAdjust != 0 && lRetentionAdjustmentOthers != null)
                        {
                            clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lgeneral.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            finGridRow = GetFinGridRowWith(finGridRows, lgeneral, BaseCurrencyID, clist, 1, out index);
                            finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), advanceAdjust, rate, 0);
                            finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                            finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                            finGridRow.ContraLedger.CopyFrom(lRetentionAdjustmentOthers);
                            finGridRow.SetCommonAttributeInRow(clist);

                            clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lRetentionAdjustmentOthers.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            finGridRow = GetFinGridRowWith(finGridRows, lRetentionAdjustmentOthers, BaseCurrencyID, clist, 1, out index);
                            finGridRow.SetFinGridAmount(index, mainAccCredt, advanceAdjust, rate, 0);
                            finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                            finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                            finGridRow.ContraLedger.CopyFrom(lparty);
                            finGridRow.RetentionDueDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate).Date.AddDays(info.PartyInfo.MultiPartPayTerms.RetentionOthers.RetDueDays));
                            finGridRow.SetCommonAttributeInRow(clist);
                        }
                    }
                }

            //Currency Flucation for Currency Invoices
            if (IsCurrencyFluctuationPostionRequired(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(info.Currency.id), info.MultiPartType, out strError))
            {
                // Exchange difference on linked items when fluctuation posting applies. The
                // invoice type picks the counterpart ledger, and a taxable invoice uses
                // CurFluctuationGL only when its voucher type is integrated with finance.
                lgeneral = new LANRERIALedger();
                if (invType == InvoiceType.PartialInvoice)
                    lgeneral.CopyFrom(DefaultAccount[LANRERIAConvert.SaleOrPurchase(info.CommonInfo.VType) == LANRERIASalePurchaseType.SALE ? LANRERIADefaultLedger.CustomerRetPAC : LANRERIADefaultLedger.VendorRetPAC]);
                else if (invType == InvoiceType.RetentionInvoice)
                    lgeneral.CopyFrom(DefaultAccount[LANRERIAConvert.SaleOrPurchase(info.CommonInfo.VType) == LANRERIASalePurchaseType.SALE ? LANRERIADefaultLedger.CustomerRetFAC : LANRERIADefaultLedger.VendorRetFAC]);
                else if (invType == InvoiceType.ProvisionalInvoice)
                    lgeneral.CopyFrom(DefaultAccount[LANRERIAConvert.SaleOrPurchase(info.CommonInfo.VType) == LANRERIASalePurchaseType.SALE ? LANRERIADefaultLedger.CustomerRetOthers : LANRERIADefaultLedger.VendorRetOthers]);
                else if (invType == InvoiceType.TaxableInvoice)
                {
                    if (LANRERIAWebGenericUtility.IsIntegratedWithFinance(apiData, info.CommonInfo.VType, out strError))
                        lgeneral.CopyFrom(DefaultAccount[LANRERIADefaultLedger.CurFluctuationGL]);
                }

                // When no ledger was chosen, or the chosen default has no id, no fluctuation rows
                // are made.
                if (LANRERIAConvert.ToGuid(lgeneral.Ledger.id) != Guid.Empty)
                {
                    // The chosen ledger takes the party's sub ledger and sub party.
                    lgeneral.Party_SubLedger.SetValue(lparty.Party_SubLedger);
                    lgeneral.SubParty.SetValue(lparty.SubParty);

                    foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
                    {
                        Guid linkage = LANRERIAConvert.ToGuid(itemDetail.LinkageInfo.DetailID);
                        if (linkage == Guid.Empty) continue;

                        // Items without a linkage, without a stored old rate, or with an unchanged
                        // rate are skipped.
                        double oldrate = GetOldConversionRate(apiData, invType, linkage, out strError);
                        if (oldrate == 0) continue;

                        // Uses info.ConvRate directly, not the defaulted rate.
                        double difrate = info.ConvRate - oldrate;
                        if (difrate == 0) continue;

                        // The item value is taken as for an advance invoice and multiplied by the
                        // rate change. Example: a value of 100 with ConvRate 82 and an old rate of
                        // 80 gives 200. It is posted to excess/shortage on the side opposite the
                        // party, in base currency at rate 1, with the chosen ledger as contra.
                        double amounttodiff = GetSalePurchaseValue(apiData, info.CommonInfo.VType, itemDetail, info.BillingInfo, out strError, default(LANRERIATaxInclusiveExclusive), InvoiceType.AdvanceInvoice) * difrate;
                        if (amounttodiff == 0) continue;

                        clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lExcessShortage.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        finGridRow = GetFinGridRowWith(finGridRows, lExcessShortage, LANRERIAConvert.ToGuid(CompanyInfo.General.BaseCurrencyID), clist, 1, out index);
                        finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), amounttodiff, 1, 0);
                        finGridRow.Currency.SetValue(CompanyInfo.General.BaseCurrencyID, CompanyInfo.General.BaseCurrencyName);
                        finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                        finGridRow.ContraLedger.CopyFrom(lgeneral);
                        finGridRow.SetCommonAttributeInRow(clist);
                    }
                }
            }
            
            // Item value in the document currency and its local value, for the stock rows below.
            double amttemp = 0, llctemp = 0;

            // True only for taxable sales invoices, sales returns and service invoices whose
            // voucher type is integrated with finance, or, for sales invoices, whose SalesOrder
            // type is.
            bool yes = info.MultiPartType == InvoiceType.TaxableInvoice &&
                   (LANRERIAWebGenericUtility.IsIntegratedWithFinance(apiData, info.CommonInfo.VType, out strError) ||
                   (info.CommonInfo.VType == LANRERIAMenuMaster.SalesInvoice && LANRERIAWebGenericUtility.IsIntegratedWithFinance(apiData, LANRERIAMenuMaster.SalesOrder, out strError))) &&
                   (info.CommonInfo.VType == LANRERIAMenuMaster.SalesInvoice || info.CommonInfo.VType == LANRERIAMenuMaster.SalesReturn || info.CommonInfo.VType == LANRERIAMenuMaster.ServiceInvoice);


            if (yes)
            {
                amttemp = 0;
                llctemp = 0;
                double ratefluctuation = rate;
                // For each linked item with GRN data, value = StkQty × EffectiveRate ÷
                // (LocalConvRate × rate factor) and local value = value × LocalConvRate. Example:
                // quantity 10, effective rate 800, conversion rate 80 and rate factor 1 give 100
                // and 8000. A zero conversion rate or rate factor is treated as 1.
                foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
                {
                    amttemp = 0;
                    llctemp = 0;
                    // GRN data for the item's linked line; its LocalConvRate and EffectiveRate
                    // drive both amounts.
                    DataRow drPo = GetGRNInfo(apiData, LANRERIAConvert.ToGuid(itemDetail.LinkageInfo.DetailID), out strError);
                    if (drPo != null)
                    {
                        ratefluctuation = LANRERIAConvert.ToDouble(drPo["LocalConvRate"]);
                        if (ratefluctuation == 0) ratefluctuation = 1;

                        double ratefactor = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, itemDetail.Item.id, out strError).Properties.RateFactor;
                        ratefactor = ratefactor == 0 ? 1 : ratefactor;

                        //Profit And Loss
                        amttemp = itemDetail.StkQty * (LANRERIAConvert.ToDouble(drPo["EffectiveRate"]) / ((ratefluctuation == 0 ? 1 : ratefluctuation) * (ratefactor)));
                        //Balance Sheet
                        llctemp = amttemp * ratefluctuation;
                    }

                    // Items with no GRN row, or a zero computed value, post nothing.
                    if (amttemp == 0) continue;

                    lgeneral = new LANRERIALedger();

                    // The ledger on the party side is chosen in this order: UnearnedRevenue for
                    // inter-company sales invoices, the item's unbilled mapping for the Import
                    // vertical, and BALANCEINSTOCK otherwise.
                    if (info.CommonInfo.VType == LANRERIAMenuMaster.SalesInvoice && partyInfo.Basic.FirmType == LANRERIAFirmType.InterCompany)
                    {
                        lgeneral.CopyFrom(DefaultAccount[LANRERIADefaultLedger.UnearnedRevenue]);
                    }
                    else if (CompanyInfo.General.BusinessVertical == LANRERIABusinessVertical.Import)
                    {
                        // Looks up the unbilled GL and SL mapped to the project group of the item
                        // held in Attribute4. A query error ends the call, and an empty result
                        // leaves lgeneral empty.
                        DataSet dsdef = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, apiData.db_name, new object[] {
                            "Select UnbilledLedger.ID as UnbilledGLID, UnbilledLedger.Name as UnbilledGLName, UnbilledSubLedger.ID as UnbilledSLID, UnbilledSubLedger.Name as UnbilledSLName " +
                            " From MstItem " +
                            " LEFT OUTER JOIN MapItemGL UB on (UB.MapMasterID = MstItem.ProjectGroupID And UB.Type = " + FCAGLMappingTypes.UnbilledGoodsForImportProject.GetHashCode() + ") " +
                            " LEFT OUTER JOIN MstLedger UnbilledLedger on UnbilledLedger.ID = UB.GLID " +
                            " LEFT OUTER JOIN MstSubLedger UnbilledSubLedger on UnbilledSubLedger.ID = UB.SLID " +
                            " Where MstItem.ID = '" + LANRERIAConvert.ToGuid(itemDetail.ItemSDAttributes.Attribute4.id) + "'" }, true, out strError, true);

                        if (!string.IsNullOrWhiteSpace(strError)) return new LANRERIAServiceRetObject(LANRERIAServiceError.dataNotFound, strError);
                        if (!LANRERIAValidateData.IsNotValidDataSet(dsdef))
                        {
                            DataRow dr = dsdef.Tables[0].Rows[0];
                            lgeneral.Ledger.SetValue(LANRERIAConvert.ToString(dr["UnbilledGLID"]), LANRERIAConvert.ToString(dr["UnbilledGLName"]));
                            lgeneral.Party_SubLedger.SetValue(LANRERIAConvert.ToString(dr["UnbilledSLID"]), LANRERIAConvert.ToString(dr["UnbilledSLName"]));
                        }
                    }
                    else
                    {
                        //Inventory Entry
                        lgeneral.CopyFrom(DefaultAccount[LANRERIADefaultLedger.BALANCEINSTOCK]);
                    }

                    clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lgeneral.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    finGridRow = GetFinGridRowWith(finGridRows, lgeneral, BaseCurrencyID, clist, 1, out index);
                    // Posted on the party side with both the value and the local value given, so
                    // the local amount follows the GRN rate.
                    finGridRow.SetFinGridAmount(index, mainAccCredt, amttemp, ratefluctuation, llctemp);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(lparty);
                    finGridRow.SetCommonAttributeInRow(clist);

                    lgeneral = new LANRERIALedger();

                    // Counter-side ledger: ACCOUNTPAYABLE carrying the party's sub ledger and sub
                    // party for sales invoices, otherwise the item's line-level inventory ledger.
                    if (info.CommonInfo.VType == LANRERIAMenuMaster.SalesInvoice)
                    {
                        //Accounts Payable
                        lgeneral.CopyFrom(DefaultAccount[LANRERIADefaultLedger.ACCOUNTPAYABLE]);
                        lgeneral.Party_SubLedger.SetValue(lparty.Party_SubLedger);
                        lgeneral.SubParty.SetValue(lparty.SubParty);
                    }
                    else
                    {
                        //Price Difference
                        lgeneral.CopyFrom(itemDetail.LineLevelPostingGL.InventoryGL, itemDetail.LineLevelPostingGL.InventorySL);
                    }

                    clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lgeneral.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    finGridRow = GetFinGridRowWith(finGridRows, lgeneral, BaseCurrencyID, clist, 1, out index);
                    // The same amounts go on the opposite side, so the pair balances in both
                    // currencies.
                    finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), amttemp, ratefluctuation, llctemp);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);
                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(lparty);
                    finGridRow.SetCommonAttributeInRow(clist);
                }
            }

            // Provisional expense rows are added after the invoice rows; an error here ends the
            // call.
            SaveFinancialPosting_ProvisionalExpense(apiData, info.ProvisionalExpenseList, BaseCurrencyID, BaseCurrencyName, rate, lparty, finGridRows, out strError);
            if (!String.IsNullOrWhiteSpace(strError))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.dataNotFound, strError);

            //Very Important For DN Auto From Invoice CheckServiceType
            if ((info.CommonInfo.VType == LANRERIAMenuMaster.SalesInvoice || info.CommonInfo.VType == LANRERIAMenuMaster.ServiceInvoice) && info.MultiPartType == InvoiceType.TaxableInvoice)
            {
                // Removes the trailing comma left by the collection loop; an empty list stays
                // empty.
                if (ClaimedAmountItems != string.Empty) ClaimedAmountItems = ClaimedAmountItems.Remove(ClaimedAmountItems.Length - 1);
                if (ChargeAmountItems != string.Empty) ChargeAmountItems = ChargeAmountItems.Remove(ChargeAmountItems.Length - 1);
                if (TransAmountItems != string.Empty) TransAmountItems = TransAmountItems.Remove(TransAmountItems.Length - 1);
                if (OtherAmountItems != string.Empty) OtherAmountItems = OtherAmountItems.Remove(OtherAmountItems.Length - 1);

                // Sales and service taxable invoices also call ExtraPostingWIPToCOS with the four
                // collected item lists, the voucher id and date, and the party.
                ExtraPostingWIPToCOS(apiData, info.CommonInfo.VType, ClaimedAmountItems, ChargeAmountItems, TransAmountItems, OtherAmountItems,
                                        LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), finGridRows,
                                        LANRERIAConvert.ToGuid(info.Party.id), out strError);
            }
            else if ((info.CommonInfo.VType == LANRERIAMenuMaster.JobReceipt ||
                      (int)info.CommonInfo.VType == 444) &&
                      info.MultiPartType == InvoiceType.TaxableInvoice)
            {
                //Post WIP for GRN and Service Delivery
                ExtraPostingWIPToCOS_Service(apiData, info.CommonInfo.VType, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), BaseCurrencyID, rate, info.Detail, finGridRows, (LANRERIALedger)null, info.BillingInfo, LANRERIAServiceInOutType.In, LANRERIAConvert.ToGuid(info.CommonInfo.ID), out strError);
            }

            // For each item with a valid inventory ledger, debits that ledger with the asset gross
            // value and credits its accumulated depreciation ledger with the depreciation, each
            // row naming the other as contra. This pairs with the gross and depreciation
            // adjustment made to the item's sales/purchase value.
            if (info.CommonInfo.VType == LANRERIAMenuMaster.ProcessReceiptReverse)
            {
                //Asset Grost and Depreciation Posting Ledger. Reverse of Invoice
                foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
                {
                    LANRERIALedger llinventory = new LANRERIALedger();
                    llinventory.Ledger.SetValue(itemDetail.LineLevelPostingGL.InventoryGL);
                    llinventory.Party_SubLedger.SetValue(itemDetail.LineLevelPostingGL.InventorySL);

                    if (!LANRERIAValidateData.IsValidGUID(llinventory.Ledger.id)) continue;
                    
                    LANRERIALedger ladpgl = new LANRERIALedger();
                    // The accumulated depreciation ledger comes from the inventory ledger's master
                    // record.
                    LANRERIAWebLedgerMasterInfo ledgerMasterInfo = LANRERIAWebServiceStaticData.GetLedgerMasterInfo(apiData, llinventory.Ledger.id, out strError);
                    ladpgl.Ledger.SetValue(ledgerMasterInfo.AccumulatedDepreciationGL);
                    ladpgl.Party_SubLedger.SetValue(ledgerMasterInfo.AccumulatedDepreciationSL);
                    
                    double llclatest = itemDetail.ItemDetailCustomFields.AssetGrossValue;

                    clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(llinventory.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    finGridRow = GetFinGridRowWith(finGridRows, llinventory, BaseCurrencyID, clist, 1, out index);
                    finGridRow.SetFinGridAmount(index, LANRERIADebitCreditMode.DEBIT, llclatest, rate, 0);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);

                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(ladpgl);
                    finGridRow.SetCommonAttributeInRow(clist);

                    llclatest = itemDetail.ItemDetailCustomFields.AssetDepericiation;
                    clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(ladpgl.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    finGridRow = GetFinGridRowWith(finGridRows, ladpgl, BaseCurrencyID, clist, 1, out index);
                    finGridRow.SetFinGridAmount(index, LANRERIADebitCreditMode.CREDIT, llclatest, rate, 0);
                    finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);

                    finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                    finGridRow.ContraLedger.CopyFrom(llinventory);
                    finGridRow.SetCommonAttributeInRow(clist);
                }
            }

            // Guarantor settlement applies to sales invoices whose setup allows it and whose
            // guarantor differs from the party. The unsettled bill is then moved from the party to
            // the guarantor, item by item.
            if (info.CommonInfo.VType == LANRERIAMenuMaster.SalesInvoice && LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strError).PaymentThroughGuarantor == LANRERIAYesNo.Yes && LANRERIAConvert.ToGuid(info.PartyInfo.Guarantor.id) != Guid.Empty && LANRERIAConvert.ToGuid(info.PartyInfo.Guarantor.id) != LANRERIAConvert.ToGuid(info.Party.id))
            {
                LANRERIALedger lGuarantor = new LANRERIALedger();

                // The guarantor's ledger comes from its master record, with the guarantor and
                // sub-guarantor as sub ledger and sub party.
                LANRERIAWebBusinessPartnerMasterInfo guarantorInfo = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, info.PartyInfo.Guarantor.id, out strError);
                lGuarantor.Ledger.SetValue(guarantorInfo.GL);
                lGuarantor.Party_SubLedger.SetValue(info.PartyInfo.Guarantor);
                lGuarantor.SubParty.SetValue(info.PartyInfo.SubGuarantor);

                // Each split restarts totaladjusted and recomputes the total, so it shares the
                // bill like the first party split; the last item, found here by reference, takes
                // the remainder.
                totaladjusted = 0;
                TotalItemAmount = LANRERIAWebGenericUtility.GetItemDetailTotal(info.Detail, ItemEnumGrid.SequenceNo);

                // Skipped when tenders settle the bill or the item total is zero, which keeps the
                // share division defined.
                if (info.BillingInfo.BillAmount - amt != 0 && TotalItemAmount != 0)
                {
                    foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
                    {
                        if (lGuarantor == null) continue;

                        if (itemDetail == info.Detail[info.Detail.Count - 1])
                        {
                            llc = info.BillingInfo.BillAmount - amt - totaladjusted;
                        }
                        else
                        {
                            llc = (info.BillingInfo.BillAmount - amt) * (itemDetail.BillingInfo.ClaimedAmount / TotalItemAmount);
                        }

                        if (llc == 0) continue;
                        totaladjusted += llc;
                        clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lparty.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        // Party row on the side opposite its invoice posting, offsetting the party
                        // share posted earlier; 2 is passed to GetFinGridRowWith here instead of
                        // 1.
                        finGridRow = GetFinGridRowWith(finGridRows, lparty, BaseCurrencyID, clist, 2, out index);
                        finGridRow.SetFinGridAmount(index, LANRERIAConvert.ReverseDebitCredit(mainAccCredt), llc, rate, 0);
                        finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);

                        finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                        finGridRow.ContraLedger.CopyFrom(lGuarantor);
                        finGridRow.SetCommonAttributeInRow(clist);
                    }
                }

                totaladjusted = 0;
                TotalItemAmount = LANRERIAWebGenericUtility.GetItemDetailTotal(info.Detail, ItemEnumGrid.SequenceNo);

                if (info.BillingInfo.BillAmount - amt != 0 && TotalItemAmount != 0)
                {
                    foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
                    {
                        if (itemDetail == info.Detail[info.Detail.Count - 1])
                        {
                            llc = info.BillingInfo.BillAmount - amt - totaladjusted;
                        }
                        else
                        {
                            llc = (info.BillingInfo.BillAmount - amt) * (itemDetail.BillingInfo.ClaimedAmount / TotalItemAmount);
                        }

                        if (llc == 0) continue;
                        totaladjusted += llc;
                        clist = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(lGuarantor.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        // Guarantor row on the party side for the same share, with the party as
                        // contra, so each item's pair balances.
                        finGridRow = GetFinGridRowWith(finGridRows, lGuarantor, BaseCurrencyID, clist, 2, out index);
                        finGridRow.SetFinGridAmount(index, mainAccCredt, llc, rate, 0);
                        finGridRow.Currency.SetValue(BaseCurrencyID.ToString(), BaseCurrencyName);

                        finGridRow.ChequeNo = string.Empty; finGridRow.ReferalBank = string.Empty; finGridRow.Benificiery = string.Empty;
                        finGridRow.ContraLedger.CopyFrom(lparty);
                        finGridRow.SetCommonAttributeInRow(clist);
                    }
                }
            }

            // Rows for advance orders, reverse service types and automatic debit notes are added
            // to the same list before finalising.
            MakeFinancialPostingGrid_AdvanceOrder(apiData, info.CommonInfo.VType, info, lparty, finGridRows, out strError);

            MakeFinancialPostingGrid_ReverseServiceType(apiData, info.CommonInfo.VType, info, finGridRows, out strError);

            MakeFinancialPostingGrid_AutoDebitNote(apiData, info.CommonInfo.VType, info, lparty, finGridRows, out strError);

            // FinalizePostingGrid receives the header, all collected rows, lstSetData and the duty
            // drawback from the logistic info, and its result is this method's result.
            return FinalizePostingGrid(apiData, info.CommonInfo, finGridRows, lstSetData, info.LogisticInfo.DutyDrawBack);
        }

        #endregion
    }
}
