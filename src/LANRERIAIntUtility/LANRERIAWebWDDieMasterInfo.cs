/*
 * A die master record: the shared master header, supply and making details, the die's type, size,
 * metal, unit and party, and a set of dimensions held as doubles. No member is computed here.
 * Area, WidthThicknessRatio and the shrinkage values are stored as sent and are not worked out
 * from the width and thickness fields. Every numeric member defaults to 0, so a dimension that was
 * not sent reads as 0 rather than as missing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebWDDieMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public string Alias = string.Empty;
        [DataMember]
        public IDName Supplier = new IDName();
        [DataMember]
        public string SupplyDate = string.Empty;
        [DataMember]
        public IDName Maker = new IDName();
        [DataMember]
        public string MakingDate = string.Empty;
        [DataMember]
        public IDName DieType = new IDName();
        /// <summary>
        /// DieSizeWidth and DieSizeThickness sit beside the DieSize IDName. The class does not tie
        /// these numbers to the chosen DieSize.
        /// </summary>
        [DataMember]
        public double DieSizeWidth;
        [DataMember]
        public double DieSizeThickness;
        [DataMember]
        public IDName DieSize = new IDName();
        [DataMember]
        public IDName SubItem = new IDName();
        [DataMember]
        public IDName Metal = new IDName();
        /// <summary>
        /// PalletSize is text, unlike the numeric die dimensions, so it is neither converted nor
        /// range-checked.
        /// </summary>
        [DataMember]
        public string PalletSize = string.Empty;
        [DataMember]
        public IDName Unit = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        /// <summary>
        /// SizeFor is an enum stored alongside the SizeObtained width, thickness and radius. The
        /// class does not check which of those three are filled.
        /// </summary>
        [DataMember]
        public LANRERIADieSizeFor SizeFor;
        [DataMember]
        public double SizeObtainedWidth;
        [DataMember]
        public double SizeObtainedThickness;
        [DataMember]
        public double SizeObtainedRadius;
        [DataMember]
        public double Area;
        [DataMember]
        public double WidthThicknessRatio;
        [DataMember]
        public double DieWindowsWidth;
        [DataMember]
        public double DieWindowsThickness;
        [DataMember]
        public double Lead;
        [DataMember]
        public double Land;
        [DataMember]
        public double ShrinkageWidth;
        [DataMember]
        public double ShrinkageThickness;
    }
}
