-- Import service: the saved Excel import formats (column mapping per screen and format name).
USE LANRERIAData;

-- One row per mapped field of a saved format; RowVersion keeps the order the format was saved in.
CREATE TABLE ConExcelFormat (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    ObjectID int NOT NULL,
    FormatName nvarchar(100) NOT NULL,
    ColumnName nvarchar(200) NULL,
    ExcelColumn nvarchar(10) NULL,
    Remark nvarchar(500) NULL,
    RowVersion bigint IDENTITY(1,1) NOT NULL
);
