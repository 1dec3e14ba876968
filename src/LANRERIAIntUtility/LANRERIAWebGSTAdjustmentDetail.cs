using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebGSTAdjustmentDetail
    {
        [DataMember]
        public string RowType = string.Empty;
    }
}
