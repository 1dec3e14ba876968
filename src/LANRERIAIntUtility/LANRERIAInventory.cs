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
        public string UseMultiDetailAsSerialNumber = string.Empty;
        [DataMember]
        public string SetItemSubDetailAttributeAtLevel = string.Empty;
        [DataMember]
        public string InventoryLevel = string.Empty;
        [DataMember]
        public string LookupPriority = string.Empty;
        [DataMember]
        public string UseUPC = string.Empty;
        [DataMember]
        public string StockCostingLocationLevel = string.Empty;
        [DataMember]
        public string StockBalanceCheckingLocationLevel = string.Empty;
        [DataMember]
        public string StockBalanceCheckingItemLevel = string.Empty;
        [DataMember]
        public string InventoryGLAccountsBy = string.Empty;
        [DataMember]
        public string COGsGLAccountsBy = string.Empty;
        [DataMember]
        public string ServiceInwardGLAccountsBy = string.Empty;
        [DataMember]
        public string ServiceOutwardGLAccountsBy = string.Empty;
        [DataMember]
        public string ServiceInwardType = string.Empty;
        [DataMember]
        public string ServiceOutwardType = string.Empty;
        [DataMember]
        public string SalesGLAccountsBy = string.Empty;
        [DataMember]
        public string PurchaseGLAccountsBy = string.Empty;
        [DataMember]
        public string MinimunReorderLocationLevel = string.Empty;
        [DataMember]
        public string MinimunReorderItemLevel = string.Empty;
        [DataMember]
        public string InwardRateItemLevel = string.Empty;
        [DataMember]
        public string OutwardRateItemLevel = string.Empty;
        [DataMember]
        public string BrandWiseDocument = string.Empty;
        [DataMember]
        public string ItemBalanceString = string.Empty;
        [DataMember]
        public string LookupLength = string.Empty;
        [DataMember]
        public string PostUnAuthorizedStockTransaction = string.Empty;
        [DataMember]
        public string ManageChronologyInSerialIMEIIssue = string.Empty;
        [DataMember]
        public string StockValuationMethod = string.Empty;
        [DataMember]
        public string PackVsStockConversion = string.Empty;
        [DataMember]
        public string ItemRateDecimal = string.Empty;
        [DataMember]
        public string WHGroupRequired = string.Empty;
        [DataMember]
        public string CustomerItemGroupBrandBinding = string.Empty;
        [DataMember]
        public IDName UseWarehouse = new IDName();
        [DataMember]
        public string BarcodeDefaultSuffixCharacter = string.Empty;
        [DataMember]
        public string TransporterRateAttributes = string.Empty;
        [DataMember]
        public double TransporterRateQty;
        [DataMember]
        public string BatchwiseInventory = string.Empty;
        [DataMember]
        public string BatchMfgExpDateFormat = string.Empty;
        [DataMember]
        public string SetItemExtraFieldAtLevel = string.Empty;
        [DataMember]
        public string SetItemAttributeAtLevel = string.Empty;
        [DataMember]
        public string SetItemMultiDetailAttributeAtLevel = string.Empty;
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
