/*
 * Imports spreadsheet rows as material requisition documents, grouping rows that share a voucher
 * number into one document. Company division and company info are loaded first, and an error from
 * either ends the import. The first row seen for a voucher number builds the document header, and
 * every accepted row adds one item line to that document. Once all rows are read, each grouped
 * document gets a generated voucher number and is saved. Saved documents raise success_count,
 * rejected rows and saves go into dtFailed, and dtFailed is returned as JSON.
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
        internal static LANRERIAServiceRetObject Import_Requisition(APIExtendedData apiData, LANRERIAMenuMaster vtype, Dictionary<string, string> dicExcelColumnMapping, DataTable dtData, ref int success_count, DataTable dtFailed)
        {
            // Shared out-parameter buffer; every lookup below overwrites it, so a message only
            // counts if it is checked before the next call.
            String ErrMsg = "";

            FCANCompanyDivisionSetup ObjDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg)) //Error
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, ErrMsg));
            }
            FCANCompanyInfo ObjInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg)) //Error
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, ErrMsg));
            }
            // The voucher number column is the grouping key, so the import stops early if it is
            // missing from the mapping or from the sheet.
            if (!dicExcelColumnMapping.ContainsKey("VoucherNo"))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "VoucherNo Column Not Defined in Format Mapping");
            }
            if (!dtData.Columns.Contains(dicExcelColumnMapping["VoucherNo"]))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "VoucherNo not exist ");
            }
            // This object is returned as it is only when no row produced a grouped document;
            // otherwise it is replaced by the last save result.
            LANRERIAServiceRetObject Ret_Obj = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");

            // Keyed by the raw voucher number text with the default ordinal, case-sensitive
            // comparer, so "A1" and "a1" become two separate documents.
            Dictionary<string, LANRERIAWebMaterialRequisitionInfo> dic = new Dictionary<string, LANRERIAWebMaterialRequisitionInfo>();
            // The ErrMsg set by these three setup lookups is not checked; the billing setup and
            // document setup are passed on to GetItemDetail for every row.
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> ApplicableFeatureInThisDen = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, vtype, out ErrMsg);
            FCANDocumentSetupForUse DocSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, vtype, out ErrMsg);
            LANRERIAWebDocumentNumberingSetupInfo ObjDocNumberSetup = LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, vtype, out ErrMsg);
            // A missing numbering setup is replaced by a new default object instead of stopping
            // the import.
            if (ObjDocNumberSetup == null)
            {
                ObjDocNumberSetup = new LANRERIAWebDocumentNumberingSetupInfo(true);
            }
            for (int i = 0; i < dtData.Rows.Count; i++)
            {
                DataRow dr = dtData.Rows[i];
                // Only null and DBNull cells are rejected here; any other cell value is converted
                // to text and used as the key.
                if (dr[dicExcelColumnMapping["VoucherNo"]] == null || dr[dicExcelColumnMapping["VoucherNo"]] == DBNull.Value)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, i, "", "VoucherNo cannot be left blank");
                    continue;
                }
                string VNo = LANRERIAConvert.ToString(dr[dicExcelColumnMapping["VoucherNo"]]);
                // Example: rows with voucher numbers A1, A1, B2 give two dictionary entries, where
                // A1 gets two item lines and B2 gets one.
                if (!dic.ContainsKey(VNo))
                {
                    LANRERIAWebMaterialRequisitionInfo ObjInfo1 = new LANRERIAWebMaterialRequisitionInfo();
                    ObjInfo1.SetDefaultValuesAndCleanData();
                    // Each header gets a fresh GUID as its ID and is marked as new, so the save
                    // below treats it as an insert.
                    ObjInfo1.CommonInfo.ID = Guid.NewGuid().ToString();
                    ObjInfo1.CommonInfo.VType = vtype;
                    ObjInfo1.CommonInfo.NewMode = true;
                    string HeaderErr = "";
                    ObjInfo1.CommonInfo.Branch.id = GetID(apiData, LANRERIAMenuMaster.FORM_LM_MST_201, GetValue(dr, dicExcelColumnMapping, "Branch"), out ErrMsg); HeaderErr += ErrMsg + " ";
                    ObjInfo1.OnBranch.id = GetID(apiData, LANRERIAMenuMaster.FORM_LM_MST_201, GetValue(dr, dicExcelColumnMapping, "RequestOnBranch"), out ErrMsg); HeaderErr += ErrMsg + " ";
                    ObjInfo1.Brand.id = GetID(apiData, LANRERIAMenuMaster.FORM_B_4, GetValue(dr, dicExcelColumnMapping, "Brand"), out ErrMsg); HeaderErr += ErrMsg + " ";
                    // Division comes from the request data, not from the sheet.
                    ObjInfo1.CommonInfo.Division.id = apiData.division_id;
                    ObjInfo1.Godown.id = GetID(apiData, LANRERIAMenuMaster.Godown, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.godown_id.ToString()), out ErrMsg); HeaderErr += ErrMsg + " ";
                    ObjInfo1.Party.id = GetID(apiData, LANRERIAMenuMaster.FORM_LM_MST_6, GetValue(dr, dicExcelColumnMapping, "Party"), out ErrMsg); HeaderErr += ErrMsg + " ";
                    ObjInfo1.RequisitionBy.id = GetID(apiData, LANRERIAMenuMaster.FORM_LP_MST_7, GetValue(dr, dicExcelColumnMapping, "RequisitionBy"), out ErrMsg); HeaderErr += ErrMsg + " ";
                    ObjInfo1.Party.id = GetID(apiData, LANRERIAMenuMaster.FORM_LM_MST_6, GetValue(dr, dicExcelColumnMapping, "Party"), out ErrMsg); HeaderErr += ErrMsg + " ";
                    ObjInfo1.SuggestedVendor.id = GetID(apiData, LANRERIAMenuMaster.FORM_LM_MST_6, GetValue(dr, dicExcelColumnMapping, "Party"), out ErrMsg); HeaderErr += ErrMsg + " ";
                    ObjInfo1.Department.id = GetID(apiData, LANRERIAMenuMaster.BANK, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.godown_id.ToString()), out ErrMsg); HeaderErr += ErrMsg + " ";
                    // HeaderErr collects the results of every GetID call above, so an error from
                    // any lookup in this block stops the row.
                    if (!string.IsNullOrWhiteSpace(HeaderErr))
                    {
                        LANRERIAWebGenericFunction.AddInFail(dtFailed, i, VNo, "Error in Party Creation: " + HeaderErr.Trim());
                        continue;
                    }
                    // Dates are parsed from the cell text and then written back as text in the
                    // format that LANRERIAConvert produces.
                    ObjInfo1.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "Date")));
                    ObjInfo1.CommonInfo.VNo.Prefix = GetValue(dr, dicExcelColumnMapping, "Prefix");
                    ObjInfo1.CommonInfo.VNo.Suffix = GetValue(dr, dicExcelColumnMapping, "Suffix");
                    ObjInfo1.CommonInfo.VNo.Num = LANRERIAConvert.ToInt32(GetValue(dr, dicExcelColumnMapping, "VNo"));
                    // Classification, currency and transporter lookups come after the header error
                    // check, so their ErrMsg is not looked at and a failed lookup leaves whatever
                    // id GetID returned.
                    ObjInfo1.CommonInfo.Classification.id = GetID(apiData, LANRERIAMenuMaster.Classification, GetValue(dr, dicExcelColumnMapping, "ClassificationCode"), out ErrMsg);
                    ObjInfo1.CommonInfo.ReferenceNo = GetValue(dr, dicExcelColumnMapping, "PartyRefNo");
                    ObjInfo1.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "PartyRefDate")));
                    ObjInfo1.Currency.id = GetID(apiData, LANRERIAMenuMaster.FORM_LM_MST_3, GetValue(dr, dicExcelColumnMapping, "Currency"), out ErrMsg);
                    // ConvRate is kept on the header and passed to GetItemDetail for every line of
                    // this voucher.
                    ObjInfo1.ConvRate = LANRERIAConvert.ToDouble(GetValue(dr, dicExcelColumnMapping, "ConvRate"));

                    ObjInfo1.LogisticInfo.Transporter.id = GetID(apiData, LANRERIAMenuMaster.FORM_LM_MST_4, GetValue(dr, dicExcelColumnMapping, "TransporterName"), out ErrMsg);
                    ObjInfo1.LogisticInfo.TransporterRecpNo = GetValue(dr, dicExcelColumnMapping, "TransporterRecpNo");
                    ObjInfo1.LogisticInfo.TransporterRecpDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "TransporterRecpDate")));
                    ObjInfo1.LogisticInfo.Destination = GetValue(dr, dicExcelColumnMapping, "Destination");
                    ObjInfo1.LogisticInfo.Vehicle = GetValue(dr, dicExcelColumnMapping, "VehicleNo");
                    ObjInfo1.LogisticInfo.TimeOfInvoice = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "TimeOfPreparation")));
                    ObjInfo1.LogisticInfo.TimeOfRemoval = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "TimeOfRemoval")));

                    ObjInfo1.DocumentUDF = GetDocumentUDF(dr, dicExcelColumnMapping);
                    ObjInfo1.CommonInfo.Narration = GetValue(dr, dicExcelColumnMapping, "Narration");

                    // The header is added before any item line is checked, so a voucher whose rows
                    // all fail item lookup still reaches the save loop with no detail lines.
                    dic.Add(VNo, ObjInfo1);
                }


                //Adding Detail Info
                LANRERIAInputFor_GetItemInfo Input_GetItemInfo = new LANRERIAInputFor_GetItemInfo();
                // The item lookup context comes from the voucher's header, as set by the row that
                // created it, not from the current row's own cells.
                Input_GetItemInfo.BranchID = dic[VNo].CommonInfo.Branch.id;
                Input_GetItemInfo.BrandID = dic[VNo].Brand.id;
                Input_GetItemInfo.CurrencyID = dic[VNo].Currency.id;
                Input_GetItemInfo.DiscountCategoryID = "";
                Input_GetItemInfo.DivisionID = apiData.division_id;
                Input_GetItemInfo.PartyID = dic[VNo].Party.id;
                // The voucher date set on the header is used as the effective date for the item
                // lookup.
                Input_GetItemInfo.EffectiveFrom = dic[VNo].CommonInfo.VDate;
                Input_GetItemInfo.EntryType = vtype;

                Input_GetItemInfo.ItemID = GetID(apiData, LANRERIAMenuMaster.FORM_LM_MST_7, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.ItemCode.ToString()), out ErrMsg);
                // Only the item lookup is checked on its own; this failure is logged with an empty
                // voucher number.
                if (!LANRERIAValidateData.IsValidGUID(Input_GetItemInfo.ItemID))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, i, "", "Item Not Proper");
                    continue;
                }
                // Sub-item, attribute, UPC and warehouse lookups are not checked one by one, and
                // each overwrites ErrMsg.
                Input_GetItemInfo.SubItemID = GetID(apiData, LANRERIAMenuMaster.FORM_LM_MST_7, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.sgitemname.ToString()), out ErrMsg);
                Input_GetItemInfo.SDAttribute.Attribute1.id = GetID(apiData, LANRERIAMenuMaster.INSPECTIONBY, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Attribute1.ToString()), out ErrMsg);
                Input_GetItemInfo.SDAttribute.Attribute2.id = GetID(apiData, LANRERIAMenuMaster.INSPECTIONBY, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Attribute2.ToString()), out ErrMsg);
                Input_GetItemInfo.SDAttribute.Attribute3.id = GetID(apiData, LANRERIAMenuMaster.INSPECTIONBY, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Attribute3.ToString()), out ErrMsg);
                Input_GetItemInfo.SDAttribute.Attribute4.id = GetID(apiData, LANRERIAMenuMaster.INSPECTIONBY, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Attribute4.ToString()), out ErrMsg);
                Input_GetItemInfo.SDAttribute.Attribute5.id = GetID(apiData, LANRERIAMenuMaster.INSPECTIONBY, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Attribute5.ToString()), out ErrMsg);
                Input_GetItemInfo.SDAttribute.Attribute6.id = GetID(apiData, LANRERIAMenuMaster.INSPECTIONBY, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Attribute6.ToString()), out ErrMsg);
                Input_GetItemInfo.SDAttribute.Attribute7.id = GetID(apiData, LANRERIAMenuMaster.INSPECTIONBY, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Attribute7.ToString()), out ErrMsg);
                Input_GetItemInfo.SDAttribute.Attribute8.id = GetID(apiData, LANRERIAMenuMaster.INSPECTIONBY, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Attribute8.ToString()), out ErrMsg);
                Input_GetItemInfo.SDAttribute.Attribute9.id = GetID(apiData, LANRERIAMenuMaster.INSPECTIONBY, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Attribute9.ToString()), out ErrMsg);
                Input_GetItemInfo.SDAttribute.Attribute10.id = GetID(apiData, LANRERIAMenuMaster.INSPECTIONBY, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.Attribute10.ToString()), out ErrMsg);


                Input_GetItemInfo.UPCID = GetID(apiData, LANRERIAMenuMaster.FORM_LM_MST_7, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.upc.ToString()), out ErrMsg);
                Input_GetItemInfo.WarehouseID = GetID(apiData, LANRERIAMenuMaster.Godown, GetValue(dr, dicExcelColumnMapping, ItemEnumGrid.godown_id.ToString()), out ErrMsg);

                // Passes RegularInvoice, the header's ConvRate and two zero arguments; ErrMsg
                // after this call is the value GetItemDetail sets through its out parameter.
                LANRERIAWebDocItemDetail ObjItemDetail = GetItemDetail(apiData, vtype, dr, dicExcelColumnMapping, ApplicableFeatureInThisDen, DocSetup, Input_GetItemInfo, InvoiceType.RegularInvoice, dic[VNo].ConvRate, 0, 0, out ErrMsg);
                // Either a non-blank message or a null detail rejects the row, and the voucher
                // keeps any lines added from earlier rows.
                if (!string.IsNullOrWhiteSpace(ErrMsg) || ObjItemDetail == null)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, i, VNo, ErrMsg);
                    continue;
                }
                // Appends to the header stored in the dictionary, so lines build up across
                // non-adjacent rows with the same voucher number.
                dic[VNo].Detail.Add(ObjItemDetail);
            }
            // Second phase: each key is a voucher number from the sheet, and each grouped document
            // is numbered and saved once.
            foreach (string itemname in dic.Keys)
            {
                var IGetDocNo = new LANRERIAWebGetAutoDocumentNumberInputInfo();
                IGetDocNo.BranchID = dic[itemname].CommonInfo.Branch.id;
                IGetDocNo.BrandID = dic[itemname].Brand.id;
                IGetDocNo.CounterID = "";
                IGetDocNo.DivisionID = dic[itemname].CommonInfo.Division.id;
                IGetDocNo.GodownID = dic[itemname].Godown.id;
                // The sheet's prefix, suffix and number are sent as manual values; the generator's
                // result then replaces the header's voucher number.
                IGetDocNo.ManualPrefix = dic[itemname].CommonInfo.VNo.Prefix;
                IGetDocNo.ManualSuffix = dic[itemname].CommonInfo.VNo.Suffix;
                IGetDocNo.ManualNo = dic[itemname].CommonInfo.VNo.Num;
                IGetDocNo.PartyID = dic[itemname].Party.id;
                IGetDocNo.VoucherDate = dic[itemname].CommonInfo.VDate;
                IGetDocNo.VoucherType = vtype;
                // The ErrMsg from number generation is not checked before the result is copied
                // into the header.
                LANRERIAWebVoucherNumberInfo VNo = LANRERIAWebVoucherNumberingSystem.GenerateVoucher_Prefix_VNo_Suffix(apiData, IGetDocNo, out ErrMsg);
                dic[itemname].CommonInfo.VNo.CopyFrom(VNo);
                // The null fallback keeps Ret_Obj non-null, so the ReturnCode check below always
                // has an object to test.
                Ret_Obj = FWDataFunctions.SaveUpdate_MaterialRequisition(apiData, dic[itemname]) ?? new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Save returned no result");
                // Any return code other than Save counts as a failure, and it is logged with the
                // generated combined voucher number and the save message.
                if (Ret_Obj.ReturnCode != LANRERIAServiceError.Save)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, 1, dic[itemname].CommonInfo.VNo.CombineVoucherNumber, Ret_Obj.Message);
                    continue;
                }
                // success_count is passed by ref and only incremented, so the caller's starting
                // value is carried forward, not reset.
                success_count = success_count + 1;
            }

            // dtFailed holds the rejects from both phases: row-level problems from the first loop
            // and save failures from the second.
            Ret_Obj.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtFailed);
            // The last save result, with the failure table attached, is wrapped through ReturnOK
            // even when some rows or saves failed.
            return LANRERIAWebGenericFunction.ReturnOK(Ret_Obj);
        }
    }
}
