namespace LANRERIAIntUtility
{
    /// <summary>
    /// Data type of a user-defined field (stored by value as FieldType).
    /// </summary>
    public enum LANRERIAFieldType
    {
        Text = 0,
        Numeric = 1,
        Date = 2,
        YesNo = 3,
        List = 4
    }
}
