-- Report service tests: a journal voucher of 1234.50 (its print format is saved by the tests).
USE LANRERIAData;
INSERT INTO EtJournalVoucher (ID, VType, VNo, VDate, Narration, Amount)
VALUES ('5a7e0000-0000-4000-8000-0000000000f1', 1315, 7, '01/04/2026', 'Printed', 1234.50);
GO
