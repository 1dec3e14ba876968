using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LinkageProperty
    {
        [DataMember]
        public string DetailID = string.Empty;
        [DataMember]
        public string VoucherID = string.Empty;
        [DataMember]
        public string VoucherNo = string.Empty;
        [DataMember]
        public string VoucherDate = string.Empty;
        [DataMember]
        public double ParentPendingQty;
        [DataMember]
        public double ParentTotalQty;
    }
}
