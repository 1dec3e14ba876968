/*
 * Adds opening-balance rows to the first table of the report dataset for a party ledger and for a
 * party ledger transaction summary. Each method reads the report filter, turns its list selections
 * into extra WHERE clauses, runs one grouped query that sums each party's signed amounts dated
 * before the start date, and appends a row per summary row to m_dsToModify.Tables[0]. The party
 * ledger method can also fetch two pending-cheque datasets up front and append their rows right
 * after each party's opening row. Both methods append all their rows first and call UpdateDataset
 * once at the end. An early return on a query error or an empty result skips that call and leaves
 * the error text in strErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal partial class FWReportModifyDataSet
    {
        /// <summary>
        /// Builds opening rows for the party ledger. The query's shape and the key columns copied
        /// into each row depend on whether the report is one of the two fixed report ids
        /// (bIsCatology) and otherwise on the GroupByID value. Pending cheque rows are added only
        /// when ChkPostDatedCheque is set. Any error from a data call stops the method before
        /// UpdateDataset runs.
        /// </summary>
        private void InsertOpeningRow_PartyLedger(out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // The table that receives the new rows is also the one searched by the zero-balance
            // check below, so rows appended earlier in this loop are found by that search too.
            DataTable dtUpdate = m_dsToModify.Tables[0];
            DataSet dsPendingPDC = null;
            DataSet dsPendingPDC123 = null;
            LANRERIADataReportParameterInfo paramBranch = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Branch);
            LANRERIADataReportParameterInfo paramDivision = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Division);
            LANRERIADataReportParameterInfo paramGL = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.GL);
            LANRERIADataReportParameterInfo paramParty = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Party);
            LANRERIADataReportParameterInfo paramPartyCategory = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PartyCategory);
            LANRERIADataReportParameterInfo paramTerritory = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Territory);
            LANRERIADataReportParameterInfo paramSalesman = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Salesman);
            LANRERIADataReportParameterInfo paramGroupByID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.GroupByID);
            // When this flag is false, both pending-cheque datasets stay null and both cheque
            // blocks in the loop are skipped.
            bool bChkPostDatedCheque = LANRERIAConvert.ToBoolean(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ChkPostDatedCheque));
            DateTime startDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.StartDate));
            // This date is used only as the parameter of the second pending-cheque query.
            DateTime pvnnPendingPDCAsonDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.PendingPDCAsOnDate));
            Guid report = LANRERIAConvert.ToGuid((object)m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.Report));
            // Both sides are upper-cased, so the match ignores the case of the id text. The flag
            // picks the grouping query and makes the rows carry TMonth and VTypeHeading labels
            // instead of VDate and ContraLedgerName.
            bool bIsCatology = report.ToString().ToUpper() == "81000B49-3661-40C8-8748-4250E029CBF1".ToUpper() ||
                                report.ToString().ToUpper() == "491CF65A-F6C7-436D-9F88-1DC42CE6A918".ToUpper();
            // With a combined division, the division name and id are added to the query's columns
            // and grouping, so each party key is split per division and each row gets FDivisionID
            // and DivisionName.
            bool bIsCombinedDivision = m_apiData.division_id == LANRERIAGuidConstants.DefCombinedDivisionID.ToString();
            if (bChkPostDatedCheque)
            {
                // The cheques-in-hand query takes no parameters, unlike the second query below,
                // which is bounded by the as-on date.
                dsPendingPDC = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPendingChequesInHand,
                    m_apiData.db_name, (object[])null, true, out strErrorInfo, true);
                // Leaving here returns before any row is added, with the message left in
                // strErrorInfo for the caller.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return;
                }
                // Setting the dataset to null is what turns off the matching cheque block in the
                // loop, which tests for null.
                if (LANRERIAValidateData.IsNotValidDataSet(dsPendingPDC))
                {
                    dsPendingPDC = null;
                }

                // This second source is read into its own dataset and handled in its own block, so
                // its rows are labelled "PDC In Hand" and kept apart from the cheques in hand.
                dsPendingPDC123 = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPendingPDCNew,
                    m_apiData.db_name, new object[] { pvnnPendingPDCAsonDate }, true, out strErrorInfo, true);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(dsPendingPDC123))
                {
                    dsPendingPDC123 = null;
                }
            }
            // The same operand counter and parameter list are passed to every CommaSeperatedIDs
            // call, so the clauses and their values are built together in one pass. typedParams is
            // later given to GetData with the finished text, so the order of these blocks also
            // fixes the order of the values.
            string strCriteria = string.Empty;
            List<string> typedParams = new List<string>();
            int iOperandCount = 0;
            // A list in the SelectAll state adds no clause, so every ledger is included without
            // listing its ids.
            if (paramGL.ListState != LANRERIADataReportListStateEnum.SelectAll)
            {
                strCriteria += " And TM.GLID IN (" + FCADBQueries.CommaSeperatedIDs(paramGL.Value, ref iOperandCount, typedParams) + ") ";
            }
            if (paramParty.ListState != LANRERIADataReportListStateEnum.SelectAll)
            {
                strCriteria += " And TM.PartyID IN (" + FCADBQueries.CommaSeperatedIDs(paramParty.Value, ref iOperandCount, typedParams) + ") ";
            }
            // Category and territory filter only when their parameter is visible on the report.
            // Territory also needs at least one list item.
            if (paramPartyCategory.Visible && paramPartyCategory.ListState != LANRERIADataReportListStateEnum.SelectAll)
            {
                strCriteria += " And MstParty.CategoryID IN (" + FCADBQueries.CommaSeperatedIDs(paramPartyCategory.Value, ref iOperandCount, typedParams) + ") ";
            }
            if (paramTerritory.Visible && paramTerritory.ListState != LANRERIADataReportListStateEnum.SelectAll &&
                paramTerritory.ListItemCount > 0)
            {
                strCriteria += " And MstParty.TerritoryID IN (" + FCADBQueries.CommaSeperatedIDs(paramTerritory.Value, ref iOperandCount, typedParams) + ") ";
            }
            if (paramSalesman.Visible && paramSalesman.ListItemCount > 0)
            {
                // The salesman clause is added whenever the user's employee data rights are
                // ApplicationAll, even with every salesman selected. For other rights it is added
                // only when the list is not SelectAll.
                if ((LANRERIAWebServiceStaticData.GetUserDataRights(m_apiData, out strErrorInfo).EmployeeData == LANRERIAEmployeeData.ApplicationAll) ||
                    (paramSalesman.ListState != LANRERIADataReportListStateEnum.SelectAll))
                {
                    strCriteria += " And MstParty.SalesmanID IN (" + FCADBQueries.CommaSeperatedIDs(paramSalesman.Value, ref iOperandCount, typedParams) + ") ";
                }                
            }
            // The branch clause is skipped when the number of selected branches equals the
            // company's branch count. For example, 3 of 3 branches adds nothing, while 2 of 3 adds
            // an IN list.
            if (paramBranch.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                strCriteria += " And TM.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(paramBranch.Value, ref iOperandCount, typedParams) + ") ";
            }
            // Unlike the other lists, the division clause does not look at the list state and is
            // added whenever the parameter is visible.
            if (paramDivision.Visible)
            {
                strCriteria += " And TM.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(paramDivision.Value, ref iOperandCount, typedParams) + ") ";
            }

            string[] strDBQ = null;
            string strSQL = string.Empty;
            // The select fragment ends with a comma because it sits just before the Sum columns.
            // The group-by fragment starts with a comma because it is appended after the last
            // grouping column.
            string strDivision = bIsCombinedDivision ? " MstDivision.Name as DivisionName, TM.DivisionID, " : "";
            string strDivisionGroupBy = bIsCombinedDivision ? " ,MstDivision.Name, TM.DivisionID " : "";
            if (bIsCatology)
            {
                // The WHERE clause has no date condition, so every party with any transaction gets
                // a row. Only rows dated before the start date count toward the sums, debits
                // (DebitCredit 0) as positive and credits as negative. For example, a 500 debit
                // and a 200 credit before the start date give 300, and a party with only later
                // activity gives 0. This query groups by currency but not by ledger, so it has no
                // GLID column.
                strSQL = " Select MstTerritory.Name as AreaName,MstSalesTeam.Name as SalesmanName,MstParty.ID as PartyID, MstParty.Name as PartyName, MstParty.Code as PartyCode, MstParty.IDName as PartyIDName,  " +
                         " MstCurrency.ID as CurID, MstCurrency.Name as CurName, MstCity.Name as CityName, " + strDivision +
                         " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + startDate.Date + ") then (Case DebitCredit When 0 then Amount Else -Amount End) Else 0 End) as Amount,   " +
                         " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + startDate.Date + ") then (Case DebitCredit When 0 then CurAmount Else -CurAmount End) Else 0 End) as CurAmount  " +
                         " From EtTransactionMaster TM  " +
                         " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = TM.PartyID  " +
                         " LEFT OUTER JOIN MstCurrency ON MstCurrency.ID = TM.CurID  " +
                         " LEFT OUTER JOIN MstDivision ON MstDivision.ID = TM.DivisionID  " +
                         " LEFT OUTER JOIN MstCity ON MstCity.ID = MstParty.CityID  " +
                         " LEFT OUTER JOIN MstTerritory ON MstTerritory.ID = MstParty.TerritoryID  " +
                         " LEFT OUTER JOIN MstSalesTeam ON MstSalesTeam.ID = MstParty.SalesmanID  " +
                         " Where ISNULL(TM.Exclude,0) = 0 And TM.PartyID IS NOT NULL " + strCriteria +
                         " Group By MstTerritory.Name ,MstSalesTeam.Name ,MstParty.ID , MstParty.Name,MstParty.Code, MstParty.IDName,  " +
                         " MstCurrency.ID, MstCurrency.Name, MstCity.Name " + strDivisionGroupBy;
            }
            else if (LANRERIAConvert.ToInt32(paramGroupByID.Value) == (int)ETTransactionGrouping.PartyGLCurrency)
            {
                // Keyed by party, ledger and currency, so a party posted to two ledgers in one
                // currency yields two rows.
                strSQL = " Select MstTerritory.Name as AreaName,MstSalesTeam.Name as SalesmanName,MstParty.ID as PartyID, MstParty.Name as PartyName, MstParty.Code as PartyCode,MstParty.IDName as PartyIDName,  " +
                         " MstCurrency.ID as CurID, MstCurrency.Name as CurName, TM.GLID, MstLedger.Name as GLName, MstCity.Name as CityName, " + strDivision +
                         " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + startDate.Date + ") then (Case DebitCredit When 0 then Amount Else -Amount End) Else 0 End) as Amount,   " +
                         " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + startDate.Date + ") then (Case DebitCredit When 0 then CurAmount Else -CurAmount End) Else 0 End) as CurAmount  " +
                         " From EtTransactionMaster TM  " +
                         " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = TM.PartyID  " +
                         " LEFT OUTER JOIN MstCity ON MstCity.ID = MstParty.CityID  " +
                         " LEFT OUTER JOIN MstCurrency ON MstCurrency.ID = TM.CurID  " +
                         " LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID  " +
                         " LEFT OUTER JOIN MstDivision ON MstDivision.ID = TM.DivisionID  " +
                         " LEFT OUTER JOIN MstTerritory ON MstTerritory.ID = MstParty.TerritoryID  " +
                         " LEFT OUTER JOIN MstSalesTeam ON MstSalesTeam.ID = MstParty.SalesmanID  " +
                         " Where ISNULL(TM.Exclude,0) = 0 And TM.PartyID IS NOT NULL " + strCriteria +
                         " Group By MstTerritory.Name ,MstSalesTeam.Name ,MstParty.ID , MstParty.Name,MstParty.Code, MstParty.IDName,  " +
                         " MstCurrency.ID, MstCurrency.Name, TM.GLID, MstLedger.Name, MstCity.Name " + strDivisionGroupBy;
            }
            else if (LANRERIAConvert.ToInt32(paramGroupByID.Value) == (int)ETTransactionGrouping.Party)
            {
                // Keyed by party alone, so it returns no GLID, SubPartyID or CurID columns. The
                // key checks and column copies below skip those columns for this grouping.
                strSQL = " Select MstTerritory.Name as AreaName,MstSalesTeam.Name as SalesmanName,MstParty.ID as PartyID, MstParty.Name as PartyName,MstParty.Code as PartyCode, MstParty.IDName as PartyIDName, MstCity.Name as CityName, " + strDivision +
                         " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + startDate.Date + ") then (Case DebitCredit When 0 then Amount Else -Amount End) Else 0 End) as Amount,   " +
                         " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + startDate.Date + ") then (Case DebitCredit When 0 then CurAmount Else -CurAmount End) Else 0 End) as CurAmount  " +
                         " From EtTransactionMaster TM  " +
                         " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = TM.PartyID  " +
                         " LEFT OUTER JOIN MstCity ON MstCity.ID = MstParty.CityID  " +
                         " LEFT OUTER JOIN MstDivision ON MstDivision.ID = TM.DivisionID  " +
                         " LEFT OUTER JOIN MstTerritory ON MstTerritory.ID = MstParty.TerritoryID  " +
                         " LEFT OUTER JOIN MstSalesTeam ON MstSalesTeam.ID = MstParty.SalesmanID  " +
                         " Where ISNULL(TM.Exclude,0) = 0 And TM.PartyID IS NOT NULL " + strCriteria +
                         " Group By MstTerritory.Name ,MstSalesTeam.Name ,MstParty.ID , MstParty.Name,MstParty.Code, MstParty.IDName, MstCity.Name " + strDivisionGroupBy;
            }
            else if (LANRERIAConvert.ToInt32(paramGroupByID.Value) == (int)ETTransactionGrouping.PartyGL)
            {
                // Keyed by party and ledger, without currency or sub-party.
                strSQL = " Select MstTerritory.Name as AreaName,MstSalesTeam.Name as SalesmanName,MstParty.ID as PartyID, MstParty.Name as PartyName,MstParty.Code as PartyCode, MstParty.IDName as PartyIDName, " +
                         " TM.GLID, MstLedger.Name as GLName, MstCity.Name as CityName, " + strDivision +
                         " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + startDate.Date + ") then (Case DebitCredit When 0 then Amount Else -Amount End) Else 0 End) as Amount,   " +
                         " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + startDate.Date + ") then (Case DebitCredit When 0 then CurAmount Else -CurAmount End) Else 0 End) as CurAmount  " +
                         " From EtTransactionMaster TM  " +
                         " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = TM.PartyID  " +
                         " LEFT OUTER JOIN MstCity ON MstCity.ID = MstParty.CityID  " +
                         " LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID  " +
                         " LEFT OUTER JOIN MstDivision ON MstDivision.ID = TM.DivisionID  " +
                         " LEFT OUTER JOIN MstTerritory ON MstTerritory.ID = MstParty.TerritoryID  " +
                         " LEFT OUTER JOIN MstSalesTeam ON MstSalesTeam.ID = MstParty.SalesmanID  " +
                         " Where ISNULL(TM.Exclude,0) = 0 And TM.PartyID IS NOT NULL " + strCriteria +
                         " Group By MstTerritory.Name ,MstSalesTeam.Name ,MstParty.ID , MstParty.Name,MstParty.Code, MstParty.IDName,  " +
                         " TM.GLID, MstLedger.Name, MstCity.Name " + strDivisionGroupBy;
            }
            else if (LANRERIAConvert.ToInt32(paramGroupByID.Value) == (int)ETTransactionGrouping.PartySubLedger)
            {
                // Keyed by party, sub-party and ledger, so SubPartyID and GLID both join the
                // lookup key used for zero balances.
                strSQL = " Select MstTerritory.Name as AreaName,MstSalesTeam.Name as SalesmanName,MstParty.ID as PartyID, MstParty.Name as PartyName,MstParty.Code as PartyCode, MstParty.IDName as PartyIDName,  " +
                         " MstSubParty.ID as SubPartyID, MstSubParty.Name as SubPartyName, TM.GLID, MstLedger.Name as GLName, MstCity.Name as CityName, " + strDivision +
                         " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + startDate.Date + ") then (Case DebitCredit When 0 then Amount Else -Amount End) Else 0 End) as Amount,   " +
                         " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + startDate.Date + ") then (Case DebitCredit When 0 then CurAmount Else -CurAmount End) Else 0 End) as CurAmount  " +
                         " From EtTransactionMaster TM  " +
                         " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = TM.PartyID  " +
                         " LEFT OUTER JOIN MstCity ON MstCity.ID = MstParty.CityID  " +
                         " LEFT OUTER JOIN MstBusinessPartnerSub MstSubParty ON MstSubParty.ID = TM.SubPartyID  " +
                         " LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID  " +
                         " LEFT OUTER JOIN MstDivision ON MstDivision.ID = TM.DivisionID  " +
                         " LEFT OUTER JOIN MstTerritory ON MstTerritory.ID = MstParty.TerritoryID  " +
                         " LEFT OUTER JOIN MstSalesTeam ON MstSalesTeam.ID = MstParty.SalesmanID  " +
                         " Where ISNULL(TM.Exclude,0) = 0 And TM.PartyID IS NOT NULL " + strCriteria +
                         " Group By MstTerritory.Name ,MstSalesTeam.Name ,MstParty.ID , MstParty.Name,MstParty.Code, MstParty.IDName,  " +
                         " MstSubParty.ID, MstSubParty.Name, TM.GLID, MstLedger.Name, MstCity.Name " + strDivisionGroupBy;
            }
            else if (LANRERIAConvert.ToInt32(paramGroupByID.Value) == (int)ETTransactionGrouping.PartySubLedgerCurrency)
            {
                // The widest key: party, sub-party, currency and ledger. Both SubPartyID and CurID
                // are copied into the row and used in the zero-balance lookup.
                strSQL = " Select MstTerritory.Name as AreaName,MstSalesTeam.Name as SalesmanName,MstParty.ID as PartyID, MstParty.Name as PartyName,MstParty.Code as PartyCode, MstParty.IDName as PartyIDName,  " +
                         " MstSubParty.ID as SubPartyID, MstSubParty.Name as SubPartyName, MstCurrency.ID as CurID, MstCurrency.Name as CurName, TM.GLID, MstLedger.Name as GLName, MstCity.Name as CityName, " + strDivision +
                         " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + startDate.Date + ") then (Case DebitCredit When 0 then Amount Else -Amount End) Else 0 End) as Amount,   " +
                         " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + startDate.Date + ") then (Case DebitCredit When 0 then CurAmount Else -CurAmount End) Else 0 End) as CurAmount  " +
                         " From EtTransactionMaster TM  " +
                         " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = TM.PartyID  " +
                         " LEFT OUTER JOIN MstBusinessPartnerSub MstSubParty ON MstSubParty.ID = TM.SubPartyID  " +
                         " LEFT OUTER JOIN MstCity ON MstCity.ID = MstParty.CityID  " +
                         " LEFT OUTER JOIN MstCurrency ON MstCurrency.ID = TM.CurID  " +
                         " LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID  " +
                         " LEFT OUTER JOIN MstDivision ON MstDivision.ID = TM.DivisionID  " +
                         " LEFT OUTER JOIN MstTerritory ON MstTerritory.ID = MstParty.TerritoryID  " +
                         " LEFT OUTER JOIN MstSalesTeam ON MstSalesTeam.ID = MstParty.SalesmanID  " +
                         " Where ISNULL(TM.Exclude,0) = 0 And TM.PartyID IS NOT NULL " + strCriteria +
                         " Group By MstTerritory.Name ,MstSalesTeam.Name ,MstParty.ID ,MstParty.Code, MstParty.Name, MstParty.IDName,  " +
                         " MstSubParty.ID, MstSubParty.Name, MstCurrency.ID, MstCurrency.Name, TM.GLID, MstLedger.Name, MstCity.Name " + strDivisionGroupBy;
            }
            // The text is run through the misc query builder. This is where placeholders like
            // LANRERIA_QUERY_FORMATDATE are handled before the query runs.
            strSQL = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out strDBQ, strSQL);
            // The typed parameter values collected with the criteria are passed here in the same
            // order the IN lists were built.
            DataSet dsTxnSummary = LANRERIAWebDataUtility.GetData(strSQL, m_apiData.db_name, typedParams.ToArray(), true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            // An empty summary also returns without calling UpdateDataset, so the report table is
            // left as it was.
            if (LANRERIAValidateData.IsNotValidDataSet(dsTxnSummary))
            {
                return;
            }
            DataRow row = null;
            Guid tempRowGuid = Guid.Empty;
            Guid tempRowGuidPDC = Guid.Empty;
            double dlfAmount = 0;
            double dlfCurAmount = 0;
            // Every row produces an opening row unless its balance is exactly 0 and the report has
            // no existing row for the same key.
            foreach (DataRow rowTxnSummary in dsTxnSummary.Tables[0].Rows)
            {
                dlfAmount = LANRERIAConvert.ToDouble(rowTxnSummary["Amount"]);
                dlfCurAmount = LANRERIAConvert.ToDouble(rowTxnSummary["CurAmount"]);
                // A zero balance is kept only if the report already holds rows for that key. For
                // example, a party whose pre-start sum is 0 and which has no rows in the report
                // table is skipped by the continue below.
                if (dlfAmount == 0)
                {
                    // The filter uses DataTable.Select expression syntax against the report's own
                    // F-prefixed key columns and matches GUIDs as quoted text.
                    string strFilter = "FPartyID = '" + LANRERIAConvert.ToGuid(rowTxnSummary["PartyID"]) + "'";

                    // Every grouping except Party selects TM.GLID, so the ledger is part of the
                    // key. The report ids at the top are left out, since their query has no GLID
                    // column.
                    if (!bIsCatology && LANRERIAConvert.ToInt32(paramGroupByID.Value) != (int)ETTransactionGrouping.Party)
                    {
                        strFilter += " And FGLID = '" + LANRERIAConvert.ToGuid(rowTxnSummary["GLID"]) + "'";
                    }
                    // These branches add the sub-party and currency parts of the key. Their
                    // conditions match the key columns each grouping query selects.
                    if (LANRERIAConvert.ToInt32(paramGroupByID.Value) == (int)ETTransactionGrouping.PartySubLedger)
                    {
                        strFilter += " And FSubPartyID = '" + LANRERIAConvert.ToGuid(rowTxnSummary["SubPartyID"]) + "'";
                    }
                    else if (LANRERIAConvert.ToInt32(paramGroupByID.Value) == (int)ETTransactionGrouping.PartyGLCurrency)
                    {
                        strFilter += " And FCurID = '" + LANRERIAConvert.ToGuid(rowTxnSummary["CurID"]) + "'";
                    }
                    else if (LANRERIAConvert.ToInt32(paramGroupByID.Value) == (int)ETTransactionGrouping.PartySubLedgerCurrency)
                    {
                        strFilter += " And FSubPartyID = '" + LANRERIAConvert.ToGuid(rowTxnSummary["SubPartyID"]) + "'";
                        strFilter += " And FCurID = '" + LANRERIAConvert.ToGuid(rowTxnSummary["CurID"]) + "'";
                    }
                    // The lookup runs on the same table that receives the new rows.
                    DataRow[] rows = m_dsToModify.Tables[0].Select(strFilter);
                    if (rows == null || rows.Length == 0)
                    {
                        continue;
                    }
                }
                // NewRow gives a row with the table's schema that is not part of the table until
                // Rows.Add below.
                row = dtUpdate.NewRow();
                UpdateColumn(row, "TVNo", string.Empty);
                UpdateColumn(row, "PartyIDName", rowTxnSummary["PartyIDName"]);
                UpdateColumn(row, "SalesmanName", rowTxnSummary["SalesmanName"]);
                UpdateColumn(row, "PartyCity", rowTxnSummary["CityName"]);
                UpdateColumn(row, "PartyTerritory", rowTxnSummary["AreaName"]);
               
                UpdateColumn(row, "FPartyID", rowTxnSummary["PartyID"]);
                // For example, name "Acme" with IDName "A1" gives "Acme - A1". If IDName is not a
                // valid string, the name alone is used.
                UpdateColumn(row, "PartyWithIDName", rowTxnSummary["PartyName"] + (LANRERIAValidateData.IsValidString(rowTxnSummary["PartyIDName"]) ? " - " + LANRERIAConvert.ToString(rowTxnSummary["PartyIDName"]) : ""));
                // Code first, then name, as "Code - Name". The next line orders name, city and
                // code instead.
                UpdateColumn(row, "PartyWithCode", rowTxnSummary["PartyCode"] +" - "+LANRERIAConvert.ToString(rowTxnSummary["PartyName"]));
                UpdateColumn(row, "PartyWithCodeCity", LANRERIAConvert.ToString(rowTxnSummary["PartyName"]) + " - " + LANRERIAConvert.ToString(rowTxnSummary["CityName"]) + " - " + rowTxnSummary["PartyCode"]);
                if (bIsCatology)
                {
                    UpdateColumn(row, "TMonth", "   Opening");
                    UpdateColumn(row, "VTypeHeading", "   Opening");
                }
                else
                {
                    UpdateColumn(row, "VDate", startDate);
                    UpdateColumn(row, "ContraLedgerName", "   Opening");
                }
                // Both running balances start from the opening amounts, in base and foreign
                // currency.
                UpdateColumn(row, "LANRERIARunningBalance", dlfAmount);
                UpdateColumn(row, "LANRERIARunningBalanceFC", dlfCurAmount);
                // The side is chosen by the base amount only, and zero counts as debit. The
                // foreign amount follows that side whatever its own sign.
                if (dlfAmount >= 0)
                {
                    UpdateColumn(row, "DebitAmount", dlfAmount);
                    UpdateColumn(row, "FCDebitAmount", dlfCurAmount);
                }
                else
                {
                    // Credits are negated so they show as positive. For example, Amount -150 and
                    // CurAmount -2 give CreditAmount 150 and FCCreditAmount 2.
                    UpdateColumn(row, "CreditAmount", -dlfAmount);
                    UpdateColumn(row, "FCCreditAmount", -dlfCurAmount);
                }
                // This uses the same condition as the GLID part of the lookup key, because only
                // those queries return GLID and GLName.
                if (!bIsCatology && LANRERIAConvert.ToInt32(paramGroupByID.Value) != (int)ETTransactionGrouping.Party)
                {
                    UpdateColumn(row, "FGLID", rowTxnSummary["GLID"]);
                    UpdateColumn(row, "LedgerName", rowTxnSummary["GLName"]);
                }
                if (LANRERIAConvert.ToInt32(paramGroupByID.Value) == (int)ETTransactionGrouping.PartySubLedger)
                {
                    UpdateColumn(row, "FSubPartyID", rowTxnSummary["SubPartyID"]);
                    UpdateColumn(row, "SubPartyName", rowTxnSummary["SubPartyName"]);
                }
                else if (LANRERIAConvert.ToInt32(paramGroupByID.Value) == (int)ETTransactionGrouping.PartyGLCurrency)
                {
                    UpdateColumn(row, "FCurID", rowTxnSummary["CurID"]);
                    UpdateColumn(row, "CurrencyName", rowTxnSummary["CurName"]);
                }
                else if (LANRERIAConvert.ToInt32(paramGroupByID.Value) == (int)ETTransactionGrouping.PartySubLedgerCurrency)
                {
                    UpdateColumn(row, "FSubPartyID", rowTxnSummary["SubPartyID"]);
                    UpdateColumn(row, "SubPartyName", rowTxnSummary["SubPartyName"]);
                    UpdateColumn(row, "FCurID", rowTxnSummary["CurID"]);
                    UpdateColumn(row, "CurrencyName", rowTxnSummary["CurName"]);
                }
                // DivisionID and DivisionName exist in the result only when the query added them
                // for a combined division.
                if (bIsCombinedDivision)
                {
                    UpdateColumn(row, "FDivisionID", rowTxnSummary["DivisionID"]);
                    UpdateColumn(row, "DivisionName", rowTxnSummary["DivisionName"]);
                }
                dtUpdate.Rows.Add(row);

                // Cheque rows are added straight after the opening row they belong to, so they
                // follow it in the table.
                if (bChkPostDatedCheque && dsPendingPDC != null)
                {
                    // tempRowGuid holds the last party whose cheques in hand were looked up, so a
                    // party with several summary rows gets its cheques once.
                    if (tempRowGuid != LANRERIAConvert.ToGuid(rowTxnSummary["PartyID"]))
                    {
                        // The party id is put into the filter from the raw column value, unlike
                        // the opening-row filter, which converts it to a Guid first.
                        DataRow[] rows = dsPendingPDC.Tables[0].Select("PartyID = '" + rowTxnSummary["PartyID"] + "'");
                        tempRowGuid = LANRERIAConvert.ToGuid(rowTxnSummary["PartyID"]);
                        if (rows != null && rows.Length != 0)
                        {
                            double dblSumAmount = 0;
                            foreach (DataRow rowPDC in rows)
                            {
                                // Each cheque becomes a debit row that carries only the party,
                                // present date, voucher number, cheque number, a "Cheques In Hand"
                                // label and the amount.
                                DataRow newRow = dtUpdate.NewRow();
                                UpdateColumn(newRow, "FPartyID", rowTxnSummary["PartyID"]);
                                UpdateColumn(newRow, "VDate", rowPDC["PresentDate"]);
                                UpdateColumn(newRow, "TVNo", rowPDC["VNo"]);
                                UpdateColumn(newRow, "ContraLedgerName", "Cheques In Hand");
                                UpdateColumn(newRow, "ContraParty_SubLedger", "Cheques In Hand");
                                UpdateColumn(newRow, "TChequeNo", rowPDC["ChequeNo"]);
                                UpdateColumn(newRow, "PartyWithIDName", rowPDC["PartyName"] + (LANRERIAValidateData.IsValidString(rowPDC["IDName"]) ? " - " + LANRERIAConvert.ToString(rowPDC["IDName"]) : "") + " - Cheques In Hand");
                                UpdateColumn(newRow, "DebitAmount", rowPDC["Amount"]);
                                dblSumAmount += LANRERIAConvert.ToDouble(rowPDC["Amount"]);
                                dtUpdate.Rows.Add(newRow);
                            }
                            // Only the last cheque row added for the party gets a running balance,
                            // equal to the sum of that party's cheques. For example, cheques of
                            // 1000 and 250 put 1250 on the second row.
                            UpdateColumn(dtUpdate.Rows[dtUpdate.Rows.Count - 1], "LANRERIARunningBalance", dblSumAmount);
                        }
                    }
                }
                if (bChkPostDatedCheque && dsPendingPDC123 != null)
                {
                    // This block keeps its own last party (tempRowGuidPDC), so it runs whether or
                    // not the cheques in hand were looked up for this party above.
                    if (tempRowGuidPDC != LANRERIAConvert.ToGuid(rowTxnSummary["PartyID"]))
                    {
                        // This repeats the cheques-in-hand steps above against the second dataset.
                        // The party name text ends in "PDC In Hand" here.
                        DataRow[] rows = dsPendingPDC123.Tables[0].Select("PartyID = '" + rowTxnSummary["PartyID"] + "'");
                        tempRowGuidPDC = LANRERIAConvert.ToGuid(rowTxnSummary["PartyID"]);
                        if (rows != null && rows.Length != 0)
                        {
                            double dblSumAmount = 0;
                            foreach (DataRow rowPDC in rows)
                            {
                                DataRow newRow = dtUpdate.NewRow();
                                UpdateColumn(newRow, "FPartyID", rowTxnSummary["PartyID"]);
                                UpdateColumn(newRow, "VDate", rowPDC["PresentDate"]);
                                UpdateColumn(newRow, "TVNo", rowPDC["VNo"]);
                                UpdateColumn(newRow, "ContraLedgerName", "Cheques In Hand");
                                UpdateColumn(newRow, "ContraParty_SubLedger", "Cheques In Hand");
                                UpdateColumn(newRow, "TChequeNo", rowPDC["ChequeNo"]);
                                UpdateColumn(newRow, "PartyWithIDName", rowPDC["PartyName"] + (LANRERIAValidateData.IsValidString(rowPDC["IDName"]) ? " - " + LANRERIAConvert.ToString(rowPDC["IDName"]) : "") + " - PDC In Hand");
                                UpdateColumn(newRow, "DebitAmount", rowPDC["Amount"]);
                                dblSumAmount += LANRERIAConvert.ToDouble(rowPDC["Amount"]);
                                dtUpdate.Rows.Add(newRow);
                            }
                            // As above, the sum of this party's pending cheques goes only on the
                            // last row just added.
                            UpdateColumn(dtUpdate.Rows[dtUpdate.Rows.Count - 1], "LANRERIARunningBalance", dblSumAmount);
                        }
                    }
                }

            }
            // UpdateDataset is called once, after all opening and cheque rows have been appended
            // to the table.
            UpdateDataset(dtUpdate, string.Empty);
        }

        /// <summary>
        /// A smaller version of the opening step for the transaction summary report. It has one
        /// party-level grouping, fewer filters and no pending cheques. It puts the balance into
        /// DuringDrAmount or DuringCrAmount under an "[Opening]" heading.
        /// </summary>
        private void InsertOpeningRow_PartyLedgerTransactionSummary(out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            DataTable dtUpdate = m_dsToModify.Tables[0];
            LANRERIADataReportParameterInfo paramBranch = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Branch);
            LANRERIADataReportParameterInfo paramDivision = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Division);
            LANRERIADataReportParameterInfo paramGL = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.GL);
            LANRERIADataReportParameterInfo paramParty = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Party);
            DateTime startDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.StartDate));
            string strCriteria = string.Empty;
            List<string> typedParams = new List<string>();
            int iOperandCount = 0;
            if (paramGL.ListState != LANRERIADataReportListStateEnum.SelectAll)
            {
                // Here the ledger filter tests the party's own GLID in MstBusinessPartner, not the
                // transaction's GLID as the party ledger method does.
                strCriteria += " And MstParty.GLID IN (" + FCADBQueries.CommaSeperatedIDs(paramGL.Value, ref iOperandCount, typedParams) + ") ";
            }
            if (paramParty.ListState != LANRERIADataReportListStateEnum.SelectAll)
            {
                strCriteria += " And TM.PartyID IN (" + FCADBQueries.CommaSeperatedIDs(paramParty.Value, ref iOperandCount, typedParams) + ") ";
            }
            // As in the party ledger method, the branch clause is skipped when every company
            // branch is selected. The division clause is added whenever its parameter is visible.
            if (paramBranch.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                strCriteria += " And TM.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(paramBranch.Value, ref iOperandCount, typedParams) + ") ";
            }
            if (paramDivision.Visible)
            {
                strCriteria += " And TM.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(paramDivision.Value, ref iOperandCount, typedParams) + ") ";
            }

            string[] strDBQ = null;
            string strSQL = string.Empty;
            // The pre-start-date sum works the same way as in the party ledger queries, but it is
            // grouped only by party id and name and has no foreign-currency column.
            strSQL = " Select MstParty.ID as PartyID, MstParty.Name as PartyName,  " +
                     " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + startDate.Date + ") then (Case DebitCredit When 0 then Amount Else -Amount End) Else 0 End) as Amount   " +
                     " From EtTransactionMaster TM  " +
                     " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = TM.PartyID  " +
                     " Where ISNULL(TM.Exclude,0) = 0 And TM.PartyID IS NOT NULL " + strCriteria +
                     " Group By MstParty.ID, MstParty.Name ";
            // As in the party ledger method, the text goes through the misc query builder before
            // it is run with the collected parameter values.
            strSQL = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out strDBQ, strSQL);
            DataSet dsTxnSummary = LANRERIAWebDataUtility.GetData(strSQL, m_apiData.db_name, typedParams.ToArray(), true, out strErrorInfo, true);
            // An error or an empty result returns before UpdateDataset, leaving the table
            // unchanged.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            if (LANRERIAValidateData.IsNotValidDataSet(dsTxnSummary))
            {
                return;
            }
            DataRow row = null;
            Guid tempRowGuid = Guid.Empty;
            double dlfAmount = 0;

            // There is no zero-balance check here, so every summary row gets an opening row. A
            // zero balance lands in DuringDrAmount as 0.
            foreach (DataRow rowTxnSummary in dsTxnSummary.Tables[0].Rows)
            {
                dlfAmount = LANRERIAConvert.ToDouble(rowTxnSummary["Amount"]);

                row = dtUpdate.NewRow();

                UpdateColumn(row, "FPartyID", rowTxnSummary["PartyID"]);
                UpdateColumn(row, "PartyName", rowTxnSummary["PartyName"]);
                UpdateColumn(row, "VTypeHeading", "[Opening]");

                // For example, a sum of 300 goes to DuringDrAmount as 300, and -80 goes to
                // DuringCrAmount as 80.
                if (dlfAmount >= 0)
                {
                    UpdateColumn(row, "DuringDrAmount", dlfAmount);
                }
                else
                {
                    UpdateColumn(row, "DuringCrAmount", -dlfAmount);
                }
                dtUpdate.Rows.Add(row);
            }
            // The rows are handed to UpdateDataset only once the loop has appended them all.
            UpdateDataset(dtUpdate, string.Empty);
        }

    }
}
