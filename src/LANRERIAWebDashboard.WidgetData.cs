/*
 * Builds the JSON payload for one dashboard widget. PendingAmount and Receivable widgets take
 * their data from GetDashboardAgeingSummary. Every other type takes the widget's stored SQL text,
 * replaces its placeholder tokens with literal values and runs it against the caller's database.
 * Those values come from the caller, the company accounting period, the current date and the
 * filter data. Only the first result table is turned into JSON, and an error or an empty result
 * yields an empty string, with the error message left in strErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
#region LANRERIA References
using LANRERIAIntUtility;
#endregion

namespace SyreZa
{
    /// <summary>
    /// Web Dashboard Functions related to Dashboard
    /// </summary>
    internal static partial class LANRERIAWebDashboard
    {
        /// <summary>
        /// Get Dashboard Widget Data JSON String
        /// </summary>
        /// <param name="apiData">API User Data</param>
        /// <param name="WidgetItem">Widget Item</param>
        /// <param name="WidgetType">Widget Type</param>
        /// <param name="filter_data">Widget filter data</param>
        /// <param name="strErrorInfo">Error Info</param>
        /// <returns></returns>
        internal static string GetDashboardWidgetData(APIExtendedData apiData, LANRERIAWebDashboardItem WidgetItem, LANRERIADashboardWidgetType WidgetType, LANRERIAWebUserDashboardWidgetFilter filter_data, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            DataSet dsData = null;

            // CompanyDetails
            FCANCompanyInfo companyDetails = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);

            // Company info is needed for the accounting period, so a lookup error ends the call
            // here with the message still in strErrorInfo.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return "";
            DateTime fromPeriod = LANRERIAConvert.ToDateTimeFromString(companyDetails.AccountingPeriod.from_period);

            //filter param
            List<string> lstFilter = GetFilterParam(apiData, WidgetType, filter_data);

            // Accountin from period Formated
            string acctFrom = "Convert(DateTime, '" + fromPeriod + "', 103)";
            // Each bound is the first day of a month, written dd/MM/yyyy to match SQL Server style
            // 103. AddMonths carries the year back, so in February last3MonthFrom is 1 November of
            // the previous year.
            string currMonthFrom = "Convert(DateTime, '" + new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).ToString("dd/MM/yyyy") + "', 103)";
            string last6MonthFrom = "Convert(DateTime, '" + new DateTime(DateTime.Now.AddMonths(-6).Year, DateTime.Now.AddMonths(-6).Month, 1).ToString("dd/MM/yyyy") + "', 103)";
            string last2MonthFrom = "Convert(DateTime, '" + new DateTime(DateTime.Now.AddMonths(-2).Year, DateTime.Now.AddMonths(-2).Month, 1).ToString("dd/MM/yyyy") + "', 103)";
            string last3MonthFrom = "Convert(DateTime, '" + new DateTime(DateTime.Now.AddMonths(-3).Year, DateTime.Now.AddMonths(-3).Month, 1).ToString("dd/MM/yyyy") + "', 103)";

            // Ageing widgets never use WidgetItem.Query or the filter tokens.
            if (WidgetType == LANRERIADashboardWidgetType.PendingAmount || WidgetType == LANRERIADashboardWidgetType.Receivable)
            {
                dsData = GetDashboardAgeingSummary(WidgetType, apiData, out strErrorInfo);
            }
            else
            {
                string query = WidgetItem.Query;

                // User Filter
                string UserID = "'" + ("" + apiData.user_id).Replace("'", "''") + "'";
                // A salesman's user filter widens from just their own ID to also cover every user
                // mapped to one of their child salesmen. UserID starts as the caller's quoted ID,
                // and the loop below appends ",'id'" for each mapped user. This gives a list such
                // as 'a','b','c' for use inside an IN clause.
                if (apiData.user_type == LANRERIAServiceUserType.Salesman)
                {
                    DataSet dsSalesman = FWDataFunctions.GetMiscData("Select ID2 as SalesmanID " +
                        " From MapCommon " +
                        " Where Type = " + LANRERIAMappingType.Salesman.GetHashCode() + " And ID1 = '" + ("" + apiData.user_id).Replace("'", "''") + "'",
                        apiData.db_name, out strErrorInfo, true);

                    if (!LANRERIAValidateData.IsNotValidDataSet(dsSalesman))
                    {
                        // Only the first mapping row is used, so a user mapped to several salesmen
                        // is resolved through one of them.
                        Guid SalesmanID = LANRERIAConvert.ToGuid(dsSalesman.Tables[0].Rows[0]["SalesmanID"]);
                        string childSalesmanID = FWDataFunctions.GetChildSalesmanIDForSalesman(apiData, SalesmanID, out strErrorInfo);

                        dsSalesman = FWDataFunctions.GetMiscData("Select ID1 as UserID " +
                        " From MapCommon " +
                        " Where Type = " + LANRERIAMappingType.Salesman.GetHashCode() + " And ID2 in (" + childSalesmanID + ")",
                        apiData.db_name, out strErrorInfo, true);

                        if (!LANRERIAValidateData.IsNotValidDataSet(dsSalesman))
                        {
                            foreach (DataRow drSalesman in dsSalesman.Tables[0].Rows)
                            {
                                UserID += ",'" + LANRERIAConvert.ToString(drSalesman["UserID"]).Replace("'", "''") + "'";
                            }
                        }
                    }
                }

                query = query.Replace("@UserID", UserID);

                //Filter Param

                query = query.Replace("@AcctFrom", acctFrom);
                // @CurMonthFrom must be replaced before @CurMonth, because @CurMonth is its
                // prefix. Reversing the order would leave "From" dangling after the month number.
                query = query.Replace("@CurMonthFrom", currMonthFrom);
                query = query.Replace("@CurMonth", DateTime.Now.Month.ToString());
                query = query.Replace("@CurYear", DateTime.Now.Year.ToString());
                query = query.Replace("@Last2Month", last2MonthFrom);
                query = query.Replace("@Last3Month", last3MonthFrom);
                query = query.Replace("@Last6Month", last6MonthFrom);
                query = query.Replace("@CompanyDBName", LANRERIAWebServerConfiguration.GetCompanyDBName( null));
                query = query.Replace("@DivisionID", "'" + ("" + apiData.division_id).Replace("'", "''") + "'");
                query = query.Replace("@PartyID", "'" + ("" + filter_data.PartyId).Replace("'", "''") + "'");
                query = query.Replace("@ItemID", "'" + ("" + filter_data.ItemId).Replace("'", "''") + "'");
                // FilterParam tokens are numbered from 1 in list order, so the first filter string
                // fills [FilterParam1], the second [FilterParam2], and so on. Tokens with no
                // matching list entry stay in the query.
                int parm = 1;
                foreach (var filterParm in lstFilter)
                {
                    query = query.Replace("[FilterParam" + parm + "]", filterParm);
                    parm++;
                }


                // The brand list is built only when the query asks for it, saving a lookup
                // otherwise. The result is a comma-separated list of quoted brand IDs ordered by
                // name.
                if (query.Contains("@AllBrands"))
                {

                    DataSet dsbrand = FWDataFunctions.GetMiscData("Select ID From MstCommon Where MasterType = " + LANRERIAMenuMaster.ItemBrand.GetHashCode() + " Order By Name",
                    apiData.db_name, out strErrorInfo, true);

                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        return "";
                    string AllBrands = string.Empty;
                    foreach (DataRow dr in dsbrand.Tables[0].Rows)
                    {
                        AllBrands += "'" + LANRERIAConvert.ToString(dr["ID"]) + "',";
                    }
                    // TrimEnd drops the trailing comma. With no brands, the token becomes an empty
                    // string.
                    AllBrands = AllBrands.TrimEnd(',');
                    query = query.Replace("@AllBrands", AllBrands);



                }
                if (query.Contains("@AllMonths"))
                {

                    string AllMonths = string.Empty;

                    // The loop runs from January through the current month. In March it yields
                    // '[01 - Y]','[02 - Y]','[03 - Y]', where Y is the current year. Month is at
                    // least 1, so the string always has a trailing comma for Remove to drop.
                    for (int i = 1; i <= DateTime.Now.Month; i++)
                    {

                        AllMonths += "'[" + i.ToString("D2") + " - " + DateTime.Now.Year + "]',";
                    }
                    AllMonths = AllMonths.Remove(AllMonths.Length - 1);
                    query = query.Replace("@AllMonths", AllMonths);



                }


                // An empty query leaves dsData null, which the validity check below turns into an
                // empty result.
                if (!string.IsNullOrWhiteSpace(query))
                {
                    // Get Widget Details
                    dsData = FWDataFunctions.GetMiscData(
                        query, apiData.db_name, out strErrorInfo, true);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        return "";
                }
            }

            // Send Invalid Data if no record
            if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                return string.Empty;

            // Only the first table is serialized, and any further tables the query returns are
            // ignored.
            return LANRERIAConvert.DataTableToJSon(dsData.Tables[0]);
        } // GetDashboardWidgetData

    }
}
