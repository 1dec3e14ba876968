/*
 * Serializable per-roll record for a fabric inspection, nesting a list of defect lines.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>One inspected roll of a fabric inspection: its measures, points and defect lines.</summary>
    [DataContract]
    public partial class LANRERIAWebFabricInspectionDetail
    {
        [DataMember]
        public int RollNo = 0;
        [DataMember]
        public double GSM = 0;
        [DataMember]
        public double Width = 0;
        [DataMember]
        public double Weight = 0;
        [DataMember]
        public double Yards = 0;
        [DataMember]
        public int TotalPoints = 0;
        /// <summary>
        /// PointsPer100Yard is stored as given; it is not computed here from TotalPoints and Yards.
        /// </summary>
        [DataMember]
        public double PointsPer100Yard = 0;
        /// <summary>
        /// A new roll starts as Pending until its status is set.
        /// </summary>
        [DataMember]
        public LANRERIAInspectionStatus Status = LANRERIAInspectionStatus.Pending;
        /// <summary>
        /// RelaxtionStart and RelaxtionEnd are kept as text and start empty rather than null.
        /// </summary>
        [DataMember]
        public string RelaxtionStart = string.Empty;
        [DataMember]
        public string RelaxtionEnd = string.Empty;
        [DataMember]
        public List<LANRERIAWebFabricInspectionSubDetail> DefectList = new List<LANRERIAWebFabricInspectionSubDetail>();
    }
}
