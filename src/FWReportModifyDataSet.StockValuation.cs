/*
 * Computes per-row stock rates and values for stock valuation reports, and reworks the bill
 * outstanding summary by adding aging days, ledger balance text and extra cheque rows. The two
 * valuation methods read the company's valuation method and fetch the rate datasets it needs.
 * These come from stock transactions, with voucher types chosen by GetExcludeVTypeForValuation
 * left out, and from purchase rate and tax masters. Each method then walks the first table of
 * m_dsToModify, building an FCAItemRateValuationInput per row and caching rate and balance by a
 * valuation key. The outstanding summary method writes Days, can append ledger balances formatted
 * by GetFormatedCurrency, and appends receipt rows through UpdateColumn. All methods share
 * m_dsToModify, m_Filter and m_apiData and report failure through strErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FCAIntUtility; using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Modifies the report dataset as needed.
    /// </summary>
    internal partial class FWReportModifyDataSet
    {

        /// <summary>
        /// Returns the error text, which is also held in strErrorInfo, or an empty string on
        /// success. A run that reaches the end sets Rate and Amount on every row of the first
        /// table. An early return keeps the rows already priced and leaves the later rows
        /// untouched.
        /// </summary>
        private string Customize_StockValuation(out string strErrorInfo)
        {
            strErrorInfo = "";
            DataTable dt = m_dsToModify.Tables[0];
            // AsOn comes from the as-on date filter. It is used as EffectiveFrom for every row and
            // as the date given to the purchase rate and tax queries.
            DateTime AsOn = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.PAR_ASONDATE));
            DataSet dsItemRateFromStock = null;
            DataSet dsItemRateMaster = null;
            DataSet dsItemTaxMaster = null;

            // Separater dataset for VType = 22
            DataSet dsItemRateFromStockVType22 = null;

            // The company-level method decides which datasets are fetched below. Under
            // ItemMasterBased each row may later switch to its own item's method.
            LANRERIAStockValuation valuationMethod = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).Inventory.StockValuationMethod;
            // The block runs for every method except StandardCost, SalesItemMasterBased and
            // PurchaseItemMasterBased. For example, ItemMasterBased and FIFOWITHSTKJOURNAL enter
            // it, while PurchaseItemMasterBased skips it and leaves dsItemRateFromStock null.
            if (valuationMethod == LANRERIAStockValuation.ItemMasterBased
                || (valuationMethod != LANRERIAStockValuation.StandardCost
                    && valuationMethod != LANRERIAStockValuation.SalesItemMasterBased
                    && valuationMethod != LANRERIAStockValuation.PurchaseItemMasterBased))
            {
                //item master based doesm't require this Dataset but this modifier shouldn't be unnecessarily
                //divert from the mainstream
                string strFilter = string.Empty;
                // arrLocalParams collects the parameter values that CommaSeperatedIDs creates for
                // each ID placeholder, and sequence numbers them. Both stock queries in this block
                // reuse the same filter and list, so their placeholders stay in step.
                List<string> arrLocalParams = new List<string>();
                int sequence = 0;
                LANRERIADataReportParameterInfo par_Branch = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_BRANCH);
                LANRERIADataReportParameterInfo par_Item = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_ITEM);

                // The item clause is added only for a partial selection with a non-blank value. An
                // ALL state or a blank value means no item restriction.
                if (par_Item.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_Item.Value)))
                {
                    strFilter += " And EtStockTransFile.ItemID IN (" + FCADBQueries.CommaSeperatedIDs(par_Item.Value, ref sequence, arrLocalParams) + ")";
                }
                string[] querysubtype;
                string exclVType_stk = string.Empty;

                // GetExcludeVTypeForValuation always ends its list with 0, so the NOT IN clause is
                // never empty even when no voucher type is excluded.
                exclVType_stk = " and Vtype not in (" + GetExcludeVTypeForValuation(out strErrorInfo) + ")";

                // Godowns flagged SkipForValuation are left out of the rates. A null flag is
                // treated as 0, so that godown is included.
                exclVType_stk += " And ISNULL(MstGodown.SkipForValuation,0) = 0 ";
                // The main stock query combines the item clause, RITag = 0, the voucher type
                // exclusion and the godown rule. The last argument adds the extra cost criteria
                // from GetExtraCostCrit.
                string strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectItemRateFromStock, out querysubtype,
                                                        strFilter + " And RITag =0 " + exclVType_stk, LANRERIAWebGetItemInfo.GetExtraCostCrit(m_apiData, out strErrorInfo));

                // A non-blank strErrorInfo after any fetch ends the method and returns that text.
                dsItemRateFromStock = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, arrLocalParams.ToArray(), true, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return strErrorInfo;

                // Get rates as per VType = 22
                if (valuationMethod == LANRERIAStockValuation.ItemMasterBased || valuationMethod == LANRERIAStockValuation.FIFOWITHSTKJOURNAL)
                {
                    // This query keeps only the item clause plus the stock journal voucher type.
                    // It omits the RITag, exclusion and godown conditions. For an int-backed enum,
                    // GetHashCode yields its numeric value, which is written straight into the
                    // SQL.
                    strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectItemRateFromStock, out querysubtype,
                                                        strFilter + " And VType = " + LANRERIAMenuMaster.Pur_StockJournal.GetHashCode(), LANRERIAWebGetItemInfo.GetExtraCostCrit(m_apiData, out strErrorInfo));

                    // This dataset is only handed to rows whose method is FIFOWITHSTKJOURNAL.
                    // Other rows use dsItemRateFromStock.
                    dsItemRateFromStockVType22 = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, arrLocalParams.ToArray(), true, out strErrorInfo);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        return strErrorInfo;
                }
            }

            // The purchase rate and tax masters are fetched only for ItemMasterBased or
            // PurchaseItemMasterBased. Under any other method both datasets stay null and are
            // passed as null in each row's input.
            if (valuationMethod == LANRERIAStockValuation.ItemMasterBased || valuationMethod == LANRERIAStockValuation.PurchaseItemMasterBased)
            {
                string strFilter = string.Empty;
                List<string> arrLocalParams = new List<string>();
                int sequence = 0;
                LANRERIADataReportParameterInfo par_Branch = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_BRANCH);
                LANRERIADataReportParameterInfo par_Item = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_ITEM);
                LANRERIADataReportParameterInfo par_SubCategory = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_SUBCATEGORY);
                LANRERIADataReportParameterInfo par_Category = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_CATEGORY);

                // The branch clause is added only when a value is set and the number selected
                // differs from the company's branch count. Picking 3 of 5 branches adds the
                // clause; picking all 5 adds none.
                if (!(string.IsNullOrWhiteSpace(par_Branch.Value)) && par_Branch.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
                {
                    strFilter += " And MstBranch.ID IN (" + FCADBQueries.CommaSeperatedIDs(par_Branch.Value, ref sequence, arrLocalParams) + ")";
                }
                // Item, subcategory and category clauses are exclusive, and the most specific
                // partial selection wins. If both items and a category are picked, only the item
                // clause is added.
                if (par_Item.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_Item.Value)))
                {
                    strFilter += " And MstItem.ID IN (" + FCADBQueries.CommaSeperatedIDs(par_Item.Value, ref sequence, arrLocalParams) + ")";
                }
                else if (par_SubCategory.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_SubCategory.Value)))
                {
                    strFilter += " And MstItemSubGroup.ID IN (" + FCADBQueries.CommaSeperatedIDs(par_SubCategory.Value, ref sequence, arrLocalParams) + ")";
                }
                else if (par_Category.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_Category.Value)))
                {
                    strFilter += " And MstItemGroup.ID IN (" + FCADBQueries.CommaSeperatedIDs(par_Category.Value, ref sequence, arrLocalParams) + ")";
                }

                string[] querysubtype;
                // SelectPurchaseItemRate takes AsOn along with the filter, so rates are read as of
                // the report date.
                string strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectPurchaseItemRate, out querysubtype,
                                                        AsOn, strFilter);

                dsItemRateMaster = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, arrLocalParams.ToArray(), true, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return strErrorInfo;

                //Fetch tax rates as well.
                strFilter = string.Empty;
                // The tax query starts from a fresh filter, so sequence and the parameter list are
                // reset to number its placeholders from the start. It has no branch clause.
                sequence = 0;
                arrLocalParams.Clear();
                if (par_Item.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_Item.Value)))
                {
                    strFilter += " And MstItem.ID IN (" + FCADBQueries.CommaSeperatedIDs(par_Item.Value, ref sequence, arrLocalParams) + ")";
                }
                else if (par_SubCategory.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_SubCategory.Value)))
                {
                    strFilter += " And MstItemSubGroup.ID IN (" + FCADBQueries.CommaSeperatedIDs(par_SubCategory.Value, ref sequence, arrLocalParams) + ")";
                }
                else if (par_Category.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_Category.Value)))
                {
                    // For the tax query the category is matched through MstItemSubGroup.GroupID,
                    // whereas the rate query uses MstItemGroup.ID.
                    strFilter += " And MstItemSubGroup.GroupID IN (" + FCADBQueries.CommaSeperatedIDs(par_Category.Value, ref sequence, arrLocalParams) + ")";
                }

                querysubtype = null;
                strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectPurchaseItemTax, out querysubtype,
                                                        AsOn, strFilter);

                dsItemTaxMaster = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, arrLocalParams.ToArray(), true, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return strErrorInfo;
            }

            // Both caches share one key per row, so rows with the same key get the same rate. The
            // balance scan and the rate service call happen once per key.
            Dictionary<string, double> dicRates = new Dictionary<string, double>();
            Dictionary<string, double> dicBalances = new Dictionary<string, double>();
            foreach (DataRow dr in dt.Rows)
            {
                // The per-row method starts as the company method. It is replaced by the item's
                // own method only when the company method is ItemMasterBased.
                LANRERIAStockValuation rowValuationMethod = valuationMethod;
                if (valuationMethod == LANRERIAStockValuation.ItemMasterBased)
                {
                    // The item master lookup runs for every row, with no caching by item. A lookup
                    // error ends the method.
                    rowValuationMethod = LANRERIAWebServiceStaticData.GetItemMasterInfo(m_apiData, LANRERIAIntUtility.LANRERIAConvert.ToString(dr["ItemID"]), out strErrorInfo).Properties.ValuationMethod;
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        return strErrorInfo;
                }

                FCAItemRateValuationInput input = new FCAItemRateValuationInput();
                input.BranchID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(dr["BranchID"]);
                // The currency is always the company base currency, read again from the company
                // setup for each row.
                input.CurrencyID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BaseCurrencyID);
                input.DivisionID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(dr["DivisionID"]);

                // Input for VType = 22
                if (rowValuationMethod == LANRERIAStockValuation.FIFOWITHSTKJOURNAL)
                    input.DsItemRateFromStock = dsItemRateFromStockVType22;
                else
                    input.DsItemRateFromStock = dsItemRateFromStock;

                input.DsItemRateMasterBased = dsItemRateMaster;
                input.DsItemTaxMasterBased = dsItemTaxMaster;
                input.EffectiveFrom = AsOn;
                input.GodownID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(dr["GodownID"]);
                input.ItemID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(dr["ItemID"]);
                // PartyID is left empty, so no party-specific rate is asked for.
                input.PartyID = Guid.Empty;
                input.SubItemID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(dr["SubItemID"]);
                input.UPCID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(dr["UPCID"]);

                double rate = 0;
                double balance = 0;
                // The key is built before input.balance is set, so the balance can't influence it.
                string strKey = FWReportFunction.GetStockValuationKey(m_apiData, input, out strErrorInfo);
                if (dicRates.ContainsKey(strKey))
                {
                    rate = dicRates[strKey];
                    balance = dicBalances[strKey];
                }
                else
                {
                    // The balance is computed over the same first table being walked and passed as
                    // text in input.balance. It is cached even if the rate call that follows
                    // fails.
                    balance = FWReportFunction.GetStockValuationBalance(m_dsToModify.Tables[0], strKey);
                    dicBalances.Add(strKey, balance);
                    input.balance = balance.ToString();
                    // If the rate call fails the method returns before caching the rate. That
                    // key's balance is already in dicBalances.
                    rate = LANRERIAWebGetItemInfo.GetItemRateAsPerValuation(m_apiData, input, out strErrorInfo);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        return strErrorInfo;
                    dicRates.Add(strKey, rate);
                }
                dr["Rate"] = rate;
                // Amount is ClosingStock times the rate; for example, 12.5 × 40 gives 500. Cached
                // rates are written the same way as new ones.
                dr["Amount"] = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["ClosingStock"]) * rate;
            }
            return "";
        }

        /// <summary>
        /// Customize posstocksalesanalysis
        /// </summary>
        /// <param name="strErrorInfo"></param>
        private void Customize_POSStockWithSalesAnalysis(out string strErrorInfo)
        {
            // This method returns void and reports failure only through strErrorInfo. It writes
            // StockValue instead of Rate and Amount and prices rows without godown or UPC detail.
            strErrorInfo = "";
            DataTable dt = m_dsToModify.Tables[0];
            // Rates here are effective as of the current moment, not a filter date, so both the
            // purchase queries and each row's EffectiveFrom use now.
            DateTime AsOn = DateTime.Now;
            DataSet dsItemRateFromStock = null;
            DataSet dsItemRateMaster = null;
            DataSet dsItemTaxMaster = null;
            DataSet dsItemRateFromStockVType22 = null;
            // The gating matches Customize_StockValuation, but the company setup is read again for
            // every comparison.
            if (LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).Inventory.StockValuationMethod == LANRERIAStockValuation.ItemMasterBased
                || (LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).Inventory.StockValuationMethod != LANRERIAStockValuation.StandardCost
                    && LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).Inventory.StockValuationMethod != LANRERIAStockValuation.SalesItemMasterBased
                    && LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).Inventory.StockValuationMethod != LANRERIAStockValuation.PurchaseItemMasterBased))
            {
                //item master based doesm't require this Dataset but this modifier shouldn't be unnecessarily
                //divert from the mainstream
                string strFilter = string.Empty;
                List<string> arrLocalParams = new List<string>();
                int sequence = 0;
                LANRERIADataReportParameterInfo par_Branch = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_BRANCH);
                LANRERIADataReportParameterInfo par_Item = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_ITEM);

                // This block also filters stock transactions by branch, using the same rule that
                // all branches selected means no clause.
                if (!(string.IsNullOrWhiteSpace(par_Branch.Value)) && par_Branch.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
                {
                    strFilter += " And EtStockTransFile.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(par_Branch.Value, ref sequence, arrLocalParams) + ")";
                }
                if (par_Item.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_Item.Value)))
                {
                    strFilter += " And EtStockTransFile.ItemID IN (" + FCADBQueries.CommaSeperatedIDs(par_Item.Value, ref sequence, arrLocalParams) + ")";
                }

                string[] querysubtype;

                // The voucher type exclusion, RITag and godown conditions are built inline here in
                // the same form as in Customize_StockValuation.
                string strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectItemRateFromStock, out querysubtype,
                                                        strFilter + " And RITag =0 And Vtype not in (" + GetExcludeVTypeForValuation(out strErrorInfo) + ") And ISNULL(MstGodown.SkipForValuation,0) = 0 ", LANRERIAWebGetItemInfo.GetExtraCostCrit(m_apiData, out strErrorInfo));

                dsItemRateFromStock = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, arrLocalParams.ToArray(), true, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return;
                // The stock journal dataset is fetched only for ItemMasterBased or
                // FIFOWITHSTKJOURNAL and reuses the filter and parameters of the first query.
                if (LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).Inventory.StockValuationMethod == LANRERIAStockValuation.ItemMasterBased || LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).Inventory.StockValuationMethod == LANRERIAStockValuation.FIFOWITHSTKJOURNAL)
                {
                    strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectItemRateFromStock, out querysubtype,
                                                        strFilter + " And VType = " + LANRERIAMenuMaster.Pur_StockJournal.GetHashCode(), LANRERIAWebGetItemInfo.GetExtraCostCrit(m_apiData, out strErrorInfo));

                    dsItemRateFromStockVType22 = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, arrLocalParams.ToArray(), true, out strErrorInfo);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        return;

                }
            }

            // The purchase rate and tax masters are fetched only for ItemMasterBased or
            // PurchaseItemMasterBased; otherwise both stay null.
            if (LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).Inventory.StockValuationMethod == LANRERIAStockValuation.ItemMasterBased
                || LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).Inventory.StockValuationMethod == LANRERIAStockValuation.PurchaseItemMasterBased)
            {
                string strFilter = string.Empty;
                List<string> arrLocalParams = new List<string>();
                int sequence = 0;
                LANRERIADataReportParameterInfo par_Branch = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_BRANCH);
                LANRERIADataReportParameterInfo par_Item = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_ITEM);
                LANRERIADataReportParameterInfo par_SubCategory = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_SUBCATEGORY);
                LANRERIADataReportParameterInfo par_Category = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_CATEGORY);

                if (!(string.IsNullOrWhiteSpace(par_Branch.Value)) && par_Branch.SelectedItemCount != LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BranchCount)
                {
                    strFilter += " And MstBranch.ID IN (" + FCADBQueries.CommaSeperatedIDs(par_Branch.Value, ref sequence, arrLocalParams) + ")";
                }
                if (par_Item.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_Item.Value)))
                {
                    strFilter += " And MstItem.ID IN (" + FCADBQueries.CommaSeperatedIDs(par_Item.Value, ref sequence, arrLocalParams) + ")";
                }
                else if (par_SubCategory.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_SubCategory.Value)))
                {
                    strFilter += " And MstItemSubGroup.ID IN (" + FCADBQueries.CommaSeperatedIDs(par_SubCategory.Value, ref sequence, arrLocalParams) + ")";
                }
                else if (par_Category.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_Category.Value)))
                {
                    strFilter += " And MstItemGroup.ID IN (" + FCADBQueries.CommaSeperatedIDs(par_Category.Value, ref sequence, arrLocalParams) + ")";
                }

                string[] querysubtype;
                string strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectPurchaseItemRate, out querysubtype,
                                                        AsOn, strFilter);

                dsItemRateMaster = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, arrLocalParams.ToArray(), true, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return;

                //Fetch tax rates as well.
                strFilter = string.Empty;
                sequence = 0;
                arrLocalParams.Clear();
                if (par_Item.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_Item.Value)))
                {
                    strFilter += " And MstItem.ID IN (" + FCADBQueries.CommaSeperatedIDs(par_Item.Value, ref sequence, arrLocalParams) + ")";
                }
                else if (par_SubCategory.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_SubCategory.Value)))
                {
                    strFilter += " And MstItemSubGroup.ID IN (" + FCADBQueries.CommaSeperatedIDs(par_SubCategory.Value, ref sequence, arrLocalParams) + ")";
                }
                else if (par_Category.ListState != LANRERIADataReportListStateEnum.ALL && !(string.IsNullOrWhiteSpace(par_Category.Value)))
                {
                    strFilter += " And MstItemSubGroup.GroupID IN (" + FCADBQueries.CommaSeperatedIDs(par_Category.Value, ref sequence, arrLocalParams) + ")";
                }

                querysubtype = null;
                strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectPurchaseItemTax, out querysubtype,
                                                        AsOn, strFilter);

                dsItemTaxMaster = LANRERIAWebDataUtility.GetData(strQuery, m_apiData.db_name, arrLocalParams.ToArray(), true, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return;
            }

            // A single variable holds the method. Under ItemMasterBased it is overwritten on each
            // row with that row's item method, so the choice of stock dataset follows the current
            // item.
            LANRERIAStockValuation valuationMethod = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).Inventory.StockValuationMethod;
            Dictionary<string, double> dicRates = new Dictionary<string, double>();
            Dictionary<string, double> dicBalances = new Dictionary<string, double>();
            foreach (DataRow dr in dt.Rows)
            {
                if (LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).Inventory.StockValuationMethod == LANRERIAStockValuation.ItemMasterBased)
                {
                    valuationMethod = LANRERIAWebServiceStaticData.GetItemMasterInfo(m_apiData, LANRERIAIntUtility.LANRERIAConvert.ToString(dr["ItemID"]), out strErrorInfo).Properties.ValuationMethod;
                }


                FCAItemRateValuationInput input = new FCAItemRateValuationInput();
                input.BranchID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(dr["BranchID"]);
                input.CurrencyID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).General.BaseCurrencyID);
                // Division comes from m_apiData rather than from the row. With godown and UPC
                // empty, rows that share branch, item and sub-item can map to one key and one
                // rate.
                input.DivisionID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(m_apiData.division_id);
                if (valuationMethod == LANRERIAStockValuation.FIFOWITHSTKJOURNAL)
                    input.DsItemRateFromStock = dsItemRateFromStockVType22;
                else
                    input.DsItemRateFromStock = dsItemRateFromStock;
                input.DsItemRateMasterBased = dsItemRateMaster;
                input.DsItemTaxMasterBased = dsItemTaxMaster;
                input.EffectiveFrom = AsOn;
                input.GodownID = Guid.Empty;
                input.ItemID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(dr["ItemID"]);
                input.PartyID = Guid.Empty;
                input.SubItemID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(dr["SubItemID"]);
                input.UPCID = Guid.Empty;

                double rate = 0;
                double balance = 0;
                string strKey = FWReportFunction.GetStockValuationKey(m_apiData, input, out strErrorInfo);
                if (dicRates.ContainsKey(strKey))
                {
                    rate = dicRates[strKey];
                    balance = dicBalances[strKey];
                }
                else
                {
                    // The balance for a new key is computed over the whole first table before the
                    // rate call and cached along with it.
                    balance = FWReportFunction.GetStockValuationBalance(m_dsToModify.Tables[0], strKey);
                    dicBalances.Add(strKey, balance);
                    input.balance = balance.ToString();
                    rate = LANRERIAWebGetItemInfo.GetItemRateAsPerValuation(m_apiData, input, out strErrorInfo);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        return;
                    dicRates.Add(strKey, rate);
                }
                // Only StockValue is written, as ClosingStock times the rate. For example, 8 × 25
                // gives 200.
                dr["StockValue"] = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["ClosingStock"]) * rate;
            }
        }

        #region Modify Bill Outstanding Summary
        /// <summary>
        /// Writes aging days and can add ledger balance text and cheque rows. Tables without a Days
        /// column are returned unchanged.
        /// </summary>
        private void Customize_BillOutstandingSummary(LANRERIAMenuMaster reportObject, out string strErrorInfo)
        {
            strErrorInfo = "";
            DataTable dt = m_dsToModify.Tables[0];

            // For FWBillOutstandingSummary report Days will not be there
            if (!dt.Columns.Contains("Days"))
            {
                return;
            }

            // iDays is declared outside the loop. A row whose calculation mode assigns nothing,
            // such as PartyDate mode on another report, gets the last assigned value, or 0 if none
            // has been assigned yet.
            int iDays = 0;
            List<Guid> partyIDs = new List<Guid>();
            Guid partyID = Guid.Empty;

            DateTime asOnDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.PAR_ASONDATE));
            LANRERIADataReportParameterInfo par_SubLedger = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_PARTY);
            LANRERIADataReportParameterInfo par_Branch = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_BRANCH);
            LANRERIADataReportParameterInfo par_Ledger = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.PAR_LEDGER);
            // The calculation mode is compared below with the integer values of
            // FCADaysCalculationON. Any other value leaves iDays unchanged.
            int iCalculateDays = LANRERIAIntUtility.LANRERIAConvert.ToInt32(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.PAR_BILLOUTSTANDINGSUMMARY_CALCULATEDAYS_ON));
            bool bHasPartyDate = dt.Columns.Contains("PartyDate");
            foreach (DataRow dr in dt.Rows)
            {
                // Party IDs are gathered before the outstanding amount check, so parties whose
                // rows have zero or negative outstanding are still listed. Empty and duplicate IDs
                // are skipped, and first appearance sets the order.
                partyID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(dr["PartyID"]);

                if (partyID != Guid.Empty
                        && !partyIDs.Contains(partyID))
                    {
                        partyIDs.Add(partyID);
                    }

                // Rows with zero or negative outstanding keep their existing Days value.
                if (LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["OSAmt"]) <= 0)
                {
                    continue;
                }

                if (iCalculateDays == (int)FCADaysCalculationON.BillDate)
                {
                    // TimeSpan.Days counts whole days from the chosen date to the as-on date. A
                    // bill dated 10 days earlier gives 10; one dated after the as-on date gives a
                    // negative count.
                    iDays = asOnDate.Subtract(LANRERIAIntUtility.LANRERIAConvert.ToDateTime(dr["BillDate"])).Days;
                }
                else if (iCalculateDays == (int)FCADaysCalculationON.DueDate)
                {
                    iDays = asOnDate.Subtract(LANRERIAIntUtility.LANRERIAConvert.ToDateTime(dr["DueDate"])).Days;
                }
                else if (iCalculateDays == (int)FCADaysCalculationON.PartyDate)
                {
                    // PartyDate mode applies only to Rpt_BillOutstandingSummary. It falls back to
                    // BillDate when the table has no PartyDate column.
                    if ((int)reportObject == (int)LANRERIAMenuMaster.Rpt_BillOutstandingSummary)
                    {
                        if (bHasPartyDate)
                            iDays = asOnDate.Subtract(LANRERIAIntUtility.LANRERIAConvert.ToDateTime(dr["PartyDate"])).Days;
                        else
                            iDays = asOnDate.Subtract(LANRERIAIntUtility.LANRERIAConvert.ToDateTime(dr["BillDate"])).Days;
                    }
                }

                dr["Days"] = iDays;
            }

            string strPartyIds = par_Branch.Value;
            if (strPartyIds != string.Empty)
            {
                // Each comma-separated value is wrapped in single quotes with embedded quotes
                // doubled. For example, a,b becomes 'a','b'. An empty value is passed on as empty.
                strPartyIds = "'" + strPartyIds.Replace("'", "''").Replace(",", "','") + "'";
            }

            string strLedgerIds = par_Ledger.Value;
            if (strLedgerIds != string.Empty)
            {
                strLedgerIds = "'" + strLedgerIds.Replace("'", "''").Replace(",", "','") + "'";
            }

            string strBranchIds = string.Empty;
            // This list is filled only when par_SubLedger has at least one item selected and is
            // not in the ALL state; otherwise it stays empty.
            if (par_SubLedger.SelectedItemCount > 0 && par_SubLedger.ListState != LANRERIADataReportListStateEnum.ALL)
            {
                strBranchIds = par_SubLedger.Value;
                strBranchIds = "'" + strBranchIds.Replace("'", "''").Replace(",", "','") + "'";
            }

            bool bLedgerBalance = LANRERIAIntUtility.LANRERIAConvert.ToBoolean(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.PAR_BILLOUTSTANDINGSUMMARY_PARTY_LEDGERBALANCE));
            if (bLedgerBalance)
            {
                // Balances are taken as of asOnDate for the collected party IDs. This runs before
                // any cheque rows are appended, so those rows never get the ledger balance suffix.
                Dictionary<Guid, double> dicLedgerBalnaces = FWDataFunctions.GetLedgerBalance(m_apiData,
                                                                    GetBalanceType.Party,
                                                                    partyIDs,
                                                                    strPartyIds,
                                                                    strLedgerIds,
                                                                    asOnDate,
                                                                    Guid.Empty,
                                                                    out strErrorInfo,
                                                                    strBranchIds
                                                                    );
                foreach (DataRow dr in dt.Rows)
                {
                    partyID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(dr["PartyID"]);
                    // Every row's PartyName gets the suffix, and a party missing from the result
                    // shows a balance of 0. Rows with zero outstanding are suffixed too.
                    dr["PartyName"] = LANRERIAIntUtility.LANRERIAConvert.ToString(dr["PartyName"])
                        + "  - Ledger Balance: "
                        + GetFormatedCurrency(dicLedgerBalnaces.ContainsKey(partyID) ? dicLedgerBalnaces[partyID] : 0, out strErrorInfo);
                }
            }

            // Add Pendng Cheques In Hand

            bool bIncludeChequeInHand = LANRERIAIntUtility.LANRERIAConvert.ToBoolean(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.PAR_BILLOUTSTANDINGSUMMARY_INCLUDE_CHEQUEINHAND));
            DataSet dsReceipt = null;

            if (bIncludeChequeInHand)
            {
                // The pending cheques query takes no parameters. A dataset that fails
                // IsNotValidDataSet is treated as having no rows.
                dsReceipt = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPendingChequesInHand,
                                                     m_apiData.db_name, null, true, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return;

                if (LANRERIAValidateData.IsNotValidDataSet(dsReceipt))
                    dsReceipt = null;

                if (dsReceipt != null)
                {
                    foreach (Guid partyId in partyIDs)
                    {
                        // DataTable.Select matches receipts by the party's Guid text, so only
                        // parties already present in the report gain cheque rows.
                        DataRow[] drReceiptDetails = dsReceipt.Tables[0].Select("PartyID = '" + partyId + "'");
                        if (drReceiptDetails != null && drReceiptDetails.Length > 0)
                        {
                            foreach (DataRow drReceipt in drReceiptDetails)
                            {
                                // UpdateColumn sets only columns the table has. Other columns,
                                // including Days and OSAmt, keep the new row's defaults.
                                DataRow drNew = dt.NewRow();
                                UpdateColumn(drNew, "PartyID", partyId);
                                UpdateColumn(drNew, "BillDate", drReceipt["PresentDate"]);
                                UpdateColumn(drNew, "BillNo", drReceipt["VNo"]);
                                UpdateColumn(drNew, "ChequeNo", drReceipt["ChequeNo"]);
                                UpdateColumn(drNew, "PartyGL", drReceipt["GLName"]);
                                UpdateColumn(drNew, "PartyName", drReceipt["PartyName"] + " - " + drReceipt["IDName"] + " - Cheques In Hand");
                                UpdateColumn(drNew, "BillAmount", drReceipt["Amount"]);
                                // Rows are added while looping over partyIDs and the receipt
                                // array, not over dt.Rows, so growing the table doesn't disturb
                                // the loops.
                                dt.Rows.Add(drNew);
                            }
                        }
                    }
                }
            }
            // PDC In Hand

            if (LANRERIAIntUtility.LANRERIAConvert.ToBoolean(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.PAR_BILLOUTSTANDINGSUMMARY_INCLUDE_CHEQUEINHAND)))
            {
                // The same parameter that controls cheques in hand also adds post-dated cheques.
                // These are read as of asOnDate and labelled PDC In Hand, so with the flag on both
                // sets are appended.
                DataSet dsReceiptNew = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPendingPDCNew,
                                                      m_apiData.db_name, new object[] { asOnDate }, true, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return;

                if (!LANRERIAValidateData.IsNotValidDataSet(dsReceiptNew))
                {
                    foreach (Guid partyId in partyIDs)
                    {
                        DataRow[] drReceiptDetails = dsReceiptNew.Tables[0].Select("PartyID = '" + partyId + "'");
                        if (drReceiptDetails != null && drReceiptDetails.Length > 0)
                        {
                            foreach (DataRow drReceipt in drReceiptDetails)
                            {
                                DataRow drNew = dt.NewRow();
                                UpdateColumn(drNew, "PartyID", partyId);
                                UpdateColumn(drNew, "BillDate", drReceipt["PresentDate"]);
                                UpdateColumn(drNew, "BillNo", drReceipt["VNo"]);
                                UpdateColumn(drNew, "ChequeNo", drReceipt["ChequeNo"]);
                                UpdateColumn(drNew, "PartyGL", drReceipt["GLName"]);
                                UpdateColumn(drNew, "PartyName", drReceipt["PartyName"] + " - " + drReceipt["IDName"] + " - PDC In Hand");
                                UpdateColumn(drNew, "BillAmount", drReceipt["Amount"]);
                                dt.Rows.Add(drNew);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Formats a balance as plain text using the company's display setting. With Reverse, -250
        /// becomes 250. With InParantheses, -250 becomes (-250), keeping its minus sign. Otherwise
        /// the value's default ToString text is returned.
        /// </summary>
        private string GetFormatedCurrency(double amount, out string strErrorInfo)
        {
            strErrorInfo = "";
            // If company settings to reverse Debit and Credit
            if ((FCABalanceFigure)LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).Finance.DisplayBalanceWith == FCABalanceFigure.Reverse)
                amount = -amount;
            string strResult = amount.ToString();

            if ((FCABalanceFigure)LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(m_apiData, out strErrorInfo).Finance.DisplayBalanceWith == FCABalanceFigure.InParantheses
                && amount < 0)
            {
                // Negative balances should be completed in paranthesis
                strResult = "(" + strResult + ")";
            }
            return strResult;
        }

        /// <summary>
        /// A missing column is skipped rather than raising an error, so the appended rows fit any
        /// report layout that lacks some of these columns.
        /// </summary>
        private void UpdateColumn(DataRow dr, string columnName, object value)
        {
            if (dr.Table.Columns.Contains(columnName))
                dr[columnName] = value;
        }
        #endregion

        /// <summary>
        /// Gets exclude vtype for stock valuation
        /// </summary>
        /// <returns></returns>
        private string GetExcludeVTypeForValuation(out string strErrorInfo)
        {
            // Builds the comma-separated list used in the NOT IN clause of the stock rate queries.
            // A voucher type is listed only when its document setup marks it for exclusion from
            // stock valuation.
            strErrorInfo = "";
            string strCommaSperatedVTypes = string.Empty;
            // Only these six voucher types can ever be excluded; no other type is checked.
            List<LANRERIAMenuMaster> arrExclude = new List<LANRERIAMenuMaster>(){LANRERIAMenuMaster.Csm_POSInvoice,LANRERIAMenuMaster.Csm_POSReturn, LANRERIAMenuMaster.Stk_DeliveryOrder
        , LANRERIAMenuMaster.Pur_RecieptInvoice,LANRERIAMenuMaster.Pur_PurchaseInvoice, LANRERIAMenuMaster.Pur_ExportOrder};

            foreach (LANRERIAMenuMaster item in arrExclude)
            {
                // Each document setup lookup writes strErrorInfo again, so only the last lookup's
                // error text reaches the caller.
                if (LANRERIAWebServiceStaticData.GetDocumentSetup(m_apiData, item, out strErrorInfo).ExcludeStockInFormThisInStockValuation == LANRERIAYesNo.Yes)
                {
                    // The numeric value is followed by a comma, and the trailing 0 closes the
                    // list. Two excluded types give "x,y,0"; none gives "0".
                    strCommaSperatedVTypes += item.GetHashCode().ToString() + ",";
                }
            }
            strCommaSperatedVTypes += "0";
            return strCommaSperatedVTypes;
        }
    }
}
