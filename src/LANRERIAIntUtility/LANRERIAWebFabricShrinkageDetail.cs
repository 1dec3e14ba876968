/*
 * Serializable per-roll shrinkage record. It pairs each before-wash measure with its shrinkage
 * figure and holds a GarFabricShrinkageStatus for each check plus a final result.
 */
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>One washed roll of a fabric shrinkage test: measures before and after washing and each check's result.</summary>
    [DataContract]
    public partial class LANRERIAWebFabricShrinkageDetail
    {
        [DataMember]
        public int RollNo = 0;
        [DataMember]
        public double LengthBeforeWash = 0;
        /// <summary>
        /// Each shrinkage value sits next to the before-wash measure it belongs to; nothing here
        /// derives it from after-wash figures.
        /// </summary>
        [DataMember]
        public double LengthShrinkage = 0;
        [DataMember]
        public double GSM = 0;
        [DataMember]
        public double WidthBeforeWash = 0;
        [DataMember]
        public double WidthShrinkage = 0;
        /// <summary>
        /// TroqueBeforeWash and TroqueShrinkage pair up the same way. The Torque check further down
        /// is a separate status field.
        /// </summary>
        [DataMember]
        public double TroqueBeforeWash = 0;
        [DataMember]
        public double TroqueShrinkage = 0;
        /// <summary>
        /// Every check, the final result included, starts at GarFabricShrinkageStatus.None until it
        /// is set.
        /// </summary>
        [DataMember]
        public GarFabricShrinkageStatus PRIMARY_SOURCE_LIGHT = GarFabricShrinkageStatus.None;
        [DataMember]
        public GarFabricShrinkageStatus SECONDARY_SOURCE_LIGHT = GarFabricShrinkageStatus.None;
        [DataMember]
        public GarFabricShrinkageStatus Colour_bleeding = GarFabricShrinkageStatus.None;
        [DataMember]
        public GarFabricShrinkageStatus Excessive_Colour_Change = GarFabricShrinkageStatus.None;
        [DataMember]
        public GarFabricShrinkageStatus Excessive_wrinkling = GarFabricShrinkageStatus.None;
        [DataMember]
        public GarFabricShrinkageStatus Torque = GarFabricShrinkageStatus.None;
        [DataMember]
        public GarFabricShrinkageStatus Excessive_Pilling = GarFabricShrinkageStatus.None;
        [DataMember]
        public GarFabricShrinkageStatus Holes = GarFabricShrinkageStatus.None;
        [DataMember]
        public GarFabricShrinkageStatus Handfeel = GarFabricShrinkageStatus.None;
        /// <summary>
        /// FINAL_RESULT is a field of its own and is not worked out in this class from the checks
        /// above it.
        /// </summary>
        [DataMember]
        public GarFabricShrinkageStatus FINAL_RESULT = GarFabricShrinkageStatus.None;
    }
}
