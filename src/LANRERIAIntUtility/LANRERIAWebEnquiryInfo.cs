using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A sales enquiry (lead): the prospect, where the lead came from, who owns it, how to reach the prospect, and
    /// what is asked for (description lines with expected quantity and amount).
    /// </summary>
    [DataContract]
    public partial class LANRERIAWebEnquiryInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName ProspectCustomer = new IDName();
        [DataMember]
        public IDName SourceOfLead = new IDName();
        [DataMember]
        public IDName TeamOwnership = new IDName();
        [DataMember]
        public IDName City = new IDName();
        [DataMember]
        public IDName State = new IDName();
        [DataMember]
        public string Email = string.Empty;
        [DataMember]
        public string MobileNo = string.Empty;
        [DataMember]
        public IDName Currency = new IDName();
        [DataMember]
        public double ConvRate;
        [DataMember]
        public List<LANRERIAWebEnquiryDescriptionDetail> DescriptionDetail = new List<LANRERIAWebEnquiryDescriptionDetail>();

        /// <summary>
        /// Fills what a client may leave out: a conversion rate of 1, empty texts for nulls, ids for new description
        /// lines, and drops lines without a description.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            if (ConvRate == 0)
            {
                ConvRate = 1;
            }
            Email = (Email ?? string.Empty).Trim();
            MobileNo = (MobileNo ?? string.Empty).Trim();
            if (DescriptionDetail == null)
            {
                DescriptionDetail = new List<LANRERIAWebEnquiryDescriptionDetail>();
            }
            DescriptionDetail.RemoveAll(d => d == null || string.IsNullOrWhiteSpace(d.Description));
            foreach (LANRERIAWebEnquiryDescriptionDetail detail in DescriptionDetail)
            {
                if (!LANRERIAValidateData.IsValidGUID(detail.ID))
                {
                    detail.ID = Guid.NewGuid().ToString();
                }
            }
        }

        /// <summary>
        /// What the authorisation of the enquiry is decided on.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            LANRERIAWebVoucherAuthorizationInfo auth = new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
            auth.Party.SetValue(ProspectCustomer);
            auth.Amount = GetExpectedAmount();
            return auth;
        }

        /// <summary>
        /// The document setup's default narration with the enquiry's number in it.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            if (string.IsNullOrWhiteSpace(DefaultNarration)) return string.Empty;
            return DefaultNarration.Replace("LANRERIA_QUERY_SERVER_VOUCHER_NUMBER", CommonInfo.VNo.CombineVoucherNumber);
        }

        /// <summary>
        /// The total expected value of the enquiry.
        /// </summary>
        public double GetExpectedAmount()
        {
            double total = 0;
            foreach (LANRERIAWebEnquiryDescriptionDetail detail in DescriptionDetail)
            {
                total += detail.ExpectedAmount;
            }
            return total;
        }
    }

    /// <summary>
    /// One thing the prospect asks for.
    /// </summary>
    [DataContract]
    public partial class LANRERIAWebEnquiryDescriptionDetail
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public double ExpectedQty;
        [DataMember]
        public double ExpectedAmount;
    }
}
