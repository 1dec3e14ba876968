using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAGarment
    {
        [DataMember]
        public string CartonWiseIssueDetail = string.Empty;
        [DataMember]
        public string UseKNP = string.Empty;
        [DataMember]
        public string UseLayerCard = string.Empty;
        [DataMember]
        public string BuyerOrderBasedStock = string.Empty;
        [DataMember]
        public string GenerateMultiDetailUPC = string.Empty;
        [DataMember]
        public string StyleDetailAtComponentLevel = string.Empty;
        [DataMember]
        public string FinishAttributeInBOMMatrix = string.Empty;
        [DataMember]
        public string GarmentType = string.Empty;
        [DataMember]
        public string SKUDesigner = string.Empty;
        [DataMember]
        public string SizeSet = string.Empty;
        [DataMember]
        public string PackingType = string.Empty;
        [DataMember]
        public string NoOfColors = string.Empty;
        [DataMember]
        public string GarmentItemType = string.Empty;
        [DataMember]
        public string CustomerBrand = string.Empty;
    }
}
