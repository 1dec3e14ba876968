namespace LANRERIAIntUtility
{
    /// <summary>
    /// Option of a document setup property (stored by value in the document setup string).
    /// </summary>
    public enum LANRERIACostSheetBuyerAttributeIndex
    {
        None = 0
    }
}
