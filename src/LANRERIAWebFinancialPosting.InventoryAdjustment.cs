/*
 * Turns inventory documents into double-entry financial postings. Each entry point checks the
 * voucher type and finance integration, then loads the company setup for the base currency. It
 * walks the document lines and adds a pair of rows to a shared posting list for each line: one for
 * the line's ledger and one for its contra ledger, each pointing at the other. The finished list
 * goes to FinalizePostingGrid together with lstSetData. AddContraRow builds the mirror row of an
 * existing posting row in the same way.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Transactions;


namespace SyreZa
{
    internal static partial class LANRERIAWebFinancialPosting
    {
        /// <summary>
        /// Posts each line of an opening asset document from its inventory ledger to its posting
        /// ledger, at an exchange rate of 1 in base currency.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_InventoryToAsset(APIExtendedData apiData, LANRERIAWebOpeningAssetInfo info, List<SetDataInfo> lstSetData)
        {
            string strError = "";
            // A null document is not an error: it returns NoError with the message "data is NULL",
            // so callers can tell it apart from the empty-message ExceptionHandled returns below.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "data is NULL");
            }

            // Only menu_OPG vouchers are handled here; any other type returns ExceptionHandled
            // with no message.
            if (info.CommonInfo.VType != LANRERIAMenuMaster.menu_OPG)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ExceptionHandled, "");
            }

            if (LANRERIAWebGenericUtility.IsIntegratedWithFinance(apiData, info.CommonInfo.VType, out strError) == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ExceptionHandled, "");
            }


            LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");

            FCANCompanyDivisionSetup objSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strError);
            // Any text in strError, even with a setup object returned, ends the posting with that
            // message under NoError.
            if (string.IsNullOrWhiteSpace(strError) == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, strError);
            }

            Dictionary<LANRERIADefaultLedger, LANRERIALedger> DefaultLedger = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out strError);

            List<FinPostingInfo> lstPosting = new List<FinPostingInfo>();
            FinPostingInfo FinGridRow = null;

            // Postings always use the setup's base currency here, so ExgRate stays at 1.
            Guid CurrencyID = LANRERIAConvert.ToGuid(objSetup.General.BaseCurrencyID);
            string CurrencyName = objSetup.General.BaseCurrencyName;
            double ExgRate = 1;

            int iRet = -1;
            List<LANRERIAApplicationClass.CommonAttribute> lstCmnAtr = null;

            foreach (LANRERIAWebOpeningAssetDetail asset in info.Detail)
            {
                LANRERIALedger ldrDebit = new LANRERIALedger();
                ldrDebit.CopyFrom(asset.LineLevelPostingGL.InventoryGL, asset.LineLevelPostingGL.InventorySL);

                LANRERIALedger ldrCredit = new LANRERIALedger();
                ldrCredit.CopyFrom(asset.LineLevelPostingGL.PostingGL, asset.LineLevelPostingGL.PostingSL);
               
                // A line is skipped when either ledger lacks a valid GUID, because both rows of
                // the pair need a ledger.
                if (LANRERIAValidateData.IsValidGUID(ldrDebit.Ledger.id) == false || LANRERIAValidateData.IsValidGUID(ldrCredit.Ledger.id) == false)
                {
                    continue;
                }

                double dAmount = asset.GrossAmount;
                // Zero-amount lines add no rows, so the list never holds a pair with nothing to
                // post.
                if (dAmount == 0)
                {
                    continue;
                }

                lstCmnAtr = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(ldrDebit.Ledger.id), LANRERIAConvert.ToGuid(asset.InvItem.id), asset, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                // The debit-side row carries line attributes built from the inventory ledger and
                // item; iRet from the lookup is passed straight to SetFinGridAmount.
                FinGridRow = GetFinGridRowWith(lstPosting, ldrDebit, CurrencyID, lstCmnAtr, 1, out iRet);
                // The inventory ledger row gets the Credit mode and the posting ledger row below
                // gets Debit, both for the same GrossAmount, so each pair balances.
                FinGridRow.SetFinGridAmount(iRet, LANRERIADebitCreditMode.Credit, dAmount, ExgRate);
                FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
                FinGridRow.ChequeNo = string.Empty;
                FinGridRow.ReferalBank = string.Empty;
                FinGridRow.Benificiery = string.Empty;
                FinGridRow.ContraLedger.CopyFrom(ldrCredit);
                FinGridRow.SetCommonAttributeInRow(lstCmnAtr);

                // The posting ledger row is fetched without common attributes, and none are set on
                // it.
                FinGridRow = GetFinGridRowWith(lstPosting, ldrCredit, CurrencyID, 1, out iRet);
                FinGridRow.SetFinGridAmount(iRet, LANRERIADebitCreditMode.Debit, dAmount, ExgRate);
                FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
                FinGridRow.ChequeNo = string.Empty;
                FinGridRow.ReferalBank = string.Empty;
                FinGridRow.Benificiery = string.Empty;
                FinGridRow.ContraLedger.CopyFrom(ldrDebit);
            }

            // Rows from all lines go to FinalizePostingGrid at once; with no qualifying lines the
            // list is empty.
            return FinalizePostingGrid(apiData, info.CommonInfo, lstPosting, lstSetData, "");
        }

        /// <summary>
        /// Posts material adjustment lines against the document's posting ledger, with a direction
        /// set by whether each line is a receipt or an issue.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_MaterialAdjustment(APIExtendedData apiData, LANRERIAWebMaterialAdjustmentInfo info, List<SetDataInfo> lstSetData)
        {
            string strError = "";
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "data is NULL");
            }

            // Only menu_IIA and menu_FIA vouchers pass; the ledger choice further down relies on
            // this.
            if (info.CommonInfo.VType != LANRERIAMenuMaster.menu_IIA && info.CommonInfo.VType != LANRERIAMenuMaster.menu_FIA)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ExceptionHandled, "");
            }

            if (LANRERIAWebGenericUtility.IsIntegratedWithFinance(apiData, info.CommonInfo.VType, out strError) == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ExceptionHandled, "");
            }

            LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");

            FCANCompanyDivisionSetup objSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strError);
            if (string.IsNullOrWhiteSpace(strError) == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, strError);
            }

            Dictionary<LANRERIADefaultLedger, LANRERIALedger> DefaultLedger = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out strError);

            List<FinPostingInfo> lstPosting = new List<FinPostingInfo>();
            FinPostingInfo FinGridRow = null;

            Guid CurrencyID = LANRERIAConvert.ToGuid(objSetup.General.BaseCurrencyID);
            string CurrencyName = objSetup.General.BaseCurrencyName;
            // A zero conversion rate falls back to 1; for example, 0 becomes 1 and 82.5 stays
            // 82.5.
            double ConvRate = info.ConvRate != 0 ? info.ConvRate : 1;

            // A valid document currency replaces the base currency for every row of this document.
            if (LANRERIAValidateData.IsValidGUID(info.Currency.id))
            {
                CurrencyID = LANRERIAConvert.ToGuid(info.Currency.id);
                CurrencyName = info.Currency.name;
            }

            int iRet = -1;

            // The party ledger is only used for menu_IIA lines; its strError is not checked.
            LANRERIALedger PartyLedger = GetPartyLedger(apiData, info.Party, info.SubParty, out strError);

            LANRERIALedger ldrContra = new LANRERIALedger();
            ldrContra.CopyFrom(info.DocumentPostingGL.PostingGL, info.DocumentPostingGL.PostingSL);

            double total_adjusted_cost_sign = 0;
            // Receipts add and issues subtract quantity times cost. For example, a receipt of 10
            // at 5 (+50) and an issue of 4 at 20 (−80) give −30, and so Credit.
            foreach (LANRERIAWebDocItemMaterialDetail detail in info.Detail)
            {
                if (detail.ReceiptIssue == LANRERIAReceiptIssue.Receipt)
                {
                    total_adjusted_cost_sign = total_adjusted_cost_sign + (detail.StkQty * detail.ItemCostPrice);
                }
                else
                {                   
                    total_adjusted_cost_sign = total_adjusted_cost_sign - (detail.StkQty * detail.ItemCostPrice);
                }
            }

            LANRERIADebitCreditMode dcContra = (total_adjusted_cost_sign > 0) ? LANRERIADebitCreditMode.Debit : LANRERIADebitCreditMode.Credit;

            List<LANRERIAApplicationClass.CommonAttribute> lstCmnAtr = null;
            foreach (LANRERIAWebDocItemMaterialDetail details in info.Detail)
            {
                LANRERIALedger LedgerLine = new LANRERIALedger();

                // FIA lines post to their own inventory ledger, while IIA lines all post to the
                // party ledger.
                if (info.CommonInfo.VType == LANRERIAMenuMaster.menu_FIA)
                {
                    LedgerLine.CopyFrom(details.LineLevelPostingGL.InventoryGL, details.LineLevelPostingGL.InventorySL);
                }
                else if (info.CommonInfo.VType == LANRERIAMenuMaster.menu_IIA)
                {
                    LedgerLine.CopyFrom(PartyLedger);
                }

                // The direction for each line is taken from that line's ReceiptIssue: receipts
                // debit the line ledger and issues credit it.
                if (details.ReceiptIssue == LANRERIAReceiptIssue.Receipt)
                {
                    dcContra = LANRERIADebitCreditMode.Debit;
                }
                else
                {
                    dcContra = LANRERIADebitCreditMode.Credit;
                }

                // Lines whose chosen ledger has no valid GUID are skipped, for example IIA lines
                // when the party ledger could not be resolved.
                if (LANRERIAValidateData.IsValidGUID(LedgerLine.Ledger.id) == false)
                {
                    continue;
                }

                // The amount is stock quantity times item cost, for example 3 × 12.5 = 37.5; a
                // zero product from either factor skips the line.
                double amount = details.StkQty * details.ItemCostPrice;
                if (amount == 0)
                {
                    continue;
                }

                lstCmnAtr = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(LedgerLine.Ledger.id), LANRERIAConvert.ToGuid(details.Item.id), details, out strError, info.CommonInfo.PostingGLLedgerAttributes.Employee);

                FinGridRow = GetFinGridRowWith(lstPosting, LedgerLine, CurrencyID, lstCmnAtr, 1, out iRet);
                FinGridRow.SetFinGridAmount(iRet, dcContra, amount, ConvRate);
                FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
                FinGridRow.ChequeNo = string.Empty;
                FinGridRow.ReferalBank = string.Empty;
                FinGridRow.Benificiery = string.Empty;
                FinGridRow.ContraLedger.CopyFrom(ldrContra);
                FinGridRow.SetCommonAttributeInRow(lstCmnAtr);

                FinGridRow = GetFinGridRowWith(lstPosting, ldrContra, CurrencyID, 1, out iRet);
                // The contra row takes the reversed direction for the same amount and rate,
                // keeping each pair balanced in the document currency.
                FinGridRow.SetFinGridAmount(iRet, LANRERIAConvert.ReverseDebitCredit(dcContra), amount, ConvRate);
                FinGridRow.Currency.SetValue(CurrencyID.ToString(), CurrencyName);
                FinGridRow.ChequeNo = string.Empty;
                FinGridRow.ReferalBank = string.Empty;
                FinGridRow.Benificiery = string.Empty;
                FinGridRow.ContraLedger.CopyFrom(LedgerLine);
            }
            return FinalizePostingGrid(apiData, info.CommonInfo, lstPosting, lstSetData, "");
        }

        /// <summary>
        /// Adds the mirror of an existing posting row: same currency, amount and rate, opposite
        /// direction, with the row's contra ledger as its ledger.
        /// </summary>
        private static void AddContraRow(APIExtendedData apiData, List<FinPostingInfo> lstPosting, FinPostingInfo FinGridRow, LANRERIAMenuMaster VType, Guid ItemID, object ItemGridRow, out string strErrorInfo, IDName Employee)
        {
            int iRet = -1;

            // The dynamic cast lets the matching GetCommonAttributeList overload be chosen at run
            // time from the actual type of ItemGridRow. The attributes are keyed on the contra
            // ledger, because that ledger is the one this new row posts to.
            List<LANRERIAApplicationClass.CommonAttribute> lstCmnAtr = GetCommonAttributeList(apiData, VType, LANRERIAConvert.ToGuid(FinGridRow.ContraLedger.Ledger.id), ItemID, (dynamic)ItemGridRow, out strErrorInfo, Employee);
            FinPostingInfo ContraRow = GetFinGridRowWith(lstPosting, FinGridRow.ContraLedger, LANRERIAConvert.ToGuid(FinGridRow.Currency.id), lstCmnAtr, 1, out iRet);
            // Uses CurAmount and ConversionRate from the source row, so both rows convert at the
            // same rate.
            ContraRow.SetFinGridAmount(iRet, LANRERIAConvert.ReverseDebitCredit(FinGridRow.DebitCredit), FinGridRow.CurAmount, FinGridRow.ConversionRate);
            ContraRow.Currency.SetValue(FinGridRow.Currency);
            // Cheque, bank and beneficiary values are copied rather than cleared, so the pair
            // stays consistent for payment details.
            ContraRow.ChequeNo = FinGridRow.ChequeNo;
            ContraRow.ReferalBank = FinGridRow.ReferalBank;
            ContraRow.Benificiery = FinGridRow.Benificiery;
            // Pointing the new row's contra back at the source ledger links the two rows to each
            // other.
            ContraRow.ContraLedger.CopyFrom(FinGridRow.Ledger);
            ContraRow.SetCommonAttributeInRow(lstCmnAtr);
        }       
    }
}
