/*
 * Holds twenty free-text user-defined fields for a document. Each starts as an empty string and is
 * serialized as a data member under its own name, and SetUDF lets callers fill them by number
 * instead of by field name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebDocumentUDF
    {
        [DataMember]
        public string UDF1 = string.Empty;

        [DataMember]
        public string UDF2 = string.Empty;

        [DataMember]
        public string UDF3 = string.Empty;

        [DataMember]
        public string UDF4 = string.Empty;

        [DataMember]
        public string UDF5 = string.Empty;

        [DataMember]
        public string UDF6 = string.Empty;

        [DataMember]
        public string UDF7 = string.Empty;

        [DataMember]
        public string UDF8 = string.Empty;

        [DataMember]
        public string UDF9 = string.Empty;

        [DataMember]
        public string UDF10 = string.Empty;

        [DataMember]
        public string UDF11 = string.Empty;

        [DataMember]
        public string UDF12 = string.Empty;

        [DataMember]
        public string UDF13 = string.Empty;

        [DataMember]
        public string UDF14 = string.Empty;

        [DataMember]
        public string UDF15 = string.Empty;

        [DataMember]
        public string UDF16 = string.Empty;

        [DataMember]
        public string UDF17 = string.Empty;

        [DataMember]
        public string UDF18 = string.Empty;

        [DataMember]
        public string UDF19 = string.Empty;

        [DataMember]
        public string UDF20 = string.Empty;

        /// <summary>
        /// Sets the UDF of the given number (1 to 20), as the import files fill a document's UDFs from their columns;
        /// a number outside that range sets nothing.
        /// </summary>
        public void SetUDF(int index, string value)
        {
            // Looks up the public field named UDF plus the number. So 7 finds UDF7, while 0, 21 or
            // -1 ask for UDF0, UDF21 or UDF-1, which do not exist and return null.
            System.Reflection.FieldInfo field = typeof(LANRERIAWebDocumentUDF).GetField("UDF" + index);
            if (field != null)
            {
                // Stores an empty string in place of null, so every field keeps its non-null
                // starting state.
                field.SetValue(this, value ?? string.Empty);
            }
        }
    }
}
