/*
 * Size-wise bill of material for a style, in three levels. The top level holds the finish item and
 * its quantity. Under it, each raw material row has its item, sub-item, unit, stage and an extra
 * percentage. Under each of those, every size has a quantity and an overhead. The numeric fields
 * are set to 0 explicitly, which is already their default.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A style's bill of material by size: for a finished quantity, each raw material with its quantity per size.</summary>
    [DataContract]
    public partial class LANRERIAWebGarStyleBOM_SizeWiseInfo
    {
        [DataMember]
        public string FinishItemID = string.Empty;
        /// <summary>
        /// FinishQty is the finished quantity that the per-size quantities are stated for; no code
        /// here scales them by it.
        /// </summary>
        [DataMember]
        public double FinishQty = 0;
        [DataMember]
        public List<LANRERIAWebGarStyleBOM_SizeWiseDetail> RMDetail = new List<LANRERIAWebGarStyleBOM_SizeWiseDetail>();
    }

    [DataContract]
    public partial class LANRERIAWebGarStyleBOM_SizeWiseDetail
    {
        [DataMember]
        public IDName Item = new IDName();
        [DataMember]
        public IDName SubItem = new IDName();
        [DataMember]
        public IDName Unit = new IDName();
        [DataMember]
        public IDName Stage = new IDName();
        [DataMember]
        public double ExtraPercentage = 0;
        /// <summary>
        /// Each raw material row holds one SizeDetail entry per size, linked by the SizeID string.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebGarStyleBOM_SizeWiseSizeDetail> SizeDetail = new List<LANRERIAWebGarStyleBOM_SizeWiseSizeDetail>();
    }

    [DataContract]
    public partial class LANRERIAWebGarStyleBOM_SizeWiseSizeDetail
    {
        [DataMember]
        public string SizeID = string.Empty;
        /// <summary>
        /// Qty and Overhead are stored as plain numbers; nothing here applies ExtraPercentage to
        /// them.
        /// </summary>
        [DataMember]
        public double Qty = 0;
        [DataMember]
        public double Overhead = 0;
    }
}
