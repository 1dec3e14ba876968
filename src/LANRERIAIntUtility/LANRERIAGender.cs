namespace LANRERIAIntUtility
{
    /// <summary>A person's gender as stored in the Sex/Gender columns (employee, POS customer).</summary>
    public enum LANRERIAGender
    {
        None = 0,
        Male = 1,
        Female = 2,
        Other = 3
    }
}
