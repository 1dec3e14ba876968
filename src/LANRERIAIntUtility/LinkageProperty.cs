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
        public Guid DetailID;
        [DataMember]
        public Guid VoucherID;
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
