/*
 * Sends one approval decision on an influencer. status starts as Pending, so an object with only
 * its ID set stays undecided.
 */
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>An approver's decision on one influencer's registration.</summary>
    [DataContract]
    public partial class Influencer_ApprovalInfo
    {
        [DataMember]
        public string Influencer_ID = string.Empty;
        [DataMember]
        public LANRERIAInfluencerStatus status = LANRERIAInfluencerStatus.Pending;
        [DataMember]
        public string Remark = string.Empty;
    }
}
