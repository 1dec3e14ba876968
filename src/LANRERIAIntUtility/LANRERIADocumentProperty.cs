/*
 * Describes how one document type behaves: its menu type, UI category, subcategory, function and
 * grid, its movement direction, sale or purchase kind and party debit or credit mode, its parent
 * document types, and flags for UI configuration, e-way bill and sale/purchase journal.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIADocumentProperty
    {
        [DataMember]
        public LANRERIABillSetupDocumentType BillingSetupDocumentType;
        [DataMember]
        public FCAUISubCategory UISubCategory;
        [DataMember]
        public bool IsUIConfigurationApplicable;
        [DataMember]
        public LANRERIADocMovement InOutType;
        [DataMember]
        public FCAUICategory UICategory;
        [DataMember]
        public FCAUIFunctionType FunctionType;
        [DataMember]
        public LANRERIAMenuMaster VType;
        /// <summary>
        /// Starts as an empty list after new, so entries can be added without a null check.
        /// </summary>
        [DataMember]
        public List<LANRERIAMenuMaster> ParentDocumentList = new List<LANRERIAMenuMaster>();
        [DataMember]
        public LANRERIASalePurchaseType SalePurchaseType;
        [DataMember]
        public string DocumentName = string.Empty;
        [DataMember]
        public LANRERIADebitCreditMode VoucherPartyDebitCreditMode;
        [DataMember]
        public bool IsEWayBillApplicable;
        [DataMember]
        public FCAUIGrid GridType;
        [DataMember]
        public bool SalePurchaseJournal;
    }
}
