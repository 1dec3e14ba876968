/*
 * Opening asset entry: the shared transaction header, a Warehouse, and the asset rows in Detail,
 * each a LANRERIAWebOpeningAssetDetail; Detail starts empty on a constructed instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebOpeningAssetInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public List<LANRERIAWebOpeningAssetDetail> Detail = new List<LANRERIAWebOpeningAssetDetail>();
        [DataMember]
        public IDName Warehouse = new IDName();
    }
}
