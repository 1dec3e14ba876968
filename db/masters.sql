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
    Inactive bit NULL
);
GO
