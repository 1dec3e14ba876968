using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>One version of a mobile phone item: the phone, software and PCB versions.</summary>
    [DataContract]
    public partial class LANRERIAWebMobPrdMobileVersionMappingInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string MobileVersion = string.Empty;
        [DataMember]
        public string SoftwareVersion = string.Empty;
        [DataMember]
        public string PCBVersion = string.Empty;
    }
}
