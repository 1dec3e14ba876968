/*
 * Holds a sales counter master for serialization. It carries the shared master header, the default
 * salesman, customer, brand and party, and the store, division and machine the counter runs on. It
 * also lists the tenders the counter accepts with their limits, its preferences and its printing
 * setup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebCounterMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public IDName Salesman = new IDName();
        /// <summary>
        /// FootFallStartTime, IntervalMinutes, MaxDiscount and PrintCopies arrive as strings, so
        /// any number or time in them is parsed by whoever reads them.
        /// </summary>
        [DataMember]
        public string FootFallStartTime = string.Empty;
        [DataMember]
        public string IntervalMinutes = string.Empty;
        [DataMember]
        public string WarehouseIDs = string.Empty;
        /// <summary>
        /// Each TenderDetail row carries one tender's minimum and maximum value.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebCounterTenderDetailInfo> TenderDetail = new List<LANRERIAWebCounterTenderDetailInfo>();
        [DataMember]
        public List<LANRERIACounterPreferences> PrefrencesList = new List<LANRERIACounterPreferences>();
        [DataMember]
        public IDName Store = new IDName();
        [DataMember]
        public string MachineNo = string.Empty;
        [DataMember]
        public IDName Division = new IDName();
        [DataMember]
        public IDName DefaultCustomer = new IDName();
        [DataMember]
        public IDName DefaultBrand = new IDName();
        [DataMember]
        public int LookupLength;
        [DataMember]
        public string MaxDiscount = string.Empty;
        [DataMember]
        public string CollectionBy = string.Empty;
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public LANRERIACounterExchange Exchange;
        [DataMember]
        public string PrintCopies = string.Empty;
        [DataMember]
        public IDName PrintFormat = new IDName();
    }
}
