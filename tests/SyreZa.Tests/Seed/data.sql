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

-- Automatic numbering of journal vouchers (1315), cash payment vouchers (1060) and enquiries (1437), as above.
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-00000000da21', 1315, 'Journal Voucher', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-00000000da22', 1060, 'Cash Payment', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-00000000da23', 1437, 'Enquiry', 0, '', 0, '', 1, 4, 0, 3, 0);

-- Two currencies for the rate master: rupee and dollar.
INSERT INTO MstCurrency (ID, Name, Code) VALUES ('5a7e0000-0000-4000-8000-00000000da11', 'Rupee', 'INR');
INSERT INTO MstCurrency (ID, Name, Code) VALUES ('5a7e0000-0000-4000-8000-00000000da12', 'Dollar', 'USD');

-- Ledger codes are typed in (manual numbering of the ledger master, 2039).
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-00000000da24', 2039, 'Ledger', 0, '', 0, '', 1, 4, 0, 2, 0);

-- Two ledgers.
INSERT INTO MstLedger (ID, Code, Name, MasterType) VALUES ('5a7e0000-0000-4000-8000-00000000da01', 'L1', 'Office Rent', 2039);
INSERT INTO MstLedger (ID, Code, Name, MasterType) VALUES ('5a7e0000-0000-4000-8000-00000000da02', 'L2', 'Rent', 2039);

-- Two more ledgers, the first (with a posting of 40) to be merged into the second.
INSERT INTO MstLedger (ID, Code, Name, MasterType) VALUES ('5a7e0000-0000-4000-8000-00000000da04', 'L4', 'Phone', 2039);
INSERT INTO MstLedger (ID, Code, Name, MasterType) VALUES ('5a7e0000-0000-4000-8000-00000000da05', 'L5', 'Telephone', 2039);
INSERT INTO EtTransactionMaster (ID, VID, DivisionID, VDate, GLID, Amount, DebitCredit)
VALUES ('5a7e0000-0000-4000-8000-00000000da33', '5a7e0000-0000-4000-8000-00000000da34', '5a7e0000-0000-4000-8000-000000000002', '02/05/2026', '5a7e0000-0000-4000-8000-00000000da04', 40, 0);

-- A bank ledger and a cheque payment of 300 posted on it (20/05/2026), not yet cleared.
INSERT INTO MstLedger (ID, Code, Name, MasterType) VALUES ('5a7e0000-0000-4000-8000-00000000da03', 'L3', 'State Bank', 2039);
INSERT INTO EtTransactionMaster (ID, VID, DivisionID, VDate, GLID, Amount, DebitCredit)
VALUES ('5a7e0000-0000-4000-8000-00000000da31', '5a7e0000-0000-4000-8000-00000000da32', '5a7e0000-0000-4000-8000-000000000002', '20/05/2026', '5a7e0000-0000-4000-8000-00000000da03', 300, 1);

-- A printing press (master type 1020) for the cartage rates.
INSERT INTO MstCommon (ID, MasterType, Name, Code, Inactive) VALUES ('5a7e0000-0000-4000-8000-00000000da41', 1020, 'Offset Press', 'P1', 0);

-- A shirt (garment type ...da51) and a customer's chest measurement (38) taken on an earlier alteration.
INSERT INTO MstItem (ID, Name, GarmentTypeID) VALUES ('5a7e0000-0000-4000-8000-00000000da52', 'Formal Shirt', '5a7e0000-0000-4000-8000-00000000da51');
INSERT INTO POSEtAlterationDetail (ID, VID, PartyID, GarmentTypeID, PointOfMeasurementID, Measurement)
VALUES ('5a7e0000-0000-4000-8000-00000000da53', '5a7e0000-0000-4000-8000-00000000da54', '5a7e0000-0000-4000-8000-00000000da55', '5a7e0000-0000-4000-8000-00000000da51', '5a7e0000-0000-4000-8000-00000000da56', '38');

-- A marketplace (a business partner on the ledger Rent) whose settlements come to the bank ledger State Bank.
INSERT INTO MstBusinessPartner (ID, Name, GLID) VALUES ('5a7e0000-0000-4000-8000-00000000da61', 'ShopKart Marketplace', '5a7e0000-0000-4000-8000-00000000da02');
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-00000000da25', 408, 'Marketplace Payment', 0, '', 0, '', 1, 4, 0, 3, 0);

-- A monthly recurring journal of the test division's branch ...da73, due on 21/08/2026, and the accountant's
-- right to that branch (13: user vs branch).
INSERT INTO EtRecurringJournal (ID, DivisionID, BranchID, JournalID, Name, Frequency, StartDate, EndDate, NextDate)
VALUES ('5a7e0000-0000-4000-8000-00000000da71', '5a7e0000-0000-4000-8000-000000000002', '5a7e0000-0000-4000-8000-00000000da73', NULL, 'Monthly rent', 30, '01/04/2026', '31/03/2027', '21/08/2026');
INSERT INTO MapUserData (ID, UserID, MapMasterID, Type) VALUES ('5a7e0000-0000-4000-8000-00000000da74', '5a7e0000-0000-4000-8000-00000000da72', '5a7e0000-0000-4000-8000-00000000da73', 13);

-- An accountant allowed recurring postings (authority setup, fifth value 1).
USE LANRERIACompany;
INSERT INTO Mapping_User_Company (CompanyID, UserID)
VALUES ('5a7e0000-0000-4000-8000-000000000001', '5a7e0000-0000-4000-8000-00000000da72');
INSERT INTO UserMaster (ID, UserName, FullName, UserGroupID, UserType, Status, WeekDays, FromTime, ToTime, ValidUpto, AuthoritySetup)
VALUES ('5a7e0000-0000-4000-8000-00000000da72', 'accounts', 'Accountant', '5a7e0000-0000-4000-8000-000000000005', 0, 1, '1111111', '01/01/2000 00:00:00', '01/01/2000 23:59:59', '31/12/2099', '0|0|0|0|1');

-- Two kinds of right, and the journal voucher's menu object (1315) for the reversal journal's document types.
INSERT INTO PermissionTypeMaster (ID, Name) VALUES (2, 'Master View');
INSERT INTO PermissionTypeMaster (ID, Name) VALUES (3, 'Master New');
INSERT INTO ObjectMaster (ID, StringID, Sequence, ParentID, TypeName, Type) VALUES (1315, 'Journal Voucher', 1, 0, 'Menu', 0);
USE LANRERIAData;
INSERT INTO EtJournalVoucher (ID, VType, VDate, Narration) VALUES ('5a7e0000-0000-4000-8000-00000000da75', 1315, '03/05/2026', 'Seeded journal');

-- A project work order (WO/7) with the shirt on two sites (...da84 and ...da85).
INSERT INTO EtOrderFile (ID, VType, VDate, CombinedVNo, DivisionID) VALUES ('5a7e0000-0000-4000-8000-00000000da81', 754, '04/05/2026', 'WO/7', '5a7e0000-0000-4000-8000-000000000002');
INSERT INTO EtOrderFileItems (ID, OrderID, ItemID, DocQty, StockQty, Rate, Sequence) VALUES ('5a7e0000-0000-4000-8000-00000000da82', '5a7e0000-0000-4000-8000-00000000da81', '5a7e0000-0000-4000-8000-00000000da52', 12, 12, 450, 1);
INSERT INTO EtOrderFileItems (ID, OrderID, ItemID, DocQty, StockQty, Rate, Sequence) VALUES ('5a7e0000-0000-4000-8000-00000000da83', '5a7e0000-0000-4000-8000-00000000da81', '5a7e0000-0000-4000-8000-00000000da52', 5, 5, 450, 2);
INSERT INTO EtDocumentDetailExtin (ID, VID, SubDetAttribID3) VALUES ('5a7e0000-0000-4000-8000-00000000da82', '5a7e0000-0000-4000-8000-00000000da81', '5a7e0000-0000-4000-8000-00000000da84');
INSERT INTO EtDocumentDetailExtin (ID, VID, SubDetAttribID3) VALUES ('5a7e0000-0000-4000-8000-00000000da83', '5a7e0000-0000-4000-8000-00000000da81', '5a7e0000-0000-4000-8000-00000000da85');

-- Two lines of a service requisition (825) waiting for the purchase department's approval.
INSERT INTO EtRequisitionDetail (ID, VID, SNo, VType, ItemID, StockQty, ProcessStatus) VALUES ('5a7e0000-0000-4000-8000-00000000da91', '5a7e0000-0000-4000-8000-00000000da90', 1, 825, '5a7e0000-0000-4000-8000-00000000da52', 10, 0);
INSERT INTO EtRequisitionDetail (ID, VID, SNo, VType, ItemID, StockQty, ProcessStatus) VALUES ('5a7e0000-0000-4000-8000-00000000da92', '5a7e0000-0000-4000-8000-00000000da90', 2, 825, '5a7e0000-0000-4000-8000-00000000da52', 4, 0);

-- A fixed asset (FA-1) to revalue, a sales-target template (items by quarter of the financial year), an entry-form
-- combo value (documents sent by courier) and an item's stock in rack ...db31: 10 received, 4 issued.
INSERT INTO EtAsset (ID, AssetNo) VALUES ('5a7e0000-0000-4000-8000-00000000db01', 'FA-1');
INSERT INTO MstTargetTemplate (ID, Name, Level1, Level2, Periodicity) VALUES ('5a7e0000-0000-4000-8000-00000000db11', 'Item quarters', 4, 0, 2);
INSERT INTO EtDocumentExtin (ID, DocumentThrough) VALUES ('5a7e0000-0000-4000-8000-00000000db21', 'Courier');
INSERT INTO EtStockTransFile (ID, VID, VDate, ItemID, StockQty, RITag, GodownID, RackID, BinID)
VALUES ('5a7e0000-0000-4000-8000-00000000db33', '5a7e0000-0000-4000-8000-00000000db34', '02/05/2026', '5a7e0000-0000-4000-8000-00000000db35', 10, 1, '5a7e0000-0000-4000-8000-00000000db30', '5a7e0000-0000-4000-8000-00000000db31', NULL);
INSERT INTO EtStockTransFile (ID, VID, VDate, ItemID, StockQty, RITag, GodownID, RackID, BinID)
VALUES ('5a7e0000-0000-4000-8000-00000000db36', '5a7e0000-0000-4000-8000-00000000db37', '03/05/2026', '5a7e0000-0000-4000-8000-00000000db35', 4, 2, '5a7e0000-0000-4000-8000-00000000db30', '5a7e0000-0000-4000-8000-00000000db31', NULL);

-- A print format of journal vouchers (1315) for every company.
USE LANRERIACompany;
INSERT INTO RptDocReportMaster (ID, ObjectID, ReportName, FileName, IsDefault) VALUES ('5a7e0000-0000-4000-8000-00000000db41', 1315, 'Journal A4', 'JournalA4.repx', 1);
USE LANRERIAData;
