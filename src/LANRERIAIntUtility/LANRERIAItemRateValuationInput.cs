using System;
using System.Data;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// What an item's rate as per stock valuation is asked for: the item (sub-item, UPC) at a branch, division
    /// and godown as of a date. A report that values many rows passes the rate sources it loaded once
    /// (DsItemRateFromStock, DsItemRateMasterBased, DsItemTaxMasterBased) and the balance it values.
    /// </summary>
    [DataContract]
    public class LANRERIAItemRateValuationInput
    {
        [DataMember]
        public Guid ItemID;
        [DataMember]
        public Guid SubItemID;
        [DataMember]
        public Guid UPCID;
        [DataMember]
        public Guid BranchID;
        [DataMember]
        public Guid DivisionID;
        [DataMember]
        public Guid GodownID;
        [DataMember]
        public Guid VoucherID;
        [DataMember]
        public DateTime EffectiveFrom = LANRERIAConvert.DBMinimumDate;
        [DataMember]
        public Guid PartyID;
        [DataMember]
        public Guid SubPartyID;
        [DataMember]
        public Guid CurrencyID;
        [DataMember]
        public string JwlLotCode = string.Empty;
        [DataMember]
        public double quantityToIssue;
        [DataMember]
        public string balance = string.Empty;
        public DataSet DsItemRateFromStock;
        public DataSet DsItemRateMasterBased;
        public DataSet DsItemTaxMasterBased;
    }
}
