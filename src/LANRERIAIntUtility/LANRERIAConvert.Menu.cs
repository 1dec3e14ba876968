/*
 * Classifies LANRERIAMenuMaster values for the rest of the program. Every decision passes through
 * GetMenuWords, which caches all enum names per value once, and MenuHas, which asks whether any
 * given word occurs inside those names. GetMainMenuType looks a value up in the fixed
 * m_MenuCategory table first and only then falls back to words. SaleOrPurchase, StockInOrOut and
 * IsReturnMenu are the other building blocks, and the remaining public methods combine their
 * results. No call order is needed: the table is built when the class initializes and the word
 * cache fills on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// What a menu item (document kind) is: its category (GetMainMenuType: as the program's code groups the kind,
    /// else from its names); from its names: whether it sells or buys; whether stock comes in or goes out;
    /// and what follows from that (the party's side, the billing setup, the parent documents). A menu value
    /// stands under several names; all of them are read ("SalesReturn" is a sale and inward).
    /// </summary>
    public static partial class LANRERIAConvert
    {
        /// <summary>
        /// Guards both the one-time build of m_MenuWords and every read of it, so concurrent first
        /// calls build the cache only once.
        /// </summary>
        private static readonly object m_MenuWordsLock = new object();
        /// <summary>
        /// Maps each numeric enum value to its joined names. It stays null until the first
        /// GetMenuWords call and is never changed afterwards.
        /// </summary>
        private static Dictionary<int, string> m_MenuWords = null;

        /// <summary>All names of the menu value, lower case, joined by '|', without '_'.</summary>
        private static string GetMenuWords(LANRERIAMenuMaster menu)
        {
            lock (m_MenuWordsLock)
            {
                // Only the first caller builds the map. The map is assigned only after it is
                // complete, so no caller sees a partial map.
                if (m_MenuWords == null)
                {
                    Dictionary<int, string> dicWords = new Dictionary<int, string>();
                    // Enum.GetNames returns every name, including aliases that share a value, so
                    // one value can be reached here more than once.
                    foreach (string strName in Enum.GetNames(typeof(LANRERIAMenuMaster)))
                    {
                        // Parsing the name back gives its numeric value, which is the key that
                        // gathers aliases together.
                        int iValue = Convert.ToInt32(Enum.Parse(typeof(LANRERIAMenuMaster), strName));
                        // Words passed to MenuHas must likewise be lower case and without
                        // underscores, or they can never match.
                        string strWord = strName.Replace("_", "").ToLowerInvariant();
                        // A later name for the same value is appended after a '|', while the first
                        // name becomes the whole entry; two aliases give "first|second".
                        dicWords[iValue] = dicWords.ContainsKey(iValue) ? dicWords[iValue] + "|" + strWord : strWord;
                    }
                    m_MenuWords = dicWords;
                }
                string strWords;
                // A value that is not a named member has no entry, so no word is found in it and
                // every classifier takes its fallback, for example Transaction from
                // GetMainMenuType.
                return m_MenuWords.TryGetValue(Convert.ToInt32(menu), out strWords) ? strWords : string.Empty;
            }
        }

        /// <summary>
        /// Returns true when any word occurs anywhere inside the value's names, as a substring
        /// rather than a whole word, so "sale" matches "salesreturn". No word passed in this class
        /// contains '|', so a match never spans two names. However, the words of one call may be
        /// found in different names of the same value.
        /// </summary>
        private static bool MenuHas(LANRERIAMenuMaster menu, params string[] words)
        {
            string strWords = GetMenuWords(menu);
            return words.Any(word => strWords.Contains(word));
        }

        /// <summary>
        /// Covers return-like documents, including credit and debit notes. Callers use it to flip
        /// the stock direction, the party side, the billing type and the rate list.
        /// </summary>
        private static bool IsReturnMenu(LANRERIAMenuMaster menu)
        {
            return MenuHas(menu, "return", "creditnote", "debitnote");
        }

        /// <summary>
        /// StockInOrOut, GetUISubCategory and GetUIFunctionType test this first. GetMainMenuType
        /// tests it only after the table and the other word groups have failed.
        /// </summary>
        private static bool IsFinanceMenu(LANRERIAMenuMaster menu)
        {
            return MenuHas(menu, "payment", "bankreceipt", "cashreceipt", "chequesreceipt", "journal", "contra", "banktransfer");
        }

        /// <summary>
        /// The kinds of menu the program's own code groups, each under the category its callers need: the import
        /// service hands each document kind to the importer of its kind, and each master to a master importer.
        /// Orders, invoices, requisitions, production, stock adjustments and receipt/issue documents are
        /// transactions (RightToEdit checks their Alter right, GetProcessedDocuments lists them); journal and
        /// cash/bank vouchers are vouchers (their authorization goes by amount); deliveries, challans and goods
        /// receipts are inventory challans (inventory vouchers: they carry their parent documents and the
        /// receipt/issue setup); the import screens are master imports.
        /// </summary>
        private static readonly Dictionary<LANRERIAMenuMaster, FCAUICategory> m_MenuCategory = BuildMenuCategory();

        /// <summary>
        /// The groups are added in the order MasterImport, Voucher, InventoryChallan, Transaction,
        /// Master, and AddMenuCategory keeps the first category a value gets. A value listed in two
        /// groups therefore ends up in the earlier one, so moving a value means removing it from
        /// any earlier list.
        /// </summary>
        private static Dictionary<LANRERIAMenuMaster, FCAUICategory> BuildMenuCategory()
        {
            Dictionary<LANRERIAMenuMaster, FCAUICategory> dicCategory = new Dictionary<LANRERIAMenuMaster, FCAUICategory>();
            AddMenuCategory(dicCategory, FCAUICategory.MasterImport, LANRERIAMenuMaster.ImportExcel, LANRERIAMenuMaster.ImportData);
            AddMenuCategory(dicCategory, FCAUICategory.Voucher,
                LANRERIAMenuMaster.JournalVoucher, LANRERIAMenuMaster.CreditNote, LANRERIAMenuMaster.DebitNote, LANRERIAMenuMaster.AdjustVoucher,
                LANRERIAMenuMaster.InterestVoucher, LANRERIAMenuMaster.TaxVoucher, LANRERIAMenuMaster.CashVoucher, LANRERIAMenuMaster.BankVoucher,
                LANRERIAMenuMaster.PaymentVoucher, LANRERIAMenuMaster.ReceiptVoucher, LANRERIAMenuMaster.ServicePayments,
                LANRERIAMenuMaster.ServiceReceipts, LANRERIAMenuMaster.BankStatement);
            AddMenuCategory(dicCategory, FCAUICategory.InventoryChallan,
                LANRERIAMenuMaster.DeliveryNote, LANRERIAMenuMaster.ShipmentNote, LANRERIAMenuMaster.SalesReturn, LANRERIAMenuMaster.PartyReturn,
                LANRERIAMenuMaster.DeliveryChallan, LANRERIAMenuMaster.DeliveryChallanJW, LANRERIAMenuMaster.ReceiptNoteJW,
                LANRERIAMenuMaster.GoodsReceiptNote, LANRERIAMenuMaster.DCRegister, LANRERIAMenuMaster.StoreIssueJW, LANRERIAMenuMaster.ServiceDCReceipt,
                LANRERIAMenuMaster.ServiceDCDelivery, LANRERIAMenuMaster.JobDelivery, LANRERIAMenuMaster.JobWorkShopDelivery, LANRERIAMenuMaster.InOutPass,
                LANRERIAMenuMaster.CapitalGoodsReceiptNote, LANRERIAMenuMaster.JWDeliveryGRN, LANRERIAMenuMaster.DefectiveSaleReceipt,
                LANRERIAMenuMaster.WarrantyPendingClaims);
            AddMenuCategory(dicCategory, FCAUICategory.Transaction,
                LANRERIAMenuMaster.SalesOrder, LANRERIAMenuMaster.PurchaseOrder, LANRERIAMenuMaster.PurchaseReturn, LANRERIAMenuMaster.Quotation,
                LANRERIAMenuMaster.SAO, LANRERIAMenuMaster.SalesOrderReturn, LANRERIAMenuMaster.SalesOrderCSR, LANRERIAMenuMaster.PreSales,
                LANRERIAMenuMaster.PreSalesCSR, LANRERIAMenuMaster.Estimation, LANRERIAMenuMaster.EstimationCSR, LANRERIAMenuMaster.CommercialInvoice,
                LANRERIAMenuMaster.CommercialInvoiceCSR, LANRERIAMenuMaster.InstallationOrder, LANRERIAMenuMaster.InstallationOrderCSR,
                LANRERIAMenuMaster.ProdOrder, LANRERIAMenuMaster.ProdOrderRequest, LANRERIAMenuMaster.ProdOrderRequestCSR,
                LANRERIAMenuMaster.RequisitionQuotation, LANRERIAMenuMaster.SupplierOfferAssessment, LANRERIAMenuMaster.ProdPlanning,
                LANRERIAMenuMaster.ProdRouting, LANRERIAMenuMaster.ProdOrderSplit, LANRERIAMenuMaster.ProdPlanEntry, LANRERIAMenuMaster.EstimationTender,
                LANRERIAMenuMaster.BOMHistory, LANRERIAMenuMaster.ProdOrderHistory, LANRERIAMenuMaster.WorkOrderHistory, LANRERIAMenuMaster.PaymentRequest,
                LANRERIAMenuMaster.InterbranchIssue, LANRERIAMenuMaster.InterbranchReceipt, LANRERIAMenuMaster.InterbranchOrder,
                LANRERIAMenuMaster.InterbranchTransfer, LANRERIAMenuMaster.InterbranchIssueReturn, LANRERIAMenuMaster.InterbranchReceiptReturn,
                LANRERIAMenuMaster.Invoice, LANRERIAMenuMaster.InvoiceRegister, LANRERIAMenuMaster.TDSVoucher, LANRERIAMenuMaster.PayableVoucher,
                LANRERIAMenuMaster.ReceivableVoucher, LANRERIAMenuMaster.Payable, LANRERIAMenuMaster.RetailBilling, LANRERIAMenuMaster.ParkedTrans,
                LANRERIAMenuMaster.POSReturn, LANRERIAMenuMaster.InvRegRetInvType, LANRERIAMenuMaster.Receivable, LANRERIAMenuMaster.PartyReturnRegister,
                LANRERIAMenuMaster.RetailerInvoiceSales, LANRERIAMenuMaster.RetailerInvoiceReturn, LANRERIAMenuMaster.ExportInvoice,
                LANRERIAMenuMaster.RetPayablePayment, LANRERIAMenuMaster.RetPayable, LANRERIAMenuMaster.CreditRefund,
                LANRERIAMenuMaster.StockWriteOff, LANRERIAMenuMaster.StockAdjustJW, LANRERIAMenuMaster.PhysicalStockVerification,
                LANRERIAMenuMaster.ExpenseClaim, LANRERIAMenuMaster.EmpAdvance, LANRERIAMenuMaster.JobBookingRepair, LANRERIAMenuMaster.LeaveApplication,
                LANRERIAMenuMaster.ProdMaterialConsumption, LANRERIAMenuMaster.ProductionIssue, LANRERIAMenuMaster.StdTransformation,
                LANRERIAMenuMaster.ProdOutputReceipt, LANRERIAMenuMaster.LabourProdOutputReceipt, LANRERIAMenuMaster.SamplePreparationProcess,
                LANRERIAMenuMaster.GRNIssueProcess, LANRERIAMenuMaster.ProdProgressMonitoring, LANRERIAMenuMaster.MRNIssue,
                LANRERIAMenuMaster.ProdMaterialConfirmation, LANRERIAMenuMaster.ProdOperationConfirmation, LANRERIAMenuMaster.ProdPlanConfirmation,
                LANRERIAMenuMaster.JobReceiptForRepair, LANRERIAMenuMaster.JobCardRepair, LANRERIAMenuMaster.JobPickingAndRepair,
                LANRERIAMenuMaster.GatePass, LANRERIAMenuMaster.InspectionOut, LANRERIAMenuMaster.FAShiftAssetLocation,
                LANRERIAMenuMaster.ServiceRepairReceiptIssue, LANRERIAMenuMaster.RMoveToJobReceipt, LANRERIAMenuMaster.RMoveToJobDelivery,
                LANRERIAMenuMaster.CRoomToJobReceipt, LANRERIAMenuMaster.CRoomToJobDelivery, LANRERIAMenuMaster.JobReceiptAndRepair,
                LANRERIAMenuMaster.RMReceiptIssueService, LANRERIAMenuMaster.ServMaterialModification, LANRERIAMenuMaster.SAOMaterialModification,
                LANRERIAMenuMaster.PSMaterialModification, LANRERIAMenuMaster.WorkOrderCSR, LANRERIAMenuMaster.GarWorkOrder, LANRERIAMenuMaster.JobCard,
                LANRERIAMenuMaster.GarJobCard, LANRERIAMenuMaster.TertiarySalesRegistration, LANRERIAMenuMaster.WorkOrder);
            AddMenuCategory(dicCategory, FCAUICategory.Master,
                LANRERIAMenuMaster.OpeningStock, LANRERIAMenuMaster.RetailMaster, LANRERIAMenuMaster.Division, LANRERIAMenuMaster.ESIDispMaster,
                LANRERIAMenuMaster.LeaveMaster, LANRERIAMenuMaster.LoanScheme, LANRERIAMenuMaster.ITDeductionMaster, LANRERIAMenuMaster.TenderType,
                LANRERIAMenuMaster.GL, LANRERIAMenuMaster.Employee, LANRERIAMenuMaster.Party, LANRERIAMenuMaster.CUSTOMER, LANRERIAMenuMaster.SUPPLIER,
                LANRERIAMenuMaster.FA_OtherParty, LANRERIAMenuMaster.Lead, LANRERIAMenuMaster.Transporter, LANRERIAMenuMaster.Agent,
                LANRERIAMenuMaster.Consignee, LANRERIAMenuMaster.ItemGroups, LANRERIAMenuMaster.ItemGroupLvl1, LANRERIAMenuMaster.ItemGroupLvl2,
                LANRERIAMenuMaster.ItemGroupLvl3, LANRERIAMenuMaster.ItemGroupLvl4, LANRERIAMenuMaster.Item, LANRERIAMenuMaster.Composition,
                LANRERIAMenuMaster.KITAssemblies, LANRERIAMenuMaster.ServiceActivities, LANRERIAMenuMaster.ItemSubGroup,
                LANRERIAMenuMaster.ItemSubGroupLvl1, LANRERIAMenuMaster.ItemSubGroupLvl2, LANRERIAMenuMaster.ItemSubGroupLvl3,
                LANRERIAMenuMaster.ItemSubGroupLvl4, LANRERIAMenuMaster.CashDiscount, LANRERIAMenuMaster.Bank, LANRERIAMenuMaster.Currency,
                LANRERIAMenuMaster.HSNCodeMaster, LANRERIAMenuMaster.GSTTaxCode, LANRERIAMenuMaster.ProductGroupMaster,
                LANRERIAMenuMaster.CustomerGroup, LANRERIAMenuMaster.SupplierGroup, LANRERIAMenuMaster.OtherPartyGroup, LANRERIAMenuMaster.Program,
                LANRERIAMenuMaster.ESIZoneMaster, LANRERIAMenuMaster.ESIDivisionMaster, LANRERIAMenuMaster.ReligionMaster,
                LANRERIAMenuMaster.EmpCasteMaster, LANRERIAMenuMaster.MaritalStatus, LANRERIAMenuMaster.ModeOfTravel, LANRERIAMenuMaster.EmpStateMaster,
                LANRERIAMenuMaster.EmpNationMaster, LANRERIAMenuMaster.EmpZoneMaster, LANRERIAMenuMaster.EmpDivisionMaster,
                LANRERIAMenuMaster.EmpFunctionMaster, LANRERIAMenuMaster.EmpResidentSt, LANRERIAMenuMaster.EmpFacility, LANRERIAMenuMaster.EmpAttendType,
                LANRERIAMenuMaster.BloodGroup, LANRERIAMenuMaster.JobGroup, LANRERIAMenuMaster.BranchType, LANRERIAMenuMaster.PenaltyTypeMaster,
                LANRERIAMenuMaster.FieldSalesPerson, LANRERIAMenuMaster.FA_GenCategory, LANRERIAMenuMaster.FA_BFlowCategory,
                LANRERIAMenuMaster.FA_AccessCategory, LANRERIAMenuMaster.BarCoding, LANRERIAMenuMaster.BusinessType, LANRERIAMenuMaster.FiscalYear,
                LANRERIAMenuMaster.Industry, LANRERIAMenuMaster.FA_AssetStatus, LANRERIAMenuMaster.EmployeeType, LANRERIAMenuMaster.AssetMaster,
                LANRERIAMenuMaster.Area, LANRERIAMenuMaster.Region, LANRERIAMenuMaster.Territory, LANRERIAMenuMaster.Route,
                LANRERIAMenuMaster.UnitOfMeasure, LANRERIAMenuMaster.Brand, LANRERIAMenuMaster.EmpGradeMaster, LANRERIAMenuMaster.EmpDepartmentMaster,
                LANRERIAMenuMaster.EmpSubDepartmentMaster, LANRERIAMenuMaster.DesignationMaster, LANRERIAMenuMaster.SalaryCode,
                LANRERIAMenuMaster.PayGroup, LANRERIAMenuMaster.EOLMaster, LANRERIAMenuMaster.TaxRegimeMaster, LANRERIAMenuMaster.EmpHierarchy,
                LANRERIAMenuMaster.FitmentType, LANRERIAMenuMaster.VehicleCategory, LANRERIAMenuMaster.VehiclePStatus, LANRERIAMenuMaster.VehicleOwner,
                LANRERIAMenuMaster.JobCategory, LANRERIAMenuMaster.ServiceCenter, LANRERIAMenuMaster.ExecutionType, LANRERIAMenuMaster.ECardType,
                LANRERIAMenuMaster.AMCMaster, LANRERIAMenuMaster.VehicleMake, LANRERIAMenuMaster.VehicleModel, LANRERIAMenuMaster.VehicleColor,
                LANRERIAMenuMaster.FuelType, LANRERIAMenuMaster.ServiceType, LANRERIAMenuMaster.InsuranceCompany, LANRERIAMenuMaster.SubLedger,
                LANRERIAMenuMaster.ProjectMaster, LANRERIAMenuMaster.ProjectGroup, LANRERIAMenuMaster.SubParty, LANRERIAMenuMaster.SalesTeam,
                LANRERIAMenuMaster.User, LANRERIAMenuMaster.PrintingPress, LANRERIAMenuMaster.BranchOutlet, LANRERIAMenuMaster.OtherBranch);
            return dicCategory;
        }

        /// <summary>A menu value named under several spellings keeps the first category it is given.</summary>
        private static void AddMenuCategory(Dictionary<LANRERIAMenuMaster, FCAUICategory> dicCategory, FCAUICategory category, params LANRERIAMenuMaster[] menus)
        {
            foreach (LANRERIAMenuMaster menu in menus)
            {
                // Without this check, Dictionary.Add would throw on a repeated key, and the
                // exception would surface from the class's static initialization.
                if (!dicCategory.ContainsKey(menu))
                {
                    dicCategory.Add(menu, category);
                }
            }
        }

        /// <summary>
        /// The menu's category: the kinds the program's code groups (m_MenuCategory) as grouped there; any other
        /// menu by the words of its names (designers, reports, setups, authorization groups, masters, challans,
        /// finance vouchers, and transactions for the rest).
        /// </summary>
        public static FCAUICategory GetMainMenuType(LANRERIAMenuMaster menu)
        {
            FCAUICategory category;
            // Table entries win over words. InvoiceRegister and DCRegister contain "register" but
            // return Transaction and InventoryChallan here, not Reports.
            if (m_MenuCategory.TryGetValue(menu, out category))
            {
                return category;
            }
            // "designer" is tested before the report words, so a name holding both is a designer.
            if (MenuHas(menu, "designer"))
            {
                return FCAUICategory.W_Report_Designer;
            }
            if (MenuHas(menu, "report", "rpt", "register", "analysis"))
            {
                return FCAUICategory.Reports;
            }
            // Setup words are tested before master words, so a name containing both "setup" and
            // "master" is a setup.
            if (MenuHas(menu, "setup", "configuration", "settings"))
            {
                return FCAUICategory.Setup;
            }
            // This must come before the master test, because "authorizationmaster" contains
            // "master" and "authorizationgroup" contains "group".
            if (MenuHas(menu, "authorizationgroup", "authorizationmaster"))
            {
                return FCAUICategory.AuthorizationMaster;
            }
            if (MenuHas(menu, "master", "mst", "category", "group", "pricelist"))
            {
                return FCAUICategory.Master;
            }
            // Challan words come before the finance check, so a name with both a challan word and
            // a payment word is a challan.
            if (MenuHas(menu, "challan", "grn", "goodsreceipt", "gateentry", "dispatchnote"))
            {
                return FCAUICategory.InventoryChallan;
            }
            if (IsFinanceMenu(menu))
            {
                return FCAUICategory.Voucher;
            }
            // Everything unmatched, including values with no name, counts as a transaction.
            return FCAUICategory.Transaction;
        }

        /// <summary>
        /// Picks a finer kind by words, in this order: POS names first, then transport masters,
        /// finance vouchers and service documents; anything else gets FCAUISubCategory's default
        /// value. The order decides overlaps: a name such as "servicepayments" contains "payment"
        /// and so becomes Finance_Entry_Document, not Service.
        /// </summary>
        public static FCAUISubCategory GetUISubCategory(LANRERIAMenuMaster menu)
        {
            if (MenuHas(menu, "pos"))
            {
                // Within POS names, "return" wins, then "eod" or "dayclose", then "invoice"; a POS
                // name with none of these is POSBilling.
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
            // Both the word and the Master category are required, so a transport-named transaction
            // falls through to the later checks.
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
            // Buying words are tested first, so a name holding both a buying word and a selling
            // word, such as "purchase" and "invoice", gets the default value, not Sale.
            if (MenuHas(menu, "purchase", "vendor", "supplier", "grn", "goodsreceipt", "inward"))
            {
                return default(LANRERIASalePurchaseType);
            }
            if (MenuHas(menu, "sale", "customer", "delivery", "dispatch", "pos", "retail", "export", "invoice"))
            {
                return LANRERIASalePurchaseType.Sale;
            }
            // Names with neither kind of word, such as journals, also get the default value.
            return default(LANRERIASalePurchaseType);
        }

        /// <summary>
        /// Gives the same result as SaleOrPurchase.
        /// </summary>
        public static LANRERIASalePurchaseType GetDocumentSalePurchaseType(LANRERIAMenuMaster menu)
        {
            return SaleOrPurchase(menu);
        }

        /// <summary>Inward when the document brings stock in (buying, receipts, sales returns), outward when it sends stock out.</summary>
        public static LANRERIADocMovement StockInOrOut(LANRERIAMenuMaster menu)
        {
            // Finance vouchers, masters, reports and setups move no stock. GetMainMenuType is
            // computed anew for each comparison.
            if (IsFinanceMenu(menu) || GetMainMenuType(menu) == FCAUICategory.Master || GetMainMenuType(menu) == FCAUICategory.Reports
                || GetMainMenuType(menu) == FCAUICategory.Setup)
            {
                return LANRERIADocMovement.None;
            }
            bool bSale = SaleOrPurchase(menu) == LANRERIASalePurchaseType.Sale;
            bool bReturn = IsReturnMenu(menu);
            // Inward words are tested before the sale flag. For that reason DefectiveSaleReceipt,
            // a sale by SaleOrPurchase, comes out Inward because of "receipt" when it has no other
            // name.
            if (MenuHas(menu, "purchase", "vendor", "supplier", "grn", "goodsreceipt", "inward", "receipt", "received", "receive", "stockin", "transferin", "opening"))
            {
                // A return reverses the direction: PurchaseReturn contains "purchase" and
                // "return", so it is Outward.
                return bReturn ? LANRERIADocMovement.Outward : LANRERIADocMovement.Inward;
            }
            if (bSale || MenuHas(menu, "issue", "outward", "stockout", "transferout", "scrap"))
            {
                // SalesReturn is a sale containing "return" and no inward word, so it is Inward,
                // while DeliveryNote is a sale and is Outward.
                return bReturn ? LANRERIADocMovement.Inward : LANRERIADocMovement.Outward;
            }
            // Documents with neither set of words move nothing; for example, ProdPlanning has none
            // of them and returns None.
            return LANRERIADocMovement.None;
        }

        /// <summary>
        /// Gives the same result as StockInOrOut.
        /// </summary>
        public static LANRERIADocMovement GetDocumentMovement(LANRERIAMenuMaster menu)
        {
            return StockInOrOut(menu);
        }

        /// <summary>The party's side: debited when it is sold to (or its purchase is returned), credited otherwise.</summary>
        public static LANRERIADebitCreditMode GetPartyDebitCreditForInventoryVouchers(LANRERIAMenuMaster menu)
        {
            bool bSale = SaleOrPurchase(menu) == LANRERIASalePurchaseType.Sale;
            bool bReturn = IsReturnMenu(menu);
            // The result is Debit when exactly one of the two flags holds. A sale gives Debit and
            // SalesReturn gives Credit. A non-sale without a return word gives Credit, and
            // PurchaseReturn, a return that is not a sale, gives Debit.
            return bSale != bReturn ? LANRERIADebitCreditMode.Debit : LANRERIADebitCreditMode.Credit;
        }

        /// <summary>
        /// Service words decide first, then sale and return; every other value, even a master or a
        /// voucher, maps to PurchaseBill.
        /// </summary>
        public static LANRERIABillSetupDocumentType GetBillingSetupDocumentType(LANRERIAMenuMaster menu)
        {
            bool bSale = SaleOrPurchase(menu) == LANRERIASalePurchaseType.Sale;
            if (MenuHas(menu, "service"))
            {
                // ServiceDCDelivery is a sale by "delivery" and maps to ServiceOutward;
                // ServiceDCReceipt is not a sale and maps to ServiceInwardD12.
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
            // Only sale documents get the POS lists, with returns getting the return list. All
            // other values, whatever their category, get PF_ITEM_COST_PRICE.
            if (SaleOrPurchase(menu) == LANRERIASalePurchaseType.Sale)
            {
                return IsReturnMenu(menu) ? LANRERIAMenuMaster.SF_POSRETURN : LANRERIAMenuMaster.SF_POSINVOICE;
            }
            return LANRERIAMenuMaster.PF_ITEM_COST_PRICE;
        }

        /// <summary>Goods moving between places with an invoice or a challan need an e-way bill.</summary>
        public static bool IsEWayBillApplicable(LANRERIAMenuMaster menu)
        {
            // All three conditions must hold. InterbranchIssue is a transaction and moves stock
            // out through "issue", but it has none of the listed words, so it returns false.
            // DeliveryChallan passes all three.
            FCAUICategory category = GetMainMenuType(menu);
            return (category == FCAUICategory.Transaction || category == FCAUICategory.InventoryChallan)
                && StockInOrOut(menu) != LANRERIADocMovement.None
                && MenuHas(menu, "invoice", "challan", "delivery", "dispatch", "transfer", "return");
        }

        /// <summary>Documents (transactions, challans and vouchers) carry a configurable layout; masters and reports do not.</summary>
        public static bool UIConfigurationApplicableInDocs(LANRERIAMenuMaster menu)
        {
            // This depends only on GetMainMenuType, so editing m_MenuCategory can switch a menu's
            // layout on or off.
            FCAUICategory category = GetMainMenuType(menu);
            return category == FCAUICategory.Transaction || category == FCAUICategory.InventoryChallan || category == FCAUICategory.Voucher
                || category == FCAUICategory.Vouchers;
        }

        /// <summary>Vouchers (payments, receipts, journals) post to the accounts; alerts and reminders notify.</summary>
        public static FCAUIFunctionType GetUIFunctionType(LANRERIAMenuMaster menu)
        {
            // The voucher test comes first, so a voucher whose name also mentions a reminder is
            // still a Voucher. Names matching neither test get the default value.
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
            // The two words may come from different names of the same value, since both searches
            // run over all of its names.
            return MenuHas(menu, "journal") && MenuHas(menu, "sale", "purchase");
        }

        /// <summary>The documents a challan is made against: sales orders for outward challans, purchase orders for inward ones.</summary>
        public static List<LANRERIAMenuMaster> GetParentDocumentList(LANRERIAMenuMaster menu)
        {
            // A new list is built on each call, so callers may change it freely; it holds at most
            // one entry.
            List<LANRERIAMenuMaster> lstParent = new List<LANRERIAMenuMaster>();
            LANRERIADocMovement movement = StockInOrOut(menu);
            // Returns and documents that move no stock get an empty list. SalesReturn is Inward
            // but is a return, so nothing is added for it.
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
