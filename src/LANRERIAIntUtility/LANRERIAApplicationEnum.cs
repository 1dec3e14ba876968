using System;
using System.Linq;

namespace LANRERIAIntUtility
{
    /// <summary>Enumerations the program describes its settings with.</summary>
    public static class LANRERIAApplicationEnum
    {
        /// <summary>
        /// The enumeration whose member names describe the values of a document setup attribute: the
        /// enumeration of this namespace named after the attribute (with or without the LANRERIA prefix);
        /// null when the attribute holds plain values.
        /// </summary>
        public static Type GetDocumentSetupAttributeValueEnumType(LANRERIADocumentSetupType docSetup)
        {
            string name = docSetup.ToString();
            return typeof(LANRERIAApplicationEnum).Assembly.GetTypes().FirstOrDefault(t => t.IsEnum && t.Namespace == typeof(LANRERIAApplicationEnum).Namespace
                && (t.Name == "LANRERIA" + name || t.Name == name));
        }
    }
}
