using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMasterNumberingSetupInfo
    {
        [DataMember]
        public LANRERIACodeAutoMannual CodeAutoMannual;
        [DataMember]
        public string PrefixReq = string.Empty;
        [DataMember]
        public LANRERIAMenuMaster DocumentID;
        [DataMember]
        public int Startfrom;
        [DataMember]
        public int NoOfDigits;
        [DataMember]
        public LANRERIAMenuMaster SeriesDocument;
    }
}
