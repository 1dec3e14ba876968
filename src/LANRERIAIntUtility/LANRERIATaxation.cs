/*
 * Serialized taxation settings: applicability switches, tax-code mapping choices for each area,
 * excise options, cess component numbers and a flag for division-wise default GL.
 */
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
        /// <summary>
        /// A string, not a date, so no date format or range check happens here.
        /// </summary>
        [DataMember]
        public string GSTEffectiveFrom = string.Empty;
        [DataMember]
        public LANRERIAYesNo SurchargeApplicable;
        /// <summary>
        /// All five mapping fields start at LANRERIATaxMappingBasedOn.Default (0) until they are
        /// set.
        /// </summary>
        [DataMember]
        public LANRERIATaxMappingBasedOn SalesTaxCodeMappingBasedOn;
        [DataMember]
        public LANRERIATaxMappingBasedOn PurchaseTaxCodeMappingBasedOn;
        /// <summary>
        /// This field and the two cess component fields are plain ints starting at 0.
        /// </summary>
        [DataMember]
        public int AdditionalTaxRateComponent;
        [DataMember]
        public LANRERIATaxMappingBasedOn ServiceInTaxCodeMappingBasedOn;
        [DataMember]
        public LANRERIATaxMappingBasedOn ServiceOutTaxCodeMappingBasedOn;
        [DataMember]
        public LANRERIATaxMappingBasedOn POSSalesTaxCodeMappingBasedOn;
        [DataMember]
        public LANRERIAYesNo ExiceApplicable;
        [DataMember]
        public LANRERIAExciseType ExiceType;
        [DataMember]
        public LANRERIAYesNo ServiceTaxApplicable;
        [DataMember]
        public LANRERIAReduceRate ReduceRateByExciseRateInSales;
        [DataMember]
        public LANRERIAReduceRate ReduceRateByExciseRateInPurchase;
        [DataMember]
        public int SwachBharatCessComponent;
        [DataMember]
        public int KrishiVikasCessComponent;
        [DataMember]
        public LANRERIAYesNo DefaultGLDivisionWise;
        [DataMember]
        public LANRERIADocMovement ExiceItemWise;
    }
}
