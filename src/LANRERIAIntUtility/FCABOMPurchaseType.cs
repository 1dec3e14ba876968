namespace LANRERIAIntUtility
{
    /// <summary>How a garment bill of material's raw material is bought: by the style's quantity or by size.</summary>
    public enum FCABOMPurchaseType
    {
        None = 0,
        StyleWise = 1,
        SizeWise = 2
    }
}
