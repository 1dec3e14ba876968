using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The signed-in user's own profile: contact details, mail password and picture (base64).
    /// </summary>
    [DataContract]
    public class LANRERIAWebUserProfileInfo
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public string UserID = string.Empty;
        [DataMember] public string UserName = string.Empty;
        [DataMember] public string UserGroupID = string.Empty;
        [DataMember] public LANRERIAServiceUserType UserType;
        [DataMember] public bool Active;
        [DataMember] public bool IsFixed;
        [DataMember] public string Address1 = string.Empty;
        [DataMember] public string Address2 = string.Empty;
        [DataMember] public string Address3 = string.Empty;
        [DataMember] public string CityName = string.Empty;
        [DataMember] public int StateISID;
        [DataMember] public int CountryISID;
        [DataMember] public string Phone = string.Empty;
        [DataMember] public string Cell = string.Empty;
        [DataMember] public string Email = string.Empty;
        [DataMember] public string EmailPassword = string.Empty;
        [DataMember] public string UserImage = string.Empty;
    }
}
