-- Data service tests: a sold gift voucher (card GV-0001, 500, valid 01/04/2026 to 31/03/2027, 120 left).
USE LANRERIAData;
INSERT INTO POSEtGVPrepaidCard (ID, VType, VDate, Amount, ValidFromType, ValidFromDays, ValidFrom, ValidUptoType, ValidUptoDays, ValidUpto)
VALUES ('5a7e0000-0000-4000-8000-0000000000d1', 850, '01/04/2026', 500, 0, 0, '01/04/2026', 0, 0, '31/03/2027');
INSERT INTO POSEtGVPrepaidCardSNo (ID, VID, Type, SNO, Redeemed, Balance)
VALUES ('5a7e0000-0000-4000-8000-0000000000d2', '5a7e0000-0000-4000-8000-0000000000d1', 850, 'GV-0001', 0, 120);
