namespace LANRERIAIntUtility
{
    /// <summary>
    /// The families of document grids. The default column layouts name them RawFinish, RMMaterial and
    /// Voucher; the setup adjustments grid_Item, grid_ItemMaterial and grid_Finance: one family each.
    /// </summary>
    public enum FCAUIMainGridType
    {
        None = 0,
        grid_Item = 1,
        grid_ItemMaterial = 2,
        grid_Finance = 3,
        RawFinish = grid_Item,
        RMMaterial = grid_ItemMaterial,
        Voucher = grid_Finance
    }
}
