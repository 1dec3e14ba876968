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
        [DataMember]
        public string BankAcNo = string.Empty;
        [DataMember]
        public string BankName = string.Empty;
        [DataMember]
        public IDName Branch = new IDName();
        [DataMember]
        public string RTGSCode = string.Empty;
        [DataMember]
        public string SwiftCode = string.Empty;
        [DataMember]
        public double CashDiscount;
        [DataMember]
        public string DailySalesLimit = string.Empty;
        [DataMember]
        public string PriceCategory = string.Empty;
        [DataMember]
        public string DiscountCategory = string.Empty;
        [DataMember]
        public string PriceCategoryBasedOn = string.Empty;
        [DataMember]
        public string DiscountCategoryBasedOn = string.Empty;
        [DataMember]
        public string AllowSalesReturn = string.Empty;
        [DataMember]
        public string SkipBillToBillOS = string.Empty;
        [DataMember]
        public string CommissionTemplate = string.Empty;
        [DataMember]
        public double CommissionRate;
        [DataMember]
        public string CommissionType = string.Empty;
        [DataMember]
        public string RatePolicy = string.Empty;
        [DataMember]
        public string CDOnPayment = string.Empty;
        [DataMember]
        public string BankGuaranteeApplicable = string.Empty;
        [DataMember]
        public string Bank = string.Empty;
        [DataMember]
        public string PartyBank = string.Empty;
        [DataMember]
        public double GuaranteeAmount;
        [DataMember]
        public string ExpiryDate = string.Empty;
        [DataMember]
        public string CreditLimit = string.Empty;
        [DataMember]
        public string CreditDaysBasedOn = string.Empty;
        [DataMember]
        public string MaxCredit = string.Empty;
        [DataMember]
        public string CreditDays = string.Empty;
        [DataMember]
        public string GracePeriod = string.Empty;
        [DataMember]
        public string Interest = string.Empty;
        [DataMember]
        public string CreditLimitBasedOn = string.Empty;
    }
}
