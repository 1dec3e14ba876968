/*
 * Holds inventory setup choices as a data contract, mostly typed by named LANRERIA setting types,
 * plus two ordered lists, a few strings and an int. Three helper methods turn the lists into text.
 * GetLookupPriority and GetItemBalanceDisplayConfig give compact numeric strings, and
 * GetItemBalanceDisplayString gives readable names. The methods carry no [DataMember] and only
 * read the current list contents, so they add nothing to the contract and change no state.
 */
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
        /// <summary>
        /// LookupPriority starts empty, and its order matters because GetLookupPriority writes
        /// entries in list order.
        /// </summary>
        [DataMember]
        public List<LANRERIALookupPriority> LookupPriority = new List<LANRERIALookupPriority>();
        [DataMember]
        public LANRERIAYesNo UseUPC;
        /// <summary>
        /// The costing and balance-checking location levels share one type but are set
        /// independently.
        /// </summary>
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
        /// <summary>
        /// ItemBalanceString is a separate serialized string; none of the methods below read or
        /// write it.
        /// </summary>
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
        public List<ItemBalanceDisplayLevel> ItemBalanceDisplayConfig = new List<ItemBalanceDisplayLevel>();
        [DataMember]
        public LANRERIASkipActiveOrderCheckingOn SkipActiveOrderCheckingOn;

        /// <summary>The lookup priority as it is stored: the enum numbers, comma-separated, in order.</summary>
        public string GetLookupPriority()
        {
            // Builds the string by casting each entry to int, so the text holds enum numbers, not
            // names.
            List<string> values = new List<string>();
            foreach (LANRERIALookupPriority priority in LookupPriority) values.Add(((int)priority).ToString());
            // Entries numbered 2, 0 and 1 give "2,0,1"; an empty list gives an empty string, and a
            // null list throws at the foreach before this line.
            return string.Join(",", values);
        }

        /// <summary>The item balance display levels as they are stored: "location,itemLevel,qtyLevel" entries separated by "#".</summary>
        public string GetItemBalanceDisplayConfig()
        {
            // Each level becomes its three numbers joined by commas, and levels are separated by
            // "#" so the commas inside a level stay unambiguous.
            List<string> values = new List<string>();
            foreach (ItemBalanceDisplayLevel level in ItemBalanceDisplayConfig)
                values.Add((int)level.Location + "," + (int)level.ItemLevel + "," + (int)level.QtyLevel);
            // Two levels (1,0,2) and (3,1,1) give "1,0,2#3,1,1"; an empty list gives an empty
            // string.
            return string.Join("#", values);
        }

        /// <summary>The item balance display levels in words ("location / item level / quantity level", comma-separated).</summary>
        public string GetItemBalanceDisplayString()
        {
            List<string> values = new List<string>();
            foreach (ItemBalanceDisplayLevel level in ItemBalanceDisplayConfig)
                values.Add(level.Location + " / " + level.ItemLevel + " / " + level.QtyLevel);
            // Levels are joined with ", ", so two levels read "A / B / C, D / E / F".
            return string.Join(", ", values);
        }
    }
}
