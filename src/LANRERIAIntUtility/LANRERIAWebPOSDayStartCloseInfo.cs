/*
 * Records a counter's day start or close at the point of sale as a data contract: the common
 * header, the counter, a time held as a string, and the detail rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebPOSDayStartCloseInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Counter = new IDName();
        [DataMember]
        public string time = string.Empty;
        [DataMember]
        public List<LANRERIAWebPOSDayStartCloseDetail> Detail = new List<LANRERIAWebPOSDayStartCloseDetail>();
    }
}
