using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A garment size set (GarMstSizeSet): its name and its sizes in order.</summary>
    [DataContract]
    public partial class LANRERIAWebGarGarmentSizeSetMasterInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public bool Inactive = false;
        [DataMember]
        public List<IDName> SizeList = new List<IDName>();
    }
}
