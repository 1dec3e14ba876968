/*
 * Supports report generation in three parts. It decides whether a report parameter applies under
 * the company and division setup, totals closing-stock value as on a date, and exports a
 * configured report to a file. The stock total reads closing-stock rows and builds a
 * filter-expression key for each row from the costing setup. For each key it sums the matching
 * closing stock and asks for a valuation rate, caching both so rows that share a key are priced
 * once. The export checks the user's right, builds the report data set, renders it into a grid,
 * pivot or tree control on a Form, writes the file and returns its bytes and path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FCAIntUtility; using LANRERIAIntUtility;
using System.ServiceModel.Activation;
using System.ServiceModel;
using LANRERIAIntUserControl; using LANRERIAIntUserControl.LANRERIAReportCommon;
using System.IO;
using System.Drawing;
using System.Transactions;
using SyreZa;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Printing;
using DevExpress.Data.Parameters;
using System.Windows.Forms;

namespace SyreZa
{
    #region Report Function
    internal static partial class FWReportFunction
    {
        #region Check Array Data
        /// <summary>
        /// IsSetUpAllowed
        /// </summary>
        private static bool IsSetUpAllowed(APIExtendedData apiData, LANRERIADataReportParameterNameEnum parameterName, int MaxItemAttribute, int MaxSubDetailAttribute, LANRERIAMenuMaster menuMaster, out string strErrorInfo)
        {
            // The out parameter starts empty and each setup lookup below overwrites it. A
            // non-empty value after a lookup makes the method answer false, so a setup failure
            // hides the parameter rather than raising an error.
            strErrorInfo = "";
            // The division setup is loaded first and company info second, and either failing stops
            // all further checks.
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return false;
            }

            FCANCompanyInfo companyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return false;
            }

            // The enum member's name is kept as text so the txtItemSubDetail and txtItemAttribute
            // families, whose members end in a number, can be matched by prefix further down.
            string strParameterName = Enum.GetName(typeof(LANRERIADataReportParameterNameEnum), parameterName);
            // At most one branch of this chain applies to a parameter, and each branch hides the
            // parameter when the feature it filters on is off in the setup. A parameter matching
            // none of them falls through to the separate PartialBill and Exice checks and is
            // otherwise allowed.
            if (parameterName == LANRERIADataReportParameterNameEnum.BranchDivision)
            {
                if (!companyInfo.DivisionApplicable)
                {
                    return false;
                }
            }
            else if(parameterName== LANRERIADataReportParameterNameEnum.WHGroup)
            {
                // A warehouse group parameter is offered only when the inventory setup requires
                // warehouse groups.
                if (setup.Inventory.WHGroupRequired != LANRERIAYesNo.Yes)
                {
                    return false;
                }
            }
            else if ((parameterName == LANRERIADataReportParameterNameEnum.Warehouse) || (parameterName == LANRERIADataReportParameterNameEnum.FromAndToGodown))
            {
                // The single warehouse parameter and the from/to godown pair both depend on
                // UseWarehouse.
                if (setup.Inventory.UseWarehouse != LANRERIAYesNo.Yes)
                {
                    return false;
                }
            }
            else if (parameterName == LANRERIADataReportParameterNameEnum.Account)
            {
                // Account is allowed only when InventoryLevel is None, and any other level hides
                // it.
                if ((FCAInventoryLevel)setup.Inventory.InventoryLevel != FCAInventoryLevel.None)
                {
                    return false;
                }
            }
            else if (parameterName == LANRERIADataReportParameterNameEnum.ShowSubStockLocation)
            {
                // This hides the parameter for every level ordered below Division, so the result
                // depends on the numeric order of FCAInventoryLevel.
                if ((FCAInventoryLevel)setup.Inventory.InventoryLevel < FCAInventoryLevel.Division)
                {
                    return false;
                }
            }
            else if (parameterName == LANRERIADataReportParameterNameEnum.ShowLastPrice)
            {
                // Only the Warehouse level hides the last price, and every other level shows it.
                if ((FCAInventoryLevel)setup.Inventory.InventoryLevel == FCAInventoryLevel.Warehouse)
                {
                    return false;
                }
            }
            else if (parameterName == LANRERIADataReportParameterNameEnum.SubUPC)
            {
                // Sub-UPC filtering is offered only when UPCs are in use.
                if (setup.Inventory.UseUPC != LANRERIAYesNo.Yes)
                {
                    return false;
                }
            }
            else if (parameterName == LANRERIADataReportParameterNameEnum.BrandWise)
            {
                // The brand-wise parameter needs brand-wise documents to be switched on.
                if (setup.Inventory.BrandWiseDocument != LANRERIAYesNo.Yes)
                {
                    return false;
                }
            }
            else if (LANRERIAConvert.LeftString(strParameterName, 16) == "txtItemSubDetail")
            {
                // Both prefixes are 16 characters long, so Substring(16) yields the trailing
                // number. For txtItemSubDetail3 it reads 3, and the parameter is hidden when
                // MaxSubDetailAttribute is 2 or less or when sub-detail attributes are set at no
                // level.
                if ((setup.Inventory.SetItemSubDetailAttributeAtLevel == LANRERIAItemPropertyAtLevel.None) || (MaxSubDetailAttribute < LANRERIAConvert.ToInt32(strParameterName.Substring(16))))
                {
                    return false;
                }
            }
            else if (LANRERIAConvert.LeftString(strParameterName, 16) == "txtItemAttribute")
            {
                // For the listed menus, item attribute parameters are shown whatever the setup or
                // MaxItemAttribute. Other menus apply the same level-and-number check used for
                // sub-details.
                switch (menuMaster)
                {
                    case LANRERIAMenuMaster.Bill:
                    case LANRERIAMenuMaster.POS:
                    case LANRERIAMenuMaster.ItemReplacement:
                    case LANRERIAMenuMaster.Adjustment:
                    case LANRERIAMenuMaster.ItemInformation:
                    case LANRERIAMenuMaster.ItemStockQuery:
                        break;
                    default:
                        if ((setup.Inventory.SetItemAttributeAtLevel == LANRERIAItemPropertyAtLevel.None) || (MaxItemAttribute < LANRERIAConvert.ToInt32(strParameterName.Substring(16))))
                        {
                            return false;
                        }
                        break;
                }

            }
            else if (parameterName == (LANRERIADataReportParameterNameEnum.Currency))
            {
                // Currency is offered only when multiple currencies are enabled.
                if (setup.General.MultipleCurrency != (LANRERIAYesNo.Yes))
                {
                    return false;
                }
            }

            // PartialBill and Exice are tested after the chain, not inside it. For Billing the
            // answer comes from the SalesInvoice document setup and for CreditNote from the
            // PurchaseInvoice setup, and either returns at once. For any other menu, PartialBill
            // is allowed.
            if (parameterName == LANRERIADataReportParameterNameEnum.PartialBill)
            {
                if ((menuMaster == LANRERIAMenuMaster.Billing) || (menuMaster == LANRERIAMenuMaster.CreditNote))
                {
                    if (((menuMaster == LANRERIAMenuMaster.Billing) && ((LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.SalesInvoice, out strErrorInfo).PaymentTermsBasedPartialInvoicing == (LANRERIAYesNo.Yes)))) || ((menuMaster == LANRERIAMenuMaster.CreditNote) && ((LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.PurchaseInvoice, out strErrorInfo).PaymentTermsBasedPartialInvoicing) == LANRERIAYesNo.Yes)))
                    {
                        return true;
                    }
                    return false;
                }
            }
            if (parameterName == LANRERIADataReportParameterNameEnum.Exice)
            {
                // The Exice parameter is shown only when setup.Taxation.ExiceApplicable is Yes.
                if (setup.Taxation.ExiceApplicable != LANRERIAYesNo.Yes)
                {
                    return false;
                }
            }

            return true;

        }
        #endregion

        #region Get Stock Valuation
        /// <summary>
        /// GetTotalStockValuation
        /// </summary>
        internal static StockValuationInfo GetTotalStockValuation(APIExtendedData apiData, DateTime dtAsOn, string branchIDs, string warehouseIDs, string itemIDs, string divisionIDs, StockValuationLevelinProfitLoss StockatLevel, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // stockInfo is returned on every path, including failures, so a caller must read
            // strErrorInfo to tell an empty result from an error.
            StockValuationInfo stockInfo = new StockValuationInfo();

            double quantity = 0;
            // The date is written into the SQL text as dd/MM/yyyy and parsed back with style 103,
            // which is the same day-first format. Rows dated on or before dtAsOn are therefore
            // included.
            string strCritein = " And ST.VDate <= convert(datetime,'" + dtAsOn.ToString("dd/MM/yyyy") + "',103)";
            // The same counter (by ref) and the same list go into every CommaSeperatedIDs call, so
            // each call sees the counter as the previous one left it. The one list is then sent as
            // the query's parameters.
            List<string> arParameter = new List<string>();
            int Parameternumber = 0;
            // An empty or whitespace ID string leaves that dimension unfiltered.
            if (!string.IsNullOrWhiteSpace(branchIDs))
            {
                strCritein += " And ST.BranchID IN (" + FCADBQueries.CommaSeperatedIDs(branchIDs, ref Parameternumber, arParameter) + ")";
            }
            if (!string.IsNullOrWhiteSpace(warehouseIDs))
            {
                strCritein += " And ST.GodownID IN (" + FCADBQueries.CommaSeperatedIDs(warehouseIDs, ref Parameternumber, arParameter) + ")";
            }
            if (!string.IsNullOrWhiteSpace(itemIDs))
            {
                strCritein += " And ST.ItemID IN (" + FCADBQueries.CommaSeperatedIDs(itemIDs, ref Parameternumber, arParameter) + ")";
            }
            if (!string.IsNullOrWhiteSpace(divisionIDs))
            {
                strCritein += " And ST.DivisionID IN (" + FCADBQueries.CommaSeperatedIDs(divisionIDs, ref Parameternumber, arParameter) + ")";
            }
            string[] strTableNames;
            // The criteria string is placed into the SelectItemStcok query. The loop below reads
            // BranchID, DivisionID, GodownID, ItemID, SubItemID, UPCID, BrandID and ClosingStock
            // from its rows.
            string strQuery = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectItemStcok, out strTableNames, strCritein);
            // The query runs with the collected parameters, and a reported error returns the
            // still-empty result.
            DataSet dsItemStock = LANRERIAWebDataUtility.GetData(strQuery, apiData.db_name, arParameter.ToArray(), true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return stockInfo;
            }
            double grandTotalStockValue = 0;
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return stockInfo;
            }
            // These data sets stay null unless the valuation method needs them, and each valuation
            // input receives whichever ones were loaded.
            DataSet dsItemRateFromStock = null;
            DataSet dsItemRateMasterBased = null;
            DataSet dsItemTaxMasterBased = null;

            LANRERIAStockValuation StkValuation = setup.Inventory.StockValuationMethod;

            // When the stock query gives no usable data set, the loop is skipped and both totals
            // stay zero.
            if (!LANRERIAValidateData.IsNotValidDataSet(dsItemStock))
            {
                // Stock-based rates are loaded for these five methods. EOQ also loads the
                // master-based purchase rate and tax below, which makes it the only method that
                // gets all three sets.
                if ((StkValuation == LANRERIAStockValuation.EOQ) || (StkValuation == LANRERIAStockValuation.FIFO) || (StkValuation == LANRERIAStockValuation.LIFO) || (StkValuation == LANRERIAStockValuation.SODIOFO) || (StkValuation == LANRERIAStockValuation.LASODIOFO))
                {
                    string strCrit = string.Empty;
                    // Rows with a non-zero RITag, the voucher types from
                    // GetExcludeVTypeForValuation, and godowns flagged SkipForValuation are kept
                    // out of the rate source.
                    strCrit = "And RITag = 0 and Vtype not in (" + LANRERIAWebGetItemInfo.GetExcludeVTypeForValuation(apiData, out strErrorInfo) + ")";
                    strCrit += " And ISNULL(MstGodown.SkipForValuation,0) = 0 ";
                    // The query takes the exclusion criteria and the extra-cost criteria as its
                    // two arguments.
                    dsItemRateFromStock = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectItemRateFromStock, apiData.db_name, new object[] { strCrit, LANRERIAWebGetItemInfo.GetExtraCostCrit(apiData, out strErrorInfo) }, true, out strErrorInfo, true);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return stockInfo;
                    }
                }

                if ((StkValuation == LANRERIAStockValuation.WeightedAvg) || (StkValuation == LANRERIAStockValuation.EOQ))
                {
                    // The master-based purchase rate and tax are both read as at dtAsOn, with an
                    // empty second argument.
                    dsItemRateMasterBased = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPurchaseItemRate, apiData.db_name, new object[] { dtAsOn, "" }, true, out strErrorInfo, true);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return stockInfo;
                    }
                    dsItemTaxMasterBased = LANRERIAWebDataUtility.GetData( FCADBQueries.LANRERIAGetQuerySubType.SelectPurchaseItemTax, apiData.db_name, new object[] { dtAsOn, "" }, true , out strErrorInfo, true );
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return stockInfo;
                    }
                }

                // These caches compute a rate and its balance once per valuation key. Many stock
                // rows can collapse to the same key, for example one item held in several godowns
                // under branch-wise costing, and such rows reach GetItemRateAsPerValuation only
                // once.
                Dictionary<string, double> exactStockValuationRate = new Dictionary<string, double>();
                Dictionary<string, double> exactStockValuationQuantity = new Dictionary<string, double>();
                DateTime dtToday = LANRERIAConvert.DBMinimumDate;

                foreach (DataRow drItem in dsItemStock.Tables[0].Rows)
                {
                    // Each stock row becomes a valuation input carrying its location and item IDs,
                    // priced in the base currency, with no party, as at dtAsOn.
                    FCAItemRateValuationInput valuationInput = new FCAItemRateValuationInput();
                    valuationInput.BranchID = LANRERIAConvert.ToGuid(drItem["BranchID"]);
                    valuationInput.CurrencyID = LANRERIAConvert.ToGuid(setup.General.BaseCurrencyID);
                    valuationInput.DivisionID = LANRERIAConvert.ToGuid(drItem["DivisionID"]);
                    valuationInput.DsItemRateFromStock = dsItemRateFromStock;
                    valuationInput.DsItemRateMasterBased = dsItemRateMasterBased;
                    valuationInput.DsItemTaxMasterBased = dsItemTaxMasterBased;
                    valuationInput.EffectiveFrom = dtAsOn;
                    valuationInput.GodownID = LANRERIAConvert.ToGuid(drItem["GodownID"]);
                    valuationInput.ItemID = LANRERIAConvert.ToGuid(drItem["ItemID"]);
                    valuationInput.PartyID = Guid.Empty;
                    valuationInput.SubItemID = LANRERIAConvert.ToGuid(drItem["SubItemID"]);
                    valuationInput.UPCID = LANRERIAConvert.ToGuid(drItem["UPCID"]);
                    double itemRateAsPerValuation = 0;
                    double itemBalance = 0;
                    // The key is a DataTable filter expression whose columns depend on the costing
                    // level, so it also serves as the filter used to total the balance.
                    string strValuationKey = GetStockValuationKey(apiData, valuationInput, out strErrorInfo);
                    if (exactStockValuationRate.ContainsKey(strValuationKey))
                    {
                        itemRateAsPerValuation = exactStockValuationRate[strValuationKey];
                        itemBalance = exactStockValuationQuantity[strValuationKey];
                    }
                    else
                    {
                        // The balance is the sum of ClosingStock over every stock row that matches
                        // the key, not just this row, and it is handed to the rate lookup as text.
                        itemBalance = FWReportFunction.GetStockValuationBalance(dsItemStock.Tables[0], strValuationKey);
                        exactStockValuationQuantity.Add(strValuationKey, itemBalance);
                        valuationInput.balance = itemBalance.ToString();
                        itemRateAsPerValuation = LANRERIAWebGetItemInfo.GetItemRateAsPerValuation(apiData, valuationInput, out strErrorInfo);
                        // A rate failure returns stockInfo with the groups summed so far, while
                        // Rate and Value are still at their defaults.
                        if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        {
                            return stockInfo;
                        }
                        exactStockValuationRate.Add(strValuationKey, itemRateAsPerValuation);
                    }
                    // The value uses this row's own closing stock, while the rate came from the
                    // balance of the whole key. For example, ClosingStock 4 at a rate of 12.5 adds
                    // 50.
                    double totalStockValue = LANRERIAConvert.ToDouble(drItem["ClosingStock"]) * itemRateAsPerValuation;
                    // quantity totals closing stock over all rows in all groups and is the divisor
                    // for the average rate.
                    quantity += LANRERIAConvert.ToDouble(drItem["ClosingStock"]);
                    string key = string.Empty;
                    // The grouping key is BrandID, BranchID or, for any other level, ItemID, each
                    // taken as Guid text.
                    if (StockatLevel == StockValuationLevelinProfitLoss.Brand)
                    {
                        key = LANRERIAConvert.ToGuid(drItem["BrandID"]).ToString();
                    }
                    else if (StockatLevel == StockValuationLevelinProfitLoss.Branch) {
                        key = LANRERIAConvert.ToGuid(drItem["BranchID"]).ToString();
                    }
                    else
                    {
                        key = LANRERIAConvert.ToGuid(drItem["ItemID"]).ToString();
                    }
                    // A group is created at zero the first time its key appears and then adds up
                    // the value of every row that maps to it.
                    if (!stockInfo.dicStockValuation.ContainsKey(key))
                    {
                        stockInfo.dicStockValuation.Add(key, 0);
                    }
                    stockInfo.dicStockValuation[key]+=totalStockValue;
                    grandTotalStockValue += totalStockValue;
                }
            }
            // Rate is the quantity-weighted average: rows of 10 at 5 and 30 at 7 give 260 / 40 =
            // 6.5. With no rows both totals are zero, and the double division gives NaN.
            stockInfo.Rate = grandTotalStockValue/ quantity;
            stockInfo.Value = grandTotalStockValue;
            return stockInfo;
        }
        #endregion
        #region StockValuation
        /// <summary>
        /// Builds a DataTable.Select filter naming the item and, depending on
        /// StockCostingLocationLevel, its division, branch and godown, plus an optional sub-item or
        /// UPC clause. The same string is the cache key in GetTotalStockValuation and the filter in
        /// GetStockValuationBalance. An empty string is returned when either setup lookup fails.
        /// </summary>
        internal static string GetStockValuationKey(APIExtendedData apiData, FCAItemRateValuationInput itemRateValuationInput, out string strErrorInfo)
        {
            strErrorInfo = "";
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return "";
            }
            FCANCompanyInfo CompanySetup = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return "";
            }
            FCANCompanyDivisionSetup.InventorySetup invtSetup = setup.Inventory;
            string strKey = string.Empty;
            // Every key starts with the item, so rows of different items never share a rate or a
            // balance.
            strKey += " ItemID = '" + itemRateValuationInput.ItemID + "'";
            // Consolidate adds the division only when divisions apply, giving for example ItemID =
            // 'a' And DivisionID = 'd'. Otherwise costing is per item across all locations.
            if ((FCAConsolidationLevel)invtSetup.StockCostingLocationLevel == FCAConsolidationLevel.Consolidate)
            {
                if (CompanySetup.DivisionApplicable)
                {
                    strKey += " And DivisionID = '" + itemRateValuationInput.DivisionID + "'";
                }
            }
            else if ((FCAConsolidationLevel)invtSetup.StockCostingLocationLevel == FCAConsolidationLevel.Branchwise)
            {
                // Branchwise narrows the key to division and branch and leaves the godown out.
                strKey += " And DivisionID = '" + itemRateValuationInput.DivisionID + "'";
                strKey += " And BranchID = '" + itemRateValuationInput.BranchID + "'";
            }
            else if ((FCAConsolidationLevel)invtSetup.StockCostingLocationLevel == FCAConsolidationLevel.Warehousewise)
            {
                // Warehousewise adds the godown only when warehouses are in use. Without them the
                // key stays at item level, not branch level.
                if (setup.Inventory.UseWarehouse == LANRERIAYesNo.Yes)
                {
                    strKey += " And DivisionID = '" + itemRateValuationInput.DivisionID + "'";
                    strKey += " And BranchID = '" + itemRateValuationInput.BranchID + "'";
                    strKey += " And GodownID = '" + itemRateValuationInput.GodownID + "'";
                }
            }
            // A sub-item or UPC clause is added only when that level is chosen and the row's ID is
            // not Guid.Empty. A row with an empty SubItemID therefore gets a key that also matches
            // the item's sub-item rows when the balance is totalled.
            if ((invtSetup.InwardRateItemLevel == LANRERIARateItemLevelOn.SubItem) && (itemRateValuationInput.SubItemID != Guid.Empty))
            {
                strKey += " And SubItemID = '" + itemRateValuationInput.SubItemID + "'";
            }
            else if ((invtSetup.InwardRateItemLevel == LANRERIARateItemLevelOn.SubUPC) && (itemRateValuationInput.UPCID != Guid.Empty))
            {
                strKey += " And UPCID = '" + itemRateValuationInput.UPCID + "'";
            }
            return strKey;
        }
        /// <summary>
        /// Sums ClosingStock over the rows the filter matches, so matching rows of 5 and 3 give 8.
        /// A null table or no match gives 0.
        /// </summary>
        internal static double GetStockValuationBalance(DataTable dtStock, string crit)
        {
            if (dtStock == null)
            {
                return 0;
            }
            DataRow[] drs = dtStock.Select(crit);
            if ((drs == null) || (drs.Length == 0))
            {
                return 0;
            }
            double quantity = 0;
            foreach (DataRow drs_item in drs)
            {
                quantity += LANRERIAConvert.ToDouble(drs_item["ClosingStock"]);
            }
            return quantity;
        }
        #endregion
        #region Export Item Data Report

        /// <summary>
        /// Renders a configured report into a file of the requested type and returns its bytes.
        /// step is updated before each stage, so a caught exception's message shows how far the
        /// export got.
        /// </summary>
        internal static LANRERIAServiceRetObject ExportReport(APIExtendedData apiData, LANRERIAWebReportExportInfo info)
        {
            // This object holds the text Error by default. Every exit returns a new object except
            // the success path, which fills in and returns this one.
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            string strErrorInfo = "";
            double step = 1;
            Form frmReport = null;
            try
            {
                //Check Permission
                if ((info.fileType == LANRERIAFileTypes.HTML) || (info.fileType == LANRERIAFileTypes.PDF) || (info.fileType == LANRERIAFileTypes.COMPACTHTML))
                {
                    // HTML, PDF and COMPACTHTML need the Export right and Print needs the Print
                    // right. Other file types get no permission check here.
                    if (!LANRERIAWebGenericUtility.CheckPermission(apiData, info.MenuMaster, LANRERIARightTypeMaster.Export))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.None, LANRERIAResourceUtility.GetStringValue("MsgUserHasNoPermissionToExportThisReport"));
                    }
                }
                else if (info.fileType == LANRERIAFileTypes.Print)
                {
                    if (!LANRERIAWebGenericUtility.CheckPermission(apiData, info.MenuMaster, LANRERIARightTypeMaster.Print))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.None, LANRERIAResourceUtility.GetStringValue("MsgUserHasNoPermissionToPrintThisReport"));
                    }
                }
                step = 2;
                string ext = GetFileExtension(info.fileType);
                // The file name is the menu, a timestamp and the extension, where hh is the
                // 12-hour hour with no AM/PM marker. A file type with no extension leaves the path
                // empty.
                string filePath = (LANRERIAResourceUtility.GetPath(LANRERIAPath.InternalFolder)) + "\\" + info.MenuMaster + "_" + (DateTime.Now.ToString("yyyy_MM_dd_hh_mm_ss")) + ext;
                if (string.IsNullOrWhiteSpace(ext))
                {
                    filePath = string.Empty;
                }
                int intTimeToken = 0;
                string strColumnHeading;
                string strReportHeadingDetail = "";
                string strFilterString;
                string strTokenString;
                string strErrorMsgInReport = "";

                step = 3;
                // Filter defaults are applied before the report is resolved, because the data set
                // is generated from this filter.
                info.Filter.SetDefault();
                // An empty ReportID falls back to the menu's default report, which is written back
                // into info so later lookups use it.
                if (LANRERIAConvert.ToGuid(info.ReportID) == Guid.Empty)
                {
                    info.ReportID = GetDefaultReportID(apiData, info.MenuMaster, out strErrorInfo).ToString();
                }

                LANRERIAWebReportConfigInfo reportConfig = LANRERIAWebServiceStaticData.GetReportConfiguration(apiData, info.MenuMaster, LANRERIAConvert.ToGuid(info.ReportID), out strErrorInfo);
                FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
                if (!String.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.None, strErrorInfo);
                }
                step = 4;
                {
                    // Builds the report data together with the column heading, filter text and
                    // token text that become the print headings. intTimeToken starts at 0.
                    DataSet dsVoiceWise = GenerateDataSetForDataReport(apiData, info.MenuMaster, LANRERIAConvert.ToGuid(info.ReportID), info.Filter, ref intTimeToken, out strColumnHeading, out strFilterString, out strTokenString, out strErrorInfo, strErrorMsgInReport);
                    if (!String.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.None, strErrorInfo);
                    }
                    step = 5;
                    LANRERIAReportPrintDetails printInfo = SetReportPrintDetail(apiData, info.Filter, out strErrorInfo);
                    printInfo.HeadingLine1 = strColumnHeading;
                    printInfo.HeadingLine2 = strReportHeadingDetail;
                    printInfo.HeadingLine3 = strFilterString;
                    printInfo.HeadingLine4 = strTokenString;
                    MemoryStream stream = null;

                    // An empty ViewID falls back to the report's default view. When that view's
                    // stored layout has bytes, it reaches the control as a stream; otherwise
                    // stream stays null.
                    if (LANRERIAConvert.ToGuid(info.ViewID) == Guid.Empty)
                    {
                        info.ViewID = GetDefaultReportViewID(apiData, LANRERIAConvert.ToGuid(info.ReportID), out strErrorInfo).ToString();
                    }
                    //Check if view is having template
                    bool blnTemplateEnabled = false;
                    byte[] arrByteLayout = FWReportFunction.GetReportViewLayout(apiData, info.ViewID, out blnTemplateEnabled, out strErrorInfo);
                    if ((arrByteLayout != null) && (arrByteLayout.Length > 0))
                    {
                        //define memory stream object using byte array
                        stream = new MemoryStream(arrByteLayout);
                    }
                    step = 6.0500;
                    // Column settings come from the report configuration's ColumnDetail as a
                    // dictionary keyed by string.
                    Dictionary<string, LANRERIAReportColumnConfiguration> dicColumnConfiguration = LANRERIAConvert.ToFCAReportColumnConfiguration(reportConfig.ColumnDetail);
                    step = 6.051;
                    string fmt = string.Empty;
                    // Menus flagged for DDMMYYYY use the SQL date format with slashes, and all
                    // others use the company's report date format and separator.
                    if (LANRERIAConvert.IsDateMaskFormatInDDMMYYYY(info.MenuMaster))
                    {
                        step = 6.052;
                        fmt = LANRERIAConvert.GetDateMaskFormat(FCADateTimeType.SqlFormat, FCADateMaskSeperator.Slash);
                    }
                    else
                    {
                        step = 6.053;
                        fmt = LANRERIAConvert.GetDateMaskFormat(setup.General.ReportDateFormat, setup.General.DateSeparator);
                    }
                    object oPlaceHolderEx = null;
                    step = 6.054;
                    // A plain Form gives the report control a parent while it is built and
                    // exported.
                    frmReport = new Form();
                    step = 6.055;
                    // The three DevExpress grid types share one path, while pivot and tree views
                    // each have their own. Any other view type leaves oPlaceHolderEx null for the
                    // export call.
                    if ((reportConfig.Basic.ViewClientType == LANRERIADataReportViewClientType.DevExpressView) || (reportConfig.Basic.ViewClientType == LANRERIADataReportViewClientType.DevExpressViewEx) || (reportConfig.Basic.ViewClientType == LANRERIADataReportViewClientType.DevExpressNewView))
                    {
                        step = 6.1000;
                        string errorInfo = "";
                        LANRERIAReportGridView ucReportGridView = LANRERIAUserControlUtility.CreateGridviewObjectForReport(reportConfig.Basic.ViewClientType, out errorInfo);
                        if (!string.IsNullOrWhiteSpace(errorInfo))
                        {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.None, errorInfo);
                        }
                        frmReport.Controls.Add(ucReportGridView);
                        step = 6.2000;
                        // The grid is bound to the first table and its columns are populated
                        // before GenerateReportLANRERIA applies the column configuration and the
                        // saved layout.
                        ucReportGridView.GridControl.DataSource = dsVoiceWise;
                        ucReportGridView.GridControl.DataMember = dsVoiceWise.Tables[0].TableName;
                        ucReportGridView.GridControl.MainView.PopulateColumns();
                        Dictionary<CustomizingParameters, object> customizingparameters = new Dictionary<CustomizingParameters, object>();
                        step = 6.3000;
                        // Ageing buckets are passed only when the filter carries them.
                        if (info.Filter.AgeingList != null)
                        {
                            customizingparameters.Add(CustomizingParameters.AgeingList, info.Filter.AgeingList);
                        }
                        step = 6.4000;
                        ucReportGridView.GenerateReportLANRERIA(info.MenuMaster, info.Filter.ViewClientType, dsVoiceWise, dicColumnConfiguration, setup.Finance.DisplayBalanceWith, fmt, LANRERIAConvert.GetTimeMaskFormat(setup.General.TimeFormat), stream, customizingparameters);
                        step = 6.5000;
                        DevExpress.XtraGrid.Views.Grid.GridView grdView = ucReportGridView.GridView as DevExpress.XtraGrid.Views.Grid.GridView;
                        // Missing font settings default to Segoe UI at 8.25 points and are written
                        // back into info. The same font is then applied to the header, group row,
                        // row, group footer and footer print areas.
                        if (String.IsNullOrWhiteSpace(info.FontName))
                        {
                            info.FontName = "Segoe UI";
                        }
                        if (info.FonSize == 0)
                        {
                            info.FonSize = 8.25;
                        }
                        grdView.AppearancePrint.HeaderPanel.Font = new System.Drawing.Font(info.FontName, (float)info.FonSize);
                        grdView.AppearancePrint.HeaderPanel.Options.UseFont = true;
                        grdView.AppearancePrint.GroupRow.Font = new System.Drawing.Font(info.FontName, (float)info.FonSize);
                        grdView.AppearancePrint.GroupRow.Options.UseFont = true;
                        grdView.AppearancePrint.Row.Font = new System.Drawing.Font(info.FontName, (float)info.FonSize);
                        grdView.AppearancePrint.Row.Options.UseFont = true;
                        grdView.AppearancePrint.GroupFooter.Font = new System.Drawing.Font(info.FontName, (float)info.FonSize);
                        grdView.AppearancePrint.GroupFooter.Options.UseFont = true;
                        grdView.AppearancePrint.FooterPanel.Font = new System.Drawing.Font(info.FontName, (float)info.FonSize);
                        grdView.AppearancePrint.FooterPanel.Options.UseFont = true;
                        grdView.OptionsPrint.UsePrintStyles = true;
                        step = 6.6000;
                        // Running balances are calculated in Manual mode only after the grid has
                        // been laid out and styled.
                        ucReportGridView.CalculateRunningBalance(LANRERIADataReportRunningBalanceCalcMode.Manual);
                        ucReportGridView.ResetGroupAndSortColumnForRunningBalance();
                        step = 6.7000;
                        oPlaceHolderEx = ucReportGridView;
                    }
                    else if ((reportConfig.Basic.ViewClientType == LANRERIADataReportViewClientType.DevExpressPivot))
                    {
                        LANRERIAReportPivotChart ucReportPivotChart = LANRERIAUserControlUtility.CreatePivotviewObjectForReport();
                        frmReport.Controls.Add(ucReportPivotChart);
                        // Pivot headers are printed on every page.
                        ucReportPivotChart.PivotGridControl.OptionsPrint.PrintHeadersOnEveryPage = true;
                        ucReportPivotChart.GenerateReportLANRERIA(info.MenuMaster, dsVoiceWise, dicColumnConfiguration, setup.Finance.DisplayBalanceWith, fmt, LANRERIAConvert.GetTimeMaskFormat(setup.General.TimeFormat), stream);
                        oPlaceHolderEx = ucReportPivotChart;
                    }
                    else if ((reportConfig.Basic.ViewClientType == LANRERIADataReportViewClientType.ITreeView))
                    {
                        LANRERIAReportTreeView ucReportTreeView = LANRERIAUserControlUtility.CreateTreeviewObjectForReport();
                        frmReport.Controls.Add(ucReportTreeView);
                        // The tree list prints without print styles, unlike the grid path, and it
                        // is the only view that receives the filter.
                        ucReportTreeView.TreeList.OptionsPrint.UsePrintStyles = false;
                        ucReportTreeView.GenerateReportLANRERIA(info.MenuMaster, dsVoiceWise, dicColumnConfiguration, setup.Finance.DisplayBalanceWith, fmt, LANRERIAConvert.GetTimeMaskFormat(setup.General.TimeFormat), stream, info.Filter, null);
                        oPlaceHolderEx = ucReportTreeView;
                    }
                    step = 7;
                    FCAReportCommon objFCAReportCommon = new FCAReportCommon();
                    // ExportToFile writes to filePath. On success the file is read back into bytes
                    // and the path is returned in JsonDataTable.
                    if (objFCAReportCommon.ExportToFile(info.fileType, printInfo, oPlaceHolderEx, null, filePath))
                    {
                        step = 8;
                        bool ActualFileExist = false;
                        retObject.DocumentFile = LANRERIAConvert.FileToByteArray(filePath, 0, out ActualFileExist);
                        retObject.JsonDataTable = filePath;
                        step = 9;
                        // JsonDataTableExtn flags whether the data set held usable data: 1 if so,
                        // otherwise 0.
                        if (!LANRERIAValidateData.IsNotValidDataSet(dsVoiceWise)) { retObject.JsonDataTableExtn = "1"; }
                        else { retObject.JsonDataTableExtn = "0"; }

                        return LANRERIAWebGenericFunction.ReturnOK(retObject);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are returned with LANRERIAServiceError.None and the step number in the
                // message, not rethrown.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Exception in ExportReport (" + step + "): " + ex.Message);
            }
            finally
            {
                // The hidden form is disposed with the report control on it, whichever way the export ends.
                if (frmReport != null) frmReport.Dispose();
            }
            // This is reached only when ExportToFile returns false, and it reports GenericFail
            // with an empty message.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.GenericFail, "");
        }
        #endregion
    }
    #endregion
}
