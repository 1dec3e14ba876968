/*
 * Carries one approval decision on an influencer's purchase as a data contract. Status starts as
 * Pending and Qty at 0, so an unfilled object reads as an undecided approval.
 */
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A stockist's decision on one purchase an influencer reported (Inf_Influencer_Purchase).</summary>
    [DataContract]
    public partial class InfluencerPurchase_ApprovalInfo
    {
        [DataMember]
        public string PurchaseID = string.Empty;
        [DataMember]
        public string App_UserID = string.Empty;
        [DataMember]
        public LANRERIAInfluencerStatus Status = LANRERIAInfluencerStatus.Pending;
        [DataMember]
        public string App_Date = string.Empty;
        [DataMember]
        public double Qty = 0;
        [DataMember]
        public string Remarks = string.Empty;
    }
}
