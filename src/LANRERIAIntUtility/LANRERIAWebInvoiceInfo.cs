/*
 * Serializable shape of an invoice document. It bundles common transaction info, party and
 * sub-party, currency with ConvRate, godown, item detail lines, bill adjustments, tender lines,
 * TDS, billing, logistic and posting GL blocks. Reference members other than ParentDocumentOnUI,
 * CashCredit, MultiPartType and CreditNoteReason start as new objects, lists or empty strings, so
 * a freshly built invoice has no null blocks. ConvRate, GSTType and RCMApplicable start at 0 or
 * false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebInvoiceInfo
    {
        [DataMember]
        public LANRERIAWebDocumentUDF DocumentUDF = new LANRERIAWebDocumentUDF();
        [DataMember]
        public List<LANRERIAWebBillAdjustmentDetail> BillAdjustmentDetail = new List<LANRERIAWebBillAdjustmentDetail>();
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Godown = new IDName();
        /// <summary>
        /// Item detail lines; the list starts empty, so code can add lines without creating it
        /// first.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebDocItemDetail> Detail = new List<LANRERIAWebDocItemDetail>();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public LANRERIAPartyInfo PartyInfo = new LANRERIAPartyInfo();
        [DataMember]
        public IDName Currency = new IDName();
        [DataMember]
        public double ConvRate;
        [DataMember]
        public IDName Brand = new IDName();
        [DataMember]
        public IDName Employee = new IDName();
        [DataMember]
        public LANRERIAPayType CashCredit;
        [DataMember]
        public InvoiceType MultiPartType;
        [DataMember]
        public int GSTType;
        [DataMember]
        public bool RCMApplicable;
        [DataMember]
        public LANRERIAWebBillingCharges BillingInfo = new LANRERIAWebBillingCharges();
        [DataMember]
        public LANRERIAWebLogisticInfo LogisticInfo = new LANRERIAWebLogisticInfo();
        [DataMember]
        public LANRERIAWebDocumentExtraInfo DocumentExtraInfo = new LANRERIAWebDocumentExtraInfo();
        [DataMember]
        public LANRERIAWebTDSInfo TDSInfo = new LANRERIAWebTDSInfo();
        /// <summary>
        /// Tender lines, like bill adjustments and provisional expenses, sit in their own list that
        /// starts empty and is separate from Detail.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebTenderDetail> TenderDetail = new List<LANRERIAWebTenderDetail>();
        [DataMember]
        public LANRERIAInventoryDocPostingGL DocumentPostingGL = new LANRERIAInventoryDocPostingGL();
        [DataMember]
        public List<LANRERIAWebProvisionalExpenseInfo> ProvisionalExpenseList = new List<LANRERIAWebProvisionalExpenseInfo>();
        [DataMember]
        public LANRERIAMenuMaster ParentDocumentOnUI;
        [DataMember]
        public IDName ToBranch = new IDName();
        [DataMember]
        public IDName ToGodown = new IDName();
        [DataMember]
        public LANRERIAReasonForIssueNote CreditNoteReason;
        /// <summary>
        /// PaymentLink is an empty string, not null, until assigned.
        /// </summary>
        [DataMember]
        public string PaymentLink = string.Empty;
    }
}
