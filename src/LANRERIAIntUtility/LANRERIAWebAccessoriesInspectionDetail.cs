/*
 * Each detail line holds item, sub-item and style references, an item code, a received quantity
 * and a remark, plus one size entry for each size inspected.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>One received accessory item of an accessories inspection, with what was found per size.</summary>
    [DataContract]
    public partial class LANRERIAWebAccessoriesInspectionDetail
    {
        [DataMember]
        public IDName Item = new IDName();
        [DataMember]
        public string ItemCode = string.Empty;
        [DataMember]
        public IDName SubItem = new IDName();
        [DataMember]
        public IDName Style = new IDName();
        /// <summary>
        /// Received quantity. Nothing here checks it against the sum of InspectedQty across
        /// SizeDetail, so callers keep that relation.
        /// </summary>
        [DataMember]
        public double RecQty = 0;
        [DataMember]
        public string Remark = string.Empty;
        [DataMember]
        public List<LANRERIAWebAccessoriesInspectionDetailSizeInfo> SizeDetail = new List<LANRERIAWebAccessoriesInspectionDetailSizeInfo>();
    }
}
