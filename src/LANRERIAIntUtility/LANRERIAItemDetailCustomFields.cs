/*
 * Holds per-line custom fields of an item detail as a data contract. They cover process status and
 * remarks, gross weight and rate strings, cost-sheet references and rates, and asset values. They
 * also cover a job card, against-references, rate figures, composite and main-item IDs, and two
 * multi-detail input-type settings. Reference fields are IDName instances allocated on
 * construction, numbers default to 0, and strings start as string.Empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAItemDetailCustomFields
    {
        [DataMember]
        public string ProcessRemark = string.Empty;
        /// <summary>
        /// ProcessStatus is a raw int that is 0 until set, and ProcessDate below is a string with
        /// no enforced format.
        /// </summary>
        [DataMember]
        public int ProcessStatus;
        [DataMember]
        public string ProcessDate = string.Empty;
        [DataMember]
        public IDName ProcessBy = new IDName();
        [DataMember]
        public double GarProcessLoss;
        /// <summary>
        /// GarGrossWeight and GarRateOnGross are strings while GarProcessLoss is a double, so they
        /// must be parsed before any arithmetic.
        /// </summary>
        [DataMember]
        public string GarGrossWeight = string.Empty;
        [DataMember]
        public string GarRateOnGross = string.Empty;
        [DataMember]
        public IDName CostSheet = new IDName();
        [DataMember]
        public IDName CostSheetCurrency = new IDName();
        [DataMember]
        public IDName AssetNo = new IDName();
        [DataMember]
        public IDName PurchaseItem = new IDName();
        [DataMember]
        public IDName GRNShortageItem = new IDName();
        [DataMember]
        public double AssetGrossValue;
        [DataMember]
        public double AssetDepericiation;
        [DataMember]
        public string JobCardNo = string.Empty;
        [DataMember]
        public IDName AgainstActivity = new IDName();
        [DataMember]
        public IDName AgainstRMIssue = new IDName();
        [DataMember]
        public IDName PackingType = new IDName();
        [DataMember]
        public double WDMetalRate;
        [DataMember]
        public double WDFabRate;
        /// <summary>
        /// MultiDetailRatio is also a string, and this class defines no format for it.
        /// </summary>
        [DataMember]
        public string MultiDetailRatio = string.Empty;
        [DataMember]
        public double WDInsRate;
        [DataMember]
        public double StructureRate;
        [DataMember]
        public IDName CompositeParent = new IDName();
        [DataMember]
        public string BodycareMultiDetailInputType = string.Empty;
        [DataMember]
        public IDName SellerexAutoRateList = new IDName();
        /// <summary>
        /// Typed LANRERIATelrerexRateCalculateOn with no initializer, so it holds its type's
        /// default until set.
        /// </summary>
        [DataMember]
        public LANRERIATelrerexRateCalculateOn TelrerexRateCalculateOn;
        [DataMember]
        public IDName ProductionProcess = new IDName();
        [DataMember]
        public string GarBuyerOrderID = string.Empty;
        [DataMember]
        public string MainItemID = string.Empty;
        [DataMember]
        public string MainSubItemID = string.Empty;
        [DataMember]
        public double MainQty;
        [DataMember]
        public string ProcessID = string.Empty;
        [DataMember]
        public double ProcessRate;
        /// <summary>
        /// The three cost-sheet figures are doubles that default to 0, and no code in this class
        /// ties them to CostSheet or CostSheetCurrency.
        /// </summary>
        [DataMember]
        public double CostSheetConvRate;
        [DataMember]
        public double CostSheetRate;
        [DataMember]
        public double CostSheetCDPer;
        [DataMember]
        public string POItemID = string.Empty;
        [DataMember]
        public string POID = string.Empty;
        /// <summary>
        /// Unlike the string input-type field above, this one is typed LANRERIALorveTroInputQty and
        /// starts at its type's default.
        /// </summary>
        [DataMember]
        public LANRERIALorveTroInputQty LorvetroMultiDetailInputType;
    }
}
