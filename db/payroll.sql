-- Payroll service: the payroll tables of the company's data database, with the columns the payroll
-- saves write and its reads and lists select (names as the first commit's SQL spells them).
USE LANRERIAData;

CREATE TABLE PayMstCommon (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterType int NULL,
    Name nvarchar(500) NULL,
    Code nvarchar(500) NULL,
    FLName nvarchar(500) NULL,
    Inactive int NULL,
    Type int NULL,
    TypeName nvarchar(500) NULL,
    CodePrefix nvarchar(500) NULL,
    CodeNo int NULL,
    ParentID uniqueidentifier NULL,
    Misc1 nvarchar(max) NULL,
    ApprovalStatus int NULL
);

CREATE TABLE PayMstShift (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(500) NULL,
    Code nvarchar(500) NULL,
    SworkTime nvarchar(500) NULL,
    EWorkTime nvarchar(500) NULL,
    BreakFrom nvarchar(500) NULL,
    Breakupto nvarchar(500) NULL,
    BreakFrom2 nvarchar(500) NULL,
    Breakupto2 nvarchar(500) NULL,
    BreakFrom3 nvarchar(500) NULL,
    Breakupto3 nvarchar(500) NULL,
    MasterType int NULL,
    CodePrefix nvarchar(500) NULL,
    CodeNo int NULL,
    Inactive int NULL
);

CREATE TABLE PayMstLateRule (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterID uniqueidentifier NULL,
    Name nvarchar(500) NULL,
    Code nvarchar(500) NULL,
    PointValue decimal(18, 4) NULL,
    LateUpto int NULL,
    Nos_Point int NULL,
    Type int NULL,
    MasterType int NULL,
    MasterTypeName nvarchar(500) NULL,
    Inactive int NULL,
    FY int NULL,
    CodePrefix nvarchar(500) NULL,
    CodeNo int NULL,
    AllowedPoints decimal(18, 4) NULL
);

CREATE TABLE PayMstLeave (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Type int NULL,
    Name nvarchar(500) NULL,
    Code nvarchar(500) NULL,
    Applicable int NULL,
    ApplicableName nvarchar(500) NULL,
    BalTrans int NULL,
    Cashable int NULL,
    Calculation nvarchar(max) NULL,
    AdditionProvision nvarchar(500) NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    Inactive int NULL,
    MasterType int NULL,
    CodePrefix nvarchar(500) NULL,
    CodeNo int NULL,
    IndemnityDetails nvarchar(max) NULL,
    EncashCalculation nvarchar(max) NULL,
    ResignationDetails nvarchar(max) NULL,
    FullFinalCalculation nvarchar(max) NULL,
    LeaveType int NULL,
    DeductionBasedOn int NULL,
    ContinueLeave int NULL
);

CREATE TABLE PayMstHolidays (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Year int NULL,
    FromDate datetime NULL,
    ToDate datetime NULL,
    Type int NULL,
    Description nvarchar(500) NULL,
    StateID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL
);

CREATE TABLE PayMstESIDispensary (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterType int NULL,
    Name nvarchar(500) NULL,
    Code nvarchar(500) NULL,
    FLName nvarchar(500) NULL,
    Inactive int NULL,
    CodePrefix nvarchar(500) NULL,
    CodeNo int NULL,
    Address1 nvarchar(500) NULL,
    Address2 nvarchar(500) NULL,
    Address3 nvarchar(500) NULL
);

CREATE TABLE PayMstITDeduction (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(500) NULL,
    Section int NULL,
    SectionName nvarchar(500) NULL,
    SubSection int NULL,
    SubSectionName nvarchar(500) NULL
);

CREATE TABLE PayMstLoanScheme (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(500) NULL,
    Code nvarchar(500) NULL,
    FLName nvarchar(500) NULL,
    Inactive int NULL,
    MasterType int NULL,
    CodePrefix nvarchar(500) NULL,
    CodeNo int NULL,
    MaxAmount decimal(18, 4) NULL,
    MaxPeriod decimal(18, 4) NULL,
    GrossPercetage decimal(18, 4) NULL,
    InterestType int NULL,
    InterestTypeName nvarchar(500) NULL,
    InterestRate decimal(18, 4) NULL
);

CREATE TABLE PayMstPositionType (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    DepartmentID uniqueidentifier NULL,
    SubDepartmentID uniqueidentifier NULL,
    DesignationID uniqueidentifier NULL,
    CategoryID uniqueidentifier NULL,
    GradeID uniqueidentifier NULL,
    CircleID uniqueidentifier NULL,
    ZoneID uniqueidentifier NULL,
    LocationID uniqueidentifier NULL,
    QualificationID uniqueidentifier NULL,
    CertificationID uniqueidentifier NULL,
    CTCMin decimal(18, 4) NULL,
    CTCMax decimal(18, 4) NULL,
    Description nvarchar(500) NULL
);

CREATE TABLE PayMstIT_PTSlab (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Year int NULL,
    FromAmount decimal(18, 4) NULL,
    ToAmount decimal(18, 4) NULL,
    TaxRate decimal(18, 4) NULL,
    Surcharge decimal(18, 4) NULL,
    Remark nvarchar(500) NULL,
    StateISID int NULL,
    SpecialAmount decimal(18, 4) NULL,
    SpecialMonth int NULL
);

CREATE TABLE PayMstLWF (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Year int NULL,
    StateISID int NULL,
    LWFEmployee decimal(18, 4) NULL,
    LWFEmployer decimal(18, 4) NULL
);

CREATE TABLE PayConGradeCompCalculation (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    GradeID uniqueidentifier NULL,
    Alias nvarchar(500) NULL,
    Calculation nvarchar(max) NULL,
    SerialNo int NULL
);

CREATE TABLE PayETFreezePayroll (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Month int NULL,
    Year int NULL,
    FreezeOn datetime NULL,
    UserID uniqueidentifier NULL
);

CREATE TABLE PayPermitITDeclaration (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Month int NULL,
    Year int NULL,
    FreezeOn datetime NULL,
    UserID uniqueidentifier NULL
);

CREATE TABLE PayEtEmpITDeclaration (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    Date datetime NULL,
    Year int NULL,
    DeductionID uniqueidentifier NULL,
    OtherIncome nvarchar(500) NULL,
    Amount decimal(18, 4) NULL,
    Taxable decimal(18, 4) NULL,
    PF decimal(18, 4) NULL,
    TDS decimal(18, 4) NULL,
    Surcharge decimal(18, 4) NULL,
    EDUCess decimal(18, 4) NULL,
    HRAApr decimal(18, 4) NULL,
    HRAMay decimal(18, 4) NULL,
    HRAJun decimal(18, 4) NULL,
    HRAJul decimal(18, 4) NULL,
    HRAAug decimal(18, 4) NULL,
    HRASep decimal(18, 4) NULL,
    HRAOct decimal(18, 4) NULL,
    HRANov decimal(18, 4) NULL,
    HRADec decimal(18, 4) NULL,
    HRAJan decimal(18, 4) NULL,
    HRAFeb decimal(18, 4) NULL,
    HRAMar decimal(18, 4) NULL,
    EarningInterestOnSaving decimal(18, 4) NULL,
    VID uniqueidentifier NULL,
    Approved int NULL,
    ApprovalRemark nvarchar(500) NULL
);

CREATE TABLE PayEtLoan (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(500) NULL,
    VNo int NULL,
    Suffix nvarchar(500) NULL,
    VDate datetime NULL,
    VType int NULL,
    Status int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(500) NULL,
    EmpID uniqueidentifier NULL,
    LoanID uniqueidentifier NULL,
    Amount decimal(18, 4) NULL,
    Period int NULL,
    InterestType int NULL,
    InterestRate decimal(18, 4) NULL,
    InterestAmount decimal(18, 4) NULL,
    TotalAmount decimal(18, 4) NULL,
    NoofInst decimal(18, 4) NULL,
    Payable int NULL,
    InstAmount decimal(18, 4) NULL,
    PayOption int NULL,
    FirstInstallment datetime NULL,
    Purpose nvarchar(500) NULL,
    PaidBy int NULL,
    ChequeNo nvarchar(500) NULL,
    ChequeDate datetime NULL,
    BankID uniqueidentifier NULL,
    ApprovedAmount decimal(18, 4) NULL,
    LoanStatus int NULL,
    ApprovalRemark nvarchar(500) NULL,
    PrincipleAmount decimal(18, 4) NULL
);

CREATE TABLE PayEtLoanDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterID uniqueidentifier NULL,
    Date datetime NULL,
    Amount decimal(18, 4) NULL,
    InstNo int NULL,
    Status int NULL,
    EmpID uniqueidentifier NULL,
    DebitCredit int NULL,
    PayOption int NULL
);

CREATE TABLE PayEtLeaveAdjustment (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(500) NULL,
    VNo int NULL,
    Suffix nvarchar(500) NULL,
    VDate datetime NULL,
    VType int NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(500) NULL
);

CREATE TABLE PayEtLeaveAdjustmentDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    EmpID uniqueidentifier NULL,
    LeaveID uniqueidentifier NULL,
    AdjustmentType int NULL,
    Days decimal(18, 4) NULL,
    Rate decimal(18, 4) NULL,
    Amount decimal(18, 4) NULL,
    Remark nvarchar(500) NULL
);

CREATE TABLE PayEtLeaveTransaction (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    LeaveID uniqueidentifier NULL,
    VID uniqueidentifier NULL,
    CombinedVNo nvarchar(500) NULL,
    DebitCredit int NULL,
    LeaveNo decimal(18, 4) NULL,
    Rate decimal(18, 4) NULL,
    Amount decimal(18, 4) NULL,
    VType int NULL,
    VDate datetime NULL,
    FinancialExclude int NULL
);

CREATE TABLE PayEtLeaveDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    LeaveID uniqueidentifier NULL,
    FromDate datetime NULL,
    ToDate datetime NULL,
    Period int NULL,
    Reason nvarchar(500) NULL,
    LeaveIn int NULL,
    Amount int NULL,
    EmpID uniqueidentifier NULL,
    Rate decimal(18, 4) NULL,
    LeavePeriodType int NULL,
    IsTemperory int NULL
);

CREATE TABLE PayEtLeave (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(500) NULL,
    VNo int NULL,
    Suffix nvarchar(500) NULL,
    VDate datetime NULL,
    VType int NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(500) NULL,
    EmpID uniqueidentifier NULL,
    ResumeDate datetime NULL,
    ExpectedResumeDate datetime NULL,
    Remark nvarchar(500) NULL,
    PayOption int NULL,
    LeavePeriodType int NULL,
    RemarkToFinance nvarchar(500) NULL
);

CREATE TABLE PayETEmpGP_TT_Tour (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(200) NULL,
    VNo int NULL,
    Suffix nvarchar(200) NULL,
    VDate datetime NULL,
    VType int NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(200) NULL,
    EmpID uniqueidentifier NULL,
    PeriodFrom datetime NULL,
    PeriodTo datetime NULL,
    ApprovedBy uniqueidentifier NULL,
    Reason_Issue nvarchar(500) NULL,
    HRUpdate nvarchar(500) NULL,
    IssueCategoryID uniqueidentifier NULL,
    ApprovalDate datetime NULL,
    Status int NULL
);

CREATE TABLE PMEtTimeSheet (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(500) NULL,
    VNo int NULL,
    Suffix nvarchar(500) NULL,
    VDate datetime NULL,
    VType int NULL,
    CombinedVNo nvarchar(500) NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    EmpID uniqueidentifier NULL,
    ToDate datetime NULL
);

CREATE TABLE PMEtTimeSheetDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    EmpID uniqueidentifier NULL,
    GLAttribID1 int NULL,
    GLAttribID2 int NULL,
    GLAttribID3 int NULL,
    GLAttribID4 int NULL,
    GLAttribID5 int NULL,
    GLAttribID6 int NULL,
    GLAttribID7 int NULL,
    GLAttribID8 int NULL,
    GLAttribID9 int NULL,
    GLAttribID10 int NULL,
    FunctionID uniqueidentifier NULL,
    ActivityID uniqueidentifier NULL,
    Description nvarchar(500) NULL,
    NormalHrs decimal(18, 4) NULL,
    OTHrs decimal(18, 4) NULL,
    TotalHrs decimal(18, 4) NULL,
    SchDate datetime NULL,
    VType int NULL
);

CREATE TABLE PayEtEmployeePerquisiteClaim (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(500) NULL,
    VNo int NULL,
    Suffix nvarchar(500) NULL,
    VDate datetime NULL,
    EmpID uniqueidentifier NULL,
    Month int NULL,
    Year int NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(500) NULL
);

CREATE TABLE PayEtEmployeePerquisiteClaimDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    VType int NULL,
    PerqIndex int NULL,
    Amount decimal(18, 4) NULL
);

CREATE TABLE PayEtESI_PF_TDSChallan (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(500) NULL,
    VNo int NULL,
    Suffix nvarchar(500) NULL,
    VDate datetime NULL,
    VType int NULL,
    Status int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(500) NULL,
    BankID uniqueidentifier NULL,
    BankBSRCode nvarchar(500) NULL,
    ChallanSNo nvarchar(500) NULL,
    PaidBy int NULL,
    Month int NULL,
    Year int NULL,
    TDS decimal(18, 4) NULL,
    Surcharge decimal(18, 4) NULL,
    EDU decimal(18, 4) NULL,
    Penalty decimal(18, 4) NULL,
    Interest decimal(18, 4) NULL,
    Other decimal(18, 4) NULL,
    Total decimal(18, 4) NULL,
    TotalNos decimal(18, 4) NULL,
    TotalWages decimal(18, 4) NULL,
    EmpPer decimal(18, 4) NULL,
    EmpAmount decimal(18, 4) NULL,
    EmployerPer decimal(18, 4) NULL,
    EmployerAmount decimal(18, 4) NULL,
    ChequeNo nvarchar(500) NULL,
    AC1Nos decimal(18, 4) NULL,
    AC1Wages decimal(18, 4) NULL,
    AC10Nos decimal(18, 4) NULL,
    AC10Wages decimal(18, 4) NULL,
    AC21Nos decimal(18, 4) NULL,
    AC21Wages decimal(18, 4) NULL
);

CREATE TABLE PayEtPFChallanExtin (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmployerAC1 decimal(18, 4) NULL,
    EmployerAC10 decimal(18, 4) NULL,
    EmployerAC2 decimal(18, 4) NULL,
    EmployerAC21 decimal(18, 4) NULL,
    EmployerAC22 decimal(18, 4) NULL,
    EmployeeAC1 decimal(18, 4) NULL,
    EmployeeAC10 decimal(18, 4) NULL,
    EmployeeAC2 decimal(18, 4) NULL,
    EmployeeAC21 decimal(18, 4) NULL,
    EmployeeAC22 decimal(18, 4) NULL,
    AdminChAC1 decimal(18, 4) NULL,
    AdminChAC10 decimal(18, 4) NULL,
    AdminChAC2 decimal(18, 4) NULL,
    AdminChAC21 decimal(18, 4) NULL,
    AdminChAC22 decimal(18, 4) NULL,
    InspChAC1 decimal(18, 4) NULL,
    InspChAC10 decimal(18, 4) NULL,
    InspChAC2 decimal(18, 4) NULL,
    InspChAC21 decimal(18, 4) NULL,
    InspChAC22 decimal(18, 4) NULL,
    PenaltyChAC1 decimal(18, 4) NULL,
    PenaltyChAC10 decimal(18, 4) NULL,
    PenaltyChAC2 decimal(18, 4) NULL,
    PenaltyChAC21 decimal(18, 4) NULL,
    PenaltyChAC22 decimal(18, 4) NULL,
    MiscChAC1 decimal(18, 4) NULL,
    MiscChAC10 decimal(18, 4) NULL,
    MiscChAC2 decimal(18, 4) NULL,
    MiscChAC21 decimal(18, 4) NULL,
    MiscChAC22 decimal(18, 4) NULL,
    InterestAC1 decimal(18, 4) NULL,
    InterestAC10 decimal(18, 4) NULL,
    InterestAC2 decimal(18, 4) NULL,
    InterestAC21 decimal(18, 4) NULL,
    InterestAC22 decimal(18, 4) NULL
);

CREATE TABLE PayEtEmpResignTermination (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(500) NULL,
    VNo int NULL,
    Suffix nvarchar(500) NULL,
    VDate datetime NULL,
    VType int NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(500) NULL,
    EmpID uniqueidentifier NULL,
    Type int NULL,
    Reason nvarchar(500) NULL,
    DesiredDate datetime NULL,
    Acceptance int NULL,
    ReleivingDate datetime NULL
);

CREATE TABLE PayMstEmployee (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    LeaveDate datetime NULL,
    LeaveReason nvarchar(500) NULL,
    Code nvarchar(500) NULL,
    Name nvarchar(500) NULL,
    CardNo nvarchar(500) NULL,
    FLName nvarchar(500) NULL,
    Inactive int NULL,
    Address1 nvarchar(500) NULL,
    Address2 nvarchar(500) NULL,
    Address3 nvarchar(500) NULL,
    PIN nvarchar(500) NULL,
    CityID uniqueidentifier NULL,
    StateID uniqueidentifier NULL,
    CountryID uniqueidentifier NULL,
    PhoneNo nvarchar(500) NULL,
    CellNo nvarchar(500) NULL,
    FaxNo nvarchar(500) NULL,
    Email nvarchar(500) NULL,
    PerAddress1 nvarchar(500) NULL,
    PerAddress2 nvarchar(500) NULL,
    PerAddress3 nvarchar(500) NULL,
    PerPIN nvarchar(500) NULL,
    PerCityID uniqueidentifier NULL,
    PerStateID uniqueidentifier NULL,
    PerCountryID uniqueidentifier NULL,
    PerPhoneNo nvarchar(500) NULL,
    PerCellNo nvarchar(500) NULL,
    PerFax nvarchar(500) NULL,
    PerEmail nvarchar(500) NULL,
    ImeName nvarchar(500) NULL,
    ImeRelation nvarchar(500) NULL,
    ImeCellNo nvarchar(500) NULL,
    ImePhoneNo nvarchar(500) NULL,
    ImeEmail nvarchar(500) NULL,
    FatherName nvarchar(500) NULL,
    SpouseName nvarchar(500) NULL,
    DOB datetime NULL,
    Sex int NULL,
    MaritalStatus int NULL,
    BloodGroup int NULL,
    Nationality uniqueidentifier NULL,
    Religion nvarchar(500) NULL,
    Height decimal(18, 4) NULL,
    Weight decimal(18, 4) NULL,
    JoiningDate datetime NULL,
    ProbationPeriod int NULL,
    ConfirmationDate datetime NULL,
    NoticePeriod int NULL,
    SalaryWages int NULL,
    ESIApplicable int NULL,
    ESINo nvarchar(500) NULL,
    ESIStartDate datetime NULL,
    PFApplicable int NULL,
    PFNo nvarchar(500) NULL,
    PFStartDate datetime NULL,
    CivilIDNo nvarchar(500) NULL,
    RationCardNo nvarchar(500) NULL,
    VoterCardNo nvarchar(500) NULL,
    DLNo nvarchar(500) NULL,
    DLValidUpto datetime NULL,
    PassportNo nvarchar(500) NULL,
    PassportValidUpto datetime NULL,
    VisaValidUpto datetime NULL,
    BankAcNo nvarchar(500) NULL,
    BankName nvarchar(500) NULL,
    Branch nvarchar(500) NULL,
    SwiftCode nvarchar(500) NULL,
    Sourcing nvarchar(500) NULL,
    Type int NULL,
    OTApplicable int NULL,
    PayMode int NULL,
    MasterType int NULL,
    CodePrefix nvarchar(500) NULL,
    CodeNo int NULL,
    ProfTaxApplicable int NULL,
    LWFApplicable int NULL,
    PFonFullAmount int NULL,
    AnniversaryDate datetime NULL,
    Title nvarchar(500) NULL,
    ExtraInfo nvarchar(500) NULL,
    BankID uniqueidentifier NULL,
    Remark nvarchar(500) NULL,
    Perquisite int NULL,
    ESIDispensaryID uniqueidentifier NULL,
    ManpowerReqLevelID uniqueidentifier NULL,
    PFonFullAmountEmployer int NULL,
    MappingCode nvarchar(500) NULL,
    FLFatherName nvarchar(500) NULL,
    FLCurrentAddress nvarchar(500) NULL,
    FLPermanentAddress nvarchar(500) NULL,
    FLDesignation nvarchar(500) NULL,
    FLNomineeName nvarchar(500) NULL,
    FLRelation nvarchar(500) NULL,
    FLNomineeAddress nvarchar(500) NULL,
    PANNo nvarchar(500) NULL,
    UANNo nvarchar(500) NULL,
    BankAcNo2 nvarchar(500) NULL,
    BankName2 nvarchar(500) NULL,
    Branch2 nvarchar(500) NULL,
    SwiftCode2 nvarchar(500) NULL,
    Landlord nvarchar(500) NULL,
    Reference1 nvarchar(500) NULL,
    Reference2 nvarchar(500) NULL,
    MotherName nvarchar(500) NULL,
    A_CHolderName nvarchar(500) NULL,
    PositionCode nvarchar(100) NULL,
    NIAApplicable int NULL,
    A_CHolderName2 nvarchar(500) NULL,
    AppointmentID uniqueidentifier NULL,
    CityType int NULL,
    ApprovalStatus int NULL,
    NPSApplicable int NULL,
    NPSNo nvarchar(500) NULL,
    NPSStartDate datetime NULL,
    EmployeeImage varbinary(max) NULL,
    IndemnityPayableSlab nvarchar(max) NULL,
    IndemnityPayableSlab2 nvarchar(max) NULL
);

CREATE TABLE PayEtEmpFullandFinal (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(500) NULL,
    VNo int NULL,
    Suffix nvarchar(500) NULL,
    VDate datetime NULL,
    VType int NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(500) NULL,
    EmpID uniqueidentifier NULL,
    ReleivingDate datetime NULL,
    SalaryDays decimal(18, 4) NULL,
    SalaryAmount decimal(18, 4) NULL,
    LeaveSalaryDays decimal(18, 4) NULL,
    LeaveSalaryAmount decimal(18, 4) NULL,
    IndemnityDays decimal(18, 4) NULL,
    IndemnityAmount decimal(18, 4) NULL,
    AddNotificationSalaryDays decimal(18, 4) NULL,
    AddNotificationSalaryAmount decimal(18, 4) NULL,
    LessNotificationSalaryDays decimal(18, 4) NULL,
    LessNotificationSalaryAmount decimal(18, 4) NULL,
    BonusAmount decimal(18, 4) NULL,
    OtherAdditionAmount decimal(18, 4) NULL,
    OtherDebitsAmount decimal(18, 4) NULL,
    FinanceDebitsAmount decimal(18, 4) NULL,
    NetPayable decimal(18, 4) NULL,
    LoanAmount decimal(18, 4) NULL,
    OtherDebitsDescription nvarchar(500) NULL,
    StopInFinance int NULL,
    LeavePaidDate datetime NULL,
    IndemnityPaidDate datetime NULL
);

CREATE TABLE PayMstEmployeeSalary (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    EffectiveFrom datetime NULL,
    Misc1 nvarchar(max) NULL,
    Misc2 nvarchar(max) NULL,
    Misc3 nvarchar(max) NULL,
    Misc4 nvarchar(max) NULL,
    Misc5 nvarchar(max) NULL,
    Misc6 nvarchar(max) NULL,
    Misc7 nvarchar(max) NULL,
    Misc8 nvarchar(max) NULL,
    Misc9 nvarchar(max) NULL,
    Misc10 nvarchar(max) NULL,
    Misc11 nvarchar(max) NULL,
    Misc12 nvarchar(max) NULL,
    Misc13 nvarchar(max) NULL,
    Misc14 nvarchar(max) NULL,
    Misc15 nvarchar(max) NULL,
    Misc16 nvarchar(max) NULL,
    Misc17 nvarchar(max) NULL,
    Misc18 nvarchar(max) NULL,
    Misc19 nvarchar(max) NULL,
    Misc20 nvarchar(max) NULL,
    ESICal nvarchar(max) NULL,
    PFCal nvarchar(max) NULL,
    OTCal nvarchar(max) NULL,
    LWFAmount decimal(18, 4) NULL,
    ProfTaxCal nvarchar(max) NULL,
    MiscValue1 decimal(18, 4) NULL,
    MiscValue2 decimal(18, 4) NULL,
    MiscValue3 decimal(18, 4) NULL,
    MiscValue4 decimal(18, 4) NULL,
    MiscValue5 decimal(18, 4) NULL,
    MiscValue6 decimal(18, 4) NULL,
    MiscValue7 decimal(18, 4) NULL,
    MiscValue8 decimal(18, 4) NULL,
    MiscValue9 decimal(18, 4) NULL,
    MiscValue10 decimal(18, 4) NULL,
    MiscValue11 decimal(18, 4) NULL,
    MiscValue12 decimal(18, 4) NULL,
    MiscValue13 decimal(18, 4) NULL,
    MiscValue14 decimal(18, 4) NULL,
    MiscValue15 decimal(18, 4) NULL,
    MiscValue16 decimal(18, 4) NULL,
    MiscValue17 decimal(18, 4) NULL,
    MiscValue18 decimal(18, 4) NULL,
    MiscValue19 decimal(18, 4) NULL,
    MiscValue20 decimal(18, 4) NULL,
    ESIValue decimal(18, 4) NULL,
    PFValue decimal(18, 4) NULL,
    ProfTaxValue decimal(18, 4) NULL,
    CTCValue decimal(18, 4) NULL,
    GrossSalaryValue decimal(18, 4) NULL,
    EmployerESI decimal(18, 4) NULL,
    EmployerPF decimal(18, 4) NULL,
    LeaveEL decimal(18, 4) NULL,
    LeaveCL decimal(18, 4) NULL,
    LeaveSL decimal(18, 4) NULL,
    LeaveIndemnity decimal(18, 4) NULL,
    NetSalary decimal(18, 4) NULL,
    Gross decimal(18, 4) NULL,
    LWFEmployerAmount decimal(18, 4) NULL,
    NPSCal nvarchar(max) NULL,
    NPSValue decimal(18, 4) NULL,
    EmployerNPS decimal(18, 4) NULL
);

CREATE TABLE PayMstEmployeePosting (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    EffectiveFrom datetime NULL,
    ParentID uniqueidentifier NULL,
    DesigID uniqueidentifier NULL,
    DeptID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    GradeID uniqueidentifier NULL,
    CategoryID uniqueidentifier NULL,
    ShiftID uniqueidentifier NULL,
    WeeklyOff int NULL,
    SweeklyOff int NULL,
    OffCompensate int NULL,
    LateInID uniqueidentifier NULL,
    EarlyOutID uniqueidentifier NULL,
    SectionID uniqueidentifier NULL,
    CircleID uniqueidentifier NULL,
    ZoneID uniqueidentifier NULL,
    LocationID uniqueidentifier NULL
);

CREATE TABLE PayMstEmployeeLeaveApplicable (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    LeaveID uniqueidentifier NULL,
    Numbers decimal(18, 4) NULL,
    SOPYears int NULL,
    BeforeSOP decimal(18, 4) NULL,
    AfterSOP decimal(18, 4) NULL
);

CREATE TABLE PayMstEmployeePerquisite (
    EmpID uniqueidentifier NULL,
    PerqIndex int NULL,
    Amount decimal(18, 4) NULL,
    EffectiveFrom datetime NULL
);

CREATE TABLE PayMstEmployeeQualification (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    Degree nvarchar(200) NULL,
    PassingYear nvarchar(200) NULL,
    Institute nvarchar(200) NULL,
    Score nvarchar(200) NULL
);

CREATE TABLE PayMstEmployeeExperience (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    CompanyName nvarchar(200) NULL,
    Designation nvarchar(200) NULL,
    Place nvarchar(200) NULL,
    PeriodYear nvarchar(200) NULL,
    ReasonofLeaving nvarchar(200) NULL,
    PeriodMonth nvarchar(200) NULL,
    FromDate nvarchar(200) NULL,
    ToDate nvarchar(200) NULL
);

CREATE TABLE PayMstEmployeeNominee (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    Name nvarchar(200) NULL,
    Relationship nvarchar(200) NULL,
    Address1 nvarchar(200) NULL,
    Address2 nvarchar(200) NULL,
    Address3 nvarchar(200) NULL,
    CityID uniqueidentifier NULL,
    StateID uniqueidentifier NULL,
    CountryID uniqueidentifier NULL,
    Pin nvarchar(200) NULL,
    CellNo nvarchar(200) NULL,
    PhoneNo nvarchar(200) NULL,
    Fax nvarchar(200) NULL,
    Email nvarchar(200) NULL,
    DOB nvarchar(200) NULL,
    NomineeType nvarchar(200) NULL
);

CREATE TABLE PayEtEmpOnHold (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    HoldFor int NULL,
    FromDate datetime NULL,
    ToDate datetime NULL,
    Reason nvarchar(500) NULL
);

CREATE TABLE PayEtAttendenceDaily (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    InDateTime datetime NULL,
    OutDateTime datetime NULL,
    ShiftInDateTime datetime NULL,
    ShiftOutDateTime datetime NULL,
    ForDate datetime NULL,
    TotalHours decimal(18, 4) NULL,
    Type int NULL,
    LeaveID nvarchar(500) NULL,
    TourID nvarchar(500) NULL,
    TerminalID nvarchar(500) NULL,
    InLongitude nvarchar(500) NULL,
    InLatitude nvarchar(500) NULL,
    InLocation nvarchar(500) NULL,
    OutLongitude nvarchar(500) NULL,
    OutLatitude nvarchar(500) NULL,
    OutLocation nvarchar(500) NULL,
    OTHours nvarchar(200) NULL,
    ExtraDay nvarchar(200) NULL,
    LateInEarlyOutDeduction nvarchar(200) NULL
);

CREATE TABLE PayEtAttendenceMonthly (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Month int NULL,
    Year int NULL,
    EmpID uniqueidentifier NULL,
    Holidays decimal(18, 4) NULL,
    LeaveWithPay decimal(18, 4) NULL,
    LeaveWithoutPay decimal(18, 4) NULL,
    PaidDays decimal(18, 4) NULL,
    PaidFactor decimal(18, 4) NULL,
    OTHours decimal(18, 4) NULL,
    LeaveBenefit1 decimal(18, 4) NULL,
    LeaveBenefit2 decimal(18, 4) NULL,
    Misc1 decimal(18, 4) NULL,
    Misc2 decimal(18, 4) NULL,
    Misc3 decimal(18, 4) NULL,
    Misc4 decimal(18, 4) NULL
);

CREATE TABLE PayEtPayProcess (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    PaidDays decimal(18, 4) NULL,
    GrossSalary int NULL,
    CTC decimal(18, 4) NULL,
    Month int NULL,
    Year int NULL,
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
    Misc11 decimal(18, 4) NULL,
    Misc12 decimal(18, 4) NULL,
    Misc13 decimal(18, 4) NULL,
    Misc14 decimal(18, 4) NULL,
    Misc15 decimal(18, 4) NULL,
    Misc16 decimal(18, 4) NULL,
    Misc17 decimal(18, 4) NULL,
    Misc18 decimal(18, 4) NULL,
    Misc19 decimal(18, 4) NULL,
    Misc20 decimal(18, 4) NULL,
    OTHours decimal(18, 4) NULL,
    OTAmount decimal(18, 4) NULL,
    LeaveBenefit1 decimal(18, 4) NULL,
    ESIDeduction decimal(18, 4) NULL,
    PFDeduction decimal(18, 4) NULL,
    TDSDeduction decimal(18, 4) NULL,
    ProfTaxDeduction decimal(18, 4) NULL,
    LWFDeduction decimal(18, 4) NULL,
    GrossDeduction decimal(18, 4) NULL,
    NetSalary decimal(18, 4) NULL,
    Incentive decimal(18, 4) NULL,
    LoanDeduction decimal(18, 4) NULL,
    FinanceDeduction decimal(18, 4) NULL,
    NetPayable decimal(18, 4) NULL,
    EmployerESI decimal(18, 4) NULL,
    EmployerPFTotal decimal(18, 4) NULL,
    EmployerPFAc1 decimal(18, 4) NULL,
    EmployerPFAc10 decimal(18, 4) NULL,
    EmployerPFAc2 decimal(18, 4) NULL,
    EmployerPFAc21 decimal(18, 4) NULL,
    EmployerPFAC22 decimal(18, 4) NULL,
    GrossEarning decimal(18, 4) NULL,
    ESIOn decimal(18, 4) NULL,
    PFEmployeeOn decimal(18, 4) NULL,
    PFEmployerOn decimal(18, 4) NULL,
    EffectiveFrom datetime NULL,
    LeaveBenefit2 decimal(18, 4) NULL,
    BankID uniqueidentifier NULL,
    ChequeNo nvarchar(500) NULL,
    LeaveEL decimal(18, 4) NULL,
    LeaveCL decimal(18, 4) NULL,
    LeaveSL decimal(18, 4) NULL,
    LeaveIndemnity decimal(18, 4) NULL,
    LWFEmployerAmount decimal(18, 4) NULL,
    NPSDeduction decimal(18, 4) NULL,
    EmployerNPS decimal(18, 4) NULL,
    NPSOn decimal(18, 4) NULL,
    NetPaid decimal(18, 4) NULL,
    PPDate datetime NULL,
    BranchID uniqueidentifier NULL
);

CREATE TABLE PayEtEmployeePerquisite (
    EmpID uniqueidentifier NULL,
    PerqIndex int NULL,
    Amount decimal(18, 4) NULL,
    Month int NULL,
    Year int NULL,
    LogID uniqueidentifier NULL,
    Taxable decimal(18, 4) NULL
);

CREATE TABLE PayEtEmpTDS (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    Month int NULL,
    Year int NULL,
    Amount decimal(18, 4) NULL,
    TDSDate datetime NULL
);

CREATE TABLE PayEtEmployeePerquisiteAccrual (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    PerqIndex int NULL,
    Month int NULL,
    Year int NULL,
    VDate datetime NULL,
    Amount decimal(18, 4) NULL,
    Taxable decimal(18, 4) NULL
);

CREATE TABLE PayEtRecruitVacancy (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    VDate datetime NULL,
    VType int NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(100) NULL,
    RaisedBy uniqueidentifier NULL,
    DeptID uniqueidentifier NULL,
    DesigID uniqueidentifier NULL,
    CategoryID uniqueidentifier NULL,
    GradeID uniqueidentifier NULL,
    CircleID uniqueidentifier NULL,
    ZoneID uniqueidentifier NULL,
    LocationID uniqueidentifier NULL,
    Nos int NULL,
    JobDescription nvarchar(500) NULL,
    Closed int NULL,
    Remark nvarchar(500) NULL
);

CREATE TABLE PayEtRecruitCandidate (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    VDate datetime NULL,
    VType int NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(100) NULL,
    VacancyID uniqueidentifier NULL,
    Name nvarchar(500) NULL,
    PhoneNo nvarchar(500) NULL,
    EMailID nvarchar(500) NULL,
    Address nvarchar(500) NULL,
    Qualification nvarchar(500) NULL,
    ExperienceYears decimal(18, 4) NULL,
    ExpectedSalary decimal(18, 4) NULL,
    Remark nvarchar(500) NULL
);

CREATE TABLE PayEtRecruitAction (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    VDate datetime NULL,
    VType int NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(100) NULL,
    VacancyID uniqueidentifier NULL,
    CandidateID uniqueidentifier NULL,
    Action nvarchar(500) NULL,
    ActionDate datetime NULL,
    Remark nvarchar(500) NULL
);

CREATE TABLE PayEtRecruitEvaluation (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    VDate datetime NULL,
    VType int NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(100) NULL,
    VacancyID uniqueidentifier NULL,
    CandidateID uniqueidentifier NULL,
    ReviewLevel int NULL,
    Result int NULL,
    Reviewby uniqueidentifier NULL,
    InPresence nvarchar(500) NULL,
    OfferedSalary decimal(18, 4) NULL,
    Remark nvarchar(500) NULL,
    Status int NULL
);

CREATE TABLE PayEtEmployeeEvaluation (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    VDate datetime NULL,
    VType int NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(100) NULL,
    EmpID uniqueidentifier NULL,
    FromDate datetime NULL,
    ToDate datetime NULL,
    Reviewby uniqueidentifier NULL,
    Remark nvarchar(500) NULL
);

CREATE TABLE PayEtAppointment (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    VDate datetime NULL,
    VType int NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(100) NULL,
    CandidateID uniqueidentifier NULL,
    DeptID uniqueidentifier NULL,
    DesigID uniqueidentifier NULL,
    CategoryID uniqueidentifier NULL,
    GradeID uniqueidentifier NULL,
    CircleID uniqueidentifier NULL,
    ZoneID uniqueidentifier NULL,
    LocationID uniqueidentifier NULL,
    JoiningDate datetime NULL,
    OfferedSalary decimal(18, 4) NULL,
    Remark nvarchar(500) NULL
);

CREATE TABLE PayEtRecruitEvaluationDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterID uniqueidentifier NULL,
    CritID uniqueidentifier NULL,
    Score decimal(18, 4) NULL,
    Remark nvarchar(500) NULL
);

CREATE TABLE PayEtAppointmentDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterID uniqueidentifier NULL,
    ComponentID uniqueidentifier NULL,
    Amount decimal(18, 4) NULL
);

CREATE TABLE PayEtUpdateEmpStatus (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BranchID uniqueidentifier NULL,
    DivisionID uniqueidentifier NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    VDate datetime NULL,
    VType int NULL,
    Status int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(100) NULL,
    EmpID uniqueidentifier NULL,
    EffectiveFrom datetime NULL,
    Inactive int NULL,
    ConfirmationDate datetime NULL,
    Remark nvarchar(500) NULL
);

CREATE TABLE EtExpenseClaim (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    Prefix nvarchar(500) NULL,
    VNo int NULL,
    Suffix nvarchar(500) NULL,
    VDate datetime NULL,
    Narration nvarchar(500) NULL,
    Amount decimal(18, 4) NULL,
    CurID uniqueidentifier NULL,
    LocalConvRate decimal(18, 4) NULL,
    CurAmount decimal(18, 4) NULL,
    ConvRate decimal(18, 4) NULL,
    UserID uniqueidentifier NULL,
    UserName nvarchar(500) NULL,
    DocumentStatus int NULL,
    ApprovalStatus int NULL,
    CombinedVNo nvarchar(500) NULL,
    TenderID uniqueidentifier NULL,
    ExpenseType int NULL,
    GSTType int NULL,
    PartyID uniqueidentifier NULL,
    PlaceOfSupplyID uniqueidentifier NULL
);

CREATE TABLE EtExpenseClaimDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    Sequence int NULL,
    ExpenseID uniqueidentifier NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    Amount decimal(18, 4) NULL,
    Narration nvarchar(500) NULL,
    RowStatus int NULL,
    InvNo nvarchar(500) NULL,
    InvDate datetime NULL,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VType int NULL,
    ItemID uniqueidentifier NULL,
    Taxable decimal(18, 4) NULL,
    TaxcodeID uniqueidentifier NULL,
    TaxAmount decimal(18, 4) NULL
);

CREATE TABLE PayEtEmpDebitDeductions (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    Month int NULL,
    Year int NULL,
    Amount decimal(18, 4) NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    Remark nvarchar(500) NULL
);

CREATE TABLE PayEtPayrollAttributeDistribution (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    Month int NULL,
    Year int NULL,
    Percentage decimal(18, 4) NULL,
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

CREATE TABLE PayEtEmpJoiningChecklist (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    ChecklistID uniqueidentifier NULL,
    Status int NULL
);

CREATE TABLE PayEtPayPostingProcess (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    Month int NULL,
    Year int NULL,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    DebitCredit int NULL,
    Amount decimal(18, 4) NULL,
    BankID uniqueidentifier NULL,
    AttribID1 uniqueidentifier NULL,
    AttribID2 uniqueidentifier NULL,
    AttribID3 uniqueidentifier NULL,
    AttribID4 uniqueidentifier NULL,
    AttribID5 uniqueidentifier NULL,
    AttribID6 uniqueidentifier NULL,
    AttribID7 uniqueidentifier NULL,
    AttribID8 uniqueidentifier NULL,
    AttribID9 uniqueidentifier NULL,
    AttribID10 uniqueidentifier NULL
);

CREATE TABLE PayEtManpowerPositionCode (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(100) NULL,
    PositionTypeID uniqueidentifier NULL,
    Status int NULL
);

CREATE TABLE PayEtArrear (
    PayMonth int NULL,
    PayYear int NULL,
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    EmpID uniqueidentifier NULL,
    PaidDays decimal(18, 4) NULL,
    GrossSalary int NULL,
    CTC decimal(18, 4) NULL,
    Month int NULL,
    Year int NULL,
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
    Misc11 decimal(18, 4) NULL,
    Misc12 decimal(18, 4) NULL,
    Misc13 decimal(18, 4) NULL,
    Misc14 decimal(18, 4) NULL,
    Misc15 decimal(18, 4) NULL,
    Misc16 decimal(18, 4) NULL,
    Misc17 decimal(18, 4) NULL,
    Misc18 decimal(18, 4) NULL,
    Misc19 decimal(18, 4) NULL,
    Misc20 decimal(18, 4) NULL,
    OTHours decimal(18, 4) NULL,
    OTAmount decimal(18, 4) NULL,
    LeaveBenefit1 decimal(18, 4) NULL,
    ESIDeduction decimal(18, 4) NULL,
    PFDeduction decimal(18, 4) NULL,
    TDSDeduction decimal(18, 4) NULL,
    ProfTaxDeduction decimal(18, 4) NULL,
    LWFDeduction decimal(18, 4) NULL,
    GrossDeduction decimal(18, 4) NULL,
    NetSalary decimal(18, 4) NULL,
    Incentive decimal(18, 4) NULL,
    LoanDeduction decimal(18, 4) NULL,
    FinanceDeduction decimal(18, 4) NULL,
    NetPayable decimal(18, 4) NULL,
    EmployerESI decimal(18, 4) NULL,
    EmployerPFTotal decimal(18, 4) NULL,
    EmployerPFAc1 decimal(18, 4) NULL,
    EmployerPFAc10 decimal(18, 4) NULL,
    EmployerPFAc2 decimal(18, 4) NULL,
    EmployerPFAc21 decimal(18, 4) NULL,
    EmployerPFAC22 decimal(18, 4) NULL,
    GrossEarning decimal(18, 4) NULL,
    ESIOn decimal(18, 4) NULL,
    PFEmployeeOn decimal(18, 4) NULL,
    PFEmployerOn decimal(18, 4) NULL,
    EffectiveFrom datetime NULL,
    LeaveBenefit2 decimal(18, 4) NULL,
    BankID uniqueidentifier NULL,
    ChequeNo nvarchar(500) NULL,
    LeaveEL decimal(18, 4) NULL,
    LeaveCL decimal(18, 4) NULL,
    LeaveSL decimal(18, 4) NULL,
    LeaveIndemnity decimal(18, 4) NULL,
    LWFEmployerAmount decimal(18, 4) NULL,
    NPSDeduction decimal(18, 4) NULL,
    EmployerNPS decimal(18, 4) NULL,
    NPSOn decimal(18, 4) NULL,
    NetPaid decimal(18, 4) NULL,
    PPDate datetime NULL
);

-- The voucher-line extension (masters' EtVoucherDetailExtin) with the further values the payroll saves write and
-- the finance line display reads.
ALTER TABLE EtVoucherDetailExtin ADD BidderID uniqueidentifier NULL;
ALTER TABLE EtVoucherDetailExtin ADD VendorID uniqueidentifier NULL;
ALTER TABLE EtVoucherDetailExtin ADD VehNoID uniqueidentifier NULL;
ALTER TABLE EtVoucherDetailExtin ADD HSNCodeID uniqueidentifier NULL;
ALTER TABLE EtVoucherDetailExtin ADD N1 decimal(18, 4) NULL;
ALTER TABLE EtVoucherDetailExtin ADD N2 decimal(18, 4) NULL;
ALTER TABLE EtVoucherDetailExtin ADD N3 decimal(18, 4) NULL;
ALTER TABLE EtVoucherDetailExtin ADD N4 uniqueidentifier NULL;
ALTER TABLE EtVoucherDetailExtin ADD N5 uniqueidentifier NULL;
ALTER TABLE EtVoucherDetailExtin ADD N6 uniqueidentifier NULL;
ALTER TABLE EtVoucherDetailExtin ADD ChequeNo nvarchar(500) NULL;
ALTER TABLE EtVoucherDetailExtin ADD ChequeDate datetime NULL;
ALTER TABLE EtVoucherDetailExtin ADD DespatchNo nvarchar(500) NULL;
ALTER TABLE EtVoucherDetailExtin ADD DespatchThro nvarchar(500) NULL;
ALTER TABLE EtVoucherDetailExtin ADD T5 nvarchar(500) NULL;
ALTER TABLE EtVoucherDetailExtin ADD TDate1 datetime NULL;
ALTER TABLE EtVoucherDetailExtin ADD PaymentTo nvarchar(500) NULL;
ALTER TABLE EtVoucherDetailExtin ADD WCTGLID uniqueidentifier NULL;
ALTER TABLE EtVoucherDetailExtin ADD WCTSLID uniqueidentifier NULL;
ALTER TABLE EtVoucherDetailExtin ADD WCTAmount decimal(18, 4) NULL;
ALTER TABLE EtVoucherDetailExtin ADD CDGLID uniqueidentifier NULL;
ALTER TABLE EtVoucherDetailExtin ADD CDSLID uniqueidentifier NULL;
ALTER TABLE EtVoucherDetailExtin ADD CashDiscount decimal(18, 4) NULL;
ALTER TABLE EtVoucherDetailExtin ADD FluctuationGLID uniqueidentifier NULL;
ALTER TABLE EtVoucherDetailExtin ADD FluctuationSLID uniqueidentifier NULL;
ALTER TABLE EtVoucherDetailExtin ADD Fluctuation decimal(18, 4) NULL;
