using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Fills the query catalog once (from the static constructor in FCADBQueries.cs). Each part adds the entries
    /// its operations use in its own file, FCADBQueries.&lt;Part&gt;.cs, by writing the body of its two partial
    /// methods below, e.g.
    ///     static partial void AddGetQueriesConfiguration()
    ///     {
    ///         m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.X, new LANRERIAQuery("Select ... Where ID = {0}"));
    ///     }
    /// A part that adds nothing leaves its methods unwritten.
    /// </summary>
    public partial class FCADBQueries
    {
        public static void PopulateAllGetSubQueries()
        {
            AddGetQueriesCore();
            AddGetQueriesConfiguration();
            AddGetQueriesPayroll();
            AddGetQueriesDataService();
            AddGetQueriesMasters();
            AddGetQueriesPosting();
            AddGetQueriesBusinessVertical();
            AddGetQueriesImport();
            AddGetQueriesDocuments();
            AddGetQueriesReports();
            AddGetQueriesGST();
            AddGetQueriesIntegrations();
        }

        public static void PopulateAllSetSubQueries()
        {
            AddSetQueriesCore();
            AddSetQueriesConfiguration();
            AddSetQueriesPayroll();
            AddSetQueriesDataService();
            AddSetQueriesMasters();
            AddSetQueriesPosting();
            AddSetQueriesBusinessVertical();
            AddSetQueriesImport();
            AddSetQueriesDocuments();
            AddSetQueriesReports();
            AddSetQueriesGST();
            AddSetQueriesIntegrations();
        }

        static partial void AddGetQueriesCore();
        static partial void AddGetQueriesConfiguration();
        static partial void AddGetQueriesPayroll();
        static partial void AddGetQueriesDataService();
        static partial void AddGetQueriesMasters();
        static partial void AddGetQueriesPosting();
        static partial void AddGetQueriesBusinessVertical();
        static partial void AddGetQueriesImport();
        static partial void AddGetQueriesDocuments();
        static partial void AddGetQueriesReports();
        static partial void AddGetQueriesGST();
        static partial void AddGetQueriesIntegrations();

        static partial void AddSetQueriesCore();
        static partial void AddSetQueriesConfiguration();
        static partial void AddSetQueriesPayroll();
        static partial void AddSetQueriesDataService();
        static partial void AddSetQueriesMasters();
        static partial void AddSetQueriesPosting();
        static partial void AddSetQueriesBusinessVertical();
        static partial void AddSetQueriesImport();
        static partial void AddSetQueriesDocuments();
        static partial void AddSetQueriesReports();
        static partial void AddSetQueriesGST();
        static partial void AddSetQueriesIntegrations();
    }
}
