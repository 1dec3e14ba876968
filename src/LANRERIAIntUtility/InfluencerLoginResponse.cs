using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>What the influencer app gets on login: who signed in, the OTP sent, and the banners to show.</summary>
    [DataContract]
    public partial class InfluencerLoginResponse
    {
        [DataMember]
        public LANRERIAMasionUserType UserType = LANRERIAMasionUserType.INFLUENCER;
        [DataMember]
        public Influencer_Info Influencer_Info = new Influencer_Info();
        [DataMember]
        public string OTP = string.Empty;
        [DataMember]
        public List<InfluencerBanner> Offer_BannerList = new List<InfluencerBanner>();
        [DataMember]
        public List<InfluencerBanner> CompanyProfile_BannerList = new List<InfluencerBanner>();
        [DataMember]
        public List<InfluencerBanner> Promotion_BannerList = new List<InfluencerBanner>();
    }
}
