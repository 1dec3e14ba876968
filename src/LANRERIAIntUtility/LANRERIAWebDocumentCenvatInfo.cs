using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebDocumentCenvatInfo
    {
        [DataMember]
        public string CVDPercentage = string.Empty;

        [DataMember]
        public string SpecialCVDPercentage = string.Empty;

        [DataMember]
        public string EDUPercentage = string.Empty;

        [DataMember]
        public string SHECessPercentage = string.Empty;

        [DataMember]
        public string BCDPercentage = string.Empty;

        [DataMember]
        public string SHECessCustomPercentage = string.Empty;

        [DataMember]
        public string EDUCustomPercentage = string.Empty;

        [DataMember]
        public string TotalQty = string.Empty;

        [DataMember]
        public string BasicRate = string.Empty;

        [DataMember]
        public IDName Manufacturer = new IDName();

        [DataMember]
        public string InvoiceNo = string.Empty;

        [DataMember]
        public string InvoiceDate = string.Empty;

        [DataMember]
        public string EntryPageNo = string.Empty;
    }
}
