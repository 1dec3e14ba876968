namespace LANRERIAIntUtility
{
    /// <summary>
    /// Rounding of a billing charge or rate: the value is the number of decimal places kept.
    /// </summary>
    public enum FCABillSetupRoundOff
    {
        Digit0 = 0,
        Digit1 = 1,
        Digit2 = 2,
        Digit3 = 3,
        Digit4 = 4
    }
}
