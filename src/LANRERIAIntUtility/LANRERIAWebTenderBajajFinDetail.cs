/*
 * Records one financed sale on a tender: the DO number, OTP and deal id, the customer, the make
 * and model, the scheme and tenure, and the loan figures. Those figures include down payment,
 * subvention, margin money, processing fees, and card limits and charges.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebTenderBajajFinDetail
    {
        [DataMember]
        public string DO_Number = string.Empty;
        [DataMember]
        public string OTP = string.Empty;
        [DataMember]
        public string DealID = string.Empty;
        [DataMember]
        public string CustomerName = string.Empty;
        [DataMember]
        public double Approved_Amount;
        [DataMember]
        public string SchemeId = string.Empty;
        [DataMember]
        public string MAKE = string.Empty;
        [DataMember]
        public string AssetModel = string.Empty;
        /// <summary>
        /// Tenure is held as a string while every money figure is a double, so it must be parsed
        /// before any arithmetic.
        /// </summary>
        [DataMember]
        public string Tenure = string.Empty;
        [DataMember]
        public double LoanAmount;
        [DataMember]
        public double AdvanceEMI;
        [DataMember]
        public string Preferred_Card_Acceptance = string.Empty;
        [DataMember]
        public double Preferred_Card_Limit;
        [DataMember]
        public double Preferred_Card_Charges;
        [DataMember]
        public string EMI_Card_Acceptance = string.Empty;
        [DataMember]
        public double EMI_Card_Limit;
        [DataMember]
        public double Invoice_Amount;
        [DataMember]
        public string Email_Id = string.Empty;
        [DataMember]
        public string Customer_Phone_No = string.Empty;
        [DataMember]
        public double Customer_Down_Payment;
        [DataMember]
        public double Subvention;
        [DataMember]
        public double MFRSubvention;
        [DataMember]
        public double Margin_Money;
        /// <summary>
        /// Gross_Loan_Amount and Net_Loan_Amount are stored as given; this class computes no link
        /// between them, the fees and the down payment.
        /// </summary>
        [DataMember]
        public double Gross_Loan_Amount;
        [DataMember]
        public double Net_Loan_Amount;
        [DataMember]
        public double Processing_Fees;
        [DataMember]
        public double CoBrand_Card_Charges;
        [DataMember]
        public double Price_Of_Product;
        [DataMember]
        public string SerialNo = string.Empty;
    }
}
