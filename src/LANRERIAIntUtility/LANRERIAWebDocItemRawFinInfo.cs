using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The raw-material and finished-goods sub-lines of a document line (production documents);
    /// a line without one has no sub-lines.
    /// </summary>
    [DataContract]
    public partial class LANRERIAWebDocItemRawFinInfo
    {
        [DataMember]
        public List<LANRERIAWebDocItemMaterialDetail> RawMaterialDetails = new List<LANRERIAWebDocItemMaterialDetail>();
        [DataMember]
        public List<LANRERIAWebDocItemMaterialDetail> FinishDetails = new List<LANRERIAWebDocItemMaterialDetail>();
    }
}
