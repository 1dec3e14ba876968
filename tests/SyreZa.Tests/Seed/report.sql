-- Report service tests: a journal voucher of 1234.50 and a print format for journal vouchers (1315) whose one
-- query line (table "Voucher", from the designer's query, filtered on ID) reads its number and amount.
USE LANRERIAData;
INSERT INTO EtJournalVoucher (ID, VType, VNo, VDate, Narration, Amount)
VALUES ('5a7e0000-0000-4000-8000-0000000000f1', 1315, 7, '01/04/2026', 'Printed', 1234.50);
GO

USE LANRERIACompany;
INSERT INTO RptDocQueryMaster (ID, Query, QueryNameDescription)
VALUES ('5a7e0000-0000-4000-8000-0000000000f2', 'Select ID, VNo, Amount From EtJournalVoucher', 'Journal voucher');
INSERT INTO RptDocReportMaster (ID, ObjectID, ReportName, FileName)
VALUES ('5a7e0000-0000-4000-8000-0000000000f3', 1315, 'Journal voucher', 'JournalVoucherTest.repx');
INSERT INTO RptDocReportDetail (ID, ReportID, TableName, DesignerQueryID, QueryExecutionType, WhereInColumn, Sequence)
VALUES ('5a7e0000-0000-4000-8000-0000000000f4', '5a7e0000-0000-4000-8000-0000000000f3', 'Voucher', '5a7e0000-0000-4000-8000-0000000000f2', 3, 'ID', 1);
GO

-- A report mailed every Monday and Wednesday at 09:30 (PerWeek) from 01/04/2026 to 31/03/2027.
USE LANRERIACompany;
INSERT INTO ConSchedulerMaster (ID, Description, Inactive, ObjectID, AttachmentType, EmailIds, EmailSubject, EmailBodyText, CreationDate, StartDate, EndDate,
    ReportPeriodType, ReportPeriodForDays, ReportPeriodLessDays, ScheduleType, SchedulerType, ScheduleDays, ScheduleDateTimes, DBName)
VALUES ('5a7e0000-0000-4000-8000-0000000000f5', 'Vouchers by mail', 0, 1299, 1, 'accounts@example.com', 'Vouchers', 'The vouchers of the week', '01/04/2026', '01/04/2026', '31/03/2027',
    0, 7, 0, 4, 0, '1|3|', '01/04/2026 09:30:00|', 'LANRERIAData');
GO
