/*
 * Serves Excel import support: it hands out a stored template workbook for a menu or voucher type,
 * and reads or replaces the named column mappings that tie template fields to sheet columns.
 * DownloadExcelImportFormat maps the LANRERIAMenuMaster value to a template file name, finds that
 * file under the Excel import format root and returns its bytes serialized as JSON.
 * GetExcelColumnMapping and SaveExcelColumnMapping both first obtain APIExtendedData from a fresh
 * return object and stop if none is available. The read passes the menu type and format name to
 * FWImportFunction, while the save validates the mapping and then queues one delete plus one
 * insert per entry for LANRERIAWebDataUtility.SetData. The two mapping methods share only their
 * key, the menu type together with the format name.
 */
using System;
using System.Collections.Generic;
using System.IO;

using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using System.Transactions;
using System.Windows.Forms;
using System.Drawing;
using Newtonsoft.Json;

namespace SyreZa
{
    public partial class FWImportService : IFWImportInterface
    {
        /// <summary>
        /// Resolves the template through three gates, each returning early with ReturnCode Default
        /// and its own message: no file name known for the type, no file at the computed path, or a
        /// failed or oversized byte read. Only a successful read goes through ReturnOK; every
        /// failure goes through FWUtilityFunction.ReturnWithQuery.
        /// </summary>
        public LANRERIAServiceRetObject DownloadExcelImportFormat(LANRERIAMenuMaster master_type, string format_id)
        {
            // Starts out as a failure result; each exit below overwrites the code and message or
            // fills in the payload.
            LANRERIAServiceRetObject return_object = new LANRERIAServiceRetObject(LANRERIAServiceError.Default, "Error");
            if (format_id == null) { format_id = ""; }

            //-------------------------------------------------------------------------------------
            string filename = string.Empty;
            // The SP journal voucher test runs before the switch, so any type it accepts gets the
            // SP Journal Voucher template even if that type also appears as a case below.
            if (LANRERIAConvert.IsSPJVoucher(master_type) == true)
            {
                filename = "SP Journal Voucher.xlsx";
            }
            else switch (master_type)
            {
                case LANRERIAMenuMaster.AdminExpensesGeneralMaster: filename = "Admin Expenses GL.xlsx"; break;
                case LANRERIAMenuMaster.BankMaster: filename = "Bank Master.xlsx"; break;
                case LANRERIAMenuMaster.BranchMaster: filename = "Branch Master.xlsx"; break;
                case LANRERIAMenuMaster.ClosingStockStorePointMaster: filename = "WareHouse.xlsx"; break;                
                case LANRERIAMenuMaster.CustomerBrandMaster: filename = "Brand Master.xlsx"; break;
                // These partner types fall through to one shared workbook, so all of them download
                // the same Business Partner Master layout.
                case LANRERIAMenuMaster.VendorMaster:                
                case LANRERIAMenuMaster.AssetContractorMaster:
                case LANRERIAMenuMaster.InsuranceAgentMaster:
                case LANRERIAMenuMaster.ProfessionalTaxMaster:
                case LANRERIAMenuMaster.OtherVendorMaster:
                case LANRERIAMenuMaster.CustomerMaster:
                case LANRERIAMenuMaster.ContractorMaster: filename = "Business Partner Master.xlsx";
                    break;
                case LANRERIAMenuMaster.CashDiscountGroupMaster: filename = "Cash Discount Master.xlsx"; break;
                case LANRERIAMenuMaster.CityMaster: filename = "City.xlsx"; break;
                case LANRERIAMenuMaster.CodeClassificationMaster: filename = "Classification Code Master.xlsx"; break;
                case LANRERIAMenuMaster.CountryMaster: filename = "Country.xlsx"; break;
                case LANRERIAMenuMaster.CurrencyMaster: filename = "Currency Master.xlsx"; break;
                case LANRERIAMenuMaster.RetailerBrandMaster: filename = "Customer Brand Master.xlsx"; break;
                case LANRERIAMenuMaster.DispatchRouteMaster: filename = "Dispatch Route Master.xlsx"; break;
                case LANRERIAMenuMaster.DivisionMaster: filename = "Division Master.xlsx"; break;
                case LANRERIAMenuMaster.DocumentCategoryMaster: filename = "Document Category Master.xlsx"; break;
                case LANRERIAMenuMaster.ChartOfAccount: filename = "General Ledger Group.xlsx"; break;
                case LANRERIAMenuMaster.GeneralLedgerMaster: filename = "General Ledger Master.xlsx"; break;
                case LANRERIAMenuMaster.GSTTaxCodeMaster: filename = "GST Tax Code Master.xlsx"; break;
                case LANRERIAMenuMaster.HSNSACCodeMaster: filename = "HSN Code Master.xlsx"; break;
                case LANRERIAMenuMaster.ItemStockTypeMaster: filename = "Item Type Master.xlsx"; break;
                case LANRERIAMenuMaster.ItemUnitsMaster: filename = "ItemUnits.xlsx"; break;
                case LANRERIAMenuMaster.MachineTypeMaster: filename = "Machine Type Master.xlsx"; break;
                case LANRERIAMenuMaster.OperationMaster: filename = "Operations.xlsx"; break;
                case LANRERIAMenuMaster.PackingTypeMaster: filename = "Packing Type Master.xlsx"; break;
                case LANRERIAMenuMaster.VendorCategoryMaster: filename = "Party Category.xlsx"; break;
                case LANRERIAMenuMaster.PartyPriorityMaster: filename = "Party Priority Master.xlsx"; break;
                case LANRERIAMenuMaster.PriceCategoryMaster: filename = "Price Category.xlsx"; break;
                // OtherCreditorMaster and PrintingPressMaster resolve to the same file name, so
                // both download an identical template.
                case LANRERIAMenuMaster.OtherCreditorMaster: filename = "Printing Press Master.xlsx"; break;
                case LANRERIAMenuMaster.PrintingPressMaster: filename = "Printing Press Master.xlsx";
                    break;
                case LANRERIAMenuMaster.ProjectSiteTypeMaster: filename = "ProjectSite Type Master.xlsx"; break;
                case LANRERIAMenuMaster.ProjectGroupMaster: filename = "Project Group Master.xlsx"; break;
                case LANRERIAMenuMaster.RackMaster: filename = "Rack.xlsx"; break;
                case LANRERIAMenuMaster.RegionMaster: filename = "Region Master.xlsx"; break;
                case LANRERIAMenuMaster.RetailerCategoryMaster: filename = "Retailer Category Master.xlsx"; break;
                case LANRERIAMenuMaster.EmployeeTeamMaster:
                case LANRERIAMenuMaster.CustomerTeamMaster: filename = "Sales Team Master.xlsx"; break;
                case LANRERIAMenuMaster.SpecificationTypeMaster: filename = "Specification Type Master.xlsx"; break;
                case LANRERIAMenuMaster.StateMaster: filename = "State.xlsx"; break;
                case LANRERIAMenuMaster.ItemSubMaster: filename = "Sub Item Master.xlsx"; break;
                case LANRERIAMenuMaster.VendorSubLedgerMaster: filename = "Sub Ledger.xlsx"; break;
                case LANRERIAMenuMaster.CustomerSubLedgerMaster: filename = "Sub Party.xlsx"; break;
                case LANRERIAMenuMaster.TDSSectionMaster: filename = "TDSSection.xlsx"; break;
                case LANRERIAMenuMaster.TenderTypeMaster: filename = "Tender Type Master.xlsx"; break;
                case LANRERIAMenuMaster.TermsandConditionMaster: filename = "TermsAndConditions.xlsx"; break;
                case LANRERIAMenuMaster.WarehouseGroupMaster: filename = "Warehouse Group Master.xlsx"; break;
                case LANRERIAMenuMaster.WarrantyTypeMaster: filename = "Warranty Type Master.xlsx"; break;
                case LANRERIAMenuMaster.FabricationPaymentReceipt:
                case LANRERIAMenuMaster.WelfarePaymentReceipt:
                case LANRERIAMenuMaster.AssetPaymentReceipt:
                case LANRERIAMenuMaster.SalesExpensesPaymentReceipt:
                case LANRERIAMenuMaster.ServiceRepairPaymentReceipt:
                case LANRERIAMenuMaster.CapitalPaymentReceipt:
                case LANRERIAMenuMaster.PurchasePaymentReceipt:
                case LANRERIAMenuMaster.AdminExpensesPaymentReceipt:
                case LANRERIAMenuMaster.WorkContractAdvanceAdjustment:
                case LANRERIAMenuMaster.WorkContractAdvanceVoucher:
                case LANRERIAMenuMaster.CapitalPaymentReceipt_Temp:
                case LANRERIAMenuMaster.AdminExpensesPaymentReceipt_Temp:
                case LANRERIAMenuMaster.PurchasePaymentReceipt_Temp:
                case LANRERIAMenuMaster.FabricationPaymentReceipt_Temp:
                case LANRERIAMenuMaster.ServiceRepairPaymentReceipt_Temp:
                case LANRERIAMenuMaster.AssetPaymentReceipt_Temp:
                case LANRERIAMenuMaster.WelfarePaymentReceipt_Temp:
                // Every payment and receipt type in this group, including each _Temp counterpart,
                // maps to the single Invoice template.
                case LANRERIAMenuMaster.SalesExpensesPaymentReceipt_Temp:  filename = "Invoice.xlsx";break;

                case LANRERIAMenuMaster.CapitalContraVoucher:
                case LANRERIAMenuMaster.CapitalJournalVoucher:
                case LANRERIAMenuMaster.CapitalReceiptVoucher:
                case LANRERIAMenuMaster.CapitalPaymentVoucher:
                case LANRERIAMenuMaster.CashPaymentVoucher:
                case LANRERIAMenuMaster.CashReceiptVoucher:
                case LANRERIAMenuMaster.BankPaymentVoucher:
                    filename = "Cash Bank Voucher.xlsx";break;

                case LANRERIAMenuMaster.SubContractorInwardProcess:
                case LANRERIAMenuMaster.AssetInwardProcess:
                case LANRERIAMenuMaster.FabricationInwardProcess:
                case LANRERIAMenuMaster.PurchaseInwardProcess:
                case LANRERIAMenuMaster.ServiceRepairInwardProcess:
                case LANRERIAMenuMaster.CapitalInwardProcess:
                case LANRERIAMenuMaster.DispatchProcess:
                case LANRERIAMenuMaster.AssetOutwardProcess:
                case LANRERIAMenuMaster.SubcontractorOutwardProcess:
                case LANRERIAMenuMaster.SubContractorDispatchProcess:
                case LANRERIAMenuMaster.ServiceRepairOutwardProcess:
                case LANRERIAMenuMaster.ServiceRepairDispatchProcess:
                case LANRERIAMenuMaster.FabricationOutwardProcess:
                case LANRERIAMenuMaster.CustomerSalesInvoice:
                case LANRERIAMenuMaster.ExportInvoice:
                case LANRERIAMenuMaster.BranchTransferInward:
                case LANRERIAMenuMaster.BranchTransferOutward:
                case LANRERIAMenuMaster.JobCompletionVerification:
                case LANRERIAMenuMaster.JobCompletionApproval:
                    filename = "Delivery.xlsx";break;

                case LANRERIAMenuMaster.EmployeeMaster:
                    filename = "Employee Master.xlsx";break;

                case LANRERIAMenuMaster.ExpenseClaimApproval:
                case LANRERIAMenuMaster.SRO_Expense: filename = "Expense Claim.xlsx"; break;

                case LANRERIAMenuMaster.AndonRegister:
                case LANRERIAMenuMaster.SaleOrder:
                case LANRERIAMenuMaster.BranchProductionPlanning:
                case LANRERIAMenuMaster.BranchProductionApproval:
                case LANRERIAMenuMaster.PurchaseOrder:
                case LANRERIAMenuMaster.ExportSalesOrder:
                case LANRERIAMenuMaster.SubContractorPurchaseOrder:
                case LANRERIAMenuMaster.PurchaseOrderAmendment:
                case LANRERIAMenuMaster.AssetPurchaseOrder:
                case LANRERIAMenuMaster.ServiceRepairPurchaseOrder:
                case LANRERIAMenuMaster.CapitalPurchaseOrder:
                case LANRERIAMenuMaster.FabricationPurchaseOrder:
                case LANRERIAMenuMaster.AMCPurchaseOrder:
                case LANRERIAMenuMaster.SubContractorPurchaseOrderAmendment:
                // Order-like documents, from sale orders through amendments to quotations, share
                // one Order template, so a column change in that workbook reaches every type in
                // this group.
                case LANRERIAMenuMaster.Quotation: filename = "Order.xlsx";break;

                case LANRERIAMenuMaster.StockandConsumptionRegister:
                case LANRERIAMenuMaster.BalesConsumption:
                case LANRERIAMenuMaster.BranchTransferAdvice:
                case LANRERIAMenuMaster.BranchTransferAdviceApproval:
                case LANRERIAMenuMaster.BranchTransferAdviceAcceptance:
                case LANRERIAMenuMaster.BranchTransferAdviceCancellation: filename = "Inter Branch.xlsx";break;

                case LANRERIAMenuMaster.ItemGroupMaster: 
                case LANRERIAMenuMaster.FinishedItemGroupMaster: 
                case LANRERIAMenuMaster.RawMaterialGroupMaster: 
                case LANRERIAMenuMaster.ServiceSubGroupMaster: 
                case LANRERIAMenuMaster.DyeingGroupMaster:
                    filename = "Item Group Master.xlsx";break;

                case LANRERIAMenuMaster.ItemMaster: 
                case LANRERIAMenuMaster.FallBackItemMaster: 
                    filename = "Item Master.xlsx";
                    break;
                case LANRERIAMenuMaster.ServiceActivityMaster: filename = "Service Activity.xlsx"; break;
                case LANRERIAMenuMaster.ItemSubGroupMaster: 
                case LANRERIAMenuMaster.ServiceGroupMaster: 
                case LANRERIAMenuMaster.RawMaterialSubGroupMaster: 
                case LANRERIAMenuMaster.FinishedItemSubGroupMaster: 
                case LANRERIAMenuMaster.DyeingSubGroupMaster:
                    filename = "Item Sub Group Master.xlsx"; break;

                case LANRERIAMenuMaster.JobBooking: filename = "Job Booking.xlsx"; break;
                                    
                case LANRERIAMenuMaster.Payment:
                case LANRERIAMenuMaster.LiquidEntry:
                case LANRERIAMenuMaster.Receipt:
                case LANRERIAMenuMaster.Contra:
                case LANRERIAMenuMaster.DepartmentJournal:
                case LANRERIAMenuMaster.ContraDeposit: filename = "Journal Voucher.xlsx"; break;

                case LANRERIAMenuMaster.HSRListing: filename = "Leave Application.xlsx"; break;

                case LANRERIAMenuMaster.AcOut:
                case LANRERIAMenuMaster.AdjustmentIn:
                case LANRERIAMenuMaster.AdjustmentOut: filename = "Material Adjustment.xlsx";break;                
                case LANRERIAMenuMaster.AssetInspection:
                case LANRERIAMenuMaster.AssetGRN:
                case LANRERIAMenuMaster.CapitalInspection:
                case LANRERIAMenuMaster.CapitalGRN:
                case LANRERIAMenuMaster.Inspection:
                case LANRERIAMenuMaster.GoodsReceiptNote:
                case LANRERIAMenuMaster.ServiceRepairInspection:
                case LANRERIAMenuMaster.ServiceRepairGRN:
                case LANRERIAMenuMaster.SubContractorInspection:
                case LANRERIAMenuMaster.SubContractorGRN:
                case LANRERIAMenuMaster.FabricationInspection:
                case LANRERIAMenuMaster.FabricationGRN:
                case LANRERIAMenuMaster.ProductionReturnListing:
                case LANRERIAMenuMaster.ProductionReturnInspection:
                case LANRERIAMenuMaster.ProductionReturnGRN: 
                case LANRERIAMenuMaster.CustomerReturnListing:
                case LANRERIAMenuMaster.CustomerReturnInspection:
                // Inspection, GRN and return types across the asset, capital, service repair,
                // subcontractor, fabrication, production and customer groups all share the
                // Material Receipt Issue template.
                case LANRERIAMenuMaster.CustomerReturnGRN: filename = "Material Receipt Issue.xlsx";break;

                case LANRERIAMenuMaster.OpeningStock: filename = "Opening Stock.xlsx";break;
                case LANRERIAMenuMaster.ProductionOrder: filename = "Production Order.xlsx"; break;
                case LANRERIAMenuMaster.ProjectMaster: filename = "Project Master.xlsx"; break;

                case LANRERIAMenuMaster.SubContractorPOReceived:
                case LANRERIAMenuMaster.AssetPOReceived:
                case LANRERIAMenuMaster.PurchaseIndent:
                case LANRERIAMenuMaster.AMCIndent:
                case LANRERIAMenuMaster.ItemIndent:
                case LANRERIAMenuMaster.ServiceRepairPOReceived:
                case LANRERIAMenuMaster.CapitalPOReceived:
                case LANRERIAMenuMaster.FabricationPOReceived:
                case LANRERIAMenuMaster.ServiceRepairIndent:
                case LANRERIAMenuMaster.CapitalIndent:
                case LANRERIAMenuMaster.AssetIndent:
                case LANRERIAMenuMaster.FabricationIndent:
                case LANRERIAMenuMaster.Requisition: filename = "Requisition.xlsx";break;

                case LANRERIAMenuMaster.RetailerMaster: filename = "Retailer Master.xlsx"; break;

                case LANRERIAMenuMaster.InHouseServiceChallanReceipt:
                case LANRERIAMenuMaster.ServiceRepairChallanReceipt:
                case LANRERIAMenuMaster.ServiceRepairChallanIssue:
                case LANRERIAMenuMaster.ChallanReceipt:
                case LANRERIAMenuMaster.ChallanIssue:
                case LANRERIAMenuMaster.InHouseServiceChallanIssue: filename = "Service Repair Receipt Issue.xlsx"; break;

                case LANRERIAMenuMaster.DistributorSearch: filename = "Tertiary Sales Registration.xlsx"; break;
                case LANRERIAMenuMaster.WorkOrder: filename = "Work Order.xlsx";break;

                case LANRERIAMenuMaster.RMCChallanCancellation:                
                case LANRERIAMenuMaster.RMCChallanIssue:
                case LANRERIAMenuMaster.RMCChallanReceipt:
                case LANRERIAMenuMaster.RMCChallanReceiptApproval:
                case LANRERIAMenuMaster.RMCChallanReceiptCancellation:
                case LANRERIAMenuMaster.RMCIndentCancellation:
                case LANRERIAMenuMaster.RMCIndentPreparation:
                case LANRERIAMenuMaster.RMCIndentApproval:
                    filename = "RM Receipt Issue Service.xlsx";break;                
            }
            //--------------------------------------------------------------------------------
            if (string.IsNullOrWhiteSpace(filename))
            {
                // A type that matches neither the SP check nor any case leaves filename empty and
                // ends here. For example, a menu value with no case returns this message without
                // touching the file system.
                return_object.ReturnCode = LANRERIAServiceError.Default;
                return_object.Message = "No import format available for the master/voucher";
                return FWUtilityFunction.ReturnWithQuery(return_object);
            }
            //--------------------------------------------------------------------------------
            string filepath = Path.Combine(LANRERIAResourceUtility.GetPath(LANRERIAPath.RootPathExcelImportFormat), filename);
            // The file name is joined to the configured template root. A name listed above whose
            // file is absent from that folder fails at this point, and the message carries the
            // full path that was checked.
            if (File.Exists(filepath) == false) 
            {
                return_object.ReturnCode = LANRERIAServiceError.Default;
                return_object.Message = "No import format available for the master/voucher on path " + filepath;
                return FWUtilityFunction.ReturnWithQuery(return_object);
            }
            //--------------------------------------------------------------------------------
            bool is_file_size_exceed;
            // The null result is tested before the size flag, so a failed read is reported as a
            // conversion failure even if the flag is also set.
            byte[] file_stream = LANRERIAConvert.FileToByteArray(filepath, 0, out is_file_size_exceed);
            if (file_stream == null)
            {
                return_object.ReturnCode = LANRERIAServiceError.Default;
                return_object.Message = "No import format available for the master/voucher (stream conversion fail)";
                return FWUtilityFunction.ReturnWithQuery(return_object);
            }
            else if (is_file_size_exceed == true)
            {
                return_object.ReturnCode = LANRERIAServiceError.Default;
                return_object.Message = "File size exceed";
                return FWUtilityFunction.ReturnWithQuery(return_object);
            }
            else
            {
                // The payload is the JSON form of the workbook's byte array, placed in
                // JsonDataTable, rather than the raw bytes.
                return_object.JsonDataTable = LANRERIAConvert.ClassToJson(file_stream);
                return LANRERIAWebGenericFunction.ReturnOK(return_object);
            }            
        }

        /// <summary>
        /// Returns the stored mapping for a menu type and format name as JSON in JsonDataTable. The
        /// lookup itself is done by FWImportFunction.GetExcelColumnMapping, using the extended data
        /// obtained here.
        /// </summary>
        public LANRERIAServiceRetObject GetExcelColumnMapping(LANRERIAMenuMaster vtype, string format_name)
        {
            string debuginfo = "";
            // AssignedEmptyValue is the starting code. GetExtendedData is handed this object, and
            // when it yields null the object is returned in whatever state it is in at that point.
            LANRERIAServiceRetObject return_object = new LANRERIAServiceRetObject(LANRERIAServiceError.AssignedEmptyValue, "");
            APIExtendedData ex = APIExtendedData.GetExtendedData(return_object);
            if (ex == null) { return FWUtilityFunction.ReturnWithQuery(return_object); }
            //------------------------------
            List<LANRERIAWebExcelColumnMapping> lstExcelColumnMapping = FWImportFunction.GetExcelColumnMapping(ex, vtype, format_name, out debuginfo);
            // Whatever list the lookup returns, including an empty one, is serialized. Both exits
            // of this method go through ReturnWithQuery.
            return_object.JsonDataTable = LANRERIAConvert.ClassToJson(lstExcelColumnMapping);
            return FWUtilityFunction.ReturnWithQuery(return_object);
        }

        /// <summary>
        /// Replaces the saved mapping for one menu type and format name. Blank names and the name
        /// Default are refused before any extended data is fetched. Duplicate sheet columns are
        /// then refused, and only after that is the database work queued.
        /// </summary>
        public LANRERIAServiceRetObject SaveExcelColumnMapping(LANRERIAMenuMaster vtype, string format_name, List<LANRERIAWebExcelColumnMapping> lstExcelColumnMapping)
        {
            // Null, empty and whitespace-only names are all rejected here.
            if (string.IsNullOrWhiteSpace(format_name))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Default, "format_name cannot be left blank"));
            }
            else if (format_name.ToUpper().Trim() == "DEFAULT") 
            {
                // The comparison upper-cases and trims first, so " default " and "Default" are
                // rejected as well. As a result, this method never writes a format named Default.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Default, "format_name cannot be Default"));
            }
            // This uses the same starting code and extended-data gate as the read path. Without
            // extended data, nothing is deleted or saved.
            LANRERIAServiceRetObject return_object = new LANRERIAServiceRetObject(LANRERIAServiceError.AssignedEmptyValue, "");
            APIExtendedData ex = APIExtendedData.GetExtendedData(return_object);
            if (ex == null) { return FWUtilityFunction.ReturnWithQuery(return_object); }
            //--------------------------------------- validations ------------------------------------
            List<string> validator = new List<string>();
            // Checks that no two mapped fields point at the same sheet column. The list must not
            // be null, because both loops enumerate it directly. Entries are compared by exact
            // string equality: "B" twice fails with "Excel Column [B] repeat", while "B" and "b"
            // both pass.
            foreach (LANRERIAWebExcelColumnMapping excelColumn in lstExcelColumnMapping)
            {
                // Entries with no column number are treated as unmapped and may repeat freely. The
                // insert loop below still saves them, with an empty column.
                if (string.IsNullOrWhiteSpace(excelColumn.ExcelColumnNo)) { continue; }

                // The first repeat found stops the method before any delete is queued, so the
                // existing mapping stays as it was.
                if (validator.Contains(excelColumn.ExcelColumnNo))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Default, "Excel Column [" + excelColumn.ExcelColumnNo + "] repeat"));
                }
                validator.Add(excelColumn.ExcelColumnNo);
            }
            //--------------------------------------------------------------------------------
            List<SetDataInfo> setdatainfolist = new List<SetDataInfo>();
            // The delete for the same menu type and format name is queued first. When the list is
            // run in order, the old rows are removed before the new set is inserted, so re-saving
            // a format replaces it instead of adding to it. The menu type is passed as its
            // GetHashCode value; for an enum with an int underlying type, that equals its numeric
            // value.
            setdatainfolist.Add(new SetDataInfo(DatabaseType.Default, LANRERIASetQuerySubType.DeleteConExcelFormat,
            new QueryParamML[]
            {
                new QueryParamML(ParamTypeML.Int, vtype.GetHashCode()),
                new QueryParamML(ParamTypeML.String,format_name),               
            }
            ));
            // One insert is queued per entry, each with a new Guid key. A list of 12 entries
            // yields 13 queued commands: the delete plus 12 inserts. An empty list queues only the
            // delete, which clears the format.
            foreach (LANRERIAWebExcelColumnMapping excelColumn in lstExcelColumnMapping)
            {
                setdatainfolist.Add(new SetDataInfo(DatabaseType.Default, LANRERIASetQuerySubType.SaveConExcelFormat,
                new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                    new QueryParamML(ParamTypeML.Int, vtype.GetHashCode()),
                    new QueryParamML(ParamTypeML.String,format_name),
                    new QueryParamML(ParamTypeML.String,excelColumn.Description),
                    new QueryParamML(ParamTypeML.String,excelColumn.ExcelColumnNo),
                    new QueryParamML(ParamTypeML.String,excelColumn.Remark),
                }
                ));
            }
            // All queued commands go to SetData in a single call, and its result object is what
            // the caller receives.
            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(ex, setdatainfolist));
        }
    }
}
