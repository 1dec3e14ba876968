/*
 * Four routines save payroll vouchers: a timesheet, a perquisite claim, an ESI challan and a TDS
 * challan. Each runs the same pipeline. It rejects a null input, runs validation, sets the voucher
 * number and the authorization requirement, and stores a JSON snapshot of the input on CommonInfo.
 * It then builds an ordered list of MySQL commands (SetDataInfo) and hands the list to
 * LANRERIAWebSaveDisplayCommonFunction.SaveVoucher. The steps must stay in this order, because
 * each check returns early and nothing is queued until every check succeeds. Each failure comes
 * back as a LANRERIAServiceRetObject, and an exception inside the try block becomes an Error
 * result that carries only the exception message.
 */
using DevExpress.Data.Helpers;
using static SyreZa.FCADBQueries;
using SyreZa;
using FCAIntUtility; using LANRERIAIntUtility;
using Integration;
using Newtonsoft.Json;
using StackExchange.Redis;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Net.Http;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Transactions;

namespace SyreZa
{
    internal static partial class FWPayrollFunction
    {
        #region SaveUpdateTimesheet
        /// <summary>
        /// Saves a timesheet as one master row plus one row per detail line. When an existing
        /// voucher is edited, it first queues a delete for the detail IDs the caller listed.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Timesheet(APIExtendedData apiData, LANRERIAWebTimesheetInfo info)
        {
            // A null info returns InvalidInput at once, before validation or numbering run.
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject();

            // Commands are added in the order they should apply and are passed to SaveVoucher as
            // one list. Nothing is written while the list is built.
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            // Filled by the authorization call through its out parameter. A non-blank value stops
            // the save.
            string sSerialNo = string.Empty;
            try
            {
                //Validate the inputs for save
                retObj = LANRERIAWebDocumentValidation.ValidateTimeSheet(apiData, info);
                // Returning here means no voucher number has been requested for a timesheet that
                // failed validation.
                if (retObj.ReturnCode != LANRERIAServiceError.Success) { return retObj; }
                //Set the voucher number for save
                retObj = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                // The VNo parts (Prefix, DirectAlphaNumericNumber, Suffix, CombineVoucherNumber)
                // are read further down for the master row, so this call must succeed first.
                if (retObj.ReturnCode != LANRERIAServiceError.Success) { return retObj; }

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                // The authInfo built here is passed on to SaveVoucher, so the same object carries
                // the authorization details through to the final save.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out sSerialNo);
                // Any non-blank text from the out parameter is returned as an Error result with
                // that text as its message.
                if (!string.IsNullOrWhiteSpace(sSerialNo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sSerialNo);
                // The snapshot is taken after numbering and authorization, so any changes those
                // calls made to info are included in the stored JSON.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // Deletes are only queued when editing, because a voucher in new mode has no
                // stored detail rows yet.
                if (!info.CommonInfo.NewMode)
                {
                    // A blank DetailDeleteIDs queues no delete. Detail rows that are not listed
                    // stay in place, and rows still in lstDetail are written again by the loop
                    // below.
                    if (!string.IsNullOrWhiteSpace(info.CommonInfo.DetailDeleteIDs))
                    {
                        // The delete is queued before the master and detail saves, so removed
                        // lines are dropped before the remaining lines are written.
                        lstSetData.Add(new SetDataInfo(DatabaseType.MySql, LANRERIASetQuerySubType.DeletePMEtTimeSheetDetailID,
                        new QueryParamML(ParamTypeML.Varchar, info.CommonInfo.GetDeleteIDs()) ));
                    }                    
                }

                // Parameters are positional, so their order must match the SavePMEtTimesheet
                // query. VType, DocumentStatus and ApprovalStatus are sent as Bigint through
                // GetHashCode(); for an int-backed enum that is its numeric value.
                lstSetData.Add(new SetDataInfo(DatabaseType.MySql, LANRERIASetQuerySubType.SavePMEtTimesheet,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Datetime, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Guid, info.Employee.id),
                    new QueryParamML(ParamTypeML.Datetime, info.ToDate)
                ));
                // Adds one detail command per entry in lstDetail. An empty list saves the master
                // row alone, and a null list throws inside the try block and comes back as an
                // Error.
                foreach (LANRERIAWebTimesheetDetail fcawts in info.lstDetail)
                {
                    // Each detail row carries the master's CommonInfo.ID as its second parameter
                    // to link it to the header. It also repeats the header's ToDate and VType. The
                    // employee and Attribute1 to Attribute10 ids are read through
                    // fcawts.Attribute, so a null Attribute or sub-object throws here.
                    lstSetData.Add(new SetDataInfo(DatabaseType.MySql, LANRERIASetQuerySubType.SavePMEtTimesheetDetail,
                        new QueryParamML(ParamTypeML.Guid, fcawts.ID),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Guid, fcawts.Attribute.Employee.id),
                        new QueryParamML(ParamTypeML.Guid, fcawts.Attribute.Attribute1.id),
                        new QueryParamML(ParamTypeML.Guid, fcawts.Attribute.Attribute2.id),
                        new QueryParamML(ParamTypeML.Guid, fcawts.Attribute.Attribute3.id),
                        new QueryParamML(ParamTypeML.Guid, fcawts.Attribute.Attribute4.id),
                        new QueryParamML(ParamTypeML.Guid, fcawts.Attribute.Attribute5.id),
                        new QueryParamML(ParamTypeML.Guid, fcawts.Attribute.Attribute6.id),
                        new QueryParamML(ParamTypeML.Guid, fcawts.Attribute.Attribute7.id),
                        new QueryParamML(ParamTypeML.Guid, fcawts.Attribute.Attribute8.id),
                        new QueryParamML(ParamTypeML.Guid, fcawts.Attribute.Attribute9.id),
                        new QueryParamML(ParamTypeML.Guid, fcawts.Attribute.Attribute10.id),
                        new QueryParamML(ParamTypeML.Guid, fcawts.Function.id),
                        new QueryParamML(ParamTypeML.Guid, fcawts.Activity.id),
                        new QueryParamML(ParamTypeML.Text, fcawts.Description),
                        new QueryParamML(ParamTypeML.Decimal, fcawts.NormalHours),
                        new QueryParamML(ParamTypeML.Decimal, fcawts.OTHours),
                        new QueryParamML(ParamTypeML.Decimal, fcawts.TotalHours),
                        new QueryParamML(ParamTypeML.Datetime, info.ToDate),
                        new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VType.GetHashCode()))
                    );
                }

                // Whatever SaveVoucher returns, success or failure, is passed straight back to the
                // caller.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, lstSetData);
            }
            catch (Exception ex)
            {
                // Only ex.Message is kept; the exception type and stack trace are not part of the
                // result.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }
        #endregion

        #region Perquisite Claim
        /// <summary>
        /// Saves a perquisite claim as a master row. It then deletes all stored detail rows for the
        /// voucher and re-inserts only the lines that have a positive amount.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PerquisiteClaim(APIExtendedData apiData, LANRERIAWebPerquisiteClaimInfo info)
        {
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject();
            // IsValid and the read of info.CommonInfo.VType run before the try block. An exception
            // thrown by them propagates to the caller instead of becoming an Error result.
            retObj = info.IsValid(info.CommonInfo.VType);
            if (retObj.ReturnCode != LANRERIAServiceError.Success) { return retObj; }

            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            string sSerialNo = string.Empty;
            try
            {
                //Validate the inputs for save
                retObj = LANRERIAWebDocumentValidation.ValidatePerquisiteClaim(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success) { return retObj; }
                //Set the voucher number for save
                retObj = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (retObj.ReturnCode != LANRERIAServiceError.Success) { return retObj; }

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out sSerialNo);
                if (!string.IsNullOrWhiteSpace(sSerialNo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sSerialNo);
                // As in the timesheet save, the JSON is captured only after the numbering and
                // authorization steps have run.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                //Save the perquisiteClaim master
                lstSetData.Add(new SetDataInfo(DatabaseType.MySql, LANRERIASetQuerySubType.SaveEtPerquisiteClaim,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Datetime, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Guid, info.Employee.id),
                    new QueryParamML(ParamTypeML.Bigint, info.Month),
                    new QueryParamML(ParamTypeML.Bigint, info.Year),
                    new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.CombineVoucherNumber)
                ));
                // The delete by master ID is queued for new and edited vouchers alike. An edit
                // therefore replaces the whole detail set instead of removing selected IDs.
                lstSetData.Add(new SetDataInfo(DatabaseType.MySql, LANRERIASetQuerySubType.DeleteEtPerquisiteClaimdetail,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                ));

                // A null lstDetail throws here and is returned as an Error result.
                foreach (LANRERIAWebPerquisiteClaimDetail fcawPCDetail in info.lstDetail)
                {
                    // With amounts 500, 0 and -10, only the 500 line is saved. Lines with a zero
                    // or negative amount are dropped, and because of the earlier delete they are
                    // also removed from a stored voucher.
                    if (fcawPCDetail.Amount <= 0d) { continue; }//dont save as there is no amount claimed 
                    // PerqIndex is stored as Bigint and Amount as Decimal. Each row is tied to the
                    // master through CommonInfo.ID and carries the same VType.
                    lstSetData.Add(new SetDataInfo(DatabaseType.MySql, LANRERIASetQuerySubType.SaveEtPerquisiteClaimDetail,
                        new QueryParamML(ParamTypeML.Guid, fcawPCDetail.ID),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Bigint, fcawPCDetail.PerqIndex),
                        new QueryParamML(ParamTypeML.Decimal, fcawPCDetail.Amount))
                    );
                }

                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, lstSetData);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }
        #endregion
        #region ESI Challan
        /// <summary>
        /// Saves an ESI challan as a single row in the table shared with the TDS challan. No detail
        /// rows are written.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ESIChallan(APIExtendedData apiData, LANRERIAWebESIChallanInfo info)
        {
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject();
            // Like the perquisite save, this IsValid check sits outside the try block.
            retObj = info.IsValid(info.CommonInfo.VType);
            if (retObj.ReturnCode != LANRERIAServiceError.Success) { return retObj; }

            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            string sSerialNo = string.Empty;
            try
            {
                //Validate the inputs for save
                retObj = LANRERIAWebDocumentValidation.ValidateESIChallan(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success) { return retObj; }
                //Set the voucher number for save
                retObj = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (retObj.ReturnCode != LANRERIAServiceError.Success) { return retObj; }

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out sSerialNo);
                if (!string.IsNullOrWhiteSpace(sSerialNo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sSerialNo);
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // Division comes from apiData.division_id, not from CommonInfo.Division as in the
                // timesheet and perquisite saves.
                lstSetData.Add(new SetDataInfo(DatabaseType.MySql, LANRERIASetQuerySubType.SavePayEtESI_PF_TDSChallan,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                    , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id)
                    , new QueryParamML(ParamTypeML.Guid, apiData.division_id)
                    , new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.Prefix)
                    , new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VNo.DirectAlphaNumericNumber)
                    , new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.Suffix)
                    , new QueryParamML(ParamTypeML.Datetime, info.CommonInfo.VDate)
                    , new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VType.GetHashCode())
                    , new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode())
                    , new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode())
                    , new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.CombineVoucherNumber)
                    , new QueryParamML(ParamTypeML.Guid, info.Bank.id)
                    , new QueryParamML(ParamTypeML.Text, string.Empty) //canbe put for bank location
                    , new QueryParamML(ParamTypeML.Text, info.SerialNo)
                    , new QueryParamML(ParamTypeML.Bigint, info.PaymentMode.GetHashCode())
                    , new QueryParamML(ParamTypeML.Bigint, info.Month), new QueryParamML(ParamTypeML.Bigint, info.Year)
                    , new QueryParamML(ParamTypeML.Decimal, 0), new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0), new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0), new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, info.Total)
                    , new QueryParamML(ParamTypeML.Decimal, info.NoOfEmployee)
                    , new QueryParamML(ParamTypeML.Decimal, info.TotalWages)
                    , new QueryParamML(ParamTypeML.Decimal, info.EmployeePer)
                    , new QueryParamML(ParamTypeML.Decimal, info.EmployeeAmount)
                    , new QueryParamML(ParamTypeML.Decimal, info.EmployerPer)
                    , new QueryParamML(ParamTypeML.Decimal, info.EmployerAmount)
                    , new QueryParamML(ParamTypeML.Text, info.ChequeNo)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                ));

                // The challan is saved as a one-command list, so SaveVoucher gets the header row
                // only.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, lstSetData);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }
        #endregion
        #region TDS Challan
        /// <summary>
        /// Saves a TDS challan through the same 37-parameter query as the ESI save, filling the tax
        /// slots and leaving the ESI figure slots at zero.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_TDSChallan(APIExtendedData apiData, LANRERIAWebTDSChallanInfo info)
        {
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject();
            // Validation through IsValid happens before the try block, as in the other challan and
            // claim saves.
            retObj = info.IsValid(info.CommonInfo.VType);
            if (retObj.ReturnCode != LANRERIAServiceError.Success) { return retObj; }

            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            string sSerialNo = string.Empty;
            try
            {
                //Validate the inputs for save
                retObj = LANRERIAWebDocumentValidation.ValidateTDSChallan(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success) { return retObj; }
                //Set the voucher number for save
                retObj = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (retObj.ReturnCode != LANRERIAServiceError.Success) { return retObj; }

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out sSerialNo);
                if (!string.IsNullOrWhiteSpace(sSerialNo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sSerialNo);
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // Division again comes from apiData.division_id. Slot 13 carries BankBSRCode where
                // the ESI save sends an empty string.
                lstSetData.Add(new SetDataInfo(DatabaseType.MySql, LANRERIASetQuerySubType.SavePayEtESI_PF_TDSChallan,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                    , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id)
                    , new QueryParamML(ParamTypeML.Guid, apiData.division_id)
                    , new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.Prefix)
                    , new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VNo.DirectAlphaNumericNumber)
                    , new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.Suffix)
                    , new QueryParamML(ParamTypeML.Datetime, info.CommonInfo.VDate)
                    , new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VType.GetHashCode())
                    , new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode())
                    , new QueryParamML(ParamTypeML.Bigint, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode())
                    , new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.CombineVoucherNumber)
                    , new QueryParamML(ParamTypeML.Guid, info.Bank.id)
                    , new QueryParamML(ParamTypeML.Text, info.BankBSRCode)
                    , new QueryParamML(ParamTypeML.Text, info.SerialNo)
                    , new QueryParamML(ParamTypeML.Bigint, info.PaymentMode.GetHashCode())
                    , new QueryParamML(ParamTypeML.Bigint, info.Month), new QueryParamML(ParamTypeML.Bigint, info.Year)
                    , new QueryParamML(ParamTypeML.Decimal, info.TDS)//TDS
                    , new QueryParamML(ParamTypeML.Decimal, info.Surcharge)
                    , new QueryParamML(ParamTypeML.Decimal, info.EDUCess)
                    , new QueryParamML(ParamTypeML.Decimal, info.Penalty)
                    , new QueryParamML(ParamTypeML.Decimal, info.Interest)
                    , new QueryParamML(ParamTypeML.Decimal, info.Others)
                    , new QueryParamML(ParamTypeML.Decimal, info.Total)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Text, null)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                    , new QueryParamML(ParamTypeML.Decimal, 0)
                ));

                // A single-command list, so the challan header is the only row SaveVoucher
                // receives.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, lstSetData);
            }
            catch (Exception ex)
            {
                // The exception is reduced to its message in the returned Error, the same as in
                // the other three saves.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }
        #endregion
    }

}
