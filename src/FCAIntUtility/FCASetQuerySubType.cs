using System;

namespace FCAIntUtility
{
    public enum FCASetQuerySubType
    {
        SaveEtDocumentExtin = 1,
        DeleteEtDocumentUDF = 2,
        SaveEtDocumentUDF = 3,
        SaveEtOnlineCustomerInfo = 4,
        SaveProductionOrderDetailRMRequisition = 5,
        SaveEtStockTrans = 6,
        SaveChildPartProductionProcess = 7,
        SaveEtOrderScheduling = 8,
        SaveEtRawFinishDetail = 9,
        SaveEtMultiDetail = 10,
        DeleteEtRawFinishDetail = 11,
        SaveIntegrationConfig = 12,
        DeleteMapDefaultGLMapping = 13,
        SaveDefaultGL = 14,
        DeleteConBillingSetup = 15,
        SaveConBillingSetup = 16,
        SavePrintSetting = 17,
        DeletePayConSalaryStructure = 18,
        SavePaySalaryStructure = 19,
        DeletePayConSetup = 20,
        UpdateIntegrationConfigStatus = 21,
        SaveConImportData = 22,
        DeletePMEtTimeSheetDetailID = 23,
        SavePMEtTimesheet = 24,
        SavePMEtTimesheetDetail = 25,
        SaveEtPerquisiteClaim = 26,
        DeleteEtPerquisiteClaimdetail = 27,
        SaveEtPerquisiteClaimDetail = 28,
        SavePayEtESI_PF_TDSChallan = 29
    }
}
