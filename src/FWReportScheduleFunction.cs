/*
 * Builds SMS texts for one scheduled report detail. It first reads the schedule's settings: a
 * message template, a stored report query, contact numbers, a target database and an optional
 * recipient column. It then runs the report query for the detail's period and turns the result
 * rows into " * "-separated text. That text goes into the caller's dictionary, either as one
 * message for the stored contact numbers or as one text per recipient value.
 */
using FCAIntUtility; using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyreZa
{
    internal static class FWReportScheduleFunction
    {
        /// <summary>
        /// Returns false when either query yields no valid data set, and true otherwise. Entries
        /// are added to the caller's dictionary, so calls that share one dictionary accumulate into
        /// it.
        /// </summary>
        internal static bool GetSMSSchedulerMessage(Guid DetailID, Dictionary<string, string> CellNoWiseMessage)
        {
            string strcontactnos = string.Empty;
            string strMessage = string.Empty;
            string strsql = "", strmsg = "";

            // The master row's email columns are reused here: the subject holds the message
            // template, the body holds the report query, and the email ids hold the contact
            // numbers.
            strsql = " Select S.DLTApprovalID, S.EmailSubject as Message, S.EmailBodyText as Query, S.EmailIds as CellNos, SD.PeriodFrom, SD.PeriodTo, S.DBName, S.SendToField " +
                       " From ConSchedulerMaster S " +
                       " LEFT OUTER JOIN ConSchedulerDetail SD ON SD.SchedulerID = S.ID " +
                       " Where SD.ID = '" + DetailID + "' ";
            DataSet ds1 = FWDataFunctions.GetMiscData(strsql, LANRERIAWebServerConfiguration.GetCompanyDBName(), out strmsg, true);
            if (LANRERIAValidateData.IsNotValidDataSet(ds1))//Validation for DataSet
            {
                return false;
            }

            // Only the first matching row is used.
            DataRow dr = ds1.Tables[0].Rows[0];
            strcontactnos = LANRERIAConvert.ToString(dr["CellNos"]);
            strMessage = LANRERIAConvert.ToString(dr["Message"]);
            string SendToField = LANRERIAConvert.ToString(dr["SendToField"]);
            string strquery = LANRERIAConvert.ToString(dr["Query"]);

            // The stored query holds these literal dates as markers. They are swapped for the
            // schedule detail's period bounds, written day/month/year whatever the thread's
            // culture, as style 103 reads them.
            strquery = strquery.Replace("'01/01/1753'", "Convert(DateTime, '" + LANRERIAConvert.ToDateTimeString(dr["PeriodFrom"]) + "', 103)");
            strquery = strquery.Replace("'01/01/1754'", "Convert(DateTime, '" + LANRERIAConvert.ToDateTimeString(dr["PeriodTo"]) + "', 103)");

            // The report query runs against the database named in the schedule row, not the
            // company database.
            DataSet ds2 = FWDataFunctions.GetMiscData(strquery, LANRERIAConvert.ToString(dr["DBName"]), out strmsg, true);
            if (LANRERIAValidateData.IsNotValidDataSet(ds2))//Validation for DataSet
            {
                return false;
            }

            // The header lists every column except the recipient column. For columns Name, Amount
            // and Mobile with SendToField "Mobile", the header becomes "Name * Amount=> ".
            string reportcolmn = string.Empty;
            foreach (DataColumn col in ds2.Tables[0].Columns)
            {
                if (col.ColumnName != SendToField)
                {
                    reportcolmn += col.ColumnName + " * ";
                }
            }

            reportcolmn = reportcolmn.Remove(reportcolmn.Length - 3);
            reportcolmn += "=> ";

            // This is a plain text search of the SQL, so the field name appearing anywhere in the
            // query selects the per-recipient branch.
            if (string.IsNullOrWhiteSpace(SendToField) || !(strquery.Contains(SendToField)))
            {
                string MsgReport = string.Empty;
                // Each row lists all of its columns and ends with "; " and a newline.
                foreach (DataRow row in ds2.Tables[0].Rows)
                {
                    foreach (DataColumn col in ds2.Tables[0].Columns)
                    {
                        MsgReport += LANRERIAConvert.ToString(row[col.ColumnName]) + " * ";
                    }
                    MsgReport = MsgReport.Remove(MsgReport.Length - 3);
                    MsgReport = MsgReport + "; " + Environment.NewLine;
                }

                strMessage = strMessage.Replace("<Query>", reportcolmn + MsgReport);

                // Add throws if this key is already in the dictionary.
                CellNoWiseMessage.Add(strcontactnos, strMessage);
            }
            else
            {
                // Rows are grouped by recipient value, and the message template is not used here.
                // With the header above, row ("A", 10, "98") gives the key "98,<contact numbers>"
                // and appends "A * 10; " to that recipient's text.
                foreach (DataRow row in ds2.Tables[0].Rows)
                {
                    string strKey = LANRERIAConvert.ToString(row[SendToField]) + "," + strcontactnos;
                    // The first row for a key seeds its text with the header, and later rows only
                    // append.
                    if (!CellNoWiseMessage.ContainsKey(strKey))
                    {
                        CellNoWiseMessage.Add(strKey, reportcolmn);
                    }

                    string MsgReport = string.Empty;
                    foreach (DataColumn col in ds2.Tables[0].Columns)
                    {
                        if (col.ColumnName != SendToField)
                        {
                            MsgReport += LANRERIAConvert.ToString(row[col.ColumnName]) + " * ";
                        }
                    }
                    MsgReport = MsgReport.Remove(MsgReport.Length - 3);
                    MsgReport = MsgReport + "; " + Environment.NewLine;

                    CellNoWiseMessage[strKey] += MsgReport;
                }
            }

            return true;
        }
    }
}
