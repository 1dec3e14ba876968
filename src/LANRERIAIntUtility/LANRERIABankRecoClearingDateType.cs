using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Where SaveBankReconciliation takes a transaction's clearing date from: the matched bank statement line, or none
    /// (the statement's reconciliation is cleared).
    /// </summary>
    public enum LANRERIABankRecoClearingDateType
    {
        None = 0,
        FromBankStatement = 1
    }
}
