using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIARealEstate
    {
        [DataMember]
        public string ServiceTaxAreaExceedFrom = string.Empty;
        [DataMember]
        public string ServiceTaxAmountExceedFrom = string.Empty;
        [DataMember]
        public string VATAreaExceedFrom = string.Empty;
        [DataMember]
        public string VATAmountExceedFrom = string.Empty;
        [DataMember]
        public string PostFinancialOnDue = string.Empty;
    }
}
