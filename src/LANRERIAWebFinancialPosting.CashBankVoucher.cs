/*
 * Builds the double-entry posting grid for cash and bank vouchers and for fixed deposits, then
 * passes the grid to FinalizePostingGrid. For a cash or bank voucher, each detail row gives a
 * FinPostingInfo row on its own ledger plus offsetting rows. These are inter-branch or
 * inter-division party ledgers when the voucher is booked on behalf of another branch or division,
 * a clearing-account row when contra posting is chosen, paired rows for WCT, TDS and cash
 * discount, and one row for currency fluctuation. A consolidated bank option adds a single
 * clearing-account row for the whole voucher after the loop. All rows collect in one list, which
 * GetFinGridRowWith and GetContraLedger also receive.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using static SyreZa.LANRERIAWebServiceStaticData;
using static SyreZa.LANRERIAWebGenericUtility;


namespace SyreZa
{
    internal static partial class LANRERIAWebFinancialPosting
    {
       


        /// <summary>
        /// Turns a cash or bank voucher into posting rows and returns FinalizePostingGrid's result
        /// for them. Branch and division lookups, ledger choices and amounts are worked out per
        /// detail row, and all rows are gathered in gridRows before finalizing.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_CashBankVoucher(APIExtendedData apiData, LANRERIAWebCashBankVoucherInfo info, List<SetDataInfo> lstSetData)
        {
            string errorMessage = "";
            // A null voucher ends at once with an OK-coded result that carries a message, and
            // nothing is posted.
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "data is NULL");

            // These two voucher types are not posted here; the MSSpecialVoucher code sends them
            // back to the caller.
            if ((info.CommonInfo.VType == LANRERIAMenuMaster.MSEducationalDues) || (info.CommonInfo.VType == LANRERIAMenuMaster.MSAucDues))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.MSSpecialVoucher, "");


            
            LANRERIAServiceRetObject response = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            List<FinPostingInfo> gridRows = new List<FinPostingInfo>();
            FinPostingInfo dataGridRow = null;
            LANRERIALedger ledger = new LANRERIALedger();
            int rowNo = -1;

            // The company and division setup is required: its base currency and its rule for
            // treating bank vouchers as journals are read all through the method, so any lookup
            // message stops the posting.
            FCANCompanyDivisionSetup setupInfo = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errorMessage);
            if (!String.IsNullOrWhiteSpace(errorMessage))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, errorMessage);

            Dictionary<LANRERIADefaultLedger, LANRERIALedger> defaultLedger = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out errorMessage);
            // The document setup for this voucher type decides whether on-behalf posting is
            // allowed and whether cash discount postings are skipped.
            FCANDocumentSetupForUse docSetting = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out errorMessage);

            // The base currency with an implied rate of 1 is used only for the currency
            // fluctuation row.
            IDName detailCurrency = new IDName(setupInfo.General.BaseCurrencyID, setupInfo.General.BaseCurrencyName);
            // Overwritten with each detail row's currency and rate inside the loop, and reset to
            // base currency with rate 1 for the consolidated row.
            IDName bankDivCurrency = new IDName(setupInfo.General.BaseCurrencyID, setupInfo.General.BaseCurrencyName);
            double bankDivConversionRate = 1;

            bool postBankDivSideOB = false;
            LANRERIABranchDivisionAccountPosting behalfOfOtherBranchDivision = docSetting.PaymentOnBehalfOfOtherBranchDivision;
            
            // Division-side on-behalf posting needs three things: a document setting that allows
            // division or both, a non-empty on-behalf division, and an on-behalf division that
            // differs from the voucher's own. For example, with setting Both and on-behalf
            // division equal to the voucher division, the flag stays false and the branch check
            // below runs.
            if ((behalfOfOtherBranchDivision == LANRERIABranchDivisionAccountPosting.Book_Keeping_At_Other_Branch_Division || behalfOfOtherBranchDivision == LANRERIABranchDivisionAccountPosting.Both) && LANRERIAConvert.ToGuid(info.OnBehalfOfDivision.id) != Guid.Empty && LANRERIAConvert.ToGuid(info.OnBehalfOfDivision.id) != LANRERIAConvert.ToGuid(info.CommonInfo.Division.id))
                postBankDivSideOB = true; // div posting flag override branch
            bool postBankBranchSideOB = false;
            // The branch check runs only when division-side posting is off, so the two flags are
            // never both true.
            if (!postBankDivSideOB)
            {
                if ((behalfOfOtherBranchDivision == LANRERIABranchDivisionAccountPosting.Book_Keeping_At_Other_Branch || behalfOfOtherBranchDivision == LANRERIABranchDivisionAccountPosting.Both) && LANRERIAConvert.ToGuid(info.OnBehalfOfBranch.id) != Guid.Empty && LANRERIAConvert.ToGuid(info.OnBehalfOfBranch.id) != LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id))
                    postBankBranchSideOB = true;
            }

            // These two are declared outside the loop, so after it they still hold the values set
            // for the last detail row. The consolidated block below reads bankDivisionBankConfig
            // from that state.
            LANRERIALedger bankBranchBankConfig = new LANRERIALedger();
            LANRERIALedger bankDivisionBankConfig = new LANRERIALedger();
            IDName postBranch = new IDName();
            IDName postDivision = new IDName();

            // The voucher's cash/bank ledger and sub-ledger act as the clearing account for contra
            // and consolidated rows.
            LANRERIALedger clearingAc = new LANRERIALedger();
            clearingAc.CopyFrom(info.CBLedger, info.CBSubLedger);

            foreach (LANRERIAWebDocLedgerDetail row in info.Detail)
            {
                // Each detail row carries its own currency and rate, and the bank-side and
                // deduction rows of that row reuse them.
                bankDivCurrency = row.Currency.Clone();
                bankDivConversionRate = row.ConversionRate;

                bool isContra = false;
                // A row counts as contra only when its ledger is of Bank or Cash type and it sits
                // on the side that matches the voucher kind. On payments that is the debit side,
                // on receipts the credit side, and on any other voucher type either side.
                bool isNature = ((row.LedgerUIProperty.LedgerType == LANRERIALedgerType.Bank) || (row.LedgerUIProperty.LedgerType == LANRERIALedgerType.Cash));
                if (info.CommonInfo.VType == LANRERIAMenuMaster.Bank_Payment_Voucher || info.CommonInfo.VType == LANRERIAMenuMaster.Cash_Payment_Voucher)
                {
                    if (row.DebitCredit == LANRERIADebitCreditMode.Debit)
                        isContra = isNature;
                }
                else if (info.CommonInfo.VType == LANRERIAMenuMaster.Bank_Receipt_Voucher || info.CommonInfo.VType == LANRERIAMenuMaster.Cash_Receipt_Voucher)
                {
                    if (row.DebitCredit == LANRERIADebitCreditMode.Credit)
                        isContra = isNature;
                }
                else
                {
                    isContra = isNature;
                }

                LANRERIALedger postingLedgerBankBranch = new LANRERIALedger();
                LANRERIALedger postingLedgerBankDivision = new LANRERIALedger();

                double baseAmt = 0;
                double rowCurrencyAmt = 0;

                // Branch-side on-behalf: party ledgers come from the branch master, and the rows
                // are posted under the on-behalf branch but the voucher's own division.
                if (postBankBranchSideOB)
                {
                    Guid baseBranchID = LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id);
                    IDName onBehalfOfBranch = info.OnBehalfOfBranch.Clone();

                    // When bank vouchers are treated as journals and this is a bank contra row,
                    // the two branches trade places. The on-behalf branch supplies the first party
                    // ledger and the voucher branch becomes the posting branch.
                    if (setupInfo.Finance.UseBankReceiptPaymentAsJournal == LANRERIAYesNo.Yes && (info.CommonInfo.VType == LANRERIAMenuMaster.Bank_Payment_Voucher || info.CommonInfo.VType == LANRERIAMenuMaster.Bank_Receipt_Voucher) && isContra)
                    {
                        baseBranchID = LANRERIAConvert.ToGuid(info.OnBehalfOfBranch.id);
                        onBehalfOfBranch.SetValue(info.CommonInfo.Branch);
                    }
                    // The first branch's posting party ledger becomes the offset for this detail
                    // row at the posting branch.
                    LANRERIAWebBranchWarehouseMasterInfo postingbranchconfig = LANRERIAWebServiceStaticData.GetBranchWarehouseMasterInfo(apiData, LANRERIAConvert.ToString(baseBranchID), out errorMessage);
                    bankBranchBankConfig.CopyFrom(postingbranchconfig.PostingPartyGL, null, postingbranchconfig.PostingParty, postingbranchconfig.PostingSubParty);

                    // The second branch's posting party ledger is the offset for the clearing row
                    // at the voucher's own branch.
                    postingbranchconfig = LANRERIAWebServiceStaticData.GetBranchWarehouseMasterInfo(apiData, onBehalfOfBranch.id, out errorMessage);
                    bankDivisionBankConfig.CopyFrom(postingbranchconfig.PostingPartyGL, null, postingbranchconfig.PostingParty, postingbranchconfig.PostingSubParty);

                    postBranch.SetValue(onBehalfOfBranch);
                    postDivision.SetValue(info.CommonInfo.Division);

                    postingLedgerBankBranch.CopyFrom(bankBranchBankConfig);
                    postingLedgerBankDivision.CopyFrom(bankDivisionBankConfig);
                }
                else if (postBankDivSideOB)
                {
                    // Division-side on-behalf: party ledgers come from the division master. In the
                    // journal contra case both the branch pair and the division pair trade places.
                    Guid baseBranchID = LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id);
                    IDName onBehalfOfBranch = info.OnBehalfOfBranch.Clone();

                    Guid baseDivID = LANRERIAConvert.ToGuid(info.CommonInfo.Division.id);
                    IDName onBehalfOfDiv = info.OnBehalfOfDivision.Clone();

                    if (setupInfo.Finance.UseBankReceiptPaymentAsJournal == LANRERIAYesNo.Yes && (info.CommonInfo.VType == LANRERIAMenuMaster.Bank_Payment_Voucher || info.CommonInfo.VType == LANRERIAMenuMaster.Bank_Receipt_Voucher) && isContra)
                    {
                        baseDivID = LANRERIAConvert.ToGuid(info.OnBehalfOfDivision.id);
                        onBehalfOfDiv.SetValue(info.CommonInfo.Division);

                        baseBranchID = LANRERIAConvert.ToGuid(info.OnBehalfOfBranch.id);
                        onBehalfOfBranch.SetValue(info.CommonInfo.Branch);
                    }
                    // The posting party of the base division becomes the detail row's offset, and
                    // the posting party of the on-behalf division becomes the clearing row's
                    // offset.
                    LANRERIAWebDivisionMasterInfo postingbranchconfig = LANRERIAWebServiceStaticData.GetDivisionInfo(apiData, LANRERIAConvert.ToString(baseDivID), out errorMessage);
                    bankBranchBankConfig.CopyFrom(postingbranchconfig.PostingPartyGL, null, postingbranchconfig.PostingParty, postingbranchconfig.PostingSubParty);

                    postingbranchconfig = LANRERIAWebServiceStaticData.GetDivisionInfo(apiData, onBehalfOfDiv.id, out errorMessage);
                    bankDivisionBankConfig.CopyFrom(postingbranchconfig.PostingPartyGL, null, postingbranchconfig.PostingParty, postingbranchconfig.PostingSubParty);

                    postDivision.SetValue(onBehalfOfDiv);

                    postingLedgerBankBranch.CopyFrom(bankBranchBankConfig);
                    postingLedgerBankDivision.CopyFrom(bankDivisionBankConfig);

                    // The posting division is always the on-behalf one. The branch follows the
                    // on-behalf branch only when the setting is Both; otherwise the voucher's
                    // branch is kept.
                    if (docSetting.PaymentOnBehalfOfOtherBranchDivision == LANRERIABranchDivisionAccountPosting.Both)
                        postBranch.SetValue(onBehalfOfBranch);
                    else
                        postBranch.SetValue(info.CommonInfo.Branch);
                }
                else
                {
                    // With no on-behalf posting, the voucher's own cash/bank ledger is the contra
                    // when it has a valid id.
                    if (LANRERIAValidateData.IsValidGUID(info.CBLedger.id))
                        postingLedgerBankBranch.CopyFrom(info.CBLedger, info.CBSubLedger);
                    else
                        postingLedgerBankBranch = GetContraLedger(gridRows, row.DebitAmount + row.CreditAmount, row.DebitCredit, false);

                    postBranch.SetValue(info.CommonInfo.Branch);
                    postDivision.SetValue(info.CommonInfo.Division);

                    // The clearing row's contra is the detail row's own ledger, with its
                    // sub-ledger, party and sub-party.
                    postingLedgerBankDivision.CopyFrom(row.Ledger, row.SubLedger, row.Party, row.SubParty);
                }


                // The currency fluctuation deduction is taken out of the row's base amount. For
                // example, with debit 1000, credit 0, fluctuation 50, FCAmount 0 and rate 2,
                // baseAmt is 950 and rowCurrencyAmt is 475.
                baseAmt = (row.CreditAmount + row.DebitAmount - row.TDSInfo.CurrencyFluctuation.Ded_Amount);
                rowCurrencyAmt = row.FCAmount;
                // A zero foreign-currency amount means none was entered, so it is derived from the
                // base amount and the row's rate.
                if (rowCurrencyAmt == 0)
                    rowCurrencyAmt = baseAmt / bankDivConversionRate;



                LANRERIALedger ledgerCbBranch = new LANRERIALedger();
                ledgerCbBranch.CopyFrom(row.Ledger, row.SubLedger, row.Party, row.SubParty);


                bool postJournalEntry = true;

                // When bank receipts and payments are treated as journals, no clearing-account
                // rows are posted for this row, and the consolidated block after the loop is
                // skipped too.
                if (setupInfo.Finance.UseBankReceiptPaymentAsJournal == LANRERIAYesNo.Yes && (info.CommonInfo.VType == LANRERIAMenuMaster.Bank_Payment_Voucher || info.CommonInfo.VType == LANRERIAMenuMaster.Bank_Receipt_Voucher))
                {
                    postJournalEntry = false;
                }

                // The first row posts the detail ledger on the row's own side, in the row's
                // currency, with the row's attribute, against the contra chosen above.
                dataGridRow = GetFinGridRowWith(gridRows, ledgerCbBranch, LANRERIAConvert.ToGuid(row.Currency.id), row.Attribute, 1, out rowNo, postingLedgerBankBranch);
                dataGridRow.DetailID = row.ID;
                dataGridRow.Branch.SetValue(postBranch);
                dataGridRow.Division.SetValue(postDivision);
                // The rate passed here is worked back from net base amount over currency amount.
                // In the example above that is 950 / 475 = 2. With FCAmount 10 entered it would be
                // 95, so the entered foreign amount controls the effective rate.
                dataGridRow.SetFinGridAmount(rowNo, row.DebitCredit, rowCurrencyAmt, ((row.CreditAmount + row.DebitAmount) - row.TDSInfo.CurrencyFluctuation.Ded_Amount) / rowCurrencyAmt, 0);
                dataGridRow.Currency.SetValue(row.Currency);
                dataGridRow.ChequeNo = row.ChequeNo;
                dataGridRow.ClearingDate = row.ClearingDate;
                dataGridRow.ReferalBank = row.BankRef.name;
                dataGridRow.Benificiery = row.Benificiery;
                dataGridRow.ContraLedger.CopyFrom(postingLedgerBankBranch);
                dataGridRow.Narration = row.Narration;
                dataGridRow.AgainstOrder.SetValue(row.AgainstOrder);
                dataGridRow.LedgerAttributes.CopyFrom(row.Attribute);



                // From here on the base amount is gross again, without the fluctuation deduction.
                baseAmt = row.CreditAmount + row.DebitAmount;
                // On-behalf posting offsets the detail row with the first party ledger on the
                // opposite side, under the same posting branch and division, and passes the gross
                // base amount explicitly.
                if (postBankBranchSideOB || postBankDivSideOB)
                {
                    dataGridRow = GetFinGridRowWith(gridRows, bankBranchBankConfig, LANRERIAConvert.ToGuid(bankDivCurrency.id), -1, out rowNo, ledgerCbBranch);
                    dataGridRow.DetailID = row.ID;
                    dataGridRow.Branch.SetValue(postBranch);
                    dataGridRow.Division.SetValue(postDivision);
                    dataGridRow.SetFinGridAmount(rowNo, LANRERIAConvert.ReverseDebitCredit(row.DebitCredit), rowCurrencyAmt, bankDivConversionRate, baseAmt);
                    dataGridRow.Currency.SetValue(bankDivCurrency);
                    dataGridRow.ChequeNo = row.ChequeNo;
                    dataGridRow.ClearingDate = row.ClearingDate;
                    dataGridRow.ReferalBank = row.BankRef.name;
                    dataGridRow.Benificiery = row.Benificiery;
                    dataGridRow.ContraLedger.CopyFrom(ledgerCbBranch);
                    dataGridRow.Narration = row.Narration;
                    dataGridRow.AgainstOrder.SetValue(row.AgainstOrder);
                }
                // With bank-and-contra posting, the clearing account takes the opposite side of
                // the detail row at the voucher's own branch and division, using the voucher's
                // cash/bank attributes.
                if (info.BankPosting == LANRERIAPostingOption.BankAndContra && postJournalEntry)
                {
                    dataGridRow = GetFinGridRowWith(gridRows, clearingAc, LANRERIAConvert.ToGuid(bankDivCurrency.id), 1, out rowNo, postingLedgerBankDivision);
                    dataGridRow.DetailID = row.ID;
                    dataGridRow.Branch.SetValue(info.CommonInfo.Branch);
                    dataGridRow.Division.SetValue(info.CommonInfo.Division);
                    dataGridRow.SetFinGridAmount(rowNo, LANRERIAConvert.ReverseDebitCredit(row.DebitCredit), rowCurrencyAmt, bankDivConversionRate, baseAmt);
                    dataGridRow.Currency.SetValue(bankDivCurrency);
                    dataGridRow.ChequeNo = row.ChequeNo;
                    dataGridRow.ClearingDate = row.ClearingDate;
                    dataGridRow.ReferalBank = row.BankRef.name;
                    dataGridRow.Benificiery = row.Benificiery;
                    dataGridRow.ContraLedger.CopyFrom(postingLedgerBankDivision);
                    dataGridRow.Narration = row.Narration;
                    dataGridRow.AgainstOrder.SetValue(row.AgainstOrder);
                    dataGridRow.LedgerAttributes = info.CBAttribute;

                    // On-behalf posting balances that clearing row at the voucher's branch with
                    // the second party ledger on the detail row's own side.
                    if (postBankBranchSideOB || postBankDivSideOB)
                    {
                        dataGridRow = GetFinGridRowWith(gridRows, bankDivisionBankConfig, LANRERIAConvert.ToGuid(bankDivCurrency.id), -1, out rowNo, clearingAc);
                        dataGridRow.DetailID = row.ID;
                        dataGridRow.Branch.SetValue(info.CommonInfo.Branch);
                        dataGridRow.Division.SetValue(info.CommonInfo.Division);
                        dataGridRow.SetFinGridAmount(rowNo, row.DebitCredit, rowCurrencyAmt, bankDivConversionRate, baseAmt);
                        dataGridRow.Currency.SetValue(bankDivCurrency);
                        dataGridRow.ChequeNo = row.ChequeNo;
                        dataGridRow.ReferalBank = row.BankRef.name;
                        dataGridRow.Benificiery = row.Benificiery;
                        dataGridRow.ContraLedger.CopyFrom(clearingAc);
                        dataGridRow.Narration = row.Narration;
                    }
                }

                // Deduction rows post the party on this side. For a party ledger, when
                // CreditorCreditedDebtorsDebited holds for the row's side and its group nature,
                // the side is reversed.
                LANRERIADebitCreditMode tdsDebitCredit = row.DebitCredit;
                if (row.LedgerUIProperty.IsParty)
                {
                    if (LANRERIAConvert.CreditorCreditedDebtorsDebited(row.DebitCredit, row.LedgerUIProperty.LedgerGroupNature))
                        tdsDebitCredit = LANRERIAConvert.ReverseDebitCredit(row.DebitCredit);
                }

                LANRERIALedger postingLedger = null;

                // WCT is posted as an equal pair only for party ledgers with a non-zero deduction
                // and a valid posting ledger. The WCT ledger takes the side opposite the party,
                // and the party ledger takes tdsDebitCredit.
                if ((row.LedgerUIProperty.IsParty) && (row.TDSInfo.WCT.Ded_Amount != 0) && LANRERIAValidateData.IsValidGUID(row.TDSInfo.WCT.PostingGL.id))
                {
                    postingLedger = new LANRERIALedger();
                    postingLedger.CopyFrom(row.TDSInfo.WCT.PostingGL, row.TDSInfo.WCT.PostingSL);

                    dataGridRow = GetFinGridRowWith(gridRows, postingLedger, LANRERIAConvert.ToGuid(bankDivCurrency.id), 1, out rowNo, ledgerCbBranch);
                    dataGridRow.DetailID = row.ID;
                    dataGridRow.Branch.SetValue(postBranch);
                    dataGridRow.Division.SetValue(postDivision);
                    dataGridRow.SetFinGridAmount(rowNo, LANRERIAConvert.ReverseDebitCredit(tdsDebitCredit), row.TDSInfo.WCT.Ded_Amount, bankDivConversionRate, 0);
                    dataGridRow.Currency.SetValue(bankDivCurrency);
                    dataGridRow.ChequeNo = row.ChequeNo;
                    dataGridRow.ReferalBank = row.BankRef.name;
                    dataGridRow.Benificiery = row.Benificiery;
                    dataGridRow.ContraLedger.CopyFrom(ledgerCbBranch);
                    dataGridRow.Narration = row.Narration;

                    // The party half of the WCT pair reuses the detail ledger and names the WCT
                    // ledger as its contra, so both halves point at each other.
                    dataGridRow = GetFinGridRowWith(gridRows, ledgerCbBranch, LANRERIAConvert.ToGuid(bankDivCurrency.id), 1, out rowNo, postingLedger);
                    dataGridRow.DetailID = row.ID;
                    dataGridRow.Branch.SetValue(postBranch);
                    dataGridRow.Division.SetValue(postDivision);
                    dataGridRow.SetFinGridAmount(rowNo, tdsDebitCredit, row.TDSInfo.WCT.Ded_Amount, bankDivConversionRate, 0);
                    dataGridRow.Currency.SetValue(bankDivCurrency);
                    dataGridRow.ChequeNo = row.ChequeNo;
                    dataGridRow.ReferalBank = row.BankRef.name;
                    dataGridRow.Benificiery = row.Benificiery;
                    dataGridRow.ContraLedger.CopyFrom(postingLedger);
                    dataGridRow.Narration = row.Narration;
                    dataGridRow.LedgerAttributes = row.Attribute;
                }
                // Unlike WCT and cash discount, TDS does not require a party ledger. It only needs
                // a non-zero total and a valid TDS ledger.
                if (row.TDSInfo.TotalTDS != 0 && LANRERIAValidateData.IsValidGUID(row.TDSInfo.TDSLedger.id))
                {
                    // The TDS ledger row gets a narration built from the gross amount, the four
                    // rates, the total and the section name, while its party half keeps the detail
                    // row's narration.
                    string strNarration = "Gross :" + row.TDSInfo.GrossAmount + " TDS @ :" + row.TDSInfo.TDSRate + "+" + row.TDSInfo.EDURate + "+" + row.TDSInfo.CessRate + "+" + row.TDSInfo.SurchargeRate + " TDS Amount : " + row.TDSInfo.TotalTDS + " TDS Section : " + row.TDSInfo.Section.name;

                    postingLedger = new LANRERIALedger();
                    postingLedger.CopyFrom(row.TDSInfo.TDSLedger, row.TDSInfo.TDSSubLedger);

                    dataGridRow = GetFinGridRowWith(gridRows, postingLedger, LANRERIAConvert.ToGuid(bankDivCurrency.id), 1, out rowNo, ledgerCbBranch);
                    dataGridRow.DetailID = row.ID;
                    dataGridRow.Branch.SetValue(postBranch);
                    dataGridRow.Division.SetValue(postDivision);
                    dataGridRow.SetFinGridAmount(rowNo, LANRERIAConvert.ReverseDebitCredit(tdsDebitCredit), row.TDSInfo.TotalTDS, bankDivConversionRate, 0);
                    dataGridRow.Currency.SetValue(bankDivCurrency);
                    dataGridRow.ChequeNo = row.ChequeNo;
                    dataGridRow.ReferalBank = row.BankRef.name;
                    dataGridRow.Benificiery = row.Benificiery;
                    dataGridRow.ContraLedger.CopyFrom(ledgerCbBranch);
                    dataGridRow.Narration = strNarration;


                    // The party side of the TDS pair is posted for the same TotalTDS, so the pair
                    // nets to zero across the two ledgers.
                    dataGridRow = GetFinGridRowWith(gridRows, ledgerCbBranch, LANRERIAConvert.ToGuid(bankDivCurrency.id), 1, out rowNo, postingLedger);
                    dataGridRow.DetailID = row.ID;
                    dataGridRow.Branch.SetValue(postBranch);
                    dataGridRow.Division.SetValue(postDivision);
                    dataGridRow.SetFinGridAmount(rowNo, tdsDebitCredit, row.TDSInfo.TotalTDS, bankDivConversionRate, 0);
                    dataGridRow.Currency.SetValue(bankDivCurrency);
                    dataGridRow.ChequeNo = row.ChequeNo;
                    dataGridRow.ReferalBank = row.BankRef.name;
                    dataGridRow.Benificiery = row.Benificiery;
                    dataGridRow.ContraLedger.CopyFrom(postingLedger);
                    dataGridRow.Narration = row.Narration;
                    dataGridRow.LedgerAttributes = row.Attribute;
                }

                

                // Cash discount is posted as a pair like WCT, unless the document setup says to
                // skip cash discount posting on payment.
                if ((row.LedgerUIProperty.IsParty) && (row.TDSInfo.CashDiscount.Ded_Amount != 0) && LANRERIAValidateData.IsValidGUID(row.TDSInfo.CashDiscount.PostingGL.id) && (docSetting.SkipPostingOnCashDiscountOnPayment != LANRERIAYesNo.Yes))
                {
                    postingLedger = new LANRERIALedger();
                    postingLedger.CopyFrom(row.TDSInfo.CashDiscount.PostingGL, row.TDSInfo.CashDiscount.PostingSL);

                    dataGridRow = GetFinGridRowWith(gridRows, postingLedger, LANRERIAConvert.ToGuid(bankDivCurrency.id), -1, out rowNo, ledgerCbBranch);
                    dataGridRow.DetailID = row.ID;
                    dataGridRow.Branch.SetValue(postBranch);
                    dataGridRow.Division.SetValue(postDivision);
                    dataGridRow.SetFinGridAmount(rowNo, LANRERIAConvert.ReverseDebitCredit(tdsDebitCredit), row.TDSInfo.CashDiscount.Ded_Amount, bankDivConversionRate, 0);
                    dataGridRow.Currency.SetValue(bankDivCurrency);
                    dataGridRow.ChequeNo = row.ChequeNo;
                    dataGridRow.ReferalBank = row.BankRef.name;
                    dataGridRow.Benificiery = row.Benificiery;
                    dataGridRow.ContraLedger.CopyFrom(ledgerCbBranch);
                    dataGridRow.Narration = row.Narration;

                    dataGridRow = GetFinGridRowWith(gridRows, ledgerCbBranch, LANRERIAConvert.ToGuid(bankDivCurrency.id), -1, out rowNo, postingLedger);
                    dataGridRow.DetailID = row.ID;
                    dataGridRow.Branch.SetValue(postBranch);
                    dataGridRow.Division.SetValue(postDivision);
                    dataGridRow.SetFinGridAmount(rowNo, tdsDebitCredit, row.TDSInfo.CashDiscount.Ded_Amount, bankDivConversionRate, 0);
                    dataGridRow.Currency.SetValue(bankDivCurrency);
                    dataGridRow.ChequeNo = row.ChequeNo;
                    dataGridRow.ReferalBank = row.BankRef.name;
                    dataGridRow.Benificiery = row.Benificiery;
                    dataGridRow.ContraLedger.CopyFrom(postingLedger);
                    dataGridRow.Narration = row.Narration;
                    dataGridRow.LedgerAttributes = row.Attribute;
                }

                // The fluctuation amount is the same value taken out of baseAmt above.
                double CurrencyFluctuation = row.TDSInfo.CurrencyFluctuation.Ded_Amount;
                // Only one row is added here, with no party half. The first detail row carried the
                // gross less this amount on the row's side, so the two together carry the gross on
                // that side.
                if (row.LedgerUIProperty.IsParty && CurrencyFluctuation != 0 && LANRERIAValidateData.IsValidGUID(row.TDSInfo.CurrencyFluctuation.PostingGL.id))
                {
                    postingLedger = new LANRERIALedger();
                    postingLedger.CopyFrom(row.TDSInfo.CurrencyFluctuation.PostingGL, row.TDSInfo.CurrencyFluctuation.PostingSL);

                    // The fluctuation row is kept in base currency at rate 1, whatever the detail
                    // row's currency.
                    dataGridRow = GetFinGridRowWith(gridRows, postingLedger, LANRERIAConvert.ToGuid(detailCurrency.id), -1, out rowNo, ledgerCbBranch);
                    dataGridRow.DetailID = row.ID;
                    dataGridRow.Branch.SetValue(postBranch);
                    dataGridRow.Division.SetValue(postDivision);
                    dataGridRow.SetFinGridAmount(rowNo, row.DebitCredit, CurrencyFluctuation, 1, 0);
                    dataGridRow.Currency.SetValue(detailCurrency);
                    dataGridRow.ChequeNo = row.ChequeNo;
                    dataGridRow.ReferalBank = row.BankRef.name;
                    dataGridRow.Benificiery = row.Benificiery;
                    dataGridRow.ContraLedger.CopyFrom(ledgerCbBranch);
                    dataGridRow.Narration = row.Narration;
                }

            }



            // The consolidated bank posting puts one clearing-account row for the whole voucher
            // in base currency, debited for receipts and credited for payments. It is skipped
            // when bank vouchers are treated as journals.
            if ((info.CommonInfo.VType == LANRERIAMenuMaster.Bank_Receipt_Voucher || info.CommonInfo.VType == LANRERIAMenuMaster.Bank_Payment_Voucher) && info.BankPosting == LANRERIAPostingOption.Consolidated && (setupInfo.Finance.UseBankReceiptPaymentAsJournal != LANRERIAYesNo.Yes))
            {
                // The first detail row supplies the cheque, clearing date, bank, beneficiary and
                // narration for the consolidated row, so at least one detail row is needed here.
                LANRERIAWebDocLedgerDetail detail = info.Detail[0];
                bankDivCurrency = new IDName(setupInfo.General.BaseCurrencyID, setupInfo.General.BaseCurrencyName);
                bankDivConversionRate = 1;
                // The consolidated amount is the voucher's debit total plus credit total, treated
                // as base currency.
                double rowCurrencyAmt = info.GetDebitTotalAmount() + info.GetCreditTotalAmount();

                // The contra is looked up among the rows built in the loop, on the side opposite
                // the voucher's own debit/credit mode.
                LANRERIALedger contraLedger = GetContraLedger(gridRows, rowCurrencyAmt, LANRERIAConvert.ReverseDebitCredit(LANRERIAConvert.GetVoucherDebitCreditMode(info.CommonInfo.VType)), false);
                bool isContraPartyLedger = LANRERIAWebGenericUtility.ISParty(apiData, contraLedger.Ledger.id, out errorMessage);

                dataGridRow = GetFinGridRowWith(gridRows, clearingAc, LANRERIAConvert.ToGuid(bankDivCurrency.id), -1, out rowNo, contraLedger);
                dataGridRow.DetailID = detail.ID;
                dataGridRow.Branch.SetValue(info.CommonInfo.Branch);
                dataGridRow.Division.SetValue(info.CommonInfo.Division);
                // The clearing account is credited on a bank payment and debited on a bank
                // receipt.
                dataGridRow.SetFinGridAmount(rowNo, (info.CommonInfo.VType == LANRERIAMenuMaster.Bank_Payment_Voucher) ? LANRERIADebitCreditMode.Credit : LANRERIADebitCreditMode.Debit, rowCurrencyAmt, bankDivConversionRate, 0);
                dataGridRow.Currency.SetValue(bankDivCurrency);
                dataGridRow.ChequeNo = detail.ChequeNo;
                dataGridRow.ClearingDate = detail.ClearingDate;
                dataGridRow.ReferalBank = detail.BankRef.name;
                dataGridRow.Benificiery = detail.Benificiery;
                dataGridRow.ContraLedger.CopyFrom(contraLedger);
                dataGridRow.Narration = detail.Narration;
                dataGridRow.LedgerAttributes = info.CBAttribute;

                if (postBankBranchSideOB || postBankDivSideOB)
                {
                    // The on-behalf ledger takes the opposite side for the same total, which
                    // balances the consolidated clearing row.
                    dataGridRow = GetFinGridRowWith(gridRows, bankDivisionBankConfig, LANRERIAConvert.ToGuid(bankDivCurrency.id), -1, out rowNo, clearingAc);
                    dataGridRow.DetailID = detail.ID;
                    dataGridRow.Branch.SetValue(info.CommonInfo.Branch);
                    dataGridRow.Division.SetValue(info.CommonInfo.Division);
                    dataGridRow.SetFinGridAmount(rowNo, (info.CommonInfo.VType == LANRERIAMenuMaster.Bank_Payment_Voucher) ? LANRERIADebitCreditMode.Debit : LANRERIADebitCreditMode.Credit, rowCurrencyAmt, bankDivConversionRate, 0);
                    dataGridRow.Currency.SetValue(bankDivCurrency);
                    dataGridRow.ChequeNo = detail.ChequeNo;
                    dataGridRow.ClearingDate = detail.ClearingDate;
                    dataGridRow.ReferalBank = detail.BankRef.name;
                    dataGridRow.Benificiery = detail.Benificiery;
                    dataGridRow.ContraLedger.CopyFrom(clearingAc);
                    dataGridRow.Narration = detail.Narration;
                }
            }

            // All rows built above are handed over together with the voucher header and the
            // set-data list, and FinalizePostingGrid's result is the method's result.
            return FinalizePostingGrid(apiData, info.CommonInfo, gridRows, lstSetData, "");
        }


        /// <summary>
        /// Posts a new fixed deposit as a balanced pair of rows in base currency: the fixed deposit
        /// ledger is credited and the bank ledger debited, both for the deposit amount.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_FixDeposit(APIExtendedData apiData, LANRERIAWebFixDepositInfo info, List<SetDataInfo> lstSetData)
        {
            string errorMessage = "";
            // A null input returns an OK-coded result with a message and posts nothing.
            if (info == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "data is NULL");
            // Renewed deposits, and deposits lacking a valid fixed deposit or bank ledger, are not
            // posted here; they come back with the MSSpecialVoucher code.
            if (info.IsRenewed || !LANRERIAValidateData.IsValidGUID(info.FDGL.id) || !LANRERIAValidateData.IsValidGUID(info.BankGL.id))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.MSSpecialVoucher, "");
            LANRERIAServiceRetObject response = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            List<FinPostingInfo> gridRows = new List<FinPostingInfo>();
            FinPostingInfo dataGridRow = null;

            FCANCompanyDivisionSetup setupInfo = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errorMessage);
            // The setup lookup must succeed because the base currency used by both rows comes from
            // it.
            if (!String.IsNullOrWhiteSpace(errorMessage))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, errorMessage);

            Dictionary<LANRERIADefaultLedger, LANRERIALedger> defaultLedger = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out errorMessage);
            FCANDocumentSetupForUse docSetting = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out errorMessage);

            LANRERIALedger ledger = new LANRERIALedger();
            LANRERIALedger contraLedger = new LANRERIALedger();
            int rowNo = -1;

            IDName detailCurrency = new IDName(setupInfo.General.BaseCurrencyID, setupInfo.General.BaseCurrencyName);
            // The rate is fixed at 1 because both rows are in base currency.
            double bankDivConversionRate = 1;

            ledger.CopyFrom(info.FDGL, info.FDSL);
            contraLedger.CopyFrom(info.BankGL, info.BankSL);

            // No contra is given when the row is fetched; the bank ledger is set as ContraLedger
            // after the amount is placed.
            dataGridRow = GetFinGridRowWith(gridRows, ledger, LANRERIAConvert.ToGuid(detailCurrency.id), 1, out rowNo, null);
            // Both rows use the header's ID as the detail id, since a deposit has no detail lines.
            dataGridRow.DetailID = info.CommonInfo.ID;
            dataGridRow.Branch.SetValue(info.CommonInfo.Branch);
            dataGridRow.Division.SetValue(info.CommonInfo.Division);
            dataGridRow.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Credit, info.Amount, bankDivConversionRate, 0);
            dataGridRow.Currency.SetValue(detailCurrency);
            dataGridRow.ContraLedger.CopyFrom(contraLedger);
            dataGridRow.Narration = info.CommonInfo.Narration;

            // The bank half mirrors the first row: same amount and currency on the debit side,
            // with the fixed deposit ledger as its contra.
            dataGridRow = GetFinGridRowWith(gridRows, contraLedger, LANRERIAConvert.ToGuid(detailCurrency.id), 1, out rowNo, null);
            dataGridRow.DetailID = info.CommonInfo.ID;
            dataGridRow.Branch.SetValue(info.CommonInfo.Branch);
            dataGridRow.Division.SetValue(info.CommonInfo.Division);
            dataGridRow.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Debit, info.Amount, bankDivConversionRate, 0);
            dataGridRow.Currency.SetValue(detailCurrency);
            dataGridRow.ContraLedger.CopyFrom(ledger);
            dataGridRow.Narration = info.CommonInfo.Narration;

            // The two-row grid is finalized the same way as a cash/bank voucher.
            return FinalizePostingGrid(apiData, info.CommonInfo, gridRows, lstSetData, "");
        }
    }
}
