/*
 * Imports a batch of rows, sent as JSON, into one of many kinds of masters, documents or vouchers
 * chosen by master_type, and reports how many rows were imported and how many failed.
 * Import_Master checks the input and parses it twice: once into a dynamic object and once into a
 * DataTable. For non-master kinds given a saved layout name, it also loads a Description-to-column
 * map and renames the table's columns to spreadsheet-style letters. It then passes either the
 * dynamic rows or the table to the FWImportFunction importer that matches master_type. With them
 * go an empty DataTable, whose rows are later reported as failures, and a by-ref success counter.
 * A non-Success importer result is returned as it is; otherwise the caller gets a summary message
 * and the failed rows as JSON, and every exit goes through FWUtilityFunction.ReturnWithQuery.
 */
using System;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.Data;

using System.Collections.Generic;
using LANRERIAIntUtility;
using Newtonsoft.Json;

namespace SyreZa
{

    public partial class FWImportService : IFWImportInterface
    {
        /// <summary>
        /// Entry point for one import request. master_type selects the importer, format_name names
        /// a saved column layout (used only for non-master kinds), and json_data carries the rows.
        /// Blank, unparseable-to-null, empty or unconvertible input ends the call before any
        /// importer is reached.
        /// </summary>
        public LANRERIAServiceRetObject Import_Master(LANRERIAMenuMaster master_type, string format_name, string json_data)
        {
            string debugInfo = "";
            // Preset to UnknownError with the text "Error". The dispatch below does not assign it
            // for a master_type that matches no case, so with this initial value such a request
            // fails the ReturnCode check instead of reaching the success summary. It is also the
            // object passed to GetExtendedData and returned when that lookup gives null.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject (LANRERIAServiceError.UnknownError, "Error");
            // Null becomes an empty string; in both cases the remapping step is skipped, since it
            // needs a non-blank name.
            if (format_name == null) {
                format_name = "";
            }
            // Null, empty and whitespace-only payloads are refused before any parsing, with
            // UnknownError rather than the FormatError used for bad content further down.
            if (string.IsNullOrWhiteSpace (json_data)) {
                return FWUtilityFunction.ReturnWithQuery (new LANRERIAServiceRetObject (LANRERIAServiceError.UnknownError, "Invalid Input: json_data"));
            }
            // Per-request context that the layout lookup and every importer receive; it is built
            // from ret, and a null result ends the call by returning ret.
            APIExtendedData extData = APIExtendedData.GetExtendedData (ret);
            if (extData == null) {
                return FWUtilityFunction.ReturnWithQuery (ret);
            }

            // A null result from the JSON conversion ends the call with FormatError, so the Count
            // test below never runs on null.
            dynamic formatted = LANRERIAConvert.JsonToDynamicObject (json_data);
            if (formatted == null) {
                return FWUtilityFunction.ReturnWithQuery (new LANRERIAServiceRetObject (LANRERIAServiceError.FormatError, "Invalid excel format"));
            }
            // Input that parses but holds no elements is refused here, so importers are only
            // reached with at least one element.
            if (formatted.Count == 0) {
                return FWUtilityFunction.ReturnWithQuery (new LANRERIAServiceRetObject (LANRERIAServiceError.FormatError, "No row to import"));
            }
            Dictionary<string, string> colMapping = new Dictionary<string, string> ();
            // Declared null and assigned just below; the null check after conversion guards every
            // later use of the table.
            DataTable formatDt = null;
            // The parsed value is written back as compact JSON and converted a second time, now
            // into a DataTable. The importers in the switch that take formatDt get this tabular
            // copy; the others take formatted itself.
            string formatDtStr = formatted.ToString(Formatting.None);
            formatDt = LANRERIAConvert.JsonToDataTable (formatDtStr);
            // A failed table conversion stops the call even for master types whose importers only
            // use formatted.
            if (formatDt == null) {
                return FWUtilityFunction.ReturnWithQuery (new LANRERIAServiceRetObject (LANRERIAServiceError.UnknownError, "Unable to convert Data into Table"));
            }
            // Column remapping happens when a saved layout name was given for anything but a
            // master (masters are read by their column names). In every other case colMapping
            // stays empty and formatDt keeps the column names produced by the JSON conversion. The
            // renaming changes formatDt only, so importers that receive the dynamic object never
            // see the letter names.
            if (LANRERIAWebServiceStaticData.GetMenuItemProperty (master_type).UICategory != FCAUICategory.Master && !string.IsNullOrWhiteSpace(format_name)) {
                // masters excepted, we have custom excel mapping
                List<LANRERIAWebExcelColumnMapping> cols = FWImportFunction.GetExcelColumnMapping (extData, master_type, format_name, out debugInfo);
                // A layout name that yields no entries (a null or empty list) is refused as an
                // invalid format instead of importing without a mapping.
                if (cols == null || cols.Count <= 0) {
                    return FWUtilityFunction.ReturnWithQuery (new LANRERIAServiceRetObject (LANRERIAServiceError.UnknownError, "Invalid Format"));
                }
                // Dictionary.Add throws ArgumentException when two entries share a Description, so
                // a layout's descriptions must be unique; nothing in this method catches that
                // exception.
                foreach(LANRERIAWebExcelColumnMapping map in cols) {
                    // Each entry maps a layout Description to its ExcelColumnNo.
                    colMapping.Add(map.Description, map.ExcelColumnNo);
                }
                // Builds spreadsheet-style names in column order: A to Z (26 names), then AA
                // through ZZ (676 names), 702 in all. Index 0 is A, 25 is Z, 26 is AA, 27 is AB
                // and 701 is ZZ.
                List<string> columns = new List<string>();
                for(char i = 'A'; i <= 'Z';i++){
                    columns.Add(i.ToString());
                }
                // The first letter varies slowest, so after AZ comes BA, as in spreadsheet column
                // headings.
                for(char i = 'A'; i <= 'Z';i++){
                    for(char j = 'A'; j <= 'Z';j++){
                        columns.Add(i.ToString()+j.ToString());
                    }
                }
                // Renames every column of formatDt by position, whatever name the JSON conversion
                // gave it. The first column becomes A, the third C, and the twenty-eighth AB. A
                // table wider than 702 columns makes columns[colCount] throw
                // ArgumentOutOfRangeException, which is not caught here.
                int colCount = 0;
                foreach(DataColumn dc in formatDt.Columns){
                    dc.ColumnName = columns[colCount];
                    colCount++;
                }
            }
            // Collects the rows an importer reports as not imported. It starts empty and every
            // importer receives it. After the dispatch, its row count becomes the "Failed" figure
            // and its contents are returned to the caller as JSON.
            DataTable dt = new DataTable ();
            // Passed by ref so the importer can report how many rows it imported; it stays 0 if
            // the importer never changes it.
            int num_success = 0;
            // The SPJ voucher test runs before the switch, so any master_type it accepts goes to
            // Import_SPJournalVoucher, even one that also appears in a case below. That importer
            // receives colMapping together with the dynamic rows, not formatDt.
            if (LANRERIAConvert.IsSPJVoucher(master_type)) {
                ret = FWImportFunction.Import_SPJournalVoucher (extData, master_type, colMapping, formatted, ref num_success, dt);
            } else {
                // Each group of cases shares one importer. Master-style importers take formatted
                // without colMapping. The transaction importers take colMapping plus either
                // formatDt (orders, requisitions, inter-branch, invoices, journal, cash/bank,
                // delivery, stock adjustment, material receipt/issue) or formatted (expense claim,
                // job booking, leave, service repair, RM service, tertiary sales, work order).
                switch (master_type)
                {
                    case LANRERIAMenuMaster.OpeningStock:
                        ret = FWImportFunction.Import_OpeningStock (extData, master_type, formatted, ref num_success, dt);
                        break;
                    
                    case LANRERIAMenuMaster.RetailMaster:
                        // This is the only importer here that is not given master_type.
                        ret = FWImportFunction.Import_RetailerMaster (extData, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.Division:
                        ret = FWImportFunction.Import_DivisionMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.ESIDispMaster:
                        ret = FWImportFunction.Import_ESIDispensaryMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.LeaveMaster:
                        ret = FWImportFunction.Import_LeaveMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.LoanScheme:
                        ret = FWImportFunction.Import_LoanSchemes (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.ITDeductionMaster:
                        ret = FWImportFunction.Import_ITDeductionMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.TenderType:
                        ret = FWImportFunction.Import_TenderTypeMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.GL:
                        ret = FWImportFunction.Import_GeneralLedger (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.Employee:
                        ret = FWImportFunction.Import_EmployeeMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    // All of these partner kinds go to one importer; master_type is the only
                    // argument that differs between them here.
                    case LANRERIAMenuMaster.Party:
                    case LANRERIAMenuMaster.CUSTOMER:
                    case LANRERIAMenuMaster.SUPPLIER:
                    case LANRERIAMenuMaster.FA_OtherParty:
                    case LANRERIAMenuMaster.Lead:
                    case LANRERIAMenuMaster.Transporter:
                    case LANRERIAMenuMaster.Agent:
                    case LANRERIAMenuMaster.Consignee:
                        ret = FWImportFunction.Import_BusinessPartnerMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.ItemGroups:
                    case LANRERIAMenuMaster.ItemGroupLvl1:
                    case LANRERIAMenuMaster.ItemGroupLvl2:
                    case LANRERIAMenuMaster.ItemGroupLvl3:
                    case LANRERIAMenuMaster.ItemGroupLvl4:
                        ret = FWImportFunction.Import_ItemGroupMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.Item:
                    case LANRERIAMenuMaster.Composition:
                        ret = FWImportFunction.Import_ItemMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.KITAssemblies:
                        ret = FWImportFunction.Import_SubItemMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.ServiceActivities:
                        ret = FWImportFunction.Import_ServiceActivityMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.ItemSubGroup:
                    case LANRERIAMenuMaster.ItemSubGroupLvl1:
                    case LANRERIAMenuMaster.ItemSubGroupLvl2:
                    case LANRERIAMenuMaster.ItemSubGroupLvl3:
                    case LANRERIAMenuMaster.ItemSubGroupLvl4:
                        ret = FWImportFunction.Import_ItemSubGroupMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.CashDiscount:
                        ret = FWImportFunction.Import_CashDiscountMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.Bank:
                        ret = FWImportFunction.Import_BankMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.Currency:
                        ret = FWImportFunction.Import_CurrencyMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.HSNCodeMaster:
                        ret = FWImportFunction.Import_HSNCodeMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.GSTTaxCode:
                        ret = FWImportFunction.Import_GSTTaxCodeMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.ProductGroupMaster:
                    case LANRERIAMenuMaster.CustomerGroup:
                    case LANRERIAMenuMaster.SupplierGroup:
                    case LANRERIAMenuMaster.OtherPartyGroup:
                    case LANRERIAMenuMaster.Program:
                    case LANRERIAMenuMaster.ESIZoneMaster:
                    case LANRERIAMenuMaster.ESIDivisionMaster:
                    case LANRERIAMenuMaster.ReligionMaster:
                    case LANRERIAMenuMaster.EmpCasteMaster:
                    case LANRERIAMenuMaster.MaritalStatus:
                    case LANRERIAMenuMaster.ModeOfTravel:
                    case LANRERIAMenuMaster.EmpStateMaster:
                    case LANRERIAMenuMaster.EmpNationMaster:
                    case LANRERIAMenuMaster.EmpZoneMaster:
                    case LANRERIAMenuMaster.EmpDivisionMaster:
                    case LANRERIAMenuMaster.EmpFunctionMaster:
                    case LANRERIAMenuMaster.EmpResidentSt:
                    case LANRERIAMenuMaster.EmpFacility:
                    case LANRERIAMenuMaster.EmpAttendType:
                    case LANRERIAMenuMaster.BloodGroup:
                    case LANRERIAMenuMaster.JobGroup:
                    case LANRERIAMenuMaster.BranchType:
                    case LANRERIAMenuMaster.PenaltyTypeMaster:
                    case LANRERIAMenuMaster.FieldSalesPerson:
                    case LANRERIAMenuMaster.FA_GenCategory:
                    case LANRERIAMenuMaster.FA_BFlowCategory:
                    case LANRERIAMenuMaster.FA_AccessCategory:
                    case LANRERIAMenuMaster.BarCoding:
                    case LANRERIAMenuMaster.BusinessType:
                    case LANRERIAMenuMaster.FiscalYear:
                    case LANRERIAMenuMaster.Industry:
                    case LANRERIAMenuMaster.FA_AssetStatus:
                    case LANRERIAMenuMaster.EmployeeType:
                    case LANRERIAMenuMaster.AssetMaster:
                    case LANRERIAMenuMaster.Area:
                    case LANRERIAMenuMaster.Region:
                    case LANRERIAMenuMaster.Territory:
                    case LANRERIAMenuMaster.Route:
                    case LANRERIAMenuMaster.UnitOfMeasure:
                    case LANRERIAMenuMaster.Brand:
                        // The longest list of kinds shares Import_CommonMaster; as with the other
                        // shared importers, master_type is what sets the kinds apart in the call.
                        ret = FWImportFunction.Import_CommonMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.EmpGradeMaster:
                    case LANRERIAMenuMaster.EmpDepartmentMaster:
                    case LANRERIAMenuMaster.EmpSubDepartmentMaster:
                    case LANRERIAMenuMaster.DesignationMaster:
                    case LANRERIAMenuMaster.SalaryCode:
                    case LANRERIAMenuMaster.PayGroup:
                    case LANRERIAMenuMaster.EOLMaster:
                    case LANRERIAMenuMaster.TaxRegimeMaster:
                        ret = FWImportFunction.Import_PayCommonMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.EmpHierarchy:
                    case LANRERIAMenuMaster.FitmentType:
                        ret = FWImportFunction.Import_HRCommonMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.VehicleCategory:
                    case LANRERIAMenuMaster.VehiclePStatus:
                    case LANRERIAMenuMaster.VehicleOwner:
                    case LANRERIAMenuMaster.JobCategory:
                    case LANRERIAMenuMaster.ServiceCenter:
                    case LANRERIAMenuMaster.ExecutionType:
                    case LANRERIAMenuMaster.ECardType:
                    case LANRERIAMenuMaster.AMCMaster:
                    case LANRERIAMenuMaster.VehicleMake:
                    case LANRERIAMenuMaster.VehicleModel:
                    case LANRERIAMenuMaster.VehicleColor:
                    case LANRERIAMenuMaster.FuelType:
                    case LANRERIAMenuMaster.ServiceType:
                    case LANRERIAMenuMaster.InsuranceCompany:
                        ret = FWImportFunction.Import_GarCommonMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.SubLedger:
                        ret = FWImportFunction.Import_SubLedger (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.ProjectMaster:
                        ret = FWImportFunction.Import_ProjectMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.ProjectGroup:
                        ret = FWImportFunction.Import_ProjectGroup (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.SubParty:
                        ret = FWImportFunction.Import_SubPartyMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.SalesTeam:
                        ret = FWImportFunction.Import_SalesTeamMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.User:
                        ret = FWImportFunction.Import_UserMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.PrintingPress:
                        ret = FWImportFunction.Import_PrintingPressMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.BranchOutlet:
                    case LANRERIAMenuMaster.OtherBranch:
                        ret = FWImportFunction.Import_BranchMaster (extData, master_type, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.SalesOrder:
                    case LANRERIAMenuMaster.PurchaseOrder:
                    case LANRERIAMenuMaster.PurchaseReturn:
                    case LANRERIAMenuMaster.Quotation:
                    case LANRERIAMenuMaster.SAO:
                    case LANRERIAMenuMaster.SalesOrderReturn:
                    case LANRERIAMenuMaster.SalesOrderCSR:
                    case LANRERIAMenuMaster.PreSales:
                    case LANRERIAMenuMaster.PreSalesCSR:
                    case LANRERIAMenuMaster.Estimation:
                    case LANRERIAMenuMaster.EstimationCSR:
                    case LANRERIAMenuMaster.CommercialInvoice:
                    case LANRERIAMenuMaster.CommercialInvoiceCSR:
                    case LANRERIAMenuMaster.InstallationOrder:
                    case LANRERIAMenuMaster.InstallationOrderCSR:
                        // Orders receive the layout map and the letter-named table; the trailing
                        // flag is fixed to false for every kind in this group.
                        ret = FWImportFunction.Import_Order(extData, master_type, colMapping, formatDt, ref num_success, dt, false);
                        break;
                    case LANRERIAMenuMaster.ProdOrder:
                        ret = FWImportFunction.Import_ProductionOrder (extData, master_type, colMapping, formatDt, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.ProdOrderRequest:
                    case LANRERIAMenuMaster.ProdOrderRequestCSR:
                    case LANRERIAMenuMaster.RequisitionQuotation:
                    case LANRERIAMenuMaster.SupplierOfferAssessment:
                    case LANRERIAMenuMaster.ProdPlanning:
                    case LANRERIAMenuMaster.ProdRouting:
                    case LANRERIAMenuMaster.ProdOrderSplit:
                    case LANRERIAMenuMaster.ProdPlanEntry:
                    case LANRERIAMenuMaster.EstimationTender:
                    case LANRERIAMenuMaster.BOMHistory:
                    case LANRERIAMenuMaster.ProdOrderHistory:
                    case LANRERIAMenuMaster.WorkOrderHistory:
                    case LANRERIAMenuMaster.PaymentRequest:
                        ret = FWImportFunction.Import_Requisition (extData, master_type, colMapping, formatDt, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.InterbranchIssue:
                    case LANRERIAMenuMaster.InterbranchReceipt:
                    case LANRERIAMenuMaster.InterbranchOrder:
                    case LANRERIAMenuMaster.InterbranchTransfer:
                    case LANRERIAMenuMaster.InterbranchIssueReturn:
                    case LANRERIAMenuMaster.InterbranchReceiptReturn:
                        ret = FWImportFunction.Import_InterBranch (extData, master_type, colMapping, formatDt, ref num_success, dt, false);
                        break;
                    case LANRERIAMenuMaster.Invoice:
                    case LANRERIAMenuMaster.InvoiceRegister:
                    case LANRERIAMenuMaster.TDSVoucher:
                    case LANRERIAMenuMaster.PayableVoucher:
                    case LANRERIAMenuMaster.ReceivableVoucher:
                    case LANRERIAMenuMaster.Payable:
                    case LANRERIAMenuMaster.RetailBilling:
                    case LANRERIAMenuMaster.ParkedTrans:
                    case LANRERIAMenuMaster.POSReturn:
                    case LANRERIAMenuMaster.InvRegRetInvType:
                    case LANRERIAMenuMaster.Receivable:
                    case LANRERIAMenuMaster.PartyReturnRegister:
                    case LANRERIAMenuMaster.RetailerInvoiceSales:
                    case LANRERIAMenuMaster.RetailerInvoiceReturn:
                    case LANRERIAMenuMaster.ExportInvoice:
                    case LANRERIAMenuMaster.RetPayablePayment:
                    case LANRERIAMenuMaster.RetPayable:
                    case LANRERIAMenuMaster.CreditRefund:
                        // Every invoice, payable and receivable kind in this group gets the same
                        // pair of fixed flags, so a change to either flag here affects all of them
                        // together.
                        ret = FWImportFunction.Import_Invoice (extData, master_type, colMapping, formatDt, ref num_success, dt, false, true);
                        break;
                    case LANRERIAMenuMaster.JournalVoucher:
                    case LANRERIAMenuMaster.CreditNote:
                    case LANRERIAMenuMaster.DebitNote:
                    case LANRERIAMenuMaster.AdjustVoucher:
                    case LANRERIAMenuMaster.InterestVoucher:
                    case LANRERIAMenuMaster.TaxVoucher:
                        ret = FWImportFunction.Import_JournalVoucher (extData, master_type, colMapping, formatDt, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.CashVoucher:
                    case LANRERIAMenuMaster.BankVoucher:
                    case LANRERIAMenuMaster.PaymentVoucher:
                    case LANRERIAMenuMaster.ReceiptVoucher:
                    case LANRERIAMenuMaster.ServicePayments:
                    case LANRERIAMenuMaster.ServiceReceipts:
                    case LANRERIAMenuMaster.BankStatement:
                        ret = FWImportFunction.Import_CashBankVoucher (extData, master_type, colMapping, formatDt, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.DeliveryNote:
                    case LANRERIAMenuMaster.ShipmentNote:
                    case LANRERIAMenuMaster.SalesReturn:
                    case LANRERIAMenuMaster.PartyReturn:
                    case LANRERIAMenuMaster.DeliveryChallan:
                    case LANRERIAMenuMaster.DeliveryChallanJW:
                    case LANRERIAMenuMaster.ReceiptNoteJW:
                    case LANRERIAMenuMaster.GoodsReceiptNote:
                    case LANRERIAMenuMaster.DCRegister:
                    case LANRERIAMenuMaster.StoreIssueJW:
                    case LANRERIAMenuMaster.ServiceDCReceipt:
                    case LANRERIAMenuMaster.ServiceDCDelivery:
                    case LANRERIAMenuMaster.JobDelivery:
                    case LANRERIAMenuMaster.JobWorkShopDelivery:
                    case LANRERIAMenuMaster.InOutPass:
                    case LANRERIAMenuMaster.CapitalGoodsReceiptNote:
                    case LANRERIAMenuMaster.JWDeliveryGRN:
                    case LANRERIAMenuMaster.DefectiveSaleReceipt:
                    case LANRERIAMenuMaster.WarrantyPendingClaims:
                        ret = FWImportFunction.Import_Delivery (extData, master_type, colMapping, formatDt, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.StockWriteOff:
                    case LANRERIAMenuMaster.StockAdjustJW:
                    case LANRERIAMenuMaster.PhysicalStockVerification:
                        ret = FWImportFunction.Import_StockAdjustment (extData, master_type, colMapping, formatDt, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.ExpenseClaim:
                    case LANRERIAMenuMaster.EmpAdvance:
                        ret = FWImportFunction.Import_ExpenseClaim (extData, master_type, colMapping, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.JobBookingRepair:
                        ret = FWImportFunction.Import_JobBookingRepair (extData, master_type, colMapping, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.LeaveApplication:
                        ret = FWImportFunction.Import_LeaveApplication (extData, master_type, colMapping, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.ProdMaterialConsumption:
                    case LANRERIAMenuMaster.ProductionIssue:
                    case LANRERIAMenuMaster.StdTransformation:
                    case LANRERIAMenuMaster.ProdOutputReceipt:
                    case LANRERIAMenuMaster.LabourProdOutputReceipt:
                    case LANRERIAMenuMaster.SamplePreparationProcess:
                    case LANRERIAMenuMaster.GRNIssueProcess:
                    case LANRERIAMenuMaster.ProdProgressMonitoring:
                    case LANRERIAMenuMaster.MRNIssue:
                    case LANRERIAMenuMaster.ProdMaterialConfirmation:
                    case LANRERIAMenuMaster.ProdOperationConfirmation:
                    case LANRERIAMenuMaster.ProdPlanConfirmation:
                    case LANRERIAMenuMaster.JobReceiptForRepair:
                    case LANRERIAMenuMaster.JobCardRepair:
                    case LANRERIAMenuMaster.JobPickingAndRepair:
                    case LANRERIAMenuMaster.GatePass:
                    case LANRERIAMenuMaster.InspectionOut:
                    case LANRERIAMenuMaster.FAShiftAssetLocation:
                        ret = FWImportFunction.Import_MaterialReceiptIssue (extData, master_type, colMapping, formatDt, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.ServiceRepairReceiptIssue:
                    case LANRERIAMenuMaster.RMoveToJobReceipt:
                    case LANRERIAMenuMaster.RMoveToJobDelivery:
                    case LANRERIAMenuMaster.CRoomToJobReceipt:
                    case LANRERIAMenuMaster.CRoomToJobDelivery:
                    case LANRERIAMenuMaster.JobReceiptAndRepair:
                        ret = FWImportFunction.Import_ServiceRepairReceiptIssue (extData, master_type, colMapping, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.RMReceiptIssueService:
                    case LANRERIAMenuMaster.ServMaterialModification:
                    case LANRERIAMenuMaster.SAOMaterialModification:
                    case LANRERIAMenuMaster.PSMaterialModification:
                    case LANRERIAMenuMaster.WorkOrderCSR:
                    case LANRERIAMenuMaster.GarWorkOrder:
                    case LANRERIAMenuMaster.JobCard:
                    case LANRERIAMenuMaster.GarJobCard:
                        ret = FWImportFunction.Import_RMReceiptIssueService (extData, master_type, colMapping, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.TertiarySalesRegistration:
                        ret = FWImportFunction.Import_TertiarySalesRegistration (extData, master_type, colMapping, formatted, ref num_success, dt);
                        break;
                    case LANRERIAMenuMaster.WorkOrder:
                        ret = FWImportFunction.Import_WorkOrder (extData, master_type, colMapping, formatted, ref num_success, dt);
                        break;
                    // A master_type that matches no case runs no importer, so ret and num_success
                    // keep their earlier values and the ReturnCode check below decides the
                    // outcome.
                    default:
                        break;
                }
            }
            // Any importer result other than Success is passed on unchanged, so its own message
            // reaches the caller and the failed-row table is not attached.
            if ((int)ret.ReturnCode != (int)LANRERIAServiceError.Success) {
                return FWUtilityFunction.ReturnWithQuery (ret);
            }
            // Builds the summary text. With 8 rows imported and 2 failed it reads "Import Result:
            // Success 8 Failed 2". With none imported and 3 failed it reads "Import Result:
            // Failed 3", with two spaces, because the failed part carries its own leading space.
            // With neither it is just "Import Result: ".
            string msg = "Import Result: ";
            if (num_success > 0) {
                msg += "Success " + num_success;
            }
            // Each row left in dt by the importer counts as one failed row.
            if (dt != null && dt.Rows.Count > 0) {
                msg += " Failed " + dt.Rows.Count;
            }
            // A fresh Success result replaces the importer's, so any message the importer set is
            // dropped in favour of the summary. The failed rows are attached as JSON even when dt
            // has no rows.
            ret = new LANRERIAServiceRetObject (LANRERIAServiceError.Success, msg);
            ret.JsonDataTable = LANRERIAConvert.DataTableToJSon (dt);
            return FWUtilityFunction.ReturnWithQuery (ret);
        }


    }

}
