using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAClaimForm
    {
        [DataMember]
        public string VoucherNo = string.Empty;
        [DataMember]
        public string VoucherID = string.Empty;
        [DataMember]
        public string VoucherDate = string.Empty;
    }
}
