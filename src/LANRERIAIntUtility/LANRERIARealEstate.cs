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
        public double ServiceTaxAreaExceedFrom;
        [DataMember]
        public double ServiceTaxAmountExceedFrom;
        [DataMember]
        public double VATAreaExceedFrom;
        [DataMember]
        public double VATAmountExceedFrom;
        [DataMember]
        public LANRERIAYesNo PostFinancialOnDue;
    }
}
