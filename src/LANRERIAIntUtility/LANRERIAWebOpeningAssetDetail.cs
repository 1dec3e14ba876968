using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebOpeningAssetDetail
    {
        [DataMember]
        public LANRERIALineLevelPostingGL LineLevelPostingGL = new LANRERIALineLevelPostingGL();
        [DataMember]
        public double GrossAmount;
        [DataMember]
        public IDName InvItem = new IDName();
        [DataMember]
        public Guid ID;
        [DataMember]
        public IDName SubItem = new IDName();
        [DataMember]
        public IDName Unit = new IDName();
        [DataMember]
        public string Quantity = string.Empty;
        [DataMember]
        public string Remark = string.Empty;
        [DataMember]
        public string SubDetAttribute = string.Empty;
        [DataMember]
        public string MultiDetail = string.Empty;
    }
}
