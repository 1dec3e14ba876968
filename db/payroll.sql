-- Payroll service: the payroll masters in the company's data database.
USE LANRERIAData;

-- Shift master: work and break times as the client sends them ("09:30").
CREATE TABLE PayMstShift (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    SworkTime nvarchar(20) NULL,
    EWorkTime nvarchar(20) NULL,
    BreakFrom nvarchar(20) NULL,
    Breakupto nvarchar(20) NULL,
    BreakFrom2 nvarchar(20) NULL,
    Breakupto2 nvarchar(20) NULL,
    BreakFrom3 nvarchar(20) NULL,
    Breakupto3 nvarchar(20) NULL,
    MasterType int NULL,
    Prefix nvarchar(20) NULL,
    DirectAlphaNumericNumber int NULL,
    Inactive bit NULL
);

-- ESI dispensaries named in the employee master's statutory details.
CREATE TABLE PayMstESIDispensary (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterType int NULL,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    FLName nvarchar(200) NULL,
    Inactive bit NULL,
    Prefix nvarchar(20) NULL,
    DirectAlphaNumericNumber int NULL,
    Address1 nvarchar(200) NULL,
    Address2 nvarchar(200) NULL,
    Address3 nvarchar(200) NULL
);

-- Income-tax deduction heads: Section and SubSection hold the ITSection / ITSubSection values.
CREATE TABLE PayMstITDeduction (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Section int NULL,
    SectionName nvarchar(50) NULL,
    SubSection int NULL,
    SubSectionName nvarchar(50) NULL
);

-- Loan schemes offered to employees.
CREATE TABLE PayMstLoanScheme (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    FLName nvarchar(200) NULL,
    Inactive bit NULL,
    MasterType int NULL,
    Prefix nvarchar(20) NULL,
    DirectAlphaNumericNumber int NULL,
    MaxAmount decimal(18, 2) NULL,
    MaxPeriod decimal(18, 2) NULL,
    GrossPercetage decimal(18, 2) NULL,
    InterestType int NULL,
    InterestTypeName nvarchar(50) NULL,
    InterestRate decimal(18, 4) NULL
);

-- Payroll common masters (grade, category, department, ... by MasterType), one table for all.
CREATE TABLE PayMstCommon (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterType int NOT NULL,
    Name nvarchar(200) NOT NULL,
    Code nvarchar(50) NULL,
    FLName nvarchar(200) NULL,
    Inactive bit NULL,
    Type int NULL,
    TypeName nvarchar(100) NULL,
    Prefix nvarchar(20) NULL,
    Num int NULL,
    ParentID uniqueidentifier NULL,
    Misc1 nvarchar(200) NULL
);

-- Holidays of a year, per division and state; a regular holiday has no ToDate.
CREATE TABLE PayMstHolidays (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Year int NOT NULL,
    FromDate datetime NULL,
    ToDate datetime NULL,
    Type int NULL,
    Description nvarchar(200) NULL,
    StateID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL
);
