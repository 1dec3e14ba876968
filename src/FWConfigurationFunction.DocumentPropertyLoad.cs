/*
 * Turns the stored setup rows for one document type into a flat FCANDocumentSetupForUse object
 * that other code can read field by field. Load_DocumentProperty first asks
 * Display_DocumentProperty for the UI-shaped detail. It then walks that detail's ListDocumentSetup
 * rows and, keyed on each row's PropertyType, converts the row's text Value into an enum, int,
 * double or plain string on the matching field. The PartialDocument row is the one setting that
 * reaches outside the current document type: for several types it loads the settings of a parent
 * type and copies one flag from them. After the rows, the first user-level row and the UDF
 * attribute list are copied across, and failures surface as a null return.
 */
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        /// <summary>
        /// Returns one of three things. It returns null when the display step reports an error or
        /// anything throws, an empty FCANDocumentSetupForUse when there is no detail at all, and a
        /// filled object otherwise. Callers have to test for null as well as reading strErrorInfo,
        /// because the catch at the end returns null without writing a message. A setting that has
        /// no row keeps whatever value a newly constructed FCANDocumentSetupForUse holds.
        /// </summary>
        internal static FCANDocumentSetupForUse Load_DocumentProperty(APIExtendedData apiData, LANRERIAMenuMaster DocumentType, out string strErrorInfo)
        {
            // An out parameter must be assigned on every path. Starting blank also means a caller
            // sees an empty string on a clean run, before the display step writes to the same
            // variable.
            strErrorInfo = string.Empty;

            try
            {
                // The display call writes the same out variable, so any message it leaves becomes
                // this method's error message too. The true argument is passed through as it
                // stands.
                FCANDocumentSetupForUI objDetail = Display_DocumentProperty(apiData, DocumentType, true, out strErrorInfo);

                // A message from the display step counts as failure even if objDetail came back
                // non-null. Text that is only whitespace counts as no message.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    // Returns before anything is built, so no half-filled object reaches the
                    // caller when the display step failed.
                    return null;
                }

                // No detail and no error means nothing is configured for this type, so a default
                // object is returned rather than null. Callers get a usable object here and read
                // its defaults.
                if (objDetail == null)
                {
                    return new FCANDocumentSetupForUse();
                }

                // Built fresh on every call. Nothing is cached or shared between calls, including
                // the nested call made for partial documents.
                FCANDocumentSetupForUse objUsable = new FCANDocumentSetupForUse();

                // Rows are applied in list order and each case overwrites its field, so if the
                // same PropertyType appears twice the later row wins. A null ListDocumentSetup
                // makes the foreach throw, and the catch turns that into a null result.
                foreach (LANRERIANewDocumentPropertyDisplay setup in objDetail.ListDocumentSetup)
                {
                    // Most cases follow one pattern: convert Value with LANRERIAConvert.ToInt32
                    // and cast the result to the field's enum. A C# enum cast does not check that
                    // the number names a defined member, so an out-of-range stored number is kept
                    // as that raw value rather than rejected.
                    switch (setup.PropertyType)
                    {
                        // The common pattern, traced: if ToInt32 returns 1 for this row,
                        // UseItemLookup holds (LANRERIAYesNo)1, which is whichever member carries
                        // the value 1.
                        case LANRERIADocumentSetupType.AllowItemLookup:
                            objUsable.UseItemLookup = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // ItemSelectionHierarchy takes its own enum, LANRERIAItemSelection, so the
                        // same stored number means something different here than in the yes/no
                        // fields.
                        case LANRERIADocumentSetupType.ItemSelectionBased:
                            objUsable.ItemSelectionHierarchy = (LANRERIAItemSelection)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The DescriptionFillingType key fills InputItemPrintName. Key and field
                        // names differ, so search by the key when tracing where this flag comes
                        // from.
                        case LANRERIADocumentSetupType.DescriptionFillingType:
                            objUsable.InputItemPrintName = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIAGrossWeightOption, a multi-valued option rather than a
                        // yes/no flag.
                        case LANRERIADocumentSetupType.CaptureGrossTareWeight:
                            objUsable.InputGrossTareWeight = (LANRERIAGrossWeightOption)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.CaptureMRP:
                            objUsable.InputItemMRP = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Unlike the other cases, this result depends on which document is being
                        // loaded. Document types are grouped under a parent type, and the parent's
                        // stored value governs payment-terms based partial invoicing for every
                        // type in its group.
                        case LANRERIADocumentSetupType.PartialDocument:
                            // Scoped to this switch section. Every branch of the inner switch
                            // assigns it before it is read.
                            LANRERIAMenuMaster PartialParentDocType;

                            // Each parent type also appears among its own group's members, so a
                            // parent always maps to itself. That self-mapping is what stops the
                            // nested load below from going more than one level deep.
                            switch (DocumentType)
                            {
                                case LANRERIAMenuMaster.SalesInvoice:
                                case LANRERIAMenuMaster.SalesInvoiceWOStock:
                                case LANRERIAMenuMaster.PackingListNormal:
                                    // Three sales-side types share SalesInvoice as their parent.
                                    // SalesInvoice itself is listed, so it maps to itself.
                                    PartialParentDocType = LANRERIAMenuMaster.SalesInvoice;
                                    break;

                                case LANRERIAMenuMaster.PurchaseChallan:
                                case LANRERIAMenuMaster.PurchaseInvoice:
                                case LANRERIAMenuMaster.PurchaseInvoiceWOStock:
                                    // PurchaseInvoice is both a member and the parent of this
                                    // group, so PurchaseChallan and PurchaseInvoiceWOStock both
                                    // defer to it.
                                    PartialParentDocType = LANRERIAMenuMaster.PurchaseInvoice;
                                    break;

                                case LANRERIAMenuMaster.DirectSalesOrder:
                                case LANRERIAMenuMaster.SalesOrder:
                                    // DirectSalesOrder follows SalesOrder, while SalesOrder reads
                                    // its own row.
                                    PartialParentDocType = LANRERIAMenuMaster.SalesOrder;
                                    break;

                                case LANRERIAMenuMaster.JobWorkingOrder:
                                case LANRERIAMenuMaster.JobWorkingReceipt:
                                    // JobWorkingOrder defers to JobWorkingReceipt. In this group
                                    // the receipt, not the order, is the parent.
                                    PartialParentDocType = LANRERIAMenuMaster.JobWorkingReceipt;
                                    break;

                                // Any other document type gets the enum's default value, which the
                                // check below reads as belonging to no group.
                                default:
                                    PartialParentDocType = default(LANRERIAMenuMaster);
                                    break;
                            }

                            // For types outside every group the flag is forced to its default
                            // whatever the row says, so storing a value for such a type has no
                            // effect.
                            if (PartialParentDocType == default(LANRERIAMenuMaster))
                            {
                                objUsable.PaymentTermsBasedPartialInvoicing = default(LANRERIAYesNo);
                            }
                            else if (PartialParentDocType == DocumentType)
                            {
                                // Only the parent type reads its own stored value. Trace: loading
                                // PurchaseInvoice maps to PurchaseInvoice, the two types match,
                                // and this row's Value is used directly.
                                objUsable.PaymentTermsBasedPartialInvoicing = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            }
                            else
                            {
                                // A member type copies the flag from a full load of its parent
                                // instead of using its own row. Trace: loading PurchaseChallan
                                // maps to PurchaseInvoice; this nested call loads PurchaseInvoice,
                                // which maps to itself and takes the branch above, so the
                                // recursion stops there. The nested load rebuilds every parent
                                // setting but only this one field is kept. A null nested result
                                // makes the property access throw, which ends in the outer catch
                                // and a null return.
                                objUsable.PaymentTermsBasedPartialInvoicing = Load_DocumentProperty(apiData, PartialParentDocType, out strErrorInfo).PaymentTermsBasedPartialInvoicing;

                                // Checked after the copy because the nested call writes the shared
                                // strErrorInfo. A message from there abandons the whole outer
                                // load, not just this field.
                                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                                {
                                    return null;
                                }
                            }
                            break;

                        case LANRERIADocumentSetupType.UpdateStock:
                            objUsable.UpdateStock = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The stored number is cast to LANRERIAMenuMaster, the same enum that
                        // DocumentType uses. It is not compared with the partial-document grouping
                        // above.
                        case LANRERIADocumentSetupType.ParentDocumentKeyword:
                            objUsable.ParentDocument = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // RatePrefrences here and TaxPrefrences below keep their fields' spelling.
                        // Both are enum options rather than yes/no flags.
                        case LANRERIADocumentSetupType.RateBasedOn:
                            objUsable.RatePrefrences = (LANRERIARatePrefrence)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.PostFinancialForUnBilled:
                            objUsable.PostFinancialForUnBilled = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.TaxBasedOn:
                            objUsable.TaxPrefrences = (LANRERIATaxPrefrence)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Builds a comma-separated text list from the categories that
                        // LANRERIAConvert.GetItemMasterCategoryForDocument returns for this
                        // document type and Value. Each entry is a category's GetHashCode result
                        // followed by a comma, and the last comma is then cut off. Example: three
                        // categories with hash codes 2, 5 and 9 give "2,5,9," and then "2,5,9".
                        case LANRERIADocumentSetupType.RestrictItemCategory:
                            List<LANRERIAItemMasterCategory> ListItemCategory = LANRERIAConvert.GetItemMasterCategoryForDocument(DocumentType, setup.Value); //used LANRERIAMenuMaster :- DocumentType
                            string strItemCategory = string.Empty;

                            // A null or empty list leaves strItemCategory blank, and that blank
                            // string is still written to the field below.
                            if (ListItemCategory != null && ListItemCategory.Count > 0)
                            {
                                foreach (LANRERIAItemMasterCategory Row in ListItemCategory)
                                {
                                    // Every entry, including the last, gets a trailing comma,
                                    // which is why the Remove below is needed.
                                    strItemCategory += Row.GetHashCode() + ",";
                                }

                                // With at least one row the string is never blank, so this check
                                // passes and the Remove drops only the trailing comma.
                                if (!string.IsNullOrWhiteSpace(strItemCategory))
                                {
                                    strItemCategory = strItemCategory.Remove(strItemCategory.Length - 1);
                                }
                            }
                            // Written even when blank, so an empty category list clears any value
                            // set by an earlier row with the same key.
                            objUsable.AllowedItemCategory = strItemCategory;
                            break;

                        // The MultipleAttribute key fills InputMultiDetailAttribute. Key and field
                        // names differ.
                        case LANRERIADocumentSetupType.MultipleAttribute:
                            objUsable.InputMultiDetailAttribute = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // A blank or missing Value defaults to Yes instead of going through
                        // ToInt32, so billing charges stay on when nothing was stored. Any stored
                        // value, including one that converts to the no member, is used as it
                        // stands.
                        case LANRERIADocumentSetupType.BillingCharges:
                            if (string.IsNullOrWhiteSpace(setup.Value))
                            {
                                objUsable.InputBillingCharges = LANRERIAYesNo.Yes;
                            }
                            else
                            {
                                objUsable.InputBillingCharges = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            }
                            break;

                        // For POS documents the stored value is ignored and tender input is always
                        // Yes. For every other type the row decides. Trace: DocumentType POS with
                        // a stored "0" still gives Yes.
                        case LANRERIADocumentSetupType.Tender:
                            if (DocumentType == LANRERIAMenuMaster.POS)
                            {
                                objUsable.InputTender = LANRERIAYesNo.Yes;
                            }
                            else
                            {
                                objUsable.InputTender = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            }
                            break;

                        // Fills ItemDetailLevelInGateEntry through LANRERIAItemDetailOptionType,
                        // an option list rather than a flag.
                        case LANRERIADocumentSetupType.ItemDetailInfoInGateEntry:
                            objUsable.ItemDetailLevelInGateEntry = (LANRERIAItemDetailOptionType)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ItemLevelRemark:
                            objUsable.InputItemLevelRemark = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // AutoCarryParentDocumentInformation takes LANRERIARetrievalDocInfoType,
                        // so the stored number selects one of that enum's members rather than on
                        // or off.
                        case LANRERIADocumentSetupType.RetrieveParentDocumentInformation:
                            objUsable.AutoCarryParentDocumentInformation = (LANRERIARetrievalDocInfoType)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIACreditLimitApply. Like the other casts, a number that
                        // names no member passes through unchecked.
                        case LANRERIADocumentSetupType.CreditLimitBasedRestriction:
                            objUsable.CreditLimitBasedRestriction = (LANRERIACreditLimitApply)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.AllowChangeInHeaderIfDetailExist:
                            objUsable.AllowChangeInHeaderIfDetailExist = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // RoundOffOption and ItemValueRounding further down share
                        // LANRERIARoundOffOption, so a stored number selects the same member in
                        // both fields.
                        case LANRERIADocumentSetupType.RoundOffOption:
                            objUsable.RoundOffOption = (LANRERIARoundOffOption)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Narration text is copied as stored, without LANRERIAConvert, so a null
                        // Value stays null on DefaultNarration.
                        case LANRERIADocumentSetupType.Narration:
                            objUsable.DefaultNarration = setup.Value;
                            break;

                        // GateEntryBinding and PreAlertBinding both use LANRERIALinkageOptionType,
                        // so they accept the same set of numbers.
                        case LANRERIADocumentSetupType.GateEntryRequirement:
                            objUsable.GateEntryBinding = (LANRERIALinkageOptionType)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.PreAlertBinding:
                            objUsable.PreAlertBinding = (LANRERIALinkageOptionType)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Fills WareHouseInputOption through LANRERIABranchWarehouseLevel.
                        case LANRERIADocumentSetupType.BranchWarehouseLevelInput:
                            objUsable.WareHouseInputOption = (LANRERIABranchWarehouseLevel)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // LinkPaymentWithPaymentAdvice shares LANRERIALinkWithPaymentAdvicePDC
                        // with BankReceiptPaymentLinkWithPDC further down.
                        case LANRERIADocumentSetupType.LinkInformationWithPaymentAdvicePDC:
                            objUsable.LinkPaymentWithPaymentAdvice = (LANRERIALinkWithPaymentAdvicePDC)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.LinkPaymentWithExpenseClaim:
                            objUsable.LinkPaymentWithExpenseClaimForm = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.SeperateSeriesForRetailAndTaxInvoice:
                            objUsable.SeperateSeriesForRetailAndTaxInvoice = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.SingleAutoFillOptionRequiredForParentDocument:
                            objUsable.AutoFillFromParentOptionRequired = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Kept as text. The stored tax code is passed through
                        // LANRERIAConvert.ToString rather than parsed as a number.
                        case LANRERIADocumentSetupType.DefaultTaxCodeForRegular:
                            objUsable.DefaultTaxCode = LANRERIAConvert.ToString(setup.Value);
                            break;

                        // The key is spelled SingleOrMulitpleParentPerLine while the field is
                        // SingleOrMultipleParentPerLine. It is cast to
                        // LANRERIAParentLinkagePerLineItemType.
                        case LANRERIADocumentSetupType.SingleOrMulitpleParentPerLine:
                            objUsable.SingleOrMultipleParentPerLine = (LANRERIAParentLinkagePerLineItemType)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The BrandWiseIndent key fills BrandWiseDocument.
                        case LANRERIADocumentSetupType.BrandWiseIndent:
                            objUsable.BrandWiseDocument = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // DocumentAuthorization takes LANRERIAAuthorizationRequiredOption, a
                        // multi-valued option rather than a yes/no flag.
                        case LANRERIADocumentSetupType.TransactionAuthorisationRequired:
                            objUsable.DocumentAuthorization = (LANRERIAAuthorizationRequiredOption)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.UsePickAndPack:
                            objUsable.UsePickAndPack = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIADocumentGateEntry rather than yes/no, so
                        // InputPhysicalDocumentReceivingEntryNo can hold more than two states.
                        case LANRERIADocumentSetupType.InputPhysicalDocumentOrReceivingEntryNo:
                            objUsable.InputPhysicalDocumentReceivingEntryNo = (LANRERIADocumentGateEntry)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.RequisitionProcessRequired:
                            objUsable.RequisitionProcessRequired = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.SeparateDocumentNoSeriesForOrderType:
                            objUsable.SeperateSeriesForOrderType = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The AllowPlanRateC key fills AllowChangeInItemUnit, and
                        // AllowConversionQtyC below fills AllowChangeInConversionQuantity. Search
                        // by key, not field name, when tracing these two.
                        case LANRERIADocumentSetupType.AllowPlanRateC:
                            objUsable.AllowChangeInItemUnit = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.AllowConversionQtyC:
                            objUsable.AllowChangeInConversionQuantity = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // One of the numeric settings: the converted int is stored directly with
                        // no enum cast and no range check, so zero or a negative result is kept as
                        // it is.
                        case LANRERIADocumentSetupType.DocumentExpiryDays:
                            objUsable.DocumentAutoExpiryDays = LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The BlockDocWithAuthorisedVouchers key fills BlockDocumentForChange
                        // through LANRERIABlockDocumentForChange.
                        case LANRERIADocumentSetupType.BlockDocWithAuthorisedVouchers:
                            objUsable.BlockDocumentForChange = (LANRERIABlockDocumentForChange)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // DefaultPrintType takes LANRERIADefaultPriningBasedOn; keep that enum
                        // name's spelling when referring to it.
                        case LANRERIADocumentSetupType.DefaultPrintingBasedOn:
                            objUsable.DefaultPrintType = (LANRERIADefaultPriningBasedOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ValidateVATForm:
                            objUsable.ValidateVATForm = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIAOrderScheduling, an option rather than a flag.
                        case LANRERIADocumentSetupType.OrderScheduling:
                            objUsable.OrderScheduling = (LANRERIAOrderScheduling)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The PostingOnBehalfOfOtherBranchOrDivision key fills
                        // PaymentOnBehalfOfOtherBranchDivision.
                        case LANRERIADocumentSetupType.PostingOnBehalfOfOtherBranchOrDivision:
                            objUsable.PaymentOnBehalfOfOtherBranchDivision = (LANRERIABranchDivisionAccountPosting)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.CreateSameItemUnderMultipleGroup:
                            objUsable.CreateSameItemUnderMultipleGroup = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Kept as raw text, unlike AllowedItemCategory, which is rebuilt from
                        // looked-up category rows. Any list format inside the string is left to
                        // whatever reads the field.
                        case LANRERIADocumentSetupType.AllowedWarehouseType:
                            objUsable.AllowedWarehouseType = setup.Value;
                            break;

                        case LANRERIADocumentSetupType.UseDocumentClassification:
                            objUsable.UseDocumentClassification = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Same blank-means-Yes rule as BillingCharges and InputRate.
                        case LANRERIADocumentSetupType.AllowChangeInPrefix:
                            if (string.IsNullOrWhiteSpace(setup.Value))  //Data is not exist for these records
                            {
                                objUsable.AllowChangeInPrefix = LANRERIAYesNo.Yes;
                            }
                            else
                            {
                                objUsable.AllowChangeInPrefix = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            }
                            break;

                        // Cast to LANRERIADocumentSelection.
                        case LANRERIADocumentSetupType.ParentDocSelection:
                            objUsable.ParentDocumentSelection = (LANRERIADocumentSelection)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.AllowDuplicateItem:
                            objUsable.AllowDuplicateItem = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // RawMaterialRateBasedOn and FinishRateBasedOn both cast to
                        // FCARMFinishRateBasedOn, so the same stored number selects the same
                        // option for raw material and finished goods rates.
                        case LANRERIADocumentSetupType.RawMaterialRateBasedOn:
                            objUsable.RawMaterialRateBasedOn = (FCARMFinishRateBasedOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.FinishRateBasedOn:
                            objUsable.FinishGoodsRateBasedOn = (FCARMFinishRateBasedOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIARawFinishDetailOption.
                        case LANRERIADocumentSetupType.RawFinishDetailInput:
                            objUsable.RawFinishDetailInput = (LANRERIARawFinishDetailOption)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The OrderBasedTolerance key fills OrderBasedToleranceInput.
                        case LANRERIADocumentSetupType.OrderBasedTolerance:
                            objUsable.OrderBasedToleranceInput = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The InputPartyName key fills InputParty.
                        case LANRERIADocumentSetupType.InputPartyName:
                            objUsable.InputParty = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.InputProductionFloor:
                            objUsable.InputProductionFloor = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The ReverseSettingValueRateBasedItemRate key fills
                        // ReverseCalculateRateOnItemValue.
                        case LANRERIADocumentSetupType.ReverseSettingValueRateBasedItemRate:
                            objUsable.ReverseCalculateRateOnItemValue = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The three default warehouses and the cost-sheet rate warehouse are text
                        // copied without conversion. The DefaultWarehouse key fills
                        // DefaultWarehouse1.
                        case LANRERIADocumentSetupType.DefaultWarehouse:
                            objUsable.DefaultWarehouse1 = setup.Value;
                            break;

                        case LANRERIADocumentSetupType.DefaultWarehouse2:
                            objUsable.DefaultWarehouse2 = setup.Value;
                            break;

                        case LANRERIADocumentSetupType.DefaultWarehouse3:
                            objUsable.DefaultWarehouse3 = setup.Value;
                            break;

                        case LANRERIADocumentSetupType.DefaultWarehouseForRateInCostSheet:
                            objUsable.DefaultWarehouseForRateInCostSheet = setup.Value;
                            break;

                        case LANRERIADocumentSetupType.TagGRNForShortQuantity:
                            objUsable.TagGRNForShortQuantity = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.InputPackingType:
                            objUsable.InputPackingType = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.PostFinancialsForInventory:
                            objUsable.PostFinancialsForInventory = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // SubItemLevel, CaptureUPCFor and CaptureAttributeFor all cast to
                        // FCABOMAttributeOption, so they take the same numbers. SubItemLevel fills
                        // SubItemCreationLevel.
                        case LANRERIADocumentSetupType.SubItemLevel:
                            objUsable.SubItemCreationLevel = (FCABOMAttributeOption)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.CaptureUPCFor:
                            objUsable.InBOMCaptureUPCFor = (FCABOMAttributeOption)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.CaptureAttributeFor:
                            objUsable.InBOMCaptureAttributeFor = (FCABOMAttributeOption)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Third case with the blank-means-Yes default: when nothing was saved,
                        // InputItemRateAmount is Yes.
                        case LANRERIADocumentSetupType.InputRate:
                            if (string.IsNullOrWhiteSpace(setup.Value))  //Data is not exist for these records
                            {
                                objUsable.InputItemRateAmount = LANRERIAYesNo.Yes;
                            }
                            else
                            {
                                objUsable.InputItemRateAmount = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            }
                            break;

                        // The ItemValueRounding key fills ItemValueRoundOff with the same
                        // LANRERIARoundOffOption values as RoundOffOption.
                        case LANRERIADocumentSetupType.ItemValueRounding:
                            objUsable.ItemValueRoundOff = (LANRERIARoundOffOption)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Stored as a raw int. Zero or a negative converted value is kept without
                        // adjustment.
                        case LANRERIADocumentSetupType.MaximumBreakupLineItems:
                            objUsable.MaximumLinesInDetail = LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The BOMInputByProduct key fills InBOMByProductApplicable.
                        case LANRERIADocumentSetupType.BOMInputByProduct:
                            objUsable.InBOMByProductApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The CurrencyValidation key fills AllowChangeInCurrencyConversion.
                        case LANRERIADocumentSetupType.CurrencyValidation:
                            objUsable.AllowChangeInCurrencyConversion = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The DefaultSubFabricItemGroup key is kept as text in
                        // DefaultKnittedFabricSubGroup.
                        case LANRERIADocumentSetupType.DefaultSubFabricItemGroup:
                            objUsable.DefaultKnittedFabricSubGroup = setup.Value;
                            break;

                        // Read as a yes/no flag, although the key names an item group.
                        case LANRERIADocumentSetupType.DefaultYarnItemGroup:
                            objUsable.DefaultYarnItem = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIAManpowerSelectionBasedOn.
                        case LANRERIADocumentSetupType.ManpowerSelectionBasedOn:
                            objUsable.ManpowerSelectionBasedOn = (LANRERIAManpowerSelectionBasedOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIAProductionType.
                        case LANRERIADocumentSetupType.ProductionProcessType:
                            objUsable.ProductionProcessType = (LANRERIAProductionType)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.AutoCostSheetDetailBasedOn:
                            objUsable.AutoCostSheetDetailBasedOn = (LANRERIACostSheetDetailFillOption)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.AutoRawMaterialBasedOn:
                            objUsable.AutoRawMaterialDetailBasedOn = (LANRERIASaveRawMaterialReqBasedOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.TimeSheetToBeEnteredBy:
                            objUsable.TimeSheetToBeEnteredBy = (LANRERIATimeSheetEnteredBy)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The InputExpReqDate key fills InputExpectedRequiredDateAtLineInOrder.
                        case LANRERIADocumentSetupType.InputExpReqDate:
                            objUsable.InputExpectedRequiredDateAtLineInOrder = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The ValidateIMEIOference key, spelled as it stands, fills
                        // SalesReturnValidateIMEIIfSold.
                        case LANRERIADocumentSetupType.ValidateIMEIOference:
                            objUsable.SalesReturnValidateIMEIIfSold = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Kept as raw text, without conversion.
                        case LANRERIADocumentSetupType.POSCashBackItem:
                            objUsable.POSCashBackItem = setup.Value;
                            break;

                        case LANRERIADocumentSetupType.PaymentThroughGuarantor:
                            objUsable.PaymentThroughGuarantor = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIAInputPackingDetail, an option rather than yes/no.
                        case LANRERIADocumentSetupType.InputPackingDetail:
                            objUsable.InputPackingDetail = (LANRERIAInputPackingDetail)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to FCARMAvailableValidity, an option rather than yes/no.
                        case LANRERIADocumentSetupType.ValidateRMAvailabilityInProductionPlanning:
                            objUsable.ValidateRMAvailabilityInProductionPlanning = (FCARMAvailableValidity)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.AutoIssueRawMaterialInProductionOrder:
                            objUsable.AutoIssueRawMaterialInProductionOrder = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.GenerateChildPartProductionReq:
                            objUsable.GenerateChildPartProductionReq = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ManPowerReqApprovingTeam:
                            objUsable.ManPowerReqApprovingTeam = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ManPowerReqAttandenceTeam:
                            objUsable.ManPowerReqAttandenceTeam = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The CaptureRMLeadDays key fills InBOMCaptureRMLeadDays.
                        case LANRERIADocumentSetupType.CaptureRMLeadDays:
                            objUsable.InBOMCaptureRMLeadDays = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.SpecificationMasterBasedOn:
                            objUsable.SpecificationMasterBasedOn = (LANRERIASpecificationBasedOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The InputImportDuty key fills InputImportDutyDetailAtItemLevel.
                        case LANRERIADocumentSetupType.InputImportDuty:
                            objUsable.InputImportDutyDetailAtItemLevel = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.SkipBranchFilterOnParentDocument:
                            objUsable.SkipBranchFilterOnParentDocument = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The StyleFilterApplicable key fills ApplyStyleFilterOnItemList through
                        // LANRERIAStyleFilterOption.
                        case LANRERIADocumentSetupType.StyleFilterApplicable:
                            objUsable.ApplyStyleFilterOnItemList = (LANRERIAStyleFilterOption)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.AutoGenerateProductionOrder:
                            objUsable.AutoGenerateProductionOrder = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ConsignmentTransferWithMinRateBinding:
                            objUsable.ConsignmentTransferWithMinRateBinding = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to FCABOMBasedAutoRMConsumption.
                        case LANRERIADocumentSetupType.BOMBasedAutoRMConsumption:
                            objUsable.BOMBasedAutoRMConsumption = (FCABOMBasedAutoRMConsumption)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIAServiceInvoiceSRNLinkage.
                        case LANRERIADocumentSetupType.ServiceInvoiceSRNLinkage:
                            objUsable.ServiceInvoiceSRNLinkage = (LANRERIAServiceInvoiceSRNLinkage)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Copied as text without conversion.
                        case LANRERIADocumentSetupType.SecondarySalesDBName:
                            objUsable.SecondarySalesDBName = setup.Value;
                            break;

                        // The LeaveSalaryPartOfCtc key fills LeaveSalaryPartOFCTC; note the
                        // different casing.
                        case LANRERIADocumentSetupType.LeaveSalaryPartOfCtc:
                            objUsable.LeaveSalaryPartOFCTC = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ServiceTaxRateForReverseServiveTax:
                            objUsable.ServiceTaxRateForReverseServiveTax = LANRERIAConvert.ToDouble(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ServiceTaxEduCessRateForReverseServiveTax:
                            objUsable.ServiceTaxEduCessRateForReverseServiveTax = LANRERIAConvert.ToDouble(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ServiceTaxSHECessRateForReverseServiveTax:
                            objUsable.ServiceTaxSHECessRateForReverseServiveTax = LANRERIAConvert.ToDouble(setup.Value);
                            break;

                        // Read as a yes/no flag like its neighbours.
                        case LANRERIADocumentSetupType.TrackActivityBudget:
                            objUsable.TrackActivityBudget = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.SaveConfirmationInput:
                            objUsable.SaveConfirmationInput = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // CostSheetItemSelectionBasedOn and CostSheetBuyerAttributeIndex below
                        // each have their own enum.
                        case LANRERIADocumentSetupType.CostSheetItemSelectionBasedOn:
                            objUsable.CostSheetItemSelectionBasedOn = (LANRERIACostSheetItemSelectionBasedOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.CostSheetBuyerAttributeIndex:
                            objUsable.CostSheetBuyerAttributeIndex = (LANRERIACostSheetBuyerAttributeIndex)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ProductionOrderAutoRelease:
                            objUsable.ProductionOrderAutoRelease = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIAUniqueCreationBasedOn.
                        case LANRERIADocumentSetupType.ItemUniqueValidationBasedOn:
                            objUsable.ItemUniqueValidationBasedOn = (LANRERIAUniqueCreationBasedOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIATransportationSelectionBasedOn.
                        case LANRERIADocumentSetupType.TransportationOnCartonOrDocument:
                            objUsable.TransportationOnCartonOrDocument = (LANRERIATransportationSelectionBasedOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Stored as raw text, unlike AllowedItemCategory, which is rebuilt from
                        // looked-up category rows.
                        case LANRERIADocumentSetupType.TNAApplicableItemCategory:
                            objUsable.TNAApplicableItemCategory = setup.Value;
                            break;

                        // The FillBillingDetailFromLookupScan key fills AutoFillFromLookupScan.
                        case LANRERIADocumentSetupType.FillBillingDetailFromLookupScan:
                            objUsable.AutoFillFromLookupScan = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.SelectPrintFormatInDocument:
                            objUsable.SelectPrintFormatInDocument = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // TaxOverrideMappingBasedOn and TaxCodeOverrideApplicable are read
                        // independently; this code does not tie one to the other.
                        case LANRERIADocumentSetupType.TaxOverrideMappingBasedOn:
                            objUsable.TaxOverrideMappingBasedOn = (LANRERIATaxCodeOverrideBaseOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.TaxCodeOverrideApplicable:
                            objUsable.TaxCodeOverrideApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Customer and vendor specification both use
                        // LANRERIACustomerVendorSpecification and fill fields named
                        // ItemSpecificFor….
                        case LANRERIADocumentSetupType.ItemSpecificationForCustomer:
                            objUsable.ItemSpecificForCustomer = (LANRERIACustomerVendorSpecification)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ItemSpecificationForVendor:
                            objUsable.ItemSpecificForVendor = (LANRERIACustomerVendorSpecification)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The CheckStockBalanceInOrderDocuments key fills
                        // CheckStockBalanceOnOrder.
                        case LANRERIADocumentSetupType.CheckStockBalanceInOrderDocuments:
                            objUsable.CheckStockBalanceOnOrder = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The PlanRateNo_OrderApplicable key fills SampleOrderTypeApplicable.
                        case LANRERIADocumentSetupType.PlanRateNo_OrderApplicable:
                            objUsable.SampleOrderTypeApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIAUpdateQtyForSameItemOption, not to a yes/no flag.
                        case LANRERIADocumentSetupType.AvoidNewLineForSameItem:
                            objUsable.AvoidNewLineForSameItem = (LANRERIAUpdateQtyForSameItemOption)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ReserveStockOnSalesOrder:
                            objUsable.ReserveStockOnSalesOrder = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The two garment style BOM keys fill fields prefixed GarStyleBOM_.
                        case LANRERIADocumentSetupType.InputSizeWiseQtyForGarmentStyleBOM:
                            objUsable.GarStyleBOM_InputSizeWiseQty = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;
                            
                        case LANRERIADocumentSetupType.FinishOverheadSizeBasedForGarmentStyleBOM:
                            objUsable.GarStyleBOM_FinishOverheadSizeBased = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;
                        // A double stored as converted, with no bounds applied here.
                        case LANRERIADocumentSetupType.AdditionalItemAmountLimit:
                            objUsable.AdditionalItemAmountLimit = LANRERIAConvert.ToDouble(setup.Value);
                            break;

                        // The ReValidateStockBalanceOnSave key fills RevalidateStockBalanceOnSave
                        // through LANRERIARevalidateBalanceOnSave.
                        case LANRERIADocumentSetupType.ReValidateStockBalanceOnSave:
                            objUsable.RevalidateStockBalanceOnSave = (LANRERIARevalidateBalanceOnSave)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The UpdateRateBalanceOnSrnIfServiceOrderIsChanged key fills
                        // UpdateRateInSRNIfServiceOrderChanged.
                        case LANRERIADocumentSetupType.UpdateRateBalanceOnSrnIfServiceOrderIsChanged:
                            objUsable.UpdateRateInSRNIfServiceOrderChanged = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // A percentage held as a double. This code does not divide by 100, so a
                        // stored 5 stays 5.
                        case LANRERIADocumentSetupType.SteelProductionAllowedExtraOutputWeightPercent:
                            objUsable.SteelProductionAllowedExtraOutputWeightPercent = LANRERIAConvert.ToDouble(setup.Value);
                            break;

                        // Kept as raw text.
                        case LANRERIADocumentSetupType.ApplicableWarehouseForAutoOrderScheduling:
                            objUsable.ApplicableWarehouseForAutoOrderScheduling = setup.Value;
                            break;

                        // Cast to LANRERIAServiceRequisitionAutoFillBasedOn.
                        case LANRERIADocumentSetupType.ServiceRequisitionAutoFillFrom:
                            objUsable.ServiceRequisitionAutoFillFrom = (LANRERIAServiceRequisitionAutoFillBasedOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIAAutoFillRequisitionLevel.
                        case LANRERIADocumentSetupType.GarmentRequisitionLineKeyLevel:
                            objUsable.GarmentRequisitionLineKeyLevel = (LANRERIAAutoFillRequisitionLevel)LANRERIAConvert.ToInt32(setup.Value);
                            break;
                            
                        // UPCCodePrefix is text, while UPCCodeDigits further down is an int.
                        case LANRERIADocumentSetupType.UPCCodePrefix:
                            objUsable.UPCCodePrefix = setup.Value;
                            break;

                        case LANRERIADocumentSetupType.ValidateGateEntryQty:
                            objUsable.ValidateGateEntryQty = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.POSInvoiceSalesReturnSeperate:
                            objUsable.POSInvoiceSalesReturnSeperate = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ApplyWarehouseFilterOnParentDocument:
                            objUsable.ApplyWarehouseFilterOnParentDocument = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The sales and purchase rate list names are kept as text.
                        case LANRERIADocumentSetupType.SalesRateListToAutoUpdateFromSubItemMaster:
                            objUsable.SalesRateListToAutoUpdateFromSubItemMaster = setup.Value;
                            break;

                        case LANRERIADocumentSetupType.PurchaseRateListToAutoUpdateFromSubItemMaster:
                            objUsable.PurchaseRateListToAutoUpdateFromSubItemMaster = setup.Value;
                            break;

                        case LANRERIADocumentSetupType.ProductionOrderAutoMailForComponent:
                            objUsable.ProductionOrderAutoMailForComponent = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The PosDisAllowReturnWithoutSalesReference key fills
                        // POSDisAllowReturnWithoutSalesReference.
                        case LANRERIADocumentSetupType.PosDisAllowReturnWithoutSalesReference:
                            objUsable.POSDisAllowReturnWithoutSalesReference = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIACarryMultiDetailInfoFromParent.
                        case LANRERIADocumentSetupType.CarryMultiDetailFromParentDocument:
                            objUsable.CarryMultiDetailFromParentDocument = (LANRERIACarryMultiDetailInfoFromParent)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // A percentage held as a double, stored without scaling.
                        case LANRERIADocumentSetupType.AutoGrossWeightPercentageOverNetWeight:
                            objUsable.AutoGrossWeightPercentageOverNetWeight = LANRERIAConvert.ToDouble(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.DynamicParent:
                            objUsable.DynamicParent = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.SkipAuthorizationStatusCheckOnParentDocument:
                            objUsable.SkipAuthorizationStatusCheckOnParentDocument = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Kept as text, like UPCCodePrefix.
                        case LANRERIADocumentSetupType.GS1BarCodePrefix:
                            objUsable.GS1BarCodePrefix = setup.Value;
                            break;

                        // The SalesReturnAsTendorCredit key fills SalesReturnAsTenderCredit.
                        case LANRERIADocumentSetupType.SalesReturnAsTendorCredit:
                            objUsable.SalesReturnAsTenderCredit = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIAPartyLookupOption rather than yes/no.
                        case LANRERIADocumentSetupType.POSUsePartyLookup:
                            objUsable.POSUsePartyLookup = (LANRERIAPartyLookupOption)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The BomOperationBased key fills BOMOperationBased.
                        case LANRERIADocumentSetupType.BomOperationBased:
                            objUsable.BOMOperationBased = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.DisAllowPrintIfNotAuthorised:
                            objUsable.DisAllowPrintIfNotAuthorised = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.SteelProductionDefaultOutputItem:
                            objUsable.SteelProductionDefaultOutputItem = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.BOMAlternateItemOption:
                            objUsable.BOMAlternateItemOption = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.GarmentServiceInRateOnNetQty:
                            objUsable.GarmentServiceInRateOnNetQty = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The AutoDebitNoteForPurchase key fills AutoDebitOnPurchaseFor through
                        // LANRERIAAutoDebitNoteFor.
                        case LANRERIADocumentSetupType.AutoDebitNoteForPurchase:
                            objUsable.AutoDebitOnPurchaseFor = (LANRERIAAutoDebitNoteFor)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.AllowTransactionInLockedPeriod:
                            objUsable.AllowTransactionInLockedPeriod = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ShowSuccessMessageOnSave:
                            objUsable.ShowSuccessMessageOnSave = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.GarmentDefaultKnittingActivity:
                            objUsable.GarmentDefaultKnittingActivity = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIACodeCalculatorBasedOn.
                        case LANRERIADocumentSetupType.ItemUseCodeCalculator:
                            objUsable.ItemUseCodeCalculator = (LANRERIACodeCalculatorBasedOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.InputEndUserDetailForMarketPlaceBilling:
                            objUsable.InputEndUserDetailForMarketPlaceBilling = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.InputRackBinDetail:
                            objUsable.InputRackBinDetail = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ONQCAutoReceivedInFinishWarehouse:
                            objUsable.ONQCAutoReceivedInFinishWarehouse = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.GarmentProductionAllowMatrixTotalChange:
                            objUsable.GarmentProductionAllowMatrixTotalChange = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.CurrencyValidationFromRequisition:
                            objUsable.CurrencyValidationFromRequisition = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.AllowMultipleOpenLeave:
                            objUsable.AllowMultipleOpenLeave = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.ValidateMDAttributeWiseQtyFromParent:
                            objUsable.ValidateMDAttributeWiseQtyFromParent = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Copied as text. This method does not check the path.
                        case LANRERIADocumentSetupType.MobileTestResultFilePath:
                            objUsable.MobileTestResultFilePath = setup.Value;
                            break;

                        case LANRERIADocumentSetupType.GarmentAutoServiceRequisitionFor2ndProcess:
                            objUsable.GarmentAutoServiceRequisitionFor2ndProcess = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.POSTenderHandoverBeforeDayClose:
                            objUsable.POSTenderHandoverBeforeDayClose = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIALoadProvisionalExpenses.
                        case LANRERIADocumentSetupType.LoadPurchaseProvisionalExpensesOnDelivery:
                            objUsable.LoadPurchaseProvisionalExpensesOnDelivery = (LANRERIALoadProvisionalExpenses)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.RetriveOtherIMEIOnExcelImport:
                            objUsable.RetriveOtherIMEIOnExcelImport = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Stored as a raw int with no range check, so zero or a negative converted
                        // value reaches the field.
                        case LANRERIADocumentSetupType.UPCCodeDigits:
                            objUsable.UPCCodeDigits = LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // A percentage of the bill amount held as a double, stored without
                        // scaling.
                        case LANRERIADocumentSetupType.POSMaxAllowedGVPercentageOnBillAmount:
                            objUsable.POSMaxAllowedGVPercentageOnBillAmount = LANRERIAConvert.ToDouble(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.WayFormApplicable:
                            objUsable.WayFormApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Uses the same enum as LinkPaymentWithPaymentAdvice, so both accept the
                        // same numbers.
                        case LANRERIADocumentSetupType.BankReceiptPaymentLinkWithPDC:
                            objUsable.BankReceiptPaymentLinkWithPDC = (LANRERIALinkWithPaymentAdvicePDC)LANRERIAConvert.ToInt32(setup.Value);
                            break;
                            
                        case LANRERIADocumentSetupType.ExcludeStockInFormThisInStockValuation:
                            objUsable.ExcludeStockInFormThisInStockValuation = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.DefaultTaxCodeForHighSeasSalesPurchase:
                            objUsable.DefaultTaxCodeForHighSeasSalesPurchase = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;
                        
                        case LANRERIADocumentSetupType.SkipProvisionalCustomDutyReversal:
                            objUsable.SkipProvisionalCustomDutyReversal = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;
                        
                        // The SwachBharat and KrishiVikas rates join the other reverse service tax
                        // rates as unscaled doubles.
                        case LANRERIADocumentSetupType.SwachBharatRateForReverseServiveTax:
                            objUsable.SwachBharatRateForReverseServiveTax = LANRERIAConvert.ToDouble(setup.Value);
                            break;
                            
                        case LANRERIADocumentSetupType.KrishiVikasRateForReverseServiveTax:
                            objUsable.KrishiVikasRateForReverseServiveTax = LANRERIAConvert.ToDouble(setup.Value);
                            break;
                        
                        // SkipPartyFilterOnParentDocument and SkipSubPartyFilterOnParentDocument
                        // are separate flags and can be set independently.
                        case LANRERIADocumentSetupType.SkipPartyFilterOnParentDocument:
                            objUsable.SkipPartyFilterOnParentDocument = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.InputQualityParameterInQC:
                            objUsable.InputQualityParameterInQC = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Stored as a raw int.
                        case LANRERIADocumentSetupType.DOAAllowedDaysFromSales:
                            objUsable.DOAAllowedDaysFromSales = LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.SkipSubPartyFilterOnParentDocument:
                            objUsable.SkipSubPartyFilterOnParentDocument = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.TrackWeighment:
                            objUsable.TrackWeighment = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIABillingLevel.
                        case LANRERIADocumentSetupType.GarmentJobworkingBillingRateBasedOn:
                            objUsable.GarmentJobworkingBillingRateBasedOn = (LANRERIABillingLevel)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.MobProdAutoLabelPrintOnFinalStage:
                            objUsable.MobProdAutoLabelPrintOnFinalStage = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.SkipPostingOnCashDiscountOnPayment:
                            objUsable.SkipPostingOnCashDiscountOnPayment = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.MobProdSkipLineCheckingProdTRC:
                            objUsable.MobProdSkipLineCheckingProdTRC = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to FCARMVerificationLevel.
                        case LANRERIADocumentSetupType.MobProdQtyValidationLevel:
                            objUsable.MobProdQtyValidationLevel = (FCARMVerificationLevel)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Copied as text, like MobileTestResultFilePath.
                        case LANRERIADocumentSetupType.MobProdTestResultFileAlternatePath:
                            objUsable.MobProdTestResultFileAlternatePath = setup.Value;
                            break;

                        // Cast to FCAIMEIDataBankBasedOn.
                        case LANRERIADocumentSetupType.MobProdIMEIDataBasedOn:
                            objUsable.MobProdIMEIDataBasedOn = (FCAIMEIDataBankBasedOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.MobProdValidateTesting:
                            objUsable.MobProdValidateTesting = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.MobProdAutoReceiveInTargetWarehouseOnIssue:
                            objUsable.MobProdAutoReceiveInTargetWarehouseOnIssue = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.MobProdTRCConfirmation:
                            objUsable.MobProdTRCConfirmation = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIARestrictAction rather than yes/no.
                        case LANRERIADocumentSetupType.AllowIMEIRepeatInDOA:
                            objUsable.AllowIMEIRepeatInDOA = (LANRERIARestrictAction)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.MobProdNotStartFromCartonCreation:
                            objUsable.MobProdNotStartFromCartonCreation = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.MultipleBOMforSameItem:
                            objUsable.MultipleBOMforSameItem = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to FCATRCReplacementFrom.
                        case LANRERIADocumentSetupType.MobProdTRCReplacementFrom:
                            objUsable.MobProdTRCReplacementFrom = (FCATRCReplacementFrom)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.MobProdMessageIfDetailNotValid:
                            objUsable.MobProdMessageIfDetailNotValid = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.MakeCreditLimitZeroOnCheckBounce:
                            objUsable.MakeCreditLimitZeroOnCheckBounce = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The price and discount categories are kept as text.
                        case LANRERIADocumentSetupType.DefaultPriceCategory:
                            objUsable.DefaultPriceCategory = setup.Value;
                            break;

                        case LANRERIADocumentSetupType.DefaultDiscountCategory:
                            objUsable.DefaultDiscountCategory = setup.Value;
                            break;

                        case LANRERIADocumentSetupType.PerquisiteOnAccrualBasis:
                            objUsable.PerquisiteOnAccrualBasis = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIAOtherChargesPreference.
                        case LANRERIADocumentSetupType.BillingChargesPreference:
                            objUsable.BillingChargesPreference = (LANRERIAOtherChargesPreference)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Cast to LANRERIACartonPrefixBasedOn.
                        case LANRERIADocumentSetupType.CartonPrefixBasedOn:
                            objUsable.CartonPrefixBasedOn = (LANRERIACartonPrefixBasedOn)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // The three sneaker process rates are independent doubles.
                        case LANRERIADocumentSetupType.SneakerProcessRate:
                            objUsable.SneakerProcessRate = LANRERIAConvert.ToDouble(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.SneakerProcessRate2:
                            objUsable.SneakerProcessRate2 = LANRERIAConvert.ToDouble(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.SneakerProcessRate3:
                            objUsable.SneakerProcessRate3 = LANRERIAConvert.ToDouble(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.UpdateStockOnBranchTransferSPSkippingGRNPackingList:
                            objUsable.UpdateStockOnBranchTransferSPSkippingGRNPackingList = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.TransportationItem:
                            objUsable.TransportationItem = LANRERIAConvert.ToString(setup.Value);
                            // Keeps the item as text via LANRERIAConvert.ToString rather than
                            // resolving it to an item record.
                            break;

                        // Gate entry weight variance has both a percentage and an absolute weight
                        // setting, read as separate doubles. This method does not combine them.
                        case LANRERIADocumentSetupType.AllowedGateEntryWeightVariancePercentage:
                            objUsable.AllowedGateEntryWeightVariancePercentage = LANRERIAConvert.ToDouble(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.AllowedGateEntryWeightVarianceWeight:
                            objUsable.AllowedGateEntryWeightVarianceWeight = LANRERIAConvert.ToDouble(setup.Value);
                            break;

                        // Cast to LANRERIADiscountPreference.
                        case LANRERIADocumentSetupType.DiscountPreference:
                            objUsable.DiscountPreference = (LANRERIADiscountPreference)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.LinkMaterialIssueReceiptForGSTT04:
                            objUsable.LinkMaterialIssueReceiptForGSTT04 = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Kept as raw text.
                        case LANRERIADocumentSetupType.VoucherExceptionCriteria:
                            objUsable.VoucherExceptionCriteria = setup.Value;
                            break;

                        // Stored as a raw int.
                        case LANRERIADocumentSetupType.POSCreditNoteValidityDays:
                            objUsable.POSCreditNoteValidityDays = LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.MatchReceiptIssueQty:
                            objUsable.MatchReceiptIssueQty = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        case LANRERIADocumentSetupType.InputProductionAttribute:
                            objUsable.InputProductionAttribute = (LANRERIAYesNo)LANRERIAConvert.ToInt32(setup.Value);
                            break;

                        // Any PropertyType without a case is skipped, so a new setup key has no
                        // effect until a case here maps it to a field.
                        default:
                            break;
                    }
                }

                // User-level permissions come only from the first row; any further rows are
                // ignored. With no rows the UserWise_ fields keep their defaults.
                if (objDetail.ListUserSetup != null && objDetail.ListUserSetup.Count > 0)
                {
                    // Index 0 is in range because Count was checked above.
                    FCANDocumentSetupUserRow userRow = objDetail.ListUserSetup[0];

                    // Each permission is copied field for field, with no conversion or defaulting.
                    objUsable.UserWise_AllowExtraItem = userRow.AllowExtraItem;
                    objUsable.UserWise_ExtraQtyOption = userRow.ExtraQtyOption;
                    objUsable.UserWise_AllowToChangeItemAttribute = userRow.AllowToChangeItemAttribute;
                    objUsable.UserWise_AllowToChangePostingGL = userRow.AllowToChangePostingGL;
                    objUsable.UserWise_AllowToChangeTax = userRow.AllowToChangeTax;
                    objUsable.UserWise_AllowToChangeRate = userRow.AllowToChangeRate;
                    objUsable.UserWise_AllowToChangeBillCharges = userRow.AllowToChangeBillCharges;
                    objUsable.UserWise_AllowToChangeItemCharges = userRow.AllowToChangeItemCharges;
                    objUsable.UserWise_AllowToChangeAttributeTotalQty = userRow.AllowToChangeAttributeTotalQty;
                    objUsable.UserWise_AllowToChangeUIControlValidation = userRow.AllowToChangeUIControlValidation;
                    objUsable.UserWise_AllowDataTransfer = userRow.AllowDataTransfer;
                    objUsable.UserWise_AllowNarrationConfiguration = userRow.AllowNarrationConfiguration;
                    objUsable.UserWise_AllowFinancialReposting = userRow.AllowFinancialReposting;
                    objUsable.UserWise_AllowZeroItemRate = userRow.AllowZeroItemRate;
                    objUsable.UserWise_RateDeviationAllowed = userRow.RateDeviationAllowed;
                    objUsable.UserWise_DashboardAlertForNew = userRow.DashboardAlertForNew;
                    objUsable.UserWise_DashboardAlertForEdit = userRow.DashboardAlertForEdit;
                    objUsable.UserWise_ExtraQtyAllowed = userRow.ExtraQtyAllowed;
                    objUsable.UserWise_RMConsumptionAdditionalItem = userRow.RMConsumptionAdditionalItem;
                    objUsable.UserWise_RMConsumptionQtyPositiveVariance = userRow.RMConsumptionQtyPositiveVariance;
                    objUsable.UserWise_RMConsumptionQtyNegativeVariance = userRow.RMConsumptionQtyNegativeVariance;
                }

                // Set after both loops whether or not any setup row matched, so the attribute list
                // is present even when ListDocumentSetup is empty.
                objUsable.ListAttributeSetup = objDetail.ListDocumentUDFSetup;

                // Reached only when no row, nested load or copy threw and no error message stopped
                // the loop.
                return objUsable;
            }
            catch
            {
                // Any exception, including one from a nested partial-document load or a null list,
                // ends here. strErrorInfo keeps whatever it held at that moment, which is often
                // empty.
                return null;
            }
        }
    }
}
