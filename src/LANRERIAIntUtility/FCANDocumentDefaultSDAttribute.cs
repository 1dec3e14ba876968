/*
 * Holds one attribute setting for a group as a serialized contract. It records the group and
 * attribute as IDName pairs, an int index and a skip flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANDocumentDefaultSDAttribute
    {
        [DataMember]
        public IDName group = new IDName();
        [DataMember]
        public IDName attribute = new IDName();
        [DataMember]
        public int attribute_index;
        /// <summary>
        /// skip starts as false.
        /// </summary>
        [DataMember]
        public bool skip;
    }
}
