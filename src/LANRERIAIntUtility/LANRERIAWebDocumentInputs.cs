/*
 * Builds the request objects taken by the voucher-numbering, voucher-exception and
 * master-numbering lookups, by copying values out of each info's CommonInfo and its own party,
 * currency, billing and detail fields. It also computes default narrations, sums debit and credit
 * totals, and checks single ledger lines. The InputFor_* methods only copy values and do no
 * checks, so whatever CommonInfo holds when they are called, including empty ids, goes out
 * unchanged; CommonInfo must be filled before they are called. GetDefaultNarration reads the
 * voucher number at call time. LANRERIAWebDocLedgerDetail.IsValid checks one line and stops at its
 * first failing check.
 */
using System;
using System.Collections.Generic;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // The voucher-number, exception, narration and master-number inputs of the document and master infos (A-L)
    // that the save and validation code asks for, each filled from the info's own common fields.

    public partial class LANRERIAWebInvoiceInfo
    {
        /// <summary>
        /// Copies the voucher's identity into a numbering request: type, date, new-mode flag, id,
        /// branch, division and the prefix, number and suffix parts of VNo.
        /// </summary>
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            LANRERIAInputFor_GetVoucherNumber input = new LANRERIAInputFor_GetVoucherNumber();
            input.VType = CommonInfo.VType;
            // The string date is converted to the request's date with
            // LANRERIAConvert.ToDateTimeFromString. The exception request below takes the same
            // date unconverted.
            input.VDate = LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate);
            input.NewMode = CommonInfo.NewMode;
            input.VID = CommonInfo.ID;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisonID = CommonInfo.Division.id;
            input.Prefix = CommonInfo.VNo.Prefix;
            input.Num = CommonInfo.VNo.Num;
            input.Suffix = CommonInfo.VNo.Suffix;
            return input;
        }

        /// <summary>
        /// The invoice and branch issue request versions send the header plus party, sub-party,
        /// currency, both billing discounts and the detail lines. The custom seal version adds only
        /// the party. The FPC surrender, cash/bank and journal versions send only type, date,
        /// branch and division.
        /// </summary>
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = new LANRERIAInputFor_GetVoucherException();
            input.VType = CommonInfo.VType;
            // Passed as the raw string, unlike in the numbering request.
            input.VDate = CommonInfo.VDate;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.PartyID = Party.id;
            input.SubPartyID = SubParty.id;
            input.CurrencyID = Currency.id;
            input.Discount1Value = BillingInfo.Discount1Value;
            input.Discount2Value = BillingInfo.Discount2Value;
            input.Detail = Detail;
            return input;
        }

        /// <summary>
        /// Narration for a document saved without one: the document setup's default narration,
        /// with the voucher-number placeholder filled from this document's number.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            // A null, empty or whitespace-only default yields an empty string, so no bare
            // placeholder is ever returned.
            if (string.IsNullOrWhiteSpace(DefaultNarration)) return string.Empty;
            // String.Replace swaps every occurrence of the placeholder and is case-sensitive, so
            // the placeholder typed in another case stays in the text. Example: "Paid vide
            // LANRERIA_QUERY_SERVER_VOUCHER_NUMBER" with a combined number "INV/0005" becomes
            // "Paid vide INV/0005".
            return DefaultNarration.Replace("LANRERIA_QUERY_SERVER_VOUCHER_NUMBER", CommonInfo.VNo.CombineVoucherNumber);
        }
    }

    public partial class LANRERIAWebBranchIssueRequestInfo
    {
        /// <summary>
        /// Copies the same fields, one for one, as the invoice version, with the date converted the
        /// same way. Any change to the numbering request's fields has to be made in every copy of
        /// this method.
        /// </summary>
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            LANRERIAInputFor_GetVoucherNumber input = new LANRERIAInputFor_GetVoucherNumber();
            input.VType = CommonInfo.VType;
            input.VDate = LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate);
            input.NewMode = CommonInfo.NewMode;
            input.VID = CommonInfo.ID;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisonID = CommonInfo.Division.id;
            input.Prefix = CommonInfo.VNo.Prefix;
            input.Num = CommonInfo.VNo.Num;
            input.Suffix = CommonInfo.VNo.Suffix;
            return input;
        }

        /// <summary>
        /// Sends the same party, sub-party, currency, discount and detail fields as the invoice
        /// version, so this class must carry Party, SubParty, Currency, BillingInfo and Detail.
        /// </summary>
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = new LANRERIAInputFor_GetVoucherException();
            input.VType = CommonInfo.VType;
            input.VDate = CommonInfo.VDate;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.PartyID = Party.id;
            input.SubPartyID = SubParty.id;
            input.CurrencyID = Currency.id;
            input.Discount1Value = BillingInfo.Discount1Value;
            input.Discount2Value = BillingInfo.Discount2Value;
            input.Detail = Detail;
            return input;
        }

        /// <summary>
        /// Narration for a document saved without one: the document setup's default narration,
        /// with the voucher-number placeholder filled from this document's number.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            // Same placeholder and empty-default handling as the invoice version.
            if (string.IsNullOrWhiteSpace(DefaultNarration)) return string.Empty;
            return DefaultNarration.Replace("LANRERIA_QUERY_SERVER_VOUCHER_NUMBER", CommonInfo.VNo.CombineVoucherNumber);
        }
    }

    public partial class LANRERIAWebCustomSealInfo
    {
        /// <summary>
        /// Same mapping as the invoice version: header fields and VNo parts, with the date
        /// converted to a DateTime.
        /// </summary>
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            LANRERIAInputFor_GetVoucherNumber input = new LANRERIAInputFor_GetVoucherNumber();
            input.VType = CommonInfo.VType;
            input.VDate = LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate);
            input.NewMode = CommonInfo.NewMode;
            input.VID = CommonInfo.ID;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisonID = CommonInfo.Division.id;
            input.Prefix = CommonInfo.VNo.Prefix;
            input.Num = CommonInfo.VNo.Num;
            input.Suffix = CommonInfo.VNo.Suffix;
            return input;
        }

        /// <summary>
        /// Adds only the party to the header fields. Sub-party, currency, discounts and detail keep
        /// the defaults of the new request object.
        /// </summary>
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = new LANRERIAInputFor_GetVoucherException();
            input.VType = CommonInfo.VType;
            input.VDate = CommonInfo.VDate;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.PartyID = Party.id;
            return input;
        }
    }

    public partial class LANRERIAWebFPCSurrenderInfo
    {
        /// <summary>
        /// Same mapping as the invoice version, with the date converted to a DateTime.
        /// </summary>
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            LANRERIAInputFor_GetVoucherNumber input = new LANRERIAInputFor_GetVoucherNumber();
            input.VType = CommonInfo.VType;
            input.VDate = LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate);
            input.NewMode = CommonInfo.NewMode;
            input.VID = CommonInfo.ID;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisonID = CommonInfo.Division.id;
            input.Prefix = CommonInfo.VNo.Prefix;
            input.Num = CommonInfo.VNo.Num;
            input.Suffix = CommonInfo.VNo.Suffix;
            return input;
        }

        /// <summary>
        /// Header only: type, date as a string, branch and division. No party or detail is sent.
        /// </summary>
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = new LANRERIAInputFor_GetVoucherException();
            input.VType = CommonInfo.VType;
            input.VDate = CommonInfo.VDate;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            return input;
        }
    }

    public partial class LANRERIAWebCashBankVoucherInfo
    {
        /// <summary>
        /// All the work is handed to LANRERIAInfoCleaner.Clean, which receives this voucher itself.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }

        /// <summary>
        /// Sums DebitAmount over every ledger line, and an empty Detail gives 0. Example: lines
        /// debiting 1500.25 and 499.75 give 2000. A line with both amounts set counts in both
        /// totals.
        /// </summary>
        public double GetDebitTotalAmount()
        {
            double total = 0;
            foreach (LANRERIAWebDocLedgerDetail detail in Detail) total += detail.DebitAmount;
            return total;
        }

        /// <summary>
        /// Same loop over CreditAmount. Example: lines crediting 2000 and 0 give 2000, which
        /// matches the debit example above.
        /// </summary>
        public double GetCreditTotalAmount()
        {
            double total = 0;
            foreach (LANRERIAWebDocLedgerDetail detail in Detail) total += detail.CreditAmount;
            return total;
        }

        /// <summary>
        /// The authorization input; where bank receipts and payments are kept as journals, a bank
        /// receipt or payment is authorized as a journal voucher.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo(LANRERIAYesNo UseBankReceiptPaymentAsJournal)
        {
            // Starts from the input built by the parameterless overload and changes nothing but
            // DocType.
            LANRERIAWebVoucherAuthorizationInfo input = InputFor_VoucherAuthorizationInfo();
            // Both conditions must hold: the flag is Yes and the type is a bank payment or bank
            // receipt. Example: a Bank_Receipt_Voucher with Yes is authorized as JournalVoucher,
            // but with No it keeps Bank_Receipt_Voucher. Cash vouchers keep their type either way.
            if (UseBankReceiptPaymentAsJournal == LANRERIAYesNo.Yes && (CommonInfo.VType == LANRERIAMenuMaster.Bank_Payment_Voucher || CommonInfo.VType == LANRERIAMenuMaster.Bank_Receipt_Voucher))
            {
                input.DocType = LANRERIAMenuMaster.JournalVoucher;
            }
            return input;
        }

        /// <summary>
        /// Same mapping as the invoice version, with the date converted to a DateTime.
        /// </summary>
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            LANRERIAInputFor_GetVoucherNumber input = new LANRERIAInputFor_GetVoucherNumber();
            input.VType = CommonInfo.VType;
            input.VDate = LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate);
            input.NewMode = CommonInfo.NewMode;
            input.VID = CommonInfo.ID;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisonID = CommonInfo.Division.id;
            input.Prefix = CommonInfo.VNo.Prefix;
            input.Num = CommonInfo.VNo.Num;
            input.Suffix = CommonInfo.VNo.Suffix;
            return input;
        }

        /// <summary>
        /// Header only: type, string date, branch and division.
        /// </summary>
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = new LANRERIAInputFor_GetVoucherException();
            input.VType = CommonInfo.VType;
            input.VDate = CommonInfo.VDate;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            return input;
        }

        /// <summary>
        /// Narration for a document saved without one: the document setup's default narration,
        /// with the voucher-number placeholder filled from this document's number.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            if (string.IsNullOrWhiteSpace(DefaultNarration)) return string.Empty;
            // Same placeholder and empty-default handling as the invoice version.
            return DefaultNarration.Replace("LANRERIA_QUERY_SERVER_VOUCHER_NUMBER", CommonInfo.VNo.CombineVoucherNumber);
        }
    }

    public partial class LANRERIAWebJournalVoucherInfo
    {
        /// <summary>
        /// Same mapping as the invoice version, with the date converted to a DateTime.
        /// </summary>
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            LANRERIAInputFor_GetVoucherNumber input = new LANRERIAInputFor_GetVoucherNumber();
            input.VType = CommonInfo.VType;
            input.VDate = LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate);
            input.NewMode = CommonInfo.NewMode;
            input.VID = CommonInfo.ID;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisonID = CommonInfo.Division.id;
            input.Prefix = CommonInfo.VNo.Prefix;
            input.Num = CommonInfo.VNo.Num;
            input.Suffix = CommonInfo.VNo.Suffix;
            return input;
        }

        /// <summary>
        /// Header only, as in the cash/bank version.
        /// </summary>
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = new LANRERIAInputFor_GetVoucherException();
            input.VType = CommonInfo.VType;
            input.VDate = CommonInfo.VDate;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            return input;
        }

        /// <summary>
        /// Narration for a document saved without one: the document setup's default narration,
        /// with the voucher-number placeholder filled from this document's number.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            if (string.IsNullOrWhiteSpace(DefaultNarration)) return string.Empty;
            // Same placeholder and empty-default handling as the invoice version.
            return DefaultNarration.Replace("LANRERIA_QUERY_SERVER_VOUCHER_NUMBER", CommonInfo.VNo.CombineVoucherNumber);
        }
    }

    public partial class LANRERIAWebChallanInfo
    {
        /// <summary>
        /// Narration for a document saved without one: the document setup's default narration,
        /// with the voucher-number placeholder filled from this document's number.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            if (string.IsNullOrWhiteSpace(DefaultNarration)) return string.Empty;
            // Same placeholder replacement; a whitespace default gives an empty string.
            return DefaultNarration.Replace("LANRERIA_QUERY_SERVER_VOUCHER_NUMBER", CommonInfo.VNo.CombineVoucherNumber);
        }
    }

    public partial class LANRERIAWebInterBranchInfo
    {
        /// <summary>
        /// Narration for a document saved without one: the document setup's default narration,
        /// with the voucher-number placeholder filled from this document's number.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            if (string.IsNullOrWhiteSpace(DefaultNarration)) return string.Empty;
            // Same placeholder replacement; a whitespace default gives an empty string.
            return DefaultNarration.Replace("LANRERIA_QUERY_SERVER_VOUCHER_NUMBER", CommonInfo.VNo.CombineVoucherNumber);
        }
    }

    public partial class LANRERIAWebDocLedgerDetail
    {
        /// <summary>
        /// The line's own checks, before those against stored data: a ledger, an amount, and a
        /// sub-party where the line's party takes sub-parties.
        /// </summary>
        public LANRERIAServiceRetObject IsValid(LANRERIAInputFor_LedgerDetailValidation input)
        {
            // Row number for messages: the line's own Sequence when input is null, otherwise
            // input.ClickedRowSequence, which is used even when it differs from this line's
            // Sequence.
            int row = input == null ? Sequence : input.ClickedRowSequence;
            // Checks run in order and the first failure returns at once. A line with no ledger
            // reports only that, even if its amount is also zero. The ledger id must pass
            // IsValidGUID, so an empty id fails.
            if (!LANRERIAValidateData.IsValidGUID(Ledger.id))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DataValidation, "Ledger is not selected in row " + row);
            }
            // Fails only when both amounts are exactly zero. Example: debit 0 and credit 250
            // passes, while 0 and 0 in row 3 on ledger "Cash" gives "Amount is zero in row 3
            // (Cash)".
            if (DebitAmount == 0 && CreditAmount == 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DataValidation, "Amount is zero in row " + row + " (" + Ledger.name + ")");
            }
            // Runs only when an input is given and its IsSubPartyApplicable is true. The message
            // names the party, not the missing sub-party.
            if (input != null && input.IsSubPartyApplicable && !LANRERIAValidateData.IsValidGUID(SubParty.id))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DataValidation, "Sub party is not selected in row " + row + " (" + Party.name + ")");
            }
            // NoError with an empty message means the line passed every check here.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, string.Empty);
        }
    }

    public partial class LANRERIAWebLCOMaterialInfo
    {
        /// <summary>
        /// Narration for a document saved without one: the document setup's default narration,
        /// with the voucher-number placeholder filled from this document's number.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            // Same placeholder replacement; a whitespace default gives an empty string.
            if (string.IsNullOrWhiteSpace(DefaultNarration)) return string.Empty;
            return DefaultNarration.Replace("LANRERIA_QUERY_SERVER_VOUCHER_NUMBER", CommonInfo.VNo.CombineVoucherNumber);
        }
    }

    public partial class LANRERIAWebCurrencyMasterInfo
    {
        /// <summary>
        /// Builds the master-numbering request from CommonInfo's master type, id, new-mode flag and
        /// code parts. Id, prefix and the alphanumeric number go through LANRERIAConvert.ToString,
        /// and the number goes through ToInt32. Both the prefix/number pair and
        /// DirectAlphaNumericNumber are sent.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            LANRERIAInputFor_GetMasterNumber input = new LANRERIAInputFor_GetMasterNumber();
            input.MasterType = CommonInfo.MasterType;
            input.VID = LANRERIAConvert.ToString(CommonInfo.ID);
            input.NewMode = CommonInfo.NewMode;
            input.Prefix = LANRERIAConvert.ToString(CommonInfo.Code.Prefix);
            input.Num = LANRERIAConvert.ToInt32(CommonInfo.Code.Num);
            input.VoucherNumberAlphaNumeric = LANRERIAConvert.ToString(CommonInfo.Code.DirectAlphaNumericNumber);
            return input;
        }

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            // The authorization input is built from CommonInfo alone, through the constructor.
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebBusinessPartnerMasterInfo
    {
        /// <summary>
        /// Same mapping as the currency master version.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            LANRERIAInputFor_GetMasterNumber input = new LANRERIAInputFor_GetMasterNumber();
            input.MasterType = CommonInfo.MasterType;
            input.VID = LANRERIAConvert.ToString(CommonInfo.ID);
            input.NewMode = CommonInfo.NewMode;
            input.Prefix = LANRERIAConvert.ToString(CommonInfo.Code.Prefix);
            input.Num = LANRERIAConvert.ToInt32(CommonInfo.Code.Num);
            input.VoucherNumberAlphaNumeric = LANRERIAConvert.ToString(CommonInfo.Code.DirectAlphaNumericNumber);
            return input;
        }
    }

    public partial class LANRERIAWebBranchWarehouseMasterInfo
    {
        /// <summary>
        /// Same mapping as the currency master version.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            LANRERIAInputFor_GetMasterNumber input = new LANRERIAInputFor_GetMasterNumber();
            input.MasterType = CommonInfo.MasterType;
            input.VID = LANRERIAConvert.ToString(CommonInfo.ID);
            input.NewMode = CommonInfo.NewMode;
            input.Prefix = LANRERIAConvert.ToString(CommonInfo.Code.Prefix);
            input.Num = LANRERIAConvert.ToInt32(CommonInfo.Code.Num);
            input.VoucherNumberAlphaNumeric = LANRERIAConvert.ToString(CommonInfo.Code.DirectAlphaNumericNumber);
            return input;
        }
    }

    public partial class LANRERIAWebDivisionMasterInfo
    {
        /// <summary>
        /// Same mapping as the currency master version.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            LANRERIAInputFor_GetMasterNumber input = new LANRERIAInputFor_GetMasterNumber();
            input.MasterType = CommonInfo.MasterType;
            input.VID = LANRERIAConvert.ToString(CommonInfo.ID);
            input.NewMode = CommonInfo.NewMode;
            input.Prefix = LANRERIAConvert.ToString(CommonInfo.Code.Prefix);
            input.Num = LANRERIAConvert.ToInt32(CommonInfo.Code.Num);
            input.VoucherNumberAlphaNumeric = LANRERIAConvert.ToString(CommonInfo.Code.DirectAlphaNumericNumber);
            return input;
        }
    }

    public partial class LANRERIAWebLedgerMasterInfo
    {
        /// <summary>
        /// Same mapping as the currency master version.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            LANRERIAInputFor_GetMasterNumber input = new LANRERIAInputFor_GetMasterNumber();
            input.MasterType = CommonInfo.MasterType;
            input.VID = LANRERIAConvert.ToString(CommonInfo.ID);
            input.NewMode = CommonInfo.NewMode;
            input.Prefix = LANRERIAConvert.ToString(CommonInfo.Code.Prefix);
            input.Num = LANRERIAConvert.ToInt32(CommonInfo.Code.Num);
            input.VoucherNumberAlphaNumeric = LANRERIAConvert.ToString(CommonInfo.Code.DirectAlphaNumericNumber);
            return input;
        }
    }

    public partial class LANRERIAWebCounterMasterInfo
    {
        /// <summary>
        /// Same mapping as the currency master version.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            LANRERIAInputFor_GetMasterNumber input = new LANRERIAInputFor_GetMasterNumber();
            input.MasterType = CommonInfo.MasterType;
            input.VID = LANRERIAConvert.ToString(CommonInfo.ID);
            input.NewMode = CommonInfo.NewMode;
            input.Prefix = LANRERIAConvert.ToString(CommonInfo.Code.Prefix);
            input.Num = LANRERIAConvert.ToInt32(CommonInfo.Code.Num);
            input.VoucherNumberAlphaNumeric = LANRERIAConvert.ToString(CommonInfo.Code.DirectAlphaNumericNumber);
            return input;
        }
    }

}
