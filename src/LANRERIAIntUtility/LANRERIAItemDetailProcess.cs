/*
 * Serializable per-item tax account settings: GL and SL pairs for IGST, CGST and SGST, the same
 * three pairs again under reverse charge, and three amounts. Every pair keeps a GL field next to
 * its SL partner.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAItemDetailProcess
    {
        /// <summary>
        /// Each IDName field starts as a new object when the class is built with new, so reading
        /// one on a fresh instance does not hit null.
        /// </summary>
        [DataMember]
        public IDName IGSTGL = new IDName();
        [DataMember]
        public IDName CGSTGL = new IDName();
        [DataMember]
        public IDName SGSTGL = new IDName();
        [DataMember]
        public IDName IGSTSL = new IDName();
        [DataMember]
        public IDName CGSTSL = new IDName();
        [DataMember]
        public IDName SGSTSL = new IDName();
        [DataMember]
        public IDName RevChargeIGSTGL = new IDName();
        [DataMember]
        public IDName RevChargeIGSTSL = new IDName();
        [DataMember]
        public IDName RevChargeCGSTGL = new IDName();
        [DataMember]
        public IDName RevChargeCGSTSL = new IDName();
        [DataMember]
        public IDName RevChargeSGSTGL = new IDName();
        [DataMember]
        public IDName RevChargeSGSTSL = new IDName();
        /// <summary>
        /// The three amounts are plain doubles that default to 0, and nothing here checks their
        /// sign or range.
        /// </summary>
        [DataMember]
        public double TransportationToBePaid;
        [DataMember]
        public double ProvisionAmount;
        [DataMember]
        public double TaxRate;
    }
}
