/*
 * Imports cash/bank vouchers from a DataTable whose columns are located through
 * dicExcelColumnMapping. Rows are grouped by their VoucherNo value: the first row of each group
 * builds the voucher header, and every row in the group that passes its checks adds one ledger
 * detail line. Once all rows are read, each voucher gets a number from the voucher numbering
 * system and is saved. Rejected rows and failed saves are written to dtFailed, success_count goes
 * up by one for each saved voucher, and the returned object carries dtFailed serialized as JSON.
 */
using DevExpress.XtraReports.UI;
using FCAIntUtility; using LANRERIAIntUtility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http.Headers;
using System.ServiceModel.Channels;
using System.Web;
using static SyreZa.FWUtilityFunction;
using static LANRERIAIntUtility.LANRERIAValidateData;

namespace SyreZa
{
    internal static partial class FWImportFunction
    {
        /// <summary>
        /// success_count is passed by ref and is only incremented, so the caller's starting value
        /// is kept and counts vouchers saved, not rows. dtFailed is filled in place through
        /// AddInFail.
        /// </summary>
        internal static LANRERIAServiceRetObject Import_CashBankVoucher(APIExtendedData apiData, LANRERIAMenuMaster vtype, Dictionary<String, String> dicExcelColumnMapping, DataTable dtData, ref int success_count, DataTable dtFailed)
        {

            // cmdTxt is reused as the out message of every lookup below, so each call overwrites
            // the previous value.
            String cmdTxt = "";
            FCANCompanyDivisionSetup dsData = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out cmdTxt);
            // These lookups signal failure through a non-blank cmdTxt rather than through their
            // return value. A failure here stops the import before any row is read.
            if (!String.IsNullOrWhiteSpace(cmdTxt))
            {
                return ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UNSPECIFIED, cmdTxt));
            }

            FCANCompanyInfo companyInfoData = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out cmdTxt);
            if (!String.IsNullOrWhiteSpace(cmdTxt))
            {
                return ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UNSPECIFIED, cmdTxt));
            }
            // There are two checks: the mapping must name a VoucherNo column, and the table must
            // contain the column it names. Either failure returns COLUMN_NOT_FOUND without
            // touching dtFailed.
            if (!dicExcelColumnMapping.ContainsKey("VoucherNo"))
            {
                return new LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.COLUMN_NOT_FOUND, "VoucherNo Column Not Defined in Format Mapping");
            }

            if (!dtData.Columns.Contains(dicExcelColumnMapping["VoucherNo"]))
            {
                return new LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.COLUMN_NOT_FOUND, "VoucherNo not exist ");
            }
            // This object is returned as-is if no voucher reaches the save loop. Otherwise it is
            // overwritten by each save result.
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.UNSPECIFIED, "Error");
            // This holds one voucher per distinct VoucherNo text, keyed by that text.
            Dictionary<String, LANRERIAWebCashBankVoucherInfo> dicVoucherInfo = new Dictionary<string, LANRERIAWebCashBankVoucherInfo>();
            FCANDocumentSetupForUse docSetupData = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, vtype, out cmdTxt);
            LANRERIAWebDocumentNumberingSetupInfo documentNumberingSetupInfoData = LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, vtype, out cmdTxt);
            // When no numbering setup is found, a default instance built with true is used
            // instead.
            if (documentNumberingSetupInfoData == null)
                documentNumberingSetupInfoData = new LANRERIAWebDocumentNumberingSetupInfo(true);

            for (int i = 0; i < dtData.Rows.Count; i++)
            {
                DataRow dr = dtData.Rows[i];
                // A missing VoucherNo is either a null reference or DBNull. The row is logged with
                // an empty voucher number and skipped.
                if (dr[dicExcelColumnMapping["VoucherNo"]] == null || dr.IsNull(dicExcelColumnMapping["VoucherNo"]))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, i, "", "VoucherNo cannot be left blank");
                    continue;
                }
                String strvcNo = LANRERIAConvert.ToString(dr[dicExcelColumnMapping["VoucherNo"]]);
                // Only the first row with a given VoucherNo sets the header fields. Header columns
                // on later rows with the same number are ignored. For example, rows 0 and 3 both
                // with "A1" give one voucher whose date, branch and ledger come from row 0.
                if (dicVoucherInfo.ContainsKey(strvcNo) == false)
                {
                    //Master
                    LANRERIAWebCashBankVoucherInfo dataToSave = new LANRERIAWebCashBankVoucherInfo();
                    dataToSave.SetDefaultValuesAndCleanData();
                    dataToSave.CommonInfo.ID = Guid.NewGuid().ToString();
                    dataToSave.CommonInfo.VType = vtype;
                    dataToSave.CommonInfo.NewMode = true;
                    // Each GetID turns a sheet code into an id for the given master. The cmdTxt
                    // these calls produce is overwritten by later calls and is not checked.
                    dataToSave.CommonInfo.Branch.id = GetID(apiData, LANRERIAMenuMaster.MM_BRANCH, GetValue(dr, dicExcelColumnMapping, "Branch"), out cmdTxt);
                    // The division comes from the API context, not from the sheet. Only
                    // OnBehalfDivision is read from a column.
                    dataToSave.CommonInfo.Division.id = apiData.division_id;
                    // The date text is parsed and then formatted back to a string, so VDate and
                    // ReferenceDate are stored in the converter's string format.
                    dataToSave.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "Date")));
                    dataToSave.CommonInfo.VNo.Prefix = GetValue(dr, dicExcelColumnMapping, "Prefix");
                    dataToSave.CommonInfo.VNo.Suffix = GetValue(dr, dicExcelColumnMapping, "Suffix");
                    dataToSave.CommonInfo.VNo.Num = LANRERIAConvert.ToInt32(GetValue(dr, dicExcelColumnMapping, "VNo"));
                    dataToSave.CommonInfo.Classification.id = GetID(apiData, LANRERIAMenuMaster.FFM_V_CLASSIFICATIONS, GetValue(dr, dicExcelColumnMapping, "ClassificationCode"), out cmdTxt);
                    dataToSave.CommonInfo.ReferenceNo = GetValue(dr, dicExcelColumnMapping, "PartyRefNo");
                    dataToSave.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(GetValue(dr, dicExcelColumnMapping, "PartyRefDate")));
                    dataToSave.CBLedger.id = GetID(apiData, LANRERIAMenuMaster.MM_CBLEDGER, GetValue(dr, dicExcelColumnMapping, "CashBankLedger"), out cmdTxt);
                    dataToSave.CBSubLedger.id = GetID(apiData, LANRERIAMenuMaster.MM_SUBLEDGER, GetValue(dr, dicExcelColumnMapping, "CashBankSubLedger"), out cmdTxt);
                    dataToSave.OnBehalfOfBranch.id = GetID(apiData, LANRERIAMenuMaster.MM_BRANCH, GetValue(dr, dicExcelColumnMapping, "OnBehalfBranch"), out cmdTxt);
                    dataToSave.OnBehalfOfDivision.id = GetID(apiData, LANRERIAMenuMaster.Division, GetValue(dr, dicExcelColumnMapping, "OnBehalfDivision"), out cmdTxt);
                    dataToSave.CommonInfo.Narration = GetValue(dr, dicExcelColumnMapping, "DocNarration");
                    // Each line is posted against the cash/bank ledger of the header, as the bank's own receipts are.
                    dataToSave.BankPosting = LANRERIAPostingOption.BankAndContra;
                    dicVoucherInfo.Add(strvcNo, dataToSave);
                }
                LANRERIAInputFor_GetLedgerInfo getLedgerInfoInput = new LANRERIAInputFor_GetLedgerInfo();
                // The branch and date come from the voucher header rather than from this row, so
                // every detail line in a group uses the first row's values.
                getLedgerInfoInput.BranchID = dicVoucherInfo[strvcNo].CommonInfo.Branch.id;
                getLedgerInfoInput.DivisionID = apiData.division_id;
                getLedgerInfoInput.LedgerID = GetID(apiData, LANRERIAMenuMaster.MM_CBLEDGER, GetValue(dr, dicExcelColumnMapping, LedgerEnumGridInt.Ledger.ToString()), out cmdTxt);
                getLedgerInfoInput.PartyID = GetID(apiData, LANRERIAMenuMaster.MM_PARTY, GetValue(dr, dicExcelColumnMapping, LedgerEnumGridInt.Party.ToString()), out cmdTxt);
                getLedgerInfoInput.SubPartyID = GetID(apiData, LANRERIAMenuMaster.MM_SUBPARTY, GetValue(dr, dicExcelColumnMapping, LedgerEnumGridInt.SubParty.ToString()), out cmdTxt);
                getLedgerInfoInput.VDate = dicVoucherInfo[strvcNo].CommonInfo.VDate;
                // A row whose ledger code does not resolve to a valid GUID is skipped. Its voucher
                // header, if already created, stays in the dictionary.
                if(!LANRERIAIntUtility.LANRERIAValidateData.IsValidGUID(getLedgerInfoInput.LedgerID))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, i, "", "Ledger Not Proper");
                    continue;
                }
                LANRERIAWebDocLedgerDetail detail = GetLedgerDetail(apiData, vtype, dr, dicExcelColumnMapping, docSetupData, getLedgerInfoInput, InvoiceType.Cr, 1, 0, 0, out cmdTxt);
                // The failure message includes whatever message GetLedgerDetail returned, and the
                // row adds no detail.
                if (detail == null || !string.IsNullOrWhiteSpace(cmdTxt)) { LANRERIAWebGenericFunction.AddInFail(dtFailed, i, strvcNo, "Error in Ledger Detail: " + cmdTxt); continue; }

                dicVoucherInfo[strvcNo].Detail.Add(detail);


            }
            // Numbering and saving run only after every row is grouped, so each voucher is
            // numbered and saved once with all of its detail lines.
            foreach (String key in dicVoucherInfo.Keys)
            {
                LANRERIAWebGetAutoDocumentNumberInputInfo input = new LANRERIAWebGetAutoDocumentNumberInputInfo();
                input.BranchID = dicVoucherInfo[key].CommonInfo.Branch.id;
                // No counter is supplied for numbering.
                input.CounterID = "";
                input.DivisionID = dicVoucherInfo[key].CommonInfo.Division.id;
                // The prefix, suffix and number read from the sheet are passed as manual values.
                // The generated result then replaces the whole VNo through CopyFrom.
                input.ManualPrefix = dicVoucherInfo[key].CommonInfo.VNo.Prefix;
                input.ManualSuffix = dicVoucherInfo[key].CommonInfo.VNo.Suffix;
                input.ManualNo = dicVoucherInfo[key].CommonInfo.VNo.Num;
                input.VoucherDate = dicVoucherInfo[key].CommonInfo.VDate;
                input.VoucherType = vtype;
                LANRERIAWebVoucherNumberInfo vcnoData = LANRERIAWebVoucherNumberingSystem.GenerateVoucher_Prefix_VNo_Suffix(apiData, input, out cmdTxt);
                dicVoucherInfo[key].CommonInfo.VNo.CopyFrom(vcnoData);
                // A null save result is replaced with an Error object, so the ReturnCode check
                // below always has an object to test.
                retObject = FWDataFunctions.SaveUpdate_CashBankVoucher(apiData, dicVoucherInfo[key], false) ?? new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
                // Any return code other than DATA_SAVED counts as a failure, and the save's
                // message is logged under the combined voucher number.
                if (retObject.ReturnCode != LANRERIAServiceError.DATA_SAVED)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, 1, dicVoucherInfo[key].CommonInfo.VNo.CombineVoucherNumber, retObject.Message);
                }

                else
                    success_count++;
            }
            // The failed rows are attached as JSON to whichever result retObject holds last, which
            // is the last save result or the initial Error object.
            retObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtFailed);
            return LANRERIAWebGenericFunction.ReturnOK(retObject);

        }


    }
}
