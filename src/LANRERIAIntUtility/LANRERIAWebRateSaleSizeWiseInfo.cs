using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A size-wise sale rate list (MstRateSizeDetail under CommonInfo.ID): per item and size its MRP, and per price category
    /// its rate and markdown. The ID lists (comma separated) choose the items shown.
    /// </summary>
    [DataContract]
    public partial class LANRERIAWebRateSaleSizeWiseInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public string GroupIDs = string.Empty;
        [DataMember]
        public string ItemSubGroupIDs = string.Empty;
        [DataMember]
        public string ItemIDs = string.Empty;
        [DataMember]
        public string PriceCategoryIDs = string.Empty;
        [DataMember]
        public List<LANRERIAWebRateSaleSizeWiseDetail> Detail = new List<LANRERIAWebRateSaleSizeWiseDetail>();
    }

    [DataContract]
    public partial class LANRERIAWebRateSaleSizeWiseDetail
    {
        [DataMember]
        public string ItemID = string.Empty;
        [DataMember]
        public string SizeID = string.Empty;
        [DataMember]
        public double MRP = 0;
        [DataMember]
        public List<LANRERIAWebRateSaleSizeWiseSubDetail> SubDetail = new List<LANRERIAWebRateSaleSizeWiseSubDetail>();
    }

    [DataContract]
    public partial class LANRERIAWebRateSaleSizeWiseSubDetail
    {
        [DataMember]
        public string PriceCategoryID = string.Empty;
        [DataMember]
        public double Rate = 0;
        [DataMember]
        public double MarkdownPer = 0;
    }
}
