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
            // Stock in hand: receipts (RITag 0) less issues ({0}: condition).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectItemBalance, new LANRERIAQuery(" Select ISNULL(Sum(Case When RITag = 0 Then StockQty Else -StockQty End), 0) As Balance From EtStockTransFile Where 1 = 1 {0} "));
            // A tax code by ID ({0}).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetTaxCodeInfo, new LANRERIAQuery(" Select ID, Name, TaxRate From MstTaxCode Where ID = '{0}' "));
            // An item's tax code for a party ({0}: item, {1}: party): the row for the party's state first, then the one for no state.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetItemTaxCode, new LANRERIAQuery(" Select Top 1 MstTaxCode.ID, MstTaxCode.Name, MstTaxCode.TaxRate From MstTaxCodeOverride "
                + "Inner Join MstTaxCode On MstTaxCode.ID = ISNULL(MstTaxCodeOverride.VATTaxCodeID, MstTaxCodeOverride.CSTTaxCodeID) "
                + "Where MstTaxCodeOverride.ItemID = '{0}' And (MstTaxCodeOverride.StateID Is Null Or MstTaxCodeOverride.StateID = (Select StateID From MstBusinessPartner Where ID = '{1}')) "
                + "Order By Case When MstTaxCodeOverride.StateID Is Null Then 1 Else 0 End "));
            // An item's kind, category, stock flags, inventory unit, group and sub-group ({0}: item ID).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectItemInfoPanel, new LANRERIAQuery(" Select MstItem.ID, MstItem.Name, MstItem.Code, MstItem.MasterType, MstItem.Category, MstItem.SkipStockChecking, MstItem.NonInventory, MstItem.InventoryUnitID, MstItemUnit.Name As InventoryUnitName, "
                + "MstItemSubGroup.GroupID As ItemGroupID, MstItemGroup.Name As ItemGroup, MstItem.SubGroupID As ItemSubGroupID, MstItemSubGroup.Name As ItemSubGroup From MstItem Left Join MstItemUnit On MstItemUnit.ID = MstItem.InventoryUnitID "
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
