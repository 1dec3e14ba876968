/*
 * Asks for an item's details for one voucher line: the item, sub-item or UPC, plus the party,
 * branch, division, warehouse, brand, currency, discount category, tax code and voucher. Strings
 * start empty and SDAttribute starts as a built object, so a caller sets only the fields it knows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAInputFor_GetItemInfo
    {
        [DataMember]
        public string BranchID = string.Empty;
        [DataMember]
        public string BrandID = string.Empty;
        [DataMember]
        public string CurrencyID = string.Empty;
        [DataMember]
        public string DiscountCategoryID = string.Empty;
        [DataMember]
        public string DivisionID = string.Empty;
        [DataMember]
        public string PartyID = string.Empty;
        /// <summary>
        /// EffectiveFrom is a date held as text, so its format is not fixed in this class.
        /// </summary>
        [DataMember]
        public string EffectiveFrom = string.Empty;
        /// <summary>
        /// EntryType stays 0 unless it is set, and it names the menu entry that is asking.
        /// </summary>
        [DataMember]
        public LANRERIAMenuMaster EntryType;
        [DataMember]
        public string ItemID = string.Empty;
        [DataMember]
        public string SubItemID = string.Empty;
        [DataMember]
        public LANRERIAWebAttributes SDAttribute = new LANRERIAWebAttributes();
        [DataMember]
        public string UPCID = string.Empty;
        [DataMember]
        public string WarehouseID = string.Empty;
        [DataMember]
        public string SubPartyID = string.Empty;
        [DataMember]
        public string VoucherID = string.Empty;
        [DataMember]
        public string TaxCodeID = string.Empty;
    }
}
