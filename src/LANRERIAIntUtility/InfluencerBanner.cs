using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>One banner of the influencer app: its text and its image as base64.</summary>
    [DataContract]
    public partial class InfluencerBanner
    {
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public string Image = string.Empty;

        public InfluencerBanner()
        {
        }

        public InfluencerBanner(string description, string image)
        {
            Description = description ?? string.Empty;
            Image = image ?? string.Empty;
        }
    }
}
