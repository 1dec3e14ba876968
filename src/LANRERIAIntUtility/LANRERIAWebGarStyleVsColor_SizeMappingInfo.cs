using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>The colours (combos), shades and sizes a style is made in (MapCommon rows of the style).</summary>
    [DataContract]
    public partial class LANRERIAWebGarStyleVsColor_SizeMappingInfo
    {
        [DataMember]
        public string StyleID = string.Empty;
        [DataMember]
        public List<IDName> ComboDetail = new List<IDName>();
        [DataMember]
        public List<IDName> ShadeDetail = new List<IDName>();
        [DataMember]
        public List<IDName> SizeDetail = new List<IDName>();
    }
}
