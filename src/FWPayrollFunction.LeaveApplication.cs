/*
 * Builds and saves two kinds of payroll voucher: leave applications and employee trouble tickets.
 * Each method checks its input and then collects an ordered list of SetDataInfo query steps:
 * deletes, a primary row, and for leave also detail rows and transaction rows. It passes that
 * list, the voucher's CommonInfo and an authorization object to
 * LANRERIAWebSaveDisplayCommonFunction.SaveVoucher and returns that result. The leave path also
 * validates, sets the voucher number and sets the authorization requirements before it builds any
 * step, and it returns the first result that is not OK. Exceptions thrown inside the try blocks
 * come back as an Exception-coded result that carries the exception message.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;

namespace SyreZa
{
    static partial class FWPayrollFunction
    {
        #region ***************** LeaveApplication **************************
        internal static LANRERIAServiceRetObject SaveUpdate_LeaveApplication(APIExtendedData apiData, LANRERIAWebLeaveApplicationInfo info)
        {
            // A null info returns a DbError result straight away, before validation, numbering or
            // any query step.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DbError, "InvalidInput: info");

            // This placeholder is overwritten by the validation result before it is ever read,
            // because the catch builds its own result.
            LANRERIAServiceRetObject shortData = new LANRERIAServiceRetObject(LANRERIAServiceError.Exception, "Error");

            List<SetDataInfo> setData = new List<SetDataInfo>();
            // Filled through the out parameter of SetVoucherAuthRequirementAndException, and
            // checked once right after that call.
            string errLogID = string.Empty;

            try
            {
                // Validation
                shortData = LANRERIAWebDocumentValidation.ValidateLeaveApplication(apiData, info);
                // Validation runs before numbering, so invalid input returns here and
                // SetVoucherNumber is never called for it.
                if (shortData.ReturnCode != LANRERIAServiceError.OK) return shortData;
                
                // The VNo fields (Prefix, DirectAlphaNumericNumber, Suffix, CombineVoucherNumber)
                // are read by the primary and transaction steps only after this call has
                // succeeded.
                shortData = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (shortData.ReturnCode != LANRERIAServiceError.OK) return shortData;

                //Authorization
                LANRERIAWebVoucherAuthorizationInfo auditInfo = info.InputFor_VoucherAuthorizationInfo();
                // Sets approval needs and exceptions on auditInfo before it is passed to the save;
                // a non-blank errLogID stops the save.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, auditInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out errLogID);
                // The errLogID string itself becomes the message of the returned Error result.
                if (!string.IsNullOrWhiteSpace(errLogID))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errLogID);

                // The JSON snapshot is taken after numbering and authorization and before any
                // query step is built.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // Detail Delete
                if (!info.CommonInfo.NewMode)
                {
                    // In edit mode the secondary rows for this voucher ID are queued ahead of
                    // every save step, so they are deleted and then rebuilt from the current
                    // details.
                    setData.Add(new SetDataInfo(DatabaseType.Main, LANRERIASetQuerySubType.DeletePayEtLeaveSecondary, new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)));

                    // Detail rows are deleted only by the explicit IDs from GetDeleteIDs, and only
                    // when DetailDeleteIDs is not blank.
                    if (!string.IsNullOrWhiteSpace(info.CommonInfo.DetailDeleteIDs))
                        setData.Add(new SetDataInfo(DatabaseType.Main, LANRERIASetQuerySubType.DeletePayEtLeaveDetail, new QueryParamML(ParamTypeML.GuidList, info.CommonInfo.GetDeleteIDs())));
                }

                // Primary
                DateTime dtFE = LANRERIAConvert.DBMinimumDate;
                // Finds the latest ToDate over all details, starting from DBMinimumDate, so an
                // empty detail list leaves dtFE at that minimum.
                foreach (var item in info.lstDetail)
                {
                    DateTime dttemp = LANRERIAConvert.ToDateTimeFromString(item.ToDate);
                    if (dttemp > dtFE)
                        dtFE = dttemp;
                }
                // The stored date is the day after the last leave day. Details ending on day D and
                // day D+3 give D+4, and an empty list gives DBMinimumDate plus one day.
                dtFE = dtFE.AddDays(1);

                // The primary row's period-type parameter is always FullDay, whatever period types
                // the details carry.
                setData.Add(new SetDataInfo(DatabaseType.Main, LANRERIASetQuerySubType.SavePayEtLeave,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VType),
                    new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VoucherStatusInfo.DocumentStatus),
                    new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VoucherStatusInfo.ApprovalStatus),
                    new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Guid, info.Employee.id),
                    new QueryParamML(ParamTypeML.Date, dtFE),
                    new QueryParamML(ParamTypeML.Text, info.Remark),
                    new QueryParamML(ParamTypeML.Int, (int)info.PayOption),

                    new QueryParamML(ParamTypeML.Int, (int)LANRERIALeavePeriodType.FullDay),
                    new QueryParamML(ParamTypeML.Text, info.RemarkToFinance)));

                // Primary - Detail
                foreach (var ditem in info.lstDetail)
                {
                    // Every detail row is tied to the voucher through CommonInfo.ID and to the
                    // employee, and its last parameter is always 0.
                    setData.Add(new SetDataInfo(DatabaseType.Main, LANRERIASetQuerySubType.SavePayETLeaveDetail,
                        new QueryParamML(ParamTypeML.Guid, ditem.ID),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Guid, ditem.LeaveCode.id),
                        new QueryParamML(ParamTypeML.Date, ditem.FromDate),
                        new QueryParamML(ParamTypeML.Date, ditem.ToDate),
                        new QueryParamML(ParamTypeML.Int, ditem.Days),
                        new QueryParamML(ParamTypeML.Text, ditem.Reason),
                        new QueryParamML(ParamTypeML.Int, (int)ditem.LeaveIn),
                        new QueryParamML(ParamTypeML.Decimal, ditem.Amount),
                        new QueryParamML(ParamTypeML.Guid, info.Employee.id),
                        new QueryParamML(ParamTypeML.Decimal, ditem.Rate),
                        new QueryParamML(ParamTypeML.Int, (int)ditem.LeavePeriodType),
                        new QueryParamML(ParamTypeML.Int, 0)));

                    // Only FullDay details queue a leave transaction, so details of any other
                    // period type are saved as detail rows alone.
                    if (ditem.LeavePeriodType == LANRERIALeavePeriodType.FullDay)
                    {
                        // The transaction is a debit of the detail's Days at a fixed rate of 1,
                        // under a new Guid on each save. Its date is VDate for an opening voucher
                        // and the detail's FromDate otherwise. The last parameter is 0 for an
                        // opening voucher and otherwise comes from FinancialExcludeStatus.
                        setData.Add(new SetDataInfo(DatabaseType.Main, LANRERIASetQuerySubType.SavePayEtLeaveTransaction,
                            new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                            new QueryParamML(ParamTypeML.Guid, info.Employee.id),
                            new QueryParamML(ParamTypeML.Guid, ditem.LeaveCode.id),
                            new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.CombineVoucherNumber),
                            new QueryParamML(ParamTypeML.Int, (int)LANRERIADebitCreditMode.Debit),
                            new QueryParamML(ParamTypeML.Decimal, ditem.Days),
                            new QueryParamML(ParamTypeML.Decimal, 1),  // Rate
                            new QueryParamML(ParamTypeML.Decimal, ditem.Amount),
                            new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VType),
                            new QueryParamML(ParamTypeML.Date, (info.CommonInfo.VType == LANRERIAVoucherType.OpeningVoucher ? info.CommonInfo.VDate : ditem.FromDate)),
                            new QueryParamML(ParamTypeML.Int, (info.CommonInfo.VType == LANRERIAVoucherType.OpeningVoucher ? 0 : info.CommonInfo.VoucherProcessVariables.FinancialExcludeStatus.GetHashCode()))));
                    }
                }

                // The auditInfo prepared by the authorization call above is handed to the save
                // together with all queued steps.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, auditInfo, setData, true);
            }
            catch (Exception ex)
            {
                // Any exception from validation, numbering, authorization, serialization or step
                // building ends here as an Exception result carrying only the message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Exception, ex.Message);
            }

        }
        #endregion End*************** LeaveApplication **************************


        #region ***************** EmployeeTroubleTicket **************************
        /// <summary>
        /// Saves a trouble ticket as a single primary row. There is no voucher-numbering or
        /// authorization-requirement call, and its validation runs outside the try.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_EmployeeTroubleTicket(APIExtendedData apiData, LANRERIAWebEmployeeTroubleTicketInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DbError, "InvalidInput: info");

            // Clean data
            info.SetDefaultValuesAndCleanData();

            // Replaced by the validation result on the next step before it is read.
            LANRERIAServiceRetObject shortData = new LANRERIAServiceRetObject(LANRERIAServiceError.Exception, "Error");

            List<SetDataInfo> setData = new List<SetDataInfo>();
            string errLogID = string.Empty;

            // Validation
            shortData = LANRERIAWebDocumentValidation.ValidateEmployeeTroubleTicket(apiData, info);
            // Because validation sits before the try, an exception thrown by it propagates to the
            // caller instead of becoming an Exception result.
            if (shortData.ReturnCode != LANRERIAServiceError.OK) return shortData;

            // The primary row takes its division from apiData.division_id, not
            // CommonInfo.Division, and passes null for two date parameters and one Guid parameter.
            try
            {
                // Primary
                setData.Add(new SetDataInfo(DatabaseType.Main, LANRERIASetQuerySubType.SaveEmp_TT_Tour,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),

                    new QueryParamML(ParamTypeML.Guid, apiData.division_id),
                    new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VType),
                    new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VoucherStatusInfo.DocumentStatus),
                    new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VoucherStatusInfo.ApprovalStatus),
                    new QueryParamML(ParamTypeML.Text, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Guid, info.Employee.id),
                    new QueryParamML(ParamTypeML.Date, null),
                    new QueryParamML(ParamTypeML.Date, null),
                    new QueryParamML(ParamTypeML.Guid, null),
                    new QueryParamML(ParamTypeML.Text, info.IssueReported),
                    new QueryParamML(ParamTypeML.Text, info.HRUpdate),
                    new QueryParamML(ParamTypeML.Guid, info.IssueCategory.id)));

                // The authorization object is built fresh from CommonInfo, with no requirement or
                // exception setup as in the leave path.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, new LANRERIAWebVoucherAuthorizationInfo(info.CommonInfo), setData, true);
            }
            catch (Exception ex)
            {
                // Failures while building or saving the row return an Exception result carrying
                // the exception message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Exception, ex.Message);
            }
        }
        #endregion End**************** EmployeeTroubleTicket **************************
    }
}
