/*
 * Saves an employee master record sent from the web layer by turning its fields into an ordered
 * list of database commands and passing that list to one shared save routine. Validation, master
 * numbering and the authorization check run first, and the first of them that fails ends the call
 * with its own result. The method then queues the employee row, a salary row, a posting row, leave
 * and perquisite rows, and the qualification, experience and nominee rows, each chosen by its
 * RowStatus. After a successful save the cached employee data is cleared, and an existing
 * employee's name and contact fields are copied to the web database.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;

namespace SyreZa {
    internal static partial class FWPayrollFunction {
        #region SaveUpdate_EmployeeMaster
        /// <summary>
        /// Returns a LANRERIAServiceRetObject in every case and never throws from inside the try
        /// block, because the catch turns any exception into an Error result. Every return code
        /// other than OK comes from one of four places: the input check, validation, numbering, or
        /// the authorization message. SaveMaster's result is returned as is unless the save
        /// succeeded for an existing employee. In that case the result of the web database update
        /// is returned instead.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_EmployeeMaster(APIExtendedData apiData, LANRERIAWebEmployeeMasterInfo info) {
            #region Validate Input
            // A null info is rejected before anything else is touched, because the leave loop
            // below reads info.LeaveDetail outside the try block.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            #endregion
            // Starts as a generic Error. Every path that returns it first overwrites it, from the
            // validation call onward.
            LANRERIAServiceRetObject serviceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            // Pending write commands, in the order they are added. Nothing is written while this
            // list is built. The whole list goes to SaveMaster near the end, so an early return or
            // an exception before that point leaves the database unchanged by this method.
            List<SetDataInfo> info1 = new List<SetDataInfo>();
            // Filled through the out parameter of SetMasterAuthRequirement. A non-blank value is
            // treated as an error message that stops the save.
            string authTypeType = string.Empty;
            // Builds a comma-separated list of the leave names from LeaveDetail. The list is
            // stored as one string column on the employee row.
            string str2 = string.Empty;
            // Runs before the try block, so an exception raised while reading LeaveDetail or a
            // Leave entry is not turned into an Error result by the catch below.
            foreach (LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterLeaveDetail leaveDetail in info.LeaveDetail)
                str2 = str2 + leaveDetail.Leave.name + ",";
            // Drops the trailing comma the loop leaves behind. For leaves named CL, EL and SL the
            // loop gives "CL,EL,SL,", and this trims it to "CL,EL,SL". With no leave entries the
            // string stays empty, and the guard prevents calling Remove with a start index of -1,
            // which would throw.
            if (!string.IsNullOrWhiteSpace(str2))
                str2 = str2.Remove(str2.Length - 1);
            // The joined leave names go through LeftString with a limit of 50. The result becomes
            // the str3 parameter of the employee row.
            string str3 = LANRERIAConvert.LeftString(str2, 50);
            try {
                #region [Validation]
                // Validation sees the request exactly as received. Numbering, authorization and
                // parameter building happen only once it reports OK.
                serviceRetObject = LANRERIAWebDocumentValidation.ValidateEmployeeMaster(apiData, info);
                if (serviceRetObject.ReturnCode != LANRERIAServiceError.OK)
                    return serviceRetObject;
                #endregion [Validation]

                #region [CodeCombineVoucherNumber]
                // Sets the master number for this employee from the numbering input and
                // info.CommonInfo.Code. Later, the employee row reads Code.CombineVoucherNumber,
                // Code.Prefix and Code.Num, so this call has to run before the parameters are
                // built.
                serviceRetObject = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                // A numbering failure is returned unchanged, so the caller sees the numbering
                // system's own code and message.
                if (serviceRetObject.ReturnCode != LANRERIAServiceError.OK)
                    return serviceRetObject;
                #endregion [CodeCombineVoucherNumber]

                #region [Authentication requirement]             
                // The same authorization info object is used for the requirement check here and
                // passed again to SaveMaster. Both calls therefore work from one instance.
                LANRERIAWebVoucherAuthorizationInfo authorizationInfo = info.InputFor_VoucherAuthorizationInfo();
                // Any problem is reported through the out string, not through a return value.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authorizationInfo, info.CommonInfo, out authTypeType);
                // A non-blank message becomes an Error result that carries that text, and nothing
                // is saved.
                if (!string.IsNullOrWhiteSpace(authTypeType))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, authTypeType);
                #endregion [Authentication requirement]

                // Serializes the whole request, including the image and every detail list, into
                // DisplayJSON before the rows are queued. It runs after numbering, so the snapshot
                // holds whatever Code contains at that point. CommonInfo, which carries this JSON,
                // is the object later passed to SaveMaster.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                #region [MST_EMPLOYEE]
                // Main employee row. The parameters carry a type but no name, so the query takes
                // them by position. Inserting, removing or reordering one shifts every later
                // value. Booleans are sent as Int32 1 or 0. Enum fields go through GetHashCode,
                // which for an int-backed enum gives its numeric member value. The last parameter
                // decodes EmpImage from Base64, and invalid Base64 throws a FormatException that
                // the catch reports as an Error result.
                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.SaveMstEmployee,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                    , new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber)
                    , new QueryParamML(ParamTypeML.String, info.CommonInfo.Name)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.CardNo)
                    , new QueryParamML(ParamTypeML.String, info.CommonInfo.FLName)
                    , new QueryParamML(ParamTypeML.Int32, info.CommonInfo.Inactive ? 1 : 0)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.Address1)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.Address2)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.Address3)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.PIN)
                    , new QueryParamML(ParamTypeML.Guid, info.BasicInfo.PresentAddress.City.id)
                    , new QueryParamML(ParamTypeML.Guid, info.BasicInfo.PresentAddress.State.id)
                    , new QueryParamML(ParamTypeML.Guid, info.BasicInfo.PresentAddress.Country.id)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.Phone)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.Cell)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.Fax)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.Email)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PermanentAddress.Address1)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PermanentAddress.Address2)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PermanentAddress.Address3)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PermanentAddress.PIN)
                    , new QueryParamML(ParamTypeML.Guid, info.BasicInfo.PermanentAddress.City.id)
                    , new QueryParamML(ParamTypeML.Guid, info.BasicInfo.PermanentAddress.State.id)
                    , new QueryParamML(ParamTypeML.Guid, info.BasicInfo.PermanentAddress.Country.id)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PermanentAddress.Phone)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PermanentAddress.Cell)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PermanentAddress.Fax)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.PermanentAddress.Email)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.EmergencyContactInfo.Name)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.EmergencyContactInfo.Relation)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.EmergencyContactInfo.CellNo)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.EmergencyContactInfo.PhoneNo)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.EmergencyContactInfo.Email)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.FatherName)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.SpouceName)
                    , new QueryParamML(ParamTypeML.Date, info.PersonalInfo.DOB)
                    , new QueryParamML(ParamTypeML.Int32, info.PersonalInfo.Gender.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int32, info.PersonalInfo.MaritalStatus.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int32, info.PersonalInfo.BloodGroup.GetHashCode())
                    , new QueryParamML(ParamTypeML.Guid, info.PersonalInfo.Nationality.id)
                    , new QueryParamML(ParamTypeML.String, info.PersonalInfo.Religion)
                    , new QueryParamML(ParamTypeML.Decimal, info.PersonalInfo.Height)
                    , new QueryParamML(ParamTypeML.Decimal, info.PersonalInfo.Weight)
                    , new QueryParamML(ParamTypeML.Date, info.JoiningInfo.JoiningDate)
                    , new QueryParamML(ParamTypeML.Int32, info.JoiningInfo.ProbationPeriod)
                    , new QueryParamML(ParamTypeML.Date, info.JoiningInfo.ConfirmationDate)
                    , new QueryParamML(ParamTypeML.Int32, info.JoiningInfo.NoticePeriod)
                    , new QueryParamML(ParamTypeML.Int32, info.JoiningInfo.SalaryWages.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int32, info.StatutoryInfo.ESIApplicable ? 1 : 0)
                    , new QueryParamML(ParamTypeML.String, info.StatutoryInfo.ESINo)
                    , new QueryParamML(ParamTypeML.Date, info.StatutoryInfo.ESIStartDate)
                    , new QueryParamML(ParamTypeML.Int32, info.StatutoryInfo.PFApplicable ? 1 : 0)
                    , new QueryParamML(ParamTypeML.String, info.StatutoryInfo.PfNo)
                    , new QueryParamML(ParamTypeML.Date, info.StatutoryInfo.PFStartDate)
                    , new QueryParamML(ParamTypeML.String, info.IdentificationInfo.CivilIdNo)
                    , new QueryParamML(ParamTypeML.String, info.IdentificationInfo.RationCardNo)
                    , new QueryParamML(ParamTypeML.String, info.IdentificationInfo.VoterCardNo)
                    , new QueryParamML(ParamTypeML.String, info.IdentificationInfo.DlNo)
                    , new QueryParamML(ParamTypeML.Date, info.IdentificationInfo.DLValidUpto)
                    , new QueryParamML(ParamTypeML.String, info.IdentificationInfo.PassportNo)
                    , new QueryParamML(ParamTypeML.Date, info.IdentificationInfo.PassportValidUpto)
                    , new QueryParamML(ParamTypeML.Date, info.IdentificationInfo.VisaValidUpTo)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.BankDetail1.AccountNo)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.BankDetail1.BankName)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.BankDetail1.BranchName)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.BankDetail1.SwiftCode)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.Sourcing)
                    , new QueryParamML(ParamTypeML.Int32, info.JoiningInfo.EmployeeType.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int32, info.BenefitInfo.OTApplicable ? 1 : 0)
                    , new QueryParamML(ParamTypeML.Int32, info.BenefitInfo.PaymentMode.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int32, info.CommonInfo.MasterType.GetHashCode())
                    , new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix)
                    , new QueryParamML(ParamTypeML.Int32, info.CommonInfo.Code.Num)
                    , new QueryParamML(ParamTypeML.Int32, info.StatutoryInfo.ProfTaxApplicable ? 1 : 0)
                    , new QueryParamML(ParamTypeML.Int32, info.StatutoryInfo.LWFApplicable ? 1 : 0)
                    , new QueryParamML(ParamTypeML.Int32, info.StatutoryInfo.PFonFullAmount_Emp ? 1 : 0)
                    , new QueryParamML(ParamTypeML.Date, info.PersonalInfo.Anniversary)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.Title)
                    , new QueryParamML(ParamTypeML.String, str3)
                    , new QueryParamML(ParamTypeML.Guid, info.BenefitInfo.Bank.id)
                    , new QueryParamML(ParamTypeML.String, info.Remark)
                    , new QueryParamML(ParamTypeML.Int32, info.BenefitInfo.PerquisiteApplicable ? 1 : 0)
                    , new QueryParamML(ParamTypeML.Guid, info.StatutoryInfo.ESIDispensary.id)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.ManpowerRequisitionLevel.id)
                    , new QueryParamML(ParamTypeML.Int32, info.StatutoryInfo.PFonFullAmount_Employer ? 1 : 0)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.MappingCode)
                    , new QueryParamML(ParamTypeML.String, info.DetailInOtherLanguage.FatherName)
                    , new QueryParamML(ParamTypeML.String, info.DetailInOtherLanguage.CurrentAddress)
                    , new QueryParamML(ParamTypeML.String, info.DetailInOtherLanguage.PermanentAddress)
                    , new QueryParamML(ParamTypeML.String, info.DetailInOtherLanguage.Designation)
                    , new QueryParamML(ParamTypeML.String, info.DetailInOtherLanguage.NomineeName)
                    , new QueryParamML(ParamTypeML.String, info.DetailInOtherLanguage.Relation)
                    , new QueryParamML(ParamTypeML.String, info.DetailInOtherLanguage.NomineeAddress)
                    , new QueryParamML(ParamTypeML.String, info.IdentificationInfo.PANNo)
                    , new QueryParamML(ParamTypeML.String, info.IdentificationInfo.UANNo)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.BankDetail2.AccountNo)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.BankDetail2.BankName)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.BankDetail2.BranchName)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.BankDetail2.SwiftCode)
                    , new QueryParamML(ParamTypeML.String, info.DetailInOtherLanguage.Landlord)
                    , new QueryParamML(ParamTypeML.String, info.DetailInOtherLanguage.Reference1)
                    , new QueryParamML(ParamTypeML.String, info.DetailInOtherLanguage.Reference2)
                    , new QueryParamML(ParamTypeML.String, info.BasicInfo.MotherName)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.BankDetail1.AccountHolderName)
                    , new QueryParamML(ParamTypeML.String, info.PostingInfo.PositionCode)
                    , new QueryParamML(ParamTypeML.Int32, info.StatutoryInfo.NIAApplicable ? 1 : 0)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.BankDetail2.AccountHolderName)
                    , new QueryParamML(ParamTypeML.Guid, info.BasicInfo.OfferLetter.id)
                    , new QueryParamML(ParamTypeML.Int32, info.JoiningInfo.CityType.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int32, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int32, info.StatutoryInfo.NPSApplicable ? 1 : 0)
                    , new QueryParamML(ParamTypeML.String, info.StatutoryInfo.NPSNo)
                    , new QueryParamML(ParamTypeML.Date, info.StatutoryInfo.NPSStartDate)
                    , new QueryParamML(ParamTypeML.Image, Convert.FromBase64String(LANRERIAConvert.ToString(info.EmpImage)))
                    ));
                #endregion [MST_EMPLOYEE]

                #region [PAY_MST_EMPLOYEE_SALARY]
                // Salary row for the employee, keyed by a Guid generated on this call. Its key
                // therefore never matches one from an earlier save. The second parameter links it
                // to the employee through CommonInfo.ID. As with the employee row, the values are
                // positional, so the Misc and MiscValue fields must stay in this exact sequence.
                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.SavePayMstEmpSalary,
                    new QueryParamML(ParamTypeML.Guid, Guid.NewGuid())
                    , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                    , new QueryParamML(ParamTypeML.Date, info.BenefitInfo.SalaryInfo.EffectiveFrom)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc1)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc2)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc3)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc4)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc5)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc6)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc7)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc8)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc9)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc10)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc11)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc12)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc13)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc14)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc15)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc16)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc17)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc18)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc19)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.Misc20)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.ESICal)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.PFCal)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.OTCal)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.LWFAmount)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.ProfTaxCal)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue1)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue2)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue3)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue4)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue5)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue6)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue7)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue8)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue9)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue10)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue11)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue12)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue13)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue14)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue15)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue16)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue17)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue18)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue19)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.MiscValue20)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.ESIValue)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.PFValue)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.ProfTaxValue)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.CTCValue)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.GrossSalaryValue)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.EmployerESI)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.EmployerPF)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.LeaveEL)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.LeaveCL)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.LeaveSL)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.LeaveIndemnity)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.NetSalary)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.Gross)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.LWFEmployerAmount)
                    , new QueryParamML(ParamTypeML.String, info.BenefitInfo.SalaryInfo.NPSCal)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.NPSValue)
                    , new QueryParamML(ParamTypeML.Decimal, info.BenefitInfo.SalaryInfo.EmployerNPS)));
                #endregion [PAY_MST_EMPLOYEE_SALARY]

                #region [PAY_MST_EMPLOYEE_POSTING]
                // Posting row, again keyed by a newly generated Guid and linked by CommonInfo.ID.
                // Reference fields such as designation, department and shift are passed by their
                // id only. The weekly-off and compensation enums are sent as integers.
                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.SavePayMstEmployeePosting,
                    new QueryParamML(ParamTypeML.Guid, Guid.NewGuid())
                    , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                    , new QueryParamML(ParamTypeML.Date, info.PostingInfo.EffectiveFrom)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.ReportingTo.id)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.Designation.id)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.Department.id)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.Division.id)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.Branch.id)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.Grade.id)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.Category.id)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.Shift.id)
                    , new QueryParamML(ParamTypeML.Int32, info.PostingInfo.WeeklyOff.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int32, info.PostingInfo.SecondWeeklyOff.GetHashCode())
                    , new QueryParamML(ParamTypeML.Int32, info.PostingInfo.OffCompensate.GetHashCode())
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.LateIn.id)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.EarlyOut.id)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.Section.id)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.Circle.id)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.Zone.id)
                    , new QueryParamML(ParamTypeML.Guid, info.PostingInfo.Location.id)));
                #endregion [PAY_MST_EMPLOYEE_POSTING]

                // Removes every leave entitlement stored for this employee before any new ones are
                // queued. The list keeps this order, so the inserts below come after the delete.
                // An employee who is not confirmed ends up with no leave rows.
                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.DeletePayMstEmployeeLeave, new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)));
                // Leave entitlements are written only for LANRERIAEmployeeType.ConfirmedEmployee.
                // For any other employee type, the LeaveDetail entries still feed the joined name
                // string above but get no rows of their own.
                if (info.JoiningInfo.EmployeeType == LANRERIAEmployeeType.ConfirmedEmployee) {
                    // One row per LeaveDetail entry, each with a fresh Guid. It holds the leave
                    // id, the count, the SOP years and the amounts before and after SOP.
                    foreach (LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterLeaveDetail leaveDetail in info.LeaveDetail)
                        info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.SaveEmployeeLeaveApplicable,
                                    new QueryParamML(ParamTypeML.Guid, Guid.NewGuid())
                                    , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                                    , new QueryParamML(ParamTypeML.Guid, leaveDetail.Leave.id)
                                    , new QueryParamML(ParamTypeML.Decimal, leaveDetail.Numbers)
                                    , new QueryParamML(ParamTypeML.Int32, leaveDetail.SOPYears)
                                    , new QueryParamML(ParamTypeML.Decimal, leaveDetail.BeforeSOP)
                                    , new QueryParamML(ParamTypeML.Decimal, leaveDetail.AfterSOP)));
                }

                // Perquisite rows are queued only when the applicable flag is set and a detail
                // list exists. Each row holds the perquisite index, its limit and the shared
                // effective-from date, so every detail gets the same date.
                if (info.BenefitInfo.PerquisiteApplicable && info.BenefitInfo.PerqusiteDetail != null)
                    foreach (LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterPerqusiteDetail detail in info.BenefitInfo.PerqusiteDetail)
                        info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.SaveEmployeePerquisite
                                    , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                                    , new QueryParamML(ParamTypeML.Int32, detail.PerqIndex)
                                    , new QueryParamML(ParamTypeML.Decimal, detail.Limit)
                                    , new QueryParamML(ParamTypeML.Date, info.BenefitInfo.PerquisiteEffectiveFrom)));
                // Queued after the perquisite rows with no parameters. It is added whether or not
                // any perquisite rows were queued above.
                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.DeleteEmployeePerquisiteWithZeroAmount, null));

                // A null QualificationDetail list is skipped. An empty list queues nothing.
                if (info.PersonalInfo.QualificationDetail != null)
                    foreach (LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterQualificationDetail qualification in info.PersonalInfo.QualificationDetail) {
                        // The parameter array is built before RowStatus is checked, so it is
                        // created even for rows that are then skipped. PassingYear is stored as 1
                        // January of that year, so 2015 becomes 2015-01-01. A year outside the
                        // range DateTime accepts throws, and the catch returns that as an Error
                        // result.
                        QueryParamML[] paramMLArray = new QueryParamML[6] {
              new QueryParamML(ParamTypeML.Guid, qualification.ID),
              new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
              new QueryParamML(ParamTypeML.String, qualification.Degree),
              new QueryParamML(ParamTypeML.Date, new DateTime(qualification.PassingYear, 1, 1)),
              new QueryParamML(ParamTypeML.String, qualification.Institute),
              new QueryParamML(ParamTypeML.Decimal, qualification.Score)
            };
                        // RowStatus decides which command, if any, a row becomes. All four
                        // commands take the same parameter array.
                        switch (qualification.RowStatus) {
                            // Unchanged rows are not written again.
                            case LANRERIARowStatus.Normal:
                                continue;

                            // An edited row keeps the ID it arrived with, so the update targets
                            // the stored record.
                            case LANRERIARowStatus.Edited:
                                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.UpdateMstEmployeeQualification, paramMLArray));
                                continue;

                            // The client-side ID of a new row is replaced with a fresh Guid before
                            // the insert. Only this row's array is changed, because the array is
                            // created fresh for each row.
                            case LANRERIARowStatus.New:
                                paramMLArray[0].m_ParamValue = Guid.NewGuid();
                                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.SaveMstEmployeeQualification, paramMLArray));
                                continue;

                            // A row marked Deleted is removed using the same parameter array. Its
                            // original ID is in position 0.
                            case LANRERIARowStatus.Deleted:
                                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.DeleteQualificationDetails, paramMLArray));
                                continue;

                            // Any other status is skipped, the same as Normal.
                            default:
                                continue;
                        }
                    }

                // Experience rows follow the same RowStatus rules as qualifications: skip, update,
                // insert with a new Guid, or delete. A null list is skipped.
                if (info.PersonalInfo.ExperienceDetail != null)
                    foreach (LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterExperienceDetail experienceDetail in info.PersonalInfo.ExperienceDetail) {
                        // Ten positional values. Year and Month are sent as Int32, and the from
                        // and to dates as Date.
                        QueryParamML[] paramMLArray = new QueryParamML[10] {
              new QueryParamML(ParamTypeML.Guid, experienceDetail.ID),
              new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
              new QueryParamML(ParamTypeML.String, experienceDetail.Company),
              new QueryParamML(ParamTypeML.String, experienceDetail.Designation),
              new QueryParamML(ParamTypeML.String, experienceDetail.Place),
              new QueryParamML(ParamTypeML.Int32, experienceDetail.Year),
              new QueryParamML(ParamTypeML.String, experienceDetail.ReasonofLeaving),
              new QueryParamML(ParamTypeML.Int32, experienceDetail.Month),
              new QueryParamML(ParamTypeML.Date, experienceDetail.FromDate),
              new QueryParamML(ParamTypeML.Date, experienceDetail.ToDate)
            };
                        // Same routing as the qualification switch, with the experience update,
                        // insert and delete commands.
                        switch (experienceDetail.RowStatus) {
                            case LANRERIARowStatus.Normal:
                                continue;

                            case LANRERIARowStatus.Edited:
                                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.UpdateMstEmployeeExperience, paramMLArray));
                                continue;

                            // New experience rows get a server-generated Guid in place of the ID
                            // they came with.
                            case LANRERIARowStatus.New:
                                paramMLArray[0].m_ParamValue = Guid.NewGuid();
                                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.SaveMstEmployeeExperience, paramMLArray));
                                continue;

                            case LANRERIARowStatus.Deleted:
                                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.DeleteExperienceDetails, paramMLArray));
                                continue;

                            default:
                                continue;
                        }
                    }

                // Nominee rows follow the same RowStatus rules. A null NomineeDetail list is
                // skipped.
                if (info.StatutoryInfo.NomineeDetail != null)
                    foreach (LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterPFNomineeDetail nomineeDetail in info.StatutoryInfo.NomineeDetail) {
                        // Seventeen positional values. They cover the nominee's name,
                        // relationship, full address with city, state and country ids, contact
                        // fields, date of birth, and NomineeType sent as its integer value.
                        QueryParamML[] paramMLArray = new QueryParamML[17] {
              new QueryParamML(ParamTypeML.Guid, nomineeDetail.ID),
              new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
              new QueryParamML(ParamTypeML.String, nomineeDetail.Name),
              new QueryParamML(ParamTypeML.String, nomineeDetail.Relationship),
              new QueryParamML(ParamTypeML.String, nomineeDetail.Address.Address1),
              new QueryParamML(ParamTypeML.String, nomineeDetail.Address.Address2),
              new QueryParamML(ParamTypeML.String, nomineeDetail.Address.Address3),
              new QueryParamML(ParamTypeML.Guid, nomineeDetail.Address.City.id),
              new QueryParamML(ParamTypeML.Guid, nomineeDetail.Address.State.id),
              new QueryParamML(ParamTypeML.Guid, nomineeDetail.Address.Country.id),
              new QueryParamML(ParamTypeML.String, nomineeDetail.Address.PIN),
              new QueryParamML(ParamTypeML.String, nomineeDetail.Address.Cell),
              new QueryParamML(ParamTypeML.String, nomineeDetail.Address.Phone),
              new QueryParamML(ParamTypeML.String, nomineeDetail.Address.Fax),
              new QueryParamML(ParamTypeML.String, nomineeDetail.Address.Email),
              new QueryParamML(ParamTypeML.Date, nomineeDetail.DOB),
              new QueryParamML(ParamTypeML.Int32, nomineeDetail.NomineeType.GetHashCode())
            };
                        // Same routing as the qualification and experience switches, with the
                        // nominee update, insert and delete commands.
                        switch (nomineeDetail.RowStatus) {
                            case LANRERIARowStatus.Normal:
                                continue;

                            case LANRERIARowStatus.Edited:
                                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.UpdateMstEmployeeNominee, paramMLArray));
                                continue;

                            case LANRERIARowStatus.New:
                                // A new nominee gets a freshly generated Guid before it is
                                // inserted.
                                paramMLArray[0].m_ParamValue = Guid.NewGuid();
                                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.SaveMstEmployeeNominee, paramMLArray));
                                continue;

                            case LANRERIARowStatus.Deleted:
                                info1.Add(new SetDataInfo(DatabaseType.CVDB, LANRERIASetQuerySubType.DeleteNomineeDetails, paramMLArray));
                                continue;

                            default:
                                continue;
                        }
                    }

                // The skill mapping is given the employee ID, the selected SkillIDs and the
                // pending command list before SaveMaster runs. Anything it adds to that list is
                // saved together with the rows above.
                FWSaveDisplayMasterFunction.SaveMapping(LANRERIAMappingType.SkillSelection, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.BasicInfo.SkillIDs, info1);

                // Runs the whole queued command list together with CommonInfo and the
                // authorization info. Its result decides whether the cache clear and the web
                // database update happen.
                serviceRetObject = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authorizationInfo, info1);
                // The follow-up steps run only on OK. Any other code from SaveMaster is returned
                // unchanged below.
                if (serviceRetObject.ReturnCode == LANRERIAServiceError.OK) {
                    // The cached master data for this employee ID is cleared after a successful
                    // save, new or edit, so later reads do not serve the old values.
                    LANRERIAWebServiceStaticData.ClearEmployeeMasterInfo(info.CommonInfo.ID);
                    // For an existing employee, the matching user profile in the web database is
                    // updated with the name and present-address contact fields. The result of that
                    // update becomes the return value, and the method returns here.
                    if (!info.CommonInfo.NewMode)
                        return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.WEBDB, LANRERIASetQuerySubType.SaveCVEmpInfoInUserMaster
                                                                                      , new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)
                                                                                      , new QueryParamML(ParamTypeML.String, info.CommonInfo.Name)
                                                                                      , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.Address1)
                                                                                      , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.Address2)
                                                                                      , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.Address3)
                                                                                      , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.Phone)
                                                                                      , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.Cell)
                                                                                      , new QueryParamML(ParamTypeML.String, info.BasicInfo.PresentAddress.Email))));
                }
                // Reached when the save did not succeed, or when it succeeded for a new employee.
                // In both cases SaveMaster's own result is returned.
                return serviceRetObject;
            }
            catch (Exception ex) {
                // Any exception inside the try block becomes an Error result carrying only the
                // exception message. If it happens before SaveMaster, none of the queued commands
                // have been run.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }
        #endregion
    }
}
