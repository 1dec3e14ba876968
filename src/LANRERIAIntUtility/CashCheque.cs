namespace LANRERIAIntUtility
{
    /// <summary>How a payment (loan, challan, budget) is paid out; stored as its number (PaidBy, PayMode).</summary>
    public enum CashCheque
    {
        Cash = 0,
        Cheque = 1
    }
}
