using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIA_DecimalFromTo
    {
        [DataMember]
        public string From = string.Empty;
        [DataMember]
        public string To = string.Empty;
    }
}
