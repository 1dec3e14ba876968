namespace LANRERIAIntUtility
{
    /// <summary>
    /// Kind of a document setup row (Type): settings, user-wise settings, UDF, label, narration and configuration rows.
    /// </summary>
    public enum LANRERIADocumentControlType
    {
        Setting = 1,
        User = 2,
        UDF = 3,
        Label = 4,
        Narration = 5,
        Configuration = 6,
        ConfigurationMM = 7,
        Document = 8
    }
}
