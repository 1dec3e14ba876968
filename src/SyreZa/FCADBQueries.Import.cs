using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Catalog entries of the import service: the saved Excel import formats (ConExcelFormat), the party
    /// credit-limit reads the validation of the imported orders, invoices and challans runs, and the item
    /// party mappings and multi-detail UPC refresh of the imported items' save.
    /// </summary>
    public partial class FCADBQueries
    {
        static partial void AddGetQueriesImport()
        {
            // The party credit-limit check of the document validations (IsPartyCreditLimitExceed): {0} the party,
            // {1} the voucher date, {2} the sub-party filter the check adds ("And EtOrderFile.SubPartyID = '..'").
            // The orders of the party up to the date still open (neither cancelled nor closed).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectPendingOrderAmountForCreditLimit, new LANRERIAQuery(
                "Select IsNull(Sum(EtOrderFile.OrderAmount), 0) As PendingOrderAmount From EtOrderFile Where EtOrderFile.PartyID = '{0}' And EtOrderFile.VDate <= '{1}' " +
                "And IsNull(EtOrderFile.Status, 0) Not In (12, 14) {2}"));
            // The limit of a party ({0}) or sub-party ({0}) for a brand ({2}; the empty id for none) in force on {1}.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectPartyCreditLimit, new LANRERIAQuery(
                "Select CreditLimit, MaxLimit As MaxCredit, CreditDays, GraceDays As GracePeriod From MstBPBrandCreditLimit Where PartyID = '{0}' And SubPartyID Is Null " +
                "And IsNull(BrandID, '00000000-0000-0000-0000-000000000000') = '{2}' And IsNull(DateFrom, '{1}') <= '{1}' And IsNull(DateTo, '{1}') >= '{1}'"));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectSubPartyCreditLimit, new LANRERIAQuery(
                "Select CreditLimit, MaxLimit As MaxCredit, CreditDays, GraceDays As GracePeriod From MstBPBrandCreditLimit Where SubPartyID = '{0}' " +
                "And IsNull(BrandID, '00000000-0000-0000-0000-000000000000') = '{2}' And IsNull(DateFrom, '{1}') <= '{1}' And IsNull(DateTo, '{1}') >= '{1}'"));
        }

        static partial void AddSetQueriesImport()
        {
            // {0} the screen (menu value), {1} the format name: the whole saved format goes.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteConExcelFormat, new LANRERIAQuery(
                "Delete From ConExcelFormat Where ObjectID = {0} And FormatName = {1}"));
            // {0} ID, {1} screen, {2} format name, {3} field, {4} sheet column, {5} remark.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConExcelFormat, new LANRERIAQuery(
                "Insert Into ConExcelFormat (ID, ObjectID, FormatName, ColumnName, ExcelColumn, Remark) Values ({0}, {1}, {2}, {3}, {4}, {5})"));
            // The item save the item import runs (SaveUpdate_Item): {0} the item, whose party and project mappings all go.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteItemPartyMappingBasedOnItemID, new LANRERIAQuery(
                "Delete From MstItemPartyMapping Where ItemID = {0}"));
            // {0} ID, {1} the item, {2} the customer, vendor or project, {3} its PartyType.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveItemPartyMapping, new LANRERIAQuery(
                "Insert Into MstItemPartyMapping (ID, ItemID, MasterID, PartyType) Values ({0}, {1}, {2}, {3})"));
            // The item save's UPC refresh when the division's garment setting GenerateMultiDetailUPC is Yes: {0} the item,
            // whose multi-detail UPC codes take its code.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateGarMstMultiDetailUPCCode, new LANRERIAQuery(
                "Update GarMstMultiDetailUPCCode Set UPCCode = (Select Code From MstItem Where ID = {0}) Where ItemID = {0}"));
        }
    }
}
