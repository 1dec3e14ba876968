-- Business-vertical part: the tables of the influencer app, the garment documents and masters, the mobile-phone
-- production setup and the project setup, in the company's data database.
USE LANRERIAData;
GO

-- Masion influencer app: the influencers (one per mobile number), their purchases and redemptions, the app's
-- banners, the territory schemes (Rate points for every Qty bought from Edate) and the logins.
CREATE TABLE Inf_Influencer_Master (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    MobileNo nvarchar(20) NOT NULL UNIQUE,
    EmailID nvarchar(200) NULL,
    Address1 nvarchar(200) NULL,
    Address2 nvarchar(200) NULL,
    Address3 nvarchar(200) NULL,
    CityID uniqueidentifier NULL,
    StateID uniqueidentifier NULL,
    CountryID uniqueidentifier NULL,
    TerritoryID uniqueidentifier NULL,
    BankName nvarchar(200) NULL,
    BankBranchName nvarchar(200) NULL,
    BankAccNumber nvarchar(50) NULL,
    BankIFSC nvarchar(50) NULL,
    TypeOfAccount nvarchar(50) NULL,
    BankAccHolderName nvarchar(200) NULL,
    Remarks nvarchar(500) NULL,
    AdharCardNo nvarchar(50) NULL,
    PanCardNo nvarchar(50) NULL,
    AdharCardNoAttachment varbinary(max) NULL,
    CancelledChequeAttachment varbinary(max) NULL,
    PanCardNoAttachment varbinary(max) NULL,
    ProfileAttachment varbinary(max) NULL,
    BrandID uniqueidentifier NULL,
    Approve_Status int NOT NULL DEFAULT 0,
    ApprovedBy uniqueidentifier NULL,
    ApproveRemark nvarchar(500) NULL,
    Approved_date datetime NULL,
    CreatedOn datetime NULL
);
GO

CREATE TABLE Inf_Influencer_Purchase (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Inf_ID uniqueidentifier NOT NULL,
    VDate datetime NOT NULL,
    ItemID uniqueidentifier NULL,
    StockistID uniqueidentifier NULL,
    Qty decimal(18, 3) NOT NULL DEFAULT 0,
    PointsEarned decimal(18, 2) NOT NULL DEFAULT 0,
    Tran_Type int NOT NULL,
    Approve_Status int NOT NULL DEFAULT 0,
    App_UserID uniqueidentifier NULL,
    Approved_date datetime NULL,
    Remarks nvarchar(500) NULL
);
GO

CREATE TABLE Inf_MstBanner (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BrandID uniqueidentifier NULL,
    BannerType int NOT NULL,
    BannerDesc1 nvarchar(500) NULL,
    BannerImage1 varbinary(max) NULL,
    BannerDesc2 nvarchar(500) NULL,
    BannerImage2 varbinary(max) NULL,
    BannerDesc3 nvarchar(500) NULL,
    BannerImage3 varbinary(max) NULL
);
GO

CREATE TABLE inf_scheme (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    TerritoryID uniqueidentifier NOT NULL,
    Edate datetime NOT NULL,
    Qty decimal(18, 3) NOT NULL,
    Rate decimal(18, 2) NOT NULL
);
GO

CREATE TABLE Inf_LoginLog (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    InfluencerID uniqueidentifier NULL,
    InfluencerName nvarchar(200) NULL,
    LoginTime datetime NULL,
    LogoutTime datetime NULL,
    SessionID uniqueidentifier NULL,
    LastActivityTime datetime NULL
);
GO

-- Garment quality documents: a header per document (VID links the lines), the document number's parts.
CREATE TABLE GarEtFabricInspection (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VDate datetime NULL,
    CombinedVNo nvarchar(100) NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    GodownID uniqueidentifier NULL,
    BuyerID uniqueidentifier NULL,
    StyleID uniqueidentifier NULL,
    FabricID uniqueidentifier NULL,
    ShadeID uniqueidentifier NULL,
    RecID uniqueidentifier NULL,
    LotNo nvarchar(100) NULL,
    TotalRoll int NULL,
    InspectedRoll int NULL,
    TotalQty decimal(18, 3) NULL,
    InspectedQty decimal(18, 3) NULL,
    ReqWidth decimal(18, 3) NULL,
    ReqGSM decimal(18, 3) NULL,
    ReqInch decimal(18, 3) NULL,
    YarnFabAvg decimal(18, 3) NULL,
    Narration nvarchar(max) NULL,
    Status int NULL,
    ApprovalStatus int NULL
);
GO

CREATE TABLE GarEtFabricInspectionDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    Sequence int NULL,
    RollNo int NULL,
    GSM decimal(18, 3) NULL,
    Width decimal(18, 3) NULL,
    Weight decimal(18, 3) NULL,
    Yards decimal(18, 3) NULL,
    TotalNoOfPoints int NULL,
    PointsPer100Yards decimal(18, 3) NULL,
    Status int NULL,
    RelaxtionStart datetime NULL,
    RelaxtionEnd datetime NULL,
    TotalDefects int NULL,
    Dimension int NULL,
    Hole int NULL,
    FabricCut int NULL,
    Patta int NULL,
    NeedleLine int NULL,
    Fly int NULL,
    ColorStain int NULL,
    OilStain int NULL,
    Patch int NULL,
    DryMarks int NULL,
    Bowing int NULL,
    Other int NULL,
    Remark nvarchar(500) NULL
);
GO

CREATE TABLE GarEtAccessoriesInspection (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VDate datetime NULL,
    CombinedVNo nvarchar(100) NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    DocumentID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    SubPartyID uniqueidentifier NULL,
    GateEntryNo nvarchar(100) NULL,
    ApprovalStatus int NULL
);
GO

CREATE TABLE GarEtAccessoriesInspectionDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    Sequence int NULL,
    ItemID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    StyleID uniqueidentifier NULL,
    RecQty decimal(18, 3) NULL,
    Remark nvarchar(500) NULL
);
GO

CREATE TABLE GarEtAccessoriesInspectionSizeDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    DetailID uniqueidentifier NOT NULL,
    SizeID uniqueidentifier NULL,
    InspectedQty decimal(18, 3) NULL,
    SampleInspected decimal(18, 3) NULL,
    DefectFound decimal(18, 3) NULL,
    Quality int NULL
);
GO

CREATE TABLE GarEtFabricShrinkage (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VDate datetime NULL,
    CombinedVNo nvarchar(100) NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    GodownID uniqueidentifier NULL,
    BuyerID uniqueidentifier NULL,
    StyleID uniqueidentifier NULL,
    FabricID uniqueidentifier NULL,
    ShadeID uniqueidentifier NULL,
    RecID uniqueidentifier NULL,
    LotNo nvarchar(100) NULL,
    TotalRoll int NULL,
    InspectedRoll int NULL,
    TotalQty decimal(18, 3) NULL,
    FabricQuality nvarchar(200) NULL,
    Narration nvarchar(max) NULL,
    ApprovalStatus int NULL
);
GO

CREATE TABLE GarEtFabricShrinkageDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    Sequence int NULL,
    RollNo int NULL,
    LengthBeforeWash decimal(18, 3) NULL,
    LengthShrinkage decimal(18, 3) NULL,
    GSM decimal(18, 3) NULL,
    WidthBeforeWash decimal(18, 3) NULL,
    WidthShrinkage decimal(18, 3) NULL,
    TroqueBeforeWash decimal(18, 3) NULL,
    TroqueShrinkage decimal(18, 3) NULL,
    PRIMARY_SOURCE_LIGHT int NULL,
    SECONDARY_SOURCE_LIGHT int NULL,
    Colour_bleeding int NULL,
    Excessive_Colour_Change int NULL,
    Excessive_wrinkling int NULL,
    Torque int NULL,
    Excessive_Pilling int NULL,
    Holes int NULL,
    Handfeel int NULL,
    FINAL_RESULT int NULL
);
GO

CREATE TABLE GarEtSpreadingCuttingQuality (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DivisionID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    VDate datetime NULL,
    CombinedVNo nvarchar(100) NULL,
    Prefix nvarchar(50) NULL,
    VNo int NULL,
    Suffix nvarchar(50) NULL,
    GodownID uniqueidentifier NULL,
    BuyerID uniqueidentifier NULL,
    SpreaderID uniqueidentifier NULL,
    StyleID uniqueidentifier NULL,
    LotNo nvarchar(100) NULL,
    CutterName nvarchar(200) NULL,
    QAName nvarchar(200) NULL,
    LayerHeight decimal(18, 3) NULL,
    NoOfSizes decimal(18, 3) NULL,
    PlyCount int NULL,
    TotalPcs decimal(18, 3) NULL,
    DefactPer int NULL,
    TotalOfNotOK_1 int NULL,
    TotalOfNotOK_2 int NULL,
    TotalCuttingDefacts int NULL,
    Narration nvarchar(max) NULL,
    ApprovalStatus int NULL
);
GO

CREATE TABLE GarEtSpreadingDefact (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    Sequence int NULL,
    DefactType nvarchar(200) NULL,
    DefactTypeVal int NULL,
    FirstCheck int NULL,
    SecondCheck int NULL,
    Remark nvarchar(500) NULL
);
GO

CREATE TABLE GarEtSpreadingCuttingDefact (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NOT NULL,
    Sequence int NULL,
    DefactType nvarchar(200) NULL,
    DefactTypeVal int NULL,
    NoOfDefacts int NULL,
    Remark nvarchar(500) NULL
);
GO

-- Garment masters.
CREATE TABLE GarMstSizeSet (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterID uniqueidentifier NOT NULL,
    Description nvarchar(200) NULL,
    SizeID uniqueidentifier NULL,
    Sequence int NULL,
    Inactive int NOT NULL DEFAULT 0
);
GO

-- The UPC codes of an item's multi-detail rows, refreshed by the item save (UpdateGarMstMultiDetailUPCCode).
CREATE TABLE GarMstMultiDetailUPCCode (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ItemID uniqueidentifier NOT NULL,
    UPCCode nvarchar(50) NULL
);
GO

CREATE TABLE GarMstStyleElementDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    StyleID uniqueidentifier NOT NULL,
    Sequence int NULL,
    ElementID uniqueidentifier NULL,
    ComboID uniqueidentifier NULL,
    FabricID uniqueidentifier NULL,
    GSMID uniqueidentifier NULL,
    Consumption decimal(18, 4) NULL,
    Remark nvarchar(500) NULL
);
GO

-- The blend of an element's fabric, in percent (read by the style KNP status report).
CREATE TABLE GarMstStyleElementFabricDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    DetailID uniqueidentifier NOT NULL,
    Percentage decimal(18, 2) NULL
);
GO

CREATE TABLE GarMstFabricShadeDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    StyleID uniqueidentifier NOT NULL,
    ComboID uniqueidentifier NULL,
    ElementDetailID uniqueidentifier NULL,
    FabricDetailID uniqueidentifier NULL,
    YarnTypeID uniqueidentifier NULL,
    YarnShadeID uniqueidentifier NULL,
    FabricShadeID uniqueidentifier NULL,
    FabricItemID uniqueidentifier NULL,
    BlendID uniqueidentifier NULL,
    FabricYarnTypeID uniqueidentifier NULL,
    FabricYarnShadeID uniqueidentifier NULL
);
GO

CREATE TABLE GarMstMeasurementSheet (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    StyleID uniqueidentifier NOT NULL,
    GarmentTypeID uniqueidentifier NULL,
    EffectiveFrom datetime NOT NULL,
    PointOfMeasurementID uniqueidentifier NULL,
    SizeID uniqueidentifier NULL,
    Actual nvarchar(50) NULL,
    Tolerance nvarchar(50) NULL,
    Sequence int NULL
);
GO

CREATE TABLE GarMstLineStyleCapacity (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ProductionLineID uniqueidentifier NOT NULL,
    ItemID uniqueidentifier NOT NULL,
    Qty decimal(18, 3) NOT NULL DEFAULT 0
);
GO

CREATE TABLE GarMstStylePacketDefination (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    StyleID uniqueidentifier NOT NULL,
    PacketName nvarchar(200) NOT NULL,
    ArticleID uniqueidentifier NULL,
    ColorID uniqueidentifier NULL,
    Qty decimal(18, 3) NULL,
    Sequence int NULL
);
GO

CREATE TABLE GarMstStyleSizeBOM (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    FinItemID uniqueidentifier NOT NULL,
    FinQty decimal(18, 3) NOT NULL,
    Sequence int NULL,
    RMItemID uniqueidentifier NULL,
    RMSubItemID uniqueidentifier NULL,
    RMUnitID uniqueidentifier NULL,
    StageID uniqueidentifier NULL,
    ExtraPer decimal(18, 3) NULL
);
GO

CREATE TABLE GarMstStyleSizeBOMDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    BOMID uniqueidentifier NOT NULL,
    FinItemID uniqueidentifier NOT NULL,
    SizeID uniqueidentifier NULL,
    Qty decimal(18, 4) NULL,
    Overhead decimal(18, 4) NULL,
    Sequence int NULL
);
GO

CREATE TABLE GarMstStyleComponent (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    StyleID uniqueidentifier NOT NULL,
    ComponentID uniqueidentifier NOT NULL,
    Qty decimal(18, 3) NULL,
    Sequence int NULL
);
GO

-- Size-wise sale rates: a rate list and its MRP, rate and markdown per item, size and price category.
CREATE TABLE MstRateSize (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    MasterType int NULL,
    Inactive int NOT NULL DEFAULT 0
);
GO

CREATE TABLE MstRateSizeDetail (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    MasterID uniqueidentifier NOT NULL,
    ItemID uniqueidentifier NOT NULL,
    SizeID uniqueidentifier NULL,
    PriceCatID uniqueidentifier NULL,
    MRP decimal(18, 2) NULL,
    Rate decimal(18, 2) NULL,
    MarkdownPer decimal(18, 2) NULL
);
GO

-- Embroidery (WD) dies.
CREATE TABLE WDMstDie (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(100) NULL,
    CodePrefix nvarchar(50) NULL,
    CodeNo int NULL,
    Name nvarchar(200) NOT NULL,
    Alias nvarchar(200) NULL,
    Inactive int NOT NULL DEFAULT 0,
    DieSupplierID uniqueidentifier NULL,
    SupplyDate datetime NULL,
    DieMakerID uniqueidentifier NULL,
    MakingDate datetime NULL,
    DieCategoryID uniqueidentifier NULL,
    DieSizeWidth decimal(18, 4) NULL,
    DieSizeThickness decimal(18, 4) NULL,
    DieSizeID uniqueidentifier NULL,
    SubItemID uniqueidentifier NULL,
    MetalID uniqueidentifier NULL,
    PalletSize nvarchar(100) NULL,
    UnitID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    SizeFor int NULL,
    SizeObtainedWidth decimal(18, 4) NULL,
    SizeObtainedThickness decimal(18, 4) NULL,
    SizeObtainedRadius decimal(18, 4) NULL,
    Area decimal(18, 4) NULL,
    WidthThicknessRatio decimal(18, 4) NULL,
    DieWindowsWidth decimal(18, 4) NULL,
    DieWindowsThickness decimal(18, 4) NULL,
    Lead decimal(18, 4) NULL,
    Land decimal(18, 4) NULL,
    ShrinkageWidth decimal(18, 4) NULL,
    ShrinkageThickness decimal(18, 4) NULL
);
GO

-- Mobile-phone production setup.
CREATE TABLE MobPrdMstMobileTestingStages (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(100) NULL,
    CodePrefix nvarchar(50) NULL,
    CodeNo int NULL,
    Name nvarchar(200) NOT NULL,
    FLName nvarchar(200) NULL,
    Inactive int NOT NULL DEFAULT 0,
    IsManual int NOT NULL DEFAULT 0
);
GO

CREATE TABLE MobPrdMstItemSerialNoPrefixMapping (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ItemID uniqueidentifier NOT NULL UNIQUE,
    Prefix nvarchar(50) NOT NULL UNIQUE
);
GO

CREATE TABLE MobPrdMstMobileVersionMapping (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ItemID uniqueidentifier NOT NULL,
    MobileVersion nvarchar(100) NOT NULL,
    SoftwareVersion nvarchar(100) NULL,
    PCBVersion nvarchar(100) NULL
);
GO

-- Project setup: groups (with the ledgers a project's sales post to), projects, sites and project teams.
CREATE TABLE MstProjectGroup (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(100) NULL,
    CodePrefix nvarchar(50) NULL,
    CodeNo int NULL,
    Name nvarchar(200) NOT NULL,
    FLName nvarchar(200) NULL,
    Inactive int NOT NULL DEFAULT 0,
    GLID uniqueidentifier NULL,
    SLID uniqueidentifier NULL,
    GLIDRet uniqueidentifier NULL,
    SLIDRet uniqueidentifier NULL,
    UnbilledGLID uniqueidentifier NULL,
    UnbilledSLID uniqueidentifier NULL
);
GO

CREATE TABLE MstProject (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(100) NULL,
    CodePrefix nvarchar(50) NULL,
    CodeNo int NULL,
    Name nvarchar(200) NOT NULL,
    FLName nvarchar(200) NULL,
    Inactive int NOT NULL DEFAULT 0,
    ProjectGroupID uniqueidentifier NULL,
    PartyID uniqueidentifier NULL,
    BranchID uniqueidentifier NULL,
    StartDate datetime NULL,
    EndDate datetime NULL,
    ProjectValue decimal(18, 2) NULL,
    Remark nvarchar(500) NULL
);
GO

CREATE TABLE MstProjectSite (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(100) NULL,
    CodePrefix nvarchar(50) NULL,
    CodeNo int NULL,
    Name nvarchar(200) NOT NULL,
    Inactive int NOT NULL DEFAULT 0,
    BranchID uniqueidentifier NULL,
    ProjectID uniqueidentifier NULL,
    SiteTypeID uniqueidentifier NULL,
    Address1 nvarchar(200) NULL,
    Address2 nvarchar(200) NULL,
    Address3 nvarchar(200) NULL,
    Pin nvarchar(20) NULL,
    CityID uniqueidentifier NULL,
    StateID uniqueidentifier NULL,
    CountryID uniqueidentifier NULL,
    CellNo nvarchar(50) NULL,
    PhoneNo nvarchar(50) NULL,
    FaxNo nvarchar(50) NULL,
    Email nvarchar(200) NULL,
    Longitude nvarchar(50) NULL,
    Latitude nvarchar(50) NULL
);
GO

CREATE TABLE MstSalesTeamMapping (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ParentID uniqueidentifier NOT NULL,
    SalesManID uniqueidentifier NOT NULL,
    Type int NULL
);
GO
