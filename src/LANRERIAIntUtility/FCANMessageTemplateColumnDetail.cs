using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A column of a message template's query; numeric columns may be used in the value condition.
    /// </summary>
    [DataContract]
    public class FCANMessageTemplateColumnDetail
    {
        [DataMember] public string ColumnName = string.Empty;
        [DataMember] public bool AddInValuationCondition;
    }
}
