/*
 * Turns rows of an imported DataTable into material receipt/issue vouchers and saves each one,
 * returning the rows that failed as JSON. Rows are grouped by the column mapped to "VoucherNo".
 * The first good row of each voucher number supplies the header, and every row adds one item line.
 * The rows pass through one loop that builds all vouchers in a dictionary, then a second loop
 * numbers and saves each voucher. Rejected rows are written to dtFailed, and saved vouchers are
 * counted in success_count through the ref parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANRERIAIntUtility;
using System.Web;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SyreZa
{
    internal static partial class FWImportFunction
    {

        /// <summary>
        /// dicExcelColumnMapping maps logical field names such as "VoucherNo", "Party" or
        /// "ItemName" to column names in dtData. success_count is only increased here, never reset,
        /// so a caller can add up counts over several imports. dtFailed collects one entry per
        /// rejected row or voucher.
        /// </summary>
        internal static LANRERIAIntUtility.LANRERIAServiceRetObject Import_MaterialReceiptIssue(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster vtype, Dictionary<string, string> dicExcelColumnMapping, DataTable dtData, ref int success_count, DataTable dtFailed)
        {
            string spError = "";
            // The company setup lookups run before any row is read. When either one reports an
            // error, the import stops with that message and no row is processed or recorded as
            // failed.
            LANRERIAIntUtility.FCANCompanyDivisionSetup companyDivSetup = SyreZa.LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out spError);
            if (!string.IsNullOrWhiteSpace(spError))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.NONE, spError));
            }
            LANRERIAIntUtility.FCANCompanyInfo companyInfo = SyreZa.LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out spError);
            if (!string.IsNullOrWhiteSpace(spError))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.NONE, spError));
            }
            // The voucher number is the grouping key, so the import cannot start unless the
            // mapping names it and the table really has that column.
            if (!dicExcelColumnMapping.ContainsKey("VoucherNo"))
            {
                return new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.ExcelParameters, "VoucherNo Column Not Defined in Format Mapping");
            }
            if (!dtData.Columns.Contains(dicExcelColumnMapping["VoucherNo"]))
                return new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.ExcelParameters, "VoucherNo not exist ");

            // This placeholder is what gets returned, with the failure JSON attached, when no
            // voucher reaches the save step. That happens when dtData is empty or every row fails.
            LANRERIAIntUtility.LANRERIAServiceRetObject retrun_val = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.NONE, "Error");
            // Keyed by the VoucherNo text from the sheet. Insertion order decides the order in
            // which the vouchers are numbered and saved in the second loop.
            Dictionary<string, LANRERIAIntUtility.LANRERIAWebMaterialReceiptIssueInfo> VouchersNoInvoice = new Dictionary<string, LANRERIAIntUtility.LANRERIAWebMaterialReceiptIssueInfo>();

            Dictionary<LANRERIAIntUtility.LANRERIAMiscCharges, FCANBillingSetupRow> dicBillingSetups = SyreZa.LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, vtype, out spError);
            LANRERIAIntUtility.FCANDocumentSetupForUse documentSetup = SyreZa.LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, vtype, out spError);
            LANRERIAIntUtility.LANRERIAWebDocumentNumberingSetupInfo number_setup = LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, vtype, out spError);
            // When no numbering setup is found, a default instance is built so the import can
            // still go on.
            if (number_setup == null)
            {
                number_setup = new LANRERIAWebDocumentNumberingSetupInfo(true);
            }
            // First pass: validate each row, create the voucher header on the first usable row of
            // each voucher number, and append the row's item. A row that fails is skipped with
            // continue and does not stop the other rows.
            for (int i = 0; i < dtData.Rows.Count; i++)
            {
                // Only null and DBNull count as blank here. Such rows are recorded with an empty
                // voucher number because there is none to report.
                if (((DataRow)dtData.Rows[i])[dicExcelColumnMapping["VoucherNo"]] == null || ((DataRow)dtData.Rows[i])[dicExcelColumnMapping["VoucherNo"]] is DBNull)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, i, "", "VoucherNo cannot be left blank");
                    continue;
                }
                string VoucherNo = LANRERIAIntUtility.LANRERIAConvert.ToString(((DataRow)dtData.Rows[i])[dicExcelColumnMapping["VoucherNo"]]);
                // Header fields are read only from the first row of a voucher number. For example,
                // with rows "V1","V1","V2", row 0 builds V1's header, row 1 only adds an item to
                // V1, and row 2 starts V2.
                if (!VouchersNoInvoice.ContainsKey(VoucherNo))
                {
                    LANRERIAWebMaterialReceiptIssueInfo inv = new LANRERIAWebMaterialReceiptIssueInfo();
                    inv.SetDefaultValuesAndCleanData();

                    // Each voucher gets a fresh GUID and is marked as new, so every save creates a
                    // record and does not update an existing one.
                    inv.CommonInfo.ID = System.Guid.NewGuid().ToString();
                    inv.CommonInfo.VType = vtype;
                    inv.CommonInfo.NewMode = true;
                    string HeaderErr = "";
                    // Each master lookup adds its error text plus a space to HeaderErr. For
                    // example, a failed Branch with clean Brand and Warehouse gives "X   ", which
                    // the Trim on the Party line turns into "X".
                    inv.CommonInfo.Branch.id = GetID(apiData, LANRERIAMenuMaster.Branch_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "Branch"), out spError); HeaderErr += spError + " ";
                    inv.Brand.id = GetID(apiData, LANRERIAMenuMaster.FCBrand, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "Brand"), out spError); HeaderErr += spError + " ";
                    inv.CommonInfo.Division.id = apiData.division_id;
                    inv.Godown.id = GetID(apiData, LANRERIAMenuMaster.Godown_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.Warehouse.ToString()), out spError); HeaderErr += spError + " ";
                    // spError is rebuilt from the collected text so that the Party error and the
                    // earlier lookup errors are checked together in the test below.
                    inv.Party.id = GetID(apiData, LANRERIAMenuMaster.LedgerType_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "Party"), out spError); spError = (HeaderErr + spError).Trim();
                    // spError holds the Party lookup's result with the Branch, Brand and
                    // Warehouse lookups' errors, and any of them rejects the voucher here.
                    if (!string.IsNullOrWhiteSpace(spError))
                    {
                        // The voucher is not added to the dictionary, so a later row with the same
                        // voucher number tries to build the header again from its own values.
                        LANRERIAWebGenericFunction.AddInFail(dtFailed, i, VoucherNo, "Error in Party Creation: " + spError);
                        continue;
                    }
                    // From here on, each lookup overwrites spError, and none of these results is
                    // checked. An unresolved optional master only leaves that id at whatever GetID
                    // returned.
                    inv.SubParty.id = GetID(apiData, LANRERIAMenuMaster.LedgerSubType_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "SubParty"), out spError);
                    // Dates are read as strings, parsed, and formatted again, so they reach the
                    // voucher in the format LANRERIAConvert produces.
                    inv.CommonInfo.VDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "Date")));
                    inv.CommonInfo.VNo.Prefix = GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "Prefix");
                    inv.CommonInfo.VNo.Suffix = GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "Suffix");
                    // These manual prefix, suffix and number values go to the numbering service
                    // later in the save loop, which makes the final voucher number.
                    inv.CommonInfo.VNo.Num = LANRERIAIntUtility.LANRERIAConvert.ToInt32(GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "VNo"));
                    inv.CommonInfo.Classification.id = GetID(apiData, LANRERIAMenuMaster.EntryClassification, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "ClassificationCode"), out spError);
                    inv.CommonInfo.ReferenceNo = GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "PartyRefNo");
                    inv.CommonInfo.ReferenceDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "PartyRefDate")));
                    inv.ToGodown.id = GetID(apiData, LANRERIAMenuMaster.Godown_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "ToWarehouse"), out spError);
                    inv.Currency.id = GetID(apiData, LANRERIAMenuMaster.Currency_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "Currency"), out spError);
                    inv.ConvRate = LANRERIAIntUtility.LANRERIAConvert.ToDouble(GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "ConvRate"));
                    inv.ToBranch.id = GetID(apiData, LANRERIAMenuMaster.Branch_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "ToBranch"), out spError);
                    // Issue mode and parent document are fixed values, not read from the sheet.
                    inv.IssueMode = LANRERIAIntUtility.LANRERIAMaterialIssueMode.MIN;
                    inv.ParentDocumentOnUI = LANRERIAMenuMaster.NONE;
                    inv.Employee.id = GetID(apiData, LANRERIAMenuMaster.Employee_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "LedgerAttributeEmployee"), out spError);
                    // The sheet must hold the numeric value of the material type. The parsed
                    // integer is cast straight to the enum.
                    inv.MaterialType = (LANRERIAIntUtility.LANRERIAMaterialType)LANRERIAIntUtility.LANRERIAConvert.ToInt32(GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "MaterialType"));
                    inv.ReturnableDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "ReturnDate")));
                    inv.CartonNo = "";
                    inv.IssueToID = "";
                    inv.MobileProductionInfo = null;
                    inv.LogisticInfo.Transporter.id = GetID(apiData, LANRERIAMenuMaster.Transporter, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "TransporterName"), out spError);
                    inv.LogisticInfo.TransporterRecpNo = GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "TransporterRecpNo");
                    inv.LogisticInfo.TransporterRecpDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "TransporterRecpDate")));
                    inv.LogisticInfo.Destination = GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "Destination");
                    inv.LogisticInfo.Vehicle = GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "VehicleNo");
                    inv.LogisticInfo.TimeOfInvoice = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "TimeOfPreparation")));
                    inv.LogisticInfo.TimeOfRemoval = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "TimeOfRemoval")));

                    // Document-level user fields and the posting attributes below also come only
                    // from the header row.
                    inv.DocumentUDF = GetDocumentUDF(((DataRow)dtData.Rows[i]), dicExcelColumnMapping);
                    inv.CommonInfo.Narration = GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "FooterNarration");
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute1.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "LedgerAttribute1"), out spError);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute2.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "LedgerAttribute2"), out spError);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute3.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "LedgerAttribute3"), out spError);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute4.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "LedgerAttribute4"), out spError);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute5.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "LedgerAttribute5"), out spError);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute6.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "LedgerAttribute6"), out spError);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute7.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "LedgerAttribute7"), out spError);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute8.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "LedgerAttribute8"), out spError);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute9.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "LedgerAttribute9"), out spError);
                    inv.CommonInfo.PostingGLLedgerAttributes.Attribute10.id = GetID(apiData, LANRERIAMenuMaster.LedgerAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, "LedgerAttribute10"), out spError);
                    // A voucher is stored only after its required header lookups succeed, so every
                    // later access through VouchersNoInvoice[VoucherNo] in this loop finds an
                    // entry.
                    VouchersNoInvoice.Add(VoucherNo, inv);
                }
                // The item lookup context uses the stored voucher's branch, brand, currency, party
                // and date, not the current row's header columns.
                LANRERIAInputFor_GetItemInfo input = new LANRERIAInputFor_GetItemInfo();
                input.BranchID = VouchersNoInvoice[VoucherNo].CommonInfo.Branch.id;
                input.BrandID = VouchersNoInvoice[VoucherNo].Brand.id;
                input.CurrencyID = VouchersNoInvoice[VoucherNo].Currency.id;
                input.DiscountCategoryID = "";
                input.DivisionID = apiData.division_id;
                input.PartyID = VouchersNoInvoice[VoucherNo].Party.id;
                input.SubPartyID = VouchersNoInvoice[VoucherNo].SubParty.id;
                input.EffectiveFrom = VouchersNoInvoice[VoucherNo].CommonInfo.VDate;
                input.EntryType = vtype;
                input.ItemID = GetID(apiData, LANRERIAMenuMaster.Item_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemName.ToString()), out spError);
                // The item is the one lookup on the line whose result is checked: an id that is
                // not a valid GUID rejects the row with no voucher number attached.
                if (!LANRERIAIntUtility.LANRERIAValidateData.IsValidGUID(input.ItemID))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, i, "", "Item Not Proper"); continue;
                }
                // Sub-item, attributes, UPC and warehouse are optional. Their lookup errors are
                // overwritten and never checked.
                input.SubItemID = GetID(apiData, LANRERIAMenuMaster.Item_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.LocalItemCode.ToString()), out spError); ;
                input.SDAttribute.Attribute1.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.MainItemAttribute1.ToString()), out spError);
                input.SDAttribute.Attribute2.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.MainItemAttribute2.ToString()), out spError);
                input.SDAttribute.Attribute3.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.MainItemAttribute3.ToString()), out spError);
                input.SDAttribute.Attribute4.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.MainItemAttribute4.ToString()), out spError);
                input.SDAttribute.Attribute5.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.MainItemAttribute5.ToString()), out spError);
                input.SDAttribute.Attribute6.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.MainItemAttribute6.ToString()), out spError);
                input.SDAttribute.Attribute7.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.MainItemAttribute7.ToString()), out spError);
                input.SDAttribute.Attribute8.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.MainItemAttribute8.ToString()), out spError);
                input.SDAttribute.Attribute9.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.MainItemAttribute9.ToString()), out spError);
                input.SDAttribute.Attribute10.id = GetID(apiData, LANRERIAMenuMaster.SDAttribute_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.MainItemAttribute10.ToString()), out spError);
                input.UPCID = GetID(apiData, LANRERIAMenuMaster.Item_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.UPC.ToString()), out spError); ;
                input.WarehouseID = GetID(apiData, LANRERIAMenuMaster.Godown_Master, GetValue(((DataRow)dtData.Rows[i]), dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.Warehouse.ToString()), out spError);

                // Line details are built as a regular invoice line, using the voucher's conversion
                // rate and the document setup loaded earlier.
                LANRERIAWebDocItemMaterialDetail item = GetItemMaterialDetail(apiData, vtype, ((DataRow)dtData.Rows[i]), dicExcelColumnMapping, documentSetup, input, LANRERIAIntUtility.InvoiceType.RegularInvoice, VouchersNoInvoice[VoucherNo].ConvRate, 0, out spError);
                // A missing detail or any error text rejects only this row. The voucher stays in
                // the dictionary and keeps its other lines.
                if (item == null || !string.IsNullOrWhiteSpace(spError))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, i, VoucherNo, "Error in Item Detail: " + spError);
                    continue;
                }

                // A voucher whose item rows all failed stays in the dictionary with no lines and
                // still goes to the save loop.
                VouchersNoInvoice[VoucherNo].Detail.Add(item);
            }
            // Second pass: each grouped voucher gets its number and is saved on its own, so one
            // failed save does not stop the others.
            foreach (string kk in VouchersNoInvoice.Keys)
            {
                LANRERIAIntUtility.LANRERIAWebGetAutoDocumentNumberInputInfo number_input = new LANRERIAIntUtility.LANRERIAWebGetAutoDocumentNumberInputInfo();
                number_input.BranchID = VouchersNoInvoice[kk].CommonInfo.Branch.id;
                number_input.BrandID = VouchersNoInvoice[kk].Brand.id;
                number_input.CounterID = "";
                number_input.DivisionID = VouchersNoInvoice[kk].CommonInfo.Division.id;
                number_input.GodownID = VouchersNoInvoice[kk].Godown.id;
                // The manual prefix, suffix and number taken from the sheet are inputs here,
                // together with branch, godown, party and date.
                number_input.ManualPrefix = VouchersNoInvoice[kk].CommonInfo.VNo.Prefix;
                number_input.ManualSuffix = VouchersNoInvoice[kk].CommonInfo.VNo.Suffix;
                number_input.ManualNo = VouchersNoInvoice[kk].CommonInfo.VNo.Num;
                number_input.PartyID = VouchersNoInvoice[kk].Party.id;
                number_input.VoucherDate = VouchersNoInvoice[kk].CommonInfo.VDate;
                number_input.VoucherType = vtype;

                LANRERIAIntUtility.LANRERIAWebVoucherNumberInfo voucher_number_auto = LANRERIAWebVoucherNumberingSystem.GenerateVoucher_Prefix_VNo_Suffix(apiData, number_input, out spError);
                // The generated number replaces the voucher's VNo parts. The error output of the
                // generator is not examined before the save.
                VouchersNoInvoice[kk].CommonInfo.VNo.CopyFrom(voucher_number_auto);
                // Financial postings are asked for only when the document setup says Yes. A null
                // result from the save is turned into an Error object, so the ReturnCode and
                // Message read below always exist.
                retrun_val = SyreZa.FWDataFunctions.SaveUpdate_MaterialReceiptIssue(apiData, VouchersNoInvoice[kk], documentSetup.PostFinancialsForInventory == LANRERIAIntUtility.LANRERIAYesNo.Yes ? true : false) ?? new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
                // Only the SusscesFullySave code counts as success. Any other code sends the
                // voucher to dtFailed under its combined voucher number, with the message from the
                // save.
                if (retrun_val != null && retrun_val.ReturnCode == LANRERIAIntUtility.LANRERIAServiceError.SusscesFullySave)
                {
                    success_count += 1;
                }
                else
                {
                    // For failed saves the fixed value 1 is passed in the row-index position, with
                    // the generated voucher number identifying the voucher.
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, 1, VouchersNoInvoice[kk].CommonInfo.VNo.CombineVoucherNumber, retrun_val.Message);
                }
            }
            // retrun_val holds the result of the last voucher saved, or the placeholder if none
            // was saved. All failures from both passes are attached to it.
            retrun_val.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(dtFailed);
            return SyreZa.LANRERIAWebGenericFunction.ReturnOK(retrun_val);
        }

    }
}
