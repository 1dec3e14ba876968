/*
 * Models a production order and its raw-material rows as plain classes without data-contract
 * attributes. The order carries a voucher header in CommonInfo, party, godown and brand
 * references, logistic data, document UDFs and two lists. Detail holds finished-item rows, and
 * RMDetail holds rows that point back through OrderItemID and FinItemID. Null-cleaning is handed
 * to LANRERIAInfoCleaner, and the narration helper fills the voucher number into a template.
 */
using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>A production order: the finished items to make (Detail) and the raw materials they
    /// draw (RMDetail), for a party, godown and brand, under one voucher.</summary>
    public class LANRERIAWebProductionOrderInfo
    {
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        public IDName Party = new IDName();
        public IDName SubParty = new IDName();
        public IDName Godown = new IDName();
        public IDName Brand = new IDName();
        public IDName OrderNo = new IDName();
        public double ConvRate;
        public LANRERIAMenuMaster ParentDocumentOnUI;
        public LANRERIALogisticInfo LogisticInfo = new LANRERIALogisticInfo();
        public LANRERIAWebDocumentUDF DocumentUDF = new LANRERIAWebDocumentUDF();
        public List<LANRERIAWebDocItemDetail> Detail = new List<LANRERIAWebDocItemDetail>();
        public List<LANRERIAWebProductionOrderRMDetail> RMDetail = new List<LANRERIAWebProductionOrderRMDetail>();

        /// <summary>
        /// Passes the whole object to LANRERIAInfoCleaner.Clean, so no list of fields to default is
        /// kept in this class.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }

        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            // A null, empty or whitespace-only template yields an empty narration rather than
            // null.
            if (string.IsNullOrWhiteSpace(DefaultNarration)) return string.Empty;
            // Replaces every occurrence of the token, matched case-sensitively. For example,
            // "Order LANRERIA_QUERY_SERVER_VOUCHER_NUMBER" becomes "Order " followed by
            // CombineVoucherNumber, and a template without the token comes back unchanged.
            return DefaultNarration.Replace("LANRERIA_QUERY_SERVER_VOUCHER_NUMBER", CommonInfo.VNo.CombineVoucherNumber);
        }
    }

    /// <summary>One raw-material row of a production order: the item drawn for a finished item
    /// (FinItemID) of an order row (OrderItemID), with the sale order it serves.</summary>
    public class LANRERIAWebProductionOrderRMDetail
    {
        public string OrderItemID = string.Empty;
        public IDName FinItemID = new IDName();
        public IDName Item = new IDName();
        public IDName SubItem = new IDName();
        public IDName UPCID = new IDName();
        public IDName UnitID = new IDName();
        public IDName ParentItemUnit = new IDName();
        /// <summary>
        /// Qty and ParentQty are stored side by side; nothing here derives one from the other.
        /// </summary>
        public double Qty;
        public double ParentQty;
        public int LeadDays;
        public string AlternateItemFor = string.Empty;
        /// <summary>
        /// Each raw-material row keeps its own copy of the sale order link as strings: the ID, the
        /// row ID, the number and the date.
        /// </summary>
        public string SaleOrderID = string.Empty;
        public string SaleOrderItemID = string.Empty;
        public string SaleOrderNo = string.Empty;
        public string SaleOrderDate = string.Empty;
        /// <summary>
        /// Ten positional attribute strings, SubDetAttr1 to SubDetAttr10, each defaulting to empty.
        /// </summary>
        public string SubDetAttr1 = string.Empty;
        public string SubDetAttr2 = string.Empty;
        public string SubDetAttr3 = string.Empty;
        public string SubDetAttr4 = string.Empty;
        public string SubDetAttr5 = string.Empty;
        public string SubDetAttr6 = string.Empty;
        public string SubDetAttr7 = string.Empty;
        public string SubDetAttr8 = string.Empty;
        public string SubDetAttr9 = string.Empty;
        public string SubDetAttr10 = string.Empty;
    }
}
