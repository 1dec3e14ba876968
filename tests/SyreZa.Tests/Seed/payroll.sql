-- Payroll tests: the Area master (913) is numbered automatically, as a company sets it up (ConDocNumber.AutoVno 3 = Auto),
-- from 501, clear of the numbers other tests' masters take.
USE LANRERIAData;
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000a91', 913, 'Area', 0, '', 0, '', 501, 0, 0, 3, 0);
