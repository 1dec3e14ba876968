-- Data service: the company's tables that its operations keep (locked periods and contacts in the company database,
-- the rest in the company's data database).
USE LANRERIACompany;

-- Locked accounting periods of a division: no voucher may be dated inside one.
CREATE TABLE CompLockPeriod (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NOT NULL,
    PeriodFrom datetime NOT NULL,
    PeriodTo datetime NOT NULL
);

-- Generic contacts (address book for mail and SMS).
CREATE TABLE ConEmailIDs (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    EmailID nvarchar(200) NULL,
    MobileNo nvarchar(50) NULL
);

-- The kinds of right a user group is given on a menu object (PermissionMaster.PermissionTypeID: view, new, modify ...).
CREATE TABLE PermissionTypeMaster (
    ID int NOT NULL PRIMARY KEY,
    Name nvarchar(100) NOT NULL
);

-- Masters merged into another (the old one's uses moved to the new one and the old one deleted).
CREATE TABLE LogMerge (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterType int NULL,
    OldID uniqueidentifier NULL,
    OldName nvarchar(500) NULL,
    NewID uniqueidentifier NULL,
    NewName nvarchar(500) NULL,
    MergedOn datetime NULL
);
GO

USE LANRERIAData;

-- Mobile-phone production, the documents the serial checks read: job cards of a production order line (operations
-- in sequence), assembling, IMEI/serial burning, packaging serials, finishing and packaging, cartons and bins
-- (MobPrdEtMobileProduction: one header for carton, bin, QC and transfer documents), transfer to finish and the
-- mobile data checks. TRCFail is a LANRERIAMobTRCStatus.
CREATE TABLE MobPrdEtProductionJobCard (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    VDate datetime NULL,
    POItemID uniqueidentifier NULL,
    PCBItemID uniqueidentifier NULL,
    IsChecksum int NULL,
    IsCheckSoftVer int NULL,
    SoftwareVersion nvarchar(100) NULL
);

CREATE TABLE MobPrdEtProductionJobCardDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    OperationID uniqueidentifier NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    Sequence int NULL
);

CREATE TABLE MobPrdEtAssembling (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    VDate datetime NULL,
    ExecutionOrderID uniqueidentifier NULL,
    ProductionLineID uniqueidentifier NULL,
    ItemSerialNo nvarchar(100) NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    ChildPartSerialNo nvarchar(100) NULL,
    Sequence int NULL,
    ProcessComplete int NULL,
    TRCFail int NULL
);

CREATE TABLE MobPrdEtFinishingAndPackaging (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    VDate datetime NULL,
    ExecutionOrderID uniqueidentifier NULL,
    ProductionLineID uniqueidentifier NULL,
    ItemSerialNo nvarchar(100) NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    ChildPartSerialNo nvarchar(100) NULL,
    Sequence int NULL,
    ProcessComplete int NULL,
    TRCFail int NULL
);

CREATE TABLE MobPrdEtIMEAndSerialBurningDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    ItemSerialNo nvarchar(100) NULL,
    InputIMEI1 nvarchar(100) NULL,
    InputIMEI2 nvarchar(100) NULL,
    InputCSN nvarchar(100) NULL,
    InputSerialNo nvarchar(100) NULL,
    TRCFail int NULL
);

CREATE TABLE MobPrdEtPackagingSerialNo (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    ExecutionOrderID uniqueidentifier NULL,
    SerialNo nvarchar(100) NULL
);

CREATE TABLE MobPrdEtMobileProduction (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    ExecutionOrderID uniqueidentifier NULL,
    CartonNo nvarchar(100) NULL
);

CREATE TABLE MobPrdEtMasterCartonCreationDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    SerialNo nvarchar(100) NULL
);

CREATE TABLE MobPrdEtBinCreationDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    SerialNo nvarchar(100) NULL
);

CREATE TABLE MobPrdEtTransferToFinishDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    CartonNo nvarchar(100) NULL
);

CREATE TABLE MobPrdEtMobileDataCheck (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    IMEINo nvarchar(100) NULL,
    SoftwareVersion nvarchar(100) NULL
);


-- Orders (sales, purchase, work and project orders, proforma invoices: VType tells them apart) and their item lines,
-- with the columns the order lookups and pending lists read.
CREATE TABLE EtOrderFile (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    AED decimal(18, 4) NULL,
    Advance decimal(18, 4) NULL,
    AdvanceAmount decimal(18, 4) NULL,
    AgainstWorkOrderID uniqueidentifier NULL,
    AgentID uniqueidentifier NULL,
    ApprovalStatus int NULL,
    AssessibleValue decimal(18, 4) NULL,
    BED decimal(18, 4) NULL,
    Billable int NULL,
    BranchID uniqueidentifier NULL,
    BrandID uniqueidentifier NULL,
    CombinedVNo nvarchar(500) NULL,
    ConsolidatedConvRate decimal(18, 4) NULL,
    CurAmount decimal(18, 4) NULL,
    CurID uniqueidentifier NULL,
    Description nvarchar(max) NULL,
    Discount1 decimal(18, 4) NULL,
    Discount2 decimal(18, 4) NULL,
    DivisionID uniqueidentifier NULL,
    DueDate datetime NULL,
    EDU decimal(18, 4) NULL,
    EndDate datetime NULL,
    ExciseCalculation int NULL,
    ForBranchID uniqueidentifier NULL,
    GodownID uniqueidentifier NULL,
    ItemValue decimal(18, 4) NULL,
    LocalConvRate decimal(18, 4) NULL,
    Misc1 decimal(18, 4) NULL,
    Misc10 decimal(18, 4) NULL,
    Misc2 decimal(18, 4) NULL,
    Misc3 decimal(18, 4) NULL,
    Misc4 decimal(18, 4) NULL,
    Misc5 decimal(18, 4) NULL,
    Misc6 decimal(18, 4) NULL,
    Misc7 decimal(18, 4) NULL,
    Misc8 decimal(18, 4) NULL,
    Misc9 decimal(18, 4) NULL,
    Narration nvarchar(max) NULL,
    OrderAmount decimal(18, 4) NULL,
    OrderType int NULL,
    OrderVersion int NULL,
    POType int NULL,
    PartyID uniqueidentifier NULL,
    Prefix nvarchar(500) NULL,
    Progressive int NULL,
    ProjectID uniqueidentifier NULL,
    ProjectSubTypeID uniqueidentifier NULL,
    RefDate datetime NULL,
    RefDocNo nvarchar(500) NULL,
    RetentionFAC decimal(18, 4) NULL,
    RetentionOther decimal(18, 4) NULL,
    RetentionPAC decimal(18, 4) NULL,
    RevisionNo int NULL,
    RoundOff decimal(18, 4) NULL,
    RowVersion int NULL,
    SCess decimal(18, 4) NULL,
    SalesmanID uniqueidentifier NULL,
    SampleTypeID uniqueidentifier NULL,
    ServiceMaterial int NULL,
    ServiceTax decimal(18, 4) NULL,
    ServiceTaxEDU decimal(18, 4) NULL,
    ServiceTaxSCess decimal(18, 4) NULL,
    StartDate datetime NULL,
    Status int NULL,
    SubPartyID uniqueidentifier NULL,
    Suffix nvarchar(500) NULL,
    Surcharge decimal(18, 4) NULL,
    TCS decimal(18, 4) NULL,
    TaxAmount decimal(18, 4) NULL,
    TaxCalculation int NULL,
    TaxID uniqueidentifier NULL,
    TaxableAmt decimal(18, 4) NULL,
    ToBranchID uniqueidentifier NULL,
    VDate datetime NULL,
    VNo int NULL,
    VType int NULL,
    ChargeValue decimal(18, 4) NULL,
    MSME1Value decimal(18, 4) NULL,
    MSME2Value decimal(18, 4) NULL,
    MSME3Value decimal(18, 4) NULL,
    MSME4Value decimal(18, 4) NULL,
    ApprovedBy uniqueidentifier NULL,
    PhysicalStockOrder nvarchar(200) NULL,
    PropertyMaintenanceID uniqueidentifier NULL,
    AtTime datetime NULL,
    ToTime datetime NULL,
    PeriodFrom decimal(18, 4) NULL,
    PeriodTo decimal(18, 4) NULL,
    LeasedArea decimal(18, 4) NULL,
    PropertyTypeID uniqueidentifier NULL,
    BlockTypeID uniqueidentifier NULL,
    BlockNo int NULL,
    DocReference uniqueidentifier NULL,
    ChargeValue2 decimal(18, 4) NULL,
    TolaretContactNo int NULL,
    ScheduleType int NULL,
    PDCID uniqueidentifier NULL,
    TransporterAmount decimal(18, 4) NULL,
    TransporterAmount2 decimal(18, 4) NULL,
    TransporterAmount3 decimal(18, 4) NULL,
    FromGodownID uniqueidentifier NULL,
    LeadTypeID uniqueidentifier NULL,
    OperationByCC uniqueidentifier NULL,
    PDCChequeNo nvarchar(200) NULL,
    FreightCharge decimal(18, 4) NULL,
    NonSchemeDisc decimal(18, 4) NULL,
    BillWiseAdjustableBalance decimal(18, 4) NULL,
    SchemeAmount decimal(18, 4) NULL,
    HandlingCharge decimal(18, 4) NULL,
    TotalQty decimal(18, 4) NULL,
    PaymentDocID uniqueidentifier NULL,
    ROForcedAmount decimal(18, 4) NULL,
    POID uniqueidentifier NULL
);

CREATE TABLE EtOrderFileItems (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    AED decimal(18, 4) NULL,
    AssessableAbatement decimal(18, 4) NULL,
    AssessableAmount decimal(18, 4) NULL,
    AssessableRate decimal(18, 4) NULL,
    AssessibleValue decimal(18, 4) NULL,
    BED decimal(18, 4) NULL,
    ClientPO nvarchar(500) NULL,
    ClientPO_WODetID uniqueidentifier NULL,
    CostSheetID uniqueidentifier NULL,
    Discount1 decimal(18, 4) NULL,
    Discount2 decimal(18, 4) NULL,
    DocQty decimal(18, 4) NULL,
    EDU decimal(18, 4) NULL,
    EndDate datetime NULL,
    ExtraTolerencePer decimal(18, 4) NULL,
    GPQty decimal(18, 4) NULL,
    GarProcessLoss decimal(18, 4) NULL,
    GarmentMeasurementRemark nvarchar(500) NULL,
    ItemID uniqueidentifier NULL,
    ItemValue decimal(18, 4) NULL,
    MRP decimal(18, 4) NULL,
    Misc1 decimal(18, 4) NULL,
    Misc10 decimal(18, 4) NULL,
    Misc2 decimal(18, 4) NULL,
    Misc3 decimal(18, 4) NULL,
    Misc4 decimal(18, 4) NULL,
    Misc5 decimal(18, 4) NULL,
    Misc6 decimal(18, 4) NULL,
    Misc7 decimal(18, 4) NULL,
    Misc8 decimal(18, 4) NULL,
    Misc9 decimal(18, 4) NULL,
    OrderID uniqueidentifier NULL,
    PackQty decimal(18, 4) NULL,
    ProposalNo nvarchar(500) NULL,
    Rate decimal(18, 4) NULL,
    RowStatus int NULL,
    SCess decimal(18, 4) NULL,
    Sequence int NULL,
    ServiceTax decimal(18, 4) NULL,
    ServiceTaxEDU decimal(18, 4) NULL,
    ServiceTaxSCess decimal(18, 4) NULL,
    StartDate datetime NULL,
    StockQty decimal(18, 4) NULL,
    SubItemID uniqueidentifier NULL,
    Surcharge decimal(18, 4) NULL,
    TCS decimal(18, 4) NULL,
    TaxAmount decimal(18, 4) NULL,
    TaxID uniqueidentifier NULL,
    TaxableAmt decimal(18, 4) NULL,
    UPCID uniqueidentifier NULL,
    UnitID uniqueidentifier NULL,
    VType int NULL,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    ChargeValue decimal(18, 4) NULL,
    OtherValue decimal(18, 4) NULL,
    MSME1Value decimal(18, 4) NULL,
    MSME2Value decimal(18, 4) NULL,
    MSME3Value decimal(18, 4) NULL,
    MSME4Value decimal(18, 4) NULL,
    OverHeadValueDistributed decimal(18, 4) NULL,
    ExpiryDate datetime NULL,
    MarketingDate datetime NULL,
    BatchID uniqueidentifier NULL,
    BatchNo nvarchar(200) NULL,
    SerialNo nvarchar(200) NULL,
    AbatementValue decimal(18, 4) NULL,
    NoOfCopies decimal(18, 4) NULL,
    ItemHSNSACCode nvarchar(200) NULL,
    GrossWt decimal(18, 4) NULL,
    TareWt decimal(18, 4) NULL,
    NetWt decimal(18, 4) NULL,
    RefItemID uniqueidentifier NULL,
    ForceCloseQty decimal(18, 4) NULL
);

-- Recurring journals: a journal voucher (JournalID) posted again every Frequency days from StartDate to EndDate;
-- NextDate is the day it is due next (the journals it posts carry RecurringID).
CREATE TABLE EtRecurringJournal (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    JournalID uniqueidentifier NULL,
    Name nvarchar(200) NULL,
    Frequency int NULL,
    StartDate datetime NULL,
    EndDate datetime NULL,
    NextDate datetime NULL
);

-- The fixed-asset register: a revaluation adds its change in value to AppericiationValue (as the first commit names it).
CREATE TABLE EtAsset (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    AssetNo nvarchar(200) NULL,
    AppericiationValue decimal(18, 4) NULL
);

-- Monthly depreciation rows of a fixed asset written by a revaluation (and the journal voucher behind them).
CREATE TABLE EtAssetDepreciation (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    AssetID uniqueidentifier NULL,
    AssetNo nvarchar(200) NULL,
    DepDate datetime NULL,
    DepAmount decimal(18, 4) NULL,
    EffectiveDate datetime NULL,
    VType int NULL,
    VID uniqueidentifier NULL,
    JVID uniqueidentifier NULL,
    Remark nvarchar(500) NULL
);

-- Every cancel, force close and restore of a document, with its remark.
CREATE TABLE LogCancelRestore (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    VType int NOT NULL,
    Status int NOT NULL,
    Remark nvarchar(500) NULL,
    ActionDate datetime NULL,
    UserID uniqueidentifier NULL,
    CreatedAt datetime NULL
);

-- Bank statement lines as uploaded, per bank ledger.
CREATE TABLE LogBankStatement (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BankID uniqueidentifier NOT NULL,
    ValueDate datetime NULL,
    Amount decimal(18, 2) NOT NULL,
    DebitCredit int NOT NULL,
    ChequeNo nvarchar(50) NULL,
    TxnDate datetime NOT NULL,
    Remark nvarchar(500) NULL,
    TransID nvarchar(100) NULL,
    TxnType nvarchar(50) NULL,
    Reconciled bit NULL
);

-- Barcodes of an item and the quantity one scan stands for.
CREATE TABLE MstItemBarcode (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ItemID uniqueidentifier NOT NULL,
    Barcode nvarchar(100) NOT NULL,
    Qty decimal(18, 3) NULL,
    SubItemID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    ClassificationCodeID uniqueidentifier NULL,
    CollectionText nvarchar(500) NULL,
    PackingInstruction nvarchar(500) NULL,
    BPProductCode nvarchar(100) NULL
);

-- POS tender handover of a branch for a day.
CREATE TABLE POSEtTenderHandover (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NOT NULL,
    VDate datetime NOT NULL,
    VType int NULL,
    TenderID uniqueidentifier NULL,
    PostingGLID nvarchar(50) NULL,
    PostingSLID nvarchar(50) NULL,
    Handover decimal(18, 2) NULL,
    BankID nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    VID uniqueidentifier NULL
);

-- POS counter day start, shift handover and day end (VType): per tender the ledger balance, opening, sales, payments,
-- closing and the amount the cashier declared (TenderDetails: denominations as "value,count|...").
CREATE TABLE POSEtCounterStartEnd (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    CounterID uniqueidentifier NULL,
    Time datetime NULL,
    Status int NULL,
    ApprovalStatus int NULL
);

CREATE TABLE POSEtCounterStartEndDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    TenderID uniqueidentifier NULL,
    GLBalance decimal(18, 4) NULL,
    Opening decimal(18, 4) NULL,
    Sales decimal(18, 4) NULL,
    Payment decimal(18, 4) NULL,
    Closing decimal(18, 4) NULL,
    Declared decimal(18, 4) NULL,
    TenderDetails nvarchar(max) NULL
);

-- Marine insurance policies of a branch (insurer VendorID, policy number, cover period and amount); an export invoice
-- takes one up (EtBillFile.MarineInsuranceID).
CREATE TABLE EtMarineInsurance (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    VendorID uniqueidentifier NULL,
    InsuranceType int NULL,
    PolicyNo nvarchar(100) NULL,
    FromDate datetime NULL,
    ExpiryDate datetime NULL,
    Amount decimal(18, 4) NULL,
    PremiumPaid decimal(18, 4) NULL,
    Conditions nvarchar(max) NULL,
    Remark nvarchar(max) NULL,
    Status int NULL,
    ApprovalStatus int NULL
);

-- Mobile-phone production: execution orders of a production order line on a line (their unit serial numbers are in
-- MobPrdEtExecutionOrderSerialNoDetail below), and the testing of each unit (ItemSerialNo, TRCFail a LANRERIAMobTRCStatus).
CREATE TABLE MobPrdEtExecutionOrder (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    POItemID uniqueidentifier NULL,
    ProductionLineID uniqueidentifier NULL,
    TargetQty int NULL,
    Inactive int NULL
);

CREATE TABLE MobPrdEtTesting (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    VDate datetime NULL,
    ExecutionOrderID uniqueidentifier NULL,
    ProductionLineID uniqueidentifier NULL,
    ItemID uniqueidentifier NULL,
    ItemSerialNo nvarchar(100) NULL,
    ProcessComplete int NULL,
    TRCFail int NULL,
    Sequence int NULL,
    Result int NULL
);

-- Sales targets of a target template, one row per level combination and period.
CREATE TABLE EtTarget (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    TemplateID uniqueidentifier NOT NULL,
    Level1ID uniqueidentifier NULL,
    Level2ID uniqueidentifier NULL,
    Level3ID uniqueidentifier NULL,
    Level4ID uniqueidentifier NULL,
    Level5ID uniqueidentifier NULL,
    Level6ID uniqueidentifier NULL,
    Level7ID uniqueidentifier NULL,
    Level8ID uniqueidentifier NULL,
    Level9ID uniqueidentifier NULL,
    Level10ID uniqueidentifier NULL,
    FromDate datetime NOT NULL,
    ToDate datetime NOT NULL,
    Target float NULL
);

-- Descriptions offered in entry-form combos, by type.
CREATE TABLE MstMiscellaneous (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Type int NOT NULL,
    Description nvarchar(200) NOT NULL
);
GO

-- Journal vouchers: header and ledger lines (DebitCredit 0 = debit, 1 = credit; Amount in base currency,
-- FCAmount in the line's currency).
CREATE TABLE EtJournalVoucher (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NOT NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    VDate datetime NOT NULL,
    Narration nvarchar(max) NULL,
    Amount decimal(18, 2) NULL,
    Status int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(100) NULL,
    AutoEntry int NULL,
    ClassificationID uniqueidentifier NULL,
    IsReversal int NULL,
    RefDate datetime NULL,
    ReversalDate datetime NULL,
    RecurringID uniqueidentifier NULL,
    IsRecurring int NULL
);

CREATE TABLE EtJournalVoucherDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    SNo int NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    Amount decimal(18, 2) NULL,
    DebitCredit int NULL,
    ChequeNo nvarchar(50) NULL,
    ReferalBank nvarchar(200) NULL,
    Benificiery nvarchar(200) NULL,
    Narration nvarchar(max) NULL,
    CurrencyID uniqueidentifier NULL,
    ConvRate float NULL,
    FCAmount decimal(18, 2) NULL,
    ConsolConvRate float NULL,
    IsReversal int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    VType int NULL,
    ClearingDate datetime NULL,
    InstrumentType nvarchar(50) NULL,
    AgainstOrderID uniqueidentifier NULL,
    ChequeDate datetime NULL,
    BankRefID uniqueidentifier NULL,
    Remark nvarchar(500) NULL,
    DueDate datetime NULL,
    TDSAmount decimal(18, 2) NULL,
    TDSApplicable int NULL
);
GO

-- Cash and bank vouchers: header on the cash/bank ledger, and the ledger lines paid or received.
CREATE TABLE EtCBVoucherMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NOT NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NOT NULL,
    RefNo nvarchar(100) NULL,
    RefDate datetime NULL,
    CBGLID uniqueidentifier NULL,
    CBSLID uniqueidentifier NULL,
    OnBehalfOfBranchID uniqueidentifier NULL,
    OnBehalfOfDivisionID uniqueidentifier NULL,
    BankPosting int NULL,
    PaymentVoucherType int NULL,
    Amount decimal(18, 2) NULL,
    Narration nvarchar(max) NULL,
    Status int NULL,
    ApprovalStatus int NULL,
    ChequePrintFormatID uniqueidentifier NULL,
    ClassificationID uniqueidentifier NULL
);

CREATE TABLE EtCBVoucherDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    SNo int NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    DebitCredit int NULL,
    Amount decimal(18, 2) NULL,
    FCAmount decimal(18, 2) NULL,
    CurrencyID uniqueidentifier NULL,
    ConvRate float NULL,
    ChequeNo nvarchar(50) NULL,
    ClearingDate datetime NULL,
    Narration nvarchar(max) NULL,
    PaymentStatus int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    VType int NULL
);
GO

-- GPS points sent by field staff's phones.
CREATE TABLE EtGPSData (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VDate datetime NULL,
    DeviceID nvarchar(100) NULL,
    Longitude float NULL,
    Latitude float NULL,
    Location nvarchar(500) NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    ProjectID uniqueidentifier NULL,
    SiteID uniqueidentifier NULL,
    EmpID uniqueidentifier NULL,
    Remark nvarchar(500) NULL,
    Distance float NULL,
    ImageData varbinary(max) NULL,
    UpdatedAt datetime NULL
);
GO

-- Sales enquiries (leads) and what each asks for.
CREATE TABLE EtEnquiry (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    ProspectID uniqueidentifier NULL,
    ProspectName nvarchar(200) NULL,
    SourceOfLeadID uniqueidentifier NULL,
    OwnerID uniqueidentifier NULL,
    CityID uniqueidentifier NULL,
    StateID uniqueidentifier NULL,
    Email nvarchar(200) NULL,
    MobileNo nvarchar(50) NULL,
    CurrencyID uniqueidentifier NULL,
    ConvRate float NULL,
    ExpectedAmount decimal(18, 2) NULL,
    Narration nvarchar(max) NULL,
    Status int NULL,
    ApprovalStatus int NULL
);

CREATE TABLE EtEnquiryDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    SNo int NULL,
    Description nvarchar(max) NULL,
    ExpectedQty float NULL,
    ExpectedAmount decimal(18, 2) NULL
);
GO

-- Attendance punched from the mobile app: in and out times and places, and the shift's times that day.
CREATE TABLE EtMobileAttendance (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NOT NULL,
    VDate datetime NULL,
    InDateTime datetime NULL,
    ShiftInDateTime datetime NULL,
    ShiftOutDateTime datetime NULL,
    InLongitude nvarchar(50) NULL,
    InLatitude nvarchar(50) NULL,
    InLocation nvarchar(500) NULL,
    OutDateTime datetime NULL,
    OutLongitude nvarchar(50) NULL,
    OutLatitude nvarchar(50) NULL,
    OutLocation nvarchar(500) NULL
);
GO

-- Marketplace payments: the settlement into the bank and, per order, the fees, offers and taxes it nets.
CREATE TABLE EtMarketPlacePayment (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    BankGLID uniqueidentifier NULL,
    BankSLID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    Amount decimal(18, 2) NULL,
    TotalBillAmount decimal(18, 2) NULL,
    Narration nvarchar(max) NULL,
    Status int NULL,
    ApprovalStatus int NULL
);

CREATE TABLE EtMarketPlacePaymentDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    SNo int NULL,
    OrderNo nvarchar(100) NULL,
    InvoiceNo nvarchar(100) NULL,
    DetailDate datetime NULL,
    SettlementAmount decimal(18, 2) NULL,
    BillAmount decimal(18, 2) NULL,
    TotalCharges decimal(18, 2) NULL,
    SelfOfferValue decimal(18, 2) NULL,
    MPOfferValue decimal(18, 2) NULL,
    Reimbursement decimal(18, 2) NULL,
    FAFee decimal(18, 2) NULL,
    MarketingFee decimal(18, 2) NULL,
    CollectionFee decimal(18, 2) NULL,
    CourierFee decimal(18, 2) NULL,
    Commission decimal(18, 2) NULL,
    Misc decimal(18, 2) NULL,
    TDSReimbursement decimal(18, 2) NULL,
    TCS decimal(18, 2) NULL,
    Remark nvarchar(500) NULL,
    PaymentType int NULL,
    FAType int NULL
);
GO

-- Post-dated cheques received (a sales order's cheque number updates its party's row).
CREATE TABLE EtPDCCheque (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    RefNo nvarchar(100) NULL,
    RefDate datetime NULL,
    PartyID uniqueidentifier NULL,
    ChequeNo nvarchar(100) NULL,
    ChequeDate datetime NULL,
    Amount decimal(18, 4) NULL,
    Narration nvarchar(max) NULL,
    Status int NULL,
    ApprovalStatus int NULL
);
GO

-- Bills (purchase and sales invoices, goods receipts) and their item lines, as the report, inspection and approval
-- queries read them.
CREATE TABLE EtBillFile (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    RefDocNo nvarchar(100) NULL,
    DueDate datetime NULL,
    GodownID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    SalesmanID uniqueidentifier NULL,
    BrandID uniqueidentifier NULL,
    CounterID uniqueidentifier NULL,
    CurID uniqueidentifier NULL,
    LocalConvRate float NULL,
    CurAmount decimal(18, 4) NULL,
    InvoiceType int NULL,
    PayType int NULL,
    GSTType int NULL,
    RCMApplicable bit NULL,
    ECommPartyGST nvarchar(50) NULL,
    Distance float NULL,
    Reason nvarchar(500) NULL,
    ItemValue decimal(18, 4) NULL,
    TaxableAmt decimal(18, 4) NULL,
    Discount1 decimal(18, 4) NULL,
    Discount2 decimal(18, 4) NULL,
    Misc1 decimal(18, 4) NULL,
    Misc2 decimal(18, 4) NULL,
    Misc3 decimal(18, 4) NULL,
    Misc4 decimal(18, 4) NULL,
    Misc5 decimal(18, 4) NULL,
    Misc6 decimal(18, 4) NULL,
    Misc7 decimal(18, 4) NULL,
    Misc8 decimal(18, 4) NULL,
    Misc9 decimal(18, 4) NULL,
    Misc10 decimal(18, 4) NULL,
    RoundOff decimal(18, 4) NULL,
    BillAmount decimal(18, 4) NULL,
    BillNetAmount decimal(18, 4) NULL,
    AdvanceAmount decimal(18, 4) NULL,
    Narration nvarchar(max) NULL,
    Status int NULL,
    ApprovalStatus int NULL,
    ApprovalApp int NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    ToBranchID uniqueidentifier NULL,
    RefDate datetime NULL,
    DrCr int NULL,
    AgentID uniqueidentifier NULL,
    AmountClaimed decimal(18, 4) NULL,
    TaxID uniqueidentifier NULL,
    TaxAmount decimal(18, 4) NULL,
    VATValue decimal(18, 4) NULL,
    PromDiscount1 decimal(18, 4) NULL,
    PromDiscount2 decimal(18, 4) NULL,
    AssessibleValue decimal(18, 4) NULL,
    AccessFleet decimal(18, 4) NULL,
    FreeFleet decimal(18, 4) NULL,
    FCP decimal(18, 4) NULL,
    AIDC decimal(18, 4) NULL,
    TCS decimal(18, 4) NULL,
    ConsolidatedConvRate decimal(18, 6) NULL,
    PostBankAccountCode decimal(18, 4) NULL,
    Retention1 decimal(18, 4) NULL,
    Retention2 decimal(18, 4) NULL,
    CashVoucherType decimal(18, 4) NULL,
    CapitalVoucherCode decimal(18, 4) NULL,
    Term decimal(18, 4) NULL,
    TransportMode decimal(18, 4) NULL,
    FleetAllocated decimal(18, 4) NULL,
    Extra62 decimal(18, 4) NULL,
    Extra63 decimal(18, 4) NULL,
    Extra64 decimal(18, 4) NULL,
    CommissionAmount decimal(18, 4) NULL,
    SendOrSpendType decimal(18, 4) NULL,
    OtherDeductionsType decimal(18, 4) NULL,
    ToGodownID uniqueidentifier NULL,
    PriceBasis int NULL,
    PriceExchangeRate decimal(18, 6) NULL,
    SalesWindowMode uniqueidentifier NULL,
    LogisticsRoundOff decimal(18, 4) NULL,
    InventoryGLID uniqueidentifier NULL,
    InventorySLID uniqueidentifier NULL,
    COSGLID uniqueidentifier NULL,
    COSSLID uniqueidentifier NULL,
    PostingDivisionID uniqueidentifier NULL,
    PressID uniqueidentifier NULL,
    IsNewVoucher int NULL,
    ParentDocument int NULL,
    ApprovalExpiredStatus int NULL,
    VATReturnType nvarchar(500) NULL,
    PriceCategoryID uniqueidentifier NULL,
    FY decimal(18, 4) NULL,
    PartyProcessStatus int NULL,
    RetentionOther decimal(18, 4) NULL,
    EmployeeID uniqueidentifier NULL,
    LCID uniqueidentifier NULL,
    LCDate datetime NULL,
    PartyStateID int NULL,
    DutyDrawBack nvarchar(500) NULL,
    Extra99 uniqueidentifier NULL,
    Extra100 decimal(18, 4) NULL,
    ExchangeDocID uniqueidentifier NULL,
    MarineInsuranceID uniqueidentifier NULL,
    ECommSubPartyID uniqueidentifier NULL,
    ECommPincode decimal(18, 4) NULL
);

CREATE TABLE EtBillFileItems (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    Sequence int NULL,
    VType int NULL,
    DivisionID uniqueidentifier NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    UnitID uniqueidentifier NULL,
    StyleID uniqueidentifier NULL,
    LotNo nvarchar(100) NULL,
    OrderID uniqueidentifier NULL,
    DeliveryID uniqueidentifier NULL,
    DocQty decimal(18, 4) NULL,
    StockQty decimal(18, 4) NULL,
    Qty decimal(18, 4) NULL,
    GPQty decimal(18, 4) NULL,
    PackQty decimal(18, 4) NULL,
    Rate decimal(18, 6) NULL,
    ItemValue decimal(18, 4) NULL,
    TaxableAmt decimal(18, 4) NULL,
    TaxAmount decimal(18, 4) NULL,
    TCS decimal(18, 4) NULL,
    Discount1 decimal(18, 4) NULL,
    Discount2 decimal(18, 4) NULL,
    Misc decimal(18, 4) NULL,
    Misc1 decimal(18, 4) NULL,
    Misc2 decimal(18, 4) NULL,
    Misc3 decimal(18, 4) NULL,
    Misc4 decimal(18, 4) NULL,
    Misc5 decimal(18, 4) NULL,
    Misc6 decimal(18, 4) NULL,
    Misc7 decimal(18, 4) NULL,
    Misc8 decimal(18, 4) NULL,
    Misc9 decimal(18, 4) NULL,
    Misc10 decimal(18, 4) NULL,
    Advance decimal(18, 4) NULL,
    Retention1 decimal(18, 4) NULL,
    Retention2 decimal(18, 4) NULL,
    RetentionOther decimal(18, 4) NULL,
    BranchID uniqueidentifier NULL,
    UPCID uniqueidentifier NULL,
    GodownID uniqueidentifier NULL,
    TaxID uniqueidentifier NULL,
    VATValue decimal(18, 4) NULL,
    Extra32 decimal(18, 4) NULL,
    Extra33 decimal(18, 4) NULL,
    Extra34 decimal(18, 4) NULL,
    Extra35 decimal(18, 4) NULL,
    Extra36 decimal(18, 4) NULL,
    MRP decimal(18, 4) NULL,
    GrossWt decimal(18, 4) NULL,
    TareWt decimal(18, 4) NULL,
    NetWt decimal(18, 4) NULL,
    Grade decimal(18, 4) NULL,
    IndentedQty decimal(18, 4) NULL,
    WarrantyQty decimal(18, 4) NULL,
    ConcessionQty decimal(18, 4) NULL,
    ReportedPerPackQty decimal(18, 4) NULL,
    Extra47 decimal(18, 4) NULL,
    Extra48 decimal(18, 4) NULL,
    Extra49 decimal(18, 4) NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    PromDiscount1 decimal(18, 4) NULL,
    PromDiscount2 decimal(18, 4) NULL,
    RowStatus int NULL,
    ConsignmentRate decimal(18, 4) NULL,
    GodownCharges decimal(18, 4) NULL,
    Extra59 decimal(18, 4) NULL,
    AmountClaimed decimal(18, 4) NULL,
    ExtraAddlPer decimal(18, 4) NULL,
    RoundOff decimal(18, 4) NULL,
    LotTransferDocID nvarchar(500) NULL,
    LinkageDocID uniqueidentifier NULL,
    NumOfLots decimal(18, 4) NULL,
    JVProcessDoneID uniqueidentifier NULL,
    InventoryGLID uniqueidentifier NULL,
    InventorySLID uniqueidentifier NULL,
    COSGLID uniqueidentifier NULL,
    COSSLID uniqueidentifier NULL,
    AssetID uniqueidentifier NULL,
    AssetNo nvarchar(500) NULL,
    PurchaseItemID uniqueidentifier NULL,
    GRNShortageItemID uniqueidentifier NULL,
    ExcludeTDS nvarchar(500) NULL,
    LPOTrimID uniqueidentifier NULL,
    CostingCheck int NULL,
    GarGrossWeight decimal(18, 4) NULL,
    GarRateOnGross decimal(18, 4) NULL,
    AdvancePercentage decimal(18, 4) NULL,
    MDS decimal(18, 4) NULL,
    AdditionalMargin decimal(18, 4) NULL,
    EffectiveRate decimal(18, 6) NULL,
    Extra88 decimal(18, 4) NULL,
    Extra89 decimal(18, 4) NULL,
    Extra90 decimal(18, 4) NULL,
    Extra91 decimal(18, 4) NULL,
    Extra92 decimal(18, 4) NULL,
    Extra93 decimal(18, 4) NULL,
    Extra94 decimal(18, 4) NULL,
    Extra95 decimal(18, 4) NULL,
    QualityCategoryID uniqueidentifier NULL
);

-- Gift voucher and prepaid card sales (value and validity) and the card numbers each sold: a card is issued once a
-- sale names it, and redeemed when a bill takes it as tender (Redeemed, Balance).
CREATE TABLE POSEtGVPrepaidCard (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    VDate datetime NULL,
    CombinedVNo nvarchar(100) NULL,
    Amount decimal(18, 2) NULL,
    ValidFromType int NULL,
    ValidFromDays int NULL,
    ValidFrom datetime NULL,
    ValidUptoType int NULL,
    ValidUptoDays int NULL,
    ValidUpto datetime NULL
);

CREATE TABLE POSEtGVPrepaidCardSNo (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    Type int NULL,
    SNO nvarchar(100) NOT NULL,
    Redeemed int NULL,
    Balance decimal(18, 2) NULL
);

-- Business partner billing charge rates: the rate master (validity, branch/party-wise), the branches and parties it
-- applies to, and each party's charge and discount rates.
CREATE TABLE MstRate (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NULL,
    Code nvarchar(100) NULL,
    MasterType int NULL,
    MasterTypeName nvarchar(100) NULL,
    Inactive int NULL,
    PartyID uniqueidentifier NULL,
    EffectiveFrom datetime NULL,
    ValidUpto datetime NULL,
    CalcOn int NULL,
    Rate decimal(18, 4) NULL,
    BranchWise int NULL,
    PartyWise int NULL,
    CurrencyID uniqueidentifier NULL,
    CodePrefix nvarchar(50) NULL,
    CodeNo int NULL,
    DivisionID uniqueidentifier NULL,
    Remark nvarchar(500) NULL,
    PriceCatID uniqueidentifier NULL,
    RateOthers int NULL
);

CREATE TABLE MstRateMapping (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    RateID uniqueidentifier NOT NULL,
    BranchID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL
);

CREATE TABLE MstRateDetail (
    RateID uniqueidentifier NOT NULL,
    RateOthers int NULL,
    ItemID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    UPCID uniqueidentifier NULL,
    ItemGroupID uniqueidentifier NULL,
    Rate decimal(18, 4) NULL,
    MRP decimal(18, 4) NULL,
    Misc1 decimal(18, 4) NULL,
    Misc2 decimal(18, 4) NULL,
    Misc3 decimal(18, 4) NULL,
    Misc4 decimal(18, 4) NULL,
    Misc5 decimal(18, 4) NULL,
    Misc6 decimal(18, 4) NULL,
    Misc7 decimal(18, 4) NULL,
    Misc8 decimal(18, 4) NULL,
    Misc9 decimal(18, 4) NULL,
    Misc10 decimal(18, 4) NULL,
    Disc1 decimal(18, 4) NULL,
    Disc2 decimal(18, 4) NULL,
    PromDisc1 decimal(18, 4) NULL,
    PromDisc2 decimal(18, 4) NULL,
    CurrencyID uniqueidentifier NULL,
    MiscRate decimal(18, 4) NULL,
    MarginalRate decimal(18, 4) NULL,
    MinQty decimal(18, 4) NULL,
    MaxQty decimal(18, 4) NULL,
    FreeQty decimal(18, 4) NULL,
    TCS decimal(18, 4) NULL,
    PromDisc3 decimal(18, 4) NULL,
    SubPartyID uniqueidentifier NULL
);

-- Process (job work) rates of an operation from a date: each party's rate and whether consumables are included.
CREATE TABLE MstProcessRate (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    RateType int NULL,
    EffectiveFrom datetime NULL,
    PartyID uniqueidentifier NULL,
    ItemID uniqueidentifier NULL,
    Rate decimal(18, 4) NULL,
    Rate2 decimal(18, 4) NULL,
    Rate3 decimal(18, 4) NULL,
    Rate4 decimal(18, 4) NULL,
    Rate5 decimal(18, 4) NULL,
    Rate6 decimal(18, 4) NULL,
    ConsumableInclusive int NULL,
    OperationID uniqueidentifier NULL
);

-- Deliveries: challans and inter-branch issues (header and item lines).
CREATE TABLE EtDelivery (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    RefDocNo nvarchar(100) NULL,
    RefDate datetime NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    GodownID uniqueidentifier NULL,
    ToBranchID uniqueidentifier NULL,
    ToGodownID uniqueidentifier NULL,
    ToDivisionID uniqueidentifier NULL,
    BrandID uniqueidentifier NULL,
    CurID uniqueidentifier NULL,
    LocalConvRate float NULL,
    SalesmanID uniqueidentifier NULL,
    AgentID uniqueidentifier NULL,
    GSTType int NULL,
    SalesValue decimal(18, 4) NULL,
    TaxableAmt decimal(18, 4) NULL,
    TaxID uniqueidentifier NULL,
    TaxAmount decimal(18, 4) NULL,
    RoundOff decimal(18, 4) NULL,
    BillAmount decimal(18, 4) NULL,
    ItemValue decimal(18, 4) NULL,
    Narration nvarchar(max) NULL,
    Status int NULL,
    ApprovalStatus int NULL
);

CREATE TABLE EtDeliveryDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DeliveryID uniqueidentifier NOT NULL,
    SNo int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    VType int NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    UnitID uniqueidentifier NULL,
    UPCID uniqueidentifier NULL,
    DocQty decimal(18, 4) NULL,
    StockQty decimal(18, 4) NULL,
    GPQty decimal(18, 4) NULL,
    PackQty decimal(18, 4) NULL,
    Rate decimal(18, 6) NULL,
    ItemValue decimal(18, 4) NULL,
    MRP decimal(18, 4) NULL,
    GodownID uniqueidentifier NULL,
    TaxID uniqueidentifier NULL,
    TaxableAmt decimal(18, 4) NULL,
    TaxAmount decimal(18, 4) NULL,
    RowStatus int NULL
);

-- Material receipts and issues (each line says which), as the first commit's SQL names them.
CREATE TABLE EtMaterialReceiptIssue (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    RefDocNo nvarchar(100) NULL,
    RefDate datetime NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    EmployeeID uniqueidentifier NULL,
    GodownID uniqueidentifier NULL,
    ToBranchID uniqueidentifier NULL,
    ToGodownID uniqueidentifier NULL,
    BrandID uniqueidentifier NULL,
    CurID uniqueidentifier NULL,
    ConvRate float NULL,
    IssueMode nvarchar(50) NULL,
    MaterialType nvarchar(50) NULL,
    ReturnableDate datetime NULL,
    CartonNo nvarchar(100) NULL,
    IssueToID nvarchar(100) NULL,
    Narration nvarchar(max) NULL,
    Status int NULL,
    ApprovalStatus int NULL,
    ToDivisionID uniqueidentifier NULL,
    Amount decimal(18, 4) NULL,
    CurAmount decimal(18, 4) NULL,
    ConsolConvRate float NULL,
    ProductionType int NULL,
    ProductionNoID uniqueidentifier NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    InventoryGLID uniqueidentifier NULL,
    InventorySLID uniqueidentifier NULL,
    SContraLedgerCashGLID uniqueidentifier NULL,
    SContraLedgerID uniqueidentifier NULL,
    SContraCashGLID uniqueidentifier NULL,
    SContraCashSLID uniqueidentifier NULL,
    FreezeNetCost int NULL,
    Reason nvarchar(500) NULL,
    NewRateType int NULL,
    NewRateComponent int NULL,
    CostCategory nvarchar(200) NULL,
    FreezeNetCostDate datetime NULL,
    CostSupplierID uniqueidentifier NULL,
    CostBatchID uniqueidentifier NULL,
    ProductionQty decimal(18, 4) NULL,
    CostBatchValue decimal(18, 4) NULL,
    SupervisorID uniqueidentifier NULL,
    OperatorID uniqueidentifier NULL,
    MachineID uniqueidentifier NULL,
    ShiftID uniqueidentifier NULL
);

CREATE TABLE EtMaterialReceiptIssueDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    SNo int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    VType int NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    UnitID uniqueidentifier NULL,
    UPCID uniqueidentifier NULL,
    ReceiptIssue int NULL,
    DocQty decimal(18, 4) NULL,
    StockQty decimal(18, 4) NULL,
    GPQty decimal(18, 4) NULL,
    PackQty decimal(18, 4) NULL,
    Rate decimal(18, 6) NULL,
    ItemValue decimal(18, 4) NULL,
    MRP decimal(18, 4) NULL,
    GodownID uniqueidentifier NULL,
    GrossWt decimal(18, 4) NULL,
    TareWt decimal(18, 4) NULL,
    NetWt decimal(18, 4) NULL,
    Remark nvarchar(500) NULL,
    ProductionItemID uniqueidentifier NULL,
    RowStatus int NULL,
    PostingGLID uniqueidentifier NULL,
    PostingSLID uniqueidentifier NULL,
    InventoryGLID uniqueidentifier NULL,
    InventorySLID uniqueidentifier NULL,
    COGSGLID uniqueidentifier NULL,
    COGSSLID uniqueidentifier NULL,
    LinkGridItemID uniqueidentifier NULL,
    ProductDetailedID uniqueidentifier NULL,
    FreezeCost int NULL,
    Reason nvarchar(500) NULL,
    FreezeCostDate datetime NULL,
    DriverID float NULL,
    ProcessID uniqueidentifier NULL
);
GO

-- Production orders (header and lines): raw-material planning, the production serial checks and the garment
-- reports read them; a line's BOMID is the bill of material it is made by.
CREATE TABLE EtProductionOrder (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    RefDocNo nvarchar(100) NULL,
    OrderID uniqueidentifier NULL,
    ItemID uniqueidentifier NULL,
    Description nvarchar(500) NULL,
    Status int NULL,
    ApprovalStatus int NULL
);

CREATE TABLE EtProductionOrderDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    OrderID uniqueidentifier NOT NULL,
    SNo int NULL,
    VType int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    UnitID uniqueidentifier NULL,
    BOMID uniqueidentifier NULL,
    DocQty decimal(18, 4) NULL,
    StockQty decimal(18, 4) NULL,
    ExtraTolerencePer decimal(18, 4) NULL,
    RowStatus int NULL
);
GO

-- Export shipping: forwarders' cargo receipts (against a proforma invoice), shipping instructions, and the
-- challans of an individual dispatch.
CREATE TABLE EtForwardersCargoReceipt (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    ProformaInvoiceID uniqueidentifier NULL,
    VesselAndVoyage nvarchar(200) NULL,
    PlaceOfReceipt nvarchar(200) NULL,
    PortOfLoading nvarchar(200) NULL,
    PortOfDischarge nvarchar(200) NULL,
    PlaceOfDelivery nvarchar(200) NULL
);

CREATE TABLE CRTextEtShippingDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    ShippingNo nvarchar(100) NULL,
    VDate datetime NULL
);

CREATE TABLE EtExportIndividualDispatchDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    InvoiceID uniqueidentifier NULL
);
GO

-- Material and service requisitions: header and item lines with their approval (process) by the purchase administrator.
CREATE TABLE EtRequisition (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    RefDocNo nvarchar(100) NULL,
    RefDate datetime NULL,
    DeptID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    ToBranchID uniqueidentifier NULL,
    CurID uniqueidentifier NULL,
    ConvRate float NULL,
    BrandID uniqueidentifier NULL,
    GodownID uniqueidentifier NULL,
    UserID uniqueidentifier NULL,
    Narration nvarchar(max) NULL,
    Status int NULL,
    ApprovalStatus int NULL
);

CREATE TABLE EtRequisitionDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    SNo int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    VType int NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    UnitID uniqueidentifier NULL,
    UPCID uniqueidentifier NULL,
    StockQty decimal(18, 4) NULL,
    GPQty decimal(18, 4) NULL,
    PackQty decimal(18, 4) NULL,
    Rate decimal(18, 6) NULL,
    ItemValue decimal(18, 4) NULL,
    GodownID uniqueidentifier NULL,
    ForceCloseQty decimal(18, 4) NULL,
    POItemID uniqueidentifier NULL,
    ParentReqDetID uniqueidentifier NULL,
    RowStatus int NULL,
    ProcessQty decimal(18, 4) NULL,
    ProcessDate datetime NULL,
    ProcessStatus int NULL,
    ProcessBy uniqueidentifier NULL,
    ProcessRemark nvarchar(500) NULL,
    GarBuyerOrderID uniqueidentifier NULL,
    CS_CurrencyID uniqueidentifier NULL,
    CS_ConvRate float NULL,
    CS_CurRate float NULL,
    CS_CDPer float NULL,
    GarMainItemID uniqueidentifier NULL,
    GarMainSubItemID uniqueidentifier NULL,
    GarProcessID uniqueidentifier NULL,
    GarProcessRate float NULL,
    GarMainQty decimal(18, 4) NULL
);
GO

-- The last unique number (e.g. unit serial number) given per kind and item code.
CREATE TABLE MstUniqueNo (
    Type int NOT NULL,
    TypeName nvarchar(50) NULL,
    Code nvarchar(100) NOT NULL,
    LastNo int NULL
);

-- Unit serial numbers of mobile-phone execution orders.
CREATE TABLE MobPrdEtExecutionOrderSerialNoDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    ExecutionOrderID uniqueidentifier NULL,
    ItemID uniqueidentifier NULL,
    OperationID uniqueidentifier NULL,
    Prefix nvarchar(50) NULL,
    SerialNo int NULL,
    SerialNoDate nvarchar(20) NULL,
    CombinedSerialNo nvarchar(100) NULL,
    CartonNo nvarchar(100) NULL
);
GO

-- Tailoring alterations: the alteration of a customer's garment (item, serial), as the alteration display and the
-- pending alteration list read it.
CREATE TABLE POSEtAlteration (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    CounterID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    CombinedVNo nvarchar(100) NULL,
    VDate datetime NULL,
    PartyID uniqueidentifier NULL,
    FromWarehouseID uniqueidentifier NULL,
    AlterWarehouseID uniqueidentifier NULL,
    MerchandiserID uniqueidentifier NULL,
    AlterationMasterID uniqueidentifier NULL,
    DeliveryDate datetime NULL,
    TrailDate datetime NULL,
    DeliveryDescription nvarchar(500) NULL,
    SalesmanID uniqueidentifier NULL,
    CustInhouseType int NULL,
    BasedOn int NULL,
    Narration nvarchar(max) NULL,
    VDetailID uniqueidentifier NULL,
    ItemID uniqueidentifier NULL,
    SerialNo nvarchar(100) NULL,
    Charges decimal(18, 4) NULL,
    Advance decimal(18, 4) NULL,
    ChargedInBill decimal(18, 4) NULL,
    Status int NULL,
    ApprovalStatus int NULL
);
GO

-- Tailoring alterations: the measurements taken for a customer on each point of measurement of a garment type (read
-- back as the customer's measurement history).
CREATE TABLE POSEtAlterationDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    GarmentTypeID uniqueidentifier NULL,
    PointOfMeasurementID uniqueidentifier NULL,
    Measurement nvarchar(100) NULL
);
GO

-- Split financial year (SplitFinancialYear_DeleteAllTransaction): the tables its deletes name, with the columns they
-- read (the date each is split by and the keys to their parent rows), as the first commit's SQL names them.
CREATE TABLE EtVoucherMultiDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE LogLCOpening (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE LoginLog (ID uniqueidentifier NOT NULL PRIMARY KEY, DateTimeIn datetime NULL, UserID uniqueidentifier NULL);
CREATE TABLE LogMessage (ID uniqueidentifier NOT NULL PRIMARY KEY, Date datetime NULL);
CREATE TABLE TimeLog (ID uniqueidentifier NOT NULL PRIMARY KEY, EndTime datetime NULL);
CREATE TABLE EtCustomDutyItems (ID uniqueidentifier NOT NULL PRIMARY KEY, CDRID uniqueidentifier NULL);
CREATE TABLE EtCustomDuty (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtSalesOrderTransfer (ID uniqueidentifier NOT NULL PRIMARY KEY, FromSalesOrderItemID uniqueidentifier NULL);
CREATE TABLE EtOrderBOMForMRPItems (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtOrderFileItemsPriority (ID uniqueidentifier NOT NULL PRIMARY KEY, OrderID uniqueidentifier NULL);
CREATE TABLE EtPackingDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtPackingMultiDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtPackingMultiSubDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtTransporterBillDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtSPJournalDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtCartonUnpackingDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtCartonUnpacking (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtBOMProductionDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtBOMProduction (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtChequeReceiptDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtChequeReceipt (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtConsignSalesConfirmDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtConsignSalesConfirm (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtDailyProductionProcessDataDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtDailyProductionProcessData (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtDailySalesReportDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtDailySalesReport (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtDocumentTaskDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, TaskID uniqueidentifier NULL);
CREATE TABLE EtDocumentTask (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtExciseAdjustmentDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtExciseAdjustment (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtExpenseBudgetRequestDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtExpenseBudgetRequest (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtGateEntryDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtGateEntry (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtInternalQualityCheckingDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtInternalQualityChecking (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtLoadingSlipDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtLoadingSlip (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtLogisticRequestDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtLogisticRequest (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtPhysicalStockDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtPhysicalStock (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtPrjManpowerRequisitionDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtPrjManpowerRequisition (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtPrjManpowerSchedule (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtProjectActivityBudgetDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtProjectActivityBudget (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE ETSecondaryCustomerStockDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE ETSecondaryCustomerStock (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE ETSecondaryCustomerStockMultiDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtSecondarySalesUploadDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtSecondarySalesUpload (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtTDSPaymentDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtTDSPayment (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtUnBilledRevenueDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtUnBilledRevenue (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtWayFormDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtWayFormMaster (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtPurchaseIMEIDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE EtPurchaseIMEI (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtDocumentMeeting (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtDocumentGateEntry (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtDocumentDetailTrackChanges (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtCancelRestoreRemark (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtShippingInvoice (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtDocumentNotes (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtCRMCommunication (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtVehicleGateEntryInOut (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE ETSecondarySalesMultiDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtCustomerComplaint (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE ETSecondarySales (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtDashboardUserAlert (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtProduction (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtOrderSchedulingMaster (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtEPPProduction (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtOrderBOMForMRP (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtJobStatus (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtJobBooking (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtVisitorsGateEntry (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE EtDocumentDraft (ID uniqueidentifier NOT NULL PRIMARY KEY, Date datetime NULL);
CREATE TABLE EtDocumentStatus (ID uniqueidentifier NOT NULL PRIMARY KEY, StatusDateTime datetime NULL);
CREATE TABLE EtBranchReplenishment (ID uniqueidentifier NOT NULL PRIMARY KEY, AsOn datetime NULL);
CREATE TABLE EtEnquiryLeadStage (ID uniqueidentifier NOT NULL PRIMARY KEY, UpdateOn datetime NULL);
CREATE TABLE EtPrjManpowerRelease (ID uniqueidentifier NOT NULL PRIMARY KEY, ScheduleDate datetime NULL);
CREATE TABLE EtRoutePlan (ID uniqueidentifier NOT NULL PRIMARY KEY, RouteDate datetime NULL);
CREATE TABLE GarEtIssueToCutterDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE GarEtIssueToCutter (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtLayerCardDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE GarEtLayerCard (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtProductionDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE GarEtProduction (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL, VID uniqueidentifier NULL);
CREATE TABLE GarEtProductionOrderCompActivity (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE GarEtProductionInvoiceDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE GarEtProductionInvoice (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtQCReport_AQLPackingAuditDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE GarEtQCReport_AQLPackingAudit (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtQCReport_InProcessInspectionDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE GarEtQCReport_InProcessInspection (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtStyleOCNTransferDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE GarEtStyleOCNTransfer (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtWovenProductionDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE GarEtWovenProduction (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtQcReport_Fabric (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtQCReport_SizeSetInspection (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtQcReport_CuttingAudit (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtQcReport_PreProductionMeeting (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtWoovenPrdDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtQCReport_EndOfLineDHU_Percentage (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtQcReport_FinishingQualityAudit (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE GarEtOrderActivityExecutionPlan (ID uniqueidentifier NOT NULL PRIMARY KEY, ActualDate datetime NULL);
CREATE TABLE GarEtOrderActivityExecutionPlanHistory (ID uniqueidentifier NOT NULL PRIMARY KEY, OrderItemID uniqueidentifier NULL);
CREATE TABLE GarMstKNPPurchaseRequirement (ID uniqueidentifier NOT NULL PRIMARY KEY, POID uniqueidentifier NULL);
CREATE TABLE GarKNPDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, POItemID uniqueidentifier NULL);
CREATE TABLE GarKNPService (ID uniqueidentifier NOT NULL PRIMARY KEY, POItemID uniqueidentifier NULL);
CREATE TABLE GarMstKNPAverageDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, POID uniqueidentifier NULL);
CREATE TABLE MobPrdEtChildPartTRCActionDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE MobPrdEtChildPartTRCAction (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE MobPrdEtExecutionOrderBOMDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE MobPrdEtO_QualityCheckingDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE MobPrdEtTRCActionDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE MobPrdEtTRCAction (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE MobPrdEtTRCRecords (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE MobPrdEtBoxWeighment (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE MobDailySales (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE MobPrdEtBoxWeighmentReject (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE MobPrdEtTRCRMConfirmation (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE MobPrdEtMasterCartonWeighment (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE MobPrdEtReceivedInSFG (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE MobPrdEtOrderExtin (ID uniqueidentifier NOT NULL PRIMARY KEY, SOID uniqueidentifier NULL);
CREATE TABLE MobPrdEtTRCRMConfirmationDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE MobPrdEtIMEReleaseDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE MobPrdEtReceivedInSFGDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE POSEtCreditCardRealizationDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE POSEtCreditCardRealization (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE POSEtCreditCardRealizationSubDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE POSEtCustomerFeedbackDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, MasterID uniqueidentifier NULL);
CREATE TABLE POSEtCustomerFeedback (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE POSEtExpenseByHeadOfficeDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE POSEtExpenseByHeadOffice (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE POSEtMarkDownDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VID uniqueidentifier NULL);
CREATE TABLE POSEtMarkDown (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE POSEtAlterationDelivery (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE POSEtBillPromotionDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE POSEtBillFreeBee (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE POSEtCounterStartEndStatus (ID uniqueidentifier NOT NULL PRIMARY KEY, Date datetime NULL);
CREATE TABLE POSEtCashRefund (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE POSEtCollectionDeliveryLog (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE PayEtRecruitVacancyDetail (ID uniqueidentifier NOT NULL PRIMARY KEY, MasterID uniqueidentifier NULL);
CREATE TABLE JwlEtPhysicalStockTaking (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE JwlEtPriceTag (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE JwlEtJobCard (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE JwlEtJobberStock (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
CREATE TABLE JwlEtDismantling (ID uniqueidentifier NOT NULL PRIMARY KEY, VDate datetime NULL);
ALTER TABLE MstRateDetail ADD MasterID uniqueidentifier NULL;
ALTER TABLE MstRateMapping ADD MasterID uniqueidentifier NULL;
