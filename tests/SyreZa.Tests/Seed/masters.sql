-- Masters tests: automatic codes of IT deduction sections (2222, kept in PayMstCommon), from 1, three digits.
USE LANRERIAData;
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-0000000000e3', 2222, 'IT Deduction Section', 0, '', 0, '', 1, 3, 0, 3, 0);
