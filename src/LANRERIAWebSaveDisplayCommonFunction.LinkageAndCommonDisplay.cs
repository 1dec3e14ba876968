/*
 * Shared display helpers for documents and masters: they attach parent-document linkage to detail
 * rows, load attachment lists, and work out status text and read-only state. DisplayVoucherCommon
 * and DisplayMasterCommon both start by loading attachments through GetDocumentAttachment, then
 * read the stored status row, the document setup and the approver row. Errors come back through
 * the strErrorInfo out parameter, and the code treats any non-whitespace text as failure. For
 * vouchers, the read-only flag is set only at the end, from the reason text built up along the
 * way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANRERIAIntUtility;
using System.Data;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        /// <summary>
        /// Reads the linkage rows for document Id and takes the parent voucher type from the first
        /// row. It then gives each item in ListDetail whose ID matches a row's DetailID a
        /// LinkageInfo, and returns the parent type. It returns NONE in copy mode, on a query
        /// error, or when there is no data. Each dynamic element of ListDetail must expose ID and a
        /// settable LinkageInfo.
        /// </summary>
        internal static LANRERIAMenuMaster DisplayLinkage(APIExtendedData apiData, string Id, LANRERIAMenuMaster VType, LANRERIAServiceInOutType serviceMaterial, bool CopyDocumentMode, dynamic ListDetail, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // Copy mode shows no linkage, so it returns before any query and strErrorInfo stays
            // empty.
            if (CopyDocumentMode)
                return LANRERIAMenuMaster.NONE;
            DataSet s = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtLinkage, apiData.db_name, new object[] { Id }, true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return LANRERIAMenuMaster.NONE;
            if (LANRERIAValidateData.IsNotValidDataSet(s))
                return LANRERIAMenuMaster.NONE;// if no data then return

            // Only the first row's ParentVType is used, so every detail is resolved against that
            // one parent type. The error text set by GetParentDocument is what the caller finally
            // receives in strErrorInfo, because nothing later in this method assigns it.
            LANRERIAMenuMaster ParentVType = LANRERIAWebGenericUtility.GetParentDocument(apiData, VType, (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(s.Tables[0].Rows[0]["ParentVType"]), out strErrorInfo);
            // The parent mode decides which column names hold the parent detail id, voucher id,
            // date and number in the switch below.
            LinkageParentMode documentMode = LANRERIAApplicationMethod.GetDocumentMode(ParentVType);
            DataRow[] dr = null;
            foreach (dynamic View in ListDetail)
            {
                // The filter matches DetailID as a quoted string; an item with ID 15 gives
                // "DetailID = '15'". Items with no matching row are skipped and keep whatever
                // LinkageInfo they had, and only the first match is used when several rows share a
                // DetailID.
                dr = s.Tables[0].Select("DetailID = '" + View.ID + "'");
                if (dr == null)
                    continue;
                if (dr.Length == 0)
                    continue;
                DataRow drFirst = dr[0];
                LinkageProperty linkageProp = new LinkageProperty();
                // Each known parent mode reads its own prefixed columns (Bill*, Order*, Delivery*,
                // Req*, MRI*); any other mode falls back to the generic Parent* columns.
                switch (documentMode)
                {
                    case LinkageParentMode.LANRERIASalesInvoice:
                        linkageProp.DetailID = LANRERIAConvert.ToString(drFirst["BillItemID"]);
                        linkageProp.VoucherID = LANRERIAConvert.ToString(drFirst["BillID"]);
                        linkageProp.VoucherDate = LANRERIAConvert.ToDateTimeString(drFirst["BillDate"]);
                        linkageProp.VoucherNo = LANRERIAConvert.ToString(drFirst["BillNo"]);
                        break;

                    case LinkageParentMode.LANRERIASalesOrder:
                        linkageProp.DetailID = LANRERIAConvert.ToString(drFirst["OrderItemID"]);
                        linkageProp.VoucherID = LANRERIAConvert.ToString(drFirst["OrderID"]);
                        linkageProp.VoucherDate = LANRERIAConvert.ToDateTimeString(drFirst["OrderDate"]);
                        linkageProp.VoucherNo = LANRERIAConvert.ToString(drFirst["OrderNo"]);
                        break;

                    case LinkageParentMode.LANRERIADeliveryNote:
                        linkageProp.DetailID = LANRERIAConvert.ToString(drFirst["DeliveryItemID"]);
                        linkageProp.VoucherID = LANRERIAConvert.ToString(drFirst["DeliveryID"]);
                        linkageProp.VoucherDate = LANRERIAConvert.ToDateTimeString(drFirst["DeliveryDate"]);
                        linkageProp.VoucherNo = LANRERIAConvert.ToString(drFirst["DeliveryNo"]);
                        break;

                    case LinkageParentMode.LANRERIAMaterialRequisition:
                        linkageProp.DetailID = LANRERIAConvert.ToString(drFirst["ReqItemID"]);
                        linkageProp.VoucherID = LANRERIAConvert.ToString(drFirst["ReqID"]);
                        linkageProp.VoucherDate = LANRERIAConvert.ToDateTimeString(drFirst["ReqDate"]);
                        linkageProp.VoucherNo = LANRERIAConvert.ToString(drFirst["ReqNo"]);
                        break;

                    case LinkageParentMode.LANRERIAMaterialIssue:
                        linkageProp.DetailID = LANRERIAConvert.ToString(drFirst["MRIItemID"]);
                        linkageProp.VoucherID = LANRERIAConvert.ToString(drFirst["MRIID"]);
                        linkageProp.VoucherDate = LANRERIAConvert.ToDateTimeString(drFirst["MRIDate"]);
                        linkageProp.VoucherNo = LANRERIAConvert.ToString(drFirst["MRINo"]);
                        break;

                    default:
                        linkageProp.DetailID = LANRERIAConvert.ToString(drFirst["ParentItemID"]);
                        linkageProp.VoucherID = LANRERIAConvert.ToString(drFirst["ParentID"]);
                        linkageProp.VoucherDate = LANRERIAConvert.ToDateTimeString(drFirst["ParentDate"]);
                        linkageProp.VoucherNo = LANRERIAConvert.ToString(drFirst["ParentNo"]);
                        break;
                }
                // Pending is the total minus the consumed quantity; ParentTotalQty 10 and
                // ConsumedQty 4 give 6. Nothing clamps the result, so consumption above the total
                // gives a negative value.
                linkageProp.ParentPendingQty = LANRERIAConvert.ToDouble(drFirst["ParentTotalQty"]) - LANRERIAConvert.ToDouble(drFirst["ConsumedQty"]);
                linkageProp.ParentTotalQty = LANRERIAConvert.ToDouble(drFirst["ParentTotalQty"]);
                View.LinkageInfo = linkageProp;
            }
            return ParentVType;
        }
        /// <summary>
        /// Builds one attachment entry per row for DocumentID. It returns null, not an empty list,
        /// when the query reports an error or finds no rows, so callers that store the result can
        /// hold null.
        /// </summary>
        internal static List<LANRERIAWebAttachmentInfo> GetDocumentAttachment(APIExtendedData apiData, string DocumentID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            DataSet Attachment = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayAttachmentByDocIDWithoutAttachment, apiData.db_name, new object[] { DocumentID }, true, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return null;
            if (LANRERIAValidateData.IsNotValidDataSet(Attachment))
                return null;

            List<LANRERIAWebAttachmentInfo> outList = new List<LANRERIAWebAttachmentInfo>();
            foreach (DataRow dr in Attachment.Tables[0].Rows)
            {
                LANRERIAWebAttachmentInfo LANRERIAWebAttachmentInfo = new LANRERIAWebAttachmentInfo();
                LANRERIAWebAttachmentInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
                LANRERIAWebAttachmentInfo.FileName = LANRERIAConvert.ToString(dr["FileName"]);
                LANRERIAWebAttachmentInfo.Description = LANRERIAConvert.ToString(dr["Description"]);
                LANRERIAWebAttachmentInfo.DetailID = LANRERIAConvert.ToString(dr["DocumentDetailID"]);
                // Writes through DocumentCategory directly, so a freshly built
                // LANRERIAWebAttachmentInfo must already have a non-null DocumentCategory.
                LANRERIAWebAttachmentInfo.DocumentCategory.id = LANRERIAConvert.ToString(dr["DocumentCategoryID"]);
                outList.Add(LANRERIAWebAttachmentInfo);
            }
            return outList;
        }
        /// <summary>
        /// Fills CommonInfo.VoucherStatusInfo with document and approval status, status strings and
        /// read-only reasons. With FromValidation it skips loading attachments and leaves
        /// DocumentStatus and ApprovalStatus as they were, but it still works out ReadOnlyReason
        /// and isDocumentReadOnly.
        /// </summary>
        internal static void DisplayVoucherCommon(APIExtendedData apiData, LANRERIAWebVoucherAuthorizationInfo VoucherAuthorizationInfo, LANRERIAWebTransactionCommonInfo CommonInfo, out string strErrorInfo, bool FromValidation =false)
        {
            strErrorInfo = string.Empty;
            if (!FromValidation)
            {
                // An error from loading attachments does not stop the method; the next assignment
                // to strErrorInfo replaces it.
                CommonInfo.AttachmentDetail = GetDocumentAttachment(apiData, CommonInfo.ID, out strErrorInfo);
            }
            if (CommonInfo.VType == LANRERIAMenuMaster.NONE)
            {
                strErrorInfo = "Voucher Type Not Set in Display Function";
                return;
            }
            FCAUICategory menuType = LANRERIAConvert.GetMainMenuType(CommonInfo.VType);
            //set default value
            CommonInfo.VoucherStatusInfo.isDocumentReadOnly = false;
            // ReadOnlyReason is cleared so that reasons are appended fresh on each call.
            // ApprovalStatusString and DocumentStatusString are not cleared here, and
            // ApprovalStatusString is appended to with +=.
            CommonInfo.VoucherStatusInfo.ReadOnlyReason = string.Empty;

            string tableName = LANRERIAQueryUtility.GetTableName(CommonInfo.VType, LANRERIARetrievalInfoType.HDR);
            // Types with no header table, or whose table is not tracked for approval, return here.
            // That skips the lock-period and date-range checks and leaves the document editable.
            if (string.IsNullOrWhiteSpace(tableName) || !LANRERIAConvert.IsTableValidForApprovalStatus(tableName))
                return;
            DataSet DSApprovalStatus = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectDocumentStatus, apiData.db_name, new object[] { tableName, CommonInfo.ID }, true, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;
            // The setup's error text is not checked here; the next GetData or setup call
            // overwrites strErrorInfo.
            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, CommonInfo.VType, out strErrorInfo);
            // Starts from the values already on CommonInfo, so when the status query returns no
            // rows they pass through to the write-back below unchanged.
            LANRERIADocumentStatus DocumentStatus = CommonInfo.VoucherStatusInfo.DocumentStatus;
            LANRERIAApprovalStatus ApprovalStatus = CommonInfo.VoucherStatusInfo.ApprovalStatus;
            if (!LANRERIAValidateData.IsNotValidDataSet(DSApprovalStatus))
            {
                DataRow dr = DSApprovalStatus.Tables[0].Rows[0];
                // Only Cancelled or Closed from the stored row override the incoming
                // DocumentStatus. A stored Open, for example, keeps the caller's value, such as
                // PartiallyClosed. ApprovalStatus, in contrast, is always taken from the row.
                if (LANRERIAConvert.ToInt32(dr["Status"]) == (int)LANRERIADocumentStatus.Cancelled || LANRERIAConvert.ToInt32(dr["Status"]) == (int)LANRERIADocumentStatus.Closed)
                    DocumentStatus = (LANRERIADocumentStatus)LANRERIAConvert.ToInt32(dr["Status"]);
                ApprovalStatus = (LANRERIAApprovalStatus)LANRERIAConvert.ToInt32(dr["ApprovalStatus"]);
                CommonInfo.VoucherStatusInfo.DocumentStatusString = "Document Status : " + DocumentStatus.ToString();
                if (DocumentStatus == LANRERIADocumentStatus.Closed || DocumentStatus == LANRERIADocumentStatus.Cancelled)
                {
                    CommonInfo.VoucherStatusInfo.ReadOnlyReason += " Document Status : " + DocumentStatus.ToString();
                }
                else if (DocumentStatus == LANRERIADocumentStatus.PartiallyClosed || DocumentStatus == LANRERIADocumentStatus.PartiallyCancelled)
                {
                    // Because && binds tighter than ||, the reason is added when the setup blocks
                    // Full changes (either partial status), or when it blocks Modification and the
                    // status is PartiallyCancelled. PartiallyClosed under Modification therefore
                    // adds nothing.
                    if (documentSetup.BlockDocumentForChange == LANRERIABlockDocumentForChange.Modification && (DocumentStatus == LANRERIADocumentStatus.PartiallyCancelled)
                        ||  documentSetup.BlockDocumentForChange == LANRERIABlockDocumentForChange.Full)
                        CommonInfo.VoucherStatusInfo.ReadOnlyReason += " Document Status : " + DocumentStatus.ToString();
                }
                DataSet DSApprovedBy;
                string Level = string.Empty;
                string UserID = string.Empty;
                string UserName = string.Empty;


                // Authorization counts as required unless the setup says NONE or NotApplicable. In
                // those two cases the else branch treats the document as Approved.
                if (documentSetup.DocumentAuthorization != LANRERIAAuthorizationRequiredOption.NONE &&  documentSetup.DocumentAuthorization != LANRERIAAuthorizationRequiredOption.NotApplicable)
                {
                    // Only users with edit rights are checked against the authorization levels,
                    // and amendment-mode types skip that check. A user who fails it gets the
                    // approval status added as a read-only reason.
                    if (LANRERIAWebGenericUtility.RightToEdit(apiData, CommonInfo.VType))
                    {
                        int MinUSerLevel = 0;
                        if (LANRERIAConvert.IsAmendmendMode(CommonInfo.VType) || LANRERIAWebAuthorization.ValidUserForEditAsPerAuthorization(apiData, VoucherAuthorizationInfo,  out MinUSerLevel, out strErrorInfo))
                        {
                        }
                        else
                            CommonInfo.VoucherStatusInfo.ReadOnlyReason += " Approval Status : " + ApprovalStatus.ToString();
                        // An error from the authorization check returns before the status string
                        // and the period checks, so isDocumentReadOnly keeps the false set
                        // earlier.
                        if (!string.IsNullOrWhiteSpace(strErrorInfo))
                            return;
                    }
                    CommonInfo.VoucherStatusInfo.ApprovalStatusString += "  Approval Status: " + ApprovalStatus.ToString();
                    //get approved by for first level approved,pending,reject
                    if (string.IsNullOrWhiteSpace(Level))
                    {
                        // GetHashCode on an int-backed enum gives its numeric value, so the query
                        // receives the approval status as a number. The first returned row
                        // supplies the approver's user, name and level.
                        DSApprovedBy = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectApprovedBy, apiData.db_name, new object[] { CommonInfo.ID, ApprovalStatus.GetHashCode(), LANRERIAWebServerConfiguration.GetCompanyDBName() }, true, out strErrorInfo);
                        if (!string.IsNullOrWhiteSpace(strErrorInfo))
                            return;
                        if (!LANRERIAValidateData.IsNotValidDataSet(DSApprovedBy))
                        {
                            UserID = LANRERIAConvert.ToString(DSApprovedBy.Tables[0].Rows[0]["UserID"]);
                            UserName = LANRERIAConvert.ToString(DSApprovedBy.Tables[0].Rows[0]["UserName"]);
                            Level = LANRERIAConvert.ToString(DSApprovedBy.Tables[0].Rows[0]["AuthLevel"]);
                        }
                    }
                    // Approved appends the approver's name and Pending appends the level; other
                    // statuses get no suffix. With no approver row the suffix is empty, giving
                    // text such as "  Approval Status: Approved By ".
                    if (ApprovalStatus == LANRERIAApprovalStatus.Approved)
                    {
                        CommonInfo.VoucherStatusInfo.ApprovalStatusString += " By " + UserName;
                    }
                    else if (ApprovalStatus == LANRERIAApprovalStatus.Pending)
                    {
                        CommonInfo.VoucherStatusInfo.ApprovalStatusString += " At Level " + Level;
                    }
                }
                else
                {
                    ApprovalStatus = LANRERIAApprovalStatus.Approved;
                    CommonInfo.VoucherStatusInfo.ApprovalStatusString += "  Approval Status: " + ApprovalStatus.ToString();
                }
            }
            // In validation mode the computed statuses are not written back; only the read-only
            // reason and flag change.
            if (!FromValidation)
            {
                CommonInfo.VoucherStatusInfo.DocumentStatus = DocumentStatus;
                CommonInfo.VoucherStatusInfo.ApprovalStatus = ApprovalStatus;
            }
            // Every date comparison below uses this value parsed from the VDate string.
            DateTime VoucherDate = LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate);
            FCANCompanyInfo CompanyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;
            List<LANRERIAPeriodString> LockPeriodList = setup.ListLockPeriod;
            if (LockPeriodList != null && LockPeriodList.Count > 0)
            {
                // Both ends of each lock period count as inside. Every period that contains the
                // date appends the reason, so overlapping periods add it more than once.
                foreach (LANRERIAPeriodString PeriodString in LockPeriodList)
                {
                    if (LANRERIAConvert.ToDateTimeFromString(PeriodString.from_period) <= VoucherDate && VoucherDate <= LANRERIAConvert.ToDateTimeFromString(PeriodString.to_period))
                    {
                        CommonInfo.VoucherStatusInfo.ReadOnlyReason += " User Not Permitted in Lock Period";
                    }
                }
            }
            // Outward register documents skip the permission-period and financial-period checks,
            // but the lock-period check above still applies to them.
            if (CommonInfo.VType != LANRERIAMenuMaster.LANRERIAOutwardRegister)
            {
                // A date equal to either end of the permission period counts as inside and adds no
                // reason.
                if (VoucherDate < LANRERIAConvert.ToDateTimeFromString(CompanyInfo.PermissionPeriod.from_period) || VoucherDate > LANRERIAConvert.ToDateTimeFromString(CompanyInfo.PermissionPeriod.to_period))
                {
                    CommonInfo.VoucherStatusInfo.ReadOnlyReason += " Voucher Date " + VoucherDate.ToString("dd/MM/yyyy") + " Outside Company Permission Period " + LANRERIAConvert.ToDateTimeFromString(CompanyInfo.PermissionPeriod.from_period).ToString("dd/MM/yyy") + " to " + LANRERIAConvert.ToDateTimeFromString(CompanyInfo.PermissionPeriod.to_period).ToString("dd/MM/yyy");
                }
                if (VoucherDate < LANRERIAConvert.ToDateTimeFromString(apiData.fin_start_date) || VoucherDate > LANRERIAConvert.ToDateTimeFromString(apiData.fin_end_date))
                {
                    CommonInfo.VoucherStatusInfo.ReadOnlyReason += " Voucher Date " + VoucherDate.ToString("dd/MM/yyyy") + " Outside Financial Period " + LANRERIAConvert.ToDateTimeFromString(apiData.fin_start_date).ToString("dd/MM/yyyy") + " to " + LANRERIAConvert.ToDateTimeFromString(apiData.fin_end_date).ToString("dd/MM/yyyy");
                }
            }
            // The document is read-only exactly when at least one reason has been appended.
            CommonInfo.VoucherStatusInfo.isDocumentReadOnly = (!string.IsNullOrWhiteSpace(CommonInfo.VoucherStatusInfo.ReadOnlyReason)) ? true : false;
        }
        /// <summary>
        /// The master counterpart of DisplayVoucherCommon: it loads attachments, reads the stored
        /// approval status and builds the approval text, writing ApprovalStatus straight into
        /// CommonInfo. It does no read-only, document-status or period handling.
        /// </summary>
        internal static void DisplayMasterCommon(APIExtendedData apiData, LANRERIAWebMasterCommonInfo CommonInfo, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            FCAUICategory menuType = LANRERIAConvert.GetMainMenuType(CommonInfo.MasterType);
            // Always loads attachments, and an error here is overwritten by the later status
            // query.
            CommonInfo.AttachmentDetail = GetDocumentAttachment(apiData, CommonInfo.ID, out strErrorInfo);
            string tableName = LANRERIAQueryUtility.GetTableName(CommonInfo.MasterType, LANRERIARetrievalInfoType.HDR);
            if (string.IsNullOrWhiteSpace(tableName) || !LANRERIAConvert.IsTableValidForApprovalStatus(tableName))
                return;
            DataSet DSApprovalStatus = null;
            // The bill-of-material table has its own status query, which takes only the ID; every
            // other table passes its table name as well.
            if (tableName == "MstItemBillOfMaterial")
            {
                DSApprovalStatus = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectDocumentStatusMasterBillOfMaterial, apiData.db_name, new object[] { CommonInfo.ID }, true, out strErrorInfo);
            }
            else
            {
                DSApprovalStatus = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectDocumentStatusMaster, apiData.db_name, new object[] { tableName, CommonInfo.ID }, true, out strErrorInfo);
            }
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;
            // With no status row, ApprovalStatus and ApprovalStatusString keep the values the
            // caller supplied.
            if (!LANRERIAValidateData.IsNotValidDataSet(DSApprovalStatus))
            {
                DataRow dr = DSApprovalStatus.Tables[0].Rows[0];
                CommonInfo.VoucherStatusInfo.ApprovalStatus = (LANRERIAApprovalStatus)LANRERIAConvert.ToInt32(dr["ApprovalStatus"]);
                FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, CommonInfo.MasterType, out strErrorInfo);
                DataSet DSApprovedBy;
                string Level = string.Empty;
                string UserID = string.Empty;
                string UserName = string.Empty;
                // Unlike the voucher path, only NONE counts as no authorization here, so
                // NotApplicable still goes through the approver lookup.
                if (documentSetup.DocumentAuthorization != LANRERIAAuthorizationRequiredOption.NONE)
                {
                    if (LANRERIAWebGenericUtility.RightToEdit(apiData, CommonInfo.MasterType))
                    {
                    }
                    CommonInfo.VoucherStatusInfo.ApprovalStatusString += "  Approval Status: " + CommonInfo.VoucherStatusInfo.ApprovalStatus.ToString();
                    //get approved by for first level approved,pending,reject
                    if (string.IsNullOrWhiteSpace(Level))
                    {
                        // Runs the same approver query as the voucher path, with the enum's
                        // numeric value from GetHashCode and the company database name.
                        DSApprovedBy = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectApprovedBy, apiData.db_name, new object[] { CommonInfo.ID, CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode(), LANRERIAWebServerConfiguration.GetCompanyDBName() }, true, out strErrorInfo);
                        if (!string.IsNullOrWhiteSpace(strErrorInfo))
                            return;
                        if (!LANRERIAValidateData.IsNotValidDataSet(DSApprovedBy))
                        {
                            UserID = LANRERIAConvert.ToString(DSApprovedBy.Tables[0].Rows[0]["UserID"]);
                            UserName = LANRERIAConvert.ToString(DSApprovedBy.Tables[0].Rows[0]["UserName"]);
                            Level = LANRERIAConvert.ToString(DSApprovedBy.Tables[0].Rows[0]["AuthLevel"]);
                        }
                    }
                    if (CommonInfo.VoucherStatusInfo.ApprovalStatus == LANRERIAApprovalStatus.Approved)
                    {
                        CommonInfo.VoucherStatusInfo.ApprovalStatusString += " By " + UserName;
                    }
                    else if (CommonInfo.VoucherStatusInfo.ApprovalStatus == LANRERIAApprovalStatus.Pending)
                    {
                        CommonInfo.VoucherStatusInfo.ApprovalStatusString += " At Level " + Level;
                    }
                }
                else
                {
                    // Masters without required authorization are always shown as Approved,
                    // whatever the stored ApprovalStatus was.
                    CommonInfo.VoucherStatusInfo.ApprovalStatus = LANRERIAApprovalStatus.Approved;
                    CommonInfo.VoucherStatusInfo.ApprovalStatusString += "  Approval Status: " + CommonInfo.VoucherStatusInfo.ApprovalStatus.ToString();
                }
            }
        }        
    }
}
