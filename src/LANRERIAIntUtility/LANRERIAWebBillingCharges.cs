/*
 * Keeps each bill-wise charge of a document or line as an amount field and, where it has one, a
 * percentage field. GetAmount, SetAmount, GetPercentage and SetPercentage map LANRERIAMiscCharges
 * values onto those fields. CalculateTaxable must run first: it refreshes the percentage-based
 * charges from the sale value, folds each setup charge into the taxable value with its add or
 * deduct sign, and sets the tax. CalculateBillAmount then reads Taxable and TaxAmount to add TCS,
 * form the net bill and apply round-off. Both methods write fields in place, so the object holds
 * the results of the last run.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The bill-wise charges of a document or a document line: taxable value, tax, discounts, the ten
    /// misc charges, TCS, retentions and the bill amount, each readable and settable by its charge.
    /// </summary>
    [DataContract]
    public partial class LANRERIAWebBillingCharges
    {
        /// <summary>
        /// Written by CalculateTaxable as the two-place rounded taxable total; AssessibleValue is
        /// set to the same number in that step.
        /// </summary>
        [DataMember]
        public double Taxable;
        [DataMember]
        public IDName TaxCode = new IDName();
        [DataMember]
        public double TaxAmount;
        /// <summary>
        /// A percentage, not a fraction: 18 means 18%, giving TaxAmount = Taxable * 18 / 100.
        /// GetPercentage returns this field for both TaxAmount and TotalTax.
        /// </summary>
        [DataMember]
        public double TaxRate;
        [DataMember]
        public double Discount1Value;
        [DataMember]
        public double Discount2Value;
        [DataMember]
        public double Misc1Value;
        [DataMember]
        public double Misc2Value;
        [DataMember]
        public double Misc3Value;
        [DataMember]
        public double Misc4Value;
        [DataMember]
        public double Misc5Value;
        [DataMember]
        public double Misc6Value;
        [DataMember]
        public double Misc7Value;
        [DataMember]
        public double Misc8Value;
        [DataMember]
        public double Misc9Value;
        [DataMember]
        public double Misc10Value;
        /// <summary>
        /// Recomputed by CalculateBillAmount only when TCS is requested and TCSPercentage is
        /// non-zero; otherwise its earlier value stays and still goes into BillNetAmount.
        /// </summary>
        [DataMember]
        public double TCSValue;
        [DataMember]
        public double AssessibleValue;
        [DataMember]
        public double Discount1Percent;
        [DataMember]
        public double Discount2Percent;
        [DataMember]
        public double Misc1Percent;
        [DataMember]
        public double Misc2Percent;
        [DataMember]
        public double Misc3Percent;
        [DataMember]
        public double Misc4Percent;
        [DataMember]
        public double Misc5Percent;
        [DataMember]
        public double Misc6Percent;
        [DataMember]
        public double Misc7Percent;
        [DataMember]
        public double Misc8Percent;
        [DataMember]
        public double Misc9Percent;
        [DataMember]
        public double Misc10Percent;
        [DataMember]
        public double TCSPercentage;
        [DataMember]
        public double ClaimedAmount;
        [DataMember]
        public double ClaimedPercentage;
        [DataMember]
        public double AdvanceAmount;
        [DataMember]
        public double AdvancePercentage;
        [DataMember]
        public double Retention1Amount;
        [DataMember]
        public double Retention1Per;
        [DataMember]
        public double Retention2Amount;
        /// <summary>
        /// Signed difference BillAmount minus BillNetAmount, negative when the net bill was rounded
        /// down.
        /// </summary>
        [DataMember]
        public double RoundOffValue;
        [DataMember]
        public double Retention2Per;
        [DataMember]
        public double PromDiscount1;
        [DataMember]
        public double PromDiscount1Percent;
        [DataMember]
        public double CardDiscount;
        [DataMember]
        public double CardDiscountPercentage;
        [DataMember]
        public double RetentionOther;
        [DataMember]
        public double RetentionOtherPer;
        [DataMember]
        public double CGSTRate;
        [DataMember]
        public double CGSTAmount;
        [DataMember]
        public double SGSTRate;
        [DataMember]
        public double SGSTAmount;
        [DataMember]
        public double IGSTRate;
        [DataMember]
        public double IGSTAmount;
        [DataMember]
        public double CessRate;
        [DataMember]
        public double CessValue;
        /// <summary>
        /// Set by CalculateTaxable to the line amount before any charge; percentage charges are
        /// worked out on this figure, not on the running taxable value.
        /// </summary>
        [DataMember]
        public double SaleValue;
        /// <summary>
        /// Taxable plus tax plus TCS, rounded to two places, before any round-off.
        /// </summary>
        [DataMember]
        public double BillNetAmount;
        [DataMember]
        public double BillAmount;

        /// <summary>The amount of one charge (0 for a charge the bill does not carry).</summary>
        public double GetAmount(LANRERIAMiscCharges Charge)
        {
            // Discount1, DiscountAmount1 and Discount all read Discount1Value, and TaxAmount and
            // TotalTax both read TaxAmount, so each group is one charge under several names. Any
            // charge without a case reads as 0.
            switch (Charge)
            {
                case LANRERIAMiscCharges.Discount1: return Discount1Value;
                case LANRERIAMiscCharges.DiscountAmount1: return Discount1Value;
                case LANRERIAMiscCharges.Discount: return Discount1Value;
                case LANRERIAMiscCharges.Discount2: return Discount2Value;
                case LANRERIAMiscCharges.TCS: return TCSValue;
                case LANRERIAMiscCharges.ClaimedAmount: return ClaimedAmount;
                case LANRERIAMiscCharges.RetentionOther: return RetentionOther;
                case LANRERIAMiscCharges.TaxAmount: return TaxAmount;
                case LANRERIAMiscCharges.TotalTax: return TaxAmount;
                case LANRERIAMiscCharges.TaxableAmount: return Taxable;
                case LANRERIAMiscCharges.BillAmount: return BillAmount;
                case LANRERIAMiscCharges.RoundOff: return RoundOffValue;
                case LANRERIAMiscCharges.Misc1: return Misc1Value;
                case LANRERIAMiscCharges.Misc2: return Misc2Value;
                case LANRERIAMiscCharges.Misc3: return Misc3Value;
                case LANRERIAMiscCharges.Misc4: return Misc4Value;
                case LANRERIAMiscCharges.Misc5: return Misc5Value;
                case LANRERIAMiscCharges.Misc6: return Misc6Value;
                case LANRERIAMiscCharges.Misc7: return Misc7Value;
                case LANRERIAMiscCharges.Misc8: return Misc8Value;
                case LANRERIAMiscCharges.Misc9: return Misc9Value;
                case LANRERIAMiscCharges.Misc10: return Misc10Value;
                default: return 0;
            }
        }

        /// <summary>
        /// Writes the field that GetAmount reads for the same charge, sharing fields the same way
        /// for the aliased charges. A charge with no case is ignored without error, so GetAmount
        /// keeps returning 0 for it.
        /// </summary>
        public void SetAmount(LANRERIAMiscCharges Charge, double Value)
        {
            switch (Charge)
            {
                case LANRERIAMiscCharges.Discount1: Discount1Value = Value; break;
                case LANRERIAMiscCharges.DiscountAmount1: Discount1Value = Value; break;
                case LANRERIAMiscCharges.Discount: Discount1Value = Value; break;
                case LANRERIAMiscCharges.Discount2: Discount2Value = Value; break;
                case LANRERIAMiscCharges.TCS: TCSValue = Value; break;
                case LANRERIAMiscCharges.ClaimedAmount: ClaimedAmount = Value; break;
                case LANRERIAMiscCharges.RetentionOther: RetentionOther = Value; break;
                case LANRERIAMiscCharges.TaxAmount: TaxAmount = Value; break;
                case LANRERIAMiscCharges.TotalTax: TaxAmount = Value; break;
                case LANRERIAMiscCharges.TaxableAmount: Taxable = Value; break;
                case LANRERIAMiscCharges.BillAmount: BillAmount = Value; break;
                case LANRERIAMiscCharges.RoundOff: RoundOffValue = Value; break;
                case LANRERIAMiscCharges.Misc1: Misc1Value = Value; break;
                case LANRERIAMiscCharges.Misc2: Misc2Value = Value; break;
                case LANRERIAMiscCharges.Misc3: Misc3Value = Value; break;
                case LANRERIAMiscCharges.Misc4: Misc4Value = Value; break;
                case LANRERIAMiscCharges.Misc5: Misc5Value = Value; break;
                case LANRERIAMiscCharges.Misc6: Misc6Value = Value; break;
                case LANRERIAMiscCharges.Misc7: Misc7Value = Value; break;
                case LANRERIAMiscCharges.Misc8: Misc8Value = Value; break;
                case LANRERIAMiscCharges.Misc9: Misc9Value = Value; break;
                case LANRERIAMiscCharges.Misc10: Misc10Value = Value; break;
            }
        }

        /// <summary>The percentage of one charge (0 for a charge without one).</summary>
        public double GetPercentage(LANRERIAMiscCharges Charge)
        {
            // TaxAmount and TotalTax return TaxRate; TaxableAmount, BillAmount and RoundOff have
            // no percentage and fall through to 0, as does any other charge without a case.
            switch (Charge)
            {
                case LANRERIAMiscCharges.Discount1: return Discount1Percent;
                case LANRERIAMiscCharges.DiscountAmount1: return Discount1Percent;
                case LANRERIAMiscCharges.Discount: return Discount1Percent;
                case LANRERIAMiscCharges.Discount2: return Discount2Percent;
                case LANRERIAMiscCharges.TCS: return TCSPercentage;
                case LANRERIAMiscCharges.ClaimedAmount: return ClaimedPercentage;
                case LANRERIAMiscCharges.RetentionOther: return RetentionOtherPer;
                case LANRERIAMiscCharges.TaxAmount: return TaxRate;
                case LANRERIAMiscCharges.TotalTax: return TaxRate;
                case LANRERIAMiscCharges.Misc1: return Misc1Percent;
                case LANRERIAMiscCharges.Misc2: return Misc2Percent;
                case LANRERIAMiscCharges.Misc3: return Misc3Percent;
                case LANRERIAMiscCharges.Misc4: return Misc4Percent;
                case LANRERIAMiscCharges.Misc5: return Misc5Percent;
                case LANRERIAMiscCharges.Misc6: return Misc6Percent;
                case LANRERIAMiscCharges.Misc7: return Misc7Percent;
                case LANRERIAMiscCharges.Misc8: return Misc8Percent;
                case LANRERIAMiscCharges.Misc9: return Misc9Percent;
                case LANRERIAMiscCharges.Misc10: return Misc10Percent;
                default: return 0;
            }
        }

        /// <summary>
        /// Writes the same field that GetPercentage reads for each charge, and ignores charges that
        /// have no percentage field.
        /// </summary>
        public void SetPercentage(LANRERIAMiscCharges Charge, double Value)
        {
            switch (Charge)
            {
                case LANRERIAMiscCharges.Discount1: Discount1Percent = Value; break;
                case LANRERIAMiscCharges.DiscountAmount1: Discount1Percent = Value; break;
                case LANRERIAMiscCharges.Discount: Discount1Percent = Value; break;
                case LANRERIAMiscCharges.Discount2: Discount2Percent = Value; break;
                case LANRERIAMiscCharges.TCS: TCSPercentage = Value; break;
                case LANRERIAMiscCharges.ClaimedAmount: ClaimedPercentage = Value; break;
                case LANRERIAMiscCharges.RetentionOther: RetentionOtherPer = Value; break;
                case LANRERIAMiscCharges.TaxAmount: TaxRate = Value; break;
                case LANRERIAMiscCharges.TotalTax: TaxRate = Value; break;
                case LANRERIAMiscCharges.Misc1: Misc1Percent = Value; break;
                case LANRERIAMiscCharges.Misc2: Misc2Percent = Value; break;
                case LANRERIAMiscCharges.Misc3: Misc3Percent = Value; break;
                case LANRERIAMiscCharges.Misc4: Misc4Percent = Value; break;
                case LANRERIAMiscCharges.Misc5: Misc5Percent = Value; break;
                case LANRERIAMiscCharges.Misc6: Misc6Percent = Value; break;
                case LANRERIAMiscCharges.Misc7: Misc7Percent = Value; break;
                case LANRERIAMiscCharges.Misc8: Misc8Percent = Value; break;
                case LANRERIAMiscCharges.Misc9: Misc9Percent = Value; break;
                case LANRERIAMiscCharges.Misc10: Misc10Percent = Value; break;
            }
        }
        // Charges that are results of the calculation, not inputs to the taxable value.
        private static bool IsTotalCharge(LANRERIAMiscCharges Charge)
        {
            // TCS belongs in this set because CalculateBillAmount works it out on taxable plus
            // tax; counting it here would put it inside the base it is computed from.
            return Charge == LANRERIAMiscCharges.TaxableAmount || Charge == LANRERIAMiscCharges.TaxAmount || Charge == LANRERIAMiscCharges.TotalTax
                || Charge == LANRERIAMiscCharges.BillAmount || Charge == LANRERIAMiscCharges.RoundOff || Charge == LANRERIAMiscCharges.TCS;
        }

        /// <summary>
        /// The line's taxable value: its amount (the sale value), with each charge of the bill setup that
        /// carries a percentage worked out on the sale value, the additions added and the deductions taken
        /// off; then the tax at the tax rate.
        /// </summary>
        public void CalculateTaxable(Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> BillingSetup, LANRERIAMenuMaster VType, InvoiceType InvoiceType,
            double ConvRate, double DocQty, double PackQty, double GPackQty, double Amount, double MRP, double AdditionalTaxable,
            LANRERIAYesNo PaymentTermsBasedPartialInvoicing, LANRERIAYesNo TaxCodeOverrideApplicable)
        {
            // The amount is kept as SaleValue before any charge so each percentage below is worked
            // on it alone. For example, with Amount 1000 a 10% Discount1 is 100, whatever other
            // charges are applied.
            SaleValue = Amount;
            // AdditionalTaxable goes straight into the base and is never multiplied by a charge
            // percentage.
            double taxable = Amount + AdditionalTaxable;
            // With a null setup no charge is applied, so Taxable is just Amount plus
            // AdditionalTaxable.
            if (BillingSetup != null)
            {
                foreach (FCANBillingSetupRow row in BillingSetup.Values)
                {
                    // Skips null rows, the result charges listed by IsTotalCharge, and rows marked
                    // InclusiveInRate, none of which change the base.
                    if (row == null || IsTotalCharge(row.ComponentIndex) || row.InclusiveInRate) continue;
                    double percentage = GetPercentage(row.ComponentIndex);
                    // Only a non-zero percentage overwrites the stored amount; 10% of 1000 gives
                    // 100.00. With percentage 0 the charge keeps whatever amount was set before,
                    // so an amount entered directly still counts below.
                    if (percentage != 0) SetAmount(row.ComponentIndex, Math.Round(SaleValue * percentage / 100, 2));
                    // Adds or subtracts the charge's current amount by its setup sign. For
                    // example, Amount 1000 with Discount1 at 10% as a deduction and Misc1 fixed at
                    // 50 as an addition gives 1000 - 100 + 50 = 950.
                    taxable += ChargeSign(row) * GetAmount(row.ComponentIndex);
                }
            }
            // Rounded to two places only after all charges are summed.
            Taxable = Math.Round(taxable, 2);
            AssessibleValue = Taxable;
            // Tax is worked on the rounded Taxable, so 950 at TaxRate 18 gives 171.00;
            // CalculateBillAmount depends on this value being set first.
            TaxAmount = Math.Round(Taxable * TaxRate / 100, 2);
        }

        /// <summary>
        /// The bill amount: taxable value, tax and TCS (at its percentage of the taxable value with tax);
        /// at document level the bill is rounded as the document setup says (whole amounts unless the
        /// option is None) and the difference kept as the round-off.
        /// </summary>
        public void CalculateBillAmount(Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> BillingSetup, LANRERIAMenuMaster VType, InvoiceType InvoiceType,
            LANRERIASalePurchaseType SalePurchaseType, int GSTType, LANRERIATaxMappingBasedOn TaxMappingBasedOn, double ConvRate, bool CalculateTCS,
            LANRERIARoundOffOption RoundOffOption, LANRERIAYesNo PaymentTermsBasedPartialInvoicing, DateTime GSTEffectiveFrom, bool DocumentLevel)
        {
            // The TCS base is taxable plus tax. With Taxable 950, TaxAmount 171 and TCSPercentage
            // 0.1, TCSValue = 1121 * 0.1 / 100 = 1.121, stored as 1.12.
            if (CalculateTCS && TCSPercentage != 0)
            {
                TCSValue = Math.Round((Taxable + TaxAmount) * TCSPercentage / 100, 2);
            }
            // Continuing the example: 950 + 171 + 1.12 = 1122.12.
            BillNetAmount = Math.Round(Taxable + TaxAmount + TCSValue, 2);
            if (DocumentLevel)
            {
                // Any option other than None rounds to a whole amount with halves going away from
                // zero, so 1122.12 becomes 1122 and 1122.50 becomes 1123.
                BillAmount = RoundOffOption == LANRERIARoundOffOption.None ? BillNetAmount : Math.Round(BillNetAmount, 0, MidpointRounding.AwayFromZero);
                // The round-off is the signed gap, 1122 - 1122.12 = -0.12, rounded to two places
                // to drop floating-point noise.
                RoundOffValue = Math.Round(BillAmount - BillNetAmount, 2);
            }
            else
            {
                // Below document level the bill is left unrounded and any earlier round-off is
                // cleared to 0.
                BillAmount = BillNetAmount;
                RoundOffValue = 0;
            }
        }

        /// <summary>
        /// Both Deduction and Deduct count as subtracting; every other AddDeduct value adds.
        /// </summary>
        private static int ChargeSign(FCANBillingSetupRow Row)
        {
            return (Row.AddDeduct == LANRERIABillSetupAddDeduct.Deduction || Row.AddDeduct == LANRERIABillSetupAddDeduct.Deduct) ? -1 : 1;
        }
    }
}
