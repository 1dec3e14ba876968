/*
 * Builds the per-user dashboard payload and saves two kinds of configuration records.
 * GetDashboardData resolves the caller's request context and the company's financial-year start,
 * then reads the user's widget and key-figure mapping. Each mapped widget is filled through the
 * configuration and data helpers. Each key-figure group expands into a fixed set of figures whose
 * SQL is built as text and run against the caller's database. Results collect in one dashboard
 * object that is serialized to JSON on the return object; a query error or an exception replaces
 * the whole result with an error. The two SaveUpdate methods pass a positional parameter array to
 * a predefined set-query, stamped with the calling user and the current time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
	internal static partial class LANRERIAWebDashboard
	{
		/// <summary>
		/// The output order follows the mapping: widgets first, then key figures in the order of
		/// the key-figure list, and within each group in the order of the Add calls below. Only
		/// reaching the end turns the error-initialized return object into a success.
		/// </summary>
		internal static LANRERIAServiceRetObject GetDashboardData()
		{
			LANRERIAServiceRetObject srr = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
			string sError = string.Empty;
			try
			{
				// GetExtendedData receives srr so it can record why the request context could not
				// be built; on null, that object is returned unchanged.
				APIExtendedData apiData = APIExtendedData.GetExtendedData(srr);
				if (apiData == null)
					return srr;

				FCANCompanyInfo info = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out sError);
				// A company-info error ends the call before any dashboard query runs.
				if (!string.IsNullOrWhiteSpace(sError))
					return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sError);

				LANRERIAWebDashboardInfo dInfo = new LANRERIAWebDashboardInfo();

				#region Variables
				// The financial-year start bounds every YTD figure.
				DateTime dtFYFrom = LANRERIAConvert.ToDateTimeFromString(info.AccountingPeriod.from_period);
				// SQL Server's Convert style 103 reads the text as dd/mm/yyyy, and the date is
				// embedded in the query as a literal.
				string sFromDateFY = "Convert(DateTime, '" + dtFYFrom + "', 103)";
				// Day 01 of the current month and year, formatted dd/MM/yyyy to match style 103,
				// is the lower bound for every MTD figure.
				string sFromDateCurMonth = "Convert(DateTime, '" + new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).ToString("dd/MM/yyyy") + "', 103)";
				// Doubling each single quote lets the id sit inside a quoted SQL literal, so O'B
				// becomes O''B. The same string scopes the party, employee and leave filters.
				string sUserID = Convert.ToString((object)apiData.user_id).Replace("'", "''");

				string sQuery = string.Empty;

				DataSet dsResult = null;
				#endregion

				#region Dashboard Widget
				// The mapping decides which widgets and key-figure groups appear, and in what
				// order.
				LANRERIAWebUserDashboardMapping _info = Display_UserDashboardMapping(apiData, apiData.user_id, out sError);
				foreach (LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget widgetInfo in _info.WidgetList)
				{
					LANRERIAWebDashboardItem dInfoItem = Display_CustomDashboardConfig(apiData, widgetInfo.WidgetType, out sError);
					// A fresh default filter per widget means no filter state carries from one
					// widget to the next.
					LANRERIAWebUserDashboardWidgetFilter widgetFilter = new LANRERIAWebUserDashboardWidgetFilter();
					dInfoItem.Data = GetDashboardWidgetData(apiData, dInfoItem, widgetInfo.WidgetType, widgetFilter, out sError);
					// Query is blanked so the widget's SQL text is not carried into the serialized
					// JSON.
					dInfoItem.Query = "";
					// DataType comes from the user's mapping rather than from the widget
					// configuration.
					dInfoItem.DataType = widgetInfo.DataType;
					dInfo.WidgetItems.Add(dInfoItem);
				}
				#endregion

				#region Key Figures
				List<LANRERIADashboardKeyFigures> keyFigures = new List<LANRERIADashboardKeyFigures>();
				// Each group expands into a fixed list: four figures for Sales and for Purchase,
				// seven for Accounting and two for Payroll. A group value with no case adds
				// nothing. A group listed twice adds its figures twice.
				foreach (LANRERIADashboardKeyFigureType keyFigureTYpe in _info.KeyFigureList)
				{
					switch (keyFigureTYpe)
					{
						case LANRERIADashboardKeyFigureType.Sales:
							keyFigures.Add(LANRERIADashboardKeyFigures.SalesMTD);
							keyFigures.Add(LANRERIADashboardKeyFigures.SalesFTD);
							keyFigures.Add(LANRERIADashboardKeyFigures.SalesYTD);
							keyFigures.Add(LANRERIADashboardKeyFigures.TotalOutstanding);
							break;
						case LANRERIADashboardKeyFigureType.Purchase:
							keyFigures.Add(LANRERIADashboardKeyFigures.PurchaseMTD);
							keyFigures.Add(LANRERIADashboardKeyFigures.PurchaseFTD);
							keyFigures.Add(LANRERIADashboardKeyFigures.PurchaseYTD);
							keyFigures.Add(LANRERIADashboardKeyFigures.TotalPayble);
							break;
						case LANRERIADashboardKeyFigureType.Accounting:
							keyFigures.Add(LANRERIADashboardKeyFigures.ExpenseMTD);
							keyFigures.Add(LANRERIADashboardKeyFigures.ExpenseFTD);
							keyFigures.Add(LANRERIADashboardKeyFigures.ExpenseYTD);
							keyFigures.Add(LANRERIADashboardKeyFigures.CashBalance);
							keyFigures.Add(LANRERIADashboardKeyFigures.BankBalance);
							keyFigures.Add(LANRERIADashboardKeyFigures.CurrentLiabilty);
							keyFigures.Add(LANRERIADashboardKeyFigures.CurrentAsset);
							break;
						case LANRERIADashboardKeyFigureType.Payroll:
							keyFigures.Add(LANRERIADashboardKeyFigures.LeaveBlance);
							keyFigures.Add(LANRERIADashboardKeyFigures.ReportingTo);
							break;
					}
				}

				foreach (LANRERIADashboardKeyFigures keyFigure in keyFigures)
				{
					LANRERIAWebDashboardKeyFigureItem fInfo = new LANRERIAWebDashboardKeyFigureItem();
					fInfo.Widget = keyFigure;
					// Declared inside the loop so one figure's party restriction never leaks into
					// the next.
					string sAuthCase = "";
					switch (keyFigure)
					{
						case LANRERIADashboardKeyFigures.SalesMTD:
							fInfo.Description = "Sales MTD";
							// Back-office sales and customer users see only invoices whose PartyID
							// is their own user id; other user types get totals over all parties.
							if (apiData.user_type == LANRERIAServiceUserType.BackOfficeSales || apiData.user_type == LANRERIAServiceUserType.Customer)
								sAuthCase += " And B.PartyID = '" + sUserID + "'";
							// Sales and purchase figures sum the item taxable amounts of approved,
							// non-cancelled invoices of one voucher type. The sum is divided by
							// 1000.0, so 2,450,000 shows as 2450. GetHashCode on an enum yields
							// its underlying integer, which is compared with the column. MTD takes
							// VDate from the first of the month onward.
							sQuery = " Select Sum(BI.TaxableAmt)/1000.0 as Value " +
										" From EtBillFile B " +
										" LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID " +
										" Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + " And B.VDate >= " + sFromDateCurMonth + sAuthCase +
										" And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
										" And ISNULL(B.Status, 0) Not IN (" + LANRERIAIntUtility.LANRERIADocumentStatus.Cancelled.GetHashCode() + ") ";
							break;
						case LANRERIADashboardKeyFigures.SalesFTD:
							fInfo.Description = "Sales FTD";
							if (apiData.user_type == LANRERIAServiceUserType.BackOfficeSales || apiData.user_type == LANRERIAServiceUserType.Customer)
								sAuthCase += " And B.PartyID = '" + sUserID + "'";
							// FTD compares year, month and day separately with the server's
							// current date, so only documents dated today are summed.
							sQuery = " Select Sum(BI.TaxableAmt)/1000.0 as Value " +
										" From EtBillFile B " +
										" LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID " +
										" Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + sAuthCase +
										" And Year(B.VDate) = " + DateTime.Now.Year + " And Month(B.VDate) = " + DateTime.Now.Month + " And Day(B.VDate) = " + DateTime.Now.Day +
										" And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
										" And ISNULL(B.Status, 0) Not IN (" + LANRERIAIntUtility.LANRERIADocumentStatus.Cancelled.GetHashCode() + ") ";
							break;
						case LANRERIADashboardKeyFigures.SalesYTD:
							fInfo.Description = "Sales YTD";
							if (apiData.user_type == LANRERIAServiceUserType.BackOfficeSales || apiData.user_type == LANRERIAServiceUserType.Customer)
								sAuthCase += " And B.PartyID = '" + sUserID + "'";
							// YTD starts at the company's financial-year start, not at the
							// calendar-year start.
							sQuery = " Select Sum(BI.TaxableAmt)/1000.0 as Value " +
										" From EtBillFile B " +
										" LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID " +
										" Where B.VType = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + " And B.VDate >= " + sFromDateFY + sAuthCase +
										" And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
										" And ISNULL(B.Status, 0) Not IN (" + LANRERIAIntUtility.LANRERIADocumentStatus.Cancelled.GetHashCode() + ") ";
							break;

						case LANRERIADashboardKeyFigures.PurchaseMTD:
							fInfo.Description = "Purchase MTD";
							if (apiData.user_type == LANRERIAServiceUserType.BackOfficeSales || apiData.user_type == LANRERIAServiceUserType.Customer)
								sAuthCase += " And B.PartyID = '" + sUserID + "'";
							// Purchase figures mirror the sales ones with the purchase-invoice
							// voucher type and the same user-type test for the PartyID
							// restriction.
							sQuery = " Select Sum(BI.TaxableAmt)/1000.0 as Value " +
										" From EtBillFile B " +
										" LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID " +
										" Where B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + " And B.VDate >= " + sFromDateCurMonth + sAuthCase +
										" And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
										" And ISNULL(B.Status, 0) Not IN (" + LANRERIAIntUtility.LANRERIADocumentStatus.Cancelled.GetHashCode() + ") ";
							break;
						case LANRERIADashboardKeyFigures.PurchaseFTD:
							fInfo.Description = "Purchase FTD";
							if (apiData.user_type == LANRERIAServiceUserType.BackOfficeSales || apiData.user_type == LANRERIAServiceUserType.Customer)
								sAuthCase += " And B.PartyID = '" + sUserID + "'";
							sQuery = " Select Sum(BI.TaxableAmt)/1000.0 as Value " +
										" From EtBillFile B " +
										" LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID " +
										" Where B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + sAuthCase +
										" And Year(B.VDate) = " + DateTime.Now.Year + " And Month(B.VDate) = " + DateTime.Now.Month + " And Day(B.VDate) = " + DateTime.Now.Day +
										" And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
										" And ISNULL(B.Status, 0) Not IN (" + LANRERIAIntUtility.LANRERIADocumentStatus.Cancelled.GetHashCode() + ") ";
							break;
						case LANRERIADashboardKeyFigures.PurchaseYTD:
							fInfo.Description = "Purchase YTD";
							if (apiData.user_type == LANRERIAServiceUserType.BackOfficeSales || apiData.user_type == LANRERIAServiceUserType.Customer)
								sAuthCase += " And B.PartyID = '" + sUserID + "'";
							sQuery = " Select Sum(BI.TaxableAmt)/1000.0 as Value " +
										" From EtBillFile B " +
										" LEFT OUTER JOIN EtBillFileItems BI ON BI.VID = B.ID " +
										" Where B.VType = " + LANRERIAMenuMaster.PurchaseInvoice.GetHashCode() + " And B.VDate >= " + sFromDateFY + sAuthCase +
										" And ISNULL(B.ApprovalStatus, 0) = " + LANRERIAApprovalStatus.Approved.GetHashCode() +
										" And ISNULL(B.Status, 0) Not IN (" + LANRERIAIntUtility.LANRERIADocumentStatus.Cancelled.GetHashCode() + ") ";
							break;

						case LANRERIADashboardKeyFigures.TotalOutstanding:
							if (apiData.user_type == LANRERIAServiceUserType.BackOfficeSales || apiData.user_type == LANRERIAServiceUserType.Customer)
								sAuthCase += " And TM.PartyID = '" + sUserID + "'";
							fInfo.Description = "Total Outstanding";
							// This is the balance over all system-debtor ledgers, with no date
							// limit. Entries with DebitCredit 0 add and all others subtract, so
							// debits of 900 and credits of 400 give (900 - 400)/1000.0 = 0.5. Rows
							// flagged Exclude are left out.
							sQuery = " Select Sum(Case When DebitCredit = 0 Then Amount Else - Amount End)/1000.0 as Value " +
										" From EtTransactionMaster TM " +
										" LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID " +
										" Where MstLedger.Nature = " + GLNatureType.SystemDebtors.GetHashCode() + sAuthCase + " And ISNULL(TM.Exclude,0) = 0 ";
							break;
						case LANRERIADashboardKeyFigures.TotalPayble:
							if (apiData.user_type == LANRERIAServiceUserType.BackOfficeSales || apiData.user_type == LANRERIAServiceUserType.Customer)
								sAuthCase += " And TM.PartyID = '" + sUserID + "'";
							fInfo.Description = "Total Payable";
							// Payable flips the sign rule so that DebitCredit 1 entries add,
							// giving a positive figure when creditor ledgers carry more credits
							// than debits.
							sQuery = " Select Sum(Case When DebitCredit = 1 Then Amount Else - Amount End)/1000.0 as Value " +
										" From EtTransactionMaster TM " +
										" LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID " +
										" Where MstLedger.Nature = " + GLNatureType.SystemCreditors.GetHashCode() + sAuthCase + " And ISNULL(TM.Exclude,0) = 0 ";
							break;

						case LANRERIADashboardKeyFigures.ExpenseMTD:
							fInfo.Description = "Expense MTD";
							// Expense figures apply no party restriction for any user type. They
							// sum debit-minus-credit over expense ledgers from the month start,
							// for today, or from the financial-year start.
							sQuery = " Select Sum(Case When DebitCredit = 0 Then Amount Else - Amount End)/1000.0 as Value " +
										" From EtTransactionMaster TM " +
										" LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID " +
										" Where MstLedger.Nature = " + GLNatureType.Expenses.GetHashCode() + " And TM.VDate >= " + sFromDateCurMonth + " And ISNULL(TM.Exclude,0) = 0 ";
							break;
						case LANRERIADashboardKeyFigures.ExpenseFTD:
							fInfo.Description = "Expense FTD";
							sQuery = " Select Sum(Case When DebitCredit = 0 Then Amount Else - Amount End)/1000.0 as Value " +
										" From EtTransactionMaster TM " +
										" LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID " +
										" Where MstLedger.Nature = " + GLNatureType.Expenses.GetHashCode() +
										" And Year(TM.VDate) = " + DateTime.Now.Year + " And Month(TM.VDate) = " + DateTime.Now.Month + " And Day(TM.VDate) = " + DateTime.Now.Day + " And ISNULL(TM.Exclude,0) = 0 ";
							break;
						case LANRERIADashboardKeyFigures.ExpenseYTD:
							fInfo.Description = "Expense YTD";
							sQuery = " Select Sum(Case When DebitCredit = 0 Then Amount Else - Amount End)/1000.0 as Value " +
										" From EtTransactionMaster TM " +
										" LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID " +
										" Where MstLedger.Nature = " + GLNatureType.Expenses.GetHashCode() + " And TM.VDate >= " + sFromDateFY + " And ISNULL(TM.Exclude,0) = 0 ";
							break;

						case LANRERIADashboardKeyFigures.CashBalance:
							fInfo.Description = "Cash Balance";
							// Cash and Bank balances share the bank-cash nature and are told apart
							// by the ledger Type column. Neither has a date limit.
							sQuery = " Select Sum(Case When DebitCredit = 0 Then Amount Else - Amount End)/1000.0 as Value " +
										" From EtTransactionMaster TM " +
										" LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID " +
										" Where MstLedger.Nature = " + GLNatureType.BankCash.GetHashCode() + " And MstLedger.Type = " + LANRERIALedgerType.Cash.GetHashCode() + " And ISNULL(TM.Exclude,0) = 0 ";
							break;
						case LANRERIADashboardKeyFigures.BankBalance:
							fInfo.Description = "Bank Balance";
							sQuery = " Select Sum(Case When DebitCredit = 0 Then Amount Else - Amount End)/1000.0 as Value " +
										" From EtTransactionMaster TM " +
										" LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID " +
										" Where MstLedger.Nature = " + GLNatureType.BankCash.GetHashCode() + " And MstLedger.Type = " + LANRERIALedgerType.Bank.GetHashCode() + " And ISNULL(TM.Exclude,0) = 0 ";
							break;
						case LANRERIADashboardKeyFigures.CurrentLiabilty:
							fInfo.Description = "Current Liabilty";
							// Like payables, liabilities count DebitCredit 1 as positive; the
							// current-asset figure below uses the debit-positive rule.
							sQuery = " Select Sum(Case When DebitCredit = 1 Then Amount Else - Amount End)/1000.0 as Value " +
										" From EtTransactionMaster TM " +
										" LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID " +
										" Where MstLedger.Nature = " + GLNatureType.CurrentLiabilities.GetHashCode() + " And ISNULL(TM.Exclude,0) = 0 ";
							break;
						case LANRERIADashboardKeyFigures.CurrentAsset:
							fInfo.Description = "Current Asset";
							sQuery = " Select Sum(Case When DebitCredit = 0 Then Amount Else - Amount End)/1000.0 as Value " +
										" From EtTransactionMaster TM " +
										" LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID " +
										" Where MstLedger.Nature = " + GLNatureType.CurrentAssets.GetHashCode() + " And ISNULL(TM.Exclude,0) = 0 ";
							break;

						case LANRERIADashboardKeyFigures.LeaveBlance:
							fInfo.Description = "Leave Balance";
							// Returns up to three rows, one per leave type, highest balance first.
							// The balance is LeaveNo with DebitCredit 1 counted positive and all
							// others negative. The user id is matched directly against the
							// employee id.
							sQuery = " Select Top 3 PayMstLeave.Name as LeaveCode, Sum(Case When DebitCredit = 1 then LeaveNo Else -LeaveNo end) as Value " +
										" From PayEtLeaveTransaction L " +
										" LEFT OUTER JOIN PayMstLeave ON PayMstLeave.ID = L.LeaveID " +
										" Where L.EmpID = '" + sUserID + "' " +
										" Group By L.LeaveID, PayMstLeave.Name " +
										" Order By Value Desc ";
							break;

						case LANRERIADashboardKeyFigures.ReportingTo:
							fInfo.Description = "Reporting To";
							// Walks three levels up the reporting chain. For each person, the
							// posting with the latest EffectiveFrom supplies the parent and the
							// designation. The LEFT JOINs keep the row when a level is missing,
							// leaving that level's columns null.
							sQuery = " Select MstParent1.Name as ParentName1, Desig1.Name as DesignationName1, MstParent1.PhoneNo as Phone1, " +
										" MstParent2.Name as ParentName2, Desig2.Name as DesignationName2, MstParent2.PhoneNo as Phone2, " +
										" MstParent3.Name as ParentName3, Desig3.Name as DesignationName3, MstParent3.PhoneNo as Phone3 " +
										" From PayMstEmployee Emp " +
										" LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc) " +
										" LEFT OUTER JOIN PayMstEmployee MstParent1 ON MstParent1.ID = Posting.ParentID " +
										" LEFT OUTER JOIN PayMstEmployeePosting P1 ON P1.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = MstParent1.ID Order By EffectiveFrom Desc) " +
										" LEFT OUTER JOIN PayMstCommon Desig1 ON Desig1.ID = P1.DesigID " +
										" LEFT OUTER JOIN PayMstEmployee MstParent2 ON MstParent2.ID = P1.ParentID " +
										" LEFT OUTER JOIN PayMstEmployeePosting P2 ON P2.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = MstParent2.ID Order By EffectiveFrom Desc) " +
										" LEFT OUTER JOIN PayMstCommon Desig2 ON Desig2.ID = P2.DesigID " +
										" LEFT OUTER JOIN PayMstEmployee MstParent3 ON MstParent3.ID = P2.ParentID " +
										" LEFT OUTER JOIN PayMstEmployeePosting P3 ON P3.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = MstParent3.ID Order By EffectiveFrom Desc) " +
										" LEFT OUTER JOIN PayMstCommon Desig3 ON Desig3.ID = P3.DesigID " +
										" Where Emp.ID = '" + sUserID + "' ";
							break;
					}

					// Each non-empty query runs against the caller's database. An error aborts the
					// whole dashboard and returns only the message, dropping the figures already
					// gathered.
					if (!string.IsNullOrWhiteSpace(sQuery))
					{
						dsResult = FWDataFunctions.GetMiscData(sQuery, apiData.db_name, out sError, true);
						if (!string.IsNullOrWhiteSpace(sError))
							return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sError);
					}

					// Leave balance yields one item per returned row, described by the leave name.
					// The item built before the switch is discarded, so with no rows nothing is
					// added for this figure.
					if (keyFigure == LANRERIADashboardKeyFigures.LeaveBlance)
					{
						if (!LANRERIAValidateData.IsNotValidDataSet(dsResult))
						{
							foreach (DataRow dr in dsResult.Tables[0].Rows)
							{
								fInfo = new LANRERIAWebDashboardKeyFigureItem();
								fInfo.Widget = LANRERIADashboardKeyFigures.LeaveBlance;
								fInfo.Description = LANRERIAConvert.ToString(dr["LeaveCode"]);
								fInfo.Data = LANRERIAConvert.ToDouble(dr["Value"]).ToString();
								dInfo.KeyFigures.Add(fInfo);
							}
						}
					}
					else if (keyFigure == LANRERIADashboardKeyFigures.ReportingTo)
					{
						if (!LANRERIAValidateData.IsNotValidDataSet(dsResult))
						{
							// Only the first row is read. All three level items are added whenever
							// a row exists, even when upper levels are null; their text then holds
							// whatever LANRERIAConvert.ToString gives for those columns.
							DataRow dr = dsResult.Tables[0].Rows[0];

							fInfo = new LANRERIAWebDashboardKeyFigureItem();
							fInfo.Widget = LANRERIADashboardKeyFigures.ReportingTo;
							fInfo.Description = "Level 1";
							fInfo.Data = "Reporting To: " + LANRERIAConvert.ToString(dr["ParentName1"]) + " [" + LANRERIAConvert.ToString(dr["DesignationName1"]) + "] " + LANRERIAConvert.ToString(dr["Phone1"]);
							dInfo.KeyFigures.Add(fInfo);

							fInfo = new LANRERIAWebDashboardKeyFigureItem();
							fInfo.Widget = LANRERIADashboardKeyFigures.ReportingTo;
							fInfo.Description = "Level 2";
							fInfo.Data = "Reporting To: " + LANRERIAConvert.ToString(dr["ParentName2"]) + " [" + LANRERIAConvert.ToString(dr["DesignationName2"]) + "] " + LANRERIAConvert.ToString(dr["Phone2"]);
							dInfo.KeyFigures.Add(fInfo);

							fInfo = new LANRERIAWebDashboardKeyFigureItem();
							fInfo.Widget = LANRERIADashboardKeyFigures.ReportingTo;
							fInfo.Description = "Level 3";
							fInfo.Data = "Reporting To: " + LANRERIAConvert.ToString(dr["ParentName3"]) + " [" + LANRERIAConvert.ToString(dr["DesignationName3"]) + "] " + LANRERIAConvert.ToString(dr["Phone3"]);
							dInfo.KeyFigures.Add(fInfo);
						}
					}
					else
					{
						if (!LANRERIAValidateData.IsNotValidDataSet(dsResult))
							fInfo.Data = LANRERIAConvert.ToDouble(dsResult.Tables[0].Rows[0]["Value"]).ToString();
						dInfo.KeyFigures.Add(fInfo);
					}
				}

				#endregion

				// Widgets and key figures go back together as one JSON string on srr.
				srr.JsonDataTable = LANRERIAConvert.ClassToJson(dInfo);

				return LANRERIAWebGenericFunction.ReturnOK(srr);
			}
			catch (Exception ex)
			{
				// An exception is reported as the method name and its message on a new line,
				// replacing any partial result.
				return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: GetDashboardData " + Environment.NewLine + ex.Message.ToString());
			}
		}

		/// <summary>
		/// Saves one notification configuration through a predefined set-query. The parameter array
		/// is positional, so its order and ParamTypeML codes must match the query's placeholders.
		/// </summary>
		internal static LANRERIAServiceRetObject SaveUpdate_NotificationConfiguration(APIExtendedData apiData, LANRERIAWebNotificationConfigurationInfo info)
		{
			// A null body is rejected as invalid input before any database work.
			if (info == null)
				return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

			try
			{
				// The third value is sent as an empty string. The last three values carry the
				// caller's user id, the current time, and Inactive as 1 only when it equals true,
				// otherwise 0.
				return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.FinAcc, FCADBQueries.LANRERIASetQuerySubType.SaveConNotificationConfiguration, new QueryParamML[]
				{
					new QueryParamML(ParamTypeML.g, info.ID),
					new QueryParamML(ParamTypeML.d, info.Date),
					new QueryParamML(ParamTypeML.s, ""),
					new QueryParamML(ParamTypeML.s, info.UserTypes),
					new QueryParamML(ParamTypeML.s, info.Subject),
					new QueryParamML(ParamTypeML.s, info.Description),

					new QueryParamML(ParamTypeML.g, apiData.user_id),
					new QueryParamML(ParamTypeML.dt, DateTime.Now),
					new QueryParamML(ParamTypeML.i, info.Inactive == true ? 1 : 0)
				})));
			}
			catch (Exception ex)
            {
				// Errors come back as the bare exception message, with no method prefix.
				return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
		}



		/// <summary>
		/// Follows the same pattern as the notification save, but has no Description and appends
		/// the image as a final binary parameter.
		/// </summary>
		internal static LANRERIAServiceRetObject SaveUpdate_ImageGallaryConfiguration(APIExtendedData apiData, LANRERIAWebImageGallaryConfigurationInfo info)
		{
			if (info == null)
				return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

			try
			{
				// ImageData is read as text and base64-decoded into bytes. Malformed base64 throws
				// a FormatException, which the catch turns into an error result. The parameter
				// order must match the SaveConImageGallery placeholders.
				return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.FinAcc, FCADBQueries.LANRERIASetQuerySubType.SaveConImageGallery, new QueryParamML[]
				{
					new QueryParamML(ParamTypeML.g, info.ID),
					new QueryParamML(ParamTypeML.d, info.Date),
					new QueryParamML(ParamTypeML.s, ""),
					new QueryParamML(ParamTypeML.s, info.UserTypes),
					new QueryParamML(ParamTypeML.s, info.Subject),


					new QueryParamML(ParamTypeML.g, apiData.user_id),
					new QueryParamML(ParamTypeML.dt, DateTime.Now),
					new QueryParamML(ParamTypeML.i, info.Inactive == true ? 1 : 0),
					 new QueryParamML(ParamTypeML.B, Convert.FromBase64String( LANRERIAConvert.ToString(info.ImageData)))
				})));
			}
			catch (Exception ex)
			{
				// Decoding and save failures both surface as the bare exception message.
				return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
			}
		}

	}
}
