/*
 * Builds "   Opening" balance rows and adds them to m_dsToModify.Tables[0] for sub-party ledger,
 * cash/bank book and service-inward vendor stock ledger reports. Each of those methods reads its
 * filters from m_Filter and builds an SQL filter string. Parameter values collect in one list
 * through a running counter. The grouped query sums signed amounts or quantities dated before the
 * TDate1 date, and each result row becomes one report row dated TDate1. The sign of the balance
 * decides whether it goes to debit/received or credit/issue columns, and the balance also fills
 * the running-balance columns. UpdateDataset is called once after all rows are added; an error
 * from the data call or an invalid result returns early, so no rows are added and UpdateDataset is
 * not called.
 */
using System;
using System.Data;
using LANRERIAIntUtility;
using System.Collections.Generic;
using System.Web;


namespace SyreZa
{
    partial class FWReportModifyDataSet
    {
        #region Private Invoice Reports  
        /// <summary>
        /// Sums each sub-party's signed amounts dated before TDate1 and appends one opening row per
        /// grouped result. CheckID and isSalesModule decide whether the grouping also splits by
        /// currency, or by currency and GL, and the row-filling code below must follow the same
        /// choice.
        /// </summary>
        private void InsertOpeningRow_SubPartyLedger(out string strErrorInfo)
        {
            // dtbl is the same table the zero-amount lookup later searches with Select. That
            // lookup therefore also sees opening rows added earlier in this loop.
            DataTable dtbl = m_dsToModify.Tables[0];

            LANRERIADataReportParameterInfo pBranchID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.BranchID);
            LANRERIADataReportParameterInfo pDivisionID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.DivisionID);
            LANRERIADataReportParameterInfo pSubLedgerID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.SubPartyID);
            LANRERIADataReportParameterInfo pPartyID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PartyID);
            LANRERIADataReportParameterInfo pTerritoryID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.TerritoryID);
            // The date is parsed once and used twice: as the cutoff, where only VDate strictly
            // before its date part is summed, and as the VDate stamped on every new opening row.
            DateTime dtDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.TDate1));
            LANRERIADataReportParameterInfo pCheckID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.CheckID);
            
            Guid pModuleID3 = LANRERIAConvert.ToGuid(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ModuleID));
            // True when ModuleID matches either of two fixed GUID literals. Both sides are
            // uppercased, so letter case in the string form does not affect the comparison.
            bool isSalesModule = pModuleID3.ToString().ToUpper() == "27D71155-FEE0-4754-A6C6-C791DB18C997".ToUpper() ? true : pModuleID3.ToString().ToUpper() == "C36A1E98-F8AE-4B97-A2A8-0922B6B6DA40".ToUpper() ? true : false;


            // strFilter, lstParameters and iParamCounter are shared by every CommaSeperatedIDs
            // call below. The counter goes by ref and the list grows with each call, and the list
            // is later passed to GetData. The filter text and the parameter list must therefore
            // come from the same sequence of calls, in the same order.
            String strFilter = String.Empty;
            List<string> lstParameters = new List<string>();
            int iParamCounter = 0;

            // A branch clause is added only when the selected count differs from the company's
            // branch count. For example, with 3 branches and 3 selected, no clause is added; with
            // 2 selected, an IN list is added. strErrorInfo set here is always overwritten by
            // GetData later.
            if (pBranchID.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                strFilter = strFilter + " And TM.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(pBranchID.Value, ref iParamCounter, lstParameters) + ") ";
            }

            // The division clause depends only on visibility, not on the list state, so a visible
            // division parameter always narrows the query.
            if (pDivisionID.Visible)
            {
                strFilter = strFilter + " And TM.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(pDivisionID.Value, ref iParamCounter, lstParameters) + ") ";
            }

            // The party clause is skipped when the list state is All, so every party is then
            // included.
            if (pPartyID.ListState != LANRERIADataReportListStateEnum.All)
            {
                strFilter = strFilter + " And TM.PartyID IN (" + FCADBQueries.CommaSeperatedIDs(pPartyID.Value, ref iParamCounter, lstParameters) + ") ";
            }
            
            // All three conditions are needed: the parameter must be visible, not set to All, and
            // have at least one list item. Otherwise no territory clause is added.
            if (pTerritoryID.Visible && pTerritoryID.ListState != LANRERIADataReportListStateEnum.All && pTerritoryID.ListItemCount > 0)
            {
                strFilter = strFilter + " And MstParty.TerritoryID IN (" + FCADBQueries.CommaSeperatedIDs(pTerritoryID.Value, ref iParamCounter, lstParameters) + ") ";
            }

            // The sub-party selection is applied on TM.SubPartyID. The query also requires
            // SubPartyID to be non-null.
            if (pSubLedgerID.ListState != LANRERIADataReportListStateEnum.All)
            {
                strFilter = strFilter + " And TM.SubPartyID IN (" + FCADBQueries.CommaSeperatedIDs(pSubLedgerID.Value, ref iParamCounter, lstParameters) + ") ";
            }
            
            String[] lstTempTables = null;
            String strSQLQuery = String.Empty;

            // Chooses the grouping. CheckID 1 or the sales module gives sub-party plus currency,
            // and the sales module takes precedence, so CheckID 2 there still gets this query with
            // no GLID. The single | evaluates both operands.
            if (LANRERIAConvert.ToInt32(pCheckID.Value) == 1 |  isSalesModule)
            {
                // Each group sums Amount when DebitCredit is 0 and subtracts it otherwise,
                // counting only VDate before the cutoff. For example, debits 500 and a credit of
                // 200 give 300. A group whose transactions all fall on or after the cutoff still
                // appears, with Amount 0, which is why the loop checks for zero.
                strSQLQuery = " Select  MstTerritory.Name as AreaName,MstSalesTeam.Name as SalesmanName,MstCity.Name as Cityname,TM.PartyID, MstParty.Name as PartyName, TM.SubPartyID as SubPartyID, MstSubParty.Name as SubPartyName, TM.CurID, MstCurrency.Name as CurName,MstSubParty.IdName as SubPartyIDName,  Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate.Date + ") then (Case When DebitCredit = 0 then Amount else -Amount End) Else 0 End) as Amount,  Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate.Date + ") then (Case When DebitCredit = 0 then CurAmount else -CurAmount End) Else 0 End) as CurAmount  From EtTransactionMaster TM  LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = TM.PartyID  LEFT OUTER JOIN MstBusinessPartnerSub MstSubParty ON MstSubParty.ID = TM.SubPartyID  LEFT OUTER JOIN MstCurrency ON MstCurrency.ID = TM.CurID  LEFT OUTER JOIN MstTerritory ON MstTerritory.ID = MstSubParty.TerritoryID  LEFT OUTER JOIN MstSalesTeam ON MstSalesTeam.ID = MstSubParty.SalesmanID  LEFT OUTER JOIN MstCity ON MstCity.ID = MstSubParty.CityID  Where ISNULL(Exclude,0) = 0 And TM.SubPartyID IS NOT NULL " + strFilter + " Group By MstSubParty.IdName,MstTerritory.Name ,MstSalesTeam.Name ,MstCity.Name ,TM.PartyID, MstParty.Name, TM.SubPartyID, MstSubParty.Name, TM.CurID, MstCurrency.Name ";
            }
            else if (LANRERIAConvert.ToInt32(pCheckID.Value) == 2)
            {
                // Same sums as the currency query, also grouped by TM.GLID and ledger name. This
                // gives one row per sub-party, currency and GL, and the row-filling code copies
                // GLID only in this non-sales mode.
                strSQLQuery = " Select  MstTerritory.Name as AreaName,MstSalesTeam.Name as SalesmanName,MstCity.Name as Cityname,TM.PartyID, MstParty.Name as PartyName, TM.SubPartyID as SubPartyID, MstSubParty.Name as SubPartyName, TM.CurID, MstCurrency.Name as CurName, TM.GLID, MstLedger.Name as GLName,MstSubParty.IdName as SubPartyIDName,  Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate.Date + ") then (Case When DebitCredit = 0 then Amount else -Amount End) Else 0 End) as Amount,  Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate.Date + ") then (Case When DebitCredit = 0 then CurAmount else -CurAmount End) Else 0 End) as CurAmount  From EtTransactionMaster TM  LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = TM.PartyID  LEFT OUTER JOIN MstBusinessPartnerSub MstSubParty ON MstSubParty.ID = TM.SubPartyID  LEFT OUTER JOIN MstCurrency ON MstCurrency.ID = TM.CurID  LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID  LEFT OUTER JOIN MstTerritory ON MstTerritory.ID = MstSubParty.TerritoryID  LEFT OUTER JOIN MstSalesTeam ON MstSalesTeam.ID = MstSubParty.SalesmanID  LEFT OUTER JOIN MstCity ON MstCity.ID = MstSubParty.CityID  Where ISNULL(Exclude,0) = 0 And TM.SubPartyID IS NOT NULL " + strFilter + " Group By MstSubParty.IdName,MstTerritory.Name ,MstSalesTeam.Name ,MstCity.Name ,TM.PartyID, MstParty.Name, TM.SubPartyID, MstSubParty.Name, TM.CurID, MstCurrency.Name, TM.GLID, MstLedger.Name ";
            }
            else if (LANRERIAConvert.ToInt32(pCheckID.Value) == 0)
            {
                // Currency is neither selected nor grouped here. Amounts in all currencies for a
                // sub-party therefore add into one row, and CurID must not be read from these
                // results.
                strSQLQuery = " Select  MstTerritory.Name as AreaName,MstSalesTeam.Name as SalesmanName,MstCity.Name as Cityname,TM.PartyID, MstParty.Name as PartyName, TM.SubPartyID as SubPartyID, MstSubParty.Name as SubPartyName,MstSubParty.IdName as SubPartyIDName,  Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate.Date + ") then (Case When DebitCredit = 0 then Amount else -Amount End) Else 0 End) as Amount,  Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate.Date + ") then (Case When DebitCredit = 0 then CurAmount else -CurAmount End) Else 0 End) as CurAmount  From EtTransactionMaster TM  LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = TM.PartyID  LEFT OUTER JOIN MstBusinessPartnerSub MstSubParty ON MstSubParty.ID = TM.SubPartyID  LEFT OUTER JOIN MstTerritory ON MstTerritory.ID = MstSubParty.TerritoryID  LEFT OUTER JOIN MstSalesTeam ON MstSalesTeam.ID = MstSubParty.SalesmanID  LEFT OUTER JOIN MstCity ON MstCity.ID = MstSubParty.CityID  Where ISNULL(Exclude,0) = 0 And TM.SubPartyID IS NOT NULL " + strFilter + " Group By MstSubParty.IdName,MstTerritory.Name ,MstSalesTeam.Name ,MstCity.Name ,TM.PartyID, MstParty.Name, TM.SubPartyID, MstSubParty.Name ";
            }

            // The hand-built query goes through GetQuery before it runs. The
            // LANRERIA_QUERY_FORMATDATE placeholders in the query text depend on this step.
            strSQLQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out lstTempTables, strSQLQuery);

            // Runs the final query with the parameter values collected by the filter calls. Its
            // error text becomes this method's out value.
            DataSet dsData = LANRERIAWebDataUtility.GetData(strSQLQuery, m_apiData.db_name, lstParameters.ToArray(), true, out strErrorInfo, true);

            // When the data call reports an error, the method returns before any row is added and
            // without calling UpdateDataset.
            if (!String.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            // When the result set is empty or not valid, the method returns the same way, leaving
            // the table unchanged.
            if (LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                return;
            }

            DataRow drNewRow = null;

            Double dAmount = 0.0;
            Double dFCAmount = 0.0;

            // Each grouped result row produces at most one opening row. Zero-balance rows may be
            // skipped by the check below.
            foreach (DataRow drRow in dsData.Tables[0].Rows)
            {
                // The base-currency balance is read from Amount and the foreign-currency balance
                // from CurAmount. Only the base amount's sign is tested later.
                dAmount = LANRERIAConvert.ToDouble(drRow["Amount"]);
                dFCAmount = LANRERIAConvert.ToDouble(drRow["CurAmount"]);

                if (dAmount == 0.0) // If Amount is zero, check if row with with SLID and CurID & GL exists in dataset m_dsToModify then only need as row is required to be included in balance carried forward
                {
                    String strSearchString = String.Empty;
                    // The search keys must match the query's grouping. GLID is only selected when
                    // CheckID is 2 outside the sales module, and CurID only under 1, 2 or the sales
                    // module, so reading those columns in other modes would fail.
                    strSearchString = strSearchString + " FSubPartyID = '" + LANRERIAConvert.ToGuid(drRow["SubPartyID"]) + "'";

                    if (LANRERIAConvert.ToInt32(pCheckID.Value) == 2 && !isSalesModule)
                        strSearchString = strSearchString + " And FGLID = '" + LANRERIAConvert.ToGuid(drRow["GLID"]) + "'";

                    if(LANRERIAConvert.ToInt32(pCheckID.Value) == 1 || LANRERIAConvert.ToInt32(pCheckID.Value) == 2 | isSalesModule)
                    strSearchString = strSearchString + " And FCurID = '" + LANRERIAConvert.ToGuid(drRow["CurID"]) + "'";

                    // DataTable.Select runs against the report table itself. An empty match means
                    // the zero-balance group has no rows in the report, so no opening row is
                    // created for it.
                    DataRow[] drSelectedDataRows = m_dsToModify.Tables[0].Select(strSearchString);

                    if (drSelectedDataRows == null || drSelectedDataRows.Length == 0)
                        continue;
                }


                // The new row takes the target table's schema. It is filled column by column and
                // only added at the end of the iteration.
                drNewRow = dtbl.NewRow();

                //used in binding properties in actual report
                UpdateColumn(drNewRow, "FPartyID", drRow["PartyID"]);
                UpdateColumn(drNewRow, "PartyName", drRow["PartyName"]);
                UpdateColumn(drNewRow, "SubPartyIDName", drRow["SubPartyIDName"]);
                UpdateColumn(drNewRow, "SubPartySalesmanName", drRow["SalesmanName"]);
                UpdateColumn(drNewRow, "SubPartyCity", drRow["CityName"]);
                UpdateColumn(drNewRow, "SubPartyTerritory", drRow["AreaName"]);
                UpdateColumn(drNewRow, "FSubPartyID", drRow["SubPartyID"]);
                UpdateColumn(drNewRow, "SubPartyName", drRow["SubPartyName"]);
                // The opening row is dated with the full dtDate, while the query's cutoff used
                // dtDate.Date.
                UpdateColumn(drNewRow, "VDate", dtDate);

                // In the sales module the label goes into TMonth and VTypeHeading; otherwise only
                // ContraLedgerName carries it.
                if (isSalesModule)
                {
                    UpdateColumn(drNewRow, "TMonth", "   Opening");
                    UpdateColumn(drNewRow, "VTypeHeading", "   Opening");
                }
                else
                    UpdateColumn(drNewRow, "ContraLedgerName", "   Opening");

                // The GL columns are copied under exactly the condition in which the query selects
                // GLID and GLName. Reading them in any other mode would fail.
                if (LANRERIAConvert.ToInt32(pCheckID.Value) == 2 && !isSalesModule)
                {
                    UpdateColumn(drNewRow, "FGLID", drRow["GLID"]);
                    UpdateColumn(drNewRow, "LedgerName", drRow["GLName"]);
                }

                // Precedence makes this CheckID 1 OR (CheckID 2 | sales). This is true exactly
                // when the chosen query selected CurID and CurName, that is, in every mode except
                // CheckID 0 outside the sales module.
                if (LANRERIAConvert.ToInt32(pCheckID.Value) == 1 || LANRERIAConvert.ToInt32(pCheckID.Value) == 2 | isSalesModule)
                {
                    UpdateColumn(drNewRow, "FCurID", drRow["CurID"]);
                    UpdateColumn(drNewRow, "CurrencyName", drRow["CurName"]);
                }

                //Update Amounts
                UpdateColumn(drNewRow, "LANRERIARunningBalance", dAmount);
                // Both running-balance columns start from the opening balance, whatever its sign.
                UpdateColumn(drNewRow, "LANRERIARunningBalanceFC", dFCAmount);

                // A zero or positive balance goes to the debit side, and a negative one to credit,
                // with the sign removed. The foreign amount follows the base amount's sign. For
                // example, Amount -150 and CurAmount -2 give CreditAmount 150 and FCCreditAmount
                // 2.
                if (dAmount >= 0)
                {
                    UpdateColumn(drNewRow, "DebitAmount", dAmount);
                    UpdateColumn(drNewRow, "FCDebitAmount", dFCAmount);
                }
                else
                {
                    UpdateColumn(drNewRow, "CreditAmount", -dAmount);
                    UpdateColumn(drNewRow, "FCCreditAmount", -dFCAmount);
                }

                // The row is added inside the loop, so later zero-amount lookups in this same call
                // can match it.
                dtbl.Rows.Add(drNewRow);
            }

            // Called once after all opening rows are in place.
            UpdateDataset(dtbl, String.Empty);
        }

        /// <summary>
        /// Builds opening rows for ledgers and sub-ledgers from a balance query that GetQuery
        /// produces from the cutoff date and filter. Unlike the sub-party method, every returned
        /// row becomes an opening row, including zero balances.
        /// </summary>
        private void InsertOpeningRow_CashBankBook(out string strErrorInfo)
        {
            DataTable dtbl = m_dsToModify.Tables[0];

            LANRERIADataReportParameterInfo pBranchID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.BranchID);
            LANRERIADataReportParameterInfo pDivisionID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.DivisionID);
            LANRERIADataReportParameterInfo pSubLedgerID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.SubLedgerID);
            LANRERIADataReportParameterInfo pLedgerID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.LedgerID);
            DateTime dtDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.TDate1));


            String strFilter = String.Empty;
            List<string> lstParameters = new List<string>();
            int iParamCounter = 0;

            // The ledger-type restriction is always added first, so the query is limited to types
            // 1 and 2 even when no other filter applies.
            strFilter += " And MstLedger.Type IN (1,2) ";

            if (pBranchID.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                // The IDs come from m_Filter.BranchIDs.id rather than from the parameter's Value.
                // The clause is still added only when the selected count differs from the
                // company's branch count.
                strFilter = strFilter + " And TM.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.BranchIDs.id, ref iParamCounter, lstParameters) + ") ";
            }

            if (pDivisionID.Visible)
            {
                strFilter = strFilter + " And TM.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.DivisionIDs.id, ref iParamCounter, lstParameters) + ") ";
            }

            // A sub-ledger selection takes priority: the ledger clause is used only when all
            // sub-ledgers are selected. ISNULL turns a null SLID into Guid.Empty before the IN
            // test, so such rows are not dropped by the null comparison itself.
            if (pSubLedgerID.ListState != LANRERIADataReportListStateEnum.All)
            {
                strFilter = strFilter + " And ISNULL(TM.SLID, '" + Guid.Empty + "') IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.SubLedgerIDs.id, ref iParamCounter, lstParameters) + ") ";
            }
            else if (pLedgerID.ListState != LANRERIADataReportListStateEnum.All)
            {
                strFilter = strFilter + " And TM.GLID IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.LedgerIDs.id, ref iParamCounter, lstParameters) + ") ";
            }
            
            String[] lstTempTables = null;
            // The whole query text comes from GetQuery, built from dtDate and strFilter. The loop
            // expects columns GLID, GLName, SLID, SLName, Amount and CurAmount in the result.
            String strSQLQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectBalanceLedgerSubLedger, out lstTempTables, dtDate, strFilter);

            // Runs the query with the parameter values collected for the branch, division and
            // ledger clauses.
            DataSet dsData = LANRERIAWebDataUtility.GetData(strSQLQuery, m_apiData.db_name, lstParameters.ToArray(), true, out strErrorInfo, true);

            // An error returns before any row is added, and strErrorInfo then holds the data
            // call's message.
            if (!String.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                return;
            }

            DataRow drNewRow = null;

            Double dAmount = 0.0;
            Double dFCAmount = 0.0;

            // There is no zero-balance check here, so each returned row adds one opening row.
            foreach (DataRow drRow in dsData.Tables[0].Rows)
            {
                dAmount = LANRERIAConvert.ToDouble(drRow["Amount"]);
                dFCAmount = LANRERIAConvert.ToDouble(drRow["CurAmount"]);

                drNewRow = dtbl.NewRow();

                //used in binding properties in actual report
                UpdateColumn(drNewRow, "TVNo", String.Empty);
                UpdateColumn(drNewRow, "FGLID", drRow["GLID"]);
                UpdateColumn(drNewRow, "LedgerName", drRow["GLName"]);
                UpdateColumn(drNewRow, "FSLID", drRow["SLID"]);
                UpdateColumn(drNewRow, "SubLedgerName", drRow["SLName"]);
                UpdateColumn(drNewRow, "VDate", dtDate);
                // Cash/bank opening rows always carry the label in ContraLedgerName.
                UpdateColumn(drNewRow, "ContraLedgerName", "   Opening");

                //Update Amounts
                UpdateColumn(drNewRow, "LANRERIARunningBalance", dAmount);
                UpdateColumn(drNewRow, "LANRERIARunningBalanceFC", dFCAmount);

                // Same split as the sub-party method: zero or positive goes to debit, negative to
                // credit with the sign removed, and the foreign amount follows the base amount's
                // sign.
                if (dAmount >= 0)
                {
                    UpdateColumn(drNewRow, "DebitAmount", dAmount);
                    UpdateColumn(drNewRow, "FCDebitAmount", dFCAmount);
                }
                else
                {
                    UpdateColumn(drNewRow, "CreditAmount", -dAmount);
                    UpdateColumn(drNewRow, "FCCreditAmount", -dFCAmount);
                }

                dtbl.Rows.Add(drNewRow);
            }

            // Called once after all rows are added, and only when the data call succeeded.
            UpdateDataset(dtbl, String.Empty);
        }

        private void InsertOpeningRow_HRPendingLoanDetail()
        {
            return;
        }
        #endregion


        #region Private Store Reports
        /// <summary>
        /// Builds opening stock rows per party from stock transactions dated before TDate1. CheckID
        /// chooses how the rows split further by item and attributes. Quantity takes the role that
        /// Amount has in the ledger methods, and item value takes the role of the foreign amount.
        /// </summary>
        private void InsertOpeningRow_ServiceInwardVendorStockLedger(out string strErrorInfo)
        {
            DataTable dtbl = m_dsToModify.Tables[0];

            Guid pBranchID = Guid.Empty;

            LANRERIADataReportParameterInfo pBranchID1 = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.BranchID);
            LANRERIADataReportParameterInfo pDivisionID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.DivisionID);
            LANRERIADataReportParameterInfo pGodownID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.GodownID);
            LANRERIADataReportParameterInfo pItemGroupID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemGroupID);
            LANRERIADataReportParameterInfo pItemSubGroupID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemSubGroupID);
            LANRERIADataReportParameterInfo pItemID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemID);
            LANRERIADataReportParameterInfo pSubItemID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.SubItemID);
            LANRERIADataReportParameterInfo pPartyID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PartyID);
            LANRERIADataReportParameterInfo pCheckID = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.CheckID);

            DateTime dtDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.TDate1));

            String strFilter = String.Empty;
            List<string> lstParameters = new List<string>();
            int iParamCounter = 0;

            // Branch, division and godown clauses here filter the stock table ST, with the same
            // rules as the ledger methods: branch only when not all branches are selected, the
            // others when visible.
            if (pBranchID1.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                strFilter = strFilter + " And ST.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(pBranchID1.Value, ref iParamCounter, lstParameters) + ") ";
            }

            if (pDivisionID.Visible)
            {
                strFilter = strFilter + " And ST.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(pDivisionID.Value, ref iParamCounter, lstParameters) + ") ";
            }

            // The godown clause depends only on visibility, so a visible godown parameter always
            // narrows the result.
            if (pGodownID.Visible)
            {
                strFilter = strFilter + " And ST.GodownID IN (" + FCADBQueries.CommaSeperatedIDs(pGodownID.Value, ref iParamCounter, lstParameters) + ") ";
            }

            // Only the most specific item filter is used: items first, then sub-group when visible
            // and not All, then group whenever visible, regardless of its list state.
            if (pItemID.ListState != LANRERIADataReportListStateEnum.All)
            {
                strFilter = strFilter + " And ST.ItemID IN (" + FCADBQueries.CommaSeperatedIDs(pItemID.Value, ref iParamCounter, lstParameters) + ") ";
            }
            else if (pItemSubGroupID.Visible && pItemSubGroupID.ListState != LANRERIADataReportListStateEnum.All)
            {
                // The sub-group and group clauses refer to MstItem and MstItemSubGroup, which is
                // why every query mode joins both tables, even the ones that do not select item
                // columns.
                strFilter = strFilter + " And MstItem.SubGroupID IN (" + FCADBQueries.CommaSeperatedIDs(pItemSubGroupID.Value, ref iParamCounter, lstParameters) + ") ";
            }
            else if (pItemGroupID.Visible)
            {
                strFilter = strFilter + " And MstItemSubGroup.GroupID IN (" + FCADBQueries.CommaSeperatedIDs(pItemGroupID.Value, ref iParamCounter, lstParameters) + ") ";
            }

            // The sub-item clause is independent of the item hierarchy above and can combine with
            // any of its branches.
            if (pSubItemID.ListState != LANRERIADataReportListStateEnum.All)
            {
                strFilter = strFilter + " And ST.SubItemID IN (" + FCADBQueries.CommaSeperatedIDs(pSubItemID.Value, ref iParamCounter, lstParameters) + ") ";
            }

            if (pPartyID.ListState != LANRERIADataReportListStateEnum.All)
            {
                // The party clause uses the same list-state rule as the other ID filters.
                strFilter = strFilter + " And ST.PartyID IN (" + FCADBQueries.CommaSeperatedIDs(pPartyID.Value, ref iParamCounter, lstParameters) + ") ";
            }

            // The fixed conditions are appended after the optional clauses. They exclude flagged
            // rows, require a party, and limit VType to a fixed list, so they apply in every
            // CheckID mode.
            strFilter = strFilter + " And ISNULL(ST.Exclude,0) = 0 " +
                                    " And ST.PartyID IS NOT NULL " +
                                    " And ST.VType IN (72, 73, 74, 75, 76, 78, 79, 80, 81, 82, 83, 1031) ";

            String[] lstTempTables = null;
            String strSQLQuery = String.Empty;

            // CheckID 0 to 4 each have their own query; for any other value strSQLQuery stays
            // empty. The "Where 1=1" in each query lets strFilter start with "And".
            if (LANRERIAConvert.ToInt32(pCheckID.Value) == 0)
            {
                // RITag 0 adds StockQty and ItemValue, and any other tag subtracts them, counting
                // only VDate before dtDate. dtDate is used here with its time part, unlike the
                // .Date cutoff in the sub-party method. For example, 10 received and 4 issued give
                // StockQty 6.
                strSQLQuery = " Select ST.PartyID, MstParty.Name as PartyName, " +
                                " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate + ") then (Case When RITag = 0 then StockQty else -StockQty End) Else 0 End) as StockQty, " +
                                " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate + ") then (Case When RITag = 0 then ItemValue else -ItemValue End) Else 0 End) as ItemValue " +
                                " From EtStockTransFile ST " +
                                " LEFT OUTER JOIN MstItem ON MstItem.ID = ST.ItemID " +
                                " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                                " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = ST.PartyID " +
                                " Where 1=1 " + strFilter + " Group By ST.PartyID, MstParty.Name ";

            }
            else if (LANRERIAConvert.ToInt32(pCheckID.Value) == 1)
            {
                // Groups by party and item, giving one opening row per party and item.
                strSQLQuery = " Select ST.PartyID, MstParty.Name as PartyName, ST.ItemID, MstItem.Name as ItemName, " +
                                " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate + ") then (Case When RITag = 0 then StockQty else -StockQty End) Else 0 End) as StockQty, " +
                                " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate + ") then (Case When RITag = 0 then ItemValue else -ItemValue End) Else 0 End) as ItemValue " +
                                " From EtStockTransFile ST " +
                                " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = ST.PartyID " +
                                " LEFT OUTER JOIN MstItem ON MstItem.ID = ST.ItemID " +
                                " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                                " Where 1=1 " + strFilter + " Group By ST.PartyID, MstParty.Name, ST.ItemID, MstItem.Name ";
            }
            else if (LANRERIAConvert.ToInt32(pCheckID.Value) == 2)
            {
                // Adds the first sub-detail attribute to the party-and-item grouping.
                strSQLQuery = " Select ST.PartyID, MstParty.Name as PartyName, ST.ItemID, MstItem.Name as ItemName, ST.SubDetAttribID1, A1.Name as SubDetAttribName1, " +
                                " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate + ") then (Case When RITag = 0 then StockQty else -StockQty End) Else 0 End) as StockQty, " +
                                " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate + ") then (Case When RITag = 0 then ItemValue else -ItemValue End) Else 0 End) as ItemValue " +
                                " From EtStockTransFile ST " +
                                " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = ST.PartyID " +
                                " LEFT OUTER JOIN MstItem ON MstItem.ID = ST.ItemID " +
                                " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                                " LEFT OUTER JOIN MstItemAttribute A1 ON A1.ID = ST.SubDetAttribID1 " +
                                " Where 1=1 " + strFilter + " Group By ST.PartyID, MstParty.Name, ST.ItemID, MstItem.Name, ST.SubDetAttribID1, A1.Name ";
            }
            else if (LANRERIAConvert.ToInt32(pCheckID.Value) == 3)
            {
                // Groups by party, item and both sub-detail attributes.
                strSQLQuery = " Select ST.PartyID, MstParty.Name as PartyName, ST.ItemID, MstItem.Name as ItemName, ST.SubDetAttribID1, A1.Name as SubDetAttribName1, ST.SubDetAttribID2, A2.Name as SubDetAttribName2, " +
                                " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate + ") then (Case When RITag = 0 then StockQty else -StockQty End) Else 0 End) as StockQty, " +
                                " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate + ") then (Case When RITag = 0 then ItemValue else -ItemValue End) Else 0 End) as ItemValue " +
                                " From EtStockTransFile ST " +
                                " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = ST.PartyID " +
                                " LEFT OUTER JOIN MstItem ON MstItem.ID = ST.ItemID " +
                                " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                                " LEFT OUTER JOIN MstItemAttribute A1 ON A1.ID = ST.SubDetAttribID1 " +
                                " LEFT OUTER JOIN MstItemAttribute A2 ON A2.ID = ST.SubDetAttribID2 " +
                                " Where 1=1 " + strFilter + " Group By ST.PartyID, MstParty.Name, ST.ItemID, MstItem.Name, ST.SubDetAttribID1, A1.Name, ST.SubDetAttribID2, A2.Name ";
            }
            else if (LANRERIAConvert.ToInt32(pCheckID.Value) == 4)
            {
                // Groups by party and the first attribute only, without item. This is the only
                // mode where attribute columns are filled but FItemID is not.
                strSQLQuery = " Select ST.PartyID, MstParty.Name as PartyName, ST.SubDetAttribID1, A1.Name as SubDetAttribName1, " +
                                " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate + ") then (Case When RITag = 0 then StockQty else -StockQty End) Else 0 End) as StockQty, " +
                                " Sum(Case When VDate < LANRERIA_QUERY_FORMATDATE(" + dtDate + ") then (Case When RITag = 0 then ItemValue else -ItemValue End) Else 0 End) as ItemValue " +
                                " From EtStockTransFile ST " +
                                " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = ST.PartyID " +
                                " LEFT OUTER JOIN MstItem ON MstItem.ID = ST.ItemID " +
                                " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID " +
                                " LEFT OUTER JOIN MstItemAttribute A1 ON A1.ID = ST.SubDetAttribID1 " +
                                " Where 1=1 " + strFilter + " Group By ST.PartyID, MstParty.Name, ST.SubDetAttribID1, A1.Name ";
            }
            
            // The assembled query goes through GetQuery before it runs, as in the sub-party
            // method.
            strSQLQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out lstTempTables, strSQLQuery);

            DataSet dsData = LANRERIAWebDataUtility.GetData(strSQLQuery, m_apiData.db_name, lstParameters.ToArray(), true, out strErrorInfo, true);

            if (!String.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            // When the result set is empty or not valid, the method returns and UpdateDataset is
            // not called.
            if (LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                return;
            }

            DataRow drNewRow = null;

            Double dAmount = 0.0;
            Double dFCAmount = 0.0;

            foreach (DataRow drRow in dsData.Tables[0].Rows)
            {
                // The quantity goes into dAmount and the value into dFCAmount, so the quantity's
                // sign alone decides the received or issue side for both.
                dAmount = LANRERIAConvert.ToDouble(drRow["StockQty"]);
                dFCAmount = LANRERIAConvert.ToDouble(drRow["ItemValue"]);

                drNewRow = dtbl.NewRow();

                //used in binding properties in actual report
                UpdateColumn(drNewRow, "FPartyID", drRow["PartyID"]);
                UpdateColumn(drNewRow, "PartyName", drRow["PartyName"]);

                // The columns copied for each CheckID mirror exactly what that mode's query
                // selected. CheckID 0 copies only the party fields.
                if (LANRERIAConvert.ToInt32(pCheckID.Value) == 1)
                {
                    UpdateColumn(drNewRow, "FItemID", drRow["ItemID"]);
                    UpdateColumn(drNewRow, "ItemName", drRow["ItemName"]);
                }
                else if (LANRERIAConvert.ToInt32(pCheckID.Value) == 2)
                {
                    UpdateColumn(drNewRow, "FItemID", drRow["ItemID"]);
                    UpdateColumn(drNewRow, "ItemName", drRow["ItemName"]);
                    UpdateColumn(drNewRow, "FSDID1", (drRow["SubDetAttribID1"]));
                    UpdateColumn(drNewRow, "SD1", (drRow["SubDetAttribName1"]));
                }
                else if (LANRERIAConvert.ToInt32(pCheckID.Value) == 3)
                {
                    UpdateColumn(drNewRow, "FItemID", drRow["ItemID"]);
                    UpdateColumn(drNewRow, "ItemName", drRow["ItemName"]);
                    UpdateColumn(drNewRow, "FSDID1", (drRow["SubDetAttribID1"]));
                    UpdateColumn(drNewRow, "SD1", (drRow["SubDetAttribName1"]));
                    UpdateColumn(drNewRow, "FSDID2", (drRow["SubDetAttribID2"]));
                    UpdateColumn(drNewRow, "SD2", (drRow["SubDetAttribName2"]));
                }
                else if (LANRERIAConvert.ToInt32(pCheckID.Value) == 4)
                {
                    UpdateColumn(drNewRow, "FSDID1", (drRow["SubDetAttribID1"]));
                    UpdateColumn(drNewRow, "SD1", (drRow["SubDetAttribName1"]));
                }

                UpdateColumn(drNewRow, "VDate", dtDate);
                // Stock opening rows carry the label in VNo, not in ContraLedgerName.
                UpdateColumn(drNewRow, "VNo", "   Opening");
                
                //Update Amounts
                UpdateColumn(drNewRow, "LANRERIARunningBalance", dAmount);
                UpdateColumn(drNewRow, "LANRERIARunningBalanceFC", dFCAmount);

                // A zero or positive quantity goes to the received columns, and a negative one to
                // the issue columns, with both quantity and value negated. For example, StockQty
                // -3 and ItemValue -90 give IssueStockQuantity 3 and IssueAmount 90.
                if (dAmount >= 0)
                {
                    UpdateColumn(drNewRow, "RecdStockQuantity", dAmount);
                    UpdateColumn(drNewRow, "RecdAmount", dFCAmount);
                }
                else
                {
                    UpdateColumn(drNewRow, "IssueStockQuantity", -dAmount);
                    UpdateColumn(drNewRow, "IssueAmount", -dFCAmount);
                }

                dtbl.Rows.Add(drNewRow);
            }

            // Called once after all stock opening rows are added.
            UpdateDataset(dtbl, String.Empty);
        }
        #endregion
    }
}
