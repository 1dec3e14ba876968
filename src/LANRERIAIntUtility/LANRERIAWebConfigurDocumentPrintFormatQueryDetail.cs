using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A query behind a document print format: the designer and data queries, the table, how it runs
    /// and its order and filter columns.
    /// </summary>
    [DataContract]
    public class LANRERIAWebConfigurDocumentPrintFormatQueryDetail
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public IDName DesignerQuery = new IDName();
        [DataMember] public IDName DataQuery = new IDName();
        [DataMember] public string TableName = string.Empty;
        [DataMember] public LANRERIAReportDesignMode QueryExecutionType;
        [DataMember] public string OrderByClause = string.Empty;
        [DataMember] public string WhereInColumn = string.Empty;
    }
}
