/*
 * Serializable tax code master made of the shared master header, the overall tax rate, and the
 * CGST and SGST rates. For input, output and reverse charge it holds a GL and SL pair each for
 * CGST, SGST and IGST. It also carries a bonded export house rate and per-document calculation
 * lines. Every reference member starts non-null, so a new instance has no null ids or list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebTaxCodeMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public double TaxRate;
        /// <summary>
        /// Each tax posts to a GL and SL pair; the input, output and reverse-charge groups follow
        /// the same CGST, SGST, IGST order.
        /// </summary>
        [DataMember]
        public IDName InputCGST_GL = new IDName();
        [DataMember]
        public IDName InputCGST_SL = new IDName();
        [DataMember]
        public double CGST_Rate;
        [DataMember]
        public IDName InputSGST_GL = new IDName();
        [DataMember]
        public IDName InputSGST_SL = new IDName();
        [DataMember]
        public double SGST_Rate;
        [DataMember]
        public IDName InputIGST_GL = new IDName();
        [DataMember]
        public IDName InputIGST_SL = new IDName();
        [DataMember]
        public IDName OutputCGST_GL = new IDName();
        [DataMember]
        public IDName OutputCGST_SL = new IDName();
        [DataMember]
        public IDName OutputSGST_GL = new IDName();
        [DataMember]
        public IDName OutputSGST_SL = new IDName();
        [DataMember]
        public IDName OutputIGST_GL = new IDName();
        [DataMember]
        public IDName OutputIGST_SL = new IDName();
        /// <summary>
        /// The reverse-charge ledgers form a third set, separate from the input and output ledgers.
        /// </summary>
        [DataMember]
        public IDName RevChargeCGST_GL = new IDName();
        [DataMember]
        public IDName RevChargeCGST_SL = new IDName();
        [DataMember]
        public IDName RevChargeSGST_GL = new IDName();
        [DataMember]
        public IDName RevChargeSGST_SL = new IDName();
        [DataMember]
        public IDName RevChargeIGST_GL = new IDName();
        [DataMember]
        public IDName RevChargeIGST_SL = new IDName();
        [DataMember]
        public double BondedExpHouseRate;
        /// <summary>
        /// Each line ties a formula to a document kind and a division.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebTaxCodeMasterCalculationDetail> CalculationDetail = new List<LANRERIAWebTaxCodeMasterCalculationDetail>();
    }
}
