namespace LANRERIAIntUtility
{
    /// <summary>Marital status as stored in the MaritalStatus columns (employee, POS customer).</summary>
    public enum LANRERIAMaritalStatus
    {
        None = 0,
        Single = 1,
        Married = 2,
        Divorced = 3,
        Widowed = 4
    }
}
