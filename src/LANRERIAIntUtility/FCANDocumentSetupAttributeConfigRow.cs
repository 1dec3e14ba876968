using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One user-defined field of a document: its place, caption, type, whether child documents carry
    /// it and whether it may stay blank.
    /// </summary>
    [DataContract]
    public class FCANDocumentSetupAttributeConfigRow
    {
        [DataMember] public int Index;
        [DataMember] public bool Applicable;
        [DataMember] public string Description = string.Empty;
        [DataMember] public LANRERIAFieldType FieldType;
        [DataMember] public bool AllowBlank;
    }
}
