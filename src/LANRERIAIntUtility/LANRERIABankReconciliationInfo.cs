using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One reconciliation match: a ledger transaction line (EtTransactionMaster) and the bank statement line it cleared with.
    /// </summary>
    public class LANRERIABankReconciliationInfo
    {
        public string transaction_id { get; set; }
        public string statement_id { get; set; }
    }
}
