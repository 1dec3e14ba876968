using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Threading;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>Small helpers every operation uses: the success return, the request thread's culture, failure rows.</summary>
    internal static class LANRERIAWebGenericFunction
    {
        /// <summary>Marks the result as success (8000), keeping its data and message.</summary>
        internal static LANRERIAServiceRetObject ReturnOK(LANRERIAServiceRetObject retObject)
        {
            if (retObject == null)
            {
                retObject = new LANRERIAServiceRetObject();
            }
            retObject.ReturnCode = LANRERIAServiceError.NoError;
            return retObject;
        }

        /// <summary>
        /// Dates are written and read day first (dd/MM/yyyy) and numbers with a point: the request thread
        /// runs in en-GB.
        /// </summary>
        internal static void SetThreadCulture()
        {
            CultureInfo culture = CultureInfo.GetCultureInfo("en-GB");
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        /// <summary>Adds a row (RowNo, VoucherNo, Reason) to the table of rows an import could not save.</summary>
        internal static void AddInFail(DataTable dtFailed, int rowNo, string voucherNo, string reason)
        {
            if (dtFailed == null)
            {
                return;
            }
            if (!dtFailed.Columns.Contains("RowNo"))
            {
                dtFailed.Columns.Add("RowNo", typeof(int));
            }
            if (!dtFailed.Columns.Contains("VoucherNo"))
            {
                dtFailed.Columns.Add("VoucherNo", typeof(string));
            }
            if (!dtFailed.Columns.Contains("Reason"))
            {
                dtFailed.Columns.Add("Reason", typeof(string));
            }
            DataRow row = dtFailed.NewRow();
            row["RowNo"] = rowNo;
            row["VoucherNo"] = voucherNo ?? string.Empty;
            row["Reason"] = reason ?? string.Empty;
            dtFailed.Rows.Add(row);
        }

        /// <summary>The largest file, in bytes, a result may carry (appSetting "MaxArrayLength", 50 MB by default).</summary>
        internal static int GetMaxArrayLength()
        {
            int iLength = LANRERIAConvert.ToInt32(ConfigurationManager.AppSettings["MaxArrayLength"]);
            return iLength > 0 ? iLength : 50 * 1024 * 1024;
        }
    }
}
