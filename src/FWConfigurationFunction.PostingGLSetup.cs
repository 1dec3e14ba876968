/*
 * Configuration helpers on the partial FWConfigurationFunction class turn stored company, division
 * and document settings into objects that callers use. One method combines three inputs to decide,
 * for one document type, which GL option applies to its main posting, inventory posting and COGS
 * posting, and which master list supplies each account: the company-division setup, the menu
 * item's document property and the per-document setup. Another reads a pipe-separated password
 * policy from the company config and checks a new password against its minimum counts. The last
 * two read the division's payroll GL mappings and per-control UI validation rows into lists.
 * Failures come back as null with an error string, or as a service return object carrying an error
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Newtonsoft.Json;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        /// <summary>
        /// Returns null whenever either settings lookup reports an error through strErrorInfo.
        /// Otherwise it returns a setup whose main, inventory and COGS options are decided in three
        /// independent passes, plus a posting list type chosen from the billing type.
        /// </summary>
        internal static LANRERIAPostingGLSetup GetPostingGLSetupForDocument(APIExtendedData apiData, LANRERIAMenuMaster VType, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // Any option a branch below does not assign keeps the default that
            // LANRERIAPostingGLSetup gives it.
            LANRERIAPostingGLSetup setup = new LANRERIAPostingGLSetup();

            // strErrorInfo is overwritten by the document setup lookup below, so each lookup's
            // error must be checked right after its own call.
            FCANCompanyDivisionSetup divisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return null;

            FCANCompanyDivisionSetup.InventorySetup inventorySetup = divisionSetup.Inventory;
            FCANCompanyDivisionSetup.FinanceSetup financeSetup = divisionSetup.Finance;

            // This lookup has no error output; its UISubCategory and BillingSetupDocumentType
            // drive several of the branches below.
            LANRERIADocumentProperty dp = LANRERIAWebServiceStaticData.GetMenuItemProperty(VType);

            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return null;

            // Only the named document types bypass the ledger-mapping logic in default. A named
            // case that assigns nothing leaves PostingGLOption at its default.
            switch (VType)
            {
                case LANRERIAMenuMaster.DebitNote_DE:
                case LANRERIAMenuMaster.SalesReturns_DE:
                case LANRERIAMenuMaster.SalesChallan_DE:
                case LANRERIAMenuMaster.PurchaseReturnChallan_DE:
                case LANRERIAMenuMaster.SalesInvoiceServerside_DE:
                case LANRERIAMenuMaster.SIChallanProcess_Client_DE:
                case LANRERIAMenuMaster.AssemblyVoucher_DE:
                case LANRERIAMenuMaster.DisassemblyVoucher_DE:
                case LANRERIAMenuMaster.PickListForPacking_DE:
                    // This group looks at the document's own flag. With Yes the option becomes
                    // CompanyDivisionSetup; with No it is left at the default, not set to None.
                    if (documentSetup.PostFinancialsForInventory == LANRERIAYesNo.Yes)
                        setup.PostingGLOption = LANRERIAPostingGLOption.CompanyDivisionSetup;
                    break;
                // These two return challans always get CompanyDivisionSetup, whatever either
                // financial flag says.
                case LANRERIAMenuMaster.SupplierReturnChallan_DE:
                case LANRERIAMenuMaster.CustomerReturnChallan_DE:
                    setup.PostingGLOption = LANRERIAPostingGLOption.CompanyDivisionSetup;
                    break;
                case LANRERIAMenuMaster.PurchaseOrder_DE:
                case LANRERIAMenuMaster.PurchaseIndent_DE:
                case LANRERIAMenuMaster.SalesInvoice_DE:
                case LANRERIAMenuMaster.CustomerOrder_DE:
                case LANRERIAMenuMaster.SalesOrder_DE:
                case LANRERIAMenuMaster.ServiceOrder_DE:
                case LANRERIAMenuMaster.ConsumedMaterials_DE:
                case LANRERIAMenuMaster.ProducedMaterials_DE:
                case LANRERIAMenuMaster.VendorVoucherReceipt_DE:
                case LANRERIAMenuMaster.JobWorkOrder_DE:
                    // This group looks at the division's finance flag instead. Anything but Yes
                    // forces None; Yes leaves the default in place.
                    if (financeSetup.PostFinancialsForInventory != LANRERIAYesNo.Yes)
                        setup.PostingGLOption = LANRERIAPostingGLOption.None;
                    break;
                default:
                    {
                        // This starts at None, so a billing type that matches none of the branches
                        // below ends with PostingGLOption None.
                        LANRERIALedgerMappingBasedOn lgMappingBasedOn = LANRERIALedgerMappingBasedOn.None;
                        // Service, POS and transportation subcategories are tested first, so they
                        // get no posting GL even when their billing type is a sales invoice.
                        if (dp.UISubCategory == FCAUISubCategory.Service
                            || dp.UISubCategory == FCAUISubCategory.POSEOD
                            || dp.UISubCategory == FCAUISubCategory.POSBilling
                            || dp.UISubCategory == FCAUISubCategory.TransportationMaster)
                            lgMappingBasedOn = LANRERIALedgerMappingBasedOn.None;
                        else if (dp.BillingSetupDocumentType == LANRERIABillSetupDocumentType.SalesInvoice
                            || dp.BillingSetupDocumentType == LANRERIABillSetupDocumentType.SalesReturn)
                            lgMappingBasedOn = inventorySetup.SalesGLAccountsBy;
                        else if (dp.BillingSetupDocumentType == LANRERIABillSetupDocumentType.PurchaseBill)
                            lgMappingBasedOn = inventorySetup.PurchaseGLAccountsBy;
                        else if (dp.BillingSetupDocumentType == LANRERIABillSetupDocumentType.ServiceInwardD12)
                            lgMappingBasedOn = inventorySetup.ServiceInwardGLAccountsBy;
                        else if (dp.BillingSetupDocumentType == LANRERIABillSetupDocumentType.ServiceOutward)
                            lgMappingBasedOn = inventorySetup.ServiceOutwardGLAccountsBy;

                        // Trace: a purchase bill whose PurchaseGLAccountsBy is an item-wise basis
                        // gives ItemWise. Any other basis that is not None gives
                        // CompanyDivisionSetup.
                        if (lgMappingBasedOn == LANRERIALedgerMappingBasedOn.None)
                            setup.PostingGLOption = LANRERIAPostingGLOption.None;
                        else if (LANRERIAConvert.IsItemWiseGLMapping(lgMappingBasedOn))
                            setup.PostingGLOption = LANRERIAPostingGLOption.ItemWise;
                        else
                            setup.PostingGLOption = LANRERIAPostingGLOption.CompanyDivisionSetup;
                    }
                    break;
            }

            // The list type depends on the billing type alone for every VType, including those
            // handled by the named cases above. Other billing types leave PostingListType at its
            // default.
            if (dp.BillingSetupDocumentType == LANRERIABillSetupDocumentType.SalesInvoice
                            || dp.BillingSetupDocumentType == LANRERIABillSetupDocumentType.SalesReturn)
                setup.PostingListType = LANRERIAMasterListType.SalesGLAccounts;
            else if (dp.BillingSetupDocumentType == LANRERIABillSetupDocumentType.PurchaseBill)
                setup.PostingListType = LANRERIAMasterListType.PurchaseGLAccounts;
            else if (dp.BillingSetupDocumentType == LANRERIABillSetupDocumentType.ServiceInwardD12)
                setup.PostingListType = LANRERIAMasterListType.ServiceInwardGLAccounts;
            else if (dp.BillingSetupDocumentType == LANRERIABillSetupDocumentType.ServiceOutward)
                setup.PostingListType = LANRERIAMasterListType.ServiceOutwardGLAccounts;

            //Inventory Posting

            if (inventorySetup.InventoryGLAccountsBy == LANRERIALedgerMappingBasedOn.None
                || (financeSetup.PostFinancialsForInventory != LANRERIAYesNo.Yes && documentSetup.PostFinancialsForInventory != LANRERIAYesNo.Yes)
                )
            {
                // Inventory posting is off when the division has no inventory GL basis, or when
                // neither the finance setup nor the document setup posts financials for inventory.
                // A Yes on either flag is enough to go on.
                setup.InventoryGLOption = LANRERIAPostingGLOption.None;
            }
            else
            {
                // The Service subcategory never posts inventory, whatever the document type.
                if (dp.UISubCategory == FCAUISubCategory.Service)
                    setup.InventoryGLOption = LANRERIAPostingGLOption.None;
                else
                {
                    // isSet stays false for any VType not listed. That leaves InventoryGLOption
                    // and InventoryListType at their defaults rather than forcing None.
                    bool isSet = false;
                    switch (VType)
                    {
                        case LANRERIAMenuMaster.PurchaseInvoice_DE:
                            isSet = true;
                            break;
                        case LANRERIAMenuMaster.PurchaseChallan_DE:
                        case LANRERIAMenuMaster.PurchaseReturns_DE:
                            // Trace: a purchase challan whose parent is a purchase invoice and
                            // whose UpdateStock is No is skipped. With UpdateStock Yes, or with
                            // any other parent, it posts inventory.
                            if (documentSetup.UpdateStock == LANRERIAYesNo.Yes || documentSetup.ParentDocument != LANRERIAMenuMaster.PurchaseInvoice_DE)
                                isSet = true;
                            break;
                        case LANRERIAMenuMaster.SupReturnNote_DE:
                            // A supplier return note is skipped only when its parent is a purchase
                            // order and it does not update stock.
                            if (documentSetup.UpdateStock == LANRERIAYesNo.Yes ||
                                documentSetup.ParentDocument != LANRERIAMenuMaster.PurchaseOrder_DE)
                                isSet = true;
                            break;
                        case LANRERIAMenuMaster.CustomerReturnNote_DE:
                        case LANRERIAMenuMaster.ReturnNote_DE:
                            // The return notes are skipped only when their parent is a sales
                            // invoice and UpdateStock is not Yes.
                            if (documentSetup.ParentDocument != LANRERIAMenuMaster.SalesInvoice_DE || documentSetup.UpdateStock == LANRERIAYesNo.Yes)
                                isSet = true;
                            break;
                        case LANRERIAMenuMaster.SalesChallan_DE:
                        case LANRERIAMenuMaster.PickListForPacking_DE:
                        case LANRERIAMenuMaster.AssemblyVoucher_DE:
                        case LANRERIAMenuMaster.DisassemblyVoucher_DE:
                        case LANRERIAMenuMaster.DispatchNote_DE:
                        case LANRERIAMenuMaster.StockVerification_DE:
                        case LANRERIAMenuMaster.StockAdjustment_DE:
                        case LANRERIAMenuMaster.PurchaseForecast_DE:
                        case LANRERIAMenuMaster.DispatchPlan_DE:
                        case LANRERIAMenuMaster.RecdFreightInvoice_DE:
                        case LANRERIAMenuMaster.OutwardFreightInvoice_DE:
                        case LANRERIAMenuMaster.SalesInvoiceServerside_DE:
                        case LANRERIAMenuMaster.SaleAgreements_DE:
                        case LANRERIAMenuMaster.FODispatchChallan_DE:
                        case LANRERIAMenuMaster.OutwardChallan_DE:
                        case LANRERIAMenuMaster.AdvancedShipmentNotice_DE:
                        case LANRERIAMenuMaster.VisitBasedOrder_DE:
                        case LANRERIAMenuMaster.IGP_DE:
                        case LANRERIAMenuMaster.MaterialIssue_DE:
                        case LANRERIAMenuMaster.MaterialReceipt_DE:
                        case LANRERIAMenuMaster.CreditDebitNote_DE:
                        case LANRERIAMenuMaster.RoutePlanning_DE:
                        case LANRERIAMenuMaster.VendorVoucher_DE:
                        case LANRERIAMenuMaster.SupplierReturnChallan_DE:
                        case LANRERIAMenuMaster.CustomerReturnChallan_DE:
                        case LANRERIAMenuMaster.GoodsReceiptNote_DE:
                        case LANRERIAMenuMaster.GoodsReturnNote_DE:
                        case LANRERIAMenuMaster.StockTransferOut_DE:
                        case LANRERIAMenuMaster.StockTransferIn_DE:
                        case LANRERIAMenuMaster.BranchTransferChallan_DE:
                        case LANRERIAMenuMaster.BranchTransferReceipt_DE:
                        case LANRERIAMenuMaster.ProductionIssue_DE:
                        case LANRERIAMenuMaster.ProductionReceipt_DE:
                        case LANRERIAMenuMaster.StockOpening_DE:
                        case LANRERIAMenuMaster.StockClosing_DE:
                        case LANRERIAMenuMaster.JobWorkIssue_DE:
                        case LANRERIAMenuMaster.JobWorkReceipt_DE:
                        case LANRERIAMenuMaster.ScrapNote_DE:
                        case LANRERIAMenuMaster.SampleIssue_DE:
                        case LANRERIAMenuMaster.SampleReceipt_DE:
                        case LANRERIAMenuMaster.InterDivisionTransferOut_DE:
                        case LANRERIAMenuMaster.InterDivisionTransferIn_DE:
                        case LANRERIAMenuMaster.ConsignmentIssue_DE:
                        case LANRERIAMenuMaster.ConsignmentReceipt_DE:
                        case LANRERIAMenuMaster.DeliveryOrder_DE:
                        case LANRERIAMenuMaster.DeliveryChallan_DE:
                        case LANRERIAMenuMaster.QualityInspection_DE:
                            isSet = true;
                            break;
                    }
                    if (isSet)
                    {
                        // The division's InventoryGLAccountsBy basis decides between ItemWise and
                        // CompanyDivisionSetup. InventoryListType is assigned only on this path.
                        if (LANRERIAConvert.IsItemWiseGLMapping(inventorySetup.InventoryGLAccountsBy))
                            setup.InventoryGLOption = LANRERIAPostingGLOption.ItemWise;
                        else
                            setup.InventoryGLOption = LANRERIAPostingGLOption.CompanyDivisionSetup;

                        setup.InventoryListType = LANRERIAMasterListType.InventoryGLAccounts;
                    }
                }
            }

            //COGS Posting

            if (inventorySetup.COGsGLAccountsBy == LANRERIALedgerMappingBasedOn.None
                || (financeSetup.PostFinancialsForInventory != LANRERIAYesNo.Yes && documentSetup.PostFinancialsForInventory != LANRERIAYesNo.Yes)
                )
            {
                // COGS uses the same gate as inventory, but it tests COGsGLAccountsBy instead of
                // the inventory basis.
                setup.COGSGLOption = LANRERIAPostingGLOption.None;
            }
            else
            {
                if (dp.UISubCategory == FCAUISubCategory.Service)
                    setup.COGSGLOption = LANRERIAPostingGLOption.None;
                else
                {
                    // The COGS list differs from the inventory list. Counter sale types appear
                    // only here, and types such as SalesChallan or GoodsReceiptNote appear only in
                    // the inventory pass.
                    bool isSet = false;
                    switch (VType)
                    {
                        case LANRERIAMenuMaster.PurchaseChallan_DE:
                            // For COGS a purchase challan counts only when it updates stock. Its
                            // parent document is not checked here, unlike in the inventory pass.
                            if (documentSetup.UpdateStock == LANRERIAYesNo.Yes)
                                isSet = true;
                            break;
                        case LANRERIAMenuMaster.PurchaseInvoice_DE:
                        case LANRERIAMenuMaster.VendorVoucher_DE:
                            isSet = true;
                            break;
                        case LANRERIAMenuMaster.DispatchNote_DE:
                        case LANRERIAMenuMaster.StockVerification_DE:
                        case LANRERIAMenuMaster.StockAdjustment_DE:
                        case LANRERIAMenuMaster.PurchaseForecast_DE:
                        case LANRERIAMenuMaster.DispatchPlan_DE:
                        case LANRERIAMenuMaster.OutwardFreightInvoice_DE:
                        case LANRERIAMenuMaster.SaleAgreements_DE:
                        case LANRERIAMenuMaster.FODispatchChallan_DE:
                        case LANRERIAMenuMaster.OutwardChallan_DE:
                        case LANRERIAMenuMaster.AdvancedShipmentNotice_DE:
                        case LANRERIAMenuMaster.VisitBasedOrder_DE:
                        case LANRERIAMenuMaster.CreditDebitNote_DE:
                        case LANRERIAMenuMaster.RoutePlanning_DE:
                        case LANRERIAMenuMaster.CounterSale_DE:
                        case LANRERIAMenuMaster.CounterSaleChallan_DE:
                        case LANRERIAMenuMaster.CounterSaleReturn_DE:
                        case LANRERIAMenuMaster.DeliveryOrder_DE:
                        case LANRERIAMenuMaster.DeliveryChallan_DE:
                            isSet = true;
                            break;
                    }
                    if (isSet)
                    {
                        if (LANRERIAConvert.IsItemWiseGLMapping(inventorySetup.COGsGLAccountsBy))
                            setup.COGSGLOption = LANRERIAPostingGLOption.ItemWise;
                        else
                            setup.COGSGLOption = LANRERIAPostingGLOption.CompanyDivisionSetup;

                        // COGS draws its accounts from the InventoryGLAccounts list too, not from
                        // a separate list type.
                        setup.COGSListType = LANRERIAMasterListType.InventoryGLAccounts;
                    }
                }
            }

            // Every path that reaches this point returns a non-null setup, even when all options
            // stayed at their defaults.
            return setup;
        }

        /// <summary>
        /// Returns a NoError object when the password meets the stored policy or when no valid
        /// policy dataset is found. Otherwise it returns an InvalidInput object for the first rule
        /// that fails, checked in the order length, uppercase, lowercase, digits.
        /// </summary>
        internal static LANRERIAServiceRetObject VerifyPasswordAsPerPolicy(string NewPassword)
        {
            string error = string.Empty;

            // This is an extra filter clause passed to the config query. It selects the password
            // policy config type by the GetHashCode value of that enum member.
            object[] obj = new object[] { " And configType = " +
                LANRERIACompanyConfigType.PassWordPolicy.GetHashCode() };

            DataSet dataset = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectConfigMaster, LANRERIAWebServerConfiguration.GetCompanyDBName(null), obj, false, out error, true);
            // A query error comes back as UnexpectedError carrying the error text.
            if (!string.IsNullOrWhiteSpace(error))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, error));

            // Without a valid dataset no policy applies, and the password passes.
            if (!LANRERIAValidateData.IsNotValidDataSet(dataset))
            {
                // The policy is one pipe-separated value read from the first row: minimum length,
                // uppercase, lowercase and digits, then a fifth field. Missing trailing fields
                // keep a minimum of 0, which always passes. Example: "8|1|1|2" requires 8
                // characters, 1 upper, 1 lower and 2 digits.
                string[] data = LANRERIAConvert.ToString(dataset.Tables[0].Rows[0]["configValue"]).Split('|');
                int minLength = 0, minUpper = 0, minLower = 0, minInteger = 0, minSpecail = 0;

                // Split always returns at least one element, so this first check always holds; an
                // empty config value yields minLength from an empty string.
                if (data.Count() >= 1)
                {
                    minLength = LANRERIAConvert.ToInt(data[0]);
                }

                if (data.Count() >= 2)
                {
                    minUpper = LANRERIAConvert.ToInt(data[1]);
                }

                if (data.Count() >= 3)
                {
                    minLower = LANRERIAConvert.ToInt(data[2]);
                }

                if (data.Count() >= 4)
                {
                    minInteger = LANRERIAConvert.ToInt(data[3]);
                }

                if (data.Count() >= 5)
                {
                    minSpecail = LANRERIAConvert.ToInt(data[4]);
                }

                if (dataset.Tables[0].Rows.Count > 0)
                {
                    int countInteger = 0, countUpper = 0, countLower = 0;
                    int passwordLength = NewPassword.Length;

                    // Each character adds to at most one class. Symbols and spaces add to no class
                    // count but still count toward the length.
                    for (int i = 0; i < passwordLength; i++)
                    {
                        if (char.IsUpper(NewPassword[i]))
                            countUpper++;
                        else if (char.IsLower(NewPassword[i]))
                            countLower++;
                        else if (char.IsNumber(NewPassword[i]))
                            countInteger++;
                    }

                    // Checks return on the first failure. A password that is too short and also
                    // lacks uppercase reports only the length message.
                    if (NewPassword.Length < minLength)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: MsgMinimumCharacterMustRequireForAValidPassword");
                    }

                    if (countUpper < minUpper)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: MsgMinimumUpperCaseMustRequire");

                    }

                    if (countLower < minLower)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: MsgMinimumLowerCaseMustRequire");
                    }

                    if (countInteger < minInteger)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: MsgMinimumDigitsMustRequire");
                    }
                }
            }

            // The success result is wrapped by ReturnWithQuery, as the query error result above
            // is.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, ""));
        }

        #region Payroll

        /// <summary>
        /// Returns one entry per LANRERIAPayExtraComponent value, or more than one when the
        /// division has several mapping rows for that component. It returns null on a query error
        /// or exception, and an empty list when the dataset is not valid.
        /// </summary>
        internal static List<LANRERIAWebHRPayrollGLSetupInfo> Display_HRPayrollGLSetup(APIExtendedData apiData, out string strErrorInfo)
        {
            try
            {
                DataSet dataset = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayPostingGLMapping, apiData.db_name, new object[] { apiData.division_id }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                if (LANRERIAValidateData.IsNotValidDataSet(dataset))
                    return new List<LANRERIAWebHRPayrollGLSetupInfo>();

                // The loop runs over the enum values, not the rows. This fixes the output order to
                // the enum's value order and makes components without rows still appear.
                Array compoentValues = Enum.GetValues(typeof(LANRERIAPayExtraComponent));
                List<LANRERIAWebHRPayrollGLSetupInfo> payrollGL = new List<LANRERIAWebHRPayrollGLSetupInfo>();

                foreach (LANRERIAPayExtraComponent comp in compoentValues)
                {
                    // The first table is filtered in memory by CompIndex equal to the component's
                    // GetHashCode. Rows whose CompIndex matches no enum value are never read.
                    DataRow[] rows = dataset.Tables[0].Select("CompIndex = " + comp.GetHashCode());

                    if (rows != null && rows.Length > 0)
                    {
                        foreach (DataRow rw in rows)
                        {
                            // Each matching row becomes its own entry, filled with ID/name pairs
                            // for the map master, the salary GL and SL, and the wages GL and SL.
                            LANRERIAWebHRPayrollGLSetupInfo info = new LANRERIAWebHRPayrollGLSetupInfo();
                            info.Component = comp;
                            // The display name is a resource lookup keyed by the enum member's
                            // name.
                            info.ComponentName = LANRERIAResourceUtility.GetStringValue("", comp.ToString(), "");
                            info.MapMaster.SetValue(LANRERIAConvert.ToString(rw["MapMasterID"]), LANRERIAConvert.ToString(rw["MapMasterName"]));
                            info.SalaryGL.SetValue(LANRERIAConvert.ToString(rw["SalGLID"]), LANRERIAConvert.ToString(rw["SalGLName"]));
                            info.SalarySL.SetValue(LANRERIAConvert.ToString(rw["SalSLID"]), LANRERIAConvert.ToString(rw["SalSLName"]));
                            info.WagesGL.SetValue(LANRERIAConvert.ToString(rw["WagGLID"]), LANRERIAConvert.ToString(rw["WagGLName"]));
                            info.WagesSL.SetValue(LANRERIAConvert.ToString(rw["WagSLID"]), LANRERIAConvert.ToString(rw["WagSLName"]));
                            payrollGL.Add(info);
                        }
                    }
                    else
                    {
                        // A component with no row still gets an entry, with only Component and
                        // ComponentName set.
                        LANRERIAWebHRPayrollGLSetupInfo info = new LANRERIAWebHRPayrollGLSetupInfo();
                        info.Component = comp;
                        info.ComponentName = LANRERIAResourceUtility.GetStringValue("", comp.ToString(), "");
                        payrollGL.Add(info);
                    }
                }

                return payrollGL;
            }
            catch (Exception ex)
            {
                // Any exception during the query or the mapping is reported through strErrorInfo
                // with a null result.
                strErrorInfo = ex.Message;
                return null;
            }
        }

        #endregion

        #region UI Control Validation

        /// <summary>
        /// Returns null on a query error, an exception, or a dataset that is not valid, unlike the
        /// payroll method, which returns an empty list. Otherwise it returns one merged entry per
        /// control name.
        /// </summary>
        internal static List<FCAUIControlValidationInfo> Display_UIControlValidation(APIExtendedData apiData, LANRERIAMenuMaster ObjectType, out string strErrorInfo)
        {
            try
            {
                DataSet dataset = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayUIControlValidation, apiData.db_name, new object[] { ObjectType.GetHashCode(), apiData.division_id }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                if (LANRERIAValidateData.IsNotValidDataSet(dataset))
                    return null;

                // The dictionary is keyed by the raw ControlName string, so several property rows
                // for the same control merge into one info object.
                Dictionary<string, FCAUIControlValidationInfo> controlValidation = new Dictionary<string, FCAUIControlValidationInfo>();

                foreach (DataRow row in dataset.Tables[0].Rows)
                {
                    string ControlName = LANRERIAConvert.ToString(row["ControlName"]);

                    LANRERIAControlNames cName;
                    // Rows whose name does not parse case-insensitively as a LANRERIAControlNames
                    // value are dropped before anything is recorded.
                    if (!Enum.TryParse(ControlName, true, out cName))
                        continue;

                    ControlPropertyType propType = (ControlPropertyType)LANRERIAConvert.ToInt32(row["PropertyType"]);

                    // A new entry defaults to Show, so a control with no Action row is shown; a
                    // later Action row overwrites that default.
                    if (!controlValidation.ContainsKey(ControlName))
                    {
                        controlValidation.Add(ControlName, new FCAUIControlValidationInfo());
                        controlValidation[ControlName].ControlName = cName;
                        controlValidation[ControlName].action = ControlAction.Show;
                    }

                    // Each row sets one property. A PropertyType not listed here is ignored, and
                    // when the same type repeats, the last row wins.
                    switch (propType)
                    {
                        case ControlPropertyType.Action:
                            controlValidation[ControlName].action = (ControlAction)LANRERIAConvert.ToInt32(row["PropertyValue"]);
                            break;
                        case ControlPropertyType.AllowBlank:
                            // Only the value 1 means true; 0 or any other number means false.
                            // TabStop below follows the same rule.
                            controlValidation[ControlName].AllowBlank = LANRERIAConvert.ToInt32(row["PropertyValue"]) == 1 ? true : false;
                            break;
                        case ControlPropertyType.TabStop:
                            controlValidation[ControlName].TabStop = LANRERIAConvert.ToInt32(row["PropertyValue"]) == 1 ? true : false;
                            break;
                        case ControlPropertyType.MinDate:
                            // Date limits come from the MinDate and MaxDate columns, while every
                            // other property reads PropertyValue.
                            controlValidation[ControlName].MinDate = LANRERIAConvert.ToDateTimeString(row["MinDate"]);
                            break;
                        case ControlPropertyType.MaxDate:
                            controlValidation[ControlName].MaxDate = LANRERIAConvert.ToDateTimeString(row["MaxDate"]);
                            break;
                        case ControlPropertyType.MinValue:
                            // MinValue and MaxValue are read as doubles from PropertyValue.
                            controlValidation[ControlName].MinValue = LANRERIAConvert.ToDouble(row["PropertyValue"]);
                            break;
                        case ControlPropertyType.MaxValue:
                            controlValidation[ControlName].MaxValue = LANRERIAConvert.ToDouble(row["PropertyValue"]);
                            break;
                    }
                }

                // The dictionary is flattened into the returned list, one element per distinct
                // control name.
                List<FCAUIControlValidationInfo> controlValidationList = new List<FCAUIControlValidationInfo>();

                foreach (string controlName in controlValidation.Keys)
                {
                    controlValidationList.Add(controlValidation[controlName]);
                }

                return controlValidationList;
            }
            catch (Exception ex)
            {
                // Any exception is reported through strErrorInfo with a null result, the same as a
                // query error.
                strErrorInfo = ex.Message;
                return null;
            }
        }

        #endregion

    }
}
