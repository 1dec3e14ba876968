/*
 * Saves and reads marketplace payment vouchers: a bank receipt from a marketplace for a party,
 * with one line per order carrying its settlement, bill amount, fees, offers and taxes. Saving
 * checks the voucher and numbers it, then builds one ordered batch of SetDataInfo commands: delete
 * the old lines, write the header, write each line. The financial posting step adds to that batch
 * before the voucher is saved as one unit. Reading runs one query whose rows repeat the header
 * next to each line and rebuilds the info object. In copy mode it gives the result a fresh
 * identity so that it saves as a new voucher.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Marketplace payments: what a marketplace (Amazon and the like) settles into the bank for a party's orders, with
    /// its fees, offers and taxes per order line (EtMarketPlacePayment, EtMarketPlacePaymentDetail); postings through
    /// LANRERIAWebFinancialPosting.SaveMarketPlacePaymentPosting.
    /// </summary>
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// Validates, numbers and saves a marketplace payment with its postings. With GetFinancePosting set, only the
        /// posting result is returned and nothing is saved.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MarketPlacePayment(APIExtendedData apiData, LANRERIAWebMarketPlacePaymentInfo info, bool GetFinancePosting = false)
        {
            // A null info is rejected before anything else, because every later step reads from
            // info.CommonInfo.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            string StrgErrorInfo = string.Empty;
            try
            {
                // An id that is not a valid GUID marks a new voucher: a fresh id is made and
                // NewMode is set, and every later row keys off this id.
                if (!LANRERIAValidateData.IsValidGUID(info.CommonInfo.ID))
                {
                    info.CommonInfo.ID = Guid.NewGuid().ToString();
                    info.CommonInfo.NewMode = true;
                }
                LANRERIAServiceRetObject ret;
                // In posting-preview mode, validation and numbering are skipped, so a preview
                // works on an unsaved, unnumbered voucher and uses no voucher number.
                if (!GetFinancePosting)
                {
                    ret = LANRERIAWebDocumentValidation.ValidateMarketPlace(apiData, info);
                    if (ret.ReturnCode != LANRERIAServiceError.OK) return ret;
                    // The number is set here, before the header parameters read VNo.Prefix, Num,
                    // Suffix and CombineVoucherNumber.
                    ret = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                    if (ret.ReturnCode != LANRERIAServiceError.OK) return ret;
                }
                LANRERIAWebVoucherAuthorizationInfo auth = info.InputFor_VoucherAuthorizationInfo();
                // This JSON snapshot holds info as it is at this point, with the header id and
                // voucher number already set.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                List<SetDataInfo> lstData = new List<SetDataInfo>();
                // The delete of the old lines comes first in the batch, so a re-save replaces the
                // lines instead of adding to them. A new voucher simply deletes nothing.
                lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteEtMarketPlacePaymentDetail, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                }));
                // The header total is the sum of the line settlement amounts, not a value from the
                // client. For example, lines of 100 and 250.5 give 350.5, and an empty Detail
                // gives 0.
                double total = 0;
                foreach (LANRERIAWebMarketPlacePaymentDetailInfo detail in info.Detail)
                {
                    total += LANRERIAConvert.ToDouble(detail.SettlementAmount);
                }
                // The header row is queued after the delete and before the lines. TotalBillAmount
                // is taken as entered, unlike the computed settlement total.
                lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtMarketPlacePayment, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(info.CommonInfo.VNo.Num)),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate)),
                    new QueryParamML(ParamTypeML.Guid, info.BankGL.id),
                    new QueryParamML(ParamTypeML.Guid, info.BankSL.id),
                    new QueryParamML(ParamTypeML.Guid, info.Party.id),
                    new QueryParamML(ParamTypeML.Guid, info.SubParty.id),
                    new QueryParamML(ParamTypeML.Double, total),
                    new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(info.TotalBillAmount)),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Narration),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode())
                }));
                // The serial number starts at 1 and goes up by one per line in Detail order, so
                // lines are stored as 1, 2, 3 whatever their earlier numbering.
                int iSNo = 1;
                foreach (LANRERIAWebMarketPlacePaymentDetailInfo detail in info.Detail)
                {
                    // Lines without an id get one here, on the caller's object, so the ids written
                    // to the database are the ones info carries afterwards.
                    if (detail.ID == Guid.Empty)
                    {
                        detail.ID = Guid.NewGuid();
                    }
                    lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtMarketPlacePaymentDetail, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, detail.ID),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Int, iSNo++),
                        new QueryParamML(ParamTypeML.String, detail.OrderID),
                        new QueryParamML(ParamTypeML.String, detail.InvoiceNo),
                        new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(detail.DetailDate)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.SettlementAmount)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.BillAmount)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.TotalCharges)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.SelfOfferValue)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.MPOfferValue)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.Reimbursement)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.FAFee)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.MarketingFee)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.CollectionFee)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.CourierFee)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.Commission)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.Misc)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.TDSReimbursement)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(detail.TCS)),
                        new QueryParamML(ParamTypeML.String, detail.Remark),
                        new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(detail.PaymentType)),
                        new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(detail.FAType))
                    }));
                }
                // The posting call receives the same batch, so its rows join the voucher rows in
                // one save. In preview mode its result is returned at once and SaveVoucher never
                // runs.
                ret = LANRERIAWebFinancialPosting.SaveMarketPlacePaymentPosting(apiData, info, lstData);
                if (ret.ReturnCode != LANRERIAServiceError.OK || GetFinancePosting) return ret;
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, auth, lstData);
            }
            catch (Exception ex)
            {
                // Any exception is turned into an Error result carrying the message, so callers
                // always get a return object instead of an exception.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Reads a marketplace payment back with its order lines; in copy mode under a new id and without a number.
        /// </summary>
        internal static LANRERIAWebMarketPlacePaymentInfo Display_MarketPlacePayment(APIExtendedData apiData, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            // The id is passed through ToGuid, so a malformed ID string is sent as a normalised
            // GUID string rather than as raw input.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtMarketPlacePayment, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(ID).ToString() }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                // A query error returns null with the message already in strErrorInfo. No rows
                // returns null with "Data Not Exist".
                return null;
            }
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                strErrorInfo = "Data Not Exist";
                return null;
            }
            // Header fields are read from the first row only, since every row repeats the header
            // columns next to one line's columns.
            DataRow dr = ds.Tables[0].Rows[0];
            LANRERIAWebMarketPlacePaymentInfo info = new LANRERIAWebMarketPlacePaymentInfo();
            info.CommonInfo.ID = ID;
            // VType is stored as an int and cast back to LANRERIAMenuMaster here.
            info.CommonInfo.VType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["VType"]);
            info.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
            info.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
            info.CommonInfo.VNo.Display(dr);
            info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
            info.CommonInfo.Narration = LANRERIAConvert.ToString(dr["Narration"]);
            info.BankGL.SetValue(LANRERIAConvert.ToString(dr["BankGLID"]));
            info.BankSL.SetValue(LANRERIAConvert.ToString(dr["BankSLID"]));
            info.Party.SetValue(LANRERIAConvert.ToString(dr["PartyID"]));
            info.SubParty.SetValue(LANRERIAConvert.ToString(dr["SubPartyID"]));
            info.TotalBillAmount = LANRERIAConvert.ToDouble(dr["TotalBillAmount"]);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // A row with a DBNull DetailID carries no line, which is how a payment without
                // lines comes back, so it adds nothing to Detail.
                if (row["DetailID"] == DBNull.Value)
                {
                    continue;
                }
                LANRERIAWebMarketPlacePaymentDetailInfo detail = new LANRERIAWebMarketPlacePaymentDetailInfo();
                // In copy mode each line gets a new id, so saving the copy inserts new lines
                // instead of overwriting the source's lines.
                detail.ID = CopyDocumentMode ? Guid.NewGuid() : LANRERIAConvert.ToGuid(row["DetailID"]);
                detail.OrderID = LANRERIAConvert.ToString(row["OrderNo"]);
                detail.InvoiceNo = LANRERIAConvert.ToString(row["InvoiceNo"]);
                detail.DetailDate = LANRERIAConvert.ToDateTimeString(row["DetailDate"]);
                detail.SettlementAmount = LANRERIAConvert.ToDouble(row["SettlementAmount"]);
                detail.BillAmount = LANRERIAConvert.ToDouble(row["BillAmount"]);
                detail.TotalCharges = LANRERIAConvert.ToDouble(row["TotalCharges"]);
                detail.SelfOfferValue = LANRERIAConvert.ToDouble(row["SelfOfferValue"]);
                detail.MPOfferValue = LANRERIAConvert.ToDouble(row["MPOfferValue"]);
                detail.Remark = LANRERIAConvert.ToString(row["Remark"]);
                info.Detail.Add(detail);
            }
            // Common voucher data is read while CommonInfo.ID still holds the stored id, so it
            // loads for the original document even in copy mode.
            LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }
            // The copy is reset only after all reads: new header id, NewMode set and an empty
            // voucher number, so a save numbers it afresh as a new voucher.
            if (CopyDocumentMode)
            {
                info.CommonInfo.ID = Guid.NewGuid().ToString();
                info.CommonInfo.NewMode = true;
                info.CommonInfo.VNo = new LANRERIAWebVoucherNumberInfo();
            }
            return info;
        }
    }
}
