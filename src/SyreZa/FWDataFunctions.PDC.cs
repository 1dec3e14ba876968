/*
 * Saves and reads back received post-dated cheques. SaveUpdate_PDCReceived gives a new document an
 * id, validates it and lets the numbering system set its voucher number. It then queues one save
 * query and passes it, with the authorisation input, to the common voucher save, so the cheque row
 * and its authorisation rows go through the same call. Display_PDCReceived reads the stored row
 * back into the same info shape. In copy mode it swaps the id and number, so a later save inserts
 * a new document instead of overwriting the one it was read from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Post-dated cheques received: one row per document (EtPDCCheque) with its number, date, reference, narration, party, cheque number, cheque date and amount.
    /// A sales order's cheque number updates the row of that party and cheque (FWDataFunctions.7).
    /// </summary>
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// Validates, numbers and saves a received post-dated cheque with its authorisation rows.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PDCReceived(APIExtendedData apiData, LANRERIAWebPDCReceivedInfo info)
        {
            // A null info is turned away before anything else runs, because every later step
            // dereferences info.CommonInfo.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            // ret starts out as a generic Error, so nothing can return a passing code unless
            // validation, numbering or the save has replaced it.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> lstData = new List<SetDataInfo>();
            try
            {
                // An id that converts to the empty Guid marks the cheque as new. The fresh id and
                // NewMode are set here, before validation and numbering, because both of them
                // receive these values.
                if (LANRERIAConvert.ToGuid(info.CommonInfo.ID) == Guid.Empty)
                {
                    info.CommonInfo.ID = Guid.NewGuid().ToString();
                    info.CommonInfo.NewMode = true;
                }
                // Validation sees the completed id and mode. Any code other than OK is returned to
                // the caller unchanged, and nothing has been queued or written at that point.
                ret = LANRERIAWebDocumentValidation.ValidatePDCReceived(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.OK)
                {
                    return ret;
                }
                // The numbering input copies the voucher number fields the caller sent, together
                // with the division and branch. SetVoucherNumber is also handed
                // info.CommonInfo.VNo itself, and the save query below reads VNo only after this
                // call.
                LANRERIAInputFor_GetVoucherNumber numberInput = new LANRERIAInputFor_GetVoucherNumber();
                numberInput.VType = info.CommonInfo.VType;
                numberInput.VID = LANRERIAConvert.ToString(info.CommonInfo.ID);
                numberInput.VDate = LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate);
                numberInput.NewMode = info.CommonInfo.NewMode;
                numberInput.Prefix = info.CommonInfo.VNo.Prefix;
                numberInput.Num = info.CommonInfo.VNo.Num;
                numberInput.Suffix = info.CommonInfo.VNo.Suffix;
                numberInput.VoucherNumberAlphaNumeric = info.CommonInfo.VNo.DirectAlphaNumericNumber;
                numberInput.DivisonID = LANRERIAConvert.ToString(info.CommonInfo.Division.id);
                numberInput.BranchID = LANRERIAConvert.ToString(info.CommonInfo.Branch.id);
                ret = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, numberInput, info.CommonInfo.VNo);
                if (ret.ReturnCode != LANRERIAServiceError.OK)
                {
                    return ret;
                }
                // The authorisation input and the DisplayJSON snapshot are both taken after
                // numbering. The stored JSON therefore holds VNo as it stands once
                // SetVoucherNumber has run.
                LANRERIAWebVoucherAuthorizationInfo voucherAuth = info.InputFor_VoucherAuthorizationInfo();
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // These parameters are positional and must stay in the order the SaveEtPDCCheque
                // query expects. VType is passed as its hash code, which for an int-backed enum is
                // its numeric value. Text dates are parsed with ToDateTimeFromString, and the
                // amount is passed as a double.
                lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtPDCCheque, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.CommonInfo.ID)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.CommonInfo.Division.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id)),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.Num),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate)),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.ReferenceNo),
                    new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate)),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Narration),
                    new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(info.CommonInfo.VoucherStatusInfo.DocumentStatus)),
                    new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(info.CommonInfo.VoucherStatusInfo.ApprovalStatus)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.Party.id)),
                    new QueryParamML(ParamTypeML.String, info.ChequeNo),
                    new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.ChequeDate)),
                    new QueryParamML(ParamTypeML.Double, info.Amount)
                }));
                // SaveVoucher receives the single queued query and the authorisation input, and
                // its result is returned exactly as it comes back.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, voucherAuth, lstData);
            }
            catch (Exception x)
            {
                // An exception thrown anywhere above, for example by a null nested object, becomes
                // an Error result that carries only the exception message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, x.Message);
            }
        }

        /// <summary>
        /// Reads a received post-dated cheque back; in copy mode it gets a new id and number and is new.
        /// </summary>
        internal static LANRERIAWebPDCReceivedInfo Display_PDCReceived(APIExtendedData apiData, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                // The id goes through ToGuid before it is used, so the query parameter is always a
                // Guid string whatever text the caller passed.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtPDCCheque, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(ID).ToString() }, false, out strErrorInfo, true);
                // A non-empty error text from the data layer means the read failed. Null is
                // returned and that text stays in strErrorInfo for the caller.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                // A missing or empty result set yields null with "Data Not Exist". Callers must
                // therefore check for null before they use the returned info.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data Not Exist";
                    return null;
                }
                // Only the first row of the first table is read, because a cheque document is
                // stored as a single row.
                DataRow header = ds.Tables[0].Rows[0];
                LANRERIAWebPDCReceivedInfo info = new LANRERIAWebPDCReceivedInfo();
                // The ID is the one that was passed in, not a value read back from the row.
                info.CommonInfo.ID = ID;
                // VType is cast back from the stored integer, which reverses the hash-code value
                // written by the save.
                info.CommonInfo.VType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(header["VType"]);
                info.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(header["DivisionID"]));
                info.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(header["BranchID"]));
                info.CommonInfo.VNo.Prefix = LANRERIAConvert.ToString(header["Prefix"]);
                info.CommonInfo.VNo.Num = LANRERIAConvert.ToInt32(header["VNo"]);
                info.CommonInfo.VNo.Suffix = LANRERIAConvert.ToString(header["Suffix"]);
                info.CommonInfo.VNo.CombineVoucherNumber = LANRERIAConvert.ToString(header["CombinedVNo"]);
                // Dates are turned back into strings, because the info holds VDate, RefDate and
                // ChequeDate as text that the save path parses again.
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(header["VDate"]);
                info.CommonInfo.ReferenceNo = LANRERIAConvert.ToString(header["RefNo"]);
                info.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(header["RefDate"]);
                info.CommonInfo.Narration = LANRERIAConvert.ToString(header["Narration"]);
                info.Party.SetValue(LANRERIAConvert.ToString(header["PartyID"]));
                info.ChequeNo = LANRERIAConvert.ToString(header["ChequeNo"]);
                info.ChequeDate = LANRERIAConvert.ToDateTimeString(header["ChequeDate"]);
                info.Amount = LANRERIAConvert.ToDouble(header["Amount"]);
                // Copy mode keeps every field that was read but gives the copy a fresh id, sets
                // NewMode and clears the voucher number. Saving the copy therefore takes the
                // new-document path with a blank number.
                if (CopyDocumentMode)
                {
                    info.CommonInfo.ID = Guid.NewGuid().ToString();
                    info.CommonInfo.NewMode = true;
                    info.CommonInfo.VNo = new LANRERIAWebVoucherNumberInfo();
                }
                return info;
            }
            catch (Exception x)
            {
                // An exception is reported the same way as the other failures: its message goes
                // into strErrorInfo and null is returned.
                strErrorInfo = x.Message;
                return null;
            }
        }
    }
}
