using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Fills the web set-query catalog (m_ListWebSetSubQuery) once, from the static constructor in
    /// LANRERIAWebDBQueries.cs. As with FCADBQueries, each part writes the body of its partial method in its own
    /// file (LANRERIAWebDBQueries.&lt;Part&gt;.cs); the get catalog is filled in LANRERIAWebDBQueries.SubQueries.cs.
    /// </summary>
    public partial class LANRERIAWebDBQueries
    {
        public static void PopulateAllWebSetSubQueries()
        {
            AddWebSetQueriesConfiguration();
            AddWebSetQueriesPayroll();
            AddWebSetQueriesDataService();
            AddWebSetQueriesDashboard();
        }

        static partial void AddWebSetQueriesConfiguration();
        static partial void AddWebSetQueriesPayroll();
        static partial void AddWebSetQueriesDataService();
        static partial void AddWebSetQueriesDashboard();
    }
}
