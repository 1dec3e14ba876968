using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIATaxation
    {
        [DataMember]
        public string GSTEffectiveFrom = string.Empty;
        [DataMember]
        public string SurchargeApplicable = string.Empty;
        [DataMember]
        public string SalesTaxCodeMappingBasedOn = string.Empty;
        [DataMember]
        public string PurchaseTaxCodeMappingBasedOn = string.Empty;
        [DataMember]
        public string AdditionalTaxRateComponent = string.Empty;
        [DataMember]
        public string ServiceInTaxCodeMappingBasedOn = string.Empty;
        [DataMember]
        public string ServiceOutTaxCodeMappingBasedOn = string.Empty;
        [DataMember]
        public string POSSalesTaxCodeMappingBasedOn = string.Empty;
        [DataMember]
        public string ExiceApplicable = string.Empty;
        [DataMember]
        public string ExiceType = string.Empty;
        [DataMember]
        public string ServiceTaxApplicable = string.Empty;
        [DataMember]
        public string ReduceRateByExciseRateInSales = string.Empty;
        [DataMember]
        public string ReduceRateByExciseRateInPurchase = string.Empty;
        [DataMember]
        public string SwachBharatCessComponent = string.Empty;
        [DataMember]
        public string KrishiVikasCessComponent = string.Empty;
        [DataMember]
        public string DefaultGLDivisionWise = string.Empty;
        [DataMember]
        public string ExiceItemWise = string.Empty;
    }
}
