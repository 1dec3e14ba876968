using System;

namespace LANRERIAIntUtility
{
    // Data part's member of the document UDFs (FWDataFunctions: inbound sync fills UDF2..UDF11 by number).
    public partial class LANRERIAWebDocumentUDF
    {
        /// <summary>Sets UDF1..UDF20 by its number; another number changes nothing.</summary>
        public void SetUDF(int index, string value)
        {
            System.Reflection.FieldInfo field = GetType().GetField("UDF" + index);
            if (field != null && field.FieldType == typeof(string))
            {
                field.SetValue(this, value ?? string.Empty);
            }
        }
    }
}
