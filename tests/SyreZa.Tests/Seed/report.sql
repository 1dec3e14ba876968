-- Report service tests: a journal voucher of 1234.50 (its print format is saved by the tests).
USE LANRERIAData;
INSERT INTO EtJournalVoucher (ID, VType, VNo, VDate, Narration, Amount)
VALUES ('5a7e0000-0000-4000-8000-0000000000f1', 1315, 7, '01/04/2026', 'Printed', 1234.50);
-- A ledger with a debit of 500 and a credit of 200 before June 2026 and a debit of 50 in June (general ledger's opening).
INSERT INTO MstLedger (ID, Code, Name, MasterType) VALUES ('5a7e0000-0000-4000-8000-0000000000f6', 'RPT1', 'Opening test', 2039);
INSERT INTO EtTransactionMaster (ID, VID, DivisionID, VDate, GLID, Amount, DebitCredit)
VALUES ('5a7e0000-0000-4000-8000-0000000000f7', '5a7e0000-0000-4000-8000-0000000000f1', '5a7e0000-0000-4000-8000-000000000002', '10/05/2026', '5a7e0000-0000-4000-8000-0000000000f6', 500, 0),
       ('5a7e0000-0000-4000-8000-0000000000f8', '5a7e0000-0000-4000-8000-0000000000f1', '5a7e0000-0000-4000-8000-000000000002', '20/05/2026', '5a7e0000-0000-4000-8000-0000000000f6', 200, 1),
       ('5a7e0000-0000-4000-8000-0000000000f9', '5a7e0000-0000-4000-8000-0000000000f1', '5a7e0000-0000-4000-8000-000000000002', '05/06/2026', '5a7e0000-0000-4000-8000-0000000000f6', 50, 0);
-- A style's element (...fa) whose fabric blends 60 and 40 percent (style KNP status report).
INSERT INTO GarMstStyleElementDetail (ID, StyleID, Sequence) VALUES ('5a7e0000-0000-4000-8000-0000000000fa', '5a7e0000-0000-4000-8000-0000000000fb', 1);
INSERT INTO GarMstStyleElementFabricDetail (ID, DetailID, Percentage)
VALUES ('5a7e0000-0000-4000-8000-0000000000fc', '5a7e0000-0000-4000-8000-0000000000fa', 60), ('5a7e0000-0000-4000-8000-0000000000fd', '5a7e0000-0000-4000-8000-0000000000fa', 40);
-- A tax invoice bill (200, net 220) whose line of 40 bills work order line ...1a4, and a receipt of 30 against that line.
INSERT INTO EtBillFile (ID, CombinedVNo, VDate, InvoiceType, ItemValue, BillNetAmount, LocalConvRate) VALUES ('5a7e0000-0000-4000-8000-0000000001a1', 'PB-1', '10/06/2026', 1, 200, 220, 1);
INSERT INTO EtBillFileItems (ID, VID, DocQty, ItemValue, Advance) VALUES ('5a7e0000-0000-4000-8000-0000000001a2', '5a7e0000-0000-4000-8000-0000000001a1', 1, 40, 5);
INSERT INTO EtLinkage (ID, DetailID, OrderItemID) VALUES ('5a7e0000-0000-4000-8000-0000000001a3', '5a7e0000-0000-4000-8000-0000000001a2', '5a7e0000-0000-4000-8000-0000000001a4');
INSERT INTO ContEtPaymentDetail (ID, VID, VDate, BillDetailID, Amount, CurAmount) VALUES ('5a7e0000-0000-4000-8000-0000000001a5', '5a7e0000-0000-4000-8000-0000000001a6', '20/06/2026', '5a7e0000-0000-4000-8000-0000000001a2', 30, 30);
GO
