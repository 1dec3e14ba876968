-- Import tests: automatic numbering (no prefix or suffix, from 1, four digits, never restarted) of the document
-- kinds the import tests save: cash vouchers (1320).
USE LANRERIAData;
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000001e01', 1320, 'Cash Voucher', 0, '', 0, '', 1, 4, 0, 3, 0);
-- Sales orders (20).
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000001e02', 20, 'Sales Order', 0, '', 0, '', 1, 4, 0, 3, 0);
-- Stock write-offs (1342), invoices (792), delivery notes (770), production orders (1279), inter-branch issues (1293).
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000001e03', 1342, 'Stock Write Off', 0, '', 0, '', 1, 4, 0, 3, 0),
       ('5a7e0000-0000-4000-8000-000000001e04', 792, 'Invoice', 0, '', 0, '', 1, 4, 0, 3, 0),
       ('5a7e0000-0000-4000-8000-000000001e05', 770, 'Delivery Note', 0, '', 0, '', 1, 4, 0, 3, 0),
       ('5a7e0000-0000-4000-8000-000000001e06', 1279, 'Production Order', 0, '', 0, '', 1, 4, 0, 3, 0),
       ('5a7e0000-0000-4000-8000-000000001e07', 1293, 'Inter-branch Issue', 0, '', 0, '', 1, 4, 0, 3, 0);
-- Business partners (1663) the import saves, numbered automatically.
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000001e08', 1663, 'Business Partner', 0, '', 0, '', 1, 4, 0, 3, 0);
-- Item groups (1182) the import saves, numbered automatically.
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000001e09', 1182, 'Item Group', 0, '', 0, '', 1, 4, 0, 3, 0);
-- A ledger group, a city and a state that the ledger and partner sheets name (no operation here saves them).
INSERT INTO MstLedgerGroup (ID, Name, Code) VALUES ('5a7e0000-0000-4000-8000-000000001e10', 'Indirect Expenses', 'IE');
INSERT INTO MstCity (ID, Name, Code) VALUES ('5a7e0000-0000-4000-8000-000000001e11', 'Pune', 'PNQ');
INSERT INTO MstState (ID, Name, Code) VALUES ('5a7e0000-0000-4000-8000-000000001e12', 'Maharashtra', 'MH');
-- A ledger attribute (the first) that the stock write-off sheet names (no operation here saves one).
INSERT INTO MstLedgerAttribute (ID, Name, Sequence, MasterType, Code) VALUES ('5a7e0000-0000-4000-8000-000000001e13', 'North zone', 0, 939, 'NZ');
