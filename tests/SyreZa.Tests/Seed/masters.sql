-- Masters tests: automatic codes of IT deduction sections (2222, kept in PayMstCommon), from 1, three digits.
USE LANRERIAData;
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-0000000000e3', 2222, 'IT Deduction Section', 0, '', 0, '', 1, 3, 0, 3, 0);
-- Automatic numbers of employee separations (resignation / termination, 1977), from 1.
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-0000000000e4', 1977, 'Separation', 0, '', 0, '', 1, 3, 0, 3, 0);
-- Automatic codes of ledgers (2039), licences (2044) and promotions (2056), from 1.
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-0000000000e5', 2039, 'Ledger', 0, '', 0, '', 1, 3, 0, 3, 0),
       ('5a7e0000-0000-4000-8000-0000000000e6', 2044, 'Licence', 0, '', 0, '', 1, 3, 0, 3, 0),
       ('5a7e0000-0000-4000-8000-0000000000e7', 2056, 'Promotion', 0, '', 0, '', 1, 3, 0, 3, 0);
-- A licence entered before the licence numbering ran: it holds code LX/001, the first number of the prefix LX/.
INSERT INTO MstLicense (ID, Name, Code, Inactive, MasterType, CodePrefix, CodeNo)
VALUES ('5a7e0000-0000-4000-8000-0000000000e8', 'Licence LX/001', 'LX/001', 0, 2044, 'LX/', 1);
