/*
 * Builds double-entry posting grids for point-of-sale documents and hands each grid to
 * FinalizePostingGrid. The four document kinds are invoices and retail returns, alteration
 * advances, alteration deliveries, and payment/receipt slips. Each entry method loads the company
 * base currency, using a conversion rate of 1, and the default-ledger map. It adds FinPostingInfo
 * rows to a local list by calling GetFinGridRowWith and then SetFinGridAmount with the row index
 * that call returned. SaveTenderPosting and GetTenderLedger are shared: tenders are posted to
 * ledgers taken from the tender master, and the total they return is what the caller balances
 * against.
 */
using Integration;
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using LANRERIAIntUserControl;

namespace SyreZa
{
  internal static partial class LANRERIAWebFinancialPosting
    { 

        #region PRIVATE METHODS
        /// <summary>
        /// Posts each tender of a bill to its tender ledger on side PartyDC, appends the rows to
        /// lstPosting, and returns the total posted. Callers use that total as the cash part of a
        /// bill or as the balancing contra amount. A tender's amount is Taken minus Given, so
        /// tendering 500 on a 420 bill with 80 change posts 420. Tenders with a zero net amount, or
        /// whose ledger cannot be resolved, add nothing to the rows or the total.
        /// </summary>
        private static double SaveTenderPosting(APIExtendedData apiData, List<LANRERIAWebTenderDetail> TenderDetail, LANRERIADebitCreditMode PartyDC, IDName Currency, IDName Party, IDName SubParty, double ConvRate,
            List<FinPostingInfo> lstPosting)
        {
            // A null or empty tender list posts nothing and returns 0.
            if (TenderDetail == null || TenderDetail.Count <= 0) return 0;
            string ErrorMsg = "";
            FinPostingInfo row = null;
            int intRow = -1;

            double Amount = 0;

            foreach (var tender in TenderDetail)
            {
                double Val = tender.Taken - tender.Given;
                if (Val == 0) continue;
                LANRERIALedger tlg = GetTenderLedger(apiData, tender);
                if (tlg == null) continue;
                // A part-payment cheque that carries advance-order lines is split per order. Each
                // row's amount comes from those lines, so the Taken minus Given value computed
                // above is not used for such a tender.
                if (tender.TenderType == LANRERIATenderType.PartPayment_Cheque && tender.AdvanceOrderDetail != null && tender.AdvanceOrderDetail.Count > 0)
                {
                    // Index of the advance-payments attribute configured on the tender ledger.
                    // When it is 0, the rows below get no order attribute.
                    var aoo = FWDataFunctions.GetLedgerAttributeIndex(apiData, LANRERIADocumentBased.AdvancePayments, LANRERIAConvert.ToGuid(tlg.Ledger.id), out ErrorMsg);
                    foreach (var aod in tender.AdvanceOrderDetail)
                    {
                        Val = aod.Amount;
                        if (Val == 0) continue;
                        LANRERIAWebAttributes atts = new LANRERIAWebAttributes();
                        // Tags the row with the advance order, so each order's share sits on its
                        // own attribute set.
                        if (aoo != 0) atts.SetAttribute(aoo, new IDName(aod.Order.id, aod.Order.name));
                        // Party and sub-party are written onto the tender ledger object before the
                        // row is requested, so they travel with the ledger into GetFinGridRowWith.
                        // The plain-tender branch below does not set them.
                        tlg.Party_SubLedger.SetValue(Party);
                        tlg.SubParty.SetValue(SubParty);
                        // The row is requested with the order attributes, and its amount is then
                        // set through the index returned in intRow.
                        row = GetFinGridRowWith(lstPosting, tlg, LANRERIAConvert.ToGuid(Currency.id), atts, 1, out intRow);
                        row.SetFinGridAmount(intRow, PartyDC, Val, ConvRate, 0);
                        row.LedgerAttributes.CopyFrom(atts);
                        Amount += Val;
                        row.Currency.SetValue(Currency);
                        row.ChequeNo = tender.ChequeNo;
                        row.ReferalBank = tender.Bank.name;
                        row.Benificiery = string.Empty;
                        row.ContraLedger = new LANRERIALedger();
                    }
                    
                }
                else
                {
                    // Plain tender: one row on the tender ledger, without attributes, for the full
                    // net amount.
                    row = GetFinGridRowWith(lstPosting, tlg, LANRERIAConvert.ToGuid(Currency.id), 1, out intRow);
                    row.SetFinGridAmount(intRow, PartyDC, Val, ConvRate, 0);
                    Amount += Val;
                    row.Currency.SetValue(Currency);
                    row.ChequeNo = tender.ChequeNo;
                    row.ReferalBank = tender.Bank.name;
                    row.Benificiery = string.Empty;
                    row.ContraLedger = new LANRERIALedger();
                }
            }

            return Amount;
        }

        /// <summary>
        /// Posts a POS invoice or retail return in a fixed order. First come tenders for cash
        /// bills, then the unpaid balance split over items on the party ledger. After that come
        /// item sales values, separate-ledger charges, GST components and the round-off. All rows
        /// go into one grid that FinalizePostingGrid completes.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_POSInvoice(APIExtendedData apiData, LANRERIAWebPOSInvoiceInfo info, List<SetDataInfo> lstSetData)
        {
            string ErrorMsg = string.Empty;
            // A null document returns Success with a message rather than an error code. A held
            // bill returns DataNotFound and posts nothing.
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "data is NULL");

            if (info.HoldBill) return new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotFound, "");

                LANRERIAServiceRetObject objret = new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "Error");
            FCANCompanyDivisionSetup CompanyDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrorMsg);
            // If the company setup cannot be loaded, the method ends here and returns its message
            // under Success status.
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ErrorMsg);
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> ledgers = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out ErrorMsg);
            List<FinPostingInfo> FinGridRows = new List<FinPostingInfo>();
            FinPostingInfo FinGridRow = null;
            Guid CurrencyID = LANRERIAConvert.ToGuid(CompanyDivSetup.General.BaseCurrencyID);
            string CurrencyName = CompanyDivSetup.General.BaseCurrencyName;
            double ConvRate = 1;
            int intRow = -1;
            // DC is the party side for this voucher type. Tender and party rows use DC, while
            // sales, charge, tax and round-off rows use its reverse, which is how the grid
            // balances.
            LANRERIADebitCreditMode DC = LANRERIAConvert.GetPartyDebitCreditForInventoryVouchers(info.CommonInfo.VType);
            LANRERIALedger LarLedger = null;
            LANRERIAWebBusinessPartnerMasterInfo PartyInfo = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, info.POSParty.id, out ErrorMsg);

            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> BillingSetup = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, info.CommonInfo.VType, out ErrorMsg);
            InvoiceType invoicetype = 0;
            List<LANRERIAApplicationClass.CommonAttribute> ComAttList = null;
            LANRERIALedger SalesLedger = new LANRERIALedger();
            // The default-ledger map is read by indexer, so it must contain SalesAccount and,
            // further down, RoundOffLedgerID. A missing key throws KeyNotFoundException.
            SalesLedger.CopyFrom(ledgers[LANRERIADefaultLedger.SalesAccount]);
            int RoundOff = 2;
            LANRERIATaxInclusiveExclusive TaxSettingsInvRate = 0;

            // Without a BillAmount entry in the billing setup, TaxSettingsInvRate stays 0 and is
            // passed as 0 to GetSalePurchaseValue.
            if (BillingSetup != null && BillingSetup.ContainsKey(LANRERIAMiscCharges.BillAmount))
            {
                RoundOff = BillingSetup[LANRERIAMiscCharges.BillAmount].RoundOff.GetHashCode();
                TaxSettingsInvRate = BillingSetup[LANRERIAMiscCharges.BillAmount].InclusiveInRate ? LANRERIATaxInclusiveExclusive.Inclusive : LANRERIATaxInclusiveExclusive.Exclusive;
            }

            string AttIDProduct1 = string.Empty, AttIDProduct2 = string.Empty, AttIDProduct3 = string.Empty, AttIDProduct4 = string.Empty;
            double CashAmount = 0;
            double AmtUpdated = 0;
            double AmtToban = 0;

            LarLedger = new LANRERIALedger();
            // Ledger of the POS party. It takes the unpaid balance and is the contra ledger for
            // every income, charge, tax and round-off row.
            LANRERIALedger posp_glledger = GetPartyLedger(apiData, info.POSParty, null, out ErrorMsg);
            // For a retail sales return whose document setup has SalesReturnAsTenderCredit set,
            // the party ledger is replaced by the default POS sales-return tender-credit ledger.
            // Because of the &&, the document setup is read only for returns.
            if (info.CommonInfo.VType == LANRERIAMenuMaster.SalesRetail_Return && LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrorMsg).SalesReturnAsTenderCredit == LANRERIAYesNo.Yes)
            {
                posp_glledger.CopyFrom(ledgers[LANRERIADefaultLedger.POSSalesReturnTenderCreditLedger]);
            }

            // Tenders are posted only for cash bills. For credit bills CashAmount stays 0, so the
            // whole bill amount is spread to the party ledger below.
            if (info.CashCredit == FCAPOSCashCredit.Cash)                 
                CashAmount = SaveTenderPosting(apiData, info.TenderDetail, DC, new IDName(CurrencyID.ToString(), CurrencyName), posp_glledger.Party_SubLedger, posp_glledger.SubParty, ConvRate, FinGridRows);

            // Denominator for the proportional split of the unpaid balance, taken from the
            // item-detail total for the BilledQty column.
            double TotAmount = LANRERIAWebGenericUtility.GetItemDetailTotal(info.Detail, ItemEnumGrid.BilledQty);
            // Whatever part of the bill amount the tenders did not cover goes to the party ledger,
            // split across items, with each item's sales GL as contra.
            if (info.BillingInfo.BillAmount - CashAmount != 0)
            {
                foreach (var item in info.Detail)
                {
                    LANRERIALedger ledger = GetSalesPurchaseGL(apiData, info.CommonInfo.VType, info.POSParty.id, item, posp_glledger, invoicetype, out ErrorMsg);
                    if (ledger == null) continue;

                    // An item whose ID matches the last detail row takes the remainder still
                    // unallotted. That way the shares add up to exactly the balance, despite
                    // fractions in the proportional shares. For example, 100 split as 33.33 and
                    // 33.33 leaves 33.34 for the last item.
                    if (item.ID == info.Detail[info.Detail.Count - 1].ID)
                    {
                        AmtToban = info.BillingInfo.BillAmount - CashAmount - AmtUpdated;
                    }
                    else
                    {
                        if (item.BillingInfo.ClaimedAmount == 0)
                        {
                            AmtToban = info.BillingInfo.BillAmount - CashAmount;
                        }
                        else
                        {
                            // Proportional share of the balance: a balance of 300 with a claimed
                            // amount of 50 and a TotAmount of 150 gives 100.
                            AmtToban = (info.BillingInfo.BillAmount - CashAmount) * (item.BillingInfo.ClaimedAmount / TotAmount);
                        }
                    }

                    if (AmtToban == 0) continue;
                    // Running total of what has been allotted so far; only the last-item remainder
                    // reads it.
                    AmtUpdated += AmtToban;

                    ComAttList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(posp_glledger.Ledger.id), LANRERIAConvert.ToGuid(item.Item.id), item, out ErrorMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    // Party rows are requested with the item's common attributes, so items with
                    // different attributes are kept apart.
                    FinGridRow = GetFinGridRowWith(FinGridRows, posp_glledger, CurrencyID, ComAttList, 1, out intRow, string.Empty, string.Empty, string.Empty, null);
                    FinGridRow.SetFinGridAmount(intRow, DC, AmtToban, ConvRate, 0);
                    FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
                    FinGridRow.ChequeNo = string.Empty;
                    FinGridRow.ReferalBank = string.Empty;
                    FinGridRow.Benificiery = string.Empty;
                    FinGridRow.ContraLedger.CopyFrom(ledger);
                    FinGridRow.SetCommonAttributeInRow(ComAttList);

                }
            }

            double ExpenseAmt = info.BillingInfo.BillAmount - CashAmount;
            foreach (var item in info.Detail)
            {
                // Starts at the base rate of 1 and is replaced by an earlier rate only when
                // currency fluctuation posting applies.
                double UsedRate = ConvRate;
                if (IsCurrencyFluctuationPostionRequired(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(CurrencyID), invoicetype, out ErrorMsg))
                {
                    // An item linked to a previous detail reuses that detail's conversion rate. A
                    // result of 0 falls back to ConvRate.
                    Guid PreviousDetailID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(item.LinkageInfo.DetailID);
                    if (PreviousDetailID != Guid.Empty)
                    {

                        UsedRate = GetOldConversionRate(apiData, invoicetype, PreviousDetailID, out ErrorMsg);
                        if (UsedRate == 0) UsedRate = ConvRate;

                    }
                }
                LarLedger = GetSalesPurchaseGL(apiData, info.CommonInfo.VType, info.POSParty.id, item, posp_glledger, invoicetype, out ErrorMsg);
                AttIDProduct1 += "'" + LANRERIAConvert.ToGuid(item.ItemSDAttributes.Attribute1.id) + "',";
                AttIDProduct2 += "'" + LANRERIAConvert.ToGuid(item.ItemSDAttributes.Attribute2.id) + "',";
                AttIDProduct3 += "'" + LANRERIAConvert.ToGuid(item.ItemSDAttributes.Attribute3.id) + "',";
                AttIDProduct4 += "'" + LANRERIAConvert.ToGuid(item.ItemSDAttributes.Attribute4.id) + "',";

                // Items without a sales or purchase GL post no sales row.
                if (LarLedger == null) continue;

                // The item's sale value under the inclusive/exclusive tax setting; a value of 0
                // posts nothing.
                AmtToban = GetSalePurchaseValue(apiData, info.CommonInfo.VType, item, info.BillingInfo, out ErrorMsg, TaxSettingsInvRate, invoicetype);
                if (AmtToban == 0) continue;

                ComAttList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(LarLedger.Ledger.id), LANRERIAConvert.ToGuid(item.Item.id), item, out ErrorMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                FinGridRow = GetFinGridRowWith(FinGridRows, LarLedger, CurrencyID, ComAttList, 1, out intRow, string.Empty, string.Empty, string.Empty, null);
                // The base amount is passed explicitly as AmtToban times UsedRate, so 100 at an
                // earlier rate of 1.5 gives 150. The other rows pass 0 here.
                FinGridRow.SetFinGridAmount(intRow, LANRERIAConvert.ReverseDebitCredit(DC), AmtToban, UsedRate, (AmtToban * UsedRate));
                FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
                FinGridRow.ChequeNo = string.Empty;
                FinGridRow.ReferalBank = string.Empty;
                FinGridRow.Benificiery = string.Empty;
                FinGridRow.ContraLedger.CopyFrom(posp_glledger);
                FinGridRow.SetCommonAttributeInRow(ComAttList);
            }

            // Charges whose billing setup sends them to a separate ledger are posted per item on
            // that charge's own posting ledger. BillAmount is never posted in this loop.
            foreach (var item in info.Detail)
            {
                foreach (var charge in BillingSetup.Keys)
                {
                    if (BillingSetup[charge].SeperateLedger != LANRERIAYesNo.Yes || charge == LANRERIAMiscCharges.BillAmount) continue;

                    AmtToban = item.BillingInfo.GetAmount(charge);
                    if (AmtToban == 0) continue;

                    ComAttList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(BillingSetup[charge].PostingLedger.Ledger.id), LANRERIAConvert.ToGuid(item.Item.id), item, out ErrorMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    FinGridRow = GetFinGridRowWith(FinGridRows, BillingSetup[charge].PostingLedger, CurrencyID, ComAttList, 1, out intRow, string.Empty, string.Empty, string.Empty, null);
                    FinGridRow.SetFinGridAmount(intRow, LANRERIAConvert.ReverseDebitCredit(DC), AmtToban, ConvRate, 0);
                    FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
                    FinGridRow.ChequeNo = string.Empty;
                    FinGridRow.ReferalBank = string.Empty;
                    FinGridRow.Benificiery = string.Empty;
                    FinGridRow.ContraLedger.CopyFrom(posp_glledger);
                    FinGridRow.SetCommonAttributeInRow(ComAttList);
                }
            }

            // GST rows: each item with a valid tax code and a non-zero tax amount can post up to
            // three rows, on the GL/SL pairs held in its processing detail.
            foreach (var item in info.Detail)
            {
                string taxcodeid = item.BillingInfo.TaxCode.id;
                if (!LANRERIAValidateData.IsValidGUID(taxcodeid) || item.BillingInfo.TaxAmount == 0) continue;
                LANRERIAWebTaxCodeMasterInfo taxinfo = LANRERIAWebServiceStaticData.GetTaxcodeMasterInfo(apiData, LANRERIAConvert.ToString(taxcodeid), out ErrorMsg);

                // The tax master is used only as an existence check, so an unknown tax code skips
                // the item.
                if (taxinfo == null) continue;

                // i selects the component: 1 is IGST, 2 is CGST and 3 is SGST.
                for (int i = 1; i <= 3; i++)
                {
                    LarLedger = new LANRERIALedger();
                    double val = 0;
                    if (i == 1)
                    {
                        LarLedger.CopyFrom(item.ItemDetailProcess.IGSTGL, item.ItemDetailProcess.IGSTSL);
                        val = item.BillingInfo.IGSTAmount;
                    }
                    else if (i == 2)
                    {
                        LarLedger.CopyFrom(item.ItemDetailProcess.CGSTGL, item.ItemDetailProcess.CGSTSL);
                        val = item.BillingInfo.CGSTAmount;
                    }
                    else if (i == 3)
                    {
                        LarLedger.CopyFrom(item.ItemDetailProcess.SGSTGL, item.ItemDetailProcess.SGSTSL);
                        val = item.BillingInfo.SGSTAmount;
                    }

                    // A component is skipped when its amount is 0 or its ledger ID is empty.
                    if (val == 0 || LANRERIAConvert.ToGuid(LarLedger.Ledger.id) == Guid.Empty) continue;

                    ComAttList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(LarLedger.Ledger.id), LANRERIAConvert.ToGuid(item.Item.id), item, out ErrorMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    FinGridRow = GetFinGridRowWith(FinGridRows, LarLedger, LANRERIAConvert.ToGuid(CompanyDivSetup.General.BaseCurrencyID), ComAttList, 1, out intRow, string.Empty, string.Empty, string.Empty, null);
                    // Tax rows are always in base currency at rate 1, on the side opposite the
                    // party.
                    FinGridRow.SetFinGridAmount(intRow, LANRERIAConvert.ReverseDebitCredit(DC), val, 1, 0);
                    FinGridRow.Currency.SetValue(CompanyDivSetup.General.BaseCurrencyID, CompanyDivSetup.General.BaseCurrencyName);
                    FinGridRow.ChequeNo = string.Empty;
                    FinGridRow.ReferalBank = string.Empty;
                    FinGridRow.Benificiery = string.Empty;
                    FinGridRow.ContraLedger.CopyFrom(posp_glledger);
                    FinGridRow.SetCommonAttributeInRow(ComAttList);
                }
            }

            LarLedger = new LANRERIALedger();
            // The round-off ledger is read even when no round-off is posted, so its key must exist
            // in the map.
            LarLedger.CopyFrom(ledgers[LANRERIADefaultLedger.RoundOffLedgerID]);

            // A round-off of 0 adds no row.
            if (info.BillingInfo.RoundOffValue != 0)
            {
                FinGridRow = GetFinGridRowWith(FinGridRows, LarLedger, CurrencyID, 1, out intRow);
                FinGridRow.SetFinGridAmount(intRow, LANRERIAConvert.ReverseDebitCredit(DC), info.BillingInfo.RoundOffValue, 1, 0);
                FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
                // The narration is built after SetFinGridAmount so that it reads the side the row
                // ended on. The amount shown is converted with ConvRate, which is 1 here.
                FinGridRow.Narration = "Round Off " + FinGridRow.DebitCredit.ToString() + " by " + LANRERIAConvert.ToBaseCurrency(info.BillingInfo.RoundOffValue, ConvRate).ToString();
                FinGridRow.ChequeNo = string.Empty;
                FinGridRow.ReferalBank = string.Empty;
                FinGridRow.Benificiery = string.Empty;
                FinGridRow.ContraLedger.CopyFrom(posp_glledger);
            }

            // The collected rows and lstSetData go to FinalizePostingGrid, and its result is this
            // method's result.
            return FinalizePostingGrid(apiData, info.CommonInfo, FinGridRows, lstSetData, string.Empty);
        }

        /// <summary>
        /// Resolves the posting ledger for a tender from its tender master. Returns null when
        /// TenderMasterID is not a valid GUID or no master is found, and SaveTenderPosting then
        /// skips that tender.
        /// </summary>
        private static LANRERIALedger GetTenderLedger(APIExtendedData apiData, LANRERIAWebTenderDetail TendDetail)
        {
            string ErrorMsg = "";
            object TenderMasterID = TendDetail.TenderMasterID;
            if (!LANRERIAValidateData.IsValidGUID(TenderMasterID)) return null;

            LANRERIAWebTenderTypeMasterInfo TenderMasterInfo = LANRERIAWebServiceStaticData.GetTenderMasterInfo(apiData, LANRERIAConvert.ToString(TenderMasterID), out ErrorMsg);
            if (TenderMasterInfo == null) return null;
            LANRERIALedger GlLedger = new LANRERIALedger();

            LANRERIATenderType tt = TendDetail.TenderType;
            // For CashReceiveAC tenders, the card type picks one of three GL/SL pairs: Card2 uses
            // pair 2, Card3 uses pair 3, and any other card type uses pair 1. Every other tender
            // type uses pair 1.
            if (tt == LANRERIATenderType.CashReceiveAC)
            {
                CardTypeEnum ct = TendDetail.CardType;
                if (ct == CardTypeEnum.Card2)
                    GlLedger.CopyFrom(TenderMasterInfo.PostingGL2, TenderMasterInfo.PostingSL2);
                else if (ct == CardTypeEnum.Card3)
                    GlLedger.CopyFrom(TenderMasterInfo.PostingGL3, TenderMasterInfo.PostingSL3);
                else
                    GlLedger.CopyFrom(TenderMasterInfo.PostingGL1, TenderMasterInfo.PostingSL1);
            }
            else
            {
                GlLedger.CopyFrom(TenderMasterInfo.PostingGL1, TenderMasterInfo.PostingSL1);
            }

            return GlLedger;
        }
        /// <summary>
        /// Posts an alteration advance. The tenders are posted as debits with the document party,
        /// and the POS default cash ledger is credited with the same total so the grid balances.
        /// Advance only decides whether posting happens; the amount posted is the tender total.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_POSAlteration(APIExtendedData apiData, LANRERIAWebPOSAlterationInfo info, List<SetDataInfo> lstSetData)
        {
            string ErrorMsg = string.Empty;
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "data is NULL");

            // With no tenders, or with an advance of 0 or less, the method returns DataNotFound
            // and posts nothing.
            if ((info.TenderDetail == null || info.TenderDetail.Count <= 0) || info.Advance <= 0) return new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotFound, "");

            LANRERIAServiceRetObject objret = new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "Error");
            FCANCompanyDivisionSetup CompanyDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ErrorMsg);
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> ledgers = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out ErrorMsg);
            List<FinPostingInfo> FinGridRows = new List<FinPostingInfo>();
            FinPostingInfo FinGridRow = null;
            Guid CurrencyID = LANRERIAConvert.ToGuid(CompanyDivSetup.General.BaseCurrencyID);
            string CurrencyName = CompanyDivSetup.General.BaseCurrencyName;
            double ConvRate = 1;
            int intRow = -1;

            LANRERIALedger LarLedger = new LANRERIALedger();
            // POSDefaultCashLedger must exist in the default-ledger map, since the indexer throws
            // on a missing key.
            LarLedger.CopyFrom(ledgers[LANRERIADefaultLedger.POSDefaultCashLedger]);


            // The party is passed with an empty sub-party.
            double TotalAmt = SaveTenderPosting(apiData, info.TenderDetail, LANRERIADebitCreditMode.Debit, new IDName(CurrencyID.ToString(), CurrencyName), info.Party, new IDName(), ConvRate, FinGridRows);

            FinGridRow = GetFinGridRowWith(FinGridRows, LarLedger, CurrencyID, 1, out intRow);
            // The credit equals the sum of the tender debits. If every tender was skipped,
            // TotalAmt is 0.
            FinGridRow.SetFinGridAmount(intRow, LANRERIADebitCreditMode.Credit, TotalAmt, ConvRate, 0);
            FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
            return FinalizePostingGrid(apiData, info.CommonInfo, FinGridRows, lstSetData, string.Empty);
        }

        /// <summary>
        /// Posts a payment or receipt slip, moving PaidAmount between the slip's ledger/sub-ledger
        /// and the party, with each row tagged by branch. When the counter's store is a different
        /// branch from the document's, the amount is also routed through the branch's posting
        /// party.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_POSPaymentReceipt(APIExtendedData apiData, LANRERIAWebPOSPaymentReceiptInfo info, List<SetDataInfo> lstSetData)
        {
            string ErrorMsg = string.Empty;
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "data is NULL");

            LANRERIAServiceRetObject objret = new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "Error");

            FCANCompanyDivisionSetup CompanyDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ErrorMsg);

            LANRERIAWebCounterMasterInfo CounterInfo = FWDataFunctions.Display_CounterMaster(apiData, info.Counter.id, out ErrorMsg);
            LANRERIAWebBranchWarehouseMasterInfo BranchInfo = LANRERIAWebServiceStaticData.GetBranchWarehouseMasterInfo(apiData, info.CommonInfo.Branch.id, out ErrorMsg);
            // A counter without a store, or a branch without a posting party, returns DataNotFound
            // and posts nothing.
            if (LANRERIAConvert.ToGuid(CounterInfo.Store.id) == Guid.Empty || LANRERIAConvert.ToGuid(BranchInfo.PostingParty.id) == Guid.Empty) return new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotFound, "");

            Dictionary<LANRERIADefaultLedger, LANRERIALedger> ledgers = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out ErrorMsg);
            List<FinPostingInfo> FinGridRows = new List<FinPostingInfo>();
            FinPostingInfo FinGridRow = null;
            Guid CurrencyID = LANRERIAConvert.ToGuid(CompanyDivSetup.General.BaseCurrencyID);
            string CurrencyName = CompanyDivSetup.General.BaseCurrencyName;
            double ConvRate = 1;
            int intRow = -1;

            LANRERIALedger LarLedger = new LANRERIALedger();
            LarLedger.Ledger.SetValue(info.Ledger);
            LarLedger.Party_SubLedger.SetValue(info.SubLedger);
            // A payment debits the slip ledger, and any other type credits it. Party rows take the
            // opposite side.
            LANRERIADebitCreditMode DC = info.PaymentType == FCAPOSPaymentType.Payment ? LANRERIADebitCreditMode.Debit : LANRERIADebitCreditMode.Credit;

            // Posting-party ledger of the document's branch, used only in the inter-branch case
            // below.
            LANRERIALedger ContraLedger = GetPartyLedger(apiData, BranchInfo.PostingParty, BranchInfo.PostingSubParty, out ErrorMsg);
            LANRERIALedger PartyLedger = GetPartyLedger(apiData, info.Party, null, out ErrorMsg);

            // First party row, on the side opposite DC and tagged with the counter's store.
            FinGridRow = GetFinGridRowWith(FinGridRows, PartyLedger, CurrencyID, 1, out intRow);
            FinGridRow.SetFinGridAmount(intRow, LANRERIAConvert.ReverseDebitCredit(DC), info.PaidAmount, ConvRate, 0);
            FinGridRow.Branch = CounterInfo.Store;
            FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
            FinGridRow.LedgerAttributes = info.CommonInfo.PostingGLLedgerAttributes;

            // Inter-branch case: the branch posting party takes DC at the counter's store, and a
            // further party row on the reverse side is tagged with the document's branch.
            if (LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id) != LANRERIAConvert.ToGuid(CounterInfo.Store.id))
            {
                FinGridRow = GetFinGridRowWith(FinGridRows, ContraLedger, CurrencyID, 1, out intRow);
                FinGridRow.SetFinGridAmount(intRow, DC, info.PaidAmount, ConvRate, 0);
                FinGridRow.Branch = CounterInfo.Store;
                FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
                FinGridRow.LedgerAttributes = info.CommonInfo.PostingGLLedgerAttributes;

                FinGridRow = GetFinGridRowWith(FinGridRows, PartyLedger, CurrencyID, 1, out intRow);
                FinGridRow.SetFinGridAmount(intRow, LANRERIAConvert.ReverseDebitCredit(DC), info.PaidAmount, ConvRate, 0);
                FinGridRow.Branch = info.CommonInfo.Branch;
                FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
                FinGridRow.LedgerAttributes = info.CommonInfo.PostingGLLedgerAttributes;
            }

            // The slip ledger row on DC, tagged with the document's branch. For a payment of 200
            // within one branch, this gives a party credit of 200 and a ledger debit of 200.
            FinGridRow = GetFinGridRowWith(FinGridRows, LarLedger, CurrencyID, 1, out intRow);
            FinGridRow.SetFinGridAmount(intRow, DC, info.PaidAmount, ConvRate, 0);
            FinGridRow.Branch = info.CommonInfo.Branch;
            FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
            FinGridRow.LedgerAttributes = info.CommonInfo.PostingGLLedgerAttributes;

            return FinalizePostingGrid(apiData, info.CommonInfo, FinGridRows, lstSetData, string.Empty);

        }

        /// <summary>
        /// Posts an alteration delivery the same way as an alteration advance: tenders are debited
        /// with the party and the POS default cash ledger is credited with their total. ReceivedNow
        /// only decides whether posting happens.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_POSAlterationDelivery(APIExtendedData apiData, LANRERIAWebPOSAlterationDeliveryInfo info, List<SetDataInfo> lstSetData)
        {
            string ErrorMsg = string.Empty;
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "data is NULL");

            // With no tenders, or with ReceivedNow at 0 or less, the method returns DataNotFound
            // and posts nothing.
            if ((info.TenderDetail == null || info.TenderDetail.Count <= 0) || info.ReceivedNow <= 0) return new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotFound, "");

            LANRERIAServiceRetObject objret = new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "Error");
            FCANCompanyDivisionSetup CompanyDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ErrorMsg);
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> ledgers = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out ErrorMsg);
            List<FinPostingInfo> FinGridRows = new List<FinPostingInfo>();
            FinPostingInfo FinGridRow = null;
            Guid CurrencyID = LANRERIAConvert.ToGuid(CompanyDivSetup.General.BaseCurrencyID);
            string CurrencyName = CompanyDivSetup.General.BaseCurrencyName;
            double ConvRate = 1;
            int intRow = -1;

            LANRERIALedger LarLedger = new LANRERIALedger();
            LarLedger.CopyFrom(ledgers[LANRERIADefaultLedger.POSDefaultCashLedger]);
            
            double TotalAmt = SaveTenderPosting(apiData, info.TenderDetail, LANRERIADebitCreditMode.Debit, new IDName(CurrencyID.ToString(), CurrencyName), info.Party, new IDName(), ConvRate, FinGridRows);

            FinGridRow = GetFinGridRowWith(FinGridRows, LarLedger, CurrencyID, 1, out intRow);
            // The cash credit equals the total that SaveTenderPosting returned, which keeps the
            // grid balanced.
            FinGridRow.SetFinGridAmount(intRow, LANRERIADebitCreditMode.Credit, TotalAmt, ConvRate, 0);
            FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
            return FinalizePostingGrid(apiData, info.CommonInfo, FinGridRows, lstSetData, string.Empty);
        }
        #endregion
    }
}
