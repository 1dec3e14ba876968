/*
 * Passes ledger grid column keys to VisibleFalse for the finance and provisional grids, based on
 * the company division setup and, for finance, the menu type. Both methods first load the setup
 * through GetCompanyDivisionSetup and stop on any reported error before touching ColumnList. They
 * then apply their rules in a fixed sequence: menu-type specific keys (finance only), then the
 * currency columns when multiple currency is off, then the TDS and tax columns when TDS is not
 * applicable. Nothing here makes a column visible again, so each rule only adds keys to those
 * already passed to VisibleFalse.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using System.Net.Mail;

namespace SyreZa
{
    internal static partial class LANRERIAWebGridColumns
    {
        #region Finance
        /// <summary>
        /// Each key is the name of a LedgerEnumGridInt member, produced by ToString(), so renaming
        /// an enum member changes the key looked up in ColumnList. The caller sees the result
        /// through ColumnList and strErrorInfo. A non-blank strErrorInfo means the setup could not
        /// be read and no column was changed.
        /// </summary>
        private static void SetColumnsAsPerSetup_Finance(APIExtendedData apiData, LANRERIAMenuMaster VType, FCAUIGrid GridType, Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> ColumnList, out string strErrorInfo)
        {
            // The out parameter must be assigned before any return path. It is immediately
            // replaced by the value that GetCompanyDivisionSetup writes.
            strErrorInfo = "";
            FCANCompanyDivisionSetup objDocMenu = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            // Returning here leaves ColumnList exactly as received and hands the setup's error
            // text to the caller. Null or whitespace-only text counts as no error, and processing
            // continues.
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;

            LANRERIADocumentProperty VProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(VType);

            // Menu types not listed below pass through the switch unchanged. They get only the
            // currency and TDS rules that follow it.
            switch (VType)
            {

                #region Receipt
                case LANRERIAMenuMaster.Receipt:
                    // The test is against Yes, so any value other than Yes hides the columns, not
                    // only No. A Receipt therefore keeps BankName and IssueDate only when bank
                    // receipts and payments are used as journals.
                    if (objDocMenu.Finance.UseBankReceiptPaymentAsJournal != LANRERIAYesNo.Yes)
                    {
                        VisibleFalse(ColumnList, LedgerEnumGridInt.BankName.ToString());
                        VisibleFalse(ColumnList, LedgerEnumGridInt.IssueDate.ToString());

                    }
                    break;
                #endregion


                #region Payment
                case LANRERIAMenuMaster.Payment:
                    // Unlike Receipt, Payment passes these two keys regardless of the
                    // UseBankReceiptPaymentAsJournal setting.
                    VisibleFalse(ColumnList, LedgerEnumGridInt.BankName.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.IssueDate.ToString());
                    break;
                #endregion

                #region IRN
                case LANRERIAMenuMaster.InterRegisterJournal:
                    // This uses the same setting as Receipt, but the second key is
                    // IssueFundinFavourOf rather than IssueDate.
                    if (objDocMenu.Finance.UseBankReceiptPaymentAsJournal != LANRERIAYesNo.Yes)
                    {
                        VisibleFalse(ColumnList, LedgerEnumGridInt.BankName.ToString());
                        VisibleFalse(ColumnList, LedgerEnumGridInt.IssueFundinFavourOf.ToString());
                    }
                    break;

                #endregion


                #region ANA
                // The two stacked case labels share one body, so both menu types get identical
                // treatment.
                case LANRERIAMenuMaster.AnalysisSummary:
                case LANRERIAMenuMaster.ExpenseTemplate:
                    VisibleFalse(ColumnList, LedgerEnumGridInt.BankName.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.IssueFundinFavourOf.ToString());

                    break;
                #endregion


                #region JV, JS

                // Journal types also hide the four questionnaire-related keys. That gives them six
                // keys, the longest list apart from the Delete_Corrective_Investigation case.
                case LANRERIAMenuMaster.JournalSummary:
                case LANRERIAMenuMaster.JournalVoucher:
                    VisibleFalse(ColumnList, LedgerEnumGridInt.BankName.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.IssueFundinFavourOf.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Questionnaires.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Multiple_Questionnaires.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Example.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Index.ToString());

                    break;

                #endregion


                #region DIV
                // This case passes every TDS and GST key regardless of TDSApplicable, so for this
                // menu type the TDS block below repeats keys already passed here. BillNo,
                // ReverseCharge, CessAmount, GSTRate, GSTAmount and the CGST, SGST and IGST
                // amounts are passed only in this case.
                case LANRERIAMenuMaster.Delete_Corrective_Investigation:
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Questionnaires.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Multiple_Questionnaires.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Example.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Index.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.BillNo.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.TDSRateApplicable.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.TDSRate.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.HsnSac.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.TDSCategory.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.TDSAmount.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.CGSTAmount.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.SGSTAmount.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.IGSTAmount.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.CessAmount.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.GSTRate.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.GSTAmount.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.TDSLedger.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.TotalTDSAmount.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.TotalTDSAmountCurr.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.TaxableAmount.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.TaxableAmountCurr.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.TaxIncAmount.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.TaxIncAmountCurr.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.DeductTDSFromInvoice.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.ReverseCharge.ToString());
                    break;
                #endregion

                #region PG
                // Petty cash gets the same four questionnaire-related keys as the eight menu types
                // grouped below, but through its own case.
                case LANRERIAMenuMaster.PettyCashGroup:
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Questionnaires.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Multiple_Questionnaires.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Example.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Index.ToString());
                    break;
                #endregion

                #region CN, DN, AV, AS, CFA, CWO, BRV, BPV
                // All eight stacked labels share one four-key rule and ignore any setup flag.
                case LANRERIAMenuMaster.DebitNote:
                case LANRERIAMenuMaster.CreditNote:
                case LANRERIAMenuMaster.AdvanceSummary:
                case LANRERIAMenuMaster.AdvanceVoucher:
                case LANRERIAMenuMaster.CashFundAbstract:
                case LANRERIAMenuMaster.CreditWorkOrder:
                case LANRERIAMenuMaster.BankReceiptVoucher:
                case LANRERIAMenuMaster.BankPaymentVoucher:
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Questionnaires.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Multiple_Questionnaires.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Example.ToString());
                    VisibleFalse(ColumnList, LedgerEnumGridInt.Index.ToString());
                    break;
                #endregion
            }

            // This runs after the switch for every menu type, including those with no case above.
            // Any MultipleCurrency value other than Yes hides the amount-in-currency, exchange
            // rate and currency columns.
            if (objDocMenu.General.MultipleCurrency != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, LedgerEnumGridInt.AmountInCurrency.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.ExchangeRate.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.Currency.ToString());
            }




            // Like the currency rule, this applies to all menu types. The GST amount columns,
            // BillNo and ReverseCharge are absent here, so a menu type other than
            // Delete_Corrective_Investigation keeps them even when TDS is not applicable.
            if (objDocMenu.Finance.TDSApplicable != LANRERIAYesNo.Yes)
            {

                VisibleFalse(ColumnList, LedgerEnumGridInt.TDSRateApplicable.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TDSRate.ToString());

                VisibleFalse(ColumnList, LedgerEnumGridInt.TDSCategory.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TDSAmount.ToString());

                VisibleFalse(ColumnList, LedgerEnumGridInt.TDSLedger.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TotalTDSAmount.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TotalTDSAmountCurr.ToString());

                VisibleFalse(ColumnList, LedgerEnumGridInt.TaxableAmount.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TaxableAmountCurr.ToString());

                VisibleFalse(ColumnList, LedgerEnumGridInt.HsnSac.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TaxIncAmount.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TaxIncAmountCurr.ToString());

                VisibleFalse(ColumnList, LedgerEnumGridInt.DeductTDSFromInvoice.ToString());
            }

        }
        #endregion

        #region Provisional
        /// <summary>
        /// Applies the same setup-driven currency and TDS rules as the finance method, but with no
        /// branching on VType. The four questionnaire-related keys are always passed to
        /// VisibleFalse, whatever the menu type. Error reporting matches the finance method: a
        /// non-blank strErrorInfo means nothing in ColumnList was changed.
        /// </summary>
        private static void SetColumnsAsPerSetup_Provisional(APIExtendedData apiData, LANRERIAMenuMaster VType, FCAUIGrid GridType, Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> ColumnList, out string strErrorInfo)
        {
            strErrorInfo = "";
            FCANCompanyDivisionSetup objDocMenu = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            // This is the same early exit as in the finance method; ColumnList is left as
            // received.
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;

            LANRERIADocumentProperty VProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(VType);


            // This is the same currency rule as the finance method. Any value other than Yes hides
            // the amount-in-currency, exchange rate and currency columns.
            if (objDocMenu.General.MultipleCurrency != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, LedgerEnumGridInt.AmountInCurrency.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.ExchangeRate.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.Currency.ToString());
            }

            // These four calls are unconditional, unlike the finance method, where only some menu
            // types pass them.
            VisibleFalse(ColumnList, LedgerEnumGridInt.Questionnaires.ToString());
            VisibleFalse(ColumnList, LedgerEnumGridInt.Multiple_Questionnaires.ToString());
            VisibleFalse(ColumnList, LedgerEnumGridInt.Example.ToString());
            VisibleFalse(ColumnList, LedgerEnumGridInt.Index.ToString());

            // The key list matches the finance method's TDS block key for key. A TDS column added
            // to one method and not the other would behave differently between finance and
            // provisional grids.
            if (objDocMenu.Finance.TDSApplicable != LANRERIAYesNo.Yes)
            {

                VisibleFalse(ColumnList, LedgerEnumGridInt.TDSRateApplicable.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TDSRate.ToString());

                VisibleFalse(ColumnList, LedgerEnumGridInt.TDSCategory.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TDSAmount.ToString());

                VisibleFalse(ColumnList, LedgerEnumGridInt.TDSLedger.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TotalTDSAmount.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TotalTDSAmountCurr.ToString());

                VisibleFalse(ColumnList, LedgerEnumGridInt.TaxableAmount.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TaxableAmountCurr.ToString());

                VisibleFalse(ColumnList, LedgerEnumGridInt.HsnSac.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TaxIncAmount.ToString());
                VisibleFalse(ColumnList, LedgerEnumGridInt.TaxIncAmountCurr.ToString());

                VisibleFalse(ColumnList, LedgerEnumGridInt.DeductTDSFromInvoice.ToString());
            }
        }
        #endregion
    }
}
