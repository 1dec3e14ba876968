/*
 * Carries a document's duty and cess percentages, total quantity, basic rate, manufacturer and
 * invoice details as a serializable data contract with no behaviour. Unlike the other classes here
 * it is not partial, and InvoiceDate is stored as a string, not a DateTime.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebDocumentCenvatInfo
    {
        [DataMember]
        public double CVDPercentage;

        [DataMember]
        public double SpecialCVDPercentage;

        [DataMember]
        public double EDUPercentage;

        [DataMember]
        public double SHECessPercentage;

        [DataMember]
        public double BCDPercentage;

        [DataMember]
        public double SHECessCustomPercentage;

        [DataMember]
        public double EDUCustomPercentage;

        [DataMember]
        public double TotalQty;

        [DataMember]
        public double BasicRate;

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
