/*
 * Builds and runs the SQL text behind master lookup lists and edit lists, and returns the rows as
 * DataSets. GetMaterListData first tries a few fixed document queries. If none applies, it
 * assembles a statement from the list-view configuration: an optional hierarchy CTE, the select
 * and from clause, the where clause, a single-ID match, the fragments from GetAdditionalCriteria
 * and the order-by clause, then fills placeholder tokens before running it. GetEditListData does
 * the same from the edit-list configuration, probing the query's columns with an always-false
 * filter before adding branch, date, division, rights, self-service, employee and status filters.
 * Each helper returns an SQL fragment that starts with And, or empty text for no filter, so
 * fragments can be appended after a where clause one after another; failures travel back through
 * the strErrorInfo out parameter, usually with a null result.
 */
#region UsingDirectives

using System;
using System.Data;
using System.Collections.Generic;
using LANRERIAIntUtility;


#endregion

namespace SyreZa
{
	#region Data Class
    /// <summary>
    /// Holds no fields; every method builds its result only from its arguments and from the static
    /// lookup services it calls, so no state is carried from one call to the next.
    /// </summary>
    internal static class FWListFunction
    {

        #region ListMasters
        /// <summary>
        /// Returns the rows for a master lookup list, or null with strErrorInfo set on failure.
        /// strID narrows the list to one record. strCriteria adds caller SQL and DataSetFilter adds
        /// a DataTable.Select expression applied after the query. AvoidUserRights and
        /// AvoidDivisionRights skip those filter groups, listParams fill the LANRERIA_LIST_PARAM0
        /// to LANRERIA_LIST_PARAM10 tokens, and ReportMode switches some rights to their report
        /// variants.
        /// </summary>
        internal static DataSet GetMaterListData(

            APIExtendedData apiData,
            LANRERIAMasterListType masterListType,
            LANRERIAMasterListSubType ListSubType,
            LANRERIAMenuMaster VType,
            string strID,
            string strCriteria,
            bool AvoidUserRights,
            string DataSetFilter,
            bool AvoidDivisionRights,
            bool RefreshDataset,
            System.Collections.Generic.List<string> listParams,
            bool ReportMode,
            out string strErrorInfo)
        {

            try
            {

                // These are as per framework design, and the implemenation may differ on the respective framework
                // Confirm the same with the Framework team before proceeding

                DataSet masterListForAttributeDocumentTypeTransaction = GetMasterListDataForAttributeDocumentTypeTransaction(apiData, masterListType,
                        out strErrorInfo);
                // The fixed document queries come first. An error stops here with null, and any
                // non-null DataSet, even an empty one, is the final answer, so the list-view
                // configuration is never read for those list types. A null result means the list
                // type has no fixed query and the configured path below runs.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                if (masterListForAttributeDocumentTypeTransaction != null)
                {
                    return masterListForAttributeDocumentTypeTransaction;
                }

                // Removing the text of Guid.Empty turns an empty-GUID ID into an empty string,
                // which the later strID checks treat as no ID, so the full list comes back. A null
                // strID throws here and ends in the catch block, which reports the exception
                // message.
                strID = strID.Replace(System.Guid.Empty.ToString(), "");

                // The list-view configuration supplies every piece of the statement: the ID
                // column, the selected columns, the from, where and order-by clauses, the master
                // table name and which database to query. Without it, or without AllColumn,
                // nothing can be built, so the method returns null.
                LANRERIAWebListViewConfigurationInfo lvConfigInfo = LANRERIAWebServiceStaticData.GetListViewConfiguration(apiData, masterListType, out strErrorInfo);
                if (lvConfigInfo == null)
                {
                    return null;
                }

                if (!LANRERIAValidateData.IsValidString(lvConfigInfo.AllColumn))
                {
                    return null;
                }

                // IDColumn is used twice: as the first column of the select list, aliased as ID,
                // and as the left side of the single-record match further down.
                string IDColumn = LANRERIAConvert.ToString(lvConfigInfo.IDColumn);
                if (masterListType == LANRERIAMasterListType.StockTransferInput)
                {
                    // Stock transfer input rows have no single key, so the ID is a pipe-joined
                    // string of the item ID, the sub-item ID and ten attribute IDs, each cast to
                    // text. Nulls are replaced by the empty GUID text, so the string always has
                    // twelve parts separated by eleven '|' characters.
                    IDColumn = " Cast(ST.ItemID as nvarchar(50)) + '|' +  Cast(ISNULL(ST.SubItemID,'00000000-0000-0000-0000-000000000000') as nvarchar(50)) + '|' +  Cast(ISNULL(ST.SubDetAttribID1,'00000000-0000-0000-0000-000000000000') as nvarchar(50)) + '|' +  Cast(ISNULL(ST.SubDetAttribID2,'00000000-0000-0000-0000-000000000000') as nvarchar(50)) + '|' +  Cast(ISNULL(ST.SubDetAttribID3,'00000000-0000-0000-0000-000000000000') as nvarchar(50)) + '|' +  Cast(ISNULL(ST.SubDetAttribID4,'00000000-0000-0000-0000-000000000000') as nvarchar(50)) + '|' +  Cast(ISNULL(ST.SubDetAttribID5,'00000000-0000-0000-0000-000000000000') as nvarchar(50)) + '|' +  Cast(ISNULL(ST.SubDetAttribID6,'00000000-0000-0000-0000-000000000000') as nvarchar(50)) + '|' +  Cast(ISNULL(ST.SubDetAttribID7,'00000000-0000-0000-0000-000000000000') as nvarchar(50)) + '|' +  Cast(ISNULL(ST.SubDetAttribID8,'00000000-0000-0000-0000-000000000000') as nvarchar(50)) + '|' +  Cast(ISNULL(ST.SubDetAttribID9,'00000000-0000-0000-0000-000000000000') as nvarchar(50)) + '|' +  Cast(ISNULL(ST.SubDetAttribID10,'00000000-0000-0000-0000-000000000000') as nvarchar(50))";
                }
                // An empty ID column is treated like a missing configuration and yields null, with
                // whatever strErrorInfo the configuration lookup left behind.
                if (string.IsNullOrWhiteSpace(IDColumn))
                {
                    return null;
                }

                DataSet DS = null;
                string strSelStmt = string.Empty;
                // The table name is passed to GetAdditionalCriteria, which prefixes the Inactive
                // and ApprovalStatus columns with it, so it must match the table name or alias
                // used in the configured from clause.
                string masterTable = LANRERIAConvert.ToString(lvConfigInfo.TableName);

                // Hierarchy CTEs are prepended only for employee, employee-advance and salesman
                // lists, only when the user's employee data right is own data plus active
                // hierarchy, and only when user rights are not bypassed. The CTE must come before
                // the select text appended below, because a With clause has to open the statement.
                if (LANRERIAWebServiceStaticData.GetUserDataRights(apiData, out strErrorInfo).EmployeeData == LANRERIAEmployeeData.OwnDataAndActiveHierarchy)
                {
                    if (!AvoidUserRights)
                    {
                        if (masterListType == LANRERIAMasterListType.EmployeeAdvance || masterListType == LANRERIAMasterListType.Employee)
                        {
                            // Emp starts from the current user's employee ID and recursively adds
                            // every employee whose posting names an Emp member as parent, so it
                            // ends up holding the user and everyone reporting below them.
                            // GetAdditionalCriteria later filters PayMstEmployee.ID against this
                            // Emp set for the same data right.
                            strSelStmt += " With Emp (EmpID) As " +
                                        " (SELECT a.ID " +
                                        " FROM PayMstEmployee a " +
                                        " LEFT OUTER JOIN PayMstEmployeePosting AS Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = a.ID Order By EffectiveFrom DESC limit 1)" +
					                    " LEFT OUTER JOIN PayMstEmployee AS Parent ON Posting.ParentID = Parent.ID " +
                                        " where a.ID in ('" + LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo).Basic.ID + "') " +
                                        " Union All " +
                                        " (SELECT  a.EmpID FROM PayMstEmployeePosting AS a  " +
                                        " INNER JOIN PayMstEmployeePosting AS b " +
                                        " ON a.ParentID = b.EmpID INNER JOIN Emp AS c ON a.ParentID = c.EmpID)) ";
                        }
                        else if (masterListType == LANRERIAMasterListType.Salesman)
                        {
                            // Salesman starts from the sales-team rows mapped to the current user
                            // through the salesman-to-branch mapping in MapCommon. It then
                            // recursively adds every team member whose ParentID is already in the
                            // set. The mapping type goes into the SQL as the enum's numeric value
                            // through GetHashCode.
                            strSelStmt += " With Salesman (SalesmanID) As " +
                                        " (SELECT a.ID " +
                                        " FROM MstSalesTeam a " +
                                        " LEFT OUTER JOIN MstSalesTeam AS Parent ON Parent.ID = a.ParentID " +
                                        " where a.ID in (Select ID2 From MapCommon Where Type = " + LANRERIAMappingType.Salesman2Branch.GetHashCode() + " " +
                                            " And ID1 = '" + LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo).Basic.ID + "')" +
                                        " Union All " +
                                        " (SELECT  a.ID FROM MstSalesTeam AS a  " +
                                        " INNER JOIN MstSalesTeam AS b " +
                                        " ON a.ParentID = b.ID INNER JOIN Salesman AS c ON a.ParentID = c.SalesmanID)) ";
                        }
                    }
                }

                // An empty FromClause means AllColumn holds a complete query on its own, so it is
                // appended as is. Otherwise the select is assembled with the ID column aliased as
                // ID in front of the configured columns.
                if (!LANRERIAValidateData.IsValidString(lvConfigInfo.FromClause))
                {
                    strSelStmt += LANRERIAConvert.ToString(lvConfigInfo.AllColumn);
                }
                else
                {

                    strSelStmt += " Select " + IDColumn + " As ID ";
                    strSelStmt += "," + LANRERIAConvert.ToString(lvConfigInfo.AllColumn);
                    strSelStmt += " " + LANRERIAConvert.ToString(lvConfigInfo.FromClause);
                }

                // For the voucher type list, LANRERIA_LIST_PARAM1 in the where clause becomes the
                // voucher type's numeric value before the general token loop runs, so the loop's
                // empty default for that token never reaches it.
                if (LANRERIAValidateData.IsValidString(lvConfigInfo.WhereClause))
                {
                    if (masterListType == LANRERIAMasterListType.VoucherType)
                    {
                        lvConfigInfo.WhereClause = lvConfigInfo.WhereClause.Replace("LANRERIA_LIST_PARAM1", VType.GetHashCode().ToString());
                    }

                    strSelStmt += " " + LANRERIAConvert.ToString(lvConfigInfo.WhereClause);
                }
                else if (!LANRERIAValidateData.IsValidString(lvConfigInfo.FromClause))
                {
                    // If find full query in AllColumn, then don't fire select, Just need add 1=1
                    strSelStmt += " Where 1=1 ";
                }

                // For a single-record lookup, the ID column is upper-cased and stripped of a
                // DISTINCT keyword so it can sit in a comparison, and single quotes in strID are
                // doubled. For example, an ID column of distinct t.id with strID a'b gives And
                // T.ID = 'a''b'.
                if (strID != "")
                {
                    // Modified on 25-10-2007 for DISTINCT update issue
                    string tempIDColumn = IDColumn.ToUpper().Replace("DISTINCT ", "");
                    strSelStmt = strSelStmt + " And " + tempIDColumn + " = "
                        + "'" + strID.Replace("'", "''") + "'";
                }

                // Rights and filter fragments from GetAdditionalCriteria come after the caller's
                // own criteria, and both go in before the order-by clause so they stay inside the
                // where clause.
                strCriteria += GetAdditionalCriteria(apiData, masterListType, ListSubType, VType, masterTable,
                                AvoidUserRights, AvoidDivisionRights, ReportMode, out strErrorInfo);
                strSelStmt += strCriteria;

                if (LANRERIAValidateData.IsValidString(lvConfigInfo.OrderByClause))
                {
                    strSelStmt = strSelStmt + " " + LANRERIAConvert.ToString(lvConfigInfo.OrderByClause);
                }

                // Configured SQL can refer to the company database through the
                // LANRERIA_PARAM_Company token. It is replaced with the company database name
                // across the whole statement, criteria included.
                strSelStmt = strSelStmt.Replace("LANRERIA_PARAM_Company", LANRERIAWebServerConfiguration.GetCompanyDBName(null));

                // Tokens are replaced from LANRERIA_LIST_PARAM10 down to LANRERIA_LIST_PARAM0, so
                // replacing PARAM1 cannot eat the start of PARAM10. Positions are zero based: with
                // listParams A and B, PARAM0 becomes A, PARAM1 becomes B and PARAM2 to PARAM10
                // become empty text. Tokens without a value are always removed.
                for (int i = 10; i >= 0; i--)
                {
                    string param = "";
                    if (listParams != null && listParams.Count > i)
                    {
                        // Null entries become empty text and single quotes are doubled, so a value
                        // such as a'b lands in a quoted literal as a''b.
                        param = (listParams[i] ?? string.Empty).Replace("'", "''");
                    }
                    strSelStmt = strSelStmt.Replace("LANRERIA_LIST_PARAM" + i, param);
                }

                string dbName = string.Empty;
                // IsCompDB picks the target database: 1 is the company database, 2 is the
                // LANRERIASupport database, and any other value is the caller's own database from
                // apiData.
                if (lvConfigInfo.IsCompDB == 1)
                {
                    dbName = LANRERIAWebServerConfiguration.GetCompanyDBName(null);
                }
                else if (lvConfigInfo.IsCompDB == 2)
                {
                    dbName = "LANRERIASupport";
                }
                else
                {
                    dbName = apiData.db_name;
                }
                // The whole statement, including the quoted values taken from strID and
                // listParams, is lower-cased before it runs.
                strSelStmt = strSelStmt.ToLower(); //added for mysql
                if (strID != "")
                {
                    // A single-record lookup returns the raw result at once; the error check and
                    // the DataSetFilter step below apply only to full lists.
                    return LANRERIAWebDataUtility.GetData(strSelStmt, dbName, null, true, out strErrorInfo, true);
                }
                else
                {
                    DS = LANRERIAWebDataUtility.GetData(strSelStmt, dbName, null, true, out strErrorInfo, true);

                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return null;
                    }

                    // DataSetFilter is a DataTable.Select expression applied in memory to the
                    // first table after the query, and the matching rows are copied into a fresh
                    // DataSet. An empty filter keeps the query result unchanged.
                    if (!string.IsNullOrWhiteSpace(DataSetFilter))
                    {
                        DS = LANRERIAConvert.RowsToDataSet(DS.Tables[0].Select(DataSetFilter));
                    }
                    return DS;
                }

            }
            catch (System.Exception ex)
            {
                // Any exception from building or running the query comes back as its message in
                // strErrorInfo, with null as the result.
                strErrorInfo = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns a fixed query result for the document-style list types: orders, quotes, bills,
        /// credit notes, production orders and cost sheets, each restricted to its voucher type's
        /// numeric value. Other list types get null, so the caller falls back to the configured
        /// list. A query error gives null with strErrorInfo set, and a null result without an error
        /// becomes an empty DataSet. None of the rights, division or token filters of the
        /// configured path apply here.
        /// </summary>
        private static DataSet GetMasterListDataForAttributeDocumentTypeTransaction(APIExtendedData apiData, LANRERIAMasterListType masterListType, out string strErrorInfo)
        {

            string selStmt = string.Empty;
            strErrorInfo = "";

            switch (masterListType)
            {
                // Orders, Order, QuoteList and SalesQuote all read EtOrderFile and differ only in
                // the VType value they keep; Bill and CreditNote do the same with EtBillFile. The
                // party name comes from a left join, so documents without a matching partner still
                // appear, with a null name.
                case LANRERIAMasterListType.Orders:
                    selStmt = " Select O.ID, O.CombinedVNo, O.VDate, O.DivisionID, O.BranchID, O.PartyID, MstParty.Name as PartyName" +
                                " From EtOrderFile O " +
                                " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = O.PartyID" +
                                " Where O.VType = " + LANRERIAMenuMaster.Orders.GetHashCode();
                    break;

                case LANRERIAMasterListType.ProductionOrder:
                    selStmt = " Select O.ID, O.CombinedVNo, O.VDate, O.DivisionID, O.BranchID" +
                                " From EtProductionOrder O" +
                                " Where O.VType = " + LANRERIAMenuMaster.ProductionEntry.GetHashCode();
                    break;

                case LANRERIAMasterListType.Bill:
                    selStmt = " Select B.ID, B.CombinedVNo, B.VDate, B.DivisionID, B.BranchID, B.PartyID, MstParty.Name as PartyName" +
                                " From EtBillFile B" +
                                " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = B.PartyID" +
                                " Where B.VType = " + LANRERIAMenuMaster.Bill.GetHashCode();
                    break;

                case LANRERIAMasterListType.CreditNote:
                    selStmt = " Select B.ID, B.CombinedVNo, B.VDate, B.DivisionID, B.BranchID, B.PartyID, MstParty.Name as PartyName" +
                                " From EtBillFile B" +
                                " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = B.PartyID" +
                                " Where B.VType = " + LANRERIAMenuMaster.CreditNote.GetHashCode();
                    break;

                case LANRERIAMasterListType.Order:
                    selStmt = " Select O.ID, O.CombinedVNo, O.VDate, O.DivisionID, O.BranchID, O.PartyID, MstParty.Name as PartyName" +
                                " From EtOrderFile O" +
                                " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = O.PartyID" +
                                " Where O.VType = " + LANRERIAMenuMaster.SalesOrder.GetHashCode();
                    break;

                case LANRERIAMasterListType.QuoteList:
                    selStmt = " Select O.ID, O.CombinedVNo, O.VDate, O.DivisionID, O.BranchID, O.PartyID, MstParty.Name as PartyName" +
                                " From EtOrderFile O" +
                                " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = O.PartyID" +
                                " Where O.VType = " + LANRERIAMenuMaster.Quote.GetHashCode();
                    break;

                case LANRERIAMasterListType.SalesQuote:
                    selStmt = " Select O.ID, O.CombinedVNo, O.VDate, O.DivisionID, O.BranchID, O.PartyID, MstParty.Name as PartyName" +
                                " From EtOrderFile O" +
                                " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = O.PartyID" +
                                " Where O.VType = " + LANRERIAMenuMaster.SalesQuote.GetHashCode();
                    break;

                // Costing Start
                case LANRERIAMasterListType.CostSheet:
                    // Cost sheets keep their party in BuyerID, which is joined to the partner
                    // table and returned under the same PartyName alias as the other documents.
                    selStmt = " Select C.ID, C.CombinedVNo, C.VDate, C.DivisionID, C.BranchID, C.BuyerID, MstParty.Name as PartyName" +
                                " From EtCostSheet C" +
                                " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = C.BuyerID" +
                                " Where C.VType = " + LANRERIAMenuMaster.CostSheet.GetHashCode();
                    break;
                // Costing End

                default:
                    // Returning before any query runs keeps every unlisted list type on the
                    // configured path.
                    return null;
            }

            // The fixed queries always run against the caller's database from apiData.
            DataSet ds = FWDataFunctions.GetMiscData(selStmt, apiData.db_name, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }
            // An empty DataSet rather than null tells the caller the list type was handled, so it
            // does not go on to the configured path.
            if (ds == null)
            {
                return new DataSet();
            }
            return ds;
        }


        /// <summary>
        /// Collects the where fragments that follow the configured list query in GetMaterListData,
        /// in this fixed order: division mapping, user rights, sub-type filter, voucher-type
        /// filter, customer or supplier restriction, salesman and employee restrictions, the
        /// inactive filter and the approval filter. Each fragment starts with And, so the result
        /// can be appended straight after a where clause. strErrorInfo holds whatever the last
        /// lookup left; it does not stop the build.
        /// </summary>
        private static string GetAdditionalCriteria(APIExtendedData apiData,
            LANRERIAMasterListType masterListType,
            LANRERIAMasterListSubType ListSubType,
            LANRERIAMenuMaster VType,
            string MasterTable,
            bool AvoidUserRights, bool AvoidDivisionMapping, bool ReportMode,
            out string strErrorInfo)
        {

            strErrorInfo = "";
            string criteria = string.Empty;

            // Both rights helpers are called with MasterType None, so GetDivisionCritForMaster and
            // GetUserRightsForMaster match on the list type alone.
            if (!AvoidDivisionMapping)
            {
                criteria += GetDivisionCritForMaster(apiData, masterListType, LANRERIAMenuMaster.None, out strErrorInfo);
            }

            if (!AvoidUserRights)
            {
                criteria += GetUserRightsForMaster(apiData, masterListType, LANRERIAMenuMaster.None, ReportMode, out strErrorInfo);
            }

            if (ListSubType != LANRERIAMasterListSubType.None)
            {

                // The LedgerGroup and UserGroup sub-types limit user and user-group lists to the
                // group IDs returned for the current user's group. The IDs go into an IN list as
                // returned, and no filter is added when none come back.
                if (ListSubType == LANRERIAMasterListSubType.LedgerGroup)
                {
                    string userGroupID = FWDataFunctions.GetUserGroupIDForCurrentUserGroup(apiData, out strErrorInfo);
                    if (!string.IsNullOrWhiteSpace(userGroupID))
                    {
                        criteria += " And UserMaster.UserGroupID IN (" + userGroupID + ")";
                    }
                }

                else if (ListSubType == LANRERIAMasterListSubType.UserGroup)
                {
                    string userGroupID = FWDataFunctions.GetUserGroupIDForCurrentUserGroup(apiData, out strErrorInfo);
                    if (!string.IsNullOrWhiteSpace(userGroupID))
                    {
                        criteria += " And UserGroupMaster.ID IN (" + userGroupID + ")";
                    }
                }

                else if (ListSubType == LANRERIAMasterListSubType.ConfDivForSalesman)
                {
                    // For the division-for-salesman sub-type, with divisions in use and a specific
                    // division selected, the method returns at once with a filter on the combined
                    // default division and the current one. In that case everything gathered so
                    // far and every filter below is left out of the result; otherwise this
                    // sub-type adds nothing.
                    if (LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo).DivisionApplicable &&
                        LANRERIAConvert.ToGuid(apiData.division_id) != LANRERIAGuidConstants.DefCombinedDivisionID)
                    {
                        return " And ID IN('" + LANRERIAGuidConstants.DefCombinedDivisionID + "', '" + apiData.division_id + "')";
                    }
                }

                // Commonly used for currency
                else
                {
                    // Any other sub-type gets its fragment from
                    // LANRERIAConvert.GetMasterListCriteria.
                    criteria += LANRERIAConvert.GetMasterListCriteria(ListSubType);
                }
            }
            // Voucher-type filters apply only when a VType is given; list types not named in the
            // switch get nothing here.
            if (VType != LANRERIAMenuMaster.None)
            {

                switch (masterListType)
                {
                    //For Branch Warehouse Maping on Godown Transfer

                    case LANRERIAMasterListType.Warehouse:
                        // The document setup for VType stores the allowed warehouse types
                        // separated by semicolons. Turning them into commas makes an SQL IN list,
                        // so 1;3 becomes IN (1,3). An empty setting leaves warehouses unfiltered.
                        string allowedWarehouseTypes = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo).AllowedWarehouseType;
                        if (!string.IsNullOrWhiteSpace(allowedWarehouseTypes))
                        {
                            allowedWarehouseTypes = allowedWarehouseTypes.Replace(";", ",");
                            criteria += " And MstBranchWarehouse.WarehouseType IN (" + allowedWarehouseTypes + ") ";
                        }
                        break;

                    case LANRERIAMasterListType.FinancialAccounts:
                        criteria += " And ObjectID = " + VType.GetHashCode();
                        break;

                    case LANRERIAMasterListType.VoucherType:
                    case LANRERIAMasterListType.SaveFromToVoucherType:
                        // Voucher types whose Misc1 is null or zero apply to every VType, so those
                        // rows stay alongside the ones tied to the given VType.
                        criteria += " And IsNull(MstCommon.Misc1, 0) in (0, " + VType.GetHashCode() + ")";
                        break;

                    case LANRERIAMasterListType.PartyType:
                        // Party types stay when their Type, read as zero when null, equals either
                        // the ALL business-partner type or the given VType value.
                        criteria += " and IsNull(MstCommon.Type, 0) in (" + LANRERIABusinessPartnerType.ALL.GetHashCode() + ", " + VType.GetHashCode() + ")";
                        break;

                    case LANRERIAMasterListType.EmployeeVsType:
                        criteria += " and ObjectID = " + VType.GetHashCode();
                        break;
                }
            }

            // The employee data right is read once here and drives the employee filters further
            // down.
            LANRERIAIntUtility.LANRERIAEmployeeData empData = LANRERIAWebServiceStaticData.GetUserDataRights(apiData, out strErrorInfo).EmployeeData;

            // Customer and supplier logins see only their own partner record in every
            // partner-style list, because their user_id is compared with MstBusinessPartner.ID.
            if ((apiData.user_type == LANRERIAServiceUserType.Customer ||
                apiData.user_type == LANRERIAServiceUserType.Supplier) &&
                (masterListType == LANRERIAMasterListType.BusinessPartner ||
                    masterListType == LANRERIAMasterListType.BusinessPartnerAll ||
                    masterListType == LANRERIAMasterListType.FiscalParty ||
                    masterListType == LANRERIAMasterListType.Exporter ||
                    masterListType == LANRERIAMasterListType.TransportAgent ||
                    masterListType == LANRERIAMasterListType.Supplier)
                )
            {
                criteria += " And MstBusinessPartner.ID = " + "'" + apiData.user_id + "'";
            }

            if (masterListType == LANRERIAMasterListType.BusinessPartner)
            {
                // Employee logins on the partner list see only partners whose salesman is in their
                // own salesman set, or partners with no salesman; see GetESSFilter.
                if (apiData.user_type == LANRERIAServiceUserType.Employee)
                {
                    criteria += GetESSFilter(apiData, "MstBusinessPartner.SalesmanID");
                }
            }

            if (masterListType == LANRERIAMasterListType.EmployeeAdvance ||
                masterListType == LANRERIAMasterListType.Employee)
            {
                // Own-data employees see only their own employee row. Hierarchy users are limited
                // to the Emp CTE, which GetMaterListData prepends for that same data right.
                if (empData == LANRERIAEmployeeData.OnlyOwnData)
                {
                    criteria += " And PayMstEmployee.ID = " + "'" + apiData.user_id + "'";
                }

                else if (empData == LANRERIAEmployeeData.OwnDataAndActiveHierarchy)
                {
                    criteria += " And PayMstEmployee.ID IN (select EmpID from Emp) ";
                }
                // Employees with the posting-based pay mode are always left out of the employee
                // and advance lists, whatever the data right.
                criteria += " And ISNULL(PayMstEmployee.PayMode,0) <> " + LANRERIAEmployeePaymentMode.PayMoneyWithBenefitCalcFromPosting.GetHashCode();
            }

            if (masterListType == LANRERIAMasterListType.Salesman)
            {
                // For employee logins, salesman lists are cut down to the login's own salesman set
                // through GetESSFilter.
                criteria += GetESSFilter(apiData, "MstSalesTeam.ID");
            }

            // Outside report mode, list types flagged by ApplyInactiveCrit hide inactive records.
            // MasterTable must name the table that carries the Inactive column.
            if (!ReportMode && LANRERIAConvert.ApplyInactiveCrit(masterListType))
            {
                if (masterListType == LANRERIAMasterListType.ItemGroupForCore & ReportMode)
                {
                    criteria += " And (ISNULL(" + MasterTable + ".Inactive,0) = 0 OR " + MasterTable + ".ID = '" + LANRERIAGuidConstants.DefJournalItemGroup + "') ";
                }
                else
                {
                    // A null Inactive counts as active.
                    criteria += " And ISNULL(" + MasterTable + ".Inactive,0) = 0 ";
                }
            }

            // The menu type of the list decides whether an approval filter applies. Only masters
            // whose table holds ApprovalStatus, and whose document setup has authorization turned
            // on, are limited to final-approved rows, with a null status counted as zero.
            LANRERIAMenuMaster masterType = LANRERIAApplicationMethod.GetMenuMasterType(masterListType);

            if (ApprovalStatusInMasterTable(masterType) && // Has Authorized field
                LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, masterType, out strErrorInfo).DocumentAuthorization != LANRERIAAuthorizationRequiredOption.NotApplicable)
            {
                criteria += " And ISNULL(" + MasterTable + ".ApprovalStatus,0) = " + LANRERIAApprovalStatus.FinalApproved.GetHashCode();
            }
            return criteria;
        }

        /// <summary>
        /// Reports whether the master table for a menu type carries an ApprovalStatus column. Only
        /// the business partner, item and employee tables do, and None gives false without a
        /// lookup.
        /// </summary>
        private static bool ApprovalStatusInMasterTable(LANRERIAMenuMaster masterType)
        {
            if (masterType == LANRERIAMenuMaster.None)
            {
                return false;
            }
            // The table name comes from the retrieve mapping of LANRERIAQueryUtility, and the
            // comparison below is exact and case sensitive.
            string masterTableName = LANRERIAQueryUtility.GetTableName(masterType, LANRERIARetrievalInfoType.Retrieve);
            if (masterTableName == "MstBusinessPartner" ||
                masterTableName == "MstItem" ||
                masterTableName == "PayMstEmployee"
                )
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Returns the division filter for a master list or master screen, matched on either the
        /// list type or the menu type, so GetAdditionalCriteria (menu type None) and
        /// GetEditListData (list type None) can both use it. Most fragments keep rows that have a
        /// MapCommon row of the matching mapping type linking the record (ID1) to the current
        /// division (ID2). An error from the company lookup, divisions not in use, the combined
        /// default division or an unmatched type all give empty text.
        /// </summary>
        private static string GetDivisionCritForMaster(APIExtendedData apiData, LANRERIAMasterListType MasterListType, LANRERIAMenuMaster MasterType, out string strErrorInfo)
        {

            Guid curDivID = LANRERIAConvert.ToGuid(apiData.division_id);

            FCANCompanyInfo companyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return "";
            }

            // With divisions switched off or the combined division selected, every record is
            // visible, so no filter is built.
            if (!companyInfo.DivisionApplicable ||
                curDivID == LANRERIAGuidConstants.DefCombinedDivisionID)
            {

                return string.Empty;
            }
            else if (
                (MasterListType == LANRERIAMasterListType.Item ||
                MasterType == LANRERIAMenuMaster.Item ||
                MasterListType == LANRERIAMasterListType.ItemForCore ||
                MasterType == LANRERIAMenuMaster.ItemCore ||
                MasterListType == LANRERIAMasterListType.ItemControlItemID ||
                MasterType == LANRERIAMenuMaster.ItemControlItemID ||
                MasterListType == LANRERIAMasterListType.ItemControlItemDimenID ||
                MasterType == LANRERIAMenuMaster.ICIDD ||
                MasterListType == LANRERIAMasterListType.Level1 ||
                MasterListType == LANRERIAMasterListType.ItemForStock ||
                MasterListType == LANRERIAMasterListType.OHSItem ||
                MasterType == LANRERIAMenuMaster.ItemLevel1 ||
                MasterType == LANRERIAMenuMaster.InventoryItem ||
                MasterListType == LANRERIAMasterListType.ItemLookup ||
                MasterType == LANRERIAMenuMaster.ItemLookup
                ) || MasterType == LANRERIAMenuMaster.ACWeightUnit
)
            {
                // Every item-type list and screen refers to MstItem.ID, so the configured query
                // must expose that table name.
                return " And Exists (Select ID From MapCommon " +
                    " Where Type = " + LANRERIAMappingType.Item2Division.GetHashCode() +
                    " And ID2 = " + "'" + curDivID + "' and ID1 = MstItem.ID)";
            }
            else if (
                (MasterListType == LANRERIAMasterListType.ItemGroup ||
                MasterType == LANRERIAMenuMaster.IG ||
                MasterListType == LANRERIAMasterListType.ItemGroupForCore ||
                MasterType == LANRERIAMenuMaster.IGCore ||
                MasterListType == LANRERIAMasterListType.ItemControlItemGroupID ||
                MasterType == LANRERIAMenuMaster.ItemControlItemGroupID ||
                MasterListType == LANRERIAMasterListType.ItemControlDimensionID ||
                MasterType == LANRERIAMenuMaster.ICDD ||
                MasterListType == LANRERIAMasterListType.Level2 ||
                MasterListType == LANRERIAMasterListType.OHSItemGroup) ||
                MasterType == LANRERIAMenuMaster.ItemLevel2
                )
            {
                // Item group lists filter on MstItemGroup.ID through the item-group mapping; the
                // sub-group branch below works the same way on MstItemSubGroup.
                return " And Exists (Select ID From MapCommon " +
                    " Where Type = " + LANRERIAMappingType.ItemGroup2Division.GetHashCode() +
                    " And ID2 = " + "'" + curDivID + "' and ID1 = MstItemGroup.ID)";
            }
            else if (
                (MasterListType == LANRERIAMasterListType.ItemSubGroup ||
                MasterType == LANRERIAMenuMaster.ISG ||
                MasterListType == LANRERIAMasterListType.ItemSubGroupForCore ||
                MasterType == LANRERIAMenuMaster.ISGCore ||
                MasterListType == LANRERIAMasterListType.ItemControlItemSubGroupID ||
                MasterType == LANRERIAMenuMaster.ItemControlItemSubGroupID ||
                MasterListType == LANRERIAMasterListType.ItemControlSubGroupDimenID ||
                MasterType == LANRERIAMenuMaster.ICSGDD ||
                MasterListType == LANRERIAMasterListType.Level3 ||
                MasterListType == LANRERIAMasterListType.OHSItemSubGroup) ||
                MasterType == LANRERIAMenuMaster.ItemLevel3
                )
            {
                return " And Exists (Select ID From MapCommon " +
                    " Where Type = " + LANRERIAMappingType.ItemSubGroup2Division.GetHashCode() +
                    " And ID2 = " + "'" + curDivID + "' and ID1 = MstItemSubGroup.ID)";
            }
            else if ((MasterListType == LANRERIAMasterListType.Party ||
                MasterType == LANRERIAMenuMaster.PartyMaster ||
                MasterListType == LANRERIAMasterListType.Customer ||
                MasterType == LANRERIAMenuMaster.Customer ||
                MasterListType == LANRERIAMasterListType.Supplier ||
                MasterType == LANRERIAMenuMaster.Supplier ||
                MasterListType == LANRERIAMasterListType.FiscalParty ||
                MasterType == LANRERIAMenuMaster.FiscalParty ||
                MasterListType == LANRERIAMasterListType.BusinessPartner ||
                MasterListType == LANRERIAMasterListType.BusinessPartnerAll ||
                MasterType == LANRERIAMenuMaster.BusinessPartnerMaster ||
                MasterListType == LANRERIAMasterListType.Exporter ||
                MasterType == LANRERIAMenuMaster.Exporter ||
                MasterListType == LANRERIAMasterListType.TransportAgent) ||
                MasterType == LANRERIAMenuMaster.TransportAgent
                )
            {
                // All partner variants, from customers to transport agents, share the
                // partner-to-division mapping on MstBusinessPartner.ID.
                return " And Exists (Select ID From MapCommon " +
                  " Where Type = " + LANRERIAMappingType.BP2Division.GetHashCode() +
                  " And ID2 = " + "'" + curDivID + "' and ID1 = MstBusinessPartner.ID)";
            }
            else if (MasterListType == LANRERIAMasterListType.Leave ||
                MasterType == LANRERIAMenuMaster.LeaveType)
            {
                return " And Exists (Select ID From MapCommon " +
                   " Where Type = " + LANRERIAMappingType.Leave2Division.GetHashCode() +
                   " And ID2 = " + "'" + curDivID + "' and ID1 = PayMstLeave.ID)";
            } // Modified on 30-08-2009 for Branch entry need to add here
            else if (MasterListType == LANRERIAMasterListType.Branch ||
                MasterType == LANRERIAMenuMaster.Branch ||
                MasterListType == LANRERIAMasterListType.SourceBranch)
            {
                // Branches and warehouses both live in MstBranchWarehouse and are told apart here
                // only by the mapping type.
                return " And Exists (Select ID From MapCommon " +
                   " Where Type = " + LANRERIAMappingType.Branch2Division.GetHashCode() +
                   " And ID2 = " + "'" + curDivID + "' and ID1 = MstBranchWarehouse.ID)";
            }

            // Added on 29-07-2009 for Project Filtering
            else if (MasterListType == LANRERIAMasterListType.Project ||
                MasterType == LANRERIAMenuMaster.Project)
            {
                return " And Exists (Select ID From MapCommon " +
                        " Where Type = " + LANRERIAMappingType.Project2Division.GetHashCode() +
                        " And ID2 = " + "'" + curDivID + "' and ID1 = MstProject.ID)";
            }

            // Added on 09-11-2010 for Branch - Godown Mapping
            else if (MasterListType == LANRERIAMasterListType.Warehouse ||
                MasterType == LANRERIAMenuMaster.GD)
            {
                return " And Exists (Select ID From MapCommon " +
                        " Where Type = " + LANRERIAMappingType.Godown2Division.GetHashCode() +
                        " And ID2 = " + "'" + curDivID + "' and ID1 = MstBranchWarehouse.ID)";
            }

            // Added on 19-07-2011 for SubLedger
            else if (MasterListType == LANRERIAMasterListType.SubLedger ||
                    MasterType == LANRERIAMenuMaster.SL)
            {
                return " And Exists (Select ID From MapCommon " +
                        " Where Type = " + LANRERIAMappingType.Sl2Division.GetHashCode() +
                        " And ID2 = " + "'" + curDivID + "' and ID1 = MstSubLedger.ID)";
            }

            // Added on 02-05-2012 for Employee
            else if (MasterListType == LANRERIAMasterListType.EmployeeAdvance ||
                MasterListType == LANRERIAMasterListType.Employee ||
                MasterType == LANRERIAMenuMaster.Employee)
            {
                // Employees have no division mapping. Instead the filter compares the division of
                // the employee's latest posting, by EffectiveFrom, with the current division.
                return " And (Select Top 1 DivisionID From PayMstEmployeePosting Where EmpID = PayMstEmployee.ID Order By EffectiveFrom DESC limit 1) = '" + curDivID + "' ";
            }

            // Added on 14-02-2013 for Share Link
            else if (MasterListType == LANRERIAMasterListType.SubContact ||
                MasterType == LANRERIAMenuMaster.SubContact)
            {
                return " And Exists (Select ID From MapCommon " +
                        " Where Type = " + LANRERIAMappingType.SubContact2Division.GetHashCode() +
                        " And ID2 = " + "'" + curDivID + "' and ID1 = MstBusinessPartnerSub.ID)";
            }

            // Added on 12-07-2016 for auto identification membership document for user
            else if (MasterListType == LANRERIAMasterListType.UserForAuth)
            {
                // User lists for authorization read MapUserData in the caller's database by
                // qualified name and keep the users mapped to the current division.
                return " And UserMaster.ID IN (Select UserID From " + apiData.db_name + "..MapUserData Where Type = " + LANRERIAUserVsAllowedMaster.Division2User.GetHashCode() + " And MapMasterID = '" + curDivID + "')";
            }

            // Tariff master advance rate wise filtering
            else if (MasterType == LANRERIAMenuMaster.TariffMasterAdvSearch
                 || MasterType == LANRERIAMenuMaster.TariffMasterCIFAdvSearch
                 || MasterType == LANRERIAMenuMaster.TariffMasterCNFAdvSearch
                 || MasterType == LANRERIAMenuMaster.TariffMasterFOBAdvSearch
                 || MasterType == LANRERIAMenuMaster.TariffMaster
                 || MasterType == LANRERIAMenuMaster.TariffMasterCIF
               )
            {
                // Tariff masters carry the division directly on MstRate, so no mapping lookup is
                // needed.
                return " And MstRate.DivisionID = '" + curDivID + "'";
            }
            else if (MasterType == LANRERIAMenuMaster.JV || MasterType == LANRERIAMenuMaster.Journal)
            {
                // Journal and stock screens are filtered by whether the document's branch is
                // mapped to the current division.
                return " And Exists (Select ID From MapCommon " +
                        " Where Type = " + LANRERIAMappingType.Branch2Division.GetHashCode() +
                        " And ID2 = " + "'" + curDivID + "' and ID1 = EtJournalVoucher.BranchID)";
            }

            else if (MasterType == LANRERIAMenuMaster.Stock)
            {
                return " And Exists (Select ID From MapCommon " +
                        " Where Type = " + LANRERIAMappingType.Branch2Division.GetHashCode() +
                        " And ID2 = " + "'" + curDivID + "' and ID1 = EtStockTransFile.BranchID)";

            }

            // Types without a division rule are unfiltered.
            return string.Empty;
        }

        /// <summary>
        /// Adds the status filter for the POS edit list: a Checked status keeps only checked bills,
        /// and any other status keeps every bill that is not checked. Other screens get no status
        /// filter.
        /// </summary>
        private static string GetDocumentStatusCrit(APIExtendedData apiData, LANRERIAInputFor_EditList info)
        {
            switch (info.ObjectID)
            {
                case LANRERIAMenuMaster.POS:

                    // checked is Turned ON
                    if (info.DocumentStatus == LANRERIADocumentStatus.Checked)
                    {
                        return " And EtBillFile.Status = " + LANRERIADocumentStatus.Checked.GetHashCode();
                    }
                    // checked is Turned OFF
                    else
                    {
                        return " And EtBillFile.Status <> " + LANRERIADocumentStatus.Checked.GetHashCode();
                    }
            }

            return string.Empty;
        }

        /// <summary>
        /// Restricts edit lists for self-service logins. Customers and suppliers see only documents
        /// whose PartyID is their user_id, in the order, bill or delivery table depending on the
        /// screen. Employees see their own employee record, or orders, bills and partners tied to
        /// their salesman set. A user type of None, an object of None or an unlisted screen adds
        /// nothing.
        /// </summary>
        private static string GetCVESSCrit(APIExtendedData apiData, LANRERIAInputFor_EditList info)
        {

            if (apiData.user_type == LANRERIAServiceUserType.None ||
                info.ObjectID == LANRERIAMenuMaster.None)
            {
                return string.Empty;
            }

            string ESSCrit = "";
            if (apiData.user_type == LANRERIAServiceUserType.Customer ||
                apiData.user_type == LANRERIAServiceUserType.Supplier)
            {

                switch (info.ObjectID)
                {
                    case LANRERIAMenuMaster.Orders:
                    case LANRERIAMenuMaster.SalesOrder:
                    case LANRERIAMenuMaster.Tender:
                    case LANRERIAMenuMaster.SalesQuote:
                        ESSCrit += " And EtOrderFile.PartyID = " + "'" + apiData.user_id + "'";
                        break;

                    case LANRERIAMenuMaster.Bill:
                    case LANRERIAMenuMaster.CreditNote:
                    case LANRERIAMenuMaster.DebitNote:
                    case LANRERIAMenuMaster.Sales:
                        ESSCrit += " And EtBillFile.PartyID = " + "'" + apiData.user_id + "'";
                        break;

                    case LANRERIAMenuMaster.Delivery:
                    case LANRERIAMenuMaster.SR:
                    case LANRERIAMenuMaster.Challan:
                    case LANRERIAMenuMaster.Despached:
                        ESSCrit += " And EtDelivery.PartyID = " + "'" + apiData.user_id + "'";
                        break;
                }
            }

            else if (apiData.user_type == LANRERIAServiceUserType.Employee)
            {

                switch (info.ObjectID)
                {
                    case LANRERIAMenuMaster.Employee:
                        ESSCrit += " And PayMstEmployee.ID = " + "'" + apiData.user_id + "'";
                        break;

                    case LANRERIAMenuMaster.Orders:
                        ESSCrit += GetESSFilter(apiData, "EtOrderFile.SalesmanID");
                        break;

                    case LANRERIAMenuMaster.Bill:
                        ESSCrit += GetESSFilter(apiData, "EtBillFile.SalesmanID");
                        break;

                    case LANRERIAMenuMaster.BusinessPartnerMaster:
                    case LANRERIAMenuMaster.BPBranchAllocation:
                        ESSCrit += GetESSFilter(apiData, "MstBusinessPartner.SalesmanID");
                        break;
                }
            }
            return ESSCrit;
        }

        /// <summary>
        /// Filters child edit lists by the parent record in info.ParentID. The GUID-based parent
        /// filters apply only when ParentID is a valid GUID, and the mail, e-invoice and
        /// journal-selection screens also filter on info.Sequence. Unlisted screens add nothing.
        /// </summary>
        private static string GetAdditionalCriteriaForMaster(APIExtendedData apiData, LANRERIAInputFor_EditList info)
        {
            string strWhere = "";

            switch (info.ObjectID)
            {
                case LANRERIAMenuMaster.ItemStockTakenUOMSetup:
                    if (LANRERIAValidateData.IsValidGUID(info.ParentID))
                    {
                        strWhere += " And ItemID = " + "'" + info.ParentID + "'";
                    }
                    break;
                case LANRERIAMenuMaster.ItemUPCSetup:
                    if (LANRERIAValidateData.IsValidGUID(info.ParentID))
                    {
                        strWhere += " And MstItemUPC.ItemID = " + "'" + info.ParentID + "'";
                    }
                    break;
                case LANRERIAMenuMaster.SubContact:
                    if (LANRERIAValidateData.IsValidGUID(info.ParentID))
                    {
                        strWhere += " And PartyID = " + "'" + info.ParentID + "'";
                    }
                    break;
                case LANRERIAMenuMaster.SL:
                    if (LANRERIAValidateData.IsValidGUID(info.ParentID))
                    {
                        strWhere += " And GLID = " + "'" + info.ParentID + "'";
                    }
                    break;

                case LANRERIAMenuMaster.BranchWarehouse:

                    // For branch and warehouse setup, ParentID carries a number and the stored
                    // Sequence is one lower, so a ParentID of 3 filters on Sequence = 2.
                    strWhere += " And Sequence = " + LANRERIAConvert.ToString(LANRERIAConvert.ToInt32(info.ParentID) - 1);
                    break;
                case LANRERIAMenuMaster.MailConfiguration:
                case LANRERIAMenuMaster.EInvoiceSetup:
                    strWhere += " And Sequence = " + info.Sequence;
                    break;
                // Added on 28-12-2016 matching journal voucher type and journal selection type wise
                case LANRERIAMenuMaster.JSItemGroup:
                case LANRERIAMenuMaster.JSItemSubGroup:
                case LANRERIAMenuMaster.JSItem:

                    // Parent ID will alway be guid
                    if (!string.IsNullOrWhiteSpace(info.ParentID))
                    {
                        // Quotes in ParentID are doubled before it goes into the literal. The
                        // Sequence filter is added even when no parent is given.
                        strWhere += " And GroupID = " + "'" + info.ParentID.Replace("'", "''") + "'";
                    }

                    strWhere += " And Sequence = " + info.Sequence;
                    break;
            }
            return strWhere;
        }


        /// <summary>
        /// Returns a salesman filter for employee logins, applied to the column named by
        /// SalesmanFieldName; non-employees and employees with the all-data right get empty text.
        /// The salesman IDs come from sales-team rows whose phone number matches the login's phone
        /// in the company database. Own-data users get those IDs, while other users get each one's
        /// child salesmen from FWDataFunctions. Rows whose salesman column is null always stay
        /// visible.
        /// </summary>
        internal static string GetESSFilter(APIExtendedData apiData, string SalesmanFieldName)
        {
            if (
                apiData.user_type != LANRERIAServiceUserType.Employee)
            {
                return string.Empty;
            }

            string curErr = "";
            LANRERIAIntUtility.LANRERIAEmployeeData empData = LANRERIAWebServiceStaticData.GetUserDataRights(apiData, out curErr).EmployeeData;

            if (empData == LANRERIAEmployeeData.AllData)
            {
                return string.Empty;
            }
            // The left join on phone number skips sales-team rows with a null or empty phone, so a
            // login without a matching phone still yields a row, with a null SalesmanID.
            DataSet DS_UserMst = FWDataFunctions.GetMiscData(
                " select MstSalesTeam.ID as SalesmanID " +
                " from " + LANRERIAWebServerConfiguration.GetCompanyDBName() + "..UserMaster u " +
                " LEFT OUTER JOIN MstSalesTeam ON (MstSalesTeam.PhoneNo = u.Phone And ISNULL(MstSalesTeam.PhoneNo, '') <> '')" +
                " where u.id = " + "'" + apiData.user_id + "'", apiData.db_name, out curErr, true);

            // When LANRERIAValidateData rejects the result, no filter is added.
            if (LANRERIAValidateData.IsNotValidDataSet(DS_UserMst))
            {
                return string.Empty;
            }

            string AllowedSM_IDs = "";
            // Only Own data, so no chile SM need to fetch
            if (empData == LANRERIAEmployeeData.OnlyOwnData)
            {
                // Each ID is quoted and followed by a comma: rows a and b give 'a','b', before the
                // last comma is dropped below.
                foreach (DataRow DR in DS_UserMst.Tables[0].Rows)
                {
                    AllowedSM_IDs += "'" + DR["SalesmanID"] + "',";
                }
            }
            else
            {
                foreach (DataRow DR in DS_UserMst.Tables[0].Rows)
                {
                    Guid SMID = LANRERIAConvert.ToGuid(DR["SalesmanID"]);
                    // The child lookup's text goes into the IN list unchanged, so it must already
                    // be a comma-separated list of quoted IDs.
                    AllowedSM_IDs += FWDataFunctions.GetChildSalesmanIDForSalesman(apiData, SMID, out curErr) + ",";
                }
            }
            // Drops the trailing comma left by the loops.
            AllowedSM_IDs = AllowedSM_IDs.Remove(AllowedSM_IDs.Length - 1);

            if (string.IsNullOrWhiteSpace(AllowedSM_IDs))
            {
                return string.Empty;
            }
            // The brackets keep the OR from mixing with the neighbouring And conditions: with
            // field S and IDs 'a','b' the fragment reads And (S IS NULL OR S IN ('a','b')).
            return " And (" + SalesmanFieldName + " IS NULL OR " + SalesmanFieldName + " IN (" + AllowedSM_IDs + ")) ";
        }

        /// <summary>
        /// Returns the user-rights filter for a master list or screen, matched on the list type or
        /// the menu type like GetDivisionCritForMaster. Most fragments keep records mapped to the
        /// user in MapUserData under a rights type. Some also depend on report mode, the
        /// party-type-wise right in the division setup, the POS party lookup option or whether
        /// divisions are in use. An error from the division setup or company info lookup gives
        /// empty text.
        /// </summary>
        private static string GetUserRightsForMaster(APIExtendedData apiData, LANRERIAMasterListType MasterListType, LANRERIAMenuMaster MasterType, bool ReportMode, out string strErrorInfo)
        {

            FCANUserInfo user = LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo);

            // The error text from the user lookup is cleared here, so only failures of the
            // division setup and company info lookups end the method early.
            strErrorInfo = "";
            FCANCompanyDivisionSetup divSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return "";
            }

            FCANCompanyInfo compInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return "";
            }
            string criteria = string.Empty;
            string userID = string.Empty;

            // Mapping rows are looked up by the user's own ID for user type None and by the user
            // group ID otherwise. The party-type fragments further down always use the user's own
            // ID.
            if (apiData.user_type == LANRERIAServiceUserType.None)
            {
                userID = user.Basic.ID;
            }
            else
            {
                userID = user.Basic.UserGroupID;
            }

            // All item, item group and sub-group lists and screens share one rule based on the
            // item group, so the configured query must expose MstItemGroup.
            if (MasterListType == LANRERIAMasterListType.Item ||
                MasterType == LANRERIAMenuMaster.Item ||
                MasterListType == LANRERIAMasterListType.ItemForCore ||
                MasterType == LANRERIAMenuMaster.ItemCore ||
                MasterListType == LANRERIAMasterListType.ItemForStock ||
                MasterType == LANRERIAMenuMaster.InventoryItem ||
                MasterListType == LANRERIAMasterListType.ItemControlItemID ||
                MasterType == LANRERIAMenuMaster.ItemControlItemID ||
                MasterListType == LANRERIAMasterListType.ItemControlItemDimenID ||
                MasterType == LANRERIAMenuMaster.ICIDD ||
                MasterListType == LANRERIAMasterListType.Level1 ||
                MasterListType == LANRERIAMasterListType.OHSItem ||
                MasterType == LANRERIAMenuMaster.ItemLevel1 ||
                MasterListType == LANRERIAMasterListType.ItemGroup ||
                MasterType == LANRERIAMenuMaster.IG ||
                MasterListType == LANRERIAMasterListType.ItemGroupForCore ||
                MasterType == LANRERIAMenuMaster.IGCore ||
                MasterListType == LANRERIAMasterListType.ItemControlItemGroupID ||
                MasterType == LANRERIAMenuMaster.ItemControlItemGroupID ||
                MasterListType == LANRERIAMasterListType.ItemControlDimensionID ||
                MasterType == LANRERIAMenuMaster.ICDD ||
                MasterListType == LANRERIAMasterListType.Level2 ||
                MasterListType == LANRERIAMasterListType.OHSItemGroup ||
                MasterType == LANRERIAMenuMaster.ItemLevel2 ||
                MasterListType == LANRERIAMasterListType.ItemSubGroup ||
                MasterType == LANRERIAMenuMaster.ISG ||
                MasterListType == LANRERIAMasterListType.ItemSubGroupForCore ||
                MasterType == LANRERIAMenuMaster.ISGCore ||
                MasterListType == LANRERIAMasterListType.ItemControlItemSubGroupID ||
                MasterType == LANRERIAMenuMaster.ItemControlItemSubGroupID ||
                MasterListType == LANRERIAMasterListType.ItemControlSubGroupDimenID ||
                MasterType == LANRERIAMenuMaster.ICSGDD ||
                MasterListType == LANRERIAMasterListType.Level3 ||
                MasterListType == LANRERIAMasterListType.OHSItemSubGroup ||
                MasterType == LANRERIAMenuMaster.ItemLevel3 ||
                MasterType == LANRERIAMenuMaster.ItemLookup ||
                MasterType == LANRERIAMenuMaster.ACWeightUnit
                )
            {

                string strAllowSP_Spec = "";

                if (ReportMode)
                {
                    // In report mode the default journal item group is allowed alongside the
                    // mapped groups.
                    strAllowSP_Spec = " OR MstItemGroup.ID = '" + LANRERIAGuidConstants.DefJournalItemGroup + "'";
                }

                // To optimize the string operation (UI Calculation)
                criteria = " And (Exists (Select ID From MapUserData Where UserID = " + "'" + userID + "'" +
                                                 " And Type = " + LANRERIAUserVsAllowedMaster.ItemGroup2User.GetHashCode() +
                                                 " And MapMasterID = MstItemGroup.ID) " + strAllowSP_Spec + ")";

                // Party wise user right on item
                if (divSetup.General.ApplyPartyTypeWiseUserRight == LANRERIAYesNo.Yes)
                {
                    // For user type None on stock item lists with party-type-wise rights, an item
                    // stays visible when it is not customer specific, or when a type 1 party
                    // mapping links it to a partner with no category or with a category mapped to
                    // the user.
                    if (apiData.user_type == LANRERIAServiceUserType.None &&
                        (MasterType == LANRERIAMenuMaster.InventoryItem ||
                        MasterListType == LANRERIAMasterListType.ItemForStock ||
                        MasterType == LANRERIAMenuMaster.ACWeightUnit))
                    {
                        criteria += " And (ISNULL(MstItem.CustomerSpecific,0) = 0 " +
                        "       OR Exists (Select ID From MstItemPartyMapping " +
                        "                   Where ItemID = MstItem.ID " +
                        "                   And Type = 1 " +
                        "                   And MasterID IN (Select ID From MstBusinessPartner " +
                        "                                    Where CategoryID IS NULL " +
                        "                                    OR CategoryID IN (Select MapMasterID From MapUserData " +
                        "                                                      Where UserID = '" + user.Basic.ID + "'" +
                        "                                                      And Type = " + LANRERIAUserVsAllowedMaster.PartyType2User.GetHashCode() + "" +
                        "                                                     )" +
                        "                                   )" +
                        "                  )" +
                        "      ) ";
                    }
                }
                return criteria;
            }

            // Only in POS
            else if (MasterListType == LANRERIAMasterListType.Customer)
            {
                // Customer lists apply only in POS. When the POS document setup allows all
                // parties, nothing is filtered; otherwise a customer must be mapped to a branch
                // the user may use.
                if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.POS, out strErrorInfo).POSUsePartyLookup == LANRERIAPartyLookupOption.AllParties)
                {
                    return string.Empty;
                }
                return " And Exists (Select ID From MapCommon Where Type = " + LANRERIAMappingType.BP2Branch.GetHashCode() +
                    " And ID1 = MstBusinessPartner.ID And ID2 IN (Select MapMasterID From MapUserData Where UserID = " + "'" + userID + "'" +
                    " And Type = " + LANRERIAUserVsAllowedMaster.Branch2User.GetHashCode() + "))";
            }
            else if (MasterListType == LANRERIAMasterListType.Branch ||
                        MasterType == LANRERIAMenuMaster.Branch ||
                        MasterListType == LANRERIAMasterListType.SourceBranch)
            {
                // Report mode checks the branch-for-report mapping instead of the normal branch
                // mapping.
                if (ReportMode)
                {
                    return " And Exists (Select ID From MapUserData Where UserID = " + "'" + userID + "'" +
                        " And Type = " + LANRERIAUserVsAllowedMaster.Branch2UserForReport.GetHashCode() + "" +
                        " And MapMasterID = MstBranchWarehouse.ID)";
                }
                else
                {
                    return " And Exists (Select ID From MapUserData Where UserID = " + "'" + userID + "'" +
                        " And Type = " + LANRERIAUserVsAllowedMaster.Branch2User.GetHashCode() + "" +
                        " And MapMasterID = MstBranchWarehouse.ID)";
                }
            }
            else if (MasterListType == LANRERIAMasterListType.BusinessPartner ||
                MasterListType == LANRERIAMasterListType.BusinessPartnerAll ||
                MasterListType == LANRERIAMasterListType.Supplier ||
                MasterListType == LANRERIAMasterListType.FiscalParty ||
                MasterListType == LANRERIAMasterListType.Exporter ||
                MasterType == LANRERIAMenuMaster.Supplier ||
                MasterType == LANRERIAMenuMaster.FiscalParty ||
                MasterType == LANRERIAMenuMaster.BusinessPartnerMaster ||
                MasterType == LANRERIAMenuMaster.Exporter)
            {
                // Partner lists are limited by category only when party-type-wise rights are on
                // and the user type is None, and partners without a category stay visible. In
                // every other case the method falls through to empty text.
                if (divSetup.General.ApplyPartyTypeWiseUserRight == LANRERIAYesNo.Yes)
                {
                    if (apiData.user_type == LANRERIAServiceUserType.None)
                    {
                        return " And (MstBusinessPartner.CategoryID IS NULL OR " +
                            "Exists (Select ID From MapUserData " +
                            " Where UserID = " + "'" + user.Basic.ID + "'" +
                            " And Type = " + LANRERIAUserVsAllowedMaster.PartyType2User.GetHashCode() + "" +
                            " And MapMasterID = MstBusinessPartner.CategoryID) " +
                            " ) ";
                    }
                }
            }
            else if (MasterListType == LANRERIAMasterListType.PartyType)
            {
                // With the same setting, party type lists show only the types mapped to the user.
                if (divSetup.General.ApplyPartyTypeWiseUserRight == LANRERIAYesNo.Yes)
                {
                    if (apiData.user_type == LANRERIAServiceUserType.None)
                    {
                        return " And Exists (Select ID From MapUserData " +
                            " Where UserID = " + "'" + user.Basic.ID + "'" +
                            " And Type = " + LANRERIAUserVsAllowedMaster.PartyType2User.GetHashCode() + "" +
                            " And MapMasterID = MstCommon.ID) ";
                    }
                }
            }
            else if (MasterListType == LANRERIAMasterListType.Brand ||
                        MasterType == LANRERIAMenuMaster.Brand)

            {

                // Brands need a Brand2User mapping. With divisions in use, they must also be
                // mapped to the current division or have no division mapping at all.
                criteria = " And Exists (Select ID From MapUserData Where UserID = " + "'" + userID + "'" +
                                                                    " And Type = " + LANRERIAUserVsAllowedMaster.Brand2User.GetHashCode() + "" +
                                                                    " And MapMasterID = MstCommon.ID)";

                if (compInfo.DivisionApplicable)
                {
                    criteria += " And (       Exists (Select ID From MapCommon Where Type = " + LANRERIAMappingType.Brand2Division.GetHashCode() + " And ID1 = MstCommon.ID And ID2 = " + "'" + apiData.division_id + "')" +
                                "        OR NOT Exists (Select ID From MapCommon Where Type = " + LANRERIAMappingType.Brand2Division.GetHashCode() + " And ID1 = MstCommon.ID )" +
                                "      ) ";
                }
                return criteria;
            }
            else if (MasterListType == LANRERIAMasterListType.Warehouse ||
                MasterType == LANRERIAMenuMaster.GD)
            {
                return " And Exists (Select ID From MapUserData Where UserID = " + "'" + userID + "'" +
                                                                    " And Type = " + LANRERIAUserVsAllowedMaster.Godown2User.GetHashCode() + "" +
                                                                    " And MapMasterID = MstBranchWarehouse.ID )";
            }
            else if (MasterListType == LANRERIAMasterListType.GodownInLocation)
            {
                return " And Exists (Select ID From MapUserData Where UserID = " + "'" + userID + "'" +
                                                                    " And Type = " + LANRERIAUserVsAllowedMaster.GodownInLocation2User.GetHashCode() + "" +
                                                                    " And MapMasterID = MstBranchWarehouse.ID )";
            }
            else if ((MasterListType == LANRERIAMasterListType.Division ||
                MasterType == LANRERIAMenuMaster.Division) &&
                compInfo.DivisionApplicable && apiData.division_id != LANRERIAGuidConstants.DefCombinedDivisionID.ToString())
            {
                // Division lists are filtered only when divisions are in use and a specific
                // division is selected. Report mode then shows the current division alone, and
                // other modes show the divisions mapped to the user.
                if (ReportMode)
                {
                    return " And MstDivision.ID = " + "'" + apiData.division_id + "'";
                }
                else
                {
                    return " And Exists (Select ID From MapUserData Where UserID = " + "'" + userID + "'" +
                                                                " And Type = " + LANRERIAUserVsAllowedMaster.Division2User.GetHashCode() + "" +
                                                                " And MapMasterID = MstDivision.ID )";
                }
            }
            else if (MasterListType == LANRERIAMasterListType.Project)
            {
                return " And Exists (Select ID From MapUserData Where UserID = " + "'" + userID + "'" +
                                                                    " And Type = " + LANRERIAUserVsAllowedMaster.Project2User.GetHashCode() + "" +
                                                                    " And MapMasterID = MstProject.ID )";
            }
            else if (MasterType == LANRERIAMenuMaster.Orders ||
                MasterType == LANRERIAMenuMaster.Enquiry ||
                MasterType == LANRERIAMenuMaster.Contract)
            {
                // Order, enquiry and contract screens filter on the category of
                // MstBusinessPartner, while delivery, goods receipt and bill screens use the
                // MstParty alias. Both need party-type-wise rights and user type None.
                if (divSetup.General.ApplyPartyTypeWiseUserRight == LANRERIAYesNo.Yes)
                {
                    if (apiData.user_type == LANRERIAServiceUserType.None)
                    {
                        return " And (MstBusinessPartner.CategoryID IS NULL OR " +
                            "Exists (Select ID From MapUserData " +
                            " Where UserID = " + "'" + user.Basic.ID + "'" +
                            " And Type = " + LANRERIAUserVsAllowedMaster.PartyType2User.GetHashCode() + "" +
                            " And MapMasterID = MstBusinessPartner.CategoryID) " +
                            " ) ";
                    }
                }
            }
            else if (MasterType == LANRERIAMenuMaster.Delivery ||
                MasterType == LANRERIAMenuMaster.GoodsReceipt ||
                MasterType == LANRERIAMenuMaster.Bill)
            {
                if (divSetup.General.ApplyPartyTypeWiseUserRight == LANRERIAYesNo.Yes)
                {
                    if (apiData.user_type == LANRERIAServiceUserType.None)
                    {
                        return " And (MstParty.CategoryID IS NULL OR " +
                            "Exists (Select ID From MapUserData " +
                            " Where UserID = " + "'" + user.Basic.ID + "'" +
                            " And Type = " + LANRERIAUserVsAllowedMaster.PartyType2User.GetHashCode() + "" +
                            " And MapMasterID = MstParty.CategoryID) " +
                            " ) ";
                    }
                }
            }
            // Any case above that has no return of its own yields no filter.
            return string.Empty;
        }



        /// <summary>
        /// Returns the division filter for a document (entry) edit list, using TableName as the
        /// document table. An error from either setup lookup, divisions not in use, the combined
        /// default division or an empty table name gives empty text.
        /// </summary>
        private static string GetDivisionCritForEntry(APIExtendedData apiData, LANRERIAMenuMaster EntryType, string TableName, out string strErrorInfo)
        {

            strErrorInfo = "";
            FCANCompanyDivisionSetup divSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return "";
            }

            FCANCompanyInfo compInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return "";
            }
            string criteria = string.Empty;

            if (!compInfo.DivisionApplicable ||
                apiData.division_id == LANRERIAGuidConstants.DefCombinedDivisionID.ToString() ||
                string.IsNullOrWhiteSpace(TableName))
            {
                return string.Empty;
            }

            // Stock and journal documents must carry the current division and have a branch mapped
            // to it, so the configured query must expose MstBranch. Stock documents also need
            // their warehouse mapped when warehouses are in use, read through MstGodown.
            if ((EntryType == LANRERIAMenuMaster.Stock || EntryType == LANRERIAMenuMaster.JV))
            {
                criteria += " And " + TableName + ".DivisionID = " + "'" + apiData.division_id + "'";

                criteria += " And Exists (Select ID From MapCommon " +
                    " Where Type = " + LANRERIAMappingType.Branch2Division.GetHashCode() +
                    " And ID2 = " + "'" + apiData.division_id + "' and ID1 = MstBranch.ID)";

                if (EntryType != LANRERIAMenuMaster.JV &&
                    divSetup.Inventory.UseWarehouse == LANRERIAYesNo.Yes)
                {
                    criteria += " And Exists (Select ID From MapCommon " +
                        " Where Type = " + LANRERIAMappingType.Godown2Division.GetHashCode() +
                        " And ID2 = " + "'" + apiData.division_id + "' and ID1 = MstGodown.ID)";
                }
            }
            else
            {
                // Other entries are matched only on the DivisionID column of the document table.
                criteria += " And " + TableName + ".DivisionID = " + "'" + apiData.division_id + "'";
            }
            return criteria;
        }

        /// <summary>
        /// Returns the employee-rights filter for document edit lists, built on tableName and the
        /// IDColumn expression. All-data users get nothing. Own-data users see rows for themselves
        /// or rows they created, and hierarchy users see rows for anyone in the Emp CTE, which
        /// GetEditListData prepends, or rows they created. An object of None, an empty table name
        /// or a setup error gives empty text.
        /// </summary>
        private static string GetEmployeeCriteriaForEditDeleteList(APIExtendedData apiData, LANRERIAMenuMaster objectID, string tableName, string IDColumn, out string strErrorInfo)
        {

            strErrorInfo = "";

            if (objectID == LANRERIAMenuMaster.None ||
                string.IsNullOrWhiteSpace(tableName))
            {
                return string.Empty;
            }

            // EmpID is the default employee column; the tables listed below keep the employee
            // under another name, compared without regard to case.
            string empField = "EmpID";

            // For exceptional screen where empID field name is differnet
            if (tableName.ToUpper() == "EtDocumentTask".ToUpper())
            {
                empField = "AssignedTo";
            }

            else if (tableName.ToUpper() == "EtCRMCommunication".ToUpper())
            {
                empField = "ExecutiveID";
            }

            else if (tableName.ToUpper() == "EtExpenseClaim".ToUpper() ||
                tableName.ToUpper() == "EtMaterialReceiptIssue".ToUpper() ||
                tableName.ToUpper() == "EtRequisition".ToUpper())
            {
                empField = "UserID";
            }

            else if (tableName.ToUpper() == "EtDocumentMeeting".ToUpper())
            {
                empField = "SourceUser";
            }

            else if (tableName.ToUpper() == "PayEtAppointment".ToUpper())
            {
                empField = "ReportingTo";
            }

            else if (tableName.ToUpper() == "PayEtRecruitVacancy".ToUpper())
            {
                empField = "RaisedBy";
            }

            FCANCompanyDivisionSetup compSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return "";
            }

            // Full data permission 
            if (LANRERIAWebServiceStaticData.GetUserDataRights(apiData, out strErrorInfo).EmployeeData == LANRERIAEmployeeData.AllData)
            {
                return string.Empty;
            }
            // Log (Edit) UserID matching (Common for all Employee. When Employee criteria applicable)
            string LogEditCrit = " (Select Top 1 LoginLog.UserID " +
                " from " + LANRERIAQueryUtility.GetLogDBName(apiData.db_name, compSetup.General.SeperateDBForLog) + "..LogEdit LogEdit " +
                " LEFT OUTER JOIN LoginLog ON LoginLog.ID = LogEdit.SessionID " +
                " where MasterVoucherID = " + IDColumn +
                " Order By TransTime limit 1) = '" + LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo).Basic.ID + "'";

            // LogEditCrit compares the user of the earliest LogEdit entry for the record, found
            // through its login session and ordered by TransTime, with the current user, which
            // means the current user created the record. The log database name depends on the
            // separate-log setting. Time sheets and leave adjustments are limited to that creator
            // check alone.
            if (
                tableName.ToUpper() == "PMEtTimeSheet".ToUpper() ||
                tableName.ToUpper() == "PayEtLeaveAdjustment".ToUpper())
            {
                return " And " + LogEditCrit;
            }


            // Own data permission 
            if (LANRERIAWebServiceStaticData.GetUserDataRights(apiData, out strErrorInfo).EmployeeData == LANRERIAEmployeeData.OnlyOwnData)
            {
                // The creator check is ORed with the employee column and bracketed, so together
                // they act as one condition.
                return " And (" + tableName + "." + empField + " IN ('" + LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo).Basic.ID + "') OR " + LogEditCrit + ")";
            }

            // Combinative data permission 
            else if (LANRERIAWebServiceStaticData.GetUserDataRights(apiData, out strErrorInfo).EmployeeData == LANRERIAEmployeeData.OwnDataAndActiveHierarchy)
            {
                // Emp here is the recursive CTE built in GetEditListData, and the statement cannot
                // run without it; the caller adds both under the same screen list and data right.
                return " And (" + tableName + "." + empField + " IN (select EmpID from Emp) OR " + LogEditCrit + ")";
            }
            return string.Empty;
        }



        /// <summary>
        /// Returns the rows for an edit list described by info, or null with strErrorInfo on a
        /// configuration or query error. The list is built in two passes. First a probe of the
        /// configured query finds which configured columns really exist. Then the full statement
        /// gets branch, date, caller criteria, division, rights, parent, self-service, employee,
        /// status and ID filters, is wrapped to return only the probed columns, and is run.
        /// LANRERIA_LIST_PARAMS fill the tokens counting from 1.
        /// </summary>
        internal static DataSet GetEditListData(APIExtendedData apiData,
            LANRERIAInputFor_EditList info, out string strErrorInfo, List<string> LANRERIA_LIST_PARAMS = null, string Criteria = "")
        {
            strErrorInfo = "";

            // Get List view Info for TableName and IDColumn
            LANRERIAWebListViewConfigurationInfo configInfo = LANRERIAWebServiceStaticData.GetEditListConfiguration(apiData, info.ObjectID, out strErrorInfo);
            // The ID column, the selected columns and the from clause must all be present, because
            // both passes use them.
            if (
                configInfo == null ||
                !LANRERIAValidateData.IsValidString(configInfo.IDColumn) ||
                !LANRERIAValidateData.IsValidString(configInfo.AllColumn) ||
                !LANRERIAValidateData.IsValidString(configInfo.FromClause))
            {
                strErrorInfo = "ID Column or All Column or From Clause is Empty";
                return null;
            }

            string dbName = string.Empty;
            // The database is chosen by the same IsCompDB rule as the master list: 1 is the
            // company database, 2 the support database, and anything else the caller's database.
            if (configInfo.IsCompDB == 1)
            {
                dbName = LANRERIAWebServerConfiguration.GetCompanyDBName(null);
            }
            else if (configInfo.IsCompDB == 2)
            {
                dbName = "LANRERIASupport";
            }
            else
            {
                dbName = apiData.db_name;
            }

            // Get the basic query
            string strQry = "Select " + configInfo.AllColumn + " " + configInfo.FromClause + " " + (LANRERIAValidateData.IsValidString(configInfo.WhereClause) ? LANRERIAConvert.ToString(configInfo.WhereClause) : " Where 1=1 ");

            // Replace LANRERIA Parm filter on Where Clause           
            int LANRERIAParamNo = 1;

            // Here the first list entry fills LANRERIA_LIST_PARAM1, the second PARAM2 and so on,
            // unlike the zero-based master list. Quotes are doubled and nulls become empty text.
            if (LANRERIA_LIST_PARAMS != null && LANRERIA_LIST_PARAMS.Count > 0)
            {
                foreach (string pa in LANRERIA_LIST_PARAMS)
                {
                    strQry = strQry.Replace("LANRERIA_LIST_PARAM" + LANRERIAParamNo, (pa ?? string.Empty).Replace("'", "''"));
                    LANRERIAParamNo++;
                }
            }

            // Tokens that got no value are removed, PARAM10 first so its text is not split by the
            // PARAM1 replacement.
            for (int i = 10; i >= 1; i--)
            {
                strQry = strQry.Replace("LANRERIA_LIST_PARAM" + i, string.Empty);
            }
            strQry = strQry.Replace("LANRERIA_PARAM_Company", LANRERIAWebServerConfiguration.GetCompanyDBName(null));
            // Appending And 1=2 makes the probe return the column layout with no rows, which is
            // all that is needed to check the configured column names.
            DataSet DS = LANRERIAWebDataUtility.GetData(strQry + " And 1=2 ", dbName, null, true, out strErrorInfo, true);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }
            if (DS == null)
            {
                return null;
            }

            string outputColumns = string.Empty;

            // Only configured columns that the probe really returns are kept, in configured order.
            // If the configuration lists Name, Code and Extra and the query returns only Name and
            // Code, the outer select becomes ID,Name,Code. With no matching column at all, the
            // method returns null.
            foreach (LANRERIAWebListViewConfigurationColumnDetail curCD in configInfo.ColumnDetail)
            {

                // New Framework C# dataset check on "strQry"
                if (!DS.Tables[0].Columns.Contains(LANRERIAConvert.ToString(curCD.Name)))
                {
                    continue;
                }
                else
                {
                    outputColumns += LANRERIAConvert.ToString(curCD.Name) + ",";
                }
            }

            if (string.IsNullOrWhiteSpace(outputColumns))
            {
                return null;
            }
            outputColumns = "ID," + outputColumns.Remove(outputColumns.Length - 1);

            string IDColumn = LANRERIAConvert.ToString(configInfo.IDColumn);

            string additionalCriteria = string.Empty;

            // to make loggin the query a bit faster not to join employee in other than documnet edit delete
            // documnet edit delete might need the join for employe level login
            bool applyEmployeeCrit = false;
            // Employee rights apply only to the personal HR and workflow screens listed here;
            // other screens skip the extra joins.
            if (
               info.ObjectID == LANRERIAMenuMaster.ContactMaster
               || info.ObjectID == LANRERIAMenuMaster.TravelRequestList
               || info.ObjectID == LANRERIAMenuMaster.PayInterview
               || info.ObjectID == LANRERIAMenuMaster.CompOffList
               || info.ObjectID == LANRERIAMenuMaster.AttendanceRegularization
               || info.ObjectID == LANRERIAMenuMaster.CRMCommunicationList
               || info.ObjectID == LANRERIAMenuMaster.ResignationList
               || info.ObjectID == LANRERIAMenuMaster.AssetRequestList
               || info.ObjectID == LANRERIAMenuMaster.OutdoorDutyList
               || info.ObjectID == LANRERIAMenuMaster.LoanApplicationList
               || info.ObjectID == LANRERIAMenuMaster.AdvanceRequestList
               || info.ObjectID == LANRERIAMenuMaster.GrievanceList
               || info.ObjectID == LANRERIAMenuMaster.PerformanceAppraisalList
               || info.ObjectID == LANRERIAMenuMaster.ExpenseClaimList
               || info.ObjectID == LANRERIAMenuMaster.LeaveAdjustment
               || info.ObjectID == LANRERIAMenuMaster.UploadHoliday
               || info.ObjectID == LANRERIAMenuMaster.UploadWorkingDay
               || info.ObjectID == LANRERIAMenuMaster.LeaveApplicationList
               || info.ObjectID == LANRERIAMenuMaster.Share_Link_MeetingList
               || info.ObjectID == LANRERIAMenuMaster.PayJobApplication
               || info.ObjectID == LANRERIAMenuMaster.VoucherUpload
               || info.ObjectID == LANRERIAMenuMaster.TimeSheetList
               || info.ObjectID == LANRERIAMenuMaster.MeetingList
               || info.ObjectID == LANRERIAMenuMaster.TaskList
               || info.ObjectID == LANRERIAMenuMaster.RecruitVacancyList
               || info.ObjectID == LANRERIAMenuMaster.TrainingRequestList
               || info.ObjectID == LANRERIAMenuMaster.OvertimeRequestList
               || info.ObjectID == LANRERIAMenuMaster.MaterialReceiptIssueEdit
               || info.ObjectID == LANRERIAMenuMaster.AppointmentList
               )
            {
                applyEmployeeCrit = true;
            }

            // For those screens, under the hierarchy data right, the Emp CTE holding the user and
            // everyone whose postings chain up to them opens the statement, ahead of the select.
            if (applyEmployeeCrit &&
               LANRERIAWebServiceStaticData.GetUserDataRights(apiData, out strErrorInfo).EmployeeData == LANRERIAEmployeeData.OwnDataAndActiveHierarchy
               )
            {
                // If no EMP found in emp, then there will be error, so need to add "''"
                string curUserID = "";

                curUserID = "'" + LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo).Basic.ID + "'";

                additionalCriteria += " With Emp " +
                " (EmpID) As (SELECT a.EmpID " +
                " FROM PayMstEmployeePosting a " +
                " LEFT OUTER JOIN PayMstEmployeePosting AS Parent ON a.ParentID = Parent.EmpID" +
                " where a.EmpID in (" + curUserID + ") " +
                " Union All " +
                " (SELECT  a.EmpID FROM PayMstEmployeePosting AS a  " +
                " INNER JOIN PayMstEmployeePosting AS b " +
                " ON a.ParentID = b.EmpID INNER JOIN Emp AS c ON a.ParentID = c.EmpID)) ";
            }

            // The main select aliases the ID column as ID, matching the ID that opens the output
            // column list.
            additionalCriteria += " Select " + IDColumn + " As ID ";
            additionalCriteria += ", " + LANRERIAConvert.ToString(configInfo.AllColumn);
            additionalCriteria += " " + LANRERIAConvert.ToString(configInfo.FromClause);


            //Criteria add 

            if (LANRERIAValidateData.IsValidString(configInfo.WhereClause))
            {
                additionalCriteria += " " + LANRERIAConvert.ToString(configInfo.WhereClause);
            }
            else
            {
                additionalCriteria += " Where 1=1 ";
            }

            FCANCompanyDivisionSetup curDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }

            // A branch filter applies when a valid branch GUID is given, except for customer and
            // supplier logins and the item center. Employees are matched on the branch of their
            // latest posting, and other screens on the BranchID column of the configured table.
            if (LANRERIAValidateData.IsValidGUID(info.BranchID) &&
                apiData.user_type != LANRERIAServiceUserType.Customer &&
                apiData.user_type != LANRERIAServiceUserType.Supplier &&
                info.ObjectID != LANRERIAMenuMaster.ItemCenter
                )
            {

                if (info.ObjectID == LANRERIAMenuMaster.Employee)
                {

                    additionalCriteria += " And (Select Top 1 BranchID From PayMstEmployeePosting Where EmpID = PayMstEmployee.ID Order By EffectiveFrom Desc limit 1) = '" + info.BranchID + "' ";
                }
                else
                {
                    additionalCriteria += " And " + LANRERIAConvert.ToString(configInfo.TableName) + ".BranchID = " + "'" + info.BranchID + "'";
                }

                // Brand Level Filter added
                if (
                    curDivSetup.Inventory.BrandWiseDocument == LANRERIAYesNo.Yes &&
                    LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.ObjectID, out strErrorInfo).BrandWiseDocument == LANRERIAYesNo.Yes
                )
                {
                    // When brand-wise documents are switched on both company-wide and for this
                    // screen, rows are further limited to brands mapped to the user.
                    additionalCriteria += " And " + LANRERIAConvert.ToString(configInfo.TableName) + ".BrandID IN (Select MapMasterID From MapUserData Where UserID = '" + LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo).Basic.ID + "' And Type = " + LANRERIAIntUtility.LANRERIAUserVsAllowedMaster.Brand2User.GetHashCode() + ") ";
                }
            }

            // Date Filter
            DateTime FromDate = LANRERIAConvert.ToDateTimeFromString(info.FromDate);
            DateTime ToDate = LANRERIAConvert.ToDateTimeFromString(info.ToDate);

            // A date equal to LANRERIAConvert.DBMinimumDate adds no bound.
            if (FromDate != LANRERIAConvert.DBMinimumDate)
            {
                // MySQL gets year-month-day text, while the other database mode gets a dd/mm/yyyy
                // string converted with style 103. Day and month are padded to two digits, so day
                // 5 of month 3 reads 05 and 03. The from bound starts at 00:00:00 and the to bound
                // ends at 23:59:59, so both end days are included.
                if (FCADBQueries.DatabaseMode == LANRERIAIntUtility.LANRERIADatabaseMode.MySQL)
                {
                    additionalCriteria += "  And " + LANRERIAConvert.ToString(configInfo.TableName) + ".VDate >= " + "'" + FromDate.Year + "-" + FromDate.Month.ToString("D2") + "-" + FromDate.Day.ToString("D2") + " 00:00:00' ";
                }
                else
                {
                    additionalCriteria += "  And " + LANRERIAConvert.ToString(configInfo.TableName) + ".VDate >= convert(datetime,'" + FromDate.Day.ToString("D2") + "/" + FromDate.Month.ToString("D2") + "/" + FromDate.Year + " 00:00:00',103)";
                }
            }
            if (ToDate != LANRERIAConvert.DBMinimumDate)
            {
                if (FCADBQueries.DatabaseMode == LANRERIAIntUtility.LANRERIADatabaseMode.MySQL)
                {
                    additionalCriteria += "  And " + LANRERIAConvert.ToString(configInfo.TableName) + ".VDate <= " + "'" + ToDate.Year + "-" + ToDate.Month.ToString("D2") + "-" + ToDate.Day.ToString("D2") + " 23:59:59' ";
                }
                else
                {
                    additionalCriteria += "  And " + LANRERIAConvert.ToString(configInfo.TableName) + ".VDate <= convert(datetime,'" + ToDate.Day.ToString("D2") + "/" + ToDate.Month.ToString("D2") + "/" + ToDate.Year + " 23:59:59',103)";
                }
            }

            // Caller criteria go in as given, ahead of the generated division and rights filters.
            if (!string.IsNullOrWhiteSpace(Criteria))
            {
                additionalCriteria += Criteria;
            }

            // Scenario wise division filtering
            if (!AvoidDivisionFilter(info.ObjectID, LANRERIAMasterListType.None))
            {
                // Screens not on the AvoidDivisionFilter list get a division filter: masters and
                // setup screens through the master rules with list type None, documents through
                // the entry rules on the configured table.
                if (LANRERIAConvert.GetMainMenuType(info.ObjectID) == FCAUICategory.Master ||
                    LANRERIAConvert.GetMainMenuType(info.ObjectID) == FCAUICategory.Setup)
                    additionalCriteria += " " + GetDivisionCritForMaster(apiData, LANRERIAMasterListType.None, info.ObjectID, out strErrorInfo);
                else
                    additionalCriteria += " " + GetDivisionCritForEntry(apiData, info.ObjectID, LANRERIAConvert.ToString(configInfo.TableName), out strErrorInfo);
            }
            // User rights are always looked up for the screen, outside report mode.
            additionalCriteria += GetUserRightsForMaster(apiData, LANRERIAMasterListType.None, info.ObjectID, false, out strErrorInfo);
            additionalCriteria += GetAdditionalCriteriaForMaster(apiData, info);
            additionalCriteria += GetCVESSCrit(apiData, info);


            // Log filtercriteria add CreatedBy
            if (applyEmployeeCrit)
                additionalCriteria += " " + GetEmployeeCriteriaForEditDeleteList(apiData, info.ObjectID, LANRERIAConvert.ToString(configInfo.TableName), IDColumn, out strErrorInfo);
            // Status filtering is the last generated filter before the ID match.
            additionalCriteria += GetDocumentStatusCrit(apiData, info);

            // Added on 23-11-2011 to use in file location maintenance
            info.ID = LANRERIAConvert.ToString(info.ID).Replace(System.Guid.Empty.ToString(), "");
            // Removing the empty GUID text makes an empty-GUID ID count as no ID, so the whole
            // list is returned.
            if (!string.IsNullOrWhiteSpace(info.ID))
            {
                object ID = info.ID;

                if (ID.GetType() == typeof(DateTime))
                {
                    ID = "convert(datetime,'" + ID + "',103)";
                }
                else
                {
                    ID = "'" + LANRERIAConvert.ToString(ID).Replace("'", "''") + "'";
                }
                // The ID is quoted, with quotes doubled, and compared with the ID column. An ID
                // column containing DISTINCT is trimmed and loses its first eight characters, the
                // keyword, so DISTINCT T.ID becomes T.ID with a leading space.
                additionalCriteria += " And " + (IDColumn.ToUpper().Contains("DISTINCT") ? IDColumn.Trim().Substring(8, IDColumn.Trim().Length - 8) : IDColumn) + " = " + ID;
            }
            // if clause added because in the emp filter the final table is an alias (A)
            // and while using the output column we add A.
            // this fact contradites here, so we use seperate logic for the cause
            // and then again add this no emp criteria filter

            if (
                (!applyEmployeeCrit ||
                    LANRERIAWebServiceStaticData.GetUserDataRights(apiData, out strErrorInfo).EmployeeData != LANRERIAEmployeeData.OwnDataAndActiveHierarchy) &&
                (
                    info.ObjectID != LANRERIAMenuMaster.JournalVoucherEdit &&
                    info.ObjectID != LANRERIAMenuMaster.RequisitionList &&
                    info.ObjectID != LANRERIAMenuMaster.PayTransaction &&
                    info.ObjectID != LANRERIAMenuMaster.Replenishment
                 )
               )
                additionalCriteria = "Select " + outputColumns + " From (" + additionalCriteria + ") As A";

            // Just above, the statement was wrapped as Select output columns From (...) As A. This
            // happens unless it opens with the Emp CTE for hierarchy rights or belongs to one of
            // the four named screens, which keeps a With clause at the very start when present.
            // The order-by clause is added after the wrap, so it sorts the outer result.
            if (LANRERIAValidateData.IsValidString(configInfo.OrderByClause))
            {
                additionalCriteria = additionalCriteria + " " + LANRERIAConvert.ToString(configInfo.OrderByClause);
            }


            // Tokens are filled a second time because the statement was rebuilt from the raw
            // configured where clause, and the caller's criteria may carry tokens too; the first
            // pass only touched the probe.
            LANRERIAParamNo = 1;

            if (LANRERIA_LIST_PARAMS != null && LANRERIA_LIST_PARAMS.Count > 0)
            {
                foreach (string pa in LANRERIA_LIST_PARAMS)
                {
                    additionalCriteria = additionalCriteria.Replace("LANRERIA_LIST_PARAM" + LANRERIAParamNo, (pa ?? string.Empty).Replace("'", "''"));
                    LANRERIAParamNo++;
                }
            }
            for (int i = 10; i >= 1; i--)
            {
                additionalCriteria = additionalCriteria.Replace("LANRERIA_LIST_PARAM" + i, string.Empty);
            }

            additionalCriteria = additionalCriteria.Replace("LANRERIA_PARAM_Company", LANRERIAWebServerConfiguration.GetCompanyDBName(null));
            // The full query's result is returned without a further check; a query error shows
            // only in strErrorInfo.
            DataSet DS1 = LANRERIAWebDataUtility.GetData(additionalCriteria, dbName, null, true, out strErrorInfo, true);
            return DS1;
        }

        /// <summary>
        /// Lists the edit screens that never get a division filter; any other screen returns false.
        /// </summary>
        private static bool AvoidDivisionFilter(LANRERIAMenuMaster ObjectID, LANRERIAMasterListType FilterType)
        {
            switch (ObjectID)
            {
                case LANRERIAMenuMaster.BillList:
                case LANRERIAMenuMaster.OrderList:
                case LANRERIAMenuMaster.TenderFinalise:
                case LANRERIAMenuMaster.TenderBidEntry:
                case LANRERIAMenuMaster.StockList:
                case LANRERIAMenuMaster.OrderProcessingPetitionerListInput:
                case LANRERIAMenuMaster.OrderProcessingPetitionerList:
                case LANRERIAMenuMaster.PayJobApplication:
                case LANRERIAMenuMaster.PayInterview:
                case LANRERIAMenuMaster.PayAppointmentLetter:
                case LANRERIAMenuMaster.JournalVoucherEdit:
                case LANRERIAMenuMaster.StockTransferList:
                case LANRERIAMenuMaster.StockTransferListOutward:
                case LANRERIAMenuMaster.StockTransferListInward:
                case LANRERIAMenuMaster.RequisitionList:
                case LANRERIAMenuMaster.PayTransaction:
                case LANRERIAMenuMaster.AttendanceShiftChange:
                case LANRERIAMenuMaster.ChequeRegisterTransfer:
                case LANRERIAMenuMaster.OrderCancellationAcceptMenu:
                case LANRERIAMenuMaster.OrderCancellationRejectMenu:
                case LANRERIAMenuMaster.OrderCancellationRefundAgainstDelNote:
                case LANRERIAMenuMaster.OrderCancellationRefundAgainstReceipt:
                case LANRERIAMenuMaster.OrderCancellationReserveLotNoUnreserveMenu:
                case LANRERIAMenuMaster.ManageTask:
                case LANRERIAMenuMaster.ManageTaskSchedule:
                case LANRERIAMenuMaster.ManageTaskReports:
                case LANRERIAMenuMaster.ItemEdit:
                case LANRERIAMenuMaster.TimeSheetUpload:
                case LANRERIAMenuMaster.POSSalesReturn:
                case LANRERIAMenuMaster.Replenishment:
                case LANRERIAMenuMaster.DealerEdit:
                    return true;
            }
            return false;
        }
        #endregion

    }
}
#endregion
