-- Import tests: automatic numbering (no prefix or suffix, from 1, four digits, never restarted) of the document
-- kinds the import tests save: cash vouchers (1320).
USE LANRERIAData;
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000001e01', 1320, 'Cash Voucher', 0, '', 0, '', 1, 4, 0, 3, 0);
