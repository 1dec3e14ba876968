/*
 * Turns a division setup object into one text value per setting type, writes all of those values
 * through a single SetData call, and then clears the cached copy of the setup. The method walks
 * each section of the setup object (general, finance, documents, taxation, inventory, production
 * and the rest) and converts every value to text. It collects the results in a dictionary keyed by
 * setting type. That dictionary then becomes a list of save commands, and each command also
 * carries the division id read from APIExtendedData. The order is fixed: extended data is found
 * first, the whole dictionary is built before any command exists, and the cache is cleared only
 * after the save reports NoError.
 */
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
                // The status text names the only argument, so a caller can see which input was
                // rejected. Nothing else in the method runs, not even the extended-data lookup.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: companyDivisionSetup");
            }
            // Starts out as an error so that an early return, such as the one just below, never
            // reports success.
            LANRERIAServiceRetObject objReturn = new LANRERIAServiceRetObject(LANRERIAServiceError.UnknownError, "Error");
            // The try covers every step from the lookup to the cache clear, so a throw anywhere
            // becomes an UnknownError status. If the cache clear itself throws, the caller gets
            // UnknownError even though SetData has already written the rows.
            try
            {
                // The division id used for every saved row comes from this extended data. The
                // status object is passed in, so a failed lookup can leave its own code and text
                // there.
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(objReturn);
                // At this point objReturn still holds whatever the lookup left in it. That is
                // UnknownError with the text "Error" unless GetExtendedData changed it, and it is
                // the status the caller receives.
                if (extendedData == null)
                {
                    // Returns before any row is built or saved when there is no extended data.
                    return objReturn;
                }
                // Keyed by setting type, so each type is stored at most once per call. Add throws
                // on a repeated key. The catch below turns that into UnknownError, and nothing is
                // saved because the row list is built only after this dictionary is complete.
                Dictionary<LANRERIACompanyDivisionSetupType, string> dicParam = new Dictionary<LANRERIACompanyDivisionSetupType, string>();
                // General
                dicParam.Add(LANRERIACompanyDivisionSetupType.DisplayUserDetailWithDocument, LANRERIAConvert.ToString(companyDivisionSetup.General.DisplayUserDetailWithDocument.GetHashCode()));
                // GetHashCode is used as the stored number. For a bool it gives 1 or 0, and for an
                // int it gives the int itself, so true is stored as "1".
                dicParam.Add(LANRERIACompanyDivisionSetupType.ManageDocumentHistory, LANRERIAConvert.ToString(companyDivisionSetup.General.ManageDocumentHistory.GetHashCode()));
                // Every value passed through GetHashCode is stored as the text of an int, never as
                // the value's own ToString form. Anything that reads these rows back has to map
                // that number back to the setting's value.
                dicParam.Add(LANRERIACompanyDivisionSetupType.MultiLanguageApplicable, LANRERIAConvert.ToString(companyDivisionSetup.General.MultiLanguageApplicable.GetHashCode()));
                // For choice settings such as this one, the saved number is whatever the
                // property's type returns from GetHashCode. For an enum backed by int, that is the
                // member's number, so renumbering the enum changes the meaning of rows already
                // saved.
                dicParam.Add(LANRERIACompanyDivisionSetupType.BusinessVertical, LANRERIAConvert.ToString(companyDivisionSetup.General.BusinessVertical.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.CustomizationFor, LANRERIAConvert.ToString(companyDivisionSetup.General.CustomizationFor.GetHashCode()));
                // Plain values such as this id are converted straight to text, not through
                // GetHashCode.
                dicParam.Add(LANRERIACompanyDivisionSetupType.BaseCurrency, LANRERIAConvert.ToString(companyDivisionSetup.General.BaseCurrencyID));
                dicParam.Add(LANRERIACompanyDivisionSetupType.MultipleCurrency, LANRERIAConvert.ToString(companyDivisionSetup.General.MultipleCurrency.GetHashCode()));
                // Like BaseCurrency, this value is converted directly, so its own text form is
                // saved. MultipleCurrency on the line before is saved as a hash number instead.
                dicParam.Add(LANRERIACompanyDivisionSetupType.ConsolidationCurrency, LANRERIAConvert.ToString(companyDivisionSetup.General.ConsolidationCurrency));
                dicParam.Add(LANRERIACompanyDivisionSetupType.TimeFormat, LANRERIAConvert.ToString(companyDivisionSetup.General.TimeFormat.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ReportDateFormat, LANRERIAConvert.ToString(companyDivisionSetup.General.ReportDateFormat.GetHashCode()));
                // DateSeparator is hashed as well, so the row holds the int from GetHashCode
                // rather than the property's own text form.
                dicParam.Add(LANRERIACompanyDivisionSetupType.DateSeparator, LANRERIAConvert.ToString(companyDivisionSetup.General.DateSeparator.GetHashCode()));
                // The General section adds fifteen rows. Thirteen go through GetHashCode, and two,
                // BaseCurrency and ConsolidationCurrency, are converted directly.
                dicParam.Add(LANRERIACompanyDivisionSetupType.UseNegativeAmountForReverseEntry, LANRERIAConvert.ToString(companyDivisionSetup.General.UseNegativeAmountForReverseEntry.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.SeperateDBForLog, LANRERIAConvert.ToString(companyDivisionSetup.General.SeperateDBForLog.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ApplyPartyTypeWiseUserRight, LANRERIAConvert.ToString(companyDivisionSetup.General.ApplyPartyTypeWiseUserRight.GetHashCode()));
                // Every section property is read without a null check. A null section throws
                // NullReferenceException, which the catch reports as UnknownError before anything
                // is saved.
                dicParam.Add(LANRERIACompanyDivisionSetupType.ManageSystemPerformanceLog, LANRERIAConvert.ToString(companyDivisionSetup.General.ManageSystemPerformanceLog.GetHashCode()));
                
                // Finance
                dicParam.Add(LANRERIACompanyDivisionSetupType.ManageExpenseBudget, LANRERIAConvert.ToString(companyDivisionSetup.Finance.ManageExpenseBudget.GetHashCode()));
                // Rows are written for every setting whatever its value, so a setup full of
                // defaults still produces all rows and stores "0" for false flags instead of
                // skipping them. Finance adds twenty-four entries, and MaxCashPayment is its only
                // one not hashed.
                dicParam.Add(LANRERIACompanyDivisionSetupType.PostUnAuthorizedFinancial, LANRERIAConvert.ToString(companyDivisionSetup.Finance.PostUnAuthorizedFinancial.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.PartyCreditDaysCheckingBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Finance.PartyCreditDaysCheckingBasedOn.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.UseBankReceiptPaymentAsJournal, LANRERIAConvert.ToString(companyDivisionSetup.Finance.UseBankReceiptPaymentAsJournal.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.PartyAdvanceControlThroughOrder, LANRERIAConvert.ToString(companyDivisionSetup.Finance.PartyAdvanceControlThroughOrder.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ManagePartyReconciliation, LANRERIAConvert.ToString(companyDivisionSetup.Finance.ManagePartyReconciliation.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ManageRevenueBudget, LANRERIAConvert.ToString(companyDivisionSetup.Finance.ManageRevenueBudget.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.UseLCForCustomer, LANRERIAConvert.ToString(companyDivisionSetup.Finance.UseLCForCustomer.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.UseLCForVendor, LANRERIAConvert.ToString(companyDivisionSetup.Finance.UseLCForVendor.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.TemplateBasedDiscountStructureInSales, LANRERIAConvert.ToString(companyDivisionSetup.Finance.TemplateBasedDiscountStructureInSales.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ReduceRateByTaxRateInSales, LANRERIAConvert.ToString(companyDivisionSetup.Finance.ReduceRateByTaxRateInSales.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ReduceRateByTaxRateInPurchase, LANRERIAConvert.ToString(companyDivisionSetup.Finance.ReduceRateByTaxRateInPurchase.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.TDSApplicable, LANRERIAConvert.ToString(companyDivisionSetup.Finance.TDSApplicable.GetHashCode()));                
                dicParam.Add(LANRERIACompanyDivisionSetupType.TCSTaxApplicable, LANRERIAConvert.ToString(companyDivisionSetup.Finance.TCSTaxApplicable.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.TDSRoundOff, LANRERIAConvert.ToString(companyDivisionSetup.Finance.TDSRoundOff.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.PostFinancialsForInventory, LANRERIAConvert.ToString(companyDivisionSetup.Finance.PostFinancialsForInventory.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.PurchaseExtraCostAllocationMethod, LANRERIAConvert.ToString(companyDivisionSetup.Finance.PurchaseExtraCostAllocationMethod.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.BillWiseOutstanding, LANRERIAConvert.ToString(companyDivisionSetup.Finance.BillWiseOutstanding.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.DisplayBalanceWith, LANRERIAConvert.ToString(companyDivisionSetup.Finance.DisplayBalanceWith.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.BillWiseOutstandingAt, LANRERIAConvert.ToString(companyDivisionSetup.Finance.BillWiseOutstandingAt.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.BillsOSAllowNegativeAdjustment, LANRERIAConvert.ToString(companyDivisionSetup.Finance.BillsOSAllowNegativeAdjustment.GetHashCode()));
                // An amount is stored as its text form, not as a code.
                dicParam.Add(LANRERIACompanyDivisionSetupType.MaxCashPayment, LANRERIAConvert.ToString(companyDivisionSetup.Finance.MaxCashPayment));
                dicParam.Add(LANRERIACompanyDivisionSetupType.CashDiscountOnBill, LANRERIAConvert.ToString(companyDivisionSetup.Finance.CashDiscountOnBill.GetHashCode()));
                // Each row also carries the setting type's name from f.ToString(). Renaming a
                // member such as BankReconciallationOption therefore changes the key text saved
                // for it, while the number stored beside it stays the same.
                dicParam.Add(LANRERIACompanyDivisionSetupType.BankReconciallationOption, LANRERIAConvert.ToString(companyDivisionSetup.Finance.BankReconciallationOption.GetHashCode()));
                
                // Documents
                dicParam.Add(LANRERIACompanyDivisionSetupType.SalesTeamReportingRequired, LANRERIAConvert.ToString(companyDivisionSetup.Documents.SalesTeamReportingRequired.GetHashCode()));
                // Every Documents setting goes through GetHashCode, so this section adds eight
                // rows, all holding integer text.
                dicParam.Add(LANRERIACompanyDivisionSetupType.UseRollingMillProduction, LANRERIAConvert.ToString(companyDivisionSetup.Documents.UseRollingMillProduction.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.VehicleGateEntry, LANRERIAConvert.ToString(companyDivisionSetup.Documents.VehicleGateEntry.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.SecondarySalesRegistration, LANRERIAConvert.ToString(companyDivisionSetup.Documents.SecondarySalesRegistration.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.UseWarrantySystem, LANRERIAConvert.ToString(companyDivisionSetup.Documents.UseWarrantySystem.GetHashCode()));
                // IQCBasedOn is a choice, yet it is stored as its GetHashCode number in the same
                // form as the flags around it. The row alone does not show whether a value was a
                // flag or a choice.
                dicParam.Add(LANRERIACompanyDivisionSetupType.IQCBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Documents.IQCBasedOn.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.AllowSameSeriesInMultipleDocument, LANRERIAConvert.ToString(companyDivisionSetup.Documents.AllowSameSeriesInMultipleDocument.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ManageSecondarySales, LANRERIAConvert.ToString(companyDivisionSetup.Documents.ManageSecondarySales.GetHashCode()));
                
                // Taxation
                dicParam.Add(LANRERIACompanyDivisionSetupType.SurchargeApplicable, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.SurchargeApplicable.GetHashCode()));
                // Taxation adds sixteen entries. Fifteen are hashed flags and based-on choices,
                // and one is the plain string GSTEffectiveFrom at the end.
                dicParam.Add(LANRERIACompanyDivisionSetupType.SalesTaxCodeMappingBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.SalesTaxCodeMappingBasedOn.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.PurchaseTaxCodeMappingBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.PurchaseTaxCodeMappingBasedOn.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.AdditionalTaxRateComponent, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.AdditionalTaxRateComponent.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ServiceInTaxCodeMappingBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ServiceInTaxCodeMappingBasedOn.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ServiceOutTaxCodeMappingBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ServiceOutTaxCodeMappingBasedOn.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.POSSalesTaxCodeMappingBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.POSSalesTaxCodeMappingBasedOn.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ExiceApplicable, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ExiceApplicable.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ExiceType, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ExiceType.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ServiceTaxApplicable, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ServiceTaxApplicable.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ReduceRateByExciseRateInSales, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ReduceRateByExciseRateInSales.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ReduceRateByExciseRateInPurchase, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.ReduceRateByExciseRateInPurchase.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.SwachBharatCessComponent, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.SwachBharatCessComponent.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.KrishiVikasCessComponent, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.KrishiVikasCessComponent.GetHashCode()));
                // This is the last hashed Taxation value. The string that follows is the only one
                // in this section added without any conversion.
                dicParam.Add(LANRERIACompanyDivisionSetupType.DefaultGLDivisionWise, LANRERIAConvert.ToString(companyDivisionSetup.Taxation.DefaultGLDivisionWise.GetHashCode()));
                // Already a string, so it is stored exactly as given, and a null is passed on
                // unchanged.
                dicParam.Add(LANRERIACompanyDivisionSetupType.GSTEffectiveFrom, companyDivisionSetup.Taxation.GSTEffectiveFrom);
                 
                // Inventory
                dicParam.Add(LANRERIACompanyDivisionSetupType.InventoryLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.InventoryLevel.GetHashCode()));
                // The setup object builds this string itself, so its format is whatever that
                // method returns.
                dicParam.Add(LANRERIACompanyDivisionSetupType.LookupPriority, companyDivisionSetup.Inventory.GetLookupPriority());
                // The LookupPriority text just above comes from a method on the Inventory section.
                // An exception inside that method also lands in the catch and stops the save
                // before any row exists.
                dicParam.Add(LANRERIACompanyDivisionSetupType.UseUPC, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.UseUPC.GetHashCode()));
                // The key name and the property name differ here. The saved row carries the key's
                // name, InventoryGLAccountBy, not the property's name.
                dicParam.Add(LANRERIACompanyDivisionSetupType.InventoryGLAccountBy, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.InventoryGLAccountsBy.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.StockCostingLocationLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.StockCostingLocationLevel.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.SalesGLAccountsBy, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.SalesGLAccountsBy.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.MinimunReorderLocationLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.MinimunReorderLocationLevel.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.SetItemExtraFieldAtLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.SetItemExtraFieldAtLevel.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.SetItemAttributeAtLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.SetItemAttributeAtLevel.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.SetItemSubDetailAttributeAtLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.SetItemSubDetailAttributeAtLevel.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.SetItemMultiDetailAttributeAtLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.SetItemMultiDetailAttributeAtLevel.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.PurchaseGLAccountsBy, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.PurchaseGLAccountsBy.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.InwardRateItemLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.InwardRateItemLevel.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.OutwardRateItemLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.OutwardRateItemLevel.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ServiceInwardType, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.ServiceInwardType.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ServiceOutwardType, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.ServiceOutwardType.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.COGsGLAccountsBy, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.COGsGLAccountsBy.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.StockBalanceCheckingLocationLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.StockBalanceCheckingLocationLevel.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.UseMultiDetailAsSerialNumber, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.UseMultiDetailAsSerialNumber.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.BrandWiseDocument, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.BrandWiseDocument.GetHashCode()));
                // A length is stored as a number, not as a flag code.
                dicParam.Add(LANRERIACompanyDivisionSetupType.LookupLength, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.LookupLength));
                dicParam.Add(LANRERIACompanyDivisionSetupType.PostUnAuthorizedStockTransaction, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.PostUnAuthorizedStockTransaction.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ServiceInwardGLAccountsBy, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.ServiceInwardGLAccountsBy.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ServiceOutwardGLAccountsBy, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.ServiceOutwardGLAccountsBy.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.ManageChronologyInSerialIMEIIssue, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.ManageChronologyInSerialIMEIIssue.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.StockValuationMethod, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.StockValuationMethod.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.PackVsStockConversion, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.PackVsStockConversion.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.StockBalanceCheckingItemLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.StockBalanceCheckingItemLevel.GetHashCode()));   
                // This display string and the config on the next line come from setup methods and
                // are stored unchanged.
                dicParam.Add(LANRERIACompanyDivisionSetupType.ItemBalanceDisplayString, companyDivisionSetup.Inventory.GetItemBalanceDisplayString());
                dicParam.Add(LANRERIACompanyDivisionSetupType.ItemBalanceDisplayConfig, companyDivisionSetup.Inventory.GetItemBalanceDisplayConfig());
                dicParam.Add(LANRERIACompanyDivisionSetupType.ItemRateDecimal, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.ItemRateDecimal.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.WHGroupRequired, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.WHGroupRequired.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.CustomerItemGroupBrandBinding, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.CustomerItemGroupBrandBinding.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.MinimunReorderItemLevel, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.MinimunReorderItemLevel.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.UseWarehouse, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.UseWarehouse.GetHashCode()));
                // Text values go through LANRERIAConvert.ToString, unlike the string settings further
                // down, which are added as they are.
                dicParam.Add(LANRERIACompanyDivisionSetupType.BarcodeDefaultSuffixCharacter, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.BarcodeDefaultSuffixCharacter));
                // TransporterRateAttributes is converted directly, while TransporterRateQty on the
                // next line is hashed, so these two related settings are stored in different
                // forms.
                dicParam.Add(LANRERIACompanyDivisionSetupType.TransporterRateAttributes, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.TransporterRateAttributes));
                dicParam.Add(LANRERIACompanyDivisionSetupType.TransporterRateQty, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.TransporterRateQty.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.BatchwiseInventory, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.BatchwiseInventory.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.BatchMfgExpDateFormat, LANRERIAConvert.ToString(companyDivisionSetup.Inventory.BatchMfgExpDateFormat.GetHashCode()));
                
                // Production
                dicParam.Add(LANRERIACompanyDivisionSetupType.PlantCapacityPerDayBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Production.PlantCapacityPerDayBasedOn.GetHashCode()));
                // Production contributes three rows, Garment six, POS four and Mobile Production
                // three. Adding or removing a setting in any section changes the number of rows
                // sent in the single SetData call.
                dicParam.Add(LANRERIACompanyDivisionSetupType.QualityParameterBasedOn, LANRERIAConvert.ToString(companyDivisionSetup.Production.QualityParameterBasedOn.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.UseBinQC, LANRERIAConvert.ToString(companyDivisionSetup.Production.UseBinQC.GetHashCode()));
                
                // Garment
                dicParam.Add(LANRERIACompanyDivisionSetupType.CartonWiseIssueDetail, LANRERIAConvert.ToString(companyDivisionSetup.Garment.CartonWiseIssueDetail.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.UseKNP, LANRERIAConvert.ToString(companyDivisionSetup.Garment.UseKNP.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.GenerateMultiDetailUPC, LANRERIAConvert.ToString(companyDivisionSetup.Garment.GenerateMultiDetailUPC.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.StyleDetailAtComponentLevel, LANRERIAConvert.ToString(companyDivisionSetup.Garment.StyleDetailAtComponentLevel.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.UseLayerCard, LANRERIAConvert.ToString(companyDivisionSetup.Garment.UseLayerCard.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.BuyerOrderBasedStock, LANRERIAConvert.ToString(companyDivisionSetup.Garment.BuyerOrderBasedStock.GetHashCode()));
                 
                // POS 
                dicParam.Add(LANRERIACompanyDivisionSetupType.POSOrderBooking, LANRERIAConvert.ToString(companyDivisionSetup.POS.POSOrderBooking.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.MarkupRateRoundOff, LANRERIAConvert.ToString(companyDivisionSetup.POS.MarkupRateRoundOff.GetHashCode()));
                // The party lookup order is built by the POS section itself, in the same way as
                // the inventory lookup priority.
                dicParam.Add(LANRERIACompanyDivisionSetupType.PartyLookupPriority, companyDivisionSetup.POS.GetPartyLookupPriority());
                dicParam.Add(LANRERIACompanyDivisionSetupType.POSMarkup, LANRERIAConvert.ToString(companyDivisionSetup.POS.POSMarkup.GetHashCode()));
                
                // Mobile Production
                dicParam.Add(LANRERIACompanyDivisionSetupType.IssueSFGOnPackagingLine, LANRERIAConvert.ToString(companyDivisionSetup.MobileProduction.IssueSFGOnPackagingLine.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.KitBasedMaterialHandling, LANRERIAConvert.ToString(companyDivisionSetup.MobileProduction.KitBasedMaterialHandling.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.SkipActiveOrderCheckingOn, LANRERIAConvert.ToString(companyDivisionSetup.MobileProduction.SkipActiveOrderCheckingOn.GetHashCode()));
                
                // Integration
                dicParam.Add(LANRERIACompanyDivisionSetupType.UpdateSalesInAlignBooks, LANRERIAConvert.ToString(companyDivisionSetup.Integration.UpdateSalesInAlignBooks.GetHashCode()));
                // This key goes through LANRERIAConvert.ToString, while the URLs, names and
                // passwords that follow are added as given. It is the only value in this group
                // that passes through that converter.
                dicParam.Add(LANRERIACompanyDivisionSetupType.BajajFinanceSecuritykey, LANRERIAConvert.ToString(companyDivisionSetup.Integration.BajajFinanceSecuritykey));
                // Strings in this section are stored as given, with no trimming and no null
                // conversion.
                dicParam.Add(LANRERIACompanyDivisionSetupType.WebServiceURL, companyDivisionSetup.Integration.WebServiceURL);
                // These values are added with no conversion, which compiles only because each
                // property is already a string. Changing one of them to another type means adding
                // a conversion here.
                dicParam.Add(LANRERIACompanyDivisionSetupType.WhatsAppURL, companyDivisionSetup.Integration.WhatsAppURL);
                dicParam.Add(LANRERIACompanyDivisionSetupType.WhatsAppUserName, companyDivisionSetup.Integration.WhatsAppUserName);
                dicParam.Add(LANRERIACompanyDivisionSetupType.WhatsAppPassword, companyDivisionSetup.Integration.WhatsAppPassword);
                dicParam.Add(LANRERIACompanyDivisionSetupType.google_api_key, companyDivisionSetup.Integration.google_api_key);
                dicParam.Add(LANRERIACompanyDivisionSetupType.google_api_key_attendance, companyDivisionSetup.Integration.google_api_key_attendance);
                // The timer value is converted to text without GetHashCode, so its number is kept
                // as entered.
                dicParam.Add(LANRERIACompanyDivisionSetupType.tracking_timer, LANRERIAConvert.ToString(companyDivisionSetup.Integration.tracking_timer));                     

                dicParam.Add(LANRERIACompanyDivisionSetupType.MobiKwickProcessURL, companyDivisionSetup.Integration.MobiKwickProcessURL);
                dicParam.Add(LANRERIACompanyDivisionSetupType.MobiKwickMID, companyDivisionSetup.Integration.MobiKwickMID);
                dicParam.Add(LANRERIACompanyDivisionSetupType.MobiKwickMerchantName, companyDivisionSetup.Integration.MobiKwickMerchantName);
                dicParam.Add(LANRERIACompanyDivisionSetupType.MobiKwickSecretKey, companyDivisionSetup.Integration.MobiKwickSecretKey);
                // The flag is written out explicitly as "1" or "0", the same form GetHashCode
                // gives for the other flags.
                dicParam.Add(LANRERIACompanyDivisionSetupType.MobiKwickSIEnabled, companyDivisionSetup.Integration.MobiKwickSIEnabled ? "1" : "0");

                // Align Books
                dicParam.Add(LANRERIACompanyDivisionSetupType.AB_URL, companyDivisionSetup.Integration.AlignBooksIntegration.BaseURL);
                // The remaining integration values come from a nested object, so both the
                // Integration section and that nested object must be non-null. Otherwise the catch
                // reports UnknownError and nothing is written.
                dicParam.Add(LANRERIACompanyDivisionSetupType.AB_UserName, companyDivisionSetup.Integration.AlignBooksIntegration.UserName);
                dicParam.Add(LANRERIACompanyDivisionSetupType.AB_Password, companyDivisionSetup.Integration.AlignBooksIntegration.Password);
                dicParam.Add(LANRERIACompanyDivisionSetupType.AB_APIKey, companyDivisionSetup.Integration.AlignBooksIntegration.APIKey);
                // CutOffDate is added as given, so it is already a string. Its date format is
                // whatever the caller put there, because no parsing or formatting happens on this
                // side.
                dicParam.Add(LANRERIACompanyDivisionSetupType.AB_CutOffDate,
                    companyDivisionSetup.Integration.AlignBooksIntegration.CutOffDate);
                // Unlike the other lines, this converts with ToString() instead of
                // LANRERIAConvert.ToString.
                dicParam.Add(LANRERIACompanyDivisionSetupType.AB_ItemLevel,
                    companyDivisionSetup.Integration.AlignBooksIntegration.ItemLevel.GetHashCode().ToString());
                // EnterpriseID and CompanyID are also added unconverted, so they are strings as
                // well. Splitting each call over two lines changes nothing about what is stored.
                dicParam.Add(LANRERIACompanyDivisionSetupType.AB_EnterpriseID,
                    companyDivisionSetup.Integration.AlignBooksIntegration.EnterpriseID);
                dicParam.Add(LANRERIACompanyDivisionSetupType.AB_CompanyID,
                    companyDivisionSetup.Integration.AlignBooksIntegration.CompanyID);
                dicParam.Add(LANRERIACompanyDivisionSetupType.AB_UserID, companyDivisionSetup.Integration.AlignBooksIntegration.UserID);

                // RealEstate 
                dicParam.Add(LANRERIACompanyDivisionSetupType.ServiceTaxAreaExceedFrom, LANRERIAConvert.ToDouble(companyDivisionSetup.RealEstate.ServiceTaxAreaExceedFrom).ToString());
                dicParam.Add(LANRERIACompanyDivisionSetupType.ServiceTaxAmountExceedFrom, LANRERIAConvert.ToDouble(companyDivisionSetup.RealEstate.ServiceTaxAmountExceedFrom).ToString());
                dicParam.Add(LANRERIACompanyDivisionSetupType.VATAreaExceedFrom, LANRERIAConvert.ToDouble(companyDivisionSetup.RealEstate.VATAreaExceedFrom).ToString());
                dicParam.Add(LANRERIACompanyDivisionSetupType.VATAmountExceedFrom, LANRERIAConvert.ToDouble(companyDivisionSetup.RealEstate.VATAmountExceedFrom).ToString());
                // A flag stored as 1 or 0, like the other section flags.
                dicParam.Add(LANRERIACompanyDivisionSetupType.PostFinancialOnDue, LANRERIAConvert.ToString(companyDivisionSetup.RealEstate.PostFinancialOnDue.GetHashCode()));
                // Server Mail Config
                dicParam.Add(LANRERIACompanyDivisionSetupType.MailServer, companyDivisionSetup.ServerMail.MailServer);
                // These server settings are added as given. The SMSSender key takes its text from
                // the SenderID property, so the stored key name and the property name differ.
                dicParam.Add(LANRERIACompanyDivisionSetupType.SMSServer, companyDivisionSetup.ServerMail.SMSServer);
                dicParam.Add(LANRERIACompanyDivisionSetupType.SMSSender, companyDivisionSetup.ServerMail.SenderID);
                dicParam.Add(LANRERIACompanyDivisionSetupType.MailPassword, companyDivisionSetup.ServerMail.MailPassword);

                // Serial Port
                dicParam.Add(LANRERIACompanyDivisionSetupType.SPPortName, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.PortName));
                // The baud rate is converted directly, so a value of 9600 is saved as "9600".
                // Parity, data bits and stop bits on the next lines go through GetHashCode
                // instead.
                dicParam.Add(LANRERIACompanyDivisionSetupType.SPBaudRate, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.BaudRate));
                dicParam.Add(LANRERIACompanyDivisionSetupType.SPParity, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.Parity.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.SPDataBits, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.DataBits.GetHashCode()));
                dicParam.Add(LANRERIACompanyDivisionSetupType.SPStopBits, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.StopBits.GetHashCode()));
                // Both timeouts are converted directly, like the baud rate, so the number is kept
                // as set.
                dicParam.Add(LANRERIACompanyDivisionSetupType.SPReadTimeout, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.ReadTimeout));
                dicParam.Add(LANRERIACompanyDivisionSetupType.SPWriteTimeout, LANRERIAConvert.ToString(companyDivisionSetup.SerialPort.WriteTimeout));
                // The flag is written out explicitly as 1 or 0 before conversion, which gives the
                // same text as GetHashCode would on a bool.
                dicParam.Add(LANRERIACompanyDivisionSetupType.SPRtsEnable, LANRERIAConvert.ToString((companyDivisionSetup.SerialPort.RtsEnable) ? 1 : 0));
                // DtrEnable uses the same 1-or-0 form as RtsEnable, so true gives "1" and false
                // gives "0".
                dicParam.Add(LANRERIACompanyDivisionSetupType.SPDtrEnable, LANRERIAConvert.ToString((companyDivisionSetup.SerialPort.DtrEnable) ? 1 : 0));
                
                // Builds one save command per dictionary entry, so the number of rows always
                // matches the number of settings added above.
                List<SetDataInfo> sis = new List<SetDataInfo>();
                // Each key yields exactly one SetDataInfo, and dicParam[f] fetches the value added
                // for that key. All rows share DatabaseType.Local, the save subtype, the fixed
                // leading value and the same division id, so only the setting number, value and
                // name vary. For a setting type numbered 5 whose flag is true, the row carries 5,
                // "1" and that member's name.
                foreach (LANRERIACompanyDivisionSetupType f in dicParam.Keys)
                {
                    // Each row carries a fixed leading value, the numeric setting type, the stored
                    // text, the type's enum name as a readable key, and the division from the
                    // extended data.
                    sis.Add(new SetDataInfo(DatabaseType.Local, FCADBQueries.LANRERIASetQuerySubType.SaveCompanyDivisionSetup,
                        new QueryParamML(ParamTypeML.Int, 100, 0),
                        new QueryParamML(ParamTypeML.Int, (int)f, 0),
                        new QueryParamML(ParamTypeML.String, dicParam[f], 0),
                        new QueryParamML(ParamTypeML.String, f.ToString(), 0),
                        new QueryParamML(ParamTypeML.Guid, extendedData.division_id, 0)));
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
                    // ReturnWithQuery here wraps a new UnknownError object, so the code and text
                    // that SetData returned are replaced. Only the NoError test above ever reads
                    // them.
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
