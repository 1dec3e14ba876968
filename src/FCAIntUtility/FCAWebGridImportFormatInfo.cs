using System.Runtime.Serialization;

namespace FCAIntUtility
{
    /// <summary>
    /// A saved import format of a grid: which grid, its name, the column layout string and the field
    /// the import is evaluated by.
    /// </summary>
    [DataContract]
    public class FCAWebGridImportFormatInfo
    {
        [DataMember] public int FormatID;
        [DataMember] public string GridName = string.Empty;
        [DataMember] public string FormatName = string.Empty;
        [DataMember] public string FormatString = string.Empty;
        [DataMember] public string EvaluationField = string.Empty;
    }
}
