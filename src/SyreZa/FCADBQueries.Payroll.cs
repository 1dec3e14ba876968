using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FCADBQueries
    {
        /// <summary>
        /// The payroll masters' display queries; the column names are the ones the Display_
        /// operations read from the row.
        /// </summary>
        static partial void AddGetQueriesPayroll()
        {
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayPayMstShiftByID, new LANRERIAQuery(
                "Select ID, Name, Code, Prefix, DirectAlphaNumericNumber, SworkTime, EWorkTime, BreakFrom, Breakupto, BreakFrom2, Breakupto2, BreakFrom3, Breakupto3 " +
                "From PayMstShift Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0})"));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayPayMstESIDispensaryByID, new LANRERIAQuery(
                "Select ID, Name, Code, Prefix, DirectAlphaNumericNumber, FLName, ISNULL(Inactive, 0) as Inactive, Address1, Address2, Address3 " +
                "From PayMstESIDispensary Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0})"));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayITDeductionByID, new LANRERIAQuery(
                "Select ID, Name, Section, SubSection From PayMstITDeduction Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0})"));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayLoanSchemeByID, new LANRERIAQuery(
                "Select ID, Name, Code, Prefix, DirectAlphaNumericNumber, FLName, ISNULL(Inactive, 0) as Inactive, MaxAmount, MaxPeriod, GrossPercetage, InterestType, InterestRate " +
                "From PayMstLoanScheme Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0})"));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayPayMstCommonByID, new LANRERIAQuery(
                "Select C.ID, C.Name, C.Code, C.Prefix, C.Num, C.FLName, ISNULL(C.Inactive, 0) as Inactive, C.MasterType, C.Type, C.TypeName, C.Misc1, " +
                "C.ParentID, P.Name as ParentName " +
                "From PayMstCommon C LEFT OUTER JOIN PayMstCommon P ON P.ID = C.ParentID Where C.ID = LANRERIA_QUERY_FORMATUNIQUEID({0})"));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayHolidays, new LANRERIAQuery(
                "Select Description, FromDate, ToDate, Type From PayMstHolidays " +
                "Where DivisionID = LANRERIA_QUERY_FORMATUNIQUEID({0}) And StateID = LANRERIA_QUERY_FORMATUNIQUEID({1}) And Year = LANRERIA_QUERY_FORMATNUMBER({2}) " +
                "Order By FromDate"));
        }
    }
}
