/*
 * Ten serialized attribute slots for a sub-detail, each an IDName created at construction. The
 * data-contract serializer orders members that have no Order value alphabetically, so declaring
 * Attribute10 first does not change the serialized order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIASubDetAttribute
    {
        /// <summary>
        /// Field initializers are skipped on data-contract deserialization, so a slot missing from
        /// incoming data stays null.
        /// </summary>
        [DataMember]
        public IDName Attribute10 = new IDName();
        [DataMember]
        public IDName Attribute1 = new IDName();
        [DataMember]
        public IDName Attribute2 = new IDName();
        [DataMember]
        public IDName Attribute3 = new IDName();
        [DataMember]
        public IDName Attribute4 = new IDName();
        [DataMember]
        public IDName Attribute5 = new IDName();
        [DataMember]
        public IDName Attribute6 = new IDName();
        [DataMember]
        public IDName Attribute7 = new IDName();
        [DataMember]
        public IDName Attribute8 = new IDName();
        [DataMember]
        public IDName Attribute9 = new IDName();
    }
}
