/*
 * Saving builds one batch in a fixed order. It generates an id for a new voucher, validates and
 * numbers it unless only the posting is wanted, and sets the authorisation requirements. It then
 * queues the delete of old lines, the header with its total debit, the lines and the financial
 * postings, and hands them to SaveVoucher. Display reverses this from a single result table,
 * putting each amount back on its debit or credit side. Save writes the header branch and division
 * on a line that names none, and display leaves them empty when they match the header, so an
 * unchanged voucher reads back as saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Journal voucher: save (or, with GetFinancePosting, only the posting preview) and display. A voucher is a header
    /// (EtJournalVoucher) and ledger lines (EtJournalVoucherDetail); its postings go to EtTransactionMaster through
    /// LANRERIAWebFinancialPosting.
    /// </summary>
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// Validates, numbers and saves a journal voucher with its postings in one batch. With GetFinancePosting set,
        /// validation and numbering are skipped and the posting result is returned without saving anything.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_JournalVoucher(APIExtendedData apiData, LANRERIAWebJournalVoucherInfo info, bool GetFinancePosting = false)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> lstData = new List<SetDataInfo>();
            string StrgErrorInfo = string.Empty;
            try
            {
                // Defaults and cleanup run before the id check and validation, so both of them see
                // the cleaned values.
                info.SetDefaultValuesAndCleanData();
                // Here a missing id is judged by IsValidGUID, whereas the inventory saves use
                // ToGuid; any string IsValidGUID rejects is replaced and the voucher treated as
                // new.
                if (!LANRERIAValidateData.IsValidGUID(info.CommonInfo.ID))
                {
                    info.CommonInfo.ID = Guid.NewGuid().ToString();
                    info.CommonInfo.NewMode = true;
                }
                // In preview mode SetVoucherNumber is not called, so VNo stays as it arrived.
                if (!GetFinancePosting)
                {
                    ret = LANRERIAWebDocumentValidation.ValidateJournalVoucher(apiData, info);
                    if (ret.ReturnCode != LANRERIAServiceError.OK) return ret;

                    ret = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                    if (ret.ReturnCode != LANRERIAServiceError.OK) return ret;
                }

                // Authorisation runs in both modes, so a preview can still fail here.
                LANRERIAWebVoucherAuthorizationInfo datVoucherAuthorizationInfo = info.InputFor_VoucherAuthorizationInfo();
                // This setup reports failure only through StrgErrorInfo, and any non-blank text
                // ends the save with that text as an Error.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, datVoucherAuthorizationInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out StrgErrorInfo);
                if (!string.IsNullOrWhiteSpace(StrgErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, StrgErrorInfo);
                // The info is serialized after numbering and authorisation but before line ids are
                // generated below.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // An edited voucher's lines are written anew.
                if (!info.CommonInfo.NewMode)
                {
                    lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteEtJournalVoucherDetail, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                    }));
                }

                // For example, lines debiting 250 and 150 and crediting 400 give 400: credits are
                // ignored, and no conversion rate is applied to this sum.
                double dTotalDebit = 0;
                foreach (LANRERIAWebDocLedgerDetail detail in info.Detail)
                {
                    dTotalDebit += detail.DebitAmount;
                }

                // The ID, division and branch strings are passed as they are to Guid parameters,
                // and fixed zeros and nulls fill the remaining columns.
                lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtJournalVoucher, new QueryParamML[]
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
                    new QueryParamML(ParamTypeML.Double, dTotalDebit),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Int, 0),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Classification.id),
                    new QueryParamML(ParamTypeML.Int, 0),
                    new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate)),
                    new QueryParamML(ParamTypeML.Date, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Int, 0)
                }));

                // Journal lines are numbered from 1, whereas the inventory lines start at 0.
                int iSNo = 1;
                foreach (LANRERIAWebDocLedgerDetail detail in info.Detail)
                {
                    if (!LANRERIAValidateData.IsValidGUID(detail.ID))
                    {
                        detail.ID = Guid.NewGuid().ToString();
                    }
                    // A zero rate becomes 1, so the division below never divides by zero.
                    double dConvRate = detail.ConversionRate == 0 ? 1 : detail.ConversionRate;
                    // Adding both sides gives the line's amount whichever side holds it, so debit
                    // 0 and credit 120 give 120. DebitCredit, not this sum, records the side.
                    double dAmount = detail.DebitAmount + detail.CreditAmount;
                    // The line stores dAmount / dConvRate along with the rate and dAmount itself,
                    // so with dAmount 400 and rate 4 it writes 100, 4 and 400. Branch and division
                    // fall back to the header's when the line's reversal values are not valid
                    // GUIDs.
                    lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtJournalVoucherDetail, new QueryParamML[]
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
                        new QueryParamML(ParamTypeML.String, detail.BankRef.name),
                        new QueryParamML(ParamTypeML.String, detail.Benificiery),
                        new QueryParamML(ParamTypeML.String, detail.Narration),
                        new QueryParamML(ParamTypeML.Guid, detail.Currency.id),
                        new QueryParamML(ParamTypeML.Double, dConvRate),
                        new QueryParamML(ParamTypeML.Double, dAmount),
                        new QueryParamML(ParamTypeML.Double, 1),
                        new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAValidateData.IsValidGUID(detail.ReversalBranch.id) ? detail.ReversalBranch.id : info.CommonInfo.Branch.id),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAValidateData.IsValidGUID(detail.ReversalDivision.id) ? detail.ReversalDivision.id : info.CommonInfo.Division.id),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(detail.ClearingDate)),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.Guid, detail.AgainstOrder.id),
                        new QueryParamML(ParamTypeML.Date, null),
                        new QueryParamML(ParamTypeML.Guid, detail.BankRef.id),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.Date, null),
                        new QueryParamML(ParamTypeML.Double, detail.TDSInfo.TotalTDS),
                        new QueryParamML(ParamTypeML.Int, 0)
                    }));
                    iSNo++;
                }

                // Postings are appended to lstData, and in preview mode their result is what the
                // caller gets.
                ret = LANRERIAWebFinancialPosting.SaveFinancialPosting_JournalVoucher(apiData, info, lstData);
                // The preview stops here: nothing queued is saved.
                if (ret.ReturnCode != LANRERIAServiceError.OK || GetFinancePosting) return ret;

                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, datVoucherAuthorizationInfo, lstData);
            }
            catch (Exception x)
            {
                // Exceptions become an Error result; SaveVoucher is the last step, so nothing
                // queued before the throw is handed to it.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, x.Message);
            }
        }

        /// <summary>
        /// Reads a journal voucher back: the header from the first row and one ledger line per row, amounts in the
        /// line's currency. In copy mode the voucher and its lines get new ids and a new number.
        /// </summary>
        internal static LANRERIAWebJournalVoucherInfo Display_JournalVoucher(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                // The id is normalised through ToGuid before the query, and any query error text
                // comes back through strErrorInfo with a null result.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtJournalVoucher, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(ID).ToString() }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                // An empty result means no voucher with this id, so the caller gets null and "Data
                // Not Exist".
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data Not Exist";
                    return null;
                }
                // Header fields are read from the first row only, and the same table then feeds
                // the lines below.
                DataRow header = ds.Tables[0].Rows[0];
                LANRERIAWebJournalVoucherInfo info = new LANRERIAWebJournalVoucherInfo();
                // The id and type come from the arguments, not from the result.
                info.CommonInfo.ID = ID;
                info.CommonInfo.VType = Vtype;
                info.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(header["DivisionID"]), LANRERIAConvert.ToString(header["DivisionName"]));
                info.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(header["BranchID"]), LANRERIAConvert.ToString(header["BranchName"]));
                info.CommonInfo.VNo.Display(header);
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(header["VDate"]);
                info.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(header["RefDate"]);
                info.CommonInfo.Classification.SetValue(LANRERIAConvert.ToString(header["ClassificationID"]));
                info.CommonInfo.Narration = LANRERIAConvert.ToString(header["Narration"]);

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // A row whose DetailID is not a valid GUID adds no line.
                    if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToString(row["DetailID"])))
                    {
                        continue;
                    }
                    LANRERIAWebDocLedgerDetail detail = new LANRERIAWebDocLedgerDetail();
                    detail.ID = LANRERIAConvert.ToString(row["DetailID"]);
                    detail.Ledger.SetValue(LANRERIAConvert.ToString(row["GLID"]), LANRERIAConvert.ToString(row["GLName"]));
                    detail.SubLedger.SetValue(LANRERIAConvert.ToString(row["SLID"]), LANRERIAConvert.ToString(row["SLName"]));
                    detail.Party.SetValue(LANRERIAConvert.ToString(row["PartyID"]), LANRERIAConvert.ToString(row["PartyName"]));
                    detail.SubParty.SetValue(LANRERIAConvert.ToString(row["SubPartyID"]), LANRERIAConvert.ToString(row["SubPartyName"]));
                    detail.Currency.SetValue(LANRERIAConvert.ToString(row["CurrencyID"]));
                    // A stored rate of 0 reads back as 1, matching the save.
                    detail.ConversionRate = LANRERIAConvert.ToDouble(row["ConvRate"]) == 0 ? 1 : LANRERIAConvert.ToDouble(row["ConvRate"]);
                    detail.DebitCredit = (LANRERIADebitCreditMode)LANRERIAConvert.ToInt32(row["DebitCredit"]);
                    // FCAmount goes to the side named by DebitCredit, and any value other than
                    // Debit counts as credit.
                    double dAmount = LANRERIAConvert.ToDouble(row["FCAmount"]);
                    detail.FCAmount = dAmount;
                    if (detail.DebitCredit == LANRERIADebitCreditMode.Debit)
                    {
                        detail.DebitAmount = dAmount;
                    }
                    else
                    {
                        detail.CreditAmount = dAmount;
                    }
                    detail.ChequeNo = LANRERIAConvert.ToString(row["ChequeNo"]);
                    detail.ClearingDate = LANRERIAConvert.ToDateTimeString(row["ClearingDate"]);
                    detail.BankRef.SetValue(LANRERIAConvert.ToString(row["BankRefID"]), LANRERIAConvert.ToString(row["ReferalBank"]));
                    detail.Benificiery = LANRERIAConvert.ToString(row["Benificiery"]);
                    detail.Narration = LANRERIAConvert.ToString(row["DetailNarration"]);
                    detail.AgainstOrder.SetValue(LANRERIAConvert.ToString(row["AgainstOrderID"]));
                    // Save stored the header branch when the line had none, so a matching branch
                    // is left empty here and only a differing one becomes ReversalBranch. Division
                    // follows the same rule below.
                    if (LANRERIAConvert.ToString(row["DetBranchID"]) != LANRERIAConvert.ToString(header["BranchID"]))
                    {
                        detail.ReversalBranch.SetValue(LANRERIAConvert.ToString(row["DetBranchID"]));
                    }
                    if (LANRERIAConvert.ToString(row["DetDivisionID"]) != LANRERIAConvert.ToString(header["DivisionID"]))
                    {
                        detail.ReversalDivision.SetValue(LANRERIAConvert.ToString(row["DetDivisionID"]));
                    }
                    // In copy mode each line gets a new id, so the copy shares no line id with the
                    // original.
                    if (CopyDocumentMode)
                    {
                        detail.ID = Guid.NewGuid().ToString();
                    }
                    info.Detail.Add(detail);
                }

                // This runs while CommonInfo.ID is still the original id, so the common voucher
                // data is read for the saved voucher before copy mode replaces the id.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                // Copy mode sets a new id, NewMode true and an empty number object, so the copy
                // carries neither the original's id nor its number.
                if (CopyDocumentMode)
                {
                    info.CommonInfo.ID = Guid.NewGuid().ToString();
                    info.CommonInfo.NewMode = true;
                    info.CommonInfo.VNo = new LANRERIAWebVoucherNumberInfo();
                }
                return info;
            }
            catch (Exception ex)
            {
                // Any exception returns null with its message in strErrorInfo.
                strErrorInfo = ex.Message;
                return null;
            }
        }
    }
}
