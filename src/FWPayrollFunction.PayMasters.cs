/*
 * Each method turns one payroll input (a single document or master object, or a list of rows under
 * a key) into an ordered list of SetDataInfo commands and passes that list to a shared save
 * routine. Single-object methods follow a fixed chain: validate, assign a number, set
 * authorization requirements, snapshot the input as JSON into CommonInfo.DisplayJSON, build the
 * rows, and hand off to SaveVoucher or SaveMaster. List methods skip validation and authorization:
 * they queue a delete for the owning key, then one insert per item, so a save replaces the whole
 * set instead of adding to it. The first step that does not succeed ends the method with its
 * result, and any exception becomes an Error result carrying only the exception message. No state
 * is shared between calls.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWPayrollFunction
    {
        /// <summary>
        /// Saves a loan application as a voucher: one header row, a delete of its installment rows,
        /// then one insert per installment, all sent to SaveVoucher in a single list.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_LoanApplication(APIExtendedData apiData, LANRERIAWebLoanApplicationInfo info)
        {
            // The null check comes before the try block, so a missing input returns InvalidInput
            // rather than an exception message.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            // Placeholder only: every path below either replaces retObj before returning it or
            // returns a new object.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataToSave = new List<SetDataInfo>();
            string stEr = string.Empty;
            try
            {
                // Validation runs first, so invalid input never reaches numbering, which may
                // change the input's voucher number.
                retObj = LANRERIAWebDocumentValidation.ValidateLoanApplication(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                // Numbering must come before the rows are built, because the header row reads
                // Prefix, DirectAlphaNumericNumber, Suffix and CombineVoucherNumber from this same
                // VNo object.
                retObj = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                #region Auth
                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                // This call reports failure through stEr, not a return object, so any text other
                // than whitespace in stEr aborts the save.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out stEr);
                if (!string.IsNullOrWhiteSpace(stEr))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, stEr);
                // The JSON snapshot is taken after numbering and authorization, so it reflects
                // whatever those calls set on info.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                #endregion Auth

                #region master
                // Parameters are positional and must stay in the order the SavePayEtLoan query
                // expects. Enum values are sent as ints through GetHashCode. The row's approval
                // status is always sent as Pending, whatever info holds. A null Branch, Division,
                // Employee, LoanType or Bank throws here and comes back as an Error result.
                dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.SavePayEtLoan, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Guid, info.Employee.id),
                    new QueryParamML(ParamTypeML.Guid, info.LoanType.id),
                    new QueryParamML(ParamTypeML.Double, info.Amount),
                    new QueryParamML(ParamTypeML.Int, info.ForMonths),
                    new QueryParamML(ParamTypeML.Int, info.InterestType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Double, info.InterestRate),
                    new QueryParamML(ParamTypeML.Double, info.InterestAmount),
                    new QueryParamML(ParamTypeML.Double, info.TotalAmount),
                    new QueryParamML(ParamTypeML.Double, info.NoofInstallment),
                    new QueryParamML(ParamTypeML.Int, info.Payable.GetHashCode()),
                    new QueryParamML(ParamTypeML.Double, info.InstallmentAmount),
                    new QueryParamML(ParamTypeML.Int, info.PayOption.GetHashCode()),
                    new QueryParamML(ParamTypeML.Date, info.FirstInstallmentDate),
                    new QueryParamML(ParamTypeML.String, info.Purpose),
                    new QueryParamML(ParamTypeML.Int, info.PaidBy.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.ChequeNo),
                    new QueryParamML(ParamTypeML.Date, info.ChequeDate),
                    new QueryParamML(ParamTypeML.Guid, info.Bank.id),
                    new QueryParamML(ParamTypeML.Double, info.ApprovedAmount),
                    new QueryParamML(ParamTypeML.Int, LANRERIAApprovalStatus.Pending.GetHashCode())
                }));

                // Deleting every installment row for this loan ID before the inserts below turns
                // an update into a full replacement of the schedule. For that reason the delete
                // must stay ahead of the inserts in the list.
                dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.DeletePayEtLoanDetail, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),  
                }));

                // An empty Detail list saves only the header and the delete, which leaves the loan
                // with no installments. A null Detail throws and is returned as an Error result.
                foreach (var item in info.Detail)
                {
                    // Each installment row links to the header by CommonInfo.ID. It repeats the
                    // header's employee and PayOption, and it is always written as Pending and
                    // Debit. It keeps the item's own ID, so a resave reuses the IDs the caller
                    // supplies.
                    dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.SavePayEtLoanDetail, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, item.ID),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Date, item.Date),
                        new QueryParamML(ParamTypeML.Double, item.Amount),
                        new QueryParamML(ParamTypeML.Int, item.InstallmentNo),
                        new QueryParamML(ParamTypeML.Int, LANRERIAApprovalStatus.Pending.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid, info.Employee.id),
                        new QueryParamML(ParamTypeML.Int, LANRERIADebitCreditMode.Debit.GetHashCode()),
                        new QueryParamML(ParamTypeML.Int, info.PayOption.GetHashCode()),
                    }));
                }
                #endregion master

                // The header row, detail delete and detail inserts go to SaveVoucher together with
                // the voucher's common info and the authorization data built above.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, dataToSave, true);
            }
            catch (Exception ex)
            {
                // Only ex.Message reaches the caller. When a throw happens anywhere in the try
                // block, nothing from the list has been passed to the save routine.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Saves a generic pay master as one SavePayMstCommon row through SaveMaster, after
        /// validation, master numbering and the master authorization check.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PayCommonMaster(APIExtendedData apiData, LANRERIAWebPayCommonMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataToSave = new List<SetDataInfo>();
            string stEr = string.Empty;
            try
            {
                // The company/division setup is loaded first because its MultiLanguageApplicable
                // flag decides whether the foreign-language name is stored. A lookup failure is
                // reported through stEr.
                FCANCompanyDivisionSetup compDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out stEr);
                if (!(string.IsNullOrWhiteSpace(stEr)))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, stEr);
                }
                retObj = LANRERIAWebDocumentValidation.ValidatePayCommonMaster(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                // Master numbering fills the Code object. Its CombineVoucherNumber, Prefix and Num
                // are read later when the row is built.
                retObj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                #region Auth
                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                // Unlike the loan voucher, masters pass no exception input, only the authorization
                // requirement.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out stEr);
                if (!(string.IsNullOrWhiteSpace(stEr))) { return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, stEr); }
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                #endregion Auth

                #region master
                // FLName is stored only when the setup flag is Yes; otherwise an empty string is
                // stored. Inactive becomes 1 or 0. A null Parent throws when Parent.id is read,
                // and the exception is returned as an Error result.
                dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.SavePayMstCommon, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.String, compDivSetup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty),
                    new QueryParamML(ParamTypeML.Int, (info.CommonInfo.Inactive?1:0)),
                    new QueryParamML(ParamTypeML.Int, info.SubType),
                    new QueryParamML(ParamTypeML.String, info.SubTypeName),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                    new QueryParamML(ParamTypeML.Guid, info.Parent.id),
                    new QueryParamML(ParamTypeML.String, info.Misc1)
                }));
                #endregion master

                // The single master row and the authorization data are passed to SaveMaster, which
                // produces the final result.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, dataToSave);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Replaces all calculation formulas for one grade: it deletes the grade's existing rows,
        /// then inserts one row per usable alias. There is no validation, numbering or
        /// authorization step.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PaySalaryCalculator(APIExtendedData apiData, LANRERIAMenuMaster MasterType, string GradeID, List<LANRERIAWebPaySalaryCalculatorInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataToSave = new List<SetDataInfo>();
            string stEr = string.Empty;
            try
            {
                #region master
                // Queued first so the inserts below rebuild the grade's formula set from scratch.
                // An empty list therefore clears the grade.
                dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.DeletePayConGradeCompCalculation, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, GradeID),
                })); 

                // The sequence counts only rows actually written, so skipped items do not use up a
                // number. Example: aliases Basic, blank, CTC, HRA are stored as Basic 1 and HRA 2.
                int sl = 1;
                foreach (LANRERIAWebPaySalaryCalculatorInfo item in info_list)
                {
                    // Blank aliases and the exact, case-sensitive alias "CTC" are never stored as
                    // formula rows.
                    if (string.IsNullOrWhiteSpace(item.Alias) || item.Alias == "CTC")
                        continue;
                    // Every row gets a new Guid, so each save produces new row IDs for the grade's
                    // formulas.
                    dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.SavePayConGradeCompCalculation, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Guid, GradeID),                        
                        new QueryParamML(ParamTypeML.String, item.Alias),
                        new QueryParamML(ParamTypeML.String, item.Calculation),
                        new QueryParamML(ParamTypeML.Int, sl)
                    })); 
                    sl++;
                }
                #endregion master

                // SaveMaster needs a common-info argument, so a fresh object with an empty ID and
                // NewMode set to true is passed along with a null authorization object.
                LANRERIAWebMasterCommonInfo info = new LANRERIAWebMasterCommonInfo();
                info.ID = "";
                info.NewMode = true;
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info, null, dataToSave);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Saves an ESI dispensary master: setup lookup, validation, numbering, authorization, then
        /// one SavePayMstESIDispensary row through SaveMaster.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ESIDispensaryMaster(APIExtendedData apiData, LANRERIAWebESIDispensaryMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            string stEr = string.Empty;
            try
            {
                // The setup is needed only for the MultiLanguageApplicable check that controls
                // whether FLName is stored.
                FCANCompanyDivisionSetup compDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out stEr);
                if (!(string.IsNullOrWhiteSpace(stEr)))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, stEr);
                }
                List<SetDataInfo> dataToSave = new List<SetDataInfo>();
                retObj = LANRERIAWebDocumentValidation.ValidateESIDispensaryMaster(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                // Numbering runs after validation and fills the Code fields that the row reads
                // below.
                retObj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }
                #region Auth

                // Authorization failures arrive as text in stEr. The JSON snapshot that follows
                // records the input after numbering.
                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out stEr);
                if (!(string.IsNullOrWhiteSpace(stEr))) { return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, stEr); }
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                #endregion Auth

                #region master
                // The column order is the common master layout followed by three address lines.
                // FLName is blanked unless multi-language is enabled, and Inactive is stored as 1
                // or 0.
                dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.SavePayMstESIDispensary, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.String, compDivSetup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty),
                    new QueryParamML(ParamTypeML.Int, (info.CommonInfo.Inactive?1:0)),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                    new QueryParamML(ParamTypeML.String, info.Address1),
                    new QueryParamML(ParamTypeML.String, info.Address2),
                    new QueryParamML(ParamTypeML.String, info.Address3),
                }));
                #endregion master

                // The single dispensary row goes to SaveMaster with the authorization data.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, dataToSave);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Saves a shift master: validation, numbering and authorization, then one SavePayMstShift
        /// row through SaveMaster. There is no setup lookup, because no foreign-language name is
        /// stored.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Shift(APIExtendedData apiData, LANRERIAWebShiftMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataToSave = new List<SetDataInfo>();
            string stEr = string.Empty;
            try
            {
                // A failed validation stops the method before any number is assigned.
                retObj = LANRERIAWebDocumentValidation.ValidateShiftMaster(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                retObj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                #region Auth
                // Same master authorization step as the other masters. The JSON snapshot records
                // the shift after numbering.
                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out stEr);
                if (!(string.IsNullOrWhiteSpace(stEr))) { return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, stEr); }
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                #endregion Auth

                #region master
                // Work start and end and three break windows are sent as Time values. In this
                // query MasterType, Prefix and Num come after the times, unlike the common master
                // layout, so the order must match SavePayMstShift.
                dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.SavePayMstShift, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Time, info.SworkTime ),
                    new QueryParamML(ParamTypeML.Time, info.EWorkTime ),
                    new QueryParamML(ParamTypeML.Time, info.BreakFrom),
                    new QueryParamML(ParamTypeML.Time, info.Breakupto ),
                    new QueryParamML(ParamTypeML.Time, info.BreakFrom2),
                    new QueryParamML(ParamTypeML.Time, info.Breakupto2 ),
                    new QueryParamML(ParamTypeML.Time, info.BreakFrom3),
                    new QueryParamML(ParamTypeML.Time, info.Breakupto3 ),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                }));
                #endregion master

                // The single shift row goes to SaveMaster with the authorization data.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, dataToSave);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Saves an IT deduction master with validation and authorization but no numbering step,
        /// because the row carries no code fields.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ITDeductionMaster(APIExtendedData apiData, LANRERIAWebITDeductionMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataToSave = new List<SetDataInfo>();
            string stEr = string.Empty;
            try
            {
                // Validation is the only check before authorization.
                retObj = LANRERIAWebDocumentValidation.ValidateITDeductionMaster(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                #region Auth
                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out stEr);
                if (!(string.IsNullOrWhiteSpace(stEr))) { return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, stEr); }
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                #endregion Auth

                #region master
                // Section and SubSection are each stored twice: as their int value and as their
                // enum name from ToString.
                dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.SaveITDeduction, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                    new QueryParamML(ParamTypeML.Int, info.Section.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.Section.ToString()),
                    new QueryParamML(ParamTypeML.Int, info.SubSection.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.SubSection.ToString()),
                }));
                #endregion master

                // The single deduction row goes to SaveMaster with the authorization data.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, dataToSave);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Saves a manpower requisition level through the generic SaveMstCommon query, plus its
        /// designation mappings, all in one list passed to SaveMaster.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ManpowerRequisitionLevelMaster(APIExtendedData apiData, LANRERIAWebManpowerRequisitionLevelMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataToSave = new List<SetDataInfo>();
            string stEr = string.Empty;
            try
            {
                // The setup lookup supplies the multi-language flag used for FLName below.
                FCANCompanyDivisionSetup compDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out stEr);
                if (!(string.IsNullOrWhiteSpace(stEr)))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, stEr);
                }
                retObj = LANRERIAWebDocumentValidation.ValidateManpowerRequisitionLevelMasterMaster(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                // Numbering fills the Code fields read when the row is built.
                retObj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                #region Auth
                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out stEr);
                if (!(string.IsNullOrWhiteSpace(stEr))) { return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, stEr); }
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                #endregion Auth

                #region master
                // Columns this master does not use get fixed fillers (0, empty strings and a null
                // Guid). Inactive goes as a Double 1 or 0 here rather than an Int.
                dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.SaveMstCommon, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.String, compDivSetup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty),
                    new QueryParamML(ParamTypeML.Double, (info.CommonInfo.Inactive?1:0)),
                    new QueryParamML(ParamTypeML.Double, 0),
                    new QueryParamML(ParamTypeML.String, ""),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                    new QueryParamML(ParamTypeML.String, ""),
                    new QueryParamML(ParamTypeML.Guid, null)
                }));

                // The same dataToSave list is passed along with the ID converted to a Guid, so any
                // mapping commands added for DesignationIDs are saved together with the master
                // row.
                FWSaveDisplayMasterFunction.SaveMapping(LANRERIAMappingType.ManpowerRequisitionLevel_WithDesignation, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.DesignationIDs, dataToSave);
                #endregion master

                // The master row and any mapping commands go to SaveMaster with the authorization
                // data.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, dataToSave);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Replaces the holiday list of one division, state and year: it deletes the existing rows,
        /// then inserts one row per item, and writes directly through SetData with no validation,
        /// numbering or authorization.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Holidays(APIExtendedData apiData, int Year, string StateID, List<LANRERIAWebHolidayInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            string stEr = string.Empty;
            try
            {
                List<SetDataInfo> dataToSave = new List<SetDataInfo>();

                // The delete is keyed by the caller's division from apiData, plus the state and
                // year, so holidays of other divisions, states or years are left alone. An empty
                // list clears that set.
                dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.DeleteHolidaysNew, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, apiData.division_id),
                    new QueryParamML(ParamTypeML.Guid, StateID),
                    new QueryParamML(ParamTypeML.Int, Year)
                }));

                // Each item is normalized by SetDefaultValuesAndCleanData before its fields are
                // read. Every row gets a new Guid, so the IDs change on each save.
                foreach (LANRERIAWebHolidayInfo info in info_list)
                {
                    info.SetDefaultValuesAndCleanData();
                    // For Regular holidays an empty string is sent in place of the end date; every
                    // other type sends its DateTo.
                    dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.SaveHolidays, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Int, Year),
                        new QueryParamML(ParamTypeML.Date, info.DateFrom),
                        new QueryParamML(ParamTypeML.Date, info.HolidaysType == LANRERIAHolidaysType.Regular ? "" : info.DateTo),
                        new QueryParamML(ParamTypeML.Int, info.HolidaysType.GetHashCode()),
                        new QueryParamML(ParamTypeML.String, info.Description),
                        new QueryParamML(ParamTypeML.Guid, StateID),
                        new QueryParamML(ParamTypeML.Guid, apiData.division_id)
                    }));
                }

                // The delete and inserts go to SetData as one list, and ReturnWithQuery turns its
                // outcome into the service result.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, dataToSave));
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Replaces the professional tax slabs of one state and year: it deletes the existing
        /// slabs, then inserts one SaveITPTSlab row per item, and writes directly through SetData.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ProfessionalTaxSlabMaster(APIExtendedData apiData, int StateISID, int Year, List<LANRERIAWebProfessionalTaxSlabInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> dataToSave = new List<SetDataInfo>();
            try
            {
                #region master
                List<string> updateDocumentNo = new List<string>();

                // The delete is keyed only by year and state. An empty list removes every slab for
                // that pair.
                dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.DeleteProfessionalSlabNew, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Int, Year),
                    new QueryParamML(ParamTypeML.Int, StateISID),
                }));

                foreach (LANRERIAWebProfessionalTaxSlabInfo item in info_list)
                {
                    // Each slab keeps the item's own ID. The sixth and seventh columns always get
                    // a null Double and an empty string, the state goes as a Double, and
                    // SpecialMonth is sent as its int value.
                    dataToSave.Add(new SetDataInfo(DatabaseType.Standard, FCADBQueries.LANRERIASetQuerySubType.SaveITPTSlab, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, item.ID),
                        new QueryParamML(ParamTypeML.Int, Year),
                        new QueryParamML(ParamTypeML.Double, item.FromAmount),
                        new QueryParamML(ParamTypeML.Double, item.ToAmount),
                        new QueryParamML(ParamTypeML.Double, item.TaxRate),
                        new QueryParamML(ParamTypeML.Double, null),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.Double, StateISID),
                        new QueryParamML(ParamTypeML.Double, item.SpecialAmount),   
                        new QueryParamML(ParamTypeML.Int, item.SpecialMonth.GetHashCode())                    
                    }));
                }
                #endregion master

                // The delete and slab inserts go to SetData together, and ReturnWithQuery wraps
                // the outcome.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, dataToSave));
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }
    }
}
