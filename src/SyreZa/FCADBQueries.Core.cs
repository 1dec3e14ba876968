using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FCADBQueries
    {
        static partial void AddGetQueriesCore()
        {
            // Receipts and issues of stock that valuation reads ({0}: condition, {1}: how extra cost ties to a stock
            // line, LANRERIAWebGetItemInfo.GetExtraCostCrit); godowns are MstBranchWarehouse (SkipForValuation).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectItemRateFromStock, new LANRERIAQuery(" Select EtStockTransFile.ItemID, EtStockTransFile.SubItemID, EtStockTransFile.UPCID, EtStockTransFile.BranchID, "
                + "EtStockTransFile.DivisionID, EtStockTransFile.GodownID, EtStockTransFile.VID, EtStockTransFile.VType, EtStockTransFile.VDate, EtStockTransFile.RITag, EtStockTransFile.StockQty, "
                + "EtStockTransFile.Rate, EtStockTransFile.ItemValue, ISNULL((Select Sum(Case When DebitCredit = 0 Then ExtraCost Else -ExtraCost End) From EtStockTransFileExtraCost Where 1 = 1 {1}), 0) As ExtraCost "
                + "From EtStockTransFile Left Join MstBranchWarehouse MstGodown On MstGodown.ID = EtStockTransFile.GodownID Where 1 = 1 {0} Order By EtStockTransFile.VDate, EtStockTransFile.SNo "));
            // An item's inventory unit, group and sub-group ({0}: item ID).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectItemInfoPanel, new LANRERIAQuery(" Select MstItem.ID, MstItem.Name, MstItem.Code, MstItem.InventoryUnitID, MstItemUnit.Name As InventoryUnitName, "
                + "MstItemGroup.Name As ItemGroup, MstItemSubGroup.Name As ItemSubGroup From MstItem Left Join MstItemUnit On MstItemUnit.ID = MstItem.InventoryUnitID "
                + "Left Join MstItemSubGroup On MstItemSubGroup.ID = MstItem.SubGroupID Left Join MstItemGroup On MstItemGroup.ID = MstItemSubGroup.GroupID Where MstItem.ID = '{0}' "));
        }

        static partial void AddSetQueriesCore()
        {
            // SetDataInfo(DatabaseType, string query): the query itself is the one parameter (ParamTypeML.Sp),
            // written into the text in place of {0}.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.ExecuteMiscQuery, new LANRERIAQuery("{0}"));
        }
    }
}
