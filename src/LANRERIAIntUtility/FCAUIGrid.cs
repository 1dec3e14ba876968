namespace LANRERIAIntUtility
{
    /// <summary>
    /// The document grids whose columns can be configured (stored by value as the grid's ID).
    /// </summary>
    public enum FCAUIGrid
    {
        None = 0,
        Ledger = 1,
        ItemSelection = 2,
        PO = 3,
        Grid_Sales = 4,
        Grid_SalesChallan = 5,
        Grid_SalesReturn = 6,
        Grid_Bom = 7,
        Grid_BomHistory = 8,
        OrderSchedule = 9,
        OtherOrderSchedule = 10,
        Grid_TaxCode_Provisional = 11
    }
}
