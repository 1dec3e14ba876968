/*
 * Holds an employee master as one object tree. The top level groups basic, benefit,
 * identification, joining, personal, posting, statutory and termination info, other-language text,
 * leave rows and the common master info, each in its own nested class. Every string starts empty,
 * every IDName, address and sub-object is created, and every list starts empty, so a new record
 * can be read through without null checks. Dates are held as strings and are not parsed here. The
 * master number input comes from CommonInfo, and the authorization info is built empty.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebEmployeeMasterInfo
    {
        /// <summary>
        /// One row of past employment. FromDate and ToDate are strings, with Month and Year held
        /// beside them as plain ints. It carries a RowStatus, as do the nominee and qualification
        /// rows; the leave and perquisite rows do not.
        /// </summary>
        public class LANRERIAWebEmployeeMasterExperienceDetail
        {
            public string Company = string.Empty;
            public string Designation = string.Empty;
            public string FromDate = string.Empty;
            public string ID = string.Empty;
            public int Month;
            public string Place = string.Empty;
            public string ReasonofLeaving = string.Empty;
            public LANRERIARowStatus RowStatus;
            public string ToDate = string.Empty;
            public int Year;
        }

        /// <summary>
        /// Leave entitlement row: the leave reference, its type and indemnity, and Numbers, with
        /// BeforeSOP, AfterSOP and SOPYears held as given. Nothing here relates these values to one
        /// another.
        /// </summary>
        public class LANRERIAWebEmployeeMasterLeaveDetail
        {
            public double AfterSOP;
            public double BeforeSOP;
            public IDName Leave = new IDName();
            public LANRERIALeaveIndemnity LeaveIndemnity;
            public LANRERIALeaveType LeaveType;
            public double Numbers;
            public int SOPYears;
        }

        /// <summary>
        /// PF nominee row with its own address object and a NomineeType from NomineeFor; DOB is a
        /// string.
        /// </summary>
        public class LANRERIAWebEmployeeMasterPFNomineeDetail
        {
            public LANRERIAWebAddressInfo Address = new LANRERIAWebAddressInfo();
            public string DOB = string.Empty;
            public string ID = string.Empty;
            public string Name = string.Empty;
            public NomineeFor NomineeType;
            public string Relationship = string.Empty;
            public LANRERIARowStatus RowStatus;
        }

        /// <summary>
        /// Perquisite entry keyed only by PerqIndex, with its Limit; it has no ID or RowStatus.
        /// </summary>
        public class LANRERIAWebEmployeeMasterPerqusiteDetail
        {
            public double Limit;
            public int PerqIndex;
        }

        /// <summary>
        /// Posting of the employee. Each placement (branch, division, department, grade, shift,
        /// reporting person and the rest) is an IDName created empty, and EffectiveFrom is a
        /// string.
        /// </summary>
        public class LANRERIAWebEmployeeMasterPostingInfo
        {
            public IDName Branch = new IDName();
            public IDName Category = new IDName();
            public IDName Circle = new IDName();
            public IDName Department = new IDName();
            public IDName Designation = new IDName();
            public IDName Division = new IDName();
            public IDName EarlyOut = new IDName();
            public string EffectiveFrom = string.Empty;
            public IDName Grade = new IDName();
            public IDName LateIn = new IDName();
            public IDName Location = new IDName();
            public LANRERIAOffCompensation OffCompensate;
            public string PositionCode = string.Empty;
            public IDName ReportingTo = new IDName();
            /// <summary>
            /// No range is checked on the two weekly-off ints.
            /// </summary>
            public int SecondWeeklyOff;
            public IDName Section = new IDName();
            public IDName Shift = new IDName();
            public int WeeklyOff;
            public IDName Zone = new IDName();
            public IDName ManpowerRequisitionLevel = new IDName();
        }

        public class LANRERIAWebEmployeeMasterQualificationDetail
        {
            public string Degree = string.Empty;
            public string ID = string.Empty;
            public string Institute = string.Empty;
            public int PassingYear;
            public LANRERIARowStatus RowStatus;
            public double Score;
        }

        /// <summary>
        /// Basic info: family names, title, card and mapping codes, present and permanent
        /// addresses, the emergency contact and the offer letter reference.
        /// </summary>
        public class LANRERIAWebEmployeeMasterBasicInfo
        {
            public LANRERIAWebAddressInfo PermanentAddress = new LANRERIAWebAddressInfo();
            public LANRERIAWebAddressInfo PresentAddress = new LANRERIAWebAddressInfo();
            /// <summary>
            /// SkillIDs is a single string; nothing here splits or checks it.
            /// </summary>
            public string SkillIDs = string.Empty;
            public string CardNo = string.Empty;
            public LANRERIAWebEmployeeEmergencyContactInfo EmergencyContactInfo = new LANRERIAWebEmployeeEmergencyContactInfo();
            public string FatherName = string.Empty;
            public string MappingCode = string.Empty;
            public string MotherName = string.Empty;
            public IDName OfferLetter = new IDName();
            public string Sourcing = string.Empty;
            public string SpouceName = string.Empty;
            public string Title = string.Empty;
        }

        /// <summary>
        /// Benefit info: two bank detail blocks, salary info, payment mode, a bank reference, the
        /// overtime and perquisite flags, and the perquisite list.
        /// </summary>
        public class LANRERIAWebEmployeeMasterBenefitInfo
        {
            public LANRERIAWebEmployeeBankDetail BankDetail1 = new LANRERIAWebEmployeeBankDetail();
            public LANRERIAWebEmployeeBankDetail BankDetail2 = new LANRERIAWebEmployeeBankDetail();
            public LANRERIAEmployeeSalaryInfo SalaryInfo = new LANRERIAEmployeeSalaryInfo();
            public IDName Bank = new IDName();
            public bool OTApplicable;
            public LANRERIAEmployeePaymentMode PaymentMode;
            public bool PerquisiteApplicable;
            public string PerquisiteEffectiveFrom = string.Empty;
            /// <summary>
            /// Nothing in this class ties PerqusiteDetail to PerquisiteApplicable or
            /// PerquisiteEffectiveFrom.
            /// </summary>
            public List<LANRERIAWebEmployeeMasterPerqusiteDetail> PerqusiteDetail = new List<LANRERIAWebEmployeeMasterPerqusiteDetail>();
        }

        /// <summary>
        /// Identity document numbers and their validity dates, all plain strings with no format
        /// check here.
        /// </summary>
        public class LANRERIAWebEmployeeMasterIdentificationInfo
        {
            public string CivilIdNo = string.Empty;
            public string DLValidUpto = string.Empty;
            public string DlNo = string.Empty;
            public string PANNo = string.Empty;
            public string PassportNo = string.Empty;
            public string PassportValidUpto = string.Empty;
            public string RationCardNo = string.Empty;
            public string UANNo = string.Empty;
            public string VisaValidUpTo = string.Empty;
            public string VoterCardNo = string.Empty;
        }

        /// <summary>
        /// Joining terms: type enums, joining and confirmation dates as strings, and the notice and
        /// probation periods as ints.
        /// </summary>
        public class LANRERIAWebEmployeeMasterJoiningInfo
        {
            public LANRERIACityType CityType;
            public string ConfirmationDate = string.Empty;
            public LANRERIAEmployeeType EmployeeType;
            public string JoiningDate = string.Empty;
            public int NoticePeriod;
            public int ProbationPeriod;
            public LANRERIASalaryWages SalaryWages;
        }

        /// <summary>
        /// Text fields kept again in another language beside the main ones; none are copied from
        /// the main fields here.
        /// </summary>
        public class LANRERIAWebEmployeeMasterOtherLanguageInfo
        {
            public string CurrentAddress = string.Empty;
            public string Designation = string.Empty;
            public string FatherName = string.Empty;
            public string Landlord = string.Empty;
            public string NomineeAddress = string.Empty;
            public string NomineeName = string.Empty;
            public string PermanentAddress = string.Empty;
            public string Reference1 = string.Empty;
            public string Reference2 = string.Empty;
            public string Relation = string.Empty;
        }

        /// <summary>
        /// Personal details, holding the experience and qualification lists; Height and Weight are
        /// doubles with no unit fixed here.
        /// </summary>
        public class LANRERIAWebEmployeeMasterPersonalInfo
        {
            public string Anniversary = string.Empty;
            public LANRERIABloodGroup BloodGroup;
            public string DOB = string.Empty;
            public List<LANRERIAWebEmployeeMasterExperienceDetail> ExperienceDetail = new List<LANRERIAWebEmployeeMasterExperienceDetail>();
            public LANRERIAGender Gender;
            public double Height;
            public LANRERIAMaritalStatus MaritalStatus;
            public IDName Nationality = new IDName();
            public List<LANRERIAWebEmployeeMasterQualificationDetail> QualificationDetail = new List<LANRERIAWebEmployeeMasterQualificationDetail>();
            public string Religion = string.Empty;
            public double Weight;
        }

        /// <summary>
        /// Statutory flags and numbers for ESI, LWF, NIA, NPS, PF and professional tax, together
        /// with the PF nominee list. Each number and start date is a string kept beside its flag,
        /// and nothing here requires a number when a flag is set.
        /// </summary>
        public class LANRERIAWebEmployeeMasterStatutoryInfo
        {
            public bool ESIApplicable;
            public IDName ESIDispensary = new IDName();
            public string ESINo = string.Empty;
            public string ESIStartDate = string.Empty;
            public bool LWFApplicable;
            public bool NIAApplicable;
            public bool NPSApplicable;
            public string NPSNo = string.Empty;
            public string NPSStartDate = string.Empty;
            public List<LANRERIAWebEmployeeMasterPFNomineeDetail> NomineeDetail = new List<LANRERIAWebEmployeeMasterPFNomineeDetail>();
            public bool PFApplicable;
            public string PFStartDate = string.Empty;
            public bool PFonFullAmount_Emp;
            public bool PFonFullAmount_Employer;
            public string PfNo = string.Empty;
            public bool ProfTaxApplicable;
        }

        /// <summary>
        /// Termination info, held at the top level under TerminationRegisnationInfo.
        /// </summary>
        public class LANRERIAWebEmployeeMasterTerminationInfo
        {
            public string ReleavingDate = string.Empty;
            public LANRERIAResignTerminateType ReleavingType;
            public string TerminationApplicationDate = string.Empty;
        }

        /// <summary>
        /// Bank account block, used twice in benefit info as BankDetail1 and BankDetail2.
        /// </summary>
        public class LANRERIAWebEmployeeBankDetail
        {
            public string AccountHolderName = string.Empty;
            public string AccountNo = string.Empty;
            public string BankName = string.Empty;
            public string BranchName = string.Empty;
            public string SwiftCode = string.Empty;
        }

        /// <summary>
        /// Emergency contact, held in basic info.
        /// </summary>
        public class LANRERIAWebEmployeeEmergencyContactInfo
        {
            public string Name = string.Empty;
            public string Relation = string.Empty;
            public string CellNo = string.Empty;
            public string PhoneNo = string.Empty;
            public string Email = string.Empty;
        }

        /// <summary>
        /// The top-level members start here. Each group is created with the record, so a new
        /// employee object already has all of them.
        /// </summary>
        public LANRERIAWebEmployeeMasterBasicInfo BasicInfo = new LANRERIAWebEmployeeMasterBasicInfo();
        public LANRERIAWebEmployeeMasterBenefitInfo BenefitInfo = new LANRERIAWebEmployeeMasterBenefitInfo();
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        public LANRERIAWebEmployeeMasterOtherLanguageInfo DetailInOtherLanguage = new LANRERIAWebEmployeeMasterOtherLanguageInfo();
        public string EmpImage = string.Empty;
        public LANRERIAWebEmployeeMasterIdentificationInfo IdentificationInfo = new LANRERIAWebEmployeeMasterIdentificationInfo();
        public LANRERIAWebEmployeeMasterJoiningInfo JoiningInfo = new LANRERIAWebEmployeeMasterJoiningInfo();
        /// <summary>
        /// Leave rows sit at the top level, not inside any group.
        /// </summary>
        public List<LANRERIAWebEmployeeMasterLeaveDetail> LeaveDetail = new List<LANRERIAWebEmployeeMasterLeaveDetail>();
        public LANRERIAWebEmployeeMasterPersonalInfo PersonalInfo = new LANRERIAWebEmployeeMasterPersonalInfo();
        public LANRERIAWebEmployeeMasterPostingInfo PostingInfo = new LANRERIAWebEmployeeMasterPostingInfo();
        public string Remark = string.Empty;
        public LANRERIAWebEmployeeMasterStatutoryInfo StatutoryInfo = new LANRERIAWebEmployeeMasterStatutoryInfo();
        public LANRERIAWebEmployeeMasterTerminationInfo TerminationRegisnationInfo = new LANRERIAWebEmployeeMasterTerminationInfo();
        /// <summary>
        /// Delegates to CommonInfo, so the number input reflects the common master info only.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }
        /// <summary>
        /// Returns a new, empty authorization info; the record's CommonInfo is not passed in.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo();
        }
    }
}
