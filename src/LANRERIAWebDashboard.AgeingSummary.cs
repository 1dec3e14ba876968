/*
 * Produces data for three dashboard calls. The ageing summary runs two queries: one for each
 * party's net balance and one for that party's transactions on the same side. It spreads each
 * balance over those transactions and returns a six-row table of age bands. The sales-analysis and
 * pending-order calls first get the caller's extended data. Each then runs a named query and
 * returns the first table as JSON inside a service return object that starts out as an error.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using static LANRERIAIntUtility.LANRERIAConstants;

namespace SyreZa
{
    internal static partial class LANRERIAWebDashboard
    {
        /// <summary>
        /// Builds the ageing table for one widget. Each party's net outstanding balance is spread
        /// over that party's same-side transactions, newest first, and each
        /// allocated part goes into a band by the transaction's age.
        /// </summary>
        private static DataSet GetDashboardAgeingSummary(LANRERIADashboardWidgetType WidgetType, APIExtendedData apiData, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            bool blnDebitorsWidget = WidgetType == LANRERIADashboardWidgetType.DebitorsAgeingSummary;
            // 0 selects debtors and 1 selects creditors; this value is counted as positive in the
            // balance sum and also filters the detail rows.
            int intDebitCredit = blnDebitorsWidget ? 0 : 1;
            // Parties are picked through the ledger linked to their business-partner record: asset
            // ledgers for debtors, liability ledgers for creditors.
            int intLedgerNature = blnDebitorsWidget ? GLNatureType.Assets.GetHashCode() : GLNatureType.Liabilities.GetHashCode();
            // Customer and sales users only see their own party; every other user type gets no
            // extra filter in either query.
            string strUserQuery = apiData.user_type == LANRERIAServiceUserType.Customer || apiData.user_type == LANRERIAServiceUserType.Sales ? " And TM.PartyID = '" + LANRERIAConvert.ToGuid(apiData.user_id) + "'" : "";
            // Balance is the same-side amounts minus the opposite-side amounts, and Having keeps
            // only parties whose balance is above zero. For example, debits of 500 and 300 and a
            // credit of 200 give a debtor balance of 600.
            string strQuery = " Select TM.PartyID, Sum(Case When DebitCredit = " + intDebitCredit + " Then Amount Else - Amount End) as Balance  From EtTransactionMaster TM  LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = TM.PartyID  LEFT OUTER JOIN MstLedger ON MstLedger.ID = MstParty.GLID  Where MstLedger.Nature = " + intLedgerNature + " And ISNULL(TM.Exclude,0) = 0 " + strUserQuery + " Group By TM.PartyID  Having Sum(Case When DebitCredit = " + intDebitCredit + " Then Amount Else - Amount End) > 0 ";

            // Query error text or an invalid result set makes the method return null instead of a
            // table.
            DataSet dsBalance = FWDataFunctions.GetMiscData(strQuery, apiData.db_name, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return null;
            if (LANRERIAValidateData.IsNotValidDataSet(dsBalance))
                return null;

            // Only same-side rows are fetched, newest first, because opposite-side amounts are
            // already netted into the balance and the most recent transactions should use up the
            // balance first.
            strQuery = " Select TM.PartyID, TM.Amount, TM.VDate  From EtTransactionMaster TM  LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = TM.PartyID  LEFT OUTER JOIN MstLedger ON MstLedger.ID = MstParty.GLID  Where MstLedger.Nature = " + intLedgerNature + " And ISNULL(TM.Exclude,0) = 0 " + strUserQuery + " And DebitCredit = " + intDebitCredit + " Order By TM.VDate Desc";

            DataSet dsDetails = FWDataFunctions.GetMiscData(strQuery, apiData.db_name, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return null;

            // Six accumulators whose index order matches the band rows built below.
            List<double> lstAmount = new List<double>() { 0, 0, 0, 0, 0, 0 };

            foreach (DataRow drParty in dsBalance.Tables[0].Rows)
            {
                Guid guidPartyID = LANRERIAConvert.ToGuid(drParty["PartyID"]);
                double dblBalanceToAllocate = LANRERIAConvert.ToDouble(drParty["Balance"]);

                // Filters the detail rows in memory for this party, and the loop walks them in the
                // order Select returns them.
                DataRow[] dRRows = dsDetails.Tables[0].Select("PartyID = '" + guidPartyID + "'");
                foreach (DataRow dr in dRRows)
                {
                    double dblAdjustAmount2 = LANRERIAConvert.ToDouble(dr["Amount"]);
                    // Each transaction takes the smaller of its own amount and what is left to
                    // allocate. Balance 600 with rows of 400 (5 days old) and 300 (45 days old)
                    // puts 400 in 0-10 and 200 in 31-60.
                    double dblAdjustAmount = dblBalanceToAllocate > dblAdjustAmount2 ? dblAdjustAmount2 : dblBalanceToAllocate;
                    // Age is counted in days from now to the voucher date, and each band's upper
                    // limit is inclusive.
                    int intDaysOfBilling = LANRERIAConvert.ToInt32(DateTime.Now.Subtract(LANRERIAConvert.ToDateTime(dr["VDate"])).TotalDays);
                    if (intDaysOfBilling <= 10)
                        lstAmount[0] = lstAmount[0] + dblAdjustAmount;
                    else if (intDaysOfBilling <= 20)
                        lstAmount[1] = lstAmount[1] + dblAdjustAmount;
                    else if (intDaysOfBilling <= 30)
                        lstAmount[2] = lstAmount[2] + dblAdjustAmount;
                    else if (intDaysOfBilling <= 60)
                        lstAmount[3] = lstAmount[3] + dblAdjustAmount;
                    else if (intDaysOfBilling <= 90)
                        lstAmount[4] = lstAmount[4] + dblAdjustAmount;
                    else
                        lstAmount[5] = lstAmount[5] + dblAdjustAmount;

                    // Once the remaining balance reaches exactly zero, older transactions are
                    // skipped. If a party runs out of rows first, the rest of its balance is put
                    // in no band.
                    dblBalanceToAllocate = dblBalanceToAllocate - dblAdjustAmount;
                    if (dblBalanceToAllocate == 0)
                        break;
                }
            }

            DataTable dt = new DataTable();
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("Amount", typeof(double));
            // Labels match the day limits tested above, so the bands and their labels must be
            // changed together.
            for (int intLoop = 0; intLoop < 6; intLoop++)
            {
                DataRow drRow = dt.NewRow();
                if (intLoop == 0)
                    drRow["Description"] = "0 - 10";
                else if (intLoop == 1)
                    drRow["Description"] = "11 - 20";
                else if (intLoop == 2)
                    drRow["Description"] = "21 - 30";
                else if (intLoop == 3)
                    drRow["Description"] = "31 - 60";
                else if (intLoop == 4)
                    drRow["Description"] = "61 - 90";
                else if (intLoop == 5)
                    drRow["Description"] = "91 and Above";
                drRow["Amount"] = lstAmount[intLoop];
                dt.Rows.Add(drRow);
            }
            // The table is wrapped in a new DataSet, which is the type the method returns.
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;
        }


        /// <summary>
        /// Returns the sales analysis for the calling user's id. An empty result still reports OK
        /// but sets no JSON table.
        /// </summary>
        private static LANRERIAServiceRetObject GetSecondarySalesAnalCVSS()
        {
            LANRERIAServiceRetObject serviceRet = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            string strErrorInfo = string.Empty;
            try
            {
                // When no extended data comes back, the preset error object is returned. That
                // object was passed to the lookup.
                APIExtendedData apiData = APIExtendedData.GetExtendedDataCVSS(serviceRet);
                if (apiData == null)
                    return serviceRet;

                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetPartySalesAnalysis, apiData.db_name, new object[] { apiData.user_id }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);

                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                    serviceRet.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(serviceRet);
            }
            catch (Exception ex)
            {
                // An exception becomes an error object that carries the exception message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: GetDashboardDataCV " + Environment.NewLine + ex.Message.ToString());
            }
        }


        /// <summary>
        /// Returns the calling user's order details as JSON, using the sales-side or purchase-side
        /// menu ids depending on the user type.
        /// </summary>
        private static LANRERIAServiceRetObject GetCVSSPendingOrderList()
        {
            LANRERIAServiceRetObject serviceRet = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            string strErrorInfo = string.Empty;

            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedDataCVSS(serviceRet);
                if (apiData == null)
                    return serviceRet;

                LANRERIAMenuMaster intMRPMenuID = LANRERIAMenuMaster.SalesOrder;
                LANRERIAMenuMaster intMRPReturnMenuID = LANRERIAMenuMaster.SalesOrderReturn;
                LANRERIAMenuMaster intMRPStockMenuID = LANRERIAMenuMaster.MTSStockOrder;

                // Sales users get the purchase order, purchase return and purchase stock order
                // menus instead of the sales ones.
                if (apiData.user_type == LANRERIAServiceUserType.Sales)
                {
                    intMRPMenuID = LANRERIAMenuMaster.ExPurchaseOrder;
                    intMRPReturnMenuID = LANRERIAMenuMaster.ExPurchaseReturn;
                    intMRPStockMenuID = LANRERIAMenuMaster.ExPurchaseStockOrder;
                }


                // The menu enums are passed as integers through GetHashCode, in the parameter
                // order the named query expects.
                DataSet dsOrderSummary = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetcustomerOrderDetail, apiData.db_name, new object[] { apiData.user_id, intMRPMenuID.GetHashCode(), intMRPReturnMenuID.GetHashCode(), intMRPStockMenuID.GetHashCode() }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
                // Here, unlike the sales analysis call, an empty result counts as an error.
                if (LANRERIAValidateData.IsNotValidDataSet(dsOrderSummary))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Invalid UserID");

                serviceRet.JsonDataTable = LANRERIAConvert.DataTableToJSon(dsOrderSummary.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(serviceRet);
            }
            catch { }

            // Any exception ends here and returns the starting object, which still holds the
            // generic "Error" result.
            return serviceRet;
        }

    }
}
