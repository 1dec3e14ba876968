/*
 * Builds one employee's complete master record for display by reading a main employee row and then
 * several related result sets into a single LANRERIAWebEmployeeMasterInfo. The main row is fetched
 * first and kept in dr, and later sections go back to it between the other lookups. Those lookups
 * cover experience, qualification, salary, perquisites, nominees, leave, posting and termination.
 * Each GetData call writes strErrorInfo, and any non-blank error ends the method with null. A
 * missing related set only leaves that part of the object at its defaults. A thrown exception is
 * turned into its message and a null result.
 */
using System;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa {
    internal static partial class FWPayrollFunction {

        /// <summary>
        /// Returns the filled object, or null. A null with non-blank strErrorInfo means a query or
        /// conversion failed; a null with blank text means no main employee row was found.
        /// dtEffectiveFrom is passed only to the salary and posting queries.
        /// </summary>
        internal static LANRERIAWebEmployeeMasterInfo Display_EmployeeMaster(APIExtendedData apiData, string ID, DateTime dtEffectiveFrom, out string strErrorInfo) {
            // Cleared first so a caller that gets a non-null result can rely on the out value
            // being empty when no later step sets it.
            strErrorInfo = string.Empty;
            try {
                // A null ID becomes empty, and every single quote is doubled: ab'c becomes ab''c,
                // so the value stays inside the quoted literal it is pasted into. This form is
                // used only by the two lookups that build SQL text by concatenation. The other
                // lookups receive the raw ID as a parameter value.
                string strSafeID = (ID ?? string.Empty).Replace("'", "''");
                // Main employee row. Most scalar fields below come from this one row, including
                // the identification, bank, statutory and joining fields that are filled after
                // other queries have run.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstEmployee, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);
                // The out text is the only failure signal from GetData that is checked. This
                // pattern repeats after each later GetData call.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) {
                    return null;
                }
                // No main row means there is nothing to show. Unlike the later sections, this
                // returns null rather than leaving the object partly empty.
                if (LANRERIAValidateData.IsNotValidDataSet(ds)) {
                    return null;
                }
                LANRERIAWebEmployeeMasterInfo objMaster = new LANRERIAWebEmployeeMasterInfo();
                // Only the first row is read; any further rows are ignored. dr keeps pointing at
                // this row even after ds is reassigned to the later result sets, because the row
                // holds its own reference to its table.
                DataRow dr = ds.Tables[0].Rows[0];
                // ID is taken from the argument, not from the row.
                objMaster.CommonInfo.ID = ID;
                // Code reads its own values from the same main row.
                objMaster.CommonInfo.Code.Display(dr);
                objMaster.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);
                objMaster.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                objMaster.CommonInfo.FLName = LANRERIAConvert.ToString(dr["FLName"]);
                objMaster.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);
                objMaster.BasicInfo.Title = LANRERIAConvert.ToString(dr["Title"]);
                objMaster.BasicInfo.Sourcing = LANRERIAConvert.ToString(dr["Sourcing"]);
                // Skill IDs come from a separate mapping lookup keyed by the employee ID, not from
                // a column of dr.
                objMaster.BasicInfo.SkillIDs = FWDataFunctions.GetCommonMappingString(apiData, ID, LANRERIAMappingType.EmployeeSkills, out strErrorInfo);
                objMaster.BasicInfo.CardNo = LANRERIAConvert.ToString(dr["CardNo"]);
                objMaster.BasicInfo.PresentAddress.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                objMaster.BasicInfo.PresentAddress.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                objMaster.BasicInfo.PresentAddress.Address3 = LANRERIAConvert.ToString(dr["Address3"]);
                objMaster.BasicInfo.PresentAddress.PIN = LANRERIAConvert.ToString(dr["PIN"]);
                // Only the id of the city, state and country is set for the present address. The
                // nominee and posting sections instead call SetValue with both an id and a name
                // column.
                objMaster.BasicInfo.PresentAddress.City.id = LANRERIAConvert.ToString(dr["CityID"]);
                objMaster.BasicInfo.PresentAddress.State.id = LANRERIAConvert.ToString(dr["StateID"]);
                objMaster.BasicInfo.PresentAddress.Country.id = LANRERIAConvert.ToString(dr["CountryID"]);
                objMaster.BasicInfo.PresentAddress.Phone = LANRERIAConvert.ToString(dr["PhoneNo"]);
                objMaster.BasicInfo.PresentAddress.Cell = LANRERIAConvert.ToString(dr["CellNo"]);
                objMaster.BasicInfo.PresentAddress.Fax = LANRERIAConvert.ToString(dr["FaxNo"]);
                objMaster.BasicInfo.PresentAddress.Email = LANRERIAConvert.ToString(dr["Email"]);
                // Permanent address columns carry a Per prefix and mirror the present address
                // fields one for one.
                objMaster.BasicInfo.PermanentAddress.Address1 = LANRERIAConvert.ToString(dr["PerAddress1"]);
                objMaster.BasicInfo.PermanentAddress.Address2 = LANRERIAConvert.ToString(dr["PerAddress2"]);
                objMaster.BasicInfo.PermanentAddress.Address3 = LANRERIAConvert.ToString(dr["PerAddress3"]);
                objMaster.BasicInfo.PermanentAddress.PIN = LANRERIAConvert.ToString(dr["PerPIN"]);
                objMaster.BasicInfo.PermanentAddress.City.id = LANRERIAConvert.ToString(dr["PerCityID"]);
                objMaster.BasicInfo.PermanentAddress.State.id = LANRERIAConvert.ToString(dr["PerStateID"]);
                objMaster.BasicInfo.PermanentAddress.Country.id = LANRERIAConvert.ToString(dr["PerCountryID"]);
                objMaster.BasicInfo.PermanentAddress.Cell = LANRERIAConvert.ToString(dr["PerCellNo"]);
                objMaster.BasicInfo.PermanentAddress.Phone = LANRERIAConvert.ToString(dr["PerPhoneNo"]);
                objMaster.BasicInfo.PermanentAddress.Fax = LANRERIAConvert.ToString(dr["PerFax"]);
                objMaster.BasicInfo.PermanentAddress.Email = LANRERIAConvert.ToString(dr["PerEmail"]);
                // Columns with the Ime prefix feed the emergency contact block.
                objMaster.BasicInfo.EmergencyContactInfo.Name = LANRERIAConvert.ToString(dr["ImeName"]);
                objMaster.BasicInfo.EmergencyContactInfo.Relation = LANRERIAConvert.ToString(dr["ImeRelation"]);
                objMaster.BasicInfo.EmergencyContactInfo.CellNo = LANRERIAConvert.ToString(dr["ImeCellNo"]);
                objMaster.BasicInfo.EmergencyContactInfo.PhoneNo = LANRERIAConvert.ToString(dr["ImePhoneNo"]);
                objMaster.BasicInfo.EmergencyContactInfo.Email = LANRERIAConvert.ToString(dr["ImeEmail"]);
                objMaster.BasicInfo.FatherName = LANRERIAConvert.ToString(dr["FatherName"]);
                objMaster.BasicInfo.MotherName = LANRERIAConvert.ToString(dr["MotherName"]);
                objMaster.BasicInfo.SpouceName = LANRERIAConvert.ToString(dr["SpouseName"]);
                objMaster.BasicInfo.MappingCode = LANRERIAConvert.ToString(dr["MappingCode"]);
                // The offer letter reference is read from the AppointmentID column.
                objMaster.BasicInfo.OfferLetter.id = LANRERIAConvert.ToString(dr["AppointmentID"]);
                // FL-prefixed columns go into DetailInOtherLanguage. The Landlord and Reference
                // columns below have no prefix but are stored in the same block.
                objMaster.DetailInOtherLanguage.FatherName = LANRERIAConvert.ToString(dr["FLFatherName"]);
                objMaster.DetailInOtherLanguage.CurrentAddress = LANRERIAConvert.ToString(dr["FLCurrentAddress"]);
                objMaster.DetailInOtherLanguage.PermanentAddress = LANRERIAConvert.ToString(dr["FLPermanentAddress"]);
                objMaster.DetailInOtherLanguage.Designation = LANRERIAConvert.ToString(dr["FLDesignation"]);
                objMaster.DetailInOtherLanguage.NomineeName = LANRERIAConvert.ToString(dr["FLNomineeName"]);
                objMaster.DetailInOtherLanguage.Relation = LANRERIAConvert.ToString(dr["FLRelation"]);
                objMaster.DetailInOtherLanguage.NomineeAddress = LANRERIAConvert.ToString(dr["FLNomineeAddress"]);
                objMaster.DetailInOtherLanguage.Landlord = LANRERIAConvert.ToString(dr["Landlord"]);
                objMaster.DetailInOtherLanguage.Reference1 = LANRERIAConvert.ToString(dr["Reference1"]);
                objMaster.DetailInOtherLanguage.Reference2 = LANRERIAConvert.ToString(dr["Reference2"]);
                // Dates are handed on as strings produced by ToDateTimeString, not as DateTime
                // values. The same is true for every other date field in this method except
                // PassingYear.
                objMaster.PersonalInfo.DOB = LANRERIAConvert.ToDateTimeString(dr["DOB"]);
                objMaster.PersonalInfo.Anniversary = LANRERIAConvert.ToDateTimeString(dr["AnniversaryDate"]);
                // Integer codes are cast straight to enums. A C# enum cast does not check that the
                // number is a defined member, so an unknown code passes through as an unnamed enum
                // value.
                objMaster.PersonalInfo.Gender = (LANRERIAIntUtility.LANRERIAGender)LANRERIAConvert.ToInt32(dr["Sex"]);
                objMaster.PersonalInfo.MaritalStatus = (LANRERIAIntUtility.LANRERIAMaritalStatus)LANRERIAConvert.ToInt32(dr["MaritalStatus"]);
                objMaster.PersonalInfo.BloodGroup = (LANRERIAIntUtility.LANRERIABloodGroup)LANRERIAConvert.ToInt32(dr["BloodGroup"]);
                objMaster.PersonalInfo.Height = LANRERIAConvert.ToDouble(dr["Height"]);
                objMaster.PersonalInfo.Weight = LANRERIAConvert.ToDouble(dr["Weight"]);
                objMaster.PersonalInfo.Nationality.id = LANRERIAConvert.ToString(dr["Nationality"]);
                objMaster.PersonalInfo.Religion  = LANRERIAConvert.ToString(dr["Religion"]);

                //Experience Detail
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstEmployeeExperience, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) {
                    return null;
                }
                // An empty or missing experience set is not an error: the list is simply left as
                // it was and the method goes on.
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == false) {
                    
                    // One detail per row, appended in the order the query returns them.
                    foreach (DataRow drExperience in ds.Tables[0].Rows) {
                        LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterExperienceDetail objDetail = new LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterExperienceDetail();
                        objDetail.ID = LANRERIAConvert.ToString(drExperience["ID"]);
                        objDetail.Company = LANRERIAConvert.ToString(drExperience["CompanyName"]);
                        objDetail.Designation = LANRERIAConvert.ToString(drExperience["Designation"]);
                        objDetail.Place = LANRERIAConvert.ToString(drExperience["Place"]);
                        // PeriodYear and PeriodMonth are kept as separate integers.
                        objDetail.Year = LANRERIAConvert.ToInt32(drExperience["PeriodYear"]);
                        objDetail.Month = LANRERIAConvert.ToInt32(drExperience["PeriodMonth"]);
                        objDetail.FromDate = LANRERIAConvert.ToDateTimeString(drExperience["FromDate"]);
                        objDetail.ToDate = LANRERIAConvert.ToDateTimeString(drExperience["ToDate"]);
                        objDetail.ReasonofLeaving = LANRERIAConvert.ToString(drExperience["ReasonofLeaving"]);
                        objMaster.PersonalInfo.ExperienceDetail.Add(objDetail);
                    }
                    
                }
                // Qualification Detail
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstEmployeeQualification, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) {
                    return null;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == false) {
                    
                    foreach (DataRow drQualification in ds.Tables[0].Rows) {
                        LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterQualificationDetail objDetail = new LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterQualificationDetail();
                        objDetail.ID = LANRERIAConvert.ToString(drQualification["ID"]);
                        objDetail.Degree = LANRERIAConvert.ToString(drQualification["Degree"]);
                        // PassingYear is converted to a DateTime and only its Year part is kept;
                        // the month and day are dropped.
                        objDetail.PassingYear = LANRERIAConvert.ToDateTime(drQualification["PassingYear"]).Year;
                        objDetail.Institute = LANRERIAConvert.ToString(drQualification["Institute"]);
                        objDetail.Score = LANRERIAConvert.ToDouble(drQualification["Score"]);
                        objMaster.PersonalInfo.QualificationDetail.Add(objDetail);
                    }
                }
                // Back to the main row for identification fields.
                objMaster.IdentificationInfo.CivilIdNo = LANRERIAConvert.ToString(dr["CivilIDNo"]);
                objMaster.IdentificationInfo.RationCardNo = LANRERIAConvert.ToString(dr["RationCardNo"]);
                objMaster.IdentificationInfo.VoterCardNo = LANRERIAConvert.ToString(dr["VoterCardNo"]);
                objMaster.IdentificationInfo.DlNo = LANRERIAConvert.ToString(dr["DLNo"]);
                objMaster.IdentificationInfo.DLValidUpto = LANRERIAConvert.ToDateTimeString(dr["DLValidUpto"]);
                objMaster.IdentificationInfo.PassportNo = LANRERIAConvert.ToString(dr["PassportNo"]);
                objMaster.IdentificationInfo.PassportValidUpto = LANRERIAConvert.ToDateTimeString(dr["PassportValidUpto"]);
                objMaster.IdentificationInfo.VisaValidUpTo = LANRERIAConvert.ToDateTimeString(dr["VisaValidUpto"]);
                objMaster.IdentificationInfo.PANNo = LANRERIAConvert.ToString(dr["PANNo"]);
                objMaster.IdentificationInfo.UANNo = LANRERIAConvert.ToString(dr["UANNo"]);
                // The as cast yields null when the column holds DBNull or anything other than a
                // byte array. What the string then becomes depends on ToBase64String.
                objMaster.EmpImage = LANRERIAConvert.ToBase64String(dr["EmployeeImage"] as byte[]);
                objMaster.Remark = LANRERIAConvert.ToString(dr["Remark"]); 
                objMaster.BenefitInfo.PerquisiteApplicable = LANRERIAConvert.ToBoolean(dr["Perquisite"]);
                // Two bank accounts are read: the first from unsuffixed columns, the second from
                // the same names ending in 2.
                objMaster.BenefitInfo.BankDetail1.AccountHolderName = LANRERIAConvert.ToString(dr["A_CHolderName"]);
                objMaster.BenefitInfo.BankDetail1.AccountNo = LANRERIAConvert.ToString(dr["BankAcNo"]);
                objMaster.BenefitInfo.BankDetail1.BankName = LANRERIAConvert.ToString(dr["BankName"]);
                objMaster.BenefitInfo.BankDetail1.BranchName = LANRERIAConvert.ToString(dr["Branch"]);
                objMaster.BenefitInfo.BankDetail1.SwiftCode = LANRERIAConvert.ToString(dr["SwiftCode"]);
                objMaster.BenefitInfo.BankDetail2.AccountHolderName = LANRERIAConvert.ToString(dr["A_CHolderName2"]);
                objMaster.BenefitInfo.BankDetail2.AccountNo = LANRERIAConvert.ToString(dr["BankAcNo2"]);
                objMaster.BenefitInfo.BankDetail2.BankName = LANRERIAConvert.ToString(dr["BankName2"]);
                objMaster.BenefitInfo.BankDetail2.BranchName = LANRERIAConvert.ToString(dr["Branch2"]);
                objMaster.BenefitInfo.BankDetail2.SwiftCode = LANRERIAConvert.ToString(dr["SwiftCode2"]);
                objMaster.BenefitInfo.OTApplicable = LANRERIAConvert.ToBoolean(dr["OTApplicable"]);
                objMaster.BenefitInfo.PaymentMode = (LANRERIAIntUtility.LANRERIAEmployeePaymentMode)LANRERIAConvert.ToInt32(dr["PayMode"]);
                
                // Salary
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayMstEmpSalary, apiData.db_name, new object[] { ID , dtEffectiveFrom }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) {
                    return null;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == false) {
                    // Only the first salary row is used; when the set is empty, all salary fields
                    // keep their defaults.
                    DataRow dr2 = ds.Tables[0].Rows[0];
                    objMaster.BenefitInfo.SalaryInfo.EffectiveFrom = LANRERIAConvert.ToDateTimeString(dr2["EffectiveFrom"]);
                    objMaster.BenefitInfo.SalaryInfo.Gross = LANRERIAConvert.ToDouble(dr2["Gross"]);
                    // Misc1 to Misc20 are carried as strings, with no numeric conversion.
                    objMaster.BenefitInfo.SalaryInfo.Misc1 = LANRERIAConvert.ToString(dr2["Misc1"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc2 = LANRERIAConvert.ToString(dr2["Misc2"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc3 = LANRERIAConvert.ToString(dr2["Misc3"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc4 = LANRERIAConvert.ToString(dr2["Misc4"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc5 = LANRERIAConvert.ToString(dr2["Misc5"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc6 = LANRERIAConvert.ToString(dr2["Misc6"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc7 = LANRERIAConvert.ToString(dr2["Misc7"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc8 = LANRERIAConvert.ToString(dr2["Misc8"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc9 = LANRERIAConvert.ToString(dr2["Misc9"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc10 = LANRERIAConvert.ToString(dr2["Misc10"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc11 = LANRERIAConvert.ToString(dr2["Misc11"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc12 = LANRERIAConvert.ToString(dr2["Misc12"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc13 = LANRERIAConvert.ToString(dr2["Misc13"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc14 = LANRERIAConvert.ToString(dr2["Misc14"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc15 = LANRERIAConvert.ToString(dr2["Misc15"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc16 = LANRERIAConvert.ToString(dr2["Misc16"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc17 = LANRERIAConvert.ToString(dr2["Misc17"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc18 = LANRERIAConvert.ToString(dr2["Misc18"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc19 = LANRERIAConvert.ToString(dr2["Misc19"]);
                    objMaster.BenefitInfo.SalaryInfo.Misc20 = LANRERIAConvert.ToString(dr2["Misc20"]);
                    // The ESI, NPS, PF and OT calculation columns are strings, while the LWF and
                    // leave columns below are converted to doubles.
                    objMaster.BenefitInfo.SalaryInfo.ESICal = LANRERIAConvert.ToString(dr2["ESICal"]);
                    objMaster.BenefitInfo.SalaryInfo.NPSCal = LANRERIAConvert.ToString(dr2["NPSCal"]);
                    objMaster.BenefitInfo.SalaryInfo.PFCal = LANRERIAConvert.ToString(dr2["PFCal"]);
                    objMaster.BenefitInfo.SalaryInfo.OTCal = LANRERIAConvert.ToString(dr2["OTCal"]);
                    objMaster.BenefitInfo.SalaryInfo.LWFAmount = LANRERIAConvert.ToDouble(dr2["LWFAmount"]);
                    objMaster.BenefitInfo.SalaryInfo.LWFEmployerAmount = LANRERIAConvert.ToDouble(dr2["LWFEmployerAmount"]);
                    objMaster.BenefitInfo.SalaryInfo.LeaveEL = LANRERIAConvert.ToDouble(dr2["LeaveEL"]);
                    objMaster.BenefitInfo.SalaryInfo.LeaveCL = LANRERIAConvert.ToDouble(dr2["LeaveCL"]);
                    objMaster.BenefitInfo.SalaryInfo.LeaveSL = LANRERIAConvert.ToDouble(dr2["LeaveSL"]);
                    objMaster.BenefitInfo.SalaryInfo.LeaveIndemnity = LANRERIAConvert.ToDouble(dr2["LeaveIndemnity"]);
                    objMaster.BenefitInfo.SalaryInfo.ProfTaxCal = LANRERIAConvert.ToString(dr2["ProfTaxCal"]);
                }

                // Perquisite Detail
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectEmpPerquisite, apiData.db_name, new object[] { 0, 0, " And P.EmpID = '" + strSafeID + "'" }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) {
                    return null;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == false) {
                    
                    // The perquisite effective date is taken from the first row only. Every row,
                    // including that first one, still becomes a detail entry below.
                    objMaster.BenefitInfo.PerquisiteEffectiveFrom = LANRERIAConvert.ToDateTimeString(ds.Tables[0].Rows[0]["EffectiveFrom"]);
                    foreach (DataRow dr1 in ds.Tables[0].Rows) {
                        LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterPerqusiteDetail objDetail = new LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterPerqusiteDetail();
                        objDetail.PerqIndex = LANRERIAConvert.ToInt32(dr1["PerqIndex"]);
                        // The Amount column is stored as Limit.
                        objDetail.Limit = LANRERIAConvert.ToDouble(dr1["Amount"]);
                        objMaster.BenefitInfo.PerqusiteDetail.Add(objDetail);
                    }
                }

                // Statutory Info
                objMaster.StatutoryInfo.ESIDispensary.id = LANRERIAConvert.ToString(dr["ESIDispensaryID"]);
                objMaster.StatutoryInfo.NIAApplicable = LANRERIAConvert.ToBoolean(dr["NIAApplicable"]);
                objMaster.StatutoryInfo.ESIApplicable = LANRERIAConvert.ToBoolean(dr["ESIApplicable"]);
                objMaster.StatutoryInfo.ESINo = LANRERIAConvert.ToString(dr["ESINo"]);
                objMaster.StatutoryInfo.ESIStartDate = LANRERIAConvert.ToDateTimeString(dr["ESIStartDate"]);
                objMaster.StatutoryInfo.NPSApplicable = LANRERIAConvert.ToBoolean(dr["NPSApplicable"]);
                objMaster.StatutoryInfo.NPSNo = LANRERIAConvert.ToString(dr["NPSNo"]);
                objMaster.StatutoryInfo.NPSStartDate = LANRERIAConvert.ToDateTimeString(dr["NPSStartDate"]);
                objMaster.StatutoryInfo.PFApplicable = LANRERIAConvert.ToBoolean(dr["PFApplicable"]);
                // Two separate flags cover PF on the full amount: one from PFonFullAmount for the
                // employee and one from PFonFullAmountEmployer for the employer.
                objMaster.StatutoryInfo.PFonFullAmount_Emp = LANRERIAConvert.ToBoolean(dr["PFonFullAmount"]);
                objMaster.StatutoryInfo.PFonFullAmount_Employer = LANRERIAConvert.ToBoolean(dr["PFonFullAmountEmployer"]);
                objMaster.StatutoryInfo.PfNo = LANRERIAConvert.ToString(dr["PFNo"]);
                objMaster.StatutoryInfo.PFStartDate = LANRERIAConvert.ToDateTimeString(dr["PFStartDate"]);
                objMaster.StatutoryInfo.ProfTaxApplicable = LANRERIAConvert.ToBoolean(dr["ProfTaxApplicable"]);
                objMaster.StatutoryInfo.LWFApplicable = LANRERIAConvert.ToBoolean(dr["LWFApplicable"]);

                // Nominee
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstEmployeeNominee, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) {
                    return null;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == false) {
                    
                    foreach (DataRow dr1 in ds.Tables[0].Rows) {
                        LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterPFNomineeDetail objDetail = new LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterPFNomineeDetail();
                        objDetail.ID = LANRERIAConvert.ToString(dr1["ID"]);
                        objDetail.Name = LANRERIAConvert.ToString(dr1["Name"]);
                        objDetail.Relationship = LANRERIAConvert.ToString(dr1["Relationship"]);
                        objDetail.Address.Address1 = LANRERIAConvert.ToString(dr1["Address1"]);
                        objDetail.Address.Address2 = LANRERIAConvert.ToString(dr1["Address2"]);
                        objDetail.Address.Address3 = LANRERIAConvert.ToString(dr1["Address3"]);
                        // Nominee city, state and country get both an id and a display name
                        // through SetValue, unlike the employee's own addresses.
                        objDetail.Address.City.SetValue(LANRERIAConvert.ToString(dr1["CityID"]), LANRERIAConvert.ToString(dr1["CityName"]));
                        objDetail.Address.State.SetValue(LANRERIAConvert.ToString(dr1["StateID"]), LANRERIAConvert.ToString(dr1["StateName"]));
                        objDetail.Address.Country.SetValue(LANRERIAConvert.ToString(dr1["CountryID"]), LANRERIAConvert.ToString(dr1["CountryName"]));
                        // The nominee PIN column is spelled Pin, and the fax column Fax rather
                        // than FaxNo, so it differs from the main-row names.
                        objDetail.Address.PIN = LANRERIAConvert.ToString(dr1["Pin"]);
                        objDetail.Address.Cell = LANRERIAConvert.ToString(dr1["CellNo"]);
                        objDetail.Address.Phone = LANRERIAConvert.ToString(dr1["PhoneNo"]);
                        objDetail.Address.Fax = LANRERIAConvert.ToString(dr1["Fax"]);
                        objDetail.Address.Email = LANRERIAConvert.ToString(dr1["Email"]);
                        // NomineeType is cast to NomineeFor with the same unchecked enum cast as
                        // the other codes.
                        objDetail.NomineeType = (NomineeFor)LANRERIAConvert.ToInt32(dr1["NomineeType"]);
                        objDetail.DOB = LANRERIAConvert.ToDateTimeString(dr1["DOB"]);
                        objMaster.StatutoryInfo.NomineeDetail.Add(objDetail);
                    }
                }
                //Joining Info
                objMaster.JoiningInfo.EmployeeType = (LANRERIAIntUtility.LANRERIAEmployeeType)LANRERIAConvert.ToInt32(dr["Type"]);
                objMaster.JoiningInfo.JoiningDate = LANRERIAConvert.ToDateTimeString(dr["JoiningDate"]);
                objMaster.JoiningInfo.ProbationPeriod = LANRERIAConvert.ToInt32(dr["ProbationPeriod"]);
                objMaster.JoiningInfo.ConfirmationDate = LANRERIAConvert.ToDateTimeString(dr["ConfirmationDate"]);
                objMaster.JoiningInfo.NoticePeriod = LANRERIAConvert.ToInt32(dr["NoticePeriod"]);
                objMaster.JoiningInfo.SalaryWages = (LANRERIAIntUtility.LANRERIASalaryWages)LANRERIAConvert.ToInt32(dr["SalaryWages"]);
                objMaster.JoiningInfo.CityType = (LANRERIAIntUtility.LANRERIACityType)LANRERIAConvert.ToInt32(dr["CityType"]);
              
                

                //Leave
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectEmpLeaveApplicable, apiData.db_name, new object[] { ID, string.Empty }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) {
                    return null;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == false) {
                    
                    foreach (DataRow dr1 in ds.Tables[0].Rows) {
                        LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterLeaveDetail objDetail = new LANRERIAWebEmployeeMasterInfo.LANRERIAWebEmployeeMasterLeaveDetail();
                        objDetail.Leave.id = LANRERIAConvert.ToString(dr1["LeaveID"]);
                        objDetail.Numbers = LANRERIAConvert.ToDouble(dr1["Numbers"]);
                        objDetail.SOPYears = LANRERIAConvert.ToInt32(dr1["SOPYears"]);
                        objDetail.BeforeSOP = LANRERIAConvert.ToDouble(dr1["BeforeSOP"]);
                        objDetail.AfterSOP = LANRERIAConvert.ToDouble(dr1["AfterSOP"]);
                        // Two codes are read from each leave row: LeaveType comes from the
                        // LeaveType column, while LeaveIndemnity comes from the column named Type.
                        objDetail.LeaveType = (LANRERIAIntUtility.LANRERIALeaveType)LANRERIAConvert.ToInt32(dr1["LeaveType"]);
                        objDetail.LeaveIndemnity = (LANRERIAIntUtility.LANRERIALeaveIndemnity)LANRERIAConvert.ToInt32(dr1["Type"]);
                        objMaster.LeaveDetail.Add(objDetail);
                    }
                }
                // Set from the main row before the posting query; the posting block below does not
                // touch this field.
                objMaster.PostingInfo.ManpowerRequisitionLevel.id = LANRERIAConvert.ToString(dr["ManpowerReqLevelID"]);

                // Posting
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayMstEmployeePosting, apiData.db_name, new object[] { ID, dtEffectiveFrom }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) {
                    return null;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == false) {
                    DataRow dr2 = ds.Tables[0].Rows[0];
                    objMaster.PostingInfo.Division.SetValue(LANRERIAConvert.ToString(dr2["DivisionID"]), LANRERIAConvert.ToString(dr2["DivisionName"]));
                    objMaster.PostingInfo.Branch.SetValue(LANRERIAConvert.ToString(dr2["BranchID"]), LANRERIAConvert.ToString(dr2["BranchName"]));
                    objMaster.PostingInfo.EffectiveFrom = LANRERIAConvert.ToDateTimeString(dr2["EffectiveFrom"]);
                    objMaster.PostingInfo.ReportingTo.SetValue(LANRERIAConvert.ToString(dr2["ParentID"]), LANRERIAConvert.ToString(dr2["ParentName"]));
                    objMaster.PostingInfo.Designation.SetValue(LANRERIAConvert.ToString(dr2["DesigID"]), LANRERIAConvert.ToString(dr2["DesigName"]));
                    objMaster.PostingInfo.Department.SetValue(LANRERIAConvert.ToString(dr2["DeptID"]), LANRERIAConvert.ToString(dr2["DeptName"]));
                    objMaster.PostingInfo.Section.SetValue(LANRERIAConvert.ToString(dr2["SectionID"]), LANRERIAConvert.ToString(dr2["SectionName"]));
                    // Grade, Category and Shift take their display names from columns named like
                    // the field itself, not from a Name-suffixed column.
                    objMaster.PostingInfo.Grade.SetValue(LANRERIAConvert.ToString(dr2["GradeID"]), LANRERIAConvert.ToString(dr2["Grade"]));
                    objMaster.PostingInfo.Category.SetValue(LANRERIAConvert.ToString(dr2["CategoryID"]), LANRERIAConvert.ToString(dr2["Category"]));
                    objMaster.PostingInfo.Shift.SetValue(LANRERIAConvert.ToString(dr2["ShiftID"]), LANRERIAConvert.ToString(dr2["Shift"]));
                    objMaster.PostingInfo.WeeklyOff = LANRERIAConvert.ToInt32(dr2["WeeklyOff"]);
                    // The second weekly off is read from the column SweeklyOff.
                    objMaster.PostingInfo.SecondWeeklyOff = LANRERIAConvert.ToInt32(dr2["SweeklyOff"]);
                    objMaster.PostingInfo.OffCompensate = (LANRERIAIntUtility.LANRERIAOffCompensation)LANRERIAConvert.ToInt32(dr2["OffCompensate"]);
                    objMaster.PostingInfo.LateIn.SetValue(LANRERIAConvert.ToString(dr2["LateInID"]), LANRERIAConvert.ToString(dr2["LateInRule"]));
                    objMaster.PostingInfo.EarlyOut.SetValue(LANRERIAConvert.ToString(dr2["EarlyOutID"]), LANRERIAConvert.ToString(dr2["EarlyOutRule"]));
                    objMaster.PostingInfo.Circle.SetValue(LANRERIAConvert.ToString(dr2["CircleID"]), LANRERIAConvert.ToString(dr2["CircleName"]));
                    objMaster.PostingInfo.Zone.SetValue(LANRERIAConvert.ToString(dr2["ZoneID"]), LANRERIAConvert.ToString(dr2["ZoneName"]));
                    objMaster.PostingInfo.Location.SetValue(LANRERIAConvert.ToString(dr2["LocationID"]), LANRERIAConvert.ToString(dr2["LocationName"]));

                }
                // Termination data is read with inline SQL text containing the quote-doubled ID,
                // through GetMiscData instead of GetData. The termination fields are filled only
                // when a valid data set comes back; otherwise they keep their defaults.
                DataSet dsTermination = FWDataFunctions.GetMiscData("Select Type, VDate, ReleivingDate From PayEtEmpResignTermination Where EmpID = '" + strSafeID + "'", apiData.db_name, out strErrorInfo, true);
                if (LANRERIAValidateData.IsNotValidDataSet(dsTermination) == false) {
                    // Only the first matching termination row is used.
                    objMaster.TerminationRegisnationInfo.ReleavingDate = LANRERIAConvert.ToDateTimeString(dsTermination.Tables[0].Rows[0]["ReleivingDate"]);
                    objMaster.TerminationRegisnationInfo.TerminationApplicationDate = LANRERIAConvert.ToDateTimeString(dsTermination.Tables[0].Rows[0]["VDate"]);
                    // Type is cast to LANRERIAResignTerminateType without a range check.
                    objMaster.TerminationRegisnationInfo.ReleavingType = (LANRERIAResignTerminateType)LANRERIAConvert.ToInt32(dsTermination.Tables[0].Rows[0]["Type"]);
                }
                // Common master data is completed last, using the CommonInfo already filled above.
                // Its out text replaces any earlier value of strErrorInfo, and the check below
                // tests only that text.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(apiData, objMaster.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) {
                    return null;
                }
               
                // Reached only when every checked lookup reported blank error text.
                return objMaster;
            } catch (Exception ex) {
                // Any exception in the body ends here, for example a column name missing from a
                // row, since the DataRow indexer throws for an unknown column. The caller then
                // gets the message and a null result.
                strErrorInfo = ex.Message;
                return null;
            }
        }
    }
}
