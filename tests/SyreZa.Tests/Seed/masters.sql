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
-- Two currencies for conversion rates: rupee and dollar.
INSERT INTO MstCurrency (ID, Name, Code, ISID, DecimalPoint, Inactive, MasterType)
VALUES ('5a7e0000-0000-4000-8000-0000000000c1', 'Rupee', 'INR', 'INR', 2, 0, 2051),
       ('5a7e0000-0000-4000-8000-0000000000c2', 'Dollar', 'USD', 'USD', 2, 0, 2051);
-- A printing press (single-line master, PrintingPressMaster 1020) whose cartage rate is kept in Misc1.
INSERT INTO MstCommon (ID, MasterType, Name, Code, Inactive, Misc1)
VALUES ('5a7e0000-0000-4000-8000-0000000000d1', 1020, 'City Press', 'CP', 0, 0);
