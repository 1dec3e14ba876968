/*
 * Saves and reads sales enquiries. SaveUpdate_Enquiry normalizes the input, checks that some
 * contact detail is present, then validates and numbers the enquiry. It queues a delete of the
 * stored description lines, the header row and one row per description line, and hands the list to
 * SaveVoucher. Display_Enquiry rebuilds the object from a single result set, taking header fields
 * from its first row and description lines from every row that has a DetailID. In copy mode it
 * issues new ids and clears the number, so the next save is numbered again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Sales enquiries (leads): header (EtEnquiry) and what is asked for (EtEnquiryDetail).
    /// </summary>
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// Validates, numbers and saves an enquiry with its description lines in one batch.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Enquiry(APIExtendedData apiData, LANRERIAWebEnquiryInfo info)
        {
            // A null info is rejected with InvalidInput before any field is read.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            string StrgErrorInfo = string.Empty;
            try
            {
                info.SetDefaultValuesAndCleanData();
                // A missing or malformed id makes this a new enquiry with a freshly generated
                // GUID.
                if (!LANRERIAValidateData.IsValidGUID(info.CommonInfo.ID))
                {
                    info.CommonInfo.ID = Guid.NewGuid().ToString();
                    info.CommonInfo.NewMode = true;
                }
                // At least one of prospect id, prospect name, mobile number or e-mail must be
                // non-blank. This check runs before the shared validation and numbering, so a
                // contactless enquiry never consumes a number.
                if (string.IsNullOrWhiteSpace(info.ProspectCustomer.id) && string.IsNullOrWhiteSpace(info.ProspectCustomer.name) && string.IsNullOrWhiteSpace(info.MobileNo) && string.IsNullOrWhiteSpace(info.Email))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Prospect, mobile number or e-mail is required");
                }
                LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateEnquiry(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.OK) return ret;

                // Numbering reads its input from CommonInfo and writes into CommonInfo.VNo. The
                // header parameters below depend on that, so numbering must run first.
                ret = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.CommonInfo.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (ret.ReturnCode != LANRERIAServiceError.OK) return ret;

                LANRERIAWebVoucherAuthorizationInfo auth = info.InputFor_VoucherAuthorizationInfo();
                List<SetDataInfo> lstData = new List<SetDataInfo>();
                // The snapshot is taken after numbering, so it includes the assigned number.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // The delete is queued for new and existing enquiries alike. For a new id it
                // removes nothing; for an existing one it makes the re-inserted lines replace the
                // stored set.
                lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteEtEnquiryEntryDetail, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                }));
                // The expected amount comes from GetExpectedAmount rather than from a stored
                // field. The header's status enums go through GetHashCode as their numeric values.
                lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtEnquiry, new QueryParamML[]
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
                    new QueryParamML(ParamTypeML.Guid, info.ProspectCustomer.id),
                    new QueryParamML(ParamTypeML.String, info.ProspectCustomer.name),
                    new QueryParamML(ParamTypeML.Guid, info.SourceOfLead.id),
                    new QueryParamML(ParamTypeML.Guid, info.TeamOwnership.id),
                    new QueryParamML(ParamTypeML.Guid, info.City.id),
                    new QueryParamML(ParamTypeML.Guid, info.State.id),
                    new QueryParamML(ParamTypeML.String, info.Email),
                    new QueryParamML(ParamTypeML.String, info.MobileNo),
                    new QueryParamML(ParamTypeML.Guid, info.Currency.id),
                    new QueryParamML(ParamTypeML.Double, info.ConvRate),
                    new QueryParamML(ParamTypeML.Double, info.GetExpectedAmount()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Narration),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode())
                }));
                // The post-increment in the parameter list gives the first line serial 1, the next
                // 2, and so on, in DescriptionDetail order.
                int iSNo = 1;
                foreach (LANRERIAWebEnquiryDescriptionDetail detail in info.DescriptionDetail)
                {
                    lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtEnquiryDetail, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, detail.ID),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Int, iSNo++),
                        new QueryParamML(ParamTypeML.String, detail.Description),
                        new QueryParamML(ParamTypeML.Double, detail.ExpectedQty),
                        new QueryParamML(ParamTypeML.Double, detail.ExpectedAmount)
                    }));
                }
                // SaveVoucher receives the authorization info taken before the command list was
                // built.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, auth, lstData);
            }
            catch (Exception ex)
            {
                // Exceptions come back as an Error result carrying the exception message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Reads an enquiry back with its description lines; in copy mode under new ids and without a number.
        /// </summary>
        internal static LANRERIAWebEnquiryInfo Display_Enquiry(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            // The id is parsed to a GUID and re-formatted before the query runs. Query errors come
            // back through strErrorInfo, which is checked right after the call.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtEnquiryEntry, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(ID).ToString() }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }
            // An empty or unusable data set is reported as "Data Not Exist", and the method
            // returns null.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                strErrorInfo = "Data Not Exist";
                return null;
            }
            // Header fields are read from the first row only. The same table also supplies the
            // detail lines below, so header values are expected to repeat on every row.
            DataRow dr = ds.Tables[0].Rows[0];
            LANRERIAWebEnquiryInfo info = new LANRERIAWebEnquiryInfo();
            // The id is kept as the caller passed it, not in the GUID form used for the query.
            info.CommonInfo.ID = ID;
            info.CommonInfo.VType = Vtype;
            info.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
            info.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
            info.CommonInfo.VNo.Display(dr);
            info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
            info.CommonInfo.Narration = LANRERIAConvert.ToString(dr["Narration"]);
            info.ProspectCustomer.SetValue(LANRERIAConvert.ToString(dr["ProspectID"]), LANRERIAConvert.ToString(dr["ProspectName"]));
            info.SourceOfLead.SetValue(LANRERIAConvert.ToString(dr["SourceOfLeadID"]));
            info.TeamOwnership.SetValue(LANRERIAConvert.ToString(dr["OwnerID"]));
            info.City.SetValue(LANRERIAConvert.ToString(dr["CityID"]));
            info.State.SetValue(LANRERIAConvert.ToString(dr["StateID"]));
            info.Email = LANRERIAConvert.ToString(dr["Email"]);
            info.MobileNo = LANRERIAConvert.ToString(dr["MobileNo"]);
            info.Currency.SetValue(LANRERIAConvert.ToString(dr["CurrencyID"]));
            info.ConvRate = LANRERIAConvert.ToDouble(dr["ConvRate"]);
            // Every row, including the first, is checked for a detail. A row whose DetailID is
            // DBNull stands for an enquiry with no lines, so it is skipped and DescriptionDetail
            // stays empty.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (row["DetailID"] == DBNull.Value)
                {
                    continue;
                }
                LANRERIAWebEnquiryDescriptionDetail detail = new LANRERIAWebEnquiryDescriptionDetail();
                // Copy mode gives each line a new GUID, so saving the copy inserts new rows
                // instead of reusing the source's ids.
                detail.ID = CopyDocumentMode ? Guid.NewGuid().ToString() : LANRERIAConvert.ToString(row["DetailID"]);
                detail.Description = LANRERIAConvert.ToString(row["Description"]);
                detail.ExpectedQty = LANRERIAConvert.ToDouble(row["ExpectedQty"]);
                detail.ExpectedAmount = LANRERIAConvert.ToDouble(row["ExpectedAmount"]);
                info.DescriptionDetail.Add(detail);
            }
            // The common display data is loaded while CommonInfo still holds the source id. A
            // non-blank error makes the whole read return null.
            LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }
            // The copy-mode reset runs last, so everything above was read for the source enquiry.
            // The new id and NewMode make the copy save as a new enquiry, and the empty VNo lets
            // SetVoucherNumber number it again.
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
