using System;
using System.Collections.Generic;
using System.Data;

namespace LANRERIAIntUtility
{
    /// <summary>A POS bill FWPOSPromotion.ApplyPromotion runs the active campaigns on.</summary>
    public class LANRERIAPromotion_InputInfo
    {
        public LANRERIAMenuMaster VType { get; set; }
        public string VoucherID { get; set; }
        public string VoucherDate { get; set; }
        public string BranchID { get; set; }
        public string BrandID { get; set; }
        public string LoyalityCardTypeID { get; set; }
        public string PromoCode { get; set; }
        public List<LANRERIAWebDocItemDetail> ItemDetail { get; set; }

        public LANRERIAPromotion_InputInfo()
        {
            ItemDetail = new List<LANRERIAWebDocItemDetail>();
        }
    }

    /// <summary>The bill lines after the promotions ran, and the freebies they gave.</summary>
    public class LANRERIAPromotion_OutpuInfo
    {
        public List<LANRERIAWebDocItemDetail> ItemDetail { get; set; }
        public List<FreeBeeInfo> FreeBeeDetail { get; set; }
    }

    /// <summary>
    /// A freebie a promotion gives: an item and quantity, a discount (percent and value), or
    /// points; the item it was given for, the campaign and promotion, and for coupons the days
    /// it is valid from and up to and the gap between uses.
    /// </summary>
    public class FreeBeeInfo
    {
        public IDName Item { get; set; }
        public double Qty { get; set; }
        public double DiscountPercent { get; set; }
        public double DiscountValue { get; set; }
        public LANRERIAFreeBeeType FreeBeeType { get; set; }
        public string ForItemID { get; set; }
        public string CampaignID { get; set; }
        public string PromotionID { get; set; }
        public int ValidFromDays { get; set; }
        public int ValidUptoDays { get; set; }
        public int GapDays { get; set; }

        public FreeBeeInfo()
        {
            Item = new IDName();
        }

        public FreeBeeInfo(string ItemID, double Qty, double DiscountPercent, double DiscountValue, LANRERIAFreeBeeType FreeBeeType, string ForItemID, string CampaignID, string PromotionID, int ValidFromDays, int ValidUptoDays, int GapDays)
        {
            this.Item = new IDName(ItemID, "");
            this.Qty = Qty;
            this.DiscountPercent = DiscountPercent;
            this.DiscountValue = DiscountValue;
            this.FreeBeeType = FreeBeeType;
            this.ForItemID = ForItemID;
            this.CampaignID = CampaignID;
            this.PromotionID = PromotionID;
            this.ValidFromDays = ValidFromDays;
            this.ValidUptoDays = ValidUptoDays;
            this.GapDays = GapDays;
        }
    }

    /// <summary>A promotion applied to a bill line (LANRERIAWebDocItemDetail.POSInfo.PromotionApplied).</summary>
    public class clsPromotionInfo
    {
        public Guid CampaignID { get; set; }
        public Guid PromotionID { get; set; }
        public int PromotedDiscounted { get; set; }
    }

    /// <summary>An active POS campaign and its promotions.</summary>
    public class clsCampaign
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public LANRERIAPromotionPriority Priority { get; set; }
        public LANRERIACampaignType CampaignType { get; set; }
        public bool RunOnMarkDown { get; set; }
        public List<clsPromotion> Promotions { get; set; }
    }

    /// <summary>A promotion of a campaign: the item (set) promoted, the condition, the offer and its tiers.</summary>
    public class clsPromotion
    {
        public Guid CampaignID { get; set; }
        public Guid PromotionID { get; set; }
        public Guid PromotedItemID { get; set; }
        public Guid DiscountedItemID { get; set; }
        public LANRERIAPromoCondition Condition { get; set; }
        public LANRERIAPromoOffer Offer { get; set; }
        public List<clsPromotionDetail> PromotionDetails { get; set; }
        public DataSet dsItemWiseFreeItem { get; set; }
    }

    /// <summary>A tier of a promotion: up to which value it applies, what it offers, and coupon validity.</summary>
    public class clsPromotionDetail
    {
        public double UptoValue { get; set; }
        public double OfferValue { get; set; }
        public Guid FreeItemID { get; set; }
        public int ValidFromDays { get; set; }
        public int ValidUptoDays { get; set; }
        public int GapDays { get; set; }
        public int Nos { get; set; }
    }
}
