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
        [DataMember]
        public string AdditionalPerAllowed = string.Empty;
        [DataMember]
        public string BillOfMaterialOption = string.Empty;
        [DataMember]
        public string GenerateUniqueSerialNo = string.Empty;
        [DataMember]
        public string SkipStockChecking = string.Empty;
        [DataMember]
        public double AllowChangeInRate;
        [DataMember]
        public string RateInclusiveOfTax = string.Empty;
        [DataMember]
        public string GrossTareApplicable = string.Empty;
        [DataMember]
        public string BatchApplicable = string.Empty;
        [DataMember]
        public double BatchwiseRate;
        [DataMember]
        public string IsNonInventory = string.Empty;
        [DataMember]
        public IDName IsCompositeItem = new IDName();
        [DataMember]
        public string RequiredENCode = string.Empty;
        [DataMember]
        public string ENCode = string.Empty;
        [DataMember]
        public string CostSheetID = string.Empty;
        [DataMember]
        public string Category = string.Empty;
        [DataMember]
        public string ServiceType = string.Empty;
        [DataMember]
        public double AllowZeroRate;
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
        [DataMember]
        public string RateFactor = string.Empty;
        [DataMember]
        public string ProcurementType = string.Empty;
        [DataMember]
        public string ValuationMethod = string.Empty;
        [DataMember]
        public string DefaultLeadTime = string.Empty;
        [DataMember]
        public string OrderMultiple = string.Empty;
        [DataMember]
        public double MinRate;
        [DataMember]
        public double MaxRate;
        [DataMember]
        public string HSNCode = string.Empty;
        [DataMember]
        public string SalesReturnDays = string.Empty;
        [DataMember]
        public string Brand = string.Empty;
        [DataMember]
        public string SubItemApplicable = string.Empty;
        [DataMember]
        public string QuantityInput = string.Empty;
        [DataMember]
        public string ItemType = string.Empty;
        [DataMember]
        public string ReverseInputNotApplicable = string.Empty;
        [DataMember]
        public string UPCApplicable = string.Empty;
        [DataMember]
        public string PackVsStock = string.Empty;
        [DataMember]
        public string GPackVsPack = string.Empty;
        [DataMember]
        public string MultiDetLength = string.Empty;
        [DataMember]
        public string QualtityParameterTemplate = string.Empty;
        [DataMember]
        public string UnderDivisionIDs = string.Empty;
        [DataMember]
        public string SubDetailAttribute1Applicable = string.Empty;
        [DataMember]
        public string SubDetailAttribute2Applicable = string.Empty;
        [DataMember]
        public string SubDetailAttribute3Applicable = string.Empty;
        [DataMember]
        public string SubDetailAttribute4Applicable = string.Empty;
        [DataMember]
        public string SubDetailAttribute5Applicable = string.Empty;
        [DataMember]
        public string SubDetailAttribute6Applicable = string.Empty;
        [DataMember]
        public string SubDetailAttribute7Applicable = string.Empty;
        [DataMember]
        public string SubDetailAttribute8Applicable = string.Empty;
        [DataMember]
        public string SubDetailAttribute9Applicable = string.Empty;
        [DataMember]
        public string SubDetailAttribute10Applicable = string.Empty;
        [DataMember]
        public string MultiDetailAttribute1Applicable = string.Empty;
        [DataMember]
        public string MultiDetailAttribute2Applicable = string.Empty;
        [DataMember]
        public string MultiDetailAttribute3Applicable = string.Empty;
        [DataMember]
        public string MultiDetailAttribute4Applicable = string.Empty;
        [DataMember]
        public string MultiDetailAttribute5Applicable = string.Empty;
    }
}
