using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>Server-query entries of the approval (authorisation) flow in LANRERIAWebAuthorization.</summary>
    internal static partial class LANRERIAServerQueries
    {
        static partial void AddServerQueriesAuthorization(Dictionary<LANRERIAGetServerQuerySubType, LANRERIAQuery> getQueries, Dictionary<LANRERIASetServerQuerySubType, LANRERIAQuery> setQueries)
        {
            // The users' e-mail and mobile, from the company database, to tell the authorisers of document {0}.
            getQueries.Add(LANRERIAGetServerQuerySubType.LoadAllUser_Email_CellNo, new LANRERIAQuery(
                "Select ID, UserName, EmailID, CellNo From UserMaster"));
            // Who authorises in whose place on the document date {0}.
            getQueries.Add(LANRERIAGetServerQuerySubType.LoadSubstituteUser, new LANRERIAQuery(
                "Select UserFromID, UserToID From ConAuthorityOverride Where PeriodFrom <= '{0}' And PeriodTo >= '{0}'"));
            getQueries.Add(LANRERIAGetServerQuerySubType.GetURLDataForID, new LANRERIAQuery(
                "Select ID, DocumentID, VType, AuthDate, ExpiryDate, Status, URLParameters, ActionDate From ETAuthorizationURL Where ID = '{0}'"));
        }
    }
}
