using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A field of a saved pivot view layout, in the form the web pivot grid takes it.</summary>
    [DataContract]
    public class LANRERIAViewPivotColumnDetailInfo
    {
        [DataMember]
        public string dataField = string.Empty;
        [DataMember]
        public string caption = string.Empty;
        [DataMember]
        public int width;
        [DataMember]
        public string area = string.Empty;
        [DataMember]
        public string summaryType = string.Empty;
        [DataMember]
        public string format = string.Empty;
    }
}
