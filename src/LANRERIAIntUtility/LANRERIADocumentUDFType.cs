namespace LANRERIAIntUtility
{
    /// <summary>
    /// Whether a document's user-defined fields may be edited in its setup.
    /// </summary>
    public enum LANRERIADocumentUDFType
    {
        Document = 0,
        DocumentNonEditable = 1
    }
}
