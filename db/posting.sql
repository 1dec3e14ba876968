-- Posting part: dashboard layout (company database), numbering (data database).
USE LANRERIACompany;

-- Key figures a user or group shows on the dashboard, in their order.
CREATE TABLE ConUserDashboardKeyFigure (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    UserID uniqueidentifier NOT NULL,
    KeyFigureType int NOT NULL,
    Sequence int NULL
);

-- Widgets a user or group shows on the dashboard, the form each is shown in, and their order.
CREATE TABLE ConUserDashboard (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    UserID uniqueidentifier NOT NULL,
    WidgetDataType int NOT NULL,
    WidgetType int NOT NULL,
    Sequence int NULL
);

-- Custom widgets: the query of each and how its columns are shown.
CREATE TABLE ConDashboard (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    WidgetType int NOT NULL,
    Title nvarchar(200) NULL,
    DataQuery nvarchar(max) NULL,
    NotificationFieldDate nvarchar(100) NULL,
    NotificationFieldSubject nvarchar(100) NULL,
    NotificationFieldDescription nvarchar(100) NULL,
    ImageListFieldTitle nvarchar(100) NULL,
    ImageListFieldURL nvarchar(100) NULL,
    ImageListFieldDescription nvarchar(100) NULL,
    ChartArgumentField nvarchar(100) NULL,
    ChartSeriesFields nvarchar(1000) NULL,
    ColumnConfig nvarchar(max) NULL
);
GO

USE LANRERIAData;

-- Numbering setup of a document type: prefix and suffix (typed or built from components), the
-- first number, digits, when the series starts again, and whether numbers are automatic.
CREATE TABLE ConDocNumber (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    VoucherHeading nvarchar(200) NULL,
    PrefixReq int NULL,
    ValuePrefix nvarchar(1000) NULL,
    SuffixReq int NULL,
    ValueSuffix nvarchar(1000) NULL,
    Startfrom int NULL,
    NoofDigits int NULL,
    Reinit int NULL,
    AutoVno int NULL,
    SeriesDocument int NULL
);

-- Typed prefixes (MasterType 0) and suffixes (MasterType 1) of a document type, by division, branch and godown.
CREATE TABLE MstPrefixSuffix (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(100) NULL,
    ObjectID int NOT NULL,
    MasterType int NOT NULL,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    GodownID uniqueidentifier NULL,
    IsDefault bit NULL
);

-- Highest voucher number used per document type, division, prefix and numbering period.
CREATE TABLE EtVoucherNumber (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VType int NOT NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(100) NULL,
    VDate datetime NULL,
    VNo int NOT NULL
);

-- Last master code number handed out per master type and prefix.
CREATE TABLE MstMasterNumber (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterType int NOT NULL,
    Prefix nvarchar(100) NULL,
    CodeNo int NOT NULL
);
GO

USE LANRERIAData;

-- Financial posting: one row per ledger line of a voucher. DebitCredit 0 is debit, 1 credit;
-- Amount is in base currency, CurAmount in the row's currency (CurID at ConvRate).
CREATE TABLE EtTransactionMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    VDetailID uniqueidentifier NULL,
    SNo int NULL,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(100) NULL,
    VNo int NULL,
    Suffix nvarchar(100) NULL,
    VDate datetime NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    Amount decimal(18, 4) NULL,
    DebitCredit int NULL,
    ChequeNo nvarchar(100) NULL,
    ClearingDate datetime NULL,
    ReferalBank nvarchar(200) NULL,
    Benificiery nvarchar(200) NULL,
    Narration nvarchar(max) NULL,
    CurID uniqueidentifier NULL,
    ConvRate decimal(18, 6) NULL,
    CurAmount decimal(18, 4) NULL,
    LocalConvRate decimal(18, 6) NULL,
    ContraGLID uniqueidentifier NULL,
    ContraSLID uniqueidentifier NULL,
    ContraPartyID uniqueidentifier NULL,
    ContraSubPartyID uniqueidentifier NULL,
    EmpID uniqueidentifier NULL,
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
    OrderID uniqueidentifier NULL,
    CombinedVNo nvarchar(200) NULL,
    Exclude int NULL,
    RefNo nvarchar(100) NULL,
    RefDate datetime NULL,
    RetentionDueDate datetime NULL,
    BankStatementID uniqueidentifier NULL
);

-- Stock posting: one row per item line of a document. RITag 0 is stock in, 1 stock out.
CREATE TABLE EtStockTransFile (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    VDetailID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(100) NULL,
    VNo int NULL,
    Suffix nvarchar(100) NULL,
    VDate datetime NULL,
    RefNo nvarchar(100) NULL,
    RefDate datetime NULL,
    VType int NULL,
    SNo int NULL,
    ItemID uniqueidentifier NULL,
    UnitID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    UPCID uniqueidentifier NULL,
    StockQty decimal(18, 4) NULL,
    RITag int NULL,
    GPQty decimal(18, 4) NULL,
    PackQty decimal(18, 4) NULL,
    Rate decimal(18, 6) NULL,
    ItemValue decimal(18, 4) NULL,
    GodownID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    Narration nvarchar(max) NULL,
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
    CombinedVNo nvarchar(200) NULL,
    DocQty decimal(18, 4) NULL,
    DocRate decimal(18, 6) NULL,
    DocUnitID uniqueidentifier NULL,
    Exclude int NULL,
    InventoryGLID uniqueidentifier NULL,
    InventorySLID uniqueidentifier NULL,
    GrossWt decimal(18, 4) NULL,
    TareWt decimal(18, 4) NULL,
    NetWt decimal(18, 4) NULL,
    UniqueSerialNo nvarchar(200) NULL,
    MRP decimal(18, 4) NULL,
    ProductionItemID uniqueidentifier NULL,
    JwlPureMetal decimal(18, 4) NULL,
    JwlWastage decimal(18, 4) NULL,
    JwlJobCardID uniqueidentifier NULL,
    PackingTypeID uniqueidentifier NULL,
    RackID uniqueidentifier NULL,
    BinID uniqueidentifier NULL,
    PostingType int NULL,
    JweleryLotCode nvarchar(100) NULL,
    RowVersion rowversion
);

-- Serial numbers and other multi-detail values of a stock row.
CREATE TABLE EtStockTransMultiDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    VDetailID uniqueidentifier NULL,
    MultiDetValue1 nvarchar(200) NULL,
    MultiDetValue2 nvarchar(200) NULL,
    MultiDetValue3 nvarchar(200) NULL,
    MultiDetValue4 nvarchar(200) NULL,
    MultiDetValue5 nvarchar(200) NULL,
    MultiDetID1 uniqueidentifier NULL,
    MultiDetID2 uniqueidentifier NULL,
    MultiDetID3 uniqueidentifier NULL,
    MultiDetID4 uniqueidentifier NULL,
    MultiDetID5 uniqueidentifier NULL,
    StkQty decimal(18, 4) NULL,
    GPackQty decimal(18, 4) NULL,
    PackQty decimal(18, 4) NULL,
    VType int NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    StockTransID uniqueidentifier NULL,
    GrossWt decimal(18, 4) NULL,
    TareWt decimal(18, 4) NULL,
    NetWt decimal(18, 4) NULL,
    ItemID uniqueidentifier NULL
);
GO

USE LANRERIAData;

-- Authorisation groups: one row per user of a group, the attributes (LANRERIAAuthorizationAttribute)
-- the group assigns its users by, and whether the user takes every value of each.
CREATE TABLE ConAuthorizationGroup (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterID uniqueidentifier NOT NULL,
    Description nvarchar(200) NULL,
    UserID uniqueidentifier NULL,
    AttributeOption1 int NULL,
    AttributeOption2 int NULL,
    AttributeOption3 int NULL,
    AllAttribute1 bit NULL,
    AllAttribute2 bit NULL,
    AllAttribute3 bit NULL
);

-- The attribute values (branch, division, ...) a group's user authorises.
CREATE TABLE ConAuthorizationGroupMapping (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterID uniqueidentifier NOT NULL,
    DetailID uniqueidentifier NOT NULL,
    UserID uniqueidentifier NULL,
    AttributeID uniqueidentifier NULL,
    AttributeType int NULL,
    AttributeTypeName nvarchar(100) NULL
);

-- Authorisation matrix of a document type: amount bands (MatrixFor: LANRERIAAuthorizationRequiredOption)
-- and the number of levels each band goes through.
CREATE TABLE ConAuthorizationMatrix (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VType int NOT NULL,
    AmountFrom decimal(18, 2) NULL,
    AmountTo decimal(18, 2) NULL,
    NoOfLevels int NULL,
    MatrixFor int NULL
);

-- A level of a band: the group that authorises, how it is asked and told.
CREATE TABLE ConAuthorizationMatrixDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VType int NOT NULL,
    MasterID uniqueidentifier NOT NULL,
    AuthGroupID uniqueidentifier NULL,
    ApprovalThrough int NULL,
    Alert int NULL,
    AttachPrintFormat int NULL,
    AuthLevel int NULL,
    MatrixFor int NULL
);

-- A document waiting at (or passed) an authorisation level.
CREATE TABLE ETAuthorizationStatus (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DocumentID uniqueidentifier NOT NULL,
    DocumentDate datetime NULL,
    VType int NULL,
    DocumentNumber nvarchar(200) NULL,
    Amount decimal(18, 2) NULL,
    AuthLevel int NULL,
    Status int NULL,
    AuthRemark nvarchar(max) NULL,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    BrandID uniqueidentifier NULL,
    DepartmentID uniqueidentifier NULL,
    ProjectID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    ClassificationCodeID uniqueidentifier NULL,
    ItemGroupID uniqueidentifier NULL,
    GodownID uniqueidentifier NULL,
    EmployeeID uniqueidentifier NULL,
    UserID uniqueidentifier NULL,
    ApprovalDate datetime NULL,
    ApprovalTime datetime NULL,
    RowVersion rowversion
);

-- The users who may act on a waiting level, and the user whose save asked for it.
CREATE TABLE ETAuthorizationUserDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    AuthStatusID uniqueidentifier NOT NULL,
    UserID uniqueidentifier NULL,
    RequestedUserID uniqueidentifier NULL
);
GO

USE LANRERIAData;

-- News and notifications shown on the dashboard to the user types listed in UserType.
CREATE TABLE ConNotificationConfiguration (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    NotificationDate datetime NULL,
    Remark nvarchar(200) NULL,
    UserType nvarchar(200) NULL,
    Subject nvarchar(500) NULL,
    Description nvarchar(max) NULL,
    CreatedBy uniqueidentifier NULL,
    CreatedOn datetime NULL,
    Inactive int NULL
);

-- Images shown on the dashboard's gallery to the user types listed in UserType.
CREATE TABLE ConImageGallery (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    NotificationDate datetime NULL,
    Remark nvarchar(200) NULL,
    UserType nvarchar(200) NULL,
    Subject nvarchar(500) NULL,
    CreatedBy uniqueidentifier NULL,
    CreatedOn datetime NULL,
    Inactive int NULL,
    GalleryImage varbinary(max) NULL
);
GO

USE LANRERIAData;

-- The exceptions a voucher was saved with (credit limit, discount, rate deviation).
CREATE TABLE LogVoucherException (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    VType int NULL,
    CombinedVNo nvarchar(200) NULL,
    ExceptionRemark nvarchar(max) NULL
);

-- A document sent back from one authorisation level to an earlier one.
CREATE TABLE ETAuthorizationMoveBackHistory (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DocumentID uniqueidentifier NOT NULL,
    FromLevel int NULL,
    ToLevel int NULL,
    Status int NULL,
    Remark nvarchar(max) NULL,
    ActionDate datetime NULL
);

-- A user who authorises in another user's place for a period.
CREATE TABLE ConAuthorityOverride (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    UserFromID uniqueidentifier NULL,
    UserToID uniqueidentifier NULL,
    PeriodFrom datetime NULL,
    PeriodTo datetime NULL
);
GO

USE LANRERIAData;

-- Approval links sent by e-mail: the document, until when the link is valid, and what was done with it.
CREATE TABLE ETAuthorizationURL (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DocumentID uniqueidentifier NULL,
    VType int NULL,
    AuthDate datetime NULL,
    ExpiryDate datetime NULL,
    Status int NULL,
    URLParameters nvarchar(max) NULL,
    ActionDate datetime NULL
);

-- The printed document and the message sent to the authorisers of a document.
CREATE TABLE ETAuthorizationAttachment (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DocumentID uniqueidentifier NOT NULL,
    VType int NULL,
    FileName nvarchar(500) NULL,
    Subject nvarchar(500) NULL,
    MailBody nvarchar(max) NULL,
    SMSBody nvarchar(max) NULL,
    Attachment varbinary(max) NULL
);
GO
