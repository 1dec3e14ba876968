/*
 * Works out how much of each detail line on a voucher has already been processed by linked
 * documents, and sets the status of each row and of the whole voucher from that. Linked DocQty
 * from EtLinkage is summed per parent item for this voucher's Id and type. Each sum is written to
 * the matching detail's LinkageInfo.ProcessedQty. Each matched row is then marked Closed or
 * Opened, and those counts decide the VoucherStatusInfo status.
 */
using System;
using System.Data;
using System.Linq;
using LANRERIAIntUtility;
using System.Transactions;
using static LANRERIAIntUtility.LANRERIAConstants;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using DevExpress.XtraGrid.Views.Layout.Drawing;
using DevExpress.XtraGrid.Views.Layout;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        internal static void DisplayLinkageProcessedQty(APIExtendedData apiData, string Id, LANRERIAMenuMaster VType,
            bool CopyDocumentMode, dynamic ListDetail, LANRERIAWebVoucherStatusInfo VoucherStatusInfo, out string strErrorInfo)
        {
            // Reset first, so every detail reports zero processed quantity even when the method
            // returns early on copy mode, a query error or no linkage rows.
            foreach (dynamic detail in ListDetail)
            {
                detail.LinkageInfo.ProcessedQty = 0;
            }
            strErrorInfo = string.Empty;
            if (CopyDocumentMode)
            {
                return;
            }
            // Extra filter appended to the WHERE clause; it stays empty for other voucher types.
            string strSQL = "";
            switch (VType)
            {
                case LANRERIAMenuMaster.mrBillOfMaterials:
                case LANRERIAMenuMaster.mrProductionOrder:
                case LANRERIAMenuMaster.mrWorkOrder:
                    bool AutoGenerateProductionOrder = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo).AutoGenerateProductionOrder == LANRERIAYesNo.Yes;
                    if (AutoGenerateProductionOrder)
                    {
                        // When the setup auto-generates production orders, linkage rows from
                        // production completion vouchers are left out of the sum.
                        strSQL += " And VType <> " + LANRERIAMenuMaster.mrProductionCompletion.GetHashCode();
                    }
                    break;
            }
            // Only items with a positive summed DocQty come back, so items with no linkage or a
            // net-zero sum find no row below and keep ProcessedQty at 0.
            DataSet dsItemLinkageInfo = FWDataFunctions.GetMiscData("Select ParentItemID, Sum(DocQty) as ProcessQty " +
                " From EtLinkage " +
                " Where ParentID = '" + (Id ?? string.Empty).Replace("'", "''") + "' And ParentVType = " + VType.GetHashCode() + strSQL +
                " Group By ParentItemID " +
                " Having Sum(DocQty) > 0",
                apiData.db_name, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            if (LANRERIAValidateData.IsNotValidDataSet(dsItemLinkageInfo))
            {
                return;
            }
            LANRERIADocumentStatus RowStatus = LANRERIADocumentStatus.Unspecified;
            DataRow[] dRow = null;
            int DocumentCompleted = 0, DocumentOpened = 0;
            foreach (dynamic detail in ListDetail)
            {
                RowStatus = detail.RowStatus;
                // Rows that already carry a status are left unchanged and are not counted toward
                // the voucher status.
                if (RowStatus != LANRERIADocumentStatus.Unspecified)
                {
                    continue;
                }
                dRow = dsItemLinkageInfo.Tables[0].Select("ParentItemID = '" + detail.ID + "'");
                if (dRow == null || dRow.Length == 0)
                {
                    continue;
                }
                detail.LinkageInfo.ProcessedQty = LANRERIAConvert.ToDouble(dRow[0]["ProcessQty"]);
                // Example: with DocQty 10, a ProcessQty of 10 or 12 closes the row, while a
                // ProcessQty of 4 leaves it Opened.
                if (detail.LinkageInfo.ProcessedQty >= detail.DocQty)
                {
                    RowStatus = LANRERIADocumentStatus.Closed;
                    DocumentCompleted++;
                }
                else
                {
                    RowStatus = LANRERIADocumentStatus.Opened;
                    DocumentOpened++;
                }
                detail.RowStatus = RowStatus;
            }

            // The count is compared against all details, including skipped ones, so 2 closed out
            // of 3 details gives Opened; if no row matched, the voucher status is left as it was.
            if (DocumentCompleted >= ListDetail.Count)
            {
                VoucherStatusInfo.DocumentStatus = LANRERIADocumentStatus.Closed;
            }
            else if (DocumentOpened > 0 || DocumentCompleted > 0)
            {
                VoucherStatusInfo.DocumentStatus = LANRERIADocumentStatus.Opened;
            }
        }
    }
}
