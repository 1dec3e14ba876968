-- Configuration service: the company tables of the company database.
USE LANRERIACompany;
GO

-- One row per company; DBName names the company's data database.
CREATE TABLE CompanyMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    CompanyName nvarchar(200) NOT NULL,
    DBName nvarchar(100) NOT NULL,
    Alias nvarchar(100) NULL,
    PrnHeader nvarchar(200) NULL,
    LCountry int NULL,
    Address1 nvarchar(200) NULL,
    Address2 nvarchar(200) NULL,
    Address3 nvarchar(200) NULL,
    City nvarchar(100) NULL,
    PIN nvarchar(20) NULL,
    StateID int NULL,
    CountryID int NULL,
    PhoneNo nvarchar(50) NULL,
    CellNo nvarchar(50) NULL,
    FaxNo nvarchar(50) NULL,
    Email nvarchar(200) NULL,
    HomePage nvarchar(200) NULL,
    BookPerFrom datetime NULL,
    BookPerTo datetime NULL,
    DivisionApplicable int NULL,
    PAN nvarchar(50) NULL,
    PANCircle nvarchar(100) NULL,
    PANWard nvarchar(100) NULL,
    PANAssessOfficer nvarchar(100) NULL,
    TAN nvarchar(50) NULL,
    TDSPerson nvarchar(100) NULL,
    ExempNo nvarchar(50) NULL,
    BusiNature nvarchar(100) NULL,
    EcoActCode nvarchar(50) NULL,
    COD nvarchar(50) NULL,
    C nvarchar(50) NULL,
    ExD nvarchar(50) NULL,
    ExE nvarchar(50) NULL,
    ExF nvarchar(50) NULL,
    ExW nvarchar(50) NULL,
    MedE nvarchar(50) NULL,
    MedNeE nvarchar(50) NULL,
    Stax nvarchar(50) NULL,
    GST1 nvarchar(50) NULL,
    Int1 nvarchar(50) NULL,
    ExpCust nvarchar(50) NULL,
    MftCode nvarchar(50) NULL,
    CustomLicNo nvarchar(50) NULL,
    CustomSecBondNo nvarchar(50) NULL,
    CustomWHLicNo nvarchar(50) NULL,
    CustomGreenCard nvarchar(50) NULL,
    EstCode nvarchar(50) NULL,
    ESINo nvarchar(50) NULL,
    PFNo nvarchar(50) NULL,
    LogoImage varbinary(max) NULL,
    deductor_id nvarchar(50) NULL
);
GO

-- The companies a user may open, with the user's permission and report periods.
CREATE TABLE Mapping_User_Company (
    ID uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    CompanyID uniqueidentifier NOT NULL,
    UserID uniqueidentifier NOT NULL,
    PermissionFrom datetime NULL,
    PermissionTo datetime NULL,
    ReportFrom datetime NULL,
    ReportTo datetime NULL
);
GO

-- Company-wide configuration rows (configType: LANRERIACompanyConfigType; e.g. the password policy, its
-- values '|'-separated).
CREATE TABLE ConfigMaster (
    configType int NOT NULL PRIMARY KEY,
    configValue nvarchar(max) NULL,
    Description nvarchar(200) NULL
);
GO

-- The query whose columns message templates of a table may name.
CREATE TABLE ConMessageQuery (
    ID uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    TableName nvarchar(200) NOT NULL,
    Query nvarchar(max) NULL,
    WhereInClause nvarchar(max) NULL,
    IDColumn nvarchar(100) NULL,
    IsFreezed bit NULL
);
GO

-- The application menu (written by UpdateMenu): groups, objects, the licensed modules of each object and the
-- rights of each user group.
CREATE TABLE ObjectGroupMaster (
    ID int NOT NULL PRIMARY KEY,
    StringID nvarchar(200) NULL,
    ParentID int NULL,
    image nvarchar(200) NULL,
    Type int NULL,
    Sequence int NULL,
    UpdatedAt datetime NULL
);
GO

CREATE TABLE ObjectMaster (
    ID int NOT NULL PRIMARY KEY,
    StringID nvarchar(200) NULL,
    Sequence int NULL,
    Remark nvarchar(500) NULL,
    ParentID int NULL,
    MainGroupID int NULL,
    TypeName nvarchar(100) NULL,
    Type int NULL,
    image nvarchar(200) NULL,
    UI nvarchar(200) NULL,
    ShowModel int NULL,
    ToolTip nvarchar(500) NULL,
    DTApp bit NULL,
    HHDApp bit NULL,
    LTypeCustomer bit NULL,
    LTypeEmp bit NULL,
    LTypeUser bit NULL,
    LTypeVendor bit NULL,
    MobApp bit NULL,
    WebApp bit NULL,
    StockInOrOut int NULL,
    SaleOrPurchase int NULL,
    UIString nvarchar(200) NULL,
    UpdatedAt datetime NULL
);
GO

CREATE TABLE Mapping_ObjectModule (
    ID uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    ModuleID int NOT NULL,
    ObjectID int NOT NULL,
    UpdatedAt datetime NULL
);
GO

-- User groups; a group owned by another (OwnerShipID) gets at most its owner's rights.
CREATE TABLE UserGroupMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    StringID nvarchar(200) NOT NULL,
    Description nvarchar(500) NULL,
    UserType int NULL,
    Active bit NULL,
    IsAdmin bit NULL,
    OwnerShipID uniqueidentifier NULL
);
GO

CREATE TABLE PermissionMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    UserGroupID uniqueidentifier NOT NULL,
    ObjectID int NOT NULL,
    PermissionTypeID int NOT NULL,
    AcessAllowed bit NULL,
    UpdatedAt datetime NULL
);
GO

-- Saved layouts of the master lists and edit lists (ListKind: LANRERIAListType, 1 master list, 2 edit list;
-- Type the list or document) and their columns.
CREATE TABLE ConListView (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ListKind int NOT NULL,
    Type int NOT NULL,
    Name nvarchar(200) NULL,
    IDColumn nvarchar(200) NULL,
    AllColumn nvarchar(max) NULL,
    Remark nvarchar(500) NULL,
    FromClause nvarchar(max) NULL,
    WhereClause nvarchar(max) NULL,
    OrderByClause nvarchar(max) NULL,
    SearchColumn nvarchar(200) NULL,
    TransferColumn nvarchar(200) NULL,
    IsCompDB int NULL,
    TableName nvarchar(200) NULL,
    IsFreezed bit NULL
);
GO

CREATE TABLE ConListViewColumn (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ListViewID uniqueidentifier NOT NULL,
    Name nvarchar(200) NULL,
    Caption nvarchar(200) NULL,
    Width int NULL,
    Alignment int NULL,
    ColType int NULL,
    DecimalDigits int NULL,
    Sequence int NULL
);
GO

-- Saved columns of the document grids (GridType: FCAUIGrid).
CREATE TABLE ConGridViewColumn (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    GridType int NOT NULL,
    Sequence int NULL,
    ColumnType int NULL,
    Name nvarchar(200) NULL,
    Caption nvarchar(400) NULL,
    Width int NULL,
    IsPercentage bit NULL,
    Alignment int NULL,
    Editable int NULL,
    GridName nvarchar(100) NULL,
    DataBind int NULL,
    SubColumnType int NULL,
    IsFreezed int NULL,
    DecimalDigit int NULL
);
GO

-- Print settings of the report views.
CREATE TABLE ConReportPrintSetting (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    ViewID nvarchar(50) NULL,
    ReportID nvarchar(50) NULL,
    AutoFitToPagesWidth int NULL,
    ScaleFactor float NULL,
    BinaryData varbinary(max) NULL
);
GO

-- Users (the company database keeps them for every company; Mapping_User_Company says which companies each
-- may open). Times are the allowed login hours, WeekDays one flag per day.
CREATE TABLE UserMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    UserName nvarchar(100) NOT NULL,
    FullName nvarchar(200) NULL,
    Password nvarchar(500) NULL,
    UserGroupID uniqueidentifier NULL,
    UserType int NULL,
    AutoLaunchUIID int NULL,
    EmpCVID uniqueidentifier NULL,
    Address1 nvarchar(200) NULL,
    Address2 nvarchar(200) NULL,
    Address3 nvarchar(200) NULL,
    CellNo nvarchar(50) NULL,
    City nvarchar(100) NULL,
    StateID int NULL,
    CountryID int NULL,
    EmailID nvarchar(200) NULL,
    EmailPassword nvarchar(200) NULL,
    Phone nvarchar(50) NULL,
    DefCompany uniqueidentifier NULL,
    FromTime datetime NULL,
    ToTime datetime NULL,
    LoginAttempt int NULL,
    ThemeID int NULL,
    FontName nvarchar(100) NULL,
    WeekDays nvarchar(20) NULL,
    Status int NULL,
    ValidUpto datetime NULL,
    PassExpDays int NULL,
    WebAccess int NULL,
    DTAccess int NULL,
    MobileAccess int NULL,
    IsFixed int NULL,
    AuthoritySetup nvarchar(500) NULL,
    UserImage varbinary(max) NULL,
    SignatureImage varbinary(max) NULL,
    MailServer nvarchar(50) NULL,
    SMSServer nvarchar(50) NULL,
    OTPBasedLogin tinyint NULL,
    BackgroundImage varbinary(max) NULL,
    -- Field-staff tracking: whether the user's phone reports its position, and the token pushes reach it by.
    TrackingOn int NULL,
    MobileToken nvarchar(500) NULL
);
GO

-- The e-mail and SMS servers the company sends through.
CREATE TABLE ConCommServerConfig (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ServerDescription nvarchar(200) NULL,
    ServerName_URL nvarchar(500) NULL,
    PortNo nvarchar(20) NULL,
    ServerType int NULL,
    ServerTypeName nvarchar(50) NULL,
    SSLRequired bit NULL,
    TimeOut int NULL
);
GO

-- Menu changes (menu configuration): an object's caption, parent and place, for every user (ForUserID null) or for one.
CREATE TABLE ObjectMasterOverride (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    NewParentID nvarchar(50) NULL,
    NewSequence int NULL,
    NewCaption nvarchar(200) NULL,
    ForUserName nvarchar(100) NULL,
    ForUserID uniqueidentifier NULL
);
GO

-- A user's own (custom) menu, beside the users and the menu (ObjectMaster) it names.
CREATE TABLE UserObject (
    ID uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    ObjectID int NOT NULL,
    StringID nvarchar(200) NULL,
    UserID uniqueidentifier NOT NULL,
    Sequence int NULL
);
GO

-- The company's data database: a user's defaults (Type is a UserWiseSetup kind, ControlValue its value,
-- e.g. the default division's ID).
USE LANRERIAData;
GO

-- Opening duty-drawback receivables: one row a drawback claim (DutyDrawBack its number) of the opening voucher VID,
-- against the receivable ledger GLID/SLID; the postings stand in EtTransactionMaster.
CREATE TABLE EtDDBOpening (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VDate datetime NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    DutyDrawBack nvarchar(100) NULL,
    BillNo nvarchar(100) NULL,
    BillDate datetime NULL,
    Amount float NULL,
    VType int NULL
);

-- A division's mobile configuration: tracking interval, how items and quantities are entered, the attributes required.
CREATE TABLE ConMobileConfig (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    TrackingTime int NULL,
    ItemSelection int NULL,
    QuantityInput int NULL,
    ItemAttributeRequired bit NULL,
    LedgerAttributeRequired bit NULL,
    TimeSheetAttributeRequired bit NULL
);
GO

-- A user's shortcut keys: the object (LANRERIAMenuGroupMaster) a modifier and key open.
CREATE TABLE UserShortCutKey (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    UserID uniqueidentifier NULL,
    ObjectID int NULL,
    ObjectName nvarchar(200) NULL,
    Modifier int NULL,
    ShortKeys int NULL
);
GO

-- The tests a mobile product type goes through in production (TestType: LANRERIAMobileProductionTestType), with their values.
CREATE TABLE MobPrdConfiguration (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ProductTypeID uniqueidentifier NULL,
    TestType int NULL,
    TestTypeName nvarchar(100) NULL,
    TestValue nvarchar(500) NULL,
    ProductTypeName nvarchar(200) NULL
);
GO

-- The import formats saved for the grids: the grid (FCAUIGrid name), the column layout and the field an import is
-- evaluated by; ImportType 2 marks a grid's format.
CREATE TABLE ConImportData (
    ID int NOT NULL PRIMARY KEY,
    GridName nvarchar(100) NULL,
    FormatName nvarchar(200) NULL,
    FormatString nvarchar(max) NULL,
    ImportType tinyint NULL,
    EvaluationField nvarchar(200) NULL
);
GO

CREATE TABLE Map_UserOtherData (
    ID uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    UserID uniqueidentifier NOT NULL,
    Type int NOT NULL,
    ControlValue nvarchar(100) NULL
);
GO

-- A user's data rights by kind (Type is a LANRERIAUserVsAllowedMaster, e.g. User_LocationIGST; ID the location
-- mapped to the user): the division setup takes the GST state from the first location mapped for IGST.
CREATE TABLE MapUserDataRights (
    ID uniqueidentifier NOT NULL,
    UserID uniqueidentifier NOT NULL,
    Type int NOT NULL
);
GO

-- Company and division setup values: Type 100 is the division setup, Subtype its setting
-- (LANRERIACompanyDivisionSetupType), LANRERIAValue the stored text.
CREATE TABLE CompanySetup (
    ID uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    Type int NOT NULL,
    Subtype int NOT NULL,
    LANRERIAValue nvarchar(max) NULL,
    Description nvarchar(200) NULL,
    DivisionID uniqueidentifier NULL
);
GO

-- E-mail/SMS message templates of the documents (Type 0 e-mail, 1 SMS).
CREATE TABLE ConMessageTemplate (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    Name nvarchar(200) NULL,
    Subject nvarchar(500) NULL,
    Message nvarchar(max) NULL,
    Type int NULL,
    IsAuto int NULL,
    ConditionField nvarchar(200) NULL,
    ConditionOperator nvarchar(20) NULL,
    ConditionValue float NULL,
    IsDefault bit NULL,
    SendToObjects nvarchar(500) NULL,
    SendToFixIDs nvarchar(max) NULL,
    AttachDocReportID uniqueidentifier NULL,
    AttachFormat int NULL,
    AuthDefault bit NULL,
    AdditionalCondition nvarchar(max) NULL,
    WithDigitalSignature bit NULL,
    DLTApprovalID nvarchar(100) NULL
);
GO

-- UI control validation of the documents: one row per control, property and division.
CREATE TABLE ConUIControlValidation (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    ControlName nvarchar(100) NOT NULL,
    PropertyType int NOT NULL,
    PropertyValue nvarchar(100) NULL,
    MinDate datetime NULL,
    MaxDate datetime NULL,
    DivisionID uniqueidentifier NULL,
    PropertyName nvarchar(100) NULL,
    Misc1 nvarchar(100) NULL,
    Misc2 nvarchar(100) NULL
);
GO

-- Document setup rows: settings, user-wise settings (UserID), UDF, label and narration rows of a document
-- (Type: LANRERIADocumentControlType) per division.
CREATE TABLE ConDocumentSetup (
    ID uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    ObjectID int NOT NULL,
    Type int NOT NULL,
    Value nvarchar(max) NULL,
    UserID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL
);
GO

-- The users alerted on the dashboard when a document (ObjectID) is entered (AlertType 0) or edited (1), per division.
CREATE TABLE ConDashboardAlert (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    ObjectID int NOT NULL,
    UserID uniqueidentifier NULL,
    AlertType int NULL
);
GO

-- Billing charges of each document kind (Type: LANRERIABillSetupDocumentType) per division, with the ledgers
-- they post to (ledger ids as text: a charge may have none).
CREATE TABLE ConBillingSetup (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    DivisionID nvarchar(50) NOT NULL,
    Type int NOT NULL,
    TypeName nvarchar(100) NULL,
    Sequence int NULL,
    Component nvarchar(200) NULL,
    CompAlias nvarchar(100) NULL,
    CompIndex int NULL,
    ItemWise int NULL,
    RoundOff int NULL,
    DefRate float NULL,
    Calculation nvarchar(500) NULL,
    AddDeduct int NULL,
    SepLedger int NULL,
    GLID nvarchar(50) NULL,
    SLID nvarchar(50) NULL,
    QtyAmt int NULL,
    UserWiseChange int NULL,
    RateDecimal int NULL,
    Description nvarchar(500) NULL,
    CapitalGoodsGLID nvarchar(50) NULL,
    CapitalGoodsSLID nvarchar(50) NULL,
    InclusiveInRate int NULL
);
GO

-- The objects each user keeps in his briefcase.
CREATE TABLE ConBriefcase (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    ObjectName nvarchar(200) NULL,
    Caption nvarchar(200) NULL,
    ImageName nvarchar(200) NULL,
    ToolTipText nvarchar(500) NULL,
    UserID uniqueidentifier NOT NULL
);
GO

-- Outside integrations (Type: AbIntegrationType) per division, bank and user: the settings JSON and whether it runs
-- (Status: FCAICICI_Text Start/Stop). Bank and user are kept as text, empty when the setting is for none.
CREATE TABLE ConIntegrationConfig (
    ID uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    DivisionID nvarchar(50) NOT NULL,
    BankID nvarchar(50) NULL,
    UserID nvarchar(50) NULL,
    IntType int NOT NULL,
    ConfigValue nvarchar(max) NULL,
    Status nvarchar(20) NULL
);
GO

-- A document's item attribute behaviour per division (SetupType: LANRERIAAttributeBehaviourSetupType): the default
-- attribute (AttribID) of an attribute slot (AttribIndex), per item group (GroupID) or for all groups, or the slot skipped.
CREATE TABLE ConDefaultSDAttribute (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    DivisionID uniqueidentifier NULL,
    GroupID uniqueidentifier NULL,
    AttribIndex int NULL,
    AttribID uniqueidentifier NULL,
    SkipAttribute int NULL,
    SetupType int NULL
);
GO

-- A document's default sub-item of an item group, per division.
CREATE TABLE ConDefaultSubItem (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    DivisionID uniqueidentifier NULL,
    GroupID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL
);
GO

-- The item extra fields (Sequence) of an item group that a document asks for.
CREATE TABLE MapObjectItemExtin (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    GroupID uniqueidentifier NULL,
    Sequence int NULL,
    ObjectID int NOT NULL
);
GO

-- Payroll posting ledgers (HR payroll GL setup): per pay component (CompIndex, LANRERIAPayExtraComponent) and master
-- (branch, division or department, as the payroll setup's PostingGLBasedOn says), the salary and wages GL/SL.
CREATE TABLE PayMapPostingGL (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    CompIndex int NOT NULL,
    CompName nvarchar(200) NULL,
    MapMasterID uniqueidentifier NULL,
    SalGLID uniqueidentifier NULL,
    SalSLID uniqueidentifier NULL,
    WagGLID uniqueidentifier NULL,
    WagSLID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL
);
GO

USE LANRERIACompany;
GO

-- Label conversion: the text a user (UserID; none: every user) sees for a string (StringID) of a screen (UIID, a
-- LANRERIAMenuMaster; Common: every screen) in a language.
CREATE TABLE ConStringConversion (
    ID uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    LanguageID int NULL,
    UIID int NOT NULL,
    StringID nvarchar(200) NOT NULL,
    UserID uniqueidentifier NULL,
    NewString nvarchar(500) NULL
);
GO

-- Report launchers of a document (ObjectID): a named link to a report (TargetObjectID, TargetReportID, TargetViewID),
-- one row per document control whose value it passes (TargetControlName, ValueType/ValueTypeValue:
-- LANRERIAReportLauncherValueType).
CREATE TABLE ConReportLauncher (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    LauncherName nvarchar(200) NULL,
    TargetObjectID int NULL,
    TargetReportID uniqueidentifier NULL,
    TargetViewID uniqueidentifier NULL,
    TargetControlName nvarchar(200) NULL,
    ValueType nvarchar(100) NULL,
    ObjectID int NOT NULL,
    ValueTypeValue int NULL
);
GO

-- The mobile devices registered for the companies: one row per device and user it serves (UserID empty: all).
CREATE TABLE ConMobileDeviceData (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DeviceID nvarchar(200) NOT NULL,
    CompanyID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    WareHouseID uniqueidentifier NULL,
    UserID uniqueidentifier NULL,
    DeviceName nvarchar(200) NULL,
    MasterType int NULL,
    Prefix nvarchar(50) NULL,
    ItemGroupID nvarchar(max) NULL,
    TrackingTime int NULL,
    PriceCategoryID uniqueidentifier NULL,
    PrintAddress1 nvarchar(500) NULL,
    PrintAddress2 nvarchar(500) NULL,
    PrintTinNo nvarchar(100) NULL
);
GO

-- The IP addresses each user may sign in from (IP restriction).
CREATE TABLE MapUserVsIPAddress (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    UserID uniqueidentifier NULL,
    IPAddress nvarchar(100) NULL
);
GO

-- The default column layouts of the grid groups (UpdateGridColumns.Update; the table of the grid field configuration,
-- LANRERIAMenuMaster.GridFieldConfig): one row per column, in display order.
CREATE TABLE ConUIGridColumn (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    GridGroup int NOT NULL,
    Sequence int NULL,
    DataField nvarchar(200) NULL,
    Caption nvarchar(400) NULL,
    ColumnType int NULL,
    SubColumnType int NULL,
    Width int NULL,
    IsPercentage bit NULL,
    Alignment int NULL,
    Editable bit NULL,
    DecimalDigit int NULL,
    IsFreezed bit NULL
);
GO

-- The master lists the Excel import looks names up in (FWImportFunction.GetID reads ID, Name, Code and, for items,
-- MappingCode): ListKind 1 (LANRERIAListType.List, as the list data reads them), Type the LANRERIAMasterListType.
INSERT INTO ConListView (ID, ListKind, Type, Name, IDColumn, AllColumn, FromClause, WhereClause, IsCompDB, TableName) VALUES
    ('7e5d0000-0000-4000-8000-000000000055', 1, 55, 'Item', 'MstItem.ID', 'MstItem.Name, MstItem.Code, MstItem.MappingCode', 'From MstItem', 'Where 1 = 1', 0, 'MstItem'),
    ('7e5d0000-0000-4000-8000-000000000059', 1, 59, 'Ledger', 'MstLedger.ID', 'MstLedger.Name, MstLedger.Code', 'From MstLedger', 'Where 1 = 1', 0, 'MstLedger'),
    ('7e5d0000-0000-4000-8000-000000000061', 1, 61, 'Sub Ledger', 'MstSubLedger.ID', 'MstSubLedger.Name, MstSubLedger.Code', 'From MstSubLedger', 'Where 1 = 1', 0, 'MstSubLedger'),
    ('7e5d0000-0000-4000-8000-000000000068', 1, 68, 'Sub Party', 'MstBusinessPartnerSub.ID', 'MstBusinessPartnerSub.Name, MstBusinessPartnerSub.Code', 'From MstBusinessPartnerSub', 'Where 1 = 1', 0, 'MstBusinessPartnerSub'),
    ('7e5d0000-0000-4000-8000-000000000320', 1, 320, 'Party', 'MstBusinessPartner.ID', 'MstBusinessPartner.Name, MstBusinessPartner.Code', 'From MstBusinessPartner', 'Where 1 = 1', 0, 'MstBusinessPartner');
GO
INSERT INTO ConListViewColumn (ID, ListViewID, Name, Caption, Width, Sequence) VALUES
    ('7e5d0001-0000-4000-8000-000000000055', '7e5d0000-0000-4000-8000-000000000055', 'Name', 'Item', 200, 1),
    ('7e5d0001-0000-4000-8000-000000000059', '7e5d0000-0000-4000-8000-000000000059', 'Name', 'Ledger', 200, 1),
    ('7e5d0001-0000-4000-8000-000000000061', '7e5d0000-0000-4000-8000-000000000061', 'Name', 'Sub Ledger', 200, 1),
    ('7e5d0001-0000-4000-8000-000000000068', '7e5d0000-0000-4000-8000-000000000068', 'Name', 'Sub Party', 200, 1),
    ('7e5d0001-0000-4000-8000-000000000320', '7e5d0000-0000-4000-8000-000000000320', 'Name', 'Party', 200, 1);
GO

-- The support database (LANRERIASupport, which the ticket numbering and the support lists (IsCompDB 2) name): the
-- tickets customers raise, their history (who did what, in which status) and their attachments.
USE LANRERIASupport;
GO

CREATE TABLE SupportTicket (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    TicketNo int NULL,
    TicketDate datetime NULL,
    CompanyID uniqueidentifier NULL,
    CompanyName nvarchar(200) NULL,
    UserID uniqueidentifier NULL,
    UserName nvarchar(100) NULL,
    CellNo nvarchar(50) NULL,
    Email nvarchar(200) NULL,
    DivisionID uniqueidentifier NULL,
    DivisionName nvarchar(200) NULL,
    ApplicationName nvarchar(200) NULL,
    ApplicationVersion nvarchar(50) NULL,
    ApplicationDate int NULL,
    IssueType int NULL,
    ModuleType int NULL,
    ObjectName nvarchar(200) NULL,
    Subject nvarchar(500) NULL,
    TicketPriority int NULL,
    Description nvarchar(max) NULL,
    AssignedTo uniqueidentifier NULL,
    AssignedBy uniqueidentifier NULL,
    Status int NULL,
    CustomerStatus int NULL,
    Rating int NULL,
    DBName nvarchar(200) NULL,
    RegistrationID uniqueidentifier NULL,
    Location nvarchar(200) NULL
);
GO

CREATE TABLE SupportTicketDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    TicketID uniqueidentifier NOT NULL,
    EntryDate datetime NULL,
    Remark nvarchar(max) NULL,
    LoginType int NULL,
    Status int NULL,
    SupportUserID uniqueidentifier NULL,
    UserName nvarchar(100) NULL
);
GO

CREATE TABLE SupportTicketAttachment (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    TicketID uniqueidentifier NOT NULL,
    DetailID uniqueidentifier NULL,
    FileName nvarchar(500) NULL,
    Attachment varbinary(max) NULL,
    Thumbnail varbinary(max) NULL
);
GO
