/*
 * Serializable bag of miscellaneous item settings: an alternate item and quantity, size and weight
 * figures, a depreciation month, a GST tax override, lot and sample sizes, a production stage and
 * process, customer or vendor mapping, and warranty terms.
 */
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
        /// <summary>
        /// Reference fields start as new IDName objects and strings start empty. Number and flag
        /// fields default to 0 and false.
        /// </summary>
        [DataMember]
        public bool AutoRequisitionOnLevel;
        [DataMember]
        public LANRERIAFinishItemStage Stage;
        [DataMember]
        public IDName AlternateItem = new IDName();
        [DataMember]
        public double AlternateQty;
        [DataMember]
        public string PalletPrefix = string.Empty;
        [DataMember]
        public double Height;
        [DataMember]
        public double Width;
        [DataMember]
        public double Volume;
        [DataMember]
        public double Weight;
        [DataMember]
        public double WeightCBM;
        [DataMember]
        public double MinWeight;
        [DataMember]
        public int DepreciationMonth;
        [DataMember]
        public double BundleQty;
        [DataMember]
        public double GSTTaxOverrideAmount;
        [DataMember]
        public IDName GSTTaxOverride = new IDName();
        [DataMember]
        public double LotSize;
        [DataMember]
        public double SampleSize;
        [DataMember]
        public FCARMProductionType ProductionStage;
        [DataMember]
        public IDName Process = new IDName();
        [DataMember]
        public bool VendorSpecific;
        [DataMember]
        public bool CustomerSpecific;
        /// <summary>
        /// Mapped customer and vendor IDs are each held as one string rather than a list. The code
        /// that fills them sets the format, and both start empty.
        /// </summary>
        [DataMember]
        public string MappedCustomerIDs = string.Empty;
        [DataMember]
        public string MappedVendorIDs = string.Empty;
        [DataMember]
        public bool WarrantyApplicable;
        /// <summary>
        /// WarrantyPeriod is a bare int, and nothing here fixes its unit or range.
        /// </summary>
        [DataMember]
        public int WarrantyPeriod;
        [DataMember]
        public IDName WarrantyType = new IDName();
        [DataMember]
        public string WarrantyTerms = string.Empty;
        [DataMember]
        public LANRERIAWarrantyServiceType WarrantyServiceType;
        [DataMember]
        public double Length;
    }
}
