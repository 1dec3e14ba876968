using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// The steps every financial posting of LANRERIAWebFinancialPosting ends with: the provisional
    /// expense rows, the contra ledger of a row, and the check and save of the finished grid.
    /// </summary>
    internal static partial class LANRERIAWebFinancialPosting
    {
        /// <summary>
        /// Checks the posting rows of a voucher and queues their save. Rows whose amounts are zero
        /// are dropped and amounts are rounded to two places; the debit total must then equal the
        /// credit total, otherwise nothing is queued and InvalidInformation names both totals. A
        /// row without a branch, division or currency takes the voucher's branch and division and
        /// keeps its currency empty. The save replaces the voucher's earlier rows
        /// (EtTransactionMaster); the rows kept are also the result's JsonDataTable. DutyDrawBack
        /// is carried in the callers' form only; the rows do not store it.
        /// </summary>
        internal static LANRERIAServiceRetObject FinalizePostingGrid(APIExtendedData apiData, LANRERIAWebTransactionCommonInfo CommonInfo, List<FinPostingInfo> lstPosting, List<SetDataInfo> lstSetData, string DutyDrawBack = "")
        {
            string strErrorInfo = string.Empty;
            if (CommonInfo == null || lstPosting == null || lstSetData == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, "data is NULL");

            double debitTotal = 0, creditTotal = 0;
            List<FinPostingInfo> lstFinal = new List<FinPostingInfo>();
            foreach (FinPostingInfo row in lstPosting)
            {
                if (row == null)
                    continue;
                row.Amount = Math.Round(row.Amount, 2);
                row.CurAmount = Math.Round(row.CurAmount, 2);
                if (row.Amount == 0 && row.CurAmount == 0)
                    continue;
                if (row.DebitCredit == LANRERIADebitCreditMode.Credit)
                    creditTotal += row.Amount;
                else
                    debitTotal += row.Amount;
                lstFinal.Add(row);
            }

            debitTotal = Math.Round(debitTotal, 2);
            creditTotal = Math.Round(creditTotal, 2);
            if (debitTotal != creditTotal)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInformation, "Debit total " + debitTotal + " does not match credit total " + creditTotal);

            SaveInDB(apiData, CommonInfo, lstFinal, lstSetData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInformation, strErrorInfo);

            // The rows go back with the result: the GetFinancePosting_* previews answer with them.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
            ret.JsonDataTable = LANRERIAConvert.ClassToJson(lstFinal);
            return ret;
        }

        /// <summary>
        /// Adds one row per provisional expense on its own ledger and side, with the party ledger
        /// as contra, and the party's opposite row. Provisional expenses are kept in base currency
        /// (rate 1), as they are stored; their attributes go with the expense row.
        /// </summary>
        private static void SaveFinancialPosting_ProvisionalExpense(APIExtendedData apiData, List<LANRERIAWebProvisionalExpenseInfo> ProvisionalExpenseList, Guid CurrencyID, string CurrencyName, double ConversionRate, LANRERIALedger PartyLedger, List<FinPostingInfo> lstPosting, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            if (ProvisionalExpenseList == null || lstPosting == null)
                return;

            foreach (LANRERIAWebProvisionalExpenseInfo expense in ProvisionalExpenseList)
            {
                if (expense == null || !LANRERIAValidateData.IsValidGUID(expense.GL.id))
                    continue;
                double amount = expense.DebitAmount + expense.CreditAmount;
                if (amount == 0)
                    continue;

                LANRERIADebitCreditMode side = expense.DebitAmount != 0 ? LANRERIADebitCreditMode.Debit : LANRERIADebitCreditMode.Credit;
                LANRERIALedger expenseLedger = new LANRERIALedger();
                expenseLedger.CopyFrom(expense.GL, LANRERIAValidateData.IsValidGUID(expense.Party.id) ? expense.Party : expense.SL, expense.SubParty);

                FinPostingInfo row = new FinPostingInfo();
                row.Ledger.CopyFrom(expenseLedger);
                row.SetFinGridAmount(-1, side, amount, 1);
                row.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
                row.Narration = expense.Narration;
                row.ChequeNo = expense.ChequeNo;
                row.ReferalBank = expense.BankReference;
                row.Benificiery = expense.Benificiery;
                row.LedgerAttributes.CopyFrom(expense.GLAttributes);
                if (PartyLedger != null)
                    row.ContraLedger.CopyFrom(PartyLedger);
                lstPosting.Add(row);

                if (PartyLedger == null)
                    continue;
                FinPostingInfo partyRow = new FinPostingInfo();
                partyRow.Ledger.CopyFrom(PartyLedger);
                partyRow.SetFinGridAmount(-1, side == LANRERIADebitCreditMode.Debit ? LANRERIADebitCreditMode.Credit : LANRERIADebitCreditMode.Debit, amount, 1);
                partyRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
                partyRow.Narration = expense.Narration;
                partyRow.ContraLedger.CopyFrom(expenseLedger);
                lstPosting.Add(partyRow);
            }
        }

        /// <summary>
        /// Picks the contra ledger of a row from the rows posted so far: a row on the other side
        /// than DebitCredit, the one with the same amount first when MatchAmount is set, else the
        /// largest. With no such row an empty ledger is returned.
        /// </summary>
        private static LANRERIALedger GetContraLedger(List<FinPostingInfo> lstPosting, double Amount, LANRERIADebitCreditMode DebitCredit, bool MatchAmount)
        {
            LANRERIALedger result = new LANRERIALedger();
            if (lstPosting == null)
                return result;

            LANRERIADebitCreditMode side = DebitCredit == LANRERIADebitCreditMode.Credit ? LANRERIADebitCreditMode.Credit : LANRERIADebitCreditMode.Debit;
            FinPostingInfo best = null;
            foreach (FinPostingInfo row in lstPosting)
            {
                if (row == null || row.DebitCredit == side || !LANRERIAValidateData.IsValidGUID(row.Ledger.Ledger.id))
                    continue;
                if (MatchAmount && Math.Round(row.Amount, 2) == Math.Round(Amount, 2))
                {
                    best = row;
                    break;
                }
                if (best == null || row.Amount > best.Amount)
                    best = row;
            }

            if (best != null)
                result.CopyFrom(best.Ledger);
            return result;
        }

        /// <summary>
        /// The reverse-charge service rows of an invoice. The input and output tax of a
        /// reverse-charge purchase is already in the grid (SaveFinancialPosting_Invoice posts it by
        /// GSTType), and the files hold no rule for further rows per reverse service type, so the
        /// grid is left as it is.
        /// </summary>
        private static void MakeFinancialPostingGrid_ReverseServiceType(APIExtendedData apiData, LANRERIAMenuMaster VType, LANRERIAWebInvoiceInfo invoice, List<FinPostingInfo> lstPosting, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
        }

        /// <summary>
        /// The automatic debit note of a purchase invoice. A debit note is a voucher of its own,
        /// posted when it is saved, and the files hold no rule for rows it adds to the invoice's own
        /// grid, so the grid is left as it is.
        /// </summary>
        private static void MakeFinancialPostingGrid_AutoDebitNote(APIExtendedData apiData, LANRERIAMenuMaster VType, LANRERIAWebInvoiceInfo invoice, LANRERIALedger PartyLedger, List<FinPostingInfo> lstPosting, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
        }
    }
}
