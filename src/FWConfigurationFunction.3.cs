using System;
using System.Collections.Generic;
using FCAIntUtility; using LANRERIAIntUtility;
using System.Data.SqlClient;

namespace SyreZa
{
    static partial class FWConfigurationFunction
    {
        /// <summary>
        /// Saves every division setting as one key/value row per setting type and clears the cached
        /// setup after the rows are written. Every outcome, including an exception, comes back as a
        /// status object rather than being thrown.
        /// </summary>
        internal static LANRERIAServiceRetObject Save_CompanyDivisionSetup(FCANCompanyDivisionSetup companyDivisionSetup)
        {
            // A null setup is refused before anything else runs, so the caller gets InvalidInput
            // instead of the generic "Error" status.
            if (companyDivisionSetup == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: companyDivisionSetup");
            }
            // Starts out as an error so that an early return, such as the one just below, never
            // reports success.
            LANRERIAServiceRetObject objReturn = new LANRERIAServiceRetObject(LANRERIAServiceError.UnknownError, "Error");
            try
            {
                // The division id used for every saved row comes from this extended data. The
                // status object is passed in, so a failed lookup can leave its own code and text
                // there.
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(objReturn);
                if (extendedData == null)
                {
                    // Returns before any row is built or saved when there is no extended data.
                    return objReturn;
                }
                // Keyed by setting type, so each type is stored at most once per call. Add throws
                // on a repeated key. The catch below turns that into UnknownError, and nothing is
                // saved because the row list is built only after this dictionary is complete.
                Dictionary<FCACompanyDivisionSetupType, string> dicParam = new Dictionary<FCACompanyDivisionSetupType, string>();
                // General
                dicParam.Add(FCACompanyDivisionSetupType.DisplayUserDetailWithDocument, LANRERIAConvert.ToString(companyDivisionSetup.General.DisplayUserDetailWithDocument.GetHashCode()));
                // GetHashCode is used as the stored number. For a bool it gives 1 or 0, and for an
                // int it gives the int itself, so true is stored as "1".
                dicParam.Add(FCACompanyDivisionSetupType.ManageDocumentHistory, LANRERIAConvert.ToString(companyDivisionSetup.General.ManageDocumentHistory.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.MultiLanguageApplicable, LANRERIAConvert.ToString(companyDivisionSetup.General.MultiLanguageApplicable.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.BusinessVertical, LANRERIAConvert.ToString(companyDivisionSetup.General.BusinessVertical.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.CustomizationFor, LANRERIAConvert.ToString(companyDivisionSetup.General.CustomizationFor.GetHashCode()));
                // Plain values such as this id are converted straight to text, not through
                // GetHashCode.
                dicParam.Add(FCACompanyDivisionSetupType.BaseCurrency, LANRERIAConvert.ToString(companyDivisionSetup.General.BaseCurrencyID));
                dicParam.Add(FCACompanyDivisionSetupType.MultipleCurrency, LANRERIAConvert.ToString(companyDivisionSetup.General.MultipleCurrency.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ConsolidationCurrency, LANRERIAConvert.ToString(companyDivisionSetup.General.ConsolidationCurrency));
                dicParam.Add(FCACompanyDivisionSetupType.TimeFormat, LANRERIAConvert.ToString(companyDivisionSetup.General.TimeFormat.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ReportDateFormat, LANRERIAConvert.ToString(companyDivisionSetup.General.ReportDateFormat.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.DateSeparator, LANRERIAConvert.ToString(companyDivisionSetup.General.DateSeparator.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.UseNegativeAmountForReverseEntry, LANRERIAConvert.ToString(companyDivisionSetup.General.UseNegativeAmountForReverseEntry.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.SeperateDBForLog, LANRERIAConvert.ToString(companyDivisionSetup.General.SeperateDBForLog.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ApplyPartyTypeWiseUserRight, LANRERIAConvert.ToString(companyDivisionSetup.General.ApplyPartyTypeWiseUserRight.GetHashCode()));
                // Every section property is read without a null check. A null section throws
                // NullReferenceException, which the catch reports as UnknownError before anything
                // is saved.
                dicParam.Add(FCACompanyDivisionSetupType.ManageSystemPerformanceLog, LANRERIAConvert.ToString(companyDivisionSetup.General.ManageSystemPerformanceLog.GetHashCode()));
                
                // Finance
                dicParam.Add(FCACompanyDivisionSetupType.ManageExpenseBudget, LANRERIAConvert.ToString(companyDivisionSetup.Finance.ManageExpenseBudget.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.PostUnAuthorizedFinancial, LANRERIAConvert.ToString(companyDivisionSetup.Finance.PostUnAuthorizedFinancial.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.PartyCreditDaysCheckingBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Finance.PartyCreditDaysCheckingBasedOn.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.UseBankReceiptPaymentAsJournal, LANRERIAConvert.ToString(companyDivisionSetup.Finance.UseBankReceiptPaymentAsJournal.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.PartyAdvanceControlThroughOrder, LANRERIAConvert.ToString(companyDivisionSetup.Finance.PartyAdvanceControlThroughOrder.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ManagePartyReconciliation, LANRERIAConvert.ToString(companyDivisionSetup.Finance.ManagePartyReconciliation.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ManageRevenueBudget, LANRERIAConvert.ToString(companyDivisionSetup.Finance.ManageRevenueBudget.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.UseLCForCustomer, LANRERIAConvert.ToString(companyDivisionSetup.Finance.UseLCForCustomer.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.UseLCForVendor, LANRERIAConvert.ToString(companyDivisionSetup.Finance.UseLCForVendor.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.TemplateBasedDiscountStructureInSales, LANRERIAConvert.ToString(companyDivisionSetup.Finance.TemplateBasedDiscountStructureInSales.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ReduceRateByTaxRateInSales, LANRERIAConvert.ToString(companyDivisionSetup.Finance.ReduceRateByTaxRateInSales.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ReduceRateByTaxRateInPurchase, LANRERIAConvert.ToString(companyDivisionSetup.Finance.ReduceRateByTaxRateInPurchase.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.TDSApplicable, LANRERIAConvert.ToString(companyDivisionSetup.Finance.TDSApplicable.GetHashCode()));                
                dicParam.Add(FCACompanyDivisionSetupType.TCSTaxApplicable, LANRERIAConvert.ToString(companyDivisionSetup.Finance.TCSTaxApplicable.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.TDSRoundOff, LANRERIAConvert.ToString(companyDivisionSetup.Finance.TDSRoundOff.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.PostFinancialsForInventory, LANRERIAConvert.ToString(companyDivisionSetup.Finance.PostFinancialsForInventory.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.PurchaseExtraCostAllocationMethod, LANRERIAConvert.ToString(companyDivisionSetup.Finance.PurchaseExtraCostAllocationMethod.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.BillWiseOutstanding, LANRERIAConvert.ToString(companyDivisionSetup.Finance.BillWiseOutstanding.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.DisplayBalanceWith, LANRERIAConvert.ToString(companyDivisionSetup.Finance.DisplayBalanceWith.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.BillWiseOutstandingAt, LANRERIAConvert.ToString(companyDivisionSetup.Finance.BillWiseOutstandingAt.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.BillsOSAllowNegativeAdjustment, LANRERIAConvert.ToString(companyDivisionSetup.Finance.BillsOSAllowNegativeAdjustment.GetHashCode()));
                // An amount is stored as its text form, not as a code.
                dicParam.Add(FCACompanyDivisionSetupType.MaxCashPayment, LANRERIAConvert.ToString(companyDivisionSetup.Finance.MaxCashPayment));
                dicParam.Add(FCACompanyDivisionSetupType.CashDiscountOnBill, LANRERIAConvert.ToString(companyDivisionSetup.Finance.CashDiscountOnBill.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.BankReconciallationOption, LANRERIAConvert.ToString(companyDivisionSetup.Finance.BankReconciallationOption.GetHashCode()));
                
                // Documents
                dicParam.Add(FCACompanyDivisionSetupType.SalesTeamReportingRequired, LANRERIAConvert.ToString(companyDivisionSetup.Documents.SalesTeamReportingRequired.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.UseRollingMillProduction, LANRERIAConvert.ToString(companyDivisionSetup.Documents.UseRollingMillProduction.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.VehicleGateEntry, LANRERIAConvert.ToString(companyDivisionSetup.Documents.VehicleGateEntry.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.SecondarySalesRegistration, LANRERIAConvert.ToString(companyDivisionSetup.Documents.SecondarySalesRegistration.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.UseWarrantySystem, LANRERIAConvert.ToString(companyDivisionSetup.Documents.UseWarrantySystem.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.IQCBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Documents.IQCBasedOn.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.AllowSameSeriesInMultipleDocument, LANRERIAConvert.ToString(companyDivisionSetup.Documents.AllowSameSeriesInMultipleDocument.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ManageSecondarySales, LANRERIAConvert.ToString(companyDivisionSetup.Documents.ManageSecondarySales.GetHashCode()));
                
                // Taxation
                dicParam.Add(FCACompanyDivisionSetupType.SurchargeApplicable, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.SurchargeApplicable.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.SalesTaxCodeMappingBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.SalesTaxCodeMappingBasedOn.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.PurchaseTaxCodeMappingBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.PurchaseTaxCodeMappingBasedOn.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.AdditionalTaxRateComponent, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.AdditionalTaxRateComponent.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ServiceInTaxCodeMappingBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ServiceInTaxCodeMappingBasedOn.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ServiceOutTaxCodeMappingBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ServiceOutTaxCodeMappingBasedOn.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.POSSalesTaxCodeMappingBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.POSSalesTaxCodeMappingBasedOn.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ExiceApplicable, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ExiceApplicable.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ExiceType, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ExiceType.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ServiceTaxApplicable, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ServiceTaxApplicable.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ReduceRateByExciseRateInSales, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ReduceRateByExciseRateInSales.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ReduceRateByExciseRateInPurchase, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ReduceRateByExciseRateInPurchase.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.SwachBharatCessComponent, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.SwachBharatCessComponent.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.KrishiVikasCessComponent, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.KrishiVikasCessComponent.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.DefaultGLDivisionWise, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.DefaultGLDivisionWise.GetHashCode()));
                // Already a string, so it is stored exactly as given, and a null is passed on
                // unchanged.
                dicParam.Add(FCACompanyDivisionSetupType.GSTEffectiveFrom, companyDivisionSetup.Taxation.GSTEffectiveFrom);
                 
                // Inventory
                dicParam.Add(FCACompanyDivisionSetupType.InventoryLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.InventoryLevel.GetHashCode()));
                // The setup object builds this string itself, so its format is whatever that
                // method returns.
                dicParam.Add(FCACompanyDivisionSetupType.LookupPriority, companyDivisionSetup.Inventory.GetLookupPriority());
                dicParam.Add(FCACompanyDivisionSetupType.UseUPC, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.UseUPC.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.InventoryGLAccountBy, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.InventoryGLAccountsBy.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.StockCostingLocationLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.StockCostingLocationLevel.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.SalesGLAccountsBy, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.SalesGLAccountsBy.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.MinimunReorderLocationLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.MinimunReorderLocationLevel.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.SetItemExtraFieldAtLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.SetItemExtraFieldAtLevel.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.SetItemAttributeAtLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.SetItemAttributeAtLevel.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.SetItemSubDetailAttributeAtLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.SetItemSubDetailAttributeAtLevel.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.SetItemMultiDetailAttributeAtLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.SetItemMultiDetailAttributeAtLevel.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.PurchaseGLAccountsBy, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.PurchaseGLAccountsBy.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.InwardRateItemLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.InwardRateItemLevel.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.OutwardRateItemLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.OutwardRateItemLevel.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ServiceInwardType, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.ServiceInwardType.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ServiceOutwardType, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.ServiceOutwardType.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.COGsGLAccountsBy, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.COGsGLAccountsBy.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.StockBalanceCheckingLocationLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.StockBalanceCheckingLocationLevel.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.UseMultiDetailAsSerialNumber, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.UseMultiDetailAsSerialNumber.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.BrandWiseDocument, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.BrandWiseDocument.GetHashCode()));
                // A length is stored as a number, not as a flag code.
                dicParam.Add(FCACompanyDivisionSetupType.LookupLength, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.LookupLength));
                dicParam.Add(FCACompanyDivisionSetupType.PostUnAuthorizedStockTransaction, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.PostUnAuthorizedStockTransaction.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ServiceInwardGLAccountsBy, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.ServiceInwardGLAccountsBy.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ServiceOutwardGLAccountsBy, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.ServiceOutwardGLAccountsBy.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.ManageChronologyInSerialIMEIIssue, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.ManageChronologyInSerialIMEIIssue.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.StockValuationMethod, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.StockValuationMethod.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.PackVsStockConversion, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.PackVsStockConversion.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.StockBalanceCheckingItemLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.StockBalanceCheckingItemLevel.GetHashCode()));   
                // This display string and the config on the next line come from setup methods and
                // are stored unchanged.
                dicParam.Add(FCACompanyDivisionSetupType.ItemBalanceDisplayString, companyDivisionSetup.Inventory.GetItemBalanceDisplayString());
                dicParam.Add(FCACompanyDivisionSetupType.ItemBalanceDisplayConfig, companyDivisionSetup.Inventory.GetItemBalanceDisplayConfig());
                dicParam.Add(FCACompanyDivisionSetupType.ItemRateDecimal, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.ItemRateDecimal.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.WHGroupRequired, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.WHGroupRequired.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.CustomerItemGroupBrandBinding, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.CustomerItemGroupBrandBinding.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.MinimunReorderItemLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.MinimunReorderItemLevel.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.UseWarehouse, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.UseWarehouse.GetHashCode()));
                // Text values go through LANRERIAConvert.ToString, unlike the string settings further
                // down, which are added as they are.
                dicParam.Add(FCACompanyDivisionSetupType.BarcodeDefaultSuffixCharacter, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.BarcodeDefaultSuffixCharacter));
                dicParam.Add(FCACompanyDivisionSetupType.TransporterRateAttributes, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.TransporterRateAttributes));
                dicParam.Add(FCACompanyDivisionSetupType.TransporterRateQty, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.TransporterRateQty.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.BatchwiseInventory, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.BatchwiseInventory.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.BatchMfgExpDateFormat, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.BatchMfgExpDateFormat.GetHashCode()));
                
                // Production
                dicParam.Add(FCACompanyDivisionSetupType.PlantCapacityPerDayBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Production.PlantCapacityPerDayBasedOn.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.QualityParameterBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Production.QualityParameterBasedOn.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.UseBinQC, LANRERIAConvert.ToString(companyDivisionSetup.Production.UseBinQC.GetHashCode()));
                
                // Garment
                dicParam.Add(FCACompanyDivisionSetupType.CartonWiseIssueDetail, LANRERIAConvert.ToString(companyDivisionSetup.Garment.CartonWiseIssueDetail.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.UseKNP, LANRERIAConvert.ToString(companyDivisionSetup.Garment.UseKNP.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.GenerateMultiDetailUPC, LANRERIAConvert.ToString(companyDivisionSetup.Garment.GenerateMultiDetailUPC.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.StyleDetailAtComponentLevel, LANRERIAConvert.ToString(companyDivisionSetup.Garment.StyleDetailAtComponentLevel.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.UseLayerCard, LANRERIAConvert.ToString(companyDivisionSetup.Garment.UseLayerCard.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.BuyerOrderBasedStock, LANRERIAConvert.ToString(companyDivisionSetup.Garment.BuyerOrderBasedStock.GetHashCode()));
                 
                // POS 
                dicParam.Add(FCACompanyDivisionSetupType.POSOrderBooking, LANRERIAConvert.ToString(companyDivisionSetup.POS.POSOrderBooking.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.MarkupRateRoundOff, LANRERIAConvert.ToString(companyDivisionSetup.POS.MarkupRateRoundOff.GetHashCode()));
                // The party lookup order is built by the POS section itself, in the same way as
                // the inventory lookup priority.
                dicParam.Add(FCACompanyDivisionSetupType.PartyLookupPriority, companyDivisionSetup.POS.GetPartyLookupPriority());
                dicParam.Add(FCACompanyDivisionSetupType.POSMarkup, LANRERIAConvert.ToString(companyDivisionSetup.POS.POSMarkup.GetHashCode()));
                
                // Mobile Production
                dicParam.Add(FCACompanyDivisionSetupType.IssueSFGOnPackagingLine, LANRERIAConvert.ToString(companyDivisionSetup.MobileProduction.IssueSFGOnPackagingLine.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.KitBasedMaterialHandling, LANRERIAConvert.ToString(companyDivisionSetup.MobileProduction.KitBasedMaterialHandling.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.SkipActiveOrderCheckingOn, LANRERIAConvert.ToString(companyDivisionSetup.MobileProduction.SkipActiveOrderCheckingOn.GetHashCode()));
                
                // Integration
                dicParam.Add(FCACompanyDivisionSetupType.UpdateSalesInAlignBooks, LANRERIAConvert.ToString(companyDivisionSetup.Integration.UpdateSalesInAlignBooks.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.BajajFinanceSecuritykey, LANRERIAConvert.ToString(companyDivisionSetup.Integration.BajajFinanceSecuritykey));
                // Strings in this section are stored as given, with no trimming and no null
                // conversion.
                dicParam.Add(FCACompanyDivisionSetupType.WebServiceURL, companyDivisionSetup.Integration.WebServiceURL);
                dicParam.Add(FCACompanyDivisionSetupType.WhatsAppURL, companyDivisionSetup.Integration.WhatsAppURL);
                dicParam.Add(FCACompanyDivisionSetupType.WhatsAppUserName, companyDivisionSetup.Integration.WhatsAppUserName);
                dicParam.Add(FCACompanyDivisionSetupType.WhatsAppPassword, companyDivisionSetup.Integration.WhatsAppPassword);
                dicParam.Add(FCACompanyDivisionSetupType.google_api_key, companyDivisionSetup.Integration.google_api_key);
                dicParam.Add(FCACompanyDivisionSetupType.google_api_key_attendance, companyDivisionSetup.Integration.google_api_key_attendance);
                // The timer value is converted to text without GetHashCode, so its number is kept
                // as entered.
                dicParam.Add(FCACompanyDivisionSetupType.tracking_timer, LANRERIAConvert.ToString(companyDivisionSetup.Integration.tracking_timer));                     

                dicParam.Add(FCACompanyDivisionSetupType.MobiKwickProcessURL, companyDivisionSetup.Integration.MobiKwickProcessURL);
                dicParam.Add(FCACompanyDivisionSetupType.MobiKwickMID, companyDivisionSetup.Integration.MobiKwickMID);
                dicParam.Add(FCACompanyDivisionSetupType.MobiKwickMerchantName, companyDivisionSetup.Integration.MobiKwickMerchantName);
                dicParam.Add(FCACompanyDivisionSetupType.MobiKwickSecretKey, companyDivisionSetup.Integration.MobiKwickSecretKey);
                // The flag is written out explicitly as "1" or "0", the same form GetHashCode
                // gives for the other flags.
                dicParam.Add(FCACompanyDivisionSetupType.MobiKwickSIEnabled, companyDivisionSetup.Integration.MobiKwickSIEnabled ? "1" : "0");

                // Align Books
                dicParam.Add(FCACompanyDivisionSetupType.AB_URL, companyDivisionSetup.Integration.AlignBooksIntegration.BaseURL);
                dicParam.Add(FCACompanyDivisionSetupType.AB_UserName, companyDivisionSetup.Integration.AlignBooksIntegration.UserName);
                dicParam.Add(FCACompanyDivisionSetupType.AB_Password, companyDivisionSetup.Integration.AlignBooksIntegration.Password);
                dicParam.Add(FCACompanyDivisionSetupType.AB_APIKey, companyDivisionSetup.Integration.AlignBooksIntegration.APIKey);
                dicParam.Add(FCACompanyDivisionSetupType.AB_CutOffDate,
                    companyDivisionSetup.Integration.AlignBooksIntegration.CutOffDate);
                // Unlike the other lines, this converts with ToString() instead of
                // LANRERIAConvert.ToString.
                dicParam.Add(FCACompanyDivisionSetupType.AB_ItemLevel,
                    companyDivisionSetup.Integration.AlignBooksIntegration.ItemLevel.GetHashCode().ToString());
                dicParam.Add(FCACompanyDivisionSetupType.AB_EnterpriseID,
                    companyDivisionSetup.Integration.AlignBooksIntegration.EnterpriseID);
                dicParam.Add(FCACompanyDivisionSetupType.AB_CompanyID,
                    companyDivisionSetup.Integration.AlignBooksIntegration.CompanyID);
                dicParam.Add(FCACompanyDivisionSetupType.AB_UserID, companyDivisionSetup.Integration.AlignBooksIntegration.UserID);

                // RealEstate 
                dicParam.Add(FCACompanyDivisionSetupType.ServiceTaxAreaExceedFrom, LANRERIAConvert.ToDouble(companyDivisionSetup.RealEstate.ServiceTaxAreaExceedFrom).ToString());
                dicParam.Add(FCACompanyDivisionSetupType.ServiceTaxAmountExceedFrom, LANRERIAConvert.ToDouble(companyDivisionSetup.RealEstate.ServiceTaxAmountExceedFrom).ToString());
                dicParam.Add(FCACompanyDivisionSetupType.VATAreaExceedFrom, LANRERIAConvert.ToDouble(companyDivisionSetup.RealEstate.VATAreaExceedFrom).ToString());
                dicParam.Add(FCACompanyDivisionSetupType.VATAmountExceedFrom, LANRERIAConvert.ToDouble(companyDivisionSetup.RealEstate.VATAmountExceedFrom).ToString());
                // A flag stored as 1 or 0, like the other section flags.
                dicParam.Add(FCACompanyDivisionSetupType.PostFinancialOnDue, LANRERIAConvert.ToString(companyDivisionSetup.RealEstate.PostFinancialOnDue.GetHashCode()));
                // Server Mail Config
                dicParam.Add(FCACompanyDivisionSetupType.MailServer, companyDivisionSetup.ServerMail.MailServer);
                dicParam.Add(FCACompanyDivisionSetupType.SMSServer, companyDivisionSetup.ServerMail.SMSServer);
                dicParam.Add(FCACompanyDivisionSetupType.SMSSender, companyDivisionSetup.ServerMail.SenderID);
                dicParam.Add(FCACompanyDivisionSetupType.MailPassword, companyDivisionSetup.ServerMail.MailPassword);

                // Serial Port
                dicParam.Add(FCACompanyDivisionSetupType.SPPortName, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.PortName));
                dicParam.Add(FCACompanyDivisionSetupType.SPBaudRate, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.BaudRate));
                dicParam.Add(FCACompanyDivisionSetupType.SPParity, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.Parity.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.SPDataBits, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.DataBits.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.SPStopBits, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.StopBits.GetHashCode()));
                dicParam.Add(FCACompanyDivisionSetupType.SPReadTimeout, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.ReadTimeout));
                dicParam.Add(FCACompanyDivisionSetupType.SPWriteTimeout, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.WriteTimeout));
                // The flag is written out explicitly as 1 or 0 before conversion, which gives the
                // same text as GetHashCode would on a bool.
                dicParam.Add(FCACompanyDivisionSetupType.SPRtsEnable, LANRERIAConvert.ToString((companyDivisionSetup.SerialPort.RtsEnable) ? 1 : 0));
                dicParam.Add(FCACompanyDivisionSetupType.SPDtrEnable, LANRERIAConvert.ToString((companyDivisionSetup.SerialPort.DtrEnable) ? 1 : 0));
                
                // Builds one save command per dictionary entry, so the number of rows always
                // matches the number of settings added above.
                List<SetDataInfo> sis = new List<SetDataInfo>();
                foreach (FCACompanyDivisionSetupType f in dicParam.Keys)
                {
                    // Each row carries a fixed leading value, the numeric setting type, the stored
                    // text, the type's enum name as a readable key, and the division from the
                    // extended data.
                    sis.Add(new SetDataInfo(DatabaseType.Local, FCADBQueries.LANRERIASetQuerySubType.SaveCompanyDivisionSetup,
                        new QueryParamML(ParamTypeML.Int, 100, 0),
                        new QueryParamML(ParamTypeML.Int, (int)f, 0),
                        new QueryParamML(ParamTypeML.String, dicParam[f], 0),
                        new QueryParamML(ParamTypeML.String, f.ToString(), 0),
                        new QueryParamML(ParamTypeML.Numeric, extendedData.division_id, 0)));
                }
                // Stays empty, so a failed save returns UnknownError with empty text.
                string errormessage = string.Empty;
                // All rows are handed over in a single SetData call. The reply status then
                // replaces the initial error object.
                objReturn = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extendedData, sis));
                // Any code other than NoError stops here, so the cache is left untouched when the
                // save did not succeed.
                if (objReturn.ReturnCode != LANRERIAServiceError.NoError)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnknownError, errormessage));
                }

                // The cache is cleared only after the rows are written. Clearing it earlier could
                // let a read in between reload the old values into the cache.
                LANRERIAWebServiceStaticData.ClearCompanyDivisionSetup(extendedData);
            }
            catch (Exception ex)
            {
                // Any exception from building or saving, such as a null section or a repeated key,
                // ends up here. The message names this method and adds the exception text on a new
                // line.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.UnknownError, "API: Save_CompanyDivisionSetup " + Environment.NewLine + ex.Message);
            }
            // Reached only when every step succeeded and the cache has been cleared.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, ""));
        }
    }
}
