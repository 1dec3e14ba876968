/*
 * Holds one flat set of basic fields as a data contract, mixing user login settings, organisation
 * or party details and report definition settings in a single class. Every string starts empty,
 * and every IDName, address, day setting and list is created on construction, so a new object has
 * no null member. Bools default to false, and ints, enums and doubles default to 0. The class has
 * no logic, and each field is serialized as it stands.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIABasic
    {
        [DataMember]
        public string UserGroupID = string.Empty;
        /// <summary>
        /// Address and DelAddress are two separate LANRERIAAddress objects, and the flat Address1
        /// to Email fields further down are a third copy. Nothing keeps them in step, so an update
        /// must go to the copy the reader uses.
        /// </summary>
        [DataMember]
        public LANRERIAAddress Address = new LANRERIAAddress();
        [DataMember]
        public string DefCompanyID = string.Empty;
        /// <summary>
        /// TimeFrom, TimeTo, UserValidUpto and the book period bounds are strings, so any time or
        /// date format is set by whoever writes them.
        /// </summary>
        [DataMember]
        public string TimeFrom = string.Empty;
        [DataMember]
        public string TimeTo = string.Empty;
        /// <summary>
        /// LoginAttempt starts at 0. This class only stores the count and never updates it.
        /// </summary>
        [DataMember]
        public int LoginAttempt;
        [DataMember]
        public FCALanguageType LanguageID;
        [DataMember]
        public FCAMenuMaster Theme;
        [DataMember]
        public string FontName = string.Empty;
        [DataMember]
        public LANRERIADaysAllowed DaysAllowed = new LANRERIADaysAllowed();
        /// <summary>
        /// Active and the web, desktop and mobile access flags all default to false, so a new
        /// object is inactive with no access channel until they are set.
        /// </summary>
        [DataMember]
        public bool Active;
        [DataMember]
        public bool Fixed;
        [DataMember]
        public bool WebAccess;
        [DataMember]
        public bool DesktopAccess;
        [DataMember]
        public bool MobileAccess;
        [DataMember]
        public int PasswordExpiredInDays;
        [DataMember]
        public string UserValidUpto = string.Empty;
        [DataMember]
        public string UserImage = string.Empty;
        [DataMember]
        public string UserSignature = string.Empty;
        /// <summary>
        /// AttachmentDetail starts as an empty list, so items can be added without a null check.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebAttachmentInfo> AttachmentDetail = new List<LANRERIAWebAttachmentInfo>();
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string FullName = string.Empty;
        [DataMember]
        public LANRERIAServiceUserType UserType;
        [DataMember]
        public string EmployeeCVID = string.Empty;
        [DataMember]
        public FCAMenuMaster AutoLaunchUI;
        /// <summary>
        /// OTPBasedLogin is a string, not a bool, so its value is whatever text the sender writes.
        /// </summary>
        [DataMember]
        public string OTPBasedLogin = string.Empty;
        [DataMember]
        public bool Unlock;
        [DataMember]
        public string Password = string.Empty;
        [DataMember]
        public string DBName = string.Empty;
        [DataMember]
        public string Alias = string.Empty;
        [DataMember]
        public string PrintName = string.Empty;
        [DataMember]
        public int Localization;
        [DataMember]
        public string Address1 = string.Empty;
        [DataMember]
        public string Address2 = string.Empty;
        [DataMember]
        public string Address3 = string.Empty;
        /// <summary>
        /// City, State and Country are IDName references, while StateID and CountryID are separate
        /// ints. The two forms are independent fields, and nothing here syncs them.
        /// </summary>
        [DataMember]
        public IDName City = new IDName();
        [DataMember]
        public string PIN = string.Empty;
        [DataMember]
        public int StateID;
        [DataMember]
        public int CountryID;
        [DataMember]
        public string Phone = string.Empty;
        [DataMember]
        public string Cell = string.Empty;
        [DataMember]
        public string FAX = string.Empty;
        [DataMember]
        public string Email = string.Empty;
        [DataMember]
        public string HomePage = string.Empty;
        [DataMember]
        public string BookPeriodFrom = string.Empty;
        [DataMember]
        public string BookPeriodTo = string.Empty;
        [DataMember]
        public LANRERIAYesNo DivisionApplicable;
        /// <summary>
        /// image is a separate field from UserImage. Both are strings, and neither one sets the
        /// other.
        /// </summary>
        [DataMember]
        public string image = string.Empty;
        [DataMember]
        public string DBPath = string.Empty;
        [DataMember]
        public IDName Country = new IDName();
        [DataMember]
        public IDName State = new IDName();
        [DataMember]
        public LANRERIAAddress DelAddress = new LANRERIAAddress();
        /// <summary>
        /// PrimaryBranch through Agent are IDName references created empty, so their id can be read
        /// without a null check.
        /// </summary>
        [DataMember]
        public IDName PrimaryBranch = new IDName();
        [DataMember]
        public IDName Category = new IDName();
        [DataMember]
        public IDName Territory = new IDName();
        [DataMember]
        public IDName Transporter = new IDName();
        [DataMember]
        public string MappingCode = string.Empty;
        [DataMember]
        public LANRERIAFirmType FirmType;
        [DataMember]
        public IDName Priority = new IDName();
        [DataMember]
        public IDName Salesman = new IDName();
        [DataMember]
        public IDName Agent = new IDName();
        [DataMember]
        public string ValidUpto = string.Empty;
        [DataMember]
        public LANRERIACustomerType EndUserReseller;
        /// <summary>
        /// UnderBranchIDs, CurrencyIDs and UnderDivisionIDs each hold their ids in one string
        /// rather than a list, and each is empty by default.
        /// </summary>
        [DataMember]
        public string UnderBranchIDs = string.Empty;
        [DataMember]
        public string CurrencyIDs = string.Empty;
        [DataMember]
        public string UnderDivisionIDs = string.Empty;
        /// <summary>
        /// From here on the report fields are all strings, including flag-like ones such as
        /// IsPredefined, IsDefault, Inactive and IsFreezed, so their values are text and not bools.
        /// </summary>
        [DataMember]
        public string ReportNavigationControlName = string.Empty;
        [DataMember]
        public string ReportNavigationFilterFieldName = string.Empty;
        [DataMember]
        public string ReportID = string.Empty;
        [DataMember]
        public string ReportType = string.Empty;
        [DataMember]
        public string ReportName = string.Empty;
        [DataMember]
        public string FileName = string.Empty;
        [DataMember]
        public string IsPredefined = string.Empty;
        [DataMember]
        public string IsDefault = string.Empty;
        [DataMember]
        public string Heading = string.Empty;
        [DataMember]
        public string SubHeading = string.Empty;
        [DataMember]
        public string Type = string.Empty;
        /// <summary>
        /// DrillObjectID, DrillObjectColumnName, DrillDataColumnName, DrillReportControlName,
        /// IsDrillDefault and DrillType are separate strings spread through the list, and nothing
        /// here links them.
        /// </summary>
        [DataMember]
        public string DrillObjectID = string.Empty;
        [DataMember]
        public string DrillObjectColumnName = string.Empty;
        [DataMember]
        public string Inactive = string.Empty;
        [DataMember]
        public string DrillDataColumnName = string.Empty;
        [DataMember]
        public string DrillReportControlName = string.Empty;
        [DataMember]
        public string GroupSummaryDisplayPos = string.Empty;
        [DataMember]
        public string CellMergeDependentColumn = string.Empty;
        [DataMember]
        public string ViewClientType = string.Empty;
        [DataMember]
        public string IsDrillDefault = string.Empty;
        [DataMember]
        public string ImageName = string.Empty;
        [DataMember]
        public string ReportComponentType = string.Empty;
        [DataMember]
        public string DistinctRecord = string.Empty;
        [DataMember]
        public string DesignPrintFormat = string.Empty;
        [DataMember]
        public string IsFreezed = string.Empty;
        [DataMember]
        public string IsLANRERIAPivot = string.Empty;
        [DataMember]
        public string ExcludeSubHeaderInPrint = string.Empty;
        [DataMember]
        public string PrintUserName = string.Empty;
        [DataMember]
        public string PrintDateTime = string.Empty;
        [DataMember]
        public string ValuationLevelinPL = string.Empty;
        /// <summary>
        /// SMSMobileColumn and SMSMessage are plain strings, empty by default.
        /// </summary>
        [DataMember]
        public string SMSMobileColumn = string.Empty;
        [DataMember]
        public string SMSMessage = string.Empty;
        [DataMember]
        public string DrillType = string.Empty;
    }
}
