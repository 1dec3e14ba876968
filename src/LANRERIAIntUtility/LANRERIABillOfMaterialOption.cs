namespace LANRERIAIntUtility
{
    /// <summary>Stored as its number (MstItem.PhantomItem); the item save generates a single BOM for BillOfMaterial.</summary>
    public enum LANRERIABillOfMaterialOption
    {
        BillOfMaterial = 1
    }
}
