using LANRERIAIntUtility;
using System.Collections.Generic;
using System.Configuration;

namespace SyreZa
{
    public partial class FCADBQueries
    {
        private static Dictionary<LANRERIAGetQuerySubType, LANRERIAQuery> m_ListGetSubQuery = new Dictionary<LANRERIAGetQuerySubType, LANRERIAQuery>();
        internal static Dictionary<LANRERIASetQuerySubType, LANRERIAQuery> m_ListSetSubQuery = new Dictionary<LANRERIASetQuerySubType, LANRERIAQuery>();

        /// <summary>
        /// Read on every access, not cached; only the exact string "1" selects MySQL, so a
        /// missing, empty or other value falls back to MSSQL.
        /// </summary>
        public static LANRERIADatabaseMode DatabaseMode { get { return ConfigurationManager.AppSettings["dbmode"] == "1" ? LANRERIADatabaseMode.MySQL : LANRERIADatabaseMode.MSSQL; } }

        /// <summary>
        /// Runs once before first use, filling both catalogs for the lifetime of the process.
        /// </summary>
        static FCADBQueries()
        {
            PopulateAllGetSubQueries();
            PopulateAllSetSubQueries();
        }
    }
}
