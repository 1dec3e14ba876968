/*
 * A data-contract set of item settings. It covers units for inventory, packing, rates, sales and
 * purchase; flags for stock, rate, tax, batch and serial handling; valuation, procurement and
 * service choices; rate limits and lead time; and which sub-detail and multi-detail attributes
 * apply. Every member is serialized. IDName members start as new instances and strings as empty,
 * while numbers, flags and enums start at their zero value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAProperties
    {
        [DataMember]
        public IDName InventoryUnit = new IDName();
        /// <summary>
        /// A double with no range check here; it is 0 when not set.
        /// </summary>
        [DataMember]
        public double AdditionalPerAllowed;
        [DataMember]
        public LANRERIABillOfMaterialOption BillOfMaterialOption;
        [DataMember]
        public bool GenerateUniqueSerialNo;
        [DataMember]
        public bool SkipStockChecking;
        [DataMember]
        public bool AllowChangeInRate;
        [DataMember]
        public bool RateInclusiveOfTax;
        [DataMember]
        public bool GrossTareApplicable;
        [DataMember]
        public bool BatchApplicable;
        [DataMember]
        public bool BatchwiseRate;
        [DataMember]
        public bool IsNonInventory;
        [DataMember]
        public bool IsCompositeItem;
        [DataMember]
        public bool RequiredENCode;
        /// <summary>
        /// ENCode, ENCodePrefix and ENCodeNo are stored separately, and nothing here joins them or
        /// checks them against RequiredENCode.
        /// </summary>
        [DataMember]
        public string ENCode = string.Empty;
        [DataMember]
        public string ENCodePrefix = string.Empty;
        [DataMember]
        public int ENCodeNo;
        [DataMember]
        public string CostSheetID = string.Empty;
        [DataMember]
        public LANRERIAItemMasterCategory Category;
        [DataMember]
        public LANRERIAItemServiceType ServiceType;
        [DataMember]
        public LANRERIAItemAllowZeroRate AllowZeroRate;
        [DataMember]
        public IDName GrandPackUnit = new IDName();
        [DataMember]
        public IDName PackUnit = new IDName();
        [DataMember]
        public IDName RateUnit = new IDName();
        [DataMember]
        public IDName PurchaseRateUnit = new IDName();
        [DataMember]
        public IDName SalesUnit = new IDName();
        [DataMember]
        public IDName PurchaseUnit = new IDName();
        /// <summary>
        /// Stored as entered; no conversion between units in this type uses it.
        /// </summary>
        [DataMember]
        public double RateFactor;
        [DataMember]
        public LANRERIAItemProcurementType ProcurementType;
        [DataMember]
        public LANRERIAStockValuation ValuationMethod;
        [DataMember]
        public int DefaultLeadTime;
        [DataMember]
        public int OrderMultiple;
        /// <summary>
        /// MinRate and MaxRate both default to 0, and nothing here checks that MinRate does not
        /// exceed MaxRate.
        /// </summary>
        [DataMember]
        public double MinRate;
        [DataMember]
        public double MaxRate;
        [DataMember]
        public IDName HSNCode = new IDName();
        /// <summary>
        /// Whole days; 0 when not set.
        /// </summary>
        [DataMember]
        public int SalesReturnDays;
        [DataMember]
        public IDName Brand = new IDName();
        [DataMember]
        public bool SubItemApplicable;
        [DataMember]
        public LANRERIAQuantityInput QuantityInput;
        [DataMember]
        public IDName ItemType = new IDName();
        [DataMember]
        public bool ReverseInputNotApplicable;
        [DataMember]
        public bool UPCApplicable;
        /// <summary>
        /// PackVsStock and GPackVsPack are plain doubles that default to 0. Nothing here derives
        /// one from the other or guards against 0.
        /// </summary>
        [DataMember]
        public double PackVsStock;
        [DataMember]
        public double GPackVsPack;
        /// <summary>
        /// An int that defaults to 0 and is not checked here.
        /// </summary>
        [DataMember]
        public int MultiDetLength;
        [DataMember]
        public IDName QualtityParameterTemplate = new IDName();
        /// <summary>
        /// Holds several IDs in one string; this type does not fix how they are separated.
        /// </summary>
        [DataMember]
        public string UnderDivisionIDs = string.Empty;
        /// <summary>
        /// Ten sub-detail flags, one per attribute number, all false by default.
        /// </summary>
        [DataMember]
        public bool SubDetailAttribute1Applicable;
        [DataMember]
        public bool SubDetailAttribute2Applicable;
        [DataMember]
        public bool SubDetailAttribute3Applicable;
        [DataMember]
        public bool SubDetailAttribute4Applicable;
        [DataMember]
        public bool SubDetailAttribute5Applicable;
        [DataMember]
        public bool SubDetailAttribute6Applicable;
        [DataMember]
        public bool SubDetailAttribute7Applicable;
        [DataMember]
        public bool SubDetailAttribute8Applicable;
        [DataMember]
        public bool SubDetailAttribute9Applicable;
        [DataMember]
        public bool SubDetailAttribute10Applicable;
        /// <summary>
        /// Only five multi-detail attribute flags exist, against ten for sub-detail.
        /// </summary>
        [DataMember]
        public bool MultiDetailAttribute1Applicable;
        [DataMember]
        public bool MultiDetailAttribute2Applicable;
        [DataMember]
        public bool MultiDetailAttribute3Applicable;
        [DataMember]
        public bool MultiDetailAttribute4Applicable;
        [DataMember]
        public bool MultiDetailAttribute5Applicable;
    }
}
