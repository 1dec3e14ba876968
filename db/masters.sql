-- Masters part: the tables that the common save/display functions keep in the company's data database
-- (mappings, document attachments, edit/delete history, voucher dates, currencies).
USE LANRERIAData;

-- Master-to-master mappings (currency of a ledger, divisions of a master, ...): Type is the mapping type.
CREATE TABLE MapCommon (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    UpdatedAt datetime NULL,
    Type int NOT NULL,
    TypeName nvarchar(200) NULL,
    ID1 uniqueidentifier NOT NULL,
    ID2 uniqueidentifier NULL,
    Sequence int NULL,
    Misc1 decimal(18, 4) NULL,
    Misc2 decimal(18, 4) NULL,
    Misc3 decimal(18, 4) NULL
);

-- Document-to-document mappings (the transaction form of MapCommon).
CREATE TABLE EtDocumentMapping (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    UpdatedAt datetime NULL,
    Type int NOT NULL,
    TypeName nvarchar(200) NULL,
    ID1 uniqueidentifier NOT NULL,
    ID2 uniqueidentifier NULL
);

-- Files attached to a document or master (ObjectID is its type, DocumentID its ID).
CREATE TABLE EtDocumentAttachment (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    DocumentID uniqueidentifier NOT NULL,
    Description nvarchar(500) NULL,
    FileName nvarchar(500) NULL,
    DocNo nvarchar(100) NULL,
    DocDate datetime NULL,
    UserID uniqueidentifier NULL,
    DocumentDetailID uniqueidentifier NULL,
    AttachmentPath nvarchar(500) NULL,
    DocumentCategoryID uniqueidentifier NULL,
    Attachment varbinary(max) NULL,
    ThumbnailImage varbinary(max) NULL,
    RowVersion datetime NULL
);

-- History of every save (Mode 0 new, 1 edit) with the saved record as JSON.
CREATE TABLE LogEdit (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterVoucherID uniqueidentifier NOT NULL,
    VType int NOT NULL,
    SessionID uniqueidentifier NULL,
    ProgramID nvarchar(50) NULL,
    RecordNo int NULL,
    RecordName nvarchar(200) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Mode int NOT NULL,
    DisplayJSON nvarchar(max) NULL,
    TransTime datetime NULL
);

-- History of every delete.
CREATE TABLE LogDelete (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterVoucherID uniqueidentifier NOT NULL,
    VType int NOT NULL,
    SessionID uniqueidentifier NULL,
    ProgramID nvarchar(50) NULL,
    RecordNo int NULL,
    RecordName nvarchar(200) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Mode int NOT NULL,
    TransTime datetime NULL
);

-- The date and type of every saved voucher, by its ID.
CREATE TABLE EtVDate (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VDate datetime NULL,
    VType int NULL
);

-- Currency master.
CREATE TABLE MstCurrency (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    Prefix nvarchar(20) NULL,
    VNo int NULL,
    Suffix nvarchar(20) NULL,
    FLName nvarchar(200) NULL,
    ISID nvarchar(10) NULL,
    HunderedName nvarchar(50) NULL,
    DecimalPoint int NULL,
    DecimalSymbol nvarchar(5) NULL,
    DigitGroupingSymbol nvarchar(5) NULL,
    DigitGrouping int NULL,
    CurrencySymbol nvarchar(10) NULL,
    CurrencyWordFormat int NULL,
    ShowSymbolInAllCurrency bit NULL,
    Inactive bit NULL,
    MasterType int NULL
);
GO

USE LANRERIAData;

-- General ledger groups; Nature is the group's nature (asset, liability, income, expense).
CREATE TABLE MstLedgerGroup (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    FLName nvarchar(200) NULL,
    UnderID uniqueidentifier NULL,
    Nature int NULL,
    MainGroupType int NULL,
    Inactive bit NULL,
    NatureName nvarchar(50) NULL,
    MasterType int NULL,
    OrderSeq int NULL,
    LevelSeq nvarchar(100) NULL
);

-- Sub-ledgers of a ledger.
CREATE TABLE MstSubLedger (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    GLID uniqueidentifier NULL,
    Inactive bit NULL,
    FLName nvarchar(200) NULL,
    MasterType int NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    IDName nvarchar(200) NULL,
    AccountNo nvarchar(100) NULL,
    Address1 nvarchar(500) NULL,
    Address2 nvarchar(500) NULL,
    Address3 nvarchar(500) NULL,
    UpdatedAt datetime NULL
);

-- Ledger master (SaveUpdate_Ledger / Display_Ledger).
CREATE TABLE MstLedger (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(50) NULL,
    Name nvarchar(200) NOT NULL,
    IDName nvarchar(200) NULL,
    FLName nvarchar(200) NULL,
    GLGroupID uniqueidentifier NULL,
    Inactive bit NULL,
    Type int NULL,
    TypeName nvarchar(100) NULL,
    LinkWithEmp bit NULL,
    SLApplicable bit NULL,
    Nature int NULL,
    Attribute1 bit NULL, Attribute2 bit NULL, Attribute3 bit NULL, Attribute4 bit NULL, Attribute5 bit NULL,
    Attribute6 bit NULL, Attribute7 bit NULL, Attribute8 bit NULL, Attribute9 bit NULL, Attribute10 bit NULL,
    MasterType int NULL,
    MDAttribute1 bit NULL, MDAttribute2 bit NULL, MDAttribute3 bit NULL, MDAttribute4 bit NULL, MDAttribute5 bit NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    BranchName nvarchar(200) NULL,
    AccountNo nvarchar(100) NULL,
    Address1 nvarchar(200) NULL,
    Address2 nvarchar(200) NULL,
    Address3 nvarchar(200) NULL,
    AccountType int NULL,
    Limit decimal(18, 4) NULL,
    ROI decimal(18, 4) NULL,
    MainGroupType int NULL,
    BudgetTemplateID uniqueidentifier NULL,
    DepreciationGL uniqueidentifier NULL,
    AccumulatedDepreciationGL uniqueidentifier NULL,
    IsLoan bit NULL,
    DepreciationSL uniqueidentifier NULL,
    AccumulatedDepreciationSL uniqueidentifier NULL,
    TDSapplicable bit NULL,
    ChequeFormatID uniqueidentifier NULL,
    IFSCCode nvarchar(50) NULL,
    BankOnlinePayment int NULL,
    UpdatedAt datetime NULL, ApprovalStatus int NULL
);
GO

USE LANRERIAData;

-- States (UnderID is the country; ISID the state's code number; WayBill whether e-way bills apply).
CREATE TABLE MstState (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    FLName nvarchar(200) NULL,
    ISID int NULL,
    Inactive bit NULL,
    MasterType int NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    WayBill int NULL,
    UnderID uniqueidentifier NULL
);

-- Masters a user may work with (Type is the kind of master, MapMasterID the master).
CREATE TABLE MapUserData (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    UserID uniqueidentifier NOT NULL,
    MapMasterID uniqueidentifier NOT NULL,
    Type int NOT NULL
);
GO

USE LANRERIAData;

-- Tax codes that replace an item's own for a state (per slab of quantity).
CREATE TABLE MstTaxCodeOverride (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    StateID uniqueidentifier NULL,
    OverrideType int NULL,
    ItemID uniqueidentifier NULL,
    SlabFrom int NULL,
    SlabTo int NULL,
    CSTTaxCodeID uniqueidentifier NULL,
    VATTaxCodeID uniqueidentifier NULL,
    CSTWithFormTaxCodeID uniqueidentifier NULL,
    VATWithFormTaxCodeID uniqueidentifier NULL,
    IBTLocalTaxCodeID uniqueidentifier NULL,
    IBTCentralTaxCodeID uniqueidentifier NULL,
    ImportExportTaxCodeID uniqueidentifier NULL
);

-- Conversion rates of a currency from a date on.
CREATE TABLE MstCurrencyRate (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    CurrencyID uniqueidentifier NULL,
    RateCurrencyID uniqueidentifier NULL,
    Rate decimal(18, 6) NULL,
    EffectiveFrom datetime NULL
);

-- Depreciation rates of a fixed-asset ledger from a date on (income-tax and companies-act, SLM and WDM).
CREATE TABLE MstDepreciationRate (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    GLID uniqueidentifier NULL,
    IncTaxSLM_Rate decimal(18, 4) NULL,
    IncTaxWDM_Rate decimal(18, 4) NULL,
    ComActSLM_Rate decimal(18, 4) NULL,
    ComActWDM_Rate decimal(18, 4) NULL,
    EffectiveFrom datetime NULL
);

-- Cash discount slabs of a cash discount master (MasterID), one row per slab.
CREATE TABLE MstCashDiscount (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterID uniqueidentifier NOT NULL,
    Name nvarchar(200) NULL,
    Code nvarchar(50) NULL,
    UptoDays int NULL,
    DiscountPer decimal(18, 4) NULL,
    FLName nvarchar(200) NULL,
    Inactive bit NULL,
    MasterType int NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    DiscountOn int NULL
);
GO

USE LANRERIAData;

-- The single-line masters of many kinds (MasterType tells which): functions, warehouse groups, presses, ...
CREATE TABLE MstCommon (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterType int NOT NULL,
    Name nvarchar(200) NULL,
    Code nvarchar(50) NULL,
    FLName nvarchar(200) NULL,
    Inactive bit NULL,
    Type int NULL,
    TypeName nvarchar(100) NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    IDName nvarchar(200) NULL,
    UnderID uniqueidentifier NULL,
    Misc1 decimal(18, 4) NULL
);

-- Narrations and terms and conditions (Type is the document kind they are for).
CREATE TABLE MstNarration (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterType int NULL,
    Name nvarchar(max) NULL,
    Inactive bit NULL,
    Type int NULL
);

-- HSN tariff headings.
CREATE TABLE MstItemTariff (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NULL,
    SubHeading nvarchar(200) NULL,
    Description nvarchar(500) NULL,
    Inactive bit NULL,
    MasterType int NULL
);

-- Budget templates: the axes a budget is entered on.
CREATE TABLE MstBudgetTemplate (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NULL,
    Inactive bit NULL,
    MasterType int NULL,
    YAxisLevel1 int NULL,
    YAxisLevel2 int NULL,
    XAxis int NULL,
    BranchWise int NULL,
    DivisionWise int NULL,
    CarryOverBalance int NULL
);

-- Credit limits of a party (and sub-party, brand) over a period.
CREATE TABLE MstBPBrandCreditLimit (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    CreditLimit decimal(18, 2) NULL,
    MaxLimit decimal(18, 2) NULL,
    CreditDays int NULL,
    GraceDays int NULL,
    DateFrom datetime NULL,
    DateTo datetime NULL,
    UserID uniqueidentifier NULL,
    BrandID uniqueidentifier NULL,
    Remark nvarchar(500) NULL,
    UpdatedAt datetime NULL
);

-- Export licences (advance licence, EPCG, RoSCTL): MasterType tells which.
CREATE TABLE MstLicense (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NULL,
    Code nvarchar(50) NULL,
    FLName nvarchar(200) NULL,
    Inactive bit NULL,
    MasterType int NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    LicDate datetime NULL,
    FileNo nvarchar(100) NULL,
    Amount decimal(18, 2) NULL,
    DutySaveValueForeign decimal(18, 2) NULL,
    PortNo nvarchar(100) NULL,
    Status int NULL
);
GO

USE LANRERIAData;

-- Divisions of the company (PartyID/SubPartyID: the party the division posts inter-division entries to).
CREATE TABLE MstDivision (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    FLName nvarchar(200) NULL,
    PrintName nvarchar(200) NULL,
    Address1 nvarchar(200) NULL,
    Address2 nvarchar(200) NULL,
    Address3 nvarchar(200) NULL,
    PIN nvarchar(20) NULL,
    CityID uniqueidentifier NULL,
    StateID uniqueidentifier NULL,
    CountryID uniqueidentifier NULL,
    PhoneNo nvarchar(50) NULL,
    CellNo nvarchar(50) NULL,
    FaxNo nvarchar(50) NULL,
    Email nvarchar(200) NULL,
    HomePage nvarchar(200) NULL,
    EstCode nvarchar(50) NULL,
    ESINo nvarchar(50) NULL,
    PFNo nvarchar(50) NULL,
    Inactive bit NULL,
    MasterType int NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    DivisionImage varbinary(max) NULL
);

-- Business partners (customers, vendors, ...): the columns Display_BusinessPartner and the first commit's SQL read.
CREATE TABLE MstBusinessPartner (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Type int NULL,
    MasterType int NULL,
    IDName nvarchar(500) NULL,
    LedgerNature int NULL,
    GLID uniqueidentifier NULL,
    PartyType int NULL,
    Extin1 nvarchar(500) NULL,
    Extin2 nvarchar(500) NULL,
    Extin3 nvarchar(500) NULL,
    Extin4 nvarchar(500) NULL,
    Extin5 nvarchar(500) NULL,
    Extin6 nvarchar(500) NULL,
    Extin7 nvarchar(500) NULL,
    Extin8 nvarchar(500) NULL,
    Extin9 nvarchar(500) NULL,
    Extin10 nvarchar(500) NULL,
    SubParty bit NULL,
    JointHolder bit NULL,
    MultiCurrency bit NULL,
    OnWatch bit NULL,
    Remark nvarchar(500) NULL,
    BPImage varbinary(max) NULL,
    Name nvarchar(500) NULL,
    FLName nvarchar(500) NULL,
    Inactive bit NULL,
    Address1 nvarchar(500) NULL,
    Address2 nvarchar(500) NULL,
    Address3 nvarchar(500) NULL,
    PIN nvarchar(500) NULL,
    CityID uniqueidentifier NULL,
    StateID uniqueidentifier NULL,
    CountryID uniqueidentifier NULL,
    CellNo nvarchar(500) NULL,
    PhoneNo nvarchar(500) NULL,
    FaxNo nvarchar(500) NULL,
    Email nvarchar(500) NULL,
    Longitude nvarchar(500) NULL,
    Latitude nvarchar(500) NULL,
    DelAddress1 nvarchar(500) NULL,
    DelAddress2 nvarchar(500) NULL,
    DelAddress3 nvarchar(500) NULL,
    DelPIN nvarchar(500) NULL,
    DelCityID uniqueidentifier NULL,
    DelStateID uniqueidentifier NULL,
    DelCountryID uniqueidentifier NULL,
    DelCellNo nvarchar(500) NULL,
    DelPhoneNo nvarchar(500) NULL,
    DelFax nvarchar(500) NULL,
    DelEmail nvarchar(500) NULL,
    DelLongitude nvarchar(500) NULL,
    DelLatitude nvarchar(500) NULL,
    PrimaryBranchID uniqueidentifier NULL,
    CategoryID uniqueidentifier NULL,
    TerritoryID uniqueidentifier NULL,
    TransporterID uniqueidentifier NULL,
    MappingCode nvarchar(500) NULL,
    FirmType int NULL,
    PriorityID uniqueidentifier NULL,
    SalesmanID uniqueidentifier NULL,
    AgentID uniqueidentifier NULL,
    ValidUpto datetime NULL,
    CustomerType int NULL,
    CashDiscountID uniqueidentifier NULL,
    DailySalesLimit bit NULL,
    PriceCategoryID uniqueidentifier NULL,
    DiscountCategoryID uniqueidentifier NULL,
    PriceCategoryBasedOn int NULL,
    DiscountCategoryBasedOn int NULL,
    BankName nvarchar(500) NULL,
    Branch nvarchar(500) NULL,
    BankAcNo nvarchar(500) NULL,
    SwiftCode nvarchar(500) NULL,
    RTGSCode nvarchar(500) NULL,
    AllowSalesReturn bit NULL,
    SkipBillToBillOS bit NULL,
    CommissionTemplateID uniqueidentifier NULL,
    CommissionRate decimal(18, 4) NULL,
    CommissionType int NULL,
    RatePolicy int NULL,
    CDOnPayment bit NULL,
    BankGuaranteeApplicable bit NULL,
    BankID uniqueidentifier NULL,
    PartyBankID uniqueidentifier NULL,
    GuaranteeAmount decimal(18, 4) NULL,
    ExpiryDate datetime NULL,
    CreditLimit decimal(18, 4) NULL,
    CreditDaysBasedOn int NULL,
    MaxCredit decimal(18, 4) NULL,
    CreditDays int NULL,
    GracePeriod int NULL,
    Interest decimal(18, 4) NULL,
    CreditLimitBasedOn int NULL,
    CINNo nvarchar(500) NULL,
    PANNo nvarchar(500) NULL,
    gst_category int NULL,
    TDSApplicable bit NULL,
    TCSApplicable bit NULL,
    WCTApplicable bit NULL,
    ESI_PFApplicable bit NULL,
    GSTIN nvarchar(500) NULL,
    Distance int NULL,
    GSTEffectiveFrom datetime NULL,
    TDSSectionID uniqueidentifier NULL,
    Gender int NULL,
    IDProof int NULL,
    MaritalStatus int NULL,
    Occupation int NULL,
    PreferredAddress int NULL,
    ResidentStatus int NULL,
    FatherName nvarchar(500) NULL,
    DateOfBirth datetime NULL,
    Anniversary datetime NULL,
    CompanyName nvarchar(500) NULL,
    Nationality nvarchar(500) NULL,
    POSCurve int NULL,
    POSCardType uniqueidentifier NULL,
    POSCardNo nvarchar(500) NULL,
    PaymentMode nvarchar(500) NULL,
    Code nvarchar(50) NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    CompleteType nvarchar(500) NULL,
    CurrencyType int NULL,
    EndUserReseller int NULL,
    AccessForPOS int NULL,
    ApprovalStatus int NULL,
    ParentSignatureID uniqueidentifier NULL,
    UpdatedAt datetime NULL, TypeName nvarchar(200) NULL, STNo nvarchar(500) NULL, TINNo nvarchar(500) NULL, CSTNo nvarchar(500) NULL, ServiceTaxRegNo nvarchar(500) NULL,
    CERegNo nvarchar(500) NULL, CEECCNo nvarchar(500) NULL, CERange nvarchar(500) NULL, CEDivision nvarchar(500) NULL, CEJurisdiction nvarchar(500) NULL, CECommissionerate nvarchar(500) NULL,
    RebatForm bit NULL, OLD_CODE nvarchar(50) NULL, JobberType int NULL
);

-- A business partner's personal details (one row per partner, ID = the partner), as the customer display joins them
-- and the split year's master copy copies them; Nationality is a country, POSCardType a POS card.
CREATE TABLE MstBusinessPartnerExtin (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    UpdatedAt datetime NULL,
    FatherName nvarchar(500) NULL,
    MaritalStatus int NULL,
    Gender int NULL,
    DateOfBirth datetime NULL,
    Anniversary datetime NULL,
    PreferredAddress int NULL,
    Occupation int NULL,
    CompanyName nvarchar(500) NULL,
    Nationality uniqueidentifier NULL,
    CINNo nvarchar(500) NULL,
    ResidentStatus int NULL,
    IDProof int NULL,
    POSCurve int NULL,
    POSCardType uniqueidentifier NULL,
    POSCardNo nvarchar(500) NULL
);

-- Sub-parties (delivery points, branches) of a business partner.
CREATE TABLE MstBusinessPartnerSub (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    PartyID uniqueidentifier NULL,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    Inactive bit NULL,
    IDName nvarchar(500) NULL,
    Address1 nvarchar(500) NULL,
    Address2 nvarchar(500) NULL,
    Address3 nvarchar(500) NULL,
    CityID uniqueidentifier NULL,
    StateID uniqueidentifier NULL,
    CountryID uniqueidentifier NULL,
    PIN nvarchar(500) NULL,
    CellNo nvarchar(500) NULL,
    PhoneNo nvarchar(500) NULL,
    FaxNo nvarchar(500) NULL,
    Email nvarchar(500) NULL,
    DelAddress1 nvarchar(500) NULL,
    DelAddress2 nvarchar(500) NULL,
    DelAddress3 nvarchar(500) NULL,
    DelCityID uniqueidentifier NULL,
    DelStateID uniqueidentifier NULL,
    DelCountryID uniqueidentifier NULL,
    DelPIN nvarchar(500) NULL,
    DelCellNo nvarchar(500) NULL,
    DelPhoneNo nvarchar(500) NULL,
    DelFax nvarchar(500) NULL,
    DelEmail nvarchar(500) NULL,
    TransportFrgtMode nvarchar(500) NULL,
    BrokerName nvarchar(500) NULL,
    BrokerAddress nvarchar(500) NULL,
    PANNo nvarchar(500) NULL,
    TINNo nvarchar(500) NULL,
    CSTNo nvarchar(500) NULL,
    STNo nvarchar(500) NULL,
    ECCNo nvarchar(500) NULL,
    DrugLicNo nvarchar(500) NULL,
    FoodLicNo nvarchar(500) NULL,
    MasterType int NULL,
    CodePrefix nvarchar(500) NULL,
    CodeNo int NULL,
    TerritoryID uniqueidentifier NULL,
    SalesmanID uniqueidentifier NULL,
    Latitude float NULL,
    Longitude float NULL,
    CreditLimit float NULL,
    MaxCredit float NULL,
    CreditDays int NULL,
    GracePeriod int NULL,
    MappingCode nvarchar(500) NULL,
    PriceCategoryID uniqueidentifier NULL,
    DiscountCategoryID uniqueidentifier NULL,
    MultiCurrency bit NULL,
    PriorityID uniqueidentifier NULL,
    BankName nvarchar(500) NULL,
    Branch nvarchar(500) NULL,
    BankAcNo nvarchar(500) NULL,
    SwiftCode nvarchar(500) NULL,
    RTGSCode nvarchar(500) NULL,
    Extin1 nvarchar(500) NULL,
    Extin2 nvarchar(500) NULL,
    Extin3 nvarchar(500) NULL,
    Extin4 nvarchar(500) NULL,
    Extin5 nvarchar(500) NULL,
    Extin6 nvarchar(500) NULL,
    Extin7 nvarchar(500) NULL,
    Extin8 nvarchar(500) NULL,
    Extin9 nvarchar(500) NULL,
    Extin10 nvarchar(500) NULL,
    SubPartyType int NULL,
    TransporterID uniqueidentifier NULL,
    GSTIN nvarchar(500) NULL,
    GSTEffectiveFrom datetime NULL,
    Distance float NULL,
    UpdatedAt datetime NULL, Fax nvarchar(500) NULL, ServiceTaxRegNo nvarchar(500) NULL, CERegNo nvarchar(500) NULL, CEECCNo nvarchar(500) NULL, CERange nvarchar(500) NULL,
    CEDivision nvarchar(500) NULL, CEJurisdiction nvarchar(500) NULL, CECommissionarate nvarchar(500) NULL, OLD_CODE nvarchar(50) NULL
);
GO

USE LANRERIAData;

-- Branches and warehouses (WarehouseType tells which), with their posting party and analysis attributes.
CREATE TABLE MstBranchWarehouse (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    FLName nvarchar(200) NULL,
    PrintName nvarchar(200) NULL,
    Address1 nvarchar(200) NULL,
    Address2 nvarchar(200) NULL,
    Address3 nvarchar(200) NULL,
    PIN nvarchar(20) NULL,
    CityID uniqueidentifier NULL,
    StateID uniqueidentifier NULL,
    CountryID uniqueidentifier NULL,
    PhoneNo nvarchar(50) NULL,
    CellNo nvarchar(50) NULL,
    FaxNo nvarchar(50) NULL,
    Email nvarchar(200) NULL,
    HomePage nvarchar(200) NULL,
    UDF1 nvarchar(200) NULL, UDF2 nvarchar(200) NULL, UDF3 nvarchar(200) NULL, UDF4 nvarchar(200) NULL, UDF5 nvarchar(200) NULL,
    UDF6 nvarchar(200) NULL, UDF7 nvarchar(200) NULL, UDF8 nvarchar(200) NULL, UDF9 nvarchar(200) NULL, UDF10 nvarchar(200) NULL,
    EstCode nvarchar(50) NULL,
    ESINo nvarchar(50) NULL,
    PFNo nvarchar(50) NULL,
    Inactive bit NULL,
    MasterType int NULL,
    WarehouseType int NULL,
    WarehouseTypeName nvarchar(100) NULL,
    RegionID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    SkipSerialBalance bit NULL,
    WHGroupID uniqueidentifier NULL,
    UDFID1 uniqueidentifier NULL, UDFID2 uniqueidentifier NULL, UDFID3 uniqueidentifier NULL, UDFID4 uniqueidentifier NULL, UDFID5 uniqueidentifier NULL,
    UDFID6 uniqueidentifier NULL, UDFID7 uniqueidentifier NULL, UDFID8 uniqueidentifier NULL, UDFID9 uniqueidentifier NULL, UDFID10 uniqueidentifier NULL,
    SkipChronology bit NULL,
    SkipGateEntry bit NULL,
    SkipForValuation bit NULL,
    Remark nvarchar(200) NULL,
    Latitude nvarchar(50) NULL,
    Longitude nvarchar(50) NULL
);
GO

-- The code reads the same rows as MstBranch (branches) and MstGodown (godowns) too.
CREATE VIEW MstBranch AS SELECT * FROM MstBranchWarehouse;
GO
CREATE VIEW MstGodown AS SELECT * FROM MstBranchWarehouse;
GO

USE LANRERIAData;

-- GST registrations of a branch per division, with the e-way bill and e-invoice logins.
CREATE TABLE MstBranchGSTIN (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NOT NULL,
    DivisionID uniqueidentifier NULL,
    GSTIN nvarchar(20) NULL,
    EWayUserName nvarchar(100) NULL,
    EWayPassword nvarchar(100) NULL,
    GSTNUserName nvarchar(100) NULL,
    EInvUserName nvarchar(100) NULL,
    EInvPassword nvarchar(100) NULL
);
GO

USE LANRERIAData;

-- EPCG licences (export promotion capital goods): the duty saved and the export obligation's validity.
CREATE TABLE MstEPGCLicense (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Inactive bit NULL,
    MasterType int NULL,
    LicDate datetime NULL,
    AuthorisationNo nvarchar(100) NULL,
    AuthorisationDate datetime NULL,
    DutySaveValueINR decimal(18, 2) NULL,
    DutySaveValueForeign decimal(18, 2) NULL,
    PortNo nvarchar(100) NULL,
    Status int NULL,
    Type int NULL,
    ValidUptoDate datetime NULL,
    Remark nvarchar(500) NULL,
    Code nvarchar(50) NULL
);

-- RoSCTL licences (rebate of state and central taxes and levies).
CREATE TABLE MstROSCTLLicense (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Inactive bit NULL,
    MasterType int NULL,
    LicDate datetime NULL,
    FileNo nvarchar(100) NULL,
    DutySaveValueINR decimal(18, 2) NULL,
    DutySaveValueForeign decimal(18, 2) NULL,
    PortNo nvarchar(100) NULL,
    Status int NULL,
    Code nvarchar(50) NULL
);
GO

USE LANRERIAData;

-- Items: the columns Display_Item and the first commit's SQL read.
CREATE TABLE MstItem (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterType int NULL,
    SubGroupID uniqueidentifier NULL,
    Inactive bit NULL,
    AdditionalPerAllowed decimal(18, 4) NULL,
    PhantomItem int NULL,
    UniqueSerialNo bit NULL,
    SkipStockChecking bit NULL,
    AllowChangeInRate bit NULL,
    RateInclusiveOfTax bit NULL,
    AutoRequisitionOnLevel bit NULL,
    GrossTareApplicable bit NULL,
    BatchwiseInventory bit NULL,
    BatchwiseRate bit NULL,
    NonInventory bit NULL,
    CompositeItem bit NULL,
    RequiredENCode bit NULL,
    ENCode nvarchar(500) NULL,
    CostSheetID uniqueidentifier NULL,
    SubItemLevel int NULL,
    Name nvarchar(500) NULL,
    FLName nvarchar(500) NULL,
    PrintName nvarchar(500) NULL,
    Category int NULL,
    ServiceType int NULL,
    Stage int NULL,
    AllowZeroRate int NULL,
    FinishAttributeInBOMMatrix int NULL,
    AlternateItemID uniqueidentifier NULL,
    MarkupRatePer decimal(18, 4) NULL,
    AlternateQty decimal(18, 4) NULL,
    GrandPackUnitID uniqueidentifier NULL,
    PackUnitID uniqueidentifier NULL,
    RateUnitID uniqueidentifier NULL,
    PurchaseRateUnitID uniqueidentifier NULL,
    SalesUnitID uniqueidentifier NULL,
    PurchaseUnitID uniqueidentifier NULL,
    InventoryUnitID uniqueidentifier NULL,
    RateFactor decimal(18, 4) NULL,
    ProcurementType int NULL,
    ValuationMethod int NULL,
    DefaultLeadTime int NULL,
    OrderMultiple int NULL,
    PalletPrefix nvarchar(500) NULL,
    MinRate decimal(18, 4) NULL,
    MaxRate decimal(18, 4) NULL,
    GarmentTypeID uniqueidentifier NULL,
    IMEIBankTypeID uniqueidentifier NULL,
    HSNCodeID uniqueidentifier NULL,
    SKUDesignerID uniqueidentifier NULL,
    SizeSetID uniqueidentifier NULL,
    PackingType int NULL,
    Length decimal(18, 4) NULL,
    Height decimal(18, 4) NULL,
    Width decimal(18, 4) NULL,
    Volume decimal(18, 4) NULL,
    Weight decimal(18, 4) NULL,
    WeightCBM decimal(18, 4) NULL,
    MinWeight decimal(18, 4) NULL,
    DepreciationMonth int NULL,
    SalesReturnDays int NULL,
    MappingCode nvarchar(500) NULL,
    BrandID uniqueidentifier NULL,
    ProjectGroupID uniqueidentifier NULL,
    SubItem bit NULL,
    Quantity int NULL,
    ItemTypeID uniqueidentifier NULL,
    Remark nvarchar(500) NULL,
    BundleQty decimal(18, 4) NULL,
    NoOfColors decimal(18, 4) NULL,
    GSTTaxOverrideAmount decimal(18, 4) NULL,
    GSTTaxOverrideID uniqueidentifier NULL,
    ReverseInputNotApplicable bit NULL,
    UPCApplicable bit NULL,
    PackVsStock decimal(18, 4) NULL,
    GPackVsPack decimal(18, 4) NULL,
    LotSize decimal(18, 4) NULL,
    SampleSize decimal(18, 4) NULL,
    JewelryType int NULL,
    GarmentItemType int NULL,
    ProcessID uniqueidentifier NULL,
    MultiDetLength int NULL,
    CustomerBrandID uniqueidentifier NULL,
    QualtityParameterTemplateID uniqueidentifier NULL,
    ItemImage varbinary(max) NULL,
    VendorSpecific bit NULL,
    CustomerSpecific bit NULL,
    ProjectSpecific bit NULL,
    Code nvarchar(50) NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    TarrifID uniqueidentifier NULL,
    Exisable int NULL,
    UpdatedAt datetime NULL, Type int NULL, TypeName nvarchar(200) NULL, CategoryName nvarchar(200) NULL, ProcurementTypeName nvarchar(200) NULL, ValuationMethodName nvarchar(200) NULL,
    BaseQuantity decimal(18, 4) NULL, OverHead decimal(18, 4) NULL, JewelryTypeName nvarchar(200) NULL, PurityID uniqueidentifier NULL, ThumbnailImage varbinary(max) NULL, ApprovalStatus int NULL
);

-- POS promotions: the criterion (bill value, quantity ...) and the offer.
CREATE TABLE POSMstPromotionMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    Criterion int NULL,
    OfferType int NULL,
    MasterType int NULL,
    InActive bit NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    CampaignID uniqueidentifier NULL
);

-- Slabs of a promotion (MasterID): from/to value, offer, free item, validity days.
CREATE TABLE POSMstPromotionDetails (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterID uniqueidentifier NOT NULL,
    FromValue decimal(18, 4) NULL,
    ToValue decimal(18, 4) NULL,
    OfferValue decimal(18, 4) NULL,
    FreeItemID uniqueidentifier NULL,
    ValidFromDays int NULL,
    ValidUptoDays int NULL,
    GapDays int NULL,
    Nos int NULL
);
GO

USE LANRERIAData;

-- Salesmen and sales-team members (ParentID: the one they report to).
CREATE TABLE MstSalesTeam (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    FLName nvarchar(200) NULL,
    Inactive bit NULL,
    EmpId uniqueidentifier NULL,
    ParentID uniqueidentifier NULL,
    Address1 nvarchar(200) NULL,
    Address2 nvarchar(200) NULL,
    Address3 nvarchar(200) NULL,
    PIN nvarchar(20) NULL,
    CityID uniqueidentifier NULL,
    StateID uniqueidentifier NULL,
    CountryID uniqueidentifier NULL,
    PhoneNo nvarchar(50) NULL,
    CellNo nvarchar(50) NULL,
    FaxNo nvarchar(50) NULL,
    Email nvarchar(200) NULL,
    MasterType int NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    Rate decimal(18, 4) NULL,
    CommissionType int NULL,
    CommissionTemplateID uniqueidentifier NULL,
    SalesmanType int NULL,
    CircleID uniqueidentifier NULL,
    ZoneID uniqueidentifier NULL,
    LocationID uniqueidentifier NULL
);

-- Tender (payment mode) types of the point of sale and the ledgers they post to.
CREATE TABLE POSMstTenderType (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(50) NULL,
    Inactive bit NULL,
    Description nvarchar(200) NOT NULL,
    Type int NULL,
    TypeName nvarchar(100) NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    MasterType int NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    GLID2 uniqueidentifier NULL,
    SLID2 uniqueidentifier NULL,
    GLID3 uniqueidentifier NULL,
    SLID3 uniqueidentifier NULL,
    CardMaxDigit int NULL,
    RecoLevel int NULL,
    PineLabVerification int NULL,
    IsFinance int NULL,
    AllowedDBDPer decimal(18, 4) NULL,
    DBDItemID uniqueidentifier NULL
);
GO


USE LANRERIAData;

-- The extension row of a document (ID = the document's ID): its UDFs, logistics, billing percentages, party details,
-- against-document references and excise (CENVAT) details. ExtraN columns are values the save writes without a name.
CREATE TABLE EtDocumentExtin (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    UDF1 nvarchar(500) NULL,
    UDF2 nvarchar(500) NULL,
    UDF3 nvarchar(500) NULL,
    UDF4 nvarchar(500) NULL,
    UDF5 nvarchar(500) NULL,
    UDF6 nvarchar(500) NULL,
    UDF7 nvarchar(500) NULL,
    UDF8 nvarchar(500) NULL,
    UDF9 nvarchar(500) NULL,
    UDF10 nvarchar(500) NULL,
    PartyUDF1 nvarchar(500) NULL,
    PartyUDF2 nvarchar(500) NULL,
    PartyUDF3 nvarchar(500) NULL,
    PartyUDF4 nvarchar(500) NULL,
    PartyUDF5 nvarchar(500) NULL,
    PartyUDF6 nvarchar(500) NULL,
    PartyUDF7 nvarchar(500) NULL,
    PartyUDF8 nvarchar(500) NULL,
    PartyUDF9 nvarchar(500) NULL,
    PartyUDF10 nvarchar(500) NULL,
    Address nvarchar(500) NULL,
    TaxPer decimal(18, 4) NULL,
    Extra23 decimal(18, 4) NULL,
    MiscPer1 decimal(18, 4) NULL,
    MiscPer2 decimal(18, 4) NULL,
    MiscPer3 decimal(18, 4) NULL,
    MiscPer4 decimal(18, 4) NULL,
    MiscPer5 decimal(18, 4) NULL,
    MiscPer6 decimal(18, 4) NULL,
    MiscPer7 decimal(18, 4) NULL,
    MiscPer8 decimal(18, 4) NULL,
    MiscPer9 decimal(18, 4) NULL,
    MiscPer10 decimal(18, 4) NULL,
    Disc1Per decimal(18, 4) NULL,
    Disc2Per decimal(18, 4) NULL,
    Extra36 decimal(18, 4) NULL,
    Extra37 decimal(18, 4) NULL,
    Extra38 decimal(18, 4) NULL,
    Extra39 decimal(18, 4) NULL,
    TCSPer decimal(18, 4) NULL,
    WayFormOrigin nvarchar(500) NULL,
    Extra42 nvarchar(500) NULL,
    Extra43 nvarchar(500) NULL,
    Extra44 datetime NULL,
    DTTimePreparation datetime NULL,
    DtTimeRemoval datetime NULL,
    ShipDocNo nvarchar(500) NULL,
    ShipDocDate datetime NULL,
    ShipCompID uniqueidentifier NULL,
    VehicleNo nvarchar(500) NULL,
    DocumentThrough nvarchar(500) NULL,
    Destination nvarchar(500) NULL,
    GLAttribID1 uniqueidentifier NULL,
    GLAttribID2 uniqueidentifier NULL,
    GLAttribID3 uniqueidentifier NULL,
    GLAttribID4 uniqueidentifier NULL,
    GLAttribID5 uniqueidentifier NULL,
    GLAttribID6 uniqueidentifier NULL,
    GLAttribID7 uniqueidentifier NULL,
    GLAttribID8 uniqueidentifier NULL,
    GLAttribID9 uniqueidentifier NULL,
    GLAttribID10 uniqueidentifier NULL,
    VType int NULL,
    ClaimPer decimal(18, 4) NULL,
    AdvancePer decimal(18, 4) NULL,
    Retention1Per decimal(18, 4) NULL,
    Retention2Per decimal(18, 4) NULL,
    Extra68 decimal(18, 4) NULL,
    Extra69 decimal(18, 4) NULL,
    Extra70 decimal(18, 4) NULL,
    Extra71 decimal(18, 4) NULL,
    Extra72 decimal(18, 4) NULL,
    Extra73 decimal(18, 4) NULL,
    Extra74 decimal(18, 4) NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    PromDisc1Per decimal(18, 4) NULL,
    PromDisc2Per decimal(18, 4) NULL,
    DocQty decimal(18, 4) NULL,
    TotalStkQty decimal(18, 4) NULL,
    TotalGPackQty decimal(18, 4) NULL,
    TotalPackQty decimal(18, 4) NULL,
    Extra83 nvarchar(500) NULL,
    Extra84 datetime NULL,
    Extra85 nvarchar(500) NULL,
    Extra86 datetime NULL,
    Extra87 nvarchar(500) NULL,
    Extra88 datetime NULL,
    Extra89 nvarchar(500) NULL,
    Extra90 datetime NULL,
    Extra91 nvarchar(500) NULL,
    Extra92 datetime NULL,
    AgGENo nvarchar(500) NULL,
    AgGEDate datetime NULL,
    AgAlertNo nvarchar(500) NULL,
    AgAlertDate datetime NULL,
    Extra97 decimal(18, 4) NULL,
    Extra98 decimal(18, 4) NULL,
    Extra99 decimal(18, 4) NULL,
    AgGEID uniqueidentifier NULL,
    AgAlertID uniqueidentifier NULL,
    AgBillID uniqueidentifier NULL,
    EmpID uniqueidentifier NULL,
    Extra104 decimal(18, 4) NULL,
    Extra105 decimal(18, 4) NULL,
    Extra106 uniqueidentifier NULL,
    Extra107 nvarchar(500) NULL,
    Extra108 datetime NULL,
    Extra109 nvarchar(500) NULL,
    TransportationCharges int NULL,
    Amount decimal(18, 4) NULL,
    DocGateEntryID uniqueidentifier NULL,
    PostingOption int NULL,
    BankRefID uniqueidentifier NULL,
    DeliveryAddress nvarchar(500) NULL,
    ExpiredOn datetime NULL,
    AdvanceCreditDays decimal(18, 4) NULL,
    ProgressiveCreditDays decimal(18, 4) NULL,
    RetentionPACCreditDays decimal(18, 4) NULL,
    RetentionFACCreditDays decimal(18, 4) NULL,
    NoOfBoxes_Packets decimal(18, 4) NULL,
    UDF11 nvarchar(500) NULL,
    UDF12 nvarchar(500) NULL,
    UDF13 nvarchar(500) NULL,
    UDF14 nvarchar(500) NULL,
    UDF15 nvarchar(500) NULL,
    UDF16 nvarchar(500) NULL,
    UDF17 nvarchar(500) NULL,
    UDF18 nvarchar(500) NULL,
    UDF19 nvarchar(500) NULL,
    UDF20 nvarchar(500) NULL,
    ClassificationCodeID uniqueidentifier NULL,
    Extra133 decimal(18, 4) NULL,
    CreditDaysBasedOn int NULL,
    DispatchMode nvarchar(500) NULL,
    GuarantorID uniqueidentifier NULL,
    VDate datetime NULL,
    ExportLicenseID uniqueidentifier NULL,
    RetentionOtherCreditDays int NULL,
    RetentionOtherPer decimal(18, 4) NULL,
    RetentionPACDueDays int NULL,
    RetentionFACDueDays int NULL,
    RetentionOthersDueDays int NULL,
    LCID uniqueidentifier NULL,
    LCDate datetime NULL,
    ContactPersonID uniqueidentifier NULL,
    PrintFormatID uniqueidentifier NULL,
    SubGuarantorID uniqueidentifier NULL,
    TotalNetWeight decimal(18, 4) NULL,
    FocusLicenseValue decimal(18, 4) NULL,
    RateListID uniqueidentifier NULL,
    PayTerms nvarchar(500) NULL,
    BillOfEntryNo nvarchar(500) NULL,
    BillOfEntryDate datetime NULL,
    BillOfEntryValue decimal(18, 4) NULL,
    DeliveryStateID uniqueidentifier NULL,
    CessAmountTotal decimal(18, 4) NULL,
    TelrerexVehicleGateEntryID uniqueidentifier NULL,
    KanTransportationMode int NULL,
    KanVehicleType int NULL,
    KanDestination uniqueidentifier NULL,
    DiscountCategoryID uniqueidentifier NULL,
    PortOfDischarge nvarchar(500) NULL,
    EWayBillDate datetime NULL,
    EWayValidUpto datetime NULL,
    Extra166 datetime NULL,
    PortOfLoading nvarchar(500) NULL,
    OriginCountryID uniqueidentifier NULL,
    DestinationCountryID uniqueidentifier NULL,
    ClearingForwardingAgentID uniqueidentifier NULL,
    INCOTerms int NULL,
    INCOPlace nvarchar(500) NULL,
    DeliveryStateName nvarchar(500) NULL,
    PaymentMode nvarchar(500) NULL,
    ShippingAgentID uniqueidentifier NULL,
    TotalCBM decimal(18, 4) NULL,
    VolumeWeight decimal(18, 4) NULL,
    TotalGrossWt decimal(18, 4) NULL,
    Marka nvarchar(500) NULL,
    CreditDays int NULL,
    AgDocNo nvarchar(500) NULL,
    AgDocDate datetime NULL,
    VehicleCategoryID uniqueidentifier NULL,
    DeliveryPriorityID uniqueidentifier NULL,
    ConsigneeID uniqueidentifier NULL,
    CenvatBEDRate decimal(18, 4) NULL,
    CenvatAEDRate decimal(18, 4) NULL,
    CenvatEDURate decimal(18, 4) NULL,
    CenvatSCessRate decimal(18, 4) NULL,
    CustomBCDRate decimal(18, 4) NULL,
    CustomSCessRate decimal(18, 4) NULL,
    CustomEDURate decimal(18, 4) NULL,
    CenVatQty decimal(18, 4) NULL,
    CenVatRate decimal(18, 4) NULL,
    CenVatManufID uniqueidentifier NULL,
    CenVatInvNo nvarchar(100) NULL,
    CenVatInvDate datetime NULL,
    CenVatEntryPageNo nvarchar(100) NULL
);
GO


USE LANRERIAData;

-- The extension row of a document line (ID = the line, VID = the document): item UDFs, rates and percentages,
-- analysis attributes, custom fields and GST split. ExtraN columns are values the save writes without a name.
CREATE TABLE EtDocumentDetailExtin (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DocID uniqueidentifier NULL,
    VID uniqueidentifier NULL,
    ItemUDF1 nvarchar(500) NULL,
    ItemUDF2 nvarchar(500) NULL,
    ItemUDF3 nvarchar(500) NULL,
    ItemUDF4 nvarchar(500) NULL,
    ItemUDF5 nvarchar(500) NULL,
    ItemUDF6 nvarchar(500) NULL,
    ItemUDF7 nvarchar(500) NULL,
    ItemUDF8 nvarchar(500) NULL,
    ItemUDF9 nvarchar(500) NULL,
    ItemUDF10 nvarchar(500) NULL,
    ItemUDF11 nvarchar(500) NULL,
    ItemUDF12 nvarchar(500) NULL,
    ItemUDF13 nvarchar(500) NULL,
    ItemUDF14 nvarchar(500) NULL,
    ItemUDF15 nvarchar(500) NULL,
    ItemUDF16 nvarchar(500) NULL,
    ItemUDF17 nvarchar(500) NULL,
    ItemUDF18 nvarchar(500) NULL,
    ItemUDF19 nvarchar(500) NULL,
    ItemUDF20 nvarchar(500) NULL,
    TaxPer decimal(18, 4) NULL,
    Extra23 decimal(18, 4) NULL,
    MiscPer1 decimal(18, 4) NULL,
    MiscPer2 decimal(18, 4) NULL,
    MiscPer3 decimal(18, 4) NULL,
    MiscPer4 decimal(18, 4) NULL,
    MiscPer5 decimal(18, 4) NULL,
    MiscPer6 decimal(18, 4) NULL,
    MiscPer7 decimal(18, 4) NULL,
    MiscPer8 decimal(18, 4) NULL,
    MiscPer9 decimal(18, 4) NULL,
    MiscPer10 decimal(18, 4) NULL,
    Disc1Per decimal(18, 4) NULL,
    Disc2Per decimal(18, 4) NULL,
    Extra36 decimal(18, 4) NULL,
    Extra37 decimal(18, 4) NULL,
    Extra38 decimal(18, 4) NULL,
    Extra39 decimal(18, 4) NULL,
    TCSPer decimal(18, 4) NULL,
    SubDetAttribID1 uniqueidentifier NULL,
    SubDetAttribID2 uniqueidentifier NULL,
    SubDetAttribID3 uniqueidentifier NULL,
    SubDetAttribID4 uniqueidentifier NULL,
    SubDetAttribID5 uniqueidentifier NULL,
    SubDetAttribID6 uniqueidentifier NULL,
    SubDetAttribID7 uniqueidentifier NULL,
    SubDetAttribID8 uniqueidentifier NULL,
    SubDetAttribID9 uniqueidentifier NULL,
    SubDetAttribID10 uniqueidentifier NULL,
    VType int NULL,
    ClaimPer decimal(18, 4) NULL,
    AdvancePer decimal(18, 4) NULL,
    Retention1Per decimal(18, 4) NULL,
    Retention2Per decimal(18, 4) NULL,
    Extra56 decimal(18, 4) NULL,
    Extra57 decimal(18, 4) NULL,
    Extra58 decimal(18, 4) NULL,
    Extra59 decimal(18, 4) NULL,
    PromDisc1Per decimal(18, 4) NULL,
    PromDisc2Per decimal(18, 4) NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Remark nvarchar(500) NULL,
    GPackUnitID uniqueidentifier NULL,
    PackUnitID uniqueidentifier NULL,
    PrintName nvarchar(500) NULL,
    ConvRate decimal(18, 4) NULL,
    ItemCostPrice decimal(18, 4) NULL,
    Extra70 decimal(18, 4) NULL,
    Extra71 decimal(18, 4) NULL,
    Extra72 decimal(18, 4) NULL,
    Extra73 decimal(18, 4) NULL,
    Extra74 decimal(18, 4) NULL,
    Extra75 decimal(18, 4) NULL,
    Extra76 decimal(18, 4) NULL,
    Extra77 decimal(18, 4) NULL,
    AssetID uniqueidentifier NULL,
    JobCardNo nvarchar(500) NULL,
    AgainstActivityID uniqueidentifier NULL,
    AgainstRMIssueID uniqueidentifier NULL,
    JweleryLotCode nvarchar(500) NULL,
    JweleryLotNo int NULL,
    Extra84 decimal(18, 4) NULL,
    Extra85 decimal(18, 4) NULL,
    Extra86 decimal(18, 4) NULL,
    Extra87 decimal(18, 4) NULL,
    Extra88 decimal(18, 4) NULL,
    Extra89 decimal(18, 4) NULL,
    Extra90 decimal(18, 4) NULL,
    Extra91 decimal(18, 4) NULL,
    Extra92 decimal(18, 4) NULL,
    Extra93 decimal(18, 4) NULL,
    Extra94 decimal(18, 4) NULL,
    Extra95 decimal(18, 4) NULL,
    Extra96 decimal(18, 4) NULL,
    Extra97 decimal(18, 4) NULL,
    Extra98 decimal(18, 4) NULL,
    Extra99 decimal(18, 4) NULL,
    Extra100 decimal(18, 4) NULL,
    Extra101 decimal(18, 4) NULL,
    Extra102 decimal(18, 4) NULL,
    Extra103 decimal(18, 4) NULL,
    Extra104 decimal(18, 4) NULL,
    Extra105 decimal(18, 4) NULL,
    Extra106 decimal(18, 4) NULL,
    Extra107 decimal(18, 4) NULL,
    Extra108 decimal(18, 4) NULL,
    ProductionProcessID uniqueidentifier NULL,
    Extra110 int NULL,
    Extra111 decimal(18, 4) NULL,
    Extra112 decimal(18, 4) NULL,
    Extra113 decimal(18, 4) NULL,
    Extra114 decimal(18, 4) NULL,
    Extra115 decimal(18, 4) NULL,
    Extra116 decimal(18, 4) NULL,
    PackingTypeID uniqueidentifier NULL,
    Extra118 int NULL,
    Extra119 decimal(18, 4) NULL,
    Extra120 decimal(18, 4) NULL,
    ExpectedDeliveryDate datetime NULL,
    DeliveryRequiredBy datetime NULL,
    UrgencyLevel int NULL,
    RackID uniqueidentifier NULL,
    BinID uniqueidentifier NULL,
    WDMetalRate decimal(18, 4) NULL,
    WDFabRate decimal(18, 4) NULL,
    RetentionOtherPer decimal(18, 4) NULL,
    MultiDetailRatio nvarchar(500) NULL,
    WDInsRate decimal(18, 4) NULL,
    StructureRate decimal(18, 4) NULL,
    CompositeParentID uniqueidentifier NULL,
    BodycareMultiDetailInputType int NULL,
    CGSTRate decimal(18, 4) NULL,
    CGSTAmount decimal(18, 4) NULL,
    SGSTRate decimal(18, 4) NULL,
    SGSTAmount decimal(18, 4) NULL,
    IGSTRate decimal(18, 4) NULL,
    IGSTAmount decimal(18, 4) NULL,
    TelrerexRateCalculateOn int NULL,
    CessRate decimal(18, 4) NULL,
    CessAmount decimal(18, 4) NULL,
    SellerexAutoRateListID uniqueidentifier NULL,
    JwlJobCardID uniqueidentifier NULL,
    DepreciationAmount decimal(18, 4) NULL,
    GrossValue decimal(18, 4) NULL,
    EffectiveRate decimal(18, 4) NULL,
    MDInputType int NULL
);

-- The UDFs and analysis attributes of a document line.
CREATE TABLE EtDocumentDetailUDF (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    VType int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    UDF1 nvarchar(500) NULL,
    UDF2 nvarchar(500) NULL,
    UDF3 nvarchar(500) NULL,
    UDF4 nvarchar(500) NULL,
    UDF5 nvarchar(500) NULL,
    UDF6 nvarchar(500) NULL,
    UDF7 nvarchar(500) NULL,
    UDF8 nvarchar(500) NULL,
    UDF9 nvarchar(500) NULL,
    UDF10 nvarchar(500) NULL,
    UDF11 nvarchar(500) NULL,
    UDF12 nvarchar(500) NULL,
    UDF13 nvarchar(500) NULL,
    UDF14 nvarchar(500) NULL,
    UDF15 nvarchar(500) NULL,
    UDF16 nvarchar(500) NULL,
    UDF17 nvarchar(500) NULL,
    UDF18 nvarchar(500) NULL,
    UDF19 nvarchar(500) NULL,
    UDF20 nvarchar(500) NULL,
    SubDetAttribID1 uniqueidentifier NULL,
    SubDetAttribID2 uniqueidentifier NULL,
    SubDetAttribID3 uniqueidentifier NULL,
    SubDetAttribID4 uniqueidentifier NULL,
    SubDetAttribID5 uniqueidentifier NULL,
    SubDetAttribID6 uniqueidentifier NULL,
    SubDetAttribID7 uniqueidentifier NULL,
    SubDetAttribID8 uniqueidentifier NULL,
    SubDetAttribID9 uniqueidentifier NULL,
    SubDetAttribID10 uniqueidentifier NULL
);
GO


USE LANRERIAData;

-- Where each document line comes from: one row per line (DetailID) with the parent documents' line, document,
-- date and number per slot, and the quantities taken over.
CREATE TABLE EtLinkage (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DetailID uniqueidentifier NULL,
    VType int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    ReqItemID uniqueidentifier NULL,
    ReqID uniqueidentifier NULL,
    ReqDate datetime NULL,
    ReqNo nvarchar(500) NULL,
    OrderItemID uniqueidentifier NULL,
    OrderID uniqueidentifier NULL,
    OrderDate datetime NULL,
    OrderNo nvarchar(500) NULL,
    MRIItemID uniqueidentifier NULL,
    MRIID uniqueidentifier NULL,
    MRIDate datetime NULL,
    MRINo nvarchar(500) NULL,
    DeliveryItemID uniqueidentifier NULL,
    DeliveryID uniqueidentifier NULL,
    DeliveryDate datetime NULL,
    DeliveryNo nvarchar(500) NULL,
    ParentItemID uniqueidentifier NULL,
    ParentID uniqueidentifier NULL,
    ParentDate datetime NULL,
    ParentNo nvarchar(500) NULL,
    BillItemID uniqueidentifier NULL,
    BillID uniqueidentifier NULL,
    BillDate datetime NULL,
    BillNo nvarchar(500) NULL,
    Extra29 uniqueidentifier NULL,
    Extra30 uniqueidentifier NULL,
    Extra31 datetime NULL,
    Extra32 nvarchar(500) NULL,
    Extra33 uniqueidentifier NULL,
    Extra34 uniqueidentifier NULL,
    Extra35 datetime NULL,
    Extra36 nvarchar(500) NULL,
    DocQty decimal(18, 4) NULL,
    GPackQty decimal(18, 4) NULL,
    PackQty decimal(18, 4) NULL,
    IndentItemID uniqueidentifier NULL,
    IndentID uniqueidentifier NULL,
    IndentDate datetime NULL,
    IndentNo nvarchar(500) NULL,
    VDate datetime NULL,
    Extra45 uniqueidentifier NULL,
    Extra46 uniqueidentifier NULL,
    ParentVType int NULL,
    CancelFlag int NULL,
    ConsumedQty decimal(18, 4) NULL,
    ParentTotalQty decimal(18, 4) NULL,
    VoucherID uniqueidentifier NULL
);
GO

USE LANRERIAData;

-- Batches (lots) moved by a document line (VDetailID), with their quantities, rates and dates.
CREATE TABLE EtBatch (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    VDetailID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    GodownID uniqueidentifier NULL,
    VType int NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    BatchNo nvarchar(100) NULL,
    GPQty decimal(18, 4) NULL,
    PackQty decimal(18, 4) NULL,
    StockQty decimal(18, 4) NULL,
    ReceiptIssue int NULL,
    MfgDate datetime NULL,
    ExpDate datetime NULL,
    SalesRate decimal(18, 4) NULL,
    MRP decimal(18, 4) NULL
);

-- A document's UDFs, party UDFs and ledger analysis attributes (ID = the document).
CREATE TABLE EtDocumentUDF (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VType int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    UDF1 nvarchar(500) NULL, UDF2 nvarchar(500) NULL, UDF3 nvarchar(500) NULL, UDF4 nvarchar(500) NULL, UDF5 nvarchar(500) NULL,
    UDF6 nvarchar(500) NULL, UDF7 nvarchar(500) NULL, UDF8 nvarchar(500) NULL, UDF9 nvarchar(500) NULL, UDF10 nvarchar(500) NULL,
    UDF11 nvarchar(500) NULL, UDF12 nvarchar(500) NULL, UDF13 nvarchar(500) NULL, UDF14 nvarchar(500) NULL, UDF15 nvarchar(500) NULL,
    UDF16 nvarchar(500) NULL, UDF17 nvarchar(500) NULL, UDF18 nvarchar(500) NULL, UDF19 nvarchar(500) NULL, UDF20 nvarchar(500) NULL,
    PartyUDF1 nvarchar(500) NULL, PartyUDF2 nvarchar(500) NULL, PartyUDF3 nvarchar(500) NULL, PartyUDF4 nvarchar(500) NULL, PartyUDF5 nvarchar(500) NULL,
    PartyUDF6 nvarchar(500) NULL, PartyUDF7 nvarchar(500) NULL, PartyUDF8 nvarchar(500) NULL, PartyUDF9 nvarchar(500) NULL, PartyUDF10 nvarchar(500) NULL,
    GLAttribID1 uniqueidentifier NULL, GLAttribID2 uniqueidentifier NULL, GLAttribID3 uniqueidentifier NULL, GLAttribID4 uniqueidentifier NULL, GLAttribID5 uniqueidentifier NULL,
    GLAttribID6 uniqueidentifier NULL, GLAttribID7 uniqueidentifier NULL, GLAttribID8 uniqueidentifier NULL, GLAttribID9 uniqueidentifier NULL, GLAttribID10 uniqueidentifier NULL,
    EmpID uniqueidentifier NULL
);

-- Delivery schedule of an order line (DetailID): quantity per date range, branch and godown.
CREATE TABLE EtOrderScheduling (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    VDate datetime NULL,
    VType int NULL,
    DetailID uniqueidentifier NULL,
    FromDate datetime NULL,
    BranchID uniqueidentifier NULL,
    GodownID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Qty decimal(18, 4) NULL,
    CancelFlag int NULL,
    ToDate datetime NULL
);
GO


USE LANRERIAData;

-- Multi-detail rows of a document line (DocDetailID): the line's size/colour/serial values and quantities.
CREATE TABLE EtDocumentMultiDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    DocDetailID uniqueidentifier NULL,
    MultiDetValue1 nvarchar(200) NULL,
    MultiDetValue2 nvarchar(200) NULL,
    MultiDetValue3 nvarchar(200) NULL,
    MultiDetValue4 nvarchar(200) NULL,
    MultiDetValue5 nvarchar(200) NULL,
    MultiDetID1 decimal(18, 4) NULL,
    MultiDetID2 decimal(18, 4) NULL,
    MultiDetID3 decimal(18, 4) NULL,
    MultiDetID4 decimal(18, 4) NULL,
    MultiDetID5 decimal(18, 4) NULL,
    DocQty decimal(18, 4) NULL,
    StkQty decimal(18, 4) NULL,
    GPackQty decimal(18, 4) NULL,
    PackQty decimal(18, 4) NULL,
    VType int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(200) NULL,
    VNo int NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    UPCID uniqueidentifier NULL,
    CombinedVNo nvarchar(200) NULL,
    VDate datetime NULL,
    GrossWt decimal(18, 4) NULL,
    TareWt decimal(18, 4) NULL,
    NetWt decimal(18, 4) NULL,
    Extra29 uniqueidentifier NULL,
    ParentDetailID uniqueidentifier NULL
);

-- The same rows for the documents that keep them apart (salary vouchers, production orders).
CREATE TABLE EtDocumentSecondaryMultiDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    DocDetailID uniqueidentifier NULL,
    MultiDetValue1 nvarchar(200) NULL,
    MultiDetValue2 nvarchar(200) NULL,
    MultiDetValue3 nvarchar(200) NULL,
    MultiDetValue4 nvarchar(200) NULL,
    MultiDetValue5 nvarchar(200) NULL,
    MultiDetID1 decimal(18, 4) NULL,
    MultiDetID2 decimal(18, 4) NULL,
    MultiDetID3 decimal(18, 4) NULL,
    MultiDetID4 decimal(18, 4) NULL,
    MultiDetID5 decimal(18, 4) NULL,
    DocQty decimal(18, 4) NULL,
    StkQty decimal(18, 4) NULL,
    GPackQty decimal(18, 4) NULL,
    PackQty decimal(18, 4) NULL,
    VType int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(200) NULL,
    VNo int NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    UPCID uniqueidentifier NULL,
    CombinedVNo nvarchar(200) NULL,
    VDate datetime NULL,
    GrossWt decimal(18, 4) NULL,
    TareWt decimal(18, 4) NULL,
    NetWt decimal(18, 4) NULL,
    Extra29 uniqueidentifier NULL,
    ParentDetailID uniqueidentifier NULL
);
GO

USE LANRERIAData;

-- Bills adjusted by a payment or receipt line (VDetailID): the bill, the amount adjusted and the deductions.
CREATE TABLE EtBillOutstanding (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    VDetailID uniqueidentifier NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    VType int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    BillID uniqueidentifier NULL,
    BillNo nvarchar(100) NULL,
    BillDate datetime NULL,
    DebitCredit int NULL,
    Amount decimal(18, 4) NULL,
    CurID uniqueidentifier NULL,
    LocalConvRate decimal(18, 6) NULL,
    CurAmount decimal(18, 4) NULL,
    ConvRate decimal(18, 6) NULL,
    CDPer decimal(18, 4) NULL,
    CDAmount decimal(18, 4) NULL,
    WCTPer decimal(18, 4) NULL,
    WCTAmount decimal(18, 4) NULL,
    TDSPer decimal(18, 4) NULL,
    TDSAmount decimal(18, 4) NULL,
    BillType int NULL,
    Fluctuation decimal(18, 4) NULL,
    FinancialExcludeStatus int NULL,
    Remark nvarchar(500) NULL,
    ChequeRecDetailID uniqueidentifier NULL
);
GO


USE LANRERIAData;

-- Tax deducted at source (and the other deductions: works contract, ESI, PF, cash discount, currency
-- fluctuation) on a document line (DetailID).
CREATE TABLE EtTDSDeduction (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    DetailID uniqueidentifier NULL,
    DocNo nvarchar(100) NULL,
    DocDate datetime NULL,
    VType int NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    SectionID uniqueidentifier NULL,
    GrossAmount decimal(18, 4) NULL,
    TDSRate decimal(18, 4) NULL,
    TDSAmount decimal(18, 4) NULL,
    EDURate decimal(18, 4) NULL,
    EDUAmount decimal(18, 4) NULL,
    CessRate decimal(18, 4) NULL,
    CessAmount decimal(18, 4) NULL,
    SurchargeRate decimal(18, 4) NULL,
    SurchargeAmount decimal(18, 4) NULL,
    TDSGLID uniqueidentifier NULL,
    TDSSLID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Advance decimal(18, 4) NULL,
    NetAmount decimal(18, 4) NULL,
    WCTGLID uniqueidentifier NULL,
    WCTSLID uniqueidentifier NULL,
    WCTGrossAmount decimal(18, 4) NULL,
    WCTRate decimal(18, 4) NULL,
    WCTAmount decimal(18, 4) NULL,
    ESIGLID uniqueidentifier NULL,
    ESISLID uniqueidentifier NULL,
    ESIGrossAmount decimal(18, 4) NULL,
    ESIRate decimal(18, 4) NULL,
    ESIAmount decimal(18, 4) NULL,
    PFGLID uniqueidentifier NULL,
    PFSLID uniqueidentifier NULL,
    PFGrossAmount decimal(18, 4) NULL,
    PFRate decimal(18, 4) NULL,
    PFAmount decimal(18, 4) NULL,
    CDGLID uniqueidentifier NULL,
    CDSLID uniqueidentifier NULL,
    CDAmount decimal(18, 4) NULL,
    CurFluctGLID uniqueidentifier NULL,
    CurFluctSLID uniqueidentifier NULL,
    CurFluctAmount decimal(18, 4) NULL,
    -- The employee whose salary tax the row holds (the payroll TDS process reads it per employee).
    EmpIDDeductee uniqueidentifier NULL
);
GO


USE LANRERIAData;

-- Provisional expense lines of a document: ledger or party, amount, cheque and bank details, attributes.
CREATE TABLE EtProvisionalExpense (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    Serial int NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    Amount decimal(18, 6) NULL,
    DebitCredit int NULL,
    ChequeNo nvarchar(500) NULL,
    BankReference nvarchar(500) NULL,
    Benificiary nvarchar(500) NULL,
    Narration nvarchar(500) NULL,
    CurID uniqueidentifier NULL,
    LocalConvRate decimal(18, 6) NULL,
    CurAmount decimal(18, 6) NULL,
    ConvRate decimal(18, 6) NULL,
    DocumentStatus int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    VType int NULL,
    ChequeDate datetime NULL,
    GLAttribID1 uniqueidentifier NULL,
    GLAttribID2 uniqueidentifier NULL,
    GLAttribID3 uniqueidentifier NULL,
    GLAttribID4 uniqueidentifier NULL,
    GLAttribID5 uniqueidentifier NULL,
    GLAttribID6 uniqueidentifier NULL,
    GLAttribID7 uniqueidentifier NULL,
    GLAttribID8 uniqueidentifier NULL,
    GLAttribID9 uniqueidentifier NULL,
    GLAttribID10 uniqueidentifier NULL
);
GO


USE LANRERIAData;

-- GST tax codes: the rates and the input, output and reverse-charge ledgers of each tax. ExtraN columns are values the
-- save writes without a name; CalApplicableIn/Calculation/DivisionID hold a calculation line where one is kept.
CREATE TABLE MstTaxCode (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NULL,
    Code nvarchar(200) NULL,
    Inactive int NULL,
    Extra4 decimal(18, 4) NULL,
    Extra5 decimal(18, 4) NULL,
    TaxRate decimal(18, 4) NULL,
    Extra7 decimal(18, 4) NULL,
    Extra8 decimal(18, 4) NULL,
    Extra9 nvarchar(200) NULL,
    Extra10 decimal(18, 4) NULL,
    Extra11 nvarchar(200) NULL,
    Extra12 decimal(18, 4) NULL,
    Extra13 decimal(18, 4) NULL,
    Extra14 nvarchar(200) NULL,
    MasterType int NULL,
    Extra16 int NULL,
    Extra17 nvarchar(200) NULL,
    Extra18 decimal(18, 4) NULL,
    InputCGSTGLID uniqueidentifier NULL,
    InputCGSTSLID uniqueidentifier NULL,
    CGSTRate decimal(18, 4) NULL,
    InputSGSTGLID uniqueidentifier NULL,
    InputSGSTSLID uniqueidentifier NULL,
    SGSTRate decimal(18, 4) NULL,
    InputIGSTGLID uniqueidentifier NULL,
    InputIGSTSLID uniqueidentifier NULL,
    OutputCGSTGLID uniqueidentifier NULL,
    OutputCGSTSLID uniqueidentifier NULL,
    OutputSGSTGLID uniqueidentifier NULL,
    OutputSGSTSLID uniqueidentifier NULL,
    OutputIGSTGLID uniqueidentifier NULL,
    OutputIGSTSLID uniqueidentifier NULL,
    RevChargeCGSTGLID uniqueidentifier NULL,
    RevChargeCGSTSLID uniqueidentifier NULL,
    RevChargeSGSTGLID uniqueidentifier NULL,
    RevChargeSGSTSLID uniqueidentifier NULL,
    RevChargeIGSTGLID uniqueidentifier NULL,
    RevChargeIGSTSLID uniqueidentifier NULL,
    BondedExpHouseRate decimal(18, 4) NULL,
    CalApplicableIn int NULL,
    Calculation nvarchar(500) NULL,
    DivisionID uniqueidentifier NULL
);
GO


USE LANRERIAData;

-- Item groups and sub-groups.
CREATE TABLE MstItemGroup (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    MainGroupID uniqueidentifier NULL,
    BrandID uniqueidentifier NULL,
    Inactive bit NULL,
    FLName nvarchar(200) NULL,
    Extra5 int NULL,
    Extra6 nvarchar(200) NULL,
    Category int NULL,
    CategoryName nvarchar(200) NULL,
    Extra9 float NULL,
    Extra10 uniqueidentifier NULL,
    GrandPackUnitID uniqueidentifier NULL,
    PackUnitID uniqueidentifier NULL,
    SalesUnitID uniqueidentifier NULL,
    PurchaseUnitID uniqueidentifier NULL,
    InventoryUnitID uniqueidentifier NULL,
    MasterType int NULL,
    ValuationMethod int NULL,
    ValuationMethodName nvarchar(100) NULL,
    Quantity int NULL,
    DefaultLeadTime float NULL,
    OrderMultiple float NULL,
    RateFactor float NULL,
    RateUnitID uniqueidentifier NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    Extra28 int NULL,
    Extra29 nvarchar(200) NULL,
    SubItemLevel int NULL,
    GarmentItemType int NULL,
    ItemDescAttributeBased int NULL,
    SubItemApplicable int NULL,
    FinishAttribInBOMMatrix int NULL,
    BillOfMaterial int NULL,
    SubItemBasedOn int NULL,
    GroupImage varbinary(max) NULL,
    UpdatedAt datetime NULL, Type int NULL, TypeName nvarchar(200) NULL, Exisable int NULL, TarrifID uniqueidentifier NULL, JewelryType int NULL,
    JewelryTypeName nvarchar(200) NULL, SubItem bit NULL
);

CREATE TABLE MstItemSubGroup (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    GroupID uniqueidentifier NULL,
    CategoryName nvarchar(200) NULL,
    Inactive bit NULL,
    FLName nvarchar(200) NULL,
    Extra5 int NULL,
    Extra6 nvarchar(200) NULL,
    Category int NULL,
    Extra9 float NULL,
    Extra10 uniqueidentifier NULL,
    GrandPackUnitID uniqueidentifier NULL,
    PackUnitID uniqueidentifier NULL,
    SalesUnitID uniqueidentifier NULL,
    PurchaseUnitID uniqueidentifier NULL,
    InventoryUnitID uniqueidentifier NULL,
    MasterType int NULL,
    ValuationMethod int NULL,
    ValuationMethodName nvarchar(100) NULL,
    Quantity int NULL,
    DefaultLeadTime float NULL,
    OrderMultiple float NULL,
    RateFactor float NULL,
    RateUnitID uniqueidentifier NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    BrandID uniqueidentifier NULL,
    Extra28 int NULL,
    Extra29 nvarchar(200) NULL,
    GarmentItemType int NULL,
    ItemDescAttributeBased int NULL,
    SubItemApplicable int NULL,
    SubItemBasedOn int NULL,
    FinishAttribInBOMMatrix int NULL,
    BillOfMaterial int NULL,
    GroupImage varbinary(max) NULL,
    UpdatedAt datetime NULL, Type int NULL, TypeName nvarchar(200) NULL, Exisable int NULL, TarrifID uniqueidentifier NULL, JewelryType int NULL,
    JewelryTypeName nvarchar(200) NULL, SubItem bit NULL
);

-- Units of measure.
CREATE TABLE MstItemUnit (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(100) NOT NULL,
    Code nvarchar(50) NULL,
    Inactive bit NULL,
    DecimalPoint int NULL,
    FLName nvarchar(100) NULL,
    MasterType int NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    UpdatedAt datetime NULL
);

-- An item's attributes, extra fields, sub-detail/multi-detail applicability and warranty.
CREATE TABLE MstItemExtin (
    ItemID uniqueidentifier NOT NULL PRIMARY KEY,
    AttribID1 uniqueidentifier NULL,
    AttribID2 uniqueidentifier NULL,
    AttribID3 uniqueidentifier NULL,
    AttribID4 uniqueidentifier NULL,
    AttribID5 uniqueidentifier NULL,
    AttribID6 uniqueidentifier NULL,
    AttribID7 uniqueidentifier NULL,
    AttribID8 uniqueidentifier NULL,
    AttribID9 uniqueidentifier NULL,
    AttribID10 uniqueidentifier NULL,
    Extin1 nvarchar(500) NULL,
    Extin2 nvarchar(500) NULL,
    Extin3 nvarchar(500) NULL,
    Extin4 nvarchar(500) NULL,
    Extin5 nvarchar(500) NULL,
    Extin6 nvarchar(500) NULL,
    Extin7 nvarchar(500) NULL,
    Extin8 nvarchar(500) NULL,
    Extin9 nvarchar(500) NULL,
    Extin10 nvarchar(500) NULL,
    Extin11 nvarchar(500) NULL,
    Extin12 nvarchar(500) NULL,
    Extin13 nvarchar(500) NULL,
    Extin14 nvarchar(500) NULL,
    Extin15 nvarchar(500) NULL,
    Extin16 nvarchar(500) NULL,
    Extin17 nvarchar(500) NULL,
    Extin18 nvarchar(500) NULL,
    Extin19 nvarchar(500) NULL,
    Extin20 nvarchar(500) NULL,
    SDApplicable1 bit NULL,
    SDApplicable2 bit NULL,
    SDApplicable3 bit NULL,
    SDApplicable4 bit NULL,
    SDApplicable5 bit NULL,
    SDApplicable6 bit NULL,
    SDApplicable7 bit NULL,
    SDApplicable8 bit NULL,
    SDApplicable9 bit NULL,
    SDApplicable10 bit NULL,
    MDApplicable1 bit NULL,
    MDApplicable2 bit NULL,
    MDApplicable3 bit NULL,
    MDApplicable4 bit NULL,
    MDApplicable5 bit NULL,
    WarrantyApplicable bit NULL,
    WarrantyPeriod int NULL,
    WarrantyTypeID uniqueidentifier NULL,
    WarrantyTerms nvarchar(500) NULL,
    WarrantyServiceType int NULL,
    UpdatedAt datetime NULL
);

-- Parties an item is mapped to (PartyType: customer, vendor ...).
CREATE TABLE MstItemPartyMapping (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ItemID uniqueidentifier NOT NULL,
    MasterID uniqueidentifier NULL,
    PartyType int NULL
);
GO

USE LANRERIAData;

-- Sub-items (variants) of an item, with their own units, measures and rates.
CREATE TABLE MstItemSub (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ItemID uniqueidentifier NOT NULL,
    Name nvarchar(300) NOT NULL,
    Code nvarchar(50) NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    FLName nvarchar(300) NULL,
    Inactive bit NULL,
    Length decimal(18, 4) NULL,
    Width decimal(18, 4) NULL,
    Height decimal(18, 4) NULL,
    Volume decimal(18, 4) NULL,
    Weight decimal(18, 4) NULL,
    WeightCBM decimal(18, 4) NULL,
    PackVsStock decimal(18, 4) NULL,
    GPackVsPack decimal(18, 4) NULL,
    MappingCode nvarchar(100) NULL,
    CorrectionFactorID uniqueidentifier NULL,
    PackUnitID uniqueidentifier NULL,
    GrandPackUnitID uniqueidentifier NULL,
    SubItemBasedOnID uniqueidentifier NULL,
    SalesRate decimal(18, 4) NULL,
    PurchaseRate decimal(18, 4) NULL,
    RequiredENCode int NULL,
    ENCode nvarchar(100) NULL,
    ENCodePrefix nvarchar(20) NULL,
    ENCodeNo int NULL,
    MasterType int NULL,
    InventoryGLID uniqueidentifier NULL,
    InventorySLID uniqueidentifier NULL,
    UpdatedAt datetime NULL
);
GO


USE LANRERIAData;

-- Contact persons of a business partner.
CREATE TABLE MstBusinessPartnerCP (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    PartyID uniqueidentifier NOT NULL,
    Name nvarchar(200) NULL,
    Designation nvarchar(200) NULL,
    Address1 nvarchar(200) NULL,
    Address2 nvarchar(200) NULL,
    Address3 nvarchar(200) NULL,
    CityID uniqueidentifier NULL,
    StateID uniqueidentifier NULL,
    CountryID uniqueidentifier NULL,
    Pin nvarchar(20) NULL,
    CellNo nvarchar(50) NULL,
    PhoneNo nvarchar(50) NULL,
    Fax nvarchar(50) NULL,
    Email nvarchar(200) NULL,
    IsDefault bit NULL
);
GO

-- Cities (UnderID is the state).
CREATE TABLE MstCity (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    FLName nvarchar(200) NULL,
    Inactive bit NULL,
    MasterType int NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    UnderID uniqueidentifier NULL,
    UpdatedAt datetime NULL
);

-- Countries (ISID the country's code number).
CREATE TABLE MstCountry (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    FLName nvarchar(200) NULL,
    ISID int NULL,
    Inactive bit NULL,
    MasterType int NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL
);

-- Territories (a tree through ParentID; TerritoryType the level, StateID the state it lies in).
CREATE TABLE MstTerritory (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    ParentID uniqueidentifier NULL,
    FLName nvarchar(200) NULL,
    Inactive bit NULL,
    MasterType int NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    TerritoryType int NULL,
    StateID uniqueidentifier NULL
);

-- TDS sections (FormType the return form; the rates in percent; GLID/SLID the ledger TDS is posted to).
CREATE TABLE MstTDSSection (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    FormType int NULL,
    FormTypeName nvarchar(50) NULL,
    TDSRate float NULL,
    SurchargeRate float NULL,
    EDUCess float NULL,
    CessRate float NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    MasterType int NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    Inactive bit NULL
);

-- Trading promotions (slab incentives on sales for a period) and their slabs.
CREATE TABLE MstTradingPromotion (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    Inactive bit NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    VDate datetime NULL,
    PromotionFor int NULL,
    PeriodFrom datetime NULL,
    PeriodTo datetime NULL,
    ItemSetID uniqueidentifier NULL,
    PromotionType int NULL,
    IncentiveTerms int NULL,
    AmountType int NULL,
    QuantityType int NULL,
    MasterType int NULL,
    ConsiderReturn int NULL,
    ConsiderShortSupply int NULL,
    ReduceBillDiscount int NULL,
    SchemeItemID uniqueidentifier NULL
);

CREATE TABLE MstTradingPromotionDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    PromotionID uniqueidentifier NOT NULL,
    SNo int NULL,
    UptoAmount float NULL,
    Incentive float NULL
);

-- POS kitties (an amount per branch to promote an item over a period) and their branch amounts.
CREATE TABLE MstKitty (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Inactive bit NULL,
    Description nvarchar(500) NULL,
    FromDate datetime NULL,
    ToDate datetime NULL,
    PromotedItemID uniqueidentifier NULL,
    PostingGLID uniqueidentifier NULL,
    PostingSLID uniqueidentifier NULL,
    MasterType int NULL
);

CREATE TABLE MstKittyDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    KittyID uniqueidentifier NOT NULL,
    BranchID uniqueidentifier NULL,
    KittyAmount float NULL
);

-- Sales-target templates (the two levels targets are set at, periodicity, what they count and for whom).
CREATE TABLE MstTargetTemplate (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Level1 int NULL,
    Level2 int NULL,
    FromDate datetime NULL,
    ToDate datetime NULL,
    Periodicity int NULL,
    TargetBasedOn int NULL,
    TargetFor int NULL
);

-- Vehicles (own or a transporter's: type, capacity, purchase and sale, fitness and insurance validity).
CREATE TABLE MstVehicle (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    FLName nvarchar(200) NULL,
    Inactive bit NULL,
    MasterType int NULL,
    VehicleType int NULL,
    VehicleTypeName nvarchar(50) NULL,
    CodePrefix nvarchar(20) NULL,
    CodeNo int NULL,
    ChassisNo nvarchar(100) NULL,
    Capacity float NULL,
    ModelNo nvarchar(100) NULL,
    PurchaseDate datetime NULL,
    PurchaseAmount float NULL,
    FuelType int NULL,
    VehicleCondition int NULL,
    SoldDate datetime NULL,
    OperatorID uniqueidentifier NULL,
    TransporterID uniqueidentifier NULL,
    FitnessUpto datetime NULL,
    InsuranceUpto datetime NULL,
    OwnerType int NULL,
    VehicleCategoryID uniqueidentifier NULL,
    DeliveryPriorityID uniqueidentifier NULL
);

-- Reference banks (a bank's branch details as printed on export documents).
CREATE TABLE MstReferenceBank (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NOT NULL, Code nvarchar(50) NULL, FLName nvarchar(200) NULL,
    Branch nvarchar(200) NULL, Swift nvarchar(50) NULL, Beneficiary nvarchar(200) NULL, Inactive bit NULL, MasterType int NULL,
    CodePrefix nvarchar(20) NULL, CodeNo int NULL, AccountNo nvarchar(100) NULL, PhoneNo nvarchar(100) NULL, IFSC_RTGS nvarchar(50) NULL,
    MICRCode nvarchar(50) NULL, IntermediaryBank nvarchar(200) NULL, InterSwiftCode nvarchar(50) NULL, BankHoldingACNo nvarchar(100) NULL,
    Address nvarchar(1000) NULL
);

-- Machines (production equipment: type, asset number, capacity, condition, purchase and sale).
CREATE TABLE MstMachine (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NOT NULL, Code nvarchar(50) NULL, CodePrefix nvarchar(20) NULL, CodeNo int NULL,
    FLName nvarchar(200) NULL, Inactive bit NULL, MasterType int NULL, MachineTypeID uniqueidentifier NULL, AssetNo nvarchar(100) NULL,
    Capacity float NULL, MachineCondition int NULL, SoldDate datetime NULL, PurchaseDate datetime NULL
);

-- Specifications (of an item at an operation).
CREATE TABLE MstSpecification (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NOT NULL, Code nvarchar(50) NULL, FLName nvarchar(200) NULL, Inactive bit NULL,
    MasterType int NULL, CodePrefix nvarchar(20) NULL, CodeNo int NULL, Description nvarchar(1000) NULL, SpecificationTypeID uniqueidentifier NULL,
    ItemID uniqueidentifier NULL, OperationID uniqueidentifier NULL
);

-- Quality parameters (what a quality check measures, in which unit).
CREATE TABLE MstQualityParameter (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NOT NULL, Code nvarchar(50) NULL, Inactive bit NULL, MasterType int NULL,
    ParameterType int NULL, UnitID uniqueidentifier NULL
);

-- Slab discounts (header: what the slabs are based on, validity, the discount component, the document type).
CREATE TABLE MstSlabDiscount (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NOT NULL, Code nvarchar(50) NULL, BasedOn int NULL, EffectiveFrom datetime NULL,
    ValidUpto datetime NULL, Component int NULL, Inactive bit NULL, MasterType int NULL, DocumentType int NULL, CodePrefix nvarchar(20) NULL, CodeNo int NULL
);

-- Item main groups (a tree through ParentID).
CREATE TABLE MstItemMainGroup (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NOT NULL, Code nvarchar(50) NULL, FLName nvarchar(200) NULL,
    ParentID uniqueidentifier NULL, Inactive bit NULL, MasterType int NULL, CodePrefix nvarchar(20) NULL, CodeNo int NULL
);

-- Loyalty card types (how points are earned and redeemed, the discounts a card gives).
CREATE TABLE MstCardType (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NOT NULL, PointSystem int NULL, PointsRound int NULL, PerAmountFlat float NULL,
    PointsEarnFlat float NULL, RedeemAmount float NULL, PerPoints float NULL, CardDiscount float NULL, BirthSpecialDiscount float NULL,
    MasterType int NULL, Code nvarchar(50) NULL, CodePrefix nvarchar(20) NULL, CodeNo int NULL, AnniversarySpecialDiscount float NULL,
    Inactive bit NULL, ValidUpto datetime NULL, ItemWiseCardDiscount int NULL, ItemSetID uniqueidentifier NULL
);

-- POS counters (store, machine, defaults for customer and brand, discount limit, printing, foot-fall counting).
CREATE TABLE MstCounter (
    ID uniqueidentifier NOT NULL PRIMARY KEY, StoreID uniqueidentifier NULL, Inactive bit NULL, Name nvarchar(200) NOT NULL,
    MachineNo nvarchar(100) NULL, DivisionID uniqueidentifier NULL, Preferences nvarchar(500) NULL, DefaultCustomerID uniqueidentifier NULL,
    DefaultBrandID uniqueidentifier NULL, LookupLength int NULL, MaxDiscount float NULL, CollectionBy int NULL, PartyID uniqueidentifier NULL,
    Exchange int NULL, PrintCopies float NULL, PrintFormat int NULL, MasterType int NULL, Code nvarchar(50) NULL, CodePrefix nvarchar(20) NULL,
    CodeNo int NULL, Salesman int NULL, FootFallStartTime datetime NULL, IntervalMinutes float NULL
);

-- The tenders a POS counter accepts (with the value range and order).
CREATE TABLE MstCounterTender (
    ID uniqueidentifier NULL, CounterID uniqueidentifier NOT NULL, TenderID uniqueidentifier NULL, MinValue float NULL, MaxValue float NULL, Seq int NULL
);

-- Item UPCs (an item's attribute combination with its code and barcode; GenerateEANCode numbers BarcodeNo per prefix).
CREATE TABLE MstItemUPC (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Code nvarchar(100) NULL, Name nvarchar(300) NULL, ItemID uniqueidentifier NULL,
    Attribute1ID uniqueidentifier NULL,
    Attribute2ID uniqueidentifier NULL,
    Attribute3ID uniqueidentifier NULL,
    Attribute4ID uniqueidentifier NULL,
    Attribute5ID uniqueidentifier NULL,
    Attribute6ID uniqueidentifier NULL,
    Attribute7ID uniqueidentifier NULL,
    Attribute8ID uniqueidentifier NULL,
    Attribute9ID uniqueidentifier NULL,
    Attribute10ID uniqueidentifier NULL,
    Inactive bit NULL, CorrectionFactorID uniqueidentifier NULL, CodePrefix nvarchar(20) NULL, CodeNo int NULL, MasterType int NULL,
    SubItemID uniqueidentifier NULL,
    MultiDet1Name nvarchar(200) NULL,
    MultiDet2Name nvarchar(200) NULL,
    MultiDet3Name nvarchar(200) NULL,
    MultiDet4Name nvarchar(200) NULL,
    MultiDet5Name nvarchar(200) NULL,
    MultiDet1ID uniqueidentifier NULL,
    MultiDet2ID uniqueidentifier NULL,
    MultiDet3ID uniqueidentifier NULL,
    MultiDet4ID uniqueidentifier NULL,
    MultiDet5ID uniqueidentifier NULL,
    MarketPlaceCode nvarchar(100) NULL, BarcodePrefix nvarchar(20) NULL, BarcodeNo int NULL, GenerateBarcode int NULL, Barcode nvarchar(100) NULL,
    UpdatedAt datetime NULL, AttribID1 uniqueidentifier NULL, AttribID2 uniqueidentifier NULL, AttribID3 uniqueidentifier NULL, AttribID4 uniqueidentifier NULL, AttribID5 uniqueidentifier NULL,
    AttribID6 uniqueidentifier NULL, AttribID7 uniqueidentifier NULL, AttribID8 uniqueidentifier NULL, AttribID9 uniqueidentifier NULL, AttribID10 uniqueidentifier NULL
);

-- Unit conversions (Unit1 = ConvFactor x Unit2).
CREATE TABLE MstItemUnitConversion (
    ID uniqueidentifier NULL, Unit1ID uniqueidentifier NULL, Unit2ID uniqueidentifier NULL, ConvFactor float NULL
);

-- The voucher types an item may not be used in.
CREATE TABLE MstInactiveItem (
    ItemID uniqueidentifier NOT NULL, VType int NOT NULL
);

-- POS campaigns (promotions run over dates, times and days) and their rows.
CREATE TABLE MstCampaign (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NOT NULL, Code nvarchar(50) NULL, Inactive bit NULL, FromDate datetime NULL,
    ToDate datetime NULL, FromTime datetime NULL, ToTime datetime NULL, MarkDown int NULL, PromotionPriority int NULL, DaysOn nvarchar(100) NULL,
    MasterType int NULL, CodePrefix nvarchar(20) NULL, CodeNo int NULL, Description nvarchar(1000) NULL, Dated datetime NULL,
    CardTypeApplicable int NULL, CampaignType int NULL
);
CREATE TABLE MstCampaignDetail (
    ID uniqueidentifier NULL, CampaignID uniqueidentifier NOT NULL, PromotionItemID uniqueidentifier NULL, PromotionID uniqueidentifier NULL,
    DiscountedItemID uniqueidentifier NULL, SNo int NULL
);

-- Distribution lists for mail and SMS (members packed in Detail).
CREATE TABLE MstDistributionList (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Description nvarchar(500) NULL, Detail nvarchar(max) NULL
);

-- Quality parameter templates (one row per parameter).
CREATE TABLE MstQualityParameterTemplate (
    ID uniqueidentifier NOT NULL, Name nvarchar(200) NOT NULL, Code nvarchar(50) NULL, Inactive bit NULL, MasterType int NULL, ParameterID uniqueidentifier NULL
);

-- An item's quality checks.
CREATE TABLE MstItemQualityParameter (
    ID uniqueidentifier NOT NULL PRIMARY KEY, ItemID uniqueidentifier NOT NULL, Description nvarchar(500) NULL, MinValue nvarchar(100) NULL,
    MaxValue nvarchar(100) NULL, SNo int NULL
);

-- Ledger attributes (the values of the attribute masters a ledger may carry, by sequence).
CREATE TABLE MstLedgerAttribute (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NOT NULL, Sequence int NULL, MasterType int NULL, GroupID uniqueidentifier NULL,
    Code nvarchar(50) NULL, FLName nvarchar(200) NULL, Inactive bit NULL, CodePrefix nvarchar(20) NULL, CodeNo int NULL, AttributeMasterType int NULL,
    DivisionID uniqueidentifier NULL,
    UpdatedAt datetime NULL, GLID uniqueidentifier NULL, DocumentType int NULL
);

-- Item attributes (the values of the item attribute masters, by sequence; a value may sit under a parent value).
CREATE TABLE MstItemAttribute (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NOT NULL, Sequence int NULL, MasterType int NULL, GroupID uniqueidentifier NULL,
    ItemID uniqueidentifier NULL, Code nvarchar(50) NULL, FLName nvarchar(200) NULL, Inactive bit NULL, CodePrefix nvarchar(20) NULL, CodeNo int NULL,
    AttributeMasterType int NULL, UnderParentID uniqueidentifier NULL,
    UpdatedAt datetime NULL, DocumentType int NULL
);

-- Branch user-defined fields (by sequence).
CREATE TABLE MstBranchUDF (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NOT NULL, Sequence int NULL, MasterType int NULL, Code nvarchar(50) NULL,
    FLName nvarchar(200) NULL, Inactive bit NULL, CodePrefix nvarchar(20) NULL, CodeNo int NULL
);

-- Periods a loyalty card type earns nothing in.
CREATE TABLE MstPOSCardExclusionPeriod (
    ID uniqueidentifier NOT NULL PRIMARY KEY, CardTypeID uniqueidentifier NOT NULL, FromPeriod datetime NULL, ToPeriod datetime NULL
);

-- Cartons booked for a party.
CREATE TABLE MstPartyWiseCarton (
    ID uniqueidentifier NOT NULL PRIMARY KEY, PartyID uniqueidentifier NULL, Carton nvarchar(200) NULL, VDate datetime NULL, MasterType int NULL
);

-- Salesman or agent (SalesmanAgent says which) of a party (or sub-party) for a brand.
CREATE TABLE MapPartyBrandSalesman (
    PartyID uniqueidentifier NULL, BrandID uniqueidentifier NULL, SalesmanAgentID uniqueidentifier NULL, SalesmanAgent int NULL
);

-- Delivery address of a party for a brand.
CREATE TABLE MapPartyBrandDeliveryAddress (
    ID uniqueidentifier NOT NULL PRIMARY KEY, PartyID uniqueidentifier NULL, BrandID uniqueidentifier NULL, DeliveryAddress nvarchar(1000) NULL
);

-- Minimum and re-order stock levels of an item (and sub-item) per branch or warehouse (MapMasterID).
CREATE TABLE MapItemStockLevel (
    ItemID uniqueidentifier NULL, MapMasterID uniqueidentifier NULL, MinimumLevel float NULL, ReOrderLevel float NULL, Extra4 int NULL,
    Extra5 nvarchar(100) NULL, SubItemID uniqueidentifier NULL
);

-- GL mapping of items (per branch or other master, by mapping type): the GL/SL sales or purchases post to, and for returns;
-- rows without item and master are the default ledgers (LANRERIADefaultLedger), by division when the setup says so.
CREATE TABLE MapItemGL (
    ItemID uniqueidentifier NULL, MapMasterID uniqueidentifier NULL, GLID uniqueidentifier NULL, SLID uniqueidentifier NULL,
    ReturnGLID uniqueidentifier NULL, ReturnSLID uniqueidentifier NULL, Type int NULL, TypeName nvarchar(100) NULL,
    DivisionID uniqueidentifier NULL
);

-- Key ratios (named calculations over ledger balances).
CREATE TABLE MstKeyRatio (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NOT NULL, Alias nvarchar(200) NULL, KeyRatioTypeID uniqueidentifier NULL,
    Calculation nvarchar(max) NULL, MasterType int NULL
);

-- Free-bee promotions (buy items, get items free) and their item rows.
CREATE TABLE MstFreeBeePromotion (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Description nvarchar(500) NULL, Inactive int NULL, MasterType int NULL, EffectiveFrom datetime NULL,
    ValidUpTo datetime NULL, PartyCategorySpecific int NULL, PriceCategorySpecific int NULL, BranchSpecific int NULL, PromotionType int NULL,
    PromotionQty float NULL, PartySpecific int NULL
);
CREATE TABLE MstFreeBeePromotionDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY, PromotionID uniqueidentifier NOT NULL, MasterType int NULL, DetailType int NULL, ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL, Attribute1ID uniqueidentifier NULL, Attribute2ID uniqueidentifier NULL, Attribute3ID uniqueidentifier NULL,
    Attribute4ID uniqueidentifier NULL, Attribute5ID uniqueidentifier NULL, Attribute6ID uniqueidentifier NULL, Attribute7ID uniqueidentifier NULL,
    Attribute8ID uniqueidentifier NULL, Attribute9ID uniqueidentifier NULL, Attribute10ID uniqueidentifier NULL, UnitID uniqueidentifier NULL, Qty float NULL
);

-- Documents kept as drafts (the document as JSON).
CREATE TABLE EtVoucherDraft (
    ID uniqueidentifier NOT NULL PRIMARY KEY, VType int NULL, Description nvarchar(500) NULL, DraftJSON nvarchar(max) NULL, CreatedAt datetime NULL
);

-- Tax codes of an HSN code (MstCommon row) from a date, with the cess rate.
CREATE TABLE MstHSNCodeDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY, HSNID uniqueidentifier NOT NULL, TaxCodeID uniqueidentifier NULL, CessRate float NULL, EffectiveFrom datetime NULL
);

-- POS promotion items (the item set a promotion offers on).
CREATE TABLE POSMstPromotionItem (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NOT NULL, SelectedItem int NULL, SelectedItemName nvarchar(100) NULL, ItemID uniqueidentifier NULL,
    Qty float NULL, MasterType int NULL, Code nvarchar(50) NULL, CodePrefix nvarchar(20) NULL, CodeNo int NULL, Value1 float NULL, Value2 float NULL, Value3 float NULL,
    CampaignID uniqueidentifier NULL, ParentID uniqueidentifier NULL
);

-- A machine's maintenance plans and how often they run.
CREATE TABLE MstMachineMaintenancePlan (
    ID uniqueidentifier NOT NULL PRIMARY KEY, MachineID uniqueidentifier NOT NULL, PlanID uniqueidentifier NULL, Frequency int NULL
);

-- The specification fields an operation asks for, and how one field's value shows or hides another.
CREATE TABLE MstOperationSpecification (
    ID uniqueidentifier NOT NULL PRIMARY KEY, OperationID uniqueidentifier NOT NULL, GroupName nvarchar(200) NULL, Description nvarchar(500) NULL,
    Name nvarchar(200) NULL, SNo int NULL, InputType int NULL, MaxLength int NULL, DecimalPoints int NULL, ListType int NULL, ComboItems nvarchar(max) NULL,
    ColSpan int NULL
);
CREATE TABLE MstOperationSpecificationDependancy (
    ID uniqueidentifier NOT NULL PRIMARY KEY, ParentCombo nvarchar(200) NULL, Value nvarchar(200) NULL, ChildControl nvarchar(200) NULL, ControlState int NULL,
    OperationID uniqueidentifier NOT NULL
);

-- Standard operating guidelines (one row per activity, in order).
CREATE TABLE MstStandardOperatingGuideline (
    ID uniqueidentifier NOT NULL PRIMARY KEY, GuidelineID uniqueidentifier NOT NULL, MasterType int NULL, Name nvarchar(200) NULL, Code nvarchar(50) NULL,
    ActivityID uniqueidentifier NULL, SNo int NULL, Inactive bit NULL
);

-- Finished-production process flows: output rows per flow and the input rows each output consumes.
CREATE TABLE MstFinProdProcessFlow (
    FlowID uniqueidentifier NOT NULL, OutputID uniqueidentifier NULL, ItemID uniqueidentifier NULL, SubItemID uniqueidentifier NULL, OperationID uniqueidentifier NULL,
    OutputItemID uniqueidentifier NULL, OutputSubItemID uniqueidentifier NULL, UnitID uniqueidentifier NULL, Qty float NULL, Remark nvarchar(500) NULL, SNo int NULL,
    EffectiveFrom datetime NULL
);
CREATE TABLE MstFinProdProcessFlowInput (
    ID uniqueidentifier NOT NULL PRIMARY KEY, FlowID uniqueidentifier NOT NULL, OutputID uniqueidentifier NULL, ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL, UnitID uniqueidentifier NULL, ProcurementType int NULL, UnitQty float NULL, Qty float NULL, Remark nvarchar(500) NULL
);

-- Allocation of ledgers' indirect cost over the values of a GL attribute (AttributeIndex).
CREATE TABLE MstIndirectCostAllocation (
    ID uniqueidentifier NOT NULL PRIMARY KEY, AttributeIndex int NOT NULL, LedgerID uniqueidentifier NULL, AttributeID uniqueidentifier NULL, Percentage float NULL
);

-- Mark-up / mark-down sheets (new sales rates for items in a branch) and their rows.
CREATE TABLE MstMarkUpMarkDown (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NULL, Inactive bit NULL, MasterType int NULL, Code nvarchar(50) NULL, CodePrefix nvarchar(20) NULL,
    CodeNo int NULL, VDate datetime NULL, BranchID uniqueidentifier NULL, DivisionID uniqueidentifier NULL, ValidFrom datetime NULL, ValidUpto datetime NULL,
    BrandID uniqueidentifier NULL
);
CREATE TABLE MstMarkUpMarkDownDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY, MasterID uniqueidentifier NOT NULL, ItemID uniqueidentifier NULL, SubItemID uniqueidentifier NULL,
    UPCID uniqueidentifier NULL, SalesRate float NULL, Defective int NULL, Remark nvarchar(500) NULL, IDMark1 nvarchar(200) NULL
);

USE LANRERIAData;

-- Tender lines of a bill (cash, card, gift voucher, credit note ...): one row per tender, one per card for gift
-- vouchers; amounts in base currency, AmountFC/ConvRate as the tender's own currency gave them.
CREATE TABLE EtBillFileTenderDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    TenderID uniqueidentifier NULL,
    Taken decimal(18, 4) NULL,
    Given decimal(18, 4) NULL,
    BankID uniqueidentifier NULL,
    CurrencyID uniqueidentifier NULL,
    AmountFC decimal(18, 4) NULL,
    ConvRate decimal(18, 6) NULL,
    TenderDate datetime NULL,
    CardType int NULL,
    CrediNoteID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    VType int NULL,
    CardNo nvarchar(100) NULL,
    ChequeNo nvarchar(100) NULL,
    NameOnCard nvarchar(200) NULL,
    ApprovalCode nvarchar(100) NULL,
    TransID nvarchar(100) NULL
);

-- Raw material requisition of a production order: one row per raw material of an order line (OrderItemID).
CREATE TABLE EtProductionOrderDetailRMRequisition (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    OrderID uniqueidentifier NOT NULL,
    OrderItemID uniqueidentifier NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    UPCID uniqueidentifier NULL,
    Qty decimal(18, 4) NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    VType int NULL,
    UnitID uniqueidentifier NULL,
    FinItemID uniqueidentifier NULL,
    ParentQty decimal(18, 4) NULL,
    AlternateItemForID uniqueidentifier NULL,
    SubDetAttribID1 uniqueidentifier NULL, SubDetAttribID2 uniqueidentifier NULL, SubDetAttribID3 uniqueidentifier NULL,
    SubDetAttribID4 uniqueidentifier NULL, SubDetAttribID5 uniqueidentifier NULL, SubDetAttribID6 uniqueidentifier NULL,
    SubDetAttribID7 uniqueidentifier NULL, SubDetAttribID8 uniqueidentifier NULL, SubDetAttribID9 uniqueidentifier NULL,
    SubDetAttribID10 uniqueidentifier NULL
);

-- Bills of material: one row per line (Type: BOMType; the finished item's own row, raw materials, by-products),
-- all under the master (MasterItemID) of its MasterType; garment BOM lines add the finish attribute-wise sub-items,
-- size-wise quantities and size-wise overheads.
CREATE TABLE MstItemBillOfMaterial (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterItemID uniqueidentifier NOT NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    Quantity decimal(18, 4) NULL,
    CostAllocation decimal(18, 4) NULL,
    Type int NULL,
    TypeName nvarchar(100) NULL,
    Description nvarchar(500) NULL,
    MasterType int NULL,
    UPCID uniqueidentifier NULL,
    SubDetAttribID1 uniqueidentifier NULL, SubDetAttribID2 uniqueidentifier NULL, SubDetAttribID3 uniqueidentifier NULL,
    SubDetAttribID4 uniqueidentifier NULL, SubDetAttribID5 uniqueidentifier NULL, SubDetAttribID6 uniqueidentifier NULL,
    SubDetAttribID7 uniqueidentifier NULL, SubDetAttribID8 uniqueidentifier NULL, SubDetAttribID9 uniqueidentifier NULL,
    SubDetAttribID10 uniqueidentifier NULL,
    AlternateUnitConversionFactor decimal(18, 6) NULL,
    UnitID uniqueidentifier NULL,
    Remark nvarchar(500) NULL,
    LeadDays int NULL,
    MadeIn int NULL,
    GarBOMExtraPer decimal(18, 4) NULL,
    BOMPurchaseType int NULL,
    RMRate decimal(18, 4) NULL,
    ProcessID uniqueidentifier NULL,
    ProcessRate decimal(18, 4) NULL,
    ProcessValue decimal(18, 4) NULL,
    ComponentID uniqueidentifier NULL,
    OperationID uniqueidentifier NULL,
    AlternateItemForID uniqueidentifier NULL,
    JobID uniqueidentifier NULL,
    EffectiveFrom datetime NULL,
    GarQtyAvg decimal(18, 4) NULL,
    FixCostPerUnit decimal(18, 4) NULL,
    Sequence int NULL,
    LabourApplicationID uniqueidentifier NULL,
    FromProcessPercent decimal(18, 4) NULL,
    ToProcessID uniqueidentifier NULL,
    ToProcessPercent decimal(18, 4) NULL,
    ApprovalStatus int NULL
);

CREATE TABLE MstItemBillOfMaterialDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    FinItemID uniqueidentifier NULL,
    DetailID uniqueidentifier NOT NULL,
    FinishMDAttribute1ID uniqueidentifier NULL,
    FinishMDAttribute2ID uniqueidentifier NULL,
    RMSubItemID uniqueidentifier NULL,
    MasterItemID uniqueidentifier NOT NULL
);

CREATE TABLE MstItemBillOfMaterialSizeQty (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterItemID uniqueidentifier NOT NULL,
    DetailID uniqueidentifier NOT NULL,
    FinItemID uniqueidentifier NULL,
    ItemID uniqueidentifier NULL,
    SizeID uniqueidentifier NULL,
    Qty decimal(18, 4) NULL
);

CREATE TABLE MstItemBillOfMaterialOverhead (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterItemID uniqueidentifier NOT NULL,
    FinItemID uniqueidentifier NULL,
    SizeID uniqueidentifier NULL,
    OverheadPercentageOnRMCost decimal(18, 4) NULL,
    FixCostPerUnit decimal(18, 4) NULL
);

-- Slab discount rows: per item of the slab discount master (MasterID), each slab's range and discount, numbered from 1.
CREATE TABLE MstSlabDiscountDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterID uniqueidentifier NOT NULL,
    ItemID uniqueidentifier NULL,
    SlabFrom decimal(18, 4) NULL,
    SlabTo decimal(18, 4) NULL,
    Discount decimal(18, 4) NULL,
    SlabNo int NULL
);

-- Tender-side records of a bill (written with its tender lines): the card terminal's result, wallet (MobiKwik) and
-- consumer-finance (Bajaj) transactions, prepaid card / gift voucher, credit note and loyalty point movements
-- (DebitCredit: LANRERIADebitCreditMode), and order advances adjusted at the counter.
CREATE TABLE EtCreditCardPineLab (
    ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NOT NULL, VDate datetime NULL, BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL, VType int NULL, TransID nvarchar(100) NULL, ApprovalCode nvarchar(100) NULL,
    HostResponse nvarchar(500) NULL, CardNo nvarchar(100) NULL, CardHolder nvarchar(200) NULL, CardType nvarchar(100) NULL,
    MerchantID nvarchar(100) NULL, RRNo nvarchar(100) NULL, Amount decimal(18, 4) NULL, TerminalID nvarchar(100) NULL
);

CREATE TABLE EtMobiKwikTransaction (
    ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NOT NULL, VDate datetime NULL, CombinedVNo nvarchar(100) NULL,
    BranchID uniqueidentifier NULL, DivisionID uniqueidentifier NULL, PartyID uniqueidentifier NULL, VType int NULL,
    EmailOrCell nvarchar(200) NULL, DebitCredit int NULL, Amount decimal(18, 4) NULL, OTP nvarchar(50) NULL
);

CREATE TABLE EtBajajFinTransaction (
    ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NOT NULL, VDate datetime NULL, BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL, PartyID uniqueidentifier NULL, VType int NULL, DONo nvarchar(100) NULL, OTP nvarchar(50) NULL,
    DealID nvarchar(100) NULL, CustomerName nvarchar(200) NULL, ApprovedAmount decimal(18, 4) NULL, SchemeID nvarchar(100) NULL,
    Make nvarchar(200) NULL, AssetModel nvarchar(200) NULL, Tenure nvarchar(50) NULL, LoanAmount decimal(18, 4) NULL,
    AdvanceEMI decimal(18, 4) NULL, Preferred_Card_Acceptance nvarchar(50) NULL, Preferred_Card_Limit decimal(18, 4) NULL,
    Preferred_Card_Charges decimal(18, 4) NULL, EMI_Card_Acceptance nvarchar(50) NULL, EMI_Card_Limit decimal(18, 4) NULL,
    Invoice_Amount decimal(18, 4) NULL, Email_Id nvarchar(200) NULL, MobileNo nvarchar(50) NULL,
    Customer_Down_Payment decimal(18, 4) NULL, Subvention decimal(18, 4) NULL, MFRSubvention decimal(18, 4) NULL,
    Margin_Money decimal(18, 4) NULL, Gross_Loan_Amount decimal(18, 4) NULL, Net_Loan_Amount decimal(18, 4) NULL,
    Processing_Fees decimal(18, 4) NULL, CoBrand_Card_Charges decimal(18, 4) NULL, Price_Of_Product decimal(18, 4) NULL,
    SerialNo nvarchar(100) NULL
);

CREATE TABLE POSEtPrepaidCardTransaction (
    ID uniqueidentifier NOT NULL PRIMARY KEY, CardNo nvarchar(100) NOT NULL, DebitCredit int NULL, Amount decimal(18, 4) NULL,
    VDate datetime NULL, CombinedVNo nvarchar(100) NULL, VID uniqueidentifier NULL, PartyID uniqueidentifier NULL,
    CardCategory int NULL, ValidFrom datetime NULL, ValidUpto datetime NULL
);

CREATE TABLE POSEtCreditNoteTransaction (
    ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL, CombinedVNo nvarchar(100) NULL, VID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL, DebitCredit int NULL, Amount decimal(18, 4) NULL, CreditNoteID uniqueidentifier NULL
);

CREATE TABLE POSEtLoyaltyPointsTransaction (
    ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL, VDate datetime NULL, VType int NULL,
    CombinedVNo nvarchar(100) NULL, BillAmount decimal(18, 4) NULL, DebitCredit int NULL, Points decimal(18, 4) NULL,
    CardTypeID uniqueidentifier NULL, PartyID uniqueidentifier NULL
);

CREATE TABLE POSEtOrderAdvance (
    ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL, BranchID uniqueidentifier NULL, CounterID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL, VType int NULL, PartyID uniqueidentifier NULL, VDate datetime NULL, Amount decimal(18, 4) NULL,
    DebitCredit int NULL, CombinedVNo nvarchar(100) NULL, OrderID uniqueidentifier NULL
);

-- The end customer of a document sold through a party (online orders): one row per document.
CREATE TABLE EtOnlineCustomerInfo (
    VID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(200) NULL, Address1 nvarchar(500) NULL, Address2 nvarchar(500) NULL,
    Address3 nvarchar(500) NULL, City nvarchar(200) NULL, StateID uniqueidentifier NULL, PIN nvarchar(50) NULL,
    Phone nvarchar(100) NULL, Email nvarchar(200) NULL
);

-- A party's secondary stock (what the documents sold to it moved, by serial/IMEI): RITag 0 = in, else out.
CREATE TABLE EtSecondaryStock (
    ID uniqueidentifier NOT NULL PRIMARY KEY, BranchID uniqueidentifier NULL, DivisionID uniqueidentifier NULL, VID uniqueidentifier NULL,
    VDate datetime NULL, CombinedVNo nvarchar(100) NULL, VType int NULL, PartyID uniqueidentifier NULL, SubPartyID uniqueidentifier NULL,
    RITag int NULL, ItemID uniqueidentifier NULL, SubItemID uniqueidentifier NULL, Qty decimal(18, 4) NULL,
    IMEI1 nvarchar(100) NULL, IMEI2 nvarchar(100) NULL, IMEI3 nvarchar(100) NULL, IMEI4 nvarchar(100) NULL, IMEI5 nvarchar(100) NULL
);

-- What a document owes its transporter: one row per document (quantities, charges and how they were rated).
CREATE TABLE EtTransportationPayable (
    ID uniqueidentifier NOT NULL PRIMARY KEY, CombinedVNo nvarchar(100) NULL, VDate datetime NULL, VID uniqueidentifier NOT NULL,
    VType int NULL, BranchID uniqueidentifier NULL, TransporterID uniqueidentifier NULL, Vehicle nvarchar(100) NULL,
    PartyStateName nvarchar(200) NULL, AccountStateName nvarchar(200) NULL, DocQty decimal(18, 4) NULL, PackQty decimal(18, 4) NULL,
    GPackQty decimal(18, 4) NULL, TransportCharges decimal(18, 4) NULL, RateType decimal(18, 4) NULL, NoOfBoxesPackets decimal(18, 4) NULL,
    PartyID uniqueidentifier NULL, SubPartyID uniqueidentifier NULL, TransportationChargesType int NULL, DivisionID uniqueidentifier NULL,
    Amount decimal(18, 4) NULL, DestinationID uniqueidentifier NULL
);

-- POS footfall: visitors counted at a store in a time window, by category.
CREATE TABLE POSEtFootFall (
    ID uniqueidentifier NOT NULL PRIMARY KEY, StoreID uniqueidentifier NULL, FromTime datetime NULL, ToTime datetime NULL,
    Numbers int NULL, Category int NULL
);

-- Loyalty card slabs (point system Slab): per card type, the points earned per amount within each amount range.
CREATE TABLE MstCardTypeDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY, CardTypeID uniqueidentifier NOT NULL, FromAmount decimal(18, 4) NULL,
    ToAmount decimal(18, 4) NULL, PerAmount decimal(18, 4) NULL, PointsEarn decimal(18, 4) NULL
);

-- Item property correction rates: from a date, the rate of each correction factor.
CREATE TABLE MstItemPropertyCorrectionRate (
    ID uniqueidentifier NOT NULL PRIMARY KEY, EffectiveFrom datetime NULL, CorrectionFactorID uniqueidentifier NULL, Rate decimal(18, 4) NULL
);

-- Last rates used per branch and item (and party, where the document setup keeps them party-wise), with the line's
-- charge and discount percentages: one row per branch/item/sub-item[/party] and document type.
CREATE TABLE MstRateTransaction (
    ID uniqueidentifier NOT NULL PRIMARY KEY, VType int NULL, BranchID uniqueidentifier NULL, PartyID uniqueidentifier NULL,
    ItemID uniqueidentifier NULL, SubItemID uniqueidentifier NULL, Rate decimal(18, 4) NULL, MRP decimal(18, 4) NULL,
    Misc1 decimal(18, 4) NULL, Misc2 decimal(18, 4) NULL, Misc3 decimal(18, 4) NULL, Misc4 decimal(18, 4) NULL, Misc5 decimal(18, 4) NULL,
    Misc6 decimal(18, 4) NULL, Misc7 decimal(18, 4) NULL, Misc8 decimal(18, 4) NULL, Misc9 decimal(18, 4) NULL, Misc10 decimal(18, 4) NULL,
    Disc1 decimal(18, 4) NULL, Disc2 decimal(18, 4) NULL, PromDisc1 decimal(18, 4) NULL, CardDiscount decimal(18, 4) NULL,
    CurrencyID uniqueidentifier NULL, ReceiptIssue int NULL
);

-- Attribute set-up: the caption each attribute slot (DocumentType: LANRERIADocumentBased.ItemAttrib1-10, ...) takes,
-- per item group (GroupID) and menu type (Type), in its Sequence; also a document's UDFs (Type the document, per
-- DivisionID) and master UDFs. ParentID: the list a value is picked from (LANRERIAMasterListType).
CREATE TABLE ConAttributeConfig (
    ID uniqueidentifier NOT NULL PRIMARY KEY, Type int NULL, GroupID uniqueidentifier NULL, DocumentType int NULL,
    Sequence int NULL, AttribCaption nvarchar(200) NULL, DependOn int NULL, DependOnName nvarchar(100) NULL, ApplicableFor int NULL,
    DocumentTypeName nvarchar(100) NULL, FieldType int NULL, AskInDoc int NULL, ApplicableInChild int NULL, AllowBlank int NULL,
    Length float NULL, DivisionID uniqueidentifier NULL, Axis int NULL, OptionForMatrix int NULL, PartOfUPC int NULL,
    ControlWidth int NULL, ParentID int NULL
);

-- Tax codes of an item for a branch/party/... (MapMasterID, Type: what the mapping is for), by form of sale.
CREATE TABLE MapTaxCodeItemBranch (
    ID uniqueidentifier NOT NULL PRIMARY KEY, ItemID uniqueidentifier NULL, MapMasterID uniqueidentifier NULL,
    TaxCodeIDVAT uniqueidentifier NULL, TaxCodeIDCST uniqueidentifier NULL, Type int NULL, TypeName nvarchar(100) NULL,
    TaxCodeIDVATWithForm uniqueidentifier NULL, TaxCodeIDCSTWithForm uniqueidentifier NULL, TaxCodeIBTLocalID uniqueidentifier NULL,
    TaxCodeIBTCentralID uniqueidentifier NULL, TaxCodeImportExportID uniqueidentifier NULL, EffectiveDate datetime NULL
);

-- A finance document's employee and ledger attributes (one row per document).
CREATE TABLE EtFinanceDocumentExtin (
    VID uniqueidentifier NOT NULL PRIMARY KEY, VType int NULL, BranchID uniqueidentifier NULL, DivisionID uniqueidentifier NULL,
    VDate datetime NULL, EmpID uniqueidentifier NULL,
    GLAttribID1 uniqueidentifier NULL, GLAttribID2 uniqueidentifier NULL, GLAttribID3 uniqueidentifier NULL, GLAttribID4 uniqueidentifier NULL,
    GLAttribID5 uniqueidentifier NULL, GLAttribID6 uniqueidentifier NULL, GLAttribID7 uniqueidentifier NULL, GLAttribID8 uniqueidentifier NULL,
    GLAttribID9 uniqueidentifier NULL, GLAttribID10 uniqueidentifier NULL
);

-- Raw materials (RawFinish 0) and finished goods (1) of a document line (DetailID), in serial order.
CREATE TABLE EtOrderFileItemsRMFinishDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NOT NULL, DetailID uniqueidentifier NOT NULL,
    DivisionID uniqueidentifier NULL, BranchID uniqueidentifier NULL, SNo int NULL, ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL, GPQty decimal(18, 4) NULL, PackQty decimal(18, 4) NULL, Rate decimal(18, 4) NULL,
    ItemValue decimal(18, 4) NULL, RawFinish int NULL, DocQty decimal(18, 4) NULL, GPackUnitID uniqueidentifier NULL,
    ItemUDF1 nvarchar(500) NULL, ItemUDF2 nvarchar(500) NULL, ItemUDF3 nvarchar(500) NULL, ItemUDF4 nvarchar(500) NULL,
    ItemUDF5 nvarchar(500) NULL, ItemUDF6 nvarchar(500) NULL, ItemUDF7 nvarchar(500) NULL, ItemUDF8 nvarchar(500) NULL,
    ItemUDF9 nvarchar(500) NULL, ItemUDF10 nvarchar(500) NULL, PackUnitID uniqueidentifier NULL, PrintName nvarchar(500) NULL,
    Remark nvarchar(500) NULL,
    SubDetAttribID1 uniqueidentifier NULL, SubDetAttribID2 uniqueidentifier NULL, SubDetAttribID3 uniqueidentifier NULL,
    SubDetAttribID4 uniqueidentifier NULL, SubDetAttribID5 uniqueidentifier NULL, SubDetAttribID6 uniqueidentifier NULL,
    SubDetAttribID7 uniqueidentifier NULL, SubDetAttribID8 uniqueidentifier NULL, SubDetAttribID9 uniqueidentifier NULL,
    SubDetAttribID10 uniqueidentifier NULL, UnitID uniqueidentifier NULL, VType int NULL, IssueDetailID uniqueidentifier NULL
);

-- Child parts a production order must make in house (document setup GenerateChildPartProductionReq): per raw
-- material line, the sales order and production order it comes from and the quantity it needs.
CREATE TABLE EtChildPartProductionProcess (
    ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL, VType int NULL, SaleOrderID uniqueidentifier NULL,
    SaleOrderItemID uniqueidentifier NULL, SaleOrderNo nvarchar(100) NULL, SaleOrderDate datetime NULL,
    ProductionOrderID uniqueidentifier NULL, ProductionOrderItemID uniqueidentifier NULL, ProductionOrderNo nvarchar(100) NULL,
    ProductionOrderDate datetime NULL, PartyID uniqueidentifier NULL, FinItemID uniqueidentifier NULL, FinSubItemID uniqueidentifier NULL,
    ParentQty decimal(18, 4) NULL, ItemID uniqueidentifier NULL, SubItemID uniqueidentifier NULL, Qty decimal(18, 4) NULL,
    ParentUnitID uniqueidentifier NULL, UnitID uniqueidentifier NULL
);

-- Daily sales limits from a date.
CREATE TABLE MstPartyDailySalesLimit (
    ID uniqueidentifier NOT NULL PRIMARY KEY, EffectiveFrom datetime NULL, PartyID uniqueidentifier NULL, Sales decimal(18, 4) NULL
);

