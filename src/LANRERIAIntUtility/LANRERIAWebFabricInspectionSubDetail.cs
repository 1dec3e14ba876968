/*
 * Serializable defect counts for one line of an inspected roll, one integer per defect kind, all
 * starting at zero.
 */
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>One defect line of an inspected roll: the count of each kind of defect.</summary>
    [DataContract]
    public partial class LANRERIAWebFabricInspectionSubDetail
    {
        /// <summary>
        /// TotalDefects is a stored field; nothing here sums the per-kind counts into it, so it
        /// holds whatever value was set.
        /// </summary>
        [DataMember]
        public int TotalDefects = 0;
        [DataMember]
        public int Dimension = 0;
        [DataMember]
        public int Hole = 0;
        [DataMember]
        public int FabricCut = 0;
        [DataMember]
        public int Patta = 0;
        [DataMember]
        public int NeedleLine = 0;
        [DataMember]
        public int Fly = 0;
        [DataMember]
        public int ColorStain = 0;
        [DataMember]
        public int OilStain = 0;
        [DataMember]
        public int Patch = 0;
        [DataMember]
        public int DryMarks = 0;
        [DataMember]
        public int Bowing = 0;
        [DataMember]
        public int Other = 0;
        /// <summary>
        /// Free-text remark, empty rather than null on a new line.
        /// </summary>
        [DataMember]
        public string Remark = string.Empty;
    }
}
