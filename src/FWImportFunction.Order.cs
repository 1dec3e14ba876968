using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;

namespace SyreZa
{
    internal static partial class FWImportFunction
    {
        /// <summary>
        /// Returns early with an error object if the company or division setup lookup fails, or if
        /// VoucherNo is not mapped or its column is absent. Otherwise it returns an OK result that
        /// carries the dtFailed JSON. success_count is never reset here, so each saved order adds
        /// to whatever the caller passed in.
        /// </summary>
        internal static LANRERIAServiceRetObject Import_Order(APIExtendedData apiData,
            LANRERIAMenuMaster vtype,
            Dictionary<string, string> dicExcelColumnMapping, DataTable dtData,
            ref int success_count, DataTable dtFailed, Boolean AutoApprove)
        {
            // query is empty after a successful lookup, so any non-blank text means the setup
            // could not be read.
            string query = "";
            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out query);
            if (!string.IsNullOrWhiteSpace(query)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NA, query));
            FCANCompanyInfo company = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out query);
            if (!string.IsNullOrWhiteSpace(query)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NA, query));
            // VoucherNo is the grouping key for orders, so both the mapping entry and the actual
            // DataTable column must exist before any row is read.
            if (!dicExcelColumnMapping.ContainsKey("VoucherNo"))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.MissingInformation, "VoucherNo Column Not Defined in Format Mapping");
            }
            if (!dtData.Columns.Contains(dicExcelColumnMapping["VoucherNo"]))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.MissingInformation, "VoucherNo not exist ");
            }


            // If no order is ever built, for example because dtData is empty or every row failed
            // its header, this placeholder is the object handed to ReturnOK.
            LANRERIAServiceRetObject retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.NA, "Error");

            // Keyed by the VoucherNo text with the default case-sensitive string comparer, so "A1"
            // and "a1" become separate orders.
            Dictionary<String, LANRERIAWebOrderInfo> orderList = new Dictionary<string, LANRERIAWebOrderInfo>();

            // The same charge setup is used three times: to seed each order's billing from its
            // first row, to merge per-line charges and to run the final bill calculation.
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dicBillCharges = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, vtype, out query);
            FCANDocumentSetupForUse docSetupForUse = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, vtype, out query);
            LANRERIAWebDocumentNumberingSetupInfo numberingSetup = LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, vtype, out query);
            if (numberingSetup == null) numberingSetup = new LANRERIAWebDocumentNumberingSetupInfo(true);

            for (int i = 0; i < dtData.Rows.Count; i++)
            {
                DataRow row = dtData.Rows[i];

                // A blank VoucherNo is logged with an empty voucher reference, and the row is
                // skipped entirely. i is the zero-based row index.
                if (row[dicExcelColumnMapping["VoucherNo"]] == null || string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(row[dicExcelColumnMapping["VoucherNo"]])))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, i, "", "VoucherNo cannot be left blank");
                    continue;
                }

                String VoucherNo = LANRERIAConvert.ToString(row[dicExcelColumnMapping["VoucherNo"]]);
                // Header fields come only from the first row with a given VoucherNo. If rows 0 and
                // 3 both carry V1, row 3's Party, Date and charge columns are never read.
                if (!orderList.ContainsKey(VoucherNo))
                {
                    LANRERIAWebOrderInfo order = new LANRERIAWebOrderInfo();
                    order.SetDefaultValuesAndCleanData();
                    // A fresh GUID gives each new order its own identity before it is saved.
                    order.CommonInfo.ID = Guid.NewGuid().ToString();

                    order.CommonInfo.VType = vtype;
                    order.CommonInfo.NewMode = true;
                    string HeaderErr = "";
                    // Each lookup appends its error text plus a space. When Branch, Brand and
                    // Godown all succeed, HeaderErr holds only spaces, and the Trim below reduces
                    // it to empty.
                    order.CommonInfo.Branch.id = GetID(apiData, LANRERIAMenuMaster.Branch, GetValue(row, dicExcelColumnMapping, "Branch"), out query); HeaderErr += query + " ";
                    order.Brand.id = GetID(apiData, LANRERIAMenuMaster.Brand, GetValue(row, dicExcelColumnMapping, "Brand"), out query); HeaderErr += query + " ";

                    order.CommonInfo.Division.id = apiData.division_id;
                    order.Godown.id = GetID(apiData, LANRERIAMenuMaster.Godown, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.WarehouseName.ToString()), out query); HeaderErr += query + " ";
                    order.Party.id = GetID(apiData, LANRERIAMenuMaster.Party, GetValue(row, dicExcelColumnMapping, "Party"), out query); query = (HeaderErr + query).Trim();

                    // query holds the Party lookup's result with the Branch, Brand and Godown
                    // lookups' errors, so a failure of any of them stops the row here.
                    if (!string.IsNullOrWhiteSpace(query))
                    {
                        // add error in dtfaile for the row
                        LANRERIAWebGenericFunction.AddInFail(dtFailed, i, VoucherNo, "Error in Party Creation: " + query);
                        // The failed order is never added to orderList. A later row with the same
                        // VoucherNo therefore tries to build the header again, and this row's item
                        // line is lost.
                        continue;
                    }

                    // From here on, each lookup overwrites query without stopping the row. A
                    // SubParty, Classification or Currency error leaves the order in place.
                    order.SubParty.id = GetID(apiData, LANRERIAMenuMaster.CMM2, GetValue(row, dicExcelColumnMapping, "SubParty"), out query);
                    // The Date text is parsed and then formatted back into the string form stored
                    // on the order.
                    order.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(row, dicExcelColumnMapping, "Date")));

                    order.CommonInfo.VNo.Prefix = GetValue(row, dicExcelColumnMapping, "Prefix");
                    order.CommonInfo.VNo.Suffix = GetValue(row, dicExcelColumnMapping, "Suffix");
                    order.CommonInfo.VNo.Num = LANRERIAConvert.ToInt32(GetValue(row, dicExcelColumnMapping, "VNo"));
                    order.CommonInfo.Classification.id = GetID(apiData, LANRERIAMenuMaster.Classification, GetValue(row, dicExcelColumnMapping, "ClassificationCode"), out query);
                    order.CommonInfo.ReferenceNo = GetValue(row, dicExcelColumnMapping, "PartyRefNo");
                    order.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(row, dicExcelColumnMapping, "PartyRefDate")));
                    order.Currency.id = GetID(apiData, LANRERIAMenuMaster.Currency, GetValue(row, dicExcelColumnMapping, "Currency"), out query);
                    order.ConvRate = LANRERIAConvert.ToDouble(GetValue(row, dicExcelColumnMapping, "ConvRate"));
                    order.GSTType = LANRERIAConvert.ToInt32(GetValue(row, dicExcelColumnMapping, "GSTType"));
                    order.ParentDocumentOnUI = LANRERIAMenuMaster.ARUINTERNALNOTUSED;

                    // Header billing is seeded from the first row's charge columns. The later
                    // per-line loop adds line amounts on top of these values.
                    order.BillingInfo = GetBillingCharges(apiData, docSetupForUse, true, row, dicExcelColumnMapping, dicBillCharges, out query);
                    

                    order.PartyInfo.Salesman.id = GetID(apiData, LANRERIAMenuMaster.Salesman, GetValue(row, dicExcelColumnMapping, "Salesman"), out query);
                    order.PartyInfo.PlaceOfSupply.id = GetID(apiData, LANRERIAMenuMaster.PlaceOfSupply, GetValue(row, dicExcelColumnMapping, "DeliveryState"), out query);
                    order.PartyInfo.PartyEndUserDetail.Name = GetValue(row, dicExcelColumnMapping, "OnlineName");
                    order.PartyInfo.PartyEndUserDetail.Address1 = GetValue(row, dicExcelColumnMapping, "OnlineAddress1");
                    order.PartyInfo.PartyEndUserDetail.Address2 = GetValue(row, dicExcelColumnMapping, "OnlineAddress2");
                    order.PartyInfo.PartyEndUserDetail.Address3 = GetValue(row, dicExcelColumnMapping, "OnlineAddress3");
                    order.PartyInfo.PartyEndUserDetail.City = GetValue(row, dicExcelColumnMapping, "OnlineCity");
                    order.PartyInfo.PartyEndUserDetail.State.id = GetID(apiData, LANRERIAMenuMaster.PlaceOfSupply, GetValue(row, dicExcelColumnMapping, "OnlineState"), out query);
                    order.PartyInfo.PartyEndUserDetail.PIN = GetValue(row, dicExcelColumnMapping, "OnlinePIN");

                    // User-defined document fields and the narration also come only from the first
                    // row of the voucher.
                    order.DocumentUDF = GetDocumentUDF(row, dicExcelColumnMapping);
                    order.CommonInfo.Narration = GetValue(row, dicExcelColumnMapping, "Narration");

                    order.CommonInfo.PostingGLLedgerAttributes.Attribute1.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(row, dicExcelColumnMapping, "LedgerAttribute1"), out query);
                    order.CommonInfo.PostingGLLedgerAttributes.Attribute2.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(row, dicExcelColumnMapping, "LedgerAttribute2"), out query);
                    order.CommonInfo.PostingGLLedgerAttributes.Attribute3.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(row, dicExcelColumnMapping, "LedgerAttribute3"), out query);
                    order.CommonInfo.PostingGLLedgerAttributes.Attribute4.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(row, dicExcelColumnMapping, "LedgerAttribute4"), out query);
                    order.CommonInfo.PostingGLLedgerAttributes.Attribute5.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(row, dicExcelColumnMapping, "LedgerAttribute5"), out query);
                    order.CommonInfo.PostingGLLedgerAttributes.Attribute6.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(row, dicExcelColumnMapping, "LedgerAttribute6"), out query);
                    order.CommonInfo.PostingGLLedgerAttributes.Attribute7.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(row, dicExcelColumnMapping, "LedgerAttribute7"), out query);
                    order.CommonInfo.PostingGLLedgerAttributes.Attribute8.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(row, dicExcelColumnMapping, "LedgerAttribute8"), out query);
                    order.CommonInfo.PostingGLLedgerAttributes.Attribute9.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(row, dicExcelColumnMapping, "LedgerAttribute9"), out query);
                    order.CommonInfo.PostingGLLedgerAttributes.Attribute10.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute1, GetValue(row, dicExcelColumnMapping, "LedgerAttribute10"), out query);
                    // The Type column is read as an integer and cast to LANRERIAOrderStock. A
                    // blank or non-numeric value gives whatever ToInt32 returns.
                    order.OrderStock = (LANRERIAOrderStock)LANRERIAConvert.ToInt32(GetValue(row, dicExcelColumnMapping, "Type"));

                    // DomesticForeign is taken from the document setup's
                    // SeperateSeriesForOrderType value, not from any spreadsheet column.
                    order.DomesticForeign = docSetupForUse.SeperateSeriesForOrderType.GetHashCode();
                    order.Advance = LANRERIAConvert.ToInt32(GetValue(row, dicExcelColumnMapping, "Advance"));
                    

                    // The order is added only after every header field has been set, so lines
                    // always attach to a complete header.
                    orderList.Add(VoucherNo, order);
                }

                // The item lookup input copies the order header. Every line of one voucher is
                // therefore priced against the same branch, brand, currency, party and date.
                LANRERIAInputFor_GetItemInfo input = new LANRERIAInputFor_GetItemInfo();
                input.BranchID = orderList[VoucherNo].CommonInfo.Branch.id;
                input.BrandID = orderList[VoucherNo].Brand.id;
                input.CurrencyID = orderList[VoucherNo].Currency.id;
                input.DiscountCategoryID = "";
                input.DivisionID = apiData.division_id;
                input.PartyID = orderList[VoucherNo].Party.id;
                input.SubPartyID = orderList[VoucherNo].SubParty.id;
                input.EffectiveFrom = orderList[VoucherNo].CommonInfo.VDate;
                
                input.EntryType = vtype;
                // The item is resolved from the POItemID mapped column. The line is rejected if
                // the result is not a valid GUID.
                input.ItemID = GetID(apiData, LANRERIAMenuMaster.Item, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.POItemID.ToString()), out query);

                if (!LANRERIAValidateData.IsValidGUID(input.ItemID))
                {
                    // Unlike item-detail failures below, this entry records an empty voucher
                    // reference.
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, i, "", "Item Not Proper");
                    continue;
                }
                // The sub-item is looked up in the Item master using the BrandSize column value.
                input.SubItemID = GetID(apiData, LANRERIAMenuMaster.Item, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.BrandSize.ToString()), out query);

                input.SDAttribute.Attribute1.id = GetID(apiData, LANRERIAMenuMaster.ItemAttribute1, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute1.ToString()), out query);
                input.SDAttribute.Attribute2.id = GetID(apiData, LANRERIAMenuMaster.ItemAttribute1, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute2.ToString()), out query);
                input.SDAttribute.Attribute3.id = GetID(apiData, LANRERIAMenuMaster.ItemAttribute1, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute3.ToString()), out query);
                input.SDAttribute.Attribute4.id = GetID(apiData, LANRERIAMenuMaster.ItemAttribute1, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute4.ToString()), out query);
                input.SDAttribute.Attribute5.id = GetID(apiData, LANRERIAMenuMaster.ItemAttribute1, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute5.ToString()), out query);
                input.SDAttribute.Attribute6.id = GetID(apiData, LANRERIAMenuMaster.ItemAttribute1, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute6.ToString()), out query);
                input.SDAttribute.Attribute7.id = GetID(apiData, LANRERIAMenuMaster.ItemAttribute1, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute7.ToString()), out query);
                input.SDAttribute.Attribute8.id = GetID(apiData, LANRERIAMenuMaster.ItemAttribute1, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute8.ToString()), out query);
                input.SDAttribute.Attribute9.id = GetID(apiData, LANRERIAMenuMaster.ItemAttribute1, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute9.ToString()), out query);
                input.SDAttribute.Attribute10.id = GetID(apiData, LANRERIAMenuMaster.ItemAttribute1, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute10.ToString()), out query);
                input.UPCID = GetID(apiData, LANRERIAMenuMaster.Item, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.UPC.ToString()), out query);

                // The warehouse is resolved again for each line from the same column that set the
                // header Godown. Later rows can therefore name a different warehouse for their
                // line.
                input.WarehouseID = GetID(apiData, LANRERIAMenuMaster.Godown, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.WarehouseName.ToString()), out query);

                // The order's conversion rate and GST type from the header row are passed in, so
                // all lines of a voucher use the same values.
                LANRERIAWebDocItemDetail detail = GetItemDetail(apiData, vtype, row, dicExcelColumnMapping, dicBillCharges, docSetupForUse, input, InvoiceType.GSTInvoice, orderList[VoucherNo].ConvRate, 0,orderList[VoucherNo].GSTType, out query);
                // A rejected line is logged and skipped, but its order stays in orderList. An
                // order whose lines all fail is still saved, with no detail lines.
                if (detail == null || !string.IsNullOrWhiteSpace(query))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, i, VoucherNo, "Error in Item Detail: " + query);
                    continue;
                }

                // Only charges mapped as FIXED or OTHER are summed from the lines into the header.
                // For example, a header amount of 10 plus a line amount of 5 gives 15. Other
                // mappings are left to CalculateBillAmount.
                foreach(LANRERIAMiscCharges charges in dicBillCharges.Keys)
                {
                    if(dicBillCharges[charges].RateMappingOn == LANRERIABillSetupRateMapping.FIXED || dicBillCharges[charges].RateMappingOn == LANRERIABillSetupRateMapping.OTHER)
                    {
                        orderList[VoucherNo].BillingInfo.SetAmount(charges, orderList[VoucherNo].BillingInfo.GetAmount(charges) + detail.BillingInfo.GetAmount(charges));
                    }
                }

                // Sale value, claimed amount, taxable value and tax accumulate across lines. For example,
                // lines of 100 and 250 give an order sale value of 350 before bill calculation.
                orderList[VoucherNo].BillingInfo.SaleValue += detail.BillingInfo.SaleValue;
                orderList[VoucherNo].BillingInfo.ClaimedAmount += detail.BillingInfo.ClaimedAmount;
                orderList[VoucherNo].BillingInfo.Taxable += detail.BillingInfo.Taxable;
                orderList[VoucherNo].BillingInfo.TaxAmount += detail.BillingInfo.TaxAmount;

                // Lines are appended in spreadsheet row order.
                orderList[VoucherNo].Detail.Add(detail);
            }

            // This pass runs only after every row has been read, so each order's totals already
            // include all of its lines.
            foreach(String voucher in orderList.Keys)
            {
                // The bill is computed from the accumulated totals, the company's taxation
                // settings and the document setup. The GSTEffectiveFrom text is parsed into a date
                // for this call.
                orderList[voucher].BillingInfo.CalculateBillAmount(dicBillCharges, vtype,
                        InvoiceType.GSTInvoice, LANRERIAWebServiceStaticData.GetMenuItemProperty(vtype).SalePurchaseType, 
                        orderList[voucher].GSTType,
                    companyDivisionSetup.Taxation.SalesTaxCodeMappingBasedOn, orderList[voucher].ConvRate, true, docSetupForUse.RoundOffOption,
                    docSetupForUse.PaymentTermsBasedPartialInvoicing,
                    LANRERIAConvert.ToDateTimeFromString(companyDivisionSetup.Taxation.GSTEffectiveFrom), true);


                // The manual prefix, number and suffix passed here are the values read from the
                // voucher's first row.
                LANRERIAWebGetAutoDocumentNumberInputInfo inputinfo = new LANRERIAWebGetAutoDocumentNumberInputInfo();
                inputinfo.BranchID = orderList[voucher].CommonInfo.Branch.id;
                inputinfo.BrandID = orderList[voucher].Brand.id;
                inputinfo.CounterID = "";
                inputinfo.DivisionID = orderList[voucher].CommonInfo.Division.id;
                inputinfo.GodownID = orderList[voucher].Godown.id;
                inputinfo.ManualPrefix = orderList[voucher].CommonInfo.VNo.Prefix;
                inputinfo.ManualSuffix = orderList[voucher].CommonInfo.VNo.Suffix;
                inputinfo.ManualNo = orderList[voucher].CommonInfo.VNo.Num;
                inputinfo.PartyID = orderList[voucher].Party.id;
                inputinfo.VoucherDate = orderList[voucher].CommonInfo.VDate;
                inputinfo.VoucherType = vtype;
                inputinfo.PrefixDependOnUIIndex = -1;

                LANRERIAWebVoucherNumberInfo voucherNo = LANRERIAWebVoucherNumberingSystem.GenerateVoucher_Prefix_VNo_Suffix(apiData, inputinfo, out query);
                // CopyFrom replaces the order's voucher number with the generated prefix, number
                // and suffix.
                orderList[voucher].CommonInfo.VNo.CopyFrom(voucherNo);
                // A null result from the save is replaced with an Error object, so the return code
                // check below always has something to test.
                retobj = FWDataFunctions.SaveUpdate_Order(apiData, orderList[voucher]) ?? new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
                // Any return code other than 8000 is logged in dtFailed under the combined voucher
                // number. Only 8000 increments success_count. retobj keeps the result of the last
                // order saved.
                if ((int)retobj.ReturnCode != 8000)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, 1, orderList[voucher].CommonInfo.VNo.CombineVoucherNumber, retobj.Message);
                }
                else success_count++;
            }            

            // dtFailed is serialized after all saves, so it holds both row-level failures and save
            // failures.
            retobj.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtFailed);
            // The result goes through ReturnOK whatever the outcome of the last save, and callers
            // read individual failures from the JSON table.
            return LANRERIAWebGenericFunction.ReturnOK(retobj);
        }
    }
}
