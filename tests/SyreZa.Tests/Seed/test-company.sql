-- Test data: the company, user and division the tests sign in with (HostFixture.Headers).
USE LANRERIACompany;
INSERT INTO CompanyMaster (ID, CompanyName, DBName, BookPerFrom, BookPerTo)
VALUES ('5a7e0000-0000-4000-8000-000000000001', 'SyreZa Test Company', 'LANRERIAData', '01/04/2026', '31/03/2027');
INSERT INTO Mapping_User_Company (CompanyID, UserID)
VALUES ('5a7e0000-0000-4000-8000-000000000001', '5a7e0000-0000-4000-8000-000000000003');
INSERT INTO UserGroupMaster (ID, StringID, Description, UserType, Active, IsAdmin)
VALUES ('5a7e0000-0000-4000-8000-000000000005', 'Administrators', 'Administrators', 0, 1, 1);
INSERT INTO UserMaster (ID, UserName, FullName, UserGroupID, UserType, Status, WeekDays, FromTime, ToTime, ValidUpto)
VALUES ('5a7e0000-0000-4000-8000-000000000003', 'admin', 'Administrator', '5a7e0000-0000-4000-8000-000000000005', 0, 1, '1111111', '01/01/2000 00:00:00', '01/01/2000 23:59:59', '31/12/2099');
