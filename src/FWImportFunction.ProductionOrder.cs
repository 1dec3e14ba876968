/*
 * Imports production orders from the rows of a DataTable, using a column mapping, in two passes.
 * The first pass groups rows by their VoucherNo cell. It builds one order header from the first
 * row of each group whose header lookups succeed, then adds one item line per row through
 * GetItemDetail. The second pass generates a voucher number for each order, saves it and counts
 * the successes. Every rejected row or failed save is written to dtFailed, which is serialized
 * into the returned object.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SyreZa
{
    static partial class FWImportFunction
    {
        #region ProductionOrder
        /// <summary>
        /// dicExcelColumnMapping maps a logical field name such as "VoucherNo" to a column name in
        /// dtData. success_count is passed by ref and only incremented, so it adds to whatever
        /// value the caller passes in. dtFailed collects one entry per rejected row or failed save.
        /// </summary>
        internal static LANRERIAIntUtility.LANRERIAServiceRetObject Import_ProductionOrder(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster vtype, Dictionary<string, string> dicExcelColumnMapping, DataTable dtData, ref int success_count, DataTable dtFailed)
        {
            string error_String = "";
            // The company division setup and the company info are read before any row is touched.
            // A non-blank error from either returns at once through ReturnWithQuery, and nothing
            // is imported.
            LANRERIAIntUtility.FCANCompanyDivisionSetup fcanCDS = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out error_String);
            if (!string.IsNullOrWhiteSpace(error_String)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.JSON_Conversion_Error, error_String)); }

            LANRERIAIntUtility.FCANCompanyInfo lanreriaCompI = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out error_String);
            if (!string.IsNullOrWhiteSpace(error_String)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.JSON_Conversion_Error, error_String)); }

            // Grouping depends on the VoucherNo column. Its mapping entry and the mapped column
            // must both exist, or the import stops here with a DataBase_ConvertToInfo_Error. Other
            // fields are read through GetValue and are not checked up front.
            if (!dicExcelColumnMapping.ContainsKey("VoucherNo")) { return new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataBase_ConvertToInfo_Error, "VoucherNo Column Not Defined in Format Mapping"); }
            if (!dtData.Columns.Contains(dicExcelColumnMapping["VoucherNo"])) { return new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataBase_ConvertToInfo_Error, "VoucherNo not exist "); }

            // retOB starts as an error object. If no voucher group reaches the save loop, this
            // "Error" object is the one that gets the failed-row JSON and is returned.
            LANRERIAIntUtility.LANRERIAServiceRetObject retOB = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.JSON_Conversion_Error, "Error");

            // Keyed by the voucher number text. Each key owns one order, and every accepted row
            // with that key adds a line to that order.
            Dictionary<string, LANRERIAIntUtility.LANRERIAWebProductionOrderInfo> dicVoucherNoProductionOrderInfo = new Dictionary<string, LANRERIAIntUtility.LANRERIAWebProductionOrderInfo>();

            // The billing setup and document setup are fetched once for the given vtype. They are
            // then shared by every GetItemDetail call in the row loop.
            Dictionary<LANRERIAIntUtility.LANRERIAMiscCharges, LANRERIAIntUtility.FCANBillingSetupRow> dicApplicableBillingSetup = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, vtype, out error_String);
            LANRERIAIntUtility.FCANDocumentSetupForUse docSetupForUse = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, vtype, out error_String);
            LANRERIAIntUtility.LANRERIAWebDocumentNumberingSetupInfo docNumberingSetup = LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, vtype, out error_String);
            // When no numbering setup comes back, one is built with the true flag so that
            // docNumberingSetup is never null afterwards.
            if (docNumberingSetup == null)
            {
                docNumberingSetup = new LANRERIAIntUtility.LANRERIAWebDocumentNumberingSetupInfo(true);
            }


            // int_RowNumber is the zero-based index into dtData.Rows, and it is the number that
            // AddInFail records for row-level failures.
            for (int int_RowNumber = 0; int_RowNumber < dtData.Rows.Count; int_RowNumber++)
            {
                DataRow dr = dtData.Rows[int_RowNumber];
                // Only a null or DBNull cell is rejected here. A cell holding an empty string
                // still passes and becomes a voucher key of its own.
                if (dr[dicExcelColumnMapping["VoucherNo"]] == null || dr[dicExcelColumnMapping["VoucherNo"]] == DBNull.Value)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, int_RowNumber, "", "VoucherNo cannot be left blank");
                    continue;
                }
                string salesInVoucherNumber = LANRERIAIntUtility.LANRERIAConvert.ToString(dr[dicExcelColumnMapping["VoucherNo"]]);

                // Only the first row of a voucher group that gets past the header lookups builds
                // the header. Later rows with the same number reuse that header, and their own
                // header columns are ignored. For example, rows 0 and 1 with "A" and row 2 with
                // "B" give two orders, and order A has two lines.
                if (!dicVoucherNoProductionOrderInfo.ContainsKey(salesInVoucherNumber))
                {
                    LANRERIAIntUtility.LANRERIAWebProductionOrderInfo fcawProductionOrderInfo = new LANRERIAIntUtility.LANRERIAWebProductionOrderInfo();
                    fcawProductionOrderInfo.SetDefaultValuesAndCleanData();
                    // Each order gets a fresh GUID and NewMode true, so the save treats every
                    // imported voucher as a new document.
                    fcawProductionOrderInfo.CommonInfo.ID = Guid.NewGuid().ToString();
                    fcawProductionOrderInfo.CommonInfo.VType = vtype;
                    fcawProductionOrderInfo.CommonInfo.NewMode = true;

                    // HeaderErr collects the Branch, Brand and Godown lookup errors, which are
                    // tested with the Party lookup's.
                    string HeaderErr = "";
                    // Each lookup appends its error plus a space to HeaderErr, so a successful
                    // lookup adds only a space.
                    fcawProductionOrderInfo.CommonInfo.Branch.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Branch, GetValue(dr, dicExcelColumnMapping, "Branch"), out error_String); HeaderErr += error_String + " ";
                    fcawProductionOrderInfo.Brand.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Brand, GetValue(dr, dicExcelColumnMapping, "Brand"), out error_String); HeaderErr += error_String + " ";
                    // The division always comes from apiData, not from the sheet.
                    fcawProductionOrderInfo.CommonInfo.Division.id = apiData.division_id;
                    fcawProductionOrderInfo.Godown.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Godown, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemWarehouseCode.ToString()), out error_String); HeaderErr += error_String + " ";
                    // Worked example: Branch and Godown succeed and Brand fails with "X".
                    // HeaderErr becomes " X  ", the Party lookup adds "", and Trim leaves "X", so
                    // the row fails. When all four lookups succeed, only spaces remain, and Trim
                    // gives an empty string, so the row passes.
                    fcawProductionOrderInfo.Party.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Party, GetValue(dr, dicExcelColumnMapping, "Party"), out error_String); error_String = (HeaderErr + error_String).Trim();
                    // A failed lookup skips the row before the order is added to the
                    // dictionary, so the next row with the same voucher number tries again to
                    // build the header.
                    if(!string.IsNullOrWhiteSpace(error_String))
                    {
                        LANRERIAWebGenericFunction.AddInFail(dtFailed, int_RowNumber, salesInVoucherNumber, "Error in Party Creation: " + error_String);
                        continue;
                    }
                    // From here to the ledger attributes, each lookup's error is not checked.
                    // Every later call that takes out error_String replaces the value, so only the
                    // Item lookup and GetItemDetail errors decide whether a row is rejected.
                    fcawProductionOrderInfo.SubParty.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.SubParty, GetValue(dr, dicExcelColumnMapping, "SubParty"), out error_String);
                    // Dates are parsed from the cell text and formatted back to a string. VDate
                    // later serves as the item-pricing date and the numbering date.
                    fcawProductionOrderInfo.CommonInfo.VDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "Date")));
                    fcawProductionOrderInfo.CommonInfo.VNo.Prefix = GetValue(dr, dicExcelColumnMapping, "Prefix");
                    fcawProductionOrderInfo.CommonInfo.VNo.Suffix = GetValue(dr, dicExcelColumnMapping, "Suffix");
                    // The manual number is converted to an integer. Together with the prefix and
                    // suffix, it is only an input to number generation in the save loop.
                    fcawProductionOrderInfo.CommonInfo.VNo.Num = LANRERIAIntUtility.LANRERIAConvert.ToInt32(GetValue(dr, dicExcelColumnMapping, "VNo"));
                    fcawProductionOrderInfo.CommonInfo.Classification.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Classification, GetValue(dr, dicExcelColumnMapping, "ClassificationCode"), out error_String);
                    fcawProductionOrderInfo.CommonInfo.ReferenceNo = GetValue(dr, dicExcelColumnMapping, "PartyRefNo");
                    fcawProductionOrderInfo.CommonInfo.ReferenceDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "PartyRefDate")));
                    
                    fcawProductionOrderInfo.ConvRate = LANRERIAIntUtility.LANRERIAConvert.ToDouble(GetValue(dr, dicExcelColumnMapping, "ConvRate"));
                    // The order has no field of its own for the order date: it is the reference
                    // date only when the row gives no party reference date.
                    fcawProductionOrderInfo.ParentDocumentOnUI = LANRERIAIntUtility.LANRERIAMenuMaster.EntryLevel;
                    // OrderNo is stored by name, not looked up to an id.
                    fcawProductionOrderInfo.OrderNo.name = GetValue(dr, dicExcelColumnMapping, "OrderNo");
                    if (string.IsNullOrWhiteSpace(fcawProductionOrderInfo.CommonInfo.ReferenceDate)) fcawProductionOrderInfo.CommonInfo.ReferenceDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "OrderDate")));

                    // The transporter is resolved to an id. The other logistic fields are copied
                    // as text or as formatted dates.
                    fcawProductionOrderInfo.LogisticInfo.Transporter.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Transporter, GetValue(dr, dicExcelColumnMapping, "TransporterName"), out error_String);
                    fcawProductionOrderInfo.LogisticInfo.TransporterRecpNo = GetValue(dr, dicExcelColumnMapping, "TransporterRecpNo");
                    fcawProductionOrderInfo.LogisticInfo.TransporterRecpDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "TransporterRecpDate")));
                    fcawProductionOrderInfo.LogisticInfo.Destination = GetValue(dr, dicExcelColumnMapping, "Destination");
                    fcawProductionOrderInfo.LogisticInfo.Vehicle = GetValue(dr, dicExcelColumnMapping, "VehicleNo");
                    fcawProductionOrderInfo.LogisticInfo.TimeOfInvoice = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "TimeOfPreparation")));
                    fcawProductionOrderInfo.LogisticInfo.TimeOfRemoval = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "TimeOfRemoval")));
                    
                    fcawProductionOrderInfo.DocumentUDF = GetDocumentUDF(dr, dicExcelColumnMapping);
                    
                    fcawProductionOrderInfo.CommonInfo.Narration = GetValue(dr, dicExcelColumnMapping, "Narration");
                    // All ten posting ledger attributes are looked up against the Area master,
                    // each from its own LedgerAttribute column.
                    fcawProductionOrderInfo.CommonInfo.PostingGLLedgerAttributes.Attribute1.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Area, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute1"), out error_String);
                    fcawProductionOrderInfo.CommonInfo.PostingGLLedgerAttributes.Attribute2.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Area, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute2"), out error_String);
                    fcawProductionOrderInfo.CommonInfo.PostingGLLedgerAttributes.Attribute3.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Area, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute3"), out error_String);
                    fcawProductionOrderInfo.CommonInfo.PostingGLLedgerAttributes.Attribute4.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Area, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute4"), out error_String);
                    fcawProductionOrderInfo.CommonInfo.PostingGLLedgerAttributes.Attribute5.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Area, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute5"), out error_String);
                    fcawProductionOrderInfo.CommonInfo.PostingGLLedgerAttributes.Attribute6.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Area, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute6"), out error_String);
                    fcawProductionOrderInfo.CommonInfo.PostingGLLedgerAttributes.Attribute7.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Area, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute7"), out error_String);
                    fcawProductionOrderInfo.CommonInfo.PostingGLLedgerAttributes.Attribute8.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Area, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute8"), out error_String);
                    fcawProductionOrderInfo.CommonInfo.PostingGLLedgerAttributes.Attribute9.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Area, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute9"), out error_String);
                    fcawProductionOrderInfo.CommonInfo.PostingGLLedgerAttributes.Attribute10.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Area, GetValue(dr, dicExcelColumnMapping, "LedgerAttribute10"), out error_String);
            
                    // The order is added only after the whole header is filled. A row skipped by
                    // the header check therefore leaves no entry for its voucher number.
                    dicVoucherNoProductionOrderInfo.Add(salesInVoucherNumber, fcawProductionOrderInfo);
                }

                LANRERIAIntUtility.LANRERIAInputFor_GetItemInfo inputForItem = new LANRERIAIntUtility.LANRERIAInputFor_GetItemInfo();
                // Branch, brand, party, sub-party and effective date come from the group's header,
                // not from the current row. A later row in the group can therefore differ in those
                // columns without any effect.
                inputForItem.BranchID = dicVoucherNoProductionOrderInfo[salesInVoucherNumber].CommonInfo.Branch.id;
                inputForItem.BrandID = dicVoucherNoProductionOrderInfo[salesInVoucherNumber].Brand.id;
                // No discount category is passed for production order lines.
                inputForItem.DiscountCategoryID = "";
                inputForItem.DivisionID = apiData.division_id;
                inputForItem.PartyID = dicVoucherNoProductionOrderInfo[salesInVoucherNumber].Party.id;
                inputForItem.SubPartyID = dicVoucherNoProductionOrderInfo[salesInVoucherNumber].SubParty.id;
                inputForItem.EffectiveFrom = dicVoucherNoProductionOrderInfo[salesInVoucherNumber].CommonInfo.VDate;
                inputForItem.EntryType = vtype;
                // The item is the one field a line cannot do without. Its id is checked below, and
                // a failed lookup rejects only this row.
                inputForItem.ItemID = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Item, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemCode.ToString()), out error_String);

                // The check is on the shape of the returned id, not on error_String. Any value
                // that is not a valid GUID rejects the row.
                if (!LANRERIAIntUtility.LANRERIAValidateData.IsValidGUID(inputForItem.ItemID))
                {
                    // Unlike the other row failures, this one records an empty voucher number
                    // instead of salesInVoucherNumber.
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, int_RowNumber, "", "Item Not Proper");
                    continue;
                }
                inputForItem.SubItemID = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Item, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemSubCode.ToString()), out error_String);
                // All ten SD attribute columns are resolved against the ItemSDAttribute1 master.
                inputForItem.SDAttribute.Attribute1.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.ItemSDAttribute1, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemSDAttribute1.ToString()), out error_String);
                inputForItem.SDAttribute.Attribute2.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.ItemSDAttribute1, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemSDAttribute2.ToString()), out error_String);
                inputForItem.SDAttribute.Attribute3.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.ItemSDAttribute1, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemSDAttribute3.ToString()), out error_String);
                inputForItem.SDAttribute.Attribute4.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.ItemSDAttribute1, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemSDAttribute4.ToString()), out error_String);
                inputForItem.SDAttribute.Attribute5.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.ItemSDAttribute1, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemSDAttribute5.ToString()), out error_String);
                inputForItem.SDAttribute.Attribute6.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.ItemSDAttribute1, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemSDAttribute6.ToString()), out error_String);
                inputForItem.SDAttribute.Attribute7.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.ItemSDAttribute1, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemSDAttribute7.ToString()), out error_String);
                inputForItem.SDAttribute.Attribute8.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.ItemSDAttribute1, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemSDAttribute8.ToString()), out error_String);
                inputForItem.SDAttribute.Attribute9.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.ItemSDAttribute1, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemSDAttribute9.ToString()), out error_String);
                inputForItem.SDAttribute.Attribute10.id = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.ItemSDAttribute1, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemSDAttribute10.ToString()), out error_String);
                // UPC codes are looked up against the Item master and warehouse codes against the Godown master.
                inputForItem.UPCID = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Item, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemUPC.ToString()), out error_String);
                // The warehouse comes from the same ItemWarehouseCode column that set the header's
                // Godown. Here it is read from the current row, so each line can name its own
                // warehouse.
                inputForItem.WarehouseID = GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.Godown, GetValue(dr, dicExcelColumnMapping, LANRERIAIntUtility.ItemEnumGrid.ItemWarehouseCode.ToString()), out error_String);

                // The last two arguments are passed as zero, and the conversion rate comes from
                // the order header; a row whose line cannot be built is recorded as failed and
                // not added.
                LANRERIAIntUtility.LANRERIAWebDocItemDetail docItemDetail = GetItemDetail(apiData, vtype, dr, dicExcelColumnMapping, dicApplicableBillingSetup,
                    docSetupForUse, inputForItem, LANRERIAIntUtility.InvoiceType.Normal, dicVoucherNoProductionOrderInfo[salesInVoucherNumber].ConvRate, 0, 0, out error_String);
                // Because GetItemDetail sets error_String through its out parameter, this test
                // sees only that call's error and not any earlier lookup error.
                if (docItemDetail == null || !string.IsNullOrWhiteSpace(error_String))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, int_RowNumber, salesInVoucherNumber, "Error in Item Detail: " + error_String);
                    continue;
                }
                
                // The line joins the header built for its voucher group. Row order in dtData
                // therefore decides the line order within an order.
                dicVoucherNoProductionOrderInfo[salesInVoucherNumber].Detail.Add(docItemDetail);

                // RMDetail is set to null after every accepted line, so a voucher with at least
                // one accepted line is saved with no RMDetail.
                dicVoucherNoProductionOrderInfo[salesInVoucherNumber].RMDetail = null;
            }
            
            // The save loop runs over every voucher group whose header was built. A group whose
            // rows all failed at the item stage still arrives here with an empty Detail list.
            foreach (string voucherNumber in dicVoucherNoProductionOrderInfo.Keys)
            {
                // CounterID is left empty. Every other numbering input comes from the order header
                // and vtype.
                LANRERIAIntUtility.LANRERIAWebGetAutoDocumentNumberInputInfo autoDocNoInput = new LANRERIAIntUtility.LANRERIAWebGetAutoDocumentNumberInputInfo();
                autoDocNoInput.BranchID = dicVoucherNoProductionOrderInfo[voucherNumber].CommonInfo.Branch.id;
                autoDocNoInput.BrandID = dicVoucherNoProductionOrderInfo[voucherNumber].Brand.id;
                autoDocNoInput.CounterID = "";
                autoDocNoInput.DivisionID = dicVoucherNoProductionOrderInfo[voucherNumber].CommonInfo.Division.id;
                autoDocNoInput.GodownID = dicVoucherNoProductionOrderInfo[voucherNumber].Godown.id;
                autoDocNoInput.ManualPrefix = dicVoucherNoProductionOrderInfo[voucherNumber].CommonInfo.VNo.Prefix;
                autoDocNoInput.ManualSuffix = dicVoucherNoProductionOrderInfo[voucherNumber].CommonInfo.VNo.Suffix;
                autoDocNoInput.ManualNo = dicVoucherNoProductionOrderInfo[voucherNumber].CommonInfo.VNo.Num;
                autoDocNoInput.PartyID = dicVoucherNoProductionOrderInfo[voucherNumber].Party.id;
                autoDocNoInput.VoucherDate = dicVoucherNoProductionOrderInfo[voucherNumber].CommonInfo.VDate;
                autoDocNoInput.VoucherType = vtype;
                // The generated number's error_String is not checked. Whatever vnf holds is copied
                // into VNo before saving.
                LANRERIAIntUtility.LANRERIAWebVoucherNumberInfo vnf= LANRERIAWebVoucherNumberingSystem.GenerateVoucher_Prefix_VNo_Suffix(apiData, autoDocNoInput, out error_String);
                // VNo is overwritten from the generated number. The sheet's prefix, number and
                // suffix served only as manual inputs to generation.
                dicVoucherNoProductionOrderInfo[voucherNumber].CommonInfo.VNo.CopyFrom(vnf);
                // retOB is replaced on every pass. After the loop it holds the result of the last
                // voucher saved, whatever happened to the earlier ones.
                retOB = FWDataFunctions.SaveUpdate_ProductionOrderInfo(apiData, dicVoucherNoProductionOrderInfo[voucherNumber]);
                if (retOB == null || retOB.ReturnCode != LANRERIAIntUtility.LANRERIAServiceError.OK)
                {
                    // A failed save is recorded under the combined voucher number, with the save's
                    // message, or with "Error" when no result came back.
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, 1, dicVoucherNoProductionOrderInfo[voucherNumber].CommonInfo.VNo.CombineVoucherNumber, retOB == null ? "Error" : retOB.Message);
                }
                else success_count = success_count + 1;
            }
            // A null result from the last save is swapped for an error object, so there is always
            // an object to carry JsonDataTable.
            if (retOB == null) retOB = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.JSON_Conversion_Error, "Error");
            // The failed-row table, covering both row failures and save failures, travels back as
            // JSON on the result.
            retOB.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(dtFailed);
            return LANRERIAWebGenericFunction.ReturnOK(retOB);
        }
        #endregion
    }
}
