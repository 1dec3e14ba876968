/*
 * Removes dated records that fall between two given dates from a long set of database tables. The
 * two date strings are parsed and turned into one SQL Server BETWEEN condition that every
 * statement reuses. Some tables go to FWDataFunctions.QueryInPart at once, each with a table name,
 * a Where clause and a batch number. The rest become Delete statements collected in a list and run
 * later through LANRERIAWebDataUtility.SetData. That list runs in passes, and each pass retries
 * only the statements that failed. After every pass, the EtLinkage-guarded order, bill, delivery,
 * receipt and requisition tables go to QueryInPart, and statements that still fail come back as
 * text in an Error result.
 */
using System;
using System.Collections.Generic;

using CR2emb;

using LANRERIAIntUtility;
using Integration;
using LANRERIAIntUserControl;

using System.ServiceModel;
using Newtonsoft.Json;
using System.Web;
using System.ServiceModel.Web;

using StackExchange.Redis;


using System.Windows.Forms;
using System.Net.Http;


namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        /// <summary>
        /// Returns Error in these cases: either argument is null, no extended data object comes
        /// back, an exception is thrown, or queued statements still fail after the retry passes.
        /// Otherwise it returns Success with an empty message. Both ends are used as whole days,
        /// and each table is matched on its own date column, which is VDate for most of them.
        /// </summary>
        public LANRERIAServiceRetObject SplitFinancialYear_DeleteAllTransaction(string FromDate, string ToDate)
        {
            // Only null is rejected here. An empty or badly formed string goes on to the date
            // conversion below, and anything that throws there ends in the catch block's Error
            // result.
            if (FromDate == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: FromDate"));

            // Same null check for the end of the range, with its own message naming the argument.
            if (ToDate == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ToDate"));

            // -----------------------------Intialization -----------------------------
            string SQL_Query = string.Empty;
            // Starts as a generic Error result. It is handed to GetExtendedData and is also the
            // object returned when no data object comes back, so that path answers with whatever
            // this object holds after the call.
            LANRERIAServiceRetObject FCASRO = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            // ----------------------------------------------------------------------- //

            try
            {
                // ds is the data context given to every QueryInPart and SetData call below; all
                // database work in this method goes through it.
                APIExtendedData ds = APIExtendedData.GetExtendedData(FCASRO);

                // Without a data context nothing is run and no statement is built.
                if (ds == null)
                    return FWUtilityFunction.ReturnWithQuery(FCASRO);

                // -----------------------------Get Tag Value -----------------------------
                DateTime DtFrom = LANRERIAConvert.ToDateTimeFromString(FromDate);
                // Only the Date part of both values is used when the SQL condition is built, so
                // any time of day in the input strings is dropped.
                DateTime DtTo = LANRERIAConvert.ToDateTimeFromString(ToDate);

                // Holds the Delete statements still to run. It is only filled below and executed
                // inside the retry loop, so nothing added to it touches the database before the
                // loop starts.
                List<string> DBDataList = new List<string>();
                // Collects the statements that failed during one pass; it becomes the next pass's
                // DBDataList.
                List<string> PartialDone = new List<string>();
                // ----------------------------------------------------------------------- //

                string SQLDateCondition = " Between CONVERT(DateTime,'" + DtFrom.Date.ToString("dd/MM/yyyy") + "', 103) And CONVERT(DateTime,'" + DtTo.Date.ToString("dd/MM/yyyy") + "', 103) ";

                // --------------------------Partial -------------------
                FWDataFunctions.QueryInPart(ds, "EtVoucherMultiDetail", " Where EXISTS (Select VID from EtTransactionMaster where VID = EtVoucherMultiDetail.VID And VDate " + SQLDateCondition + ")", 10000);
                // SQLDateCondition writes both dates as dd/MM/yyyy, and SQL Server reads them back
                // with style 103, which is day/month/year. So day 5 of month 3 becomes '05/03/'
                // plus the year and is not read as the third of May. BETWEEN includes both ends,
                // but the end is midnight at the start of ToDate, so a datetime value later that
                // day falls outside. A From later than To matches no rows.
                FWDataFunctions.QueryInPart(ds, "EtVoucherDetailExtin", " Where EXISTS (Select VID from EtTransactionMaster where VID = EtVoucherDetailExtin.VID And VDate " + SQLDateCondition + ")", 10000);
                // Gift voucher serial rows are chosen by their card's ValidUpto date rather than a
                // voucher date, so cards whose validity ends inside the period are the ones
                // matched.
                FWDataFunctions.QueryInPart(ds, "POSEtGVPrepaidCardSNo", " Where EXISTS (Select ID from POSEtGVPrepaidCard where ID = POSEtGVPrepaidCardSNo.VID And ValidUpto " + SQLDateCondition + ")", 10000);

                // EtLinkage rows in the range are passed here, before the linked order, bill,
                // delivery, receipt and requisition tables. Those are only handled inside the loop
                // below, and those later calls skip any row an EtLinkage row still points to.
                FWDataFunctions.QueryInPart(ds, "EtLinkage", " Where VDate " + SQLDateCondition, 10000);
                FWDataFunctions.QueryInPart(ds, "EtBillOutstanding", " Where VDate " + SQLDateCondition, 10000);
                // EtStockTransFile is passed before the EtStockTransMultiDetail call further down,
                // whose NOT EXISTS test matches children that have no EtStockTransFile parent.
                FWDataFunctions.QueryInPart(ds, "EtStockTransFile", " Where VDate " + SQLDateCondition, 10000);
                // EtTransactionMaster follows the two calls above that look up VID in it, keeping
                // the detail-before-header order the statement list also uses.
                FWDataFunctions.QueryInPart(ds, "EtTransactionMaster", " Where VDate " + SQLDateCondition, 10000);
                // EtDocumentDetailExtin is chosen through its EtDocumentExtin parent's VDate, so
                // it is passed before EtDocumentExtin itself.
                FWDataFunctions.QueryInPart(ds, "EtDocumentDetailExtin", " Where EXISTS (Select ID From EtDocumentExtin where ID = EtDocumentDetailExtin.DocID And VDate " + SQLDateCondition + ")", 10000);
                FWDataFunctions.QueryInPart(ds, "EtDocumentExtin", " Where VDate " + SQLDateCondition, 10000);
                FWDataFunctions.QueryInPart(ds, "EtDocumentMultiDetail", " Where VDate " + SQLDateCondition, 10000);
                // No date here: every EtStockTransMultiDetail row without an EtStockTransFile
                // parent is matched, including rows that were already orphaned before this run.
                FWDataFunctions.QueryInPart(ds, "EtStockTransMultiDetail", " Where NOT EXISTS (Select ID from EtStockTransFile Where ID = EtStockTransMultiDetail.StockTransID) ", 10000);
                // EtBillFile itself is only handled inside the loop, so its rows are still present
                // for this EXISTS test.
                FWDataFunctions.QueryInPart(ds, "EtBillFileTenderDetail", " Where EXISTS (Select ID from EtBillFile where  ID = EtBillFileTenderDetail.VID And VDate " + SQLDateCondition + ")", 10000);

                // The log tables get a batch number of 1000 instead of 10000. The same tables and
                // conditions are also the first two statements added to the list below.
                FWDataFunctions.QueryInPart(ds, "LogEdit", " Where VDate " + SQLDateCondition, 1000);
                FWDataFunctions.QueryInPart(ds, "LogDelete", " Where VDate " + SQLDateCondition, 1000);
                // ----------------------------------------------------------------------- //


                // ----------------------------Normal List--------------------------------
                DBDataList.Add("Delete From LogEdit Where VDate " + SQLDateCondition);
                // Statements run in the order they are added, one SetData call each, so within a
                // pass a later statement sees what earlier ones already removed. This is why
                // details are added before the headers their EXISTS tests look up.
                DBDataList.Add("Delete From LogDelete Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From LogLCOpening Where VDate " + SQLDateCondition);
                // Login, message and time logs have no VDate and use their own timestamp columns.
                // Because the range ends at midnight, entries later on the ToDate day are kept.
                DBDataList.Add("Delete From LoginLog Where DateTimeIn " + SQLDateCondition);
                DBDataList.Add("Delete From LogMessage Where Date " + SQLDateCondition);
                DBDataList.Add("Delete From TimeLog Where EndTime " + SQLDateCondition);
                // Headers such as EtStockTransFile are added before the EtStockTransMultiDetail
                // cleanup a few lines later, which only removes children whose parent is already
                // gone.
                DBDataList.Add("Delete From EtStockTransFile Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtTransactionMaster Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtBillOutstanding Where VDate " + SQLDateCondition);
                // Must stay ahead of the EtDocumentExtin delete. Once those headers are gone, this
                // EXISTS finds no parent in range and the detail rows would stay.
                DBDataList.Add("Delete From EtDocumentDetailExtin Where EXISTS (Select ID From EtDocumentExtin where ID = EtDocumentDetailExtin.DocID And VDate " + SQLDateCondition + ")");
                // Runs after the EtStockTransFile delete in the same pass, so children of headers
                // removed just before are matched. Any other orphaned rows go too, whatever their
                // date.
                DBDataList.Add("Delete From EtStockTransMultiDetail Where NOT EXISTS (Select ID from EtStockTransFile Where ID = EtStockTransMultiDetail.StockTransID)");
                // A card's rows inside the period are removed only when they net to zero, so no
                // card's balance changes and rows outside the period stay. DebitCredit = 0 counts
                // as negative and any other value as positive. For example, rows (1, 500) and
                // (0, 500) net to 0, so both go; rows (1, 500) and (0, 200) net to 300, so the
                // card's rows are kept.
                DBDataList.Add("Delete From POSEtPrepaidCardTransaction Where VDate " + SQLDateCondition + " And CardNo in (Select CardNo from POSEtPrepaidCardTransaction where VDate " + SQLDateCondition + " Group by CardNo having Sum(case when DebitCredit=0 then -Amount else amount end) = 0 ) ");
                // Header delete for EtDocumentDetailExtin, placed after that detail statement.
                DBDataList.Add("Delete From EtDocumentExtin Where VDate " + SQLDateCondition);
                // EtCustomDuty headers are deleted much later in the list, so they still exist
                // when this detail statement runs.
                DBDataList.Add("Delete From EtCustomDutyItems Where EXISTS (Select ID from EtCustomDuty where ID = EtCustomDutyItems.CDRID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtDocumentMultiDetail Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtLinkage Where VDate " + SQLDateCondition);
                // Not date-bound: removes transfer rows whose source order item is missing when
                // this statement runs. EtOrderFileItems rows only reach QueryInPart after the
                // whole list has run in a pass, so items handled there are not seen by this
                // statement in the same pass.
                DBDataList.Add("Delete From EtSalesOrderTransfer Where NOT EXISTS (Select ID from EtOrderFileItems Where ID = EtSalesOrderTransfer.FromSalesOrderItemID)");
                // These order-child tables are keyed on EtOrderFile's VDate. EtOrderFile is
                // handled only in the loop after the list, so the headers are still there for
                // these EXISTS tests.
                DBDataList.Add("Delete From EtOrderBOMForMRPItems Where EXISTS (Select ID from EtOrderFile where ID = EtOrderBOMForMRPItems.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtOrderFileItemsPriority Where EXISTS (Select ID from EtOrderFile where ID = EtOrderFileItemsPriority.OrderID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtOrderFileItemsRMFinishDetail Where EXISTS (Select ID from EtOrderFile where ID = EtOrderFileItemsRMFinishDetail.VID And VDate " + SQLDateCondition + ")");
                // Packing rows follow their EtDelivery header's VDate; EtDelivery is likewise
                // handled only after the list in each pass.
                DBDataList.Add("Delete From EtPackingDetail Where EXISTS (Select ID from EtDelivery where ID = EtPackingDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtPackingMultiDetail Where EXISTS (Select ID from EtDelivery where ID = EtPackingMultiDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtPackingMultiSubDetail Where EXISTS (Select ID from EtDelivery where ID = EtPackingMultiSubDetail.VID And VDate " + SQLDateCondition + ")");
                // Details tied to EtBillFile: the bill header is handled in the loop after this
                // list, so these tests still find it.
                DBDataList.Add("Delete From EtTransporterBillDetail Where EXISTS (Select ID from EtBillFile where ID = EtTransporterBillDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtSPJournalDetail Where EXISTS (Select ID from EtBillFile where  ID = EtSPJournalDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtBillFileTenderDetail Where EXISTS (Select ID from EtBillFile where  ID = EtBillFileTenderDetail.VID And VDate " + SQLDateCondition + ")");
                // Both production order detail tables are added before the EtProductionOrder
                // header delete. The KNP statements later in the list then match rows whose
                // production order or detail is gone.
                DBDataList.Add("Delete From EtProductionOrderDetailRMRequisition Where EXISTS (Select ID from EtProductionOrder where ID = EtProductionOrderDetailRMRequisition.OrderID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtProductionOrderDetail Where EXISTS (Select ID from EtProductionOrder where ID = EtProductionOrderDetail.OrderID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtCartonUnpackingDetail Where EXISTS (Select ID from EtCartonUnpacking where ID = EtCartonUnpackingDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtBOMProductionDetail Where EXISTS (Select ID from EtBOMProduction where ID = EtBOMProductionDetail.VID And VDate " + SQLDateCondition + ")");
                // Each detail in this group is matched through its own header's VDate. Every one
                // of those headers is deleted in the header block that follows the group, never
                // before its details.
                DBDataList.Add("Delete From EtCBVoucherDetail Where EXISTS (Select ID from EtCBVoucherMaster where ID = EtCBVoucherDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtChequeReceiptDetail Where EXISTS (Select ID from EtChequeReceipt where ID = EtChequeReceiptDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtConsignSalesConfirmDetail Where EXISTS (Select ID from EtConsignSalesConfirm where ID = EtConsignSalesConfirmDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtDailyProductionProcessDataDetail Where EXISTS (Select ID from EtDailyProductionProcessData where ID = EtDailyProductionProcessDataDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtDailySalesReportDetail Where EXISTS (Select ID from EtDailySalesReport where ID = EtDailySalesReportDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtDocumentTaskDetail Where EXISTS (Select ID from EtDocumentTask where ID = EtDocumentTaskDetail.TaskID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtEnquiryDetail Where EXISTS (Select ID from EtEnquiry where ID = EtEnquiryDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtExciseAdjustmentDetail Where EXISTS (Select ID from EtExciseAdjustment where ID = EtExciseAdjustmentDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtExpenseBudgetRequestDetail Where EXISTS (Select ID from EtExpenseBudgetRequest where ID = EtExpenseBudgetRequestDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtExpenseClaimDetail Where EXISTS (Select ID from EtExpenseClaim where ID = EtExpenseClaimDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtGateEntryDetail Where EXISTS (Select ID from EtGateEntry where ID = EtGateEntryDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtInternalQualityCheckingDetail Where EXISTS (Select ID from EtInternalQualityChecking where ID = EtInternalQualityCheckingDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtJournalVoucherDetail Where EXISTS (Select ID from EtJournalVoucher where ID = EtJournalVoucherDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtLoadingSlipDetail Where EXISTS (Select ID from EtLoadingSlip where ID = EtLoadingSlipDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtLogisticRequestDetail Where EXISTS (Select ID from EtLogisticRequest where ID = EtLogisticRequestDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtPhysicalStockDetail Where EXISTS (Select ID from EtPhysicalStock where ID = EtPhysicalStockDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtPrjManpowerRequisitionDetail Where EXISTS (Select ID from EtPrjManpowerRequisition where ID = EtPrjManpowerRequisitionDetail.VID And VDate " + SQLDateCondition + ")");
                // EtPrjManpowerSchedule is keyed on the requisition header through VID, not on a
                // schedule header of its own.
                DBDataList.Add("Delete From EtPrjManpowerSchedule Where EXISTS (Select ID from EtPrjManpowerRequisition where ID = EtPrjManpowerSchedule.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtProjectActivityBudgetDetail Where EXISTS (Select ID from EtProjectActivityBudget where ID = EtProjectActivityBudgetDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From ETSecondaryCustomerStockDetail Where EXISTS (Select ID from ETSecondaryCustomerStock where ID = ETSecondaryCustomerStockDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From ETSecondaryCustomerStockMultiDetail Where EXISTS (Select ID from ETSecondaryCustomerStock where ID = ETSecondaryCustomerStockMultiDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtSecondarySalesUploadDetail Where EXISTS (Select ID from EtSecondarySalesUpload where ID = EtSecondarySalesUploadDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtTDSPaymentDetail Where EXISTS (Select ID from EtTDSPayment where ID = EtTDSPaymentDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtUnBilledRevenueDetail Where EXISTS (Select ID from EtUnBilledRevenue where ID = EtUnBilledRevenueDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtWayFormDetail Where EXISTS (Select ID from EtWayFormMaster where ID = EtWayFormDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From PMEtTimeSheetDetail Where EXISTS (Select ID from PMEtTimeSheet where ID = PMEtTimeSheetDetail.VID And VDate " + SQLDateCondition + ")");
                // Provisional expenses are matched through EtTransactionMaster's VID. That table
                // was already passed to QueryInPart before this list runs, so this EXISTS only
                // finds headers still present at that point.
                DBDataList.Add("Delete From EtProvisionalExpense Where EXISTS (Select VID from EtTransactionMaster where VID = EtProvisionalExpense.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From EtPurchaseIMEIDetail Where EXISTS (Select ID from EtPurchaseIMEI where ID = EtPurchaseIMEIDetail.VID And VDate " + SQLDateCondition + ")");
                // Attachment and move-back history rows are found through EtVDate, matching its ID
                // to their DocumentID. EtVDate itself is not deleted anywhere in this method.
                DBDataList.Add("Delete From ETAuthorizationAttachment Where EXISTS (Select ID from EtVDate where ID = ETAuthorizationAttachment.DocumentID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From ETAuthorizationMoveBackHistory Where EXISTS (Select ID from EtVDate where ID = ETAuthorizationMoveBackHistory.DocumentID And VDate " + SQLDateCondition + ")");

                // Header deletes start here, after all of their detail statements above have been
                // added.
                DBDataList.Add("Delete From EtProductionOrder Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtSecondarySalesUpload Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtUnBilledRevenue Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtDocumentMeeting Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtTransportationPayable Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtDocumentGateEntry Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtDocumentDetailTrackChanges Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtExpenseBudgetRequest Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtChequeReceipt Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtCBVoucherMaster Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From PMEtTimeSheet Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtForwardersCargoReceipt Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtBOMProduction Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtExciseAdjustment Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtMobiKwikTransaction Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtCustomDuty Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtTDSPayment Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtEnquiry Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtCancelRestoreRemark Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtShippingInvoice Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtDocumentTask Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtGateEntry Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtJournalVoucher Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtDocumentNotes Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtCRMCommunication Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtExpenseClaim Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtVehicleGateEntryInOut Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtDailySalesReport Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtLoadingSlip Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtDailyProductionProcessData Where VDate " + SQLDateCondition);
                // ETSecondarySalesMultiDetail is removed by its own VDate, not through the
                // ETSecondarySales header.
                DBDataList.Add("Delete From ETSecondarySalesMultiDetail Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtCustomerComplaint Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From ETSecondarySales Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From ETSecondaryCustomerStock Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtWayFormMaster Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtStockTransFileExtraCost Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtDashboardUserAlert Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtProduction Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtInternalQualityChecking Where VDate " + SQLDateCondition);
                // EtPrjManpowerRequisition goes after both the requisition detail and the schedule
                // statements that look it up.
                DBDataList.Add("Delete From EtPrjManpowerRequisition Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtOrderSchedulingMaster Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtEPPProduction Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtOrderScheduling Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtOrderBOMForMRP Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtPhysicalStock Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtLogisticRequest Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From ContEtPaymentDetail Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtJobStatus Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtConsignSalesConfirm Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtJobBooking Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtProjectActivityBudget Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtGPSData Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtCartonUnpacking Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtVisitorsGateEntry Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtPurchaseIMEI Where VDate " + SQLDateCondition);

                // These tables have no VDate and are matched on their own date columns; for
                // datetime columns the same midnight end of range applies.
                DBDataList.Add("Delete From EtDocumentDraft Where Date " + SQLDateCondition);
                DBDataList.Add("Delete From EtDocumentStatus Where StatusDateTime " + SQLDateCondition);
                DBDataList.Add("Delete From EtTDSDeduction Where DocDate " + SQLDateCondition);
                DBDataList.Add("Delete From ETAuthorizationStatus Where DocumentDate " + SQLDateCondition);
                // Authorization URLs are matched on ExpiryDate, so links expiring in the period
                // go, whatever date their document has.
                DBDataList.Add("Delete From ETAuthorizationURL Where ExpiryDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtBranchReplenishment Where AsOn " + SQLDateCondition);
                DBDataList.Add("Delete From EtDocumentAttachment Where DocDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtEnquiryLeadStage Where UpdateOn " + SQLDateCondition);
                DBDataList.Add("Delete From EtPrjManpowerRelease Where ScheduleDate " + SQLDateCondition);
                DBDataList.Add("Delete From EtRoutePlan Where RouteDate " + SQLDateCondition);
                // Rate and slab discount masters are chosen by ValidUpto. Details and mappings go
                // first, through their MstRate or MstSlabDiscount master, then the masters, so the
                // EXISTS tests still find them.
                DBDataList.Add("Delete From MstRateDetail Where EXISTS (Select ID from MstRate where ID = MstRateDetail.MasterID And ValidUpto " + SQLDateCondition + ")");
                DBDataList.Add("Delete From MstRateMapping Where EXISTS (Select ID from MstRate where ID = MstRateMapping.MasterID And ValidUpto " + SQLDateCondition + ")");
                DBDataList.Add("Delete From MstRate Where ValidUpto " + SQLDateCondition);
                DBDataList.Add("Delete From MstSlabDiscountDetail Where EXISTS (Select ID from MstSlabDiscount where ID = MstSlabDiscountDetail.MasterID And ValidUpto " + SQLDateCondition + ")");
                DBDataList.Add("Delete From MstSlabDiscount Where ValidUpto " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtIssueToCutterDetail Where EXISTS (Select ID from GarEtIssueToCutter where ID = GarEtIssueToCutterDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From GarEtLayerCardDetail Where EXISTS (Select ID from GarEtLayerCard where ID = GarEtLayerCardDetail.VID And VDate " + SQLDateCondition + ")");
                // GarEtProduction is joined on VID, not ID, for both of its child tables.
                DBDataList.Add("Delete From GarEtProductionDetail Where EXISTS (Select VID from GarEtProduction where VID = GarEtProductionDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From GarEtProductionOrderCompActivity Where EXISTS (Select VID from GarEtProduction where VID = GarEtProductionOrderCompActivity.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From GarEtProductionInvoiceDetail Where EXISTS (Select ID from GarEtProductionInvoice where ID = GarEtProductionInvoiceDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From GarEtQCReport_AQLPackingAuditDetail Where EXISTS (Select ID from GarEtQCReport_AQLPackingAudit where ID = GarEtQCReport_AQLPackingAuditDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From GarEtQCReport_InProcessInspectionDetail Where EXISTS (Select ID from GarEtQCReport_InProcessInspection where ID = GarEtQCReport_InProcessInspectionDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From GarEtStyleOCNTransferDetail Where EXISTS (Select ID from GarEtStyleOCNTransfer where ID = GarEtStyleOCNTransferDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From GarEtWovenProductionDetail Where EXISTS (Select ID from GarEtWovenProduction where ID = GarEtWovenProductionDetail.VID And VDate " + SQLDateCondition + ")");
                // Garment headers follow all the detail statements above that look them up.
                DBDataList.Add("Delete From GarEtProduction Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtQcReport_Fabric Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtQCReport_SizeSetInspection Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtLayerCard Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtQcReport_CuttingAudit Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtQcReport_PreProductionMeeting Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtIssueToCutter Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtQCReport_InProcessInspection Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtStyleOCNTransfer Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtWoovenPrdDetail Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtQCReport_EndOfLineDHU_Percentage Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtWovenProduction Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtQCReport_AQLPackingAudit Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtQcReport_FinishingQualityAudit Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtProductionInvoice Where VDate " + SQLDateCondition);
                // Execution plans go by ActualDate. The history rows after them are not date-bound
                // and go when no EtOrderFile row has an ID equal to their OrderItemID.
                DBDataList.Add("Delete From GarEtOrderActivityExecutionPlan Where ActualDate " + SQLDateCondition);
                DBDataList.Add("Delete From GarEtOrderActivityExecutionPlanHistory Where NOT EXISTS (Select ID From EtOrderFile Where ID = GarEtOrderActivityExecutionPlanHistory.OrderItemID)");
                // These run after the EtProductionOrder and EtProductionOrderDetail deletes
                // earlier in the same pass. Rows tied to production orders removed there are
                // matched, plus any already orphaned.
                DBDataList.Add("Delete From GarMstKNPPurchaseRequirement Where NOT EXISTS (Select ID From EtProductionOrder Where ID = GarMstKNPPurchaseRequirement.POID)");
                DBDataList.Add("Delete From GarKNPDetail Where NOT EXISTS (Select ID From EtProductionOrderDetail Where ID = GarKNPDetail.POItemID)");
                DBDataList.Add("Delete From GarKNPService Where NOT EXISTS (Select ID From EtProductionOrderDetail Where ID = GarKNPService.POItemID)");
                DBDataList.Add("Delete From GarMstKNPAverageDetail Where NOT EXISTS (Select ID From EtProductionOrderDetail Where ID = GarMstKNPAverageDetail.POID)");
                // Serial numbers are found through EtMaterialReceiptIssue, whose rows are only
                // handled in the loop after the list, so the headers are present here.
                DBDataList.Add("Delete From MobPrdEtPackagingSerialNo Where EXISTS (Select ID from EtMaterialReceiptIssue where ID = MobPrdEtPackagingSerialNo.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From MobPrdEtChildPartTRCActionDetail Where EXISTS (Select ID from MobPrdEtChildPartTRCAction where ID = MobPrdEtChildPartTRCActionDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From MobPrdEtExecutionOrderBOMDetail Where EXISTS (Select ID from MobPrdEtExecutionOrder where ID = MobPrdEtExecutionOrderBOMDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From MobPrdEtExecutionOrderSerialNoDetail Where EXISTS (Select ID from MobPrdEtExecutionOrder where ID = MobPrdEtExecutionOrderSerialNoDetail.VID And VDate " + SQLDateCondition + ")");
                // These three detail tables are all keyed on MobPrdEtMobileProduction, which is
                // deleted later in this block.
                DBDataList.Add("Delete From MobPrdEtMasterCartonCreationDetail Where EXISTS (Select ID from MobPrdEtMobileProduction where ID = MobPrdEtMasterCartonCreationDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From MobPrdEtO_QualityCheckingDetail Where EXISTS (Select ID from MobPrdEtMobileProduction where ID = MobPrdEtO_QualityCheckingDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From MobPrdEtTransferToFinishDetail Where EXISTS (Select ID from MobPrdEtMobileProduction where ID = MobPrdEtTransferToFinishDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From MobPrdEtProductionJobCardDetail Where EXISTS (Select ID from MobPrdEtProductionJobCard where ID = MobPrdEtProductionJobCardDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From MobPrdEtTRCActionDetail Where EXISTS (Select ID from MobPrdEtTRCAction where ID = MobPrdEtTRCActionDetail.VID And VDate " + SQLDateCondition + ")");
                // MobPrd headers and the tables with their own VDate follow their detail
                // statements.
                DBDataList.Add("Delete From MobPrdEtTRCRecords Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobPrdEtChildPartTRCAction Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobPrdEtBoxWeighment Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobPrdEtExecutionOrder Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobPrdEtTRCAction Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobDailySales Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobPrdEtAssembling Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobPrdEtProductionJobCard Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobPrdEtMobileProduction Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobPrdEtFinishingAndPackaging Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobPrdEtTesting Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobPrdEtBoxWeighmentReject Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobPrdEtTRCRMConfirmation Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobPrdEtMasterCartonWeighment Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From MobPrdEtReceivedInSFG Where VDate " + SQLDateCondition);

                // These calls run now, before the loop, while no list statement has executed yet.
                // So the MobPrdEtTRCRMConfirmation, MobPrdEtMobileProduction, MobPrdEtTRCAction
                // and MobPrdEtReceivedInSFG headers queued above still exist for these EXISTS
                // tests. MobPrdEtOrderExtin is matched through its EtOrderFile sales order's
                // VDate.
                FWDataFunctions.QueryInPart(ds, "MobPrdEtOrderExtin", " Where EXISTS (Select ID from EtOrderFile where ID = MobPrdEtOrderExtin.SOID And VDate " + SQLDateCondition + ")", 10000);
                FWDataFunctions.QueryInPart(ds, "MobPrdEtTRCRMConfirmationDetail", " Where EXISTS (Select ID from MobPrdEtTRCRMConfirmation where ID = MobPrdEtTRCRMConfirmationDetail.VID And VDate " + SQLDateCondition + ")", 10000);
                FWDataFunctions.QueryInPart(ds, "MobPrdEtIMEAndSerialBurningDetail", " Where EXISTS (Select ID from MobPrdEtMobileProduction where ID = MobPrdEtIMEAndSerialBurningDetail.VID And VDate " + SQLDateCondition + ")", 10000);
                FWDataFunctions.QueryInPart(ds, "MobPrdEtIMEReleaseDetail", " Where EXISTS (Select ID from MobPrdEtTRCAction where ID = MobPrdEtIMEReleaseDetail.VID And VDate " + SQLDateCondition + ")", 10000);
                FWDataFunctions.QueryInPart(ds, "MobPrdEtReceivedInSFGDetail", " Where EXISTS (Select ID from MobPrdEtReceivedInSFG where ID = MobPrdEtReceivedInSFGDetail.VID And VDate " + SQLDateCondition + ")", 10000);

                // POS detail tables are matched through their headers; the headers themselves are
                // deleted in the block below.
                DBDataList.Add("Delete From POSEtAlterationDetail Where EXISTS (Select ID from POSEtAlteration where ID = POSEtAlterationDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From POSEtCounterStartEndDetail Where EXISTS (Select ID from POSEtCounterStartEnd where ID = POSEtCounterStartEndDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From POSEtCreditCardRealizationDetail Where EXISTS (Select ID from POSEtCreditCardRealization where ID = POSEtCreditCardRealizationDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From POSEtCreditCardRealizationSubDetail Where EXISTS (Select ID from POSEtCreditCardRealization where ID = POSEtCreditCardRealizationSubDetail.VID And VDate " + SQLDateCondition + ")");
                // POSEtCustomerFeedbackDetail links to its header through MasterID rather than
                // VID.
                DBDataList.Add("Delete From POSEtCustomerFeedbackDetail Where EXISTS (Select ID from POSEtCustomerFeedback where ID = POSEtCustomerFeedbackDetail.MasterID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From POSEtExpenseByHeadOfficeDetail Where EXISTS (Select ID from POSEtExpenseByHeadOffice where ID = POSEtExpenseByHeadOfficeDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From POSEtMarkDownDetail Where EXISTS (Select ID from POSEtMarkDown where ID = POSEtMarkDownDetail.VID And VDate " + SQLDateCondition + ")");

                // POS headers follow the detail statements that look them up.
                DBDataList.Add("Delete From POSEtAlteration Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From POSEtAlterationDelivery Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From POSEtCreditCardRealization Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From POSEtTenderHandover Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From POSEtExpenseByHeadOffice Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From POSEtCustomerFeedback Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From POSEtMarkDown Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From POSEtBillPromotionDetail Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From POSEtBillFreeBee Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From POSEtCounterStartEnd Where VDate " + SQLDateCondition);
                // Counter status and footfall rows use Date and FromTime as their date columns.
                DBDataList.Add("Delete From POSEtCounterStartEndStatus Where Date " + SQLDateCondition);
                DBDataList.Add("Delete From POSEtFootFall Where FromTime " + SQLDateCondition);
                DBDataList.Add("Delete From POSEtCashRefund Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From POSEtCollectionDeliveryLog Where VDate " + SQLDateCondition);

                // Payroll details go before their headers; the loan and recruitment details join
                // through MasterID.
                DBDataList.Add("Delete From PayEtLeaveDetail Where EXISTS (Select ID from PayEtLeave where ID = PayEtLeaveDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From PayEtLeaveAdjustmentDetail Where EXISTS (Select ID from PayEtLeaveAdjustment where ID = PayEtLeaveAdjustmentDetail.VID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From PayEtLoanDetail Where EXISTS (Select ID from PayEtLoan where ID = PayEtLoanDetail.MasterID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From PayEtRecruitEvaluationDetail Where EXISTS (Select ID from PayEtRecruitEvaluation where ID = PayEtRecruitEvaluationDetail.MasterID And VDate " + SQLDateCondition + ")");
                DBDataList.Add("Delete From PayEtRecruitVacancyDetail Where EXISTS (Select ID from PayEtRecruitVacancy where ID = PayEtRecruitVacancyDetail.MasterID And VDate " + SQLDateCondition + ")");

                // Payroll headers come after the detail statements that reference them.
                DBDataList.Add("Delete From PayEtRecruitVacancy Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From PayEtRecruitEvaluation Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From PayEtESI_PF_TDSChallan Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From PayEtLeave Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From PayEtLoan Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From PayEtLeaveAdjustment Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From PayEtRecruitAction Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From PayEtEmpGP_TT_Tour Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From PayEtLeaveTransaction Where VDate " + SQLDateCondition);
                // Attendance, employee TDS and pay process rows use ForDate, Date and PPDate.
                DBDataList.Add("Delete From PayEtAttendenceDaily Where ForDate " + SQLDateCondition);
                DBDataList.Add("Delete From PayEtEmpTDS Where Date " + SQLDateCondition);
                DBDataList.Add("Delete From PayEtPayProcess Where PPDate " + SQLDateCondition);

                // The Jwl tables are deleted by VDate alone, with no separate detail statements.
                DBDataList.Add("Delete From JwlEtPhysicalStockTaking Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From JwlEtPriceTag Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From JwlEtJobCard Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From JwlEtJobberStock Where VDate " + SQLDateCondition);
                DBDataList.Add("Delete From JwlEtDismantling Where VDate " + SQLDateCondition);
                // ----------------------------------------------------------------------- //

                int iIntialCountValue = 0;

                // Runs the queued statements in passes. The list is never empty when first
                // reached, so at least one pass runs. Each pass tries every remaining statement
                // once, passes the EtLinkage-guarded tables to QueryInPart, then keeps only the
                // failures. The loop ends when every statement has succeeded or a pass succeeds
                // with none.
                while (DBDataList.Count > 0)
                {
                    // Records how many statements this pass starts with, so the check at the end
                    // can tell whether any of them succeeded.
                    iIntialCountValue = DBDataList.Count;
                    // Cleared each pass so it holds only this pass's failures.
                    PartialDone.Clear();

                    foreach (string item in DBDataList)
                    {
                        // Each statement is sent as its own SetDataInfo with DatabaseType.PreRDMS,
                        // so one failing statement does not stop the rest of the pass.
                        SetDataInfo SetInfo = new SetDataInfo(DatabaseType.PreRDMS, item);

                        // Any return code other than Success counts as a failure and queues the
                        // statement for the next pass. An exception thrown here instead ends the
                        // whole method in the catch block.
                        if (LANRERIAWebDataUtility.SetData(ds, SetInfo).ReturnCode != LANRERIAServiceError.Success)
                        {
                            PartialDone.Add(item);
                        }
                    }

                    // Runs once per pass, after the list. Each item table comes before its header,
                    // and both skip rows still referenced from EtLinkage. For example, if an
                    // in-range order has two items and only one appears in EtLinkage as
                    // OrderItemID, the other item is matched. The order is matched only if no
                    // EtLinkage row has it as OrderID.
                    FWDataFunctions.QueryInPart(ds, "EtOrderFileItems", " Where EXISTS (Select ID from EtOrderFile where ID = EtOrderFileItems.OrderID And VDate " + SQLDateCondition + ") And NOT EXISTS (Select ID From EtLinkage Where OrderItemID = EtOrderFileItems.ID) ", 10000);
                    FWDataFunctions.QueryInPart(ds, "EtOrderFile", " Where VDate " + SQLDateCondition + " And NOT EXISTS (Select ID From EtLinkage Where OrderID = EtOrderFile.ID) ", 10000);
                    // Bill items and bills follow the same rule, with EtLinkage checked by
                    // BillItemID and BillID.
                    FWDataFunctions.QueryInPart(ds, "EtBillFileItems", " Where EXISTS (Select ID from EtBillFile Where ID = EtBillFileItems.VID And VDate " + SQLDateCondition + ") And NOT EXISTS (Select ID From EtLinkage Where BillItemID = EtBillFileItems.ID) ", 10000);
                    FWDataFunctions.QueryInPart(ds, "EtBillFile", " Where VDate " + SQLDateCondition + " And NOT EXISTS (Select ID From EtLinkage Where BillID = EtBillFile.ID) ", 10000);
                    // Delivery details are found through DeliveryID. The packing rows keyed on
                    // EtDelivery were already handled in the list, so the delivery header comes
                    // last.
                    FWDataFunctions.QueryInPart(ds, "EtDeliveryDetail", " Where EXISTS (Select ID from EtDelivery where ID = EtDeliveryDetail.DeliveryID And VDate " + SQLDateCondition + ") And NOT EXISTS (Select ID From EtLinkage Where DeliveryItemID = EtDeliveryDetail.ID) ", 10000);
                    FWDataFunctions.QueryInPart(ds, "EtDelivery", " Where VDate " + SQLDateCondition + " And NOT EXISTS (Select ID From EtLinkage Where DeliveryID = EtDelivery.ID) ", 10000);
                    // Receipt and issue rows are handled here; MobPrdEtPackagingSerialNo was
                    // matched through these headers earlier in the pass.
                    FWDataFunctions.QueryInPart(ds, "EtMaterialReceiptIssueDetail", " Where EXISTS (Select ID from EtMaterialReceiptIssue where ID = EtMaterialReceiptIssueDetail.VID And VDate " + SQLDateCondition + ") And NOT EXISTS (Select ID From EtLinkage Where MRIItemID = EtMaterialReceiptIssueDetail.ID) ", 10000);
                    FWDataFunctions.QueryInPart(ds, "EtMaterialReceiptIssue", " Where VDate " + SQLDateCondition + " And NOT EXISTS (Select ID From EtLinkage Where MRIID = EtMaterialReceiptIssue.ID) ", 10000);
                    // Requisitions follow the same item-then-header, EtLinkage-guarded pattern, by
                    // ReqItemID and ReqID.
                    FWDataFunctions.QueryInPart(ds, "EtRequisitionDetail", " Where EXISTS (Select ID from EtRequisition where ID = EtRequisitionDetail.VID And VDate " + SQLDateCondition + ") And NOT EXISTS (Select ID From EtLinkage Where ReqItemID = EtRequisitionDetail.ID) ", 10000);
                    FWDataFunctions.QueryInPart(ds, "EtRequisition", " Where VDate " + SQLDateCondition + " And NOT EXISTS (Select ID From EtLinkage Where ReqID = EtRequisition.ID) ", 10000);


                    // The next pass's list is just the statements that failed in this pass, kept
                    // in their original order.
                    DBDataList.Clear();

                    foreach (string item in PartialDone)
                    {
                        DBDataList.Add(item);
                    }

                    // Stops when no statement succeeded in this pass, since another pass would try
                    // the same set again. For example: 300 statements, 6 fail; the next pass has
                    // 6, of which 2 fail; the pass after has 2 and both fail again. The count
                    // equals 2, so the loop stops with 2 left.
                    if (DBDataList.Count == iIntialCountValue)
                        break;
                }

                // Leftover statements are the ones that failed in the last pass; everything that
                // succeeded earlier stays applied.
                if (DBDataList.Count > 0)
                {
                    string SQLQuery = string.Empty;

                    foreach (string item in DBDataList)
                    {
                        // Builds one line per failed statement, in list order, so the text can be
                        // run by hand.
                        SQLQuery = SQLQuery + item + Environment.NewLine;
                    }
                    // The result is Error even if most of the work succeeded. The message carries
                    // the exact statements, with the date literals already filled in.
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Failed Queries - Run Manually " + Environment.NewLine + SQLQuery));
                }
                else
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Success, ""));

            }
            catch (Exception ex)
            {
                // Any exception, from the date conversion or any data call, gives an Error holding
                // only the exception message. Nothing in this method undoes statements or calls
                // that already completed.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
    }
}
