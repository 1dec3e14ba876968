using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebAuthorizationMatrix
    {
        [DataMember]
        public string ObjectID = string.Empty;
        [DataMember]
        public string MatrixOption = string.Empty;
    }
}
