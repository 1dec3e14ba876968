-- Payroll tests: the Area master (913) is numbered automatically, as a company sets it up (ConDocNumber.AutoVno 3 = Auto),
-- from 501, clear of the numbers other tests' masters take.
USE LANRERIAData;
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000a91', 913, 'Area', 0, '', 0, '', 501, 0, 0, 3, 0);
-- One employee of the test division, in service from 1 January 2026 with a posting from that day, and one leave
-- (12 days a year) that the employee is entitled to.
INSERT INTO PayMstEmployee (ID, Code, Name, Inactive, PayMode, JoiningDate, SalaryWages, MasterType)
VALUES ('5a7e0000-0000-4000-8000-000000000a03', 'E001', 'Asha Rao', 0, 0, '01/01/2026', 1, 2041);
INSERT INTO PayMstEmployeePosting (ID, EmpID, EffectiveFrom, DivisionID, WeeklyOff, SweeklyOff)
VALUES ('5a7e0000-0000-4000-8000-000000000a04', '5a7e0000-0000-4000-8000-000000000a03', '01/01/2026', '5a7e0000-0000-4000-8000-000000000002', 0, 0);
INSERT INTO PayMstLeave (ID, Name, Code, Type, LeaveType, Applicable, MasterType)
VALUES ('5a7e0000-0000-4000-8000-000000000a02', 'Casual Leave', 'CL', 0, 0, 1, 2054);
INSERT INTO PayMstEmployeeLeaveApplicable (ID, EmpID, LeaveID, Numbers)
VALUES ('5a7e0000-0000-4000-8000-000000000a05', '5a7e0000-0000-4000-8000-000000000a03', '5a7e0000-0000-4000-8000-000000000a02', 12);
-- The payroll documents the tests save are numbered automatically from 1.
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c01', 1348, 'Leave Application', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c02', 1511, 'Resignation', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c03', 1513, 'PF Challan', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c04', 2524, 'ESI Challan', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c05', 1345, 'Expense Claim', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c06', 1941, 'Loan', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c07', 3090, 'Recruitment Vacancy', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c08', 1516, 'Full and Final Settlement', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c09', 1512, 'TDS Challan', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c10', 1454, 'Leave Adjustment', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c11', 3089, 'Recruitment Applicant', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c12', 3080, 'Employee Gate Pass', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c13', 2017, 'Employee Status', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c14', 1980, 'Time Sheet', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c15', 1728, 'Perquisite Claim', 0, '', 0, '', 1, 4, 0, 3, 0);
-- A second employee, in service from 1 March 2026, whose leave balance the tests follow.
INSERT INTO PayMstEmployee (ID, Code, Name, Inactive, PayMode, JoiningDate, SalaryWages, MasterType)
VALUES ('5a7e0000-0000-4000-8000-000000000a06', 'E002', 'Vikram Shah', 0, 0, '01/03/2026', 1, 2041);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c16', 3088, 'Recruitment Action', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c17', 3087, 'Recruitment Evaluation', 0, '', 0, '', 1, 4, 0, 3, 0);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c18', 3086, 'Candidate Appointment', 0, '', 0, '', 1, 4, 0, 3, 0);
-- The test division's payroll setup: one salary component (Basic, the employee's first salary value, added) and
-- the general settings (nothing statutory applicable, daily attendance, calendar month).
INSERT INTO PayConSalaryStructure (ID, Description, Alias, Calculation, RoundOff, Editable, Taxable, PresenceDependent, AddDeduct, Seq, DivisionID, ComponentType)
VALUES ('5a7e0000-0000-4000-8000-000000000d01', 'Basic', 'BASIC', '', 0, 1, 1, 1, 1, 1, '5a7e0000-0000-4000-8000-000000000002', 0);
INSERT INTO PayConSetup (ID, Type, Subtype, LANRERIAValue, Description, DivisionID)
VALUES ('5a7e0000-0000-4000-8000-000000000d02', 1, 1, '0|0|0|0|0|0|0|0|0|0|0', 'This value is for General', '5a7e0000-0000-4000-8000-000000000002');
-- The employee's salary: Basic (the first component) 31000 a month from 1 January 2026; and his March 2026
-- attendance as processed: half the month paid.
INSERT INTO PayMstEmployeeSalary (ID, EmpID, EffectiveFrom, Misc1)
VALUES ('5a7e0000-0000-4000-8000-000000000d03', '5a7e0000-0000-4000-8000-000000000a03', '01/01/2026', '31000');
INSERT INTO PayEtAttendenceMonthly (ID, EmpID, Month, Year, Holidays, PaidDays, PaidFactor)
VALUES ('5a7e0000-0000-4000-8000-000000000d04', '5a7e0000-0000-4000-8000-000000000a03', 3, 2026, 5, 15.5, 0.5);
-- A tour asked for by the employee, awaiting HR in attendance trouble-shooting.
INSERT INTO PayETEmpGP_TT_Tour (ID, VType, VDate, EmpID, ApprovalStatus, Reason_Issue, DivisionID)
VALUES ('5a7e0000-0000-4000-8000-000000000d05', 1518, '09/02/2026', '5a7e0000-0000-4000-8000-000000000a03', 1, 'Client visit', '5a7e0000-0000-4000-8000-000000000002');
-- An employee with perquisites, in service from 1 January 2026.
INSERT INTO PayMstEmployee (ID, Code, Name, Inactive, PayMode, JoiningDate, SalaryWages, MasterType, Perquisite)
VALUES ('5a7e0000-0000-4000-8000-000000000a07', 'E003', 'Meera Iyer', 0, 0, '01/01/2026', 1, 2041, 1);
INSERT INTO PayMstEmployeePosting (ID, EmpID, EffectiveFrom, DivisionID, WeeklyOff, SweeklyOff)
VALUES ('5a7e0000-0000-4000-8000-000000000a08', '5a7e0000-0000-4000-8000-000000000a07', '01/01/2026', '5a7e0000-0000-4000-8000-000000000002', 0, 0);
-- A branch in the state of ISID 29, whose welfare fund the tests read.
INSERT INTO MstState (ID, Name, ISID) VALUES ('5a7e0000-0000-4000-8000-000000000f02', 'Karnataka', 29);
INSERT INTO MstBranchWarehouse (ID, Name, StateID) VALUES ('5a7e0000-0000-4000-8000-000000000f01', 'Payroll branch', '5a7e0000-0000-4000-8000-000000000f02');
-- An evaluation criterion (1514) with one component (1515) under it.
-- The escrow-deposit (39) and general knock-off (40) posting ledgers, and the first employee's May 2026 debits on them.
INSERT INTO PayMapPostingGL (ID, CompIndex, CompName, SalGLID) VALUES ('5a7e0000-0000-4000-8000-000000000f05', 39, 'Escrow Deposit', '5a7e0000-0000-4000-8000-000000000f07');
INSERT INTO PayMapPostingGL (ID, CompIndex, CompName, SalGLID) VALUES ('5a7e0000-0000-4000-8000-000000000f06', 40, 'General Knock-off', '5a7e0000-0000-4000-8000-000000000f08');
INSERT INTO EtTransactionMaster (ID, VID, VType, VDate, GLID, Amount, DebitCredit, EmpID, CombinedVNo, Narration)
VALUES ('5a7e0000-0000-4000-8000-000000000f09', '5a7e0000-0000-4000-8000-000000000f0a', 1315, '10/05/2026', '5a7e0000-0000-4000-8000-000000000f07', 700, 0, '5a7e0000-0000-4000-8000-000000000a03', 'JV-0001', 'Escrow');
INSERT INTO EtTransactionMaster (ID, VID, VType, VDate, GLID, Amount, DebitCredit, EmpID, CombinedVNo, Narration)
VALUES ('5a7e0000-0000-4000-8000-000000000f0b', '5a7e0000-0000-4000-8000-000000000f0a', 1315, '10/05/2026', '5a7e0000-0000-4000-8000-000000000f08', 900, 0, '5a7e0000-0000-4000-8000-000000000a03', 'JV-0001', 'Advance');
-- An approved leave request of two days in September 2026, the employee not yet back.
INSERT INTO PayEtLeave (ID, DivisionID, VDate, VType, ApprovalStatus, EmpID, Remark)
VALUES ('5a7e0000-0000-4000-8000-000000000d07', '5a7e0000-0000-4000-8000-000000000002', '10/09/2026', 1517, 2, '5a7e0000-0000-4000-8000-000000000a07', 'Wedding');
INSERT INTO PayEtLeaveDetail (ID, VID, LeaveID, FromDate, ToDate, Period, EmpID)
VALUES ('5a7e0000-0000-4000-8000-000000000d08', '5a7e0000-0000-4000-8000-000000000d07', '5a7e0000-0000-4000-8000-000000000a02', '14/09/2026', '15/09/2026', 2, '5a7e0000-0000-4000-8000-000000000a07');
-- The net salary's posting ledger, and the employee's June 2026 net salary credited to it by the payroll posting.
INSERT INTO PayMapPostingGL (ID, CompIndex, CompName, SalGLID)
VALUES ('5a7e0000-0000-4000-8000-000000000d09', 35, 'Net Salary', '5a7e0000-0000-4000-8000-000000000d0a');
INSERT INTO PayEtPayPostingProcess (ID, EmpID, Month, Year, GLID, DebitCredit, Amount)
VALUES ('5a7e0000-0000-4000-8000-000000000d0b', '5a7e0000-0000-4000-8000-000000000a03', 6, 2026, '5a7e0000-0000-4000-8000-000000000d0a', 1, 25000);
-- The perquisite employee's declared rent income for 2026, awaiting approval.
INSERT INTO PayEtEmpITDeclaration (ID, EmpID, Date, Year, OtherIncome, Amount, Approved)
VALUES ('5a7e0000-0000-4000-8000-000000000d0c', '5a7e0000-0000-4000-8000-000000000a07', '10/04/2026', 2026, 'Rent', 120000, 0);
-- Two open position codes of the manpower plan, of a position type the test saves.
INSERT INTO PayEtManpowerPositionCode (ID, Code, PositionTypeID, Status)
VALUES ('5a7e0000-0000-4000-8000-000000000d0e', 'PC-101', '5a7e0000-0000-4000-8000-000000000d0d', 0);
INSERT INTO PayEtManpowerPositionCode (ID, Code, PositionTypeID, Status)
VALUES ('5a7e0000-0000-4000-8000-000000000d0f', 'PC-102', '5a7e0000-0000-4000-8000-000000000d0d', 0);
-- Three days of casual leave (a leave whose balance is not carried over) credited in December 2025 to an employee
-- the year-end close leaves at nothing.
INSERT INTO PayEtLeaveTransaction (ID, EmpID, LeaveID, DebitCredit, LeaveNo, Rate, Amount, VType, VDate)
VALUES ('5a7e0000-0000-4000-8000-000000000d10', '5a7e0000-0000-4000-8000-000000000a0e', '5a7e0000-0000-4000-8000-000000000a02', 1, 3, 0, 0, 1454, '15/12/2025');
-- The test user sits on the recruitment panel at the first level and sees every vacancy.
INSERT INTO ConRecruitmentPanel (ID, UserID, RecuritmentLevel, DataFilter)
VALUES ('5a7e0000-0000-4000-8000-000000000d11', '5a7e0000-0000-4000-8000-000000000003', 1, 2);
INSERT INTO ConDocNumber (ID, ObjectID, VoucherHeading, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument)
VALUES ('5a7e0000-0000-4000-8000-000000000c19', 1979, 'Employee Evaluation', 0, '', 0, '', 1, 4, 0, 3, 0);
-- The TDS process's posting ledgers (PF-year salary ledger 41, TDS payable 42): its journal part runs when they are mapped.
INSERT INTO PayMapPostingGL (ID, CompIndex, CompName, SalGLID)
VALUES ('5a7e0000-0000-4000-8000-000000000e01', 41, 'PF Year', '5a7e0000-0000-4000-8000-000000000e02');
INSERT INTO PayMapPostingGL (ID, CompIndex, CompName, SalGLID)
VALUES ('5a7e0000-0000-4000-8000-000000000e03', 42, 'TDS', '5a7e0000-0000-4000-8000-000000000e04');
-- A loan application awaiting its disbursement (ApprovalStatus 1 = Pending, LoanStatus 1 = Pending), as the disbursement lists them:
-- no save in the build writes ApprovalStatus Pending (a loan is not a document that authorisation applies to).
INSERT INTO PayEtLoan (ID, DivisionID, VDate, VType, Status, ApprovalStatus, CombinedVNo, EmpID, Amount, Period, TotalAmount, NoofInst, InstAmount, FirstInstallment, Purpose, LoanStatus)
VALUES ('5a7e0000-0000-4000-8000-000000000e05', '5a7e0000-0000-4000-8000-000000000002', '05/02/2026', 1941, 0, 1, 'LN-P1', '5a7e0000-0000-4000-8000-000000000a03', 24000, 12, 24000, 12, 2000, '01/04/2026', 'Housing', 1);
-- A 12 % GST tax code (CGST 6 + SGST 6) with separate Input CGST and Input SGST ledgers, for the expense-claim posting
-- preview: no save in the build writes a tax code's rates and ledgers.
INSERT INTO MstLedger (ID, Code, Name) VALUES ('5a7e0000-0000-4000-8000-000000000242', 'ICGST', 'Input CGST');
INSERT INTO MstLedger (ID, Code, Name) VALUES ('5a7e0000-0000-4000-8000-000000000243', 'ISGST', 'Input SGST');
INSERT INTO MstTaxCode (ID, Name, Code, Inactive, TaxRate, CGSTRate, SGSTRate, InputCGSTGLID, InputSGSTGLID)
VALUES ('5a7e0000-0000-4000-8000-000000000241', 'GST 12%', 'GST12', 0, 12, 6, 6, '5a7e0000-0000-4000-8000-000000000242', '5a7e0000-0000-4000-8000-000000000243');
