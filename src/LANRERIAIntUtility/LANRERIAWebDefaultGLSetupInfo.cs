using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebDefaultGLSetupInfo
    {
        [DataMember]
        public string GLType = string.Empty;
        [DataMember]
        public string GL = string.Empty;
        [DataMember]
        public string SL = string.Empty;
    }
}
