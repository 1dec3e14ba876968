using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Nature of a ledger or ledger group (MstLedger.LedgerNature, MstLedgerGroup nature): what the
    /// balance sheet and profit and loss place it under. Upper-case and singular spellings the files
    /// use are the same natures.
    /// </summary>
    public enum GLNatureType
    {
        None = 0,
        Assets = 1,
        Liabilities = 2,
        Income = 3,
        Expenses = 4,
        DirectExpenses = 5,
        CurrentAssets = 6,
        CurrentLiabilities = 7,
        BankCash = 8,
        CashInHand = 9,
        Debtors = 10,
        Creditors = 11,
        SystemDebtors = 12,
        SystemCreditors = 13,
        AssetsLtoR = 14,
        LiabilitiesLtoR = 15,
        DepreciationACTIncome = 16,
        CURRENTASSETS = CurrentAssets,
        CurrentLiability = CurrentLiabilities,
        INCOME = Income,
        EXPENSE = Expenses
    }
}
