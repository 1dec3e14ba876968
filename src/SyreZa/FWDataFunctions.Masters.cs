/*
 * Serves lookups for the data service: target templates, budget templates, trading promotions with
 * their incentive slabs, POS kitty balances, and the TDS recorded on a document. Each reader runs
 * one GetData query with the id normalised through ToGuid, reports failure through strErrorInfo,
 * and maps rows into info objects. Single-record readers return null when nothing is found. List
 * and table readers return empty results instead. GetTradingPromotionAmount is pure arithmetic on
 * a promotion loaded by Display_TradingPromotionMaster: it picks a slab and turns it into an
 * incentive amount. Display_TDSInfo converts stored base amounts back to the document currency.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Master lookups of the data service's operations: target and budget templates, trading promotions and their
    /// incentive, POS kitty balances, and a document's TDS.
    /// </summary>
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// A target template (MstTargetTemplate): its two levels and periodicity; null with a message when it does
        /// not exist.
        /// </summary>
        internal static LANRERIAWebTargetTemplate Display_TargetTemplate(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            // The id goes through ToGuid, so a malformed string still reaches the query as a GUID
            // string.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstTargetTemplate, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(ID).ToString() }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                // An empty result is reported as "Data Not Exist" with null, unlike the list
                // readers below, which return an empty list.
                strErrorInfo = "Data Not Exist";
                return null;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            LANRERIAWebTargetTemplate info = new LANRERIAWebTargetTemplate();
            info.ID = LANRERIAConvert.ToString(dr["ID"]);
            info.Name = LANRERIAConvert.ToString(dr["Name"]);
            // Levels and periodicity are stored as ints and cast straight to their enums, with no
            // range check, so an unknown stored value becomes an undefined enum member.
            info.Level1 = (LANRERIATargetComponentLevel)LANRERIAConvert.ToInt32(dr["Level1"]);
            info.Level2 = (LANRERIATargetComponentLevel)LANRERIAConvert.ToInt32(dr["Level2"]);
            info.Periodicity = (LANRERIATargetComponentPeriodicity)LANRERIAConvert.ToInt32(dr["Periodicity"]);
            return info;
        }

        /// <summary>
        /// The budget templates (MstBudgetTemplate) with the given id, or all when the id is empty.
        /// </summary>
        internal static List<LANRERIAWebBudgetTemplateInfo> Display_BudgetTemplate(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            // The list is created before the query so that a query error and an absent template
            // both give an empty list. Callers tell them apart only through strErrorInfo.
            List<LANRERIAWebBudgetTemplateInfo> lst = new List<LANRERIAWebBudgetTemplateInfo>();
            // The id is passed through ToGuid. Per the summary, an empty id selects all templates.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayBudgetTemplate, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(ID).ToString() }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return lst;
            }
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                LANRERIAWebBudgetTemplateInfo info = new LANRERIAWebBudgetTemplateInfo();
                info.CommonInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
                info.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                // Inactive is true only for a stored 1; any other value reads as active.
                info.CommonInfo.Inactive = LANRERIAConvert.ToInt32(dr["Inactive"]) == 1;
                info.CommonInfo.MasterType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["MasterType"]);
                info.YAxisLevel1 = LANRERIAConvert.ToInt32(dr["YAxisLevel1"]);
                info.YAxisLevel2 = LANRERIAConvert.ToInt32(dr["YAxisLevel2"]);
                info.XAxis = LANRERIAConvert.ToInt32(dr["XAxis"]);
                info.BranchWise = LANRERIAConvert.ToInt32(dr["BranchWise"]);
                info.DivisionWise = LANRERIAConvert.ToInt32(dr["DivisionWise"]);
                info.CarryOverBalance = LANRERIAConvert.ToInt32(dr["CarryOverBalance"]);
                // Every row read back is marked Normal, so an unchanged list sent back marks no
                // rows as added or deleted.
                info.RowStatus = LANRERIARowStatus.Normal;
                lst.Add(info);
            }
            return lst;
        }

        /// <summary>
        /// A trading promotion (MstTradingPromotion) with its incentive slabs (MstTradingPromotionDetail, by UptoAmount)
        /// and its branch, division, area and party-type mappings; null with a message when it does not exist.
        /// </summary>
        internal static LANRERIAWebTradingPromotionMasterInfo Display_TradingPromotionMaster(APIExtendedData apiData, string PromotionID, out string strErrorInfo)
        {
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstTradingPromotion, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(PromotionID).ToString() }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                strErrorInfo = "Data Not Exist";
                return null;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            LANRERIAWebTradingPromotionMasterInfo info = new LANRERIAWebTradingPromotionMasterInfo();
            info.CommonInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
            info.CommonInfo.MasterType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["MasterType"]);
            info.Name = LANRERIAConvert.ToString(dr["Name"]);
            // The name is copied into CommonInfo as well, so common master handling sees the same
            // name as the promotion itself.
            info.CommonInfo.Name = info.Name;
            info.Date = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
            info.PeriodFrom = LANRERIAConvert.ToDateTimeString(dr["PeriodFrom"]);
            info.PeriodTo = LANRERIAConvert.ToDateTimeString(dr["PeriodTo"]);
            info.PromotionFor = (LANRERIAPromotionFor)LANRERIAConvert.ToInt32(dr["PromotionFor"]);
            info.PromotionType = (LANRERIAPromotionType)LANRERIAConvert.ToInt32(dr["PromotionType"]);
            info.IncentiveTerms = LANRERIAConvert.ToInt32(dr["IncentiveTerms"]);
            info.AmountType = (LANRERIAPromotionAmountType)LANRERIAConvert.ToInt32(dr["AmountType"]);
            info.QuantityType = (LANRERIAPromotionQuantityType)LANRERIAConvert.ToInt32(dr["QuantityType"]);
            // Only a stored value of 1 counts as true for ConsiderReturn and ConsiderShortSupply.
            info.ConsiderReturn = LANRERIAConvert.ToInt32(dr["ConsiderReturn"]) == 1;
            info.ConsiderShortSupply = LANRERIAConvert.ToInt32(dr["ConsiderShortSupply"]) == 1;
            info.ReduceBillDiscount = (LANRERIAPromotionReduceBillComponent)LANRERIAConvert.ToInt32(dr["ReduceBillDiscount"]);
            info.SchemeItem.SetValue(LANRERIAConvert.ToString(dr["SchemeItemID"]));
            // Each mapping lookup reuses strErrorInfo, so every call overwrites the message from
            // the one before.
            info.BranchIDs = GetCommonMappingString(apiData, info.CommonInfo.ID, LANRERIAMappingType.BranchtoTradingPromotionMaster, out strErrorInfo);
            info.DivisionIDs = GetCommonMappingString(apiData, info.CommonInfo.ID, LANRERIAMappingType.DivisiontoTradingPromotionMaster, out strErrorInfo);
            info.AreaIDs = GetCommonMappingString(apiData, info.CommonInfo.ID, LANRERIAMappingType.TerritorytoTradingPromotionMaster, out strErrorInfo);
            info.PartyTypeIDs = GetCommonMappingString(apiData, info.CommonInfo.ID, LANRERIAMappingType.PartyTypetoTradingPromotionMaster, out strErrorInfo);
            // Slabs are read in row order, and rows with a DBNull DetailID (a promotion with no
            // slabs) are skipped. GetTradingPromotionAmount sorts them itself.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (row["DetailID"] == DBNull.Value)
                {
                    continue;
                }
                LANRERIAWebTradingPromotionDetailInfo slab = new LANRERIAWebTradingPromotionDetailInfo();
                slab.UptoAmount = LANRERIAConvert.ToDouble(row["UptoAmount"]);
                slab.Incentive = LANRERIAConvert.ToDouble(row["Incentive"]);
                info.Detail.Add(slab);
            }
            // The message is cleared here, so a promotion that was found always comes back with an
            // empty strErrorInfo, whatever the mapping calls left in it.
            strErrorInfo = string.Empty;
            return info;
        }

        /// <summary>
        /// The incentive a party earns: the slab is the first whose UptoAmount reaches the quantity (quantity-wise
        /// and credit-wise promotions) or the amount (others), the last slab above all; its Incentive is a percentage
        /// of the amount (IncentiveTerms 0) or an amount per unit of quantity (otherwise).
        /// </summary>
        internal static double GetTradingPromotionAmount(double Amount, double Qty, LANRERIAWebTradingPromotionMasterInfo info)
        {
            // With no promotion or no slabs, the incentive is 0. This check also keeps
            // slabs[slabs.Count - 1] below from indexing an empty list.
            if (info == null || info.Detail == null || info.Detail.Count == 0)
            {
                return 0;
            }
            // Quantity-wise and credit-wise promotions pick their slab by quantity. All other
            // types pick it by amount.
            bool byQty = info.PromotionType == LANRERIAPromotionType.QuantityWise || info.PromotionType == LANRERIAPromotionType.CreditWise;
            double basis = byQty ? Qty : Amount;
            List<LANRERIAWebTradingPromotionDetailInfo> slabs = info.Detail.OrderBy(s => s.UptoAmount).ToList();
            // The first slab whose UptoAmount is not below the basis is chosen. A basis above
            // every limit falls to the highest slab. For example, with slabs of 1000 and 5000, an
            // amount of 3000 picks 5000 and 6000 also picks 5000.
            LANRERIAWebTradingPromotionDetailInfo slab = slabs.FirstOrDefault(s => basis <= s.UptoAmount) ?? slabs[slabs.Count - 1];
            // With IncentiveTerms 0, a slab Incentive of 3 on an amount of 3000 gives 3000 × 3 /
            // 100 = 90. Otherwise a quantity-wise slab paying 8 on a quantity of 12 gives 96. An
            // amount-based promotion pays the flat Incentive once.
            double incentive = LANRERIAConvert.ToInt32(info.IncentiveTerms) == 0 ? Amount * slab.Incentive / 100 : (byQty ? Qty : 1) * slab.Incentive;
            // The result is rounded to two decimals.
            return Math.Round(incentive, 2);
        }

        /// <summary>
        /// The POS kitties (discount budgets) that apply to an item in a branch on a date, or the one given: the
        /// kitty's amount for the branch, what its postings have used (leaving out the voucher being saved), and the
        /// balance. Columns: KittyID, KittyName, DiscountRate, DiscountValue, Used, Balance.
        /// </summary>
        internal static DataTable GetPOSKittyBalance(APIExtendedData apiData, string BranchID, string ItemID, string VoucherID, string VoucherDate, FCAPOSSaleMode POSSalesMode, string KittyTypeID, out string strErrorInfo)
        {
            DateTime dtVoucher = LANRERIAConvert.ToDateTimeFromString(VoucherDate);
            // A VoucherDate that gives DBMinimumDate is replaced by today's date, so the kitty
            // lookup still has a date to match.
            if (dtVoucher == LANRERIAConvert.DBMinimumDate)
            {
                dtVoucher = DateTime.Now.Date;
            }
            // Branch, voucher, kitty type and item ids all go through ToGuid before the query, so
            // malformed ids reach it as GUID strings.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPOSKitty, apiData.db_name,
                new object[] { LANRERIAConvert.ToGuid(BranchID).ToString(), LANRERIAConvert.ToGuid(VoucherID).ToString(), dtVoucher.ToString("dd/MM/yyyy"), LANRERIAConvert.ToGuid(KittyTypeID).ToString(), LANRERIAConvert.ToGuid(ItemID).ToString() }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                // A query error or no rows both give an empty DataTable without columns, so
                // callers should check for rows before reading KittyID or Balance.
                return new DataTable();
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// The TDS deducted on a document (EtTDSInfo), amounts back in the document's currency.
        /// </summary>
        private static LANRERIAWebTDSInfo Display_TDSInfo(APIExtendedData apiData, string ID, double ConvRate, Guid CurrencyID, out string strErrorInfo)
        {
            // The info is created before the query, so an error or a missing record returns an
            // empty TDS object, not null.
            LANRERIAWebTDSInfo info = new LANRERIAWebTDSInfo();
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtTDSInformation, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(ID).ToString() }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return info;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            // A conversion rate of 0 is treated as 1, so amounts are passed through
            // ToTransCurrency with a rate of 1 instead of a rate of 0.
            double rate = ConvRate == 0 ? 1 : ConvRate;
            info.ID = LANRERIAConvert.ToString(dr["ID"]);
            info.Section.SetValue(LANRERIAConvert.ToString(dr["SectionID"]));
            info.TDSLedger.SetValue(LANRERIAConvert.ToString(dr["TDSGLID"]));
            info.TDSSubLedger.SetValue(LANRERIAConvert.ToString(dr["TDSSLID"]));
            info.GrossAmount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["GrossAmount"]), rate, CurrencyID);
            info.TDSRate = LANRERIAConvert.ToDouble(dr["TDSRate"]);
            info.TDSAmount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["TDSAmount"]), rate, CurrencyID);
            info.SurchargeRate = LANRERIAConvert.ToDouble(dr["SurchargeRate"]);
            info.SurchargeAmount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["SurchargeAmount"]), rate, CurrencyID);
            info.EDURate = LANRERIAConvert.ToDouble(dr["EDURate"]);
            info.EDUAmount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["EDUAmount"]), rate, CurrencyID);
            info.CessRate = LANRERIAConvert.ToDouble(dr["CessRate"]);
            info.CessAmount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["CessAmount"]), rate, CurrencyID);
            info.NetAmount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["NetAmount"]), rate, CurrencyID);
            // TotalTDS adds the stored TDS, surcharge, education and cess amounts first and
            // converts the sum once, rather than adding the four converted amounts.
            info.TotalTDS = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["TDSAmount"]) + LANRERIAConvert.ToDouble(dr["SurchargeAmount"]) + LANRERIAConvert.ToDouble(dr["EDUAmount"]) + LANRERIAConvert.ToDouble(dr["CessAmount"]), rate, CurrencyID);
            return info;
        }
    }
}
