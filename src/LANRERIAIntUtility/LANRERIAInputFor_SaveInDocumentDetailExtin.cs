using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveInDocumentDetailExtin
    {
        [DataMember]
        public int VID;

        [DataMember]
        public List<LANRERIAInputFor_SaveInDocumentDetailExtin_ItemInfo> lstDetail = new List<LANRERIAInputFor_SaveInDocumentDetailExtin_ItemInfo>();

        [DataMember]
        public LANRERIAMenuMaster VType;

        [DataMember]
        public int BranchID;

        [DataMember]
        public int DivisionID;

        [DataMember]
        public string ConvRate = string.Empty;
    }
}
