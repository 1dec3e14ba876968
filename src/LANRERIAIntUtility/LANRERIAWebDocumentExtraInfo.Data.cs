using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    // The invoice's extra info (FWDataFunctions.13, LANRERIAWebSaveDisplayCommonFunction): document totals and the press.
    public partial class LANRERIAWebDocumentExtraInfo
    {
        [DataMember]
        public double TotalDocQty;
        [DataMember]
        public double TotalStkQty;
        [DataMember]
        public double TotalPackQty;
        [DataMember]
        public double TotalGPackQty;
        [DataMember]
        public IDName Press = new IDName();
    }
}
