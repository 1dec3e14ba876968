using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAMiscInfo
    {
        [DataMember]
        public string AutoRequisitionOnLevel = string.Empty;
        [DataMember]
        public string Stage = string.Empty;
        [DataMember]
        public IDName AlternateItem = new IDName();
        [DataMember]
        public double AlternateQty;
        [DataMember]
        public string PalletPrefix = string.Empty;
        [DataMember]
        public string Height = string.Empty;
        [DataMember]
        public string Width = string.Empty;
        [DataMember]
        public string Volume = string.Empty;
        [DataMember]
        public string Weight = string.Empty;
        [DataMember]
        public string WeightCBM = string.Empty;
        [DataMember]
        public string MinWeight = string.Empty;
        [DataMember]
        public string DepreciationMonth = string.Empty;
        [DataMember]
        public double BundleQty;
        [DataMember]
        public double GSTTaxOverrideAmount;
        [DataMember]
        public string GSTTaxOverride = string.Empty;
        [DataMember]
        public string LotSize = string.Empty;
        [DataMember]
        public string SampleSize = string.Empty;
        [DataMember]
        public string ProductionStage = string.Empty;
        [DataMember]
        public string Process = string.Empty;
        [DataMember]
        public string VendorSpecific = string.Empty;
        [DataMember]
        public string CustomerSpecific = string.Empty;
        [DataMember]
        public string MappedCustomerIDs = string.Empty;
        [DataMember]
        public string MappedVendorIDs = string.Empty;
        [DataMember]
        public string WarrantyApplicable = string.Empty;
        [DataMember]
        public string WarrantyPeriod = string.Empty;
        [DataMember]
        public string WarrantyType = string.Empty;
        [DataMember]
        public string WarrantyTerms = string.Empty;
        [DataMember]
        public string WarrantyServiceType = string.Empty;
        [DataMember]
        public double Length;
    }
}
