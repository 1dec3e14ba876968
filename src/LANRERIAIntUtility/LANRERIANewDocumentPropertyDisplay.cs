/*
 * Serializable pair of a setup property type and its value string. A null value passed to the
 * constructor is stored as an empty string.
 */
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One document setup property and its stored value.
    /// </summary>
    [DataContract]
    public class LANRERIANewDocumentPropertyDisplay
    {
        [DataMember] public LANRERIADocumentSetupType PropertyType;
        [DataMember] public string Value = string.Empty;

        /// <summary>
        /// Used by serializers. It leaves Value empty and PropertyType at its default 0.
        /// </summary>
        public LANRERIANewDocumentPropertyDisplay()
        {
        }

        public LANRERIANewDocumentPropertyDisplay(LANRERIADocumentSetupType propertyType, string value)
        {
            PropertyType = propertyType;
            Value = value ?? string.Empty;
        }
    }
}
