/*
 * Adds two kinds of helper to many info classes through partial class declarations.
 * InputFor_VoucherAuthorizationInfo wraps the class's CommonInfo header in a new
 * LANRERIAWebVoucherAuthorizationInfo. SetDefaultValuesAndCleanData passes the object to
 * LANRERIAInfoCleaner.Clean. The constructor accepts both master and transaction headers, and each
 * class here must have a CommonInfo of a type it accepts or the file will not compile. Objects
 * read by DataContractSerializer skip field initializers, so members missing from a message arrive
 * null; the cleaning call is the one place here that works on such an object before it is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public partial class LANRERIAWebSpreadingCutting
    {
        /// <summary>
        /// Spreading and cutting authorization depends only on the CommonInfo header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebFabricInspection
    {
        /// <summary>
        /// Fabric inspection hands its CommonInfo to the shared request constructor.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebAccessoriesInspection
    {
        /// <summary>
        /// Only the header reaches authorization here; detail rows are not passed.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebFabricShrinkage
    {
        /// <summary>
        /// Fabric shrinkage returns a new request object on every call.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebOpeningBankReconciliationInfo
    {
        /// <summary>
        /// Opening bank reconciliation is authorized on its CommonInfo, the same way transaction
        /// documents are.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebGLAttributeSetupInfo
    {
        /// <summary>
        /// Cleans the GL attribute setup row; its MasterListType_SubType is the one reference
        /// member besides strings that deserialization can leave null.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebItemAttributeSetupInfo
    {
        /// <summary>
        /// The cleaner receives this instance, so any change lands on it and not on a copy.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebItemExtraFieldsSetupInfo
    {
        /// <summary>
        /// Cleaning for item extra fields setup is left wholly to LANRERIAInfoCleaner.Clean.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebItemSubDetailAttributeSetupInfo
    {
        /// <summary>
        /// Call this before reading members of a sub-detail attribute setup that came from a
        /// message.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebItemMultiDetailAttributeSetupInfo
    {
        /// <summary>
        /// These setup classes get a cleaning helper here but no authorization builder.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebProformaInvoiceInfo
    {
        /// <summary>
        /// Only the proforma invoice's CommonInfo reaches authorization.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebBranchIssueRequestInfo
    {
        /// <summary>
        /// The branch issue request is authorized on its header alone.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebDocItemDetail
    {
        /// <summary>
        /// Cleans one item row; LANRERIAWebDocItemDetail is the row type in the FreeBee promotion
        /// and gate entry lists.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebInvoiceInfo
    {
        /// <summary>
        /// Invoice cleaning runs on this instance.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }

        /// <summary>
        /// Invoice authorization takes only the header, not the item rows.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebPOSInvoiceInfo
    {
        /// <summary>
        /// The POS invoice request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebPOSAlterationInfo
    {
        /// <summary>
        /// The POS alteration request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebPOSPaymentReceiptInfo
    {
        /// <summary>
        /// The POS payment receipt request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebPOSCustomerFeedbackInfo
    {
        /// <summary>
        /// Customer feedback is routed through the same authorization constructor.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebCRMCustomerComplaint
    {
        /// <summary>
        /// The customer complaint is authorized on its CommonInfo header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebMeetingExpenseInfo
    {
        /// <summary>
        /// The meeting expense request is built from the header alone.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebPOSAlterationDeliveryInfo
    {
        /// <summary>
        /// The alteration delivery request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebPOSDayStartCloseInfo
    {
        /// <summary>
        /// Day start and close is authorized on its header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebPOSGiftVoucherInfo
    {
        /// <summary>
        /// The gift voucher request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebChallanInfo
    {
        /// <summary>
        /// Challan cleaning runs on this instance.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }

        /// <summary>
        /// Challan authorization takes only the header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebCustomSealInfo
    {
        /// <summary>
        /// The custom seal request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebMarineInsuranceInfo
    {
        /// <summary>
        /// The marine insurance request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebMaterialAdjustmentInfo
    {
        /// <summary>
        /// Material adjustment cleaning runs on this instance.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }

        /// <summary>
        /// Material adjustment authorization takes only the header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebDocItemMaterialDetail
    {
        /// <summary>
        /// Cleans one material row of a document.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebFPCSurrenderInfo
    {
        /// <summary>
        /// The FPC surrender request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebOrderInfo
    {
        /// <summary>
        /// Order cleaning runs on this instance.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }

        /// <summary>
        /// Order authorization takes only the header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebMobProductionFinishingAndPackaging
    {
        /// <summary>
        /// Mobile finishing and packaging is authorized on its header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebMobProductionBoxWeighmentInfo
    {
        /// <summary>
        /// Box weighment is authorized on its header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebMobProductionBOXQCTestingInfo
    {
        /// <summary>
        /// Box QC testing is authorized on its header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebMobProductionAssembling
    {
        /// <summary>
        /// Assembling is authorized on its header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebBankGuarnteeInfo
    {
        /// <summary>
        /// The bank guarantee request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebExpenseBudgetRequestInfo
    {
        /// <summary>
        /// The expense budget request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebMaterialRequisitionInfo
    {
        /// <summary>
        /// Material requisition cleaning runs on this instance.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }

        /// <summary>
        /// Requisition authorization takes only the header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebInterBranchInfo
    {
        /// <summary>
        /// Inter-branch cleaning runs on this instance.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }

        /// <summary>
        /// Inter-branch authorization takes only the header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebJournalVoucherInfo
    {
        /// <summary>
        /// Journal voucher cleaning runs on this instance.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }

        /// <summary>
        /// Journal voucher authorization takes only the header, not the entry lines.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebMaterialReceiptIssueInfo
    {
        /// <summary>
        /// Material receipt and issue cleaning runs on this instance.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }

        /// <summary>
        /// Receipt and issue authorization takes only the header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebItemTariffMasterInfo
    {
        /// <summary>
        /// The item tariff master gets cleaning only, with no authorization builder here.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebTenderTypeMasterInfo
    {
        /// <summary>
        /// The tender type master is authorized on its master CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebCounterMasterInfo
    {
        /// <summary>
        /// The counter master is authorized on its master CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebBPBillingChargesMasterInfo
    {
        /// <summary>
        /// Billing charges master cleaning runs on this instance.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebPromotionMasterInfo
    {
        /// <summary>
        /// The promotion master is authorized on its master CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebTradingPromotionMasterInfo
    {
        /// <summary>
        /// Trading promotion master cleaning runs on this instance.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebSalesTeamMasterInfo
    {
        /// <summary>
        /// The sales team master is authorized on its master CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebTaxCodeMasterInfo
    {
        /// <summary>
        /// The tax code master is authorized on its master CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebCashDiscountMasterInfo
    {
        /// <summary>
        /// Cash discount master cleaning runs on this instance.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebBillOfMaterialInfo
    {
        /// <summary>
        /// Bill of material cleaning runs on this instance.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }

        /// <summary>
        /// Bill of material authorization takes only the header.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebBusinessPartnerMasterInfo
    {
        /// <summary>
        /// The business partner master is authorized on its CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class FCAEPGCLicenseMaster
    {
        /// <summary>
        /// This half is declared in LANRERIAIntUtility, so its other half must be in the same
        /// namespace for the two to form one class.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class FCAROSLicenseMaster
    {
        /// <summary>
        /// The same namespace rule holds for FCAROSLicenseMaster's halves.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebBranchWarehouseMasterInfo
    {
        /// <summary>
        /// The branch warehouse master is authorized on its CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebFunctionMasterInfo
    {
        /// <summary>
        /// Cleans the function master, including UnderDepartmentIDs.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebDivisionMasterInfo
    {
        /// <summary>
        /// The division master is authorized on its CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebLedgerMasterInfo
    {
        /// <summary>
        /// The ledger master is authorized on its CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebLCOMaterialInfo
    {
        /// <summary>
        /// The LCO material request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebOpeningAssetInfo
    {
        /// <summary>
        /// The opening asset request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebSPJournalVoucherInfo
    {
        /// <summary>
        /// The SP journal voucher request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebPOSOrderInfo
    {
        /// <summary>
        /// The POS order request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebMarketPlacePaymentInfo
    {
        /// <summary>
        /// The marketplace payment request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebCashBankVoucherInfo
    {
        /// <summary>
        /// The cash and bank voucher request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebFixDepositInfo
    {
        /// <summary>
        /// Completes the partial LANRERIAWebFixDepositInfo; only its header is passed, not Amount
        /// or IsRenewed.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebGSTAdjustmentInfo
    {
        /// <summary>
        /// Completes LANRERIAWebGSTAdjustmentInfo; the adjustment rows are not passed.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIATenderRealizationInfo
    {
        /// <summary>
        /// The tender realization request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebFixDepositEncashInfo
    {
        /// <summary>
        /// Completes LANRERIAWebFixDepositEncashInfo; the four amounts stay out of the request.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebTransporterBillInfo
    {
        /// <summary>
        /// The transporter bill request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebVehicleExpenseInfo
    {
        /// <summary>
        /// The vehicle expense request wraps CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebAttachmentInfo
    {
        /// <summary>
        /// Attachment cleaning runs on this instance.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

}

namespace FCAIntUtility
{
    public partial class FCAWebCashBankVoucherInfo
    {
        /// <summary>
        /// This class lives in FCAIntUtility and reaches LANRERIAInfoCleaner through the using
        /// LANRERIAIntUtility directive at the top of the file.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            LANRERIAInfoCleaner.Clean(this);
        }
    }

}
