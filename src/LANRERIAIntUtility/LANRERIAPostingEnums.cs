using System;

namespace LANRERIAIntUtility
{
    /// <summary>Whether a numbering part (prefix, suffix) is built automatically or typed.</summary>
    public enum LANRERIAAutoManual
    {
        Manual = 0,
        Auto = 1
    }

    /// <summary>When a document number series starts again at its first number.</summary>
    public enum LANRERIAReinitializationType
    {
        Never = 0,
        Daily = 1,
        Monthly = 2,
        Yearly = 3
    }

    /// <summary>Mode of the business partner sales order screen (decides a letter of the prefix).</summary>
    public enum SOType
    {
        Order = 0,
        Estimate = 1
    }

    /// <summary>Mode of the material purchase request screen (decides a letter of the prefix).</summary>
    public enum POType
    {
        Purchase = 0,
        Indent_Purchase = 1,
        PR = 2
    }

    /// <summary>Whether rates of a document include tax.</summary>
    public enum LANRERIATaxInclusiveExclusive
    {
        None = 0,
        Exclusive = 1,
        Inclusive = 2,
        BOTH = 3
    }

    /// <summary>Kind of a stock posting row (EtStockTransFile.PostingType): a normal document row, or a positive (opening) quantity.</summary>
    public enum LANRERIAStockPostingType
    {
        Normal = 0,
        POSITIVE = 1
    }

    /// <summary>Kind of a financial posting row (FinPostingInfo.RowType).</summary>
    public enum FinGridRowType
    {
        NONE = 0,
        DETAILS = 1
    }

    /// <summary>Tax heads a GST adjustment voucher posts.</summary>
    public enum GSTAdjustmentRowType
    {
        INTEGRATED = 0,
        CENTRAL = 1,
        STATE = 2,
        CESS = 3,
        CASH = 4
    }

    /// <summary>Direction of a query parameter.</summary>
    public enum ParamDirectionML
    {
        Input = 0,
        Output = 1
    }

    /// <summary>Kind of a promotion campaign.</summary>
    public enum LANRERIACampaignType
    {
        Normal = 0,
        MarkDown = 1
    }

    /// <summary>How a campaign stands with the others: an exclusive one stops the rest.</summary>
    public enum LANRERIAPromotionPriority
    {
        Normal = 0,
        Exclusive = 1
    }

    /// <summary>What a promotion gives: an item, a quantity, an amount, a discount or points.</summary>
    public enum LANRERIAFreeBeeType
    {
        Item = 0,
        Qty = 1,
        Amount = 2,
        Discount = 3,
        Point = 4
    }
}
