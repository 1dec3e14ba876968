/*
 * Post-processes a report's DataSet after the data is fetched and before it is handed back.
 * ModifyDataSet first stores the call's inputs in the instance fields, so the private Customize_
 * and InsertOpeningRow_ helpers can work on m_dsToModify.Tables[0] without parameters. It then
 * runs two shared steps (consolidated division, and the T format after an optional pivot step) and
 * picks one report-specific step from the menu and, for some menus, the report ID. It ends by
 * copying every running-balance column into an "_Actual" twin. Any exception is logged and not
 * rethrown, so the caller gets no error text for it.
 */
using CR2emb;
using FCAIntUtility; using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;

namespace SyreZa
{
    internal partial class FWReportModifyDataSet
    {
        /// <summary>
        /// The data set being customized. ModifyDataSet sets it on each call, every helper in this
        /// class reads and changes it, and at the end it is handed back through the ref parameter.
        /// </summary>
        private DataSet m_dsToModify;
        /// <summary>
        /// Request data for the current call. ModifyDataSet compares its api_key against the
        /// internal desktop key to decide whether the trial balance grid step runs.
        /// </summary>
        private APIExtendedData m_apiData;
        /// <summary>
        /// Report filter for the current call. Helpers read parameter values from it, such as the
        /// interest rates and T_ToDate in Customize_BankInterestStatement.
        /// </summary>
        private LANRERIAWebReportFilter m_Filter;
        private LANRERIAMenuMaster m_MenuMaster;
        private Guid m_ReportID;
        /// <summary>
        /// Column settings from the report config, keyed by column name. It is assigned only after
        /// CustomizeForConsolidatedDivision has run. On a fresh instance it is still null at that
        /// point, and on a reused instance it holds the previous call's dictionary.
        /// </summary>
        private Dictionary<string, LANRERIAWebReportConfig_ColumnDetailInfo> m_dicColumns;

        /// <summary>
        /// Applies the shared and menu-specific changes to dsToModify in place. Helpers that report
        /// a problem do so through strErrorInfo. Only a pivot error stops the run early; an error
        /// from a switch case still lets the running-balance step run afterwards. ledgerIndex is
        /// passed on only to the repeat-order helper.
        /// </summary>
        internal void ModifyDataSet(APIExtendedData apiData, ref DataSet dsToModify, LANRERIAMenuMaster menuMaster, Guid reportID, LANRERIAWebReportConfigInfo ReportConfig, ref int ledgerIndex, LANRERIAWebReportFilter Filter, out string strErrorInfo)
        {
            // Cleared first, so an early return or a caught exception leaves the caller with an
            // empty error string.
            strErrorInfo = "";
            try
            {
                // A null data set or one with no tables is left untouched. The fields are not set
                // on this path, so nothing is changed.
                if (dsToModify == null || dsToModify.Tables.Count <= 0)
                {
                    return;
                }
                // The fields must be filled before any helper runs, because the helpers read these
                // values instead of taking parameters.
                this.m_apiData = apiData;
                this.m_dsToModify = dsToModify;
                this.m_MenuMaster = menuMaster;
                this.m_ReportID = reportID;
                this.m_Filter = Filter;


                // Runs for every menu, before the column dictionary is loaded and before the pivot
                // step.
                CustomizeForConsolidatedDivision();

                m_dicColumns = ReportConfig.GetColumnDictionary();

                // The pivot step runs only for pivot-type reports. It gets the client view type so
                // the reshaping can depend on it.
                if (ReportConfig.Basic.IsLANRERIAPivot)
                {
                    CustomizeForLANRERIAPivot(ReportConfig.Basic.ViewClientType, out strErrorInfo);
                    // A pivot error returns at once. The T-format step, the menu switch and the
                    // running-balance copy are all skipped, and dsToModify is not reassigned on
                    // this path.
                    if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
                        return;
                }

                CustomizeFor_T_Format();

                // Taken after the pivot and T-format steps, so it is the first table as those
                // steps left it. Only the register cases below use it.
                DataTable dtReport = this.m_dsToModify.Tables[0];

                // The switch chooses at most one report-specific step. A menu not listed falls
                // through with no extra change and goes straight to the running-balance copy.
                switch (menuMaster)
                {
                    case LANRERIAMenuMaster.GarmeRoAccountingPageLikeReport:
                        Customize_PL_Garmero(ref dsToModify);
                        break;

                    //accounting
                    case LANRERIAMenuMaster.TrialBalanceBooking:
                        // The grid form of the trial balance is applied only when the request does
                        // not carry the internal desktop API key. Desktop calls keep the data
                        // unchanged.
                        if (apiData.api_key != LANRERIAGuidConstants.InternalDesktopAPI_Key.ToString())
                            Customize_TrialBalanceForGridCase();
                        break;

                    //GST
                    case LANRERIAMenuMaster.GST_GSTR1_Classic:
                    case LANRERIAMenuMaster.GST_GSTR1_Modern:
                        Customize_GSTR1();
                        break;

                    //Garmant View
                    case LANRERIAMenuMaster.GarVoucherConfigurationRegisterAPI:
                        Customize_VoucherConfigurationRegister();
                        break;
                    case LANRERIAMenuMaster.GarTrackingDashboard:
                        // Within this menu, the report ID chooses between the order-wise and the
                        // plain party material status step. Any other report ID gets neither.
                        if (reportID == LANRERIAConvert.ToGuid(("c97d31fc-7d57-418b-95be-1a7b91ff53f3")))
                        {
                            Customize_PartyMaterialStatus_OrderWise();
                        }
                        else if (reportID == LANRERIAConvert.ToGuid(("adc888db-c617-4e13-bc12-c6ac8bb0485a")))
                        {
                            Customize_PartyMaterialStatus();
                        }
                        break;
                    case LANRERIAMenuMaster.GarChildPartPurchasePlanningAPI:
                        Customize_ChildPartPurchasePlanning(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.GarSlabBasedLeaveSummaryAPI:
                        Customize_SlabBasedLeaveSummary();
                        break;
                    case LANRERIAMenuMaster.GarIssueToCutterRegister:
                        Customize_GarIssueToCutterRegister();
                        break;
                    case LANRERIAMenuMaster.GarRIBasedProdutionRegisterAPI:
                        // Every report of this menu except the one matched here gets the
                        // production register step.
                        if (reportID != LANRERIAConvert.ToGuid(("41db2939-49c7-489a-9935-6571de8b4275")))
                            Customize_GarRIBasedProdutionRegister();
                        break;
                    case LANRERIAMenuMaster.GarStockValuationDetailAPI:
                        Customize_StockValuationDetail(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.GarProductionRegisterAPI:
                    case LANRERIAMenuMaster.GarProductionRegisterModifiedAPI:
                    case LANRERIAMenuMaster.GarProductionRegisterModifiedAPI_2022:
                    case LANRERIAMenuMaster.GarProductionRegisterModifiedAPI_2023:
                    case LANRERIAMenuMaster.GarFabricSlittingWidthWiseConsumptionSummaryAPI:
                    case LANRERIAMenuMaster.GarFabricCuttingRollDetailAPI:
                        Customize_GarProductionRegister();
                        break;
                    case LANRERIAMenuMaster.GarCartonInStockDetailAPI:
                        Customize_CartonInStock();
                        break;
                    case LANRERIAMenuMaster.GarCartonInTransitDetailAPI:
                        Customize_CartonInTransit();
                        break;
                    case LANRERIAMenuMaster.PartiesExceedingCreditLimit:
                        Customize_CustomerPartyExceedingCreditLimit(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.GarStyleKNPStatusReportAPI:
                        Customize_GarStyleKNPStatusReport(out strErrorInfo);
                        break;

                    //Taxation
                    case LANRERIAMenuMaster.ServiceTaxServiceTaxRegister:
                        Customize_ServiceTaxServiceTaxRegister();
                        break;
                    case LANRERIAMenuMaster.RG23APartII:
                        Customize_RG23APartII();
                        break;
                    case LANRERIAMenuMaster.RG23CPartII:
                        Customize_RG23CPartII();
                        break;

                    //System
                    case LANRERIAMenuMaster.UserMasterAndPrivileges:
                        Customize_UserMasterAndPrivileges();
                        break;
                    case LANRERIAMenuMaster.GarBillCollectionSummaryAPI:
                        Customize_BillCollectionSummary_Ageing();
                        break;
                    case LANRERIAMenuMaster.PendingForStatisticsAPI:
                        Customize_PendingForStatistics(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.GarBuyerOrderStatusRegisterAPI:
                        Customize_GarBuyerOrderStatusRegister(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.GarCostAnalysisMaterialBasedAPI:
                        Customize_GarCostAnalysisMaterialBased(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.PartyLedgerWithAgeingSummaryAPI:
                        // Both sides are upper-cased before comparing, so the result does not
                        // depend on how the GUID text is written. The same pattern is used in the
                        // later cases that compare report IDs.
                        if (reportID.ToString().ToUpper() == "05876F87-7388-4FA0-AB21-2CF5395B1AC8".ToString().ToUpper())
                        {
                            Customize_PartyLedgerSummaryWithAgeing(out strErrorInfo);
                        }

                        break;
                    case LANRERIAMenuMaster.FCASalesOrderVsRMSRN:
                        // The matched report gets the vertical sales order versus dispatch layout.
                        // Every other report of this menu gets the finish-receipt-from-production
                        // layout.
                        if (reportID.ToString().ToUpper() == "CD3FFAEA-E31E-4C9A-B265-25FC5BA0C298".ToString().ToUpper())
                        {
                            Customize_SalesOrderVsDispatchVerticle(out strErrorInfo);
                        }
                        else
                        {
                            Customize_SalesOrderVsFinishRecFromProductionVerticle(out strErrorInfo);
                        }
                        break;
                    case LANRERIAMenuMaster.GarWDOrderProcessSheetAPI:
                        if (reportID.ToString().ToUpper() == "2d7ac238-a29a-4906-8d4d-1969e668bbe6".ToString().ToUpper())
                        {
                            Customize_WDOrderProcessSheet(out strErrorInfo);
                        }
                        break;
                    case LANRERIAMenuMaster.FCAServeOrderRMSRNDetail:
                        Customize_ServerOrderRMSRNDetail();
                        break;
                    case LANRERIAMenuMaster.GarAccessoriesRequirementAPI:
                        Customize_GarAccessoriesRequirement(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.GarKNPConsolidationAPI:
                        Customize_GarKNPConsolidation(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.GarKNPParameterReportAPI:
                        Customize_GarKNPParameterReport(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.GarBuyerOrderRegisterAPI:
                        Customize_GarBuyerOrderRegister(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.GarStyleRegisterAPI:
                        Customize_GarStyleRegister(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.GarKeyRatioAnalysis:
                        Customize_KeyRatioAnalysis(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.RM_Issue_And_FG_Receive_Register:
                        Customize_RawMaterialIssueVsFinishReceiveRegister(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.RG1Register_DayWise_Summary:
                        Customize_RG1RegisterDayWiseSummary(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.RG23APartI_Register_DayWise_Summary:
                        Customize_RG23APartIRegisterDayWiseSummary(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.DayWiseStockValuationSummary:
                        Customize_DayWiseStockValuationSummary(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.PRMusterRollRegister:
                        Customize_PRMusterRollRegister(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.ProjectManagementWorkAPI:
                        Customize_ProjectManagementReport(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.PLARegister:
                        Customize_PLARegister(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.RptDataHaryanaVATReportsonSalesLS_9A_WithoutForm:
                    case LANRERIAMenuMaster.RptDataHaryanaVATReportsonSalesLS_9B_WithForm:
                        // For the seven report IDs listed here the block is empty and the data
                        // stays as fetched. Only other reports of these two menus run the Haryana
                        // VAT helper.
                        if(reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataHaryanaVATReportsonSalesLS_9A_WithoutForm.ToString().ToUpper() ||
                            reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataHaryanaVATReportsonSalesLS_9B_WithForm.ToString().ToUpper() ||
                            reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataHaryanaVATReportsonSalesLS_9C_ToConsumer.ToString().ToUpper() ||
                            reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataHaryanaVATReportsonSalesLS_9D_LocalSalesSummary.ToString().ToUpper() ||
                            reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataHaryanaVATReportsonSalesLP_7_PartA_WithoutForm.ToString().ToUpper() ||
                            reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataHaryanaVATReportsonSalesLP_7_PartB_WithForm.ToString().ToUpper() ||
                            reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataHaryanaVATReportsonSalesLP_7_PartD_WithoutTaz.ToString().ToUpper())
                        { }
                        else
                            Customize_HaryanaVATReports_SalesPurchase(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.RptDataHaryanaVATReports_ITC_On_Purchases_LP_9_and_10_Summary:
                        // The ITC summary menu always runs the same Haryana helper, with no report
                        // ID check.
                        Customize_HaryanaVATReports_SalesPurchase(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.SalesOrderSchedulingDetail:
                        Customize_SalesOrderSchedulingDetail(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.PartytAgeingVATCompuationAPI:
                        Customize_VATComputation(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.PartyInterestStatement:
                        // The matched report uses the plain interest statement step. Every other
                        // report of this menu uses the FIFO variant.
                        if (reportID.ToString().ToUpper() == "F922C9FD-8F4B-42F3-9611-8FCE21B81F84".ToUpper())
                            Customize_PartyInterestStatement(out strErrorInfo);
                        else
                            Customize_PartyInterestStatementFIFO(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.AnnualLeaveBalanceSummary:
                        Customize_HRBalanceLeaveSummary(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.BusinessAbstract:
                        Customize_BusinessAbstract(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.PLStatement:
                        // Under the P&L statement menu only the gross profit ratio report is
                        // changed. All other reports pass through.
                        if (reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptGPRatioAnalyses_DataStockValuationMethod.ToString().ToUpper())
                        {
                            Customize_GrossProfitRatioAnalyses_StockValuation(out strErrorInfo);
                        }
                        break;
                    case LANRERIAMenuMaster.DocumentPrinter_DocumentProperties:
                        Customize_DocumentProperties(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.UPFormVATAnnexureByCategory:
                        Customize_UPVATForm24AnnexAB(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.MaharashtraVat23:
                    case LANRERIAMenuMaster.MaharashtraVat24:
                    case LANRERIAMenuMaster.MaharashtraVat25:
                    case LANRERIAMenuMaster.MaharashtraVat30PartB:
                    case LANRERIAMenuMaster.MaharashtraVat31:
                    case LANRERIAMenuMaster.MaharashtraVat42:
                        // The six Maharashtra VAT menus share one helper, which gets the menu
                        // value so it can tell the forms apart.
                        Customize_FormPNBVat23_24_31(menuMaster, out strErrorInfo);
                        break;

                    case LANRERIAMenuMaster.StockValuation:
                        Customize_StockValuation(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.POSStockWithSalesAnalysis:
                        Customize_POSStockWithSalesAnalysis(out strErrorInfo);
                        break;

                    case LANRERIAMenuMaster.OpenBillListStatementOutstanding:
                    case LANRERIAMenuMaster.FIFO_TaskViserOpenBillListStatement:
                        // The menu value is passed on, so one helper serves both the plain and the
                        // FIFO open bill list.
                        Customize_BillOutstandingSummary(menuMaster, out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.RptDataUnbilledReceivableDetail_SalesCommissionDetailAPI:
                    case LANRERIAMenuMaster.RptDataUnbilledReceivableDetail_ByOutboundPackagingDetailAPI:
                    case LANRERIAMenuMaster.RptDataUnbilledReceivableDetail_TravellingClaimsDetailAPI:
                        // One report ID goes to Customize_AdvanceReceived. The rest call
                        // Customize_UnbilledReceivable with a flag that is true only when the
                        // report is the unbilled, retention or advance-received detail.
                        if (reportID.ToString().ToUpper() != "887a1072-27d7-4df5-8f5f-40a589fff221".ToUpper())
                            Customize_UnbilledReceivable(reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataUnbilledReceivableDetail.ToString().ToUpper() ||
                                reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataRetentionReceivableDetail.ToString().ToUpper() ||
                                reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataAdvanceReceivedDetail.ToString().ToUpper());
                        else
                            Customize_AdvanceReceived();
                        break;

                    case LANRERIAMenuMaster.RptDataBillsDueFromVendorDetail_BillDetailAPI:
                    case LANRERIAMenuMaster.RptDataBillsDueFromVendorDetail_AdjustmentDetailAPI:
                    case LANRERIAMenuMaster.RptDataBillsDueFromVendorDetail_FCATaskDetailAPI:
                        // Same split for vendor-side reports: one report ID uses the advance step,
                        // and the others get a flag that is true for the retention payable,
                        // advance-to-vendor or bills-due detail reports. m_ReportID holds the same
                        // value as reportID here.
                        if (reportID.ToString().ToUpper() != "6AE1E538-2EC8-4851-A575-623053718CA7".ToUpper())
                            Customize_BillDueFromVendor(m_ReportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataRetentionPayableDetail.ToString().ToUpper() ||
                                        reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataAdvanceToVendorDetail.ToString().ToUpper() ||
                                        reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataBillsDueFromVendorDetail.ToString().ToUpper());
                        else
                            Customize_AdvanceReceived();
                        break;
                    case LANRERIAMenuMaster.CustomerCollectionProjection:
                        Customize_CustomerCollectionProjection();
                        break;

                    case LANRERIAMenuMaster.CustomerVendorReceivableAndPayableAgingSummary:
                    case LANRERIAMenuMaster.FIFO_TaskViserPartyAgingSummary:
                        // Four paths are chosen by report ID. Customer or vendor ageing summary
                        // goes first, then the FIFO detail and summary reports, then the
                        // invoice-type-wise reports, and everything else falls to the general
                        // ageing analysis.
                        if (reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataCustomerAgeingSummary.ToString().ToUpper() ||
                            reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataVendorAgeingSummary.ToString().ToUpper())
                            Customize_AgeingSummary(menuMaster);
                        else if (reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataCustomerAgeingAnalysis_CustomerAgeingFifoBasedDetail.ToString().ToUpper() ||
                            reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataCustomerAgeingFifoBasedSummary.ToString().ToUpper() ||
                            reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataVendorAgeingFifoBasedDetail.ToString().ToUpper() ||
                            reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataVendorAgeingFifoBasedSummary.ToString().ToUpper())
                            Customize_AgeingFifoBasedDetail(menuMaster, out strErrorInfo);
                        else if (reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataCustomerAgeingInvoiceTypeWise.ToString().ToUpper() ||
                                    reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataVendorAgeingInvoiceTypeWise.ToString().ToUpper())
                            Customize_AgeingInvoiceTypeWise(reportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataCustomerAgeingInvoiceTypeWise.ToString().ToUpper(), out strErrorInfo);
                        else
                        {
                            Customize_AgeingAnalysis(out strErrorInfo);
                        }
                        break;

                    case LANRERIAMenuMaster.StockAgeingBasedonsrialNosAPI:
                        // The flag is true only for the serial-number detail report, so every
                        // other report of this menu gets the summary handling.
                        Customize_StockAgeingBasedOnSerialNo(m_ReportID.ToString().ToUpper() == LANRERIAGuidConstants.RptDataStockAgeingBasedOnSerialNo_Detail.ToString().ToUpper());
                        break;
                    case LANRERIAMenuMaster.ItemWiseStockAgeingAnalysisAPI:
                        // This compares without upper-casing. Guid.ToString gives lowercase hex,
                        // so the lowercase literal can match.
                        if (reportID.ToString() == "70ff6fde-e955-4814-a1a4-2ac019036f52")
                            Customize_ItemStockAgeingAnalysisWithoutBranch(out strErrorInfo);
                        else
                            Customize_ItemStockAgeingAnalysis(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.RepeatOrderForCustomer:
                    case LANRERIAMenuMaster.RepeatOrderForVendor:
                        // The only case that uses ledgerIndex. The helper may update it through
                        // ref, and the change flows back to the caller.
                        Customize_BillwisePaymentOutstanding(ref ledgerIndex, out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.BankInterestStatement:
                        Customize_BankInterestStatement();
                        break;
                    case LANRERIAMenuMaster.LoanInterestStatement:
                        Customize_LoanInterestStatement();
                        break;
                    case LANRERIAMenuMaster.DaywiseAccountsFlow_API:
                        // The cases from here through the prepaid-card case insert an opening row,
                        // each with its own helper for that ledger or statement.
                        InsertOpeningRow_DaywiseAccountsFlow(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.CashBankBook_API:
                        InsertOpeningRow_CashBankBook(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.GeneralLedger_API:
                        InsertOpeningRow_GeneralLedger(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.AttributeLedger_API:
                        InsertOpeningRow_AttributeLedger(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.SubLedger_API:
                        InsertOpeningRow_SubLedger(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.SubPartyLedger_API:
                        InsertOpeningRow_SubPartyLedger(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.StockLedger:
                    case LANRERIAMenuMaster.StockLedger_ForServiceInventory:
                        InsertOpeningRow_StockLedger(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.ServiceInventoryVendorStockLedger:
                        InsertOpeningRow_ServiceInwardVendorStockLedger(out strErrorInfo);
                        break;
                    case LANRERIAMenuMaster.HRL_PendingLoanDetailAPI:
                        InsertOpeningRow_HRPendingLoanDetail();
                        break;
                    case LANRERIAMenuMaster.PartyLedger:
                        // The upper-cased report ID is compared with an upper-case literal. A
                        // match inserts a transaction-summary opening row, and any other party
                        // ledger report gets the normal opening row.
                        if (reportID.ToString().ToUpper() == "CE463CEF-C578-415E-B164-D04302B8AFD4")
                        {
                            InsertOpeningRow_PartyLedgerTransactionSummary(out strErrorInfo);
                        }
                        else
                        {
                            InsertOpeningRow_PartyLedger(out strErrorInfo);
                        }
                        break;
                    case LANRERIAMenuMaster.LedgerPointDetail_API:
                        InsertOpeningRow_LoyaltyDetails();
                        break;
                    case LANRERIAMenuMaster.HRL_PrepaidCardDetail_API:
                        InsertOpeningRow_PrepaidCardDetails();
                        break;

                    case LANRERIAMenuMaster.SalesRegister:
                    case LANRERIAMenuMaster.SalesReturnsRegister:
                    case LANRERIAMenuMaster.PurchaseRegister:
                    case LANRERIAMenuMaster.PurchaseReturnRegister:
                    case LANRERIAMenuMaster.POSInvoicesRegisterItemWise:
                    case LANRERIAMenuMaster.POSInvoicesReturnRegisterItemWise:
                    case LANRERIAMenuMaster.ServiceInventoryInvoiceRegister:
                    case LANRERIAMenuMaster.ServiceInventoryReturnRegister:
                    case LANRERIAMenuMaster.PurchaseOrderRegister:
                        // Only the sales and purchase registers get the tax register step. It runs
                        // before the sign changes below, so it sees the values as fetched.
                        if (menuMaster == LANRERIAMenuMaster.SalesRegister || menuMaster == LANRERIAMenuMaster.PurchaseRegister)
                            this.Customize_TaxRegister();
                        // The sign adjustment needs the FvType column, and a register without it
                        // is left as is.
                        if (dtReport.Columns["FvType"] != null)
                        {
                            foreach (DataRow dr in dtReport.Rows)
                            {
                                // FvType holds a number that is mapped back to a menu value, so
                                // each row can be classed by the voucher type that created it.
                                LANRERIAMenuMaster mnuVType = (LANRERIAMenuMaster)LANRERIAConvert.IntToMenuMaster(LANRERIAConvert.ToInt(dr["FvType"]));
                                if (mnuVType == LANRERIAMenuMaster.SalesReturn || mnuVType == LANRERIAMenuMaster.Purchase ||
                                    mnuVType == LANRERIAMenuMaster.PurchaseReturn || mnuVType == LANRERIAMenuMaster.Sales ||
                                    mnuVType == LANRERIAMenuMaster.JobWorkPurchase || mnuVType == LANRERIAMenuMaster.POSSales ||
                                    mnuVType == LANRERIAMenuMaster.POSSalesReturn)
                                {
                                    foreach (DataColumn dc in dtReport.Columns)
                                    {
                                        // Only columns that are both in the table and in the
                                        // report config are touched. Each column's configured data
                                        // type decides the change, not the DataColumn type.
                                        if (this.m_dicColumns.ContainsKey(dc.ColumnName) && dr[dc] != null)
                                        {
                                            LANRERIAWebReportConfig_ColumnDetailInfo colInfo = this.m_dicColumns[dc.ColumnName];
                                            // Decimal columns are negated for every listed voucher
                                            // type. For example, an Amount of 1500 on a Sales row
                                            // becomes -1500.
                                            if (colInfo.DataType == LANRERIADataReportColumnDataType.Number || colInfo.DataType == LANRERIADataReportColumnDataType.Double)
                                            {
                                                dr[dc] = (-1 * LANRERIAConvert.ToDouble(dr[dc]));
                                            }

                                            // Integer columns are negated only for Purchase and
                                            // POS sales return rows, and set to 0 for the other
                                            // listed types. For example, a quantity of 10 becomes
                                            // -10 on a Purchase row and 0 on a Sales row.
                                            if ((mnuVType == LANRERIAMenuMaster.Purchase || mnuVType == LANRERIAMenuMaster.POSSalesReturn) && colInfo.DataType == LANRERIADataReportColumnDataType.Integer)
                                            {
                                                dr[dc] = (-1 * LANRERIAConvert.ToDouble(dr[dc]));
                                            }
                                            else if (colInfo.DataType == LANRERIADataReportColumnDataType.Integer)
                                            {
                                                dr[dc] = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case LANRERIAMenuMaster.DepreciationSchedule:
                        Customize_DepreciationSchedule(out strErrorInfo);
                        break;
                }

                // Runs for every menu that gets past the pivot step, so the copied values are the
                // ones left after all the steps above.
                AddFCARunningBalanceColumn();
                // Hands back whatever data set m_dsToModify refers to at this point through the
                // ref parameter.
                dsToModify = this.m_dsToModify;
            }
            catch (Exception er)
            {
                // The exception is logged and not rethrown. The data set keeps any changes made
                // before the failure, and strErrorInfo does not describe the exception.
                LANRERIAMessageLogger.LogMessageException("ModifyDataSet", er, true);
            }
        }

        /// <summary>
        /// Adds three row-style columns to the first table with no data type given, so they take
        /// the DataColumn default of string. Columns.Add throws if a column of the same name
        /// already exists.
        /// </summary>
        private void AddRowFormatColumn()
        {
            this.m_dsToModify.Tables[0].Columns.Add("FCARowStyle");
            this.m_dsToModify.Tables[0].Columns.Add("FCARowForeColor");
            this.m_dsToModify.Tables[0].Columns.Add("FCARowBackColor");
        }

        /// <summary>
        /// For each column whose name begins with "FCARunningBalance", adds a twin named with an
        /// "_Actual" suffix and the same data type, and copies every row's value into it. For
        /// example, FCARunningBalance gives FCARunningBalance_Actual. The names are collected
        /// first, because adding columns while looping over the Columns collection would throw.
        /// </summary>
        private void AddFCARunningBalanceColumn()
        {
            Dictionary<string, string> dicToChange = new Dictionary<string, string>();
            foreach (DataColumn dcTemp in this.m_dsToModify.Tables[0].Columns)
            {
                if (dcTemp.ColumnName.StartsWith("FCARunningBalance"))
                {
                    dicToChange.Add(dcTemp.ColumnName, dcTemp.ColumnName + "_Actual");
                }
            }

            // When no running-balance column exists the table is left unchanged.
            if (dicToChange.Count <= 0)
            {
                return;
            }

            foreach (string sTemp in dicToChange.Keys)
            {
                DataColumn dcToAdd = new DataColumn();
                dcToAdd.ColumnName = dicToChange[sTemp];
                // The twin takes the source column's data type, so the copied values keep their
                // type instead of becoming strings.
                dcToAdd.DataType = this.m_dsToModify.Tables[0].Columns[sTemp].DataType;
                this.m_dsToModify.Tables[0].Columns.Add(dcToAdd);
            }

            foreach (DataRow drTemp in this.m_dsToModify.Tables[0].Rows)
            {
                foreach (string sTemp in dicToChange.Keys)
                {
                    // Copies the value as it stands now, so later changes to the source column do
                    // not reach the twin.
                    drTemp[dicToChange[sTemp]] = drTemp[sTemp];
                }
            }
        }

        /// <summary>
        /// Builds a bank interest statement on the first table. For each row it fills Days, DrCr,
        /// Amount (made positive) and InterPerAnum. InterPerAnum is the interest for the span from
        /// that row's VDate to the next row's VDate, or to the filter's T_ToDate for the last row.
        /// The rates are read from the filter as yearly percentages, one for credit balances and
        /// one for debit balances.
        /// </summary>
        private void Customize_BankInterestStatement()
        {
            DataTable dt = this.m_dsToModify.Tables[0];
            // An empty table returns early. Without this, the trailing block would read row 0 of
            // an empty table.
            if (dt.Rows.Count <= 0)
                return;

            #region i.	Interest Period (days)
            int intRow = 0;

            int iIntPeriodDays = 0;
            double dIntPerAnumDbt = LANRERIAConvert.ToDouble(this.m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.DebitInterPerAnum).Value);
            double dIntPerAnumCrd = LANRERIAConvert.ToDouble(this.m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.CreditInterPerAnum).Value);
            DateTime dtTemp = LANRERIAConvert.DBMinimumDate;
            DateTime dtTemp2 = LANRERIAConvert.DBMinimumDate;
            double dActInterest = 0;

            // The loop fills row intRow - 1 using the date of row intRow, so it covers every row
            // but the last. On exit intRow equals the row count, so the block after the loop
            // handles the last row. With one row the loop body never runs, intRow stays 1, and row
            // 0 is filled by that block.
            for (intRow = 1; intRow < dt.Rows.Count; intRow++)
            {
                dtTemp = LANRERIAConvert.ToDateTime(dt.Rows[intRow]["VDate"]);
                dtTemp2 = LANRERIAConvert.ToDateTime(dt.Rows[intRow-1]["VDate"]);

                // TimeSpan.Days gives whole days. If a later row has an earlier VDate, the gap and
                // therefore the interest come out negative.
                iIntPeriodDays = dtTemp.Subtract(dtTemp2).Days;
                dt.Rows[intRow - 1]["Days"] = iIntPeriodDays;

                // The sign of Amount decides DrCr and the rate before Amount is overwritten with
                // its absolute value. Reversing these steps would class every row as Debit.
                dt.Rows[intRow - 1]["DrCr"] = LANRERIAConvert.ToDouble(dt.Rows[intRow - 1]["Amount"]) < 0 ? "Credit" : "Debit"; 


                dActInterest = LANRERIAConvert.ToDouble(dt.Rows[intRow-1]["Amount"]) < 0 ? dIntPerAnumCrd : dIntPerAnumDbt;


                dt.Rows[intRow - 1]["Amount"] = Math.Abs(LANRERIAConvert.ToDouble(dt.Rows[intRow - 1]["Amount"]));

                // Interest equals amount times yearly rate over 100 times days over 365. For
                // example, an Amount of -10000 with a credit rate of 4 and a 30-day gap gives DrCr
                // Credit, Amount 10000 and 10000 × 4 / 100 × 30 / 365 ≈ 32.88.
                dt.Rows[intRow - 1]["InterPerAnum"] = ((LANRERIAConvert.ToDouble(dt.Rows[intRow - 1]["Amount"])) * dActInterest / 100) * ((LANRERIAConvert.ToDouble(iIntPeriodDays) / 365));

            }
            // The last row's period runs to the report's T_ToDate filter value instead of to a
            // following row.
            dtTemp = LANRERIAConvert.ToDateTimeFromString(this.m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.T_ToDate).Value);
            dtTemp2 = LANRERIAConvert.ToDateTime(dt.Rows[intRow - 1]["VDate"]);

            iIntPeriodDays = dtTemp.Subtract(dtTemp2).Days;
            dt.Rows[intRow - 1]["Days"] = iIntPeriodDays;

            // The last row repeats the same steps in the same order: classify by sign, pick the
            // rate, make the amount positive, then compute the interest over its days.
            dt.Rows[intRow - 1]["DrCr"] = LANRERIAConvert.ToDouble(dt.Rows[intRow - 1]["Amount"]) < 0 ? "Credit" : "Debit";

            dActInterest = LANRERIAConvert.ToDouble(dt.Rows[intRow - 1]["Amount"]) < 0 ? dIntPerAnumCrd : dIntPerAnumDbt;


            dt.Rows[intRow - 1]["Amount"] = Math.Abs(LANRERIAConvert.ToDouble(dt.Rows[intRow - 1]["Amount"]));

            dt.Rows[intRow - 1]["InterPerAnum"] = ( (LANRERIAConvert.ToDouble(dt.Rows[intRow - 1]["Amount"])) * dActInterest / 100) * ((LANRERIAConvert.ToDouble(iIntPeriodDays)/  365));

            #endregion
        }
    }
}
