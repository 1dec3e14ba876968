/*
 * Builds double-entry posting rows for marketplace payments, opening unpaid bills, journal
 * vouchers, expense-claim GST input tax and POS cash expenses, then hands them on to be saved.
 * Each entry method checks its input, loads the company/division setup for the base currency, and
 * fills a fresh List<FinPostingInfo>, usually writing entries as pairs whose ContraLedger fields
 * point at each other. Rows are either constructed directly or obtained from GetFinGridRowWith,
 * whose out rowIndex is then passed to SetFinGridAmount. The caller's lstSetData list is passed on
 * to FinalizePostingGrid or SaveInDB, and queued queries accumulate there. Failures are returned
 * as ArgumentError objects built from the errorMessage out parameters, not thrown.
 */
#region Using
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using CR2emb;
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using MySql.Data.MySqlClient;
using StackExchange.Redis;
#endregion
namespace SyreZa
{
    internal static partial class LANRERIAWebFinancialPosting
    {
        
        #region " Financial Posting "
        #region " Financial Posting - Marketplace Payment "
        /// <summary>
        /// Posts a marketplace payment: the bank ledger is debited and the party ledger credited
        /// for TotalBillAmount. Provisional expense rows are then appended to the same list, and
        /// everything is finalized together. A null info returns ArgumentError "data is NULL"
        /// before any lookup runs.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveMarketPlacePaymentPosting(APIExtendedData apiData, LANRERIAWebMarketPlacePaymentInfo info, List<SetDataInfo> lstSetData)
        {
            string errorMessage = "";
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, "data is NULL");
            }
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, "Error");

            Dictionary<LANRERIADefaultLedger, LANRERIALedger> mapDefaultLedger = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out errorMessage);
            // The division setup supplies the base currency used on every row here, so a lookup
            // error stops the method before any row is built.
            FCANCompanyDivisionSetup compData = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errorMessage);
            if (!(String.IsNullOrWhiteSpace(errorMessage)))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, errorMessage);

            List<FinPostingInfo> lstFinPosting = new List<FinPostingInfo>();
            FinPostingInfo row = null;

            // Every row in this method is in the base currency, and exchangeRate stays 1, so
            // amounts go in without conversion.
            Guid currencyID = LANRERIAConvert.ToGuid(compData.General.BaseCurrencyID);
            String currencyName = compData.General.BaseCurrencyName;
            LANRERIAWebAttributes attributes = null;
            LANRERIALedger partyLedger = null;
            LANRERIALedger bankLedger = null;
            LANRERIAWebBusinessPartnerMasterInfo partyMasterInfo = null;
            double exchangeRate = 1, finAmount;
            int rowIndex = -1;


            // The party side takes its sub-ledger and sub-party from the request, but its GL and
            // display name from the party master record.
            partyLedger = new LANRERIALedger();

            partyLedger.Party_SubLedger.SetValue(info.Party);
            partyLedger.SubParty.SetValue(info.SubParty);

            partyMasterInfo = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, info.Party.id, out errorMessage);

            partyLedger.Ledger.SetValue(partyMasterInfo.GL);
            partyLedger.Party_SubLedger.name = partyMasterInfo.CommonInfo.Name;
            partyLedger.SubParty.name = info.SubParty.name;

            // These rows are constructed directly rather than through GetFinGridRowWith, so -1 is
            // passed as the row index; finAmount is 1 and sits in the argument position where
            // other methods pass exchangeRate.
            finAmount = 1;
            rowIndex = -1;
            exchangeRate = 1;

            // The bank side is taken entirely from the request's BankGL and BankSL; no master
            // lookup is made for it.
            bankLedger = new LANRERIALedger();

            bankLedger.Ledger.SetValue(info.BankGL);
            bankLedger.Party_SubLedger.SetValue(info.BankSL);


            // A zero total skips the bank/party pair, so no zero-value lines are written, but
            // provisional expenses are still posted. Example: TotalBillAmount 500 gives bank Dr
            // 500 with party as contra, and party Cr 500 with bank as contra.
            if (info.TotalBillAmount != 0)
            {
                rowIndex = -1;
                row = new FinPostingInfo();
                row.Ledger.CopyFrom(bankLedger);
                row.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, info.TotalBillAmount, finAmount, 0);
                row.Currency.SetValue(currencyID.ToString(), currencyName); ;
                row.Narration = info.CommonInfo.Narration;
                row.ContraLedger.CopyFrom(partyLedger);
                lstFinPosting.Add(row);

                rowIndex = -1;
                row = new FinPostingInfo();
                row.Ledger.CopyFrom(partyLedger);
                row.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Credit, info.TotalBillAmount, finAmount, 0);
                row.Currency.SetValue(currencyID.ToString(), currencyName); ;
                row.Narration = info.CommonInfo.Narration;
                row.ContraLedger.CopyFrom(bankLedger);
                lstFinPosting.Add(row);
            }

            // Provisional expense rows are appended to the same list against the same party
            // ledger, and their error is checked before finalizing so nothing is saved if this
            // step fails.
            SaveFinancialPosting_ProvisionalExpense(apiData, info.ProvisionalExpenseList, currencyID, currencyName, exchangeRate, partyLedger, lstFinPosting, out errorMessage);
            if (!(String.IsNullOrWhiteSpace(errorMessage)))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, errorMessage);
            return FinalizePostingGrid(apiData, info.CommonInfo, lstFinPosting, lstSetData, "");
        }
        #endregion
        #region " Financial Posting - Opening Unpaid Bill "
        /// <summary>
        /// Saves an opening unpaid-bill balance for one party. The bill details are netted into a
        /// single party row, dated the day before the book period starts, and any earlier opening
        /// entry for the same keys is queued for deletion. Unlike the other methods, it calls
        /// SaveInDB directly and returns NoError itself.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_OpeningUnpaidBill(APIExtendedData apiData, LANRERIAWebOpeningUnPaidBillsInfo info, List<SetDataInfo> lstSetData)
        {
            string errorMessage = "";
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, "data is NULL");
            }

            double partyAmount = 0, partyForeignAmount = 0;
            // A DrCr of 0 adds the line and any other value subtracts it. Example: 1000 with DrCr
            // 0 and 300 with DrCr 1 net to 700, which posts as Debit 700; a net of -200 posts as
            // Credit 200. The foreign amount is accumulated the same way.
            foreach (LANRERIAWebOpeningUnPaidBillsDetail detail in info.Detail)
            {
                if (detail.DrCr == 0)
                {
                    partyAmount = partyAmount + detail.Amount;
                    partyForeignAmount = partyForeignAmount + detail.FC_Amount;
                }
                else
                {
                    partyAmount = partyAmount - detail.Amount;
                    partyForeignAmount = partyForeignAmount - detail.FC_Amount;
                }
            }

            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, "Error");


            FCANCompanyDivisionSetup compData = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errorMessage);
            if (!(String.IsNullOrWhiteSpace(errorMessage)))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, errorMessage);

            List<FinPostingInfo> lstFinPosting = new List<FinPostingInfo>();
            FinPostingInfo row = null;

            Guid currencyID = LANRERIAConvert.ToGuid(compData.General.BaseCurrencyID);
            String currencyName = compData.General.BaseCurrencyName;
            LANRERIALedger partyLedger = null;
            LANRERIAWebBusinessPartnerMasterInfo partyMasterInfo = null;
            double exchangeRate = 1, finAmount;
            int rowIndex = -1;

            partyLedger = new LANRERIALedger();

            partyLedger.Party_SubLedger.SetValue(info.PartyID);
            partyLedger.SubParty.SetValue(info.SubPartyID);

            // The party master supplies the GL and the name; the request provides only the party
            // and sub-party IDs.
            partyMasterInfo = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, info.PartyID, out errorMessage);

            partyLedger.Ledger.SetValue(partyMasterInfo.GL);
            partyLedger.Party_SubLedger.name = partyMasterInfo.CommonInfo.Name;
            finAmount = 1;
            rowIndex = -1;

            // A net of zero writes no row, but the delete query and SaveInDB still run, so a
            // previous opening entry for these keys is cleared and nothing replaces it.
            if (partyAmount != 0)
            {
                rowIndex = -1;
                row = new FinPostingInfo();
                row.Ledger.CopyFrom(partyLedger);
                row.SetFinGridAmount(rowIndex, (partyAmount > 0 ? LANRERIADebitCreditMode.Debit : LANRERIADebitCreditMode.Credit), Math.Abs(partyAmount), finAmount, 0);
                row.Currency.SetValue(currencyID.ToString(), currencyName);
                // This single-line entry has no opposite row in the list, so the party ledger is
                // also recorded as its own contra.
                row.ContraLedger.CopyFrom(partyLedger);
                lstFinPosting.Add(row);
            }



            // The request carries flat IDs rather than a transaction header, so one is assembled
            // here, with VType marking it as an opening unpaid bill.
            LANRERIAWebTransactionCommonInfo commonInfo = new LANRERIAWebTransactionCommonInfo();
            commonInfo.VType = LANRERIAMenuMaster.OPENING_UNPAID_BILL;
            commonInfo.ID = info.ID;
            commonInfo.Branch.id = info.BranchID;
            commonInfo.Division.id = info.DivisionID;
            // The voucher date is the book period's from_period minus one day, so the balance sits
            // just before the period opens. A period starting on day D gets a voucher dated D−1.
            commonInfo.VDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out errorMessage).BookPeriod.from_period).AddDays(-1));
            // Every opening unpaid-bill voucher receives the same number, 1, in all three number
            // forms.
            commonInfo.VNo.Num = 1;
            commonInfo.VNo.DirectAlphaNumericNumber = "1";
            commonInfo.VNo.CombineVoucherNumber = "1";



            // The delete is queued before SaveInDB is called. It is keyed by division, branch,
            // currency, party and sub-party, so re-saving the same combination replaces the
            // earlier opening entry rather than adding to it.
            lstSetData.Add(new SetDataInfo(
                                        DatabaseType.Transaction,
                                        LANRERIASetQuerySubType.DeleteEtTransactionMasterOpeningUnpaid,
                                        new QueryParamML(ParamTypeML.System, info.DivisionID)
                                        , new QueryParamML(ParamTypeML.System, info.BranchID)
                                        , new QueryParamML(ParamTypeML.System, info.CurrencyID)
                                        , new QueryParamML(ParamTypeML.System, info.PartyID)
                                        , new QueryParamML(ParamTypeML.System, info.SubPartyID)
                                        ));



            SaveInDB(apiData, commonInfo, lstFinPosting, lstSetData, out errorMessage, true);
            if (!(String.IsNullOrWhiteSpace(errorMessage)))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, errorMessage);




            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");

        }
        #endregion



        #region " Financial Posting - Journal Voucher "
        /// <summary>
        /// Posts a journal voucher. Each detail line produces a row on its own ledger. Deduction
        /// pairs follow for WCT, TDS and cash discount when present, and then one
        /// currency-fluctuation row. All rows go into one list, which is finalized at the end.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_JournalVoucher(APIExtendedData apiData, LANRERIAWebJournalVoucherInfo info, List<SetDataInfo> lstSetData)
        {
            string errorMessage = "";
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, "data is NULL");
            }
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, "Error");

            List<FinPostingInfo> lstFinPosting = new List<FinPostingInfo>();
            FinPostingInfo row = null;
            LANRERIALedger ledger = new LANRERIALedger();
            int rowIndex = -1;


            FCANCompanyDivisionSetup compData = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errorMessage);
            if (!(String.IsNullOrWhiteSpace(errorMessage)))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, errorMessage);

            // The default ledgers supply the fixed contras for reversal and opening-balance
            // vouchers; other voucher types derive their contra from the rows already built.
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> mapDefaultLedger = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out errorMessage);
            IDName baseCurrency = new IDName(compData.General.BaseCurrencyID, compData.General.BaseCurrencyName);

            double exchangeRate = 1;
            Guid branchID = LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id);
            string branchName = info.CommonInfo.Branch.name;
            Guid divisionID = LANRERIAConvert.ToGuid(info.CommonInfo.Division.id);
            string divisionName = info.CommonInfo.Division.name;
            // Both ledgers are reused across iterations and overwritten by CopyFrom for each
            // detail line, so they carry only the current line's values.
            LANRERIALedger atLedger = new LANRERIALedger();
            LANRERIALedger atTDSLedger = new LANRERIALedger();

            foreach (LANRERIAWebDocLedgerDetail rowJV in info.Detail)
            {
                atLedger.CopyFrom(rowJV.Ledger, rowJV.SubLedger, rowJV.Party, rowJV.SubParty);

                // With multiple currencies enabled, each line's own currency and rate replace the
                // base currency. A rate of 0 is treated as 1 so the division below never divides
                // by zero.
                if (compData.General.MultipleCurrency == LANRERIAYesNo.Yes)
                {
                    baseCurrency.SetValue(rowJV.Currency);
                    exchangeRate = rowJV.ConversionRate;

                    if (exchangeRate == 0)
                    {
                        exchangeRate = 1;
                    }
                }

                // The fluctuation deduction is taken out of the line amount and posted separately
                // further down. Example: Dr 1180, Cr 0 and fluctuation 20 give amount1 1160; at
                // rate 2, finAmount becomes 580.
                Double amount1 = rowJV.DebitAmount + rowJV.CreditAmount - rowJV.TDSInfo.CurrencyFluctuation.Ded_Amount;
                double finAmount = amount1 / exchangeRate;
                LANRERIALedger atLedgerContra = new LANRERIALedger();
                // Reversal and opening-balance vouchers use fixed default ledgers. The Dictionary
                // indexer throws KeyNotFoundException if the setup lacks that key.
                if (info.CommonInfo.VType == LANRERIAMenuMaster.JOURNAL_REVERSAL)
                {
                    atLedgerContra.CopyFrom(mapDefaultLedger[LANRERIADefaultLedger.REVERSAL]);
                }
                else if (info.CommonInfo.VType == LANRERIAMenuMaster.OPENING_BALANCE)
                {
                    atLedgerContra.CopyFrom(mapDefaultLedger[LANRERIADefaultLedger.OPENING_BALANCE]);
                }
                else
                {
                    // GetContraLedger sees only the rows built so far, so the contra found for a
                    // line depends on the lines before it.
                    atLedgerContra = GetContraLedger(lstFinPosting, amount1, rowJV.DebitCredit, true);
                }

                // GetFinGridRowWith returns the row to fill and, through rowIndex, the position
                // that SetFinGridAmount needs.
                row = GetFinGridRowWith(lstFinPosting, atLedger, LANRERIAConvert.ToGuid(baseCurrency.id), rowJV.Attribute, 1, out rowIndex);
                row.DetailID = rowJV.ID;
                // A line-level reversal branch or division overrides the header's; if its ID is
                // not a valid GUID, the header value is used instead.
                row.Branch.SetValue(rowJV.ReversalBranch);

                if (!(LANRERIAValidateData.IsValidGUID(row.Branch.id)))
                {
                    row.Branch.SetValue(info.CommonInfo.Branch);
                }

                row.Division.SetValue(rowJV.ReversalDivision);
                if (!(LANRERIAValidateData.IsValidGUID(row.Division.id)))
                {
                    row.Division.SetValue(info.CommonInfo.Division);
                }
                row.SetFinGridAmount(rowIndex, rowJV.DebitCredit, finAmount, exchangeRate, 0);
                row.Currency.SetValue(baseCurrency);
                row.ChequeNo = rowJV.ChequeNo;
                row.ClearingDate = rowJV.ClearingDate;
                row.ReferalBank = rowJV.BankRef.name;
                row.Benificiery = rowJV.Benificiery;
                row.ContraLedger.CopyFrom(atLedgerContra);
                row.Narration = rowJV.Narration;
                row.AgainstOrder.SetValue(rowJV.AgainstOrder);
                row.LedgerAttributes.CopyFrom(rowJV.Attribute);
                // TDSLedgerMode starts as the line's side. For party ledgers where
                // CreditorCreditedDebtorsDebited returns true, it is reversed. Each deduction pair
                // below puts ReverseDebitCredit(TDSLedgerMode) on the deduction ledger and
                // TDSLedgerMode on the line ledger.
                LANRERIADebitCreditMode TDSLedgerMode = rowJV.DebitCredit;
                if (rowJV.LedgerUIProperty.IsParty)
                {
                    if (LANRERIAConvert.CreditorCreditedDebtorsDebited(rowJV.DebitCredit, rowJV.LedgerUIProperty.LedgerGroupNature))
                    {
                        TDSLedgerMode = LANRERIAConvert.ReverseDebitCredit(rowJV.DebitCredit);
                    }
                }

                // A WCT pair is written only when there is an amount and the posting GL is a valid
                // GUID. Both rows carry the same amount and name each other as contra.
                if (rowJV.TDSInfo.WCT.Ded_Amount != 0 && LANRERIAValidateData.IsValidGUID(rowJV.TDSInfo.WCT.PostingGL.id))
                {
                    atTDSLedger.CopyFrom(rowJV.TDSInfo.WCT.PostingGL, rowJV.TDSInfo.WCT.PostingSL);
                    // Deduction amounts are taken as given, not divided by exchangeRate, although
                    // the rate is still passed to SetFinGridAmount.
                    finAmount = rowJV.TDSInfo.WCT.Ded_Amount;
                    // Deduction rows are looked up with -1 in the position where the main row
                    // passes rowJV.Attribute.
                    row = GetFinGridRowWith(lstFinPosting, atTDSLedger, LANRERIAConvert.ToGuid(baseCurrency.id), -1, out rowIndex);
                    row.DetailID = rowJV.ID;
                    row.SetFinGridAmount(rowIndex, LANRERIAConvert.ReverseDebitCredit(TDSLedgerMode), finAmount, exchangeRate, 0);
                    row.Currency.SetValue(baseCurrency);
                    row.ChequeNo = rowJV.ChequeNo;
                    row.ClearingDate = rowJV.ClearingDate;
                    row.ReferalBank = rowJV.BankRef.name;
                    row.Benificiery = rowJV.Benificiery;
                    row.ContraLedger.CopyFrom(atLedger);
                    row.Narration = rowJV.Narration;
                    row.AgainstOrder.SetValue(rowJV.AgainstOrder);
                    row.LedgerAttributes.CopyFrom(rowJV.Attribute);

                    row = GetFinGridRowWith(lstFinPosting, atLedger, LANRERIAConvert.ToGuid(baseCurrency.id), -1, out rowIndex);
                    row.DetailID = rowJV.ID;
                    row.SetFinGridAmount(rowIndex, TDSLedgerMode, finAmount, exchangeRate, 0);
                    row.Currency.SetValue(baseCurrency);
                    row.ChequeNo = rowJV.ChequeNo;
                    row.ClearingDate = rowJV.ClearingDate;
                    row.ReferalBank = rowJV.BankRef.name;
                    row.Benificiery = rowJV.Benificiery;
                    row.ContraLedger.CopyFrom(atTDSLedger);
                    row.Narration = rowJV.Narration;
                    row.AgainstOrder.SetValue(rowJV.AgainstOrder);
                    row.LedgerAttributes.CopyFrom(rowJV.Attribute);
                }


                // The TDS pair follows the same pattern as WCT. The deduction-ledger row gets a
                // narration built from the gross amount, rate, EDU, cess, surcharge, total and
                // section, while the line-ledger row keeps the line's own narration.
                if (rowJV.TDSInfo.TotalTDS != 0 && LANRERIAValidateData.IsValidGUID(rowJV.TDSInfo.TDSLedger.id))
                {
                    string TDSNarration = "Gross :" + rowJV.TDSInfo.GrossAmount + " TDS @ :" + rowJV.TDSInfo.TDSRate + "+"
                                       + rowJV.TDSInfo.EDUAmount + "+" + rowJV.TDSInfo.CessAmount + "+" + rowJV.TDSInfo.SurchargeAmount + " TDS Amount : " + rowJV.TDSInfo.TotalTDS + " TDS Section : " + rowJV.TDSInfo.Section.name;
                    atTDSLedger.CopyFrom(rowJV.TDSInfo.TDSLedger, rowJV.TDSInfo.TDSSubLedger);
                    finAmount = rowJV.TDSInfo.TotalTDS;
                    row = GetFinGridRowWith(lstFinPosting, atTDSLedger, LANRERIAConvert.ToGuid(baseCurrency.id), -1, out rowIndex);
                    row.DetailID = rowJV.ID;
                    row.SetFinGridAmount(rowIndex, LANRERIAConvert.ReverseDebitCredit(TDSLedgerMode), finAmount, exchangeRate, 0);
                    row.Currency.SetValue(baseCurrency);
                    row.ChequeNo = rowJV.ChequeNo;
                    row.ClearingDate = rowJV.ClearingDate;
                    row.ReferalBank = rowJV.BankRef.name;
                    row.Benificiery = rowJV.Benificiery;
                    row.ContraLedger.CopyFrom(atLedger);
                    row.Narration = TDSNarration;
                    row.AgainstOrder.SetValue(rowJV.AgainstOrder);
                    row.LedgerAttributes.CopyFrom(rowJV.Attribute);

                    row = GetFinGridRowWith(lstFinPosting, atLedger, LANRERIAConvert.ToGuid(baseCurrency.id), -1, out rowIndex);
                    row.DetailID = rowJV.ID;
                    row.SetFinGridAmount(rowIndex, TDSLedgerMode, finAmount, exchangeRate, 0);
                    row.Currency.SetValue(baseCurrency);
                    row.ChequeNo = rowJV.ChequeNo;
                    row.ClearingDate = rowJV.ClearingDate;
                    row.ReferalBank = rowJV.BankRef.name;
                    row.Benificiery = rowJV.Benificiery;
                    row.ContraLedger.CopyFrom(atTDSLedger);
                    row.Narration = rowJV.Narration;
                    row.AgainstOrder.SetValue(rowJV.AgainstOrder);
                    row.LedgerAttributes.CopyFrom(rowJV.Attribute);
                }

                // The cash discount pair uses the same pattern and guards as the WCT and TDS
                // pairs.
                if (rowJV.TDSInfo.CashDiscount.Ded_Amount != 0 && LANRERIAValidateData.IsValidGUID(rowJV.TDSInfo.CashDiscount.PostingGL.id))
                {
                    atTDSLedger.CopyFrom(rowJV.TDSInfo.CashDiscount.PostingGL, rowJV.TDSInfo.CashDiscount.PostingSL);
                    finAmount = rowJV.TDSInfo.CashDiscount.Ded_Amount;
                    row = GetFinGridRowWith(lstFinPosting, atTDSLedger, LANRERIAConvert.ToGuid(baseCurrency.id), -1, out rowIndex);
                    row.DetailID = rowJV.ID;
                    row.SetFinGridAmount(rowIndex, LANRERIAConvert.ReverseDebitCredit(TDSLedgerMode), finAmount, exchangeRate, 0);
                    row.Currency.SetValue(baseCurrency);
                    row.ChequeNo = rowJV.ChequeNo;
                    row.ClearingDate = rowJV.ClearingDate;
                    row.ReferalBank = rowJV.BankRef.name;
                    row.Benificiery = rowJV.Benificiery;
                    row.ContraLedger.CopyFrom(atLedger);
                    row.Narration = rowJV.Narration;
                    row.AgainstOrder.SetValue(rowJV.AgainstOrder);
                    row.LedgerAttributes.CopyFrom(rowJV.Attribute);

                    row = GetFinGridRowWith(lstFinPosting, atLedger, LANRERIAConvert.ToGuid(baseCurrency.id), -1, out rowIndex);
                    row.DetailID = rowJV.ID;
                    row.SetFinGridAmount(rowIndex, TDSLedgerMode, finAmount, exchangeRate, 0);
                    row.Currency.SetValue(baseCurrency);
                    row.ChequeNo = rowJV.ChequeNo;
                    row.ClearingDate = rowJV.ClearingDate;
                    row.ReferalBank = rowJV.BankRef.name;
                    row.Benificiery = rowJV.Benificiery;
                    row.ContraLedger.CopyFrom(atTDSLedger);
                    row.Narration = rowJV.Narration;
                    row.AgainstOrder.SetValue(rowJV.AgainstOrder);
                    row.LedgerAttributes.CopyFrom(rowJV.Attribute);
                }


                // Only one row is written here: the fluctuation ledger on the line's own side,
                // with the line ledger as contra. Because amount1 already excluded this amount,
                // the two rows restore the gross figure. Example: 1160 plus 20 gives 1180.
                if (rowJV.TDSInfo.CurrencyFluctuation.Ded_Amount != 0 && LANRERIAValidateData.IsValidGUID(rowJV.TDSInfo.CurrencyFluctuation.PostingGL.id))
                {
                    atTDSLedger.CopyFrom(rowJV.TDSInfo.CurrencyFluctuation.PostingGL, rowJV.TDSInfo.CurrencyFluctuation.PostingSL);
                    finAmount = rowJV.TDSInfo.CurrencyFluctuation.Ded_Amount;
                    row = GetFinGridRowWith(lstFinPosting, atTDSLedger, LANRERIAConvert.ToGuid(baseCurrency.id), -1, out rowIndex);
                    row.DetailID = rowJV.ID;
                    row.SetFinGridAmount(rowIndex, rowJV.DebitCredit, finAmount, exchangeRate, 0);
                    row.Currency.SetValue(baseCurrency);
                    row.ChequeNo = rowJV.ChequeNo;
                    row.ClearingDate = rowJV.ClearingDate;
                    row.ReferalBank = rowJV.BankRef.name;
                    row.Benificiery = rowJV.Benificiery;
                    row.ContraLedger.CopyFrom(atLedger);
                    row.Narration = rowJV.Narration;
                    row.AgainstOrder.SetValue(rowJV.AgainstOrder);
                    row.LedgerAttributes.CopyFrom(rowJV.Attribute);
                }
            }
            return FinalizePostingGrid(apiData, info.CommonInfo, lstFinPosting, lstSetData, "");
        }
        #endregion
        #region " Financial Posting - Expense Claim "
        /// <summary>
        /// Posts GST input tax for an expense claim. For each detail that has tax and a known tax
        /// code, the detail ledger is credited with the tax amount. Input tax ledgers are debited
        /// with IGST between different states, or with CGST and SGST within one state.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_ExpenseClaim(APIExtendedData apiData, LANRERIAWebExpenseClaimInfo info, List<SetDataInfo> lstSetData)
        {
            string errorMessage = "";
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, "data is NULL");
            }
            // The two different enum types are compared by their integer values. Any non-GST claim
            // returns NoError without posting anything.
            if ((int)info.GSTType != (int)LANRERIATaxType.GST)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
            }
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, "Error");

            List<FinPostingInfo> lstFinPosting = new List<FinPostingInfo>();
            FinPostingInfo row = null;
            LANRERIALedger ledger = new LANRERIALedger();
            int rowIndex = -1;


            FCANCompanyDivisionSetup compData = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errorMessage);
            if (!(String.IsNullOrWhiteSpace(errorMessage)))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, errorMessage);

            IDName baseCurrency = new IDName(compData.General.BaseCurrencyID, compData.General.BaseCurrencyName);

            double exchangeRate = 1;

            LANRERIALedger contraLedger = new LANRERIALedger();
            LANRERIALedger atLedger = new LANRERIALedger();
            double amount1;
            Guid fromStateID = Guid.Empty;
            Guid toStateID = Guid.Empty;
            // The supplying state comes from the branch's address. If the branch master is not
            // found, fromStateID stays Guid.Empty.
            LANRERIAWebBranchWarehouseMasterInfo branchMasterInfo = LANRERIAWebServiceStaticData.GetBranchWarehouseMasterInfo(apiData, info.CommonInfo.Branch.id, out errorMessage);
            if (branchMasterInfo != null)
            {
                fromStateID = LANRERIAConvert.ToGuid(branchMasterInfo.Address.State.id);
            }
            // The receiving state is the place of supply, falling back to the party's address
            // state when that is empty. If both sides end up as Guid.Empty, they compare equal and
            // the intrastate path is taken.
            toStateID = LANRERIAConvert.ToGuid(info.PlaceOfSupply.id);
            if (toStateID == Guid.Empty)
            {
                if (LANRERIAValidateData.IsValidGUID(info.Party.id))
                {
                    LANRERIAWebBusinessPartnerMasterInfo partyMasterInfo = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, info.Party.id, out errorMessage);
                    if (partyMasterInfo != null)
                    {
                        toStateID = LANRERIAConvert.ToGuid(partyMasterInfo.Basic.Address.State.id);
                    }
                }
            }

            foreach (LANRERIAWebExpenseClaimDetail rowOrd in info.lstDetail)
            {
                double taxableAmount = rowOrd.TaxAmount;
                // Lines with zero tax or no tax code are skipped, and so is a line whose tax code
                // master cannot be loaded.
                if (taxableAmount == 0 || LANRERIAConvert.ToGuid(rowOrd.Taxcode.id) == Guid.Empty)
                {
                    continue;
                }

                LANRERIAWebTaxCodeMasterInfo taxCodeInfo = LANRERIAWebServiceStaticData.GetTaxcodeMasterInfo(apiData, rowOrd.Taxcode.id, out errorMessage);
                if (taxCodeInfo == null)                {
                    continue;
                }
                // CGST takes its rate's share of the tax. Example: rates 6 and 12 give a share of
                // 1/3, so a tax of 100 yields CGST 33.33. If both rates are zero the share is NaN,
                // which affects only the intrastate rows.
                double cgstShare = taxCodeInfo.CGST_Rate / (taxCodeInfo.CGST_Rate + taxCodeInfo.SGST_Rate);
                double cgstAmount = Math.Round(rowOrd.TaxAmount * cgstShare, 2);

                atLedger.CopyFrom(rowOrd.Ledger, rowOrd.SubLedger_Party);
                // The credit side is posted with the line's tax amount, not its expense amount, so
                // the debits below balance it exactly.
                row = GetFinGridRowWith(lstFinPosting, atLedger, LANRERIAConvert.ToGuid(baseCurrency.id), 1, out rowIndex);

                row.DetailID = rowOrd.ID;
                row.Branch.SetValue(info.CommonInfo.Branch);
                row.Division.SetValue(info.CommonInfo.Division);
                Double amount = rowOrd.TaxAmount;
                row.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Credit, amount, exchangeRate, 0);
                row.Currency.SetValue(baseCurrency);
                row.ContraLedger.CopyFrom(contraLedger);
                row.Narration = rowOrd.Remark;
                row.LedgerAttributes.CopyFrom(rowOrd.Attribute);

                // The tax rows pass a rate of 1 and take the base currency straight from the
                // setup.
                if (fromStateID != toStateID)
                {
                    // Interstate - IGST
                    ledger.CopyFrom(taxCodeInfo.InputIGST_GL, taxCodeInfo.InputIGST_SL);

                    amount1 = rowOrd.TaxAmount;
                    row = GetFinGridRowWith(lstFinPosting, ledger, LANRERIAConvert.ToGuid(compData.General.BaseCurrencyID), 1, out rowIndex);
                    row.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, amount1, 1, 0);
                    row.Currency.SetValue(compData.General.BaseCurrencyID, compData.General.BaseCurrencyName);
                    row.ChequeNo = String.Empty;
                    row.ReferalBank = String.Empty;
                    row.Benificiery = String.Empty;
                    row.ContraLedger.CopyFrom(atLedger);
                }
                else
                {
                    // Intrastate - CGST & SGST
                    ledger.CopyFrom(taxCodeInfo.InputCGST_GL, taxCodeInfo.InputCGST_SL);

                    amount1 = cgstAmount;
                    row = GetFinGridRowWith(lstFinPosting, ledger, LANRERIAConvert.ToGuid(compData.General.BaseCurrencyID), 1, out rowIndex);
                    row.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, amount1, 1, 0);
                    row.Currency.SetValue(compData.General.BaseCurrencyID, compData.General.BaseCurrencyName);
                    row.ChequeNo = String.Empty;
                    row.ReferalBank = String.Empty;
                    row.Benificiery = String.Empty;
                    row.ContraLedger.CopyFrom(atLedger);

                    ledger.CopyFrom(taxCodeInfo.InputSGST_GL, taxCodeInfo.InputSGST_SL);

                    // SGST receives the remainder rather than its own rounded share, so the two
                    // rows always sum to TaxAmount. In the example above, that is 100 − 33.33 =
                    // 66.67.
                    amount1 = rowOrd.TaxAmount - cgstAmount;
                    row = GetFinGridRowWith(lstFinPosting, ledger, LANRERIAConvert.ToGuid(compData.General.BaseCurrencyID), 1, out rowIndex);
                    row.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, amount1, 1, 0);
                    row.Currency.SetValue(compData.General.BaseCurrencyID, compData.General.BaseCurrencyName);
                    row.ChequeNo = String.Empty;
                    row.ReferalBank = String.Empty;
                    row.Benificiery = String.Empty;
                    row.ContraLedger.CopyFrom(atLedger);

                }
            }

            return FinalizePostingGrid(apiData, info.CommonInfo, lstFinPosting, lstSetData, "");
        }
        #endregion
        #region " Posting - POS - Cash Expense "
        /// <summary>
        /// Posts a POS cash expense. Each detail line credits the tender ledger and debits its own
        /// expense ledger with Amount, and the two rows name each other as contra. Unlike the
        /// expense claim, this method posts regardless of GST type.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_POSCashExpense(APIExtendedData apiData, LANRERIAWebExpenseClaimInfo info, List<SetDataInfo> lstSetData)
        {
            string errorMessage = "";
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, "data is NULL");
            }
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, "Error");

            List<FinPostingInfo> lstFinPosting = new List<FinPostingInfo>();
            FinPostingInfo row = null;
            LANRERIALedger ledger = new LANRERIALedger();
            int rowIndex = -1;


            FCANCompanyDivisionSetup compData = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errorMessage);
            if (!(String.IsNullOrWhiteSpace(errorMessage)))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ArgumentError, errorMessage);

            IDName baseCurrency = new IDName(compData.General.BaseCurrencyID, compData.General.BaseCurrencyName);

            // exchangeRate is never changed, so finAmount always equals amount1, and amount1 is
            // the value that is posted.
            double exchangeRate = 1;

            LANRERIALedger atLedger = new LANRERIALedger();
            LANRERIALedger atLedgerTender = new LANRERIALedger();
            // The tender sets only the GL part of the tender ledger; its sub-ledger and party
            // parts are left as constructed.
            atLedgerTender.Ledger.SetValue(info.Tender);

            foreach (LANRERIAWebExpenseClaimDetail rowOrd in info.lstDetail)
            {
                atLedger.CopyFrom(rowOrd.Ledger, rowOrd.SubLedger_Party);
                double amount1 = rowOrd.Amount;
                double finAmount = amount1 / exchangeRate;

                // The same tender ledger is looked up again for each line, with GetFinGridRowWith
                // supplying the row and its index every time.
                row = GetFinGridRowWith(lstFinPosting, atLedgerTender, LANRERIAConvert.ToGuid(baseCurrency.id), 1, out rowIndex);
                row.DetailID = rowOrd.ID;
                row.Branch.SetValue(info.CommonInfo.Branch);
                row.Division.SetValue(info.CommonInfo.Division);
                row.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Credit, amount1, exchangeRate, 0);

                row.Currency.SetValue(baseCurrency);
                row.ContraLedger.CopyFrom(atLedger);
                row.Narration = rowOrd.Remark;
                row.LedgerAttributes.CopyFrom(rowOrd.Attribute);

                row = GetFinGridRowWith(lstFinPosting, atLedger, LANRERIAConvert.ToGuid(baseCurrency.id), 1, out rowIndex);
                row.DetailID = rowOrd.ID;
                row.Branch.SetValue(info.CommonInfo.Branch);
                row.Division.SetValue(info.CommonInfo.Division);
                row.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, amount1, exchangeRate, 0);
                row.Currency.SetValue(baseCurrency);
                row.ContraLedger.CopyFrom(atLedgerTender);
                row.Narration = rowOrd.Remark;
                row.LedgerAttributes.CopyFrom(rowOrd.Attribute);
            }

            return FinalizePostingGrid(apiData, info.CommonInfo, lstFinPosting, lstSetData, "");
        }
        #endregion
        #endregion
    }
}
