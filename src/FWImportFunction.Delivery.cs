/*
 * Imports rows of a DataTable as delivery challan documents, grouping rows by the column mapped to
 * VoucherNo. The first row seen for a voucher number fills the challan header: branch, party,
 * dates, logistics and ledger attributes. Every accepted row, including that first one, adds one
 * item line, and the item's billing amounts are added into the header totals. After all rows are
 * read, each grouped challan has its bill calculated, receives a generated voucher number and is
 * saved through FWDataFunctions.SaveUpdate_Challan. Rejected rows and failed saves are written to
 * dtFailed, which is returned as JSON on the result object.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization.Json;

using MySql.Data.MySqlClient;

using Newtonsoft.Json;

using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWImportFunction
    {
        #region FW Challan
        /// <summary>
        /// Maps spreadsheet rows to challans using dicExcelColumnMapping, which maps logical field
        /// names to dtData column names. success_count is only ever incremented, once per saved
        /// challan, and is never reset here, so the caller's starting value is kept. Failures are
        /// appended to dtFailed. The method returns early only on setup or mapping errors;
        /// otherwise it returns ReturnOK wrapping the result of the last save attempt.
        /// </summary>
        internal static LANRERIAServiceRetObject Import_Delivery(APIExtendedData apiData, LANRERIAMenuMaster vtype, Dictionary<string, string> dicExcelColumnMapping, DataTable dtData, ref int success_count, DataTable dtFailed)
        {
            string sError = "";

            // The division setup supplies the taxation settings that CalculateBillAmount uses in
            // the final loop. A non-blank error here aborts the whole import before any row is
            // read.
            FCANCompanyDivisionSetup divSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out sError);

            if (!string.IsNullOrWhiteSpace(sError)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InternalError, sError));

            FCANCompanyInfo companyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out sError);

            // A company info error aborts the import in the same way as the division setup error,
            // before any row is processed.
            if (!string.IsNullOrWhiteSpace(sError)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InternalError, sError));

            // VoucherNo is the grouping key for the whole import. Both the mapping entry and the
            // mapped column must exist, or a ValidationError is returned and nothing is imported.
            if (!dicExcelColumnMapping.ContainsKey("VoucherNo"))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationError, "VoucherNo Column Not Defined in Format Mapping");
            else
            {
                if (!dtData.Columns.Contains(dicExcelColumnMapping["VoucherNo"]))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationError, "VoucherNo not exist ");
            }
           
            // This placeholder is replaced by each save in the final loop. If no challan reaches
            // that loop, this InternalError object is the one that carries dtFailed back through
            // ReturnOK.
            LANRERIAServiceRetObject returnObject = new LANRERIAServiceRetObject(LANRERIAServiceError.InternalError, "Error");

            // The key is the voucher number text as read from the row, so rows whose VoucherNo
            // text is identical become lines of the same challan.
            Dictionary<string, LANRERIAIntUtility.LANRERIAWebChallanInfo> dicChallanInfo = new Dictionary<string, LANRERIAWebChallanInfo>();

            // The billing setup per miscellaneous charge is shared by GetBillingCharges,
            // GetItemDetail, the per-line charge accumulation and CalculateBillAmount.
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dicBillSetup = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, vtype, out sError);

            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, vtype, out sError);

            LANRERIAWebDocumentNumberingSetupInfo docNumbering = LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, vtype, out sError);

            // A null numbering setup is replaced with a default instance, so docNumbering is never
            // null after this line.
            if (docNumbering == null) docNumbering = new LANRERIAWebDocumentNumberingSetupInfo(true);

            // The 0-based row index i is passed to AddInFail, so each rejected row can be traced
            // back to its source row.
            for (int i = 0; i < dtData.Rows.Count; ++i)
            {
                DataRow drCurr = dtData.Rows[i];

                // A row whose voucher number is null or whitespace is logged with an empty voucher
                // number and skipped. It creates no challan and no item line.
                if (drCurr[dicExcelColumnMapping["VoucherNo"]] == null || string.IsNullOrWhiteSpace(Convert.ToString(drCurr[dicExcelColumnMapping["VoucherNo"]])))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, i, "", "VoucherNo cannot be left blank");
                    continue;
                }
                else
                {
                    string vchNo = LANRERIAConvert.ToString(drCurr[dicExcelColumnMapping["VoucherNo"]]);

                    // Header fields are read only from the first row of each voucher number. Later
                    // rows with the same number contribute only item lines, so any different
                    // header values they carry are ignored.
                    if (!dicChallanInfo.ContainsKey(vchNo))
                    {
                        LANRERIAWebChallanInfo newChallan = new LANRERIAWebChallanInfo();

                        // Defaults are applied first. The new GUID and NewMode = true then mark
                        // the challan as a new document for SaveUpdate_Challan.
                        newChallan.SetDefaultValuesAndCleanData();
                        newChallan.CommonInfo.ID = Guid.NewGuid().ToString();
                        newChallan.CommonInfo.VType = vtype;
                        newChallan.CommonInfo.NewMode = true;

                        // HeaderErr appends each lookup's error plus a space. When Branch, Brand
                        // and Godown all succeed with blank errors, it holds only spaces, which
                        // the Trim after the Party lookup reduces to empty.
                        string HeaderErr = "";
                        newChallan.CommonInfo.Branch.id = GetID(apiData, LANRERIAMenuMaster.BranchRetailMasterId, GetValue(drCurr, dicExcelColumnMapping, "Branch"), out sError); HeaderErr += sError + " ";
                        newChallan.Brand.id = GetID(apiData, LANRERIAMenuMaster.BrandMasterId, GetValue(drCurr, dicExcelColumnMapping, "Brand"), out sError); HeaderErr += sError + " ";
                        newChallan.CommonInfo.Division.id = apiData.division_id;
                        // The header Godown comes from the same Warehouse column that later
                        // supplies each item line's WarehouseID.
                        newChallan.Godown.id = GetID(apiData, LANRERIAMenuMaster.GodownMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.Warehouse.ToString()), out sError); HeaderErr += sError + " ";
                        newChallan.Party.id = GetID(apiData, LANRERIAMenuMaster.PartyMasterId, GetValue(drCurr, dicExcelColumnMapping, "Party"), out sError); sError = (HeaderErr + sError).Trim();                       
                        // sError is overwritten by every GetID call, so this check must stay right
                        // after the Party lookup. It holds that lookup's result with the Branch,
                        // Brand and Godown lookups' errors.
                        if (!string.IsNullOrWhiteSpace(sError))
                        {
                            // On a header failure the challan is never added to dicChallanInfo and
                            // this row's item line is skipped as well. A later row with the same
                            // voucher number will therefore try to build the header again from its
                            // own values.
                            LANRERIAWebGenericFunction.AddInFail(dtFailed, i,vchNo, "Error in Party Creation: " + sError);
                            continue;
                        }

                        // Unlike the Branch, Brand, Godown and Party lookups, errors from this and
                        // the remaining header lookups do not stop the row.
                        newChallan.SubParty.id = GetID(apiData, LANRERIAMenuMaster.SubPartyMasterId, GetValue(drCurr, dicExcelColumnMapping, "SubParty"), out sError);
                        // Date text is parsed and then reformatted to the string form stored on
                        // the challan. OrderDate, TransporterRecpDate and both logistic times
                        // follow the same pattern.
                        newChallan.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(drCurr, dicExcelColumnMapping, "Date")));                       
                        // Prefix, Suffix and VNo are passed to the numbering generator as manual
                        // parts. The generated number then replaces them before the challan is
                        // saved.
                        newChallan.CommonInfo.VNo.Prefix = GetValue(drCurr, dicExcelColumnMapping, "Prefix");
                        newChallan.CommonInfo.VNo.Suffix = GetValue(drCurr, dicExcelColumnMapping, "Suffix");
                        newChallan.CommonInfo.VNo.Num = LANRERIAConvert.ToInt32(GetValue(drCurr, dicExcelColumnMapping, "VNo"));                       
                        newChallan.CommonInfo.Classification.id = GetID(apiData, LANRERIAMenuMaster.DocumentClassMasterId, GetValue(drCurr, dicExcelColumnMapping, "ClassificationCode"), out sError);
                        newChallan.CommonInfo.ReferenceNo = GetValue(drCurr, dicExcelColumnMapping, "OrderNo");
                        newChallan.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(drCurr, dicExcelColumnMapping, "OrderDate")));
                        newChallan.ToGodown.id = GetID(apiData, LANRERIAMenuMaster.GodownMasterId, GetValue(drCurr, dicExcelColumnMapping, "ToWarehouse"), out sError);
                        newChallan.Currency.id = GetID(apiData, LANRERIAMenuMaster.CurrencyMasterId, GetValue(drCurr, dicExcelColumnMapping, "Currency"), out sError);
                        // ConvRate and GSTType are read once per voucher. Every item line of the
                        // challan receives them in GetItemDetail, and they are used again in
                        // CalculateBillAmount.
                        newChallan.ConvRate = LANRERIAConvert.ToDouble(GetValue(drCurr, dicExcelColumnMapping, "ConvRate"));
                        newChallan.ToBranch.id = GetID(apiData, LANRERIAMenuMaster.BranchRetailMasterId, GetValue(drCurr, dicExcelColumnMapping, "ToBranch"), out sError); 
                        newChallan.GSTType = LANRERIAConvert.ToInt32(GetValue(drCurr, dicExcelColumnMapping, "GSTType"));
                        newChallan.ParentDocumentOnUI = LANRERIAMenuMaster.Invalid;
                        
                        // BillingInfo starts with the header-level charges read from this row.
                        // Item-level charge amounts and totals are added on top of it as each line
                        // is processed.
                        newChallan.BillingInfo = GetBillingCharges(apiData, docSetup, true, drCurr, dicExcelColumnMapping, dicBillSetup, out sError);
                        newChallan.PartyInfo.Salesman.id = GetID(apiData, LANRERIAMenuMaster.SalesmanMasterId, GetValue(drCurr, dicExcelColumnMapping, "Salesman"), out sError);
                        newChallan.PartyInfo.PlaceOfSupply.id = GetID(apiData, LANRERIAMenuMaster.StateMasterId, GetValue(drCurr, dicExcelColumnMapping, "DeliveryState"), out sError);
                        newChallan.PartyInfo.PartyEndUserDetail.Name = GetValue(drCurr, dicExcelColumnMapping, "OnlineName");
                        newChallan.PartyInfo.PartyEndUserDetail.Address1 = GetValue(drCurr, dicExcelColumnMapping, "OnlineAddress1");
                        newChallan.PartyInfo.PartyEndUserDetail.Address2 = GetValue(drCurr, dicExcelColumnMapping, "OnlineAddress2");
                        newChallan.PartyInfo.PartyEndUserDetail.Address3 = GetValue(drCurr, dicExcelColumnMapping, "OnlineAddress3");
                        newChallan.PartyInfo.PartyEndUserDetail.City = GetValue(drCurr, dicExcelColumnMapping, "OnlineCity");
                        newChallan.PartyInfo.PartyEndUserDetail.State.id = GetID(apiData, LANRERIAMenuMaster.StateMasterId, GetValue(drCurr, dicExcelColumnMapping, "OnlineState"), out sError);
                        newChallan.PartyInfo.PartyEndUserDetail.PIN = GetValue(drCurr, dicExcelColumnMapping, "OnlinePIN");
                        
                        newChallan.LogisticInfo.Transporter.id = GetID(apiData, LANRERIAMenuMaster.SalesmanMasterId, GetValue(drCurr, dicExcelColumnMapping, "TransporterName"), out sError);
                        newChallan.LogisticInfo.TransporterRecpNo = GetValue(drCurr, dicExcelColumnMapping, "TransporterRecpNo");
                        newChallan.LogisticInfo.TransporterRecpDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(drCurr, dicExcelColumnMapping, "TransporterRecpDate")));
                        newChallan.LogisticInfo.Destination = GetValue(drCurr, dicExcelColumnMapping, "Destination");
                        newChallan.LogisticInfo.Vehicle = GetValue(drCurr, dicExcelColumnMapping, "VehicleNo");
                        newChallan.LogisticInfo.TimeOfInvoice = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(drCurr, dicExcelColumnMapping, "TimeOfPreparation")));
                        newChallan.LogisticInfo.TimeOfRemoval = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(drCurr, dicExcelColumnMapping, "TimeOfRemoval")));
                        
                        // Document user-defined fields are read from the header row only, like the
                        // other header values.
                        newChallan.DocumentUDF = GetDocumentUDF(drCurr, dicExcelColumnMapping);
                        newChallan.CommonInfo.Narration = GetValue(drCurr, dicExcelColumnMapping, "FooterNarration");

                        // The ten posting ledger attributes are each looked up against the ledger
                        // master. A blank or unknown value does not reject the row.
                        newChallan.CommonInfo.PostingGLLedgerAttributes.Attribute1.id = GetID(apiData, LANRERIAMenuMaster.LedgerMasterId, GetValue(drCurr, dicExcelColumnMapping, "LedgerAttribute1"), out sError);
                        newChallan.CommonInfo.PostingGLLedgerAttributes.Attribute2.id = GetID(apiData, LANRERIAMenuMaster.LedgerMasterId, GetValue(drCurr, dicExcelColumnMapping, "LedgerAttribute2"), out sError);
                        newChallan.CommonInfo.PostingGLLedgerAttributes.Attribute3.id = GetID(apiData, LANRERIAMenuMaster.LedgerMasterId, GetValue(drCurr, dicExcelColumnMapping, "LedgerAttribute3"), out sError);
                        newChallan.CommonInfo.PostingGLLedgerAttributes.Attribute4.id = GetID(apiData, LANRERIAMenuMaster.LedgerMasterId, GetValue(drCurr, dicExcelColumnMapping, "LedgerAttribute4"), out sError);
                        newChallan.CommonInfo.PostingGLLedgerAttributes.Attribute5.id = GetID(apiData, LANRERIAMenuMaster.LedgerMasterId, GetValue(drCurr, dicExcelColumnMapping, "LedgerAttribute5"), out sError);
                        newChallan.CommonInfo.PostingGLLedgerAttributes.Attribute6.id = GetID(apiData, LANRERIAMenuMaster.LedgerMasterId, GetValue(drCurr, dicExcelColumnMapping, "LedgerAttribute6"), out sError);
                        newChallan.CommonInfo.PostingGLLedgerAttributes.Attribute7.id = GetID(apiData, LANRERIAMenuMaster.LedgerMasterId, GetValue(drCurr, dicExcelColumnMapping, "LedgerAttribute7"), out sError);
                        newChallan.CommonInfo.PostingGLLedgerAttributes.Attribute8.id = GetID(apiData, LANRERIAMenuMaster.LedgerMasterId, GetValue(drCurr, dicExcelColumnMapping, "LedgerAttribute8"), out sError);
                        newChallan.CommonInfo.PostingGLLedgerAttributes.Attribute9.id = GetID(apiData, LANRERIAMenuMaster.LedgerMasterId, GetValue(drCurr, dicExcelColumnMapping, "LedgerAttribute9"), out sError);
                        newChallan.CommonInfo.PostingGLLedgerAttributes.Attribute10.id = GetID(apiData, LANRERIAMenuMaster.LedgerMasterId, GetValue(drCurr, dicExcelColumnMapping, "LedgerAttribute10"), out sError);

                        // The challan is added only after every header field has been set, and
                        // only if the Branch, Brand, Godown and Party lookups produced no error.
                        dicChallanInfo.Add(vchNo, newChallan);
                    }

                    // The item lookup input uses the stored challan header rather than the current
                    // row. This way every line of a voucher is priced with the same branch, brand,
                    // currency, party, sub-party and voucher date.
                    LANRERIAInputFor_GetItemInfo getItemInput = new LANRERIAInputFor_GetItemInfo();

                    getItemInput.BranchID = dicChallanInfo[vchNo].CommonInfo.Branch.id;
                    getItemInput.BrandID = dicChallanInfo[vchNo].Brand.id;
                    getItemInput.CurrencyID = dicChallanInfo[vchNo].Currency.id;
                    getItemInput.DiscountCategoryID = "";
                    getItemInput.DivisionID = apiData.division_id;
                    getItemInput.PartyID = dicChallanInfo[vchNo].Party.id;
                    getItemInput.SubPartyID = dicChallanInfo[vchNo].SubParty.id;
                    getItemInput.EffectiveFrom = dicChallanInfo[vchNo].CommonInfo.VDate;
                    getItemInput.EntryType = vtype;

                    // An item code is mandatory. If the lookup does not yield a valid GUID, the
                    // row is logged and skipped, but a challan header created from this same row
                    // stays in dicChallanInfo and may end up with fewer lines.
                    getItemInput.ItemID = GetID(apiData, LANRERIAMenuMaster.ItemMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.ItemCode.ToString()), out sError);

                    if (!LANRERIAValidateData.IsValidGUID(getItemInput.ItemID)) { LANRERIAWebGenericFunction.AddInFail(dtFailed, i, "", "Item Not Proper"); continue; }

                    // The sub-item and, further down, the UPC code are also resolved against the
                    // item master.
                    getItemInput.SubItemID = GetID(apiData, LANRERIAMenuMaster.ItemMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.SubitemCode.ToString()), out sError);

                    // The ten size-dimension attributes are looked up against the size master.
                    // Their errors are not checked, so a blank attribute does not reject the row.
                    getItemInput.SDAttribute.Attribute1.id = GetID(apiData, LANRERIAMenuMaster.SizeMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.SD_Attribute1.ToString()), out sError);
                    getItemInput.SDAttribute.Attribute2.id = GetID(apiData, LANRERIAMenuMaster.SizeMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.SD_Attribute2.ToString()), out sError);
                    getItemInput.SDAttribute.Attribute3.id = GetID(apiData, LANRERIAMenuMaster.SizeMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.SD_Attribute3.ToString()), out sError);
                    getItemInput.SDAttribute.Attribute4.id = GetID(apiData, LANRERIAMenuMaster.SizeMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.SD_Attribute4.ToString()), out sError);
                    getItemInput.SDAttribute.Attribute5.id = GetID(apiData, LANRERIAMenuMaster.SizeMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.SD_Attribute5.ToString()), out sError);
                    getItemInput.SDAttribute.Attribute6.id = GetID(apiData, LANRERIAMenuMaster.SizeMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.SD_Attribute6.ToString()), out sError);
                    getItemInput.SDAttribute.Attribute7.id = GetID(apiData, LANRERIAMenuMaster.SizeMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.SD_Attribute7.ToString()), out sError);
                    getItemInput.SDAttribute.Attribute8.id = GetID(apiData, LANRERIAMenuMaster.SizeMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.SD_Attribute8.ToString()), out sError);
                    getItemInput.SDAttribute.Attribute9.id = GetID(apiData, LANRERIAMenuMaster.SizeMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.SD_Attribute9.ToString()), out sError);
                    getItemInput.SDAttribute.Attribute10.id = GetID(apiData, LANRERIAMenuMaster.SizeMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.SD_Attribute10.ToString()), out sError);

                    getItemInput.UPCID = GetID(apiData, LANRERIAMenuMaster.ItemMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.UPCCode.ToString()), out sError);
                    // WarehouseID is taken per row, so lines of one challan can carry different
                    // warehouses from the header Godown.
                    getItemInput.WarehouseID = GetID(apiData, LANRERIAMenuMaster.GodownMasterId, GetValue(drCurr, dicExcelColumnMapping, ItemEnumGrid.Warehouse.ToString()), out sError);                   

                    // Each line is built as a RetailSales item using the voucher's ConvRate and
                    // GSTType. A null detail or a non-blank error rejects only this row; earlier
                    // lines already added to the challan are kept.
                    LANRERIAWebDocItemDetail ipdDetail = GetItemDetail(apiData, vtype, drCurr, dicExcelColumnMapping, dicBillSetup, docSetup, getItemInput, InvoiceType.RetailSales, dicChallanInfo[vchNo].ConvRate, 0, dicChallanInfo[vchNo].GSTType, out sError);
                    if (ipdDetail == null || !string.IsNullOrWhiteSpace(sError)) { LANRERIAWebGenericFunction.AddInFail(dtFailed, i, vchNo, "Error in Item Detail: " + sError); continue; }
                    
                    // Only charges whose rate mapping is Before_Discount or After_Discount are
                    // summed from the line into the header. For example, header 20 plus lines of
                    // 10 and 5 gives 35. Other charges keep only their header value.
                    foreach (LANRERIAMiscCharges cv in dicBillSetup.Keys)
                    {
                        if (dicBillSetup[cv].RateMappingOn == LANRERIABillSetupRateMapping.After_Discount || dicBillSetup[cv].RateMappingOn == LANRERIABillSetupRateMapping.Before_Discount)
                        {
                            dicChallanInfo[vchNo].BillingInfo.SetAmount(cv, dicChallanInfo[vchNo].BillingInfo.GetAmount(cv) + ipdDetail.BillingInfo.GetAmount(cv));
                        }
                    }

                    // Sale value, claimed amount, taxable value and tax are running totals across all
                    // lines of the voucher. CalculateBillAmount below works from these sums.
                    dicChallanInfo[vchNo].BillingInfo.SaleValue += ipdDetail.BillingInfo.SaleValue;
                    dicChallanInfo[vchNo].BillingInfo.ClaimedAmount += ipdDetail.BillingInfo.ClaimedAmount;
                    dicChallanInfo[vchNo].BillingInfo.Taxable += ipdDetail.BillingInfo.Taxable;
                    dicChallanInfo[vchNo].BillingInfo.TaxAmount += ipdDetail.BillingInfo.TaxAmount;

                    // The line is appended after its amounts are added to the totals, so lines
                    // keep the order of the source rows.
                    dicChallanInfo[vchNo].Detail.Add(ipdDetail);                    
                }
            }

            // The second pass handles each grouped challan on its own. A failed save is logged and
            // the loop moves on to the next voucher.
            foreach (string vchNoInserted in dicChallanInfo.Keys)
            {
                // The final bill is computed from the summed line totals, using the division's tax
                // code mapping and GST effective date plus the document setup's round-off and
                // partial invoicing options.
                dicChallanInfo[vchNoInserted].BillingInfo.CalculateBillAmount(dicBillSetup, vtype, InvoiceType.RetailSales, LANRERIAWebServiceStaticData.GetMenuItemProperty(vtype).SalePurchaseType, dicChallanInfo[vchNoInserted].GSTType, divSetup.Taxation.SalesTaxCodeMappingBasedOn, dicChallanInfo[vchNoInserted].ConvRate, true, docSetup.RoundOffOption, docSetup.PaymentTermsBasedPartialInvoicing, LANRERIAConvert.ToDateTimeFromString(divSetup.Taxation.GSTEffectiveFrom), true);

                // The numbering input repeats the challan's header context and its manual prefix,
                // number and suffix, with an empty counter.
                LANRERIAWebGetAutoDocumentNumberInputInfo LANRERIAWebGetAutoDocumentNumberInput = new LANRERIAWebGetAutoDocumentNumberInputInfo();
                LANRERIAWebGetAutoDocumentNumberInput.BranchID = dicChallanInfo[vchNoInserted].CommonInfo.Branch.id;
                LANRERIAWebGetAutoDocumentNumberInput.BrandID = dicChallanInfo[vchNoInserted].Brand.id;
                LANRERIAWebGetAutoDocumentNumberInput.CounterID = "";
                LANRERIAWebGetAutoDocumentNumberInput.DivisionID = dicChallanInfo[vchNoInserted].CommonInfo.Division.id;
                LANRERIAWebGetAutoDocumentNumberInput.GodownID = dicChallanInfo[vchNoInserted].Godown.id;
                LANRERIAWebGetAutoDocumentNumberInput.ManualPrefix = dicChallanInfo[vchNoInserted].CommonInfo.VNo.Prefix;
                LANRERIAWebGetAutoDocumentNumberInput.ManualSuffix = dicChallanInfo[vchNoInserted].CommonInfo.VNo.Suffix;
                LANRERIAWebGetAutoDocumentNumberInput.ManualNo = dicChallanInfo[vchNoInserted].CommonInfo.VNo.Num;
                LANRERIAWebGetAutoDocumentNumberInput.PartyID = dicChallanInfo[vchNoInserted].Party.id;
                LANRERIAWebGetAutoDocumentNumberInput.VoucherDate = dicChallanInfo[vchNoInserted].CommonInfo.VDate;
                LANRERIAWebGetAutoDocumentNumberInput.VoucherType = vtype;

                LANRERIAWebVoucherNumberInfo LANRERIAWebVoucher = LANRERIAWebVoucherNumberingSystem.GenerateVoucher_Prefix_VNo_Suffix(apiData, LANRERIAWebGetAutoDocumentNumberInput, out sError);
                
                // The generated prefix, number and suffix overwrite the values read from the
                // spreadsheet. This makes CombineVoucherNumber reflect the generated number.
                dicChallanInfo[vchNoInserted].CommonInfo.VNo.CopyFrom(LANRERIAWebVoucher);

                // Financial postings are requested only when the document setup's
                // PostFinancialsForInventory is Yes.
                returnObject = FWDataFunctions.SaveUpdate_Challan(apiData, dicChallanInfo[vchNoInserted], docSetup.PostFinancialsForInventory == LANRERIAYesNo.Yes ? true : false);

                // A null result, or any return code other than SavedSuccessfully, counts as a
                // failure. The message is blank when the result is null.
                if (returnObject == null || returnObject.ReturnCode != LANRERIAServiceError.SavedSuccessfully)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, 1, dicChallanInfo[vchNoInserted].CommonInfo.VNo.CombineVoucherNumber, returnObject == null ? "" : returnObject.Message);
                    continue;
                }
                // success_count counts saved challans, not imported rows. A challan built from
                // five rows adds one.
                success_count++;
            }
            // dtFailed is attached to whichever result object is current, so the returned code and
            // message are those of the last challan processed.
            returnObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtFailed);
            return LANRERIAWebGenericFunction.ReturnOK(returnObject);
        }
        #endregion FW Challan
    }
}
