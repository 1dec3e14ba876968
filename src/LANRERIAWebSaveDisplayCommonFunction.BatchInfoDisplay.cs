/*
 * Fills in batch details for each line of a voucher, but only when batch-wise inventory is
 * switched on for the company division and the voucher is not being copied. The voucher's batch
 * rows are read once from EtBatch, and each line is matched to its row by its detail ID. Lines
 * with no matching row are left as they were.
 */
using System.Data;
using System.Linq;
using LANRERIAIntUtility;
using Newtonsoft.Json.Linq;
using MySql.Data.MySqlClient;
using System.Transactions;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {

        /// <summary>
        /// strErrorInfo is empty on every early return except when the setup lookup or the query
        /// fails.
        /// </summary>
        internal static void DisplayBatchInfo(APIExtendedData apiData, string Id, LANRERIAIntUtility.LANRERIAMenuMaster VType, bool CopyDocumentMode, dynamic ListDetail, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // A copied document skips batch lookup entirely.
            if (CopyDocumentMode == true)
                return;

            // **** Check Batch Wise
            FCANCompanyDivisionSetup AppSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (string.IsNullOrWhiteSpace(strErrorInfo) == false) return;

            if (AppSetup.Inventory.BatchwiseInventory != LANRERIAYesNo.Yes)
                return;

            // A null Id is queried as an empty string.
            DataSet ds = FWDataFunctions.GetMiscData("Select * from EtBatch Where VID = '" + MySqlHelper.EscapeString(Id ?? string.Empty) + "'", apiData.db_name, out strErrorInfo, true);
            if (string.IsNullOrWhiteSpace(strErrorInfo) == false) return;

            if (LANRERIAValidateData.IsNotValidDataSet(ds) == true)
                return;

            DataRow[] FindRow = null;

            foreach (var item in ListDetail)
            {
                // When several rows share a VDetailID, only the first one is used.
                FindRow = ds.Tables[0].Select("VDetailID = '" + item.ID + "'");
                if (FindRow.Length == 0)
                    continue;

                DataRow dr = FindRow[0];

                LANRERIABatchInfo objBatchInfo = new LANRERIABatchInfo();
                objBatchInfo.BatchNo = LANRERIAConvert.ToString(dr["BatchNo"]);
                objBatchInfo.MfgDate = LANRERIAConvert.ToDateTimeString(dr["MfgDate"]);
                objBatchInfo.ExpDate = LANRERIAConvert.ToDateTimeString(dr["ExpDate"]);

                // The batch's Qty comes from the StockQty column.
                objBatchInfo.Qty = LANRERIAConvert.ToDouble(dr["StockQty"]);
                objBatchInfo.GPackQty = LANRERIAConvert.ToDouble(dr["GPQty"]);
                objBatchInfo.PackQty = LANRERIAConvert.ToDouble(dr["PackQty"]);
                objBatchInfo.SalesRate = LANRERIAConvert.ToDouble(dr["SalesRate"]);
                objBatchInfo.MRP = LANRERIAConvert.ToDouble(dr["MRP"]);

                item.BatchInfo = objBatchInfo;
            }
        }

    }
}
