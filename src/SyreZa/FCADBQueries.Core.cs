using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FCADBQueries
    {
        static partial void AddSetQueriesCore()
        {
            // SetDataInfo(DatabaseType, string query): the query itself is the one parameter (ParamTypeML.Sp),
            // written into the text in place of {0}.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.ExecuteMiscQuery, new LANRERIAQuery("{0}"));
        }
    }
}
