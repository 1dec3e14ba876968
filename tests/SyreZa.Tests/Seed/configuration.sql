-- Test data of the configuration tests: a small SQL Server database that TransferDataFromSQLToMySQL copies into MariaDB.
USE LANRERIATransfer;
CREATE TABLE MstTransferCheck (
    ID uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(100) NULL,
    Amount decimal(18, 2) NULL,
    VDate datetime NULL
);
INSERT INTO MstTransferCheck (ID, Name, Amount, VDate) VALUES ('5a7e0000-0000-4000-8000-0000000000c1', 'First', 12.5, '01/04/2026');
INSERT INTO MstTransferCheck (ID, Name, Amount, VDate) VALUES ('5a7e0000-0000-4000-8000-0000000000c2', 'Second', 7, '02/04/2026');
CREATE TABLE MstTransferEmpty (ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(100) NULL);

-- Users whose passwords the tests change and reset (the last by an OTP to his phone) (password "Start#123", kept as its SHA-256).
USE LANRERIACompany;
INSERT INTO UserMaster (ID, UserName, FullName, Password, UserGroupID, UserType, Status)
VALUES ('5a7e0000-0000-4000-8000-0000000000a1', 'pwchange', 'Password change', '81f6152a0c3c313cdfeb6781aa313fa7b5c29318b608ad9f9cc9d62bdc459c12', '5a7e0000-0000-4000-8000-000000000005', 0, 1);
INSERT INTO UserMaster (ID, UserName, FullName, Password, UserGroupID, UserType, Status)
VALUES ('5a7e0000-0000-4000-8000-0000000000a2', 'pwreset', 'Password reset', '81f6152a0c3c313cdfeb6781aa313fa7b5c29318b608ad9f9cc9d62bdc459c12', '5a7e0000-0000-4000-8000-000000000005', 0, 1);
INSERT INTO UserMaster (ID, UserName, FullName, Password, UserGroupID, UserType, Status, Phone)
VALUES ('5a7e0000-0000-4000-8000-0000000000a3', 'otpreset', 'OTP reset', '81f6152a0c3c313cdfeb6781aa313fa7b5c29318b608ad9f9cc9d62bdc459c12', '5a7e0000-0000-4000-8000-000000000005', 0, 1, '9800000001');


-- A user group and one menu object (the sales document, 744, put in menu group 1) for the group-permission tests.
INSERT INTO UserGroupMaster (ID, StringID, Description, UserType, Active, IsAdmin)
VALUES ('5a7e0000-0000-4000-8000-0000000000b1', 'Managers', 'Managers', 4, 1, 0);
UPDATE ObjectMaster SET Sequence = 1, MainGroupID = 1 WHERE ID = 744;
-- The administrators (the test user's group) may open the sales document.
INSERT INTO PermissionMaster (ID, UserGroupID, ObjectID, PermissionTypeID, AcessAllowed)
VALUES ('5a7e0000-0000-4000-8000-0000000000f7', '5a7e0000-0000-4000-8000-000000000005', 744, 9, 1);
-- A print format of the sales document.
INSERT INTO RptDocReportMaster (ID, ObjectID, ReportName) VALUES ('5a7e0000-0000-4000-8000-0000000000f1', 744, 'Sales invoice A4');
-- A menu entry whose caption the menu configuration changes.
UPDATE ObjectMaster SET Sequence = 2, MainGroupID = 1 WHERE ID = 743;
INSERT INTO PermissionMaster (ID, UserGroupID, ObjectID, PermissionTypeID, AcessAllowed)
VALUES ('5a7e0000-0000-4000-8000-0000000000f8', '5a7e0000-0000-4000-8000-000000000005', 743, 9, 1);

-- The test division, as the login's division list names it.
USE LANRERIAData;
INSERT INTO MstDivision (ID, Name, Code) VALUES ('5a7e0000-0000-4000-8000-000000000002', 'Head Office', 'HO');
-- A salesman (the salesman master is MstSalesTeam) a user may be mapped to.
INSERT INTO MstSalesTeam (ID, Name, Code) VALUES ('5a7e0000-0000-4000-8000-0000000000c5', 'Ravi Kumar', 'S01');
-- Database maintenance (mismatch repair): a posting whose project (GLAttribID1 ...e1) does not go with its site
-- (GLAttribID2 ...e3), and the project-site mapping (ERPLinkMappingProjectData, 185) that puts the site under project ...e2.
INSERT INTO EtTransactionMaster (ID, VID, VType, GLAttribID1, GLAttribID2)
VALUES ('5a7e0000-0000-4000-8000-0000000000e0', '5a7e0000-0000-4000-8000-0000000000e4', 0, '5a7e0000-0000-4000-8000-0000000000e1', '5a7e0000-0000-4000-8000-0000000000e3');
INSERT INTO EtDocumentDetailExtin (ID, VType, SubDetAttribID1, SubDetAttribID2)
VALUES ('5a7e0000-0000-4000-8000-0000000000e5', 185, '5a7e0000-0000-4000-8000-0000000000e2', '5a7e0000-0000-4000-8000-0000000000e3');
-- A support ticket already raised (number 41): the next one is 42.
USE LANRERIASupport;
INSERT INTO SupportTicket (ID, TicketNo, Subject, Status) VALUES ('5a7e0000-0000-4000-8000-0000000000f5', 41, 'Invoice print cut off', 0);
