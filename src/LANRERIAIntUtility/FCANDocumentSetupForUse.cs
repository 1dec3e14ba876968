using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANDocumentSetupForUse
    {
        [DataMember]
        public LANRERIAYesNo PostFinancialsForInventory;
        [DataMember]
        public LANRERIAYesNo DefaultKnittedFabricSubGroup;
        [DataMember]
        public LANRERIAYesNo MobProdValidateTesting;
        [DataMember]
        public LANRERIAYesNo MobProdAutoReceiveInTargetWarehouseOnIssue;
        [DataMember]
        public LANRERIAYesNo MobProdTRCConfirmation;
        [DataMember]
        public LANRERIARestrictAction AllowIMEIRepeatInDOA;
        [DataMember]
        public LANRERIAYesNo MobProdNotStartFromCartonCreation;
        [DataMember]
        public LANRERIAYesNo MultipleBOMforSameItem;
        [DataMember]
        public string MobProdTRCReplacementFrom = string.Empty;
        [DataMember]
        public LANRERIAYesNo MobProdMessageIfDetailNotValid;
        [DataMember]
        public LANRERIAYesNo MakeCreditLimitZeroOnCheckBounce;
        [DataMember]
        public string DefaultPriceCategory = string.Empty;
        [DataMember]
        public string DefaultDiscountCategory = string.Empty;
        [DataMember]
        public LANRERIAYesNo PerquisiteOnAccrualBasis;
        [DataMember]
        public string BillingChargesPreference = string.Empty;
        [DataMember]
        public string CartonPrefixBasedOn = string.Empty;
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
        [DataMember]
        public double AllowedGateEntryWeightVariancePercentage;
        [DataMember]
        public double AllowedGateEntryWeightVarianceWeight;
        [DataMember]
        public string DiscountPreference = string.Empty;
        [DataMember]
        public LANRERIAYesNo LinkMaterialIssueReceiptForGSTT04;
        [DataMember]
        public string VoucherExceptionCriteria = string.Empty;
        [DataMember]
        public int POSCreditNoteValidityDays;
        [DataMember]
        public LANRERIAYesNo MatchReceiptIssueQty;
        [DataMember]
        public LANRERIAYesNo InputProductionAttribute;
        [DataMember]
        public string UserWise_AllowExtraItem = string.Empty;
        [DataMember]
        public string UserWise_ExtraQtyOption = string.Empty;
        [DataMember]
        public string UserWise_AllowToChangeItemAttribute = string.Empty;
        [DataMember]
        public string UserWise_AllowToChangePostingGL = string.Empty;
        [DataMember]
        public string UserWise_AllowToChangeTax = string.Empty;
        [DataMember]
        public double UserWise_AllowToChangeRate;
        [DataMember]
        public string UserWise_AllowToChangeBillCharges = string.Empty;
        [DataMember]
        public string UserWise_AllowToChangeItemCharges = string.Empty;
        [DataMember]
        public double UserWise_AllowToChangeAttributeTotalQty;
        [DataMember]
        public string UserWise_AllowToChangeUIControlValidation = string.Empty;
        [DataMember]
        public string UserWise_AllowDataTransfer = string.Empty;
        [DataMember]
        public string UserWise_AllowNarrationConfiguration = string.Empty;
        [DataMember]
        public string UserWise_AllowFinancialReposting = string.Empty;
        [DataMember]
        public double UserWise_AllowZeroItemRate;
        [DataMember]
        public string UserWise_RateDeviationAllowed = string.Empty;
        [DataMember]
        public string UserWise_DashboardAlertForNew = string.Empty;
        [DataMember]
        public string UserWise_DashboardAlertForEdit = string.Empty;
        [DataMember]
        public string UserWise_ExtraQtyAllowed = string.Empty;
        [DataMember]
        public string UserWise_RMConsumptionAdditionalItem = string.Empty;
        [DataMember]
        public string UserWise_RMConsumptionQtyPositiveVariance = string.Empty;
        [DataMember]
        public string UserWise_RMConsumptionQtyNegativeVariance = string.Empty;
        [DataMember]
        public string ListAttributeSetup = string.Empty;
        [DataMember]
        public LANRERIAYesNo PaymentTermsBasedPartialInvoicing;
        [DataMember]
        public LANRERIAYesNo UpdateStock;
        [DataMember]
        public LANRERIAMenuMaster ParentDocument;
        [DataMember]
        public LANRERIARatePrefrence RatePrefrences;
        [DataMember]
        public LANRERIAYesNo PostFinancialForUnBilled;
        [DataMember]
        public string TaxPrefrences = string.Empty;
        [DataMember]
        public string AllowedItemCategory = string.Empty;
        [DataMember]
        public LANRERIAYesNo InputMultiDetailAttribute;
        [DataMember]
        public LANRERIAYesNo InputBillingCharges;
        [DataMember]
        public LANRERIAYesNo InputTender;
        [DataMember]
        public string ItemDetailLevelInGateEntry = string.Empty;
        [DataMember]
        public LANRERIAYesNo InputItemLevelRemark;
        [DataMember]
        public string AutoCarryParentDocumentInformation = string.Empty;
        [DataMember]
        public LANRERIACreditLimitApply CreditLimitBasedRestriction;
        [DataMember]
        public LANRERIAYesNo AllowChangeInHeaderIfDetailExist;
        [DataMember]
        public string RoundOffOption = string.Empty;
        [DataMember]
        public string DefaultNarration = string.Empty;
        [DataMember]
        public string GateEntryBinding = string.Empty;
        [DataMember]
        public string PreAlertBinding = string.Empty;
        [DataMember]
        public LANRERIABranchWarehouseLevel WareHouseInputOption;
        [DataMember]
        public string LinkPaymentWithPaymentAdvice = string.Empty;
        [DataMember]
        public LANRERIAYesNo LinkPaymentWithExpenseClaimForm;
        [DataMember]
        public LANRERIAYesNo SeperateSeriesForRetailAndTaxInvoice;
        [DataMember]
        public LANRERIAYesNo AutoFillFromParentOptionRequired;
        [DataMember]
        public string DefaultTaxCode = string.Empty;
        [DataMember]
        public string SingleOrMultipleParentPerLine = string.Empty;
        [DataMember]
        public LANRERIAYesNo BrandWiseDocument;
        [DataMember]
        public LANRERIAAuthorizationRequiredOption DocumentAuthorization;
        [DataMember]
        public LANRERIAYesNo UsePickAndPack;
        [DataMember]
        public string InputPhysicalDocumentReceivingEntryNo = string.Empty;
        [DataMember]
        public LANRERIAYesNo RequisitionProcessRequired;
        [DataMember]
        public LANRERIAYesNo SeperateSeriesForOrderType;
        [DataMember]
        public LANRERIAYesNo AllowChangeInItemUnit;
        [DataMember]
        public LANRERIAYesNo AllowChangeInConversionQuantity;
        [DataMember]
        public int DocumentAutoExpiryDays;
        [DataMember]
        public LANRERIABlockDocumentForChange BlockDocumentForChange;
        [DataMember]
        public string DefaultPrintType = string.Empty;
        [DataMember]
        public LANRERIAYesNo ValidateVATForm;
        [DataMember]
        public LANRERIAOrderScheduling OrderScheduling;
        [DataMember]
        public LANRERIABranchDivisionAccountPosting PaymentOnBehalfOfOtherBranchDivision;
        [DataMember]
        public LANRERIAYesNo CreateSameItemUnderMultipleGroup;
        [DataMember]
        public string AllowedWarehouseType = string.Empty;
        [DataMember]
        public LANRERIAYesNo UseDocumentClassification;
        [DataMember]
        public LANRERIAYesNo AllowChangeInPrefix;
        [DataMember]
        public string ParentDocumentSelection = string.Empty;
        [DataMember]
        public LANRERIAYesNo AllowDuplicateItem;
        [DataMember]
        public string RawMaterialRateBasedOn = string.Empty;
        [DataMember]
        public string FinishGoodsRateBasedOn = string.Empty;
        [DataMember]
        public string RawFinishDetailInput = string.Empty;
        [DataMember]
        public LANRERIAYesNo OrderBasedToleranceInput;
        [DataMember]
        public LANRERIAYesNo InputParty;
        [DataMember]
        public LANRERIAYesNo InputProductionFloor;
        [DataMember]
        public LANRERIAYesNo ReverseCalculateRateOnItemValue;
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
        [DataMember]
        public string SubItemCreationLevel = string.Empty;
        [DataMember]
        public string InBOMCaptureUPCFor = string.Empty;
        [DataMember]
        public string InBOMCaptureAttributeFor = string.Empty;
        [DataMember]
        public LANRERIAYesNo InputItemRateAmount;
        [DataMember]
        public string ItemValueRoundOff = string.Empty;
        [DataMember]
        public int MaximumLinesInDetail;
        [DataMember]
        public LANRERIAYesNo InBOMByProductApplicable;
        [DataMember]
        public LANRERIAYesNo AllowChangeInCurrencyConversion;
        [DataMember]
        public LANRERIAYesNo DefaultYarnItem;
        [DataMember]
        public string ManpowerSelectionBasedOn = string.Empty;
        [DataMember]
        public string ProductionProcessType = string.Empty;
        [DataMember]
        public string AutoCostSheetDetailBasedOn = string.Empty;
        [DataMember]
        public LANRERIASaveRawMaterialReqBasedOn AutoRawMaterialDetailBasedOn;
        [DataMember]
        public string TimeSheetToBeEnteredBy = string.Empty;
        [DataMember]
        public LANRERIAYesNo InputExpectedRequiredDateAtLineInOrder;
        [DataMember]
        public LANRERIAYesNo SalesReturnValidateIMEIIfSold;
        [DataMember]
        public string POSCashBackItem = string.Empty;
        [DataMember]
        public LANRERIAYesNo PaymentThroughGuarantor;
        [DataMember]
        public string InputPackingDetail = string.Empty;
        [DataMember]
        public string ValidateRMAvailabilityInProductionPlanning = string.Empty;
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
        public string SpecificationMasterBasedOn = string.Empty;
        [DataMember]
        public LANRERIAYesNo InputImportDutyDetailAtItemLevel;
        [DataMember]
        public LANRERIAYesNo SkipBranchFilterOnParentDocument;
        [DataMember]
        public string ApplyStyleFilterOnItemList = string.Empty;
        [DataMember]
        public LANRERIAYesNo AutoGenerateProductionOrder;
        [DataMember]
        public string ItemSelectionHierarchy = string.Empty;
        [DataMember]
        public LANRERIAYesNo ConsignmentTransferWithMinRateBinding;
        [DataMember]
        public string BOMBasedAutoRMConsumption = string.Empty;
        [DataMember]
        public string ServiceInvoiceSRNLinkage = string.Empty;
        [DataMember]
        public string SecondarySalesDBName = string.Empty;
        [DataMember]
        public LANRERIAYesNo LeaveSalaryPartOFCTC;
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
        public string CostSheetItemSelectionBasedOn = string.Empty;
        [DataMember]
        public string CostSheetBuyerAttributeIndex = string.Empty;
        [DataMember]
        public LANRERIAYesNo ProductionOrderAutoRelease;
        [DataMember]
        public LANRERIAUniqueCreationBasedOn ItemUniqueValidationBasedOn;
        [DataMember]
        public string TransportationOnCartonOrDocument = string.Empty;
        [DataMember]
        public string TNAApplicableItemCategory = string.Empty;
        [DataMember]
        public LANRERIAYesNo AutoFillFromLookupScan;
        [DataMember]
        public LANRERIAYesNo SelectPrintFormatInDocument;
        [DataMember]
        public string TaxOverrideMappingBasedOn = string.Empty;
        [DataMember]
        public double InputGrossTareWeight;
        [DataMember]
        public LANRERIAYesNo TaxCodeOverrideApplicable;
        [DataMember]
        public string ItemSpecificForCustomer = string.Empty;
        [DataMember]
        public string ItemSpecificForVendor = string.Empty;
        [DataMember]
        public LANRERIAYesNo CheckStockBalanceOnOrder;
        [DataMember]
        public LANRERIAYesNo SampleOrderTypeApplicable;
        [DataMember]
        public string AvoidNewLineForSameItem = string.Empty;
        [DataMember]
        public LANRERIAYesNo ReserveStockOnSalesOrder;
        [DataMember]
        public LANRERIAYesNo GarStyleBOM_InputSizeWiseQty;
        [DataMember]
        public LANRERIAYesNo GarStyleBOM_FinishOverheadSizeBased;
        [DataMember]
        public LANRERIAYesNo InputItemMRP;
        [DataMember]
        public double AdditionalItemAmountLimit;
        [DataMember]
        public string RevalidateStockBalanceOnSave = string.Empty;
        [DataMember]
        public LANRERIAYesNo UpdateRateInSRNIfServiceOrderChanged;
        [DataMember]
        public double SteelProductionAllowedExtraOutputWeightPercent;
        [DataMember]
        public string ApplicableWarehouseForAutoOrderScheduling = string.Empty;
        [DataMember]
        public string ServiceRequisitionAutoFillFrom = string.Empty;
        [DataMember]
        public string GarmentRequisitionLineKeyLevel = string.Empty;
        [DataMember]
        public string UPCCodePrefix = string.Empty;
        [DataMember]
        public LANRERIAYesNo ValidateGateEntryQty;
        [DataMember]
        public LANRERIAYesNo POSInvoiceSalesReturnSeperate;
        [DataMember]
        public LANRERIAYesNo ApplyWarehouseFilterOnParentDocument;
        [DataMember]
        public string SalesRateListToAutoUpdateFromSubItemMaster = string.Empty;
        [DataMember]
        public string PurchaseRateListToAutoUpdateFromSubItemMaster = string.Empty;
        [DataMember]
        public LANRERIAYesNo ProductionOrderAutoMailForComponent;
        [DataMember]
        public LANRERIAYesNo POSDisAllowReturnWithoutSalesReference;
        [DataMember]
        public string CarryMultiDetailFromParentDocument = string.Empty;
        [DataMember]
        public double AutoGrossWeightPercentageOverNetWeight;
        [DataMember]
        public LANRERIAYesNo DynamicParent;
        [DataMember]
        public LANRERIAYesNo SkipAuthorizationStatusCheckOnParentDocument;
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
        public string AutoDebitOnPurchaseFor = string.Empty;
        [DataMember]
        public LANRERIAYesNo AllowTransactionInLockedPeriod;
        [DataMember]
        public LANRERIAYesNo ShowSuccessMessageOnSave;
        [DataMember]
        public LANRERIAYesNo GarmentDefaultKnittingActivity;
        [DataMember]
        public string ItemUseCodeCalculator = string.Empty;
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
        [DataMember]
        public int UPCCodeDigits;
        [DataMember]
        public double POSMaxAllowedGVPercentageOnBillAmount;
        [DataMember]
        public LANRERIAYesNo WayFormApplicable;
        [DataMember]
        public string BankReceiptPaymentLinkWithPDC = string.Empty;
        [DataMember]
        public LANRERIAYesNo ExcludeStockInFormThisInStockValuation;
        [DataMember]
        public LANRERIAYesNo DefaultTaxCodeForHighSeasSalesPurchase;
        [DataMember]
        public LANRERIAYesNo SkipProvisionalCustomDutyReversal;
        [DataMember]
        public double SwachBharatRateForReverseServiveTax;
        [DataMember]
        public double KrishiVikasRateForReverseServiveTax;
        [DataMember]
        public LANRERIAYesNo SkipPartyFilterOnParentDocument;
        [DataMember]
        public LANRERIAYesNo InputQualityParameterInQC;
        [DataMember]
        public int DOAAllowedDaysFromSales;
        [DataMember]
        public LANRERIAYesNo SkipSubPartyFilterOnParentDocument;
        [DataMember]
        public LANRERIAYesNo TrackWeighment;
        [DataMember]
        public string GarmentJobworkingBillingRateBasedOn = string.Empty;
        [DataMember]
        public LANRERIAYesNo MobProdAutoLabelPrintOnFinalStage;
        [DataMember]
        public LANRERIAYesNo SkipPostingOnCashDiscountOnPayment;
        [DataMember]
        public LANRERIAYesNo MobProdSkipLineCheckingProdTRC;
        [DataMember]
        public string MobProdQtyValidationLevel = string.Empty;
        [DataMember]
        public string MobProdTestResultFileAlternatePath = string.Empty;
        [DataMember]
        public string MobProdIMEIDataBasedOn = string.Empty;
        [DataMember]
        public string ComplaintBasedOn = string.Empty;
    }
}
