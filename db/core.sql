-- The databases the program uses (each is a schema in the SQL Server stand-in):
--   LANRERIACompany      the company list and the users (CompanyMaster, UserMaster, Mapping_User_Company ...);
--                        its name is DBName in Config\FCADBServerConfiguration.xml
--                        (LANRERIAWebServerConfiguration.GetCompanyDBName).
--   <CompanyMaster.DBName>       one per company: the company's own data (apiData.db_name).
--   <CompanyMaster.DBName>_Log   the company's log database (DatabaseType.LogDatabase).
-- Each part's db/<part>.sql starts its tables with the USE of the database they live in.
USE LANRERIACompany
GO

-- Extra cost (freight, duty ...) booked on a stock line's document line; stock valuation adds it to the line's value
-- (DebitCredit 0 adds, 1 takes off).
USE LANRERIAData;
CREATE TABLE EtStockTransFileExtraCost (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    VID uniqueidentifier NULL,
    DocumentDetailID uniqueidentifier NULL,
    VDate datetime NULL,
    DebitCredit int NULL,
    ExtraCost decimal(18, 4) NULL
);
