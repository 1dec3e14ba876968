/*
 * Header and rows of an expense claim, with helpers that build the inputs other services need from
 * it. Every InputFor_ method and the narration helper read from the shared CommonInfo header.
 * CommonInfo and its Branch, Division and VNo must therefore be filled before any of them is
 * called. The narration also reads Party. lstDetail holds the claim rows, each a
 * LANRERIAWebExpenseClaimDetail.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebExpenseClaimInfo
    {
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        public double ConversionRate;
        public IDName Currency = new IDName();
        public LANRERIAExpensesType ExpensesType;
        public PurchaseGSTType GSTType;
        public IDName Party = new IDName();
        public IDName PlaceOfSupply = new IDName();
        public IDName Tender = new IDName();
        public IDName User = new IDName();
        public List<LANRERIAWebExpenseClaimDetail> lstDetail = new List<LANRERIAWebExpenseClaimDetail>();
        // METHOD GetDefaultNarration
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            // Builds the voucher-exception query from the header alone. VDate goes through exactly
            // as CommonInfo holds it, unlike the voucher-number input below, which converts it.
            LANRERIAInputFor_GetVoucherException input = new LANRERIAInputFor_GetVoucherException();
            input.VType = CommonInfo.VType;
            input.VDate = CommonInfo.VDate;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            return input;
        }
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            LANRERIAInputFor_GetVoucherNumber input = new LANRERIAInputFor_GetVoucherNumber();
            input.VType = CommonInfo.VType;
            // The voucher-number input takes a DateTime, so the header's date text is converted
            // here with LANRERIAConvert.ToDateTimeFromString.
            input.VDate = LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate);
            input.NewMode = CommonInfo.NewMode;
            // The claim's own ID and the NewMode flag travel with the prefix, number and suffix of
            // the current VNo, so all of them must be set on the header first.
            input.VID = CommonInfo.ID;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisonID = CommonInfo.Division.id;
            input.Prefix = CommonInfo.VNo.Prefix;
            input.Num = CommonInfo.VNo.Num;
            input.Suffix = CommonInfo.VNo.Suffix;
            return input;
        }
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            // Authorization info comes straight from the shared header; the constructor takes the
            // whole CommonInfo.
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
        /// <summary>
        /// Narration for the posting when the user wrote none: the document setup's default text,
        /// then the claim number and the party.
        /// </summary>
        public string GetDefaultNarration(object NumberingSetup, string DefaultNarration)
        {
            // A null, empty or whitespace-only default falls back to the fixed text "Expense
            // Claim".
            string narration = string.IsNullOrWhiteSpace(DefaultNarration) ? "Expense Claim" : DefaultNarration;
            // Null parts join as empty text, and Trim removes only the outer spaces. Example: a
            // blank default, CombineVoucherNumber "EC/12" and Party.name "X" give "Expense Claim
            // EC/12 X". With an empty party name, the trailing space is trimmed to give "Expense
            // Claim EC/12". An empty voucher number, though, leaves two spaces between the text
            // and the party.
            return (narration + " " + CommonInfo.VNo.CombineVoucherNumber + " " + Party.name).Trim();
        }
    }
}
