/*
 * Decides whether a document line would push an item's stock below what is available and,
 * depending on the user's negative-stock authorization, returns a message or a result indicating
 * no check applies. User setup, document setup and company-division setup are fetched in turn, and
 * any lookup that reports an error returns OtherErrors carrying that text. A chain of filters then
 * exits early with DoNotCheckStock for documents and items that need no check. Only then is the
 * tolerance-adjusted balance, less quantity already counted from the grid, compared against the
 * line's quantity.
 */
using System;
using System.Data.SqlClient;
using System.Net;
using System.ServiceModel;
using System.Net.Http;
using System.Windows.Forms;
using Integration;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// ExtraTolerencePer is a percentage, and Detail and lstDetail are dynamic, so their
        /// members are resolved only at run time.
        /// </summary>
        private static LANRERIAServiceRetObject CheckNegativeStock(APIExtendedData apiData, int ClickedRowSequence, dynamic Detail, dynamic lstDetail, LANRERIAMenuMaster VType, double ExtraTolerencePer,LANRERIAOutputFor_GetItemInfo ItemInfo)
        {
            string errMsg = "";
            FCANUserInfo uList = LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out errMsg);

            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OtherErrors, errMsg);
            }

            // A Restrict setting returns DoNotCheckStock with an empty message here, before any
            // balance is computed.
            if (uList.Authorization.NegativeStock == LANRERIARestrictAction.Restrict)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DoNotCheckStock, "");
            }

            LANRERIADocumentProperty eProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(VType);
            // IN documents skip the check entirely.
            if (eProperty.InOutType == LANRERIADocMovement.Inward)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DoNotCheckStock, "");
            }

            FCANDocumentSetupForUse eList = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out errMsg);

            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OtherErrors, errMsg);
            }

            // Sales orders are checked only when the setup reserves stock on sales orders, and
            // purchase indents only when stock balance checking on order is YES.
            if (VType == LANRERIAMenuMaster.SalesOrder && eList.ReserveStockOnSalesOrder == LANRERIAYesNo.NO)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DoNotCheckStock, "");                
            }

            if (VType == LANRERIAMenuMaster.PurchaseIndent && eList.CheckStockBalanceOnOrder != LANRERIAYesNo.YES)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DoNotCheckStock, "");
            }

            // Item-level exclusions follow, and the chain returns at the first condition that
            // matches.
            if (Detail.ItemUIProperty.SkipStockChecking || Detail.ItemUIProperty.IsNonInventory)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DoNotCheckStock, "");
            }
            else if (VType == LANRERIAMenuMaster.JobReceiveEntry && Detail.ItemUIProperty.Category == LANRERIAItemMasterCategory.WIP)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DoNotCheckStock, "");
            }
            else if (Detail.ItemUIProperty.MasterType == LANRERIAMenuMaster.ServiceMaster || (Detail.ItemUIProperty.MasterType == LANRERIAMenuMaster.ItemMaster && (Detail.ItemUIProperty.Category == LANRERIAItemMasterCategory.FinishedGoods || Detail.ItemUIProperty.Category == LANRERIAItemMasterCategory.FINISHEDSERVICE)))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DoNotCheckStock, "");
            }
            else if ((VType == LANRERIAMenuMaster.PurchaseInvoice || VType == LANRERIAMenuMaster.ServiceInvoice || VType == LANRERIAMenuMaster.SalesReturn) && Detail.ReceiptIssue == LANRERIAReceiptIssue.Receipt)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DoNotCheckStock, "");
            }
            else if (!(eList.UpdateStock == LANRERIAYesNo.YES))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DoNotCheckStock, "");
            }
            else if ((VType == LANRERIAMenuMaster.PurchaseInvoice && Detail.ReceiptIssue == LANRERIAReceiptIssue.Receipt) || (VType == LANRERIAMenuMaster.DebitNote && Detail.ReceiptIssue == LANRERIAReceiptIssue.Issue))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DoNotCheckStock, "");
            }

            FCANCompanyDivisionSetup cList = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errMsg);

            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OtherErrors, errMsg);
            }

            double ItemBalance = ItemInfo.StockBalance;
           
            // Example: a balance of 100 with ExtraTolerencePer 5 becomes 100 × 1.05 = 105, while a
            // tolerance of 0 leaves the balance unchanged.
            ItemBalance = ItemBalance * (1+(ExtraTolerencePer/100));


            // The clicked row sequence and the company setup are passed so QtyTakenInGrid can
            // total quantity from the grid rows, and that total is subtracted from the adjusted
            // balance.
            double EnteredQtyQuery = QtyTakenInGrid(ClickedRowSequence, Detail, lstDetail, false, cList, VType);
            ItemBalance = ItemBalance - EnteredQtyQuery;

            // Rounding to three decimals keeps floating-point residue from deciding the
            // comparison; with 105 adjusted and 40 already entered, 65 remains, so a DocQty of 65
            // passes and 66 falls through to the authorization switch.
            if (Math.Round(ItemBalance, 3) >= Detail.DocQty)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DoNotCheckStock, "");
            }

            String strMsg = string.Empty;

            // Warning and StockCheckPopup both build a message showing the item and the remaining
            // rounded balance, and any other setting falls through to an empty DoNotCheckStock
            // result.
            switch (uList.Authorization.NegativeStock)
            {
                case LANRERIARestrictAction.Warning:
                case LANRERIARestrictAction.StockCheckPopup:
                    strMsg = "Stock Going Negative" + Environment.NewLine + "Item Balance For " + Environment.NewLine + "Item: " + Detail.Item.name + " (" + Detail.ItemUIProperty.ItemCode + ")" + Environment.NewLine;
                    strMsg = (strMsg + "is : " + (Math.Round(ItemBalance, 3)));

                    // The popup case returns the message under DoNotCheckStock, while Warning
                    // returns the same text as OtherErrors.
                    if (uList.Authorization.NegativeStock == LANRERIARestrictAction.StockCheckPopup)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.DoNotCheckStock, strMsg);
                    }
                    else
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OtherErrors, strMsg);
                    }
                default:
                    break;
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.DoNotCheckStock, "");
        }
    }
}
