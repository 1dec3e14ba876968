using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>One kind of cutting defect of a spreading and cutting record and how many were found.</summary>
    [DataContract]
    public partial class LANRERIAWebSpreadingCuttingDefact
    {
        [DataMember]
        public string DefactType = string.Empty;
        [DataMember]
        public int DefactTypeVal = 0;
        [DataMember]
        public int NoOfDefacts = 0;
        [DataMember]
        public string Remark = string.Empty;
    }
}
