/*
 * Builds a fresh table of document setup options on every call, mapping each
 * LANRERIADocumentSetupType to a LANRERIANewDocumentPropertyConfig through one AddInDictionary
 * call per option, in a fixed order. A local group variable is reassigned at the start of most
 * regions. Each call passes its current value, so an option's group comes from the nearest
 * assignment above it, not from the region label around it. Each call also passes null or a
 * freshly built list of integers cast to LANRERIAMenuMaster. It then passes one of three value
 * sources: an enum Type, an editor kind, or a list returned by GetDocumentSetupOptionList. Only
 * the GetDocumentSetupOptionList calls read apiData and write strErrorInfo, and the method never
 * checks that text between calls.
 */
using LANRERIAIntUtility;
using System.Collections.Generic;

namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        /// <summary>
        /// Returns the populated dictionary, with strErrorInfo as an out parameter. Because the
        /// callee must assign an out argument, each GetDocumentSetupOptionList call replaces the
        /// previous text. On return, strErrorInfo therefore holds only what the last such call, the
        /// ShelfLifeMatrixBasedOn entry, wrote. Adding a GetDocumentSetupOptionList call below that
        /// one changes which message the caller sees. apiData is used for nothing except those
        /// calls.
        /// </summary>
        internal static Dictionary<LANRERIADocumentSetupType, LANRERIANewDocumentPropertyConfig> GetAllDocumentPropertyConfiguration(APIExtendedData apiData, out string strErrorInfo)
        {
            // C# requires an out parameter to be assigned on every path before return. Starting
            // with an empty string keeps that rule, and the empty string is also what the caller
            // would get if every GetDocumentSetupOptionList call were removed.
            strErrorInfo = "";
            // A new dictionary is created per call, so callers never share or see entries from an
            // earlier call. It is keyed by setup type, so each option can hold at most one config.
            Dictionary<LANRERIADocumentSetupType, LANRERIANewDocumentPropertyConfig> dictGroupProperty = new Dictionary<LANRERIADocumentSetupType, LANRERIANewDocumentPropertyConfig>();
            #region General

            // The first of the nine group assignments. Every call from here down to the
            // ProcessSpecificationConfiguration assignment passes General.
            LANRERIADocumentSetupGroupType eDocumentSetupGroupType = LANRERIADocumentSetupGroupType.General;

            // Every General entry passes null as the fourth argument, so no menu list is attached
            // to any option in this group. The Type argument is LANRERIAGrossWeightOption as
            // written.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BasicCostMode, eDocumentSetupGroupType, null, typeof(LANRERIAGrossWeightOption), true);

            // LANRERIAYesNo is the Type passed most often in this method, so many options share
            // one value set. A change to that enum reaches all of them at once.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ItemReplaceable, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // The Type name is spelled LANRERIARatePrefrence and must be used exactly as declared
            // for typeof to compile.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RatePreference, eDocumentSetupGroupType, null, typeof(LANRERIARatePrefrence), true);

            // One of only two General entries whose last argument is false. The other is
            // WarehouseTypeRestrctionForClosedSTrns, and every other General entry passes true.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ItemCategory, eDocumentSetupGroupType, null, typeof(LANRERIAItemCategory), false);

            // A General option bound to LANRERIAYesNo with null menus and true, the same shape as
            // most lines in this group.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.NumberOnEntryLevel, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // Bound to its own enum, LANRERIABranchWarehouseLevel, rather than the shared
            // LANRERIAYesNo.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BranchWarehouseLevel, eDocumentSetupGroupType, null, typeof(LANRERIABranchWarehouseLevel), true);

            // QtyDecimalAllow is a LANRERIAYesNo option. The decimal-place count is a separate
            // option, QtyDecimalPlace, further down in this group.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.QtyDecimalAllow, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // Same argument pattern as its neighbours: General group, null menu list,
            // LANRERIAYesNo, true.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.QtyToleranceInTransactionParts, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // AllowNegativeStock is added with LANRERIAYesNo, null menus and true, so it is not
            // tied to any menu entry.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowNegativeStock, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // The key is spelled ExchangeRateacrossDiv and must match the enum member exactly.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ExchangeRateacrossDiv, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // The second General entry passing false as the last argument. Its Type is
            // LANRERIAWarehouseType.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.WarehouseTypeRestrctionForClosedSTrns, eDocumentSetupGroupType, null, typeof(LANRERIAWarehouseType), false);

            // Another LANRERIAYesNo option in General, added with the default true flag.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.EnterSupplierInvoiceAtReceipt, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // The first GetDocumentSetupOptionList call. C# evaluates arguments before
            // AddInDictionary runs, so the option list is fetched first and its result is passed
            // straight in. It also assigns strErrorInfo, replacing the empty string set at entry.
            // The same setup type is passed both as the key and to GetDocumentSetupOptionList, and
            // every such call in this method keeps those two in step.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowMultiCurrency, eDocumentSetupGroupType, null, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.AllowMultiCurrency, out strErrorInfo), true);
            
            // Bound to LANRERIABlockDocumentForChange, an enum used only by this option in this
            // method.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DocumentChange, eDocumentSetupGroupType, null, typeof(LANRERIABlockDocumentForChange), true);

            // QtyDecimalPlace shares LANRERIARoundOffOption with the EntryLevel option in the
            // ProductionProcess group.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.QtyDecimalPlace, eDocumentSetupGroupType, null, typeof(LANRERIARoundOffOption), true);

            // Another General LANRERIAYesNo option with null menus.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RatesExclAddCostLineItemWise, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // Bound to LANRERIAUpdateQtyForSameItemOption, a Type used only here.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.UpdatePartyWiseItemInfoDuringSave, eDocumentSetupGroupType, null, typeof(LANRERIAUpdateQtyForSameItemOption), true);

            // ReceiveEditFinished is a General entry. The similarly named ReceiveFinished sits in
            // the ProcessConfiguration group and is a separate key.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ReceiveEditFinished, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // The long key name is used exactly as declared in LANRERIADocumentSetupType.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowtoChangeActualrateinRMreceiptandMRReissuel, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // Same shape as most General entries: null menus, LANRERIAYesNo, true.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.TaxExemptFormVerificationBeforeStockUpdation, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // The Type is spelled LANRERIATaxPrefrence, as declared.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.TaxCategoryPreference, eDocumentSetupGroupType, null, typeof(LANRERIATaxPrefrence), true);
            
            // The second option-list call. It overwrites whatever the AllowMultiCurrency call left
            // in strErrorInfo, so that earlier message is lost before the method returns.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BarcodesAndLotNos, eDocumentSetupGroupType, null, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.BarcodesAndLotNos, out strErrorInfo), true);

            // The option is bound to LANRERIATaxCodeOverrideBaseOn.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowOperationOutTriggering, eDocumentSetupGroupType, null, typeof(LANRERIATaxCodeOverrideBaseOn), true);

            // A LANRERIAYesNo option with null menus in General.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.OperationsAutoDependOnOutward, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // A LANRERIAYesNo option with null menus in General.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowWalkinCustomers, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // Bound to LANRERIARevalidateBalanceOnSave, whose name matches the key.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RevalidateBalanceOnSave, eDocumentSetupGroupType, null, typeof(LANRERIARevalidateBalanceOnSave), true);

            // The last General entry. The next group assignment follows the #endregion.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ItemAddSetupOptionBasedOn, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            #endregion

            #region ProcessSpecificationConfiguration

            // Switches the group. Every call up to the ProcessConfiguration assignment, including
            // the UserControl entry below, passes ProcessSpecificationConfiguration.
            eDocumentSetupGroupType = LANRERIADocumentSetupGroupType.ProcessSpecificationConfiguration;
            // Like the General entries, every entry in this group passes null as the menu list.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CheckForItemPartyLinkage, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // ItemSelection uses the LANRERIAItemSelection enum. ItemSelectionConfiguration, added
            // later in this group, is a different key that uses an editor kind.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ItemSelection, eDocumentSetupGroupType, null, typeof(LANRERIAItemSelection), true);
            // A LANRERIAYesNo option in ProcessSpecificationConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CopyRejectedItemAllowed, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in ProcessSpecificationConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.FinanceIntegration, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // The last Type-based entry before the UserControl entry that closes this group.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowBrandItem, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // Editor-type options use the LANRERIATypeOfDocumentSetupType overload and pass an
            // empty string as the last argument, not a bool.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ItemSelectionConfiguration, eDocumentSetupGroupType, null, LANRERIATypeOfDocumentSetupType.UserControl, "");

            #endregion

            #region Process Configuration


            // Switches the group to ProcessConfiguration for the calls up to the charges group
            // assignment.
            eDocumentSetupGroupType = LANRERIADocumentSetupGroupType.ProcessConfiguration;

            // The first ProcessConfiguration entry. Every entry in this group passes null menus.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowCentralDecleBonded, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            // Uses the editor-kind overload with Grid, so it passes an empty string instead of a
            // bool. Grid appears elsewhere only in the ProductionProcess group.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.PartyLevelStockMaintained, eDocumentSetupGroupType, null, LANRERIATypeOfDocumentSetupType.Grid, "");

            // Another editor-kind entry, this one with UserControl, again with null menus and an
            // empty string.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.StockStatementLookUpBasedOn, eDocumentSetupGroupType, null, LANRERIATypeOfDocumentSetupType.UserControl, "");

            // The key and Type are both spelled with Prining, as declared.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DefaultPriningBasedOn, eDocumentSetupGroupType, null, typeof(LANRERIADefaultPriningBasedOn), true);

            // A LANRERIAYesNo option in ProcessConfiguration with null menus.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowCenvatWithoutMIReceipt, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // ReceiveFinished is a different key from the General group's ReceiveEditFinished.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ReceiveFinished, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in ProcessConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ForwardRemainingQtyOnly, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in ProcessConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.UseSeriesinOrder, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in ProcessConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowmodifyCreditLimitInvoicewise, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in ProcessConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ProjectCodeToBeInputedForSTandKATin, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // The last entry before the one that passes an extra argument.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CreateExcessAllowance, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // The only call here with a seventh argument, a string built from LANRERIAYesNo.Yes.
            // For an enum, GetHashCode hashes the underlying value. With the default int
            // underlying type, that hash is the value itself, so a member equal to 1 would yield
            // "1". Changing the underlying type or renumbering Yes changes this string.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ChalanQuantityCheck, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true, LANRERIAYesNo.Yes.GetHashCode().ToString());

            #endregion

            #region Process ChargesNDeliveryTermConfiguration

            // Switches to ProcessChargesNDeliveryTermConfiguration. Only the single call that
            // follows uses this group.
            eDocumentSetupGroupType = LANRERIADocumentSetupGroupType.ProcessChargesNDeliveryTermConfiguration;
            // The sole entry in this group, bound to LANRERIAAuthorizationRequiredOption with null
            // menus.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AuthorizationofFIXASSETSpostinginGRN, eDocumentSetupGroupType, null, typeof(LANRERIAAuthorizationRequiredOption), true);

            #endregion

            #region DocumentProcessing

            // Switches to DocumentProcessing. The calls up to the ProductionProcess assignment use
            // this group.
            eDocumentSetupGroupType = LANRERIADocumentSetupGroupType.DocumentProcessing;

            // This option-list call replaces the strErrorInfo text left by the BarcodesAndLotNos
            // call.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.TransactionRetrievalOption, eDocumentSetupGroupType, null, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.TransactionRetrievalOption, out strErrorInfo), true);
            // Bound to LANRERIADocumentSelection.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DocumentSelection, eDocumentSetupGroupType, null, typeof(LANRERIADocumentSelection), true);
            // A LANRERIAYesNo option in DocumentProcessing with null menus.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.TransactionCreation, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in DocumentProcessing.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowAlreadyMappedStandardAssets, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in DocumentProcessing.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.NoEntryInSalesPurchaseJournal, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in DocumentProcessing.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ChangeCategoryOperationsAllow, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // The last null-menu entry before the menu-list entry for CahllanAutoDependOn.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ReassessControlDuringProduction, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // The single menu entry is the numeric value 0 cast to LANRERIAMenuMaster. A cast
            // never checks that a named member exists for it.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CahllanAutoDependOn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)0 }, typeof(LANRERIARetrievalDocInfoType), true);
            // Returns to null menus after the single-entry list on the previous call.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ParentLinkagePerLineItemType, eDocumentSetupGroupType, null, typeof(LANRERIAParentLinkagePerLineItemType), true);
            // A LANRERIAYesNo option in DocumentProcessing.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.NotAllowTmpTermStockAfterGRN, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in DocumentProcessing.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ByProductWarehouseOption, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // The last DocumentProcessing entry.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.FillRateforOperationsInBooking, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);

            #endregion

            #region ProductionProcess

            // Switches to ProductionProcess. The nested Options region sets no group of its own,
            // so this value stays in effect for every call down to the Printing assignment,
            // including the whole Options block.
            eDocumentSetupGroupType = LANRERIADocumentSetupGroupType.ProductionProcess;
            // The first of four consecutive calls whose menu list holds only the value cast from
            // 28. Each call builds its own List instance, so the four entries do not share one
            // list object.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ProductionType, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)28 }, typeof(LANRERIAProductionType), true);
            // The same single-value menu list as the previous entry, bound to
            // LANRERIASaveRawMaterialReqBasedOn.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.SaveRMReqBasedOn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)28 }, typeof(LANRERIASaveRawMaterialReqBasedOn), true);
            // The third entry with the single value 28, here with LANRERIAYesNo.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.FGtoWIPByProductFinalProductStageAssignment, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)28 }, typeof(LANRERIAYesNo), true);
            // The last of the four entries using only 28.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.UpdateFinalProductByProductAfterTryin, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)28 }, typeof(LANRERIAYesNo), true);
            // The same four menu values, 22, 52, 80 and 169, appear together again later in this
            // group on the AdditionalSalesTax entry.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AuthorizationRequiredPreFinalProductTryIn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)52, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)169 }, typeof(LANRERIAYesNo), true);
            // Arguments are evaluated left to right: the menu list is built first, then
            // GetDocumentSetupOptionList runs and overwrites strErrorInfo, and then
            // AddInDictionary is called with both results.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CalculateGoodsProduction, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)468, (LANRERIAMenuMaster)21, (LANRERIAMenuMaster)506, (LANRERIAMenuMaster)380, (LANRERIAMenuMaster)408, (LANRERIAMenuMaster)108, (LANRERIAMenuMaster)109, (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)613, (LANRERIAMenuMaster)614, (LANRERIAMenuMaster)470, (LANRERIAMenuMaster)451, (LANRERIAMenuMaster)524, (LANRERIAMenuMaster)452, (LANRERIAMenuMaster)453, (LANRERIAMenuMaster)446, (LANRERIAMenuMaster)447, (LANRERIAMenuMaster)480, (LANRERIAMenuMaster)471, (LANRERIAMenuMaster)481, (LANRERIAMenuMaster)612, (LANRERIAMenuMaster)297, (LANRERIAMenuMaster)301, (LANRERIAMenuMaster)507, (LANRERIAMenuMaster)508, (LANRERIAMenuMaster)509, (LANRERIAMenuMaster)49, (LANRERIAMenuMaster)624, (LANRERIAMenuMaster)351, (LANRERIAMenuMaster)106, (LANRERIAMenuMaster)107, (LANRERIAMenuMaster)77, (LANRERIAMenuMaster)192, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)167, (LANRERIAMenuMaster)449, (LANRERIAMenuMaster)534 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.CalculateGoodsProduction, out strErrorInfo), true);
            // Every value in this menu list also appears in the CalculateGoodsProduction list just
            // above. This call overwrites strErrorInfo again.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RateOfByProductConsideredBasedOn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)468, (LANRERIAMenuMaster)614, (LANRERIAMenuMaster)524, (LANRERIAMenuMaster)452, (LANRERIAMenuMaster)453, (LANRERIAMenuMaster)447 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.RateOfByProductConsideredBasedOn, out strErrorInfo), true);
            // A long menu list with a LANRERIAYesNo value set. The list is allocated anew each
            // time the method runs.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AssessableTaxOnMfgCostRating, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)21, (LANRERIAMenuMaster)506, (LANRERIAMenuMaster)380, (LANRERIAMenuMaster)108, (LANRERIAMenuMaster)109, (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)40, (LANRERIAMenuMaster)299, (LANRERIAMenuMaster)300, (LANRERIAMenuMaster)25, (LANRERIAMenuMaster)36, (LANRERIAMenuMaster)37, (LANRERIAMenuMaster)110, (LANRERIAMenuMaster)613, (LANRERIAMenuMaster)111, (LANRERIAMenuMaster)614, (LANRERIAMenuMaster)212, (LANRERIAMenuMaster)83, (LANRERIAMenuMaster)235, (LANRERIAMenuMaster)286, (LANRERIAMenuMaster)38, (LANRERIAMenuMaster)470, (LANRERIAMenuMaster)453, (LANRERIAMenuMaster)446, (LANRERIAMenuMaster)447, (LANRERIAMenuMaster)480, (LANRERIAMenuMaster)471, (LANRERIAMenuMaster)481, (LANRERIAMenuMaster)240, (LANRERIAMenuMaster)612, (LANRERIAMenuMaster)213, (LANRERIAMenuMaster)82, (LANRERIAMenuMaster)236, (LANRERIAMenuMaster)285, (LANRERIAMenuMaster)194, (LANRERIAMenuMaster)268, (LANRERIAMenuMaster)307, (LANRERIAMenuMaster)297, (LANRERIAMenuMaster)301, (LANRERIAMenuMaster)507, (LANRERIAMenuMaster)508, (LANRERIAMenuMaster)509, (LANRERIAMenuMaster)298, (LANRERIAMenuMaster)195, (LANRERIAMenuMaster)269, (LANRERIAMenuMaster)308, (LANRERIAMenuMaster)47, (LANRERIAMenuMaster)49, (LANRERIAMenuMaster)624, (LANRERIAMenuMaster)351, (LANRERIAMenuMaster)106, (LANRERIAMenuMaster)107, (LANRERIAMenuMaster)50, (LANRERIAMenuMaster)77, (LANRERIAMenuMaster)192, (LANRERIAMenuMaster)51, (LANRERIAMenuMaster)52, (LANRERIAMenuMaster)350, (LANRERIAMenuMaster)55, (LANRERIAMenuMaster)60, (LANRERIAMenuMaster)64, (LANRERIAMenuMaster)65, (LANRERIAMenuMaster)66, (LANRERIAMenuMaster)88, (LANRERIAMenuMaster)87, (LANRERIAMenuMaster)72, (LANRERIAMenuMaster)547, (LANRERIAMenuMaster)73, (LANRERIAMenuMaster)74, (LANRERIAMenuMaster)75, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)594, (LANRERIAMenuMaster)78, (LANRERIAMenuMaster)79, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)81, (LANRERIAMenuMaster)163, (LANRERIAMenuMaster)164, (LANRERIAMenuMaster)165, (LANRERIAMenuMaster)166, (LANRERIAMenuMaster)167, (LANRERIAMenuMaster)168, (LANRERIAMenuMaster)169, (LANRERIAMenuMaster)170, (LANRERIAMenuMaster)172, (LANRERIAMenuMaster)173 }, typeof(LANRERIAYesNo), true);
            // The editor-kind overload also accepts a menu list. Here UserControl is attached to
            // the values 49 and 624.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ControlofBatchStockUpdation, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)49, (LANRERIAMenuMaster)624 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // Bound to LANRERIAYesNo with an eight-value menu list.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RMByBomForQtyCheck, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)272, (LANRERIAMenuMaster)52, (LANRERIAMenuMaster)45, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)70, (LANRERIAMenuMaster)169, (LANRERIAMenuMaster)161 }, typeof(LANRERIAYesNo), true);
            // The key is spelled ProductionRate_PwatonAutoBOM, as declared.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ProductionRate_PwatonAutoBOM, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)151, (LANRERIAMenuMaster)341, (LANRERIAMenuMaster)342, (LANRERIAMenuMaster)21, (LANRERIAMenuMaster)506, (LANRERIAMenuMaster)380, (LANRERIAMenuMaster)108, (LANRERIAMenuMaster)109, (LANRERIAMenuMaster)57, (LANRERIAMenuMaster)58, (LANRERIAMenuMaster)49, (LANRERIAMenuMaster)624, (LANRERIAMenuMaster)351, (LANRERIAMenuMaster)106, (LANRERIAMenuMaster)107, (LANRERIAMenuMaster)192, (LANRERIAMenuMaster)60, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)152, (LANRERIAMenuMaster)167, (LANRERIAMenuMaster)34 }, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option with a long menu list.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ApplyAdditionalHrsToProd, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)367, (LANRERIAMenuMaster)353, (LANRERIAMenuMaster)27, (LANRERIAMenuMaster)151, (LANRERIAMenuMaster)341, (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)40, (LANRERIAMenuMaster)299, (LANRERIAMenuMaster)300, (LANRERIAMenuMaster)25, (LANRERIAMenuMaster)36, (LANRERIAMenuMaster)37, (LANRERIAMenuMaster)38, (LANRERIAMenuMaster)45, (LANRERIAMenuMaster)57, (LANRERIAMenuMaster)58, (LANRERIAMenuMaster)52, (LANRERIAMenuMaster)350, (LANRERIAMenuMaster)55, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)81, (LANRERIAMenuMaster)152, (LANRERIAMenuMaster)161, (LANRERIAMenuMaster)169, (LANRERIAMenuMaster)170 }, typeof(LANRERIAYesNo), true);
            // Its menu list, 172 and 173, is the same pair that ends the
            // AssessableTaxOnMfgCostRating list.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AdditionalProductionHrsOperationWise, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)172, (LANRERIAMenuMaster)173 }, typeof(LANRERIAItemDetailOptionType), true);
            // The last two menu values, 112 and 113, are the whole list of WIPStockTransferAllowed
            // in the Options block.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.WIPStockUpdation, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() {(LANRERIAMenuMaster)296, (LANRERIAMenuMaster)510, (LANRERIAMenuMaster)403, (LANRERIAMenuMaster)226, (LANRERIAMenuMaster)355, (LANRERIAMenuMaster)227, (LANRERIAMenuMaster)228, (LANRERIAMenuMaster)229, (LANRERIAMenuMaster)110, (LANRERIAMenuMaster)111, (LANRERIAMenuMaster)240, (LANRERIAMenuMaster)297, (LANRERIAMenuMaster)301, (LANRERIAMenuMaster)507, (LANRERIAMenuMaster)508, (LANRERIAMenuMaster)509, (LANRERIAMenuMaster)65, (LANRERIAMenuMaster)112, (LANRERIAMenuMaster)113}, typeof(LANRERIAYesNo), true);

            #region Options

            // The first Options entry, still in the ProductionProcess group. It shares
            // LANRERIARoundOffOption with QtyDecimalPlace in General. Its list ends with 1030 and
            // 1082, which also appear in the ContactPerson list under PurchaseProcess.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.EntryLevel, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)8, (LANRERIAMenuMaster)9, (LANRERIAMenuMaster)10, (LANRERIAMenuMaster)11, (LANRERIAMenuMaster)464, (LANRERIAMenuMaster)12, (LANRERIAMenuMaster)13, (LANRERIAMenuMaster)288, (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)367, (LANRERIAMenuMaster)353, (LANRERIAMenuMaster)27, (LANRERIAMenuMaster)151, (LANRERIAMenuMaster)341, (LANRERIAMenuMaster)342, (LANRERIAMenuMaster)272, (LANRERIAMenuMaster)21, (LANRERIAMenuMaster)506, (LANRERIAMenuMaster)380, (LANRERIAMenuMaster)108, (LANRERIAMenuMaster)109, (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)360, (LANRERIAMenuMaster)40, (LANRERIAMenuMaster)299, (LANRERIAMenuMaster)300, (LANRERIAMenuMaster)23, (LANRERIAMenuMaster)24, (LANRERIAMenuMaster)25, (LANRERIAMenuMaster)34, (LANRERIAMenuMaster)36, (LANRERIAMenuMaster)239, (LANRERIAMenuMaster)266, (LANRERIAMenuMaster)296, (LANRERIAMenuMaster)510, (LANRERIAMenuMaster)405, (LANRERIAMenuMaster)264, (LANRERIAMenuMaster)37, (LANRERIAMenuMaster)110, (LANRERIAMenuMaster)613, (LANRERIAMenuMaster)111, (LANRERIAMenuMaster)614, (LANRERIAMenuMaster)212, (LANRERIAMenuMaster)83, (LANRERIAMenuMaster)235, (LANRERIAMenuMaster)286, (LANRERIAMenuMaster)38, (LANRERIAMenuMaster)470, (LANRERIAMenuMaster)453, (LANRERIAMenuMaster)446, (LANRERIAMenuMaster)447, (LANRERIAMenuMaster)480, (LANRERIAMenuMaster)471, (LANRERIAMenuMaster)481, (LANRERIAMenuMaster)240, (LANRERIAMenuMaster)612, (LANRERIAMenuMaster)213, (LANRERIAMenuMaster)82, (LANRERIAMenuMaster)365, (LANRERIAMenuMaster)236, (LANRERIAMenuMaster)285, (LANRERIAMenuMaster)194, (LANRERIAMenuMaster)268, (LANRERIAMenuMaster)307, (LANRERIAMenuMaster)297, (LANRERIAMenuMaster)301, (LANRERIAMenuMaster)507, (LANRERIAMenuMaster)508, (LANRERIAMenuMaster)509, (LANRERIAMenuMaster)298, (LANRERIAMenuMaster)195, (LANRERIAMenuMaster)269, (LANRERIAMenuMaster)308, (LANRERIAMenuMaster)45, (LANRERIAMenuMaster)57, (LANRERIAMenuMaster)58, (LANRERIAMenuMaster)191, (LANRERIAMenuMaster)47, (LANRERIAMenuMaster)49, (LANRERIAMenuMaster)624, (LANRERIAMenuMaster)351, (LANRERIAMenuMaster)106, (LANRERIAMenuMaster)107, (LANRERIAMenuMaster)192, (LANRERIAMenuMaster)51, (LANRERIAMenuMaster)52, (LANRERIAMenuMaster)350, (LANRERIAMenuMaster)53, (LANRERIAMenuMaster)54, (LANRERIAMenuMaster)55, (LANRERIAMenuMaster)60, (LANRERIAMenuMaster)61, (LANRERIAMenuMaster)138, (LANRERIAMenuMaster)62, (LANRERIAMenuMaster)139, (LANRERIAMenuMaster)63, (LANRERIAMenuMaster)42, (LANRERIAMenuMaster)64, (LANRERIAMenuMaster)65, (LANRERIAMenuMaster)66, (LANRERIAMenuMaster)88, (LANRERIAMenuMaster)87, (LANRERIAMenuMaster)237, (LANRERIAMenuMaster)324, (LANRERIAMenuMaster)189, (LANRERIAMenuMaster)193, (LANRERIAMenuMaster)70, (LANRERIAMenuMaster)417, (LANRERIAMenuMaster)72, (LANRERIAMenuMaster)547, (LANRERIAMenuMaster)73, (LANRERIAMenuMaster)74, (LANRERIAMenuMaster)75, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)78, (LANRERIAMenuMaster)79, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)81, (LANRERIAMenuMaster)121, (LANRERIAMenuMaster)152, (LANRERIAMenuMaster)161, (LANRERIAMenuMaster)163, (LANRERIAMenuMaster)164, (LANRERIAMenuMaster)165, (LANRERIAMenuMaster)166, (LANRERIAMenuMaster)167, (LANRERIAMenuMaster)168, (LANRERIAMenuMaster)169, (LANRERIAMenuMaster)170, (LANRERIAMenuMaster)172, (LANRERIAMenuMaster)173, (LANRERIAMenuMaster)1030, (LANRERIAMenuMaster)1082 }, typeof(LANRERIARoundOffOption), true);
            // The option type and the enum passed (LANRERIACreditLimitApply) are unrelated by
            // name. The code binds them as written.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AmountRounding, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)8, (LANRERIAMenuMaster)9, (LANRERIAMenuMaster)10, (LANRERIAMenuMaster)11, (LANRERIAMenuMaster)464, (LANRERIAMenuMaster)12, (LANRERIAMenuMaster)13, (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)367, (LANRERIAMenuMaster)353, (LANRERIAMenuMaster)28, (LANRERIAMenuMaster)609, (LANRERIAMenuMaster)610, (LANRERIAMenuMaster)27, (LANRERIAMenuMaster)151, (LANRERIAMenuMaster)341, (LANRERIAMenuMaster)342, (LANRERIAMenuMaster)272, (LANRERIAMenuMaster)21, (LANRERIAMenuMaster)506, (LANRERIAMenuMaster)380, (LANRERIAMenuMaster)108, (LANRERIAMenuMaster)109, (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)40, (LANRERIAMenuMaster)299, (LANRERIAMenuMaster)300, (LANRERIAMenuMaster)23, (LANRERIAMenuMaster)24, (LANRERIAMenuMaster)25, (LANRERIAMenuMaster)36, (LANRERIAMenuMaster)37, (LANRERIAMenuMaster)110, (LANRERIAMenuMaster)613, (LANRERIAMenuMaster)38, (LANRERIAMenuMaster)45, (LANRERIAMenuMaster)57, (LANRERIAMenuMaster)58, (LANRERIAMenuMaster)191, (LANRERIAMenuMaster)47, (LANRERIAMenuMaster)49, (LANRERIAMenuMaster)624, (LANRERIAMenuMaster)351, (LANRERIAMenuMaster)106, (LANRERIAMenuMaster)107, (LANRERIAMenuMaster)192, (LANRERIAMenuMaster)51, (LANRERIAMenuMaster)52, (LANRERIAMenuMaster)350, (LANRERIAMenuMaster)53, (LANRERIAMenuMaster)54, (LANRERIAMenuMaster)55, (LANRERIAMenuMaster)189, (LANRERIAMenuMaster)70, (LANRERIAMenuMaster)417, (LANRERIAMenuMaster)72, (LANRERIAMenuMaster)547, (LANRERIAMenuMaster)73, (LANRERIAMenuMaster)74, (LANRERIAMenuMaster)75, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)594, (LANRERIAMenuMaster)78, (LANRERIAMenuMaster)79, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)81, (LANRERIAMenuMaster)121, (LANRERIAMenuMaster)152, (LANRERIAMenuMaster)161, (LANRERIAMenuMaster)163, (LANRERIAMenuMaster)164, (LANRERIAMenuMaster)165, (LANRERIAMenuMaster)166, (LANRERIAMenuMaster)167, (LANRERIAMenuMaster)168, (LANRERIAMenuMaster)169, (LANRERIAMenuMaster)170, (LANRERIAMenuMaster)172, (LANRERIAMenuMaster)173 }, typeof(LANRERIACreditLimitApply), true);
            // Bound to LANRERIALinkageOptionType, the same Type as IndentRetrieval.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AcODcDocumentLookUp, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)25, (LANRERIAMenuMaster)37, (LANRERIAMenuMaster)386, (LANRERIAMenuMaster)555, (LANRERIAMenuMaster)212, (LANRERIAMenuMaster)83, (LANRERIAMenuMaster)235, (LANRERIAMenuMaster)286, (LANRERIAMenuMaster)524, (LANRERIAMenuMaster)49, (LANRERIAMenuMaster)624, (LANRERIAMenuMaster)351, (LANRERIAMenuMaster)106, (LANRERIAMenuMaster)107, (LANRERIAMenuMaster)192, (LANRERIAMenuMaster)52, (LANRERIAMenuMaster)350, (LANRERIAMenuMaster)62, (LANRERIAMenuMaster)139, (LANRERIAMenuMaster)73, (LANRERIAMenuMaster)74, (LANRERIAMenuMaster)75, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)81, (LANRERIAMenuMaster)163, (LANRERIAMenuMaster)165, (LANRERIAMenuMaster)166, (LANRERIAMenuMaster)167, (LANRERIAMenuMaster)170 }, typeof(LANRERIALinkageOptionType), true);
            // Uses LANRERIAYesNo with a long menu list that ends with 65.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DespatchAdviceRetrieval, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)113, (LANRERIAMenuMaster)21, (LANRERIAMenuMaster)506, (LANRERIAMenuMaster)380, (LANRERIAMenuMaster)110, (LANRERIAMenuMaster)613, (LANRERIAMenuMaster)346, (LANRERIAMenuMaster)212, (LANRERIAMenuMaster)83, (LANRERIAMenuMaster)235, (LANRERIAMenuMaster)286, (LANRERIAMenuMaster)470, (LANRERIAMenuMaster)453, (LANRERIAMenuMaster)446, (LANRERIAMenuMaster)447, (LANRERIAMenuMaster)480, (LANRERIAMenuMaster)471, (LANRERIAMenuMaster)481, (LANRERIAMenuMaster)240, (LANRERIAMenuMaster)612, (LANRERIAMenuMaster)213, (LANRERIAMenuMaster)82, (LANRERIAMenuMaster)365, (LANRERIAMenuMaster)236, (LANRERIAMenuMaster)285, (LANRERIAMenuMaster)194, (LANRERIAMenuMaster)268, (LANRERIAMenuMaster)307, (LANRERIAMenuMaster)195, (LANRERIAMenuMaster)269, (LANRERIAMenuMaster)308, (LANRERIAMenuMaster)50, (LANRERIAMenuMaster)77, (LANRERIAMenuMaster)61, (LANRERIAMenuMaster)138, (LANRERIAMenuMaster)62, (LANRERIAMenuMaster)139, (LANRERIAMenuMaster)72, (LANRERIAMenuMaster)73, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)78, (LANRERIAMenuMaster)573, (LANRERIAMenuMaster)576, (LANRERIAMenuMaster)65 }, typeof(LANRERIAYesNo), true);
            // Shares LANRERIALinkageOptionType with AcODcDocumentLookUp but has a two-value menu
            // list.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.IndentRetrieval, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)49, (LANRERIAMenuMaster)52 }, typeof(LANRERIALinkageOptionType), true);
            // Shares LANRERIALinkWithPaymentAdvicePDC with ReceiptAdvicePDCLinkage. This list is 2
            // and 4, while the receipt entry lists only 2.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.PaymentAdvicePDCLinkage, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2, (LANRERIAMenuMaster)4 }, typeof(LANRERIALinkWithPaymentAdvicePDC), true);
            // The same menu values as the entry above plus 5.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AdjustAdvanceAgainstPayment, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2, (LANRERIAMenuMaster)4, (LANRERIAMenuMaster)5 }, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option with a ten-value menu list.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RequisitionLinkageRequired, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)36, (LANRERIAMenuMaster)239, (LANRERIAMenuMaster)264, (LANRERIAMenuMaster)66, (LANRERIAMenuMaster)88, (LANRERIAMenuMaster)87, (LANRERIAMenuMaster)237, (LANRERIAMenuMaster)324, (LANRERIAMenuMaster)274, (LANRERIAMenuMaster)189 }, typeof(LANRERIAYesNo), true);
            // Its list is the GateEntry list, 20 and 353, plus 45.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.MaterialInspectionRequired, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)353, (LANRERIAMenuMaster)45 }, typeof(LANRERIAYesNo), true);
            // Bound to LANRERIAOrderScheduling.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.OrderScheduling, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)367, (LANRERIAMenuMaster)353, (LANRERIAMenuMaster)45, (LANRERIAMenuMaster)70, (LANRERIAMenuMaster)161 }, typeof(LANRERIAOrderScheduling), true);
            // The menu values 1 to 4. ApplyAuthbeforecompleteqtyissued lists 1 to 5.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BranchDivisionAccountPosting, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)1, (LANRERIAMenuMaster)2, (LANRERIAMenuMaster)3, (LANRERIAMenuMaster)4 }, typeof(LANRERIABranchDivisionAccountPosting), true);
            // A three-value menu list with LANRERIAYesNo.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowDuplicateReferenceNo, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2106, (LANRERIAMenuMaster)2016, (LANRERIAMenuMaster)2040 }, typeof(LANRERIAYesNo), true);
            // Shares FCARMFinishRateBasedOn with FinishRateBasedOn on the next line. Both lists
            // match except that the next one also includes 76.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RawMaterialRateBasedOn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)70, (LANRERIAMenuMaster)417, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)161, (LANRERIAMenuMaster)169 }, typeof(FCARMFinishRateBasedOn), true);
            // The same Type as RawMaterialRateBasedOn, with 76 added to the menu list.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.FinishRateBasedOn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)70, (LANRERIAMenuMaster)417, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)161, (LANRERIAMenuMaster)169 }, typeof(FCARMFinishRateBasedOn), true);
            // Bound to LANRERIARawFinishDetailOption with four menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RawFinishDetailOption, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)81, (LANRERIAMenuMaster)169 }, typeof(LANRERIARawFinishDetailOption), true);
            // A LANRERIAYesNo option with a seven-value list.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowPartyChangeInLinkedDocument, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)367, (LANRERIAMenuMaster)28, (LANRERIAMenuMaster)45, (LANRERIAMenuMaster)191, (LANRERIAMenuMaster)70, (LANRERIAMenuMaster)417 }, typeof(LANRERIAYesNo), true);
            // The menu list 112 and 113 is the tail of the WIPStockUpdation list.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.WIPStockTransferAllowed, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)112, (LANRERIAMenuMaster)113 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 53.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.JobWorkReturnAllowed, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)53 }, typeof(LANRERIAYesNo), true);
            // BOMAttribute1Option, BOMAttribute2Option and BOMAttribute3Option use the same Type
            // and the same four menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BOMAttribute1Option, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2144, (LANRERIAMenuMaster)2185, (LANRERIAMenuMaster)2188, (LANRERIAMenuMaster)2155 }, typeof(FCABOMAttributeOption), true);
            // BOMAttributeMandatory and BOMAttributeEditable both list only 2185.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BOMAttributeMandatory, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2185 }, typeof(LANRERIAYesNo), true);
            // The same single-value list as BOMAttributeMandatory.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BOMAttributeEditable, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2185 }, typeof(LANRERIAYesNo), true);
            // Identical arguments to BOMAttribute1Option apart from the key.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BOMAttribute2Option, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2144, (LANRERIAMenuMaster)2185, (LANRERIAMenuMaster)2188, (LANRERIAMenuMaster)2155 }, typeof(FCABOMAttributeOption), true);
            // Identical arguments to BOMAttribute1Option apart from the key.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BOMAttribute3Option, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2144, (LANRERIAMenuMaster)2185, (LANRERIAMenuMaster)2188, (LANRERIAMenuMaster)2155 }, typeof(FCABOMAttributeOption), true);
            // The list starts with 28, 609 and 610, the full list of
            // ST_ExiceGatein_CNDNCancelRemovalReasonRequired.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.TransporterDetailsRequired, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)28, (LANRERIAMenuMaster)609, (LANRERIAMenuMaster)610, (LANRERIAMenuMaster)21, (LANRERIAMenuMaster)506, (LANRERIAMenuMaster)380, (LANRERIAMenuMaster)365, (LANRERIAMenuMaster)351, (LANRERIAMenuMaster)66, (LANRERIAMenuMaster)88, (LANRERIAMenuMaster)189, (LANRERIAMenuMaster)1031 }, typeof(LANRERIAYesNo), true);
            // The pair 2144 and 2185 recurs on BOMCopyAllowed, BOMApprovalRequired,
            // BOMRevisionTracking and BOMAlternateItemAllowed.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BOMVersionRequired, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2144, (LANRERIAMenuMaster)2185 }, typeof(LANRERIAYesNo), true);
            // The value 274 is also the only entry on ManpowerAttendanceOption and
            // ManpowerShiftOption.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ManpowerSelectionBasedOn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)274 }, typeof(LANRERIAManpowerSelectionBasedOn), true);
            // The value 284 is also the whole list for CostSheetItemSelectionBasedOn,
            // CostSheetBuyerAttributeIndex and ShelfLifeMatrixBasedOn.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CostSheetDetailFillOption, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)284 }, typeof(LANRERIACostSheetDetailFillOption), true);
            // A single menu value, 270, with LANRERIATimeSheetEnteredBy.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.TimeSheetEnteredBy, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)270 }, typeof(LANRERIATimeSheetEnteredBy), true);
            // A single menu value, 25.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.IssueAgainstRequisitionOnly, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)25 }, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option with seven menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowRateChangeInLinkedDocument, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)367, (LANRERIAMenuMaster)353, (LANRERIAMenuMaster)21, (LANRERIAMenuMaster)506, (LANRERIAMenuMaster)380, (LANRERIAMenuMaster)22 }, typeof(LANRERIAYesNo), true);
            // Bound to LANRERIAInputPackingDetail.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.VoucherCreationConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)21, (LANRERIAMenuMaster)506, (LANRERIAMenuMaster)380, (LANRERIAMenuMaster)351 }, typeof(LANRERIAInputPackingDetail), true);
            // Bound to FCARMAvailableValidity with the single value 86.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RMAvailableValidity, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)86 }, typeof(FCARMAvailableValidity), true);
            // A LANRERIAYesNo option with three menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowMultipleServiceProviders, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)479, (LANRERIAMenuMaster)459, (LANRERIAMenuMaster)384 }, typeof(LANRERIAYesNo), true);
            // The same 2144 and 2185 pair as the other BOM entries.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BOMCopyAllowed, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2144, (LANRERIAMenuMaster)2185 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 2207.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.SpecificationBasedOn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2207 }, typeof(LANRERIASpecificationBasedOn), true);
            // A LANRERIAYesNo option with four menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowPartialBilling, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)49, (LANRERIAMenuMaster)624, (LANRERIAMenuMaster)52, (LANRERIAMenuMaster)350 }, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option with four menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CreationDataConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)367, (LANRERIAMenuMaster)353, (LANRERIAMenuMaster)27 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 2048.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AutoNumberingOnApproval, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2048 }, typeof(LANRERIAYesNo), true);
            // Bound to LANRERIAUniqueCreationBasedOn. CodeCalculatorBasedOn uses the same two menu
            // values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DebitNote_CreditNote_AdjustmentBillRefrenceBillNo, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2106, (LANRERIAMenuMaster)2040 }, typeof(LANRERIAUniqueCreationBasedOn), true);
            // This entry and the next share LANRERIACustomerVendorSpecification and the list 2106,
            // 2040, 2066.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DebitNote_CreditNote_AdjustmentBillRefrenceMaterialReceipt, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2106, (LANRERIAMenuMaster)2040, (LANRERIAMenuMaster)2066 }, typeof(LANRERIACustomerVendorSpecification), true);
            // The same Type and menu list as the previous entry, under a different key.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DebitNote_CreditNote_AdjustmentBillRefrenceInvoicewiseSpecificationOFBothCustandVen, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2106, (LANRERIAMenuMaster)2040, (LANRERIAMenuMaster)2066 }, typeof(LANRERIACustomerVendorSpecification), true);
            // A LANRERIAYesNo option with two menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.QualityCheckBeforeStockUpdate, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)481 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 353.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ExciseGateEntry_SOqtyupdation, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)353 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 20.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.TabWiseGSTApplicablity, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20 }, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option for 70 and 417.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowJobWorkExcessReceipt, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)70, (LANRERIAMenuMaster)417 }, typeof(LANRERIAYesNo), true);
            // An editor-kind entry, UserControl, with the single value 441.
            // ApprovalNotificationOption uses the same value.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DocumentApprovalConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)441 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // The only option-list entry passing false as the last argument. It also overwrites
            // strErrorInfo.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.MandatoryFieldsOnSave, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.MandatoryFieldsOnSave, out strErrorInfo), false);
            // A single menu value, 324.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ServiceRequisitionAutoFillBasedOn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)324 }, typeof(LANRERIAServiceRequisitionAutoFillBasedOn), true);
            // Bound to LANRERIAAutoFillRequisitionLevel.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AutoFillRequisitionLevel, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)88, (LANRERIAMenuMaster)324 }, typeof(LANRERIAAutoFillRequisitionLevel), true);
            // A Grid editor entry for 2224. ProjectBudgetControl uses the same value with
            // UserControl.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ProjectBudgetConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2224 }, LANRERIATypeOfDocumentSetupType.Grid, "");
            // A LANRERIAYesNo option with a long menu list.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ProductionOperationConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)299, (LANRERIAMenuMaster)25, (LANRERIAMenuMaster)37, (LANRERIAMenuMaster)386, (LANRERIAMenuMaster)555, (LANRERIAMenuMaster)212, (LANRERIAMenuMaster)83, (LANRERIAMenuMaster)49, (LANRERIAMenuMaster)624, (LANRERIAMenuMaster)351, (LANRERIAMenuMaster)192, (LANRERIAMenuMaster)52, (LANRERIAMenuMaster)350, (LANRERIAMenuMaster)62, (LANRERIAMenuMaster)139, (LANRERIAMenuMaster)76 }, typeof(LANRERIAYesNo), true);
            // The value 34 is the sole menu entry here and on several later options.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowCashPaymentLimit, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)34 }, typeof(LANRERIAYesNo), true);
            // This entry and the next both fetch option lists for 2087. Each overwrites
            // strErrorInfo in turn.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BarcodeGenerationOption, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2087 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.BarcodeGenerationOption, out strErrorInfo), true);
            // A second fetch for the same menu value, with a different key.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BarcodePrintingOption, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2087 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.BarcodePrintingOption, out strErrorInfo), true);
            // This call spans two lines. Its list is the first three values of
            // TransporterDetailsRequired.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ST_ExiceGatein_CNDNCancelRemovalReasonRequired, eDocumentSetupGroupType,
             new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)28, (LANRERIAMenuMaster)609, (LANRERIAMenuMaster)610 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 34.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowBackDatedEntry, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)34 }, typeof(LANRERIAYesNo), true);
            // These seven menu values also begin the ConsumeByProductInProduction list.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.WarehouseProperty, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)77, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)594, (LANRERIAMenuMaster)79, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)81 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // A Grid editor entry sharing 2224 with the project budget entries.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ReferenceDocumentConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2106, (LANRERIAMenuMaster)2224 }, LANRERIATypeOfDocumentSetupType.Grid, "");
            // A LANRERIAYesNo option for 25 and 34.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowNegativeCashBalance, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)25, (LANRERIAMenuMaster)34 }, typeof(LANRERIAYesNo), true);
            // Bound to LANRERIAPartyLookupOption.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.PartyLookupOption, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)292, (LANRERIAMenuMaster)367, (LANRERIAMenuMaster)34 }, typeof(LANRERIAPartyLookupOption), true);
            // A BOM entry with 2144 and 2185.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BOMApprovalRequired, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2144, (LANRERIAMenuMaster)2185 }, typeof(LANRERIAYesNo), true);
            // Overwrites strErrorInfo. Its menu value, 441, matches DocumentApprovalConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ApprovalNotificationOption, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)441 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.ApprovalNotificationOption, out strErrorInfo), true);
            // A BOM entry with 2144 and 2185.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BOMRevisionTracking, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2144, (LANRERIAMenuMaster)2185 }, typeof(LANRERIAYesNo), true);
            // The WarehouseProperty list followed by 165, 166, 167, 169 and 170.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ConsumeByProductInProduction, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)77, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)594, (LANRERIAMenuMaster)79, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)81, (LANRERIAMenuMaster)165, (LANRERIAMenuMaster)166, (LANRERIAMenuMaster)167, (LANRERIAMenuMaster)169, (LANRERIAMenuMaster)170 }, typeof(LANRERIAYesNo), true);
            // Bound to LANRERIAAutoDebitNoteFor.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AutoDebitNoteFor, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)52, (LANRERIAMenuMaster)80 }, typeof(LANRERIAAutoDebitNoteFor), true);
            // The value 157 is shared with AttachmentMandatory and Attachments. This option-list
            // call overwrites strErrorInfo.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AttachmentStorageOption, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)157 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.AttachmentStorageOption, out strErrorInfo), true);
            // The same 2106 and 2040 pair as the earlier debit and credit note reference entry.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CodeCalculatorBasedOn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2106, (LANRERIAMenuMaster)2040 }, typeof(LANRERIACodeCalculatorBasedOn), true);
            // A LANRERIAYesNo option for 22 and 25.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowZeroRateItems, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)25 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 468.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowBatchRateOverride, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)468 }, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option with thirteen menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ServiceCompletionRequired, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)479, (LANRERIAMenuMaster)386, (LANRERIAMenuMaster)553, (LANRERIAMenuMaster)459, (LANRERIAMenuMaster)554, (LANRERIAMenuMaster)555, (LANRERIAMenuMaster)384, (LANRERIAMenuMaster)403, (LANRERIAMenuMaster)226, (LANRERIAMenuMaster)355, (LANRERIAMenuMaster)227, (LANRERIAMenuMaster)228, (LANRERIAMenuMaster)229 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 45.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AutoCloseJobOrder, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)45 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 124.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowEditAfterApproval, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)124 }, typeof(LANRERIAYesNo), true);
            // A Grid editor entry with three menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.SalesReturnReasonConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)410, (LANRERIAMenuMaster)409, (LANRERIAMenuMaster)448 }, LANRERIATypeOfDocumentSetupType.Grid, "");
            // Shares 157 with the attachment option-list entries.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AttachmentMandatory, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)157 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 31.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowDuplicateItemCode, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)31 }, typeof(LANRERIAYesNo), true);
            // Bound to LANRERIALoadProvisionalExpenses.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ProvisionalExpenseLoadingType, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)49, (LANRERIAMenuMaster)624, (LANRERIAMenuMaster)52 }, typeof(LANRERIALoadProvisionalExpenses), true);
            // A UserControl editor entry for 2224.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ProjectBudgetControl, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2224 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // A UserControl editor entry for 34.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.PaymentModeConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)34 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // Shares LANRERIALinkWithPaymentAdvicePDC with PaymentAdvicePDCLinkage but lists only
            // 2.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ReceiptAdvicePDCLinkage, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2 }, typeof(LANRERIALinkWithPaymentAdvicePDC), true);
            // Overwrites strErrorInfo. CreditDebitNoteAdjustmentReferenceBills uses the same 22
            // and 52 list.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.SaleProductionLinkage, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)52 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.SaleProductionLinkage, out strErrorInfo), true);
            // A single menu value, 52.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.SubProductionLinkage, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)52 }, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option with four menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.IndirectIssueConsumptionPreference, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)40, (LANRERIAMenuMaster)299, (LANRERIAMenuMaster)300 }, typeof(LANRERIAYesNo), true);
            // Bound to LANRERIADocumentGateEntry.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.GateEntryDocumentOption, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)11, (LANRERIAMenuMaster)464, (LANRERIAMenuMaster)12, (LANRERIAMenuMaster)13, (LANRERIAMenuMaster)49, (LANRERIAMenuMaster)624, (LANRERIAMenuMaster)351, (LANRERIAMenuMaster)106, (LANRERIAMenuMaster)107, (LANRERIAMenuMaster)52, (LANRERIAMenuMaster)350, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444 }, typeof(LANRERIADocumentGateEntry), true);
            // The list 20 and 353 is also the start of MaterialInspectionRequired.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.GateEntry, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)353 }, typeof(LANRERIAYesNo), true);
            // This option-list call overwrites strErrorInfo.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.InTime_OutTime, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2183 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.InTime_OutTime, out strErrorInfo), true);
            // This option-list call overwrites strErrorInfo.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.Attachments, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)157 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.Attachments, out strErrorInfo), true);
            // A LANRERIAYesNo option with seven menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowShortClose, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)367, (LANRERIAMenuMaster)353, (LANRERIAMenuMaster)45, (LANRERIAMenuMaster)66, (LANRERIAMenuMaster)70, (LANRERIAMenuMaster)417 }, typeof(LANRERIAYesNo), true);
            // This option-list call overwrites strErrorInfo.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.PaymentVoucherOption, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)34 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.PaymentVoucherOption, out strErrorInfo), true);
            // Shares 274 with ManpowerSelectionBasedOn.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ManpowerAttendanceOption, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)274 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.ManpowerAttendanceOption, out strErrorInfo), true);
            // Another option-list call for 274 that again replaces strErrorInfo.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ManpowerShiftOption, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)274 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.ManpowerShiftOption, out strErrorInfo), true);
            // A single menu value, 406.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.StyleFilterOption, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)406 }, typeof(LANRERIAStyleFilterOption), true);
            // Bound to FCABOMBasedAutoRMConsumption.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BOMBasedAutoRMConsumption, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)111, (LANRERIAMenuMaster)614, (LANRERIAMenuMaster)77, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)594, (LANRERIAMenuMaster)79, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)167, (LANRERIAMenuMaster)169 }, typeof(FCABOMBasedAutoRMConsumption), true);
            // ServiceInvoiceAutoPosting uses the same 80 and 444 pair.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ServiceInvoiceSRNLinkage, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444 }, typeof(LANRERIAServiceInvoiceSRNLinkage), true);
            // A Grid editor entry for 22.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.SalesInvoiceConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)22 }, LANRERIATypeOfDocumentSetupType.Grid, "");
            // One of five service invoice UserControl entries that list only 80.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ServiceInvoiceTaxConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)80 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // A UserControl editor entry for 80.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ServiceInvoiceChargeConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)80 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // A UserControl editor entry for 80.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ServiceInvoiceDeductionConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)80 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // Shares 80 and 444 with ServiceInvoiceSRNLinkage.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ServiceInvoiceAutoPosting, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)444 }, typeof(LANRERIAYesNo), true);
            // Shares 284 with the other cost sheet entries.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CostSheetItemSelectionBasedOn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)284 }, typeof(LANRERIACostSheetItemSelectionBasedOn), true);
            // Shares 284 with the other cost sheet entries.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CostSheetBuyerAttributeIndex, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)284 }, typeof(LANRERIACostSheetBuyerAttributeIndex), true);
            // A LANRERIAYesNo option with a long menu list.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.FixAssetMaterialGatein, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)353, (LANRERIAMenuMaster)27, (LANRERIAMenuMaster)21, (LANRERIAMenuMaster)506, (LANRERIAMenuMaster)380, (LANRERIAMenuMaster)108, (LANRERIAMenuMaster)109, (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)40, (LANRERIAMenuMaster)25, (LANRERIAMenuMaster)45, (LANRERIAMenuMaster)58, (LANRERIAMenuMaster)49, (LANRERIAMenuMaster)624, (LANRERIAMenuMaster)351, (LANRERIAMenuMaster)106, (LANRERIAMenuMaster)107, (LANRERIAMenuMaster)52, (LANRERIAMenuMaster)350, (LANRERIAMenuMaster)57 }, typeof(LANRERIAYesNo), true);
            // A UserControl editor entry for 80.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ServiceInvoiceRetentionConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)80 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // A UserControl editor entry for 80.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ServiceInvoiceAdvanceConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)80 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // A single menu value, 454.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowPartialDispatch, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)454 }, typeof(LANRERIAYesNo), true);
            // The list 449, 560, 534 recurs on RevertAdviceConditionCheck.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ValidateSerialNoOnReturn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)411, (LANRERIAMenuMaster)449, (LANRERIAMenuMaster)560, (LANRERIAMenuMaster)534 }, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option for 22 and 360.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowInvoiceWithoutDispatch, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)360 }, typeof(LANRERIAYesNo), true);
            // The option type and the enum (LANRERIATransportationSelectionBasedOn) are unrelated
            // by name. The binding is as written.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ApplicableLessItemCharges, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)288 }, typeof(LANRERIATransportationSelectionBasedOn), true);
            // Bound to LANRERIABillingLevel.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ApplicableExtraCopies, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)418 }, typeof(LANRERIABillingLevel), true);
            // The menu values 1 to 5.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ApplyAuthbeforecompleteqtyissued, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)1, (LANRERIAMenuMaster)2, (LANRERIAMenuMaster)3, (LANRERIAMenuMaster)4, (LANRERIAMenuMaster)5 }, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option with ten menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AnnexureB, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)410, (LANRERIAMenuMaster)450, (LANRERIAMenuMaster)409, (LANRERIAMenuMaster)411, (LANRERIAMenuMaster)451, (LANRERIAMenuMaster)454, (LANRERIAMenuMaster)455, (LANRERIAMenuMaster)448, (LANRERIAMenuMaster)449, (LANRERIAMenuMaster)534 }, typeof(LANRERIAYesNo), true);
            // Bound to FCARMVerificationLevel.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.VerificationLevel, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)409, (LANRERIAMenuMaster)411, (LANRERIAMenuMaster)470, (LANRERIAMenuMaster)480, (LANRERIAMenuMaster)471, (LANRERIAMenuMaster)481 }, typeof(FCARMVerificationLevel), true);
            // A Grid editor entry for 410.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.SalesOrderReturn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)410 }, LANRERIATypeOfDocumentSetupType.Grid, "");
            // Bound to FCAIMEIDataBankBasedOn.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.IMEIDuplicacyCheck, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)419 }, typeof(FCAIMEIDataBankBasedOn), true);
            // A single menu value, 448.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AssessableFieldsModificationInDocuments, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)448 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 470.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ForwardOrderAuthorization, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)470 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 452.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DiscountLevel, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)452 }, typeof(LANRERIAYesNo), true);
            // Shares 235 with RestrictionConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RestrictionAction, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)235 }, typeof(LANRERIARestrictAction), true);
            // A LANRERIAYesNo option for 449 and 534.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AdvResultOnSendConditionCheck, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)449, (LANRERIAMenuMaster)534 }, typeof(LANRERIAYesNo), true);
            // A BOM entry with 2144 and 2185.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BOMAlternateItemAllowed, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2144, (LANRERIAMenuMaster)2185 }, typeof(LANRERIAYesNo), true);
            // Bound to FCATRCReplacementFrom.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.TRC_ReplacementFrom, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)446 }, typeof(FCATRCReplacementFrom), true);
            // Shares 449, 560 and 534 with ValidateSerialNoOnReturn.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RevertAdviceConditionCheck, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)449, (LANRERIAMenuMaster)560, (LANRERIAMenuMaster)534 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 16.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DocumentwiseProcessConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)16 }, typeof(LANRERIAYesNo), true);
            // This entry and the next fetch option lists for 2069. Each overwrites strErrorInfo.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CartonPrefixPostfix, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2069 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.CartonPrefixPostfix, out strErrorInfo), true);
            // The second option-list call for 2069.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BatchNoPrefixPostFix, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2069 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.BatchNoPrefixPostFix, out strErrorInfo), true);
            // A single menu value, 89.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ApplyOldLogic, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)89 }, typeof(LANRERIAYesNo), true);
            // Bound to LANRERIAOtherChargesPreference.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AdditionalSalesTax, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)80, (LANRERIAMenuMaster)169 }, typeof(LANRERIAOtherChargesPreference), true);
            // IssuedQtyValidation is bound to LANRERIACartonPrefixBasedOn, an enum named for
            // carton prefixes.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.IssuedQtyValidation, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)449, (LANRERIAMenuMaster)534 }, typeof(LANRERIACartonPrefixBasedOn), true);
            // A UserControl editor entry with three menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DocNumbering, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)526, (LANRERIAMenuMaster)528, (LANRERIAMenuMaster)531 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // This entry and the next are UserControl entries for 526.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CreditNoteRefMode, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)526 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // A UserControl editor entry for 526.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CreditNoteRefModeType, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)526 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // A LANRERIAYesNo option for 22 and 52.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CreditDebitNoteAdjustmentReferenceBills, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)52 }, typeof(LANRERIAYesNo), true);
            // This option-list call overwrites strErrorInfo.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ADC, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)288 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.ADC, out strErrorInfo), true);
            // RateBox and RateBoxRaw both use UserControl for 566.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RateBox, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)566 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // A UserControl editor entry for 566.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RateBoxRaw, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)566 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // Bound to LANRERIADiscountPreference.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DiscountPreference, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)21, (LANRERIAMenuMaster)22 }, typeof(LANRERIADiscountPreference), true);
            // A single menu value, 76.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.MutliRatePerItem, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)76 }, typeof(LANRERIAYesNo), true);
            // The last GetDocumentSetupOptionList call in the method, so its strErrorInfo is what
            // the caller receives.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ShelfLifeMatrixBasedOn, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)284 }, GetDocumentSetupOptionList(apiData, LANRERIADocumentSetupType.ShelfLifeMatrixBasedOn, out strErrorInfo), true);
            // The last argument is false, and the menu list is the DiscountPreference list with
            // 506 added.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.GenerateGatePassWhenCreatingSTForGate, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)21, (LANRERIAMenuMaster)506, (LANRERIAMenuMaster)22 }, typeof(LANRERIAVoucherExceptionCriteria), false);
            // A UserControl editor entry for 34.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.PaymentTermsConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)34 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // A LANRERIAYesNo option with three menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.WIPStockValidation, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)111, (LANRERIAMenuMaster)112, (LANRERIAMenuMaster)65 }, typeof(LANRERIAYesNo), true);
            // A single menu value, 65.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ByProductStockUpdation, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)65 }, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option for 468 and 45.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.BatchRateOnJobWork, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)468, (LANRERIAMenuMaster)45 }, typeof(LANRERIAYesNo), true);
            // A UserControl editor entry for 235.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.RestrictionConfiguration, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)235 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // A Multiselect editor entry with a menu list. The Printing Multiselect entries pass
            // null.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.MultipleInvoicesAllowedForSync, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)86, (LANRERIAMenuMaster)2227, (LANRERIAMenuMaster)364 }, LANRERIATypeOfDocumentSetupType.Multiselect, "");
            // The last ProductionProcess entry, with false as the last argument.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.LeadType, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)2213 }, typeof(LANRERIATimeAndActionActivityType), false);
            #endregion
            #endregion
            #region Printing

            // Switches to Printing for the five calls that follow.
            eDocumentSetupGroupType = LANRERIADocumentSetupGroupType.Printing;
            // Every Printing entry is Multiselect with null menus and an empty string.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowCustomReport, eDocumentSetupGroupType, null, LANRERIATypeOfDocumentSetupType.Multiselect, "");
            // Multiselect with null menus, like the rest of Printing.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DesignDescriptionAddOnPrintReport, eDocumentSetupGroupType, null, LANRERIATypeOfDocumentSetupType.Multiselect, "");
            // Multiselect with null menus, like the rest of Printing.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.PrintReport, eDocumentSetupGroupType, null, LANRERIATypeOfDocumentSetupType.Multiselect, "");
            // Multiselect with null menus, like the rest of Printing.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.DefaultPrintReport, eDocumentSetupGroupType, null, LANRERIATypeOfDocumentSetupType.Multiselect, "");
            // The last Printing entry.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.PrintReportOnSave, eDocumentSetupGroupType, null, LANRERIATypeOfDocumentSetupType.Multiselect, "");
            #endregion

            #region PurchaseProcessType


            // Switches to PurchaseProcess. The region label says PurchaseProcessType, but the
            // value passed is PurchaseProcess.
            eDocumentSetupGroupType = LANRERIADocumentSetupGroupType.PurchaseProcess;
            // A LANRERIAYesNo option with twenty menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ContactPerson, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)20, (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)13, (LANRERIAMenuMaster)1030, (LANRERIAMenuMaster)1082, (LANRERIAMenuMaster)57, (LANRERIAMenuMaster)58, (LANRERIAMenuMaster)237, (LANRERIAMenuMaster)193, (LANRERIAMenuMaster)189, (LANRERIAMenuMaster)264, (LANRERIAMenuMaster)37, (LANRERIAMenuMaster)78, (LANRERIAMenuMaster)172, (LANRERIAMenuMaster)173, (LANRERIAMenuMaster)123, (LANRERIAMenuMaster)164, (LANRERIAMenuMaster)165, (LANRERIAMenuMaster)166, (LANRERIAMenuMaster)168 }, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option with three menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CommissionAgent, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)22, (LANRERIAMenuMaster)360, (LANRERIAMenuMaster)4 }, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option with six menu values.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ExcessOrSplitItemChargeGenerator, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)169, (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)77, (LANRERIAMenuMaster)111, (LANRERIAMenuMaster)614 }, typeof(LANRERIAYesNo), true);
            // This entry and the next use UserControl with identical four-value lists.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ExcessOrSplitItemChargeSetup, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)111, (LANRERIAMenuMaster)614 }, LANRERIATypeOfDocumentSetupType.UserControl, "");
            // The same editor kind and menu list as ExcessOrSplitItemChargeSetup.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ContactPersonCategory, eDocumentSetupGroupType, new List<LANRERIAMenuMaster>() { (LANRERIAMenuMaster)444, (LANRERIAMenuMaster)76, (LANRERIAMenuMaster)111, (LANRERIAMenuMaster)614 }, LANRERIATypeOfDocumentSetupType.UserControl, "");

            #endregion

            #region TemporaryConfiguration

            // Switches to TemporaryConfiguration for the remaining calls.
            eDocumentSetupGroupType = LANRERIADocumentSetupGroupType.TemporaryConfiguration;
            // Every TemporaryConfiguration entry passes null menus.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AdditionalItemOption, eDocumentSetupGroupType, null, typeof(LANRERIAAdditionalItemOption), true);
            // Bound to LANRERIAUserWise_AllowedExtraQty.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowedExtraQty, eDocumentSetupGroupType, null, typeof(LANRERIAUserWise_AllowedExtraQty), true);
            // A LANRERIAYesNo option in TemporaryConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ShowTooltipMessage, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in TemporaryConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ExciseRoundOffTaxAmtOBJLed, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in TemporaryConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowEditOfPendingQtyInChild, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in TemporaryConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowToChangeStockCategoryOnPartyTransferChallan, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in TemporaryConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.ShowPendingBalanceForSelection, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in TemporaryConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CheckForValidateBasicCustDuty, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in TemporaryConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowtoIssueSyncPackingToCartoning, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // A LANRERIAYesNo option in TemporaryConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.AllowtoIssueDirectPackingToCartoning, eDocumentSetupGroupType, null, typeof(LANRERIAYesNo), true);
            // The only editor-kind entry in TemporaryConfiguration.
            AddInDictionary(dictGroupProperty, LANRERIADocumentSetupType.CreditNoteRetreivalModeFromPartyTransfer, eDocumentSetupGroupType, null, LANRERIATypeOfDocumentSetupType.UserControl, "");

            #endregion
            // Returns the dictionary as AddInDictionary filled it. strErrorInfo still holds the
            // result of the ShelfLifeMatrixBasedOn option-list call.
            return dictGroupProperty;
        }
    }
}
