using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAInventory
    {
        [DataMember]
        public LANRERIAYesNo UseMultiDetailAsSerialNumber;
        [DataMember]
        public LANRERIAItemPropertyAtLevel SetItemSubDetailAttributeAtLevel;
        [DataMember]
        public LANRERIAInventoryLevel InventoryLevel;
        [DataMember]
        public string LookupPriority = string.Empty;
        [DataMember]
        public LANRERIAYesNo UseUPC;
        [DataMember]
        public LANRERIAConsolidationLevel StockCostingLocationLevel;
        [DataMember]
        public LANRERIAConsolidationLevel StockBalanceCheckingLocationLevel;
        [DataMember]
        public LANRERIAStockCheckingItemLevel StockBalanceCheckingItemLevel;
        [DataMember]
        public LANRERIALedgerMappingBasedOn InventoryGLAccountsBy;
        [DataMember]
        public LANRERIALedgerMappingBasedOn COGsGLAccountsBy;
        [DataMember]
        public LANRERIALedgerMappingBasedOn ServiceInwardGLAccountsBy;
        [DataMember]
        public LANRERIALedgerMappingBasedOn ServiceOutwardGLAccountsBy;
        [DataMember]
        public LANRERIAServiceInOutTypeOnSetup ServiceInwardType;
        [DataMember]
        public LANRERIAServiceInOutTypeOnSetup ServiceOutwardType;
        [DataMember]
        public LANRERIALedgerMappingBasedOn SalesGLAccountsBy;
        [DataMember]
        public LANRERIALedgerMappingBasedOn PurchaseGLAccountsBy;
        [DataMember]
        public LANRERIAMinimumReOrderLevel MinimunReorderLocationLevel;
        [DataMember]
        public LANRERIAMinimumReOrderItemLevel MinimunReorderItemLevel;
        [DataMember]
        public LANRERIARateItemLevelOn InwardRateItemLevel;
        [DataMember]
        public LANRERIARateItemLevelOn OutwardRateItemLevel;
        [DataMember]
        public LANRERIAYesNo BrandWiseDocument;
        [DataMember]
        public string ItemBalanceString = string.Empty;
        [DataMember]
        public int LookupLength;
        [DataMember]
        public LANRERIAYesNo PostUnAuthorizedStockTransaction;
        [DataMember]
        public LANRERIAChronologyInBatchIssue ManageChronologyInSerialIMEIIssue;
        [DataMember]
        public LANRERIAStockValuation StockValuationMethod;
        [DataMember]
        public LANRERIAQuantityConversion PackVsStockConversion;
        [DataMember]
        public LANRERIAItemRateDecimal ItemRateDecimal;
        [DataMember]
        public LANRERIAYesNo WHGroupRequired;
        [DataMember]
        public LANRERIACustomerItemGroupBrandBinding CustomerItemGroupBrandBinding;
        [DataMember]
        public LANRERIAYesNo UseWarehouse;
        [DataMember]
        public string BarcodeDefaultSuffixCharacter = string.Empty;
        [DataMember]
        public string TransporterRateAttributes = string.Empty;
        [DataMember]
        public LANRERIATransportationQtyBasedOn TransporterRateQty;
        [DataMember]
        public LANRERIAYesNo BatchwiseInventory;
        [DataMember]
        public LANRERIABatchMfgExpDateFormat BatchMfgExpDateFormat;
        [DataMember]
        public LANRERIAItemPropertyAtLevel SetItemExtraFieldAtLevel;
        [DataMember]
        public LANRERIAItemPropertyAtLevel SetItemAttributeAtLevel;
        [DataMember]
        public LANRERIAItemPropertyAtLevel SetItemMultiDetailAttributeAtLevel;
        [DataMember]
        public string ItemBalanceDisplayConfig = string.Empty;
        [DataMember]
        public string GetLookupPriority = string.Empty;
        [DataMember]
        public string GetItemBalanceDisplayString = string.Empty;
        [DataMember]
        public string GetItemBalanceDisplayConfig = string.Empty;
        [DataMember]
        public string SkipActiveOrderCheckingOn = string.Empty;
    }
}
