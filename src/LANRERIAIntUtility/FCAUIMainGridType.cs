namespace LANRERIAIntUtility
{
    /// <summary>
    /// The families of document grids, each with its own default column layout.
    /// </summary>
    public enum FCAUIMainGridType
    {
        None = 0,
        grid_Item = 1,
        grid_ItemMaterial = 2,
        grid_Finance = 3,
        RawFinish = 4,
        RMMaterial = 5,
        Voucher = 6
    }
}
