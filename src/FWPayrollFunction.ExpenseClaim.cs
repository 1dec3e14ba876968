/*
 * Builds an expense claim or POS cash expense voucher as an ordered batch of parameterized
 * statements and writes nothing until the batch is handed over at the end. The one method
 * validates and numbers the voucher, sets its approval requirement and stores a JSON snapshot of
 * the claim. It then queues deletes for edit mode, the claim header, and one detail row and one
 * extension row per line. For ExpenseClaim only, it also queues supplier invoices built from lines
 * grouped by invoice number. The shared list then goes to the posting routine for the voucher
 * type, which can add to it, and finally to SaveVoucher with the voucher header and authorization
 * info. A failing step returns its own result object, and an exception becomes an Error result
 * that carries the serialized claim.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using LANRERIAIntUtility;
namespace SyreZa
{
    #region Expense Claim
    internal static partial class FWPayrollFunction
    {

        /// <summary>
        /// Saves an expense claim or POS cash expense by queuing every insert and delete in one
        /// list and handing it to SaveVoucher at the end. When GetFinancePosting is true,
        /// validation and voucher numbering are skipped and the method returns after the finance
        /// posting step without saving, so a caller can get the posting result without writing
        /// anything.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ExpenseClaim(APIExtendedData apiData, LANRERIAWebExpenseClaimInfo info, bool GetFinancePosting = false)
        {
            // Only info itself is tested before work starts. Members reached later, such as
            // CommonInfo, lstDetail, Currency or a line's Item, are not null-checked in this
            // method. A NullReferenceException from one of them inside the try is turned into an
            // Error result by the catch.
            if (info == null)
            {
                // Returning here, before the try, keeps a null info away from the catch, whose
                // message serializes info.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            // Starts as Error so that any path that never assigns a real result does not report
            // success. With GetFinancePosting true and a VType that is neither ExpenseClaim nor
            // POSCashExpense, this value is what gets returned.
            LANRERIAServiceRetObject ReturnObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            // Ordered batch of statements, each pairing a query subtype with positional
            // parameters. None of them runs until SaveVoucher. The posting routines receive this
            // same list instance, so the batch that is saved is whatever it holds once posting
            // returns.
            List<SetDataInfo> list = new List<SetDataInfo>();
            // Declared outside the try but assigned only once numbering has succeeded. Every path
            // that reaches SaveVoucher has therefore set it, and the early returns above never
            // read it.
            LANRERIAWebVoucherAuthorizationInfo authInfo;
            // Used as the out parameter of SetVoucherAuthRequirementAndException and
            // GetCurrencyConversionRate, and of GetMiscData in every item unit lookup. Each call
            // overwrites it, and the method reads it only straight after the authorization call.
            string message = string.Empty;

            // Everything from validation to SaveVoucher runs inside this try. An exception in any
            // step, including the posting routines and the per-line unit lookups, returns an Error
            // result instead of reaching the caller.
            try
            {
                // Validation and numbering run only on a real save. A posting-only call keeps
                // whatever VNo the claim already carries.
                if (!GetFinancePosting)
                {
                    // On a real save, ReturnObject is overwritten here and then again by
                    // numbering. For a VType with no posting routine, the success check before
                    // SaveVoucher reads that numbering result, so the save goes ahead only because
                    // both steps reported SUCCESS.
                    ReturnObject = LANRERIAWebDocumentValidation.ValidateExpenseClaim(apiData, info);
                    // Any code other than SUCCESS ends the call with the validator's own object,
                    // so its code and message reach the caller unchanged. No statement has been
                    // queued and no voucher number has been set at this point.
                    if (ReturnObject.ReturnCode != LANRERIAServiceError.SUCCESS)
                    {
                        // Validation failure: the numbering, authorization and JSON snapshot steps
                        // below do not run.
                        return ReturnObject;
                    }
                    // SetVoucherNumber receives info.CommonInfo.VNo, and the later statements read
                    // Prefix, DirectAlphaNumericNumber, Suffix and CombineVoucherNumber from that
                    // object. Numbering must therefore stay ahead of every list.Add that uses
                    // them.
                    ReturnObject = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                    // A numbering failure stops the call before authorization runs or any
                    // statement is queued. No later list.Add can then read a VNo that was only
                    // partly set.
                    if (ReturnObject.ReturnCode != LANRERIAServiceError.SUCCESS)
                    {
                        // Returned as given, so the caller sees the numbering system's own code
                        // and message.
                        return ReturnObject;
                    }
                }
                // Built on real and posting-only calls alike. The same object goes to the
                // authorization step next and later to SaveVoucher with the list. On a
                // posting-only call it is built and then left unused once posting returns.
                authInfo = info.InputFor_VoucherAuthorizationInfo();
                // The approval requirement is set here, before DisplayJSON is built, so the stored
                // JSON snapshot reflects the claim after numbering and the authorization step.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out message);
                // Any non-blank message from the authorization step counts as a failure and is
                // returned as an Error with that text, on posting-only calls too. A null, empty or
                // whitespace-only message lets the method continue to the snapshot and the
                // queueing.
                if (!string.IsNullOrWhiteSpace(message))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, message);
                // The whole claim is serialized after numbering and authorization. Moving this
                // line earlier would store a snapshot without those changes.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // In edit mode the secondary records for this ID and VType are queued for deletion
                // ahead of the inserts below. The list runs in order, so deletes must stay first
                // or the re-inserted rows would clash with or be removed along with the old ones.
                if (!info.CommonInfo.NewMode)
                {
                    // Removes the claim's secondary records by document ID and VType, so the rows
                    // rebuilt below replace them. The claim header is not deleted here.
                    // SaveEtExpencesClaim is queued with the same ID for both new and edited
                    // claims. When NewMode is true, nothing at all is queued for deletion.
                    list.Add(new SetDataInfo(DatabaseType.ORMysql, FCADBQueries.LANRERIASetQuerySubType.DeleteEtExpencesClaimSecondary, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VType.GetHashCode())
                    }));
                    // Detail rows the user removed are deleted only when DetailDeleteIDs holds
                    // something. A null, empty or blank value deletes no detail rows.
                    if (!string.IsNullOrWhiteSpace(info.CommonInfo.DetailDeleteIDs))
                    {
                        // GetDeleteIDs turns DetailDeleteIDs into the single VarChar value that
                        // this delete receives, so every removed detail row goes in one statement
                        // rather than one statement per row. VType is passed alongside, as in the
                        // secondary delete above.
                        list.Add(new SetDataInfo(DatabaseType.ORMysql, FCADBQueries.LANRERIASetQuerySubType.DeleteEtExpencesClaimdetail, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.VarChar, info.CommonInfo.GetDeleteIDs()),
                            new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VType.GetHashCode())
                        }));
                    }
                }
                //Currency
                Double ConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out message);

                // First Save Expense Claim Information....................
                Double EtExpenseClaim_Amount = 0.0D;
                // The claim total is the sum of the line Amounts only, with no TaxAmount added.
                // For example, lines of 100 and 250 give 350 in the claim currency, which is
                // stored as is and also converted with info.ConversionRate through ToBaseCurrency.
                // An empty lstDetail gives 0.
                foreach (LANRERIAWebExpenseClaimDetail Frow in info.lstDetail)
                {
                    // Every line counts here, including lines later left out of invoices. For
                    // example, lines of 100, 250 and 40, where the 40 line has no valid Taxcode,
                    // give a header total of 390. The invoices below carry Amounts that sum to
                    // only 350.
                    EtExpenseClaim_Amount += Frow.Amount;
                }
                // Header row for the claim. The amount appears twice: first converted to base
                // currency with info.ConversionRate, then unconverted. ConvRate, looked up for
                // VDate, is stored beside info.ConversionRate, but only info.ConversionRate is
                // ever passed to ToBaseCurrency in this method. The user, status codes,
                // CombineVoucherNumber, tender, expense type, GST type, party and place of supply
                // follow in fixed positions, so the order must match SaveEtExpencesClaim exactly.
                list.Add(new SetDataInfo(DatabaseType.ORMysql, FCADBQueries.LANRERIASetQuerySubType.SaveEtExpencesClaim, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Native, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.Native, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.DateTime, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Native, info.CommonInfo.Narration),
                    new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(EtExpenseClaim_Amount, info.ConversionRate)),
                    new QueryParamML(ParamTypeML.MyGUID, info.Currency.id),
                    new QueryParamML(ParamTypeML.Double, info.ConversionRate),
                    new QueryParamML(ParamTypeML.Double, EtExpenseClaim_Amount), // new FC
                    new QueryParamML(ParamTypeML.Double, ConvRate), // new Default currency conv rate
                    new QueryParamML(ParamTypeML.MyGUID, info.User.id),
                    new QueryParamML(ParamTypeML.Native, info.User.name),
                    new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Native, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.MyGUID, info.Tender.id),
                    new QueryParamML(ParamTypeML.Integer, info.ExpensesType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Integer, info.GSTType.GetHashCode()),
                    new QueryParamML(ParamTypeML.MyGUID, info.Party.id),
                    new QueryParamML(ParamTypeML.MyGUID, info.PlaceOfSupply.id)
                }));


                // Row numbers are 1-based and follow the order of lstDetail. They are counted over
                // all lines, including lines that are later skipped for invoices.
                Int32 _rowIndex = 1;
                // Second pass over the lines. SetDefaultValuesAndCleanData is called inside this
                // loop, so the header total above was summed from each Amount before cleaning.
                // Everything read from a line afterwards, including the invoice grouping and
                // totals, sees the cleaned values.
                foreach (LANRERIAWebExpenseClaimDetail Trow in info.lstDetail)
                {
                    // Each line is defaulted and cleaned before its values are read into the
                    // detail and extension statements below.
                    Trow.SetDefaultValuesAndCleanData();

                    // Claim detail row. It is keyed by the line's own ID and linked to the header
                    // by the claim ID, with _rowIndex as its position. Invoice number and date,
                    // Item, Taxable, Taxcode and TaxAmount are stored for every line, whether or
                    // not the line later joins an invoice. The parameter order must match
                    // SaveEtExpencesClaimDetail.
                    list.Add(new SetDataInfo(DatabaseType.ORMysql, FCADBQueries.LANRERIASetQuerySubType.SaveEtExpencesClaimDetail, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.MyGUID, Trow.ID),
                        new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Integer, _rowIndex),
                        new QueryParamML(ParamTypeML.MyGUID, Trow.ExpenseHead.id),
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Ledger.id),
                        new QueryParamML(ParamTypeML.MyGUID, Trow.SubLedger_Party.id),
                        new QueryParamML(ParamTypeML.Double, Trow.Amount),
                        new QueryParamML(ParamTypeML.Native, Trow.Remark),
                        new QueryParamML(ParamTypeML.Integer, Trow.RowStatus.GetHashCode()),
                        new QueryParamML(ParamTypeML.Native, Trow.InvoiceNo),
                        new QueryParamML(ParamTypeML.DateTime, Trow.InvoiceDate),
                        new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Division.id),
                        new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Branch.id),
                        new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VType.GetHashCode()),
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Item.id),
                        new QueryParamML(ParamTypeML.Double, Trow.Taxable),
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Taxcode.id),
                        new QueryParamML(ParamTypeML.Double, Trow.TaxAmount),
                    }));

                    #region "Extation"

                    // The extension row uses the detail row's ID as its row id, so the two are
                    // linked one to one. It also repeats the document ID, VType, branch and
                    // division. The fields after Attribute10 are fixed blanks, nulls, zeros and
                    // DBMinimumDate.
                    list.Add(new SetDataInfo(DatabaseType.ORMysql, FCADBQueries.LANRERIASetQuerySubType.SaveEtVoucherDetailExtin, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.MyGUID, Trow.ID), // rowid,
                        new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.ID), // documentid,
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Attribute.Employee.id),// string EmployeeId,
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Attribute.Attribute1.id),// string A1MPpolicy,
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Attribute.Attribute2.id),// string A2renewalcode,
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Attribute.Attribute3.id),// string A3Ramount,
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Attribute.Attribute4.id),// string A4policyno,
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Attribute.Attribute5.id),// string A5model,
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Attribute.Attribute6.id),// string A6expire,
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Attribute.Attribute7.id),// string A7policyyear,
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Attribute.Attribute8.id),// string A8insufrom,
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Attribute.Attribute9.id),// string A9insuto,
                        new QueryParamML(ParamTypeML.MyGUID, Trow.Attribute.Attribute10.id),// string A10receiptsno,
                        new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VType.GetHashCode()),// int typeofdocument,
                        new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Branch.id),// string BranchId,
                        new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Division.id),// string DivisionId,
                        new QueryParamML(ParamTypeML.MyGUID, null),// string BidderId,
                        new QueryParamML(ParamTypeML.MyGUID, null),// string VendorId,
                        new QueryParamML(ParamTypeML.MyGUID, null),// string vehNoId,
                        new QueryParamML(ParamTypeML.MyGUID, null),// string HsnCodeId,
                        new QueryParamML(ParamTypeML.Double, 0),// longN1,
                        new QueryParamML(ParamTypeML.Double, 0),// longN2,
                        new QueryParamML(ParamTypeML.Double, 0),// longN3,
                        new QueryParamML(ParamTypeML.MyGUID, null),// string N4,
                        new QueryParamML(ParamTypeML.MyGUID, null),// string N5,
                        new QueryParamML(ParamTypeML.MyGUID, null),// string N6,
                        new QueryParamML(ParamTypeML.Native, string.Empty),// string chequeNo,
                        new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),// DateTime chequeDate,
                        new QueryParamML(ParamTypeML.Native, string.Empty),// string DespatchNo,
                        new QueryParamML(ParamTypeML.Native, string.Empty),// string DespatchThro,
                        new QueryParamML(ParamTypeML.Native, string.Empty),// string t5,
                        new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),// DateTime TDate1,
                        new QueryParamML(ParamTypeML.Native, string.Empty),// string PaymentTo,
                    }));

                    #endregion

                    // Advanced once per line, whether or not the line later becomes part of an
                    // invoice.
                    _rowIndex = _rowIndex + 1;
                }

                #region Inventory Accounting

                // Supplier invoices are built only for ExpenseClaim. POSCashExpense stores only
                // the claim, its lines and their extensions, followed by its own posting.
                if (info.CommonInfo.VType == LANRERIAMenuMaster.ExpenseClaim)
                {
                    // Keys use the default string comparer, which is ordinal and case-sensitive.
                    // So "INV1", "inv1" and "INV1 " with a trailing space become three separate
                    // invoices. A group is created only when a qualifying line is added to it, so
                    // no group is ever empty.
                    Dictionary<string, List<LANRERIAWebExpenseClaimDetail>> dicExpns = new Dictionary<string, List<LANRERIAWebExpenseClaimDetail>>();
                    // Third pass over the lines, now cleaned, which picks out those eligible for
                    // an invoice. If no line qualifies, the dictionary stays empty and no invoice,
                    // document extension or invoice detail is queued. The claim header, its lines
                    // and their extensions are still saved.
                    foreach (LANRERIAWebExpenseClaimDetail Frow in info.lstDetail)
                    {
                        // A line without both a valid Item GUID and a valid Taxcode GUID is left
                        // out of every invoice. It is still saved as a claim line above and still
                        // counts toward the claim total.
                        if (!LANRERIAValidateData.IsValidGUID(Frow.Item.id) || !(LANRERIAValidateData.IsValidGUID(Frow.Taxcode.id)))
                        {
                            // A line skipped here gets no invoice detail row and no document
                            // detail extension row, because those are built only from the grouped
                            // lines.
                            continue;
                        }

                        // Lines are grouped by invoice number, and each distinct number becomes
                        // one invoice. Lines with the same InvoiceNo merge even when their
                        // InvoiceDate differs. A null InvoiceNo is turned into a string key by
                        // LANRERIAConvert.ToString, so all such lines share one group.
                        string key = LANRERIAConvert.ToString(Frow.InvoiceNo);
                        // The first time a key is met, a list is created for it. Later lines with
                        // the same key reach the indexer below directly.
                        if (!dicExpns.ContainsKey(key))
                        {
                            dicExpns.Add(key, new List<LANRERIAWebExpenseClaimDetail>());
                        }

                        // Lines keep their lstDetail order within a group. That is also the order
                        // in which their invoice detail rows are queued.
                        dicExpns[key].Add(Frow);
                    }

                    // One invoice, one document extension and per-line detail rows are queued for
                    // each group, all under the claim's voucher number. Each invoice keeps a row
                    // of its own: the first group takes the claim's ID, each further group a new ID.
                    string InvoiceID = info.CommonInfo.ID;
                    // The dictionary's enumeration order decides which group comes first and so
                    // reuses the claim's ID. Dictionary does not promise any particular
                    // enumeration order.
                    foreach (string key in dicExpns.Keys)
                    {
                        // Totals for one invoice. For example, lines (Amount 100, Tax 18) and
                        // (Amount 50, Tax 9) give Amount 150, TaxAmount 27, TotalAmount 177 and
                        // RowCount 2. Taxable is summed as given, without being recomputed from
                        // Amount.
                        Double Invoice_Amount = 0.0D;
                        // Declared inside the group loop, so each invoice starts its totals at
                        // zero and no amount carries over from one group to the next.
                        Double Invoice_Taxable = 0.0D;
                        Double Invoice_TaxAmount = 0.0D;
                        Double Invoice_TotalAmount = 0.0D;
                        // RowCount is held as a Double and is sent as a Double parameter in two
                        // positions of the document extension below.
                        Double Invoice_RowCount = 0.0D;
                        // Only this group's lines are read here. Each qualifying line has exactly
                        // one key, so it counts toward exactly one invoice.
                        foreach (LANRERIAWebExpenseClaimDetail Frow in dicExpns[key])
                        {
                            // Amount is summed without tax and goes into the invoice's amount
                            // position. The tax-inclusive figure is built separately in
                            // TotalAmount.
                            Invoice_Amount += Frow.Amount;
                            // Taxable is passed to the invoice row as summed, with no conversion
                            // to base currency.
                            Invoice_Taxable += Frow.Taxable;
                            // TaxAmount is likewise passed unconverted. Only TotalAmount, and the
                            // rate and value in the detail rows, go through ToBaseCurrency.
                            Invoice_TaxAmount += Frow.TaxAmount;
                            // Unlike the claim total, the invoice total includes tax. TotalAmount
                            // is what gets converted to base currency for the invoice.
                            Invoice_TotalAmount += Frow.Amount + Frow.TaxAmount;
                            // Counts lines, not distinct items. Two lines with the same Item under
                            // one invoice number give a RowCount of 2.
                            Invoice_RowCount++;
                        }

                        // The positional parameters must match the SaveEtInvoice query exactly.
                        // Party, branch, division, voucher number, VDate (used for both date
                        // fields), totals, currency and statuses come from the claim. Every other
                        // field is a fixed default.
                        list.Add(new SetDataInfo(DatabaseType.ORMysql, FCADBQueries.LANRERIASetQuerySubType.SaveEtInvoice, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.MyGUID, InvoiceID),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, info.Party.id),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Branch.id),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Division.id),
                            new QueryParamML(ParamTypeML.Native, info.CommonInfo.VNo.Prefix),
                            new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                            new QueryParamML(ParamTypeML.Native, info.CommonInfo.VNo.Suffix),
                            new QueryParamML(ParamTypeML.DateTime, info.CommonInfo.VDate),
                            new QueryParamML(ParamTypeML.DateTime, info.CommonInfo.VDate),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VType.GetHashCode()),
                            new QueryParamML(ParamTypeML.Integer, 1),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Double, Invoice_Amount),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, Invoice_Taxable),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Double, Invoice_TaxAmount),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(Invoice_TotalAmount, info.ConversionRate)),
                            new QueryParamML(ParamTypeML.MyGUID, info.Currency.id),
                            new QueryParamML(ParamTypeML.Double, info.ConversionRate),
                            new QueryParamML(ParamTypeML.Double, Invoice_TotalAmount),
                            new QueryParamML(ParamTypeML.Double, ConvRate),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Native, info.CommonInfo.Narration),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                            new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                            new QueryParamML(ParamTypeML.Native, info.CommonInfo.VNo.CombineVoucherNumber),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, null),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(Invoice_TotalAmount, info.ConversionRate)),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, ""),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Native, ""),
                            new QueryParamML(ParamTypeML.MyGUID, null),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Integer, info.GSTType.GetHashCode()),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, null),
                            new QueryParamML(ParamTypeML.MyGUID, null),
                            new QueryParamML(ParamTypeML.Native, ""),
                            new QueryParamML(ParamTypeML.MyGUID, null),
                            new QueryParamML(ParamTypeML.Double, 0),
                        }));

                        // Document extension for the invoice, keyed by the invoice's ID. The line
                        // count is sent in two positions, and VDate fills CustInvoiceDate. All
                        // other fields are defaults.
                        list.Add(new SetDataInfo(DatabaseType.ORMysql, FCADBQueries.LANRERIASetQuerySubType.SaveEtDocumentExtin, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.MyGUID, InvoiceID),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Date, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Date, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.MyGUID, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VType.GetHashCode()),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Branch.id),// Branchid
                            new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Division.id),// divisionid
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, Invoice_RowCount),
                            new QueryParamML(ParamTypeML.Double, Invoice_RowCount),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, string.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, string.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, string.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, string.Empty),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, string.Empty),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.DateTime, info.CommonInfo.VDate),// CustInvoiceDate
                            new QueryParamML(ParamTypeML.MyGUID, string.Empty),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.Native, string.Empty),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.MyGUID, 0),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Native, 0),
                            new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate),
                            new QueryParamML(ParamTypeML.DateTime, null),// AuthReceivedDate
                            new QueryParamML(ParamTypeML.DateTime, null),// PODate
                            new QueryParamML(ParamTypeML.Native, ""),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Native, 0),
                            new QueryParamML(ParamTypeML.Native, ""),
                            new QueryParamML(ParamTypeML.Native, ""),
                            new QueryParamML(ParamTypeML.Native, ""),
                            new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Native, ""),
                            new QueryParamML(ParamTypeML.Double, 0),
                            new QueryParamML(ParamTypeML.Native, ""),
                            new QueryParamML(ParamTypeML.DateTime, null),
                            new QueryParamML(ParamTypeML.MyGUID, null),
                            new QueryParamML(ParamTypeML.MyGUID, null),
                            new QueryParamML(ParamTypeML.MyGUID, null),
                        }));

                        #region Expense  detail  extn add
                        // Each line in the group gets an invoice detail row and a detail extension
                        // row. Both reuse the claim line's ID, so the claim line, its invoice line
                        // and both extensions share one row id.
                        foreach (LANRERIAWebExpenseClaimDetail Trow in dicExpns[key])
                        {
                            // ToGuid converts the line's string ID for the two invoice-side rows,
                            // while the claim-side rows above pass Trow.ID as it is. Both kinds of
                            // row send the value with ParamTypeML.MyGUID.
                            Guid DetailId = LANRERIAConvert.ToGuid(Trow.ID);
                            // Quantity is always 1, so the standard rate equals the line Amount.
                            // For example, Amount 250 gives rate 250 and value 250, both converted
                            // to base currency with info.ConversionRate.
                            Double TQtyIn = 1;
                            // With the divisor fixed at 1, a zero or negative Amount passes
                            // straight through as the rate, and the division cannot fail.
                            Double TStdRate = Trow.Amount / TQtyIn;
                            string UnitId = string.Empty;
                            // Looks up the item's inventory unit. When no row comes back, UnitId
                            // stays an empty string and is passed as the unit GUID.
                            DataSet dsUnitType = FWDataFunctions.GetMiscData("Select InventoryUnitID From MstItem Where ID = '" + Trow.Item.id + "'", apiData.db_name, out message, true);
                            // The unit is read only when IsNotValidDataSet returns false. Only the
                            // first row of the first table is used, so an item ID that matches
                            // more than one row takes whichever row comes back first.
                            if (!LANRERIAValidateData.IsNotValidDataSet(dsUnitType))
                            {
                                // ToString turns the column value into the string that is later
                                // sent as the unit GUID. The lookup runs once per line, even when
                                // several lines share an Item.
                                UnitId = LANRERIAConvert.ToString(dsUnitType.Tables[0].Rows[0]["InventoryUnitID"]);
                            }

                            // Invoice detail row for one line. The fixed quantity is sent in two
                            // positions, and the rate and value are converted with
                            // info.ConversionRate, while Taxable and TaxAmount are sent as they
                            // are. Ledger, SubLedger_Party, UnitId, RowStatus and VType sit after
                            // a long run of zero defaults, so every position must keep matching
                            // SaveEtInvoiceDetail.
                            list.Add(new SetDataInfo(DatabaseType.ORMysql, FCADBQueries.LANRERIASetQuerySubType.SaveEtInvoiceDetail, new QueryParamML[]
                            {
                                new QueryParamML(ParamTypeML.MyGUID, DetailId),
                                new QueryParamML(ParamTypeML.MyGUID, InvoiceID),
                                new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Division.id),
                                new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Branch.id),
                                new QueryParamML(ParamTypeML.Integer, 1),
                                new QueryParamML(ParamTypeML.MyGUID, Trow.Item.id),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.Double, TQtyIn),
                                new QueryParamML(ParamTypeML.Double, TQtyIn),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(TStdRate,info.ConversionRate)),
                                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(Trow.Amount, info.ConversionRate)),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.Double, Trow.Taxable),
                                new QueryParamML(ParamTypeML.MyGUID, Trow.Taxcode.id),
                                new QueryParamML(ParamTypeML.Double, Trow.TaxAmount),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.MyGUID, Trow.Ledger.id),
                                new QueryParamML(ParamTypeML.MyGUID, Trow.SubLedger_Party.id),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.MyGUID, UnitId),
                                new QueryParamML(ParamTypeML.Integer, Trow.RowStatus.GetHashCode()),
                                new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VType.GetHashCode()),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Native,null),
                                new QueryParamML(ParamTypeML.MyGUID, null),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.Native, ""),
                                new QueryParamML(ParamTypeML.MyGUID, null),
                                new QueryParamML(ParamTypeML.MyGUID, null),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, string.Empty),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.MyGUID, null),
                            }));
                            // The tax rate and the CGST, SGST and IGST rates and amounts of the
                            // line are stored here. The invoice detail row above carries only the
                            // taxable value, tax code and total tax.
                            list.Add(new SetDataInfo(DatabaseType.ORMysql, FCADBQueries.LANRERIASetQuerySubType.SaveEtDocumentDetailExtin, new QueryParamML[]
                            {
                                new QueryParamML(ParamTypeML.MyGUID, DetailId), //rowid,
                                new QueryParamML(ParamTypeML.MyGUID, InvoiceID), //documentid,
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Double, Trow.TaxRate),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.Integer, info.CommonInfo.VType.GetHashCode()),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Branch.id), //BranchId
                                new QueryParamML(ParamTypeML.MyGUID, info.CommonInfo.Division.id), //DivisionId
                                new QueryParamML(ParamTypeML.Native, ""),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.Native, ""),
                                new QueryParamML(ParamTypeML.Double, 0), new QueryParamML(ParamTypeML.Double, 0), // the catalog takes 144 values: ConvRate, ItemCostPrice
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.MyGUID, null),
                                new QueryParamML(ParamTypeML.Native, null),
                                new QueryParamML(ParamTypeML.MyGUID, null),
                                new QueryParamML(ParamTypeML.MyGUID, null),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0), new QueryParamML(ParamTypeML.Double, 0), new QueryParamML(ParamTypeML.Double, 0), new QueryParamML(ParamTypeML.Double, 0), new QueryParamML(ParamTypeML.Double, 0), new QueryParamML(ParamTypeML.Double, 0), new QueryParamML(ParamTypeML.Double, 0), new QueryParamML(ParamTypeML.Double, 0), // and eight more of the serial-number figures
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.MyGUID, null),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.MyGUID, null),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.DateTime, null),
                                new QueryParamML(ParamTypeML.DateTime, null),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.MyGUID, null),
                                new QueryParamML(ParamTypeML.MyGUID, null),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Native, string.Empty),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, Trow.CGSTRate),
                                new QueryParamML(ParamTypeML.Double, Trow.CGSTAmount),
                                new QueryParamML(ParamTypeML.Double, Trow.SGSTRate),
                                new QueryParamML(ParamTypeML.Double, Trow.SGSTAmount),
                                new QueryParamML(ParamTypeML.Double, Trow.IGSTRate),
                                new QueryParamML(ParamTypeML.Double, Trow.IGSTAmount),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.Double, 0),
                                new QueryParamML(ParamTypeML.MyGUID, Guid.Empty),
                            }));
                        }
                        #endregion
                        // Runs only after all of a group's rows have been queued. So the first
                        // group used the claim's ID and each later group gets a fresh Guid. New
                        // Guids are made on every call, so saving the same claim again gives every
                        // group after the first a new invoice ID.
                        InvoiceID = Guid.NewGuid().ToString();
                    }

                }

                #endregion

                //Do Financial Posting
                if (info.CommonInfo.VType == LANRERIAMenuMaster.ExpenseClaim)
                {
                    // The posting functions receive the same list and may add their own statements
                    // to it. Their result replaces ReturnObject, so a posting failure stops the
                    // save below.
                    ReturnObject = LANRERIAWebFinancialPosting.SaveFinancialPosting_ExpenseClaim(apiData, info, list);
                }
                else if (info.CommonInfo.VType == LANRERIAMenuMaster.POSCashExpense)
                {
                    // POSCashExpense posts through its own routine. Any other VType skips posting,
                    // and ReturnObject keeps the result of voucher numbering.
                    ReturnObject = LANRERIAWebFinancialPosting.SaveFinancialPosting_POSCashExpense(apiData, info, list);
                }
                // Returns on a posting failure. It also returns on a posting-only call, so the
                // queued statements are never executed in that case.
                if (ReturnObject.ReturnCode != LANRERIAServiceError.SUCCESS || GetFinancePosting)
                {
                    // On a posting-only call, the object returned here is the posting routine's
                    // own result, success or failure, and the list is dropped along with anything
                    // posting added to it. On a real save that reaches SUCCESS, control moves on
                    // to SaveVoucher.
                    return ReturnObject;
                }
                #region "Save new format"

                // Every queued delete and insert, together with the voucher header, is handed over
                // in one call. Nothing is written to the database before this point.
                ReturnObject = LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, list, true);

                #endregion

                // SaveVoucher's result goes straight back to the caller. Nothing later in this
                // method reads or changes it.
                return ReturnObject;
            }
            catch (Exception ex)
            {
                // The error text carries the full serialized claim alongside the exception
                // message, so the failing input can be seen from the returned message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message + " info: " + LANRERIAConvert.ClassToJson(info));
            }
        }
    }
    #endregion Expense Claim

}
