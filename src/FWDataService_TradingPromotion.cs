/*
 * Computes the incentive earned under one trading promotion. Display_TradingPromotionEvaluation
 * loads the promotion master and builds a SQL query over bill items. The promotion's settings
 * decide the query's grouping columns, measured amount, discount and filters, and
 * FWDataFunctions.GetMiscData runs it. The rows are then summed per party, salesman or bill, and
 * each total and its quantity go to FWDataFunctions.GetTradingPromotionAmount. The result is
 * spread back across the rows, and two added columns, IncentiveAmount and CreditNow, are returned
 * with the table as JSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Transactions;
using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        public LANRERIAServiceRetObject Display_TradingPromotionEvaluation(string PromotionID, bool BillWise)
        {
            LANRERIAServiceRetObject retval = new LANRERIAServiceRetObject(LANRERIAServiceError.OPERATION_UNSUCCESSFUL, "Error");
            APIExtendedData ED = APIExtendedData.GetExtendedData(retval);
            if (ED == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retval);
            }
            string _ErrorMessage = string.Empty;
            // Failure of the master lookup is judged by the returned error message alone.
            LANRERIAWebTradingPromotionMasterInfo info = FWDataFunctions.Display_TradingPromotionMaster(ED, PromotionID, out _ErrorMessage);
            if (!string.IsNullOrWhiteSpace(_ErrorMessage))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OPERATION_UNSUCCESSFUL, _ErrorMessage));
            }
            Guid PromotionGuid;
            // The parse result is ignored: an ID that does not parse leaves PromotionGuid as
            // Guid.Empty, and that value is written into every promotion subquery below.
            Guid.TryParse(PromotionID, out PromotionGuid);
            string Col1 = "";
            string Col2 = "";
            // GetHashCode of an int is the int itself, so this builds a comma list of numeric
            // voucher types: sales bills and POS bills, plus POS credit notes when returns are
            // considered.
            string vTypes = ((int)LANRERIAMenuMaster.SalesBill).GetHashCode() + ", " + ((int)LANRERIAMenuMaster.POSBill).GetHashCode();
            if (info.ConsiderReturn)
            {
                vTypes += ", " + ((int)LANRERIAMenuMaster.PosCreditNote).GetHashCode();
            }
            // When short supply is considered, issue notes whose reason is ShortSupply are matched
            // as well, with a null reason counted as 0.
            if (info.ConsiderShortSupply)
            {
                vTypes = " And (B.VType in (" + vTypes + ") OR (B.VType = " + ((int)LANRERIAMenuMaster.IssueNote).GetHashCode() + " And ISNULL(B.Reason, 0) = " + ((int)LANRERIAReasonForIssueNote.ShortSupply).GetHashCode() + ")) ";
            }
            else
            {
                vTypes = " And B.VType in (" + vTypes + ") ";
            }
            // Bill columns are selected and grouped when the caller asks for bill-wise rows, and
            // always for CreditWise and QuantityWise, which are judged per bill; otherwise
            // placeholders keep the same column names so later code can read them.
            if (BillWise || info.PromotionType == LANRERIAPromotionType.CreditWise || info.PromotionType == LANRERIAPromotionType.QuantityWise)
            {
                Col1 += " B.ID as BillID, B.CombinedVNo, B.VDate, B.BillAmount, DocExt.DocQty as BillQty, ";
                Col2 += " B.ID, B.CombinedVNo, B.VDate, B.BillAmount, DocExt.DocQty, ";
            }
            else
            {
                Col1 += " Null as BillID, '' as CombinedVNo, Null as VDate, 0 as BillAmount, 0 as BillQty, ";
            }
            // Customer promotions attribute rows to the bill's party and sub-party, and the others
            // to its salesman; both branches alias ID and Name alike, which the ORDER BY and the
            // per-ID totals rely on.
            if (info.PromotionFor == LANRERIAPromotionFor.Customer)
            {
                Col1 += " MstParty.ID, MstParty.Name, MstSubParty.ID as SubPartyID, MstSubParty.Name as SubPartyName, ";
                Col2 += " MstParty.ID, MstParty.Name, MstSubParty.ID, MstSubParty.Name, ";
            }
            else
            {
                Col1 += " MstSalesTeam.ID, MstSalesTeam.Name, Null as SubPartyID, '' as SubPartyName, ";
                Col2 += " MstSalesTeam.ID, MstSalesTeam.Name, ";
            }
            string Discount = string.Empty; ;
            string TAmount = string.Empty;
            // Values 1 to 10 of ReduceBillDiscount select the matching BI.Misc column, so 3 gives
            // BI.Misc3; Discount1 and Discount2 are reached only for values outside that range.
            if (info.ReduceBillDiscount.GetHashCode() >= 1 && info.ReduceBillDiscount.GetHashCode() <= 10)
            {
                // In this sum and the amount sums below, sales and POS bills add, and every other
                // matched type, such as credit notes and issue notes, subtracts.
                Discount = " Sum(Case When B.VType in (" + ((int)LANRERIAMenuMaster.SalesBill).GetHashCode() + ", " + ((int)LANRERIAMenuMaster.POSBill).GetHashCode() + ") then BI.Misc" + info.ReduceBillDiscount.GetHashCode()
                        + " else -BI.Misc" + info.ReduceBillDiscount.GetHashCode() + " End) as Discount ";
            }
            else if (info.ReduceBillDiscount == LANRERIAPromotionReduceBillComponent.Discount1)
            {
                Discount = " Sum(Case When B.VType in (" + ((int)LANRERIAMenuMaster.SalesBill).GetHashCode() + ", " + ((int)LANRERIAMenuMaster.POSBill).GetHashCode() + ") then BI.Discount1 else -BI.Discount1 end) as Discount ";
            }
            else if (info.ReduceBillDiscount == LANRERIAPromotionReduceBillComponent.Discount2)
            {
                Discount = " Sum(Case When B.VType in (" + ((int)LANRERIAMenuMaster.SalesBill).GetHashCode() + ", " + ((int)LANRERIAMenuMaster.POSBill).GetHashCode() + ") then BI.Discount2 else -BI.Discount2 end) as Discount ";
            }
            else
            {
                Discount = " 0.0 as Discount ";
            }

            // TAmount is the measured figure: a value sum for SKUWise and a quantity sum for
            // VolumeWise, with the amount or quantity type choosing the column.
            if (info.PromotionType == LANRERIAPromotionType.SKUWise)
            {
                if (info.AmountType == LANRERIAPromotionAmountType.SalesAmount)
                {
                    TAmount = " Sum(Case When B.VType in (" + ((int)LANRERIAMenuMaster.SalesBill).GetHashCode() + ", " + ((int)LANRERIAMenuMaster.POSBill).GetHashCode() + ") then BI.ItemValue else -BI.ItemValue End) ";
                }
                else if (info.AmountType == LANRERIAPromotionAmountType.MarginAmount)
                {
                    // The margin is the item value less the line's cost (stock quantity times its cost price).
                    TAmount = " Sum(Case When B.VType in (" + ((int)LANRERIAMenuMaster.SalesBill).GetHashCode() + ", " + ((int)LANRERIAMenuMaster.POSBill).GetHashCode() + ") then BI.ItemValue - BI.StockQty * ISNULL(DetExt.ItemCostPrice, 0) else -(BI.ItemValue - BI.StockQty * ISNULL(DetExt.ItemCostPrice, 0)) End) ";
                }
                else if (info.AmountType == LANRERIAPromotionAmountType.TaxableAmount)
                {
                    TAmount = " Sum(Case When B.VType in (" + ((int)LANRERIAMenuMaster.SalesBill).GetHashCode() + ", " + ((int)LANRERIAMenuMaster.POSBill).GetHashCode() + ") then BI.TaxableAmt else -BI.TaxableAmt End) ";
                }
            }
            else if (info.PromotionType == LANRERIAPromotionType.VolumeWise)
            {
                if (info.QuantityType == LANRERIAPromotionQuantityType.StockQty)
                {
                    TAmount = " Sum(Case When B.VType in (" + ((int)LANRERIAMenuMaster.SalesBill).GetHashCode() + ", " + ((int)LANRERIAMenuMaster.POSBill).GetHashCode() + ") then BI.StockQty else -BI.StockQty End) ";
                }
                else if (info.QuantityType == LANRERIAPromotionQuantityType.PackQty)
                {
                    TAmount = " Sum(Case When B.VType in (" + ((int)LANRERIAMenuMaster.SalesBill).GetHashCode() + ", " + ((int)LANRERIAMenuMaster.POSBill).GetHashCode() + ") then BI.PackQty else -BI.PackQty End) ";
                }
                else if (info.QuantityType == LANRERIAPromotionQuantityType.GPQty)
                {
                    TAmount = " Sum(Case When B.VType in (" + ((int)LANRERIAMenuMaster.SalesBill).GetHashCode() + ", " + ((int)LANRERIAMenuMaster.POSBill).GetHashCode() + ") then BI.GPQty else -BI.GPQty End) ";
                }
            }
            else if (info.PromotionType == LANRERIAPromotionType.CreditWise)
            {
                // Measures days to full payment: once the credits in EtBillOutstanding cover the
                // bill amount, the figure is the days from the bill date to the latest credit,
                // otherwise 1000; a bill fully credited 12 days after its date measures 12.
                // QuantityWise below uses the same expression.
                TAmount = " (Case When B.BillAmount - ISNULL((Select Sum(Amount) From EtBillOutstanding Where BillID = B.ID And DebitCredit = 1), 0) <= 0 then DATEDIFF(dd, B.VDate, (Select Max(VDate) From EtBillOutstanding Where BillID = B.ID And DebitCredit = 1)) else 1000 end) ";
            }
            else if (info.PromotionType == LANRERIAPromotionType.QuantityWise)
            {
                TAmount = " (Case When B.BillAmount - ISNULL((Select Sum(Amount) From EtBillOutstanding Where BillID = B.ID And DebitCredit = 1), 0) <= 0 then DATEDIFF(dd, B.VDate, (Select Max(VDate) From EtBillOutstanding Where BillID = B.ID And DebitCredit = 1)) else 1000 end) ";
            }
            // The filters keep matched voucher types dated within the promotion's PeriodFrom to
            // PeriodTo, in divisions and branches mapped to the promotion in MapCommon, for
            // parties whose type is Customer or 0.
            string Query = " Select B.BranchID, MstBranch.Name as BranchName, " + Col1 + TAmount + " as Amount, " + Discount
 + " From EtBillFileItems BI "
 + " LEFT OUTER JOIN EtBillFile B ON B.ID = BI.VID "
 + " LEFT OUTER JOIN EtDocumentExtin DocExt ON DocExt.ID = B.ID "
 + " LEFT OUTER JOIN EtDocumentDetailExtin DetExt ON DetExt.ID = BI.ID "
 + " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = B.PartyID "
 + " LEFT OUTER JOIN MstBusinessPartnerSub MstSubParty ON MstSubParty.ID = B.SubPartyID "
 + " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = B.BranchID "
 + " LEFT OUTER JOIN MstSalesTeam ON MstSalesTeam.ID = B.SalesmanID "
 + " LEFT OUTER JOIN MstItem ON MstItem.ID = BI.ItemID "
 + " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID "
 + " Where 1=1 " + vTypes + " And B.VDate >= (Select PeriodFrom From MstTradingPromotion Where ID = '" + PromotionGuid + "')"
 + " And B.VDate <= (Select PeriodTo From MstTradingPromotion Where ID = '" + PromotionGuid + "') "
 + " And B.DivisionID IN (Select ID2 From MapCommon Where Type = " + ((int)LANRERIAMappingType.DivisiontoTradingPromotionMaster).GetHashCode() + " And ID1 = '" + PromotionGuid + "') "
 + " And B.BranchID IN (Select ID2 From MapCommon Where Type = " + ((int)LANRERIAMappingType.BranchtoTradingPromotionMaster).GetHashCode() + " And ID1 = '" + PromotionGuid + "') "
 + " And MstParty.Type IN (" + ((int)LANRERIABusinessPartnerType.Customer).GetHashCode() + ", 0) ";
            // Territory and party-category filters are added only when the promotion lists any,
            // and a party without a territory or category is compared as Guid.Empty.
            if (!string.IsNullOrWhiteSpace(info.AreaIDs))
            {
                Query += " And ISNULL(MstParty.TerritoryID,'" + Guid.Empty + "') IN (Select ID2 From MapCommon Where Type = " + ((int)LANRERIAMappingType.TerritorytoTradingPromotionMaster).GetHashCode() + " And ID1 = '" + PromotionGuid + "') ";
            }
            if (!string.IsNullOrWhiteSpace(info.PartyTypeIDs))
            {
                Query += " And ISNULL(MstParty.CategoryID,'" + Guid.Empty + "') IN (Select ID2 From MapCommon Where Type = " + ((int)LANRERIAMappingType.PartyTypetoTradingPromotionMaster).GetHashCode() + " And ID1 = '" + PromotionGuid + "') ";
            }
            // ItemType decides whether the item set is matched against the item's sub-group's
            // GroupID, the item's SubGroupID or the item ID itself; any other ItemType adds no
            // item filter.
            if (info.ItemType == LANRERIAItemSetSelectedItemOption.ByProductCategory)
            {
                Query += " And MstItemSubGroup.GroupID IN(Select ItemID From POSMstPromotionItem Where MasterID = '" + info.ItemSetID.ToGuid() + "')";
            }
            else if (info.ItemType == LANRERIAItemSetSelectedItemOption.ByProductGroup)
            {
                Query += " And MstItem.SubGroupID IN(Select ItemID From POSMstPromotionItem Where MasterID = '" + info.ItemSetID.ToGuid() + "')";
            }
            else if (info.ItemType == LANRERIAItemSetSelectedItemOption.ByProduct)
            {
                Query += " And BI.ItemID IN(Select ItemID From POSMstPromotionItem Where MasterID = '" + info.ItemSetID.ToGuid() + "')";
            }
            // Grouping always includes the branch, so one party or salesman can return several
            // rows, one per branch, and one per bill when bill columns are selected.
            Query += " Group By " + Col2 + " B.BranchID, MstBranch.Name ";
            Query += " Order By Name, ID, SubPartyName, SubPartyID ";
            DataSet dt = FWDataFunctions.GetMiscData(Query, ED.db_name, out _ErrorMessage, true);
            if (!string.IsNullOrWhiteSpace(_ErrorMessage))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OPERATION_UNSUCCESSFUL, _ErrorMessage));
            }
            // A query that runs but returns no usable data is reported as DATA_NOT_FOUND rather
            // than as an error.
            if (dt.IsNotValidDataSet())
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DATA_NOT_FOUND));
            }
            Dictionary<Guid, double> ColAmount, ColQty;
            ColAmount = new Dictionary<Guid, double>();
            ColQty = new Dictionary<Guid, double>();
            // First pass: rows with a zero amount are skipped, and the rest are summed per party
            // or salesman ID, or per bill for CreditWise and QuantityWise.
            foreach (DataRow dr in dt.Tables[0].Rows)
            {
                if (dr["Amount"].ToDouble() == 0) continue;
                Guid ID = dr["ID"].ToGuid();
                if (info.PromotionType == LANRERIAPromotionType.CreditWise || info.PromotionType == LANRERIAPromotionType.QuantityWise)
                {
                    ID = dr["BillID"].ToGuid();
                }
                if (!ColAmount.ContainsKey(ID))
                {
                    ColAmount.Add(ID, 0);
                }
                ColAmount[ID] += dr["Amount"].ToDouble();
                if (!ColQty.ContainsKey(ID))
                {
                    ColQty.Add(ID, 0);
                }
                // For these two types ColQty holds the bill amount or bill quantity and is
                // overwritten rather than summed; for other types it stays 0.
                if (info.PromotionType == LANRERIAPromotionType.CreditWise)
                {
                    ColQty[ID] = dr["BillAmount"].ToDouble();
                }
                else if (info.PromotionType == LANRERIAPromotionType.QuantityWise)
                {
                    ColQty[ID] = dr["BillQty"].ToDouble();
                }
            }
            Dictionary<Guid, double> Cols = new Dictionary<Guid, double>();
            foreach (Guid ID in ColAmount.Keys)
            {
                // Each ID's total and quantity go to GetTradingPromotionAmount once, giving that
                // ID's whole incentive.
                Cols.Add(ID, FWDataFunctions.GetTradingPromotionAmount(ColAmount[ID], ColQty[ID], info));
            }
            dt.Tables[0].Columns.Add("IncentiveAmount", typeof(double));
            dt.Tables[0].Columns.Add("CreditNow", typeof(double));
            // Second pass visits every row, including the zero-amount rows skipped above.
            foreach (DataRow dr in dt.Tables[0].Rows)
            {
                Guid ID = dr["ID"].ToGuid();
                if (info.PromotionType == LANRERIAPromotionType.CreditWise || info.PromotionType == LANRERIAPromotionType.QuantityWise)
                {
                    ID = dr["BillID"].ToGuid();
                }
                // An ID with no computed incentive, because all its rows had a zero amount, gets
                // 0.
                if (!Cols.ContainsKey(ID))
                {
                    dr["IncentiveAmount"] = 0.0;
                }
                else if (info.PromotionType == LANRERIAPromotionType.CreditWise || info.PromotionType == LANRERIAPromotionType.QuantityWise)
                {
                    dr["IncentiveAmount"] = Cols[ID];
                }
                else
                {
                    // Other types share the ID's incentive in proportion to each row's amount: an
                    // incentive of 50 on a total of 1000 gives a row of 250 an IncentiveAmount of
                    // 12.5.
                    dr["IncentiveAmount"] = ColAmount[ID] == 0 ? 0.0 : Cols[ID] * (dr["Amount"].ToDouble() / ColAmount[ID]);
                }
                // CreditNow is the incentive less the discount already given on the bill lines in
                // that row.
                dr["CreditNow"] = dr["IncentiveAmount"].ToDouble() - dr["Discount"].ToDouble();
            }
            // Only the first table is returned, as JSON, and ReturnOK marks the result as
            // successful.
            retval.JsonDataTable = LANRERIAConvert.DataTableToJSon(dt.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(retval);
        }
    }
}
