/*
 * Holds a party's commercial terms for data-contract serialization: bank details, price, discount
 * and cash-discount categories with what each is based on, commission and rate policy, bank
 * guarantee, and credit limits, days, grace period and interest. It has no behaviour, and every
 * member is a public [DataMember] field. Strings start empty and IDName members start as new
 * instances, so a newly constructed object has no null references. DataContractSerializer does not
 * run field initializers, so when it reads data that lacks a member, that member stays null or
 * zero rather than taking these defaults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIACommercial
    {
        /// <summary>
        /// Each field is serialized under its own name, so renaming a field means stored or
        /// exchanged data under the old name no longer fills it.
        /// </summary>
        [DataMember]
        public string BankAcNo = string.Empty;
        [DataMember]
        public string BankName = string.Empty;
        [DataMember]
        public string Branch = string.Empty;
        [DataMember]
        public string RTGSCode = string.Empty;
        [DataMember]
        public string SwiftCode = string.Empty;
        [DataMember]
        public IDName CashDiscount = new IDName();
        [DataMember]
        public bool DailySalesLimit;
        [DataMember]
        public IDName PriceCategory = new IDName();
        [DataMember]
        public IDName DiscountCategory = new IDName();
        /// <summary>
        /// PriceCategoryBasedOn and DiscountCategoryBasedOn share one enum type but are set
        /// independently of each other.
        /// </summary>
        [DataMember]
        public LANRERIAPrice_DiscountCategoryBasedOn PriceCategoryBasedOn;
        [DataMember]
        public LANRERIAPrice_DiscountCategoryBasedOn DiscountCategoryBasedOn;
        [DataMember]
        public bool AllowSalesReturn;
        [DataMember]
        public bool SkipBillToBillOS;
        [DataMember]
        public IDName CommissionTemplate = new IDName();
        /// <summary>
        /// The numeric and enum fields start at zero; for an enum that is whichever member has
        /// value zero, or an unnamed value if none has.
        /// </summary>
        [DataMember]
        public double CommissionRate;
        [DataMember]
        public LANRERIACommissionType CommissionType;
        [DataMember]
        public LANRERIARatePolicy RatePolicy;
        [DataMember]
        public bool CDOnPayment;
        [DataMember]
        public bool BankGuaranteeApplicable;
        [DataMember]
        public IDName Bank = new IDName();
        [DataMember]
        public IDName PartyBank = new IDName();
        [DataMember]
        public double GuaranteeAmount;
        /// <summary>
        /// Kept as text; this class does no date parsing or validation.
        /// </summary>
        [DataMember]
        public string ExpiryDate = string.Empty;
        [DataMember]
        public double CreditLimit;
        [DataMember]
        public LANRERIACreditDaysBasedOn CreditDaysBasedOn;
        [DataMember]
        public double MaxCredit;
        [DataMember]
        public int CreditDays;
        [DataMember]
        public int GracePeriod;
        [DataMember]
        public double Interest;
        [DataMember]
        public LANRERIACreditLimitBasedOn CreditLimitBasedOn;
    }
}
