/*
 * Saves one invoice-type voucher by building an ordered list of database statements and passing it
 * to SaveVoucher at the end. SaveUpdate_Invoice first validates and numbers the voucher, unless
 * only the financial posting is wanted. It then settles approval and recomputes tax, bill-wise,
 * transport and rate values on the shared info object. After that it queues header, custom seal,
 * bill outstanding, tender, per-line, linkage, batch, stock and financial posting entries in a
 * fixed order. The info object and listSDInfo are shared by every step: helpers are handed
 * listSDInfo, and later steps read values that earlier steps set on info. A return code other than
 * 8000 from validation, numbering, stock or financial posting, a non-blank error from
 * authorization, batch or multi-detail saving, or any exception ends the method before SaveVoucher
 * is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using LANRERIAIntUtility;


namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// Builds every statement for one invoice and, unless GetFinancePosting is true, ends by
        /// calling SaveVoucher with that list, so nothing is queued from outside this method.
        /// GetFinancePosting skips validation and numbering and returns straight after the
        /// financial posting step. AutoApprove bypasses authorization rules. SendEmailSMS is passed
        /// through only to SaveVoucher. VRPImportCase is passed through only to ValidateInvoice.
        /// The info object is changed in place along the way, so a caller that reuses it afterwards
        /// sees the recomputed values.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Invoice(APIExtendedData apiData, LANRERIAWebInvoiceInfo info, bool GetFinancePosting = false, bool AutoApprove = false, bool SendEmailSMS = true, bool VRPImportCase = false)
        {
            // Shared out-parameter for nearly every helper call below; each call overwrites it, so
            // a check only sees the message from the most recent call.
            string strErrMsg = "";
            // A null info is rejected before anything is logged or queued, because almost every
            // later line dereferences it.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrSpecified, "InvalidInput: info");
            }
            // Ordered list of pending statements. Delete statements for an edited voucher are
            // added before the save statements, so the order in which entries are added matters.
            List<SetDataInfo> listSDInfo = new List<SetDataInfo>();
            // Starts as an unspecified error so that a path which never assigns a real result does
            // not look successful. On the normal path it is overwritten by validation, numbering,
            // stock, financial posting and finally SaveVoucher.
            LANRERIAServiceRetObject functionReturn = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrUnSpecified, "Error");
          
            try
            {
                // In finance-posting-only mode the voucher is neither validated nor given a
                // number. Later steps then use whatever VNo and IDs the caller already put in
                // info.
                if (!GetFinancePosting)
                {
                    // Progress lines are written to the AutoImportExcel log with the voucher ID,
                    // numbered as steps, so a stalled import can be traced to the last step it
                    // reached.
                    LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 1 Before ValidateInvoice " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                    // Validation result gates the whole save. Any return code other than 8000 is
                    // handed back to the caller unchanged, before anything is queued.
                    functionReturn = LANRERIAWebDocumentValidation.ValidateInvoice(apiData, info, VRPImportCase);
                    if ((int)functionReturn.ReturnCode != 8000)
                    {
                        return functionReturn;
                    }
                    LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 2 After ValidateInvoice " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                    // Voucher numbering runs only after validation has passed. info.CommonInfo.VNo
                    // is handed to it, and the same VNo fields are later written into the header
                    // row and the outstanding rows.
                    functionReturn = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                    // Same gate as validation: a code other than 8000 from numbering stops the
                    // save with that result.
                    if ((int)functionReturn.ReturnCode != 8000)
                    {
                        return functionReturn;
                    }
                }
                // Authorization info is derived from info here and is later handed to SaveVoucher.
                // Changes made to it in the branches below travel with it to the end.
                LANRERIAWebVoucherAuthorizationInfo webVAuthorizationInfo = info.InputFor_VoucherAuthorizationInfo();
                // AutoApprove marks both the authorization object and the voucher's own status as
                // Approved and turns authorization off. The approval status written into the
                // header row therefore reads Approved.
                if (AutoApprove)
                {
                    webVAuthorizationInfo.Status = LANRERIAApprovalStatus.Approved;
                    info.CommonInfo.VoucherStatusInfo.ApprovalStatus = LANRERIAApprovalStatus.Approved;
                    info.CommonInfo.VoucherProcessVariables.AuthorizationApplicable = false;
                }
                else
                {
                    // Without auto approval, authorization requirements and exceptions are
                    // computed from the voucher. Any non-blank error text aborts the save with a
                    // plain Error result before any statement is queued.
                    LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, webVAuthorizationInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrMsg);
                    if (!string.IsNullOrWhiteSpace(strErrMsg))
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrMsg);
                }
                // Stock-update flag for this voucher type, evaluated as inward stock movement with
                // the invoice's GST type. It is stored on the shared process variables for later
                // posting helpers to read.
                info.CommonInfo.VoucherProcessVariables.IsStockUpdate = LANRERIAWebGenericUtility.IsStockUpdate(apiData, info.CommonInfo.VType, out strErrMsg, LANRERIAServiceInOutType.Inward, LANRERIAOrderStock.Stock, FCAPOSAlterationType.NA, info.GSTType);
                // The party-side debit/credit follows from the voucher type alone. It is reused in
                // the header row and in every bill outstanding row, sometimes reversed.
                info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit = LANRERIAConvert.GetPartyDebitCreditForInventoryVouchers(info.CommonInfo.VType);

                // Resolves which parent document the voucher is linked to from its type and the
                // value the UI sent. The result is reused for the header row and to pick the
                // stock-journal rate update inside the line loop.
                info.ParentDocumentOnUI = LANRERIAWebGenericUtility.GetParentDocument(apiData, info.CommonInfo.VType, info.ParentDocumentOnUI, out strErrMsg);

                // The voucher is serialized into DisplayJSON at this point. Tax, bill-wise
                // distribution, transport amount and rate changes made further down happen after
                // this serialization.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // Recomputes tax on header and lines per GST rules. IGSTCase is passed by ref, so
                // the flag on the shared process variables may change here and be seen by later
                // posting steps.
                LANRERIAWebGenericUtility.UpdateTaxInfoAsPerGST(apiData, info.InputFor_UpdateTaxInfoAsPerGST(), info.Detail, ref info.CommonInfo.VoucherProcessVariables.IGSTCase, out strErrMsg);
                // Marks each detail line with this document's type and ID before the lines are
                // saved.
                LANRERIAWebGenericUtility.SetThisDocAsSDAttributeInDetail(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.Detail, out strErrMsg);

                LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3 After UpdateTaxInfoAsPerGST " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");

                // Transport amount that is treated as a taxable miscellaneous charge when
                // bill-wise components are distributed. It stays 0 unless the sales invoice check
                // below sets it.
                double taxmiscAmount = 0;
                // Transport charge computed from transporter, party, sub-party, place of supply,
                // date and lines. A zero result is treated as "nothing computed" and keeps the
                // TransportationAmount the caller sent. Any non-zero result replaces it.
                double transMiscAmount = GetTransportationAmount(apiData, info.CommonInfo.VType, info.LogisticInfo.TransportationChargesType, LANRERIAConvert.ToGuid(info.LogisticInfo.Transporter.id), LANRERIAConvert.ToGuid(info.Party.id), LANRERIAConvert.ToGuid(info.SubParty.id), LANRERIAConvert.ToGuid(info.PartyInfo.PlaceOfSupply.id), LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), info.Detail, out strErrMsg);
                if (transMiscAmount != 0)
                    info.LogisticInfo.TransportationAmount = transMiscAmount;
                // Only a sales invoice whose charge type is Add or AddLess passes its transport
                // amount into the distribution. For example, with type Add and amount 50, the 50
                // is handed to DistributeBillWiseComponent; for any other voucher type 0 is
                // passed.
                if (info.CommonInfo.VType == LANRERIAMenuMaster.SalesInvoice)
                {
                    if (info.LogisticInfo.TransportationChargesType == LANRERIATransportationCharges.Add || info.LogisticInfo.TransportationChargesType == LANRERIATransportationCharges.AddLess)
                        taxmiscAmount = info.LogisticInfo.TransportationAmount;
                }
                // Spreads header-level billing components across the detail lines using currency
                // and conversion rate. This must run before the per-line rows are built, because
                // those rows read each line's BillingInfo values.
                LANRERIAWebGenericUtility.DistributeBillWiseComponent(apiData, info.CommonInfo.VType, info.Detail, info.DocumentPostingGL, info.BillingInfo, info.ProvisionalExpenseList, LANRERIAConvert.ToGuid(info.Currency.id), info.ConvRate, taxmiscAmount, out strErrMsg);
                // Sets effective rate and item cost price on the detail lines from division,
                // branch, godown, party, date, currency and parent document. It runs before the
                // lines are queued so the saved line values include its result.
                LANRERIAWebGenericUtility.SetEffectiveRate_ItemCostPrice(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(info.CommonInfo.Division.id), LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id), LANRERIAConvert.ToGuid(info.Godown.id), LANRERIAConvert.ToGuid(info.Party.id), LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.Detail, info.ConvRate, LANRERIAConvert.ToGuid(info.Currency.id), info.GSTType, info.ParentDocumentOnUI, out strErrMsg);

                // Log marker after rates are set, just before the statements for this voucher
                // start being queued.
                LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 4 After SetEffectiveRate_ItemCostPrice " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");

                // For an existing voucher, old secondary rows and any explicitly removed detail
                // rows are queued for deletion first. The header and detail save statements that
                // follow are added after them.
                if (!info.CommonInfo.NewMode)
                {
                    // Secondary rows are removed by voucher ID together with the voucher type
                    // value.
                    listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.DeleteEtInvoiceSecondary, new QueryParamML[] { new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID), new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()) }));
                    // Detail deletes are queued only when DetailDeleteIDs has text; GetDeleteIDs
                    // supplies the ID list sent as one UUIDs parameter.
                    if (!string.IsNullOrWhiteSpace(info.CommonInfo.DetailDeleteIDs))
                    {
                        // Deletes only the listed detail IDs for this voucher type. Lines still
                        // present in info.Detail are queued again in the loop below.
                        listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.DeleteEtInvoiceDetail, new QueryParamML[] { new QueryParamML(ParamTypeML.UUIDs, info.CommonInfo.GetDeleteIDs()), new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()) }));
                    }
                }
                // Always 0 here and sent as the fy header parameter, typed as Double10.
                int fy = 0;

                // Header row. QueryParamML values carry only a type and a value, so position alone
                // ties each one to the statement; inserting or removing an entry shifts every
                // later value. Most amounts go through ToBaseCurrency with ConvRate. Taxable and
                // TaxAmount do not, and BillAmount is sent twice: once converted and once as
                // entered, beside the currency, ConvRate and ConsolConvRate. Fixed 0, null and
                // empty entries keep positions that this method does not fill.
                listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.SaveEtInvoice,
                    new QueryParamML[]{new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.UUID, info.DocumentPostingGL.PostingGL.id),
                              new QueryParamML(ParamTypeML.UUID, info.DocumentPostingGL.PostingSL.id),
                              new QueryParamML(ParamTypeML.UUID, info.Party.id),
                              new QueryParamML(ParamTypeML.UUID, info.SubParty.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Branch.id),
                              new QueryParamML(ParamTypeML.UUID, info.ToBranch.id),//Newly added
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Division.id),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.Prefix),
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.Suffix),
                              new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                              new QueryParamML(ParamTypeML.Date, info.PartyInfo.DueDate),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.ReferenceNo),
                              new QueryParamML(ParamTypeML.Date, info.CommonInfo.ReferenceDate),
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit.GetHashCode()),//Was Party DrCr
                              new QueryParamML(ParamTypeML.UUID, info.PartyInfo.Salesman.id),
                              new QueryParamML(ParamTypeML.UUID, info.PartyInfo.Agent.id),

                              //To have consistent currency in BillingInfo - added ToBaseCurrency for the below
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.SaleValue, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.ClaimedAmount, info.ConvRate)),
                              
                              new QueryParamML(ParamTypeML.Double10, info.BillingInfo.Taxable),
                              new QueryParamML(ParamTypeML.UUID, info.BillingInfo.TaxCode.id),
                              new QueryParamML(ParamTypeML.Double10, info.BillingInfo.TaxAmount),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), //info.BillingInfo.VATCodeValue not valid
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Discount1Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Discount2Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.PromDiscount1, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.CardDiscount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc1Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc2Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc3Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc4Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc5Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc6Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc7Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc8Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc9Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc10Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.AssessibleValue, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), //Removed retMasterInfo.BillingInfo.AccessFleet
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), //Removed retMasterInfo.BillingInfo.FreeFleet
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), //Removed retMasterInfo.BillingInfo.FCP
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), //Removed retMasterInfo.BillingInfo.AIDC
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.TCSValue, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.BillAmount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.UUID, info.Currency.id),
                              new QueryParamML(ParamTypeML.Double10, info.ConvRate),
                              new QueryParamML(ParamTypeML.Double10, info.BillingInfo.BillAmount),
                              new QueryParamML(ParamTypeML.Double10, info.CommonInfo.VoucherProcessVariables.ConsolConvRate),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.RoundOffValue, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.Narration),
                              new QueryParamML(ParamTypeML.Double10, 0), //"Post Bank Account Code" - Update from Tally mapping
                              
                              //To have consistent currency in BillingInfo - modified for the below
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.AdvanceAmount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Retention1Amount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Retention2Amount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, 0), //"Cash Voucher Type"- Removed: Tally
                              new QueryParamML(ParamTypeML.Double10, 0), //"Capital Voucher Code"- Removed: Tally
                              new QueryParamML(ParamTypeML.Double10, 0), //"Term"- Removed: Tally
                              new QueryParamML(ParamTypeML.Double10, 0), //"Transport Mode " - Update from Tally mapping
                              new QueryParamML(ParamTypeML.Double10, 0), //"Abatement/Fleet Allocated" - Update from Tally mapping
                              new QueryParamML(ParamTypeML.Double10, 0), //Update from Tally mapping
                              new QueryParamML(ParamTypeML.Double10, 0), //Update from Tally mapping
                              new QueryParamML(ParamTypeML.Double10, 0), //Update from Tally mapping
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                              new QueryParamML(ParamTypeML.Int,  info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),// retMasterInfo.BillingInfo.CommissionAmount
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),// retMasterInfo.BillingInfo.SendOrSpendType
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),// retMasterInfo.BillingInfo.OtherDeductionsType
                              new QueryParamML(ParamTypeML.UUID, info.ToGodown.id), //ToGodown headerlevel.
                              new QueryParamML(ParamTypeML.Int, info.CashCredit.GetHashCode()),
                              new QueryParamML(ParamTypeML.Int, info.MultiPartType.GetHashCode()),
                              new QueryParamML(ParamTypeML.Int, 0), //Logistics.PriceBasis - Info not there in Invoice windows and hence removed till it is made available
                              new QueryParamML(ParamTypeML.Double10, 0), //Logistics.PriceExchangeRate
                              new QueryParamML(ParamTypeML.UUID, info.Brand.id), //TransportMode
                              new QueryParamML(ParamTypeML.UUID, null), //SalesWindowMode -we need not pass we can use select to find the value.
                              new QueryParamML(ParamTypeML.Double10, 0), // Logistics.RoundOffAmount

                              new QueryParamML(ParamTypeML.UUID, info.DocumentPostingGL.InventoryGL.id),
                              new QueryParamML(ParamTypeML.UUID, info.DocumentPostingGL.InventorySL.id),
                              new QueryParamML(ParamTypeML.UUID, info.DocumentPostingGL.COGSGL.id),
                              new QueryParamML(ParamTypeML.UUID, info.DocumentPostingGL.COGSSL.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Division.id),

                              //info.BillingInfo.CashDiscount - No requirement once ToBase is applied for BillAmount 
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.BillNetAmount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.UUID, info.DocumentExtraInfo.Press.id),//Was VehicleNo

                              new QueryParamML(ParamTypeML.Int, 0), //IS NEW VOUCHER - UPDATE FROM TALLY - WHICH SHOULD BE MADE TO FALSE on SAVING
                              new QueryParamML(ParamTypeML.Int, info.ParentDocumentOnUI.GetHashCode()),
                              new QueryParamML(ParamTypeML.Int, 0), //ApprovalExpiredStatus - Not Needed
                              new QueryParamML(ParamTypeML.Varchar, string.Empty), // VATreturnType - Not needed
                              new QueryParamML(ParamTypeML.UUID, null), // PriceCategory - Not needed
                              new QueryParamML(ParamTypeML.Double10, fy),
                              new QueryParamML(ParamTypeML.Int, 0), //PartyProcessStatus - Not meeded
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.RetentionOther, info.ConvRate)), // Other Retention Amt Adding

                              new QueryParamML(ParamTypeML.UUID, info.Employee.id),
                              new QueryParamML(ParamTypeML.UUID, info.PartyInfo.LC.id),
                              new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.PartyInfo.LCDate)),
                              new QueryParamML(ParamTypeML.Int, 0),//Save party State Id for multitax rule based         

                              new QueryParamML(ParamTypeML.Varchar, info.LogisticInfo.DutyDrawBack),  
                              
                              new QueryParamML(ParamTypeML.UUID, null), // not in web
                              new QueryParamML(ParamTypeML.Double10, 0), // not mapped from tally side
                              new QueryParamML(ParamTypeML.Int, info.GSTType),
                              new QueryParamML(ParamTypeML.Int, info.RCMApplicable?1:0),
                              new QueryParamML(ParamTypeML.Double10, info.LogisticInfo.Distance),
                              new QueryParamML(ParamTypeML.Int, info.CreditNoteReason.GetHashCode()),
                              new QueryParamML(ParamTypeML.UUID, null),//ExchangeDocId is not used,not in web
                              new QueryParamML(ParamTypeML.UUID, info.LogisticInfo.MarineInsurance.id),// PhysicalStockDocId
                              new QueryParamML(ParamTypeML.Varchar, info.PartyInfo.PartyEndUserDetail.GSTNo),//PartyEndUserDetail_GSTNo
                              new QueryParamML(ParamTypeML.UUID, null),//PartyEndUserDetail_Subparty id not needed
                              new QueryParamML(ParamTypeML.Double10, 0),//PartyEndUserDetail_Pincode // not in web
                    }));
                // Custom seal numbers are kept only for tax invoices that carry a non-blank
                // CustomSealNo. For other vouchers, or a blank value, no seal statements are
                // queued, not even the delete.
                if (info.CommonInfo.VType == LANRERIAMenuMaster.TaxInvoice && !string.IsNullOrWhiteSpace(info.LogisticInfo.CustomSealNo))
                {
                    // Split on commas only, with no trimming or removal of empty pieces. "A1, B2"
                    // gives "A1" and " B2" with its leading space, and "A1,,B2" gives three
                    // pieces, one of them empty.
                    string[] customSealArray = info.LogisticInfo.CustomSealNo.Split(',');
                    // All seal rows for this voucher are deleted first, so the insert statements
                    // below replace the previous set instead of adding to it.
                    listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.DeleteEtCustomSealBillDetail, new QueryParamML[] { new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID) }));
                    // One seal row per comma-separated piece.
                    foreach (string det in customSealArray)
                    {
                        // Each seal row gets a fresh Guid plus the voucher ID and the seal text,
                        // so saving the voucher again produces new row IDs.
                        listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.SaveEtCustomSealBillDetail,
                           new QueryParamML[]{new QueryParamML(ParamTypeML.UUID, Guid.NewGuid()),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.Varchar, det)}));
                    }
                }

                //...Save Document Extin
                LANRERIAWebSaveDisplayCommonFunction.SaveInDocumentExtin(apiData, info.InputFor_SaveInDocumentExtin(), listSDInfo, out strErrMsg);
                //...Save TDS Detail
                LANRERIAWebSaveDisplayCommonFunction.SaveEtTDSDetail(apiData, info.TDSInfo, info.InputFor_SaveInTDSDetail(), listSDInfo, out strErrMsg);
                //...Bill OutStanding for Customer
                if (LANRERIAValidateData.IsValidGUID(info.Party.id) && info.CashCredit == LANRERIAPayType.Credit)
                {
                    // The customer outstanding row is built only for a credit voucher with a valid
                    // party ID; cash vouchers and invoices without a party skip it. The input
                    // object supplies TotalAmount for the direct row below.
                    LANRERIAInputFor_BillOutstandingDetail outBODInput = info.InputFor_BillOutstandingDetail();
                    // Bill-reverse document types delegate to SaveEtBillOutstandingDetail, which
                    // also receives the adjustment detail and the financial-exclude status. Every
                    // other type writes one row directly.
                    if (LANRERIAApplicationMethod.IsBillReverseTypeDoc(info.CommonInfo.VType))
                    {
                        // The adjustment lines in info.BillAdjustmentDetail are passed on here;
                        // the direct branch below does not use them.
                        LANRERIAWebSaveDisplayCommonFunction.SaveEtBillOutstandingDetail(apiData, outBODInput, info.BillAdjustmentDetail, info.CommonInfo.VoucherProcessVariables.FinancialExcludeStatus, null, listSDInfo, out strErrMsg);
                    }
                    else
                    {
                        // Single New-type outstanding row on the voucher's own debit/credit side.
                        // The voucher ID and number appear twice, once as the row's document and
                        // once as its bill reference. TotalAmount is sent both in base currency
                        // and as entered, and the WCT and total TDS deductions are stored on the
                        // same row in base currency.
                        listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.SaveEtBillOutstanding,
                          new QueryParamML[]{new QueryParamML(ParamTypeML.UUID, Guid.NewGuid()),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.UUID, null),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Branch.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Division.id),
                              new QueryParamML(ParamTypeML.UUID, info.Party.id),
                              new QueryParamML(ParamTypeML.UUID, info.SubParty.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit.GetHashCode()), //Was Party DrCr
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(outBODInput.TotalAmount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.UUID, info.Currency.id),
                              new QueryParamML(ParamTypeML.Double10, info.ConvRate),
                              new QueryParamML(ParamTypeML.Double10, outBODInput.TotalAmount),
                              new QueryParamML(ParamTypeML.Double10, info.CommonInfo.VoucherProcessVariables.ConsolConvRate),
                              new QueryParamML(ParamTypeML.Double10, 0),             //Not in use
                              new QueryParamML(ParamTypeML.Double10, 0),             //Not in use
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.TDSInfo.WCT.Ded_Amount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, 0),             //ESI not needed only for PF
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.TDSInfo.TotalTDS, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Int, LANRERIABillOutstandingType.New.GetHashCode()),
                              new QueryParamML(ParamTypeML.Double10, 0), // Not required
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherProcessVariables.FinancialExcludeStatus.GetHashCode()),
                              new QueryParamML(ParamTypeML.Varchar, string.Empty), //Not required
                              new QueryParamML(ParamTypeML.UUID, null)   //Not required
                          }));
                    }
                }
                //...Tax TDS Bill Outstanding
                if (info.TDSInfo != null && LANRERIAValidateData.IsValidGUID(info.TDSInfo.Section.id))
                {
                    // Each TDS component with a non-zero amount gets its own TaxTDS outstanding
                    // row on the side opposite the voucher's debit/credit. This needs a TDSInfo
                    // with a valid section ID; a zero component adds no row.
                    if (info.TDSInfo.TotalTDS != 0)
                    {
                        // Total TDS row for the party, amount in base currency and as entered,
                        // with both IDs set to this voucher.
                        listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.SaveEtBillOutstanding,
                           new QueryParamML[]{new QueryParamML(ParamTypeML.UUID, Guid.NewGuid()),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.UUID, null),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Branch.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Division.id),
                              new QueryParamML(ParamTypeML.UUID, info.Party.id),
                              new QueryParamML(ParamTypeML.UUID, info.SubParty.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                              new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ReverseDebitCredit(info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit).GetHashCode()),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.TDSInfo.TotalTDS, info.ConvRate)),
                              new QueryParamML(ParamTypeML.UUID, info.Currency.id),
                              new QueryParamML(ParamTypeML.Double10, info.ConvRate),
                              new QueryParamML(ParamTypeML.Double10, info.TDSInfo.TotalTDS),
                              new QueryParamML(ParamTypeML.Double10, info.CommonInfo.VoucherProcessVariables.ConsolConvRate),
                              new QueryParamML(ParamTypeML.Double10, 0),             //Not in use
                              new QueryParamML(ParamTypeML.Double10, 0),             //Not in use
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Int, LANRERIABillOutstandingType.TaxTDS.GetHashCode()),
                              new QueryParamML(ParamTypeML.Double10, 0),  // Not required
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherProcessVariables.FinancialExcludeStatus.GetHashCode()),
                              new QueryParamML(ParamTypeML.Varchar, string.Empty),  // Not required
                              new QueryParamML(ParamTypeML.UUID, null)  // Not required
                          }));
                    }
                    // Separate WCT deduction row of the same TaxTDS type. This one sends the
                    // voucher date through ToDateTimeFromString in the first date position,
                    // whereas the sibling rows pass VDate as is.
                    if (info.TDSInfo.WCT.Ded_Amount != 0)
                    {
                        listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.SaveEtBillOutstanding,
                            new QueryParamML[]{new QueryParamML(ParamTypeML.UUID, Guid.NewGuid()),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.UUID, null),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Branch.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Division.id),
                              new QueryParamML(ParamTypeML.UUID, info.Party.id),
                              new QueryParamML(ParamTypeML.UUID, info.SubParty.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate)),
                              new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ReverseDebitCredit(info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit).GetHashCode()),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.TDSInfo.WCT.Ded_Amount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.UUID, info.Currency.id),
                              new QueryParamML(ParamTypeML.Double10, info.ConvRate),
                              new QueryParamML(ParamTypeML.Double10, info.TDSInfo.WCT.Ded_Amount),
                              new QueryParamML(ParamTypeML.Double10, info.CommonInfo.VoucherProcessVariables.ConsolConvRate),
                              new QueryParamML(ParamTypeML.Double10, 0),      //Not in use
                              new QueryParamML(ParamTypeML.Double10, 0),      //Not in use
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Int, LANRERIABillOutstandingType.TaxTDS.GetHashCode()),
                              new QueryParamML(ParamTypeML.Double10, 0),  // Not required
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherProcessVariables.FinancialExcludeStatus.GetHashCode()),
                              new QueryParamML(ParamTypeML.Varchar, string.Empty),  // Not required
                              new QueryParamML(ParamTypeML.UUID, null)  // Not required
                          }));
                    }
                    // ESI and PF deductions get their own outstanding rows only on PRBill
                    // vouchers; for other types those two amounts produce no rows here.
                    if (info.CommonInfo.VType == LANRERIAMenuMaster.PRBill)
                    {
                        // ESI deduction row, reverse side, type TaxTDS, added only when the amount
                        // is non-zero.
                        if (info.TDSInfo.ESI.Ded_Amount != 0)
                        {
                            listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.SaveEtBillOutstanding,
                                new QueryParamML[]{new QueryParamML(ParamTypeML.UUID, Guid.NewGuid()),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.UUID, null),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Branch.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Division.id),
                              new QueryParamML(ParamTypeML.UUID, info.Party.id),
                              new QueryParamML(ParamTypeML.UUID, info.SubParty.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                              new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ReverseDebitCredit(info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit).GetHashCode()),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.TDSInfo.ESI.Ded_Amount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.UUID, info.Currency.id),
                              new QueryParamML(ParamTypeML.Double10, info.ConvRate),
                              new QueryParamML(ParamTypeML.Double10, info.TDSInfo.ESI.Ded_Amount),
                              new QueryParamML(ParamTypeML.Double10, info.CommonInfo.VoucherProcessVariables.ConsolConvRate),
                              new QueryParamML(ParamTypeML.Double10, 0),      //Not in use
                              new QueryParamML(ParamTypeML.Double10, 0),      //Not in use
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Int, LANRERIABillOutstandingType.TaxTDS.GetHashCode()),
                              new QueryParamML(ParamTypeML.Double10, 0),  // Not required
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherProcessVariables.FinancialExcludeStatus.GetHashCode()),
                              new QueryParamML(ParamTypeML.Varchar, string.Empty),   // Not required
                              new QueryParamML(ParamTypeML.UUID, null)  // Not required
                          }));
                        }
                        // PF deduction row, built the same way as the ESI row, again only when its
                        // amount is non-zero.
                        if (info.TDSInfo.PF.Ded_Amount != 0)
                        {
                            listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.SaveEtBillOutstanding,
                               new QueryParamML[]{new QueryParamML(ParamTypeML.UUID, Guid.NewGuid()),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.UUID, null),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Branch.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Division.id),
                              new QueryParamML(ParamTypeML.UUID, info.Party.id),
                              new QueryParamML(ParamTypeML.UUID, info.SubParty.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                              new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ReverseDebitCredit(info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit).GetHashCode()),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(info.TDSInfo.PF.Ded_Amount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.UUID, info.Currency.id),
                              new QueryParamML(ParamTypeML.Double10, info.ConvRate),
                              new QueryParamML(ParamTypeML.Double10, info.TDSInfo.PF.Ded_Amount),
                              new QueryParamML(ParamTypeML.Double10, info.CommonInfo.VoucherProcessVariables.ConsolConvRate),
                              new QueryParamML(ParamTypeML.Double10, 0),      //Not in use
                              new QueryParamML(ParamTypeML.Double10, 0),      //Not in use
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Int, LANRERIABillOutstandingType.TaxTDS.GetHashCode()),
                              new QueryParamML(ParamTypeML.Double10, 0),  // Not required
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherProcessVariables.FinancialExcludeStatus.GetHashCode()),
                              new QueryParamML(ParamTypeML.Varchar, string.Empty),  // Not required
                              new QueryParamML(ParamTypeML.UUID, null)  // Not required
                          }));
                        }
                    }
                }
                //...Is guarantor applicable
                if (info.CommonInfo.VType == LANRERIAMenuMaster.TaxInvoice)
                {
                    // Guarantor rows depend on the document setup for this voucher type, which is
                    // read here each time the method runs for a tax invoice.
                    if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrMsg).PaymentThroughGuarantor == LANRERIAYesNo.Yes)
                    {
                        // A guarantor must be a valid ID and must differ from the party; a voucher
                        // whose guarantor is the party itself gets no guarantor rows.
                        if (LANRERIAValidateData.IsValidGUID(info.PartyInfo.Guarantor.id) && info.PartyInfo.Guarantor.id != info.Party.id)
                        {
                            // The full bill amount as entered is used. It is converted with
                            // ToBaseCurrency for the base-amount position and sent raw next to the
                            // currency and rate.
                            double billAmt = info.BillingInfo.BillAmount;
                            // A zero bill amount adds neither row. A non-zero one adds a
                            // PaidThroughGuarantor row on the customer, on the reverse of the
                            // voucher's debit/credit side, and a New row on the guarantor and
                            // sub-guarantor, on the voucher's own side. These are added on top of
                            // any credit-sale row queued above.
                            if (billAmt != 0)
                            {
                                //Bill O/S on Customer
                                listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.SaveEtBillOutstanding,
                                  new QueryParamML[]{new QueryParamML(ParamTypeML.UUID, Guid.NewGuid()),
                                  new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                                  new QueryParamML(ParamTypeML.UUID, null),
                                  new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                                  new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                                  new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                                  new QueryParamML(ParamTypeML.UUID,info.CommonInfo.Branch.id),
                                  new QueryParamML(ParamTypeML.UUID,info.CommonInfo.Division.id),
                                  new QueryParamML(ParamTypeML.UUID,info.Party.id),
                                  new QueryParamML(ParamTypeML.UUID,info.SubParty.id),
                                  new QueryParamML(ParamTypeML.UUID,info.CommonInfo.ID),
                                  new QueryParamML(ParamTypeML.Varchar,info.CommonInfo.VNo.CombineVoucherNumber),
                                  new QueryParamML(ParamTypeML.Date,info.CommonInfo.VDate),
                                  new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ReverseDebitCredit(info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit).GetHashCode()),
                                  new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(billAmt,info.ConvRate)),
                                  new QueryParamML(ParamTypeML.UUID, info.Currency.id),
                                  new QueryParamML(ParamTypeML.Double10, info.ConvRate),
                                  new QueryParamML(ParamTypeML.Double10, billAmt),
                                  new QueryParamML(ParamTypeML.Double10, info.CommonInfo.VoucherProcessVariables.ConsolConvRate),
                                  new QueryParamML(ParamTypeML.Double10, 0),             //Not in use
                                  new QueryParamML(ParamTypeML.Double10, 0),             //Not in use
                                  new QueryParamML(ParamTypeML.Double10, 0),
                                  new QueryParamML(ParamTypeML.Double10, 0),
                                  new QueryParamML(ParamTypeML.Double10, 0),
                                  new QueryParamML(ParamTypeML.Double10, 0),
                                  new QueryParamML(ParamTypeML.Int, LANRERIABillOutstandingType.PaidThroughGuarantor.GetHashCode()),
                                  new QueryParamML(ParamTypeML.Double10, 0), // Not required
                                  new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherProcessVariables.FinancialExcludeStatus.GetHashCode()),
                                  new QueryParamML(ParamTypeML.Varchar, string.Empty), //Not required
                                  new QueryParamML(ParamTypeML.UUID, null)   //Not required
                              }));

                                //Bill O/S on Guarantor
                                listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.SaveEtBillOutstanding,
                 new QueryParamML[]{new QueryParamML(ParamTypeML.UUID, Guid.NewGuid()),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.UUID, null),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate)),
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Branch.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Division.id),
                              new QueryParamML(ParamTypeML.UUID, info.PartyInfo.Guarantor.id),
                              new QueryParamML(ParamTypeML.UUID, info.PartyInfo.SubGuarantor.id),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit.GetHashCode()),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(billAmt,info.ConvRate)),
                              new QueryParamML(ParamTypeML.UUID, info.Currency.id),
                              new QueryParamML(ParamTypeML.Double10, info.ConvRate),
                              new QueryParamML(ParamTypeML.Double10, billAmt),
                              new QueryParamML(ParamTypeML.Double10, info.CommonInfo.VoucherProcessVariables.ConsolConvRate),
                              new QueryParamML(ParamTypeML.Double10, 0),             //Not in use
                              new QueryParamML(ParamTypeML.Double10, 0),             //Not in use
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Int, LANRERIABillOutstandingType.New.GetHashCode()),
                              new QueryParamML(ParamTypeML.Double10, 0), // Not required
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherProcessVariables.FinancialExcludeStatus.GetHashCode()),
                              new QueryParamML(ParamTypeML.Varchar, string.Empty), //Not required
                              new QueryParamML(ParamTypeML.UUID, null)   //Not required
                          }));
                            }
                        }
                    }
                }
                // Log marker after every header-level outstanding statement has been queued.
                LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 5 After Bill O/S " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                // Tender (payment mode) detail is saved only for cash vouchers; credit vouchers
                // rely on the outstanding rows above instead.
                if (info.CashCredit == LANRERIAPayType.Cash)
                {
                    // Tender lines come from info.TenderDetail together with the input built by
                    // InputFor_SaveTender.
                    LANRERIAWebSaveDisplayCommonFunction.SaveTenderDetail(apiData, info.InputFor_SaveTender(), info.TenderDetail, listSDInfo, out strErrMsg);
                }
                // Godown sent with each line; reassigned on every pass according to the warehouse
                // option below.
                object objlinkageGoDownID = null;
                // Stays NA throughout the method; its value is what each detail row sends in that
                // position.
                LANRERIADocumentStatus FD = LANRERIADocumentStatus.NA;
                // Zero-based loop counter. It is used as the saved line sequence only when a line
                // has none of its own; the log messages show it plus one.
                int sequenceNo = 0;
                // Setup is read once before the loop because the warehouse option is the same for
                // every line of this voucher type.
                LANRERIABranchWarehouseLevel warehouseInputOption = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrMsg).WareHouseInputOption;
                // Each detail line adds one detail row, plus an asset status update, a
                // stock-journal rate update and an advance row when their conditions hold. Lines
                // are processed in list order, which also sets the fallback sequence numbers.
                foreach (LANRERIAWebDocItemDetail docDetail in info.Detail)
                {
                    // Defaults and cleanup run before any of the line's values are read, so the
                    // row below uses the cleaned values.
                    docDetail.SetDefaultValuesAndCleanData();
                    LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 6 Item Start " + (sequenceNo+1) + " " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                    // The line's own ID becomes the detail row key and also links any advance row
                    // for this line.
                    Guid edID = LANRERIAConvert.ToGuid(docDetail.ID);

                    // With document-level warehouse input each line keeps its own godown.
                    // Otherwise the header godown is used and is also copied onto the line, so
                    // later steps that read docDetail.Godown see the header value.
                    if (warehouseInputOption == LANRERIABranchWarehouseLevel.DocLevel)
                    {
                        objlinkageGoDownID = docDetail.Godown.id;
                    }
                    else
                    {
                        objlinkageGoDownID = info.Godown.id;
                        docDetail.Godown.id = info.Godown.id;
                    }
                    double item_misc_amt = 0;
                    if (LANRERIAConvert.ToDouble(info.BillingInfo.SaleValue) != 0) //added to handle null value
                    {
                        item_misc_amt = LANRERIAConvert.ToBaseCurrency(info.BillingInfo.TCSValue * docDetail.Amount / info.BillingInfo.SaleValue, info.ConvRate);
                    }
                    else
                    {
                        // When the sale value is zero the whole TCS value is put on each line, so
                        // two lines each carry the full amount.
                        item_misc_amt = LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(info.BillingInfo.TCSValue), info.ConvRate); //added to handle null value
                    }
                    // Stock quantity falls back to document quantity when it is 0. With StkQty 0
                    // and DocQty 5, the row stores 5 for both.
                    double stkQty = (docDetail.StkQty != 0) ? docDetail.StkQty : docDetail.DocQty;  //Two lines added to handle POS SD Collections
                    // Detail row, positional like the header. The sequence is the line's own
                    // Sequence when non-zero, else the loop counter, so the first line without one
                    // is saved as 0. Rate, amount and most charge values are converted to base
                    // currency; quantities, weights, Taxable and TaxAmount are sent as they are.
                    listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.SaveEtInvoiceDetail,                 
                 new QueryParamML[]{  new QueryParamML(ParamTypeML.UUID, edID),
                                new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),

                                new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Division.id),
                                new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Branch.id),
                                new QueryParamML(ParamTypeML.Int, docDetail.Sequence!=0? docDetail.Sequence:sequenceNo),
                                new QueryParamML(ParamTypeML.UUID, docDetail.Item.id),                          
                                new QueryParamML(ParamTypeML.UUID, docDetail.SubItem.id),
                                new QueryParamML(ParamTypeML.UUID, docDetail.UPC.id),
                              new QueryParamML(ParamTypeML.Double10, docDetail.DocQty),
                              new QueryParamML(ParamTypeML.Double10, stkQty),
                              new QueryParamML(ParamTypeML.Double10, docDetail.GPackQty),
                              new QueryParamML(ParamTypeML.Double10, docDetail.PackQty),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.Rate, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.Amount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.UUID, objlinkageGoDownID),
                              new QueryParamML(ParamTypeML.Double10, docDetail.BillingInfo.Taxable),
                              new QueryParamML(ParamTypeML.UUID, docDetail.BillingInfo.TaxCode.id),
                              new QueryParamML(ParamTypeML.Double10, docDetail.BillingInfo.TaxAmount),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), //item.BillingInfo.VATCodeValue),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Discount1Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Discount2Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Misc1Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Misc2Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Misc3Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Misc4Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Misc5Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Misc6Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Misc7Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Misc8Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Misc9Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Misc10Value, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, item_misc_amt), //item_misc_amt to bifurcate headerlevel tax misc to item level
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.MRP, info.ConvRate)),

                              new QueryParamML(ParamTypeML.Double10, docDetail.GrossWt),//GenGrosswt
                              new QueryParamML(ParamTypeML.Double10, docDetail.TareWt),//GenWt
                              new QueryParamML(ParamTypeML.Double10, docDetail.NetWt),//GenNetwt
                              new QueryParamML(ParamTypeML.Double10, 0), //Grade                        
                              new QueryParamML(ParamTypeML.Double10, 0), //IndentedQty
                              new QueryParamML(ParamTypeML.Double10, 0), //WarrantyQty
                              new QueryParamML(ParamTypeML.Double10, 0), //ConcessionQty
                              new QueryParamML(ParamTypeML.Double10, 0), //ReportedPerPackQty Need to have UI field.
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),
                              new QueryParamML(ParamTypeML.Double10, 0),

                              new QueryParamML(ParamTypeML.UUID, docDetail.LineLevelPostingGL.PostingGL.id),//placed the posting id after excisegl as per sql
                              new QueryParamML(ParamTypeML.UUID, docDetail.LineLevelPostingGL.PostingSL.id),//placed the posting id after excisegl as per sql
                                                                
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.PromDiscount1, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.CardDiscount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.UUID, docDetail.DocUnit.id),
                              new QueryParamML(ParamTypeML.Int, FD.GetHashCode()),
                              new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),//ConsignmentRate // limit for DriveIn ConsignmentRate
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),//GodownCharges
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.ClaimedAmount, info.ConvRate)),                            
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.AdvanceAmount, info.ConvRate)), //Advance
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Retention1Amount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.Retention2Amount, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, 0),//BillingInfo.ExtraAddlPer
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.RoundOffValue, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Varchar, null), //LotTransferDocID
                              new QueryParamML(ParamTypeML.UUID, null), //LinkageDocID
                              new QueryParamML(ParamTypeML.Double10 , 0), //NumOfLots
                              new QueryParamML(ParamTypeML.UUID, info.PartyInfo.Salesman.id), //"JVProcessDoneID"
                                    
                              new QueryParamML(ParamTypeML.UUID, docDetail.LineLevelPostingGL.InventoryGL.id),
                              new QueryParamML(ParamTypeML.UUID, docDetail.LineLevelPostingGL.InventorySL.id),
                              new QueryParamML(ParamTypeML.UUID, docDetail.LineLevelPostingGL.COGSGL.id),
                              new QueryParamML(ParamTypeML.UUID, docDetail.LineLevelPostingGL.COGSSL.id),
                              new QueryParamML(ParamTypeML.UUID, docDetail.ItemDetailCustomFields.AssetNo.id),
                              new QueryParamML(ParamTypeML.Varchar, docDetail.ItemDetailCustomFields.AssetNo.name), //To direct save Name field for easy retrieve
                              new QueryParamML(ParamTypeML.UUID, docDetail.ItemDetailCustomFields.PurchaseItem.id),
                              new QueryParamML(ParamTypeML.UUID, docDetail.ItemDetailCustomFields.GRNShortageItem.id),
                              new QueryParamML(ParamTypeML.Varchar, string.Empty), // Removed ExcludeTDS as not in use
                              new QueryParamML(ParamTypeML.UUID, string.Empty), //LPO trim Logic how to handle?
                              new QueryParamML(ParamTypeML.Int, 0), //ITEMDETAIL_COSTING_CHECK_SAVE - Leave It. as GD
                              new QueryParamML(ParamTypeML.Double10, docDetail.ItemDetailCustomFields.GarGrossWeight),
                              new QueryParamML(ParamTypeML.Double10, docDetail.ItemDetailCustomFields.GarRateOnGross),
                              new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.BillingInfo.RetentionOther, info.ConvRate)),
                              new QueryParamML(ParamTypeML.Double10, docDetail.BillingInfo.AdvancePercentage),
                              new QueryParamML(ParamTypeML.Double10, 0), //MDS
                              new QueryParamML(ParamTypeML.Double10, 0), //AdditionalMargin
                              new QueryParamML(ParamTypeML.Double10, 0), //EffectiveRate
                              new QueryParamML(ParamTypeML.Double10, 0), //New
                              new QueryParamML(ParamTypeML.Double10, 0), //New
                              new QueryParamML(ParamTypeML.Double10, 0), //New
                              new QueryParamML(ParamTypeML.Double10, 0), //New
                              new QueryParamML(ParamTypeML.Double10, 0), //New
                              new QueryParamML(ParamTypeML.Double10, 0), //New
                              new QueryParamML(ParamTypeML.Double10, 0), //New
                              new QueryParamML(ParamTypeML.Double10, 0), //New


                              new QueryParamML(ParamTypeML.UUID, null)//.QualityCategory.id
                    }));
                    // For PGINwoDC vouchers each line's asset number is marked Assigned as of the
                    // voucher date. This is queued once per line, even when lines share an asset.
                    if (info.CommonInfo.VType == LANRERIAMenuMaster.PGINwoDC)
                    {
                        listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.UpdateAssetStatus,
                            new QueryParamML[] { new QueryParamML(ParamTypeML.UUID, docDetail.ItemDetailCustomFields.AssetNo.id), new QueryParamML(ParamTypeML.Int, LANRERIAAssetStatus.Assigned.GetHashCode()), new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate) }));
                    }
                    //...Update Rate in Stock Trans
                    if (info.CommonInfo.VType == LANRERIAMenuMaster.SalesInvoice && LANRERIAWebGenericUtility.IsStockUpdate(apiData, LANRERIAMenuMaster.StockJournal, out strErrMsg) && LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.StockJournal, out strErrMsg).InputBillingCharges != LANRERIAYesNo.Yes && info.ParentDocumentOnUI == LANRERIAMenuMaster.StockJournal)
                    {
                        // Queued only for a sales invoice whose parent document is a stock
                        // journal, where the stock journal updates stock and its setup does not
                        // take billing charges. The linked stock-journal detail row then receives
                        // this line's effective rate in base currency.
                        listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.UpdateRateInStrockTrans,
                            new QueryParamML[] { new QueryParamML(ParamTypeML.UUID, docDetail.LinkageInfo.DetailID),new QueryParamML(ParamTypeML.Double10, LANRERIAConvert.ToBaseCurrency(docDetail.EffectiveRate, info.ConvRate)) }));
                    }
                    //...Special advance functionality - transaction
                    if (info.CommonInfo.VType == LANRERIAMenuMaster.TaxInvoice && docDetail.BillingInfo.AdvancePercentage != 0)
                    {
                        // Advance split for tax invoice lines with a non-zero AdvancePercentage.
                        // That value is treated as an amount that includes tax and cess, and the
                        // taxable part is found by dividing out the combined rate. With
                        // AdvancePercentage 118, tax rate 18 and cess 0: 118 / (1 + 0.18) = 100.
                        double advTaxValue = docDetail.BillingInfo.TaxRate;
                        double advCessValue = docDetail.BillingInfo.CessRate;
                        double advCGSTValue = docDetail.BillingInfo.CGSTRate;
                        double advTaxableValue = docDetail.BillingInfo.AdvancePercentage / (1 + advTaxValue / 100 + advCessValue / 100);
                        // An IGST posting GL on the line decides the branch: with one, the whole
                        // tax goes to IGST; without one, it is split into CGST and SGST.
                        bool isIGST = LANRERIAConvert.ToGuid(docDetail.ItemDetailProcess.IGSTGL.id) != Guid.Empty;
                        double iGSTValue = 0, cGSTValue = 0, sGSTValue = 0;
                        // Tax is rounded to whole units. From the taxable 100 at rate 18 this
                        // gives 18.
                        double taxAmtCur = Math.Round(advTaxableValue * (advTaxValue / 100), 0);
                        if (isIGST)
                        {
                            iGSTValue = taxAmtCur;
                        }
                        else
                        {
                            // The CGST share is the CGST rate over the total rate, and SGST takes
                            // the remainder. With CGST rate 9 of 18, tax 18 splits into 9 and 9. A
                            // total rate of 0 leaves the ratio at 0 so nothing is divided by zero,
                            // and SGST then receives the whole amount.
                            double ratio = 0;
                            if (advTaxValue != 0)
                                ratio = advCGSTValue / advTaxValue;
                            cGSTValue = taxAmtCur * ratio;
                            sGSTValue = taxAmtCur - cGSTValue;
                        }
                        // One advance row per qualifying line, keyed by a new Guid and linked to
                        // the voucher and to the line ID. Cess is computed in place with the same
                        // whole-unit rounding as the tax, and the row is recorded under the
                        // SalesAdvance mode with the tax rate last.
                        listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.SaveEtAdvancePaymentDetails, new QueryParamML[]{
                            new QueryParamML(ParamTypeML.UUID, Guid.NewGuid()),
                            new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Division.id),
                            new QueryParamML(ParamTypeML.UUID, info.CommonInfo.Branch.id),
                            new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.UUID, edID),
                            new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                            new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                            new QueryParamML(ParamTypeML.UUID, info.Party.id),
                            new QueryParamML(ParamTypeML.UUID, docDetail.Item.id),
                            new QueryParamML(ParamTypeML.Double10, docDetail.BillingInfo.AdvancePercentage),
                            new QueryParamML(ParamTypeML.Double10, advTaxableValue),
                            new QueryParamML(ParamTypeML.Double10, iGSTValue),
                            new QueryParamML(ParamTypeML.Double10, cGSTValue),
                            new QueryParamML(ParamTypeML.Double10, sGSTValue),
                            new QueryParamML(ParamTypeML.Double10, Math.Round(advTaxableValue * (advCessValue / 100), 0)),
                            new QueryParamML(ParamTypeML.Int, LANRERIADebitCreditMode.SalesAdvance.GetHashCode()),
                            new QueryParamML(ParamTypeML.Double10,advTaxValue)
                        }));
                    }
                    // Log marker at the end of each line, numbered from 1 to match the start
                    // marker.
                    LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 7 Item End " + (sequenceNo+1) + " " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                    // Incremented only after the line's rows are queued; the next line without its
                    // own Sequence gets this new value.
                    ++sequenceNo;
                }
                //...Linkage
                LANRERIAWebSaveDisplayCommonFunction.SaveLinkage(apiData, info.InputFor_SaveInLinkage(), listSDInfo, out strErrMsg);
                //...Batch
                LANRERIAWebSaveDisplayCommonFunction.SaveBatch(apiData, info.InputFor_SaveInBatch(), listSDInfo, out strErrMsg);
                // The first error check after the line loop. It reads the message left by
                // SaveBatch, the last call that set it, and a non-blank value aborts before
                // multi-detail saving.
                if (!string.IsNullOrWhiteSpace(strErrMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrMsg);
                //...Multi Detail Info
                LANRERIAWebSaveDisplayCommonFunction.SaveMultiDetail(apiData, info.InputFor_SaveInMultiDetail(), listSDInfo, out strErrMsg);
                // Multi-detail errors abort the same way, before document detail, last rate and
                // credit note entries are added.
                if (!string.IsNullOrWhiteSpace(strErrMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrMsg);
                //...Insert into Comparision
                LANRERIAWebSaveDisplayCommonFunction.SaveInDocumentDetailExtin(apiData, info.InputFor_SaveInDocumentDetailExtin(), listSDInfo, out strErrMsg);
                //...Insert into Last Rate tables
                LANRERIAWebSaveDisplayCommonFunction.SaveLastTransactionRate(apiData, info.CommonInfo.VType, info.CommonInfo.Branch.id, info.Party.id, info.Currency.id, info.Detail, listSDInfo, out strErrMsg);
                //...Special case. Auto CreditNote - only if Tender is not fully used                    
                if (info.CommonInfo.VType == LANRERIAMenuMaster.POSSalesReturn)
                {
                    // For a POS sales return, the net amounts of all tender lines are added up to
                    // see how much of the bill the tenders cover.
                    double tenderAmt = 0;
                    foreach (LANRERIAWebTenderDetail tenderInfo in info.TenderDetail)
                    {
                        tenderAmt += tenderInfo.NetAmount;
                    }
                    // The uncovered part becomes an automatic credit note, but only when it is
                    // positive and the setup enables SalesReturnAsTenderCredit. With BillAmount
                    // 1000 and tenders of 600 the note is 400; tenders of 1000 or more produce no
                    // note.
                    double diffAmt = info.BillingInfo.BillAmount - tenderAmt;
                    if (diffAmt > 0 && LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrMsg).SalesReturnAsTenderCredit == LANRERIAYesNo.Yes)
                    {
                        // The credit note row stores the difference as computed, without
                        // ToBaseCurrency, and uses the voucher ID both as its return reference and
                        // as the sales return document.
                        listSDInfo.Add(new SetDataInfo(DatabaseType.CloudMaster, FCADBQueries.LANRERIASetQuerySubType.SavePOSEtCreditNoteTransaction,
                         new QueryParamML[]{new QueryParamML(ParamTypeML.UUID, Guid.NewGuid()),
                              new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                              new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.VNo.CombineVoucherNumber),
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID), //RetID
                              new QueryParamML(ParamTypeML.UUID, info.Party.id),
                              new QueryParamML(ParamTypeML.Int, 1),//VOUCHER.FSADJUST_OAMT
                              new QueryParamML(ParamTypeML.Double10, diffAmt),//Cr Note Amt                             
                              new QueryParamML(ParamTypeML.UUID, info.CommonInfo.ID)//SalesRet Doc No
                          }));
                    }
                }
                //New Document Transaction SAVE
                //...Stock Posting
                if (info.MultiPartType == InvoiceType.Normal)
                {
                    // Stock posting is queued only for the Normal multi-part type. A code other
                    // than 8000 from it stops the save, and the earlier statements are never
                    // passed to SaveVoucher.
                    functionReturn = LANRERIAWebStockPosting.SaveStockPosting_Invoice(apiData, info, listSDInfo);
                    if ((int)functionReturn.ReturnCode != 8000)
                    {
                        return functionReturn;
                    }
                }
                //...Secondary Sales
                LANRERIAWebSaveDisplayCommonFunction.SaveSecondarySalesStock(apiData, info.InputFor_SaveInSecondarySales(), info.Detail, listSDInfo, out strErrMsg);
                //...Financial Posting
                LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 8  Before SaveFinancialPosting_Invoice " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                // Financial posting is built from info after all the above steps. The single |
                // evaluates both sides: the method returns here on a code other than 8000, and
                // also whenever GetFinancePosting is true, in which case the posting result goes
                // back to the caller and SaveVoucher is never reached.
                functionReturn = LANRERIAWebFinancialPosting.SaveFinancialPosting_Invoice(apiData, info, listSDInfo);
                if (((int)functionReturn.ReturnCode != 8000) | GetFinancePosting)
                {
                    return functionReturn;
                }
                // Only reached on a full save whose financial posting returned 8000.
                LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 9  After SaveFinancialPosting_Invoice " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                //...Provisional Expenses
                LANRERIAWebSaveDisplayCommonFunction.SaveProvisionalExpenses(apiData, info.InputFor_SaveInProvisionalExpense(), listSDInfo, out strErrMsg);
                //...Transportation Logistics
                LANRERIAWebSaveDisplayCommonFunction.SaveTransportation(apiData, info.InputFor_SaveTransportation(), info.Detail, listSDInfo, out strErrMsg);

                //...Save Voucher
                LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 10 Before SaveVoucher " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                // SaveVoucher receives every queued statement, the voucher's common info and the
                // authorization info prepared near the top, plus SendEmailSMS. Its result becomes
                // the method's result.
                functionReturn = LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, webVAuthorizationInfo, listSDInfo, SendEmailSMS);
                // Logged whatever SaveVoucher returned, since its result is returned without being
                // checked.
                LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 11 After SaveVoucher " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                return functionReturn;
            }
            catch (Exception e)
            {
                // Any exception, including a null nested member such as info.CommonInfo or
                // info.LogisticInfo, becomes an ErrUnSpecified result carrying only the exception
                // message. The call returns to its caller normally instead of throwing.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrUnSpecified, e.Message);
            }
        }
    }
}
