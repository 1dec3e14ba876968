-- Data service tests: a sold gift voucher (card GV-0001, 500, valid 01/04/2026 to 31/03/2027, 120 left).
USE LANRERIAData;
INSERT INTO POSEtGVPrepaidCard (ID, VType, VDate, Amount, ValidFromType, ValidFromDays, ValidFrom, ValidUptoType, ValidUptoDays, ValidUpto)
VALUES ('5a7e0000-0000-4000-8000-0000000000d1', 850, '01/04/2026', 500, 0, 0, '01/04/2026', 0, 0, '31/03/2027');
INSERT INTO POSEtGVPrepaidCardSNo (ID, VID, Type, SNO, Redeemed, Balance)
VALUES ('5a7e0000-0000-4000-8000-0000000000d2', '5a7e0000-0000-4000-8000-0000000000d1', 850, 'GV-0001', 0, 120);

-- Automatic numbering of received post-dated cheques (456) and material requisitions (506): no prefix or suffix,
-- from 1, four digits, never restarted.
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-0000000000e1', 456, 'PDC Received', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-0000000000e2', 506, 'Material Requisition', 0, '', 0, '', 1, 4, 0, 3, 0);
