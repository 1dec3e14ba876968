/*
 * Ten serialized user-defined text slots, each starting as an empty string so that new instances
 * never hold null. The slots are fixed fields addressed by name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAUDF
    {
        /// <summary>
        /// The empty default is applied only at construction. A deserialized instance keeps null
        /// for any slot missing from the data.
        /// </summary>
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
    }
}
