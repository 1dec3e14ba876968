using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>The serial number prefix of a mobile phone item.</summary>
    [DataContract]
    public partial class LANRERIAWebMobPrdItemSerialNoPrefixMappingInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName Item = new IDName();
        [DataMember]
        public string Prefix = string.Empty;
    }
}
