/*
 * Hides or renames the columns of a web data grid so they match the company, division and document
 * setups for the grid's document type. The public entry point works out the menu type, then
 * dispatches by grid type to a routine for provisional tax, BOM, item, item-material or finance
 * grids. Every routine edits the caller's dictionary in place and keeps no state of its own.
 * Columns are hidden by setting their width to zero, and captions come from the billing setup.
 * Column names that are not in the dictionary are skipped, so one rule set can serve grids whose
 * column sets differ.
 */
using LANRERIAIntUtility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using System.Linq;
namespace SyreZa
{
    internal static partial class LANRERIAWebGridColumns
    {
        #region Columns
        /// <summary>
        /// Adjusts ColumnList in place for the given grid. The out strErrorInfo is reassigned by
        /// each setup lookup and helper called below, so the caller sees whatever the last such
        /// call left in it.
        /// </summary>
        internal static void SetColumnsAsPerSetup(APIExtendedData apiData, LANRERIAMenuMaster VType, FCAUIGrid GridType, Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> ColumnList, out string strErrorInfo)
        {
            strErrorInfo = "";

            // A null or empty column list, or no grid type, leaves nothing to adjust, so the
            // method returns with an empty error string.
            if (ColumnList == null || ColumnList.Count <= 0 || GridType == FCAUIGrid.None)
            {
                return;
            }

            // Callers may pass no menu type; it is then derived from the grid type, so that the
            // document-setup lookup below and every routine it dispatches to get a real menu.
            if (VType == LANRERIAMenuMaster.None)
            {
                VType = LANRERIAConvert.GetMenuFromGridType(GridType);
            }
            //setup
            FCANDocumentSetupForUse VDocSet = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo);
            // Specific grid types are checked first; any other grid falls through to a routine
            // chosen by its main grid family.
            switch (GridType)
            {
                case FCAUIGrid.Grid_TaxCode_Provisional:
                    {
                        SetColumnsAsPerSetup_Provisional(apiData, VType, GridType, ColumnList, out strErrorInfo);
                        break;
                    }
                // BOM grids first get the shared item rules, then lose operation, lead-day and
                // alternate-item columns unless the matching BOM option in the document setup is
                // exactly Yes. Any other value hides them.
                case FCAUIGrid.Grid_Bom:
                    {
                        SetItemColumns(apiData, VType, ColumnList, out strErrorInfo);

                        if (VDocSet.BOMOperationBased != LANRERIAYesNo.Yes)
                        {
                            VisibleFalse(ColumnList, "Operation");
                        }
                        if (VDocSet.InBOMCaptureRMLeadDays != LANRERIAYesNo.Yes)
                        {
                            VisibleFalse(ColumnList, "LeadDays");
                        }

                        if (VDocSet.BOMAlternateItemOption != LANRERIAYesNo.Yes)
                        {
                            VisibleFalse(ColumnList, "AlternateItemRMRate");
                            VisibleFalse(ColumnList, "AlternateItemProcess");
                            VisibleFalse(ColumnList, "AlternateItemProcessRate");
                            VisibleFalse(ColumnList, "AlternateItemProcessValue");
                            VisibleFalse(ColumnList, "AlternateItemFor");
                        }
                        break;
                    }
                case FCAUIGrid.Grid_BomHistory:
                    {
                        SetItemColumns(apiData, VType, ColumnList, out strErrorInfo);
                        break;
                    }

                // A main grid type with no case here, or one in none of these three families,
                // leaves the column list unchanged.
                default:
                    {
                        switch (LANRERIAConvert.GetMainGridType(GridType))
                        {
                            case FCAUIMainGridType.grid_Item:
                                SetColumnsAsPerSetup_Item(apiData, VType, GridType, ColumnList, out strErrorInfo);
                                break;
                            case FCAUIMainGridType.grid_ItemMaterial:
                                SetColumnsAsPerSetup_ItemMaterial(apiData, VType, GridType, ColumnList, out strErrorInfo);
                                break;
                            case FCAUIMainGridType.grid_Finance:
                                SetColumnsAsPerSetup_Finance(apiData, VType, GridType, ColumnList, out strErrorInfo);
                                break;
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Renames a column only if it is present, so rules written for a wider column set do not
        /// throw on smaller grids.
        /// </summary>
        private static void SetCaption(Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> ColumnList, string ColumnName, string Caption)
        {
            if (ColumnList.ContainsKey(ColumnName))
            {
                ColumnList[ColumnName].Caption = Caption;
            }
        }
        /// <summary>
        /// Hides a column by setting its width to zero. The entry stays in the dictionary, and a
        /// missing key is ignored without error.
        /// </summary>
        private static void VisibleFalse(Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> ColumnList, string ColumnName)
        {
            if (ColumnList.ContainsKey(ColumnName))
            {
                ColumnList[ColumnName].Width = 0;
            }
        }
        /// <summary>
        /// Applies the item rules that item, item-material and BOM grids share: item-hierarchy
        /// columns, then the numbered sub-detail and extra-field columns. Columns are looked up by
        /// their string names, so the enum names used here must match the keys in the caller's
        /// dictionary.
        /// </summary>
        private static void SetItemColumns(APIExtendedData apiData, LANRERIAMenuMaster VType, Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> ColumnList, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            FCANCompanyDivisionSetup CompDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            // If the company/division setup cannot be loaded, the method stops before any column
            // is changed and leaves the error for the caller.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            //setup
            FCANDocumentSetupForUse VDocSet = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo);
            // With no item selection hierarchy, all four hierarchy columns are hidden. Otherwise
            // the inventory level decides: last level hides category and subcategory, second-last
            // level hides all four, and any other level hides none.
            if (VDocSet.ItemSelectionHierarchy == LANRERIAItemSelection.None)
            {
                VisibleFalse(ColumnList, ItemEnumGridInt.ItemGroup.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ItemCategory.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ItemSubCategory.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ItemBrand.ToString());
            }
            else
            {
                if (CompDivSetup.Inventory.InventoryLevel == LANRERIAInventoryLevel.InventoryLast_level)
                {
                    VisibleFalse(ColumnList, ItemEnumGridInt.ItemCategory.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.ItemSubCategory.ToString());
                }
                else if (CompDivSetup.Inventory.InventoryLevel == LANRERIAInventoryLevel.InventorySecondLast_level)
                {
                    VisibleFalse(ColumnList, ItemEnumGridInt.ItemCategory.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.ItemSubCategory.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.ItemBrand.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.ItemGroup.ToString());
                }
            }

            // When no level is set for sub-detail attributes, all ten SubDet columns are hidden.
            // Otherwise only the ones beyond the highest configured sequence are hidden.
            if (CompDivSetup.Inventory.SetItemSubDetailAttributeAtLevel == LANRERIAItemPropertyAtLevel.None)
            {
                for (int i = 1; i <= 10; i++)
                {
                    VisibleFalse(ColumnList, "SubDet" + i);
                }
            }
            else
            {
                int MaxMenu = 0; string Query;

                // Int32.GetHashCode returns the integer itself, so the query filters on the
                // numeric value of the menu enum.
                Query = "Select Max(Sequence) as MaxSequence From ConAttributeConfig Where Type = " + ((int)LANRERIAMenuMaster.Item_SubDet).GetHashCode() + "";
                DataSet dsMaxMenu = FWDataFunctions.GetMiscData(Query, apiData.db_name, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(dsMaxMenu) == false)
                {
                    // MaxMenu is set to the highest sequence plus one, and the loop below starts
                    // one above that. For example, a MaxSequence of 3 gives MaxMenu 4, and SubDet5
                    // to SubDet10 are hidden. If no valid data set comes back, MaxMenu stays 0 and
                    // SubDet1 to SubDet10 are all hidden.
                    MaxMenu = LANRERIAConvert.ToInt32(dsMaxMenu.Tables[0].Rows[0]["MaxSequence"]) + 1;
                }

                // A MaxMenu of 10 or more makes this loop run zero times, so no SubDet column is
                // hidden.
                for (int i = MaxMenu + 1; i <= 10; i++)
                {
                    VisibleFalse(ColumnList, "SubDet" + i);
                }


            }

            // The extra-field columns follow the same pattern as SubDet, but there are twenty of
            // them, numbered Extin1 to Extin20.
            if (CompDivSetup.Inventory.SetItemExtraFieldAtLevel == LANRERIAItemPropertyAtLevel.None)
            {
                for (int i = 1; i <= 20; i++)
                {
                    VisibleFalse(ColumnList, "Extin" + i);
                }
            }
            else
            {
                int MaxMenu = 0; string Query;
                Query = "Select Max(Sequence) as MaxSequence From ConAttributeConfig Where Type = " + ((int)LANRERIAMenuMaster.Item_Ext).GetHashCode() + "";
                DataSet dsMaxMenu = FWDataFunctions.GetMiscData(Query, apiData.db_name, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(dsMaxMenu) == false)
                {
                    // The same off-by-one window applies here: a MaxSequence of 5 gives MaxMenu 6,
                    // and Extin7 to Extin20 are hidden.
                    MaxMenu = LANRERIAConvert.ToInt32(dsMaxMenu.Tables[0].Rows[0]["MaxSequence"]) + 1;
                }

                for (int i = MaxMenu + 1; i <= 20; i++)
                {
                    VisibleFalse(ColumnList, "Extin" + i);
                }

            }

        }
        /// <summary>
        /// Column rules for the main item grids. These cover parent-document links, rate, amount
        /// and weight inputs, warehouse and UPC use, billing charges with their per-charge
        /// captions, tax, excise and item lookup.
        /// </summary>
        private static void SetColumnsAsPerSetup_Item(APIExtendedData apiData, LANRERIAMenuMaster VType, FCAUIGrid GridType, Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> ColumnList, out string strErrorInfo)
        {

            strErrorInfo = "";
            FCANCompanyDivisionSetup CompDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            // The method returns before touching any column only if the company/division lookup
            // fails. Errors from the later setup and billing lookups are not checked before their
            // results are used.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            //setup
            FCANDocumentSetupForUse VDocSet = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo);
            // The billing setup is keyed by the document type that belongs to this menu, not by
            // the menu itself. That is why the menu's property record is read first.
            LANRERIADocumentProperty docPro = LANRERIAWebServiceStaticData.GetMenuItemProperty(VType);
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> MBillingSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, docPro.BillingSetupDocumentType, out strErrorInfo);
            // The returnable flag is shown only on sales, sales challan and sales return grids.
            if (GridType != FCAUIGrid.Grid_Sales && GridType != FCAUIGrid.Grid_SalesChallan && GridType != FCAUIGrid.Grid_SalesReturn)
            {
                VisibleFalse(ColumnList, ItemEnumGridInt.ItemIsReturnable.ToString());
            }

            // Parent location, bin, batch, quantity and rate columns only make sense when there is
            // a parent document. They are hidden when the setup has no valid parent menu and
            // dynamic parent is not Yes.
            if (!LANRERIAValidateData.IsValidMenu(VDocSet.ParentDocument) && VDocSet.DynamicParent != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemEnumGridInt.ParentLocation.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ParentBin.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ParentBatch.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ParentQty.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ParentRate.ToString());
            }


            // Only an explicit No hides rate and amount. A None value leaves them visible.
            if (VDocSet.InputItemRateAmount == LANRERIAYesNo.No)
            {
                VisibleFalse(ColumnList, ItemEnumGridInt.ItemRate.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ItemAmount.ToString());
            }

            // The shared hierarchy, SubDet and Extin rules run here, after the parent and rate
            // rules and before the warehouse rules.
            SetItemColumns(apiData, VType, ColumnList, out strErrorInfo);

            if (CompDivSetup.Inventory.UseWarehouse != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemEnumGridInt.WareHouse.ToString());
            }
            if (CompDivSetup.Inventory.UseUPC != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemEnumGridInt.ItemPurchaseUPC.ToString());
            }

            if (VDocSet.InputItemPrintName != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemEnumGridInt.ItemPrintName.ToString());
            }
            // Weight columns are shown only for the per-item detailed gross weight option. Every
            // other option value hides them.
            if (VDocSet.InputGrossTareWeight != LANRERIAGrossWeightOption.More_Info_Per_Item)
            {
                VisibleFalse(ColumnList, ItemEnumGridInt.GrossWeight.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.TareWeight.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.NetWeight.ToString());
            }

            if (VDocSet.InputItemMRP != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemEnumGridInt.ItemMRP.ToString());
            }

            if (VDocSet.InputItemLevelRemark != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemEnumGridInt.Remark.ToString());
            }

            // If billing charges are switched off for the document, or no billing setup was
            // returned, every charge, discount, tax, HSN, labour, metal and work-type column is
            // hidden in one pass. The else branch below is then skipped.
            if (VDocSet.InputBillingCharges == LANRERIAYesNo.No || MBillingSetup == null)
            {
                for (int i = 1; i <= 10; i++)
                {
                    VisibleFalse(ColumnList, "Misc" + i);
                    VisibleFalse(ColumnList, "Misc" + i + "_Per");
                }
                VisibleFalse(ColumnList, ItemEnumGridInt.CashDiscountPer.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.CashDiscountValue.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.DealDiscountPer.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.DealDiscountValue.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.FreightPer.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.FreightValue.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ExpensePer.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ExpenseValue.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.CalculationBase.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.TaxScheme.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.TaxCode.ToString()); VisibleFalse(ColumnList, ItemEnumGridInt.TaxSchemeCalculationBase.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ComponentTaxPer.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ComponentTaxValue.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.CGSTPer.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.CGSTValue.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.SGSTPer.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.SGSTValue.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.IGSTPer.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.IGSTValue.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.InterState.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.Exemption.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ExemptionType.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.ExemptionReason.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.RCM.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.StockType.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.InterStateGST.ToString());

                VisibleFalse(ColumnList, ItemEnumGridInt.HSNType.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.HSNINTType.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.HSNState.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.LabourChargeValue.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.LabourChargePer.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.MetalRate.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.MetalWt.ToString());
                VisibleFalse(ColumnList, ItemEnumGridInt.LabourChargeValue.ToString());

                VisibleFalse(ColumnList, ItemEnumGridInt.WorkType.ToString());

            }
            else
            {
                //MBillingSetup
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Misc1, ItemEnumGridInt.Misc1_Per, ItemEnumGridInt.Misc1);
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Misc2, ItemEnumGridInt.Misc2_Per, ItemEnumGridInt.Misc2);
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Misc3, ItemEnumGridInt.Misc3_Per, ItemEnumGridInt.Misc3);
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Misc4, ItemEnumGridInt.Misc4_Per, ItemEnumGridInt.Misc4);
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Misc5, ItemEnumGridInt.Misc5_Per, ItemEnumGridInt.Misc5);
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Misc6, ItemEnumGridInt.Misc6_Per, ItemEnumGridInt.Misc6);
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Misc7, ItemEnumGridInt.Misc7_Per, ItemEnumGridInt.Misc7);
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Misc8, ItemEnumGridInt.Misc8_Per, ItemEnumGridInt.Misc8);
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Misc9, ItemEnumGridInt.Misc9_Per, ItemEnumGridInt.Misc9);
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Misc10, ItemEnumGridInt.Misc10_Per, ItemEnumGridInt.Misc10);
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Special_Discount, ItemEnumGridInt.CashDiscountPer, ItemEnumGridInt.CashDiscountValue);
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Deal_Discount, ItemEnumGridInt.DealDiscountPer, ItemEnumGridInt.DealDiscountValue);
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Expense, ItemEnumGridInt.ExpensePer, ItemEnumGridInt.ExpenseValue);
                SetColumnAsPerBillingSetup(MBillingSetup, ColumnList, LANRERIAMiscCharges.Freight, ItemEnumGridInt.FreightPer, ItemEnumGridInt.FreightValue);

                // Tax columns are hidden when the tax-code mapping for this menu is No_Tax, or
                // when the billing setup has no Tax_Scheme entry. The mapping call is made first
                // and also overwrites strErrorInfo.
                if (LANRERIAWebGenericUtility.GetTaxCodeMapping(apiData, VType, out strErrorInfo) == LANRERIATaxMappingBasedOn.No_Tax || !MBillingSetup.ContainsKey(LANRERIAMiscCharges.Tax_Scheme))
                {
                    VisibleFalse(ColumnList, ItemEnumGridInt.CalculationBase.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.TaxScheme.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.TaxCode.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.TaxSchemeCalculationBase.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.ComponentTaxPer.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.ComponentTaxValue.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.CGSTPer.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.CGSTValue.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.SGSTPer.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.SGSTValue.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.IGSTPer.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.IGSTValue.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.InterState.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.Exemption.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.ExemptionType.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.ExemptionReason.ToString());
                }
                // Metal rate and weight stay visible only when the billing setup has a metal
                // transaction component.
                if (!MBillingSetup.ContainsKey(LANRERIAMiscCharges.FCAMCMetalTransaction))
                {
                    VisibleFalse(ColumnList, ItemEnumGridInt.MetalRate.ToString());
                    VisibleFalse(ColumnList, ItemEnumGridInt.MetalWt.ToString());
                }
            }
            // TaxableValue depends on the company-wide excise flag, whatever the billing branch
            // above decided.
            if (CompDivSetup.Taxation.ExiceApplicable != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemEnumGridInt.TaxableValue.ToString());
            }
            // Without item lookup in the document setup, the item code column is hidden.
            if (VDocSet.UseItemLookup != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemEnumGridInt.ItemCode.ToString());
            }
        }
        /// <summary>
        /// Item-material counterpart of the item-grid rules. It uses ItemMaterialEnumGridInt column
        /// names and has no billing or tax section, although it still loads the billing setup. Some
        /// conditions differ from the item grid: NonInventory is shown only for purchase quotations
        /// and purchase rate contracts.
        /// </summary>
        private static void SetColumnsAsPerSetup_ItemMaterial(APIExtendedData apiData, LANRERIAMenuMaster VType, FCAUIGrid GridType, Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> ColumnList, out string strErrorInfo)
        {

            strErrorInfo = "";
            FCANCompanyDivisionSetup CompDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            //setup
            LANRERIADocumentProperty docPro = LANRERIAWebServiceStaticData.GetMenuItemProperty(VType);
            // MBillingSetup is loaded here, but none of the steps below read it.
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> MBillingSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, docPro.BillingSetupDocumentType, out strErrorInfo);
            if (GridType != FCAUIGrid.Grid_Sales && GridType != FCAUIGrid.Grid_SalesChallan && GridType != FCAUIGrid.Grid_SalesReturn)
            {
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.ItemIsReturnable.ToString());
            }
            // Here the document setup is read after the returnable rule, and it must be loaded
            // before the parent-document check just below.
            FCANDocumentSetupForUse VDocSet = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo);
            if (!LANRERIAValidateData.IsValidMenu(VDocSet.ParentDocument) && VDocSet.DynamicParent != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.ParentLocation.ToString());
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.ParentBin.ToString());
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.ParentBatch.ToString());
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.ParentQty.ToString());
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.ParentRate.ToString());
            }


            // Rate and amount are hidden for any value other than Yes or None. So both Yes and an
            // unset value keep them visible.
            if (VDocSet.InputItemRateAmount != LANRERIAYesNo.Yes && VDocSet.InputItemRateAmount != LANRERIAYesNo.None)
            {
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.ItemRate.ToString());
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.ItemAmount.ToString());
            }

            // Runs the shared item rules. Any error it reports replaces the one from the
            // document-setup lookup.
            SetItemColumns(apiData, VType, ColumnList, out strErrorInfo);

            if (CompDivSetup.Inventory.UseWarehouse != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.WareHouse.ToString());
            }
            if (CompDivSetup.Inventory.UseUPC != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.ItemPurchaseUPC.ToString());
            }

            if (VDocSet.InputItemPrintName != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.ItemPrintName.ToString());
            }

            if (VType != LANRERIAMenuMaster.Purchase_Quotation && VType != LANRERIAMenuMaster.Purchase_Rate_Contract)
            {
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.NonInventory.ToString());
            }
            // Unlike the item grid, weight columns are hidden only when the gross weight option is
            // None. Any other option keeps them.
            if (VDocSet.InputGrossTareWeight == LANRERIAGrossWeightOption.None)
            {
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.GrossWeight.ToString());
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.TareWeight.ToString());
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.NetWeight.ToString());
            }

            if (VDocSet.InputItemMRP != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.ItemMRP.ToString());
            }

            if (VDocSet.InputItemLevelRemark != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.Remark.ToString());
            }
            if (VDocSet.UseItemLookup != LANRERIAYesNo.Yes)
            {
                VisibleFalse(ColumnList, ItemMaterialEnumGridInt.ItemCode.ToString());
            }

        }
        /// <summary>
        /// Shows or hides one billing component's percentage and value columns and sets their
        /// captions. It is called once for each Misc1 to Misc10 slot and for each discount, expense
        /// and freight pair.
        /// </summary>
        private static void SetColumnAsPerBillingSetup(Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> BillingSetup, Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> ColumnList, LANRERIAMiscCharges Comp, ItemEnumGridInt RateColumn, ItemEnumGridInt ValueColumn)
        {

            // A null setup is handled here too, so callers need not check for one before calling.
            if (BillingSetup == null || !BillingSetup.ContainsKey(Comp))
            {
                VisibleFalse(ColumnList, RateColumn.ToString());
                VisibleFalse(ColumnList, ValueColumn.ToString());
            }
            else
            {
                // The percentage column is kept only when the component is mapped on Rate or
                // Rate_Value, and its caption gets a "(%)" suffix. For example, a description of
                // Freight gives "Freight(%)". Any other mapping hides it.
                if (BillingSetup[Comp].RateMappingOn == LANRERIABillSetupRateMapping.Rate || BillingSetup[Comp].RateMappingOn == LANRERIABillSetupRateMapping.Rate_Value)
                {
                    SetCaption(ColumnList, RateColumn.ToString(), BillingSetup[Comp].Description + "(%)");
                }
                else
                {
                    VisibleFalse(ColumnList, RateColumn.ToString());
                }
                // The value column always gets the plain description as its caption when the
                // component exists, whatever the rate mapping.
                SetCaption(ColumnList, ValueColumn.ToString(), BillingSetup[Comp].Description);
            }

        }
        #endregion Columns
    }
}
