/*
 * Saves three payroll vouchers: a PF challan, a resignation or termination, and a full-and-final
 * settlement. All three follow the same path. They reject a null input, run the type check and the
 * document check, assign the voucher number and set the authorisation requirements. Then they
 * serialise the input into DisplayJSON, build a list of positional insert commands and hand it to
 * SaveVoucher. A resignation with a valid status and a relieving date also updates the employee's
 * release date, records unpaid leave and, once the voucher is saved, writes a login expiry to a
 * MySQL database. A full-and-final save calls SaveLeaveTransaction, which adds a delete and the
 * leave and indemnity debit rows to the same command list.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using static SyreZa.FCADBQueries;

namespace SyreZa
{
    internal static partial class FWPayrollFunction
    {
        /// <summary>
        /// Saves a PF challan as a header row plus an extension row, both keyed by CommonInfo.ID.
        /// It returns the first non-success result from the checks, or else whatever SaveVoucher
        /// returns.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PFChallan(APIExtendedData apiData, LANRERIAWebPFChallanInfo info)
        {
            // This has to come first because the next line reads info.CommonInfo. A null info
            // therefore gives InvalidParamater rather than an exception.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidParamater, "InvalidInput: info");

            LANRERIAServiceRetObject ro = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, "Error");
            // IsValid runs before the try block, so an exception it throws reaches the caller
            // instead of being turned into a Failed result.
            ro = info.IsValid(info.CommonInfo.VType);
            if (ro.ReturnCode != LANRERIAServiceError.Success)
            {
                return ro;
            }

            // Commands are run in the order they are added here, and all of them go to SaveVoucher
            // in a single call.
            List<SetDataInfo> lstqueryInfo = new List<SetDataInfo>();
            string strErrMsg = string.Empty;
            try
            {
                // This is the document-level check, and it takes apiData as well as info. Its
                // failure result is returned unchanged.
                ro = LANRERIAWebDocumentValidation.ValidatePFChallan(apiData, info);
                if (ro.ReturnCode != LANRERIAServiceError.Success)
                {
                    return ro;
                }

                // VNo is passed to the numbering call, and its Prefix, number, Suffix and
                // CombineVoucherNumber are then read into the insert below. Numbering must
                // therefore finish before the parameters are built.
                ro = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (ro.ReturnCode != LANRERIAServiceError.Success)
                {
                    return ro;
                }

                // The same authorisation object is filled in by the next call and later passed to
                // SaveVoucher, so it has to be created once and reused.
                LANRERIAWebVoucherAuthorizationInfo voucherAuthorizationInfo = info.InputFor_VoucherAuthorizationInfo();
                // A non-blank strErrMsg from this call stops the save. Authorisation
                // requirements are set on voucherAuthorizationInfo and CommonInfo before they are
                // serialised and saved.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, voucherAuthorizationInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrMsg);
                // An error message that is null, empty or only whitespace counts as no error, and
                // the save goes on.
                if (!string.IsNullOrWhiteSpace(strErrMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrMsg);

                // The snapshot is taken after numbering and authorisation, so their changes to
                // CommonInfo are included. It is taken before this assignment, so its own
                // DisplayJSON holds whatever value was there before.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The header insert's parameters are identified only by position, so adding,
                // removing or reordering a slot shifts every later value. The division comes from
                // apiData.division_id here, while the other two saves use CommonInfo.Division. The
                // payment reference is an empty string, and the run of decimal slots is filled
                // with zeros; the contribution amounts go into the extension row instead.
                lstqueryInfo.Add(new SetDataInfo(DatabaseType.Primary, LANRERIASetQuerySubType.SavePayEtESI_PF_TDSChallan, new QueryParamML[] {
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.CommonInfo.Branch.id),
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, apiData.division_id),
                            new QueryParamML(ParamTypeML.VARCHAR, info.CommonInfo.VNo.Prefix),
                            new QueryParamML(ParamTypeML.INT, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                            new QueryParamML(ParamTypeML.VARCHAR, info.CommonInfo.VNo.Suffix),
                            new QueryParamML(ParamTypeML.DATETIME, info.CommonInfo.VDate),
                            new QueryParamML(ParamTypeML.INT,(int)info.CommonInfo.VType),
                            new QueryParamML(ParamTypeML.INT,(int)info.CommonInfo.VoucherStatusInfo.DocumentStatus),
                            new QueryParamML(ParamTypeML.INT,(int)info.CommonInfo.VoucherStatusInfo.ApprovalStatus),
                            new QueryParamML(ParamTypeML.VARCHAR, info.CommonInfo.VNo.CombineVoucherNumber),
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.Bank.id),
                            new QueryParamML(ParamTypeML.VARCHAR, string.Empty), // Payment Reference
                            new QueryParamML(ParamTypeML.VARCHAR, info.SerialNo),
                            new QueryParamML(ParamTypeML.INT,(int)info.PaymentMode),
                            new QueryParamML(ParamTypeML.INT,(int)info.Month),
                            new QueryParamML(ParamTypeML.INT, (int)info.Year),
                            new QueryParamML(ParamTypeML.DECIMAL, 0),
                            new QueryParamML(ParamTypeML.DECIMAL, 0),
                            new QueryParamML(ParamTypeML.DECIMAL, 0),
                            new QueryParamML(ParamTypeML.DECIMAL, 0),
                            new QueryParamML(ParamTypeML.DECIMAL, 0),
                            new QueryParamML(ParamTypeML.DECIMAL, 0),
                            new QueryParamML(ParamTypeML.DECIMAL, 0),
                            new QueryParamML(ParamTypeML.DECIMAL, 0),
                            new QueryParamML(ParamTypeML.DECIMAL, 0),
                            new QueryParamML(ParamTypeML.DECIMAL, 0),
                            new QueryParamML(ParamTypeML.DECIMAL, 0),
                            new QueryParamML(ParamTypeML.DECIMAL, 0),
                            new QueryParamML(ParamTypeML.DECIMAL, 0),
                            new QueryParamML(ParamTypeML.VARCHAR, info.ChequeNo),
                            new QueryParamML(ParamTypeML.INT,info.AC1_Nos),
                            new QueryParamML(ParamTypeML.DECIMAL, info.AC1_Wages),
                            new QueryParamML(ParamTypeML.INT,info.AC10_Nos),
                            new QueryParamML(ParamTypeML.DECIMAL, info.AC10_Wages),
                            new QueryParamML(ParamTypeML.INT,info.AC21_Nos),
                            new QueryParamML(ParamTypeML.DECIMAL, info.AC21_Wages)
                }));

                // The extension row is keyed by the same voucher ID. It carries seven groups:
                // employer and employee contributions, administration, inspection, penalty, misc
                // and interest. Each group is written in the fixed order AC1, AC10, AC2, AC21,
                // AC22, so the 35 amounts must stay in that order.
                lstqueryInfo.Add(new SetDataInfo(DatabaseType.Primary, LANRERIASetQuerySubType.SavePayEtPFChallanExtin, new QueryParamML[] {
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.DECIMAL, info.EmployerContribution.AC1),
                            new QueryParamML(ParamTypeML.DECIMAL, info.EmployerContribution.AC10),
                            new QueryParamML(ParamTypeML.DECIMAL, info.EmployerContribution.AC2),
                            new QueryParamML(ParamTypeML.DECIMAL, info.EmployerContribution.AC21),
                            new QueryParamML(ParamTypeML.DECIMAL, info.EmployerContribution.AC22),
                            new QueryParamML(ParamTypeML.DECIMAL, info.EmployeeContribution.AC1),
                            new QueryParamML(ParamTypeML.DECIMAL, info.EmployeeContribution.AC10),
                            new QueryParamML(ParamTypeML.DECIMAL, info.EmployeeContribution.AC2),
                            new QueryParamML(ParamTypeML.DECIMAL, info.EmployeeContribution.AC21),
                            new QueryParamML(ParamTypeML.DECIMAL, info.EmployeeContribution.AC22),
                            new QueryParamML(ParamTypeML.DECIMAL, info.AdministrationCharges.AC1),
                            new QueryParamML(ParamTypeML.DECIMAL, info.AdministrationCharges.AC10),
                            new QueryParamML(ParamTypeML.DECIMAL, info.AdministrationCharges.AC2),
                            new QueryParamML(ParamTypeML.DECIMAL, info.AdministrationCharges.AC21),
                            new QueryParamML(ParamTypeML.DECIMAL, info.AdministrationCharges.AC22),
                            new QueryParamML(ParamTypeML.DECIMAL, info.InspectionCharges.AC1),
                            new QueryParamML(ParamTypeML.DECIMAL, info.InspectionCharges.AC10),
                            new QueryParamML(ParamTypeML.DECIMAL, info.InspectionCharges.AC2),
                            new QueryParamML(ParamTypeML.DECIMAL, info.InspectionCharges.AC21),
                            new QueryParamML(ParamTypeML.DECIMAL, info.InspectionCharges.AC22),
                            new QueryParamML(ParamTypeML.DECIMAL, info.PenaltyCharges.AC1),
                            new QueryParamML(ParamTypeML.DECIMAL, info.PenaltyCharges.AC10),
                            new QueryParamML(ParamTypeML.DECIMAL, info.PenaltyCharges.AC2),
                            new QueryParamML(ParamTypeML.DECIMAL, info.PenaltyCharges.AC21),
                            new QueryParamML(ParamTypeML.DECIMAL, info.PenaltyCharges.AC22),
                            new QueryParamML(ParamTypeML.DECIMAL, info.MiscCharges.AC1),
                            new QueryParamML(ParamTypeML.DECIMAL, info.MiscCharges.AC10),
                            new QueryParamML(ParamTypeML.DECIMAL, info.MiscCharges.AC2),
                            new QueryParamML(ParamTypeML.DECIMAL, info.MiscCharges.AC21),
                            new QueryParamML(ParamTypeML.DECIMAL, info.MiscCharges.AC22),
                            new QueryParamML(ParamTypeML.DECIMAL, info.Interest.AC1),
                            new QueryParamML(ParamTypeML.DECIMAL, info.Interest.AC10),
                            new QueryParamML(ParamTypeML.DECIMAL, info.Interest.AC2),
                            new QueryParamML(ParamTypeML.DECIMAL, info.Interest.AC21),
                            new QueryParamML(ParamTypeML.DECIMAL, info.Interest.AC22),
                }));

                // SaveVoucher receives the voucher header, the authorisation info and both
                // commands, and asks for email and SMS sending. Its result is returned as is.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, voucherAuthorizationInfo, lstqueryInfo, SendEmailSMS: true);
            }
            catch (Exception ex)
            {
                // Only the exception message reaches the caller, with a Failed code.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, ex.Message);
            }
        }

        /// <summary>
        /// Saves a resignation or termination voucher. When the status is Valid and a relieving
        /// date is given, it also sets the employee's release date, records unpaid leave for the
        /// rest of the period and updates the user's validity date in MySQL. Otherwise it clears
        /// the release date.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Resignation(APIExtendedData apiData, LANRERIAWebResignationInfo info)
        {
            // This guard stops a null info before the next lines read info.CommonInfo.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidParamater, "InvalidInput: info");

            LANRERIAServiceRetObject ro = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, "Error");
            // As in the challan save, this check sits outside the try, so any exception it throws
            // propagates to the caller.
            ro = info.IsValid(info.CommonInfo.VType);
            if (ro.ReturnCode != LANRERIAServiceError.Success)
            {
                return ro;
            }

            List<SetDataInfo> lstqueryInfo = new List<SetDataInfo>();
            // Commands for the CAMySql database are kept apart because they are not passed to
            // SaveVoucher. They are sent by a separate SetData call only after the primary save
            // succeeds.
            List<SetDataInfo> lstqueryInfoMySql = new List<SetDataInfo>();

            string strErrMsg = string.Empty;
            try
            {
                // This is the resignation-specific document check, and its failure result is
                // returned as is.
                ro = LANRERIAWebDocumentValidation.ValidateResignation(apiData, info);
                if (ro.ReturnCode != LANRERIAServiceError.Success)
                {
                    return ro;
                }

                // Numbering comes before the insert because the VNo fields are read into its
                // parameters.
                ro = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (ro.ReturnCode != LANRERIAServiceError.Success)
                {
                    return ro;
                }

                LANRERIAWebVoucherAuthorizationInfo voucherAuthorizationInfo = info.InputFor_VoucherAuthorizationInfo();
                // A blank message lets the save continue, while any text ends it with an Error
                // result.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, voucherAuthorizationInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrMsg);
                if (!string.IsNullOrWhiteSpace(strErrMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrMsg);

                // This serialisation happens after numbering and authorisation, so the snapshot
                // reflects both.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The header insert is positional. ReleavingDate is passed here as the raw value
                // from info, while the release-date update below uses the parsed DateTime.
                lstqueryInfo.Add(new SetDataInfo(DatabaseType.Primary, LANRERIASetQuerySubType.SaveResignTerminate, new QueryParamML[] {
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.CommonInfo.Branch.id),
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.CommonInfo.Division.id),
                            new QueryParamML(ParamTypeML.VARCHAR, info.CommonInfo.VNo.Prefix),
                            new QueryParamML(ParamTypeML.INT, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                            new QueryParamML(ParamTypeML.VARCHAR, info.CommonInfo.VNo.Suffix),
                            new QueryParamML(ParamTypeML.DATETIME, info.CommonInfo.VDate),
                            new QueryParamML(ParamTypeML.INT,(int)info.CommonInfo.VType),
                            new QueryParamML(ParamTypeML.INT,(int)info.CommonInfo.VoucherStatusInfo.DocumentStatus),
                            new QueryParamML(ParamTypeML.INT,(int)info.CommonInfo.VoucherStatusInfo.ApprovalStatus),
                            new QueryParamML(ParamTypeML.VARCHAR, info.CommonInfo.VNo.CombineVoucherNumber),
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.Employee.id),
                            new QueryParamML(ParamTypeML.INT,(int)info.ResignTerminateType),
                            new QueryParamML(ParamTypeML.VARCHAR, info.Reason),
                            new QueryParamML(ParamTypeML.DATETIME, info.DesiredDate),
                            new QueryParamML(ParamTypeML.INT,(int)info.ResignTerminateStatus),
                            new QueryParamML(ParamTypeML.DATETIME, info.ReleavingDate)
                }));

                // A relieving date that converts to DBMinimumDate is treated as no date, and
                // control goes to the else branch.
                DateTime dtmRelieveDate = LANRERIAConvert.ToDateTimeFromString(info.ReleavingDate);
                // Both conditions must hold. A Valid status with no date, or a date with any other
                // status, clears the release date instead.
                if (info.ResignTerminateStatus == LANRERIAResignTerminateStatus.Valid && dtmRelieveDate != LANRERIAConvert.DBMinimumDate)
                {
                    // This writes the parsed relieving date and the reason against the employee.
                    // The command is added after the header insert, so it runs after it within
                    // SaveVoucher.
                    lstqueryInfo.Add(new SetDataInfo(DatabaseType.Primary, LANRERIASetQuerySubType.UpdateReleaseDate, new QueryParamML[] {
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.Employee.id),
                            new QueryParamML(ParamTypeML.DATETIME, dtmRelieveDate),
                            new QueryParamML(ParamTypeML.VARCHAR, info.Reason)
                    }));

                    // The user's valid-until date is set to the relieving date on the CAMySql
                    // database. It is only queued here and is sent after the voucher save.
                    lstqueryInfoMySql.Add(new SetDataInfo(DatabaseType.CAMySql, LANRERIASetQuerySubType.UpdateUserValidUpto, new QueryParamML[] {
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.Employee.id),
                            new QueryParamML(ParamTypeML.DATETIME, dtmRelieveDate)
                    }));

                    // This is called twice for the relieving month and year, once with true and
                    // once with false. The true call's ToDate is used to count the remaining days.
                    LANRERIAPeriod payrollPeriod = GetPayrollMonthPeriod(apiData, dtmRelieveDate.Month, dtmRelieveDate.Year, true);
                    DateTime payrollToDate_Actual = payrollPeriod.ToDate;

                    LANRERIAPeriod calendarPeriod = GetPayrollMonthPeriod(apiData, dtmRelieveDate.Month, dtmRelieveDate.Year,false);
                    
                    // This counts the whole days from the relieving date to the first period's
                    // ToDate, ignoring the relieving date's time part. For example, a relieving
                    // date of the 20th and a ToDate of the 25th give 5.
                    int unpaidLeaveDays = payrollToDate_Actual.Subtract(dtmRelieveDate.Date).Days;

                    // The unpaid-leave range ends at the second period's ToDate and starts the
                    // computed number of days earlier. With 5 days and an end of the 31st, the
                    // range runs from the 26th to the 31st. The call is made directly rather than
                    // added to lstqueryInfo, so it is not part of the command list given to
                    // SaveVoucher.
                    SaveUnpaidLeaveOnExtraEvent(apiData,info.CommonInfo.VType, LANRERIAConvert.ToGuid(info.Employee.id),
                        LANRERIALeavePeriodType.Resign, calendarPeriod.ToDate.AddDays(-unpaidLeaveDays), calendarPeriod.ToDate, false);
                }
                else
                {
                    // For any other status, or when there is no relieving date, this writes a null
                    // release date and an empty reason. No MySQL command is queued and no unpaid
                    // leave is recorded.
                    lstqueryInfo.Add(new SetDataInfo(DatabaseType.Primary, LANRERIASetQuerySubType.UpdateReleaseDate, new QueryParamML[] {
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.Employee.id),
                            new QueryParamML(ParamTypeML.DATETIME, null),
                            new QueryParamML(ParamTypeML.VARCHAR, string.Empty)
                    }));
                }

                // The primary header and the release-date commands are saved together, with email
                // and SMS sending requested.
                ro = LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, voucherAuthorizationInfo, lstqueryInfo, SendEmailSMS: true);

                // A failed voucher save returns here, so the MySQL update is never sent for a
                // voucher that did not save.
                if (ro.ReturnCode != LANRERIAServiceError.Success)
                {
                    return ro;
                }

                // The MySQL login-expiry update runs only after the primary voucher save succeeds,
                // as a separate SetData call, so the two databases are not written in one
                // transaction. With no login expiry to write, the voucher save's result stands.
                if (lstqueryInfoMySql.Count == 0)
                {
                    // This is reached when the else branch ran, or the Valid branch queued
                    // nothing.
                    return ro;
                }
                // The MySQL write's outcome becomes the method's result. A caller can therefore
                // see a failure even though the voucher has already been saved.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstqueryInfoMySql));
            }
            catch (Exception ex)
            {
                // As elsewhere, only the exception message is passed back.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, ex.Message);
            }
        }

        /// <summary>
        /// Saves a full-and-final settlement voucher: one header row carrying every settlement
        /// amount, followed by the leave and indemnity debit rows built by SaveLeaveTransaction,
        /// all in one SaveVoucher call.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_FullAndFinal(APIExtendedData apiData, LANRERIAWebFullAndFinalInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidParamater, "InvalidInput: info");

            LANRERIAServiceRetObject ro = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, "Error");
            // IsValid runs before the try, like the other two saves, so an exception here is not
            // caught below.
            ro = info.IsValid(info.CommonInfo.VType);
            if (ro.ReturnCode != LANRERIAServiceError.Success)
            {
                return ro;
            }

            List<SetDataInfo> lstqueryInfo = new List<SetDataInfo>();
            string strErrMsg = string.Empty;
            try
            {
                // This is the settlement-specific document check, and its failure ends the save.
                ro = LANRERIAWebDocumentValidation.ValidateFullAndFinal(apiData, info);
                if (ro.ReturnCode != LANRERIAServiceError.Success)
                {
                    return ro;
                }

                // The number must be set before the header and the leave rows are built, because
                // both read CombineVoucherNumber.
                ro = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (ro.ReturnCode != LANRERIAServiceError.Success)
                {
                    return ro;
                }

                LANRERIAWebVoucherAuthorizationInfo voucherAuthorizationInfo = info.InputFor_VoucherAuthorizationInfo();
                // Authorisation requirements are set here and the same object is passed to
                // SaveVoucher, so the two must match.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, voucherAuthorizationInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrMsg);
                if (!string.IsNullOrWhiteSpace(strErrMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrMsg);

                // The snapshot is taken before the leave rows are calculated, so it holds only
                // what info already contains.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The header insert is positional. StopInFinance is stored as 1 for true and 0 for
                // false. LeavePaidDate and IndemnityPaidDate are also written here, and
                // SaveLeaveTransaction uses them to decide which debit rows to add.
                lstqueryInfo.Add(new SetDataInfo(DatabaseType.Primary, LANRERIASetQuerySubType.SaveFullAndFinal, new QueryParamML[] {
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.CommonInfo.Branch.id),
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.CommonInfo.Division.id),
                            new QueryParamML(ParamTypeML.VARCHAR, info.CommonInfo.VNo.Prefix),
                            new QueryParamML(ParamTypeML.INT, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                            new QueryParamML(ParamTypeML.VARCHAR, info.CommonInfo.VNo.Suffix),
                            new QueryParamML(ParamTypeML.DATETIME, info.CommonInfo.VDate),
                            new QueryParamML(ParamTypeML.INT,(int)info.CommonInfo.VType),
                            new QueryParamML(ParamTypeML.INT,(int)info.CommonInfo.VoucherStatusInfo.DocumentStatus),
                            new QueryParamML(ParamTypeML.INT,(int)info.CommonInfo.VoucherStatusInfo.ApprovalStatus),
                            new QueryParamML(ParamTypeML.VARCHAR, info.CommonInfo.VNo.CombineVoucherNumber),
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.Employee.id),
                            new QueryParamML(ParamTypeML.DATETIME, info.ReleivingDate),
                            new QueryParamML(ParamTypeML.DECIMAL, info.SalaryDays),
                            new QueryParamML(ParamTypeML.DECIMAL, info.SalaryAmount),
                            new QueryParamML(ParamTypeML.DECIMAL, info.LeaveSalaryDays),
                            new QueryParamML(ParamTypeML.DECIMAL, info.LeaveSalaryAmount),
                            new QueryParamML(ParamTypeML.DECIMAL, info.IndemnityDays),
                            new QueryParamML(ParamTypeML.DECIMAL, info.IndemnityAmount),
                            new QueryParamML(ParamTypeML.DECIMAL, info.AddNotificationSalaryDays),
                            new QueryParamML(ParamTypeML.DECIMAL, info.AddNotificationSalaryAmount),
                            new QueryParamML(ParamTypeML.DECIMAL, info.LessNotificationSalaryDays),
                            new QueryParamML(ParamTypeML.DECIMAL, info.LessNotificationSalaryAmount),
                            new QueryParamML(ParamTypeML.DECIMAL, info.BonusAmount),
                            new QueryParamML(ParamTypeML.DECIMAL, info.OtherAdditionAmount),
                            new QueryParamML(ParamTypeML.DECIMAL, info.OtherDebitsAmount),
                            new QueryParamML(ParamTypeML.DECIMAL, info.FinanceDebitsAmount),
                            new QueryParamML(ParamTypeML.DECIMAL, info.NetPayable),
                            new QueryParamML(ParamTypeML.DECIMAL, info.LoanAmount),
                            new QueryParamML(ParamTypeML.VARCHAR, info.OtherDebitsDescription),
                            new QueryParamML(ParamTypeML.INT, info.StopInFinance?1:0),
                            new QueryParamML(ParamTypeML.DATETIME, info.LeavePaidDate),
                            new QueryParamML(ParamTypeML.DATETIME, info.IndemnityPaidDate),
                }));

                // This adds its commands after the header, into the same list, so they must be
                // added before SaveVoucher runs, and they are saved along with it.
                SaveLeaveTransaction(apiData, info, lstqueryInfo);

                // The header, the delete and the debit rows all go to SaveVoucher in one call.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, voucherAuthorizationInfo, lstqueryInfo, SendEmailSMS: true);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed, ex.Message);
            }
        }

        /// <summary>
        /// Appends commands to lstSetData rather than saving them itself. It adds one delete keyed
        /// by the voucher, then a leave debit row for each leave entry and an indemnity debit row
        /// for each indemnity entry that has leaves and a payable amount. The caller must pass the
        /// list it later gives to SaveVoucher.
        /// </summary>
        internal static void SaveLeaveTransaction(APIExtendedData apiData, LANRERIAWebFullAndFinalInfo info, List<SetDataInfo> lstSetData)
        {
            // This is added before any insert, so the delete keyed by this voucher's ID and type
            // comes ahead of the rows written below.
            lstSetData.Add(new SetDataInfo(DatabaseType.Primary, LANRERIASetQuerySubType.DeleteFullAndFinalSecondary, new QueryParamML[] {
                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.INT, (int)info.CommonInfo.VType)
                         }));

            // Leave rows are built only when LeavePaidDate converts to something other than
            // DBMinimumDate.
            if (LANRERIAConvert.ToDateTimeFromString(info.LeavePaidDate) != LANRERIAConvert.DBMinimumDate)
            {
                // A null or empty dictionary from this call adds no leave rows. Each key becomes
                // the third id parameter of its row.
                Dictionary<Guid, LeaveRate> dicLeaveRate = CalculateLeaveAmount(apiData, info);

                if (dicLeaveRate != null && dicLeaveRate.Count > 0)
                {
                    // One Debit row is written per key, each with a fresh id and with Leaves, Rate
                    // and Amount taken from that entry. Unlike the indemnity loop, entries with
                    // zero amounts are still written.
                    foreach (Guid key in dicLeaveRate.Keys)
                    {
                        lstSetData.Add(new SetDataInfo(DatabaseType.Primary, LANRERIASetQuerySubType.SavePayEtLeaveTransaction, new QueryParamML[] {
                                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, Guid.NewGuid()),
                                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.Employee.id),
                                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, key),
                                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.CommonInfo.ID),
                                            new QueryParamML(ParamTypeML.VARCHAR, info.CommonInfo.VNo.CombineVoucherNumber),
                                            new QueryParamML(ParamTypeML.INT,(int)LANRERIADebitCreditMode.Debit),
                                            new QueryParamML(ParamTypeML.DECIMAL, dicLeaveRate[key].Leaves),
                                            new QueryParamML(ParamTypeML.DECIMAL, dicLeaveRate[key].Rate),
                                            new QueryParamML(ParamTypeML.DECIMAL, dicLeaveRate[key].Amount),
                                            new QueryParamML(ParamTypeML.INT,(int)info.CommonInfo.VType),
                                            new QueryParamML(ParamTypeML.DATETIME,(info.LeavePaidDate)),
                                            new QueryParamML(ParamTypeML.INT, 0)
                                     }));
                    }
                }
            }

            // Indemnity rows follow the same gate, this time on IndemnityPaidDate, and are written
            // in the same row layout as leave rows.
            if (LANRERIAConvert.ToDateTimeFromString(info.IndemnityPaidDate) != LANRERIAConvert.DBMinimumDate)
            {
                // A null or empty result from this call adds no indemnity rows.
                Dictionary<Guid, IndemnityRate> dicIndemnityRate = CalculateIndemnityAmount(apiData, info);

                if (dicIndemnityRate != null && dicIndemnityRate.Count > 0)
                {
                    foreach (Guid key in dicIndemnityRate.Keys)
                    {
                        // An entry is skipped if either its Leaves or its Payable is zero. For
                        // example, 12 leaves with 0 payable writes no row.
                        if (dicIndemnityRate[key].Leaves == 0 || dicIndemnityRate[key].Payable == 0)
                            continue;
                        // Payable goes into the amount slot, and IndemnityPaidDate is used as the
                        // row's date.
                        lstSetData.Add(new SetDataInfo(DatabaseType.Primary, LANRERIASetQuerySubType.SavePayEtLeaveTransaction, new QueryParamML[] {
                                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, Guid.NewGuid()),
                                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.Employee.id),
                                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, key),
                                            new QueryParamML(ParamTypeML.UNIQUEIDENTIFIER, info.CommonInfo.ID),
                                            new QueryParamML(ParamTypeML.VARCHAR, info.CommonInfo.VNo.CombineVoucherNumber),
                                            new QueryParamML(ParamTypeML.INT,(int)LANRERIADebitCreditMode.Debit),
                                            new QueryParamML(ParamTypeML.DECIMAL, dicIndemnityRate[key].Leaves),
                                            new QueryParamML(ParamTypeML.DECIMAL, dicIndemnityRate[key].Rate),
                                            new QueryParamML(ParamTypeML.DECIMAL,dicIndemnityRate[key].Payable),
                                            new QueryParamML(ParamTypeML.INT,(int)info.CommonInfo.VType),
                                            new QueryParamML(ParamTypeML.DATETIME,(info.IndemnityPaidDate)),
                                            new QueryParamML(ParamTypeML.INT, 0)
                                     }));
                    }
                }
            }
        }
    }
}
