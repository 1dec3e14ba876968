/*
 * Builds and saves a cash or bank voucher as one list of queued database commands: an optional
 * delete of the old detail rows, one header row, then one row per ledger line. Along the way the
 * input is normalized, an id is assigned, and the voucher is validated and numbered; authorization
 * requirements are resolved and a JSON snapshot is stored on CommonInfo. The same list then goes
 * to LANRERIAWebFinancialPosting.SaveFinancialPosting_CashBankVoucher and finally to
 * LANRERIAWebSaveDisplayCommonFunction.SaveVoucher. With GetFinancePosting set, the method returns
 * the posting step's result and never calls SaveVoucher.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Cash and bank receipt/payment vouchers: a header on the cash or bank ledger (EtCBVoucherMaster) and the
    /// ledger lines paid or received (EtCBVoucherDetail); postings through LANRERIAWebFinancialPosting.
    /// </summary>
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// Validates, numbers and saves a cash/bank voucher with its postings in one batch. With GetFinancePosting set,
        /// validation and numbering are skipped and the posting result is returned without saving anything.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_CashBankVoucher(APIExtendedData apiData, LANRERIAWebCashBankVoucherInfo info, bool GetFinancePosting = false)
        {
            // A null info is rejected with InvalidInput before anything is touched, so every later
            // step can dereference info freely.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            // Starts as a generic Error so the result is never left unset; each later step
            // replaces it with that step's own outcome.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> lstData = new List<SetDataInfo>();
            string StrgErrorInfo = string.Empty;
            try
            {
                // Defaults are applied before the id test, so the id check and everything after it
                // see normalized data.
                info.SetDefaultValuesAndCleanData();
                if (!LANRERIAValidateData.IsValidGUID(info.CommonInfo.ID))
                {
                    // A missing or malformed id marks the voucher as new, and NewMode then decides
                    // below whether old detail rows are deleted first.
                    info.CommonInfo.ID = Guid.NewGuid().ToString();
                    info.CommonInfo.NewMode = true;
                }
                // In posting-only mode, validation and number assignment are skipped, so an
                // unnumbered or incomplete voucher can still have its postings computed.
                if (!GetFinancePosting)
                {
                    ret = LANRERIAWebDocumentValidation.ValidateCashBankVoucher(apiData, info);
                    if (ret.ReturnCode != LANRERIAServiceError.OK) return ret;

                    // The number is assigned into CommonInfo.VNo before the header parameters are
                    // built, because Prefix, Num, Suffix and CombineVoucherNumber are all read
                    // from it below.
                    ret = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                    if (ret.ReturnCode != LANRERIAServiceError.OK) return ret;
                }

                LANRERIAWebVoucherAuthorizationInfo datVoucherAuthorizationInfo = info.InputFor_VoucherAuthorizationInfo();
                // Authorization setup reports failure only through the out string. Any non-blank
                // text aborts the save with that text as the error message.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, datVoucherAuthorizationInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out StrgErrorInfo);
                if (!string.IsNullOrWhiteSpace(StrgErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, StrgErrorInfo);
                // The snapshot is taken after numbering and authorization have updated CommonInfo,
                // so it carries those values.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                if (!info.CommonInfo.NewMode)
                {
                    // For an existing voucher, the delete is queued ahead of the inserts so the
                    // re-inserted lines replace the stored set rather than adding to it.
                    lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteEtCashBankVoucherDetail, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                    }));
                }

                // The header total counts only each line's active side. For example, a debit line
                // of 100 and a debit line of 50 give 150; a credit line adds its CreditAmount
                // instead.
                double dTotal = 0;
                foreach (LANRERIAWebDocLedgerDetail detail in info.Detail)
                {
                    dTotal += detail.DebitCredit == LANRERIADebitCreditMode.Debit ? detail.DebitAmount : detail.CreditAmount;
                }

                // Enum values such as VType, BankPosting and the status fields are sent through
                // GetHashCode, which for an int-based enum is its numeric value. The combined
                // voucher number is stored alongside its three parts.
                lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveETCashBankVoucher, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(info.CommonInfo.VNo.Num)),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate)),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Narration),
                    new QueryParamML(ParamTypeML.Double, dTotal),
                    new QueryParamML(ParamTypeML.Int, info.BankPosting.GetHashCode()),
                    new QueryParamML(ParamTypeML.Guid, info.CBLedger.id),
                    new QueryParamML(ParamTypeML.Guid, info.CBSubLedger.id),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Int, info.PaymentVoucherType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.ReferenceNo),
                    new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate)),
                    new QueryParamML(ParamTypeML.Guid, info.ChequePrintFormat.id),
                    new QueryParamML(ParamTypeML.String, string.Empty),
                    new QueryParamML(ParamTypeML.Guid, info.OnBehalfOfBranch.id),
                    new QueryParamML(ParamTypeML.Guid, info.OnBehalfOfDivision.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Classification.id),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Double, 0),
                    new QueryParamML(ParamTypeML.Double, 0)
                }));

                // Serial numbers start at 1 and follow the order of info.Detail.
                int iSNo = 1;
                foreach (LANRERIAWebDocLedgerDetail detail in info.Detail)
                {
                    // Lines without a valid id get a fresh GUID written back into info.Detail, so
                    // the posting step that receives info sees the same ids as the saved rows.
                    if (!LANRERIAValidateData.IsValidGUID(detail.ID))
                    {
                        detail.ID = Guid.NewGuid().ToString();
                    }
                    // A conversion rate of 0 is treated as 1, which keeps the division below from
                    // dividing by zero.
                    double dConvRate = detail.ConversionRate == 0 ? 1 : detail.ConversionRate;
                    // Both sides are added, so the stored amount is whichever side is filled. For
                    // example, DebitAmount 500 with ConversionRate 2 stores 500 / 2 = 250. Because
                    // FCAmount is 0 on that line, the amount column falls back to 500.
                    double dAmount = detail.DebitAmount + detail.CreditAmount;
                    lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtCashBankVoucherDetails, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, detail.ID),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Int, iSNo),
                        new QueryParamML(ParamTypeML.Guid, detail.Ledger.id),
                        new QueryParamML(ParamTypeML.Guid, detail.SubLedger.id),
                        new QueryParamML(ParamTypeML.Guid, detail.Party.id),
                        new QueryParamML(ParamTypeML.Guid, detail.SubParty.id),
                        new QueryParamML(ParamTypeML.Double, dAmount / dConvRate),
                        new QueryParamML(ParamTypeML.Int, detail.DebitCredit.GetHashCode()),
                        new QueryParamML(ParamTypeML.String, detail.ChequeNo),
                        new QueryParamML(ParamTypeML.String, null),
                        new QueryParamML(ParamTypeML.String, null),
                        new QueryParamML(ParamTypeML.String, detail.Narration),
                        new QueryParamML(ParamTypeML.Guid, detail.Currency.id),
                        new QueryParamML(ParamTypeML.Double, dConvRate),
                        new QueryParamML(ParamTypeML.Double, detail.FCAmount != 0 ? detail.FCAmount : dAmount),
                        new QueryParamML(ParamTypeML.Double, dConvRate),
                        new QueryParamML(ParamTypeML.String, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(detail.ClearingDate)),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.String, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Date, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.String, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Date, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Date, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.Int, 0)
                    }));
                    // The serial number advances only after its row has been queued, so rows are
                    // numbered 1, 2, 3 without gaps.
                    iSNo++;
                }

                // The posting step receives both the voucher and the command list built so far.
                ret = LANRERIAWebFinancialPosting.SaveFinancialPosting_CashBankVoucher(apiData, info, lstData);
                // A posting failure is returned as is. In posting-only mode, even a successful
                // result is returned here, so nothing reaches SaveVoucher.
                if (ret.ReturnCode != LANRERIAServiceError.OK || GetFinancePosting) return ret;

                // SaveVoucher receives the authorization info built above together with the full
                // command list.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, datVoucherAuthorizationInfo, lstData);
            }
            catch (Exception x)
            {
                // Any exception is turned into an Error result carrying its message, so callers
                // always get a return object instead of a throw.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, x.Message);
            }
        }
    }
}
