using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebSubLedgerMasterInfo
    {
        [DataMember]
        public string lstDetail = string.Empty;

        [DataMember]
        public string LedgerID = string.Empty;
        [DataContract]
        public class LANRERIAWebSubLedgerMasterDetailInfo
        {
        }
    }
}
