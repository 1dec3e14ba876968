namespace LANRERIAIntUtility
{
    /// <summary>
    /// Kind of a document setup row (Type): settings, user-wise settings, UDF, label, narration and configuration rows.
    /// Document is the settings row as the save names it ("type,value|..."), the one the displays read as Setting.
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
        Document = Setting
    }
}
