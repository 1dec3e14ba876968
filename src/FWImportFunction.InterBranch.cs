/*
 * Imports inter-branch vouchers from a data table whose columns are named through a mapping from
 * field names to column names. Rows are grouped by voucher number. The first row for a number
 * builds the voucher header, and each row whose item resolves adds one item line to that voucher,
 * with its charges and values summed into the header. After all rows are read, each voucher gets
 * its number from the numbering system and is saved. Row and save failures go to dtFailed, saved
 * vouchers are counted in success_count, and the failure table is returned as JSON on the result.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace SyreZa
{
    internal static partial class FWImportFunction
    {
        /// <summary>
        /// success_count is incremented once per saved voucher and is never reset here, so the
        /// caller's starting value carries through. The mapping must hold a VoucherNo entry that
        /// names an existing column of dtData, or the import stops before any row is read.
        /// </summary>
        internal static LANRERIAServiceRetObject Import_InterBranch(APIExtendedData apiData, LANRERIAMenuMaster vtype, Dictionary<string, string> dicExcelColumnMapping, DataTable dtData, ref int success_count, DataTable dtFailed, bool AutoApprove)
        {
            string errorMsg = "";
            // The company division setup and company info lookups must both succeed; either error
            // ends the whole import with a service error before rows are touched.
            FCANCompanyDivisionSetup comDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errorMsg);
            if(!String.IsNullOrWhiteSpace(errorMsg)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, errorMsg)); }
            FCANCompanyInfo coninfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out errorMsg);
            if (!String.IsNullOrWhiteSpace(errorMsg)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, errorMsg)); }

            // Rows are grouped by the VoucherNo column, so a missing mapping or column is rejected
            // up front with a validation failure instead of failing on every row.
            if (!dicExcelColumnMapping.ContainsKey("VoucherNo")) { return new LANRERIAServiceRetObject(LANRERIAServiceError.FAILED_MANDATORY_VALIDATION, "VoucherNo Column Not Defined in Format Mapping"); }
            if (!dtData.Columns.Contains(dicExcelColumnMapping["VoucherNo"])) { return new LANRERIAServiceRetObject(LANRERIAServiceError.FAILED_MANDATORY_VALIDATION, "VoucherNo not exist "); }

            // Holds the result of the most recent save; if no voucher reaches the save step, this
            // placeholder error is what gets returned with the failure table.
            LANRERIAServiceRetObject ExecResult = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, "Error");

            // Keyed by the voucher number text from the sheet; each value is the voucher built
            // from the first row carrying that number.
            Dictionary<string, LANRERIAWebInterBranchInfo> dicInput = new Dictionary<string, LANRERIAWebInterBranchInfo>();
            // Billing setup, document setup and numbering setup are read once for the voucher type
            // and shared by every row and voucher below.
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> billsetup_type = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, vtype, out errorMsg);
            FCANDocumentSetupForUse docsetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, vtype, out errorMsg);
            LANRERIAWebDocumentNumberingSetupInfo docnumsetup = LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, vtype, out errorMsg);

            // A missing numbering setup is replaced by a default instance built with true, so
            // later code never sees null here.
            if (docnumsetup == null) { docnumsetup = new LANRERIAWebDocumentNumberingSetupInfo(true); }

            // The row index i is what is written to dtFailed for row-level failures, so failures
            // can be traced back to sheet rows.
            for (int i = 0; i < dtData.Rows.Count; i++)
            {
                DataRow dr = dtData.Rows[i];
                // Only null or DBNull is rejected; a cell that is present but blank passes this
                // check and becomes a grouping key like any other value.
                if (dr[dicExcelColumnMapping["VoucherNo"]] == null || Convert.IsDBNull(dr[dicExcelColumnMapping["VoucherNo"]])) { LANRERIAWebGenericFunction.AddInFail(dtFailed, i, "", "VoucherNo cannot be left blank"); continue; }
                string vno = LANRERIAConvert.ToString(dr[dicExcelColumnMapping["VoucherNo"]]);
                // Header columns are read only from the first row of each voucher number; on later
                // rows with the same number those columns are ignored and only item columns are
                // used.
                if (!dicInput.ContainsKey(vno))
                {
                     var add = new LANRERIAWebInterBranchInfo();                    
                    add.SetDefaultValuesAndCleanData();
                    // A new GUID is assigned to each voucher when it is first seen in the sheet.
                    add.CommonInfo.ID = System.Guid.NewGuid().ToString();
                    add.CommonInfo.VType = vtype;
                    add.CommonInfo.NewMode = true;

                    string HeaderErr = "";
                    // Each lookup's error text is appended with a trailing space, so lookups that
                    // report nothing add only spaces, which the Trim after the party lookup
                    // removes.
                    add.CommonInfo.Branch.id = GetID(apiData, LANRERIAMenuMaster.NU_BRANCH, GetValue(dr, dicExcelColumnMapping, "Branch"), out errorMsg); HeaderErr += errorMsg + " ";
                    add.Brand.id = GetID(apiData, LANRERIAMenuMaster.NL_BRANDS, GetValue(dr, dicExcelColumnMapping, "Brand"), out errorMsg); HeaderErr += errorMsg + " ";
                    // The division always comes from the request context, not from the sheet.
                    add.CommonInfo.Division.id = apiData.division_id;
                    add.Godown.id = GetID(apiData, LANRERIAMenuMaster.NU_GODOWN, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Warehouse.ToString()), out errorMsg); HeaderErr += errorMsg + " ";                    
                    add.Party.id = GetID(apiData, LANRERIAMenuMaster.NL_PARTY, GetValue(dr, dicExcelColumnMapping, "Party"), out errorMsg); errorMsg = (HeaderErr + errorMsg).Trim();
                    // errorMsg is checked only after the party lookup, where it holds that
                    // lookup's result with the branch, brand and warehouse lookups' errors
                    // gathered in HeaderErr. When this check fails the voucher is not
                    // added, and the next row with the same number starts a fresh header attempt.
                    if (!String.IsNullOrWhiteSpace(errorMsg)) { LANRERIAWebGenericFunction.AddInFail(dtFailed, i, vno, "Error in Party Creation: " + errorMsg); continue; }
                    // From here to the end of the header, lookups set errorMsg, but nothing tests
                    // it before the voucher is added to dicInput.
                    add.SubParty.id = GetID(apiData, LANRERIAMenuMaster.NL_SUBPARTY, GetValue(dr, dicExcelColumnMapping, "SubParty"), out errorMsg);

                    // Dates are parsed and then written back as strings so every date field uses
                    // the format that LANRERIAConvert produces.
                    add.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "Date")));
                    add.CommonInfo.VNo.Prefix = GetValue(dr, dicExcelColumnMapping, "Prefix");
                    add.CommonInfo.VNo.Suffix = GetValue(dr, dicExcelColumnMapping, "Suffix");
                    // The prefix, suffix and number read here are passed to the numbering system
                    // as manual values when the voucher is numbered.
                    add.CommonInfo.VNo.Num = LANRERIAConvert.ToInt32(GetValue(dr, dicExcelColumnMapping, "VNo"));
                    add.CommonInfo.Classification.id = GetID(apiData, LANRERIAMenuMaster.NU_SALES_CLASSIFICATION, GetValue(dr, dicExcelColumnMapping, "ClassificationCode"), out errorMsg);
                    add.CommonInfo.ReferenceNo = GetValue(dr, dicExcelColumnMapping, "PartyRefNo");
                    add.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "PartyRefDate")));

                    // The destination warehouse is resolved in the same godown master as the
                    // source warehouse.
                    add.ToGodown.id = GetID(apiData, LANRERIAMenuMaster.NU_GODOWN, GetValue(dr, dicExcelColumnMapping, "ToWarehouse"), out errorMsg);


                    add.Currency.id = GetID(apiData, LANRERIAMenuMaster.NL_CURRENCY, GetValue(dr, dicExcelColumnMapping, "Currency"), out errorMsg);
                    add.ConvRate = LANRERIAConvert.ToDouble(GetValue(dr, dicExcelColumnMapping, "ConvRate"));

                    add.ToBranch.id = GetID(apiData, LANRERIAMenuMaster.NU_BRANCH, GetValue(dr, dicExcelColumnMapping, "ToBranch"), out errorMsg);
                    
                    add.ParentDocumentOnUI = LANRERIAMenuMaster.NONE;

                    // Header charges are built from this first row; charges mapped on gross or
                    // discount are later increased by each item line's amounts.
                    add.BillingInfo = GetBillingCharges(apiData, docsetup, true, dr, dicExcelColumnMapping, billsetup_type, out errorMsg);

                    add.PartyInfo.Salesman.id = GetID(apiData, LANRERIAMenuMaster.NU_EMPLOYEE, GetValue(dr, dicExcelColumnMapping, "Salesman"), out errorMsg);
                    add.PartyInfo.PlaceOfSupply.id = GetID(apiData, LANRERIAMenuMaster.NL_LOCATION, GetValue(dr, dicExcelColumnMapping, "DeliveryState"), out errorMsg);

                    add.PartyInfo.PartyEndUserDetail.Name = GetValue(dr, dicExcelColumnMapping, "OnlineName");
                    add.PartyInfo.PartyEndUserDetail.Address1 = GetValue(dr, dicExcelColumnMapping, "OnlineAddress1");
                    add.PartyInfo.PartyEndUserDetail.Address2 = GetValue(dr, dicExcelColumnMapping, "OnlineAddress2");
                    add.PartyInfo.PartyEndUserDetail.Address3 = GetValue(dr, dicExcelColumnMapping, "OnlineAddress3");
                    add.PartyInfo.PartyEndUserDetail.City = GetValue(dr, dicExcelColumnMapping, "OnlineCity");
                    add.PartyInfo.PartyEndUserDetail.State.id = GetID(apiData, LANRERIAMenuMaster.NL_LOCATION, GetValue(dr, dicExcelColumnMapping, "OnlineState"), out errorMsg);
                    add.PartyInfo.PartyEndUserDetail.PIN = GetValue(dr, dicExcelColumnMapping, "OnlinePIN");

                    add.LogisticInfo.Transporter.id = GetID(apiData, LANRERIAMenuMaster.NU_EMPLOYEE, GetValue(dr, dicExcelColumnMapping, "TransporterName"), out errorMsg);
                    add.LogisticInfo.TransporterRecpNo = GetValue(dr, dicExcelColumnMapping, "TransporterRecpNo");
                    add.LogisticInfo.TransporterRecpDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "TransporterRecpDate")));
                    add.LogisticInfo.Destination = GetValue(dr, dicExcelColumnMapping, "Destination");
                    add.LogisticInfo.Vehicle = GetValue(dr, dicExcelColumnMapping, "VehicleNo");
                    add.LogisticInfo.TimeOfInvoice = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "TimeOfPreparation")));
                    add.LogisticInfo.TimeOfRemoval = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "TimeOfRemoval")));


                    // User-defined document fields are taken from the first row only, like the
                    // other header columns.
                    add.DocumentUDF = GetDocumentUDF(dr, dicExcelColumnMapping);
                    add.CommonInfo.Narration = GetValue(dr, dicExcelColumnMapping, "Narration");
                    // The ten posting ledger attributes are each resolved in the short-code master
                    // from columns LedgerAttribute1 to LedgerAttribute10.
                    add.CommonInfo.PostingGLLedgerAttributes.Attribute1.id = GetID(apiData, LANRERIAMenuMaster.NU_SHORT_CODE, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute1"), out errorMsg);
                    add.CommonInfo.PostingGLLedgerAttributes.Attribute2.id = GetID(apiData, LANRERIAMenuMaster.NU_SHORT_CODE, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute2"), out errorMsg);
                    add.CommonInfo.PostingGLLedgerAttributes.Attribute3.id = GetID(apiData, LANRERIAMenuMaster.NU_SHORT_CODE, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute3"), out errorMsg);
                    add.CommonInfo.PostingGLLedgerAttributes.Attribute4.id = GetID(apiData, LANRERIAMenuMaster.NU_SHORT_CODE, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute4"), out errorMsg);
                    add.CommonInfo.PostingGLLedgerAttributes.Attribute5.id = GetID(apiData, LANRERIAMenuMaster.NU_SHORT_CODE, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute5"), out errorMsg);
                    add.CommonInfo.PostingGLLedgerAttributes.Attribute6.id = GetID(apiData, LANRERIAMenuMaster.NU_SHORT_CODE, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute6"), out errorMsg);
                    add.CommonInfo.PostingGLLedgerAttributes.Attribute7.id = GetID(apiData, LANRERIAMenuMaster.NU_SHORT_CODE, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute7"), out errorMsg);
                    add.CommonInfo.PostingGLLedgerAttributes.Attribute8.id = GetID(apiData, LANRERIAMenuMaster.NU_SHORT_CODE, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute8"), out errorMsg);
                    add.CommonInfo.PostingGLLedgerAttributes.Attribute9.id = GetID(apiData, LANRERIAMenuMaster.NU_SHORT_CODE, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute9"), out errorMsg);
                    add.CommonInfo.PostingGLLedgerAttributes.Attribute10.id = GetID(apiData, LANRERIAMenuMaster.NU_SHORT_CODE, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute10"), out errorMsg);


                    // The header is stored before the item checks below, so it stays in dicInput
                    // even if this row's item fails, and it is still numbered and saved later.
                    dicInput.Add(vno, add);
                }
                // An item lookup input is built for every row, including the first. Branch, brand,
                // currency, party, subparty and effective date come from the stored voucher
                // header, not from the current row.
                LANRERIAInputFor_GetItemInfo inp_iteminfo = new LANRERIAInputFor_GetItemInfo();
                inp_iteminfo.BranchID = dicInput[vno].CommonInfo.Branch.id;
                inp_iteminfo.BrandID = dicInput[vno].Brand.id;
                inp_iteminfo.CurrencyID = dicInput[vno].Currency.id;
                inp_iteminfo.DiscountCategoryID = "";
                inp_iteminfo.DivisionID = apiData.division_id;
                inp_iteminfo.PartyID = dicInput[vno].Party.id;
                inp_iteminfo.SubPartyID = dicInput[vno].SubParty.id;
                inp_iteminfo.EffectiveFrom = dicInput[vno].CommonInfo.VDate;
                inp_iteminfo.EntryType = vtype;
                // The item code must resolve to a valid GUID; otherwise the row is failed with an
                // empty voucher number and contributes nothing to its voucher.
                inp_iteminfo.ItemID = GetID(apiData, LANRERIAMenuMaster.NL_ITEM, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.ItemCode.ToString()), out errorMsg);
                if (!LANRERIAValidateData.IsValidGUID(inp_iteminfo.ItemID)) { LANRERIAWebGenericFunction.AddInFail(dtFailed, i, "", "Item Not Proper"); continue;}
                // The sub-item is resolved in the item master from the ItemColour column.
                inp_iteminfo.SubItemID = GetID(apiData, LANRERIAMenuMaster.NL_ITEM, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.ItemColour.ToString()), out errorMsg);
                inp_iteminfo.SDAttribute.Attribute1.id = GetID(apiData, LANRERIAMenuMaster.NU_ITEM_ATTRIBUTE, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute1.ToString()), out errorMsg);
                inp_iteminfo.SDAttribute.Attribute2.id = GetID(apiData, LANRERIAMenuMaster.NU_ITEM_ATTRIBUTE, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute2.ToString()), out errorMsg);
                inp_iteminfo.SDAttribute.Attribute3.id = GetID(apiData, LANRERIAMenuMaster.NU_ITEM_ATTRIBUTE, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute3.ToString()), out errorMsg);
                inp_iteminfo.SDAttribute.Attribute4.id = GetID(apiData, LANRERIAMenuMaster.NU_ITEM_ATTRIBUTE, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute4.ToString()), out errorMsg);
                inp_iteminfo.SDAttribute.Attribute5.id = GetID(apiData, LANRERIAMenuMaster.NU_ITEM_ATTRIBUTE, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute5.ToString()), out errorMsg);
                inp_iteminfo.SDAttribute.Attribute6.id = GetID(apiData, LANRERIAMenuMaster.NU_ITEM_ATTRIBUTE, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute6.ToString()), out errorMsg);
                inp_iteminfo.SDAttribute.Attribute7.id = GetID(apiData, LANRERIAMenuMaster.NU_ITEM_ATTRIBUTE, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute7.ToString()), out errorMsg);
                inp_iteminfo.SDAttribute.Attribute8.id = GetID(apiData, LANRERIAMenuMaster.NU_ITEM_ATTRIBUTE, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute8.ToString()), out errorMsg);
                inp_iteminfo.SDAttribute.Attribute9.id = GetID(apiData, LANRERIAMenuMaster.NU_ITEM_ATTRIBUTE, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute9.ToString()), out errorMsg);
                inp_iteminfo.SDAttribute.Attribute10.id = GetID(apiData, LANRERIAMenuMaster.NU_ITEM_ATTRIBUTE, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.ItemAttribute10.ToString()), out errorMsg);
                inp_iteminfo.UPCID = GetID(apiData, LANRERIAMenuMaster.NL_ITEM, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.UPC.ToString()), out errorMsg);
                // The item warehouse is read from each row, while the header warehouse came only
                // from the first row of the voucher.
                inp_iteminfo.WarehouseID = GetID(apiData, LANRERIAMenuMaster.NU_GODOWN, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Warehouse.ToString()), out errorMsg);
                                
                // The line is priced as a taxable purchase using the voucher header's conversion
                // rate; a null detail or any error text fails only this row.
                LANRERIAWebDocItemDetail detinfo = GetItemDetail(apiData, vtype, dr, dicExcelColumnMapping, billsetup_type, docsetup,inp_iteminfo, InvoiceType.TaxablePurchase, dicInput[vno].ConvRate, 0, 0, out errorMsg);
                if (detinfo == null || !String.IsNullOrWhiteSpace(errorMsg)) { LANRERIAWebGenericFunction.AddInFail(dtFailed, i, vno, "Error in Item Detail: " + errorMsg); continue; }

                // Only charges mapped on DISCOUNT or GROSS are rolled up from the lines. For
                // example, a header GROSS charge of 10 with lines of 5 and 7 ends at 22, while
                // charges mapped any other way keep the header value.
                foreach(LANRERIAMiscCharges mcharge in billsetup_type.Keys)
                {
                    if(billsetup_type[mcharge].RateMappingOn== LANRERIABillSetupRateMapping.DISCOUNT || billsetup_type[mcharge].RateMappingOn == LANRERIABillSetupRateMapping.GROSS)
                    {
                        dicInput[vno].BillingInfo.SetAmount(mcharge,dicInput[vno].BillingInfo.GetAmount(mcharge)+ detinfo.BillingInfo.GetAmount(mcharge));
                    }
                }
                // Sale value and claimed amount are always summed across every accepted line of
                // the voucher.
                dicInput[vno].BillingInfo.SaleValue += detinfo.BillingInfo.SaleValue;
                dicInput[vno].BillingInfo.ClaimedAmount += detinfo.BillingInfo.ClaimedAmount;

                dicInput[vno].Detail.Add( detinfo);               

            }
            // Numbering and saving happen only after every row is read, so each voucher is saved
            // once with all of its accepted lines.
            foreach (string vno in dicInput.Keys)
            {
                // The numbering input is built from the header values taken from the voucher's
                // first row, with no counter.
                LANRERIAWebGetAutoDocumentNumberInputInfo num_input = new LANRERIAWebGetAutoDocumentNumberInputInfo();
                num_input.BranchID = dicInput[vno].CommonInfo.Branch.id;
                num_input.BrandID = dicInput[vno].Brand.id;
                num_input.CounterID = "";
                num_input.DivisionID = dicInput[vno].CommonInfo.Division.id;
                num_input.GodownID = dicInput[vno].Godown.id;
                num_input.ManualPrefix = dicInput[vno].CommonInfo.VNo.Prefix;
                num_input.ManualSuffix = dicInput[vno].CommonInfo.VNo.Suffix;
                num_input.ManualNo = dicInput[vno].CommonInfo.VNo.Num;
                num_input.PartyID = dicInput[vno].Party.id;
                num_input.VoucherDate = dicInput[vno].CommonInfo.VDate;
                num_input.VoucherType = vtype;
                // The generated prefix, number and suffix overwrite the header's voucher number,
                // so the saved voucher carries the generated number rather than the sheet's key.
                LANRERIAWebVoucherNumberInfo vnoinfo = LANRERIAWebVoucherNumberingSystem.GenerateVoucher_Prefix_VNo_Suffix(apiData, num_input, out errorMsg);
                dicInput[vno].CommonInfo.VNo.CopyFrom( vnoinfo);

                // Inventory financials are posted only when the document setup says YES for
                // PostFinancialsForInventory.
                ExecResult = FWDataFunctions.SaveUpdate_InterBranch(apiData, dicInput[vno], docsetup.PostFinancialsForInventory == LANRERIAYesNo.YES); ;                

                // A failed or null save records the voucher under its generated combined number
                // and moves on; the other vouchers are still saved.
                if (ExecResult == null || ExecResult.ReturnCode != LANRERIAServiceError.OK)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, 1, dicInput[vno].CommonInfo.VNo.CombineVoucherNumber, ExecResult == null ? "Error" : ExecResult.Message);                   
                    continue;
                }
                else
                {
                    // Counts vouchers, not rows, so a voucher built from five rows adds one.
                    success_count++;
                }
            }

            // The failure table is attached to the last save result, which may be a failure even
            // when earlier vouchers saved.
            if (ExecResult == null) { ExecResult = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, "Error"); }
            ExecResult.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtFailed);
            return LANRERIAWebGenericFunction.ReturnOK(ExecResult);

        }

      
    }


}
