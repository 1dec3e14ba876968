/*
 * Two data contracts for a user's profile. LANRERIAWebUserProfileInfo holds the account, address,
 * contact and server settings, and nests one LANRERIAWebUserCVInfo for the statutory and bank
 * details. Every string starts empty and every nested object starts allocated, so a newly built
 * instance serializes with no null members.
 */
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
        /// <summary>
        /// UserType is an enum. Active and IsFixed default to false when they are not set.
        /// </summary>
        [DataMember] public LANRERIAServiceUserType UserType;
        [DataMember] public bool Active;
        [DataMember] public bool IsFixed;
        [DataMember] public string Address1 = string.Empty;
        [DataMember] public string Address2 = string.Empty;
        [DataMember] public string Address3 = string.Empty;
        [DataMember] public string CityName = string.Empty;
        /// <summary>
        /// State and country travel only as integer IDs, not as IDName pairs, so a value that was
        /// not sent reads as 0.
        /// </summary>
        [DataMember] public int StateISID;
        [DataMember] public int CountryISID;
        [DataMember] public string Phone = string.Empty;
        [DataMember] public string Cell = string.Empty;
        [DataMember] public string Email = string.Empty;
        [DataMember] public string EmailPassword = string.Empty;
        [DataMember] public string UserImage = string.Empty;
        /// <summary>
        /// The mail and SMS servers are referenced by IDName, not embedded, so only their ID and
        /// name travel with the profile.
        /// </summary>
        [DataMember] public IDName MailServer = new IDName();
        [DataMember] public IDName SMSServer = new IDName();
        /// <summary>
        /// CVInfo is allocated on construction, so code can read CVInfo.PAN without a null check on
        /// a new profile. That does not hold for one that was deserialized without the member.
        /// </summary>
        [DataMember] public LANRERIAWebUserCVInfo CVInfo = new LANRERIAWebUserCVInfo();
    }

    /// <summary>
    /// The statutory, bank and user-defined details of the customer or vendor a self-service user is.
    /// </summary>
    [DataContract]
    public class LANRERIAWebUserCVInfo
    {
        [DataMember] public string PAN = string.Empty;
        [DataMember] public string GSTIN = string.Empty;
        [DataMember] public string BankAcNo = string.Empty;
        [DataMember] public string BankName = string.Empty;
        [DataMember] public string Branch = string.Empty;
        [DataMember] public string RTGSCode = string.Empty;
        [DataMember] public string SwiftCode = string.Empty;
        /// <summary>
        /// UDF1 to UDF5 are five free-text strings. Nothing in this class gives them a fixed
        /// meaning.
        /// </summary>
        [DataMember] public string UDF1 = string.Empty;
        [DataMember] public string UDF2 = string.Empty;
        [DataMember] public string UDF3 = string.Empty;
        [DataMember] public string UDF4 = string.Empty;
        [DataMember] public string UDF5 = string.Empty;
    }
}
