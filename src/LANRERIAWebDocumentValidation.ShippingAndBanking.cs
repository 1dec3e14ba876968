/*
 * Validation routines for shipping, export, FPC, banking, deposit, budget and inspection
 * documents, each returning a LANRERIAServiceRetObject whose RecordSaved code means the document
 * may proceed. Most of them run one fixed pipeline: look up the document setup for the voucher
 * type, look up the company division setup, store a currency conversion rate for the voucher date
 * on CommonInfo.VoucherProcessVariables.ConsolConvRate, then hand the document to
 * DocumentCommonValidation. Each step reports failure through an out error string or a
 * non-RecordSaved code, and the first failure is returned at once, so later steps never run. The
 * two FPC methods add a query of remaining FPC value, and two separate checks add up a voucher's
 * cash or bank ledger movements and compare them with current balances under the user's
 * authorization setting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class LANRERIAWebDocumentValidation
    {
        /// <summary>
        /// Runs the standard pipeline for a forwarder's cargo receipt: document setup, division
        /// setup, conversion rate, then common validation. The rate is written into info before
        /// DocumentCommonValidation is called. The caller's object is therefore changed even when
        /// validation later fails.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateForwardCargoReceipt(APIExtendedData apiData, LANRERIAWebExportForwardersCargoReceipt info)
        {
            // Shared out target for every lookup below; each call overwrites it, so each check
            // reads only the message from the call just before it.
            string ErrorMsg = "";
            // The voucher type from CommonInfo selects the setup. A non-blank message means the
            // lookup failed, while an empty or whitespace-only message counts as success.
            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);
            // The division setup needs only apiData, so it does not depend on the document's
            // content.
            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);
            // The rate is looked up for the voucher date, parsed from the VDate string, and an
            // error from that lookup stops validation before the common checks run.
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            // Any result other than RecordSaved is passed back unchanged, so the caller receives
            // the common validation's own code and message.
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;

            // Success is reported with a new object carrying only RecordSaved and no message.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }

        /// <summary>
        /// Same pipeline and order as the cargo receipt check: document setup, division setup,
        /// conversion rate stored on info, then common validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateExportShippingInvoice(APIExtendedData apiData, LANRERIAWebExportShippingInvoice info)
        {
            string ErrorMsg = "";
            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }

        /// <summary>
        /// Only the company division setup lookup is checked here. There is no conversion rate and
        /// no common validation, so any detail whose division setup resolves is accepted.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateExportShippingDetail(APIExtendedData apiData, LANRERIAWebExportShippingDetail info)
        {
            string ErrorMsg = "";
            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }

        /// <summary>
        /// Shipment insurance goes through the standard four-step pipeline with nothing
        /// document-specific added.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateShipmentInsurance(APIExtendedData apiData, LANRERIAWebExportShipmentInsurance info)
        {
            string ErrorMsg = "";
            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }

        /// <summary>
        /// Opening bank reconciliation entries are checked with the same four steps as the shipping
        /// documents.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateOpeningBankReconciliationInfo(APIExtendedData apiData, LANRERIAWebOpeningBankReconciliationInfo info)
        {
            string ErrorMsg = "";
            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }

        /// <summary>
        /// Runs the standard pipeline, then makes sure the USD amount of this purchase fits within
        /// what is left of the referenced FPC. The common validation must pass before the FPC query
        /// is made.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateFPCPurchase(APIExtendedData apiData, LANRERIAWebFPCPurchaseInfo info)
        {
            string ErrorMsg = "";
            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;

            //// Validate FPC wise Purchase Amount
            DataSet ds = FWDataFunctions.GetMiscData("Select Misc1 as ForValue, (Select Sum(USDAmount) From EtFPCPurchase" +
              " Where FPCID = MstFPC.ID And ID <> '" + LANRERIAConvert.ToGuid(info.CommonInfo.ID) + "') as Purchased " +
              " From MstCommon MstFPC " +
              " Where MstFPC.ID = '" + LANRERIAConvert.ToGuid(info.FPCPurchaseNo.id) + "'", 
              apiData.db_name, out ErrorMsg, true);

            // The query returns ForValue, taken from Misc1 of the FPC's MstCommon row, and
            // Purchased, the sum of USDAmount over EtFPCPurchase rows for that FPC. Rows with this
            // voucher's own ID are left out, so re-saving an edited purchase does not count its
            // earlier amount against itself. The first row of the first table is read directly.
            DataRow dr = ds.Tables[0].Rows[0];
            // The remaining room is ForValue minus Purchased, e.g. ForValue 10000 and Purchased
            // 6000 give 4000.
            double ExportValue = LANRERIAConvert.ToDouble(dr["ForValue"]) - LANRERIAConvert.ToDouble(dr["Purchased"]);

            // The test is strict, so an amount exactly equal to the remainder is accepted. With a
            // remainder of 4000, a USDAmount of 4000 passes and 4000.01 fails.
            if (info.USDAmount > ExportValue)
            {
                // The error message always states the amount already purchased against the FPC.
                string Msg = "Already Purchase against FPC is " + LANRERIAConvert.ToDouble(dr["Purchased"]);
                // The limit line is added only when some room is left. If purchases already reach
                // or pass ForValue, the remainder is zero or negative and only the purchased total
                // is reported.
                if (ExportValue > 0)
                    Msg += Environment.NewLine + "Cannot not purchase more than " + ExportValue;
                return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, Msg);
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }

        /// <summary>
        /// Runs the standard pipeline, then compares the surrendered USD amount with the FPC's
        /// unused value in the same way as a purchase.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateFPCSurrender(APIExtendedData apiData, LANRERIAWebFPCSurrenderInfo info)
        {
            string ErrorMsg = "";
            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;

            //// Validate FPC wise Purchase Amount
            DataSet ds = FWDataFunctions.GetMiscData("Select Misc1 as ForValue, (Select Sum(USDAmount) From EtFPCPurchase" +
              " Where FPCID = MstFPC.ID) as Purchased " +
              " From MstCommon MstFPC " +
              " Where MstFPC.ID = '" + LANRERIAConvert.ToGuid(info.FPCPurchaseNo.id) + "'",
              apiData.db_name, out ErrorMsg, true);

            // Unlike the purchase query, the sum covers every EtFPCPurchase row for the FPC, with
            // no row excluded by this voucher's ID. The first row of the result is read directly.
            DataRow dr = ds.Tables[0].Rows[0];
            // Remaining value is ForValue minus all purchases. For example, 8000 minus 8000 leaves
            // 0, so any positive surrender amount is refused.
            double ExportValue = LANRERIAConvert.ToDouble(dr["ForValue"]) - LANRERIAConvert.ToDouble(dr["Purchased"]);

            // Equal amounts pass; only an amount above the remainder is refused, with the message
            // built as in the purchase check.
            if (info.USDAmount > ExportValue)
            {
                string Msg = "Already Purchase against FPC is " + LANRERIAConvert.ToDouble(dr["Purchased"]);
                if (ExportValue > 0)
                    Msg += Environment.NewLine + "Cannot not Surrender more than " + ExportValue;
                return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, Msg);
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }

        /// <summary>
        /// Self-sealed container exports use the standard four-step pipeline with no extra checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateExportSelfSealContainer(APIExtendedData apiData, LANRERIAWebExportSelfSealContainer info)
        {
            string ErrorMsg = "";
            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }

        /// <summary>
        /// Finds cash ledgers whose net movement in this voucher exceeds their balance for the
        /// given branch and division. The setting in the user's authorization decides whether the
        /// check runs at all and how a shortfall is reported.
        /// </summary>
        internal static LANRERIAServiceRetObject CheckForNegativeCashBalance(APIExtendedData apiData, List<LANRERIAWebDocLedgerDetail> gvLedger, Guid CashBankID, Guid VoucherID, Guid BranchID, DateTime voucherDate)
        {
            string ErrorMsg = "";
            // The action comes from the current user's master record, under
            // Authorization.NegativeCashBalance.
            LANRERIARestrictAction NegativeCashBalance = LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out ErrorMsg).Authorization.NegativeCashBalance;

            // Allow skips all ledger lookups and reports success with an empty message.
            if (NegativeCashBalance == LANRERIARestrictAction.Allow) //// NegativeCashBalanceWarning
                return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved, "");
            
            // Maps each cash ledger ID to its net signed amount in this voucher: debits add,
            // credits subtract.
            Dictionary<Guid, double> dicLedgers = new Dictionary<Guid, double>();

            // Holds the type of whichever ledger was looked up last; it is reassigned before every
            // use.
            LANRERIALedgerType ledgerType = LANRERIALedgerType.NotBankNotCash;

            foreach (LANRERIAWebDocLedgerDetail info in gvLedger)
            {
                // When a header cash/bank ledger is given, it is looked up again for every row. If
                // it is a cash ledger, it takes each row's amount with that row's own debit/credit
                // sign, before and regardless of the row's own ledger.
                if (CashBankID != Guid.Empty)
                {
                    ledgerType = LANRERIAWebServiceStaticData.GetLedgerMasterInfo(apiData, CashBankID.ToString(), out ErrorMsg).LedgerType;
                    if (ledgerType == LANRERIALedgerType.Cash)
                    {
                        if (!dicLedgers.ContainsKey(CashBankID))
                            dicLedgers.Add(CashBankID, 0);

                        // Debit rows count +1 and credit rows −1, times DebitAmount plus
                        // CreditAmount. A debit row of 500 and a credit row of 200 net to 300 for
                        // the ledger.
                        dicLedgers[CashBankID] += ((info.DebitCredit == LANRERIADebitCreditMode.Debit) ? 1 : -1) * (info.DebitAmount + info.CreditAmount);
                    }
                }

                // A row with an empty ledger ID has already added to the header ledger above, but
                // nothing more is done with it.
                Guid LedgerID = LANRERIAConvert.ToGuid(info.Ledger.id);
                if (LedgerID == Guid.Empty) continue;

                ledgerType = LANRERIAWebServiceStaticData.GetLedgerMasterInfo(apiData, LedgerID.ToString(), out ErrorMsg).LedgerType;
                // Only rows whose own ledger is of type Cash are added up; bank and other ledgers
                // are ignored here.
                if (ledgerType != LANRERIALedgerType.Cash) continue;

                if (!dicLedgers.ContainsKey(LedgerID))
                    dicLedgers.Add(LedgerID, 0);
                // The same signed amount is added under the row's own ledger. If that ledger is
                // also the header ledger, the row is counted twice for it.
                dicLedgers[LedgerID] += ((info.DebitCredit == LANRERIADebitCreditMode.Debit) ? 1 : -1) * (info.DebitAmount + info.CreditAmount);
            }

            // No cash ledger was touched, so there is nothing to compare and the result is
            // success.
            if (dicLedgers.Count == 0)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved, "");

            foreach (Guid k in dicLedgers.Keys)
            {
                // Ledgers with a net of zero or less are skipped. Only a positive net amount is
                // compared with the balance.
                if (dicLedgers[k] <= 0)
                    continue;

                // The balance is requested for this ledger, limited to the quoted branch ID and
                // the session's division ID, as of the voucher date and with the voucher's ID
                // passed in.
                double cBaance = FWDataFunctions.GetLedgerBalance(apiData, GetBalanceType.Balance, k, "'" + BranchID + "'", "'" + apiData.division_id + "'",
                    voucherDate, VoucherID, out ErrorMsg);
                // A balance of at least the net amount passes. For example, a balance of 1000
                // against a net of 300 continues, and 250 against 300 fails.
                if (cBaance >= dicLedgers[k])
                    continue;

                string ledgerName = LANRERIAWebServiceStaticData.GetLedgerMasterInfo(apiData, k.ToString(), out ErrorMsg).CommonInfo.Name;
                // The message comes from the MsgBalanceForLedgerNameGoingNegative resource string,
                // with the ledger's name put in by string.Format.
                string errorMsg = string.Format(LANRERIAResourceUtility.GetStringValue("", "MsgBalanceForLedgerNameGoingNegative", StringType.String.ToString()), ledgerName);

                // The first ledger that fails ends the check. The return code depends on the
                // restrict setting, and both branches carry the same message.
                if (NegativeCashBalance == LANRERIARestrictAction.Warning)
                {
                    //// NegativeCashBalanceWarning
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, errorMsg);
                }
                else
                {
                    //// NegativeCashBalanceRestrict
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved, errorMsg);
                }
            }

            // Every positive ledger had enough balance, so success is returned with an empty
            // message.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved, "");
        }

        /// <summary>
        /// Same aggregation as the cash check, but for bank ledgers under the user's
        /// NegativeBankBalance setting. When that setting is RestrictIfNoLimit, the ledger's bank
        /// limit is added to the balance.
        /// </summary>
        internal static LANRERIAServiceRetObject CheckForNegativeBankBalance(APIExtendedData apiData, List<LANRERIAWebDocLedgerDetail> gvLedger, Guid CashBankID, Guid VoucherID, DateTime voucherDate)
        {
            string ErrorMsg = "";
            // The action is read from the current user's Authorization.NegativeBankBalance.
            LANRERIANegativeBankAction NegativeBankBalance = LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out ErrorMsg).Authorization.NegativeBankBalance;

            // Allow returns success at once, without looking up any ledger.
            if (NegativeBankBalance == LANRERIANegativeBankAction.Allow) //// NegativeBankBalanceAction
                return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved, "");
            
            Dictionary<Guid, double> dicLedgers = new Dictionary<Guid, double>();

            LANRERIALedgerType ledgerType = LANRERIALedgerType.NotBankNotCash;

            foreach (LANRERIAWebDocLedgerDetail info in gvLedger)
            {
                if (CashBankID != Guid.Empty)
                {
                    // The header ledger is looked up on every row and, if it is a Bank ledger,
                    // takes that row's signed amount.
                    ledgerType = LANRERIAWebServiceStaticData.GetLedgerMasterInfo(apiData, CashBankID.ToString(), out ErrorMsg).LedgerType;
                    if (ledgerType == LANRERIALedgerType.Bank)
                    {
                        if (!dicLedgers.ContainsKey(CashBankID))
                            dicLedgers.Add(CashBankID, 0);

                        dicLedgers[CashBankID] += ((info.DebitCredit == LANRERIADebitCreditMode.Debit) ? 1 : -1) * (info.DebitAmount + info.CreditAmount);
                    }
                }

                // Rows with no ledger are skipped after the header ledger has already taken their
                // amount.
                Guid LedgerID = LANRERIAConvert.ToGuid(info.Ledger.id);
                if (LedgerID == Guid.Empty) continue;

                ledgerType = LANRERIAWebServiceStaticData.GetLedgerMasterInfo(apiData, LedgerID.ToString(), out ErrorMsg).LedgerType;
                // Only ledgers of type Bank are added up here.
                if (ledgerType != LANRERIALedgerType.Bank) continue;

                if (!dicLedgers.ContainsKey(LedgerID))
                    dicLedgers.Add(LedgerID, 0);
                dicLedgers[LedgerID] += ((info.DebitCredit == LANRERIADebitCreditMode.Debit) ? 1 : -1) * (info.DebitAmount + info.CreditAmount);
            }

            // No bank ledger involved means success with an empty message.
            if (dicLedgers.Count == 0)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved, "");

            foreach (Guid k in dicLedgers.Keys)
            {
                // Only ledgers with a positive net signed amount are checked against their
                // balance.
                if (dicLedgers[k] <= 0)
                    continue;

                // Unlike the cash check, empty strings are passed for the branch and division
                // filters.
                double cBaance = FWDataFunctions.GetLedgerBalance(apiData, GetBalanceType.Balance, k, "", "",
                    voucherDate, VoucherID, out ErrorMsg);
                LANRERIAWebLedgerMasterInfo LedgerMasterInfo = LANRERIAWebServiceStaticData.GetLedgerMasterInfo(apiData, k.ToString(), out ErrorMsg);
                // With RestrictIfNoLimit, the bank's limit from the ledger master is added to the
                // balance. A balance of 1000 and a limit of 5000 give 6000, so a net of 4000
                // passes.
                if (NegativeBankBalance == LANRERIANegativeBankAction.RestrictIfNoLimit)
                {
                    cBaance += LedgerMasterInfo.Bank.Limit;
                }
                // A balance, limit included if added, of at least the net amount passes for this
                // ledger.
                if (cBaance >= dicLedgers[k])
                    continue;

                string ledgerName = LedgerMasterInfo.CommonInfo.Name;
                // The message uses the MsgBalanceFor_GoingNegative resource with the ledger name
                // put in.
                string errorMsg = string.Format(LANRERIAResourceUtility.GetStringValue("", "MsgBalanceFor_GoingNegative", StringType.String.ToString()), ledgerName);

                // The first failing ledger ends the loop, and the setting decides which return
                // code goes with the message.
                if (NegativeBankBalance == LANRERIANegativeBankAction.Warning)
                {
                    //// NegativeBankBalanceWarning
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, errorMsg);
                }
                else
                {
                    //// NegativeBankBalanceRestrict, NegativeBankBalanceRestrictIfNoLimit
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved, errorMsg);
                }
            }

            // All checked bank ledgers had enough room, so success is returned with no message.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved, "");
        }

        /// <summary>
        /// Fixed deposits skip both setup lookups and begin with the conversion rate, then common
        /// validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateFixDeposit(APIExtendedData apiData, LANRERIAWebFixDepositInfo info)
        {
            string ErrorMsg = "";
           
            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;
            
            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }

        /// <summary>
        /// GST adjustments run only the conversion rate step and common validation, in that order.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateGSTAdjustment(APIExtendedData apiData, LANRERIAWebGSTAdjustmentInfo info)
        {
            string ErrorMsg = "";

            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);
            if (!string.IsNullOrWhiteSpace(ErrorMsg)) return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericError, ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }
        /// <summary>
        /// Tender realization stores the conversion rate and then runs common validation. The
        /// result of the common validation alone decides success.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateTenderRealization(APIExtendedData apiData, LANRERIATenderRealizationInfo info)
        {
            string ErrorMsg = "";

            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;
                        
            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }
        /// <summary>
        /// Blank cheques received store the conversion rate, then rely entirely on common
        /// validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateBlankChequeReceived(APIExtendedData apiData, LANRERIAWebBlankChequeReceivedInfo info)
        {
            string ErrorMsg = "";

            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }

        /// <summary>
        /// Fixed deposit encashment or renewal follows the same two steps: store the conversion
        /// rate, then run common validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateFixDepositEncashRenew(APIExtendedData apiData, LANRERIAWebFixDepositEncashInfo info)
        {
            string ErrorMsg = "";

            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }

        /// <summary>
        /// Bank guarantees store the voucher date's conversion rate on info, and only the common
        /// validation result decides the outcome.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateBankGuarantee(APIExtendedData apiData, LANRERIAWebBankGuarnteeInfo info)
        {
            string ErrorMsg = "";

            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }

        /// <summary>
        /// Expense budget requests use the same conversion-then-common-validation sequence as the
        /// banking documents above.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateExpenseBudgetRequest(APIExtendedData apiData, LANRERIAWebExpenseBudgetRequestInfo info)
        {
            string ErrorMsg = "";

            //// Currency Conversion
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out ErrorMsg);

            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }

        /// <summary>
        /// Fabric inspection sets no conversion rate and looks up no setup; only common validation
        /// runs.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateFabricInspection(APIExtendedData apiData, LANRERIAWebFabricInspection info)
        {
            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;
                        
            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }
        /// <summary>
        /// Accessories inspection matches fabric inspection: only common validation, and its result
        /// is passed back as is when it is not RecordSaved.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateAccessoriesInspection(APIExtendedData apiData, LANRERIAWebAccessoriesInspection info)
        {
            //// Common Validation
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.RecordSaved) return retObject;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.RecordSaved);
        }
    }
}
