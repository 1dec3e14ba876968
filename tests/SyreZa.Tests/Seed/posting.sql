-- Posting tests: automatic numbering of direct journal vouchers (1955), no prefix or suffix, from 1, four digits,
-- never restarted.
USE LANRERIAData;
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-0000000000f1', 1955, 'Journal Voucher', 0, '', 0, '', 1, 4, 0, 3, 0);

-- The ledgers the posting tests use (the first an indirect expense, nature 4), and a default ledger mapping (round off), without which no voucher posts.
INSERT INTO MstLedger (ID, Code, Name, Nature) VALUES ('5a7e0000-0000-4000-8000-0000000000a1', 'EXP', 'Expenses', 4);
INSERT INTO MstLedger (ID, Code, Name) VALUES ('5a7e0000-0000-4000-8000-0000000000a2', 'CRD', 'Creditors');
INSERT INTO MstLedger (ID, Code, Name) VALUES ('5a7e0000-0000-4000-8000-0000000000a3', 'TDS', 'TDS Payable');
INSERT INTO MapItemGL (ItemID, MapMasterID, GLID, Type, TypeName) VALUES (NULL, NULL, '5a7e0000-0000-4000-8000-0000000000a4', 3, 'RoundOffLedger');

-- A bank, a marketplace commission and a debtors ledger, and a marketplace party booked to debtors.
INSERT INTO MstLedger (ID, Code, Name) VALUES ('5a7e0000-0000-4000-8000-0000000000a5', 'BNK', 'Bank');
INSERT INTO MstLedger (ID, Code, Name) VALUES ('5a7e0000-0000-4000-8000-0000000000a6', 'COM', 'Marketplace commission');
INSERT INTO MstLedger (ID, Code, Name) VALUES ('5a7e0000-0000-4000-8000-0000000000a7', 'DEB', 'Debtors');
INSERT INTO MstBusinessPartner (ID, Name, GLID, MasterType) VALUES ('5a7e0000-0000-4000-8000-0000000000c1', 'Shopmart', '5a7e0000-0000-4000-8000-0000000000a7', 0);
