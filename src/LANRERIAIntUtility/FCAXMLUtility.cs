using System;
using System.IO;
using System.Xml.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>Reads objects kept as XML files (XmlSerializer form).</summary>
    public static class FCAXMLUtility
    {
        /// <summary>The object the file holds, or null when the file is missing or not of that type.</summary>
        public static object ReadObjectFromFile(Type type, string filePath)
        {
            if (type == null || string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                return null;
            }
            try
            {
                XmlSerializer serializer = new XmlSerializer(type);
                using (FileStream stream = File.OpenRead(filePath))
                {
                    return serializer.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                LANRERIAMessageLogger.LogMessageException("FCAXMLUtility.ReadObjectFromFile", ex, true);
                return null;
            }
        }
    }
}
