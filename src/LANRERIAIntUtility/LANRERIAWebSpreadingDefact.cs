/*
 * Holds one defect row of a spreading check for data contract transfer: the defect as text and as
 * a number, the outcome of each of the two checks, and a free remark.
 */
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>One spreading check of a spreading and cutting record, checked twice.</summary>
    [DataContract]
    public partial class LANRERIAWebSpreadingDefact
    {
        [DataMember]
        public string DefactType = string.Empty;
        [DataMember]
        public int DefactTypeVal = 0;
        [DataMember]
        public GarFabricShrinkageStatus FirstCheck = GarFabricShrinkageStatus.None;
        [DataMember]
        public GarFabricShrinkageStatus SecondCheck = GarFabricShrinkageStatus.None;
        [DataMember]
        public string Remark = string.Empty;
    }
}
