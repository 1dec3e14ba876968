/*
 * Turns one inventory-style document (receipts, issues, income and expense vouchers, debit/credit
 * memos, physical stock adjustments and cost center journals) into finance grid rows, then hands
 * them to FinalizePostingGrid for saving. Before any row is built, it resolves the division setup,
 * the posting currency, the conversion rate and the party ledger once. It then walks the detail
 * lines. For each line it reads three line-level ledgers and uses the document's VType to pick the
 * row ledger, the debit or credit side, the amount and the contra ledger. Every row goes through
 * the same order of calls: GetCommonAttributeList, GetFinGridRowWith, SetFinGridAmount, field
 * setup, then AddContraRow.
 */
using FCAIntUtility; using LANRERIAIntUtility;
using System;
using System.Collections.Generic;

namespace SyreZa
{
    internal static partial class LANRERIAWebFinancialPosting
    {
        #region Financial Posting : Invetory Sale Purchase
        /// <summary>
        /// Returns an error object as soon as a guard fails; otherwise it returns whatever
        /// FinalizePostingGrid produces from the grid built here. lstSetData is only passed through
        /// to FinalizePostingGrid.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_MaterialReceiptIssue(APIExtendedData apiData, LANRERIAWebMaterialReceiptIssueInfo info, List<SetDataInfo> lstSetData)
        {
            // Each helper below writes into this shared out variable and overwrites the previous
            // value. Only the division setup call's message is tested before it is replaced.
            string errorMessage = "";

            // Checked before anything else, because every later step dereferences info
            // (CommonInfo, Currency, Detail).
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorPosting, "data is NULL");
            }

            // A document type that is not integrated with finance stops here with
            // FinancialAccountNotDefined and an empty message. The errorMessage set by
            // IsIntegratedWithFinance is not put into the result.
            if (!LANRERIAWebGenericUtility.IsIntegratedWithFinance(apiData, info.CommonInfo.VType, out errorMessage))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.FinancialAccountNotDefined, "");
            }

            //chk common
            FCANCompanyDivisionSetup objDiv = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errorMessage);
            // Any non-blank message from GetCompanyDivisionSetup ends the posting. objDiv is only
            // used after this check, for the base currency.
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorPosting, errorMessage);
            }
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> dicDefaultAccount = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out errorMessage);

            // Collects the rows for every detail line. GetFinGridRowWith and AddContraRow both
            // receive this same list, so rows from earlier lines are visible when later lines are
            // processed.
            List<FinPostingInfo> grid = new List<FinPostingInfo>();
            // Declared outside the loop and reassigned in every case branch; each branch uses only
            // the row it just obtained.
            FinPostingInfo r = null;
            // The division's base currency is the default posting currency. It is replaced below
            // when the document carries its own valid currency id.
            Guid partyCurrencyID = LANRERIAConvert.ToGuid(objDiv.General.BaseCurrencyID);
            string partyCurrencyName = objDiv.General.BaseCurrencyName;
            // A zero rate is treated as 1 so amounts are not multiplied down to zero. For example,
            // ConvRate 0 gives 1, ConvRate 82.5 stays 82.5, and any other nonzero value, negative
            // ones included, is used unchanged.
            double convRate = info.ConvRate != 0 ? info.ConvRate : 1;

            // If info.Currency.id passes IsValidGUID, its id and name replace the base currency.
            // One currency then applies to every row in the grid. For example, a document in the
            // base currency with an invalid id keeps objDiv's BaseCurrencyID and BaseCurrencyName.
            if (LANRERIAValidateData.IsValidGUID(info.Currency.id))
            {
                partyCurrencyID = LANRERIAConvert.ToGuid(info.Currency.id);
                partyCurrencyName = info.Currency.name;
            }


            // Filled by GetFinGridRowWith through its out parameter, and passed straight to
            // SetFinGridAmount on the returned row.
            int rowNo = -1;

            // Resolved once from the header Party and SubParty, then reused as the row or contra
            // ledger by the voucher and memo cases.
            LANRERIALedger ledgerPartyGLSL = GetPartyLedger(apiData, info.Party, info.SubParty, out errorMessage);

            // Reassigned in each case before use. The same list is passed to GetFinGridRowWith,
            // SetCommonAttributeInRow and indirectly to the row that AddContraRow receives.
            List<LANRERIAApplicationClass.CommonAttribute> objCommonAttributeList = null;


            // Every detail line goes through the switch on the header VType, so all lines of one
            // document follow the same posting pattern. A VType that matches no case adds nothing
            // for any line, and FinalizePostingGrid then gets an empty grid.
            foreach (LANRERIAWebDocItemMaterialDetail detail in info.Detail)
            {
                // The inventory ledger, built from InventoryGL and InventorySL. A fresh
                // LANRERIALedger is created for each line, so a line's ledgers never carry values
                // over from the previous line.
                LANRERIALedger dtlLedgerGLSL = new LANRERIALedger();
                dtlLedgerGLSL.CopyFrom(detail.LineLevelPostingGL.InventoryGL, detail.LineLevelPostingGL.InventorySL);
                // Built from FourthGL and FourthSL. It serves as the row ledger for issue vouchers
                // and the purchase and sale memo cases, and as the contra ledger for receipts and
                // the without-detail memos.
                LANRERIALedger dtlLedgerGLSlBin = new LANRERIALedger();
                dtlLedgerGLSlBin.CopyFrom(detail.LineLevelPostingGL.FourthGL, detail.LineLevelPostingGL.FourthSL);
                // Built from COGSGL and COGSSL. It is used for the cases that value stock as
                // quantity times cost, and as the contra ledger for the sale lite memo, physical
                // deduction and cost center journal.
                LANRERIALedger ledgerCOGSOrMiscGLSL = new LANRERIALedger();
                ledgerCOGSOrMiscGLSL.CopyFrom(detail.LineLevelPostingGL.COGSGL, detail.LineLevelPostingGL.COGSSL);

                // Reset to zero for each line. A VType with no case leaves it at zero.
                double amount = 0;

                // Each case sets four things: the row ledger, the side (Debit or Credit), the
                // amount source and the contra ledger. Attributes are always looked up against the
                // same ledger that is passed to GetFinGridRowWith.
                switch (info.CommonInfo.VType)
                {

                    // Receipt acceptance, in both the full and Lite variants, debits the inventory
                    // ledger against the FourthGL/SL contra at the line's own Amount.
                    case LANRERIAMenuMaster.CommercialMaterialReceiptAcceptance:
                    case LANRERIAMenuMaster.CommercialMaterialReceiptAcceptance_Lite:

                        #region comm. mmr


                        // Uses the line's stated Amount. Issue vouchers and the stock-transfer
                        // memos instead compute quantity times cost.
                        amount = detail.Amount;

                        // Attributes are tied to this line's inventory ledger and item, plus the
                        // header employee. The result is used both for row lookup and for tagging
                        // the row.
                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(dtlLedgerGLSL.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        // The attribute list is passed in, along with the ledger and currency, so
                        // the row found or created matches all of them. rowNo comes back for the
                        // amount call.
                        r = GetFinGridRowWith(grid, dtlLedgerGLSL, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        // The last argument is 0 in every case. convRate is the header rate, or 1
                        // when the header rate is zero.
                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Debit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        // Every case blanks the cheque, bank and beneficiary fields, since these
                        // inventory postings carry no payment details.
                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        // The contra ledger is set before AddContraRow runs, so the row passed to
                        // it already names the ledger on the other side.
                        r.ContraLedger.CopyFrom(dtlLedgerGLSlBin);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        // Called last in the branch, so r already has its amount, currency, contra
                        // ledger and attributes when it is handed over with the same grid, item
                        // and employee.
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);


                        #endregion
                        break;

                    // Issue vouchers swap the receipt's ledgers: FourthGL/SL is debited and the
                    // inventory ledger becomes the contra.
                    case LANRERIAMenuMaster.CommercialMaterialIssueVoucher:
                    case LANRERIAMenuMaster.CommercialMaterialIssueVoucher_Lite:
                        #region comm miv

                        // The value is issued quantity times cost. For example, DocQty 4 and
                        // ItemCostPrice 12.5 give 50, whatever detail.Amount holds.
                        amount = detail.DocQty * detail.ItemCostPrice;

                        // Attributes here are looked up against the FourthGL/SL ledger, because
                        // that ledger, not inventory, is the row ledger in this case.
                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(dtlLedgerGLSlBin.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        r = GetFinGridRowWith(grid, dtlLedgerGLSlBin, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Debit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        // The inventory ledger becomes the contra for the issue row.
                        r.ContraLedger.CopyFrom(dtlLedgerGLSL);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);


                        #endregion
                        break;
                    // The income voucher debits the inventory ledger against the party ledger.
                    case LANRERIAMenuMaster.CommercialIncomeVoucher:
                        #region comm income voucher

                        // A line whose inventory ledger id converts to Guid.Empty aborts the whole
                        // posting. Rows already built for earlier lines are dropped, and
                        // FinalizePostingGrid is never called.
                        if (LANRERIAConvert.ToGuid(dtlLedgerGLSL.Ledger.id) == Guid.Empty)
                        {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorPosting, "Inventory Ledger Missing");
                        }
                        amount = detail.Amount;
                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(dtlLedgerGLSL.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        r = GetFinGridRowWith(grid, dtlLedgerGLSL, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Debit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        r.ContraLedger.CopyFrom(ledgerPartyGLSL);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        #endregion
                        break;
                    // The expense voucher has the same ledgers and the same missing-ledger guard
                    // as the income voucher, but posts the row on the Credit side.
                    case LANRERIAMenuMaster.CommercialExpenseVoucher:
                        #region comm expense voucher

                        if (LANRERIAConvert.ToGuid(dtlLedgerGLSL.Ledger.id) == Guid.Empty)
                        {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorPosting, "Inventory Ledger Missing");
                        }
                        amount = detail.Amount;
                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(dtlLedgerGLSL.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        r = GetFinGridRowWith(grid, dtlLedgerGLSL, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        // Credit is the only difference from the income voucher branch above.
                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Credit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        r.ContraLedger.CopyFrom(ledgerPartyGLSL);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        #endregion
                        break;
                    // The general debit/credit memo debits the party ledger, with the line's
                    // inventory ledger as contra.
                    case LANRERIAMenuMaster.DebitCreditMemo:
                        #region for debit/credit invoice

                        amount = detail.Amount;

                        // Attributes are looked up against the party ledger, which is the row
                        // ledger here.
                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(ledgerPartyGLSL.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        r = GetFinGridRowWith(grid, ledgerPartyGLSL, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Debit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        r.ContraLedger.CopyFrom(dtlLedgerGLSL);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);


                        #endregion
                        break;
                    // The purchase memo debits FourthGL/SL against the party ledger at the line
                    // Amount.
                    case LANRERIAMenuMaster.DebitCreditMemo_Purc:
                        #region for debit/credit invoice

                        amount = detail.Amount;

                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(dtlLedgerGLSlBin.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        r = GetFinGridRowWith(grid, dtlLedgerGLSlBin, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Debit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        r.ContraLedger.CopyFrom(ledgerPartyGLSL);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);


                        #endregion
                        break;
                    // The sale memo uses the same ledgers as the purchase memo but credits
                    // FourthGL/SL.
                    case LANRERIAMenuMaster.DebitCreditMemo_Sale:
                        #region for debit/credit note

                        amount = detail.Amount;

                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(dtlLedgerGLSlBin.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        r = GetFinGridRowWith(grid, dtlLedgerGLSlBin, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        // Credit, where the purchase memo uses Debit.
                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Credit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        r.ContraLedger.CopyFrom(ledgerPartyGLSL);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        #endregion
                        break;
                    // The sale memo without detail debits the party ledger, with FourthGL/SL as
                    // contra.
                    case LANRERIAMenuMaster.DebitCreditMemo_Sale_Without_Dtl:
                        #region for debit/credit invoice

                        amount = detail.Amount;

                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(ledgerPartyGLSL.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        r = GetFinGridRowWith(grid, ledgerPartyGLSL, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Debit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        r.ContraLedger.CopyFrom(dtlLedgerGLSlBin);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);


                        #endregion
                        break;
                    // The purchase memo without detail is the mirror of the case above: the party
                    // ledger is credited against FourthGL/SL.
                    case LANRERIAMenuMaster.DebitCreditMemo_Purc_Without_Dtl:
                        #region for debit/credit note

                        amount = detail.Amount;

                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(ledgerPartyGLSL.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        r = GetFinGridRowWith(grid, ledgerPartyGLSL, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Credit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        r.ContraLedger.CopyFrom(dtlLedgerGLSlBin);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);


                        #endregion
                        break;
                    // The three separate-stock-transfer memo variants share one branch. It debits
                    // the COGS ledger against inventory at cost.
                    case LANRERIAMenuMaster.DebitCreditMemo_Sale_Without_Dtl_With_SepStkTrans:
                    case LANRERIAMenuMaster.DebitCreditMemo_Purc_Without_Dtl_With_SepStkTrans:
                    case LANRERIAMenuMaster.DebitCreditMemo_Purc_Lite_Without_Dtl_With_SepStkTrans:
                        #region for debit/credit note

                        // These variants value stock quantity at cost and ignore detail.Amount.
                        // For example, StkQty 3 and ItemCostPrice 20 give 60. This uses StkQty,
                        // while the issue voucher uses DocQty.
                        amount = detail.StkQty * detail.ItemCostPrice;

                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(ledgerCOGSOrMiscGLSL.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        r = GetFinGridRowWith(grid, ledgerCOGSOrMiscGLSL, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Debit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        r.ContraLedger.CopyFrom(dtlLedgerGLSL);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);


                        #endregion
                        break;
                    // The sale lite variant stands apart from the three above. It credits the
                    // inventory ledger with COGS as contra, and uses the line Amount rather than
                    // quantity times cost.
                    case LANRERIAMenuMaster.DebitCreditMemo_Sale_Lite_Without_Dtl_With_SepStkTrans:
                        #region for debit/credit note

                        amount = detail.Amount;

                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(dtlLedgerGLSL.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        r = GetFinGridRowWith(grid, dtlLedgerGLSL, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Credit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        // The COGS ledger is the contra here, reversing the roles used in the
                        // grouped separate-stock-transfer branch.
                        r.ContraLedger.CopyFrom(ledgerCOGSOrMiscGLSL);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);


                        #endregion
                        break;
                    // The physical stock surplus adjustment credits the COGS ledger against
                    // inventory, with the value at StkQty times cost.
                    case LANRERIAMenuMaster.PhySt_SrAdj:
                        #region for physical stock sur advj
                        amount = detail.StkQty * detail.ItemCostPrice;

                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(ledgerCOGSOrMiscGLSL.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        r = GetFinGridRowWith(grid, ledgerCOGSOrMiscGLSL, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        // Credit on COGS, with inventory as contra. The deduction case below
                        // reverses both the side and the ledgers.
                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Credit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        r.ContraLedger.CopyFrom(dtlLedgerGLSL);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        #endregion
                        break;
                    // The physical stock deduction debits the inventory ledger, with COGS as
                    // contra, at StkQty times cost.
                    case LANRERIAMenuMaster.PhySt_DedAdj:
                        #region for physical stock ded advj
                        amount = detail.StkQty * detail.ItemCostPrice;

                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(dtlLedgerGLSL.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        r = GetFinGridRowWith(grid, dtlLedgerGLSL, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Debit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        r.ContraLedger.CopyFrom(ledgerCOGSOrMiscGLSL);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        #endregion
                        break;
                    // The cost center journal debits the inventory ledger against the COGS ledger
                    // at the line Amount.
                    case LANRERIAMenuMaster.CostCenterTransactionJournalBetweenLedger:
                        #region Cost Center Transaction Journal

                        amount = detail.Amount;

                        objCommonAttributeList = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(dtlLedgerGLSL.Ledger.id), LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                        r = GetFinGridRowWith(grid, dtlLedgerGLSL, partyCurrencyID, objCommonAttributeList, 1, out rowNo);

                        r.SetFinGridAmount(rowNo, LANRERIADebitCreditMode.Debit, amount, convRate, 0);
                        r.Currency.SetValue(partyCurrencyID.ToString(), partyCurrencyName);

                        r.ChequeNo = string.Empty;
                        r.ReferalBank = string.Empty;
                        r.Benificiery = string.Empty;

                        r.ContraLedger.CopyFrom(ledgerCOGSOrMiscGLSL);
                        r.SetCommonAttributeInRow(objCommonAttributeList);
                        AddContraRow(apiData, grid, r, info.CommonInfo.VType, LANRERIAConvert.ToGuid(detail.Item.id), detail, out errorMessage, info.CommonInfo.PostingGLLedgerAttributes.Employee);


                        #endregion
                        break;

                }
            }

            // Reached only when no income or expense voucher line lacked an inventory ledger. The
            // full grid, header info and pass-through set data go to FinalizePostingGrid, and its
            // result is returned unchanged.
            return FinalizePostingGrid(apiData, info.CommonInfo, grid, lstSetData);
        }
        #endregion
    }
}
