using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The company's password policy, stored as one "|"-separated value in that order.
    /// </summary>
    [DataContract]
    public class LANRERIAWebPasswordAdministrationInfo
    {
        [DataMember] public int MinimumLength;
        [DataMember] public int MinimumUcaseChar;
        [DataMember] public int MinimumLcaseChar;
        [DataMember] public int MinimumNoOfDigits;
        [DataMember] public int MaxLoginAttempts;
    }
}
