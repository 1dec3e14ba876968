/*
 * Carries a large flat set of serialized settings, each a public DataMember field with no logic.
 * Most are LANRERIAYesNo switches or other option enums. Numeric limits, rates, percentages and
 * day counts are int or double. Names, codes, categories and paths are strings. After
 * construction, strings are empty rather than null, numbers are zero, enum fields hold their
 * zero-valued member and the one list is empty. Nothing here checks ranges or ties one field to
 * another, so every rule comes from the code that reads these values. Several fields share an
 * option type and so take the same set of values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANDocumentSetupForUse
    {
        /// <summary>
        /// Switches are LANRERIAYesNo rather than bool, so an unset switch reads as that enum's
        /// zero-valued member, not as false.
        /// </summary>
        [DataMember]
        public LANRERIAYesNo PostFinancialsForInventory;
        /// <summary>
        /// This string and the other default names below start empty. An empty value is
        /// indistinguishable from one that was never set.
        /// </summary>
        [DataMember]
        public string DefaultKnittedFabricSubGroup = string.Empty;
        [DataMember]
        public LANRERIAYesNo MobProdValidateTesting;
        [DataMember]
        public LANRERIAYesNo MobProdAutoReceiveInTargetWarehouseOnIssue;
        [DataMember]
        public LANRERIAYesNo MobProdTRCConfirmation;
        /// <summary>
        /// AllowIMEIRepeatInDOA uses LANRERIARestrictAction rather than a yes/no switch, so it can
        /// hold more than two choices.
        /// </summary>
        [DataMember]
        public LANRERIARestrictAction AllowIMEIRepeatInDOA;
        [DataMember]
        public LANRERIAYesNo MobProdNotStartFromCartonCreation;
        [DataMember]
        public LANRERIAYesNo MultipleBOMforSameItem;
        /// <summary>
        /// MobProdTRCReplacementFrom is an FCA-prefixed enum mixed in with the LANRERIA options. It
        /// starts at its zero-valued member.
        /// </summary>
        [DataMember]
        public FCATRCReplacementFrom MobProdTRCReplacementFrom;
        [DataMember]
        public LANRERIAYesNo MobProdMessageIfDetailNotValid;
        [DataMember]
        public LANRERIAYesNo MakeCreditLimitZeroOnCheckBounce;
        /// <summary>
        /// The price and discount categories are plain strings with no link enforced to any master
        /// list.
        /// </summary>
        [DataMember]
        public string DefaultPriceCategory = string.Empty;
        [DataMember]
        public string DefaultDiscountCategory = string.Empty;
        [DataMember]
        public LANRERIAYesNo PerquisiteOnAccrualBasis;
        [DataMember]
        public LANRERIAOtherChargesPreference BillingChargesPreference;
        [DataMember]
        public LANRERIACartonPrefixBasedOn CartonPrefixBasedOn;
        /// <summary>
        /// The three sneaker process rates are independent doubles, each starting at 0. Nothing
        /// here derives one from another.
        /// </summary>
        [DataMember]
        public double SneakerProcessRate;
        [DataMember]
        public double SneakerProcessRate2;
        [DataMember]
        public double SneakerProcessRate3;
        [DataMember]
        public LANRERIAYesNo UpdateStockOnBranchTransferSPSkippingGRNPackingList;
        [DataMember]
        public string TransportationItem = string.Empty;
        /// <summary>
        /// The gate-entry weight variance is stored both as a percentage and as an absolute weight.
        /// Both start at 0, and this class does not pick which one applies.
        /// </summary>
        [DataMember]
        public double AllowedGateEntryWeightVariancePercentage;
        [DataMember]
        public double AllowedGateEntryWeightVarianceWeight;
        [DataMember]
        public LANRERIADiscountPreference DiscountPreference;
        [DataMember]
        public LANRERIAYesNo LinkMaterialIssueReceiptForGSTT04;
        /// <summary>
        /// VoucherExceptionCriteria is free text that is stored without being parsed.
        /// </summary>
        [DataMember]
        public string VoucherExceptionCriteria = string.Empty;
        /// <summary>
        /// The validity is a whole number of days and starts at 0.
        /// </summary>
        [DataMember]
        public int POSCreditNoteValidityDays;
        [DataMember]
        public LANRERIAYesNo MatchReceiptIssueQty;
        [DataMember]
        public LANRERIAYesNo InputProductionAttribute;
        /// <summary>
        /// The UserWise_ fields from here down to UserWise_RMConsumptionQtyNegativeVariance form
        /// one block of settings that share that prefix.
        /// </summary>
        [DataMember]
        public LANRERIAAdditionalItemOption UserWise_AllowExtraItem;
        /// <summary>
        /// This option works alongside UserWise_ExtraQtyAllowed further down, which holds the
        /// numeric extra quantity as a double.
        /// </summary>
        [DataMember]
        public LANRERIAUserWise_AllowedExtraQty UserWise_ExtraQtyOption;
        [DataMember]
        public LANRERIAYesNo UserWise_AllowToChangeItemAttribute;
        [DataMember]
        public LANRERIAYesNo UserWise_AllowToChangePostingGL;
        [DataMember]
        public LANRERIAYesNo UserWise_AllowToChangeTax;
        [DataMember]
        public LANRERIAYesNo UserWise_AllowToChangeRate;
        [DataMember]
        public LANRERIAYesNo UserWise_AllowToChangeBillCharges;
        [DataMember]
        public LANRERIAYesNo UserWise_AllowToChangeItemCharges;
        [DataMember]
        public LANRERIAYesNo UserWise_AllowToChangeAttributeTotalQty;
        [DataMember]
        public LANRERIAYesNo UserWise_AllowToChangeUIControlValidation;
        [DataMember]
        public LANRERIAYesNo UserWise_AllowDataTransfer;
        [DataMember]
        public LANRERIAYesNo UserWise_AllowNarrationConfiguration;
        [DataMember]
        public LANRERIAYesNo UserWise_AllowFinancialReposting;
        [DataMember]
        public LANRERIAYesNo UserWise_AllowZeroItemRate;
        /// <summary>
        /// UserWise_RateDeviationAllowed is an enum option, not an amount. No numeric deviation is
        /// stored in this block.
        /// </summary>
        [DataMember]
        public LANRERIARateDeviation UserWise_RateDeviationAllowed;
        [DataMember]
        public LANRERIAYesNo UserWise_DashboardAlertForNew;
        [DataMember]
        public LANRERIAYesNo UserWise_DashboardAlertForEdit;
        [DataMember]
        public double UserWise_ExtraQtyAllowed;
        [DataMember]
        public LANRERIAYesNo UserWise_RMConsumptionAdditionalItem;
        /// <summary>
        /// The positive and negative consumption variances are separate doubles. Both start at 0,
        /// and nothing here makes the negative one a negative number.
        /// </summary>
        [DataMember]
        public double UserWise_RMConsumptionQtyPositiveVariance;
        [DataMember]
        public double UserWise_RMConsumptionQtyNegativeVariance;
        /// <summary>
        /// The attribute setup list starts empty but non-null, so callers can add rows without
        /// creating it first.
        /// </summary>
        [DataMember]
        public List<FCANDocumentSetupAttributeConfigRow> ListAttributeSetup = new List<FCANDocumentSetupAttributeConfigRow>();
        [DataMember]
        public LANRERIAYesNo PaymentTermsBasedPartialInvoicing;
        [DataMember]
        public LANRERIAYesNo UpdateStock;
        /// <summary>
        /// ParentDocument holds a LANRERIAMenuMaster value. Its zero-valued member applies until it
        /// is set.
        /// </summary>
        [DataMember]
        public LANRERIAMenuMaster ParentDocument;
        [DataMember]
        public LANRERIARatePrefrence RatePrefrences;
        [DataMember]
        public LANRERIAYesNo PostFinancialForUnBilled;
        [DataMember]
        public LANRERIATaxPrefrence TaxPrefrences;
        /// <summary>
        /// The allowed item category is a single string. Any list structure inside it is up to the
        /// code that reads it.
        /// </summary>
        [DataMember]
        public string AllowedItemCategory = string.Empty;
        [DataMember]
        public LANRERIAYesNo InputMultiDetailAttribute;
        [DataMember]
        public LANRERIAYesNo InputBillingCharges;
        [DataMember]
        public LANRERIAYesNo InputTender;
        [DataMember]
        public LANRERIAItemDetailOptionType ItemDetailLevelInGateEntry;
        [DataMember]
        public LANRERIAYesNo InputItemLevelRemark;
        [DataMember]
        public LANRERIARetrievalDocInfoType AutoCarryParentDocumentInformation;
        [DataMember]
        public LANRERIACreditLimitApply CreditLimitBasedRestriction;
        [DataMember]
        public LANRERIAYesNo AllowChangeInHeaderIfDetailExist;
        /// <summary>
        /// RoundOffOption and ItemValueRoundOff further down share the LANRERIARoundOffOption type.
        /// </summary>
        [DataMember]
        public LANRERIARoundOffOption RoundOffOption;
        [DataMember]
        public string DefaultNarration = string.Empty;
        /// <summary>
        /// GateEntryBinding and PreAlertBinding share LANRERIALinkageOptionType but are set
        /// independently.
        /// </summary>
        [DataMember]
        public LANRERIALinkageOptionType GateEntryBinding;
        [DataMember]
        public LANRERIALinkageOptionType PreAlertBinding;
        [DataMember]
        public LANRERIABranchWarehouseLevel WareHouseInputOption;
        /// <summary>
        /// LinkPaymentWithPaymentAdvice and BankReceiptPaymentLinkWithPDC share the
        /// LANRERIALinkWithPaymentAdvicePDC type.
        /// </summary>
        [DataMember]
        public LANRERIALinkWithPaymentAdvicePDC LinkPaymentWithPaymentAdvice;
        [DataMember]
        public LANRERIAYesNo LinkPaymentWithExpenseClaimForm;
        [DataMember]
        public LANRERIAYesNo SeperateSeriesForRetailAndTaxInvoice;
        [DataMember]
        public LANRERIAYesNo AutoFillFromParentOptionRequired;
        /// <summary>
        /// The default tax code is a string code. It starts empty and is not checked here.
        /// </summary>
        [DataMember]
        public string DefaultTaxCode = string.Empty;
        [DataMember]
        public LANRERIAParentLinkagePerLineItemType SingleOrMultipleParentPerLine;
        [DataMember]
        public LANRERIAYesNo BrandWiseDocument;
        [DataMember]
        public LANRERIAAuthorizationRequiredOption DocumentAuthorization;
        [DataMember]
        public LANRERIAYesNo UsePickAndPack;
        [DataMember]
        public LANRERIADocumentGateEntry InputPhysicalDocumentReceivingEntryNo;
        [DataMember]
        public LANRERIAYesNo RequisitionProcessRequired;
        [DataMember]
        public LANRERIAYesNo SeperateSeriesForOrderType;
        [DataMember]
        public LANRERIAYesNo AllowChangeInItemUnit;
        [DataMember]
        public LANRERIAYesNo AllowChangeInConversionQuantity;
        /// <summary>
        /// The expiry is a whole number of days starting at 0. This class gives 0 no special
        /// meaning.
        /// </summary>
        [DataMember]
        public int DocumentAutoExpiryDays;
        [DataMember]
        public LANRERIABlockDocumentForChange BlockDocumentForChange;
        [DataMember]
        public LANRERIADefaultPriningBasedOn DefaultPrintType;
        [DataMember]
        public LANRERIAYesNo ValidateVATForm;
        [DataMember]
        public LANRERIAOrderScheduling OrderScheduling;
        [DataMember]
        public LANRERIABranchDivisionAccountPosting PaymentOnBehalfOfOtherBranchDivision;
        [DataMember]
        public LANRERIAYesNo CreateSameItemUnderMultipleGroup;
        /// <summary>
        /// AllowedWarehouseType is a single free-text string, like AllowedItemCategory.
        /// </summary>
        [DataMember]
        public string AllowedWarehouseType = string.Empty;
        [DataMember]
        public LANRERIAYesNo UseDocumentClassification;
        [DataMember]
        public LANRERIAYesNo AllowChangeInPrefix;
        [DataMember]
        public LANRERIADocumentSelection ParentDocumentSelection;
        [DataMember]
        public LANRERIAYesNo AllowDuplicateItem;
        /// <summary>
        /// The raw-material and finish-goods rate bases share FCARMFinishRateBasedOn and can be set
        /// to different values.
        /// </summary>
        [DataMember]
        public FCARMFinishRateBasedOn RawMaterialRateBasedOn;
        [DataMember]
        public FCARMFinishRateBasedOn FinishGoodsRateBasedOn;
        [DataMember]
        public LANRERIARawFinishDetailOption RawFinishDetailInput;
        [DataMember]
        public LANRERIAYesNo OrderBasedToleranceInput;
        [DataMember]
        public LANRERIAYesNo InputParty;
        [DataMember]
        public LANRERIAYesNo InputProductionFloor;
        [DataMember]
        public LANRERIAYesNo ReverseCalculateRateOnItemValue;
        /// <summary>
        /// The three default warehouses and the cost-sheet rate warehouse are independent strings.
        /// Each starts empty.
        /// </summary>
        [DataMember]
        public string DefaultWarehouse1 = string.Empty;
        [DataMember]
        public string DefaultWarehouse2 = string.Empty;
        [DataMember]
        public string DefaultWarehouse3 = string.Empty;
        [DataMember]
        public string DefaultWarehouseForRateInCostSheet = string.Empty;
        [DataMember]
        public LANRERIAYesNo TagGRNForShortQuantity;
        [DataMember]
        public LANRERIAYesNo InputPackingType;
        /// <summary>
        /// SubItemCreationLevel and the two InBOMCapture options below it share
        /// FCABOMAttributeOption.
        /// </summary>
        [DataMember]
        public FCABOMAttributeOption SubItemCreationLevel;
        [DataMember]
        public FCABOMAttributeOption InBOMCaptureUPCFor;
        [DataMember]
        public FCABOMAttributeOption InBOMCaptureAttributeFor;
        [DataMember]
        public LANRERIAYesNo InputItemRateAmount;
        [DataMember]
        public LANRERIARoundOffOption ItemValueRoundOff;
        /// <summary>
        /// The line limit is an int that starts at 0. Nothing here enforces it.
        /// </summary>
        [DataMember]
        public int MaximumLinesInDetail;
        [DataMember]
        public LANRERIAYesNo InBOMByProductApplicable;
        [DataMember]
        public LANRERIAYesNo AllowChangeInCurrencyConversion;
        [DataMember]
        public LANRERIAYesNo DefaultYarnItem;
        [DataMember]
        public LANRERIAManpowerSelectionBasedOn ManpowerSelectionBasedOn;
        [DataMember]
        public LANRERIAProductionType ProductionProcessType;
        [DataMember]
        public LANRERIACostSheetDetailFillOption AutoCostSheetDetailBasedOn;
        [DataMember]
        public LANRERIASaveRawMaterialReqBasedOn AutoRawMaterialDetailBasedOn;
        [DataMember]
        public LANRERIATimeSheetEnteredBy TimeSheetToBeEnteredBy;
        [DataMember]
        public LANRERIAYesNo InputExpectedRequiredDateAtLineInOrder;
        [DataMember]
        public LANRERIAYesNo SalesReturnValidateIMEIIfSold;
        /// <summary>
        /// POSCashBackItem and TransportationItem above are item names or codes held as plain
        /// strings.
        /// </summary>
        [DataMember]
        public string POSCashBackItem = string.Empty;
        [DataMember]
        public LANRERIAYesNo PaymentThroughGuarantor;
        [DataMember]
        public LANRERIAInputPackingDetail InputPackingDetail;
        [DataMember]
        public FCARMAvailableValidity ValidateRMAvailabilityInProductionPlanning;
        [DataMember]
        public LANRERIAYesNo UseItemLookup;
        [DataMember]
        public LANRERIAYesNo AutoIssueRawMaterialInProductionOrder;
        [DataMember]
        public LANRERIAYesNo GenerateChildPartProductionReq;
        [DataMember]
        public LANRERIAYesNo ManPowerReqApprovingTeam;
        [DataMember]
        public LANRERIAYesNo ManPowerReqAttandenceTeam;
        [DataMember]
        public LANRERIAYesNo InBOMCaptureRMLeadDays;
        [DataMember]
        public LANRERIASpecificationBasedOn SpecificationMasterBasedOn;
        [DataMember]
        public LANRERIAYesNo InputImportDutyDetailAtItemLevel;
        [DataMember]
        public LANRERIAYesNo SkipBranchFilterOnParentDocument;
        [DataMember]
        public LANRERIAStyleFilterOption ApplyStyleFilterOnItemList;
        [DataMember]
        public LANRERIAYesNo AutoGenerateProductionOrder;
        [DataMember]
        public LANRERIAItemSelection ItemSelectionHierarchy;
        [DataMember]
        public LANRERIAYesNo ConsignmentTransferWithMinRateBinding;
        [DataMember]
        public FCABOMBasedAutoRMConsumption BOMBasedAutoRMConsumption;
        [DataMember]
        public LANRERIAServiceInvoiceSRNLinkage ServiceInvoiceSRNLinkage;
        /// <summary>
        /// SecondarySalesDBName is stored as a plain string. Nothing here validates or opens it.
        /// </summary>
        [DataMember]
        public string SecondarySalesDBName = string.Empty;
        [DataMember]
        public LANRERIAYesNo LeaveSalaryPartOFCTC;
        /// <summary>
        /// These three reverse service tax rates, together with the Swachh Bharat and Krishi Vikas
        /// rates further down, are five separate doubles starting at 0. Nothing here sums them.
        /// </summary>
        [DataMember]
        public double ServiceTaxRateForReverseServiveTax;
        [DataMember]
        public double ServiceTaxEduCessRateForReverseServiveTax;
        [DataMember]
        public double ServiceTaxSHECessRateForReverseServiveTax;
        [DataMember]
        public LANRERIAYesNo TrackActivityBudget;
        [DataMember]
        public LANRERIAYesNo InputItemPrintName;
        [DataMember]
        public LANRERIAYesNo SaveConfirmationInput;
        [DataMember]
        public LANRERIACostSheetItemSelectionBasedOn CostSheetItemSelectionBasedOn;
        /// <summary>
        /// CostSheetBuyerAttributeIndex is an enum, not an int, despite the "Index" in its name.
        /// </summary>
        [DataMember]
        public LANRERIACostSheetBuyerAttributeIndex CostSheetBuyerAttributeIndex;
        [DataMember]
        public LANRERIAYesNo ProductionOrderAutoRelease;
        [DataMember]
        public LANRERIAUniqueCreationBasedOn ItemUniqueValidationBasedOn;
        [DataMember]
        public LANRERIATransportationSelectionBasedOn TransportationOnCartonOrDocument;
        [DataMember]
        public string TNAApplicableItemCategory = string.Empty;
        [DataMember]
        public LANRERIAYesNo AutoFillFromLookupScan;
        [DataMember]
        public LANRERIAYesNo SelectPrintFormatInDocument;
        [DataMember]
        public LANRERIATaxCodeOverrideBaseOn TaxOverrideMappingBasedOn;
        [DataMember]
        public LANRERIAGrossWeightOption InputGrossTareWeight;
        [DataMember]
        public LANRERIAYesNo TaxCodeOverrideApplicable;
        /// <summary>
        /// The customer and vendor item-specific options share LANRERIACustomerVendorSpecification
        /// and are set independently.
        /// </summary>
        [DataMember]
        public LANRERIACustomerVendorSpecification ItemSpecificForCustomer;
        [DataMember]
        public LANRERIACustomerVendorSpecification ItemSpecificForVendor;
        [DataMember]
        public LANRERIAYesNo CheckStockBalanceOnOrder;
        [DataMember]
        public LANRERIAYesNo SampleOrderTypeApplicable;
        [DataMember]
        public LANRERIAUpdateQtyForSameItemOption AvoidNewLineForSameItem;
        [DataMember]
        public LANRERIAYesNo ReserveStockOnSalesOrder;
        [DataMember]
        public LANRERIAYesNo GarStyleBOM_InputSizeWiseQty;
        [DataMember]
        public LANRERIAYesNo GarStyleBOM_FinishOverheadSizeBased;
        [DataMember]
        public LANRERIAYesNo InputItemMRP;
        /// <summary>
        /// The additional item amount limit is a double. At its default of 0 it carries no separate
        /// "unset" marker.
        /// </summary>
        [DataMember]
        public double AdditionalItemAmountLimit;
        [DataMember]
        public LANRERIARevalidateBalanceOnSave RevalidateStockBalanceOnSave;
        [DataMember]
        public LANRERIAYesNo UpdateRateInSRNIfServiceOrderChanged;
        /// <summary>
        /// The allowed extra output is held as a percentage in a double that starts at 0.
        /// </summary>
        [DataMember]
        public double SteelProductionAllowedExtraOutputWeightPercent;
        [DataMember]
        public string ApplicableWarehouseForAutoOrderScheduling = string.Empty;
        [DataMember]
        public LANRERIAServiceRequisitionAutoFillBasedOn ServiceRequisitionAutoFillFrom;
        [DataMember]
        public LANRERIAAutoFillRequisitionLevel GarmentRequisitionLineKeyLevel;
        /// <summary>
        /// UPCCodePrefix pairs with UPCCodeDigits further down. One is a string prefix and the
        /// other is an int digit count starting at 0.
        /// </summary>
        [DataMember]
        public string UPCCodePrefix = string.Empty;
        [DataMember]
        public LANRERIAYesNo ValidateGateEntryQty;
        [DataMember]
        public LANRERIAYesNo POSInvoiceSalesReturnSeperate;
        [DataMember]
        public LANRERIAYesNo ApplyWarehouseFilterOnParentDocument;
        /// <summary>
        /// The sales and purchase rate-list names are separate strings, and either can be left
        /// empty independently of the other.
        /// </summary>
        [DataMember]
        public string SalesRateListToAutoUpdateFromSubItemMaster = string.Empty;
        [DataMember]
        public string PurchaseRateListToAutoUpdateFromSubItemMaster = string.Empty;
        [DataMember]
        public LANRERIAYesNo ProductionOrderAutoMailForComponent;
        [DataMember]
        public LANRERIAYesNo POSDisAllowReturnWithoutSalesReference;
        [DataMember]
        public LANRERIACarryMultiDetailInfoFromParent CarryMultiDetailFromParentDocument;
        /// <summary>
        /// This percentage over net weight is a double starting at 0. The computation that uses it
        /// lives outside this class.
        /// </summary>
        [DataMember]
        public double AutoGrossWeightPercentageOverNetWeight;
        [DataMember]
        public LANRERIAYesNo DynamicParent;
        [DataMember]
        public LANRERIAYesNo SkipAuthorizationStatusCheckOnParentDocument;
        /// <summary>
        /// GS1BarCodePrefix is a string kept apart from UPCCodePrefix, and neither prefix is
        /// validated here.
        /// </summary>
        [DataMember]
        public string GS1BarCodePrefix = string.Empty;
        [DataMember]
        public LANRERIAYesNo SalesReturnAsTenderCredit;
        [DataMember]
        public LANRERIAPartyLookupOption POSUsePartyLookup;
        [DataMember]
        public LANRERIAYesNo BOMOperationBased;
        [DataMember]
        public LANRERIAYesNo DisAllowPrintIfNotAuthorised;
        [DataMember]
        public LANRERIAYesNo SteelProductionDefaultOutputItem;
        [DataMember]
        public LANRERIAYesNo BOMAlternateItemOption;
        [DataMember]
        public LANRERIAYesNo GarmentServiceInRateOnNetQty;
        [DataMember]
        public LANRERIAAutoDebitNoteFor AutoDebitOnPurchaseFor;
        [DataMember]
        public LANRERIAYesNo AllowTransactionInLockedPeriod;
        [DataMember]
        public LANRERIAYesNo ShowSuccessMessageOnSave;
        [DataMember]
        public LANRERIAYesNo GarmentDefaultKnittingActivity;
        [DataMember]
        public LANRERIACodeCalculatorBasedOn ItemUseCodeCalculator;
        [DataMember]
        public LANRERIAYesNo InputEndUserDetailForMarketPlaceBilling;
        [DataMember]
        public LANRERIAYesNo InputRackBinDetail;
        [DataMember]
        public LANRERIAYesNo ONQCAutoReceivedInFinishWarehouse;
        [DataMember]
        public LANRERIAYesNo GarmentProductionAllowMatrixTotalChange;
        [DataMember]
        public LANRERIAYesNo CurrencyValidationFromRequisition;
        [DataMember]
        public LANRERIAYesNo AllowMultipleOpenLeave;
        [DataMember]
        public LANRERIAYesNo ValidateMDAttributeWiseQtyFromParent;
        /// <summary>
        /// This path and MobProdTestResultFileAlternatePath further down are two independent
        /// strings. Nothing here checks that either path exists.
        /// </summary>
        [DataMember]
        public string MobileTestResultFilePath = string.Empty;
        [DataMember]
        public LANRERIAYesNo GarmentAutoServiceRequisitionFor2ndProcess;
        [DataMember]
        public LANRERIAYesNo POSTenderHandoverBeforeDayClose;
        [DataMember]
        public LANRERIALoadProvisionalExpenses LoadPurchaseProvisionalExpensesOnDelivery;
        [DataMember]
        public LANRERIAYesNo RetriveOtherIMEIOnExcelImport;
        /// <summary>
        /// The digit count starts at 0 and is not checked against the prefix length.
        /// </summary>
        [DataMember]
        public int UPCCodeDigits;
        /// <summary>
        /// The maximum gift-voucher share of a bill is a percentage held as a double starting at 0.
        /// </summary>
        [DataMember]
        public double POSMaxAllowedGVPercentageOnBillAmount;
        [DataMember]
        public LANRERIAYesNo WayFormApplicable;
        [DataMember]
        public LANRERIALinkWithPaymentAdvicePDC BankReceiptPaymentLinkWithPDC;
        [DataMember]
        public LANRERIAYesNo ExcludeStockInFormThisInStockValuation;
        [DataMember]
        public LANRERIAYesNo DefaultTaxCodeForHighSeasSalesPurchase;
        [DataMember]
        public LANRERIAYesNo SkipProvisionalCustomDutyReversal;
        /// <summary>
        /// These two rates belong to the reverse service tax rate set above and also start at 0.
        /// </summary>
        [DataMember]
        public double SwachBharatRateForReverseServiveTax;
        [DataMember]
        public double KrishiVikasRateForReverseServiveTax;
        [DataMember]
        public LANRERIAYesNo SkipPartyFilterOnParentDocument;
        [DataMember]
        public LANRERIAYesNo InputQualityParameterInQC;
        /// <summary>
        /// The DOA window is a whole number of days counted from the sale, and it starts at 0.
        /// </summary>
        [DataMember]
        public int DOAAllowedDaysFromSales;
        [DataMember]
        public LANRERIAYesNo SkipSubPartyFilterOnParentDocument;
        [DataMember]
        public LANRERIAYesNo TrackWeighment;
        [DataMember]
        public LANRERIABillingLevel GarmentJobworkingBillingRateBasedOn;
        [DataMember]
        public LANRERIAYesNo MobProdAutoLabelPrintOnFinalStage;
        [DataMember]
        public LANRERIAYesNo SkipPostingOnCashDiscountOnPayment;
        [DataMember]
        public LANRERIAYesNo MobProdSkipLineCheckingProdTRC;
        /// <summary>
        /// MobProdQtyValidationLevel and MobProdIMEIDataBasedOn below are FCA-prefixed enums that
        /// start at their zero-valued members.
        /// </summary>
        [DataMember]
        public FCARMVerificationLevel MobProdQtyValidationLevel;
        [DataMember]
        public string MobProdTestResultFileAlternatePath = string.Empty;
        [DataMember]
        public FCAIMEIDataBankBasedOn MobProdIMEIDataBasedOn;
        [DataMember]
        public LANRERIAComplaintBasedOn ComplaintBasedOn;
    }
}
