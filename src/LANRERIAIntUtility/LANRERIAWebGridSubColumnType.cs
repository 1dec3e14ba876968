namespace LANRERIAIntUtility
{
    /// <summary>
    /// Number format of a Calculate grid column (stored by value as SubColumnType / DecimalDigits).
    /// </summary>
    public enum LANRERIAWebGridSubColumnType
    {
        None = 0,
        Amount = 1,
        AmountInteger = 2,
        Decimal = 3,
        DecimalRate = 4
    }
}
