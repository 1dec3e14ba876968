/*
 * Holds static tables mapping web get and set sub-types to queries, filled once by the static
 * constructor before any static member is first used.
 */
using System.Collections.Generic;
using LANRERIAIntUtility;


namespace SyreZa
{
    public partial class LANRERIAWebDBQueries
    {
        public const string DB_DATE_TIME_FORMAT = "dd/MM/yyyy HH:mm:ss";

        public static Dictionary<LANRERIAGetWebQuerySubType, LANRERIAQuery> m_ListWebGetSubQuery = new Dictionary<LANRERIAGetWebQuerySubType, LANRERIAQuery>();
        public static Dictionary<LANRERIASetWebQuerySubType, LANRERIAQuery> m_ListWebSetSubQuery = new Dictionary<LANRERIASetWebQuerySubType, LANRERIAQuery>();

        /// <summary>
        /// Static field initializers run before this body, so both dictionaries exist when the
        /// populate calls fill them.
        /// </summary>
        static LANRERIAWebDBQueries()
        {
            PopulateAllGetSubQueries();
            PopulateAllWebSetSubQueries();
        }
    }


}
