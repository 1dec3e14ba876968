/*
 * Builds the ledger posting grid for a transporter bill and passes it to FinalizePostingGrid,
 * which produces the returned result. It first loads the company setup, the default ledgers and
 * the billing setup for the voucher type. It then appends rows in a fixed order: the transporter's
 * bill amount, the tax-exclusive sale/purchase value, misc charges that have their own ledger, GST
 * lines, reverse-charge GST lines, the TDS/WCT/ESI/PF deduction pairs, round off, and the
 * transport charges from each detail row. One side, debitCredit, comes from the voucher type, and
 * most offsetting rows use its reverse. All amounts are posted in base currency at rate 1.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class LANRERIAWebFinancialPosting
    {      
        #region SaveFinancialPosting

        /// <summary>
        /// Returns an error object when info is null or the company setup lookup reports an error;
        /// otherwise returns whatever FinalizePostingGrid returns. ItemDetail supplies the GST
        /// ledgers and amounts. lstSetData is passed through unchanged to FinalizePostingGrid.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_TransporterBill(
            APIExtendedData apiData,
            LANRERIAWebTransporterBillInfo    info,LANRERIAWebDocItemDetail ItemDetail,
            List<SetDataInfo> lstSetData)
        {
            // Each lookup below reuses errMsg as its out parameter, so each call overwrites the
            // previous message. The code tests it right after GetCompanyDivisionSetup.
            String errMsg = string.Empty;

            // A null bill stops the method before any lookup runs, so nothing is read from
            // apiData.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "data is NULL");
            else
            {                
                LANRERIAServiceRetObject retVal = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");
                FCANCompanyDivisionSetup companySetup;

                companySetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errMsg);

                // A message that is empty or only whitespace counts as success, so the method goes
                // on with companySetup.
                if (!String.IsNullOrWhiteSpace(errMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, errMsg);

                // The ManualDrCr and RoundOff entries of this dictionary are read with the indexer
                // further down, which throws KeyNotFoundException if either key is missing.
                Dictionary<LANRERIADefaultLedger, LANRERIALedger> defaultLedgers = LANRERIAWebServiceStaticData.GetDefaultAccount(
                    apiData,
                    out errMsg);

                // Rows collect in this list and are only handed on at the end to
                // FinalizePostingGrid. item is reused for each row as it is built.
                List<FinPostingInfo> grid = new List<FinPostingInfo>();
                FinPostingInfo item = null;

                // Each row uses the company's base currency and an exchange rate of 1, so the
                // amounts and the ToBaseCurrency calls in the narrations all work at rate 1.
                Guid currencyID = LANRERIAConvert.ToGuid(companySetup.General.BaseCurrencyID);
                String currencyText = companySetup.General.BaseCurrencyName;
                Double exchangeRate = 1;
                // Receives the row position from each GetFinGridRowWith call. That position is
                // passed straight back into SetFinGridAmount for the same row.
                int rowIndex = -1;
                LANRERIADebitCreditMode debitCredit;
                LANRERIALedger postingGL;
                // The side the voucher type gives to the party. Tax, charge, round-off and
                // detail-row offsets use ReverseDebitCredit of this value, while the bill amount
                // and the deduction ledgers use it directly.
                debitCredit = LANRERIAConvert.GetPartyDebitCreditForInventoryVouchers(info.CommonInfo.VType);
                postingGL = null;
            
                LANRERIAWebBusinessPartnerMasterInfo vendorMasterInfo = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData,
                   info.Transporter.id, out errMsg);             

                // Maps each misc charge to its billing setup row for this voucher type. The loop
                // further down reads each row's SeperateLedger flag and PostingLedger from it.
                Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> miscCharges = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(
                    apiData,
                    info.CommonInfo.VType, out errMsg);

                LANRERIALedger defaultGLLedgerForManualDrCr = new LANRERIALedger();
                defaultGLLedgerForManualDrCr.CopyFrom(defaultLedgers[LANRERIADefaultLedger.ManualDrCr]);

                int roundOffDecPlaces = 2;



                if (miscCharges != null &&
                    miscCharges.ContainsKey(
                        LANRERIAMiscCharges.RoundOff))
                    roundOffDecPlaces = miscCharges[LANRERIAMiscCharges.RoundOff].RoundOff.GetHashCode();

                String vendorName = string.Empty;
                String itemname = string.Empty;
                String accountName = string.Empty;
                String groupName = string.Empty;
                Double amount = 0, BillAmount = 0;

                // Built from the bill's own posting GL and SL. It serves as the contra ledger for
                // the bill-amount and sale/purchase rows. The variable is later reassigned to each
                // tax ledger and then to the round-off ledger.
                postingGL = new LANRERIALedger();
                postingGL.CopyFrom(info.PostingGL, info.PostingSL);

                // Gets the transporter's ledger with no sub-party. Party-side amounts post to this
                // ledger, and it is the contra ledger for most other rows.
                LANRERIALedger partyPurchaseLedger = GetPartyLedger(
                    apiData,
                    info.Transporter,
                    null, out errMsg);

                #region Party account part

                // A zero bill amount adds no party row.
                BillAmount = info.BillingInfo.BillAmount;

                if (BillAmount != 0)
                {
                    // The bill amount goes to the transporter ledger on the voucher's own side,
                    // with the bill's posting ledger as its contra.
                    item = GetFinGridRowWith(
                        grid,
                        partyPurchaseLedger,
                        currencyID,
                        1,
                        out rowIndex);

                    item.SetFinGridAmount(rowIndex, debitCredit, BillAmount, exchangeRate, 0);
                    item.Currency.SetValue(currencyID.ToString(), currencyText);
                    item.ChequeNo = string.Empty;
                    item.ReferalBank = string.Empty;
                    item.Benificiery = string.Empty;
                    item.ContraLedger.CopyFrom(postingGL);                   
                }
                #endregion
                // Asks for the value with tax excluded, so GST amounts are not counted in it and
                // are posted by the tax section below.
                amount = GetSalePurchaseValue(
                    apiData,
                    info.CommonInfo.VType,
                    ItemDetail,
                    info.BillingInfo,
                    out errMsg,
                    LANRERIATaxInclusiveExclusive.Exclusive, InvoiceType.None);

                // A non-zero value is posted to the same transporter ledger on the reverse side,
                // again with the bill's posting ledger as contra.
                if (amount != 0)
                {
                    item = GetFinGridRowWith(
                        grid,
                        partyPurchaseLedger,
                       currencyID,
                       1,
                        out rowIndex);

                    item.SetFinGridAmount(rowIndex, LANRERIAConvert.ReverseDebitCredit(debitCredit), amount, exchangeRate, 0);
                    item.Currency.SetValue(currencyID.ToString(), currencyText);
                    item.ChequeNo = string.Empty;
                    item.ReferalBank = string.Empty;
                    item.Benificiery = string.Empty;
                    item.ContraLedger.CopyFrom(postingGL);
                }

                // Only charges flagged with SeperateLedger Yes get their own row. RoundOff is
                // skipped here because the default RoundOff ledger handles it below. Each charge's
                // amount comes from the bill's billing info and is skipped when zero.
                foreach (LANRERIAMiscCharges mCharge in miscCharges.Keys)
                {
                    if (miscCharges[mCharge].SeperateLedger != LANRERIAYesNo.Yes ||
                            mCharge == LANRERIAMiscCharges.RoundOff)
                        continue;

                    amount = info.BillingInfo.GetAmount(mCharge);

                    if (amount == 0)
                        continue;

                    // Each charge posts to the PostingLedger from its setup row on the reverse
                    // side, with the transporter ledger as contra.
                    item = GetFinGridRowWith(
                        grid,
                        miscCharges[mCharge].PostingLedger,
                        currencyID,
                        1,
                        out rowIndex);

                    item.SetFinGridAmount(rowIndex, LANRERIAConvert.ReverseDebitCredit(debitCredit), amount, exchangeRate, 0);
                    item.Currency.SetValue(currencyID.ToString(), currencyText);
                    item.ChequeNo = string.Empty;
                    item.ReferalBank = string.Empty;
                    item.Benificiery = string.Empty;
                    item.ContraLedger.CopyFrom(partyPurchaseLedger);
                }

                #region Tax Lines
                // GST rows are built only when the tax code id is a valid GUID and the bill's
                // TaxAmount is non-zero; otherwise the whole tax section is skipped.
                object taxCode = info.BillingInfo.TaxCode.id;

                if (LANRERIAValidateData.IsValidGUID(taxCode) &&
                    info.BillingInfo.TaxAmount != 0)
                {
                    LANRERIAWebTaxCodeMasterInfo taxCodeInfo = LANRERIAWebServiceStaticData.GetTaxcodeMasterInfo(
                        apiData,
                        LANRERIAConvert.ToString(taxCode), out errMsg);

                    // The three passes read, in turn, the IGST, CGST and SGST ledgers and amounts
                    // from ItemDetail. A pass is skipped when its amount is zero or its ledger id
                    // converts to Guid.Empty, so an intra-state bill with no IGST amount yields
                    // only CGST and SGST rows.
                    for (int iType = 1; iType <= 3; iType++)
                    {
                        postingGL = new LANRERIALedger();
                        double taxAmt = 0;

                        if (iType == 1)
                        {
                            postingGL.CopyFrom(ItemDetail.ItemDetailProcess.IGSTGL, ItemDetail.ItemDetailProcess.IGSTSL);
                            taxAmt = ItemDetail.BillingInfo.IGSTAmount;
                        }
                        else if (iType == 2)
                        {
                            postingGL.CopyFrom(ItemDetail.ItemDetailProcess.CGSTGL, ItemDetail.ItemDetailProcess.CGSTSL);
                            taxAmt = ItemDetail.BillingInfo.CGSTAmount;
                        }
                        else if (iType == 3)
                        {
                            postingGL.CopyFrom(ItemDetail.ItemDetailProcess.SGSTGL, ItemDetail.ItemDetailProcess.SGSTSL);
                            taxAmt = ItemDetail.BillingInfo.SGSTAmount;
                        }

                        if (taxAmt == 0 ||
                            LANRERIAConvert.ToGuid(postingGL.Ledger.id) == Guid.Empty)
                            continue;

                        // The currency is read from companySetup again instead of from currencyID;
                        // both come from the same BaseCurrencyID.
                        item = GetFinGridRowWith(
                            grid,
                            postingGL,
                            LANRERIAConvert.ToGuid(companySetup.General.BaseCurrencyID),
                            1,
                            out rowIndex);

                        // Normal GST rows sit on the reverse side, the same side as the purchase
                        // value.
                        item.SetFinGridAmount(rowIndex, LANRERIAConvert.ReverseDebitCredit(debitCredit), taxAmt, 1, 0);
                        item.Currency.SetValue(companySetup.General.BaseCurrencyID, companySetup.General.BaseCurrencyName);
                        item.ChequeNo = string.Empty;
                        item.ReferalBank = string.Empty;
                        item.Benificiery = string.Empty;
                        item.ContraLedger.CopyFrom(partyPurchaseLedger);
                    }




                    // For reverse-charge bills, the bill's TaxAmount is posted again on the
                    // party's own side to the reverse-charge GST ledgers. These rows sit opposite
                    // the GST rows above.
                    if (info.GSTType == PurchaseGSTType.RCM)
                    {
                        Double rTaxAmt = info.BillingInfo.TaxAmount;
                        // This is the CGST share of the total rate. Division of doubles does not
                        // throw, so a zero TaxRate gives Infinity or NaN here instead of an
                        // exception.
                        Double sgst_cgstpercent = ((ItemDetail.BillingInfo.CGSTRate) / (ItemDetail.BillingInfo.TaxRate));
                        Double sgst_cgstamount = 0;
                        // Only the branches that match IGSTCase set an amount. The other passes
                        // keep taxAmt at 0 and are skipped by the check below. Pass 2 must run
                        // before pass 3 because the SGST amount is derived from the stored CGST
                        // amount.
                        for (int iType = 1; iType <= 3; iType++)
                        {
                            postingGL = new LANRERIALedger();
                            double taxAmt = 0;

                            if (iType == 1 &&
                                info.CommonInfo.VoucherProcessVariables.IGSTCase)
                            {
                                // In the IGST case the whole reverse-charge tax goes to the
                                // reverse-charge IGST ledger. The ledger and sub-ledger are set
                                // separately with SetValue rather than with CopyFrom.
                                postingGL.Ledger.SetValue(ItemDetail.ItemDetailProcess.RevChargeIGSTGL);
                                postingGL.Party_SubLedger.SetValue(ItemDetail.ItemDetailProcess.RevChargeIGSTSL);
                                taxAmt = rTaxAmt;
                            }
                            else if (iType == 2 &&
                                     !(info.CommonInfo.VoucherProcessVariables.IGSTCase))
                            {
                                postingGL.Ledger.SetValue(ItemDetail.ItemDetailProcess.RevChargeCGSTGL);
                                postingGL.Party_SubLedger.SetValue(ItemDetail.ItemDetailProcess.RevChargeCGSTSL);
                                // Rounded to 2 places. For example, with TaxAmount 100, CGSTRate 6
                                // and TaxRate 18, the share is 1/3 and CGST becomes 33.33.
                                taxAmt = Math.Round((rTaxAmt * sgst_cgstpercent), 2);
                                sgst_cgstamount = taxAmt;
                            }
                            else if (iType == 3 &&
                                     info.CommonInfo.VoucherProcessVariables.IGSTCase == false)
                            {
                                postingGL.Ledger.SetValue(ItemDetail.ItemDetailProcess.RevChargeSGSTGL);
                                postingGL.Party_SubLedger.SetValue(ItemDetail.ItemDetailProcess.RevChargeSGSTSL);
                                // SGST takes the remainder rather than its own rounded share, so
                                // CGST plus SGST equals TaxAmount exactly. In the example above
                                // SGST is 100 - 33.33 = 66.67.
                                taxAmt = rTaxAmt - sgst_cgstamount;
                            }
                            if (taxAmt == 0 ||
                                LANRERIAConvert.ToGuid(postingGL.Ledger.id) == Guid.Empty)
                                continue;

                            item = GetFinGridRowWith(
                                grid,
                                postingGL,
                                LANRERIAConvert.ToGuid(companySetup.General.BaseCurrencyID),
                                1,
                                out rowIndex);

                            // Reverse-charge rows use debitCredit itself, the opposite of the GST
                            // rows posted above.
                            item.SetFinGridAmount(rowIndex, debitCredit, taxAmt, 1, 0);
                            item.Currency.SetValue(companySetup.General.BaseCurrencyID, companySetup.General.BaseCurrencyName);
                            item.ChequeNo = string.Empty;
                            item.ReferalBank = string.Empty;
                            item.Benificiery = string.Empty;
                            item.ContraLedger.CopyFrom(partyPurchaseLedger);
                        }
                    }

                }
                #endregion

                #region TDS Lines
                // A null TDSInfo skips every deduction. Each non-zero deduction creates two new
                // rows that are appended directly with grid.Add: one on the deduction ledger and
                // one on the transporter ledger, on opposite sides, each naming the other as
                // contra.
                if (info.TDSInfo != null)
                {                    
                    if (info.TDSInfo.TotalTDS != 0)
                    {
                        // Each new row is set up with rowIndex -1 instead of a position returned
                        // by GetFinGridRowWith.
                        rowIndex = -1;
                        item = new FinPostingInfo();
                        // For TDS, the TDS ledger takes the voucher's own side and the transporter
                        // ledger takes the reverse. The narration joins the section name with the
                        // gross amount.
                        item.Ledger.CopyFrom(info.TDSInfo.TDSLedger, info.TDSInfo.TDSSubLedger);
                        item.SetFinGridAmount(rowIndex, debitCredit, info.TDSInfo.TotalTDS, exchangeRate, 0);
                        item.Currency.SetValue(currencyID.ToString(), currencyText);
                        item.Narration = info.TDSInfo.Section.name + " On" +
                                         LANRERIAConvert.ToBaseCurrency(info.TDSInfo.GrossAmount, exchangeRate);
                        item.ChequeNo = string.Empty;
                        item.ReferalBank = string.Empty;
                        item.Benificiery = string.Empty;
                        item.ContraLedger.CopyFrom(partyPurchaseLedger);
                        grid.Add(item);

                        rowIndex = -1;
                        item = new FinPostingInfo();
                        item.Ledger.CopyFrom(partyPurchaseLedger);
                        item.SetFinGridAmount(
                            rowIndex,
                            LANRERIAConvert.ReverseDebitCredit(debitCredit),
                            info.TDSInfo.TotalTDS,
                            exchangeRate,
                            0);
                        item.Currency.SetValue(currencyID.ToString(), currencyText);
                        // The transporter-side narration records the gross amount and the TDS rate
                        // used.
                        item.Narration = "TDS Deducted On " +
                                         LANRERIAConvert.ToBaseCurrency(info.TDSInfo.GrossAmount, exchangeRate) + " @ " +
                                         info.TDSInfo.TDSRate;
                        item.ChequeNo = string.Empty;
                        item.ReferalBank = string.Empty;
                        item.Benificiery = string.Empty;
                        item.ContraLedger.CopyFrom(info.TDSInfo.TDSLedger, info.TDSInfo.TDSSubLedger);
                        grid.Add(item);
                    }

                    // WCT rows are built in the opposite order to TDS: the transporter row on the
                    // reverse side comes first, then the WCT posting ledger on the voucher's side.
                    // Both carry the same narration.
                    if (info.TDSInfo.WCT.Ded_Amount != 0)
                    {
                        rowIndex = -1;
                        item = new FinPostingInfo();
                        item.Ledger.CopyFrom(partyPurchaseLedger);
                        item.SetFinGridAmount(
                            rowIndex,
                            LANRERIAConvert.ReverseDebitCredit(debitCredit),
                            info.TDSInfo.WCT.Ded_Amount,
                            exchangeRate,
                            0);
                        item.Currency.SetValue(currencyID.ToString(), currencyText);
                        item.Narration = "WCT Deducted On " +
                                         LANRERIAConvert.ToBaseCurrency(info.TDSInfo.WCT.GrossAmount, exchangeRate) + " @ " +
                                         info.TDSInfo.WCT.Rate;
                        item.ChequeNo = string.Empty;
                        item.ReferalBank = string.Empty;
                        item.Benificiery = string.Empty;
                        item.ContraLedger.CopyFrom(info.TDSInfo.WCT.PostingGL, info.TDSInfo.WCT.PostingSL);
                        grid.Add(item);

                        rowIndex = -1;
                        item = new FinPostingInfo();
                        item.Ledger.CopyFrom(info.TDSInfo.WCT.PostingGL, info.TDSInfo.WCT.PostingSL);
                        item.SetFinGridAmount(rowIndex, debitCredit, info.TDSInfo.WCT.Ded_Amount, exchangeRate, 0);
                        item.Currency.SetValue(currencyID.ToString(), currencyText);
                        item.Narration = "WCT Deducted On " +
                                         (LANRERIAConvert.ToBaseCurrency(info.TDSInfo.WCT.GrossAmount, exchangeRate)) +
                                         " @ " +
                                         info.TDSInfo.WCT.Rate;
                        item.ChequeNo = string.Empty;
                        item.ReferalBank = string.Empty;
                        item.Benificiery = string.Empty;
                        item.ContraLedger.CopyFrom(partyPurchaseLedger);
                        grid.Add(item);
                    }

                    // ESI follows the same two-row pattern as WCT, using the ESI posting GL and SL
                    // and the ESI gross amount and rate.
                    if (info.TDSInfo.ESI.Ded_Amount != 0)
                    {
                        rowIndex = -1;
                        item = new FinPostingInfo();
                        item.Ledger.CopyFrom(partyPurchaseLedger);
                        item.SetFinGridAmount(
                            rowIndex,
                            LANRERIAConvert.ReverseDebitCredit(debitCredit),
                            info.TDSInfo.ESI.Ded_Amount,
                            exchangeRate,
                            0);
                        item.Currency.SetValue(currencyID.ToString(), currencyText);
                        item.Narration = "ESI Deducted On " +
                                         LANRERIAConvert.ToBaseCurrency(info.TDSInfo.ESI.GrossAmount, exchangeRate) + " @ " +
                                         info.TDSInfo.ESI.Rate;
                        item.ChequeNo = string.Empty;
                        item.ReferalBank = string.Empty;
                        item.Benificiery = string.Empty;
                        item.ContraLedger.CopyFrom(info.TDSInfo.ESI.PostingGL, info.TDSInfo.ESI.PostingSL);
                        grid.Add(item);

                        rowIndex = -1;
                        item = new FinPostingInfo();
                        item.Ledger.CopyFrom(info.TDSInfo.ESI.PostingGL, info.TDSInfo.ESI.PostingSL);
                        item.SetFinGridAmount(rowIndex, debitCredit, info.TDSInfo.ESI.Ded_Amount, exchangeRate, 0);
                        item.Currency.SetValue(currencyID.ToString(), currencyText);
                        item.Narration = "ESI Deducted On " +
                                         LANRERIAConvert.ToBaseCurrency(info.TDSInfo.ESI.GrossAmount, exchangeRate) + " @ " +
                                         info.TDSInfo.ESI.Rate;
                        item.ChequeNo = string.Empty;
                        item.ReferalBank = string.Empty;
                        item.Benificiery = string.Empty;
                        item.ContraLedger.CopyFrom(partyPurchaseLedger);
                        grid.Add(item);
                    }

                    // PF follows the same two-row pattern, using the PF posting GL and SL and the
                    // PF gross amount and rate.
                    if (info.TDSInfo.PF.Ded_Amount != 0)
                    {
                        rowIndex = -1;
                        item = new FinPostingInfo();
                        item.Ledger.CopyFrom(partyPurchaseLedger);
                        item.SetFinGridAmount(
                            rowIndex,
                            LANRERIAConvert.ReverseDebitCredit(debitCredit),
                            info.TDSInfo.PF.Ded_Amount,
                            exchangeRate,
                            0);
                        item.Currency.SetValue(currencyID.ToString(), currencyText);
                        item.Narration = "PF Deducted On " +
                                         LANRERIAConvert.ToBaseCurrency(info.TDSInfo.PF.GrossAmount, exchangeRate) + " @ " +
                                         info.TDSInfo.PF.Rate;
                        item.ChequeNo = string.Empty;
                        item.ReferalBank = string.Empty;
                        item.Benificiery = string.Empty;
                        item.ContraLedger.CopyFrom(info.TDSInfo.PF.PostingGL, info.TDSInfo.PF.PostingSL);
                        grid.Add(item);

                        rowIndex = -1;
                        item = new FinPostingInfo();
                        item.Ledger.CopyFrom(info.TDSInfo.PF.PostingGL, info.TDSInfo.PF.PostingSL);
                        item.SetFinGridAmount(rowIndex, debitCredit, info.TDSInfo.PF.Ded_Amount, exchangeRate, 0);
                        item.Currency.SetValue(currencyID.ToString(), currencyText);
                        item.Narration = "PF Deducted On " +
                                         LANRERIAConvert.ToBaseCurrency(info.TDSInfo.PF.GrossAmount, exchangeRate) + " @ " +
                                         info.TDSInfo.PF.Rate;
                        item.ChequeNo = string.Empty;
                        item.ReferalBank = string.Empty;
                        item.Benificiery = string.Empty;
                        item.ContraLedger.CopyFrom(partyPurchaseLedger);
                        grid.Add(item);
                    }
                }
                #endregion

                // Reuses postingGL for the default RoundOff ledger. The indexer throws if the
                // RoundOff default is missing, even when the bill has no round-off value.
                postingGL = new LANRERIALedger();
                postingGL.CopyFrom(defaultLedgers[LANRERIADefaultLedger.RoundOff]);

                #region Round Off

                // A round-off value of zero adds no row.
                if (info.BillingInfo.RoundOffValue != 0)
                {
                    item = GetFinGridRowWith(
                        grid,
                        postingGL,
                        currencyID,
                        1,
                        out rowIndex);

                    // This call must come before the narration is built, because the narration
                    // reads item.DebitCredit, the side this call records on the row.
                    item.SetFinGridAmount(rowIndex, LANRERIAConvert.ReverseDebitCredit(debitCredit), info.BillingInfo.RoundOffValue, exchangeRate, 0);
                    item.Currency.SetValue(currencyID.ToString(), currencyText);
                    item.Narration = "Round Off " +
                                     item.DebitCredit.ToString() + " by " +
                                     LANRERIAConvert.ToBaseCurrency(info.BillingInfo.RoundOffValue, exchangeRate);
                    item.ChequeNo = string.Empty;
                    item.ReferalBank = string.Empty;
                    item.Benificiery = string.Empty;
                    item.ContraLedger.CopyFrom(partyPurchaseLedger);
                }
                #endregion                

                // Only detail rows whose charge type is Add and whose party id is a valid GUID
                // post anything. Rows with a zero amount are also skipped.
                foreach (LANRERIAWebTransporterBillDetail row in info.Detail)
                {
                    if (row.TransportationChargesType != LANRERIATransportationCharges.Add ||
                        !LANRERIAValidateData.IsValidGUID(row.Party.id))
                        continue;

                    amount = row.Amount;

                    if (amount == 0)
                        continue;

                    // Each detail row's party is resolved with its own sub-party. This differs
                    // from the transporter ledger, which is fetched with no sub-party.
                    LANRERIALedger rowLedger = GetPartyLedger(
                                            apiData,
                                            row.Party,
                                            row.SubParty,
                                            out errMsg);

                    // The charge goes to the detail row's party on the reverse side, with the
                    // transporter ledger as contra.
                    item = GetFinGridRowWith(
                        grid,
                        rowLedger,
                        currencyID,
                        1,
                        out rowIndex);

                    item.SetFinGridAmount(rowIndex, LANRERIAConvert.ReverseDebitCredit(debitCredit), amount, exchangeRate, 0);
                    item.Currency.SetValue(currencyID.ToString(), currencyText);
                    item.ChequeNo = string.Empty;
                    item.ReferalBank = string.Empty;
                    item.Benificiery = string.Empty;
                    item.ContraLedger.CopyFrom(partyPurchaseLedger);

                    // The matching entry puts the same amount on the transporter ledger on the
                    // voucher's own side, with the detail party as contra. Each added charge
                    // therefore makes a pair of equal and opposite rows.
                    item = GetFinGridRowWith(
                        grid,
                        partyPurchaseLedger,
                        currencyID,
                        1,
                        out rowIndex);

                    item.SetFinGridAmount(rowIndex, debitCredit, amount, exchangeRate, 0);
                    item.Currency.SetValue(currencyID.ToString(), currencyText);
                    item.ChequeNo = string.Empty;
                    item.ReferalBank = string.Empty;
                    item.Benificiery = string.Empty;
                    item.ContraLedger.CopyFrom(rowLedger);
                  
                }

               

                // Passes the collected grid, the bill's common info and lstSetData to
                // FinalizePostingGrid with an empty string as the last argument. Its result is the
                // method's return value.
                return FinalizePostingGrid(apiData, info.CommonInfo, grid, lstSetData, "");
            }
        }
        #endregion
    }
}
