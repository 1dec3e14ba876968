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
