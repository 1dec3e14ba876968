namespace LANRERIAIntUtility
{
    /// <summary>
    /// Option of a document setup property (stored by value in the document setup string).
    /// </summary>
    public enum LANRERIAGrossWeightOption
    {
        More_Info_Per_Item = 0,
        None = 1
    }
}
