/*
 * Per-size inspection counts, held as doubles starting at 0, with the size reference created at
 * construction.
 */
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>What an accessories inspection found for one size.</summary>
    [DataContract]
    public partial class LANRERIAWebAccessoriesInspectionDetailSizeInfo
    {
        [DataMember]
        public IDName Size = new IDName();
        [DataMember]
        public double InspectedQty = 0;
        [DataMember]
        public double SampleInspected = 0;
        [DataMember]
        public double DefectFound = 0;
        /// <summary>
        /// Starts as Pending, so a new size entry counts as not yet judged until Quality is set.
        /// </summary>
        [DataMember]
        public LANRERIAInspectionStatus Quality = LANRERIAInspectionStatus.Pending;
    }
}
