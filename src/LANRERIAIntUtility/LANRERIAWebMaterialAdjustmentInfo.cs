/*
 * Material adjustment transaction: shared header in CommonInfo, material rows in Detail, the
 * document-level posting GL, Currency with ConvRate, and the Godown, Party, SubParty and Brand it
 * concerns, plus ProductionInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMaterialAdjustmentInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public List<LANRERIAWebDocItemMaterialDetail> Detail = new List<LANRERIAWebDocItemMaterialDetail>();
        [DataMember]
        public LANRERIAInventoryDocPostingGL DocumentPostingGL = new LANRERIAInventoryDocPostingGL();
        [DataMember]
        public IDName Currency = new IDName();
        /// <summary>
        /// ConvRate starts at 0, not 1, so it must be set explicitly; this class assumes no default
        /// rate.
        /// </summary>
        [DataMember]
        public double ConvRate;
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public IDName Brand = new IDName();
        /// <summary>
        /// Every reference member starts as a fresh instance on a constructed object.
        /// </summary>
        [DataMember]
        public LANRERIAProductionInfo ProductionInfo = new LANRERIAProductionInfo();
    }
}
