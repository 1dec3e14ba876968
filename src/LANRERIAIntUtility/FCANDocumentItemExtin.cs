/*
 * Holds a group id string and an int index. The index starts at 0 and the id starts empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANDocumentItemExtin
    {
        [DataMember]
        public string group_id = string.Empty;
        [DataMember]
        public int index;
    }
}
