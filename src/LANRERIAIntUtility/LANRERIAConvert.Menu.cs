using System;
using System.Collections.Generic;
using System.Linq;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// What a menu item (document kind) is, worked out from its names: whether it is a master, a setup, a report,
    /// a voucher, a challan or another transaction; whether it sells or buys; whether stock comes in or goes out;
    /// and what follows from that (the party's side, the billing setup, the parent documents). A menu value
    /// stands under several names; all of them are read ("SalesReturn" is a sale and inward).
    /// </summary>
    public static partial class LANRERIAConvert
    {
        private static readonly object m_MenuWordsLock = new object();
        private static Dictionary<int, string> m_MenuWords = null;

        /// <summary>All names of the menu value, lower case, joined by '|', without '_'.</summary>
        private static string GetMenuWords(LANRERIAMenuMaster menu)
        {
            lock (m_MenuWordsLock)
            {
                if (m_MenuWords == null)
                {
                    Dictionary<int, string> dicWords = new Dictionary<int, string>();
                    foreach (string strName in Enum.GetNames(typeof(LANRERIAMenuMaster)))
                    {
                        int iValue = Convert.ToInt32(Enum.Parse(typeof(LANRERIAMenuMaster), strName));
                        string strWord = strName.Replace("_", "").ToLowerInvariant();
                        dicWords[iValue] = dicWords.ContainsKey(iValue) ? dicWords[iValue] + "|" + strWord : strWord;
                    }
                    m_MenuWords = dicWords;
                }
                string strWords;
                return m_MenuWords.TryGetValue(Convert.ToInt32(menu), out strWords) ? strWords : string.Empty;
            }
        }

        private static bool MenuHas(LANRERIAMenuMaster menu, params string[] words)
        {
            string strWords = GetMenuWords(menu);
            return words.Any(word => strWords.Contains(word));
        }

        private static bool IsReturnMenu(LANRERIAMenuMaster menu)
        {
            return MenuHas(menu, "return", "creditnote", "debitnote");
        }

        private static bool IsFinanceMenu(LANRERIAMenuMaster menu)
        {
            return MenuHas(menu, "payment", "bankreceipt", "cashreceipt", "chequesreceipt", "journal", "contra", "banktransfer");
        }

        public static FCAUICategory GetMainMenuType(LANRERIAMenuMaster menu)
        {
            if (MenuHas(menu, "designer"))
            {
                return FCAUICategory.W_Report_Designer;
            }
            if (MenuHas(menu, "report", "rpt", "register", "analysis"))
            {
                return FCAUICategory.Reports;
            }
            if (MenuHas(menu, "setup", "configuration", "settings"))
            {
                return FCAUICategory.Setup;
            }
            if (MenuHas(menu, "authorizationgroup", "authorizationmaster"))
            {
                return FCAUICategory.AuthorizationMaster;
            }
            if (MenuHas(menu, "import"))
            {
                return FCAUICategory.MasterImport;
            }
            if (MenuHas(menu, "master", "mst", "category", "group", "pricelist"))
            {
                return FCAUICategory.Master;
            }
            if (MenuHas(menu, "challan", "grn", "goodsreceipt", "gateentry", "dispatchnote"))
            {
                return FCAUICategory.InventoryChallan;
            }
            if (IsFinanceMenu(menu))
            {
                return FCAUICategory.Voucher;
            }
            return FCAUICategory.Transaction;
        }

        public static FCAUISubCategory GetUISubCategory(LANRERIAMenuMaster menu)
        {
            if (MenuHas(menu, "pos"))
            {
                if (MenuHas(menu, "return"))
                {
                    return FCAUISubCategory.POSReturn;
                }
                if (MenuHas(menu, "eod", "dayclose"))
                {
                    return FCAUISubCategory.POSEOD;
                }
                if (MenuHas(menu, "invoice"))
                {
                    return FCAUISubCategory.POSInvoice;
                }
                return FCAUISubCategory.POSBilling;
            }
            if (MenuHas(menu, "transport") && GetMainMenuType(menu) == FCAUICategory.Master)
            {
                return FCAUISubCategory.TransportationMaster;
            }
            if (IsFinanceMenu(menu))
            {
                return FCAUISubCategory.Finance_Entry_Document;
            }
            if (MenuHas(menu, "service"))
            {
                return FCAUISubCategory.Service;
            }
            return default(FCAUISubCategory);
        }

        /// <summary>Sale for documents of the selling side (sales, customers, dispatch, POS); otherwise no kind.</summary>
        public static LANRERIASalePurchaseType SaleOrPurchase(LANRERIAMenuMaster menu)
        {
            if (MenuHas(menu, "purchase", "vendor", "supplier", "grn", "goodsreceipt", "inward"))
            {
                return default(LANRERIASalePurchaseType);
            }
            if (MenuHas(menu, "sale", "customer", "delivery", "dispatch", "pos", "retail", "export", "invoice"))
            {
                return LANRERIASalePurchaseType.Sale;
            }
            return default(LANRERIASalePurchaseType);
        }

        public static LANRERIASalePurchaseType GetDocumentSalePurchaseType(LANRERIAMenuMaster menu)
        {
            return SaleOrPurchase(menu);
        }

        /// <summary>Inward when the document brings stock in (buying, receipts, sales returns), outward when it sends stock out.</summary>
        public static LANRERIADocMovement StockInOrOut(LANRERIAMenuMaster menu)
        {
            if (IsFinanceMenu(menu) || GetMainMenuType(menu) == FCAUICategory.Master || GetMainMenuType(menu) == FCAUICategory.Reports
                || GetMainMenuType(menu) == FCAUICategory.Setup)
            {
                return LANRERIADocMovement.None;
            }
            bool bSale = SaleOrPurchase(menu) == LANRERIASalePurchaseType.Sale;
            bool bReturn = IsReturnMenu(menu);
            if (MenuHas(menu, "purchase", "vendor", "supplier", "grn", "goodsreceipt", "inward", "receipt", "received", "receive", "stockin", "transferin", "opening"))
            {
                return bReturn ? LANRERIADocMovement.Outward : LANRERIADocMovement.Inward;
            }
            if (bSale || MenuHas(menu, "issue", "outward", "stockout", "transferout", "scrap"))
            {
                return bReturn ? LANRERIADocMovement.Inward : LANRERIADocMovement.Outward;
            }
            return LANRERIADocMovement.None;
        }

        public static LANRERIADocMovement GetDocumentMovement(LANRERIAMenuMaster menu)
        {
            return StockInOrOut(menu);
        }

        /// <summary>The party's side: debited when it is sold to (or its purchase is returned), credited otherwise.</summary>
        public static LANRERIADebitCreditMode GetPartyDebitCreditForInventoryVouchers(LANRERIAMenuMaster menu)
        {
            bool bSale = SaleOrPurchase(menu) == LANRERIASalePurchaseType.Sale;
            bool bReturn = IsReturnMenu(menu);
            return bSale != bReturn ? LANRERIADebitCreditMode.Debit : LANRERIADebitCreditMode.Credit;
        }

        public static LANRERIABillSetupDocumentType GetBillingSetupDocumentType(LANRERIAMenuMaster menu)
        {
            bool bSale = SaleOrPurchase(menu) == LANRERIASalePurchaseType.Sale;
            if (MenuHas(menu, "service"))
            {
                return bSale ? LANRERIABillSetupDocumentType.ServiceOutward : LANRERIABillSetupDocumentType.ServiceInwardD12;
            }
            if (bSale)
            {
                return IsReturnMenu(menu) ? LANRERIABillSetupDocumentType.SalesReturn : LANRERIABillSetupDocumentType.SalesInvoice;
            }
            return LANRERIABillSetupDocumentType.PurchaseBill;
        }

        /// <summary>The rate list a document takes its item rates from: POS sale or return rates, or purchase cost prices.</summary>
        public static LANRERIAMenuMaster GetRateType(LANRERIAMenuMaster menu)
        {
            if (SaleOrPurchase(menu) == LANRERIASalePurchaseType.Sale)
            {
                return IsReturnMenu(menu) ? LANRERIAMenuMaster.SF_POSRETURN : LANRERIAMenuMaster.SF_POSINVOICE;
            }
            return LANRERIAMenuMaster.PF_ITEM_COST_PRICE;
        }

        /// <summary>Goods moving between places with an invoice or a challan need an e-way bill.</summary>
        public static bool IsEWayBillApplicable(LANRERIAMenuMaster menu)
        {
            FCAUICategory category = GetMainMenuType(menu);
            return (category == FCAUICategory.Transaction || category == FCAUICategory.InventoryChallan)
                && StockInOrOut(menu) != LANRERIADocMovement.None
                && MenuHas(menu, "invoice", "challan", "delivery", "dispatch", "transfer", "return");
        }

        /// <summary>Documents (transactions, challans and vouchers) carry a configurable layout; masters and reports do not.</summary>
        public static bool UIConfigurationApplicableInDocs(LANRERIAMenuMaster menu)
        {
            FCAUICategory category = GetMainMenuType(menu);
            return category == FCAUICategory.Transaction || category == FCAUICategory.InventoryChallan || category == FCAUICategory.Voucher
                || category == FCAUICategory.Vouchers;
        }

        /// <summary>Vouchers (payments, receipts, journals) post to the accounts; alerts and reminders notify.</summary>
        public static FCAUIFunctionType GetUIFunctionType(LANRERIAMenuMaster menu)
        {
            if (IsFinanceMenu(menu) || MenuHas(menu, "voucher"))
            {
                return FCAUIFunctionType.Voucher;
            }
            if (MenuHas(menu, "notification", "alert", "reminder"))
            {
                return FCAUIFunctionType.Notification;
            }
            return default(FCAUIFunctionType);
        }

        /// <summary>A sale or purchase journal (including their debit and credit note journals).</summary>
        public static bool IsSPJVoucher(LANRERIAMenuMaster menu)
        {
            return MenuHas(menu, "journal") && MenuHas(menu, "sale", "purchase");
        }

        /// <summary>The documents a challan is made against: sales orders for outward challans, purchase orders for inward ones.</summary>
        public static List<LANRERIAMenuMaster> GetParentDocumentList(LANRERIAMenuMaster menu)
        {
            List<LANRERIAMenuMaster> lstParent = new List<LANRERIAMenuMaster>();
            LANRERIADocMovement movement = StockInOrOut(menu);
            if (movement == LANRERIADocMovement.Outward && !IsReturnMenu(menu))
            {
                lstParent.Add(LANRERIAMenuMaster.SalesOrder);
            }
            else if (movement == LANRERIADocMovement.Inward && !IsReturnMenu(menu))
            {
                lstParent.Add(LANRERIAMenuMaster.PurchaseOrder);
            }
            return lstParent;
        }
    }
}
