-- Data service tests: a sold gift voucher (card GV-0001, 500, valid 01/04/2026 to 31/03/2027, 120 left).
USE LANRERIAData;
INSERT INTO POSEtGVPrepaidCard (ID, VType, VDate, Amount, ValidFromType, ValidFromDays, ValidFrom, ValidUptoType, ValidUptoDays, ValidUpto)
VALUES ('5a7e0000-0000-4000-8000-0000000000d1', 850, '01/04/2026', 500, 0, 0, '01/04/2026', 0, 0, '31/03/2027');
INSERT INTO POSEtGVPrepaidCardSNo (ID, VID, Type, SNO, Redeemed, Balance)
VALUES ('5a7e0000-0000-4000-8000-0000000000d2', '5a7e0000-0000-4000-8000-0000000000d1', 850, 'GV-0001', 0, 120);

-- Mobile production (data2): phone X1 (...d2a02) of production order line ...d2a03, execution order ...d2a04 on line
-- ...dba1 with units PT-0002 (assembled) and PT-0003 (assembled, tested, burned with IMEI 356000000000031, packaging
-- serial); its job card ...d2a07 (PCB ...d2a08): assembling, testing stage ...d2a0a and packaging, one step each.
INSERT INTO MstItem (ID, Name, Code) VALUES ('5a7e0000-0000-4000-8000-0000000d2a02', 'Phone X1', 'PX1');
INSERT INTO EtProductionOrderDetail (ID, OrderID, ItemID) VALUES ('5a7e0000-0000-4000-8000-0000000d2a03', '5a7e0000-0000-4000-8000-0000000d2a01', '5a7e0000-0000-4000-8000-0000000d2a02');
INSERT INTO MobPrdEtExecutionOrder (ID, POItemID, ProductionLineID, TargetQty) VALUES ('5a7e0000-0000-4000-8000-0000000d2a04', '5a7e0000-0000-4000-8000-0000000d2a03', '5a7e0000-0000-4000-8000-00000000dba1', 10);
INSERT INTO MobPrdEtExecutionOrderSerialNoDetail (ID, VID, CombinedSerialNo) VALUES ('5a7e0000-0000-4000-8000-0000000d2a05', '5a7e0000-0000-4000-8000-0000000d2a04', 'PT-0002'), ('5a7e0000-0000-4000-8000-0000000d2a06', '5a7e0000-0000-4000-8000-0000000d2a04', 'PT-0003');
INSERT INTO MobPrdEtProductionJobCard (ID, POItemID, PCBItemID) VALUES ('5a7e0000-0000-4000-8000-0000000d2a07', '5a7e0000-0000-4000-8000-0000000d2a03', '5a7e0000-0000-4000-8000-0000000d2a08');
INSERT INTO MobPrdEtProductionJobCardDetail (ID, VID, OperationID, ItemID, Sequence) VALUES
    ('5a7e0000-0000-4000-8000-0000000d2a09', '5a7e0000-0000-4000-8000-0000000d2a07', 'd751af11-7feb-5461-8840-0703fc98f8c3', '5a7e0000-0000-4000-8000-0000000d2a08', 1),
    ('5a7e0000-0000-4000-8000-0000000d2a0b', '5a7e0000-0000-4000-8000-0000000d2a07', '2f8bd9d7-68a3-5883-bef6-cb9805e3e6d6', '5a7e0000-0000-4000-8000-0000000d2a0a', 1),
    ('5a7e0000-0000-4000-8000-0000000d2a0c', '5a7e0000-0000-4000-8000-0000000d2a07', '0b4aed2c-0291-515b-ad49-8d25949e31bd', '5a7e0000-0000-4000-8000-0000000d2a08', 1);
INSERT INTO MobPrdEtAssembling (ID, VType, ExecutionOrderID, ItemSerialNo, ItemID, ChildPartSerialNo, ProcessComplete, TRCFail) VALUES
    ('5a7e0000-0000-4000-8000-0000000d2a0d', 838, '5a7e0000-0000-4000-8000-0000000d2a04', 'PT-0002', '5a7e0000-0000-4000-8000-0000000d2a08', 'PCB-0002', 1, 0),
    ('5a7e0000-0000-4000-8000-0000000d2a0e', 838, '5a7e0000-0000-4000-8000-0000000d2a04', 'PT-0003', '5a7e0000-0000-4000-8000-0000000d2a08', 'PCB-0003', 1, 0);
INSERT INTO MobPrdEtTesting (ID, VType, ExecutionOrderID, ItemID, ItemSerialNo, ProcessComplete, TRCFail, Sequence, Result) VALUES ('5a7e0000-0000-4000-8000-0000000d2a0f', 842, '5a7e0000-0000-4000-8000-0000000d2a04', '5a7e0000-0000-4000-8000-0000000d2a0a', 'PT-0003', 1, 0, 1, 1);
INSERT INTO MobPrdEtIMEAndSerialBurningDetail (ID, VID, ItemSerialNo, InputIMEI1, TRCFail) VALUES ('5a7e0000-0000-4000-8000-0000000d2a10', '5a7e0000-0000-4000-8000-0000000d2a11', 'PT-0003', '356000000000031', 0);
INSERT INTO MobPrdEtPackagingSerialNo (ID, ExecutionOrderID, SerialNo) VALUES ('5a7e0000-0000-4000-8000-0000000d2a12', '5a7e0000-0000-4000-8000-0000000d2a04', 'PT-0003');

-- Automatic numbering of purchase orders (500), as below (data2).
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-0000000d2a20', 500, 'Purchase Order', 0, '', 0, '', 1, 4, 0, 3, 0);

-- Unit serial numbers in godown ...d2a31 of branch ...d2a30 (data2): SN-001 and SN-002 received on 02/05/2026 (...d2a34),
-- SN-002 issued on 03/05/2026 (...d2a37).
INSERT INTO EtStockTransFile (ID, VID, BranchID, GodownID, ItemID, VDate, StockQty, RITag, UniqueSerialNo) VALUES
    ('5a7e0000-0000-4000-8000-0000000d2a33', '5a7e0000-0000-4000-8000-0000000d2a34', '5a7e0000-0000-4000-8000-0000000d2a30', '5a7e0000-0000-4000-8000-0000000d2a31', '5a7e0000-0000-4000-8000-0000000d2a32', '02/05/2026', 1, 0, 'SN-001'),
    ('5a7e0000-0000-4000-8000-0000000d2a35', '5a7e0000-0000-4000-8000-0000000d2a34', '5a7e0000-0000-4000-8000-0000000d2a30', '5a7e0000-0000-4000-8000-0000000d2a31', '5a7e0000-0000-4000-8000-0000000d2a32', '02/05/2026', 1, 0, 'SN-002'),
    ('5a7e0000-0000-4000-8000-0000000d2a36', '5a7e0000-0000-4000-8000-0000000d2a37', '5a7e0000-0000-4000-8000-0000000d2a30', '5a7e0000-0000-4000-8000-0000000d2a31', '5a7e0000-0000-4000-8000-0000000d2a32', '03/05/2026', 1, 1, 'SN-002');

-- A POS kitty (data2) of 1000 for branch ...d2a44 on item ...d2a41 this year, posted on ledger ...d2a42; 150 used on 05/05/2026.
INSERT INTO MstKitty (ID, Name, Inactive, FromDate, ToDate, PromotedItemID, PostingGLID) VALUES ('5a7e0000-0000-4000-8000-0000000d2a40', 'Festive kitty', 0, '01/04/2026', '31/03/2027', '5a7e0000-0000-4000-8000-0000000d2a41', '5a7e0000-0000-4000-8000-0000000d2a42');
INSERT INTO MstKittyDetail (ID, KittyID, BranchID, KittyAmount) VALUES ('5a7e0000-0000-4000-8000-0000000d2a43', '5a7e0000-0000-4000-8000-0000000d2a40', '5a7e0000-0000-4000-8000-0000000d2a44', 1000);
INSERT INTO EtTransactionMaster (ID, VID, BranchID, VDate, GLID, Amount, DebitCredit) VALUES ('5a7e0000-0000-4000-8000-0000000d2a45', '5a7e0000-0000-4000-8000-0000000d2a46', '5a7e0000-0000-4000-8000-0000000d2a44', '05/05/2026', '5a7e0000-0000-4000-8000-0000000d2a42', 150, 0);

-- Automatic numbering of received post-dated cheques (456) and material requisitions (506): no prefix or suffix,
-- from 1, four digits, never restarted.
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-0000000000e1', 456, 'PDC Received', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-0000000000e2', 506, 'Material Requisition', 0, '', 0, '', 1, 4, 0, 3, 0);

-- Automatic numbering of journal vouchers (1315), cash payment vouchers (1060), enquiries (1437) and bank payment
-- vouchers (2293), as above.
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-00000000da21', 1315, 'Journal Voucher', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-00000000da22', 1060, 'Cash Payment', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-00000000da23', 1437, 'Enquiry', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-00000000da26', 2293, 'Bank Payment', 0, '', 0, '', 1, 4, 0, 3, 0);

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

-- Two kinds of right.
INSERT INTO PermissionTypeMaster (ID, Name) VALUES (2, 'Master View');
INSERT INTO PermissionTypeMaster (ID, Name) VALUES (3, 'Master New');
USE LANRERIAData;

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
-- combo value (documents sent by courier) and an item's stock in rack ...db31: 10 received (RITag 0), 4 issued (1).
INSERT INTO EtAsset (ID, AssetNo) VALUES ('5a7e0000-0000-4000-8000-00000000db01', 'FA-1');
INSERT INTO MstTargetTemplate (ID, Name, Level1, Level2, Periodicity) VALUES ('5a7e0000-0000-4000-8000-00000000db11', 'Item quarters', 4, 0, 2);
INSERT INTO EtDocumentExtin (ID, DocumentThrough) VALUES ('5a7e0000-0000-4000-8000-00000000db21', 'Courier');
INSERT INTO EtStockTransFile (ID, VID, VDate, ItemID, StockQty, RITag, GodownID, RackID, BinID)
VALUES ('5a7e0000-0000-4000-8000-00000000db33', '5a7e0000-0000-4000-8000-00000000db34', '02/05/2026', '5a7e0000-0000-4000-8000-00000000db35', 10, 0, '5a7e0000-0000-4000-8000-00000000db30', '5a7e0000-0000-4000-8000-00000000db31', NULL);
INSERT INTO EtStockTransFile (ID, VID, VDate, ItemID, StockQty, RITag, GodownID, RackID, BinID)
VALUES ('5a7e0000-0000-4000-8000-00000000db36', '5a7e0000-0000-4000-8000-00000000db37', '03/05/2026', '5a7e0000-0000-4000-8000-00000000db35', 4, 1, '5a7e0000-0000-4000-8000-00000000db30', '5a7e0000-0000-4000-8000-00000000db31', NULL);

-- A print format of journal vouchers (1315) for every company, and one of another company.
USE LANRERIACompany;
INSERT INTO RptDocReportMaster (ID, ObjectID, ReportName, FileName, IsDefault) VALUES ('5a7e0000-0000-4000-8000-00000000db41', 1315, 'Journal A4', 'JournalA4.repx', 1);
INSERT INTO RptDocReportMaster (ID, ObjectID, ReportName, FileName, CompanyID) VALUES ('5a7e0000-0000-4000-8000-00000000db42', 1315, 'Other company''s journal', 'Other.repx', '5a7e0000-0000-4000-8000-00000000db43');
USE LANRERIAData;

-- Export shipping: a forwarder's cargo receipt, and two delivery challans (5) of branch ...db63, DC/2 already in an
-- individual dispatch.
INSERT INTO EtForwardersCargoReceipt (ID, VDate, VesselAndVoyage, PlaceOfReceipt, PortOfLoading, PortOfDischarge, PlaceOfDelivery)
VALUES ('5a7e0000-0000-4000-8000-00000000db61', '05/05/2026', 'MSC Anna / 12E', 'Tirupur', 'Chennai', 'Hamburg', 'Berlin');
INSERT INTO EtDelivery (ID, DivisionID, BranchID, VType, CombinedVNo, VDate, ItemValue, LocalConvRate)
VALUES ('5a7e0000-0000-4000-8000-00000000db62', '5a7e0000-0000-4000-8000-000000000002', '5a7e0000-0000-4000-8000-00000000db63', 5, 'DC/1', '06/05/2026', 500, 1);
INSERT INTO EtDelivery (ID, DivisionID, BranchID, VType, CombinedVNo, VDate, ItemValue, LocalConvRate)
VALUES ('5a7e0000-0000-4000-8000-00000000db64', '5a7e0000-0000-4000-8000-000000000002', '5a7e0000-0000-4000-8000-00000000db63', 5, 'DC/2', '06/05/2026', 700, 1);
INSERT INTO EtExportIndividualDispatchDetail (ID, VID, InvoiceID) VALUES ('5a7e0000-0000-4000-8000-00000000db65', '5a7e0000-0000-4000-8000-00000000db66', '5a7e0000-0000-4000-8000-00000000db64');

-- Raw-material planning: production order PO/1 (833) for 20 power banks (...db53), needing 40 of cotton yarn (...db55),
-- 2 a piece by the assembling BOM ...db59; 25 of the yarn in stock in warehouse ...db57.
INSERT INTO MstItem (ID, Name) VALUES ('5a7e0000-0000-4000-8000-00000000db53', 'Power bank');
INSERT INTO MstItem (ID, Name) VALUES ('5a7e0000-0000-4000-8000-00000000db55', 'Cotton yarn');
INSERT INTO EtProductionOrder (ID, VType, CombinedVNo, VDate) VALUES ('5a7e0000-0000-4000-8000-00000000db51', 833, 'PO/1', '01/05/2026');
INSERT INTO EtProductionOrderDetail (ID, OrderID, VType, ItemID, DocQty) VALUES ('5a7e0000-0000-4000-8000-00000000db52', '5a7e0000-0000-4000-8000-00000000db51', 833, '5a7e0000-0000-4000-8000-00000000db53', 20);
INSERT INTO EtProductionOrderDetailRMRequisition (ID, OrderID, OrderItemID, ItemID, Qty, BranchID)
VALUES ('5a7e0000-0000-4000-8000-00000000db54', '5a7e0000-0000-4000-8000-00000000db51', '5a7e0000-0000-4000-8000-00000000db52', '5a7e0000-0000-4000-8000-00000000db55', 40, '5a7e0000-0000-4000-8000-00000000db56');
INSERT INTO MstItemBillOfMaterial (ID, MasterItemID, ItemID, Quantity, Type, MasterType)
VALUES ('5a7e0000-0000-4000-8000-00000000db5a', '5a7e0000-0000-4000-8000-00000000db59', '5a7e0000-0000-4000-8000-00000000db53', 1, 0, 835);
INSERT INTO MstItemBillOfMaterial (ID, MasterItemID, ItemID, Quantity, Type, MasterType, OperationID)
VALUES ('5a7e0000-0000-4000-8000-00000000db5b', '5a7e0000-0000-4000-8000-00000000db59', '5a7e0000-0000-4000-8000-00000000db55', 2, 2, 835, 'd751af11-7feb-5461-8840-0703fc98f8c3');
INSERT INTO EtStockTransFile (ID, VID, VDate, ItemID, StockQty, RITag, GodownID)
VALUES ('5a7e0000-0000-4000-8000-00000000db58', '5a7e0000-0000-4000-8000-00000000db34', '02/05/2026', '5a7e0000-0000-4000-8000-00000000db55', 25, 0, '5a7e0000-0000-4000-8000-00000000db57');

-- Billing charge rates "Freight 2026" (...db71): party ...db72 pays 12.5 freight (Misc1) and 0.1 TCS.
INSERT INTO MstRate (ID, Name, Code, MasterType, Inactive, BranchWise, PartyWise, EffectiveFrom) VALUES ('5a7e0000-0000-4000-8000-00000000db71', 'Freight 2026', 'FR-1', 0, 0, 0, 0, '01/04/2026');
INSERT INTO MstRateDetail (RateID, PartyID, Misc1, TCS) VALUES ('5a7e0000-0000-4000-8000-00000000db71', '5a7e0000-0000-4000-8000-00000000db72', 12.5, 0.1);

-- POS counter ...db81 of store ...db84 takes cash (...db82): 1500 declared at the day start of 10/05/2026, a bill
-- that day paid 500 in cash with 100 change, and 300 handed over from the store.
INSERT INTO POSMstTenderType (ID, Description, Type, TypeName) VALUES ('5a7e0000-0000-4000-8000-00000000db82', 'Cash', 0, 'Cash');
INSERT INTO MstCounterTender (ID, CounterID, TenderID, Seq) VALUES ('5a7e0000-0000-4000-8000-00000000db85', '5a7e0000-0000-4000-8000-00000000db81', '5a7e0000-0000-4000-8000-00000000db82', 1);
INSERT INTO POSEtCounterStartEnd (ID, BranchID, VType, VDate, CounterID, Time) VALUES ('5a7e0000-0000-4000-8000-00000000db83', '5a7e0000-0000-4000-8000-00000000db84', 847, '10/05/2026', '5a7e0000-0000-4000-8000-00000000db81', '10/05/2026 09:00:00');
INSERT INTO POSEtCounterStartEndDetail (ID, VID, TenderID, Declared) VALUES ('5a7e0000-0000-4000-8000-00000000db86', '5a7e0000-0000-4000-8000-00000000db83', '5a7e0000-0000-4000-8000-00000000db82', 1500);
INSERT INTO EtBillFile (ID, BranchID, VType, VDate, CounterID) VALUES ('5a7e0000-0000-4000-8000-00000000db87', '5a7e0000-0000-4000-8000-00000000db84', 902, '10/05/2026 11:30:00', '5a7e0000-0000-4000-8000-00000000db81');
INSERT INTO EtBillFileTenderDetail (ID, VID, TenderID, Taken, Given) VALUES ('5a7e0000-0000-4000-8000-00000000db88', '5a7e0000-0000-4000-8000-00000000db87', '5a7e0000-0000-4000-8000-00000000db82', 500, 100);
INSERT INTO POSEtTenderHandover (ID, BranchID, VDate, TenderID, Handover) VALUES ('5a7e0000-0000-4000-8000-00000000db89', '5a7e0000-0000-4000-8000-00000000db84', '10/05/2026 18:00:00', '5a7e0000-0000-4000-8000-00000000db82', 300);

-- Marine insurance policies MI-1 and MI-2 of branch ...db91; an export invoice took MI-2 up.
INSERT INTO EtMarineInsurance (ID, BranchID, VDate, PolicyNo, Amount) VALUES ('5a7e0000-0000-4000-8000-00000000db92', '5a7e0000-0000-4000-8000-00000000db91', '01/05/2026', 'MI-1', 100000);
INSERT INTO EtMarineInsurance (ID, BranchID, VDate, PolicyNo, Amount) VALUES ('5a7e0000-0000-4000-8000-00000000db93', '5a7e0000-0000-4000-8000-00000000db91', '02/05/2026', 'MI-2', 50000);
INSERT INTO EtBillFile (ID, BranchID, VDate, MarineInsuranceID) VALUES ('5a7e0000-0000-4000-8000-00000000db94', '5a7e0000-0000-4000-8000-00000000db91', '03/05/2026', '5a7e0000-0000-4000-8000-00000000db93');

-- Invoice IN/1 (792) ...dd01 of customer ...dd05 with its sales (744) line ...dd02; alterations ALT/1 ...dd03 and ALT/2
-- ...dd04 of that customer's shirt.
INSERT INTO EtBillFile (ID, VType, VDate, CombinedVNo, PartyID, Status) VALUES ('5a7e0000-0000-4000-8000-00000000dd01', 792, '12/05/2026', 'IN/1', '5a7e0000-0000-4000-8000-00000000dd05', 4);
INSERT INTO EtBillFileItems (ID, VID, VType, ItemID, DocQty, RowStatus) VALUES ('5a7e0000-0000-4000-8000-00000000dd02', '5a7e0000-0000-4000-8000-00000000dd01', 744, '5a7e0000-0000-4000-8000-00000000da52', 1, 4);
INSERT INTO POSEtAlteration (ID, CombinedVNo, VDate, PartyID, ItemID) VALUES ('5a7e0000-0000-4000-8000-00000000dd03', 'ALT/1', '02/05/2026', '5a7e0000-0000-4000-8000-00000000dd05', '5a7e0000-0000-4000-8000-00000000da52');
INSERT INTO POSEtAlteration (ID, CombinedVNo, VDate, PartyID, ItemID) VALUES ('5a7e0000-0000-4000-8000-00000000dd04', 'ALT/2', '09/05/2026', '5a7e0000-0000-4000-8000-00000000dd05', '5a7e0000-0000-4000-8000-00000000da52');

-- Mobile production: unit PT-0001 passed its testing; serial 41 of May 2026 (prefix 265) already given; line L1 ...dba1.
INSERT INTO MobPrdEtTesting (ID, VType, ItemSerialNo, ProcessComplete, TRCFail) VALUES ('5a7e0000-0000-4000-8000-00000000dba2', 410, 'PT-0001', 1, 0);
INSERT INTO MobPrdEtExecutionOrderSerialNoDetail (ID, VID, Prefix, SerialNo, CombinedSerialNo) VALUES ('5a7e0000-0000-4000-8000-00000000dba3', '5a7e0000-0000-4000-8000-00000000dba4', '265', 41, 'L1265020000041');
INSERT INTO MstCommon (ID, Name, Code, MasterType) VALUES ('5a7e0000-0000-4000-8000-00000000dba1', 'Line one', 'L1X', 0);

-- A journal of 15/06/2019 with its line, for the split of the financial year.
INSERT INTO EtJournalVoucher (ID, VType, VDate, Narration) VALUES ('5a7e0000-0000-4000-8000-00000000dbb1', 1315, '15/06/2019', 'Old year');
INSERT INTO EtJournalVoucherDetail (ID, VID, SNo, Amount) VALUES ('5a7e0000-0000-4000-8000-00000000dbb2', '5a7e0000-0000-4000-8000-00000000dbb1', 1, 10);

-- Trading promotion TP-1 (June 2026, 5% on sales up to 100000, bill discount 1 reduces it) for division ...dbc4 and
-- branch ...dbc6; a sales bill of customer ...dbc7 there: items 2000, discount 30, discount 2 of 20. TP-2 is TP-1 reduced by
-- bill discount 2 (12).
INSERT INTO MstTradingPromotion (ID, Name, MasterType, PromotionFor, PeriodFrom, PeriodTo, PromotionType, IncentiveTerms, AmountType, QuantityType, ConsiderReturn, ConsiderShortSupply, ReduceBillDiscount)
VALUES ('5a7e0000-0000-4000-8000-00000000dbc1', 'TP-1', 0, 0, '01/06/2026', '30/06/2026', 1, 0, 0, 0, 0, 0, 0);
INSERT INTO MstTradingPromotionDetail (ID, PromotionID, SNo, UptoAmount, Incentive) VALUES ('5a7e0000-0000-4000-8000-00000000dbc2', '5a7e0000-0000-4000-8000-00000000dbc1', 1, 100000, 5);
INSERT INTO MapCommon (ID, Type, ID1, ID2) VALUES ('5a7e0000-0000-4000-8000-00000000dbc3', 28, '5a7e0000-0000-4000-8000-00000000dbc1', '5a7e0000-0000-4000-8000-00000000dbc4');
INSERT INTO MapCommon (ID, Type, ID1, ID2) VALUES ('5a7e0000-0000-4000-8000-00000000dbc5', 29, '5a7e0000-0000-4000-8000-00000000dbc1', '5a7e0000-0000-4000-8000-00000000dbc6');
INSERT INTO MstBranchWarehouse (ID, Name) VALUES ('5a7e0000-0000-4000-8000-00000000dbc6', 'Promotion branch');
INSERT INTO MstBusinessPartner (ID, Name, Type) VALUES ('5a7e0000-0000-4000-8000-00000000dbc7', 'Promotion customer', 1);
INSERT INTO EtBillFile (ID, BranchID, DivisionID, VType, VDate, PartyID, BillAmount) VALUES ('5a7e0000-0000-4000-8000-00000000dbc8', '5a7e0000-0000-4000-8000-00000000dbc6', '5a7e0000-0000-4000-8000-00000000dbc4', 901, '10/06/2026', '5a7e0000-0000-4000-8000-00000000dbc7', 1970);
INSERT INTO EtBillFileItems (ID, VID, ItemValue, Discount1, Discount2) VALUES ('5a7e0000-0000-4000-8000-00000000dbc9', '5a7e0000-0000-4000-8000-00000000dbc8', 2000, 30, 20);
INSERT INTO MstTradingPromotion (ID, Name, MasterType, PromotionFor, PeriodFrom, PeriodTo, PromotionType, IncentiveTerms, AmountType, QuantityType, ConsiderReturn, ConsiderShortSupply, ReduceBillDiscount)
VALUES ('5a7e0000-0000-4000-8000-00000000dbca', 'TP-2', 0, 0, '01/06/2026', '30/06/2026', 1, 0, 0, 0, 0, 0, 12);
INSERT INTO MstTradingPromotionDetail (ID, PromotionID, SNo, UptoAmount, Incentive) VALUES ('5a7e0000-0000-4000-8000-00000000dbcb', '5a7e0000-0000-4000-8000-00000000dbca', 1, 100000, 5);
INSERT INTO MapCommon (ID, Type, ID1, ID2) VALUES ('5a7e0000-0000-4000-8000-00000000dbcc', 28, '5a7e0000-0000-4000-8000-00000000dbca', '5a7e0000-0000-4000-8000-00000000dbc4');
INSERT INTO MapCommon (ID, Type, ID1, ID2) VALUES ('5a7e0000-0000-4000-8000-00000000dbcd', 29, '5a7e0000-0000-4000-8000-00000000dbca', '5a7e0000-0000-4000-8000-00000000dbc6');
-- TP-3 is TP-1 counting returns; a POS credit note of the same customer returns the 2000 of the bill.
INSERT INTO MstTradingPromotion (ID, Name, MasterType, PromotionFor, PeriodFrom, PeriodTo, PromotionType, IncentiveTerms, AmountType, QuantityType, ConsiderReturn, ConsiderShortSupply, ReduceBillDiscount)
VALUES ('5a7e0000-0000-4000-8000-00000000dbce', 'TP-3', 0, 0, '01/06/2026', '30/06/2026', 1, 0, 0, 0, 1, 0, 0);
INSERT INTO MstTradingPromotionDetail (ID, PromotionID, SNo, UptoAmount, Incentive) VALUES ('5a7e0000-0000-4000-8000-00000000dbcf', '5a7e0000-0000-4000-8000-00000000dbce', 1, 100000, 5);
INSERT INTO MapCommon (ID, Type, ID1, ID2) VALUES ('5a7e0000-0000-4000-8000-00000000dbd0', 28, '5a7e0000-0000-4000-8000-00000000dbce', '5a7e0000-0000-4000-8000-00000000dbc4');
INSERT INTO MapCommon (ID, Type, ID1, ID2) VALUES ('5a7e0000-0000-4000-8000-00000000dbd1', 29, '5a7e0000-0000-4000-8000-00000000dbce', '5a7e0000-0000-4000-8000-00000000dbc6');
INSERT INTO EtBillFile (ID, BranchID, DivisionID, VType, VDate, PartyID, BillAmount) VALUES ('5a7e0000-0000-4000-8000-00000000dbd2', '5a7e0000-0000-4000-8000-00000000dbc6', '5a7e0000-0000-4000-8000-00000000dbc4', 903, '20/06/2026', '5a7e0000-0000-4000-8000-00000000dbc7', 2000);
INSERT INTO EtBillFileItems (ID, VID, ItemValue, Discount1, Discount2) VALUES ('5a7e0000-0000-4000-8000-00000000dbd3', '5a7e0000-0000-4000-8000-00000000dbd2', 2000, 0, 0);

-- Split financial year: a balance-sheet ledger (capital, credit 5000) and a profit-and-loss ledger (sales return, debit
-- 5000) with one journal of 10/03/2018 on branch SPL.
INSERT INTO MstLedgerGroup (ID, Name, MainGroupType) VALUES ('5a7e0000-0000-4000-8000-00000000dd01', 'Capital account', 1);
INSERT INTO MstLedgerGroup (ID, Name, MainGroupType) VALUES ('5a7e0000-0000-4000-8000-00000000dd02', 'Sales accounts', 3);
INSERT INTO MstLedger (ID, Code, Name, GLGroupID) VALUES ('5a7e0000-0000-4000-8000-00000000dd03', 'SP1', 'Partners capital', '5a7e0000-0000-4000-8000-00000000dd01');
INSERT INTO MstLedger (ID, Code, Name, GLGroupID) VALUES ('5a7e0000-0000-4000-8000-00000000dd04', 'SP2', 'Sales return', '5a7e0000-0000-4000-8000-00000000dd02');
INSERT INTO MstBranchWarehouse (ID, Name, Code) VALUES ('5a7e0000-0000-4000-8000-00000000dd05', 'Split branch', 'SPL');
INSERT INTO EtTransactionMaster (ID, VID, VDate, DivisionID, BranchID, GLID, Amount, CurAmount, DebitCredit) VALUES ('5a7e0000-0000-4000-8000-00000000dd06', '5a7e0000-0000-4000-8000-00000000dd08', '10/03/2018', '5a7e0000-0000-4000-8000-000000000002', '5a7e0000-0000-4000-8000-00000000dd05', '5a7e0000-0000-4000-8000-00000000dd03', 5000, 5000, 1);
INSERT INTO EtTransactionMaster (ID, VID, VDate, DivisionID, BranchID, GLID, Amount, CurAmount, DebitCredit) VALUES ('5a7e0000-0000-4000-8000-00000000dd07', '5a7e0000-0000-4000-8000-00000000dd08', '10/03/2018', '5a7e0000-0000-4000-8000-000000000002', '5a7e0000-0000-4000-8000-00000000dd05', '5a7e0000-0000-4000-8000-00000000dd04', 5000, 5000, 0);

-- A warehouse the test user may use (20: user vs warehouse): no operation here writes that right.
INSERT INTO MstBranchWarehouse (ID, Name) VALUES ('5a7e0000-0000-4000-8000-00000000e261', 'Main godown');
INSERT INTO MapUserData (ID, UserID, MapMasterID, Type) VALUES ('5a7e0000-0000-4000-8000-00000000e262', '5a7e0000-0000-4000-8000-000000000003', '5a7e0000-0000-4000-8000-00000000e261', 20);

-- An item in a sub-group (no operation here saves items into MstItem): phone PS2 of sub-group Smart phones.
INSERT INTO MstItemSubGroup (ID, Name) VALUES ('5a7e0000-0000-4000-8000-00000000e263', 'Smart phones');
INSERT INTO MstItem (ID, Name, Code, SubGroupID) VALUES ('5a7e0000-0000-4000-8000-00000000e264', 'Phone S2', 'PS2', '5a7e0000-0000-4000-8000-00000000e263');

-- Split financial year: the old year's database LANRERIAOldYear, its masters with this year's columns, and a city,
-- a partner's personal details and an item's extra fields that this year lacks.
CREATE DATABASE LANRERIAOldYear;
SELECT * INTO LANRERIAOldYear..MstLedger FROM MstLedger WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstSubLedger FROM MstSubLedger WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstLedgerAttribute FROM MstLedgerAttribute WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstCity FROM MstCity WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstBusinessPartner FROM MstBusinessPartner WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstBusinessPartnerExtin FROM MstBusinessPartnerExtin WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstBusinessPartnerSub FROM MstBusinessPartnerSub WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstItemUnit FROM MstItemUnit WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstItemGroup FROM MstItemGroup WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstItemSubGroup FROM MstItemSubGroup WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstItem FROM MstItem WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstItemExtin FROM MstItemExtin WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstItemAttribute FROM MstItemAttribute WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstItemSub FROM MstItemSub WHERE 1 = 0;
SELECT * INTO LANRERIAOldYear..MstItemUPC FROM MstItemUPC WHERE 1 = 0;
INSERT INTO LANRERIAOldYear..MstCity (ID, Name, Code) VALUES ('5a7e0000-0000-4000-8000-00000000dde1', 'Old town', 'OT');
INSERT INTO LANRERIAOldYear..MstBusinessPartnerExtin (ID, FatherName, Gender) VALUES ('5a7e0000-0000-4000-8000-00000000dde2', 'Old father', 1);
INSERT INTO LANRERIAOldYear..MstItemExtin (ItemID, Extin1) VALUES ('5a7e0000-0000-4000-8000-00000000dde3', 'Jute');
