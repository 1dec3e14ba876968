using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A bank statement line that has no voucher yet, with what the bank payment voucher made for it needs: the bank
    /// ledger, the party or ledger paid, the side, the cheque and the amount.
    /// </summary>
    public class LANRERIABankStatementVoucherInfo
    {
        public string statement_id { get; set; }
        public string vdate { get; set; }
        public string bank_gl_id { get; set; }
        public string bank_sl_id { get; set; }
        public string party_id { get; set; }
        public string sub_party_id { get; set; }
        public string ledger_id { get; set; }
        public LANRERIADebitCreditMode debit_credit { get; set; }
        public string cheque_no { get; set; }
        public double amount { get; set; }
    }

    /// <summary>
    /// Where a cash/bank voucher line stands in its clearing: not yet, or cleared and invoiced through a bank statement.
    /// </summary>
    public enum LANRERIAPaymentStatus
    {
        None = 0,
        Cheque_ClearingInvoiced = 1
    }
}
