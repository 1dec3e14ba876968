/*
 * Turns a month's posted net salaries into a cash or bank payment voucher, and reads those
 * salaries back out for display. Save_PayrollPaymentProcess queues a set of requests, all sharing
 * one MasterID, and sends them in a single SetData call: a voucher header, a detail row and an
 * extended row per employee, one credit entry for the cash/bank ledger, and one debit entry per
 * employee. Display_PayrollPaymentProcess reads the net-salary credit postings for a month into
 * LANRERIAPayrollPaymentProcessDetail objects, which is the type Save takes as its list. Both
 * methods first resolve the caller's context through APIExtendedData and turn any exception into
 * an InvalidInput result.
 */
namespace SyreZa
{
    using LANRERIAIntUtility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Odbc;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using System.ServiceModel.Activation;
    using static FCADBQueries;
    using Integration;
    
    

    public partial class FWPayrollService : IFWPayrollInterface
    {
        #region called that methods
        /// <summary>
        /// Builds one payment voucher for Month/Year from lstDetail, paying each line's NetSalary
        /// out of CashBankGLID, and writes it through SetData. An empty list passes the null check
        /// and both loops, but lstDetail[0] then throws, so the catch returns InvalidInput and no
        /// request is sent.
        /// </summary>
        public LANRERIAServiceRetObject Save_PayrollPaymentProcess(int Month, int Year, string PostingBranchID, string CashBankGLID, string Dated, List<LANRERIAPayrollPaymentProcessDetail> lstDetail)
        {
            // A null list is rejected before any context lookup or request building happens.
            if (lstDetail == null)
            {
                LANRERIAServiceRetObject Res = new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstDetail");
                return FWUtilityFunction.ReturnWithQuery(Res);
            }
            // retObject is handed to GetExtendedData, and if no context comes back, that same
            // object is returned as it stands after the call.
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
            // Receives the out message from the ledger lookup and the company setup lookup below.
            string Error = "";
            try
            {
                APIExtendedData xtraData = APIExtendedData.GetExtendedData(retObject);
                if (xtraData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObject);
                }
                List<SetDataInfo> lstRequest = new List<SetDataInfo>();
                LANRERIAPeriod ToPeriod = FWPayrollFunction.GetPayrollMonthPeriod(xtraData, Month, Year, false);
                LANRERIAPeriod FromPeriod = FWPayrollFunction.GetPayrollMonthPeriod(xtraData, Month, Year, true);
                double VoucherAmt = 0;
                // Single key that ties the header, every detail and extended row, and every
                // transaction entry to the same voucher.
                Guid MasterID = System.Guid.NewGuid();




                // The voucher total is the plain sum of NetSalary, for example 1000 + 2500 + 1500
                // = 5000. It becomes the header amount and the one credit entry, so the credit
                // equals the sum of the per-employee debits.
                foreach (LANRERIAPayrollPaymentProcessDetail item in lstDetail)
                {
                    VoucherAmt += item.NetSalary;
                }
                // The ledger's type decides whether the voucher is a bank payment or a cash
                // payment.
                LANRERIAWebLedgerMasterInfo GLInfo = LANRERIAWebServiceStaticData.GetLedgerMasterInfo(xtraData, CashBankGLID, out Error);
                // Bank payment is the default and is replaced only when the ledger is of Cash
                // type.
                LANRERIAMenuMaster VoucherType = LANRERIAMenuMaster.BankPayment;
                // Document number parts. For Month 3 and Year 2024, FMT is "2024-03" and dRef is
                // "AutoPayPayment-/0001/2024-03". CODE is fixed at 1, so every voucher built here
                // carries sequence 0001 for its month.
                string PREFIX = "AutoPayPayment" + "-";
                Int32 CODE = 1;
                string FMT = Year + "-" + Month.ToString("D2");
                string dRef = PREFIX + "/" + CODE.ToString("D4") + "/" + FMT;
                if (GLInfo.LedgerType == LANRERIALedgerType.Cash)
                {
                    VoucherType = LANRERIAMenuMaster.CashPayment;
                }
                // The base currency from the division setup is stamped on every detail row and
                // every transaction entry.
                Guid CurrencyID = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(xtraData, out Error).General.BaseCurrencyID);
                // Both rates stay at 1 because all amounts are in the base currency chosen above.
                double ExchangeRate = 1;
                double ConvertionRate = 1;
                // Dated is parsed once and used as the voucher date on the header and on every
                // transaction entry.
                DateTime _dtDated = LANRERIAConvert.ToDateTimeFromString(Dated);
                // Header request. It carries the voucher type as its enum's integer value, the
                // total, the cash/bank GL, Temporary document status, NotApplicable approval and
                // dRef. Each QueryParamML holds a type and a value but no name, so its position in
                // this list is all that identifies it; keep the order when adding or removing
                // values.
                lstRequest.Add(new SetDataInfo(DatabaseType.PayRoll, LANRERIASetQuerySubType.SaveETCashBankVoucher,
                new QueryParamML(ParamTypeML.GUID, MasterID),
                new QueryParamML(ParamTypeML.GUID, xtraData.division_id),
                new QueryParamML(ParamTypeML.GUID, PostingBranchID),
                new QueryParamML(ParamTypeML.INT, VoucherType.GetHashCode()),
                new QueryParamML(ParamTypeML.STRING, PREFIX),
                new QueryParamML(ParamTypeML.INT, CODE),
                new QueryParamML(ParamTypeML.STRING, FMT),
                new QueryParamML(ParamTypeML.DATETIME, _dtDated),
                new QueryParamML(ParamTypeML.STRING, "Auto Payroll Payment Process For the Month of " + FMT),
                new QueryParamML(ParamTypeML.CURRENCY, VoucherAmt),
                new QueryParamML(ParamTypeML.INT, 1),
                new QueryParamML(ParamTypeML.GUID, CashBankGLID),
                new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                new QueryParamML(ParamTypeML.INT, LANRERIADocumentStatus.Temporary.GetHashCode()),
                new QueryParamML(ParamTypeML.INT, LANRERIAApprovalStatus.NotApplicable.GetHashCode()),
                new QueryParamML(ParamTypeML.STRING, dRef),
                new QueryParamML(ParamTypeML.CURRENCY, 0),
                new QueryParamML(ParamTypeML.STRING, ""),
                new QueryParamML(ParamTypeML.DATETIME, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.STRING, ""),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.GUID, null),
                new QueryParamML(ParamTypeML.CURRENCY, 0),
                new QueryParamML(ParamTypeML.CURRENCY, 0)
                ));

                // Line number for the detail rows, starting at 1 and raised once per employee at
                // the end of the loop.
                int y = 1;
                // Detail rows get the same Temporary status as the header.
                LANRERIADocumentStatus TransactionStatus = LANRERIADocumentStatus.Temporary;
                foreach (LANRERIAPayrollPaymentProcessDetail item in lstDetail)
                {
                    // A fresh ID for each employee, shared by the detail row and the extended row
                    // below so the two can be paired.
                    Guid DetailID = System.Guid.NewGuid();
                    // Detail row: a debit of the employee's NetSalary to that line's GLID/SLID,
                    // with the cheque number, the employee name as payee and the parsed cheque
                    // date. A null EmpInfo throws here and is reported by the catch.
                    lstRequest.Add(new SetDataInfo(DatabaseType.PayRoll, FCADBQueries.LANRERIASetQuerySubType.SaveEtCashBankVoucherDetails,
                    new QueryParamML(ParamTypeML.GUID, DetailID),
                    new QueryParamML(ParamTypeML.GUID, MasterID),
                    new QueryParamML(ParamTypeML.INT, y),
                    new QueryParamML(ParamTypeML.GUID, item.GLID),
                    new QueryParamML(ParamTypeML.GUID, item.SLID),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.CURRENCY, item.NetSalary),
                    new QueryParamML(ParamTypeML.INT, LANRERIADebitCreditMode.Debit.GetHashCode()),
                    new QueryParamML(ParamTypeML.STRING, item.ChequeNo),
                    new QueryParamML(ParamTypeML.STRING, null),
                    new QueryParamML(ParamTypeML.STRING, item.EmpInfo.Name),
                    new QueryParamML(ParamTypeML.STRING, string.Empty),
                    new QueryParamML(ParamTypeML.GUID, CurrencyID),
                    new QueryParamML(ParamTypeML.CURRENCY, ExchangeRate),
                    new QueryParamML(ParamTypeML.CURRENCY, item.NetSalary),
                    new QueryParamML(ParamTypeML.CURRENCY, ConvertionRate),
                    new QueryParamML(ParamTypeML.STRING, null),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.DATETIME, null),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.STRING, null),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.DATETIME, null),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.STRING, null),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.DATETIME, null),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.INT, TransactionStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.GUID, PostingBranchID),
                    new QueryParamML(ParamTypeML.GUID, xtraData.division_id),
                    new QueryParamML(ParamTypeML.INT, VoucherType.GetHashCode()),
                    new QueryParamML(ParamTypeML.DATETIME, LANRERIAConvert.ToDateTimeFromString(item.ChequeDate)),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.CURRENCY, 0),
                    new QueryParamML(ParamTypeML.INT, 0),
                    new QueryParamML(ParamTypeML.INT, 0)));

                    // Extended row keyed by the same DetailID and MasterID, carrying the employee
                    // ID and the ten attribute IDs that the detail row does not hold.
                    lstRequest.Add(new SetDataInfo(DatabaseType.PayRoll, LANRERIASetQuerySubType.SaveEtVoucherDetailExtin,
                        new QueryParamML(ParamTypeML.GUID, DetailID),
                        new QueryParamML(ParamTypeML.GUID, MasterID),
                       new QueryParamML(ParamTypeML.GUID, item.EmpID),
                        new QueryParamML(ParamTypeML.GUID, item.AttribID1),
                        new QueryParamML(ParamTypeML.GUID, item.AttribID2),
                        new QueryParamML(ParamTypeML.GUID, item.AttribID3),
                        new QueryParamML(ParamTypeML.GUID, item.AttribID4),
                        new QueryParamML(ParamTypeML.GUID, item.AttribID5),
                        new QueryParamML(ParamTypeML.GUID, item.AttribID6),
                        new QueryParamML(ParamTypeML.GUID, item.AttribID7),
                        new QueryParamML(ParamTypeML.GUID, item.AttribID8),
                        new QueryParamML(ParamTypeML.GUID, item.AttribID9),
                        new QueryParamML(ParamTypeML.GUID, item.AttribID10),
                        new QueryParamML(ParamTypeML.INT, VoucherType.GetHashCode()),
                        new QueryParamML(ParamTypeML.GUID, PostingBranchID),
                        new QueryParamML(ParamTypeML.GUID, xtraData.division_id),
                        new QueryParamML(ParamTypeML.GUID, null),
                        new QueryParamML(ParamTypeML.GUID, null),
                        new QueryParamML(ParamTypeML.GUID, null),
                        new QueryParamML(ParamTypeML.GUID, null),
                        new QueryParamML(ParamTypeML.CURRENCY, null),
                        new QueryParamML(ParamTypeML.CURRENCY, null),
                        new QueryParamML(ParamTypeML.CURRENCY, null),
                        new QueryParamML(ParamTypeML.GUID, null),
                        new QueryParamML(ParamTypeML.GUID, null),
                        new QueryParamML(ParamTypeML.GUID, null),
                        new QueryParamML(ParamTypeML.STRING, null),
                        new QueryParamML(ParamTypeML.DATETIME, null),
                        new QueryParamML(ParamTypeML.STRING, null),
                        new QueryParamML(ParamTypeML.STRING, null),
                        new QueryParamML(ParamTypeML.STRING, null),
                        new QueryParamML(ParamTypeML.DATETIME, null),
                        new QueryParamML(ParamTypeML.STRING, null)
                        ));
                    // Moves to the next line number so the detail rows are numbered 1..n in list
                    // order.
                    y++;

                }
                //  Voucher Entries Master Create
                LANRERIAPayrollPaymentProcessDetail item1 = lstDetail[0];
                // Credit entry: the cash/bank GL is credited with the whole VoucherAmt, and the
                // first employee's GLID/SLID is used as its counter ledger. With two employees,
                // this gives one credit of 5000 against the two debits written in the next loop.
                lstRequest.Add(new SetDataInfo(DatabaseType.PayRoll, LANRERIASetQuerySubType.SaveEtTransactionMaster,
                     new QueryParamML(ParamTypeML.GUID, Guid.NewGuid()),
                     new QueryParamML(ParamTypeML.GUID, MasterID),
                     new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.INT, 1),
                    new QueryParamML(ParamTypeML.GUID, xtraData.division_id),
                    new QueryParamML(ParamTypeML.GUID, PostingBranchID),
                    new QueryParamML(ParamTypeML.INT, VoucherType.GetHashCode()),
                    new QueryParamML(ParamTypeML.STRING, PREFIX),
                    new QueryParamML(ParamTypeML.INT, CODE),
                    new QueryParamML(ParamTypeML.STRING, FMT),
                    new QueryParamML(ParamTypeML.DATETIME, _dtDated),
                    new QueryParamML(ParamTypeML.GUID, CashBankGLID),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.GUID, null),
                    new QueryParamML(ParamTypeML.CURRENCY, VoucherAmt),
                    new QueryParamML(ParamTypeML.INT, LANRERIADebitCreditMode.Credit.GetHashCode()),
                    new QueryParamML(ParamTypeML.STRING, string.Empty),
                    new QueryParamML(ParamTypeML.DATETIME, null),
                    new QueryParamML(ParamTypeML.STRING, string.Empty),
                    new QueryParamML(ParamTypeML.STRING, string.Empty),
                    new QueryParamML(ParamTypeML.STRING, "Cash/Bank GL Credit"),
                    new QueryParamML(ParamTypeML.GUID, CurrencyID),
                    new QueryParamML(ParamTypeML.CURRENCY, 1),
                    new QueryParamML(ParamTypeML.CURRENCY, VoucherAmt),
                    new QueryParamML(ParamTypeML.CURRENCY, 1),
                    new QueryParamML(ParamTypeML.GUID, item1.GLID),
                    new QueryParamML(ParamTypeML.GUID, item1.SLID),
                    new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                    new QueryParamML(ParamTypeML.GUID, string.Empty),
                    new QueryParamML(ParamTypeML.STRING, dRef),
                    new QueryParamML(ParamTypeML.INT, 0),
                    new QueryParamML(ParamTypeML.STRING, string.Empty),
                    new QueryParamML(ParamTypeML.DATETIME, null),
                    new QueryParamML(ParamTypeML.DATETIME, null)
                ));

                // One debit entry per employee for NetSalary on that employee's GLID/SLID, with
                // CashBankGLID as the counter ledger, plus the employee ID and attributes, all
                // under the same MasterID and dRef as the credit.
                foreach (LANRERIAPayrollPaymentProcessDetail item in lstDetail)
                {
                    lstRequest.Add(new SetDataInfo(DatabaseType.PayRoll, LANRERIASetQuerySubType.SaveEtTransactionMaster,
                          new QueryParamML(ParamTypeML.GUID, Guid.NewGuid()),
                          new QueryParamML(ParamTypeML.GUID, MasterID),
                          new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                         new QueryParamML(ParamTypeML.INT, 1),
                         new QueryParamML(ParamTypeML.GUID, xtraData.division_id),
                         new QueryParamML(ParamTypeML.GUID, PostingBranchID),
                         new QueryParamML(ParamTypeML.INT, VoucherType.GetHashCode()),
                         new QueryParamML(ParamTypeML.STRING, PREFIX),
                         new QueryParamML(ParamTypeML.INT, CODE),
                         new QueryParamML(ParamTypeML.STRING, FMT),
                         new QueryParamML(ParamTypeML.DATETIME, _dtDated),
                         new QueryParamML(ParamTypeML.GUID, item.GLID),
                         new QueryParamML(ParamTypeML.GUID, item.SLID),
                         new QueryParamML(ParamTypeML.GUID, null),
                         new QueryParamML(ParamTypeML.GUID, null),
                         new QueryParamML(ParamTypeML.CURRENCY, item.NetSalary),
                         new QueryParamML(ParamTypeML.INT, LANRERIADebitCreditMode.Debit.GetHashCode()),
                         new QueryParamML(ParamTypeML.STRING, item.ChequeNo),
                         new QueryParamML(ParamTypeML.DATETIME, null),
                         new QueryParamML(ParamTypeML.STRING, string.Empty),
                         new QueryParamML(ParamTypeML.STRING, item.EmpInfo.Name),
                         new QueryParamML(ParamTypeML.STRING, "Salary Payable GL Debit"),
                         new QueryParamML(ParamTypeML.GUID, CurrencyID),
                         new QueryParamML(ParamTypeML.CURRENCY, 1),
                         new QueryParamML(ParamTypeML.CURRENCY, item.NetSalary),
                         new QueryParamML(ParamTypeML.CURRENCY, 1),
                         new QueryParamML(ParamTypeML.GUID, CashBankGLID),
                         new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                         new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                         new QueryParamML(ParamTypeML.GUID, System.Guid.Empty),
                         new QueryParamML(ParamTypeML.GUID, item.EmpID),
                         new QueryParamML(ParamTypeML.GUID, item.AttribID1),
                         new QueryParamML(ParamTypeML.GUID, item.AttribID2),
                         new QueryParamML(ParamTypeML.GUID, item.AttribID3),
                         new QueryParamML(ParamTypeML.GUID, item.AttribID4),
                         new QueryParamML(ParamTypeML.GUID, item.AttribID5),
                         new QueryParamML(ParamTypeML.GUID, item.AttribID6),
                         new QueryParamML(ParamTypeML.GUID, item.AttribID7),
                         new QueryParamML(ParamTypeML.GUID, item.AttribID8),
                         new QueryParamML(ParamTypeML.GUID, item.AttribID9),
                         new QueryParamML(ParamTypeML.GUID, item.AttribID10),
                         new QueryParamML(ParamTypeML.GUID, string.Empty),
                         new QueryParamML(ParamTypeML.STRING, dRef),
                         new QueryParamML(ParamTypeML.INT, 0),
                         new QueryParamML(ParamTypeML.STRING, string.Empty),
                         new QueryParamML(ParamTypeML.DATETIME, null),
                         new QueryParamML(ParamTypeML.DATETIME, null)
                     ));

                }



                // All queued requests go out in one SetData call, in the order they were added:
                // the header first, then the detail and extended rows, then the credit entry and
                // the debit entries.
                LANRERIAServiceRetObject result = LANRERIAWebDataUtility.SetData(xtraData, lstRequest);
                return FWUtilityFunction.ReturnWithQuery(result);

            }
            catch (Exception exception)
            {
                // Every exception, including the empty-list case, is reported as InvalidInput
                // carrying the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, exception.Message));
            }

        }



        /// <summary>
        /// Lists the net-salary credit postings for Month/Year that match Filter, one
        /// LANRERIAPayrollPaymentProcessDetail per posting row, returned as JSON.
        /// </summary>
        public LANRERIAServiceRetObject Display_PayrollPaymentProcess(int Month, int Year, LANRERIAEmployeeFilter Filter)
        {
            // A null filter is rejected before the context lookup because its fields are read
            // while building the query.
            if (Filter == null)
            {
                LANRERIAServiceRetObject Res = new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Filter");
                return FWUtilityFunction.ReturnWithQuery(Res);
            }
            string strError = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
            try
            {
                APIExtendedData xtraData = APIExtendedData.GetExtendedData(retObject);
                if (xtraData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObject);
                }

                // The period's ToDate is the cutoff used to choose which employee posting record
                // applies.
                LANRERIAPeriod FromPeriod = FWPayrollFunction.GetPayrollMonthPeriod(xtraData, Month, Year, true);
                DataSet PaymentRecordsset;
                string strQuery = "";
                string strAddFilter = "";
                // Both filter fragments are plain SQL text appended to the WHERE clause below,
                // first on the employee IDs and then on the other filter fields.
                strAddFilter += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                strAddFilter += FWPayrollFunction.GetEmployeeFilter(Filter);

                // Selects rows from PayEtPayPostingProcess for this month and year that are
                // credits, hit a GL mapped to the NetSalary component, and have an employee. Each
                // row is joined to that employee's most recent posting record effective on or
                // before the cutoff date, and the result is sorted by employee name, then ID, so
                // the order is stable when names repeat.
                strQuery = "" +
                    " Select " + LANRERIAGuidConstants.strEmpColumn + " PP.*  " +
                    " From PayEtPayPostingProcess PP " +

                    " LEFT OUTER JOIN PayMstEmployee Emp ON Emp.ID = PP.EmpID " +
                    " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = " +
                    " (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID " +
                    " And EffectiveFrom <= LANRERIA_QUERY_FORMATDATE(" + FromPeriod.ToDate + ") Order By EffectiveFrom Desc Limit 1) " +
                    LANRERIAGuidConstants.strEmpJoining +

                    " Where PP.Month = " + Month + " And PP.Year = " + Year + " And PP.DebitCredit =" + (int)LANRERIADebitCreditMode.Credit +
                    " And PP.GLID in (Select SalGLID From PayMapPostingGL Where CompIndex = " + (int)LANRERIAPayExtraComponent.NetSalary + ") " +

                    " And PP.EmpID IS NOT NULL " + strAddFilter + " Order By Emp.Name, Emp.ID ";

                // The error string is checked before the DataSet, so a query failure is reported
                // as InvalidInput with that message.
                PaymentRecordsset = FWDataFunctions.GetMiscData(strQuery, xtraData.db_name, out strError, true);
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, strError));
                }

               
                // No rows comes back as RecordNotFound with an empty message rather than as an
                // empty list.
                if (LANRERIAValidateData.IsNotValidDataSet(PaymentRecordsset))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotFound, ""));
                }
                //// Query Generation End ///  

                List<LANRERIAPayrollPaymentProcessDetail> lstEmployeePayroll = new List<LANRERIAPayrollPaymentProcessDetail>();

                // Each posting row maps onto the same fields Save reads. The posted Amount becomes
                // NetSalary, so sending this list back unchanged pays exactly what was posted.
                foreach (DataRow row in PaymentRecordsset.Tables[0].Rows)
                {
                    LANRERIAPayrollPaymentProcessDetail objEmployeePayroll = new LANRERIAPayrollPaymentProcessDetail();
                    objEmployeePayroll.ID = LANRERIAConvert.ToString(row["ID"]);
                    // The employee details are built from the employee columns that strEmpColumn
                    // added to the select.
                    objEmployeePayroll.EmpInfo = FWPayrollFunction.DisplayForEmployeeColumn(row);
                    objEmployeePayroll.NetSalary = LANRERIAConvert.ToDouble(row["Amount"]);
                    objEmployeePayroll.GLID = LANRERIAConvert.ToString(row["GLID"]);
                    objEmployeePayroll.SLID = LANRERIAConvert.ToString(row["SLID"]);
                    objEmployeePayroll.EmpID = LANRERIAConvert.ToString(row["EmpID"]);
                    objEmployeePayroll.AttribID1 = LANRERIAConvert.ToString(row["AttribID1"]);
                    objEmployeePayroll.AttribID2 = LANRERIAConvert.ToString(row["AttribID2"]);
                    objEmployeePayroll.AttribID3 = LANRERIAConvert.ToString(row["AttribID3"]);
                    objEmployeePayroll.AttribID4 = LANRERIAConvert.ToString(row["AttribID4"]);
                    objEmployeePayroll.AttribID5 = LANRERIAConvert.ToString(row["AttribID5"]);
                    objEmployeePayroll.AttribID6 = LANRERIAConvert.ToString(row["AttribID6"]);
                    objEmployeePayroll.AttribID7 = LANRERIAConvert.ToString(row["AttribID7"]);
                    objEmployeePayroll.AttribID8 = LANRERIAConvert.ToString(row["AttribID8"]);
                    objEmployeePayroll.AttribID9 = LANRERIAConvert.ToString(row["AttribID9"]);
                    objEmployeePayroll.AttribID10 = LANRERIAConvert.ToString(row["AttribID10"]);
                    lstEmployeePayroll.Add(objEmployeePayroll);
                }
                // Only this success path goes through ReturnOK; every other exit uses
                // ReturnWithQuery.
                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(lstEmployeePayroll);
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception exception)
            {
                // Any exception during the query or the row mapping is reported as InvalidInput
                // with its message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, exception.Message));
            }
        }



        #endregion
    }
}
