-- Report service: the report designer's tables (report definitions, their queries, views, charts and document
-- print formats) in the company database, where the report code reads them (GetCompanyDBName), and the
-- company's ageing ranges and default-report overrides in the company's data database.
USE LANRERIACompany;

-- Queries a data report is built from: the select and from text, and the rest of the query (Query).
CREATE TABLE RptDataQueryMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    SelectClause nvarchar(max) NULL,
    Query nvarchar(max) NULL,
    QueryNameDescription nvarchar(500) NULL
);

-- Queries a document print format takes its data from.
CREATE TABLE RptDocQueryMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Query nvarchar(max) NULL,
    QueryNameDescription nvarchar(500) NULL
);

-- One row per data report (ObjectID is the report's menu).
CREATE TABLE RptDataReportMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    ObjectName nvarchar(200) NULL,
    ReportName nvarchar(500) NULL,
    FileName nvarchar(500) NULL,
    IsPredefined int NOT NULL DEFAULT 0,
    IsDefault int NOT NULL DEFAULT 0,
    Heading nvarchar(500) NULL,
    SubHeading nvarchar(500) NULL,
    Type int NULL,
    DrillObjectID int NULL,
    DrillObjectColumnName nvarchar(200) NULL,
    DrillDataColumnName nvarchar(200) NULL,
    DrillReportControlName nvarchar(200) NULL,
    ParentID uniqueidentifier NULL,
    Inactive int NOT NULL DEFAULT 0,
    GroupSummaryDisplayPos int NULL,
    CellMergeDependentColumn nvarchar(500) NULL,
    ViewClientType int NULL,
    IsDrillDefault int NOT NULL DEFAULT 0,
    ImageName nvarchar(200) NULL,
    ReportComponentType int NULL,
    DistinctRecord int NOT NULL DEFAULT 0,
    DesignPrintFormat int NOT NULL DEFAULT 0,
    IsFreezed int NOT NULL DEFAULT 0,
    IsLANRERIAPivot int NOT NULL DEFAULT 0,
    ExcludeSubHeaderInPrint int NOT NULL DEFAULT 0,
    PrintUserName int NOT NULL DEFAULT 0,
    PrintDateTime int NOT NULL DEFAULT 0,
    SMSMobileColumn nvarchar(200) NULL,
    SMSMessage nvarchar(max) NULL,
    ValuationLevelinPL int NULL,
    DrillType int NULL
);

-- The queries of a report: the designer query, the data query and how they run.
CREATE TABLE RptDataReportDetail (
    ID uniqueidentifier NOT NULL,
    ReportID uniqueidentifier NOT NULL,
    ReportName nvarchar(500) NULL,
    DesignerQueryID uniqueidentifier NULL,
    DataQueryID uniqueidentifier NULL,
    ExtraWhere nvarchar(max) NULL,
    QueryExecutionType int NULL,
    OrderByClause nvarchar(max) NULL,
    GroupByClause nvarchar(max) NULL,
    WhereInColumn nvarchar(500) NULL,
    ForDocumentPrint int NOT NULL DEFAULT 0,
    PRIMARY KEY (ReportID, ID)
);

-- The columns of a report, in display order (Sequence).
CREATE TABLE RptDataColumnDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    ReportID uniqueidentifier NOT NULL,
    Name nvarchar(200) NOT NULL,
    GroupCaption nvarchar(200) NULL,
    Caption nvarchar(200) NULL,
    DataType int NULL,
    DataTypeDepCol nvarchar(200) NULL,
    DecimalPoints int NULL,
    Width int NULL,
    Alignment int NULL,
    DisplayFormat nvarchar(100) NULL,
    MergeVertical int NULL,
    GroupTotal int NULL,
    GrandTotal int NULL,
    Fixed int NULL,
    GrandTotalDepCol nvarchar(200) NULL,
    Expression nvarchar(max) NULL,
    DrillObjectID int NULL,
    DrillObjectColumnName nvarchar(200) NULL,
    DrillDataColumnName nvarchar(200) NULL,
    DrillReportControlName nvarchar(200) NULL,
    Sequence int NULL,
    Band nvarchar(200) NULL
);

-- The filter controls of the reports of a menu (ObjectID).
CREATE TABLE RptDataFilterMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ControlName nvarchar(200) NULL,
    Operator nvarchar(50) NULL,
    FltName nvarchar(200) NULL,
    AllowMultiSelect int NULL,
    FltCriterion nvarchar(max) NULL,
    FilterFieldName nvarchar(200) NULL,
    Sequence int NULL,
    ParamName nvarchar(200) NULL,
    ObjectID int NOT NULL,
    Caption nvarchar(200) NULL,
    ObjectName nvarchar(200) NULL,
    ComboItems nvarchar(max) NULL,
    DefaultValue nvarchar(500) NULL
);

-- Drill-downs: the report and view a column of a report opens.
CREATE TABLE RptDataReportDrillFilter (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ReportID uniqueidentifier NOT NULL,
    TargetObject int NULL,
    DrillDataColumnName nvarchar(200) NULL,
    DrillReportControl nvarchar(200) NULL,
    TargetReportID uniqueidentifier NULL,
    TargetViewID uniqueidentifier NULL,
    DefaultValue nvarchar(500) NULL
);

-- The pivot set-up of a report: one row per pivot column (Type: LANRERIAPivotType).
CREATE TABLE RptDataReportPivotMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NULL,
    ReportID uniqueidentifier NOT NULL,
    ReportName nvarchar(500) NULL,
    Type int NOT NULL,
    Name nvarchar(200) NULL,
    Sequence int NULL
);

-- Saved views (layouts) of a report, and the sub-views of a pivot report.
CREATE TABLE RptDataViewDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ReportID uniqueidentifier NOT NULL,
    ViewName nvarchar(500) NULL,
    ViewClientType int NULL,
    IsDefault int NOT NULL DEFAULT 0,
    ViewDetail varbinary(max) NULL,
    IsPreDefined int NOT NULL DEFAULT 0,
    ModifiedDate datetime NULL
);

CREATE TABLE RptDataViewSubDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ReportID uniqueidentifier NOT NULL,
    ViewName nvarchar(500) NULL,
    ViewClientType int NULL,
    IsDefault int NOT NULL DEFAULT 0,
    ViewDetail varbinary(max) NULL,
    ModifiedDate datetime NULL
);

-- Saved charts of a report.
CREATE TABLE RptDataChartMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ReportID uniqueidentifier NOT NULL,
    ViewID uniqueidentifier NULL,
    ChartName nvarchar(500) NULL,
    IsPreDefined bit NOT NULL DEFAULT 0,
    ChartDetail varbinary(max) NULL,
    ModifiedDate datetime NULL
);

-- Document print formats (ObjectID is the document's menu) and the queries each runs.
-- FileName is the layout in the DataReportRepository folder; a format with no CompanyID serves every company.
CREATE TABLE RptDocReportMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    ReportName nvarchar(500) NULL,
    FileName nvarchar(500) NULL,
    ReportFile varbinary(max) NULL,
    CompanyID uniqueidentifier NULL,
    IsPredefined int NOT NULL DEFAULT 0,
    IsDefault int NOT NULL DEFAULT 0,
    IsDefaultForAuthorization int NOT NULL DEFAULT 0,
    Heading nvarchar(500) NULL,
    SubHeading nvarchar(500) NULL,
    FixLineInDetail int NOT NULL DEFAULT 0,
    DefNoOfCopies int NOT NULL DEFAULT 1,
    LineItemBased int NOT NULL DEFAULT 0,
    NextAutoCallID uniqueidentifier NULL,
    IsFreezed int NOT NULL DEFAULT 0,
    BusinessVertical int NOT NULL DEFAULT 0,
    Inactive int NOT NULL DEFAULT 0
);

-- QueryExecutionType is LANRERIAReportDesignMode; WhereInColumn is the column the printed documents' IDs filter.
CREATE TABLE RptDocReportDetail (
    ID uniqueidentifier NOT NULL,
    ReportID uniqueidentifier NOT NULL,
    TableName nvarchar(200) NULL,
    DesignerQueryID uniqueidentifier NULL,
    DataQueryID uniqueidentifier NULL,
    QueryExecutionType int NOT NULL DEFAULT 3,
    WhereInColumn nvarchar(200) NULL,
    OrderByClause nvarchar(500) NULL,
    Sequence int NULL,
    PRIMARY KEY (ReportID, ID)
);

-- Scheduled reports (sent by e-mail or SMS) and their runs.
CREATE TABLE ConSchedulerMaster (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Description nvarchar(500) NULL,
    Inactive int NOT NULL DEFAULT 0,
    ObjectID int NULL,
    ReportID uniqueidentifier NULL,
    ViewID uniqueidentifier NULL,
    AttachmentType int NULL,
    EmailIds nvarchar(max) NULL,
    EmailSubject nvarchar(500) NULL,
    EmailBodyText nvarchar(max) NULL,
    CreationDate datetime NULL,
    StartDate datetime NULL,
    EndDate datetime NULL,
    ReportPeriodType int NULL,
    ReportPeriodForDays int NULL,
    ReportPeriodLessDays int NULL,
    ScheduleType int NULL,
    SchedulerType int NULL,
    ScheduleDays nvarchar(500) NULL,
    ScheduleDateTimes nvarchar(max) NULL,
    ReportParameter nvarchar(max) NULL,
    DLTApprovalID nvarchar(100) NULL,
    DBName nvarchar(100) NULL,
    CompanyID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    SendToField nvarchar(200) NULL
);

CREATE TABLE ConSchedulerDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    SchedulerID uniqueidentifier NOT NULL,
    ScheduleTime datetime NULL,
    Status int NULL,
    ExecutionTime datetime NULL,
    PeriodFrom datetime NULL,
    PeriodTo datetime NULL
);

-- The viewer a report menu opens in.
CREATE TABLE ConReportUIOverride (
    ObjectID int NOT NULL PRIMARY KEY,
    UIName nvarchar(200) NULL
);
GO

USE LANRERIAData;

-- Receipts against a contract's bill lines (project management work report).
CREATE TABLE ContEtPaymentDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    VDate datetime NULL,
    BillDetailID uniqueidentifier NULL,
    Amount decimal(18, 4) NULL,
    CurAmount decimal(18, 4) NULL
);

-- Ageing buckets of a report menu (and category): From and To days.
CREATE TABLE ConRange (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    CategoryID nvarchar(100) NULL,
    FromValue decimal(18, 2) NOT NULL,
    ToValue decimal(18, 2) NOT NULL
);

-- The default report and view of a menu for a user or a division.
CREATE TABLE ConDefaultReportOverride (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    UserID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    ReportID uniqueidentifier NULL,
    ViewID uniqueidentifier NULL
);

-- Print formats restricted by kind (ReportType): for everyone (NotApplicable), or for the users and
-- divisions (RestrictDivision) mapped to them in ConReportFormatRestrictionMapping.
CREATE TABLE ConReportFormatRestriction (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NULL,
    FormatID uniqueidentifier NOT NULL,
    Report_ViewName nvarchar(500) NULL,
    ReportType int NOT NULL,
    NotApplicable bit NOT NULL DEFAULT 0,
    RestrictDivision bit NOT NULL DEFAULT 0
);

CREATE TABLE ConReportFormatRestrictionMapping (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    FormatID uniqueidentifier NOT NULL,
    User_DivisionID uniqueidentifier NOT NULL,
    Type int NULL
);
GO
