/*
 * Links one finished colour and size pair to a raw material sub-item; all three are IDName pairs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebGarmentFinishAttributeWiseSubItemDetail
    {
        [DataMember]
        public IDName FinColor = new IDName();
        [DataMember]
        public IDName FinSize = new IDName();
        [DataMember]
        public IDName RMSubItem = new IDName();
    }
}
