/*
 * Garment settings: yes/no switches for issue, stock and UPC handling, packing and item kinds, and
 * the garment type, designer, size set and customer brand as IDName references. IDName members
 * start as built objects, and enum members start at 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAGarment
    {
        [DataMember]
        public LANRERIAYesNo CartonWiseIssueDetail;
        [DataMember]
        public LANRERIAYesNo UseKNP;
        [DataMember]
        public LANRERIAYesNo UseLayerCard;
        [DataMember]
        public LANRERIAYesNo BuyerOrderBasedStock;
        [DataMember]
        public LANRERIAYesNo GenerateMultiDetailUPC;
        [DataMember]
        public LANRERIAYesNo StyleDetailAtComponentLevel;
        [DataMember]
        public LANRERIAGarBOMBasedOnStyle FinishAttributeInBOMMatrix;
        [DataMember]
        public IDName GarmentType = new IDName();
        [DataMember]
        public IDName SKUDesigner = new IDName();
        [DataMember]
        public IDName SizeSet = new IDName();
        [DataMember]
        public LANRERIAPackingType PackingType;
        /// <summary>
        /// NoOfColors is a double even though it holds a count.
        /// </summary>
        [DataMember]
        public double NoOfColors;
        /// <summary>
        /// LANRERIAGarmentItemType is numbered from 1, so an unset GarmentItemType holds 0, which
        /// names no member.
        /// </summary>
        [DataMember]
        public LANRERIAGarmentItemType GarmentItemType;
        [DataMember]
        public IDName CustomerBrand = new IDName();
    }
}
