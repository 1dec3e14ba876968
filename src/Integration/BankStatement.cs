using System;

namespace Integration.BankIntegration.ICICI
{
    /// <summary>
    /// One line of a bank statement as the bank gives it (ICICI statement layout): dates as text, amount, debit or credit.
    /// </summary>
    public class BankStatement
    {
        public string trans_id { get; set; }
        public string txn_date { get; set; }
        public string value_date { get; set; }
        public double amount { get; set; }
        public int debit_credit { get; set; }
        public string cheque_no { get; set; }
        public string remark { get; set; }
        public string type { get; set; }
    }
}
