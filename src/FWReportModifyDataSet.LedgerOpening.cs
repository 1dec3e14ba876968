/*
 * Adds opening-balance rows to the first table of the dataset being modified: one row per ledger
 * or sub-ledger group, holding the signed total of all transactions dated before the report's
 * from-date. Each method first builds a WHERE fragment from the report filter. Every IN list comes
 * from FCADBQueries.CommaSeperatedIDs, which shares one parameter list and counter across the
 * calls. The method then picks a SELECT shaped by the summary option, runs it through GetQuery and
 * GetData, and maps each result row into a new report row with UpdateColumn before calling
 * UpdateDataset. Both methods read m_dsToModify, m_Filter and m_apiData, so these must be set
 * before either runs. Error text comes back both as the return value and in the out parameter, and
 * an empty string means success or nothing to add.
 */
using FCAIntUtility; using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyreZa
{

    internal partial class FWReportModifyDataSet {

        #region Global variables


        #endregion

        #region InsertOpeningRow

        /// <summary>
        /// Builds and runs the general-ledger opening query, then appends one opening row per
        /// result group to m_dsToModify.Tables[0]. It returns GetData's error text if the query
        /// fails, and otherwise returns "".
        /// </summary>
        private string InsertOpeningRow_GeneralLedger(out string strErrorInfo)
        {
            strErrorInfo = "";
            // Rows are only appended after the query succeeds and returns a valid dataset, so an
            // early return leaves this table untouched.
            DataTable dtData = m_dsToModify.Tables[0];
            // Each parameter's Visible flag and ListState decide below whether its condition is
            // added to the WHERE clause.
            LANRERIADataReportParameterInfo oBranchInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.BranchIDs);
            LANRERIADataReportParameterInfo oDivInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.DivisionIDs);
            LANRERIADataReportParameterInfo oGLGroupInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.GLGroupIDs);
            LANRERIADataReportParameterInfo oEmpInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.EmployeeIDs);
            LANRERIADataReportParameterInfo oAttrib1Info = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemAttribute1IDs);
            LANRERIADataReportParameterInfo oAttrib2Info = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemAttribute2IDs);
            LANRERIADataReportParameterInfo oAttrib3Info = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemAttribute3IDs);
            LANRERIADataReportParameterInfo oAttrib4Info = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemAttribute4IDs);
            LANRERIADataReportParameterInfo oAttrib5Info = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemAttribute5IDs);
            LANRERIADataReportParameterInfo oAttrib6Info = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemAttribute6IDs);
            LANRERIADataReportParameterInfo oAttrib7Info = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemAttribute7IDs);
            LANRERIADataReportParameterInfo oAttrib8Info = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemAttribute8IDs);
            LANRERIADataReportParameterInfo oAttrib9Info = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemAttribute9IDs);
            LANRERIADataReportParameterInfo oAttrib10Info = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemAttribute10IDs);
            LANRERIADataReportParameterInfo oLedgerInfo = null;
            LANRERIADataReportParameterInfo oSummaryInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ReportSummaryDetails);
            // The from-date is the cutoff: only transactions dated strictly before it count toward
            // the opening balance, and the opening row itself is dated on it.
            DateTime dtStartDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.FromDate));
            Guid gReportID = LANRERIAConvert.ToGuid(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ReportID));
            string strWhereCond = string.Empty;
            // The counter and list carry over from one CommaSeperatedIDs call to the next, so the
            // list handed to GetData holds the values of every IN list built here.
            List<string> lsOracleParams = new List<string>();
            int iOracleParamCount = 0;
            // The branch condition is added only when the number of selected branches differs from
            // the company's branch count. For example, 3 of 3 selected adds no condition, while 2
            // of 3 adds an IN list of two.
            if (oBranchInfo.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                strWhereCond += @" And EtTransactionMaster.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.BranchIDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            // Unlike the other filters, the division condition is added with no visibility or
            // list-state check.
            strWhereCond += @" And EtTransactionMaster.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.DivisionIDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            oLedgerInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.LedgerIDs);
            // When the GL-group list is in the AllExceptText state, no condition is added and
            // every group qualifies.
            if (oGLGroupInfo.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                strWhereCond += @" And MstLedger.GLGroupID IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.GLGroupIDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }

            // The employee filter and the ten attribute filters below need both a visible
            // parameter and a non-AllExceptText list, so a hidden parameter never restricts the
            // query.
            if (oEmpInfo.Visible && oEmpInfo.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                strWhereCond += @" And EtTransactionMaster.EmpID IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.EmployeeIDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            if (oLedgerInfo.ListState != LANRERIADataReportListStateEnum.AllExceptText) {
                strWhereCond += @" And GLID IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.LedgerIDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            // Attribute lists 1 to 10 map one-to-one onto the columns GLAttribID1 to GLAttribID10.
            if (oAttrib1Info.Visible && oAttrib1Info.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                strWhereCond += @" And EtTransactionMaster.GLAttribID1 IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.ItemAttribute1IDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            if (oAttrib2Info.Visible && oAttrib2Info.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                strWhereCond += @" And EtTransactionMaster.GLAttribID2 IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.ItemAttribute2IDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            if (oAttrib3Info.Visible && oAttrib3Info.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                strWhereCond += @" And EtTransactionMaster.GLAttribID3 IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.ItemAttribute3IDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            if (oAttrib4Info.Visible && oAttrib4Info.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                strWhereCond += @" And EtTransactionMaster.GLAttribID4 IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.ItemAttribute4IDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            if (oAttrib5Info.Visible && oAttrib5Info.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                strWhereCond += @" And EtTransactionMaster.GLAttribID5 IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.ItemAttribute5IDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            if (oAttrib6Info.Visible && oAttrib6Info.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                strWhereCond += @" And EtTransactionMaster.GLAttribID6 IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.ItemAttribute6IDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            if (oAttrib7Info.Visible && oAttrib7Info.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                strWhereCond += @" And EtTransactionMaster.GLAttribID7 IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.ItemAttribute7IDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            if (oAttrib8Info.Visible && oAttrib8Info.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                strWhereCond += @" And EtTransactionMaster.GLAttribID8 IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.ItemAttribute8IDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            if (oAttrib9Info.Visible && oAttrib9Info.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                strWhereCond += @" And EtTransactionMaster.GLAttribID9 IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.ItemAttribute9IDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            if (oAttrib10Info.Visible && oAttrib10Info.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                strWhereCond += @" And EtTransactionMaster.GLAttribID10 IN (" + FCADBQueries.CommaSeperatedIDs(m_Filter.ItemAttribute10IDs.id, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            string[] strDBQueryParams = null;
            string strQuery = string.Empty;
            // True for either of two fixed report IDs. Both sides are upper-cased, so the match
            // ignores letter case. These reports group by currency and put the Opening label in
            // different columns.
            bool isShowIndisease = gReportID.ToString().ToUpper() == "5F8B4B2C-11F4-4FBE-AB12-FABCA38E981B".ToUpper() || gReportID.ToString().ToUpper() == "4B4FDC49-31A3-42FD-898D-BB26B6DBEC17".ToUpper();
            // When the session's division is the default combined division, the query selects and
            // groups by division, so each ledger gets one opening row per division.
            bool isAccountingWithCombinedDivision = m_apiData.division_id == LANRERIAGuidConstants.DefCombinedDivisionID.ToString();
            // strDivField ends with a comma because it sits before the Sum columns, and strGroupBy
            // starts with a comma because it follows the existing Group By list. Left empty, they
            // leave the query unchanged.
            string strDivField = isAccountingWithCombinedDivision ? " MstDivision.Name as DivisionName, EtTransactionMaster.DivisionID, " : "";
            string strGroupBy = isAccountingWithCombinedDivision ? " ,MstDivision.Name, EtTransactionMaster.DivisionID " : "";
            // Currency-wise, or one of the two fixed reports: grouped by ledger and currency. SLID
            // is filled with Guid.Empty and SLName with an empty string, so all three query shapes
            // return the same columns. DebitCredit 0 adds the amount and any other value subtracts
            // it. For example, with a from-date of 1 April, a 500 debit and a 200 credit in March
            // plus a 100 debit on 5 April give Amount 300. Transactions with a non-zero Exclude
            // are dropped, while a null Exclude counts as 0.
            if ((LANRERIAConvert.ToInt32(oSummaryInfo.Value) == (Int32)ReportSummaryDetailsEnum.CurrecnyWise) || isShowIndisease)
            {
                strQuery = @" Select EtTransactionMaster.GLID, MstLedger.Name as GLName, '" + Guid.Empty + @"' as SLID, '' as SLName, EtTransactionMaster.CurID, MstCurrency.Name as CurName, " + strDivField +
                                @" Sum(Case When VDate < FCA_QUERY_FORMATDATE(" + dtStartDate + @") then (Case When DebitCredit = 0 then Amount else -Amount End) Else 0 End) as Amount, " +
                                @" Sum(Case When VDate < FCA_QUERY_FORMATDATE(" + dtStartDate + @") then (Case When DebitCredit = 0 then CurAmount else -CurAmount End) Else 0 End) as CurAmount  " +
                                  @" From EtTransactionMaster " +
                                  @"  LEFT OUTER JOIN MstLedger ON MstLedger.ID = EtTransactionMaster.GLID " +
                                  @" LEFT OUTER JOIN MstCurrency ON MstCurrency.ID = EtTransactionMaster.CurID " +
                                  @" LEFT OUTER JOIN MstDivision ON MstDivision.ID = EtTransactionMaster.DivisionID " +
                                  @" Where ISNULL(Exclude,0) = 0 And EtTransactionMaster.GLID IS NOT NULL " + strWhereCond +
                                  @" Group By EtTransactionMaster.GLID, MstLedger.Name, EtTransactionMaster.CurID, MstCurrency.Name " + strGroupBy;
            }
            else if (LANRERIAConvert.ToInt32(oSummaryInfo.Value) == (Int32)ReportSummaryDetailsEnum.ConsolidateAll)
            {
                // ConsolidateAll: one row per ledger, or per ledger and division in combined mode.
                // CurID and SLID are placeholders set to Guid.Empty, and no currency join is made.
                strQuery = @" Select EtTransactionMaster.GLID, MstLedger.Name as GLName, '" + Guid.Empty + @"' as SLID, '' as SLName, '" + Guid.Empty + @"' as CurID, '' as CurName, " + strDivField +
                             @" Sum(Case When VDate < FCA_QUERY_FORMATDATE(" + dtStartDate + @") then (Case When DebitCredit = 0 then Amount else -Amount End) Else 0 End) as Amount, " +
                             @" Sum(Case When VDate < FCA_QUERY_FORMATDATE(" + dtStartDate + @") then (Case When DebitCredit = 0 then CurAmount else -CurAmount End) Else 0 End) as CurAmount  " +
                             @" From EtTransactionMaster " +
                             @"  LEFT OUTER JOIN MstLedger ON MstLedger.ID = EtTransactionMaster.GLID " +
                             @" LEFT OUTER JOIN MstDivision ON MstDivision.ID = EtTransactionMaster.DivisionID " +
                             @" Where ISNULL(Exclude,0) = 0 And EtTransactionMaster.GLID IS NOT NULL " + strWhereCond +
                             @" Group By EtTransactionMaster.GLID, MstLedger.Name " + strGroupBy;
            }
            else if (LANRERIAConvert.ToInt32(oSummaryInfo.Value) == (Int32)ReportSummaryDetailsEnum.SubLedgerWise)
            {
                // Sub-ledger-wise: grouped by ledger and sub-ledger. Transactions with a null SLID
                // form their own group, with a null sub-ledger name from the outer join.
                strQuery = @" Select EtTransactionMaster.GLID, MstLedger.Name as GLName, EtTransactionMaster.SLID as SLID, MstSubLedger.Name as SLName, '" + Guid.Empty + @"' as CurID, '' as CurName, " + strDivField +
                                @" Sum(Case When VDate < FCA_QUERY_FORMATDATE(" + dtStartDate + @") then (Case When DebitCredit = 0 then Amount else -Amount End) Else 0 End) as Amount, " +
                                @" Sum(Case When VDate < FCA_QUERY_FORMATDATE(" + dtStartDate + @") then (Case When DebitCredit = 0 then CurAmount else -CurAmount End) Else 0 End) as CurAmount  " +
                                  @" From EtTransactionMaster " +
                                  @"  LEFT OUTER JOIN MstLedger ON MstLedger.ID = EtTransactionMaster.GLID " +
                                  @" LEFT OUTER JOIN MstSubLedger ON MstSubLedger.ID = EtTransactionMaster.SLID " +
                                  @" LEFT OUTER JOIN MstDivision ON MstDivision.ID = EtTransactionMaster.DivisionID " +
                                  @" Where ISNULL(Exclude,0) = 0 And EtTransactionMaster.GLID IS NOT NULL " + strWhereCond +
                                  @" Group By EtTransactionMaster.GLID, MstLedger.Name, EtTransactionMaster.SLID, MstSubLedger.Name " + strGroupBy;
            }

            // The assembled SQL goes through FCADBQueries.GetQuery with the SelectMiscQuery
            // subtype. GetData then runs it against m_apiData.db_name with the collected parameter
            // values.
            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out strDBQueryParams,
                                strQuery);
            DataSet ds = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, lsOracleParams.ToArray(), true, out strErrorInfo, true);
            // Any non-blank error text from GetData is returned at once and also stays in the out
            // parameter, and no rows are added.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return strErrorInfo;
            }

            // A result that IsNotValidDataSet rejects is not treated as an error: the method
            // returns "" and adds nothing.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return "";
            }

            DataRow dr = null;
            Double dbOpeningBalance = 0, dbOpeningBalanceFC = 0;

            // Each grouped result row becomes exactly one new report row. A group whose
            // transactions all fall on or after the from-date still yields a row, with 0 amounts
            // placed on the debit side.
            foreach (DataRow drOpening in ds.Tables[0].Rows)
            {
                dbOpeningBalance = LANRERIAConvert.ToDouble(drOpening["Amount"]);
                dbOpeningBalanceFC = LANRERIAConvert.ToDouble(drOpening["CurAmount"]);
                dr = dtData.NewRow();
                UpdateColumn(dr, "FGLID", drOpening["GLID"]);
                UpdateColumn(dr, "LedgerName", drOpening["GLName"]);
                UpdateColumn(dr, "VDate", dtStartDate);
                // The fixed reports carry the Opening label in TMonth and VTypeHeading, and all
                // other reports carry it in ContraLedgerName.
                if (isShowIndisease)
                {
                    UpdateColumn(dr, "TMonth", "   Opening");
                    UpdateColumn(dr, "VTypeHeading", "   Opening");
                }
                else
                {
                    UpdateColumn(dr, "ContraLedgerName", "   Opening");
                }
                // Both running-balance columns start from the signed opening amounts, not from the
                // split debit and credit values set below.
                UpdateColumn(dr, "FCARunningBalance", dbOpeningBalance);
                UpdateColumn(dr, "FCARunningBalanceFC", dbOpeningBalanceFC);

                // The sign of the base amount alone picks the side: zero or positive goes to
                // debit, and negative goes to credit as a positive number. The foreign-currency
                // amount follows the same side and is negated with it. For example, Amount -250
                // with CurAmount 10 gives CreditAmount 250 and FCCreditAmount -10.
                if (dbOpeningBalance >= 0)
                {
                    UpdateColumn(dr, "DebitAmount", dbOpeningBalance);
                    UpdateColumn(dr, "FCDebitAmount", dbOpeningBalanceFC);
                }
                else
                {
                    UpdateColumn(dr, "CreditAmount", -dbOpeningBalance);
                    UpdateColumn(dr, "FCCreditAmount", -dbOpeningBalanceFC);
                }

                // The columns filled follow the query's grouping: a month-style report groups by
                // currency whatever summary option is chosen.
                if (LANRERIAConvert.ToInt32(oSummaryInfo.Value) == (Int32)ReportSummaryDetailsEnum.SubLedgerWise && !isShowIndisease)
                {
                    UpdateColumn(dr, "FSLID", drOpening["SLID"]);
                    UpdateColumn(dr, "SubLedgerName", drOpening["SLName"]);
                }
                else if (LANRERIAConvert.ToInt32(oSummaryInfo.Value) == (Int32)ReportSummaryDetailsEnum.CurrecnyWise || isShowIndisease)
                {
                    UpdateColumn(dr, "FCurID", drOpening["CurID"]);
                    UpdateColumn(dr, "CurrencyName", drOpening["CurName"]);
                }

                // The division columns exist in the result only in combined-division mode, which
                // is why this check must match the query built above.
                if (isAccountingWithCombinedDivision)
                {
                    UpdateColumn(dr, "FDivisionID", drOpening["DivisionID"]);
                    UpdateColumn(dr, "DivisionName", drOpening["DivisionName"]);
                }

                dtData.Rows.Add(dr);
            }
            // UpdateDataset runs once, after every opening row has been appended.
            UpdateDataset(dtData, "");
            return "";
        }


        /// <summary>
        /// Sub-ledger counterpart of the general-ledger method, with the same flow of filter,
        /// query, error checks and row mapping. Its filters read each parameter's Value directly
        /// and use the TM alias, covering only branch, division, ledger and sub-ledger. Its rows
        /// carry sub-ledger columns instead of ledger columns.
        /// </summary>
        private string InsertOpeningRow_SubLedger(out string strErrorInfo)
        {
            strErrorInfo = "";
            DataTable dtData = m_dsToModify.Tables[0];
            LANRERIADataReportParameterInfo oBranchInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.BranchIDs);
            LANRERIADataReportParameterInfo oDivInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.DivisionIDs);
            LANRERIADataReportParameterInfo oSLInfo = null;
            LANRERIADataReportParameterInfo oLedgerInfo = null;
            DateTime dtStartDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.FromDate));
            LANRERIADataReportParameterInfo oSummaryInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ReportSummaryDetails);
            Guid gReportID = LANRERIAConvert.ToGuid(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ReportID));
            // Uses its own pair of fixed report IDs, different from the general-ledger pair, again
            // compared without regard to letter case.
            bool isShowIndisease = gReportID.ToString().ToUpper() == "D69A5DC2-9200-4386-A77F-54597DD10A3C".ToUpper() || gReportID.ToString().ToUpper() == "DCAA3748-4EA9-49CB-A9FC-358F9085BDEB".ToUpper();
            string strWhereCond = string.Empty;
            List<string> lsOracleParams = new List<string>();
            int iOracleParamCount = 0;
            if (oBranchInfo.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
            {
                strWhereCond += @" And TM.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(oBranchInfo.Value, ref iOracleParamCount, lsOracleParams) + @") ";
            }

            // Unlike the general-ledger method, the division condition is added only when the
            // division parameter is visible.
            if (oDivInfo.Visible)
            {
                strWhereCond += @" And TM.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(oDivInfo.Value, ref iOracleParamCount, lsOracleParams) + @") ";
            }
            oSLInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.SLIDs);
            oLedgerInfo = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.LedgerIDs);
            if (oLedgerInfo.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                strWhereCond += @" And TM.GLID IN (" + FCADBQueries.CommaSeperatedIDs(oLedgerInfo.Value, ref iOracleParamCount, lsOracleParams) + @") ";
            }

            if (oSLInfo.ListState != LANRERIADataReportListStateEnum.AllExceptText)
            {
                // ISNULL substitutes Guid.Empty for a null SLID before the IN test against the
                // selected sub-ledgers.
                strWhereCond += @" And ISNULL(TM.SLID, '" + Guid.Empty +  @"') IN (" + FCADBQueries.CommaSeperatedIDs(oSLInfo.Value, ref iOracleParamCount, lsOracleParams)  + @") ";
            }

            string[] strDBQueryParams = null;
            string strQuery = string.Empty;

            // Summary value 1, or one of the fixed reports: grouped by sub-ledger and currency.
            // Only transactions with a non-null SLID take part.
            if (LANRERIAConvert.ToInt32(oSummaryInfo.Value) == 1 || isShowIndisease)
            {
                // dtStartDate.Date drops the time of day, so a from-date of 1 April 10:30 cuts off
                // at midnight on 1 April. The general-ledger method passes the full value instead.
                strQuery = @" Select TM.SLID, MstSubLedger.Name as SLName, TM.CurID, MstCurrency.Name as CurName, " +
                                @" Sum(Case When VDate < FCA_QUERY_FORMATDATE(" + dtStartDate.Date + @") then (Case When DebitCredit = 0 then Amount else -Amount End) Else 0 End) as Amount, " +
                                @" Sum(Case When VDate < FCA_QUERY_FORMATDATE(" + dtStartDate.Date + @") then (Case When DebitCredit = 0 then CurAmount else -CurAmount End) Else 0 End) as CurAmount " +
                                  @" From EtTransactionMaster TM " +
                                @" LEFT OUTER JOIN MstSubLedger ON MstSubLedger.ID = TM.SLID " +
                                  @" LEFT OUTER JOIN MstCurrency ON MstCurrency.ID = TM.CurID " +
                                  @" Where ISNULL(Exclude,0) = 0 And TM.SLID IS NOT NULL " + strWhereCond +
                                  @" Group By TM.SLID, MstSubLedger.Name, TM.CurID, MstCurrency.Name "; 
            }
            else if (LANRERIAConvert.ToInt32(oSummaryInfo.Value) == (Int32)ReportSummaryDetailsEnum.ConsolidateAll)
            {
                // ConsolidateAll: one row per sub-ledger with no currency columns, so CurID and
                // CurName are never read for these rows.
                strQuery = @" Select TM.SLID, MstSubLedger.Name as SLName, " +
                                @" Sum(Case When VDate < FCA_QUERY_FORMATDATE(" + dtStartDate.Date + @") then (Case When DebitCredit = 0 then Amount else -Amount End) Else 0 End) as Amount, " +
                                @" Sum(Case When VDate < FCA_QUERY_FORMATDATE(" + dtStartDate.Date + @") then (Case When DebitCredit = 0 then CurAmount else -CurAmount End) Else 0 End) as CurAmount " +
                                  @" From EtTransactionMaster TM " +
                                @" LEFT OUTER JOIN MstSubLedger ON MstSubLedger.ID = TM.SLID " +
                                  @" Where ISNULL(Exclude,0) = 0 And TM.SLID IS NOT NULL " + strWhereCond +
                                  @" Group By TM.SLID, MstSubLedger.Name "; 
            }

            strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, out strDBQueryParams,
                                strQuery);
            // Error and empty-result handling match the general-ledger method: error text is
            // returned and nothing is added, while an invalid dataset returns "".
            DataSet ds = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, lsOracleParams.ToArray(), true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return strErrorInfo;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return "";
            }

            DataRow dr = null;
            Double dbOpeningBalance = 0, dbOpeningBalanceFC = 0;

            // Each result row becomes one report row, dated on the from-date and labelled Opening
            // in the same columns the general-ledger method uses.
            foreach (DataRow drOpening in ds.Tables[0].Rows)
            {
                dbOpeningBalance = LANRERIAConvert.ToDouble(drOpening["Amount"]);
                dbOpeningBalanceFC = LANRERIAConvert.ToDouble(drOpening["CurAmount"]);
                dr = dtData.NewRow();
                UpdateColumn(dr, "FSLID", drOpening["SLID"]);
                UpdateColumn(dr, "SubLedgerName", drOpening["SLName"]);
                UpdateColumn(dr, "VDate", dtStartDate);
                if (isShowIndisease)
                {
                    UpdateColumn(dr, "TMonth", "   Opening");
                    UpdateColumn(dr, "VTypeHeading", "   Opening");
                }
                else
                {
                    UpdateColumn(dr, "ContraLedgerName", "   Opening");
                }
                UpdateColumn(dr, "FCARunningBalance", dbOpeningBalance);
                UpdateColumn(dr, "FCARunningBalanceFC", dbOpeningBalanceFC);

                // The sign of the base amount picks the side, as above, and the foreign-currency
                // amount follows it.
                if (dbOpeningBalance >= 0)
                {
                    UpdateColumn(dr, "DebitAmount", dbOpeningBalance);
                    UpdateColumn(dr, "FCDebitAmount", dbOpeningBalanceFC);
                }
                else
                {
                    UpdateColumn(dr, "CreditAmount", -dbOpeningBalance);
                    UpdateColumn(dr, "FCCreditAmount", -dbOpeningBalanceFC);
                }

                // The currency columns are filled whenever the query grouped by currency: summary
                // value 1 or a month-style report.
                if (LANRERIAConvert.ToInt32(oSummaryInfo.Value) == 1 || isShowIndisease)
                {
                    UpdateColumn(dr, "FCurID", drOpening["CurID"]);
                    UpdateColumn(dr, "CurrencyName", drOpening["CurName"]);
                }

                dtData.Rows.Add(dr);
            }
            // As in the general-ledger method, UpdateDataset runs once after all rows are
            // appended.
            UpdateDataset(dtData, "");
            return "";
        }

        #endregion
    }


}
