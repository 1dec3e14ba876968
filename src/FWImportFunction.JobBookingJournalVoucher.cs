/*
 * Two import routines turn spreadsheet input into saved documents, adding one to success_count for
 * each document saved and recording each failure in dtFailed. Import_JobBookingRepair reads a
 * dynamic row collection, skips rows with a blank Name and saves a fresh invoice for each
 * remaining row. Import_JournalVoucher first loads setup data and checks the VoucherNo mapping. It
 * then groups DataTable rows by voucher number, so that each voucher gets one header and a ledger
 * line per row. In a second pass it numbers and saves each voucher. Row-level problems are logged
 * and skipped rather than ending the import.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace SyreZa
{
    internal static partial class FWImportFunction
    {
        /// <summary>
        /// Element 0's Name is checked for null before the loop to detect whether the Name column
        /// exists at all, so this reads the first element before any row is processed.
        /// </summary>
        internal static LANRERIAServiceRetObject Import_JobBookingRepair(APIExtendedData apiData, LANRERIAMenuMaster master_type, Dictionary<string, string> dicExcelColumnMapping, dynamic import_dynamic_object, ref int success_count, DataTable dtFailed)
        {
            if (import_dynamic_object[0].Name == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.PARAMETER_REDUIRED_MISSING, "Name column not define");
            }

            LANRERIAWebInvoiceInfo salesorderinfo;
            LANRERIAServiceRetObject savesoret = new LANRERIAServiceRetObject(default(LANRERIAServiceError), "Error");
            for (int r = 0; r < import_dynamic_object.Count; r++)
            {
                // A blank Name is logged with an empty identifier and nothing is saved for that
                // row.
                if (string.IsNullOrWhiteSpace((string)import_dynamic_object[r].Name))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, r, "", "Name cannot be left blank");
                    continue;
                }

               
                // A new object is built for each row, so each row that passes becomes its own
                // invoice with its own freshly generated ID.
                salesorderinfo = new LANRERIAWebInvoiceInfo();
                salesorderinfo.SetDefaultValuesAndCleanData();

                salesorderinfo.CommonInfo.ID = Guid.NewGuid().ToString();
                salesorderinfo.CommonInfo.VType = master_type;
                salesorderinfo.CommonInfo.NewMode = true;


                // A null result is treated like a failed save and is logged with the message
                // "Error".
                savesoret = FWDataFunctions.SaveUpdate_Invoice(apiData, salesorderinfo, false,false,true,false);
                if ((savesoret == null) || (savesoret.ReturnCode != LANRERIAServiceError.OK))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, r, (string)import_dynamic_object[r].Name, savesoret == null ? "Error" : savesoret.Message);
                    continue;
                }
                else
                {
                    success_count++;
                }
            }
            // OK is returned however many rows failed, so the outcome is only visible through
            // success_count and dtFailed.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
        }


        internal static LANRERIAServiceRetObject Import_JournalVoucher(APIExtendedData apiData, LANRERIAMenuMaster vtype, Dictionary<string, string> dicExcelColumnMapping, DataTable dtData, ref int success_count, DataTable dtFailed)
        {
            string errmsg = "";
            // Each setup lookup reports problems through errmsg, and a non-blank message stops the
            // import before any row is read.
            FCANCompanyDivisionSetup companydivisionsetupparams = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errmsg);
            if (!string.IsNullOrWhiteSpace(errmsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(default(LANRERIAServiceError), errmsg));
            }
            FCANCompanyInfo companyinfoparams = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out errmsg);
            if (!string.IsNullOrWhiteSpace(errmsg))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(default(LANRERIAServiceError), errmsg));
            }
            // VoucherNo is the grouping key, so both the mapping entry and the mapped DataTable
            // column must exist or the import stops.
            if (!dicExcelColumnMapping.ContainsKey("VoucherNo"))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.PARAMETER_REDUIRED_MISSING, "VoucherNo Column Not Defined in Format Mapping");
            }
            if (!dtData.Columns.Contains(dicExcelColumnMapping["VoucherNo"]))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.PARAMETER_REDUIRED_MISSING, "VoucherNo not exist ");
            }
            LANRERIAServiceRetObject savejournalvoucherret = new LANRERIAServiceRetObject(default(LANRERIAServiceError), "Error");
            Dictionary<string, LANRERIAWebJournalVoucherInfo> dicwebjournalvoucherinfo = new Dictionary<string, LANRERIAWebJournalVoucherInfo>();
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> applicablebillingsetuprows = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, vtype, out errmsg);
            FCANDocumentSetupForUse documentsetupparams = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, vtype, out errmsg);
            LANRERIAWebDocumentNumberingSetupInfo docnosetupparams = LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, vtype, out errmsg);
            // When no numbering setup comes back, a default instance constructed with true is used
            // in its place.
            if (docnosetupparams == null)
            {
                docnosetupparams = new LANRERIAWebDocumentNumberingSetupInfo(true);
            }

            for (int r = 0; r < dtData.Rows.Count; r++)
            {
                DataRow dr = dtData.Rows[r];
                // A row with a null or blank voucher number is logged with an empty identifier and
                // skipped.
                if (dr[dicExcelColumnMapping["VoucherNo"]] == null || string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dr[dicExcelColumnMapping["VoucherNo"]])))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, r, "", "VoucherNo cannot be left blank");
                    continue;

                }

                String documentno = LANRERIAConvert.ToString(dr[dicExcelColumnMapping["VoucherNo"]]);
                // Only the first row seen for a voucher number builds the header. Later rows with
                // that number add detail lines only, so their Branch, Date, Prefix and similar
                // cells are ignored. For example, rows JV1, JV1, JV2 give two vouchers, and JV1's
                // header comes from row 0.
                if (!dicwebjournalvoucherinfo.ContainsKey(documentno))
                {
                    LANRERIAWebJournalVoucherInfo jvinfo = new LANRERIAWebJournalVoucherInfo();
                    jvinfo.SetDefaultValuesAndCleanData();

                    jvinfo.CommonInfo.ID = Guid.NewGuid().ToString();
                    jvinfo.CommonInfo.VType = vtype;
                    jvinfo.CommonInfo.NewMode = true;

                    jvinfo.CommonInfo.Branch.id = GetID(apiData, LANRERIAMenuMaster.BranchMaster, GetValue(dr, dicExcelColumnMapping, "Branch"), out errmsg, "");
                    // The division always comes from apiData, never from the sheet.
                    jvinfo.CommonInfo.Division.id = apiData.division_id;
                    // The Date cell is parsed to a date and written back as a formatted string.
                    jvinfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "Date")));

                    jvinfo.CommonInfo.VNo.Prefix = GetValue(dr, dicExcelColumnMapping, "Prefix");

                    jvinfo.CommonInfo.VNo.Suffix = GetValue(dr, dicExcelColumnMapping, "Suffix");
                    jvinfo.CommonInfo.VNo.Num = LANRERIAConvert.ToInt32(GetValue(dr, dicExcelColumnMapping, "VNo"));

                    jvinfo.CommonInfo.Classification.id = GetID(apiData, LANRERIAMenuMaster.Invoice_Classification, GetValue(dr, dicExcelColumnMapping, "ClassificationCode"), out errmsg, "");


                    jvinfo.CommonInfo.ReferenceNo = GetValue(dr, dicExcelColumnMapping, "PartyRefNo");
                    jvinfo.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "PartyRefDate")));
                    jvinfo.CommonInfo.Narration = GetValue(dr, dicExcelColumnMapping, "Narration");

                    dicwebjournalvoucherinfo.Add(documentno, jvinfo);
                }
                // The ledger lookup uses the voucher header's branch and date, not this row's
                // cells, so every line is resolved against the values from its voucher's first
                // row.
                LANRERIAInputFor_GetLedgerInfo ledgerparams = new LANRERIAInputFor_GetLedgerInfo();

                ledgerparams.BranchID = dicwebjournalvoucherinfo[documentno].CommonInfo.Branch.id;
                ledgerparams.DivisionID = apiData.division_id;
                // Column keys come from enum member names, so the mapping must contain
                // "LedgerName", "PartyName" and "SubPartyName" entries.
                ledgerparams.LedgerID = GetID(apiData, LANRERIAMenuMaster.Ledger_Master, GetValue(dr, dicExcelColumnMapping, Enum.GetName(typeof(LedgerEnumGridInt), LedgerEnumGridInt.LedgerName)), out errmsg, "");
                ledgerparams.PartyID = GetID(apiData, LANRERIAMenuMaster.PartyMaster, GetValue(dr, dicExcelColumnMapping, Enum.GetName(typeof(LedgerEnumGridInt), LedgerEnumGridInt.PartyName)), out errmsg, "");
                ledgerparams.SubPartyID = GetID(apiData, LANRERIAMenuMaster.Sub_Party_Master, GetValue(dr, dicExcelColumnMapping, Enum.GetName(typeof(LedgerEnumGridInt), LedgerEnumGridInt.SubPartyName)), out errmsg, "");
                ledgerparams.VDate = dicwebjournalvoucherinfo[documentno].CommonInfo.VDate;
                // Only the ledger ID is validated here. The header has already been stored by this
                // point, so a voucher whose rows all fail still reaches the save pass with no
                // detail lines.
                if (!LANRERIAValidateData.IsValidGUID(ledgerparams.LedgerID))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, r, "", "Ledger Not Proper");
                    continue;
                }

                LANRERIAWebDocLedgerDetail webinvoicedrow;
                {
                    // A null result or a non-blank errmsg fails the row, and the message is logged
                    // under the voucher number.
                    webinvoicedrow = GetLedgerDetail(apiData, vtype, dr, dicExcelColumnMapping, documentsetupparams, ledgerparams, InvoiceType.Automatic, 1, 0, 0, out errmsg);
                }
                if (webinvoicedrow == null || !string.IsNullOrWhiteSpace(errmsg)) { LANRERIAWebGenericFunction.AddInFail(dtFailed, r, documentno, "Error in Ledger Detail: " + errmsg); continue; }

                dicwebjournalvoucherinfo[documentno].Detail.Add(webinvoicedrow);
            }

            // Saving waits until every row is grouped, so each voucher is saved once with all of
            // its lines.
            foreach (string documentno in dicwebjournalvoucherinfo.Keys)
            {
                LANRERIAWebGetAutoDocumentNumberInputInfo p = new LANRERIAWebGetAutoDocumentNumberInputInfo();
                p.BranchID = dicwebjournalvoucherinfo[documentno].CommonInfo.Branch.id;
                p.CounterID = "";
                p.DivisionID = dicwebjournalvoucherinfo[documentno].CommonInfo.Division.id;
                p.ManualPrefix = dicwebjournalvoucherinfo[documentno].CommonInfo.VNo.Prefix;
                p.ManualSuffix = dicwebjournalvoucherinfo[documentno].CommonInfo.VNo.Suffix;
                p.ManualNo = dicwebjournalvoucherinfo[documentno].CommonInfo.VNo.Num;
                p.VoucherDate = dicwebjournalvoucherinfo[documentno].CommonInfo.VDate;
                p.VoucherType = vtype;
                // The number is generated from the manual prefix, number and suffix read from the
                // sheet plus the voucher date, and the result overwrites the header's VNo.
                LANRERIAWebVoucherNumberInfo numberingret = LANRERIAWebVoucherNumberingSystem.GenerateVoucher_Prefix_VNo_Suffix(apiData, p, out errmsg);
                dicwebjournalvoucherinfo[documentno].CommonInfo.VNo.CopyFrom(numberingret);

                // A null save result is replaced with an Error result so the check below can
                // always read ReturnCode.
                savejournalvoucherret = FWDataFunctions.SaveUpdate_JournalVoucher(apiData, dicwebjournalvoucherinfo[documentno], false) ?? new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

                if (savejournalvoucherret.ReturnCode != LANRERIAServiceError.OK)
                {
                    // Save failures are identified by the combined voucher number rather than by a
                    // sheet row.
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, 1, dicwebjournalvoucherinfo[documentno].CommonInfo.VNo.CombineVoucherNumber, savejournalvoucherret.Message);
                    continue;
                }
                else
                {
                    success_count++;
                }
            }
            // The failed-row table is serialized onto the last save result. If no voucher was
            // grouped, this is still the initial "Error" object created before the loops.
            savejournalvoucherret.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtFailed);
            return LANRERIAWebGenericFunction.ReturnOK(savejournalvoucherret);
        }
    }
}
