using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Catalog entries of the import service: the saved Excel import formats (ConExcelFormat).
    /// </summary>
    public partial class FCADBQueries
    {
        static partial void AddSetQueriesImport()
        {
            // {0} the screen (menu value), {1} the format name: the whole saved format goes.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteConExcelFormat, new LANRERIAQuery(
                "Delete From ConExcelFormat Where ObjectID = {0} And FormatName = {1}"));
            // {0} ID, {1} screen, {2} format name, {3} field, {4} sheet column, {5} remark.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConExcelFormat, new LANRERIAQuery(
                "Insert Into ConExcelFormat (ID, ObjectID, FormatName, ColumnName, ExcelColumn, Remark) Values ({0}, {1}, {2}, {3}, {4}, {5})"));
        }
    }
}
