namespace FCAIntUtility
{
    /// <summary>
    /// The groups of document grids that share one default column layout (UpdateGridColumns.GetColumns):
    /// the ledger (voucher) grids and the inventory (item) grids.
    /// </summary>
    public enum FCAUIGridGroup
    {
        LEDGER = 1,
        INVENTORY = 2
    }
}
