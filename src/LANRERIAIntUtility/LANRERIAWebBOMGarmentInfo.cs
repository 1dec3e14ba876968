using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The garment part of a bill-of-material line: where it is made, how it is bought, the extra and
    /// average quantities, the garment component, and its finish-attribute and finish-size breakdowns.
    /// </summary>
    [DataContract]
    public partial class LANRERIAWebBOMGarmentInfo
    {
        [DataMember]
        public LANRERIAGarMadeIn MadeIn;
        [DataMember]
        public FCABOMPurchaseType BOMPurchaseType;
        [DataMember]
        public double GarBOMExtraPer;
        [DataMember]
        public int GarQtyAvg;
        [DataMember]
        public IDName Component = new IDName();
        [DataMember]
        public List<LANRERIAWebGarmentFinishAttributeWiseSubItemDetail> FinishAttributeWiseSubItemDetail = new List<LANRERIAWebGarmentFinishAttributeWiseSubItemDetail>();
        [DataMember]
        public List<LANRERIAWebGarmentFinishSizeWiseQtyDetail> FinishSizeWiseQtyDetail = new List<LANRERIAWebGarmentFinishSizeWiseQtyDetail>();
    }
}
