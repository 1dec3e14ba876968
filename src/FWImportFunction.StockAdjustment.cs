/*
 * Imports spreadsheet rows as stock adjustment documents, grouping rows that share a VoucherNo
 * into one document. The first row seen for a voucher number supplies the header fields, and each
 * accepted row adds one item detail line. Only after every row has been read does each grouped
 * document get a voucher number from the numbering system and get saved. Row failures and save
 * failures both go into dtFailed, and each saved document increments success_count. The returned
 * object carries dtFailed serialized as JSON.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LANRERIAIntUtility;
using System.Dynamic;
using System.Transactions;

using ComMaster = LANRERIAIntUtility.LANRERIAMenuMaster;

namespace SyreZa
{
    internal static partial class FWImportFunction
    {

        #region Stock Adjustment

        /// <summary>
        /// dicExcelColumnMapping maps logical field names such as "VoucherNo" or "Party" to dtData
        /// column names. Failed rows are appended to dtFailed with their zero-based row index.
        /// success_count is passed by ref and counts saved documents, not rows.
        /// </summary>
        internal static LANRERIAServiceRetObject Import_StockAdjustment(APIExtendedData apiData, LANRERIAMenuMaster vtype, Dictionary<string, string> dicExcelColumnMapping, DataTable dtData, ref int success_count, DataTable dtFailed)
        {
            string error = "";
            // A failed company division setup or company info lookup ends the import before any
            // row is read, returned through ReturnWithQuery.
            FCANCompanyDivisionSetup cds = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out error);

            if (!string.IsNullOrWhiteSpace(error))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CriticalErrorFromServer, error));
            }

            FCANCompanyInfo ci = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out error);
            if (!string.IsNullOrWhiteSpace(error))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CriticalErrorFromServer, error));
            }

            // Both checks must run before the loop, because every row indexes the mapped VoucherNo
            // column. A missing mapping key would throw on the dictionary indexer, and a missing
            // column would throw on the row indexer.
            if (!dicExcelColumnMapping.ContainsKey("VoucherNo"))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.FormatMissing, "VoucherNo Column Not Defined in Format Mapping");
            }
            else if (!dtData.Columns.Contains(dicExcelColumnMapping["VoucherNo"]))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.FormatMissing, "VoucherNo not exist ");
            }

            // This object is returned, with the failure table attached, when dicAdjust ends up
            // empty. Otherwise it holds the last document's save result.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.CriticalErrorFromServer, "Error");

            Dictionary<string, LANRERIAWebMaterialAdjustmentInfo> dicAdjust = new Dictionary<string, LANRERIAWebMaterialAdjustmentInfo>();

            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dicBilling = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, vtype, out error);

            FCANDocumentSetupForUse dsu = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, vtype, out error);

            LANRERIAWebDocumentNumberingSetupInfo gdnSetup = LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, vtype, out error);

            // When no numbering setup is found, a default instance is built with the constructor
            // flag true.
            if (gdnSetup == null)
            {
                gdnSetup = new LANRERIAWebDocumentNumberingSetupInfo(true);
            }

            for (int indData = 0; indData < dtData.Rows.Count; indData++)
            {
                DataRow row = dtData.Rows[indData];

                // Only null and DBNull fail here; a cell holding an empty string passes and
                // becomes its own voucher key.
                if (row[dicExcelColumnMapping["VoucherNo"]] == null || row[dicExcelColumnMapping["VoucherNo"]] == DBNull.Value)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, indData, "", "VoucherNo cannot be left blank");
                    goto enditeration;
                }

                // Rows are grouped by this string whether or not they are adjacent. For example,
                // if rows 0 and 3 hold "A1" and row 1 holds "B2", two documents are built, and A1
                // gets two detail lines.
                string keyName = LANRERIAConvert.ToString(row[dicExcelColumnMapping["VoucherNo"]]);

                // The header is built only from the first row of each voucher; header columns on
                // later rows with the same key are ignored.
                if (!dicAdjust.ContainsKey(keyName))
                {
                    LANRERIAWebMaterialAdjustmentInfo matAdjust = new LANRERIAWebMaterialAdjustmentInfo();

                    matAdjust.SetDefaultValuesAndCleanData();

                    // Each document gets a fresh GUID and is marked new, so the save creates
                    // rather than updates.
                    matAdjust.CommonInfo.ID = System.Guid.NewGuid().ToString();

                    matAdjust.CommonInfo.VType = vtype;

                    matAdjust.CommonInfo.NewMode = true;

                    string HeaderErr = "";
                    // HeaderErr collects each lookup error followed by a space, so after Trim an
                    // all-blank result means every header lookup succeeded.
                    matAdjust.CommonInfo.Branch.id = GetID(apiData, LANRERIAMenuMaster.BranchMaster, GetValue(row, dicExcelColumnMapping, "Branch"), out error); HeaderErr += error + " ";

                    matAdjust.Brand.id = GetID(apiData, ComMaster.Brand, GetValue(row, dicExcelColumnMapping, "Brand"), out error); HeaderErr += error + " ";

                    matAdjust.CommonInfo.Division.id = apiData.division_id;

                    matAdjust.Godown.id = GetID(apiData, LANRERIAMenuMaster.Warehouse, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.Warehouse.ToString()), out error); HeaderErr += error + " ";

                    // error holds the Party lookup's result with the Branch, Brand and Godown
                    // lookups' errors. This check must follow the Party lookup directly, or a
                    // later lookup would overwrite it.
                    matAdjust.Party.id = GetID(apiData, ComMaster.Party, GetValue(row, dicExcelColumnMapping, "Party"), out error); error = (HeaderErr + error).Trim();

                    // Failing here skips dicAdjust.Add, so no header is stored. The next row with
                    // the same voucher number tries to build the header again from its own
                    // columns.
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        LANRERIAWebGenericFunction.AddInFail(dtFailed, indData, keyName, "Error in Party Creation: " + error);
                        goto enditeration;
                    }

                    // Errors from this lookup and from the header lookups after it do not fail the
                    // row; whatever GetID returns is stored as the id.
                    matAdjust.SubParty.id = GetID(apiData, ComMaster.SubParty, GetValue(row, dicExcelColumnMapping, "SubParty"), out error);

                    // The date is stored in the string form from LANRERIAConvert. The item query
                    // reuses it below as EffectiveFrom.
                    matAdjust.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(row, dicExcelColumnMapping, "Date")));

                    matAdjust.CommonInfo.VNo.Prefix = GetValue(row, dicExcelColumnMapping, "Prefix");

                    matAdjust.CommonInfo.VNo.Suffix = GetValue(row, dicExcelColumnMapping, "Suffix");

                    // The sheet's prefix, suffix and number are later sent to the numbering system
                    // as the manual values.
                    matAdjust.CommonInfo.VNo.Num = LANRERIAConvert.ToInt32(GetValue(row, dicExcelColumnMapping, "VNo"));

                    matAdjust.CommonInfo.Classification.id = GetID(apiData, ComMaster.Classification, GetValue(row, dicExcelColumnMapping, "ClassificationCode"), out error);

                    matAdjust.CommonInfo.ReferenceNo = GetValue(row, dicExcelColumnMapping, "PartyRefNo");

                    matAdjust.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(row, dicExcelColumnMapping, "PartyRefDate")));

                    matAdjust.Currency.id = GetID(apiData, ComMaster.Currency, GetValue(row, dicExcelColumnMapping, "Currency"), out error);

                    // This rate is passed to GetItemMaterialDetail for every line of the voucher.
                    matAdjust.ConvRate = LANRERIAConvert.ToDouble(GetValue(row, dicExcelColumnMapping, "ConvRate"));

                    matAdjust.DocumentUDF = GetDocumentUDF(row, dicExcelColumnMapping);

                    matAdjust.CommonInfo.Narration = GetValue(row, dicExcelColumnMapping, "Narration");

                    matAdjust.CommonInfo.PostingGLLedgerAttributes.Attribute1.id = GetID(apiData, ComMaster.LedgerAttribute, GetValue(row, dicExcelColumnMapping, "LedgerAttribute1"), out error);

                    matAdjust.CommonInfo.PostingGLLedgerAttributes.Attribute2.id = GetID(apiData, ComMaster.LedgerAttribute, GetValue(row, dicExcelColumnMapping, "LedgerAttribute2"), out error);

                    matAdjust.CommonInfo.PostingGLLedgerAttributes.Attribute3.id = GetID(apiData, ComMaster.LedgerAttribute, GetValue(row, dicExcelColumnMapping, "LedgerAttribute3"), out error);

                    matAdjust.CommonInfo.PostingGLLedgerAttributes.Attribute4.id = GetID(apiData, ComMaster.LedgerAttribute, GetValue(row, dicExcelColumnMapping, "LedgerAttribute4"), out error);

                    matAdjust.CommonInfo.PostingGLLedgerAttributes.Attribute5.id = GetID(apiData, ComMaster.LedgerAttribute, GetValue(row, dicExcelColumnMapping, "LedgerAttribute5"), out error);

                    matAdjust.CommonInfo.PostingGLLedgerAttributes.Attribute6.id = GetID(apiData, ComMaster.LedgerAttribute, GetValue(row, dicExcelColumnMapping, "LedgerAttribute6"), out error);

                    matAdjust.CommonInfo.PostingGLLedgerAttributes.Attribute7.id = GetID(apiData, ComMaster.LedgerAttribute, GetValue(row, dicExcelColumnMapping, "LedgerAttribute7"), out error);

                    matAdjust.CommonInfo.PostingGLLedgerAttributes.Attribute8.id = GetID(apiData, ComMaster.LedgerAttribute, GetValue(row, dicExcelColumnMapping, "LedgerAttribute8"), out error);

                    matAdjust.CommonInfo.PostingGLLedgerAttributes.Attribute9.id = GetID(apiData, ComMaster.LedgerAttribute, GetValue(row, dicExcelColumnMapping, "LedgerAttribute9"), out error);

                    matAdjust.CommonInfo.PostingGLLedgerAttributes.Attribute10.id = GetID(apiData, ComMaster.LedgerAttribute, GetValue(row, dicExcelColumnMapping, "LedgerAttribute10"), out error);

                    dicAdjust.Add(keyName, matAdjust);
                }

                // The item query is filled from the stored header, so all lines of one voucher
                // share its branch, brand, currency, party, sub-party and date.
                LANRERIAInputFor_GetItemInfo query = new LANRERIAInputFor_GetItemInfo();

                query.BranchID = dicAdjust[keyName].CommonInfo.Branch.id;

                query.BrandID = dicAdjust[keyName].Brand.id;

                query.CurrencyID = dicAdjust[keyName].Currency.id;

                query.DiscountCategoryID = "";

                query.DivisionID = apiData.division_id;

                query.PartyID = dicAdjust[keyName].Party.id;

                query.SubPartyID = dicAdjust[keyName].SubParty.id;

                query.EffectiveFrom = dicAdjust[keyName].CommonInfo.VDate;

                query.EntryType = vtype;

                // The item id is the only line field whose lookup can fail the row. Its failure
                // entry carries an empty key instead of the voucher number.
                query.ItemID = GetID(apiData, ComMaster.QuickMaterial, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.Item.ToString()), out error);

                if (!LANRERIAValidateData.IsValidGUID(query.ItemID))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, indData, "", "Item Not Proper");

                    goto enditeration;
                }

                query.SubItemID = GetID(apiData, ComMaster.QuickMaterial, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.SubItem.ToString()), out error);

                query.SDAttribute.Attribute1.id = GetID(apiData, ComMaster.ItemAttribute, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.SDAttribute1.ToString()), out error);

                query.SDAttribute.Attribute2.id = GetID(apiData, ComMaster.ItemAttribute, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.SDAttribute2.ToString()), out error);

                query.SDAttribute.Attribute3.id = GetID(apiData, ComMaster.ItemAttribute, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.SDAttribute3.ToString()), out error);

                query.SDAttribute.Attribute4.id = GetID(apiData, ComMaster.ItemAttribute, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.SDAttribute4.ToString()), out error);

                query.SDAttribute.Attribute5.id = GetID(apiData, ComMaster.ItemAttribute, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.SDAttribute5.ToString()), out error);

                query.SDAttribute.Attribute6.id = GetID(apiData, ComMaster.ItemAttribute, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.SDAttribute6.ToString()), out error);

                query.SDAttribute.Attribute7.id = GetID(apiData, ComMaster.ItemAttribute, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.SDAttribute7.ToString()), out error);

                query.SDAttribute.Attribute8.id = GetID(apiData, ComMaster.ItemAttribute, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.SDAttribute8.ToString()), out error);

                query.SDAttribute.Attribute9.id = GetID(apiData, ComMaster.ItemAttribute, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.SDAttribute9.ToString()), out error);

                query.SDAttribute.Attribute10.id = GetID(apiData, ComMaster.ItemAttribute, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.SDAttribute10.ToString()), out error);

                query.UPCID = GetID(apiData, LANRERIAMenuMaster.QuickMaterial, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.UPC.ToString()), out error);

                // The warehouse is looked up per row, while the header Godown came from the first
                // row of the voucher.
                query.WarehouseID = GetID(apiData, LANRERIAMenuMaster.Warehouse, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.Warehouse.ToString()), out error);

                // A null detail or any error text fails only this row; lines already added to the
                // voucher stay.
                LANRERIAWebDocItemMaterialDetail row_data = GetItemMaterialDetail(apiData, vtype, row, dicExcelColumnMapping, dsu, query, InvoiceType.None, dicAdjust[keyName].ConvRate,  0, out error);
                if (row_data == null || !string.IsNullOrWhiteSpace(error))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, indData, keyName, "Error in Item Detail: " + error);
                    goto enditeration;
                }

                // A voucher whose header was stored but all of whose rows failed later keeps an
                // empty Detail list. It is still numbered and saved below.
                dicAdjust[keyName].Detail.Add(row_data);

            // Every skipped row jumps here, so the label works as the loop's continue.
            enditeration:

                continue;
            }

            // Numbering and saving run only after all rows are read, so each document includes
            // every accepted row with its voucher number.
            foreach (string keyName in dicAdjust.Keys)
            {
                LANRERIAWebGetAutoDocumentNumberInputInfo queryDocNo = new LANRERIAWebGetAutoDocumentNumberInputInfo();

                queryDocNo.BranchID = dicAdjust[keyName].CommonInfo.Branch.id;

                queryDocNo.BrandID = dicAdjust[keyName].Brand.id;

                queryDocNo.CounterID = "";

                queryDocNo.DivisionID = dicAdjust[keyName].CommonInfo.Division.id;

                queryDocNo.GodownID = dicAdjust[keyName].Godown.id;

                queryDocNo.ManualPrefix = dicAdjust[keyName].CommonInfo.VNo.Prefix;

                queryDocNo.ManualSuffix = dicAdjust[keyName].CommonInfo.VNo.Suffix;

                queryDocNo.ManualNo = dicAdjust[keyName].CommonInfo.VNo.Num;

                queryDocNo.PartyID = dicAdjust[keyName].Party.id;

                queryDocNo.VoucherDate = dicAdjust[keyName].CommonInfo.VDate;

                queryDocNo.VoucherType = vtype;

                // The generated number is copied onto the document's VNo before saving. The save
                // and any failure entry then use that number rather than the sheet's values.
                LANRERIAWebVoucherNumberInfo vouNo = LANRERIAWebVoucherNumberingSystem.GenerateVoucher_Prefix_VNo_Suffix(apiData, queryDocNo, out error);

                dicAdjust[keyName].CommonInfo.VNo.CopyFrom(vouNo);

                // The flag passed to the save is true only when the document setup's
                // PostFinancialsForInventory is Yes.
                retObj = FWDataFunctions.SaveUpdate_MaterialAdjustment(apiData, dicAdjust[keyName], dsu.PostFinancialsForInventory == LANRERIAYesNo.Yes);

                // A null result is replaced with a generic critical error so that its Message can
                // be written to the failure table.
                if (retObj == null || retObj.ReturnCode !=  LANRERIAServiceError.RecordSaved)
                {
                    if (retObj == null)
                    {
                        retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.CriticalErrorFromServer, "Error");
                    }

                    // Save failures are recorded with the fixed row index 1 and identified by the
                    // combined voucher number rather than a sheet row.
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, 1, dicAdjust[keyName].CommonInfo.VNo.CombineVoucherNumber, retObj.Message);
                }
                else
                    success_count++;

            }

            // The failure table now holds both row-level and save-level failures, and it
            // overwrites any JsonDataTable on the last save result.
            retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtFailed);

            // The call is wrapped with ReturnOK even when some rows or documents failed. Callers
            // learn the outcome from success_count and the failure JSON.
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }


        #endregion
    }
}
