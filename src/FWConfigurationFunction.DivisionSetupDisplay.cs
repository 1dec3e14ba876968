/*
 * Builds the company division setup object for the caller's division. It reads the stored setup
 * rows for the division. If there are none, it fills a fixed set of defaults. Otherwise it first
 * reads the state of the user's branch, then maps each row's Subtype and LANRERIAValue onto one
 * property, running extra lookups for the base currency and for the mail and SMS servers. In both
 * paths the division's lock periods are loaded last. Any query error or thrown exception makes the
 * method return null. EscapeSqlLiteral doubles quotes in text spliced into the built SQL.
 */
using System;
using System.IO.Ports;
using System.Linq;
using LANRERIAIntUtility;
using static LANRERIAIntUtility.FCANCompanyDivisionSetup;
using MySql.Data.MySqlClient;
using System.Data;
namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        #region Load CompanyDivisionSetup
        // load company division setup
        /// <summary>
        /// Function to load the company division setup of the requested division from database.
        /// If no setup is saved, default values are returned.
        /// </summary>
        /// <param name="apiData">common data from client side which used in function like user id and division id</param>
        /// <param name="strErrorInfo">error information</param>
        /// <returns>Return FCANCompanyDivisionSetup instance, or null on error</returns>
        internal static FCANCompanyDivisionSetup Display_CompanyDivisionSetup(APIExtendedData apiData, out string strErrorInfo)
        {
            /* declaration part*/
            strErrorInfo = string.Empty;

            // The whole body is guarded, so any thrown exception, for example from a failed
            // conversion inside a case, gives null rather than reaching the caller.
            try
            {
                // One instance is filled by whichever path runs. It is returned only after the
                // lock periods load, so a caller never gets a half-built setup together with blank
                // error text from a failed step.
                FCANCompanyDivisionSetup CompanyDivisionSetup = new FCANCompanyDivisionSetup();
                //First Check Client Setup is created or not
                DataSet dsCompanyDivisionSetup = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectCompanySetup, apiData.db_name, new object[] { " And Type = 100 And DivisionID = '" + EscapeSqlLiteral(apiData.division_id) + "' ", "" }, false, out strErrorInfo, true);
                // If the setup query reports an error, the method returns null at once, so no
                // defaults and no lock periods are produced.
                if (string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    //Create default setup if no company setup is created from registration process
                    if (LANRERIAValidateData.IsNotValidDataSet(dsCompanyDivisionSetup))
                    {
                        // With no stored rows, each section is filled with fixed values. Most
                        // flags are No, most text fields are empty and numeric limits are 0.
                        // Showing user details with documents is the exception and starts at Yes.
                        CompanyDivisionSetup.General.DisplayUserDetailWithDocument = LANRERIAYesNo.Yes;
                        CompanyDivisionSetup.General.ManageDocumentHistory = LANRERIAManageDocumentHistory.No;
                        CompanyDivisionSetup.General.MultiLanguageApplicable = LANRERIAYesNo.No;
                        // The default business vertical is Distribution and no customization is
                        // selected.
                        CompanyDivisionSetup.General.BusinessVertical = LANRERIABusinessVertical.Distribution;
                        CompanyDivisionSetup.General.CustomizationFor = LANRERIACustomizationFor.None;
                        // Base currency ID and name are both empty in this path, and no currency
                        // lookup runs. In the loaded path the name comes from a currency query.
                        CompanyDivisionSetup.General.BaseCurrencyID = string.Empty;
                        CompanyDivisionSetup.General.BaseCurrencyName = string.Empty;
                        // BranchCount is 0 here. In the loaded path it comes from the first stored
                        // setup row.
                        CompanyDivisionSetup.General.BranchCount = 0;
                        CompanyDivisionSetup.General.MultipleCurrency = LANRERIAYesNo.No;
                        CompanyDivisionSetup.General.ConsolidationCurrency = "";
                        // Time uses the HHMMSS24 member, report dates use DisplayDate, and dates
                        // are separated with the Hash member by default.
                        CompanyDivisionSetup.General.TimeFormat = LANRERIATimeFormat.HHMMSS24;
                        CompanyDivisionSetup.General.ReportDateFormat = LANRERIADateTimeType.DisplayDate;
                        CompanyDivisionSetup.General.DateSeparator = LANRERIADateMaskSeperator.Hash;
                        CompanyDivisionSetup.General.UseNegativeAmountForReverseEntry = LANRERIAYesNo.No;
                        CompanyDivisionSetup.General.SeperateDBForLog = LANRERIAYesNo.No;
                        CompanyDivisionSetup.General.ApplyPartyTypeWiseUserRight = LANRERIAYesNo.No;
                        CompanyDivisionSetup.General.ManageSystemPerformanceLog = LANRERIAYesNo.No;
                        
                        // Expense and revenue budgets both start at No, and unauthorized
                        // financials are not posted by default.
                        CompanyDivisionSetup.Finance.ManageExpenseBudget = LANRERIABudgetConfiguration.No;
                        CompanyDivisionSetup.Finance.ManageRevenueBudget = LANRERIABudgetConfiguration.No;
                        CompanyDivisionSetup.Finance.PostUnAuthorizedFinancial = LANRERIAYesNo.No;
                        // Party credit days checking and advance control through orders both
                        // default to None.
                        CompanyDivisionSetup.Finance.PartyCreditDaysCheckingBasedOn = LANRERIAPartyCreditDaysCheckingBasedOn.None;
                        CompanyDivisionSetup.Finance.UseBankReceiptPaymentAsJournal = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Finance.PartyAdvanceControlThroughOrder = LANRERIAPartyAdvanceControlThroughOrder.None;
                        CompanyDivisionSetup.Finance.ManagePartyReconciliation = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Finance.UseLCForCustomer = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Finance.UseLCForVendor = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Finance.TemplateBasedDiscountStructureInSales = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Finance.TCSTaxApplicable = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Finance.TDSApplicable = LANRERIAYesNo.No;
                        // TDS rounding defaults to TwoDigits, while the POS markup rate rounding
                        // further down defaults to None.
                        CompanyDivisionSetup.Finance.TDSRoundOff = LANRERIARoundOFF.TwoDigits;
                        CompanyDivisionSetup.Finance.PostFinancialsForInventory = LANRERIAYesNo.No;
                        // Extra purchase costs are allocated by CostValue by default.
                        CompanyDivisionSetup.Finance.PurchaseExtraCostAllocationMethod = LANRERIAPurchaseExtraCostAllocationMethod.CostValue;
                        // Bill-wise outstanding defaults to NoMaintained. Its level is still set
                        // to NetOutstanding, and balances are shown as AbsoluteValue.
                        CompanyDivisionSetup.Finance.BillWiseOutstanding = LANRERIADocWiseOutstanding.NoMaintained;
                        CompanyDivisionSetup.Finance.BillsOSAllowNegativeAdjustment = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Finance.BillWiseOutstandingAt = LANRERIAPartyWiseOutstanding.NetOutstanding;
                        CompanyDivisionSetup.Finance.DisplayBalanceWith = LANRERIABalanceFigure.AbsoluteValue;
                        // MaxCashPayment starts at 0. In the loaded path the stored text is parsed
                        // as a double.
                        CompanyDivisionSetup.Finance.MaxCashPayment = 0;
                        CompanyDivisionSetup.Finance.CashDiscountOnBill = LANRERIACashDiscountOnBill.No;
                        // Bank reconciliation defaults to the Bank option.
                        CompanyDivisionSetup.Finance.BankReconciallationOption = LANRERIABankReconciallationOption.Bank;

                        // Document defaults are mostly No. VehicleGateEntry and
                        // AllowSameSeriesInMultipleDocument get no value in this path, so they
                        // keep the new object's starting value.
                        CompanyDivisionSetup.Documents.SalesTeamReportingRequired = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Documents.UseRollingMillProduction = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Documents.SecondarySalesRegistration = LANRERIASecondarySaleRegistration.No;
                        CompanyDivisionSetup.Documents.UseWarrantySystem = LANRERIAYesNo.No;
                        // Incoming quality checks are based on BatchNo by default.
                        CompanyDivisionSetup.Documents.IQCBasedOn = FCAIQCBasedOn.BatchNo;
                        CompanyDivisionSetup.Documents.ManageSecondarySales = LANRERIAYesNo.No;

                        // The tax-code mapping bases, AdditionalTaxRateComponent and the
                        // finance-level reduce-rate-by-tax settings are not assigned in this path.
                        // Those come only from stored rows.
                        CompanyDivisionSetup.Taxation.SurchargeApplicable = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Taxation.ReduceRateByExciseRateInSales = LANRERIAReduceRate.No;
                        CompanyDivisionSetup.Taxation.ExiceApplicable = LANRERIAYesNo.No;
                        // Excise is off, but its type is still preset to State and its item-wise
                        // movement to None.
                        CompanyDivisionSetup.Taxation.ExiceType = LANRERIAExciseType.State;
                        CompanyDivisionSetup.Taxation.ExiceItemWise = LANRERIADocMovement.None;
                        CompanyDivisionSetup.Taxation.ServiceTaxApplicable = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Taxation.ReduceRateByExciseRateInPurchase = LANRERIAReduceRate.No;
                        // Both cess components default to 0, the same plain integer form the
                        // loaded path reads.
                        CompanyDivisionSetup.Taxation.SwachBharatCessComponent = 0;
                        CompanyDivisionSetup.Taxation.KrishiVikasCessComponent = 0;
                        CompanyDivisionSetup.Taxation.DefaultGLDivisionWise = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Taxation.GSTEffectiveFrom = "";

                        // Of the item property levels, only sub-detail attributes get a default
                        // here, at Company level. Extra field, attribute and multi-detail
                        // attribute levels are not assigned in this path.
                        CompanyDivisionSetup.Inventory.SetItemSubDetailAttributeAtLevel = LANRERIAItemPropertyAtLevel.Company;
                        // Inventory is tracked at Location level by default.
                        CompanyDivisionSetup.Inventory.InventoryLevel = LANRERIAInventoryLevel.Location;
                        // The default lookup priority holds only ItemCode. This relies on the list
                        // already existing on a new FCANCompanyDivisionSetup.
                        CompanyDivisionSetup.Inventory.LookupPriority.Add(LANRERIALookupPriority.ItemCode);
                        CompanyDivisionSetup.Inventory.UseUPC = LANRERIAYesNo.No;
                        // Stock costing and stock balance checking both consolidate at Company
                        // level, and balance checking works per ItemCode.
                        CompanyDivisionSetup.Inventory.StockCostingLocationLevel = LANRERIAConsolidationLevel.Company;
                        CompanyDivisionSetup.Inventory.StockBalanceCheckingLocationLevel = LANRERIAConsolidationLevel.Company;
                        CompanyDivisionSetup.Inventory.StockBalanceCheckingItemLevel = LANRERIAStockCheckingItemLevel.ItemCode;
                        // The inventory, COGS, service inward, service outward, sales and purchase
                        // GL accounts all default to Inventory-based mapping.
                        CompanyDivisionSetup.Inventory.InventoryGLAccountsBy = LANRERIALedgerMappingBasedOn.Inventory;
                        CompanyDivisionSetup.Inventory.COGsGLAccountsBy = LANRERIALedgerMappingBasedOn.Inventory;
                        CompanyDivisionSetup.Inventory.ServiceInwardGLAccountsBy = LANRERIALedgerMappingBasedOn.Inventory;
                        CompanyDivisionSetup.Inventory.ServiceOutwardGLAccountsBy = LANRERIALedgerMappingBasedOn.Inventory;
                        // Service inward and outward types both default to SubType.
                        CompanyDivisionSetup.Inventory.ServiceInwardType = LANRERIAServiceInOutTypeOnSetup.SubType;
                        CompanyDivisionSetup.Inventory.ServiceOutwardType = LANRERIAServiceInOutTypeOnSetup.SubType;
                        CompanyDivisionSetup.Inventory.SalesGLAccountsBy = LANRERIALedgerMappingBasedOn.Inventory;
                        CompanyDivisionSetup.Inventory.PurchaseGLAccountsBy = LANRERIALedgerMappingBasedOn.Inventory;
                        // Minimum reorder is set per Location for places and per Brand for items.
                        CompanyDivisionSetup.Inventory.MinimunReorderLocationLevel = LANRERIAMinimumReOrderLevel.Location;
                        CompanyDivisionSetup.Inventory.MinimunReorderItemLevel = LANRERIAMinimumReOrderItemLevel.Brand;
                        // Inward and outward rates are both kept per Item by default.
                        CompanyDivisionSetup.Inventory.InwardRateItemLevel = LANRERIARateItemLevelOn.Item;
                        CompanyDivisionSetup.Inventory.OutwardRateItemLevel = LANRERIARateItemLevelOn.Item;
                        CompanyDivisionSetup.Inventory.UseMultiDetailAsSerialNumber = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Inventory.BrandWiseDocument = LANRERIAYesNo.No;
                        // ItemBalanceString starts empty and LookupLength at 0.
                        // ItemBalanceDisplayConfig gets no entries in this path.
                        CompanyDivisionSetup.Inventory.ItemBalanceString = string.Empty;
                        CompanyDivisionSetup.Inventory.LookupLength = 0;
                        CompanyDivisionSetup.Inventory.PostUnAuthorizedStockTransaction = LANRERIAYesNo.No;
                        // Chronology in serial or IMEI issue defaults to Manual.
                        CompanyDivisionSetup.Inventory.ManageChronologyInSerialIMEIIssue = LANRERIAChronologyInBatchIssue.Manual;
                        // Stock valuation defaults to Consumption, and pack quantities are
                        // converted Pack2Stock.
                        CompanyDivisionSetup.Inventory.StockValuationMethod = LANRERIAStockValuation.Consumption;
                        CompanyDivisionSetup.Inventory.PackVsStockConversion = LANRERIAQuantityConversion.Pack2Stock;
                        // Item rates default to OneDigitAfterPoint.
                        CompanyDivisionSetup.Inventory.ItemRateDecimal = LANRERIAItemRateDecimal.OneDigitAfterPoint;
                        CompanyDivisionSetup.Inventory.WHGroupRequired = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Inventory.CustomerItemGroupBrandBinding = LANRERIACustomerItemGroupBrandBinding.No;
                        CompanyDivisionSetup.Inventory.UseWarehouse = LANRERIAYesNo.No;
                        // The barcode suffix and transporter rate attributes start empty, and
                        // transporter rates are based on BilledQuantity.
                        CompanyDivisionSetup.Inventory.BarcodeDefaultSuffixCharacter = string.Empty;
                        CompanyDivisionSetup.Inventory.TransporterRateAttributes = string.Empty;
                        CompanyDivisionSetup.Inventory.TransporterRateQty = LANRERIATransportationQtyBasedOn.BilledQuantity;
                        // Batch-wise inventory is off and its manufacturing or expiry date format
                        // is None.
                        CompanyDivisionSetup.Inventory.BatchwiseInventory = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Inventory.BatchMfgExpDateFormat = LANRERIABatchMfgExpDateFormat.None;

                        
                        // Plant capacity per day is based on Production. Bin QC is off, and
                        // quality parameters are set at Company level.
                        CompanyDivisionSetup.Production.PlantCapacityPerDayBasedOn = LANRERIAPlantCapacityPerDayBasedOn.Production;
                        CompanyDivisionSetup.Production.UseBinQC = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Production.QualityParameterBasedOn = LANRERIAItemPropertyAtLevel.Company;
                        
                        // Carton-wise issue detail, KNP and layer cards are off by default.
                        CompanyDivisionSetup.Garment.CartonWiseIssueDetail = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Garment.UseKNP = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Garment.UseLayerCard = LANRERIAYesNo.No;
                        // BuyerOrderBasedStock defaults to Yes here. A blank stored value for the
                        // same key also maps to Yes, so both paths give the same result.
                        CompanyDivisionSetup.Garment.BuyerOrderBasedStock = LANRERIAYesNo.Yes;
                        // Multi-detail UPC generation and component-level style detail are off by
                        // default.
                        CompanyDivisionSetup.Garment.GenerateMultiDetailUPC = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Garment.StyleDetailAtComponentLevel = LANRERIAYesNo.No;

                        
                        // POS order booking is off. POSMarkup gets no value in this path.
                        CompanyDivisionSetup.POS.POSOrderBooking = LANRERIAYesNo.No;
                        CompanyDivisionSetup.POS.MarkupRateRoundOff = LANRERIARoundOFF.None;
                        // The default POS party lookup priority holds only TaxDetailCode.
                        CompanyDivisionSetup.POS.POSPartyLookupPriority.Add(LANRERIAPartyLookupPriority.TaxDetailCode);

                        
                        // IssueSFGOnPackagingLine defaults to Yes. Most other flags in this block
                        // default to No.
                        CompanyDivisionSetup.MobileProduction.IssueSFGOnPackagingLine = LANRERIAYesNo.Yes;
                        // Kit-based material handling is off, and active order checking is skipped
                        // on None.
                        CompanyDivisionSetup.MobileProduction.KitBasedMaterialHandling = LANRERIAYesNo.No;
                        CompanyDivisionSetup.MobileProduction.SkipActiveOrderCheckingOn = LANRERIASkipActiveOrderCheckingOn.None;
                        // Integration flags start at No, URLs, user names, passwords and keys
                        // start as empty strings, and the tracking timer starts at 0. The payment
                        // integration fields read in the loaded path get no defaults here.
                        CompanyDivisionSetup.Integration.UpdateSalesInAlignBooks = LANRERIAYesNo.No;
                        CompanyDivisionSetup.Integration.BajajFinanceSecuritykey = string.Empty;
                        CompanyDivisionSetup.Integration.WebServiceURL = string.Empty;
                        CompanyDivisionSetup.Integration.WhatsAppURL = string.Empty;
                        CompanyDivisionSetup.Integration.WhatsAppUserName = string.Empty;
                        CompanyDivisionSetup.Integration.WhatsAppPassword = string.Empty;
                        CompanyDivisionSetup.Integration.google_api_key = string.Empty;
                        CompanyDivisionSetup.Integration.google_api_key_attendance = string.Empty;
                        CompanyDivisionSetup.Integration.tracking_timer = 0;
                        // The nested integration block starts with empty texts and ItemCode as its
                        // item level. Its EnterpriseID, CompanyID and UserID are not assigned in
                        // this path.
                        CompanyDivisionSetup.Integration.AlignBooksIntegration.BaseURL = string.Empty;
                        CompanyDivisionSetup.Integration.AlignBooksIntegration.UserName = string.Empty;
                        CompanyDivisionSetup.Integration.AlignBooksIntegration.Password = string.Empty;
                        CompanyDivisionSetup.Integration.AlignBooksIntegration.APIKey = string.Empty;
                        CompanyDivisionSetup.Integration.AlignBooksIntegration.CutOffDate = string.Empty;
                        CompanyDivisionSetup.Integration.AlignBooksIntegration.ItemLevel = LANRERIAAlignBookItemLevel.ItemCode;

                        // All four real-estate thresholds start at 0, and financials are not
                        // posted on due by default.
                        CompanyDivisionSetup.RealEstate.ServiceTaxAreaExceedFrom = 0;
                        CompanyDivisionSetup.RealEstate.ServiceTaxAmountExceedFrom = 0;
                        CompanyDivisionSetup.RealEstate.VATAreaExceedFrom = 0;
                        CompanyDivisionSetup.RealEstate.VATAmountExceedFrom = 0;
                        CompanyDivisionSetup.RealEstate.PostFinancialOnDue = LANRERIAYesNo.No;
                        // A baud rate of 0 means no serial port speed has been configured.
                        CompanyDivisionSetup.SerialPort.BaudRate = 0;
                    }
                    else
                    {
                        // This stays 0 when the user has no mapped location or that location has
                        // no state. The GSTEffectiveFrom case reads it, so it must be loaded
                        // before the row loop starts.
                        int iStateISID = 0;
                        // The branch is the first location mapped to the user with the
                        // User_LocationIGST right type. Its state's ISID is what the GST rule
                        // below depends on.
                        DataSet dsBranch = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, apiData.db_name, new object[] { " Select MstState.ISID From MstBranchWarehouse LEFT OUTER JOIN MstState ON MstState.ID = MstBranchWarehouse.StateID Where MstBranchWarehouse.ID = (Select Top 1 ID From MapUserDataRights Where UserID = '" + EscapeSqlLiteral(apiData.user_id) + "' And Type = " + LANRERIAUserVsAllowedMaster.User_LocationIGST.GetHashCode() + ") ", "" }, false, out strErrorInfo, true);
                        // A failed branch lookup discards the whole setup, even though the setup
                        // rows themselves loaded.
                        if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        {
                            return null;
                        }

                        // An empty branch result is not an error. The GST rule below then runs
                        // with the zero ISID.
                        if (!LANRERIAValidateData.IsNotValidDataSet(dsBranch))
                        {
                            // Only the first row's ISID is read. It is the only value the
                            // GSTEffectiveFrom case checks.
                            iStateISID = LANRERIAConvert.ToInt32(dsBranch.Tables[0].Rows[0]["ISID"]);
                        }

                        // BranchCount is taken only from the first row. Values on later rows are
                        // never read.
                        CompanyDivisionSetup.General.BranchCount = LANRERIAConvert.ToInt32(dsCompanyDivisionSetup.Tables[0].Rows[0]["BranchCount"]);
                        // Every stored row is visited, including the first one that supplied
                        // BranchCount. Rows are handled in the order the query returns them, and
                        // the nested lookups inside the loop can end the whole method early.
                        foreach (DataRow dr in dsCompanyDivisionSetup.Tables[0].Rows)
                        {
                            // Each row sets one property, chosen by its Subtype. Subtypes without
                            // a case are skipped silently. If a subtype appears twice, the later
                            // row wins. Properties with no row keep whatever value the new object
                            // starts with, because the defaults above are not applied in this
                            // branch.
                            switch ((LANRERIACompanyDivisionSetupType)LANRERIAConvert.ToInt(dr["Subtype"]))
                            {
                                // Most cases cast the stored number straight to the target enum. A
                                // C# enum cast does not check range, so a number with no matching
                                // member is still stored as that value.
                                case LANRERIACompanyDivisionSetupType.DisplayUserDetailWithDocument:
                                    CompanyDivisionSetup.General.DisplayUserDetailWithDocument = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ManageDocumentHistory:
                                    // Document history uses its own enum rather than the Yes/No
                                    // enum used by most flags.
                                    CompanyDivisionSetup.General.ManageDocumentHistory = (LANRERIAManageDocumentHistory)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.MultiLanguageApplicable:
                                    CompanyDivisionSetup.General.MultiLanguageApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.BusinessVertical:
                                    // The stored vertical number is cast directly. The
                                    // Distribution default applies only when no rows exist at all.
                                    CompanyDivisionSetup.General.BusinessVertical = (LANRERIABusinessVertical)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.CustomizationFor:
                                    CompanyDivisionSetup.General.CustomizationFor = (LANRERIACustomizationFor)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.BaseCurrencyID:
                                    // The ID is stored only when the value is a valid GUID. The
                                    // currency name lookup below still runs either way, using
                                    // whatever BaseCurrencyID holds at that point.
                                    if (LANRERIAValidateData.IsValidGUID(dr["LANRERIAValue"]))
                                    {
                                        // A value that fails the GUID check leaves BaseCurrencyID
                                        // at its previous value, which on a new object is its
                                        // starting value.
                                        CompanyDivisionSetup.General.BaseCurrencyID = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    }

                                    // strErrorInfo is overwritten by every nested query. Any
                                    // nested failure returns null and throws away everything read
                                    // so far.
                                    DataSet dsCurrency = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectCurrencyInfo, apiData.db_name, new object[] { " And ID = '" + LANRERIAConvert.ToGuid(CompanyDivisionSetup.General.BaseCurrencyID) + "'" }, false, out strErrorInfo, true);
                                    // A currency query error ends the method with null from inside
                                    // the loop, so rows after this one are never read.
                                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                                    {
                                        return null;
                                    }

                                    if (!LANRERIAValidateData.IsNotValidDataSet(dsCurrency))
                                    {
                                        // The name is filled only when the currency row exists.
                                        // Otherwise BaseCurrencyName keeps its previous value.
                                        CompanyDivisionSetup.General.BaseCurrencyName = LANRERIAConvert.ToString(dsCurrency.Tables[0].Rows[0]["Name"]);
                                    }

                                    break;
                                case LANRERIACompanyDivisionSetupType.MultipleCurrency:
                                    // Some cases pass the value through ToString before ToInt and
                                    // others pass the raw column. Either way, the number is cast
                                    // to the same kind of enum.
                                    CompanyDivisionSetup.General.MultipleCurrency = (LANRERIAYesNo)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.ConsolidationCurrency:
                                    // ConsolidationCurrency is stored as raw text. Unlike
                                    // BaseCurrencyID, it gets no GUID check and no name lookup.
                                    CompanyDivisionSetup.General.ConsolidationCurrency = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.TimeFormat:
                                    CompanyDivisionSetup.General.TimeFormat = (LANRERIATimeFormat)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.ReportDateFormat:
                                    CompanyDivisionSetup.General.ReportDateFormat = (LANRERIADateTimeType)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.DateSeparator:
                                    CompanyDivisionSetup.General.DateSeparator = (LANRERIADateMaskSeperator)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.UseNegativeAmountForReverseEntry:
                                    CompanyDivisionSetup.General.UseNegativeAmountForReverseEntry = (LANRERIAYesNo)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.SeperateDBForLog:
                                    CompanyDivisionSetup.General.SeperateDBForLog = (LANRERIAYesNo)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.ApplyPartyTypeWiseUserRight:
                                    CompanyDivisionSetup.General.ApplyPartyTypeWiseUserRight = (LANRERIAYesNo)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.ManageSystemPerformanceLog:
                                    CompanyDivisionSetup.General.ManageSystemPerformanceLog = (LANRERIAYesNo)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.ManageExpenseBudget:
                                    // Expense and revenue budgets share
                                    // LANRERIABudgetConfiguration, so the same stored numbers mean
                                    // the same options for both.
                                    CompanyDivisionSetup.Finance.ManageExpenseBudget = (LANRERIABudgetConfiguration)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.PostUnAuthorizedFinancial:
                                    CompanyDivisionSetup.Finance.PostUnAuthorizedFinancial = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.PartyCreditDaysCheckingBasedOn:
                                    // The credit days basis and advance control settings are cast
                                    // from the stored number into their own enums, with no check
                                    // against the defaults.
                                    CompanyDivisionSetup.Finance.PartyCreditDaysCheckingBasedOn = (LANRERIAPartyCreditDaysCheckingBasedOn)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.UseBankReceiptPaymentAsJournal:
                                    CompanyDivisionSetup.Finance.UseBankReceiptPaymentAsJournal = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.PartyAdvanceControlThroughOrder:
                                    CompanyDivisionSetup.Finance.PartyAdvanceControlThroughOrder = (LANRERIAPartyAdvanceControlThroughOrder)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ManagePartyReconciliation:
                                    CompanyDivisionSetup.Finance.ManagePartyReconciliation = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ManageRevenueBudget:
                                    CompanyDivisionSetup.Finance.ManageRevenueBudget = (LANRERIABudgetConfiguration)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.UseLCForCustomer:
                                    CompanyDivisionSetup.Finance.UseLCForCustomer = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.UseLCForVendor:
                                    CompanyDivisionSetup.Finance.UseLCForVendor = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.TemplateBasedDiscountStructureInSales:
                                    CompanyDivisionSetup.Finance.TemplateBasedDiscountStructureInSales = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;

                                // These two reduce-rate settings live on Finance and are set only
                                // from stored rows. The excise reduce-rate settings further down
                                // live on Taxation and do have defaults.
                                case LANRERIACompanyDivisionSetupType.ReduceRateByTaxRateInSales:
                                    CompanyDivisionSetup.Finance.ReduceRateByTaxRateInSales = (LANRERIAReduceRate)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ReduceRateByTaxRateInPurchase:
                                    CompanyDivisionSetup.Finance.ReduceRateByTaxRateInPurchase = (LANRERIAReduceRate)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.TDSApplicable:
                                    // TDS and TCS flags are independent Yes/No values. Turning on
                                    // one does not change the other.
                                    CompanyDivisionSetup.Finance.TDSApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.TCSTaxApplicable:
                                    CompanyDivisionSetup.Finance.TCSTaxApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.TDSRoundOff:
                                    // The TDS rounding number is cast to LANRERIARoundOFF, the
                                    // same enum used by POS markup rounding.
                                    CompanyDivisionSetup.Finance.TDSRoundOff = (LANRERIARoundOFF)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.PostFinancialsForInventory:
                                    // ToInt32 and ToInt are both used for enum values across these
                                    // cases. The choice does not change which property is set.
                                    CompanyDivisionSetup.Finance.PostFinancialsForInventory = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.PurchaseExtraCostAllocationMethod:
                                    CompanyDivisionSetup.Finance.PurchaseExtraCostAllocationMethod = (LANRERIAPurchaseExtraCostAllocationMethod)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.BillWiseOutstanding:
                                    // BillWiseOutstanding, its level and the balance display are
                                    // independent rows. Storing one does not change the others.
                                    CompanyDivisionSetup.Finance.BillWiseOutstanding = (LANRERIADocWiseOutstanding)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.DisplayBalanceWith:
                                    CompanyDivisionSetup.Finance.DisplayBalanceWith = (LANRERIABalanceFigure)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.BillWiseOutstandingAt:
                                    CompanyDivisionSetup.Finance.BillWiseOutstandingAt = (LANRERIAPartyWiseOutstanding)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;

                                case LANRERIACompanyDivisionSetupType.BillsOSAllowNegativeAdjustment:
                                    CompanyDivisionSetup.Finance.BillsOSAllowNegativeAdjustment = (LANRERIAYesNo)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.MaxCashPayment:
                                    // MaxCashPayment is parsed as a double, not as an enum or an
                                    // int like most settings.
                                    CompanyDivisionSetup.Finance.MaxCashPayment = LANRERIAConvert.ToDouble(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.CashDiscountOnBill:
                                    // CashDiscountOnBill has its own enum, so stored numbers
                                    // follow that enum and not Yes/No.
                                    CompanyDivisionSetup.Finance.CashDiscountOnBill = (LANRERIACashDiscountOnBill)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.BankReconciallationOption:
                                    // Bank reconciliation is cast from the raw column without
                                    // going through ToString first.
                                    CompanyDivisionSetup.Finance.BankReconciallationOption = (LANRERIABankReconciallationOption)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.SalesTeamReportingRequired:
                                    // Document-level flags start here. Each is a Yes/No cast of
                                    // the stored number.
                                    CompanyDivisionSetup.Documents.SalesTeamReportingRequired = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.UseRollingMillProduction:
                                    CompanyDivisionSetup.Documents.UseRollingMillProduction = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                // VehicleGateEntry has its own enum and is set only from a stored
                                // row.
                                case LANRERIACompanyDivisionSetupType.VehicleGateEntry:
                                    CompanyDivisionSetup.Documents.VehicleGateEntry = (LANRERIAVehicleGateEntry)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.SecondarySalesRegistration:
                                    CompanyDivisionSetup.Documents.SecondarySalesRegistration = (LANRERIASecondarySaleRegistration)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.UseWarrantySystem:
                                    CompanyDivisionSetup.Documents.UseWarrantySystem = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.IQCBasedOn:
                                    // IQCBasedOn uses the FCAIQCBasedOn enum, whose default in the
                                    // other path is BatchNo.
                                    CompanyDivisionSetup.Documents.IQCBasedOn = (FCAIQCBasedOn)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.AllowSameSeriesInMultipleDocument:
                                    // AllowSameSeriesInMultipleDocument is set only from a stored
                                    // row. Without one it keeps the new object's starting value.
                                    CompanyDivisionSetup.Documents.AllowSameSeriesInMultipleDocument = (LANRERIAYesNo)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.ManageSecondarySales:
                                    CompanyDivisionSetup.Documents.ManageSecondarySales = (LANRERIAYesNo)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.SurchargeApplicable:
                                    // Taxation settings start here. Each case sets one Taxation
                                    // property unless it says otherwise.
                                    CompanyDivisionSetup.Taxation.SurchargeApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.SalesTaxCodeMappingBasedOn:
                                    // The sales, purchase, service in, service out and POS sales
                                    // mapping bases all share LANRERIATaxMappingBasedOn and are
                                    // set only from stored rows.
                                    CompanyDivisionSetup.Taxation.SalesTaxCodeMappingBasedOn = (LANRERIATaxMappingBasedOn)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.PurchaseTaxCodeMappingBasedOn:
                                    CompanyDivisionSetup.Taxation.PurchaseTaxCodeMappingBasedOn = (LANRERIATaxMappingBasedOn)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.AdditionalTaxRateComponent:
                                    // This is a plain integer component value, not an enum cast.
                                    CompanyDivisionSetup.Taxation.AdditionalTaxRateComponent = LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ServiceInTaxCodeMappingBasedOn:
                                    CompanyDivisionSetup.Taxation.ServiceInTaxCodeMappingBasedOn = (LANRERIATaxMappingBasedOn)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ServiceOutTaxCodeMappingBasedOn:
                                    CompanyDivisionSetup.Taxation.ServiceOutTaxCodeMappingBasedOn = (LANRERIATaxMappingBasedOn)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.POSSalesTaxCodeMappingBasedOn:
                                    CompanyDivisionSetup.Taxation.POSSalesTaxCodeMappingBasedOn = (LANRERIATaxMappingBasedOn)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ExiceApplicable:
                                    // The excise flag, type and reduce-rate settings are separate
                                    // rows, so a stored excise type still applies when the stored
                                    // flag is No.
                                    CompanyDivisionSetup.Taxation.ExiceApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ExiceType:
                                    CompanyDivisionSetup.Taxation.ExiceType = (LANRERIAExciseType)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ServiceTaxApplicable:
                                    CompanyDivisionSetup.Taxation.ServiceTaxApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ReduceRateByExciseRateInSales:
                                    CompanyDivisionSetup.Taxation.ReduceRateByExciseRateInSales = (LANRERIAReduceRate)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ReduceRateByExciseRateInPurchase:
                                    CompanyDivisionSetup.Taxation.ReduceRateByExciseRateInPurchase = (LANRERIAReduceRate)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.SwachBharatCessComponent:
                                    // The cess components are plain integers, like
                                    // AdditionalTaxRateComponent, with no enum cast.
                                    CompanyDivisionSetup.Taxation.SwachBharatCessComponent = LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.KrishiVikasCessComponent:
                                    CompanyDivisionSetup.Taxation.KrishiVikasCessComponent = LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.DefaultGLDivisionWise:
                                    // DefaultGLDivisionWise is read through ToString first, then
                                    // cast to Yes/No.
                                    CompanyDivisionSetup.Taxation.DefaultGLDivisionWise = (LANRERIAYesNo)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;

                                case LANRERIACompanyDivisionSetupType.GSTEffectiveFrom:
                                    // When the user's branch state has ISID 10, GSTEffectiveFrom
                                    // is always blank, whatever date is stored. This case depends
                                    // on iStateISID having been loaded before the loop.
                                    if (iStateISID == 10)
                                    {
                                        // Blanking depends only on the ISID, so any stored date is
                                        // dropped when the user's branch state has that ISID.
                                        CompanyDivisionSetup.Taxation.GSTEffectiveFrom = "";
                                    }
                                    else
                                    {
                                        // The stored text is parsed to a date and then formatted
                                        // again, which gives a consistent string format.
                                        CompanyDivisionSetup.Taxation.GSTEffectiveFrom = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(LANRERIAConvert.ToString(dr["LANRERIAValue"])));
                                    }
                                    break;

                                case LANRERIACompanyDivisionSetupType.UseWarehouse:
                                    // Inventory settings start here. UseWarehouse is read through
                                    // ToString before the Yes/No cast.
                                    CompanyDivisionSetup.Inventory.UseWarehouse = (LANRERIAYesNo)LANRERIAConvert.ToInt(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.BarcodeDefaultSuffixCharacter:
                                    // The barcode suffix and transporter rate attributes are
                                    // copied as text, with no parsing or lookup.
                                    CompanyDivisionSetup.Inventory.BarcodeDefaultSuffixCharacter = LANRERIAConvert.ToString(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.TransporterRateAttributes:
                                    CompanyDivisionSetup.Inventory.TransporterRateAttributes = LANRERIAConvert.ToString(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;
                                case LANRERIACompanyDivisionSetupType.TransporterRateQty:
                                    // Transporter rate quantity is cast to its own enum. Its
                                    // default in the other path is BilledQuantity.
                                    CompanyDivisionSetup.Inventory.TransporterRateQty = (LANRERIATransportationQtyBasedOn)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.InventoryLevel:
                                    // InventoryLevel overrides the Location default only when a
                                    // row for it exists.
                                    CompanyDivisionSetup.Inventory.InventoryLevel = (LANRERIAInventoryLevel)LANRERIAConvert.ToInt(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.LookupPriority:
                                    // The list is cleared first, so a stored value replaces the
                                    // defaults instead of adding to them.
                                    CompanyDivisionSetup.Inventory.LookupPriority.Clear();
                                    // The value is a comma-separated list of enum numbers, kept in
                                    // order. For example, "2,1" gives [2, 1], with the first entry
                                    // having the highest priority.
                                    string[] strLookupPriority = LANRERIAConvert.ToString(dr["LANRERIAValue"]).Split(",".ToCharArray());
                                    foreach (string str in strLookupPriority)
                                    {
                                        // An empty stored value still adds one entry, because
                                        // splitting empty text yields a single empty piece, which
                                        // is then converted and added.
                                        CompanyDivisionSetup.Inventory.LookupPriority.Add((LANRERIALookupPriority)LANRERIAConvert.ToInt32(str));
                                    }

                                    break;
                                case LANRERIACompanyDivisionSetupType.BatchwiseInventory:
                                    // The batch-wise flag and the batch date format are separate
                                    // rows. The format is kept even when the flag is No.
                                    CompanyDivisionSetup.Inventory.BatchwiseInventory = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.BatchMfgExpDateFormat:
                                    CompanyDivisionSetup.Inventory.BatchMfgExpDateFormat = (LANRERIABatchMfgExpDateFormat)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ItemBalanceString:
                                    // ItemBalanceString is copied as raw text. The structured form
                                    // is read separately by the ItemBalanceDisplayConfig case.
                                    CompanyDivisionSetup.Inventory.ItemBalanceString = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.WHGroupRequired:
                                    CompanyDivisionSetup.Inventory.WHGroupRequired = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.CustomerItemGroupBrandBinding:
                                    // Customer item group brand binding uses its own enum, not
                                    // Yes/No.
                                    CompanyDivisionSetup.Inventory.CustomerItemGroupBrandBinding = (LANRERIACustomerItemGroupBrandBinding)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.UseUPC:
                                    CompanyDivisionSetup.Inventory.UseUPC = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.InventoryGLAccountsBy:
                                    // Each GL account mapping comes from its own row. Storing one
                                    // mapping never changes the others.
                                    CompanyDivisionSetup.Inventory.InventoryGLAccountsBy = (LANRERIALedgerMappingBasedOn)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.StockCostingLocationLevel:
                                    CompanyDivisionSetup.Inventory.StockCostingLocationLevel = (LANRERIAConsolidationLevel)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.SalesGLAccountsBy:
                                    CompanyDivisionSetup.Inventory.SalesGLAccountsBy = (LANRERIALedgerMappingBasedOn)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.MinimunReorderLocationLevel:
                                    CompanyDivisionSetup.Inventory.MinimunReorderLocationLevel = (LANRERIAMinimumReOrderLevel)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.SetItemExtraFieldAtLevel:
                                    // Extra field, attribute and multi-detail attribute levels are
                                    // set only from stored rows. Of the item property levels, only
                                    // the sub-detail one has a default.
                                    CompanyDivisionSetup.Inventory.SetItemExtraFieldAtLevel = (LANRERIAItemPropertyAtLevel)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.SetItemAttributeAtLevel:
                                    CompanyDivisionSetup.Inventory.SetItemAttributeAtLevel = (LANRERIAItemPropertyAtLevel)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.SetItemSubDetailAttributeAtLevel:
                                    CompanyDivisionSetup.Inventory.SetItemSubDetailAttributeAtLevel = (LANRERIAItemPropertyAtLevel)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.SetItemMultiDetailAttributeAtLevel:
                                    CompanyDivisionSetup.Inventory.SetItemMultiDetailAttributeAtLevel = (LANRERIAItemPropertyAtLevel)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.PurchaseGLAccountsBy:
                                    CompanyDivisionSetup.Inventory.PurchaseGLAccountsBy = (LANRERIALedgerMappingBasedOn)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.InwardRateItemLevel:
                                    CompanyDivisionSetup.Inventory.InwardRateItemLevel = (LANRERIARateItemLevelOn)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.OutwardRateItemLevel:
                                    CompanyDivisionSetup.Inventory.OutwardRateItemLevel = (LANRERIARateItemLevelOn)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ServiceInwardType:
                                    CompanyDivisionSetup.Inventory.ServiceInwardType = (LANRERIAServiceInOutTypeOnSetup)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ServiceOutwardType:
                                    CompanyDivisionSetup.Inventory.ServiceOutwardType = (LANRERIAServiceInOutTypeOnSetup)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.COGsGLAccountsBy:
                                    CompanyDivisionSetup.Inventory.COGsGLAccountsBy = (LANRERIALedgerMappingBasedOn)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.StockBalanceCheckingLocationLevel:
                                    CompanyDivisionSetup.Inventory.StockBalanceCheckingLocationLevel = (LANRERIAConsolidationLevel)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.UseMultiDetailAsSerialNumber:
                                    CompanyDivisionSetup.Inventory.UseMultiDetailAsSerialNumber = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.BrandWiseDocument:
                                    CompanyDivisionSetup.Inventory.BrandWiseDocument = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.LookupLength:
                                    // LookupLength is a plain integer with no range check here.
                                    CompanyDivisionSetup.Inventory.LookupLength = LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.PostUnAuthorizedStockTransaction:
                                    CompanyDivisionSetup.Inventory.PostUnAuthorizedStockTransaction = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ServiceInwardGLAccountsBy:
                                    CompanyDivisionSetup.Inventory.ServiceInwardGLAccountsBy = (LANRERIALedgerMappingBasedOn)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ServiceOutwardGLAccountsBy:
                                    CompanyDivisionSetup.Inventory.ServiceOutwardGLAccountsBy = (LANRERIALedgerMappingBasedOn)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ManageChronologyInSerialIMEIIssue:
                                    // The issue chronology setting is cast to
                                    // LANRERIAChronologyInBatchIssue, which is Manual by default.
                                    CompanyDivisionSetup.Inventory.ManageChronologyInSerialIMEIIssue = (LANRERIAChronologyInBatchIssue)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.StockValuationMethod:
                                    // Valuation method and pack conversion are independent rows,
                                    // each cast to its own enum.
                                    CompanyDivisionSetup.Inventory.StockValuationMethod = (LANRERIAStockValuation)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.PackVsStockConversion:
                                    CompanyDivisionSetup.Inventory.PackVsStockConversion = (LANRERIAQuantityConversion)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.StockBalanceCheckingItemLevel:
                                    CompanyDivisionSetup.Inventory.StockBalanceCheckingItemLevel = (LANRERIAStockCheckingItemLevel)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ItemBalanceDisplayConfig:
                                    // Existing entries are cleared so that only the stored
                                    // configuration remains.
                                    CompanyDivisionSetup.Inventory.ItemBalanceDisplayConfig.Clear();
                                    // Entries are separated by "#" and each entry is
                                    // "location,itemLevel,qtyLevel". For example, "1,2,3#4,5"
                                    // gives two entries. The second entry has no QtyLevel, so that
                                    // field keeps the default value of a new
                                    // ItemBalanceDisplayLevel.
                                    string[] ItemBalanceDisplayConfig = LANRERIAConvert.ToString(dr["LANRERIAValue"]).Split("#".ToCharArray());
                                    foreach (string str in ItemBalanceDisplayConfig)
                                    {
                                        // Fields inside an entry are separated by commas. A
                                        // trailing # gives an empty entry that still adds one
                                        // object, because splitting empty text returns one empty
                                        // piece.
                                        string[] Config = str.Split(',');
                                        ItemBalanceDisplayLevel obj = new ItemBalanceDisplayLevel();
                                        // Each field is assigned only if it is present, so short
                                        // entries never index past the end of the array.
                                        if (Config.Length >= 1)
                                            obj.Location = (LANRERIAConsolidationLevel)LANRERIAConvert.ToInt32(Config[0]);
                                        if (Config.Length >= 2)
                                            obj.ItemLevel = (LANRERIAStockCheckingItemLevel)LANRERIAConvert.ToInt32(Config[1]);
                                        if (Config.Length >= 3)
                                            obj.QtyLevel = (LANRERIAQuantityLevel)LANRERIAConvert.ToInt32(Config[2]);
                                        // Every entry adds one object, even when some of its
                                        // fields were missing.
                                        CompanyDivisionSetup.Inventory.ItemBalanceDisplayConfig.Add(obj);
                                    }
                                    break;
                                case LANRERIACompanyDivisionSetupType.ItemRateDecimal:
                                    CompanyDivisionSetup.Inventory.ItemRateDecimal = (LANRERIAItemRateDecimal)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.MinimunReorderItemLevel:
                                    // The minimum reorder item level is cast to its own enum,
                                    // which is Brand by default.
                                    CompanyDivisionSetup.Inventory.MinimunReorderItemLevel = (LANRERIAMinimumReOrderItemLevel)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                // The mail server value is either a server description or a server
                                // ID. Host, port, SSL and timeout are resolved from it below.
                                case LANRERIACompanyDivisionSetupType.MailServer:
                                    CompanyDivisionSetup.ServerMail.MailServer = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    // A blank server name skips the lookup and leaves the host
                                    // details unset.
                                    if (!string.IsNullOrWhiteSpace(CompanyDivisionSetup.ServerMail.MailServer))
                                    {
                                        // Server details come from the company database returned
                                        // by GetCompanyDBName, not from the division's db_name. A
                                        // row matches on either its description or its ID.
                                        DataSet dsServerInfo = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, LANRERIAWebServerConfiguration.GetCompanyDBName(), new object[] { " Select ServerName_URL, PortNo, SSLRequired, TimeOut From ConCommServerConfig Where (ServerDescription = '" + EscapeSqlLiteral(CompanyDivisionSetup.ServerMail.MailServer) + "' OR ID = '" + LANRERIAConvert.ToGuid(CompanyDivisionSetup.ServerMail.MailServer) + "')" }, false, out strErrorInfo, true);
                                        if (!string.IsNullOrWhiteSpace(strErrorInfo))
                                        {
                                            return null;
                                        }

                                        // If no server row matches, MailServer is still stored but
                                        // host, port, SSL and timeout stay unset.
                                        if (!LANRERIAValidateData.IsNotValidDataSet(dsServerInfo))
                                        {
                                            DataRow drServerInfo = dsServerInfo.Tables[0].Rows[0];
                                            CompanyDivisionSetup.ServerMail.MailHost = LANRERIAConvert.ToString(drServerInfo["ServerName_URL"]);
                                            // Port and timeout are read as integers from the
                                            // matched server row. Only the first matching row is
                                            // used.
                                            CompanyDivisionSetup.ServerMail.MailPort = LANRERIAConvert.ToInt32(drServerInfo["PortNo"]);
                                            // SSL is on only when the stored flag is exactly 1.
                                            CompanyDivisionSetup.ServerMail.MailSSLRequired = LANRERIAConvert.ToInt32(drServerInfo["SSLRequired"]) == 1;
                                            CompanyDivisionSetup.ServerMail.MailTimeOut = LANRERIAConvert.ToInt32(drServerInfo["TimeOut"]);
                                        }
                                    }
                                    break;
                                case LANRERIACompanyDivisionSetupType.SMSServer:
                                    // The SMS server text is stored first. The URL lookup below
                                    // fills only SMSUrl.
                                    CompanyDivisionSetup.ServerMail.SMSServer = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    // A blank SMS server skips the URL lookup.
                                    if (!string.IsNullOrWhiteSpace(CompanyDivisionSetup.ServerMail.SMSServer))
                                    {
                                        // Unlike the mail server, the SMS server is matched only
                                        // by its description.
                                        DataSet dsServerInfo = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, LANRERIAWebServerConfiguration.GetCompanyDBName(), new object[] { " Select ServerName_URL From ConCommServerConfig Where ServerDescription = '" + EscapeSqlLiteral(CompanyDivisionSetup.ServerMail.SMSServer) + "'" }, false, out strErrorInfo, true);
                                        if (!string.IsNullOrWhiteSpace(strErrorInfo))
                                        {
                                            return null;
                                        }

                                        if (!LANRERIAValidateData.IsNotValidDataSet(dsServerInfo))
                                        {
                                            DataRow drServerInfo = dsServerInfo.Tables[0].Rows[0];
                                            // Only the URL is taken for SMS. No port, SSL flag or
                                            // timeout is read for it.
                                            CompanyDivisionSetup.ServerMail.SMSUrl = LANRERIAConvert.ToString(drServerInfo["ServerName_URL"]);
                                        }
                                    }
                                    break;
                                case LANRERIACompanyDivisionSetupType.SenderID:
                                    // SenderID and MailPassword are copied as stored, with no
                                    // transformation in this method.
                                    CompanyDivisionSetup.ServerMail.SenderID = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.MailPassword:
                                    CompanyDivisionSetup.ServerMail.MailPassword = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;

                                case LANRERIACompanyDivisionSetupType.PlantCapacityPerDayBasedOn:
                                    // Production settings start here. Each is cast from the stored
                                    // number into its enum.
                                    CompanyDivisionSetup.Production.PlantCapacityPerDayBasedOn = (LANRERIAPlantCapacityPerDayBasedOn)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.QualityParameterBasedOn:
                                    CompanyDivisionSetup.Production.QualityParameterBasedOn = (LANRERIAItemPropertyAtLevel)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.UseBinQC:
                                    CompanyDivisionSetup.Production.UseBinQC = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;

                                //Garment
                                case LANRERIACompanyDivisionSetupType.CartonWiseIssueDetail:
                                    // Garment flags start here. Each is a Yes/No cast of the
                                    // stored number.
                                    CompanyDivisionSetup.Garment.CartonWiseIssueDetail = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.UseKNP:
                                    CompanyDivisionSetup.Garment.UseKNP = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.GenerateMultiDetailUPC:
                                    CompanyDivisionSetup.Garment.GenerateMultiDetailUPC = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.StyleDetailAtComponentLevel:
                                    CompanyDivisionSetup.Garment.StyleDetailAtComponentLevel = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.UseLayerCard:
                                    CompanyDivisionSetup.Garment.UseLayerCard = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.BuyerOrderBasedStock:
                                    // A blank value is treated as Yes, which matches the default
                                    // used when no setup exists.
                                    if (string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dr["LANRERIAValue"])))
                                    {
                                        CompanyDivisionSetup.Garment.BuyerOrderBasedStock = LANRERIAYesNo.Yes;
                                    }
                                    else
                                    {
                                        // Any non-blank value is converted as a number. A stored
                                        // number therefore gives that enum member and does not
                                        // fall back to Yes.
                                        CompanyDivisionSetup.Garment.BuyerOrderBasedStock = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    }                                    
                                    break;

                                //POS
                                case LANRERIACompanyDivisionSetupType.POSOrderBooking:
                                    // POS settings start here. Order booking is a Yes/No cast.
                                    CompanyDivisionSetup.POS.POSOrderBooking = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.MarkupRateRoundOff:
                                    CompanyDivisionSetup.POS.MarkupRateRoundOff = (LANRERIARoundOFF)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.POSPartyLookupPriority:
                                    // The default POS priority list is cleared, so a stored value
                                    // replaces it completely. The stored value is a
                                    // comma-separated list of enum numbers, in priority order.
                                    CompanyDivisionSetup.POS.POSPartyLookupPriority.Clear();
                                    // As with LookupPriority, empty stored text still yields one
                                    // converted entry, because Split returns a single empty piece.
                                    string[] strPOSPartySerachPriority = LANRERIAConvert.ToString(dr["LANRERIAValue"]).Split(",".ToCharArray());
                                    foreach (string str in strPOSPartySerachPriority)
                                    {
                                        CompanyDivisionSetup.POS.POSPartyLookupPriority.Add((LANRERIAPartyLookupPriority)LANRERIAConvert.ToInt32(str));
                                    }

                                    break;
                                case LANRERIACompanyDivisionSetupType.POSMarkup:
                                    // POSMarkup is set only from a stored row. The defaults path
                                    // never assigns it.
                                    CompanyDivisionSetup.POS.POSMarkup = (FCAPOSMarkup)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;

                                //Mobile Production 
                                case LANRERIACompanyDivisionSetupType.IssueSFGOnPackagingLine:
                                    // Mobile production settings start here. This row can override
                                    // the Yes default with any stored number.
                                    CompanyDivisionSetup.MobileProduction.IssueSFGOnPackagingLine = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.KitBasedMaterialHandling:
                                    CompanyDivisionSetup.MobileProduction.KitBasedMaterialHandling = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.SkipActiveOrderCheckingOn:
                                    // The skip-active-order setting is cast to its own enum, which
                                    // is None by default.
                                    CompanyDivisionSetup.MobileProduction.SkipActiveOrderCheckingOn = (LANRERIASkipActiveOrderCheckingOn)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;

                                case LANRERIACompanyDivisionSetupType.UpdateSalesInAlignBooks:
                                    // Integration settings start here. This flag is a Yes/No cast
                                    // of the stored number.
                                    CompanyDivisionSetup.Integration.UpdateSalesInAlignBooks = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;

                                case LANRERIACompanyDivisionSetupType.BajajFinanceSecuritykey:
                                    // The security key is copied as text with no transformation in
                                    // this method.
                                    CompanyDivisionSetup.Integration.BajajFinanceSecuritykey = LANRERIAConvert.ToString(LANRERIAConvert.ToString(dr["LANRERIAValue"]));
                                    break;

                                case LANRERIACompanyDivisionSetupType.WebServiceURL:
                                    // URLs, user names and passwords are stored as raw text with
                                    // no format check.
                                    CompanyDivisionSetup.Integration.WebServiceURL = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.WhatsAppURL:
                                    CompanyDivisionSetup.Integration.WhatsAppURL = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.WhatsAppUserName:
                                    CompanyDivisionSetup.Integration.WhatsAppUserName = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.WhatsAppPassword:
                                    CompanyDivisionSetup.Integration.WhatsAppPassword = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.GoogleApiKey:
                                    CompanyDivisionSetup.Integration.google_api_key = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.GoogleApiKeyAttendace:
                                    CompanyDivisionSetup.Integration.google_api_key_attendance = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.DeviceLocationTimer:
                                    // The device location timer row fills tracking_timer as a
                                    // plain integer.
                                    CompanyDivisionSetup.Integration.tracking_timer = LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.MobiKwickProcessURL:
                                    // The payment integration fields from here on have no
                                    // defaults. They are filled only from stored rows.
                                    CompanyDivisionSetup.Integration.MobiKwickProcessURL = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.MobiKwickMID:
                                    CompanyDivisionSetup.Integration.MobiKwickMID = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.MobiKwickMerchantName:
                                    CompanyDivisionSetup.Integration.MobiKwickMerchantName = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.MobiKwickSecretKey:
                                    CompanyDivisionSetup.Integration.MobiKwickSecretKey = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.MobiKwickSIEnabled:
                                    // Only a stored value of exactly 1 enables this. Any other
                                    // number disables it.
                                    CompanyDivisionSetup.Integration.MobiKwickSIEnabled = LANRERIAConvert.ToInt32(dr["LANRERIAValue"]) == 1;
                                    break;

                                case LANRERIACompanyDivisionSetupType.AlignBooks_BaseURL:
                                    // The nested integration settings are each filled from their
                                    // own row, with texts copied and only the item level cast to
                                    // an enum.
                                    CompanyDivisionSetup.Integration.AlignBooksIntegration.BaseURL = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.AlignBooks_UserName:
                                    CompanyDivisionSetup.Integration.AlignBooksIntegration.UserName = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.AlignBooks_Password:
                                    CompanyDivisionSetup.Integration.AlignBooksIntegration.Password = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.AlignBooks_APIKey:
                                    CompanyDivisionSetup.Integration.AlignBooksIntegration.APIKey = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.AlignBooks_CutOffDate:
                                    CompanyDivisionSetup.Integration.AlignBooksIntegration.CutOffDate = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.AlignBooks_ItemLevel:
                                    CompanyDivisionSetup.Integration.AlignBooksIntegration.ItemLevel = (LANRERIAAlignBookItemLevel)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.AlignBooks_EnterpriseID:
                                    // EnterpriseID, CompanyID and UserID are set only from stored
                                    // rows.
                                    CompanyDivisionSetup.Integration.AlignBooksIntegration.EnterpriseID = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.AlignBooks_CompanyID:
                                    CompanyDivisionSetup.Integration.AlignBooksIntegration.CompanyID = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.AlignBooks_UserID:
                                    CompanyDivisionSetup.Integration.AlignBooksIntegration.UserID = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;


                                case LANRERIACompanyDivisionSetupType.ServiceTaxAreaExceedFrom:
                                    // The real-estate thresholds are parsed as doubles from the
                                    // raw column, unlike MaxCashPayment, which goes through
                                    // ToString first.
                                    CompanyDivisionSetup.RealEstate.ServiceTaxAreaExceedFrom = LANRERIAConvert.ToDouble(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ServiceTaxAmountExceedFrom:
                                    CompanyDivisionSetup.RealEstate.ServiceTaxAmountExceedFrom = LANRERIAConvert.ToDouble(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.VATAreaExceedFrom:
                                    CompanyDivisionSetup.RealEstate.VATAreaExceedFrom = LANRERIAConvert.ToDouble(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.VATAmountExceedFrom:
                                    CompanyDivisionSetup.RealEstate.VATAmountExceedFrom = LANRERIAConvert.ToDouble(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.PostFinancialOnDue:
                                    // Posting financials on due is a Yes/No cast of the stored
                                    // number.
                                    CompanyDivisionSetup.RealEstate.PostFinancialOnDue = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;

                                case LANRERIACompanyDivisionSetupType.PortName:
                                    // The serial port name is copied as text. No port is opened or
                                    // checked in this method.
                                    CompanyDivisionSetup.SerialPort.PortName = LANRERIAConvert.ToString(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.BaudRate:
                                    CompanyDivisionSetup.SerialPort.BaudRate = LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.Parity:
                                    // The number is cast straight to System.IO.Ports.Parity, so
                                    // stored values must use that enum's numbering.
                                    CompanyDivisionSetup.SerialPort.Parity = (Parity)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.DataBits:
                                    // DataBits is a plain integer with no range check here.
                                    CompanyDivisionSetup.SerialPort.DataBits = LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.StopBits:
                                    // The number is cast straight to System.IO.Ports.StopBits, so
                                    // stored values must use that enum's numbering.
                                    CompanyDivisionSetup.SerialPort.StopBits = (StopBits)LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.ReadTimeout:
                                    // Read and write timeouts are plain integers, stored with no
                                    // unit conversion.
                                    CompanyDivisionSetup.SerialPort.ReadTimeout = LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.WriteTimeout:
                                    CompanyDivisionSetup.SerialPort.WriteTimeout = LANRERIAConvert.ToInt32(dr["LANRERIAValue"]);
                                    break;
                                case LANRERIACompanyDivisionSetupType.RtsEnable:
                                    // RTS is enabled only when the stored value is exactly 1.
                                    CompanyDivisionSetup.SerialPort.RtsEnable = LANRERIAConvert.ToInt32(dr["LANRERIAValue"]) == 1;
                                    break;
                                case LANRERIACompanyDivisionSetupType.DtrEnable:
                                    // DTR is enabled only when the stored value is exactly 1.
                                    CompanyDivisionSetup.SerialPort.DtrEnable = LANRERIAConvert.ToInt32(dr["LANRERIAValue"]) == 1;
                                    break;
                            }
                        }
                    }

                    // Lock periods are attached in both the defaults path and the loaded path. If
                    // loading them fails, the method returns null and the setup is discarded.
                    CompanyDivisionSetup.ListLockPeriod = LoadLockPeriodInDivision(apiData.division_id, out strErrorInfo);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return null;
                    }

                    // Reached only when the setup query, every nested lookup that ran, and the
                    // lock-period load all left strErrorInfo blank.
                    return CompanyDivisionSetup;
                }
                else
                {
                    // This path returns null with strErrorInfo still holding the error from the
                    // setup query.
                    return null;
                }
            }
            catch
            {
                // This handler does not set strErrorInfo, so after an exception it still holds the
                // text of the last query that ran, which may be blank.
                return null;
            }
        }

        // doubles single quotes so a value can be placed inside a quoted SQL literal
        private static string EscapeSqlLiteral(object value)
        {
            // Convert.ToString turns null into an empty string. Each single quote becomes two, so
            // "O'Neil" becomes "O''Neil".
            return Convert.ToString(value).Replace("'", "''");
        }
        #endregion Load CompanyDivisionSetup
    }
}
