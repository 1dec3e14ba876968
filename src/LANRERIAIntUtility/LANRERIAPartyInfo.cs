using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // A document's party section: the LANRERIAWebPartyDocInfo (bank, print format, pay terms, addresses, end user ...)
    // with the document's due date, salesman and agent.
    [DataContract]
    public partial class LANRERIAPartyInfo : LANRERIAWebPartyDocInfo
    {
        [DataMember]
        public string DueDate = string.Empty;
        [DataMember]
        public IDName Salesman = new IDName();
        [DataMember]
        public IDName Agent = new IDName();
        [DataMember]
        public string PartyGSTNo = string.Empty;
        [DataMember]
        public string PartyGSTDate = string.Empty;
    }
}
