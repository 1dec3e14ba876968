/*
 * Imports invoices from a spreadsheet-style DataTable, grouping rows that share a voucher number
 * into one invoice each. The first accepted row of each voucher fills the header through master
 * lookups, and every row adds one item line whose charges and values are summed into that invoice.
 * After all rows are read, each invoice has its bill amount calculated, gets a generated voucher
 * number and is saved on its own. Rows or vouchers that fail are written to the caller's failed
 * table, which is returned as JSON on the result object along with the count of saved invoices.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyreZa
{
    internal static partial class FWImportFunction
    {
        /// <summary>
        /// Requires a "VoucherNo" key in the column mapping and a matching column in dtData.
        /// Invalid rows do not stop the import; they are recorded in dtFailed. success_count is
        /// passed by ref and only ever increased, once per invoice that saves with Save_Success, so
        /// the caller sets its starting value. AutoApprove and SendEmailSMS are passed straight to
        /// the save call.
        /// </summary>
        internal static LANRERIAServiceRetObject Import_Invoice(APIExtendedData apiData, LANRERIAMenuMaster vtype, Dictionary<string, string> dicExcelColumnMapping, DataTable dtData, ref int success_count, DataTable dtFailed, bool AutoApprove, bool SendEmailSMS = true)
        {
            // Query serves as a shared error out-parameter for the lookups below. Each call
            // overwrites it, so it only means something when it is checked right after the call
            // that set it.
            string Query = "";
            FCANCompanyDivisionSetup Compdivset = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out Query);
            // A non-blank Query from the setup lookup ends the whole import before any row is
            // read.
            if (!string.IsNullOrWhiteSpace(Query))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, Query));
            }


            FCANCompanyInfo CompInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out Query);
            if (!string.IsNullOrWhiteSpace(Query))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, Query));
            }

            // The voucher-number mapping is the one column the method insists on, because it is
            // the key that groups rows into invoices.
            if (!dicExcelColumnMapping.ContainsKey("VoucherNo"))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InsufficientInputData, "VoucherNo Column Not Defined in Format Mapping");
            if (!dtData.Columns.Contains(dicExcelColumnMapping["VoucherNo"]))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InsufficientInputData, "VoucherNo not exist ");

            // The initial value is returned, with the failed rows attached, when no voucher
            // reaches the save loop. Otherwise it is replaced by each save result in turn.
            LANRERIAServiceRetObject sro = new LANRERIAServiceRetObject(LANRERIAServiceError.Error,"Error");
            // Maps the voucher number exactly as LANRERIAConvert.ToString returns it to the
            // invoice being built. The default string comparer is used, so values that differ only
            // in case or spacing become separate invoices.
            Dictionary<string, LANRERIAWebInvoiceInfo> dicVoucherToInvoice = new Dictionary<string, LANRERIAWebInvoiceInfo>();
            // Billing setup and document setup are loaded once and shared by every voucher. Their
            // Query outputs are overwritten by the next call without being checked.
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dicBillingSetup = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, vtype, out Query);
            FCANDocumentSetupForUse docset = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, vtype, out Query);

            LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3.1", System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");

            LANRERIAWebDocumentNumberingSetupInfo DocNumSetup = LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData,vtype, out Query);
            if (DocNumSetup == null)
            {
                DocNumSetup = new LANRERIAWebDocumentNumberingSetupInfo(true);
            }



            for (int row = 0; row < dtData.Rows.Count; row++)
            {
                DataRow dr = dtData.Rows[row];
                // A null, empty or whitespace voucher cell sends the row to dtFailed with a blank
                // voucher number, and the row is skipped.
                if (dr[dicExcelColumnMapping["VoucherNo"]] == null || string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dr[dicExcelColumnMapping["VoucherNo"]])))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, row, "", "VoucherNo cannot be left blank");
                    continue;
                }
                string VoucheNo = LANRERIAConvert.ToString(dr[dicExcelColumnMapping["VoucherNo"]]);

                // Header fields are read only from the first row of a voucher that passes the
                // header lookups. Later rows with the same voucher number reuse that header, and
                // any header columns they carry are ignored.
                if (!dicVoucherToInvoice.ContainsKey(VoucheNo))
                {
                    LANRERIAWebInvoiceInfo inv = new LANRERIAWebInvoiceInfo();
                    inv.SetDefaultValuesAndCleanData();

                    // Every invoice gets a fresh GUID as its id and is flagged as new, even when
                    // the voucher number in the sheet repeats one from an earlier import.
                    inv.CommonInfo.ID = Guid.NewGuid().ToString();
                    inv.CommonInfo.VType = vtype;
                    inv.CommonInfo.NewMode = true;

                    LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3.2", System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                    //REad Header information
                    string HeaderErr = "";
                    inv.CommonInfo.Branch.id = GetID(apiData, LANRERIAMenuMaster.Branch, GetValue(dr, dicExcelColumnMapping, "Branch"), out Query); HeaderErr += Query + " ";
                    inv.Brand.id = GetID(apiData, LANRERIAMenuMaster.Brand, GetValue(dr, dicExcelColumnMapping, "Brand"), out Query); HeaderErr += Query + " ";
                    // The division always comes from the request context, not from the sheet.
                    inv.CommonInfo.Division.id = apiData.division_id;
                    inv.Godown.id = GetID(apiData, LANRERIAMenuMaster.Godown, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Warehouse.ToString()), out Query); HeaderErr += Query + " ";
                    // Query is reset by each GetID call, so the branch, brand and godown lookups'
                    // errors are gathered in HeaderErr and checked with the party lookup's.
                    // When it fails, the voucher is never added to the dictionary. The next row
                    // with the same voucher number will therefore try to build the header again
                    // from that row.
                    inv.Party.id = GetID(apiData, LANRERIAMenuMaster.Party, GetValue(dr, dicExcelColumnMapping, "Party"), out Query); Query = (HeaderErr + Query).Trim();
                    if (!string.IsNullOrWhiteSpace(Query))
                    {
                        LANRERIAWebGenericFunction.AddInFail(dtFailed, row, VoucheNo, "Error in Party Creation: " + Query);
                        continue;
                    }

                    LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3.3", System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                    // From here on, only the branch, brand, godown and party lookups above can
                    // reject the row. The Query results of the lookups below are overwritten
                    // without being checked, so their ids are kept exactly as GetID returns them.
                    inv.SubParty.id = GetID(apiData, LANRERIAMenuMaster.SubParty, GetValue(dr, dicExcelColumnMapping, "SubParty"), out Query);

                    // Dates are parsed from the cell text and turned back into the string form the
                    // invoice stores. The same round trip is used for the other date and time
                    // columns below.
                    inv.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "Date")));
                    // The prefix, suffix and number read here are passed to the numbering step as
                    // manual values. The number it returns then replaces them before the save.
                    inv.CommonInfo.VNo.Prefix = GetValue(dr, dicExcelColumnMapping, "Prefix");
                    inv.CommonInfo.VNo.Suffix = GetValue(dr, dicExcelColumnMapping, "Suffix");
                    inv.CommonInfo.VNo.Num = LANRERIAConvert.ToInt32(GetValue(dr, dicExcelColumnMapping, "VNo"));
                    inv.CommonInfo.Classification.id = GetID(apiData, LANRERIAMenuMaster.Classification, GetValue(dr, dicExcelColumnMapping, "ClassificationCode"), out Query);
                    inv.CommonInfo.ReferenceNo = GetValue(dr, dicExcelColumnMapping, "PartyRefNo");
                    inv.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "PartyRefDate")));
                    inv.ToGodown.id = GetID(apiData, LANRERIAMenuMaster.Godown, GetValue(dr, dicExcelColumnMapping, "ToWarehouse"), out Query);
                    inv.Currency.id = GetID(apiData, LANRERIAMenuMaster.Currency, GetValue(dr, dicExcelColumnMapping, "Currency"), out Query);
                    inv.ConvRate = LANRERIAConvert.ToDouble(GetValue(dr, dicExcelColumnMapping, "ConvRate"));
                    inv.ToBranch.id = GetID(apiData, LANRERIAMenuMaster.Branch, GetValue(dr, dicExcelColumnMapping, "ToBranch"), out Query);
                    // These header values are fixed for every imported invoice and are not read
                    // from the sheet.
                    inv.CashCredit = LANRERIAPayType.Undefined;
                    inv.MultiPartType = InvoiceType.Normal;
                    inv.CreditNoteReason = LANRERIAReasonForIssueNote.Others;
                    inv.Employee.id = GetID(apiData, LANRERIAMenuMaster.Employee, GetValue(dr, dicExcelColumnMapping, "LedgerAttributeEmployee"), out Query);
                    inv.GSTType = LANRERIAConvert.ToInt32(GetValue(dr, dicExcelColumnMapping, "GSTType"));
                    inv.RCMApplicable =false;
                    inv.ParentDocumentOnUI = LANRERIAMenuMaster.Undefined;
                    

                    // Header-level charges are taken from the voucher's first row. Document-level
                    // charges from each item line are added onto these amounts later in the loop.
                    inv.BillingInfo = GetBillingCharges(apiData, docset, true, dr, dicExcelColumnMapping, dicBillingSetup, out Query);

                    inv.PartyInfo.Salesman.id = GetID(apiData, LANRERIAMenuMaster.Salesman, GetValue(dr, dicExcelColumnMapping, "Salesman"), out Query);
                    inv.PartyInfo.PlaceOfSupply.id = GetID(apiData, LANRERIAMenuMaster.State, GetValue(dr, dicExcelColumnMapping, "DeliveryState"), out Query);
                                        
                    inv.PartyInfo.PartyEndUserDetail.Name = GetValue(dr,dicExcelColumnMapping,"OnlineName");
                    inv.PartyInfo.PartyEndUserDetail.Address1 = GetValue(dr, dicExcelColumnMapping, "OnlineAddress1");
                    inv.PartyInfo.PartyEndUserDetail.Address2 = GetValue(dr, dicExcelColumnMapping, "OnlineAddress2");
                    inv.PartyInfo.PartyEndUserDetail.Address3 = GetValue(dr, dicExcelColumnMapping, "OnlineAddress3");
                    inv.PartyInfo.PartyEndUserDetail.City = GetValue(dr, dicExcelColumnMapping, "OnlineCity");
                    inv.PartyInfo.PartyEndUserDetail.State.id = GetID(apiData, LANRERIAMenuMaster.State, GetValue(dr, dicExcelColumnMapping, "OnlineState"), out Query);
                    inv.PartyInfo.PartyEndUserDetail.PIN= GetValue(dr, dicExcelColumnMapping, "OnlinePIN");


                    inv.DocumentPostingGL.PostingGL.id = GetID(apiData, LANRERIAMenuMaster.GL, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.PartyGL.ToString()), out Query);
                    inv.DocumentPostingGL.PostingSL.id = GetID(apiData, LANRERIAMenuMaster.GL_SL, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.PartySL.ToString()), out Query);

                    inv.DocumentPostingGL.InventoryGL.id = GetID(apiData, LANRERIAMenuMaster.GL, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.InventoryGL.ToString()), out Query);
                    inv.DocumentPostingGL.InventorySL.id = GetID(apiData, LANRERIAMenuMaster.GL_SL, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.InventorySL.ToString()), out Query);
                    inv.DocumentPostingGL.COGSGL.id = GetID(apiData, LANRERIAMenuMaster.GL, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.COGSGL.ToString()), out Query);
                    inv.DocumentPostingGL.COGSSL.id = GetID(apiData, LANRERIAMenuMaster.GL_SL, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.COGSSL.ToString()), out Query);


                    LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3.4", System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                    inv.LogisticInfo.Transporter.id = GetID(apiData, LANRERIAMenuMaster.Salesman, GetValue(dr, dicExcelColumnMapping, "TransporterName"), out Query);
                    inv.LogisticInfo.TransporterRecpNo = GetValue(dr, dicExcelColumnMapping, "TransporterRecpNo");
                    inv.LogisticInfo.TransporterRecpDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "TransporterRecpDate")));
                    inv.LogisticInfo.Destination = GetValue(dr, dicExcelColumnMapping, "Destination");
                    inv.LogisticInfo.Vehicle = GetValue(dr, dicExcelColumnMapping, "VehicleNo");
                    inv.LogisticInfo.TimeOfInvoice = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "TimeOfPreparation")));
                    inv.LogisticInfo.TimeOfRemoval = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "TimeOfRemoval")));

                    // User-defined document fields are also read only once, from the row that
                    // creates the header.
                    inv.DocumentUDF = GetDocumentUDF(dr, dicExcelColumnMapping);
                    


                    inv.CommonInfo.Narration = GetValue(dr, dicExcelColumnMapping, "Narration");

                    

                    inv.TDSInfo.Section.id= GetID(apiData, LANRERIAMenuMaster.TDSSection, GetValue(dr, dicExcelColumnMapping, "TDS_Section"), out Query);


                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute1.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute1"), out Query);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute2.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute2"), out Query);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute3.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute3"), out Query);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute4.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute4"), out Query);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute5.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute5"), out Query);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute6.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute6"), out Query);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute7.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute7"), out Query);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute8.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute8"), out Query);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute9.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute9"), out Query);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute10.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute10"), out Query);
                    LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3.5", System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                    // The invoice is added only after its header is complete, so a row that fails
                    // the header check leaves no entry behind.
                    dicVoucherToInvoice.Add(VoucheNo, inv);
                }
                LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3.6", System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                // The pricing context for the item (branch, brand, currency, party, sub-party and
                // date) comes from the voucher's header. The item, its attributes, its UPC and its
                // warehouse come from the current row. This runs for every row, including the one
                // that just built the header.
                LANRERIAInputFor_GetItemInfo infr = new LANRERIAInputFor_GetItemInfo();
                infr.BranchID = dicVoucherToInvoice[VoucheNo].CommonInfo.Branch.id;
                infr.BrandID = dicVoucherToInvoice[VoucheNo].Brand.id;
                infr.CurrencyID = dicVoucherToInvoice[VoucheNo].Currency.id;
                infr.DiscountCategoryID = "";
                infr.DivisionID = apiData.division_id;
                infr.PartyID = dicVoucherToInvoice[VoucheNo].Party.id;
                infr.SubPartyID = dicVoucherToInvoice[VoucheNo].SubParty.id;
                infr.EffectiveFrom = dicVoucherToInvoice[VoucheNo].CommonInfo.VDate;
                infr.EntryType = vtype;
                infr.ItemID = GetID(apiData, LANRERIAMenuMaster.Item, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Item.ToString()), out Query);
                // A row whose item does not resolve to a valid GUID is recorded with a blank
                // voucher number. The invoice stays in the dictionary, so a voucher whose item
                // lines all fail is still passed to the save step with no detail lines.
                if (!LANRERIAValidateData.IsValidGUID(infr.ItemID))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, row, "", "Item Not Proper");
                    continue;
                }

                LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3.7", System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                infr.SubItemID = GetID(apiData, LANRERIAMenuMaster.ItemBrand, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.SuPPLItemBrand.ToString()), out Query);
                infr.SDAttribute.Attribute1.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute1, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.SDAttribute1.ToString()), out Query);
                infr.SDAttribute.Attribute2.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute1, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.SDAttribute2.ToString()), out Query);
                infr.SDAttribute.Attribute3.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute1, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.SDAttribute3.ToString()), out Query);
                infr.SDAttribute.Attribute4.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute1, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.SDAttribute4.ToString()), out Query);
                infr.SDAttribute.Attribute5.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute1, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.SDAttribute5.ToString()), out Query);
                infr.SDAttribute.Attribute6.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute1, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.SDAttribute6.ToString()), out Query);
                infr.SDAttribute.Attribute7.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute1, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.SDAttribute7.ToString()), out Query);
                infr.SDAttribute.Attribute8.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute1, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.SDAttribute8.ToString()), out Query);
                infr.SDAttribute.Attribute9.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute1, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.SDAttribute9.ToString()), out Query);
                infr.SDAttribute.Attribute10.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute1, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.SDAttribute10.ToString()), out Query);
                infr.UPCID = GetID(apiData, LANRERIAMenuMaster.Item, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.UPC.ToString()), out Query);
                infr.WarehouseID = GetID(apiData, LANRERIAMenuMaster.Godown, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Warehouse.ToString()), out Query);

                // Multi-part type, conversion rate and GST type are taken from the header, so
                // every line of a voucher uses the values from its first row.
                LANRERIAWebDocItemDetail item = GetItemDetail(apiData, vtype, dr, dicExcelColumnMapping, dicBillingSetup, docset, infr, dicVoucherToInvoice[VoucheNo].MultiPartType, dicVoucherToInvoice[VoucheNo].ConvRate, 0,dicVoucherToInvoice[VoucheNo].GSTType, out Query);
                // A null item or a non-blank Query rejects only this line. Lines already added to
                // the same invoice stay.
                if (item == null || !string.IsNullOrWhiteSpace(Query))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, row, VoucheNo, "Error in Item Detail: " + Query);
                    continue;
                }

                // Only charges mapped at DocumentLevel or ItemwiseDocumentLevel roll up from the
                // lines. Other charges keep the header amount. For example, a document-level
                // charge of 10 from the header plus lines of 5 and 7 gives 22.
                foreach (LANRERIAMiscCharges k in dicBillingSetup.Keys)
                {
                    if (dicBillingSetup[k].RateMappingOn == LANRERIABillSetupRateMapping.DocumentLevel || dicBillingSetup[k].RateMappingOn == LANRERIABillSetupRateMapping.ItemwiseDocumentLevel)
                    {
                        dicVoucherToInvoice[VoucheNo].BillingInfo.SetAmount(k, dicVoucherToInvoice[VoucheNo].BillingInfo.GetAmount(k) + item.BillingInfo.GetAmount(k));
                    }
                }
                // Sale value, claimed amount, taxable value and tax are always accumulated from every
                // line, whatever the rate-mapping mode of the charges.
                dicVoucherToInvoice[VoucheNo].BillingInfo.SaleValue += item.BillingInfo.SaleValue;
                dicVoucherToInvoice[VoucheNo].BillingInfo.ClaimedAmount += item.BillingInfo.ClaimedAmount;
                dicVoucherToInvoice[VoucheNo].BillingInfo.Taxable += item.BillingInfo.Taxable;
                dicVoucherToInvoice[VoucheNo].BillingInfo.TaxAmount += item.BillingInfo.TaxAmount;

                LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3.8", System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                // The line is added only after its amounts are rolled up, and only if every check
                // above passed.
                dicVoucherToInvoice[VoucheNo].Detail.Add(item);

            }
            LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3.9", System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");

            // Vouchers are processed one at a time, so a failed save does not stop the others, and
            // invoices saved earlier stay saved.
            foreach (string VoucheNo in dicVoucherToInvoice.Keys)
            {
                // Totals are calculated once per voucher, after all its lines are in. Tax mapping
                // and the GST start date come from the company-division setup, and round-off and
                // partial-invoicing options come from the document setup.
                dicVoucherToInvoice[VoucheNo].BillingInfo.CalculateBillAmount(dicBillingSetup, vtype,dicVoucherToInvoice[VoucheNo].MultiPartType, LANRERIAWebServiceStaticData.GetMenuItemProperty(vtype).SalePurchaseType, dicVoucherToInvoice[VoucheNo].GSTType,Compdivset.Taxation.SalesTaxCodeMappingBasedOn, dicVoucherToInvoice[VoucheNo].ConvRate, true, docset.RoundOffOption, docset.PaymentTermsBasedPartialInvoicing, LANRERIAConvert.ToDateTimeFromString(Compdivset.Taxation.GSTEffectiveFrom), true);

                LANRERIAWebGetAutoDocumentNumberInputInfo info = new LANRERIAWebGetAutoDocumentNumberInputInfo();
                info.BranchID = dicVoucherToInvoice[VoucheNo].CommonInfo.Branch.id;
                info.BrandID = dicVoucherToInvoice[VoucheNo].Brand.id;
                info.CounterID = "";
                info.DivisionID = dicVoucherToInvoice[VoucheNo].CommonInfo.Division.id;
                info.GodownID = dicVoucherToInvoice[VoucheNo].Godown.id;
                info.ManualPrefix = dicVoucherToInvoice[VoucheNo].CommonInfo.VNo.Prefix;
                info.ManualSuffix = dicVoucherToInvoice[VoucheNo].CommonInfo.VNo.Suffix;
                info.ManualNo = dicVoucherToInvoice[VoucheNo].CommonInfo.VNo.Num;
                info.PartyID = dicVoucherToInvoice[VoucheNo].Party.id;
                info.VoucherDate = dicVoucherToInvoice[VoucheNo].CommonInfo.VDate;
                info.VoucherType = vtype;
                // The Query from number generation is not checked. Whatever voucher number comes
                // back is copied into the invoice and used for the save.
                LANRERIAWebVoucherNumberInfo vno = LANRERIAWebVoucherNumberingSystem.GenerateVoucher_Prefix_VNo_Suffix(apiData,info, out Query);
                dicVoucherToInvoice[VoucheNo].CommonInfo.VNo.CopyFrom(vno);
                LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3.10", System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                // sro is replaced on each pass, so after the loop it holds the result of the last
                // voucher saved.
                sro = FWDataFunctions.SaveUpdate_Invoice(apiData, dicVoucherToInvoice[VoucheNo],false,AutoApprove,SendEmailSMS, false);
                LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3.11", System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                // A null result is replaced with a generic Error object so its message can still
                // be logged and recorded.
                if (sro == null || sro.ReturnCode != LANRERIAServiceError.Save_Success)
                {
                    if (sro == null)
                        sro = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
                    LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3.13 Error: " + (sro.Message), System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                    // Save failures are recorded under the combined generated voucher number
                    // rather than the sheet's voucher number, with row index 1.
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, 1, dicVoucherToInvoice[VoucheNo].CommonInfo.VNo.CombineVoucherNumber, sro.Message);
                }
                else
                {
                    success_count = success_count + 1;
                }
            }

            LANRERIAMessageLogger.LogMessage("AutoImportExcel", "Step 3.12", System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
            // The failed table, holding both row-level and save-level failures, is sent back as
            // JSON on the last result object. That object is the initial Error object when no
            // voucher was saved.
            sro.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtFailed);
            return LANRERIAWebGenericFunction.ReturnOK(sro);
            
        }



    }
}
