/*
 * Carries the keys of one item-rate valuation as a data contract. Item, location, voucher,
 * currency and party are identified by GUID, alongside an effective date and three optional
 * DataSets of stock-based, master-based and tax rows. Unset ids stay Guid.Empty and the DataSets
 * stay null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LANRERIAIntUtility;

namespace FCAIntUtility
{
    [DataContract]
    public partial class FCAItemRateValuationInput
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
        public Guid VoucherID;
        [DataMember]
        public Guid DivisionID;
        [DataMember]
        public Guid GodownID;
        /// <summary>
        /// Only a newly built instance gets this starting value. DataContractSerializer skips field
        /// initializers, so an omitted member stays DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime EffectiveFrom = LANRERIAConvert.DBMinimumDate;
        [DataMember]
        public Guid CurrencyID;
        [DataMember]
        public System.Data.DataSet DsItemRateFromStock;
        [DataMember]
        public System.Data.DataSet DsItemRateMasterBased;
        [DataMember]
        public System.Data.DataSet DsItemTaxMasterBased;
        [DataMember]
        public Guid PartyID;
        [DataMember]
        public string balance = string.Empty;
    }
}
