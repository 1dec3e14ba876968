/*
 * Converts three kinds of vouchers (a GST adjustment, a tender realization and a fixed deposit
 * encashment or renewal) into lists of financial posting rows, and returns whatever
 * FinalizePostingGrid makes of each list. Every method rejects a null info, loads the company
 * division setup and stops if that lookup reports an error, then books all rows in the base
 * currency at rate 1. Each row comes from GetFinGridRowWith for one ledger and gets its side and
 * amount from SetFinGridAmount, using the index that call returned. It is then stamped with detail
 * ID, branch, division, currency, contra ledger and narration.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;

namespace SyreZa
{
    internal static partial class LANRERIAWebFinancialPosting
    {
        #region GSTAdjustment
        /// <summary>
        /// Financial Postings
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_GSTAdjustment(APIExtendedData apiData, LANRERIAWebGSTAdjustmentInfo info, List<SetDataInfo> lstSetData)
        {
            string sError = "";
            // A null info ends the call at once with error code NONE and the text "data is NULL",
            // so only the message tells the caller nothing was posted.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "data is NULL");

            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "Error");

            // Rows collect here in the order the blocks below add them, and the whole list goes to
            // FinalizePostingGrid at the end; gridRow and rIndex are reused by every block.
            List<FinPostingInfo> d_store_item_grid = new List<FinPostingInfo>();
            FinPostingInfo gridRow = null;
            // Each GetFinGridRowWith call fills rIndex, and that value must reach the
            // SetFinGridAmount call on the row it returned, so the two calls always stay paired.
            int rIndex = -1;

            // Only this lookup can stop the method: a non-blank sError is returned as the message.
            // The lookups that follow reassign sError without checking it.
            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out sError);
            if (!string.IsNullOrWhiteSpace(sError))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, sError);

            // Default ledgers are read below with the dictionary indexer, which throws
            // KeyNotFoundException for a missing key. Each read sits inside a block guarded by a
            // non-zero amount, so a missing default ledger matters only when that amount is
            // posted.
            Dictionary<LANRERIADefaultLedger, LANRERIAIntUtility.LANRERIALedger> allDefaultAccounts = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out sError);
            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out sError);

            
            // Every row in this method is booked in the base currency of the company division
            // setup, with prevConvRate of 1 and the literal 1 passed to GetFinGridRowWith.
            IDName currency = new IDName(companyDivisionSetup.General.BaseCurrencyID, companyDivisionSetup.General.BaseCurrencyName);

            double prevConvRate = 1;
            // Billing setup is read for two modes, the sales bill and the purchase entry, so that
            // each mode's _ROUNDOFF posting ledger can be picked up below.
            Dictionary<LANRERIAIntUtility.LANRERIAMiscCharges, FCANBillingSetupRow> dicBilling = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, LANRERIAMenuMaster.MM_SALESBILL, out sError);
            Dictionary<LANRERIAIntUtility.LANRERIAMiscCharges, FCANBillingSetupRow> dicBillingP = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, LANRERIAMenuMaster.MM_PURCHASEENTRY, out sError);
            #region Roundoff account
            LANRERIALedger roundOffAccount = null;
            LANRERIALedger roundOffContraAccount = null;
            double RoundoffDiff = 0;
            // Both start as empty ledgers and are filled only if the matching billing setup has a
            // _ROUNDOFF row: the purchase entry ledger goes to roundOffAccountP and the sales bill
            // ledger to roundOffContraAccountP. The two cess blocks post only when both end up
            // with a non-empty ledger id.
            LANRERIALedger roundOffAccountP = new LANRERIALedger();
            LANRERIALedger roundOffContraAccountP = new LANRERIALedger();
            if (dicBillingP.ContainsKey(LANRERIAMiscCharges._ROUNDOFF))
            {
                roundOffAccountP.CopyFrom(dicBillingP[LANRERIAMiscCharges._ROUNDOFF].PostingLedger);
            }
            if (dicBilling.ContainsKey(LANRERIAMiscCharges._ROUNDOFF))
            {
                roundOffContraAccountP.CopyFrom(dicBilling[LANRERIAMiscCharges._ROUNDOFF].PostingLedger);
            }
            #endregion
            // Seeding the five row types with empty details lets every allRows[...] read below
            // succeed, even when info.Detail leaves some types out.
            Dictionary<GSTAdjustmentRowType, LANRERIAWebGSTAdjustmentDetail> allRows = new Dictionary<GSTAdjustmentRowType, LANRERIAWebGSTAdjustmentDetail>();
            allRows.Add(GSTAdjustmentRowType.INTEGRATED, new LANRERIAWebGSTAdjustmentDetail());
            allRows.Add(GSTAdjustmentRowType.CENTRAL, new LANRERIAWebGSTAdjustmentDetail());
            allRows.Add(GSTAdjustmentRowType.STATE, new LANRERIAWebGSTAdjustmentDetail());
            allRows.Add(GSTAdjustmentRowType.CASH, new LANRERIAWebGSTAdjustmentDetail());
            allRows.Add(GSTAdjustmentRowType.CESS, new LANRERIAWebGSTAdjustmentDetail());

            // Each incoming detail replaces the seed for its RowType. If two details share a type
            // the later one wins, and a type that was not seeded is added as a new key.
            foreach (LANRERIAWebGSTAdjustmentDetail d in info.Detail)
            {
                allRows[d.RowType] = d;
            }

            // Net for the integrated row is TotalAdjusted minus LateFee minus Interest; for
            // example 1000 - 50 - 20 gives 930. That amount is debited to
            // INTEGRATED_INTEREST_LOCAL with INTEGRATED_TAX_LOCAL as contra. The test against 0 is
            // exact, and a negative result is passed to SetFinGridAmount as it is.
            RoundoffDiff = allRows[GSTAdjustmentRowType.INTEGRATED].TotalAdjusted - allRows[GSTAdjustmentRowType.INTEGRATED].LateFee - allRows[GSTAdjustmentRowType.INTEGRATED].Interest;
            if (RoundoffDiff != 0)
            {
                roundOffAccount = new LANRERIALedger();
                roundOffAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.INTEGRATED_INTEREST_LOCAL]);
                roundOffContraAccount = new LANRERIALedger();
                roundOffContraAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.INTEGRATED_TAX_LOCAL]);
                // Only roundOffAccount is passed to pick the row; the contra ledger is set on the
                // returned row afterwards.
                gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, roundOffAccount, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                // Branch and division come from the voucher's common info, as for every row in
                // this method.
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);

                // Debit side at prevConvRate; the trailing 0 is passed the same way by every
                // SetFinGridAmount call in this file.
                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.DEBIT, RoundoffDiff, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);
                gridRow.ContraLedger.CopyFrom(roundOffContraAccount);
                gridRow.Narration = info.CommonInfo.Narration;
            }

            // Same pattern for the state row: TotalAdjusted less LateFee and Interest is debited
            // to STATE_INTEREST_LOCAL against STATE_TAX_LOCAL, and the row is added after the
            // integrated one.
            RoundoffDiff = allRows[GSTAdjustmentRowType.STATE].TotalAdjusted - allRows[GSTAdjustmentRowType.STATE].LateFee- allRows[GSTAdjustmentRowType.STATE].Interest;
            if (RoundoffDiff != 0)
            {
                roundOffAccount = new LANRERIALedger();
                roundOffAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.STATE_INTEREST_LOCAL]);
                roundOffContraAccount = new LANRERIALedger();
                roundOffContraAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.STATE_TAX_LOCAL]);
                gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, roundOffAccount, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);
                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.DEBIT, RoundoffDiff, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);
                gridRow.ContraLedger.CopyFrom(roundOffContraAccount);
                gridRow.Narration = info.CommonInfo.Narration;
            }

            // The central row follows: its net is debited to CENTRAL_INTEREST_LOCAL against
            // CENTRAL_TAX_LOCAL.
            RoundoffDiff = allRows[GSTAdjustmentRowType.CENTRAL].TotalAdjusted - allRows[GSTAdjustmentRowType.CENTRAL].LateFee - allRows[GSTAdjustmentRowType.CENTRAL].Interest;
            if (RoundoffDiff != 0)
            {
                roundOffAccount = new LANRERIALedger();
                roundOffAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.CENTRAL_INTEREST_LOCAL]);
                roundOffContraAccount = new LANRERIALedger();
                roundOffContraAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.CENTRAL_TAX_LOCAL]);
                gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, roundOffAccount, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);
                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.DEBIT, RoundoffDiff, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);
                gridRow.ContraLedger.CopyFrom(roundOffContraAccount);
                gridRow.Narration = info.CommonInfo.Narration;
            }

            // The cess row posts its whole TotalAdjusted, with no late fee or interest taken off.
            // It posts only when both billing round-off ledgers have non-empty ids; otherwise the
            // amount is skipped.
            RoundoffDiff = allRows[GSTAdjustmentRowType.CESS].TotalAdjusted;
            if (RoundoffDiff != 0 && LANRERIAConvert.ToGuid(roundOffAccountP.Ledger.id) != Guid.Empty && LANRERIAConvert.ToGuid(roundOffContraAccountP.Ledger.id) != Guid.Empty)
            {
                roundOffAccount = new LANRERIALedger();
                roundOffAccount.CopyFrom(roundOffAccountP);
                roundOffContraAccount = new LANRERIALedger();
                roundOffContraAccount.CopyFrom(roundOffContraAccountP);
                // Here the row is keyed on roundOffContraAccount, the sales bill round-off ledger,
                // and debited with the purchase entry round-off ledger as contra. The cess credit
                // further down uses the opposite pairing.
                gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, roundOffContraAccount, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);
                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.DEBIT, RoundoffDiff, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);
                gridRow.ContraLedger.CopyFrom(roundOffAccount);
                gridRow.Narration = info.CommonInfo.Narration;
            }

            // Late fees of the integrated, central and state rows are summed into one debit on
            // LATEFEE against CASH_IN_HAND; for example 50 + 30 + 30 posts 110. The cess row's
            // late fee is not part of this sum.
            RoundoffDiff = allRows[GSTAdjustmentRowType.INTEGRATED].LateFee + allRows[GSTAdjustmentRowType.CENTRAL].LateFee + allRows[GSTAdjustmentRowType.STATE].LateFee;
            if (RoundoffDiff != 0)
            {
                roundOffAccount = new LANRERIALedger();
                roundOffAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.LATEFEE]);
                roundOffContraAccount = new LANRERIALedger();
                roundOffContraAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.CASH_IN_HAND]);
                gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, roundOffAccount, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);
                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.DEBIT, RoundoffDiff, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);
                gridRow.ContraLedger.CopyFrom(roundOffContraAccount);
                gridRow.Narration = info.CommonInfo.Narration;
            }

            // Interest is summed the same way over the integrated, central and state rows and
            // debited to INTEREST against CASH_IN_HAND.
            RoundoffDiff = allRows[GSTAdjustmentRowType.INTEGRATED].Interest + allRows[GSTAdjustmentRowType.CENTRAL].Interest + allRows[GSTAdjustmentRowType.STATE].Interest;
            if (RoundoffDiff != 0)
            {
                roundOffAccount = new LANRERIALedger();
                roundOffAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.INTEREST]);
                roundOffContraAccount = new LANRERIALedger();
                roundOffContraAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.CASH_IN_HAND]);
                gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, roundOffAccount, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);
                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.DEBIT, RoundoffDiff, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);
                gridRow.ContraLedger.CopyFrom(roundOffContraAccount);
                gridRow.Narration = info.CommonInfo.Narration;
            }

            
            // From here the blocks credit rather than debit. IntegratedTax is summed over the
            // three tax rows and credited to INTEGRATED_TAX_LOCAL with INTEGRATED_INTEREST_LOCAL
            // as contra, the reverse of the pairing in the integrated debit above.
            RoundoffDiff = allRows[GSTAdjustmentRowType.INTEGRATED].IntegratedTax
                            + allRows[GSTAdjustmentRowType.CENTRAL].IntegratedTax
                            + allRows[GSTAdjustmentRowType.STATE].IntegratedTax;
            if (RoundoffDiff != 0)
            {
                roundOffAccount = new LANRERIALedger();
                roundOffAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.INTEGRATED_TAX_LOCAL]);
                roundOffContraAccount = new LANRERIALedger();
                roundOffContraAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.INTEGRATED_INTEREST_LOCAL]);
                gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, roundOffAccount, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);
                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.CREDIT, RoundoffDiff, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);
                gridRow.ContraLedger.CopyFrom(roundOffContraAccount);
                gridRow.Narration = info.CommonInfo.Narration;
            }

            // StateTax is summed over the integrated and state rows only; the central row's
            // StateTax is not read. The total is credited to STATE_TAX_LOCAL against
            // STATE_INTEREST_LOCAL.
            RoundoffDiff = allRows[GSTAdjustmentRowType.INTEGRATED].StateTax + allRows[GSTAdjustmentRowType.STATE].StateTax;
            if (RoundoffDiff != 0)
            {
                roundOffAccount = new LANRERIALedger();
                roundOffAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.STATE_TAX_LOCAL]);
                roundOffContraAccount = new LANRERIALedger();
                roundOffContraAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.STATE_INTEREST_LOCAL]);
                gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, roundOffAccount, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);
                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.CREDIT, RoundoffDiff, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);
                gridRow.ContraLedger.CopyFrom(roundOffContraAccount);
                gridRow.Narration = info.CommonInfo.Narration;
            }

            // CentralTax is summed over all three tax rows and credited to CENTRAL_TAX_LOCAL
            // against CENTRAL_INTEREST_LOCAL.
            RoundoffDiff = allRows[GSTAdjustmentRowType.INTEGRATED].CentralTax
                           + allRows[GSTAdjustmentRowType.CENTRAL].CentralTax
                           + allRows[GSTAdjustmentRowType.STATE].CentralTax;
            if (RoundoffDiff != 0)
            {
                roundOffAccount = new LANRERIALedger();
                roundOffAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.CENTRAL_TAX_LOCAL]);
                roundOffContraAccount = new LANRERIALedger();
                roundOffContraAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.CENTRAL_INTEREST_LOCAL]);
                gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, roundOffAccount, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);
                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.CREDIT, RoundoffDiff, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);
                gridRow.ContraLedger.CopyFrom(roundOffContraAccount);
                gridRow.Narration = info.CommonInfo.Narration;
            }

            // The cess row's Cess amount is credited to the purchase entry round-off ledger, with
            // the sales bill one as contra, under the same non-empty id check as the cess debit.
            RoundoffDiff = allRows[GSTAdjustmentRowType.CESS].Cess;
            if (RoundoffDiff != 0 && LANRERIAConvert.ToGuid(roundOffAccountP.Ledger.id) != Guid.Empty && LANRERIAConvert.ToGuid(roundOffContraAccountP.Ledger.id) != Guid.Empty)
            {
                roundOffAccount = new LANRERIALedger();
                roundOffAccount.CopyFrom(roundOffAccountP);
                roundOffContraAccount = new LANRERIALedger();
                roundOffContraAccount.CopyFrom(roundOffContraAccountP);
                gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, roundOffAccount, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);
                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.CREDIT, RoundoffDiff, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);
                gridRow.ContraLedger.CopyFrom(roundOffContraAccount);
                gridRow.Narration = info.CommonInfo.Narration;
            }

            // Cash paid on all four rows (integrated, central, state and cess) is credited in one
            // row to CASH_IN_HAND with INTEGRATED_INTEREST_LOCAL as contra; for example 400 + 150
            // + 150 + 20 credits 720.
            RoundoffDiff = allRows[GSTAdjustmentRowType.INTEGRATED].PaidInCash + allRows[GSTAdjustmentRowType.CENTRAL].PaidInCash + allRows[GSTAdjustmentRowType.STATE].PaidInCash + allRows[GSTAdjustmentRowType.CESS].PaidInCash;
            if (RoundoffDiff != 0)
            {
                roundOffAccount = new LANRERIALedger();
                roundOffAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.CASH_IN_HAND]);
                roundOffContraAccount = new LANRERIALedger();
                roundOffContraAccount.CopyFrom(allDefaultAccounts[LANRERIAIntUtility.LANRERIADefaultLedger.INTEGRATED_INTEREST_LOCAL]);
                gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, roundOffAccount, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);
                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.CREDIT, RoundoffDiff, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);
                gridRow.ContraLedger.CopyFrom(roundOffContraAccount);
                gridRow.Narration = info.CommonInfo.Narration;
            }

            // The grid, the common info and lstSetData go to FinalizePostingGrid with an empty
            // last argument, as in the other two methods, and its result is returned unchanged.
            return LANRERIAWebFinancialPosting.FinalizePostingGrid(apiData, info.CommonInfo, d_store_item_grid, lstSetData,"");
        }

        #endregion

        #region TenderRealization
        /// <summary>
        /// Financial Postings
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_TenderRealization(APIExtendedData apiData, LANRERIATenderRealizationInfo info, List<SetDataInfo> lstSetData)
        {
            string sError = "";
            // As in the GST method, a null info returns NONE with the "data is NULL" message.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "data is NULL");

            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "Error");

            List<FinPostingInfo> d_store_item_grid = new List<FinPostingInfo>();
            FinPostingInfo gridRow = null;
            // debitGl and chargeGL are built once from the header GL and SL pairs and are reused
            // for every detail line.
            LANRERIALedger debitGl = new LANRERIALedger();
            debitGl.CopyFrom(info.DebitGL, info.DebitSL);
            LANRERIALedger chargeGL = new LANRERIALedger();
            chargeGL.CopyFrom(info.ChargesGL, info.ChargesSL);
            // settlement is taken from the posting party of the voucher branch's branch/warehouse
            // master. If that lookup returns null it stays an empty ledger, and the settlement
            // debits below still use it.
            LANRERIALedger settlement = new LANRERIALedger();

            LANRERIAWebBranchWarehouseMasterInfo subparty = FWSaveDisplayMasterFunction.Display_BranchWarehouse(apiData, info.CommonInfo.Branch.id, out sError);
            if (subparty != null)
            {
                settlement.CopyFrom(subparty.PostingPartyGL, null, subparty.PostingParty, subparty.PostingSubParty);
            }
            int rIndex = -1;

            // The branch lookup's sError is replaced here, so only the company setup lookup can
            // end the method early.
            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out sError);
            if (!string.IsNullOrWhiteSpace(sError))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, sError);

            Dictionary<LANRERIADefaultLedger, LANRERIAIntUtility.LANRERIALedger> allDefaultAccounts = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out sError);
            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out sError);


            IDName currency = new IDName(companyDivisionSetup.General.BaseCurrencyID, companyDivisionSetup.General.BaseCurrencyName);

            // With this rate of 1 and the base currency, every row here is booked without a
            // foreign currency.
            double prevConvRate = 1;

            // Each detail line yields up to five rows. With Realization 900 and Charges 100 the
            // rows are: credit creditGl 1000, debit chargeGL 100, debit settlement 900, debit
            // debitGl 900, credit StoreSettlement 900. Debits and credits therefore both come to
            // 1900.
            foreach (LANRERIATenderRealizationDetail d in info.Detail)
            {
                // A line with neither realization nor charges adds nothing. A line with only one
                // of them still gets the creditGl row for their sum.
                if (d.Realization == 0 && d.Charges == 0)
                    continue;
                // creditGl and StoreSettlement are new for each line, so one line's ledgers never
                // carry into the next.
                LANRERIALedger creditGl = new LANRERIALedger();
                creditGl.CopyFrom(d.GL, d.SL);
                LANRERIALedger StoreSettlement = new LANRERIALedger();

                // StoreSettlement takes the posting party of the line's own store; a null result
                // leaves it empty.
                LANRERIAWebBranchWarehouseMasterInfo store = FWSaveDisplayMasterFunction.Display_BranchWarehouse(apiData, d.Store.id, out sError);
                if (store != null)
                {
                    StoreSettlement.CopyFrom(store.PostingPartyGL, null, store.PostingParty, store.PostingSubParty);
                }
                #region Store adjust
                // The line's own ledger is credited with realization plus charges, for example 900
                // + 100 = 1000, with chargeGL as contra.
                gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, creditGl, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);

                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.CREDIT, d.Realization + d.Charges, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);

                gridRow.ContraLedger.CopyFrom(chargeGL);// chargeGL
                // This second Branch.SetValue replaces the voucher branch set above, so the row
                // carries the line's store as its branch. The charges and settlement rows do the
                // same.
                gridRow.Branch.SetValue(d.Store);
                gridRow.Narration = d.Remark;

                #region Charges
                // Charges are debited to chargeGL against creditGl, and only when they are
                // non-zero.
                if (d.Charges != 0)
                {
                    gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, chargeGL, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                    gridRow.DetailID = info.CommonInfo.ID;
                    gridRow.Branch.SetValue(info.CommonInfo.Branch);
                    gridRow.Division.SetValue(info.CommonInfo.Division);

                    gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.DEBIT, d.Charges, prevConvRate, 0);
                    gridRow.Currency.SetValue(currency);

                    gridRow.ContraLedger.CopyFrom(creditGl);
                    gridRow.Branch.SetValue(d.Store);
                    gridRow.Narration = d.Remark;
                }
                #endregion

                // Realization adds three rows: settlement debited against creditGl, debitGl
                // debited against StoreSettlement, and StoreSettlement credited against debitGl.
                if (d.Realization != 0)
                {
                    #region Settlement
                    gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, settlement, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                    gridRow.DetailID = info.CommonInfo.ID;
                    gridRow.Branch.SetValue(info.CommonInfo.Branch);
                    gridRow.Division.SetValue(info.CommonInfo.Division);
                    gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.DEBIT, d.Realization, prevConvRate, 0);
                    gridRow.Currency.SetValue(currency);
                    gridRow.ContraLedger.CopyFrom(creditGl);
                    gridRow.Branch.SetValue(d.Store);
                    gridRow.Narration = d.Remark;
                    #endregion
                    #region Store settlement
                    gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, debitGl, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                    gridRow.DetailID = info.CommonInfo.ID;
                    gridRow.Branch.SetValue(info.CommonInfo.Branch);
                    gridRow.Division.SetValue(info.CommonInfo.Division);
                    gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.DEBIT, d.Realization, prevConvRate, 0);
                    gridRow.Currency.SetValue(currency);
                    gridRow.ContraLedger.CopyFrom(StoreSettlement);
                    // Branch is set back to the voucher branch, so this row and the next keep it
                    // rather than the line's store.
                    gridRow.Branch.SetValue(info.CommonInfo.Branch);
                    gridRow.Narration = d.Remark;

                    // StoreSettlement is credited with the same realization amount just debited to
                    // debitGl, each naming the other as contra.
                    gridRow = LANRERIAWebFinancialPosting.GetFinGridRowWith(d_store_item_grid, StoreSettlement, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                    gridRow.DetailID = info.CommonInfo.ID;
                    gridRow.Branch.SetValue(info.CommonInfo.Branch);
                    gridRow.Division.SetValue(info.CommonInfo.Division);
                    gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.CREDIT, d.Realization, prevConvRate, 0);
                    gridRow.Currency.SetValue(currency);
                    gridRow.ContraLedger.CopyFrom(debitGl);
                    gridRow.Branch.SetValue(info.CommonInfo.Branch);
                    gridRow.Narration = d.Remark;
                    #endregion
                }
                #endregion
            }

            // All lines' rows go to FinalizePostingGrid together, and its result is the method's
            // result.
            return LANRERIAWebFinancialPosting.FinalizePostingGrid(apiData, info.CommonInfo, d_store_item_grid, lstSetData, "");
        }

        #endregion

        #region FixDepositEncashRenew

        /// <summary>
        /// Financial Postings
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_FixDepositEncashRenew(APIExtendedData apiData, LANRERIAWebFixDepositEncashInfo info, List<SetDataInfo> lstSetData)
        {
            string sError = "";
            // A null info returns NONE with the "data is NULL" message before any check of its
            // ledgers.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "data is NULL");

            // The FD and bank GL ids must both be valid GUIDs; otherwise the call returns
            // FINPOSTINGMISSING with an empty message before any setup is loaded.
            if (!LANRERIAValidateData.IsValidGUID(info.FDGL.id) || !LANRERIAValidateData.IsValidGUID(info.BankGL.id))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.FINPOSTINGMISSING, "");

            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "Error");

            List<FinPostingInfo> d_store_item_grid = new List<FinPostingInfo>();
            FinPostingInfo gridRow = null;
            // The four ledgers are filled from the info's GL and SL pairs further down. The TDS
            // and interest ledgers may lack a valid id, and then their rows are skipped.
            LANRERIALedger FDLedger = new LANRERIALedger();
            LANRERIALedger BankLedger = new LANRERIALedger();
            LANRERIALedger TDSLedger = new LANRERIALedger();
            LANRERIALedger IntLedger = new LANRERIALedger();

            int rIndex = -1;

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out sError);
            if (!string.IsNullOrWhiteSpace(sError))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, sError);

            Dictionary<LANRERIADefaultLedger, LANRERIAIntUtility.LANRERIALedger> allDefaultAccounts = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out sError);
            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out sError);


            IDName currency = new IDName(companyDivisionSetup.General.BaseCurrencyID, companyDivisionSetup.General.BaseCurrencyName);

            double prevConvRate = 1;


            FDLedger.CopyFrom(info.FDGL, info.FDSL);
            BankLedger.CopyFrom(info.BankGL, info.BankSL);
            TDSLedger.CopyFrom(info.TDSGL, info.TDSSL);
            IntLedger.CopyFrom(info.InterestGL, info.InterestSL);

            #region Bank Adjust
            // The bank receives maturity less TDS; for example maturity 10500 and TDS 50 gives
            // 10450.
            double amt = info.MaturityAmount - info.TDSAmount;
            
            // The bank row is added with no amount check, so it is present even when amt is 0 or
            // below.
            gridRow = GetFinGridRowWith(d_store_item_grid, BankLedger, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
            gridRow.DetailID = info.CommonInfo.ID;
            gridRow.Branch.SetValue(info.CommonInfo.Branch);
            gridRow.Division.SetValue(info.CommonInfo.Division);

            gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.DEBIT, amt, prevConvRate, 0);
            gridRow.Currency.SetValue(currency);

            gridRow.ContraLedger.CopyFrom(FDLedger);
            gridRow.Narration = info.CommonInfo.Narration;
            #endregion
            #region TDS
            // TDS is debited only when the TDS ledger id is a valid GUID and the amount is
            // positive; for example 50, with the bank ledger as contra.
            if (LANRERIAValidateData.IsValidGUID(TDSLedger.Ledger.id) && info.TDSAmount > 0)
            {
                gridRow = GetFinGridRowWith(d_store_item_grid, TDSLedger, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);

                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.DEBIT, info.TDSAmount, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);

                gridRow.ContraLedger.CopyFrom(BankLedger);
                gridRow.Narration = info.CommonInfo.Narration;
            }
            
            #endregion
            #region FD
            // The FD ledger is credited with FDAmount when positive. With FDAmount 10000 and
            // InterestAmount 500, credits total 10500, matching debits of 10450 + 50; the rows
            // balance when maturity equals FD plus interest.
            if (LANRERIAValidateData.IsValidGUID(FDLedger.Ledger.id) && info.FDAmount > 0)
            {
                gridRow = GetFinGridRowWith(d_store_item_grid, FDLedger, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);

                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.CREDIT, info.FDAmount, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);

                gridRow.ContraLedger.CopyFrom(BankLedger);
                gridRow.Narration = info.CommonInfo.Narration;
            }
            #endregion
            #region Interest
            // Interest is credited to the interest ledger under the same valid-id and
            // positive-amount checks, with the bank as contra.
            if (LANRERIAValidateData.IsValidGUID(IntLedger.Ledger.id) && info.InterestAmount > 0)
            {
                gridRow = GetFinGridRowWith(d_store_item_grid, IntLedger, LANRERIAConvert.ToGuid(currency.id), 1, out rIndex, null);
                gridRow.DetailID = info.CommonInfo.ID;
                gridRow.Branch.SetValue(info.CommonInfo.Branch);
                gridRow.Division.SetValue(info.CommonInfo.Division);

                gridRow.SetFinGridAmount(rIndex, LANRERIADebitCreditMode.CREDIT, info.InterestAmount, prevConvRate, 0);
                gridRow.Currency.SetValue(currency);

                gridRow.ContraLedger.CopyFrom(BankLedger);
                gridRow.Narration = info.CommonInfo.Narration;
            }
            #endregion

            // The bank, TDS, FD and interest rows go to FinalizePostingGrid together, and its
            // result is returned as is.
            return LANRERIAWebFinancialPosting.FinalizePostingGrid(apiData, info.CommonInfo, d_store_item_grid, lstSetData,"");
        }

        #endregion
    }
}
