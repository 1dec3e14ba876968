/*
 * Builds ledger posting rows for POS cash collections and special journal vouchers and turns
 * posting rows into transaction-master save commands. Each posting method collects FinPostingInfo
 * rows in one list. It adds rows through GetFinGridRowWith or appends them directly, sets amount,
 * side, currency and contra ledger on each, then passes the list with the voucher's CommonInfo to
 * FinalizePostingGrid. Most entries come in pairs for the same amount on opposite sides, each row
 * naming the other's ledger as contra. The two SaveInDB overloads take a finished row list and
 * emit an optional delete for the voucher ID, followed by one numbered save per row. One overload
 * emits query strings and the other emits typed MySQL parameter sets.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using System.Web;
using System.Web.Script.Serialization;

namespace SyreZa
{
     internal static partial class LANRERIAWebFinancialPosting
    {
        #region POS

        /// <summary>
        /// Posts a POS cash collection. The tender rows come from SaveTenderPosting, and one
        /// balancing row goes to the default cash collection ledger for the total it returns.
        /// Everything is posted in base currency at rate 1. Failures come back as a
        /// LANRERIAServiceRetObject carrying a message or error code rather than as exceptions,
        /// except where a lookup itself throws.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_POSCashCollection(APIExtendedData apiData, LANRERIAWebPOSInvoiceInfo info, List<SetDataInfo> lstSetData)
        {
            string strErrorInfo = string.Empty;
            // A null voucher is reported with error code NONE and a message, the same shape used
            // for the setup lookup failure below.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "data is NULL");
            }

            LANRERIAServiceRetObject retVal = new LANRERIAServiceRetObject(LANRERIAServiceError.NONE,"Error");

            // Any non-blank error text from the division setup lookup stops the posting before
            // ledgers or currency are read from divSetup.
            FCANCompanyDivisionSetup divSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, strErrorInfo);

            Dictionary<LANRERIADefaultLedger, LANRERIALedger> lstDefaultLedger = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out strErrorInfo);

            // The Dictionary indexer throws KeyNotFoundException if the map has no cash collection
            // entry. An entry that is present but null, or whose ledger id converts to Guid.Empty,
            // returns CASH_COLLECTION_PARTY_NOT_SET instead.
            LANRERIALedger dlg = lstDefaultLedger[LANRERIADefaultLedger.DEFAULT_CASH_COLLECTION_GL];
            if (dlg == null || LANRERIAConvert.ToGuid(dlg.Ledger.id) == Guid.Empty)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.CASH_COLLECTION_PARTY_NOT_SET, "");
            }

            List<FinPostingInfo> lstPosting = new List<FinPostingInfo>();
            FinPostingInfo fpi = null;

            // POS collections are always posted in the division's base currency, so the conversion
            // rate passed to every row is fixed at 1.
            Guid BaseCurId = LANRERIAConvert.ToGuid(divSetup.General.BaseCurrencyID);
            string BaseCurName = divSetup.General.BaseCurrencyName;

            double BillingRate = 1;

            int rowNo = -1;

            // The party side is derived from the voucher type. The cash collection row below takes
            // the opposite side so the tender rows are offset.
            LANRERIADebitCreditMode AgainstDebitCredit = LANRERIAConvert.GetPartyDebitCreditForInventoryVouchers(info.CommonInfo.VType);

            LANRERIAWebBusinessPartnerMasterInfo Partyinfo = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, info.POSParty.id, out strErrorInfo);

            // SaveTenderPosting appends one or more tender rows to lstPosting in base currency and
            // returns the total that the cash collection row must balance.
            double TotalAmount = SaveTenderPosting(apiData, info.TenderDetail, AgainstDebitCredit, new IDName(BaseCurId.ToString(), BaseCurName), info.POSParty, new IDName(), BillingRate, lstPosting);


            // The cash collection ledger row is fetched or added after the tender rows, so it
            // carries the full returned total. For example, a total of 800 is set on the reversed
            // side at rate 1.
            fpi = GetFinGridRowWith(lstPosting, dlg, BaseCurId, 1, out rowNo, null);
            fpi.SetFinGridAmount(rowNo, LANRERIAConvert.ReverseDebitCredit(AgainstDebitCredit), TotalAmount, BillingRate, 0);
            fpi.Currency.SetValue(BaseCurId.ToString(), BaseCurName);

            // The caller's lstSetData is passed through, so whatever FinalizePostingGrid produces
            // is added to the caller's batch.
            return FinalizePostingGrid(apiData, info.CommonInfo, lstPosting, lstSetData, "");
        }


        #endregion

        /// <summary>
        /// Posts a special journal voucher in several passes. It builds an optional party row for
        /// the net bill, then IGST, CGST and SGST rows for tax-exclusive vouchers. It then adds one
        /// row per detail line with optional party counter-rows, followed by TDS, WCT, ESI and PF
        /// deduction pairs. info.PostingOption decides which party rows appear. Detail and party
        /// rows use the voucher currency at info.ConvRate, while tax rows use base currency at rate
        /// 1.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_SPJournal(APIExtendedData apiData, LANRERIAWebSPJournalVoucherInfo info, LANRERIAWebDocItemDetail ItemDet, List<SetDataInfo> lstSetData)
        {
            string strErrorInfo = "";
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "data is NULL");
            }
            
            LANRERIAServiceRetObject retVal = new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "Error");

            List<FinPostingInfo> lstPosting = new List<FinPostingInfo>();
            FinPostingInfo fpi = null;

            LANRERIALedger AgainstParty = new LANRERIALedger();
            int rowNo = -1;


            // Getting the company division setup and check whether the company has been loaded
            FCANCompanyDivisionSetup divSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, strErrorInfo);
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> lstDefaultLedger = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out strErrorInfo);

            // The voucher currency defaults to the division's base currency. It is replaced by
            // info.Currency only when that id is a valid GUID.
            IDName Currency = new IDName(divSetup.General.BaseCurrencyID, divSetup.General.BaseCurrencyName);
            if (LANRERIAValidateData.IsValidGUID(info.Currency.id))
            {
                Currency.SetValue(info.Currency);
            }

            // AgainstDebitCredit is the voucher's own side. Party rows generally sit on this side,
            // and the tax and deduction ledgers sit opposite it.
            LANRERIADebitCreditMode AgainstDebitCredit = info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit;
            LANRERIASalePurchaseType salPur = LANRERIAConvert.GetDocumentSalePurchaseType(info.CommonInfo.VType);

            // Resolves the party's control GL through the party master. If the party is unknown,
            // the returned ledger has only the party and sub-party set.
            LANRERIALedger AgainstOnlyParty = GetPartyLedger(apiData, info.Party, info.SubParty, out strErrorInfo);
            LANRERIALedger AgainstOrder = new LANRERIALedger();
            double maxAmount = 0;
            // Picks the largest detail line on the side opposite the voucher as the contra for the
            // single party row. For example, opposite-side lines of 100, 250 and 250 select the
            // first 250, because only a strictly greater total replaces the current choice. If no
            // line is opposite, AgainstOrder stays an empty ledger.
            foreach (LANRERIAWebDocLedgerDetail ll in info.Detail)
            {
                // Lines already on the voucher's side are not candidates, because they sit on the
                // same side as the party row.
                if (ll.DebitCredit == AgainstDebitCredit) continue;
                if (ll.DebitAmount + ll.CreditAmount > maxAmount)
                {
                    maxAmount = ll.DebitAmount + ll.CreditAmount;
                    AgainstOrder.CopyFrom(ll.Ledger, ll.SubLedger, ll.Party, ll.SubParty);
                }
            }

            // With ONLY_PARTY_ACCOUNT the party gets one row for the bill net of tax; tax is added
            // to the party separately below.
            if (info.PostingOption == LANRERIAPostingOption.ONLY_PARTY_ACCOUNT)
            {
                fpi = GetFinGridRowWith(lstPosting, AgainstOnlyParty, LANRERIAConvert.ToGuid(Currency.id), 1, out rowNo, null);
                // For example, BillAmount 1180 and TaxAmount 180 put 1000 on the voucher side,
                // converted at info.ConvRate.
                fpi.SetFinGridAmount(rowNo, AgainstDebitCredit, info.BillAmount - info.TaxAmount, info.ConvRate, 0);
                fpi.Currency.SetValue(Currency);
                fpi.ChequeNo = string.Empty;
                fpi.ReferalBank = string.Empty;
                fpi.Benificiery = string.Empty;
                fpi.Narration = "";
                // The contra is the largest opposite-side detail line chosen above.
                fpi.ContraLedger.CopyFrom(AgainstOrder);
            }

            // Applciable for tax only

            bool CGST_IGST_Case = info.CommonInfo.VoucherProcessVariables.IGSTCase;

            // Tax rows are posted only when the voucher type is not tax-inclusive. For inclusive
            // types the tax is assumed to be inside the detail amounts already.
            if (LANRERIAWebGenericUtility.IsTaxInclusive(apiData, info.CommonInfo.VType, out strErrorInfo) == false)
            {

                // Both a valid tax code and a non-zero voucher TaxAmount are required. The
                // individual IGST, CGST and SGST amounts still come from ItemDet, not from
                // info.TaxAmount.
                if (LANRERIAValidateData.IsValidGUID(info.Taxcode.id) && info.TaxAmount != 0)
                {
                    // Three passes, one per tax component in the order IGST, CGST, SGST. Each pass
                    // takes its GL, SL and amount from ItemDet.
                    for (int i = 1; i <= 3; i++)
                    {
                        LANRERIALedger TaxGL = new LANRERIALedger();
                        double amt = 0;
                        if (i == 1)
                        {
                            TaxGL.CopyFrom(ItemDet.ItemDetailProcess.IGSTGL, ItemDet.ItemDetailProcess.IGSTSL);
                            amt = ItemDet.BillingInfo.IGSTAmount;
                        }
                        else if (i == 2)
                        {
                            TaxGL.CopyFrom(ItemDet.ItemDetailProcess.CGSTGL, ItemDet.ItemDetailProcess.CGSTSL);
                            amt = ItemDet.BillingInfo.CGSTAmount;
                        }
                        else if (i == 3)
                        {
                            TaxGL.CopyFrom(ItemDet.ItemDetailProcess.SGSTGL, ItemDet.ItemDetailProcess.SGSTSL);
                            amt = ItemDet.BillingInfo.SGSTAmount;
                        }

                        // A component with zero amount or no configured GL is skipped. An
                        // intra-state voucher with only CGST and SGST therefore posts two tax
                        // rows.
                        if (amt == 0 || LANRERIAConvert.ToGuid(TaxGL.Ledger.id) == Guid.Empty)
                            continue;


                        // Tax is always posted in base currency at rate 1, regardless of the
                        // voucher currency chosen above.
                        fpi = GetFinGridRowWith(lstPosting, TaxGL, LANRERIAConvert.ToGuid(divSetup.General.BaseCurrencyID), 1, out rowNo, null);
                        // The tax ledger sits opposite the voucher side, with the party as contra.
                        fpi.SetFinGridAmount(rowNo, LANRERIAConvert.ReverseDebitCredit(AgainstDebitCredit), amt, 1, 0);
                        fpi.Currency.SetValue(divSetup.General.BaseCurrencyID, divSetup.General.BaseCurrencyName);
                        fpi.ChequeNo = string.Empty;
                        fpi.ReferalBank = string.Empty;
                        fpi.Benificiery = string.Empty;
                        fpi.ContraLedger.CopyFrom(AgainstOnlyParty);

                        // With EACH_AGAINST_REF or ONLY_PARTY_ACCOUNT every tax row gets a matching
                        // party row on the voucher side, each naming the other as contra.
                        if (info.PostingOption == LANRERIAPostingOption.EACH_AGAINST_REF || info.PostingOption == LANRERIAPostingOption.ONLY_PARTY_ACCOUNT)
                        {
                            fpi = GetFinGridRowWith(lstPosting, AgainstOnlyParty, LANRERIAConvert.ToGuid(divSetup.General.BaseCurrencyID), 1, out rowNo, null);
                            fpi.SetFinGridAmount(rowNo, AgainstDebitCredit, amt, 1, 0);
                            fpi.Currency.SetValue(divSetup.General.BaseCurrencyID, divSetup.General.BaseCurrencyName);
                            fpi.ChequeNo = string.Empty;
                            fpi.ReferalBank = string.Empty;
                            fpi.Benificiery = string.Empty;
                            fpi.ContraLedger.CopyFrom(TaxGL);
                        }
                    }
                }
            }


            List<LANRERIAApplicationClass.CommonAttribute> lstAttrib = new List<LANRERIAApplicationClass.CommonAttribute>();

            // 1. Ledger Post
            foreach (LANRERIAWebDocLedgerDetail ll in info.Detail)
            {
                // Detail lines with a zero foreign-currency amount produce no rows.
                if (ll.FCAmount == 0) continue;

                LANRERIALedger Ledger = new LANRERIALedger();
                // The posting ledger carries the line's GL, sub-ledger, party and sub-party
                // together, so two lines differing only in party are separate ledgers.
                Ledger.CopyFrom(ll.Ledger, ll.SubLedger, ll.Party, ll.SubParty);

                fpi = GetFinGridRowWith(lstPosting, Ledger, LANRERIAConvert.ToGuid(Currency.id), 1, out rowNo, null);
                // Each line keeps its own debit or credit side and is converted at the
                // voucher-level ConvRate, not a per-line rate.
                fpi.SetFinGridAmount(rowNo, ll.DebitCredit, ll.FCAmount, info.ConvRate, 0);
                fpi.Currency.SetValue(Currency);
                fpi.ChequeNo = ll.ChequeNo;
                fpi.ReferalBank = ll.BankRef.name;
                fpi.Benificiery = ll.Benificiery;
                fpi.Narration = ll.Narration;
                fpi.LedgerAttributes = ll.Attribute;
                // The party is named as contra even when no separate party row is written for this
                // line.
                fpi.ContraLedger.CopyFrom(AgainstOnlyParty);

                // With EACH_AGAINST_REF every detail line gets its own opposite-side party row for
                // the same amount. Each pair balances on its own, and the two rows name each other
                // as contra.
                if (info.PostingOption == LANRERIAPostingOption.EACH_AGAINST_REF)
                {
                    fpi = GetFinGridRowWith(lstPosting, AgainstOnlyParty, LANRERIAConvert.ToGuid(Currency.id), -1, out rowNo, null);
                    fpi.SetFinGridAmount(rowNo, LANRERIAConvert.ReverseDebitCredit(ll.DebitCredit), ll.FCAmount, info.ConvRate, 0);
                    fpi.Currency.SetValue(Currency);
                    fpi.ChequeNo = ll.ChequeNo;
                    fpi.ReferalBank = ll.BankRef.name;
                    fpi.Benificiery = ll.Benificiery;
                    fpi.Narration = ll.Narration;
                    fpi.LedgerAttributes = ll.Attribute;
                    fpi.ContraLedger.CopyFrom(Ledger);
                }
            }

            // 2. TDS

            if (info.TDSInfo != null)
            {
                // 2A. TDS Posting Entries

                if (info.TDSInfo.TotalTDS != 0)
                {
                    // The deduction rows below are created as new FinPostingInfo objects and
                    // appended directly rather than obtained through GetFinGridRowWith. Each
                    // deduction therefore adds its own rows.
                    rowNo = -1;
                    fpi = new FinPostingInfo();
                    fpi.Ledger.CopyFrom(info.TDSInfo.TDSLedger, info.TDSInfo.TDSSubLedger);
                    // The TDS ledger takes the voucher side, and the party row that follows takes
                    // the opposite side for the same TotalTDS.
                    fpi.SetFinGridAmount(rowNo, AgainstDebitCredit, info.TDSInfo.TotalTDS, info.ConvRate, 0);
                    fpi.Currency.SetValue(Currency);
                    // The narration shows the gross amount converted to base currency with
                    // ConvRate, prefixed by the section name.
                    fpi.Narration = info.TDSInfo.Section.name + " On" + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.GrossAmount, info.ConvRate).ToString();
                    fpi.ChequeNo = string.Empty;
                    fpi.ReferalBank = string.Empty;
                    fpi.Benificiery = string.Empty;
                    fpi.ContraLedger.CopyFrom(AgainstOnlyParty);
                    lstPosting.Add(fpi);


                    // Party side of the TDS pair. Its narration adds the TDS rate after the
                    // converted gross amount.
                    rowNo = -1;
                    fpi = new FinPostingInfo();
                    fpi.Ledger.CopyFrom(AgainstOnlyParty);
                    fpi.SetFinGridAmount(rowNo, LANRERIAConvert.ReverseDebitCredit(AgainstDebitCredit), info.TDSInfo.TotalTDS, info.ConvRate, 0);
                    fpi.Currency.SetValue(Currency);
                    fpi.Narration = "TDS Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.GrossAmount, info.ConvRate).ToString() + " @ " + info.TDSInfo.TDSRate.ToString();
                    fpi.ChequeNo = string.Empty;
                    fpi.ReferalBank = string.Empty;
                    fpi.Benificiery = string.Empty;
                    fpi.ContraLedger.CopyFrom(info.TDSInfo.TDSLedger, info.TDSInfo.TDSSubLedger);
                    lstPosting.Add(fpi);
                }

                // 2B. WCT Posting Entries

                if (info.TDSInfo.WCT.Ded_Amount != 0)
                {
                    // WCT, ESI and PF follow one pattern, each posted only when its deducted
                    // amount is non-zero. The party row goes on the side opposite the voucher, and
                    // the posting GL goes on the voucher side for the same amount. Both rows share
                    // one narration.
                    rowNo = -1;
                    fpi = new FinPostingInfo();
                    fpi.Ledger.CopyFrom(AgainstOnlyParty);
                    fpi.SetFinGridAmount(rowNo, LANRERIAConvert.ReverseDebitCredit(AgainstDebitCredit), info.TDSInfo.WCT.Ded_Amount, info.ConvRate, 0);
                    fpi.Currency.SetValue(Currency);
                    fpi.Narration = "WCT Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.WCT.GrossAmount, info.ConvRate).ToString() + " @ " + info.TDSInfo.WCT.Rate.ToString();
                    fpi.ChequeNo = string.Empty;
                    fpi.ReferalBank = string.Empty;
                    fpi.Benificiery = string.Empty;
                    fpi.ContraLedger.CopyFrom(info.TDSInfo.WCT.PostingGL, info.TDSInfo.WCT.PostingSL);
                    lstPosting.Add(fpi);

                    // Posting-GL side of the WCT pair, with the party as contra.
                    rowNo = -1;
                    fpi = new FinPostingInfo();
                    fpi.Ledger.CopyFrom(info.TDSInfo.WCT.PostingGL, info.TDSInfo.WCT.PostingSL);
                    fpi.SetFinGridAmount(rowNo, AgainstDebitCredit, info.TDSInfo.WCT.Ded_Amount, info.ConvRate, 0);
                    fpi.Currency.SetValue(Currency);
                    fpi.Narration = "WCT Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.WCT.GrossAmount, info.ConvRate).ToString() + " @ " + info.TDSInfo.WCT.Rate.ToString();
                    fpi.ChequeNo = string.Empty;
                    fpi.ReferalBank = string.Empty;
                    fpi.Benificiery = string.Empty;
                    fpi.ContraLedger.CopyFrom(AgainstOnlyParty);
                    lstPosting.Add(fpi);
                }

                // 2C. ESI Posting Entries

                if (info.TDSInfo.ESI.Ded_Amount != 0)
                {
                    // ESI pair, party row first, built the same way as WCT.
                    rowNo = -1;
                    fpi = new FinPostingInfo();
                    fpi.Ledger.CopyFrom(AgainstOnlyParty);
                    fpi.SetFinGridAmount(rowNo, LANRERIAConvert.ReverseDebitCredit(AgainstDebitCredit), info.TDSInfo.ESI.Ded_Amount, info.ConvRate, 0);
                    fpi.Currency.SetValue(Currency);
                    fpi.Narration = "ESI Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.ESI.GrossAmount, info.ConvRate).ToString() + " @ " + info.TDSInfo.ESI.Rate.ToString();
                    fpi.ChequeNo = string.Empty;
                    fpi.ReferalBank = string.Empty;
                    fpi.Benificiery = string.Empty;
                    fpi.ContraLedger.CopyFrom(info.TDSInfo.ESI.PostingGL, info.TDSInfo.ESI.PostingSL);
                    lstPosting.Add(fpi);

                    rowNo = -1;
                    fpi = new FinPostingInfo();
                    fpi.Ledger.CopyFrom(info.TDSInfo.ESI.PostingGL, info.TDSInfo.ESI.PostingSL);
                    fpi.SetFinGridAmount(rowNo, AgainstDebitCredit, info.TDSInfo.ESI.Ded_Amount, info.ConvRate, 0);
                    fpi.Currency.SetValue(Currency);
                    fpi.Narration = "ESI Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.ESI.GrossAmount, info.ConvRate).ToString() + " @ " + info.TDSInfo.ESI.Rate.ToString();
                    fpi.ChequeNo = string.Empty;
                    fpi.ReferalBank = string.Empty;
                    fpi.Benificiery = string.Empty;
                    fpi.ContraLedger.CopyFrom(AgainstOnlyParty);
                    lstPosting.Add(fpi);
                }

                // 2D . PF Posting Entries

                if (info.TDSInfo.PF.Ded_Amount != 0)
                {
                    // PF pair, party row first, built the same way as WCT.
                    rowNo = -1;
                    fpi = new FinPostingInfo();
                    fpi.Ledger.CopyFrom(AgainstOnlyParty);
                    fpi.SetFinGridAmount(rowNo, LANRERIAConvert.ReverseDebitCredit(AgainstDebitCredit), info.TDSInfo.PF.Ded_Amount, info.ConvRate, 0);
                    fpi.Currency.SetValue(Currency);
                    fpi.Narration = "PF Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.PF.GrossAmount, info.ConvRate).ToString() + " @ " + info.TDSInfo.PF.Rate.ToString();
                    fpi.ChequeNo = string.Empty;
                    fpi.ReferalBank = string.Empty;
                    fpi.Benificiery = string.Empty;
                    fpi.ContraLedger.CopyFrom(info.TDSInfo.PF.PostingGL, info.TDSInfo.PF.PostingSL);
                    lstPosting.Add(fpi);

                    rowNo = -1;
                    fpi = new FinPostingInfo();
                    fpi.Ledger.CopyFrom(info.TDSInfo.PF.PostingGL, info.TDSInfo.PF.PostingSL);
                    fpi.SetFinGridAmount(rowNo, AgainstDebitCredit, info.TDSInfo.PF.Ded_Amount, info.ConvRate, 0);
                    fpi.Currency.SetValue(Currency);
                    fpi.Narration = "PF Deducted On " + LANRERIAConvert.ToBaseCurrency(info.TDSInfo.PF.GrossAmount, info.ConvRate).ToString() + " @ " + info.TDSInfo.PF.Rate.ToString();
                    fpi.ChequeNo = string.Empty;
                    fpi.ReferalBank = string.Empty;
                    fpi.Benificiery = string.Empty;
                    fpi.ContraLedger.CopyFrom(AgainstOnlyParty);
                    lstPosting.Add(fpi);
                }
            }
            
            // All rows, including those appended without GetFinGridRowWith, are handed over
            // together in the order they were built.
            return FinalizePostingGrid(apiData, info.CommonInfo, lstPosting, lstSetData, "");
            
        }

        #region Utility Methods

        /// <summary>
        /// Builds a party ledger. The party and sub-party are set from the arguments, and the GL is
        /// taken from the party master record. The name is also replaced by the master record's
        /// name when one is found.
        /// </summary>
        internal static LANRERIALedger GetPartyLedger(APIExtendedData apiData, IDName Party, IDName SubParty, out string strErrorInfo)
        {
            strErrorInfo = "";
            LANRERIALedger ledger = new LANRERIALedger();
            // The party id is stored before the lookup because the master lookup reads it back
            // from ledger.Party_SubLedger.id.
            ledger.Party_SubLedger.SetValue(Party);
            ledger.SubParty.SetValue(SubParty);
            LANRERIAWebBusinessPartnerMasterInfo partyInfo = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, ledger.Party_SubLedger.id, out strErrorInfo);
            // No master record means the ledger is returned without a GL, and strErrorInfo holds
            // whatever the lookup reported.
            if (partyInfo == null)
            {
                return ledger;
            }
            // The party's control GL becomes the ledger, so posting rows for this party land on
            // that GL with the party as sub-account.
            ledger.Ledger.SetValue(partyInfo.GL);
            ledger.Party_SubLedger.name = partyInfo.CommonInfo.Name;
            return ledger;
        }

        /// <summary>
        /// Turns posting rows into query strings in listQuery. Unless AvoidDelete is set, a delete
        /// of the voucher's existing transaction rows comes first, and then one save query follows
        /// per row. The delete must precede the saves in listQuery; otherwise a re-save would
        /// remove the rows just added.
        /// </summary>
        private static void SaveInDB(APIExtendedData apiData, LANRERIAWebTransactionCommonInfo CommonInfo, List<FinPostingInfo> lstPosting, List<string> listQuery, out string strErrorInfo, bool AvoidDelete = false)
        {
            strErrorInfo = "";

            // Serial numbers start at 1 and follow list order. Three rows get 1, 2 and 3.
            int serialNo = 1;
            // A single rate for the voucher date is fetched once and written on every row
            // alongside each row's own ConversionRate.
            double currencyRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate), out strErrorInfo);

            // AvoidDelete lets a caller append rows to a voucher whose earlier rows must stay.
            if (AvoidDelete == false)
            {
                listQuery.Add(FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.DeleteEtTransactionMaster, new object[] { CommonInfo.ID }));
            }
            
            foreach (FinPostingInfo fpi in lstPosting)
            {
                // Whether the row's GL and its contra GL are party ledgers decides which columns
                // receive the Party_SubLedger id below.
                bool isCreditLedgerParty = LANRERIAWebGenericUtility.ISParty(apiData, fpi.Ledger.Ledger.id, out strErrorInfo);
                bool isContraLedgerParty = LANRERIAWebGenericUtility.ISParty(apiData, fpi.ContraLedger.Ledger.id, out strErrorInfo);

                // The positions in this array match the parameter list in the SetDataInfo overload
                // below. A column added to one should go at the same position in the other. On a
                // party GL, the Party_SubLedger id fills the party column, the sub-party fills the
                // next, and the sub-ledger column is Guid.Empty. On a non-party GL, the same id
                // fills the sub-ledger column instead. The credit flag is 1 for Credit and 0
                // otherwise, and Division and Branch fall back to CommonInfo when the row's own id
                // is not a valid GUID.
                object[] arg = new object[] 
                {
                    Guid.NewGuid(),
                    CommonInfo.ID,
                    fpi.DetailID,
                    serialNo,
                    LANRERIAValidateData.IsValidGUID(fpi.Division.id) ? fpi.Division.id : CommonInfo.Division.id,
                    LANRERIAValidateData.IsValidGUID(fpi.Branch.id) ? fpi.Branch.id : CommonInfo.Branch.id,
                    CommonInfo.VType.GetHashCode(),
                    CommonInfo.VNo.Prefix,
                    CommonInfo.VNo.DirectAlphaNumericNumber,
                    CommonInfo.VNo.Suffix,
                    CommonInfo.VDate,
                    fpi.Ledger.Ledger.id,
                    isCreditLedgerParty ? Guid.Empty : LANRERIAConvert.ToGuid(fpi.Ledger.Party_SubLedger.id),
                    isCreditLedgerParty ? LANRERIAConvert.ToGuid(fpi.Ledger.Party_SubLedger.id) : Guid.Empty,
                    isCreditLedgerParty ? LANRERIAConvert.ToGuid(fpi.Ledger.SubParty.id) : Guid.Empty,
                    fpi.Amount,
                    (fpi.DebitCredit == LANRERIADebitCreditMode.Credit ? 1 : 0),
                    fpi.ChequeNo,
                    fpi.ClearingDate,
                    fpi.ReferalBank,
                    fpi.Benificiery,
                    fpi.Narration,
                    fpi.Currency.id,
                    fpi.ConversionRate,
                    fpi.CurAmount,
                    currencyRate,
                    fpi.ContraLedger.Ledger.id,
                    isContraLedgerParty ? Guid.Empty: LANRERIAConvert.ToGuid(fpi.ContraLedger.Party_SubLedger.id),
                    isContraLedgerParty ? LANRERIAConvert.ToGuid(fpi.ContraLedger.Party_SubLedger.id) : Guid.Empty,
                    isContraLedgerParty ? LANRERIAConvert.ToGuid(fpi.ContraLedger.SubParty.id) : Guid.Empty,
                    fpi.LedgerAttributes.Employee.id,
                    fpi.LedgerAttributes.Attribute1.id,
                    fpi.LedgerAttributes.Attribute2.id,
                    fpi.LedgerAttributes.Attribute3.id,
                    fpi.LedgerAttributes.Attribute4.id,
                    fpi.LedgerAttributes.Attribute5.id,
                    fpi.LedgerAttributes.Attribute6.id,
                    fpi.LedgerAttributes.Attribute7.id,
                    fpi.LedgerAttributes.Attribute8.id,
                    fpi.LedgerAttributes.Attribute9.id,
                    fpi.LedgerAttributes.Attribute10.id,
                    fpi.AgainstOrder.id,
                    CommonInfo.VNo.CombineVoucherNumber,
                    CommonInfo.VoucherProcessVariables.FinancialExcludeStatus.GetHashCode(),
                    fpi.RefNo,
                    fpi.RefDate,
                    fpi.RetentionDueDate
                };

                // Each row gets a fresh Guid.NewGuid key as its first value, so saving the same
                // list twice yields different row keys.
                listQuery.Add(FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.SaveEtTransactionMaster, arg)); 
                serialNo++;
            }
        }

        /// <summary>
        /// Same mapping as the query-string overload, but each value is wrapped in a typed
        /// QueryParamML inside a MySQL SetDataInfo added to lstSetData. The delete entry, when
        /// written, again precedes the saves.
        /// </summary>
        private static void SaveInDB(APIExtendedData apiData, LANRERIAWebTransactionCommonInfo CommonInfo, List<FinPostingInfo> lstPosting, List<SetDataInfo> lstSetData, out string strErrorInfo, bool AvoidDelete = false)
        {
            strErrorInfo = "";

            int serialNo = 1;
            double currencyRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate), out strErrorInfo);

            // The delete takes only the voucher ID as a GUID parameter, so it targets all rows
            // saved for that voucher.
            if (AvoidDelete == false)
            {
                lstSetData.Add(new SetDataInfo(DatabaseType.DBI_MYSQL, 
                                                FCADBQueries.LANRERIASetQuerySubType.DeleteEtTransactionMaster, 
                                                new QueryParamML[] { new QueryParamML(ParamTypeML.GUID, CommonInfo.ID, 0) }));
            }

            foreach (FinPostingInfo fpi in lstPosting)
            {
                // As in the other overload, the party check on each GL decides whether the
                // Party_SubLedger id goes to the party columns or the sub-ledger column.
                bool isCreditLedgerParty = LANRERIAWebGenericUtility.ISParty(apiData, fpi.Ledger.Ledger.id, out strErrorInfo);
                bool isContraLedgerParty = LANRERIAWebGenericUtility.ISParty(apiData, fpi.ContraLedger.Ledger.id, out strErrorInfo);

                // The contra party columns here pass the raw id or null for the unused slot. The
                // other overload passes ToGuid values or Guid.Empty for those columns.
                lstSetData.Add(new SetDataInfo(DatabaseType.DBI_MYSQL,
                                FCADBQueries.LANRERIASetQuerySubType.SaveEtTransactionMaster,
                                new QueryParamML[]
                                {
                                    new QueryParamML(ParamTypeML.GUID,Guid.NewGuid(), 0),
                                    new QueryParamML(ParamTypeML.GUID,CommonInfo.ID,0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.DetailID,0),
                                    new QueryParamML(ParamTypeML.INT,serialNo,0),
                                    new QueryParamML(ParamTypeML.GUID,LANRERIAValidateData.IsValidGUID(fpi.Division.id) ? fpi.Division.id : CommonInfo.Division.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,LANRERIAValidateData.IsValidGUID(fpi.Branch.id) ? fpi.Branch.id : CommonInfo.Branch.id, 0),
                                    new QueryParamML(ParamTypeML.INT,CommonInfo.VType.GetHashCode(), 0),
                                    new QueryParamML(ParamTypeML.STRING,CommonInfo.VNo.Prefix, 0),
                                    new QueryParamML(ParamTypeML.INT,CommonInfo.VNo.DirectAlphaNumericNumber, 0),
                                    new QueryParamML(ParamTypeML.STRING,CommonInfo.VNo.Suffix, 0),
                                    new QueryParamML(ParamTypeML.DATETIME,CommonInfo.VDate, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.Ledger.Ledger.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,isCreditLedgerParty ? Guid.Empty : LANRERIAConvert.ToGuid(fpi.Ledger.Party_SubLedger.id), 0),
                                    new QueryParamML(ParamTypeML.GUID,isCreditLedgerParty ? LANRERIAConvert.ToGuid(fpi.Ledger.Party_SubLedger.id) : Guid.Empty, 0),
                                    new QueryParamML(ParamTypeML.GUID,isCreditLedgerParty ? LANRERIAConvert.ToGuid(fpi.Ledger.SubParty.id) : Guid.Empty, 0),
                                    new QueryParamML(ParamTypeML.DOUBLE,fpi.Amount, 0),
                                    new QueryParamML(ParamTypeML.INT,(fpi.DebitCredit == LANRERIADebitCreditMode.Credit ? 1 : 0), 0),
                                    new QueryParamML(ParamTypeML.STRING,fpi.ChequeNo, 0),
                                    new QueryParamML(ParamTypeML.DATETIME,fpi.ClearingDate, 0),
                                    new QueryParamML(ParamTypeML.STRING,fpi.ReferalBank, 0),
                                    new QueryParamML(ParamTypeML.STRING,fpi.Benificiery, 0),
                                    new QueryParamML(ParamTypeML.STRING,fpi.Narration, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.Currency.id, 0),
                                    new QueryParamML(ParamTypeML.DOUBLE,fpi.ConversionRate, 0),
                                    new QueryParamML(ParamTypeML.DOUBLE,fpi.CurAmount, 0),
                                    new QueryParamML(ParamTypeML.DOUBLE,currencyRate, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.ContraLedger.Ledger.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,isContraLedgerParty ? null : fpi.ContraLedger.Party_SubLedger.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,isContraLedgerParty ? fpi.ContraLedger.Party_SubLedger.id : null, 0),
                                    new QueryParamML(ParamTypeML.GUID,isContraLedgerParty ? fpi.ContraLedger.SubParty.id : null, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.LedgerAttributes.Employee.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.LedgerAttributes.Attribute1.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.LedgerAttributes.Attribute2.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.LedgerAttributes.Attribute3.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.LedgerAttributes.Attribute4.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.LedgerAttributes.Attribute5.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.LedgerAttributes.Attribute6.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.LedgerAttributes.Attribute7.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.LedgerAttributes.Attribute8.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.LedgerAttributes.Attribute9.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.LedgerAttributes.Attribute10.id, 0),
                                    new QueryParamML(ParamTypeML.GUID,fpi.AgainstOrder.id, 0),
                                    new QueryParamML(ParamTypeML.STRING,CommonInfo.VNo.CombineVoucherNumber, 0),
                                    new QueryParamML(ParamTypeML.INT,CommonInfo.VoucherProcessVariables.FinancialExcludeStatus.GetHashCode(), 0),
                                    new QueryParamML(ParamTypeML.STRING,fpi.RefNo, 0),
                                    new QueryParamML(ParamTypeML.DATETIME,fpi.RefDate, 0),
                                    new QueryParamML(ParamTypeML.DATETIME,fpi.RetentionDueDate, 0)
                                }));
                // The serial advances only after the row's entry is added, so numbering matches
                // the row order in lstPosting.
                serialNo++;
            }
        }
        #endregion
    }
}
