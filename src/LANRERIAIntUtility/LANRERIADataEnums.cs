using System;

namespace LANRERIAIntUtility
{
    // Kinds the data service's documents store as numbers (read back with a cast from the stored value).

    /// <summary>What a trading promotion rewards: the quantity, SKU count, volume or credit the party reaches.</summary>
    public enum LANRERIAPromotionType { QuantityWise = 0, SKUWise = 1, VolumeWise = 2, CreditWise = 3 }

    /// <summary>Which amount of a sale a trading promotion counts.</summary>
    public enum LANRERIAPromotionAmountType { SalesAmount = 0, TaxableAmount = 1, MarginAmount = 2 }

    /// <summary>Whom a promotion is for.</summary>
    public enum LANRERIAPromotionFor { Customer = 0 }

    /// <summary>Which quantity of a sale a trading promotion counts.</summary>
    public enum LANRERIAPromotionQuantityType { StockQty = 0, PackQty = 1, GPQty = 2 }

    /// <summary>Which bill component a promotion's incentive reduces.</summary>
    public enum LANRERIAPromotionReduceBillComponent { Discount1 = 0, Discount2 = 12 }

    /// <summary>
    /// Test (TRC) state of a mobile-phone unit in production: no failure (a pass) or failed and waiting for a TRC action.
    /// The checks name each state two ways (NONE/TRCPass, FAIL/TRCFail) for the one stored value.
    /// </summary>
    public enum LANRERIAMobTRCStatus { NONE = 0, TRCPass = NONE, FAIL = 1, TRCFail = FAIL }

    /// <summary>Kind of unique number an item unit carries.</summary>
    public enum LANRERIAUniqueNumberType { SerialNo = 0 }

    /// <summary>How material issued to work in progress is counted on a mobile execution order.</summary>
    public enum LANRERIAMobileIssueMode { RequirementMode = 0, IssuedQtyMode = 1 }

    /// <summary>How a gift or loyalty card's validity start or end is given.</summary>
    public enum CardValidityType { None = 0 }

    /// <summary>State of a fixed asset.</summary>
    public enum LANRERIAAssetStatus { None = 0, Assigned = 1 }

    /// <summary>What a bank guarantee is given against.</summary>
    public enum LANRERIABankGuaranteeAgainst { None = 0 }

    /// <summary>What a cash discount slab is worked out on.</summary>
    public enum LANRERIACashDiscountOn { None = 0 }

    /// <summary>Result of a production quality check.</summary>
    public enum LANRERIACheckingStatus { None = 0, PASS = 1 }

    /// <summary>Kind of marine insurance policy.</summary>
    public enum LANRERIAMarineInsuranceType { None = 0 }

    /// <summary>Status of an EPCG licence.</summary>
    public enum FCAEPGCLicStatus { None = 0 }

    /// <summary>Kind of EPCG licence.</summary>
    public enum FCAEPGCLicType { None = 0 }

    /// <summary>Sale status of an export licence.</summary>
    public enum FCAExportLicenseSalesStatus { None = 0 }

    /// <summary>Status of a ROSCTL licence.</summary>
    public enum FCAROSCTLLicStatus { None = 0 }

    /// <summary>Whether a POS payment receipt pays out or receives.</summary>
    public enum FCAPOSPaymentType { Receipt = 0, Payment = 1 }

    /// <summary>Kind of retail customer.</summary>
    public enum LANRERIAWebRetailerCustomerType { None = 0, RETAILER = 1 }
}
