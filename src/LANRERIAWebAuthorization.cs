/*
 * Decides whether a voucher or master document needs multi-level approval, records who must
 * approve each level, notifies those approvers by email or SMS, and applies their decisions. When
 * a document is saved, SetVoucherAuthRequirementAndException or SetMasterAuthRequirement set its
 * approval status. SaveAuthorizationOnVoucherSave or SaveAuthorizationOnMasterSave then store a
 * message template and call CreateNextApprovalRequirement, which resolves the approvers for the
 * matching amount band and level. It writes status, user and one-time URL rows. Decisions arrive
 * through SaveVoucherApproval, either directly or through ProcessVoucherAuthorizationURL when an
 * emailed link is followed: an approval opens the next level, a move-back reopens an earlier one,
 * and a final approval or a rejection updates the document's own table. The remaining members save
 * and display the authorization groups, amount matrices and authority overrides that these lookups
 * read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LANRERIAIntUtility;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Net;

namespace SyreZa
{
    /// <summary>
    /// Static helpers with no state of their own: every method reaches the database through
    /// apiData.db_name or a DB argument, and the methods share data only through the tables they
    /// read and write.
    /// </summary>
    internal static class LANRERIAWebAuthorization
    {

        #region  Other Functions -------------- 

        /// <summary>
        /// Returns true when the document must go through approval. The checks stop at the first
        /// one that fails. The document type must be a voucher or a master, and its setup must not
        /// be NotApplicable. The exception-override option also needs a non-blank VoucherException.
        /// Vouchers must reach the configured minimum amount. Finally, a level-1 matrix band and an
        /// approver that fits the document must exist. strErrorInfo is overwritten by each lookup,
        /// so it reflects the last one made.
        /// </summary>
        internal static bool AuthorizationApplicableforThisDoc(APIExtendedData apiData, LANRERIAWebVoucherAuthorizationInfo VoucherAuthorizationInfo, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAMenuMaster DocType = VoucherAuthorizationInfo.DocType;

            // Only voucher and master menu categories take part; any other category returns false
            // before any database lookup.
            if (!((LANRERIAConvert.GetMainMenuType(DocType) == FCAUICategory.Voucher)
                || (LANRERIAConvert.GetMainMenuType(DocType) == FCAUICategory.Master)))
            {
                return false;
            }

            if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, DocType, out strErrorInfo).DocumentAuthorization == LANRERIAAuthorizationRequiredOption.NotApplicable)
            {
                return false;
            }

            // With FOREXCEPTIONOVERRIDE, approval applies only to documents that carry exception
            // text, so VoucherException has to be filled before this method runs.
            if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, DocType, out strErrorInfo).DocumentAuthorization == LANRERIAAuthorizationRequiredOption.FOREXCEPTIONOVERRIDE)
            {
                if (string.IsNullOrWhiteSpace(VoucherAuthorizationInfo.VoucherException))
                {
                    return false;
                }
            }

            DataSet dsData = null;
            // The minimum-amount threshold applies to vouchers only; masters go straight to the
            // matrix check.
            if (LANRERIAConvert.GetMainMenuType(DocType) == FCAUICategory.Voucher)
            {
                dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMinAmountForAuthorization,
                    apiData.db_name ,new object[] { DocType.GetHashCode() }, true, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return false;
                }

                // If the document type has no threshold row, no approval is needed; the amount
                // does not pass by default.
                if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                {
                    return false;
                }

                // An amount below MinAmount skips approval, and an equal amount continues. With
                // MinAmount 10000, an amount of 9999.99 returns false and 10000 goes on to the
                // matrix check.
                if (VoucherAuthorizationInfo.Amount < LANRERIAConvert.ToDouble(dsData.Tables[0].Rows[0]["MinAmount"]))
                {
                    return false;
                }
            }

            return AuthorizationApplicableForCurrentDataSetting(apiData, VoucherAuthorizationInfo, out strErrorInfo);
        }

        /// <summary>
        /// Finds the level-1 matrix rows whose amount band contains the document amount and picks
        /// the exception row or the universal row according to the document setup. Returns true
        /// when that row's group can approve this document. The built-in groups, whose approvers
        /// are found at run time, always count. Other groups need at least one member whose
        /// dimension mappings fit the document.
        /// </summary>
        private static bool AuthorizationApplicableForCurrentDataSetting(APIExtendedData apiData, LANRERIAWebVoucherAuthorizationInfo VoucherAuthorizationInfo, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAMenuMaster DocType = VoucherAuthorizationInfo.DocType;

            // The amount is written into the filter as text, and both ends of the band are
            // inclusive. An amount of 5000 therefore matches a band from 1000 to 5000 and also a
            // band from 5000 to 10000.
            string strFilterCriteria = " And ConAuthorizationMatrix.AmountFrom <= " + VoucherAuthorizationInfo.Amount +
                " And ConAuthorizationMatrix.AmountTo >= " + VoucherAuthorizationInfo.Amount;
            strFilterCriteria += " And ConAuthorizationMatrixDetail.AuthLevel = 1 ";

            DataSet dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetConAuthorizationMatrix,
                apiData.db_name, new object[] { DocType.GetHashCode(), strFilterCriteria }, true, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return false;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                return false;
            }

            DataRow drDocAuthorizationMatrix = null, drDefaultMatrix = null;

            // Rows are split by MatrixFor. If several rows of the same kind come back, the last
            // one read wins.
            foreach (DataRow dr in dsData.Tables[0].Rows)
            {
                if (LANRERIAConvert.ToInt32(dr["MatrixFor"]) == (int)LANRERIAAuthorizationRequiredOption.FOREXCEPTIONOVERRIDE)
                {
                    drDocAuthorizationMatrix = dr;
                }
                else
                {
                    drDefaultMatrix = dr;
                }
            }

            Guid AuthGroupID = Guid.Empty;

            // The setup option picks the row: exception-override setups use the exception row and
            // universal setups use the default row. Any other option, or a missing row of the
            // chosen kind, means approval does not apply.
            if ((LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, DocType, out strErrorInfo).DocumentAuthorization == LANRERIAAuthorizationRequiredOption.FOREXCEPTIONOVERRIDE) &&
                (drDocAuthorizationMatrix != null))
            {
                AuthGroupID = LANRERIAConvert.ToGuid(drDocAuthorizationMatrix["authgroupid"]);
            }
            else if ((LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, DocType, out strErrorInfo).DocumentAuthorization == LANRERIAAuthorizationRequiredOption.Universal) &&
                (drDefaultMatrix != null))
            {
                AuthGroupID = LANRERIAConvert.ToGuid(drDefaultMatrix["authgroupid"]);
            }
            else
            {
                return false;
            }

            // These three built-in groups take their approver from the reporting line, the sales
            // team or the project in AuthorizationGroupValidForDocument, so there is no member
            // list to test here.
            if (AuthGroupID == LANRERIAGuidConstants.DefAuthorizationGroupReprtingTo || AuthGroupID == LANRERIAGuidConstants.DefAuthorizationGroupSalesmanReprtingTo 
                || AuthGroupID == LANRERIAGuidConstants.DefAuthorizationGroupWorkorderManager)
            {
                return true; // No need to check detail criteria
            }

            // Each returned row is one member mapping; rows that share a DetailID belong to the
            // same member.
            dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayConAuthorizationGroup,
                apiData.db_name, new object[] { AuthGroupID, LANRERIAWebServerConfiguration.GetCompanyDBName() }, true, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return false;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                return false;
            }

            foreach (DataRow dr in dsData.Tables[0].Rows)
            {
                // IsValidUser receives the member row, every row of the same member and the
                // document's eight dimension IDs converted to GUIDs.
                if (LANRERIAApplicationMethod.IsValidUser(dr, dsData.Tables[0].Select("DetailID = '" + dr["DetailID"] + "'"),
                    LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Branch.id), LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Division.id),
                    LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Brand.id), LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Department.id),
                    LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Project.id), LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Classification.id),
                    LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Top1ItemGroup.id), LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Godown.id)))
                {
                    return true;
                }
            }

            // One fitting member is enough; an empty group or a group with no fitting member
            // returns false.
            return false;
        }

        /// <summary>
        /// Sets up approval for VoucherAuthorizationInfo.currentLevel. It finds the matrix rows for
        /// that level and the document amount, resolves each row's approvers and applies user
        /// substitutions. It then writes the status rows, user rows and one-time approve/reject URL
        /// rows in one batch, and sends the emails and SMS only after that batch reports OK. With
        /// MoveBackCase true, the only approver is the user who previously held the move-back
        /// level. Returns AuthorizationMasterNotSetup when no matrix row yields any approvers.
        /// </summary>
        private static LANRERIAServiceError CreateNextApprovalRequirement(APIExtendedData apiData, LANRERIAWebVoucherAuthorizationInfo VoucherAuthorizationInfo, 
            Guid CurrentUserID, bool MoveBackCase, out string strErrorInfo)
        {
            // Messages gather here across all matrix rows, so the check for saving a URL on a
            // later row also sees entries added by earlier rows.
            List<AuthorizationMessageDetail> lstMessageDetail = new List<AuthorizationMessageDetail>();

            // listqry is written in a single SetData call near the end; the delete of old status
            // rows below runs on its own, before that call.
            List<SetDataInfo> listqry = new List<SetDataInfo>();


            // Approval links point at the ProcessVoucherAuthorizationURL endpoint of the Welcome
            // service; each link's query string is appended below.
            string AuthURL = LANRERIAWebDataUtility.GetBaseURL(LANRERIAServiceName.Welcome);
            AuthURL += "/ProcessVoucherAuthorizationURL/?";
            strErrorInfo = string.Empty;

            bool ExceptionSaved = false;

            // ExceptionSaved becomes true when a LogVoucherException row exists for the document,
            // which steers the row choice toward exception-override rows. If the lookup throws,
            // ExceptionSaved stays false; if it reports an error, the method returns Error.
            try
            {
                DataSet dsExcep = LANRERIAWebDataUtility.GetData("Select ID from LogVoucherException Where VID = '" + LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.DocID) + "'", 
                    apiData.db_name, null, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return LANRERIAServiceError.Error;
                }
                ExceptionSaved = !LANRERIAValidateData.IsNotValidDataSet(dsExcep);
            }
            catch (Exception)
            {
            }
            // This is the same inclusive band test as the applicability check, but for the current
            // level instead of level 1. For a document at level 2 with amount 7500, it keeps rows
            // whose band includes 7500 and whose AuthLevel is 2.
            string strFilter = " And ConAuthorizationMatrix.AmountFrom <= " + VoucherAuthorizationInfo.Amount +
                " And ConAuthorizationMatrix.AmountTo >= " + VoucherAuthorizationInfo.Amount;

            strFilter += " And ConAuthorizationMatrixDetail.AuthLevel = " + VoucherAuthorizationInfo.currentLevel;

            DataSet dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayConAuthorizationMatrix,
                apiData.db_name, new object[] { VoucherAuthorizationInfo.DocType.GetHashCode(),
                    LANRERIAAuthorizationRequiredOption.Universal.GetHashCode(), strFilter }, true, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return LANRERIAServiceError.Error;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                return LANRERIAServiceError.Error;
            }

            // Exception-override rows are used when an exception was saved and such rows exist;
            // otherwise universal rows are used; otherwise every returned row. A document without
            // a saved exception therefore never uses exception rows while universal rows exist.
            DataRow[] drSelect = dsData.Tables[0].Select("MatrixFor = " + LANRERIAAuthorizationRequiredOption.FOREXCEPTIONOVERRIDE.GetHashCode());
            DataRow[] drSelectDefault = dsData.Tables[0].Select("MatrixFor = " + LANRERIAAuthorizationRequiredOption.Universal.GetHashCode());

            DataRow[] drDocSelect = null;

            if (ExceptionSaved && drSelect != null && drSelect.Length > 0)
            {
                drDocSelect = drSelect;
            }
            else if (drSelectDefault != null && drSelectDefault.Length > 0)
            {
                drDocSelect = drSelectDefault;
            }
            else
            {
                drDocSelect = dsData.Tables[0].Select();
            }

            // Email addresses and cell numbers come from the company database. An empty result is
            // allowed, but then no approval links are built.
            DataSet dsEmails = LANRERIAWebDataUtility.GetData(LANRERIAServerQueries.LANRERIAGetServerQuerySubType.LoadAllUser_Email_CellNo,
                                                                        LANRERIAWebServerConfiguration.GetCompanyDBName(), new object[] { VoucherAuthorizationInfo.DocID }, true, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return LANRERIAServiceError.Error;
            }

            // Substitution rows valid on the voucher date map UserFromID to UserToID; the mapping
            // is applied to each approver below.
            DataSet dsSubstitution = LANRERIAWebDataUtility.GetData(LANRERIAServerQueries.LANRERIAGetServerQuerySubType.LoadSubstituteUser,
                                                                        apiData.db_name, new object[] { VoucherAuthorizationInfo.VDate }, true, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return LANRERIAServiceError.Error;
            }

            Guid MoveBackToUserID = Guid.Empty;

            // For a move-back, the user who held MoveBackLevel is read before the delete below
            // clears that level and the levels above it. If nobody is found, the ID stays
            // Guid.Empty, and that value becomes the single approver.
            if (MoveBackCase)
            {
                DataSet dsBackUser = FWDataFunctions.GetMiscData("select UserID From ETAuthorizationStatus Where DocumentID = '" + LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.DocID) + "' And AuthLevel = " + VoucherAuthorizationInfo.MoveBackLevel,
                            apiData.db_name, out strErrorInfo);

                if (!LANRERIAValidateData.IsNotValidDataSet(dsBackUser))
                {
                    MoveBackToUserID = LANRERIAConvert.ToGuid(dsBackUser.Tables[0].Rows[0]["UserID"]);
                }
            }

            // Status rows at the current level and above are removed before new ones are queued,
            // so repeating the call for the same level does not leave older pending rows. This
            // write happens immediately and is not part of the later batch.
            LANRERIAWebDataUtility.SetData(apiData,
                new SetDataInfo(DatabaseType.GarmeroERP,FCADBQueries.LANRERIASetQuerySubType.DeleteAuthorizationStatusThisAndAboveLevel, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.DocID,0),
                    new QueryParamML(ParamTypeML.INT, VoucherAuthorizationInfo.currentLevel,0)
                }));

            // Links are built only when contact data was found and the base URL is not blank.
            bool CreateURLNow = false;

            if ((!LANRERIAValidateData.IsNotValidDataSet(dsEmails)) && (!string.IsNullOrWhiteSpace(AuthURL)))
            {
                CreateURLNow = true;
            }

            // These values are filled from the template row the first time it is loaded and are
            // reused for all later matrix rows and recipients.
            string attachmentFilePath = string.Empty;
            bool attachmentCreated = false;
            string subject = string.Empty;
            string MailBody = string.Empty;
            string SMSBody = string.Empty;
            bool UsersFound = false;

            // Each matrix row is one authorization group at this level; rows whose group yields no
            // approvers are skipped.
            foreach (DataRow dr in drDocSelect)
            {
                List<Guid> Users = null;
                // UniqueID keys this row's URL record. It goes into every link built for the row,
                // and ProcessVoucherAuthorizationURL looks the record up by it.
                Guid UniqueID = Guid.NewGuid();
                int auth_level = 0;

                // For a move-back the move-back level is passed. On the path from
                // SaveVoucherApproval this equals currentLevel, because that method sets
                // currentLevel first.
                if (!AuthorizationGroupValidForDocument(apiData, LANRERIAConvert.ToGuid(dr["AuthGroupID"]), VoucherAuthorizationInfo, MoveBackCase ? VoucherAuthorizationInfo.MoveBackLevel : VoucherAuthorizationInfo.currentLevel
                    , VoucherAuthorizationInfo.DocID, MoveBackCase, MoveBackToUserID, out Users, out strErrorInfo))
                {
                    continue;
                }

                UsersFound = true;

                Guid AuthStatusID = Guid.NewGuid();

                // Alert, ApprovalThrough and AttachPrintFormat are per-level settings saved by
                // SaveUpdate_AuthorizationMatrix, which stores AttachPrintFormat as 1 or 0.
                LANRERIAAuthorizationAlert alert = (LANRERIAAuthorizationAlert)LANRERIAConvert.ToInt32(dr["Alert"]);
                LANRERIAApprovalThrough approvalType = (LANRERIAApprovalThrough)LANRERIAConvert.ToInt32(dr["ApprovalThrough"]);
                bool attachPrintFormat = LANRERIAConvert.ToInt32(dr["AttachPrintFormat"]) == 1;
                auth_level = LANRERIAConvert.ToInt32(dr["AuthLevel"]);

                // The template is loaded on the first row that sends email or SMS.
                // attachmentCreated becomes true only when that row asks for the print format and
                // the file is written. While it stays false, a later row loads the template again.
                if ((attachmentCreated == false) && (approvalType == LANRERIAApprovalThrough.Email || alert == LANRERIAAuthorizationAlert.Email || approvalType == LANRERIAApprovalThrough.SMS || alert == LANRERIAAuthorizationAlert.SMS))
                {
                    DataSet dsAttachment = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectAuthorizationAttachment,
                        apiData.db_name, new object[] { VoucherAuthorizationInfo.DocID }, true, out strErrorInfo);

                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return  LANRERIAServiceError.Error;
                    }

                    if (!LANRERIAValidateData.IsNotValidDataSet(dsAttachment))
                    {
                        // The stored bytes are written to the LogFiles folder under their stored
                        // file name, and only when this row asks for the print format. The
                        // resulting path is reused for every message that attaches it.
                        byte[] AttachedFile = ((byte[])dsAttachment.Tables[0].Rows[0]["Attachment"]);
                        string filename = LANRERIAConvert.ToString(dsAttachment.Tables[0].Rows[0]["FileName"]);
                        subject = LANRERIAConvert.ToString(dsAttachment.Tables[0].Rows[0]["Subject"]);
                        MailBody = LANRERIAConvert.ToString(dsAttachment.Tables[0].Rows[0]["MailBody"]);
                        SMSBody = LANRERIAConvert.ToString(dsAttachment.Tables[0].Rows[0]["SMSBody"]);
                        attachmentFilePath = string.Empty;

                        if (attachPrintFormat)
                        {
                            attachmentCreated = LANRERIAResourceUtility.SaveFile(LANRERIAPath.LogFiles, filename, AttachedFile, out attachmentFilePath, out strErrorInfo);
                        }
                    }
                }

                // One status row is queued per matrix row. It starts as NotAuthorized at the row's
                // own AuthLevel and carries the document's date, number, amount and dimension IDs.
                listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP ,FCADBQueries.LANRERIASetQuerySubType.SaveETAuthorizationStatus, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.GUID, AuthStatusID, 0),
                    new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.DocID, 0),
                    new QueryParamML(ParamTypeML.DAT, VoucherAuthorizationInfo.VDate, 0),
                    new QueryParamML(ParamTypeML.INT, VoucherAuthorizationInfo.DocType.GetHashCode(), 0),
                    new QueryParamML(ParamTypeML.STR, VoucherAuthorizationInfo.CombineVoucherNumber, 0),
                    new QueryParamML(ParamTypeML.DEC, VoucherAuthorizationInfo.Amount, 0),
                    new QueryParamML(ParamTypeML.INT, auth_level, 0),
                    new QueryParamML(ParamTypeML.INT, LANRERIAApprovalStatus.NotAuthorized.GetHashCode(), 0),
                    new QueryParamML(ParamTypeML.STR, string.Empty, 0),
                    new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.Branch.id, 0),
                    new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.Division.id, 0),
                    new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.Brand.id, 0),
                    new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.Department.id, 0),
                    new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.Project.id, 0),
                    new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.Party.id, 0),
                    new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.Classification.id, 0),
                    new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.Top1ItemGroup.id, 0),
                    new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.Godown.id, 0),
                    new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.Employee.id, 0)
                }));

                // strBaseURL carries only the ID and DB. The full context is stored in
                // strURLParameters in the key=value&key=value form that LoadParametersFromString
                // parses, starting ID=<UniqueID>&DB=<db_name>&VType=<type code>. Values must not
                // contain & or =, because the parser splits on both and drops any pair that does
                // not split into exactly two parts.
                string strAnd = "&";
                string strBaseURL = AuthURL + "ID=" + UniqueID + strAnd + "DB=" + apiData.db_name;

                string strURLParameters = "ID=" + UniqueID + strAnd + "DB=" + apiData.db_name + strAnd + "VType=" + VoucherAuthorizationInfo.DocType.GetHashCode() + strAnd +
                    "VID=" + VoucherAuthorizationInfo.DocID + strAnd + "VVNumber=" + VoucherAuthorizationInfo.CombineVoucherNumber + strAnd + "VDate=" + VoucherAuthorizationInfo.VDate + strAnd + "VAmount=" + VoucherAuthorizationInfo.Amount
                    + strAnd + "VCurLevel=" + VoucherAuthorizationInfo.currentLevel + strAnd + "BranchID=" + VoucherAuthorizationInfo.Branch.id
                    + strAnd + "DivisionID=" + VoucherAuthorizationInfo.Division.id + strAnd + "BrandID=" + VoucherAuthorizationInfo.Brand.id
                    + strAnd + "DepID=" + VoucherAuthorizationInfo.Department.id + strAnd + "ProjectID=" + VoucherAuthorizationInfo.Project.id
                    + strAnd + "classificationCodeID=" + VoucherAuthorizationInfo.Classification.id + strAnd + "ItemGroupID=" + VoucherAuthorizationInfo.Top1ItemGroup.id
                    + strAnd + "GodownID=" + VoucherAuthorizationInfo.Godown.id + strAnd + "PartyID=" + VoucherAuthorizationInfo.Party.id
                    + strAnd + "TotalLevel=" + LANRERIAConvert.ToInt32(dr["NoOfLevels"]) + strAnd + "UAuthLevel=" + auth_level + strAnd + "CurrentUserID=" + CurrentUserID + strAnd + "EmployeeID=" + VoucherAuthorizationInfo.Employee.id;

                // Each approver gets a user-detail row linked to this row's status row, plus their
                // own message entries.
                foreach (Guid UserDetailID in Users)
                {
                    Guid ActualUser = UserDetailID;

                    // Only the first substitution row for the user applies. If user A is
                    // substituted by user B on the voucher date, B receives the detail row, the
                    // messages and a link carrying B's ID.
                    DataRow[] drUserToCheck = dsSubstitution.Tables[0].Select("UserFromID = '" + UserDetailID + "'");
                    if (drUserToCheck != null && drUserToCheck.Length != 0)
                    {
                        ActualUser = LANRERIAConvert.ToGuid(drUserToCheck[0]["UserToID"]);
                    }

                    // -------- Insert Authorization User Detail -----------------------

                    listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP ,FCADBQueries.LANRERIASetQuerySubType.SaveETAuthorizationUserDetail, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.GUID, Guid.NewGuid(), 0),
                        new QueryParamML(ParamTypeML.GUID, AuthStatusID, 0),
                        new QueryParamML(ParamTypeML.GUID, ActualUser, 0),
                        new QueryParamML(ParamTypeML.GUID, CurrentUserID, 0)
                    }));

                    // -------- Send Message through Email / SMS -----------------------

                    AuthorizationMessageDetail objMessageDetail = new AuthorizationMessageDetail();

                    // An email is prepared when the level approves by email or alerts by email.
                    // The body starts with the stored MailBody only for an email alert; with email
                    // approval alone, the body holds just the links.
                    if (approvalType == LANRERIAApprovalThrough.Email || alert == LANRERIAAuthorizationAlert.Email)
                    {
                        DataRow[] drUserEmail = dsEmails.Tables[0].Select("ID = '" + ActualUser + "'");
                        if (drUserEmail.Count() > 0)
                        {
                            objMessageDetail.EmailID = LANRERIAConvert.ToString(drUserEmail[0]["EmailID"]);

                            if (alert == LANRERIAAuthorizationAlert.Email)
                            {
                                objMessageDetail.Message = MailBody;
                            }

                            if (CreateURLNow && approvalType == LANRERIAApprovalThrough.Email)
                            {
                                // Both links share the row's ID and DB and differ only in the
                                // Status value; the user in the link is the substitute when one
                                // applies.
                                string strURLApprove = strBaseURL + strAnd + "UserID=" + ActualUser + strAnd + "Status=" + LANRERIAApprovalStatus.Authorized.GetHashCode() + strAnd;

                                string strURLReject = strBaseURL + strAnd + "UserID=" + ActualUser + strAnd + "Status=" + LANRERIAApprovalStatus.Rejected.GetHashCode() + strAnd;

                                // The links are HTML anchors placed after the body text, with two
                                // line breaks between them.
                                objMessageDetail.Message += Environment.NewLine + Environment.NewLine + string.Format("<a href=\"{0}\">Approve</a>", strURLApprove) + Environment.NewLine
                                    + Environment.NewLine + string.Format("<a href=\"{0}\">Reject</a>", strURLReject);
                            }
                            objMessageDetail.alretOption = alert;
                            objMessageDetail.attachPrintFormat = attachPrintFormat;
                            objMessageDetail.approvalThrough = approvalType;

                            // A recipient without an email record gets no email entry.
                            lstMessageDetail.Add(objMessageDetail);
                        }
                    }

                    // An SMS entry is added whenever the level approves or alerts by SMS, even
                    // when no cell number is found; in that case MobileNos stays empty.
                    if (approvalType == LANRERIAApprovalThrough.SMS || alert == LANRERIAAuthorizationAlert.SMS)
                    {
                        // The SMS is a message of its own, apart from the mail above.
                        objMessageDetail = new AuthorizationMessageDetail();
                        DataRow[] drUserEmail = dsEmails.Tables[0].Select("ID = '" + ActualUser + "'");
                        if (drUserEmail.Count() > 0)
                        {
                            objMessageDetail.MobileNos = LANRERIAConvert.ToString(drUserEmail[0]["CellNo"]);
                        }

                        objMessageDetail.SMSMessage = SMSBody;
                        objMessageDetail.alretOption = alert;
                        objMessageDetail.attachPrintFormat = attachPrintFormat;
                        objMessageDetail.approvalThrough = approvalType;

                        lstMessageDetail.Add(objMessageDetail);
                    }
                }


                // -------- SaveURL -----------------------

                if ((approvalType == LANRERIAApprovalThrough.Email) && (lstMessageDetail.Count > 0))
                {
                    listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP ,FCADBQueries.LANRERIASetQuerySubType.SaveETAuthorizationURL, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.GUID, UniqueID, 0),
                        new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.DocID, 0),
                        new QueryParamML(ParamTypeML.INT, VoucherAuthorizationInfo.DocType.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.DAT, VoucherAuthorizationInfo.VDate, 0),
                        new QueryParamML(ParamTypeML.DAT, LANRERIAConvert.ToDateTimeFromString(VoucherAuthorizationInfo.VDate).AddDays(30), 0),
                        new QueryParamML(ParamTypeML.INT, 0, 0),
                        new QueryParamML(ParamTypeML.STR, strURLParameters, 0),
                        new QueryParamML(ParamTypeML.DAT, null, 0)
                    }));
                }
            }

            // No matrix row produced approvers, so nothing except the earlier delete has been
            // written.
            if (!UsersFound) { return LANRERIAServiceError.AuthorizationMasterNotSetup; }

            try
            {
                // All status, user-detail and URL rows are written together, and messages are sent
                // only when this write reports OK.
                LANRERIAServiceRetObject result = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listqry));

                if (result.ReturnCode == LANRERIAServiceError.OK)
                {
                    foreach (AuthorizationMessageDetail msg in lstMessageDetail)
                    {
                        EmailSMSMessageDetails EmailSMSDetail = new EmailSMSMessageDetails();
                        // The SMS message is the one that carries the mobile numbers.
                        if (string.IsNullOrEmpty(msg.MobileNos) && (msg.alretOption == LANRERIAAuthorizationAlert.Email || msg.approvalThrough == LANRERIAApprovalThrough.Email))
                        {
                            EmailSMSDetail.EmailSMS = LANRERIAWebMessageType.Email;
                        }
                        else if (msg.alretOption == LANRERIAAuthorizationAlert.SMS || msg.approvalThrough == LANRERIAApprovalThrough.SMS)
                        {
                            EmailSMSDetail.EmailSMS = LANRERIAWebMessageType.SMS;
                        }

                        // The print-format file is attached only to entries whose level asked for
                        // it, and only if the file was written earlier.
                        EmailSMSDetail.AttachmentFilePaths = msg.attachPrintFormat && attachmentCreated ? new List<string> { attachmentFilePath } : null;
                        EmailSMSDetail.MessageBody = EmailSMSDetail.EmailSMS == LANRERIAWebMessageType.SMS ? msg.SMSMessage : msg.Message;
                        EmailSMSDetail.MessageSubject = subject;
                        EmailSMSDetail.MessageRecipients = new List<EmailSMSRecipientDetails>();

                        EmailSMSRecipientDetails detail = new EmailSMSRecipientDetails();
                        detail.EmailID = msg.EmailID;
                        detail.MobileNo = msg.MobileNos;

                        EmailSMSDetail.MessageRecipients.Add(detail);

                        // The first failed send ends the loop with Error and the remaining
                        // messages are not sent, although the database rows are already saved.
                        LANRERIAWebEmailUtility.SendEmailSMS(apiData, EmailSMSDetail, out strErrorInfo);
                        if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        {
                            return LANRERIAServiceError.Error;
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                strErrorInfo = excep.Message;

                LANRERIAMessageLogger.LogMessageException("LANRERIAVoucherAuthorization.SaveVoucherAuthorization", excep);

                return LANRERIAServiceError.Error;
            }
            LANRERIAMessageLogger.LogMessage("Step 12", "", System.Diagnostics.EventLogEntryType.Information);

            return LANRERIAServiceError.OK;
        }


        /// <summary>
        /// Finds the user who created the document: the LogEdit entry with Mode 0 for this voucher,
        /// joined through its session ID to LoginLog. Returns the first row's UserID as text, or an
        /// empty string when no entry exists.
        /// </summary>
        internal static string GetDocumentCreatorID(APIExtendedData apiData, string DocID)
        {
            string strErrorInfo = "";

            DataSet ds = FWDataFunctions.GetMiscData("select LoginLog.UserID " +
                            " from LogEdit  LEFT OUTER JOIN LoginLog ON LoginLog.ID = LogEdit.SessionID " +
                            " where MasterVoucherID = '" + LANRERIAConvert.ToGuid(DocID) + "' "
                            + " And Mode = 0 ", apiData.db_name, out strErrorInfo);

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return "";
            }
            return LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["UserID"]);
        }

        /// <summary>
        /// Fills listUsers with the approvers for one matrix row's group at Level. Built-in groups
        /// take the user from the reporting line, the sales-team hierarchy or the work-order
        /// project. Other groups keep the members whose dimension mappings fit the document. When
        /// nothing is found the super admin becomes the approver, so false is returned only when a
        /// lookup reports an error or a regular group has no rows.
        /// </summary>
        private static bool AuthorizationGroupValidForDocument(APIExtendedData apiData, Guid AuthGroupID,
            LANRERIAWebVoucherAuthorizationInfo VoucherAuthorizationInfo, int Level, string DocID, bool MoveBackCase,
            Guid MoveBackToUserID, out List<Guid> listUsers, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            listUsers = new List<Guid>();

            // A move-back ignores group rules: the only approver is the user who held the target
            // level.
            if (MoveBackCase)
            {
                listUsers.Add(MoveBackToUserID);
                return true;
            }

            string strWhere = string.Empty;

            // Reporting-to group: the approver is the ParentID linked to apiData.user_id, the user
            // making the current call.
            if (AuthGroupID == LANRERIAGuidConstants.DefAuthorizationGroupReprtingTo)
            {
                DataSet dsReportingTo = null;

                dsReportingTo = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectReportingToEmployeeFromUser,
                    apiData.db_name, new object[] { apiData.user_id }, true, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return false;
                }

                if (!LANRERIAValidateData.IsNotValidDataSet(dsReportingTo))
                {
                    if (LANRERIAConvert.ToGuid(dsReportingTo.Tables[0].Rows[0]["ParentID"]) != Guid.Empty)
                    {
                        listUsers.Add(LANRERIAConvert.ToGuid(dsReportingTo.Tables[0].Rows[0]["ParentID"]));
                    }
                }
            }

            else if (AuthGroupID == LANRERIAGuidConstants.DefAuthorizationGroupSalesmanReprtingTo)
            {
                DataSet dsSalesmanReportTo = null;
                string strEmployeeID = apiData.user_id;

                bool MemberOfSalesTeam = false;

                // At level 1, when the document names a salesman, the salesman's sales-team row is
                // matched by phone number to a company user, and that user's ID replaces the
                // caller's.
                if (Level == 1 && LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Salesman.id) != Guid.Empty)
                {
                    dsSalesmanReportTo = FWDataFunctions.GetMiscData(
                        "Select U.ID as UserID " +
                        " from MstSalesTeam S " +
                        " LEFT OUTER JOIN " + LANRERIAWebServerConfiguration.GetCompanyDBName() + "..UserMaster U ON U.Phone = S.PhoneNo " +
                        " Where S.ID = '" + LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Salesman.id) + "' " +
                        " And U.ID IS NOT NULL ", apiData.db_name, out strErrorInfo);

                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return false;
                    }

                    if (!LANRERIAValidateData.IsNotValidDataSet(dsSalesmanReportTo))
                    {
                        strEmployeeID = LANRERIAConvert.ToString(dsSalesmanReportTo.Tables[0].Rows[0]["UserID"]);
                        MemberOfSalesTeam = true;
                    }
                }

                // Without a matched salesman, level 1 falls back to the document creator; later
                // levels keep the caller's ID.
                if (!MemberOfSalesTeam)
                {
                    if (Level == 1)
                    {
                        strEmployeeID = GetDocumentCreatorID(apiData, DocID);
                    }
                }

                // This query moves one step up the sales team. The chosen ID is matched against
                // PayMstEmployee.ID, and that employee is matched by phone to a team member. The
                // member's parent entry is matched by phone back to an employee, whose ID becomes
                // an approver. Both phone numbers must be non-blank, and every matching row adds a
                // user.
                dsSalesmanReportTo = FWDataFunctions.GetMiscData("select PEmp.ID as ReportingToUserID " +
                    " from PayMstEmployee Emp " +
                    " LEFT OUTER JOIN MstSalesTeam S ON S.PhoneNo = Emp.PhoneNo " +
                    " LEFT OUTER JOIN MstSalesTeam PS ON PS.ID = S.ParentID " +
                    " LEFT OUTER JOIN PayMstEmployee PEmp ON PEmp.PhoneNo = PS.PhoneNo " +
                    " Where Emp.ID = '" + LANRERIAConvert.ToGuid(strEmployeeID) + "' And ISNULL(Emp.PhoneNo, '') <> '' And ISNULL(PS.PhoneNo, '') <> '' ",
                    apiData.db_name, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return false;
                }

                if (!LANRERIAValidateData.IsNotValidDataSet(dsSalesmanReportTo))
                {
                    foreach (DataRow dr in dsSalesmanReportTo.Tables[0].Rows)
                    {
                        listUsers.Add(LANRERIAConvert.ToGuid(dr["ReportingToUserID"]));
                    }
                }
            }
            else if (AuthGroupID == LANRERIAGuidConstants.DefAuthorizationGroupWorkorderManager)
            {
                // Work-order manager group: the approver comes from the document's project, and
                // only the first row is used.
                DataSet dsGarmero = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectUserForWorkOrderManager,
                    apiData.db_name, new object[] { VoucherAuthorizationInfo.Project.id }, true, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return false;
                }

                if (!LANRERIAValidateData.IsNotValidDataSet(dsGarmero))
                {
                    listUsers.Add(LANRERIAConvert.ToGuid(dsGarmero.Tables[0].Rows[0]["ReportingToUserID"]));
                }
            }

            else
            {
                // Regular group: rows that share a DetailID are one member's mappings. A user who
                // is already in the list is skipped, so each user is added at most once.
                DataSet dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayConAuthorizationGroup,
                    apiData.db_name, new object[] { AuthGroupID, LANRERIAWebServerConfiguration.GetCompanyDBName() }, true, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return false;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                {
                    return false;
                }

                foreach (DataRow dr in dsData.Tables[0].Rows)
                {
                    if (listUsers.Contains(LANRERIAConvert.ToGuid(dr["UserID"])))
                    {
                        continue;
                    }

                    if (LANRERIAApplicationMethod.IsValidUser(dr, dsData.Tables[0].Select("DetailID = '" + dr["DetailID"] + "'"),
                        LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Branch.id), LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Division.id),
                        LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Brand.id), LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Department.id),
                        LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Project.id), LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Classification.id),
                        LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Top1ItemGroup.id), LANRERIAConvert.ToGuid(VoucherAuthorizationInfo.Godown.id)))
                    {

                        listUsers.Add(LANRERIAConvert.ToGuid(dr["UserID"]));
                    }
                }
            }

            // If no approver was found, DefSuperAdminID is used, so the list is never empty past
            // this point.
            if (!(listUsers.Count > 0))
            {
                listUsers.Add(LANRERIAGuidConstants.DefSuperAdminID);
            }


            return listUsers.Count > 0;
        }

        #endregion

        #region  Voucher Methods ----------------

        /// <summary>
        /// Applies a list of decisions. Each entry's status update is queued. An approval also
        /// opens the next level at once, a move-back reopens an earlier level, and a rejection or
        /// the last approval updates the document table. The queued updates are written in one
        /// batch. After that, each approved document that now reads as fully authorized gets its
        /// automatic email or SMS.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveVoucherApproval(APIExtendedData apiData, List<LANRERIAWebVoucherAuthorizationInfo> lstInfo)
        {
            if (lstInfo == null || !(lstInfo.Count > 0))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstInfo");
            }

            LANRERIAServiceRetObject RetObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                string strErrorInfo = string.Empty;

                List<SetDataInfo> listqry = new List<SetDataInfo>();

                Dictionary<Guid, LANRERIAMenuMaster> dicValidVouchers = new Dictionary<Guid, LANRERIAMenuMaster>();

                // NotAuthorized entries carry no decision and are skipped entirely.
                foreach (LANRERIAWebVoucherAuthorizationInfo Info in lstInfo)
                {
                    if (Info.Status == LANRERIAApprovalStatus.NotAuthorized)
                    {
                        continue;
                    }

                    // A move-back is recorded at the current level as NotAuthorized; Authorized
                    // and Rejected are stored as given.
                    listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP ,FCADBQueries.LANRERIASetQuerySubType.UpdateAuthorizationStatus, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.GUID, Info.DocID, 0),
                        new QueryParamML(ParamTypeML.INT, Info.currentLevel, 0),
                        new QueryParamML(ParamTypeML.INT, (Info.Status == LANRERIAApprovalStatus.Moveback) ?
                            LANRERIAApprovalStatus.NotAuthorized.GetHashCode() : Info.Status.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.STR, Info.Remark, 0),
                        new QueryParamML(ParamTypeML.GUID, apiData.user_id, 0)
                    }));

                    // currentLevel is raised only for this call, so that
                    // CreateNextApprovalRequirement prepares the next level, and is then restored
                    // because the checks below compare the decided level with NoOfLevel. With
                    // NoOfLevel 3 and currentLevel 2, level 3 approvers are set up. With
                    // currentLevel 3, the call asks for level 4 and returns at its matrix lookup
                    // when no rows exist for that level. Its writes happen immediately, before
                    // this method's batch.
                    if (Info.Status == LANRERIAApprovalStatus.Authorized)
                    {
                        Info.currentLevel++;
                        CreateNextApprovalRequirement(apiData, Info, LANRERIAConvert.ToGuid(apiData.user_id), false, out strErrorInfo);
                        Info.currentLevel--;
                    }
                    // The document's own status changes only on a rejection at any level or on
                    // approval of the last level.
                    if (Info.Status == LANRERIAApprovalStatus.Rejected || (Info.Status == LANRERIAApprovalStatus.Authorized && Info.currentLevel == Info.NoOfLevel))
                    {
                        // The narration table for the type is the table that receives the status;
                        // a type without one skips the document update.
                        string tblName = LANRERIAQueryUtility.GetTableName(Info.DocType, LANRERIARetrievalInfoType.Naration);

                        if (!string.IsNullOrWhiteSpace(tblName))
                        {
                            // Bill-of-material masters use their own status-update query.
                            if (tblName == "MstItemBillOfMaterial")
                            {
                                listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP ,FCADBQueries.LANRERIASetQuerySubType.UpdateStatusInDocumentBOM, new QueryParamML[]
                                {
                                    new QueryParamML(ParamTypeML.GUID, Info.DocID, 0),
                                    new QueryParamML(ParamTypeML.INT, Info.Status.GetHashCode(), 0),
                                    new QueryParamML(ParamTypeML.TXTFIX, tblName, 0)
                                }));
                            }
                            else
                            {
                                listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP ,FCADBQueries.LANRERIASetQuerySubType.UpdateStatusInDocument, new QueryParamML[]
                                {
                                    new QueryParamML(ParamTypeML.GUID, Info.DocID, 0),
                                    new QueryParamML(ParamTypeML.INT, Info.Status.GetHashCode(), 0),
                                    new QueryParamML(ParamTypeML.TXTFIX, tblName, 0)
                                }));
                            }

                            // A final approval sets the exclude status to 0; a rejection instead
                            // queues a reverse posting whose text includes the remark.
                            if (Info.Status == LANRERIAApprovalStatus.Authorized)
                            {
                                listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP ,FCADBQueries.LANRERIASetQuerySubType.UpdateExcludeStatus, new QueryParamML[]
                                {
                                    new QueryParamML(ParamTypeML.GUID, Info.DocID, 0),
                                    new QueryParamML(ParamTypeML.INT, 0, 0)
                                }));
                            }
                            else
                            {
                                listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP ,FCADBQueries.LANRERIASetQuerySubType.SaveRevesePosting, new QueryParamML[]
                                {
                                    new QueryParamML(ParamTypeML.GUID, Info.DocID, 0),
                                    new QueryParamML(ParamTypeML.STR, "Being Document No. Rejected: - " + Info.Remark, 0),
                                    new QueryParamML(ParamTypeML.DTM, DateTime.Now, 0)
                                }));
                            }

                            // For the OSOC type with this customization, the decision is also
                            // posted to an external endpoint. This happens right away, before the
                            // batch below is written.
                            if ((Info.DocType == LANRERIAMenuMaster.OSOC) && ((LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo)).General.CustomizationFor
                                == LANRERIACustomizationFor.Garmero))
                            {
                                UpdateAuthorizationForGarmero(apiData, Info.DocID, Info.Status == LANRERIAApprovalStatus.Authorized);
                            }
                        }
                    }

                    // Approved documents are collected once each, so the check after the write
                    // runs once per document even when the list holds several entries for it.
                    if (Info.Status == LANRERIAApprovalStatus.Authorized)
                    {
                        if (!dicValidVouchers.ContainsKey(LANRERIAConvert.ToGuid(Info.DocID)))
                        {
                            dicValidVouchers.Add(LANRERIAConvert.ToGuid(Info.DocID), Info.DocType);
                        }
                    }

                    // A move-back needs a positive MoveBackLevel. currentLevel is recorded in the
                    // history before it is overwritten with the target level, which
                    // CreateNextApprovalRequirement then reopens with the earlier approver.
                    if (Info.Status == LANRERIAApprovalStatus.Moveback && Info.MoveBackLevel > 0)
                    {
                        listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP ,FCADBQueries.LANRERIASetQuerySubType.SaveMoveBackHistory, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.INT, Info.currentLevel, 0),
                            new QueryParamML(ParamTypeML.INT, Info.MoveBackLevel, 0),
                            new QueryParamML(ParamTypeML.INT, Info.Status.GetHashCode(), 0),
                            new QueryParamML(ParamTypeML.STR, Info.Remark, 0),
                            new QueryParamML(ParamTypeML.GUID, Info.DocID, 0)                             
                        }));

                        Info.currentLevel = Info.MoveBackLevel;

                        CreateNextApprovalRequirement(apiData, Info, LANRERIAConvert.ToGuid(apiData.user_id), true, out strErrorInfo);
                    }

                }

                // The batch is written only after every entry has been processed; a failed write
                // returns its result and sends no notifications.
                RetObj = LANRERIAWebDataUtility.SetData(apiData, listqry);

                if (RetObj.ReturnCode != LANRERIAServiceError.OK)
                {
                    return RetObj;
                }

                // IsVoucherFinalyAuthorised reads the document table after the write. Intermediate
                // approvals leave the document status unchanged here, so they send nothing.
                foreach (Guid strVoucherID in dicValidVouchers.Keys)
                {
                    if (LANRERIAWebAuthorization.IsVoucherFinalyAuthorised(apiData, dicValidVouchers[strVoucherID], strVoucherID, out strErrorInfo))
                    {
                        LANRERIAWebEmailUtility.SendEmailSMSForVoucher(apiData,
                        dicValidVouchers[strVoucherID], strVoucherID, LANRERIAEmailSMSFireFrom.Auto, LANRERIAFileTypes.PDF, out strErrorInfo, false);

                        if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
                        }
                    }
                }

                return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
            }
            catch (Exception excep)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, excep.Message);
            }
        }

        /// <summary>
        /// Sends the final decision on an order to an external workflow. It reads the order's
        /// RefDocNo, builds a small JSON object and posts it. Orders without an EtOrderFile row are
        /// skipped. Failures are logged and not rethrown, so the caller never sees them.
        /// </summary>
        private static void UpdateAuthorizationForGarmero(APIExtendedData apiData, string DocID, bool Approved)
        {
            string strErrorInfo = "";

            DataSet dsOrder = FWDataFunctions.GetMiscData("Select RefDocNo" +
                " from EtOrderFile where ID = '" + LANRERIAConvert.ToGuid(DocID) + "'",
                 apiData.db_name, out strErrorInfo);

            if (LANRERIAValidateData.IsNotValidDataSet(dsOrder))
            {
                return;
            }

            // The JSON carries the document ID twice, as _id and poguid, together with the fixed
            // operation name, the reference number and result 1 for approval or 0 for rejection.
            // It is serialized without indentation.
            dynamic PONumber = new JObject();
            PONumber._id = DocID;
            PONumber.operation = "orderdecision";
            PONumber.ponumber = LANRERIAConvert.ToString(dsOrder.Tables[0].Rows[0]["RefDocNo"]);
            PONumber.poguid = DocID;
            PONumber.result = Approved ? 1 :0;

            string objJsonStr = PONumber.ToString(Formatting.None);

            string Url = "https://prod-26.centralindia.logic.azure.com:443/workflows/YOUR_WORKFLOW_ID/triggers/manual/paths/invoke?api-version=2016-06-01&sp=%2Ftriggers%2Fmanual%2Frun&sv=1.0&sig=YOUR_SIGNATURE";

            string responseFromServer = string.Empty;
            {
                System.IO.Stream dataStream = null;
                WebResponse response = null;
                try
                {
                    Byte[] byteArray = Encoding.UTF8.GetBytes(objJsonStr);

                    // ServicePointManager.SecurityProtocol is process-wide, so this sets TLS 1.2
                    // for every later request in the process, not only this one.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    WebRequest request = (HttpWebRequest)WebRequest.Create(Url);
                    // The request timeout is 30000 ms, that is 30 seconds.
                    request.Timeout = 30000;
                    request.ContentType = "application/json; charset=UTF-8";
                    request.Method = "POST";
                    // ContentLength must equal the UTF-8 byte count, not the string length,
                    // because non-ASCII characters take more than one byte.
                    request.ContentLength = byteArray.Length;
                    dataStream = request.GetRequestStream();
                    dataStream.Write(byteArray, 0, byteArray.Length);
                    dataStream.Close();

                    // GetResponse throws a WebException for HTTP error statuses; that lands in the
                    // catch below and is only logged.
                    response = request.GetResponse();

                    if (response != null)
                    {
                        // Get the stream containing content returned by the server.
                        dataStream = response.GetResponseStream();
                        // Open the stream using a StreamReader for easy access.
                        using (StreamReader reader = new StreamReader(dataStream))
                        {
                            // Read the content.
                            responseFromServer = reader.ReadToEnd();
                        }
                    }
                }
                catch (Exception excep)
                {
                    LANRERIAMessageLogger.LogMessageException("UpdateAuthorizationForGarmero", excep);
                }
                finally
                {
                    // The request stream may already be closed, and closing it again is harmless;
                    // the response is closed even when reading it failed.
                    if (dataStream != null)
                    {
                        dataStream.Close();
                    }
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Handles a followed approve or reject link. It loads the stored URL record by ID from DB,
        /// refuses records that are already processed or expired, rebuilds the decision from the
        /// stored parameters and applies it through SaveVoucherApproval as UserID. On success the
        /// record is stamped with the action time and Status, so the same link cannot act twice.
        /// Returns a short text for display.
        /// </summary>
        internal static string ProcessVoucherAuthorizationURL(string ID, string DB, string UserID, int Status)
        {
            string strErrInfo = string.Empty;

            // The thread culture is set before any amount or date is parsed from text or formatted
            // into it.
            LANRERIAWebGenericFunction.SetThreadCulture();

            Guid userID = Guid.Empty;
            int userAuthorizationLevel = 0;
            try
            {
                DataSet dsData = LANRERIAWebDataUtility.GetData(LANRERIAServerQueries.LANRERIAGetServerQuerySubType.GetURLDataForID,
                    DB, new object[] { ID }, false, out strErrInfo);

                if (!string.IsNullOrWhiteSpace(strErrInfo))
                {
                    return strErrInfo;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                {
                    return "URL Not Exists";
                }

                DataRow dr = dsData.Tables[0].Rows[0];

                // A record whose stored status is already Authorized or Rejected counts as
                // processed.
                switch ((LANRERIAApprovalStatus)(LANRERIAConvert.ToInt32(dr["Status"])))
                {
                    case LANRERIAApprovalStatus.Authorized:
                    case LANRERIAApprovalStatus.Rejected:
                        {
                            return "URL Already Processed";
                        }
                }

                // An ActionDate equal to DBMinimumDate marks a record that has not been acted on.
                if (LANRERIAConvert.ToDateTime(dr["ActionDate"]) != LANRERIAConvert.DBMinimumDate)
                {
                    return "URL Already Processed";
                }

                // Expiry is compared with the server's local time.
                if (DateTime.Now > LANRERIAConvert.ToDateTime(dr["ExpiryDate"]))
                {
                    return "URL expired";
                }

                string urlParamateres = LANRERIAConvert.ToString(dr["URLParameters"]);
                DateTime AuthDate = LANRERIAConvert.ToDateTime(dr["AuthDate"]);
                DateTime ActionDate = LANRERIAConvert.ToDateTime(dr["ActionDate"]);

                // The decision context comes only from the stored parameters; the link itself
                // supplies just the record ID, database, user and status.
                LANRERIAWebVoucherAuthorizationInfo VoucherAuthorizationInfo = LoadParametersFromString(urlParamateres,
                    ref userAuthorizationLevel, ref userID);

                if (VoucherAuthorizationInfo == null)
                {
                    return "Invalid URL Parameters";
                }

                // Only Status 1 means approve; any other value is treated as a rejection.
                if (Status == 1)
                {
                    VoucherAuthorizationInfo.Status = LANRERIAApprovalStatus.Authorized;
                }
                else
                {
                    VoucherAuthorizationInfo.Status = LANRERIAApprovalStatus.Rejected;
                }

                // A fresh apiData is built from the link. The database and user come from the
                // arguments, the key is the internal API key, and the division comes from the
                // stored parameters.
                APIExtendedData apiData = new APIExtendedData();
                apiData.db_name = DB;
                apiData.api_key = LANRERIAGuidConstants.InternalWebAPI_Key.ToString();
                apiData.user_id = UserID.ToString();
                apiData.division_id = VoucherAuthorizationInfo.Division.id;

                LANRERIAServiceRetObject ret = SaveVoucherApproval(apiData, new List<LANRERIAWebVoucherAuthorizationInfo> { VoucherAuthorizationInfo });

                // The record is marked only when the approval succeeds. A failed approval returns
                // its message and leaves the link usable until it expires.
                if (ret.ReturnCode == LANRERIAServiceError.OK)
                {
                    ret = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData,
                        new SetDataInfo(DatabaseType.GarmeroERP,FCADBQueries.LANRERIASetQuerySubType.UpdateETAuthorizationURL, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.GUID, ID, 0),
                            new QueryParamML(ParamTypeML.DTM, DateTime.Now, 0),
                            new QueryParamML(ParamTypeML.INT, Status, 0)
                        })));
                }
                else
                {
                    return ret.Message;
                }
            }
            catch (Exception excep)
            {
                return excep.Message;
            }

            if (Status == 1)
            {
                return "Approved";
            }
            else
            {
                return "Rejected";
            }
        }

        private static void LoadParametersFromUrlParameter(string inputString, ref Guid id, ref Guid userID, ref string dBName)
        {
            if (string.IsNullOrWhiteSpace(inputString))
            {
                return;
            }

            try
            {
                string strChar = "&";

                string[] ArrInputDetails = inputString.Split(strChar.ToCharArray());

                foreach (string inputDetail in ArrInputDetails)
                {

                    if (string.IsNullOrWhiteSpace(inputDetail))
                    {
                        continue;
                    }
                    string[] ArrInputRow = inputDetail.Split(new char[] { '=' });

                    if (!(ArrInputRow.Length == 2))
                    {
                        continue;
                    }

                    switch (ArrInputRow[0])
                    {
                        case "ID":
                            id = LANRERIAConvert.ToGuid(ArrInputRow[1]);
                            break;
                        case "UserID":
                            userID = LANRERIAConvert.ToGuid(ArrInputRow[1]);
                            break;
                        case "DB":
                            dBName = ArrInputRow[1];
                            break;
                    }
                }
            }
            catch
            {
                // No Action
            }
        }

        /// <summary>
        /// Parses a stored key=value&amp;key=value string into a new authorization info. Empty
        /// pieces and pieces that do not split into exactly two parts are skipped, unknown keys are
        /// ignored, and missing keys keep the object's defaults. Dimension IDs are normalised
        /// through ToGuid; UAuthLevel and CurrentUserID go to the ref arguments. Returns null for
        /// blank input or when a conversion throws.
        /// </summary>
        private static LANRERIAWebVoucherAuthorizationInfo LoadParametersFromString(string inputString, ref int userAuthorizationLevel, ref Guid currentUserID)
        {
            if (string.IsNullOrWhiteSpace(inputString))
            {
                return null;
            }

            LANRERIAWebVoucherAuthorizationInfo VoucherAuthorizationInfo = new LANRERIAWebVoucherAuthorizationInfo();

            try
            {
                string strChar = "&";

                string[] ArrInputDetails = inputString.Split(strChar.ToCharArray());

                foreach (string inputDetail in ArrInputDetails)
                {

                    if (string.IsNullOrWhiteSpace(inputDetail))
                    {
                        continue;
                    }
                    string[] ArrInputRow = inputDetail.Split(new char[] { '=' });

                    // VAmount=2500.5 sets Amount to 2500.5, while a=b=c splits into three parts
                    // and is dropped.
                    if (!(ArrInputRow.Length == 2))
                    {
                        continue;
                    }

                    switch (ArrInputRow[0])
                    {
                        case "CurrentUserID": currentUserID = LANRERIAConvert.ToGuid(ArrInputRow[1]); break;
                        case "VID": VoucherAuthorizationInfo.DocID = ArrInputRow[1]; break;
                        case "VType": VoucherAuthorizationInfo.DocType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(ArrInputRow[1]); break;
                        case "VDate": VoucherAuthorizationInfo.VDate = ArrInputRow[1]; break;
                        case "VAmount": VoucherAuthorizationInfo.Amount = LANRERIAConvert.ToDouble(ArrInputRow[1]); break;
                        case "VCurLevel": VoucherAuthorizationInfo.currentLevel = LANRERIAConvert.ToInt32(ArrInputRow[1]); break;
                        case "VVNumber": VoucherAuthorizationInfo.CombineVoucherNumber = ArrInputRow[1]; break;

                        case "BranchID": VoucherAuthorizationInfo.Branch.id = LANRERIAConvert.ToGuid(ArrInputRow[1]).ToString(); break;
                        case "BrandID": VoucherAuthorizationInfo.Brand.id = LANRERIAConvert.ToGuid(ArrInputRow[1]).ToString(); break;
                        case "DepID": VoucherAuthorizationInfo.Department.id = LANRERIAConvert.ToGuid(ArrInputRow[1]).ToString(); break;
                        case "DivisionID": VoucherAuthorizationInfo.Division.id = LANRERIAConvert.ToGuid(ArrInputRow[1]).ToString(); break;
                        case "ProjectID": VoucherAuthorizationInfo.Project.id = LANRERIAConvert.ToGuid(ArrInputRow[1]).ToString(); break;
                        case "EmployeeID": VoucherAuthorizationInfo.Employee.id = LANRERIAConvert.ToGuid(ArrInputRow[1]).ToString(); break;
                        case "PartyID": VoucherAuthorizationInfo.Party.id = LANRERIAConvert.ToGuid(ArrInputRow[1]).ToString(); break;
                        case "classificationCodeID": VoucherAuthorizationInfo.Classification.id = LANRERIAConvert.ToGuid(ArrInputRow[1]).ToString(); break;
                        case "ItemGroupID": VoucherAuthorizationInfo.Top1ItemGroup.id = LANRERIAConvert.ToGuid(ArrInputRow[1]).ToString(); break;
                        case "GodownID": VoucherAuthorizationInfo.Godown.id = LANRERIAConvert.ToGuid(ArrInputRow[1]).ToString(); break;

                        case "UAuthLevel": userAuthorizationLevel = LANRERIAConvert.ToInt32(ArrInputRow[1]); break;
                        case "TotalLevel": VoucherAuthorizationInfo.NoOfLevel = LANRERIAConvert.ToInt32(ArrInputRow[1]); break;
                        case "Status":
                            {
                                VoucherAuthorizationInfo.Status = (LANRERIAApprovalStatus)LANRERIAConvert.ToInt32(ArrInputRow[1]);
                                VoucherAuthorizationInfo.Remark = ArrInputRow[1];

                                break;
                            }
                    }
                }
                return VoucherAuthorizationInfo;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Prepares a voucher being saved. It computes the exception text, decides whether approval
        /// applies, and sets the approval status and the financial and stock exclude flags on
        /// CommonInfo. If the company division setup reports an error, it returns before CommonInfo
        /// is changed.
        /// </summary>
        internal static void SetVoucherAuthRequirementAndException(APIExtendedData apiData, LANRERIAWebVoucherAuthorizationInfo VoucherAuthorizationInfo, LANRERIAWebTransactionCommonInfo CommonInfo,
            LANRERIAInputFor_GetVoucherException Exceptioninfo, out string strErrorInfo)
        {
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);

            if(!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            // VoucherException must be set before the applicability check, because the
            // exception-override option treats a blank exception as meaning no approval is needed.
            VoucherAuthorizationInfo.VoucherException = LANRERIAWebAuthorization.GetVoucherException(apiData, Exceptioninfo, out strErrorInfo);

            CommonInfo.VoucherProcessVariables.AuthorizationApplicable = AuthorizationApplicableforThisDoc(apiData, VoucherAuthorizationInfo, out strErrorInfo);

            if (!CommonInfo.VoucherProcessVariables.AuthorizationApplicable)
            {
                CommonInfo.VoucherStatusInfo.ApprovalStatus = LANRERIAApprovalStatus.Authorized;
            }
            else
            {
                CommonInfo.VoucherStatusInfo.ApprovalStatus = LANRERIAApprovalStatus.NotAuthorized;
            }

            // Authorized documents always post. Unauthorized documents are excluded unless the
            // setup allows posting them: with PostUnAuthorizedFinancial Yes and
            // PostUnAuthorizedStockTransaction No, FinancialExcludeStatus becomes No and
            // StockExcludeStatus becomes Yes.
            if (CommonInfo.VoucherStatusInfo.ApprovalStatus == LANRERIAApprovalStatus.Authorized)
            {
                CommonInfo.VoucherProcessVariables.FinancialExcludeStatus = LANRERIAYesNo.No;
                CommonInfo.VoucherProcessVariables.StockExcludeStatus = LANRERIAYesNo.No;
            }
            else
            {
                if (setup.Finance.PostUnAuthorizedFinancial == LANRERIAYesNo.Yes)
                {
                    CommonInfo.VoucherProcessVariables.FinancialExcludeStatus = LANRERIAYesNo.No;
                }
                else
                {
                    CommonInfo.VoucherProcessVariables.FinancialExcludeStatus = LANRERIAYesNo.Yes;
                }

                if (setup.Inventory.PostUnAuthorizedStockTransaction == LANRERIAYesNo.Yes)
                {
                    CommonInfo.VoucherProcessVariables.StockExcludeStatus = LANRERIAYesNo.No;
                }
                else
                {
                    CommonInfo.VoucherProcessVariables.StockExcludeStatus = LANRERIAYesNo.Yes;
                }
            }
        }

        /// <summary>
        /// Master counterpart of SetVoucherAuthRequirementAndException: there is no exception text
        /// and there are no exclude flags, only the applicability result and the matching approval
        /// status.
        /// </summary>
        internal static void SetMasterAuthRequirement(APIExtendedData apiData, LANRERIAWebVoucherAuthorizationInfo VoucherAuthorizationInfo, LANRERIAWebMasterCommonInfo CommonInfo, out string strErrorInfo)
        {
            CommonInfo.ProcessVariables.AuthorizationApplicable = AuthorizationApplicableforThisDoc(apiData, VoucherAuthorizationInfo, out strErrorInfo);

            if (!CommonInfo.ProcessVariables.AuthorizationApplicable)
            {
                CommonInfo.VoucherStatusInfo.ApprovalStatus = LANRERIAApprovalStatus.Authorized;
            }
            else
            {
                CommonInfo.VoucherStatusInfo.ApprovalStatus = LANRERIAApprovalStatus.NotAuthorized;
            }
        }

        /// <summary>
        /// Runs after a voucher is saved. The exception text is stored first. If approval applies,
        /// a message template and attachment are stored for the document and
        /// CreateNextApprovalRequirement sets up the level held in
        /// VoucherAuthorizationInfo.currentLevel. If approval does not apply, the document's status
        /// rows from level 1 upward are deleted.
        /// </summary>
        internal static void SaveAuthorizationOnVoucherSave(APIExtendedData apiData, LANRERIAWebTransactionCommonInfo CommonInfo,
            LANRERIAWebVoucherAuthorizationInfo VoucherAuthorizationInfo, out string strErrorInfo)
        {
            List<EmailSMSMessageDetails> lstMessagesFinal = null;

            strErrorInfo = "";

            // The exception is stored whenever VoucherException is not blank, even when approval
            // does not apply. CreateNextApprovalRequirement later looks for a LogVoucherException
            // row for this document when choosing exception-override matrix rows.
            SaveExceptionForVoucher(apiData, VoucherAuthorizationInfo, out strErrorInfo);

            if (CommonInfo.VoucherProcessVariables.AuthorizationApplicable)
            {
                lstMessagesFinal = LANRERIAWebEmailUtility.CreateEmailSMSListForDocument(apiData, CommonInfo.VType, LANRERIAConvert.ToGuid(CommonInfo.ID),
                    LANRERIAEmailSMSFireFrom.Save, Guid.Empty, LANRERIAFileTypes.PDF, Guid.Empty, out strErrorInfo);

                string strSubect = string.Empty;
                string strMessage = string.Empty;
                string strSMS = string.Empty;

                // When a save-triggered email or SMS definition exists, its first entry supplies
                // the subject, the bodies and the attachment path.
                if (lstMessagesFinal != null && lstMessagesFinal.Count > 0)
                {
                    strSubect = LANRERIAConvert.ToString(lstMessagesFinal[0].MessageSubject);
                    strMessage = LANRERIAConvert.ToString(lstMessagesFinal[0].MessageBody);
                    strSMS = LANRERIAConvert.ToString(lstMessagesFinal[0].SMSBody);

                    // This guarantees that index 0 exists, passing an empty path when the
                    // definition has no attachment.
                    if (lstMessagesFinal[0].AttachmentFilePaths == null)
                    {
                        lstMessagesFinal[0].AttachmentFilePaths = new List<string>();
                    }

                    if (lstMessagesFinal[0].AttachmentFilePaths.Count == 0)
                    {
                        lstMessagesFinal[0].AttachmentFilePaths.Add("");
                    }

                    SaveAuthorizationEmailSMSMessageInData(apiData, CommonInfo.VType, LANRERIAConvert.ToGuid(CommonInfo.ID),
                        CommonInfo.VNo.CombineVoucherNumber, strSubect, strMessage, strSMS, lstMessagesFinal[0].AttachmentFilePaths[0], out strErrorInfo);
                }
                else
                {
                    // Without a definition, a print format is looked up instead: the authorization
                    // print format first, then the format found from the voucher data. With
                    // neither, nothing is stored.
                    System.Guid ReportID = LANRERIAWebDocumentPrint.GetAuthorizationPrintFormatID(CommonInfo.VType, out strErrorInfo);

                    if (ReportID == Guid.Empty)
                    {
                        ReportID = LANRERIAWebDocumentPrint.GetPrintFormatIDFromVoucherData(apiData, CommonInfo.VType, LANRERIAConvert.ToGuid(CommonInfo.ID), out strErrorInfo);
                    }
                   
                    if (ReportID != System.Guid.Empty)
                    {
                        // The export is written as Excel to the LogFiles folder under a new GUID
                        // file name, then stored with an empty subject and empty bodies.
                        LANRERIAFileTypes printTypes = LANRERIAFileTypes.Excel;

                        LANRERIAWebDocumentPrint.PrintResult result = LANRERIAWebDocumentPrint.SaveDocReportForReportIDToFile(apiData,
                            CommonInfo.VType, ReportID, printTypes, LANRERIAConvert.ToGuid(CommonInfo.ID), out strErrorInfo);

                        if (result != null)
                        {
                            string strFilePath = LANRERIAResourceUtility.GetPath(LANRERIAPath.LogFiles) + "\\" + Guid.NewGuid() + FCAUIUtility.GetFileExtension(printTypes);

                            LANRERIAWebDocumentPrint.PerformExportPrint(apiData, result.report, printTypes, strFilePath, (int)LANRERIAReportDeliveryType.SaveFile, out strErrorInfo);

                            SaveAuthorizationEmailSMSMessageInData(apiData, CommonInfo.VType, LANRERIAConvert.ToGuid(CommonInfo.ID),
                        CommonInfo.VNo.CombineVoucherNumber, "", "", "", strFilePath, out strErrorInfo);
                        }
                    }
                }
                // currentLevel is used as given, so callers must set it to the level to prepare.
                CreateNextApprovalRequirement(apiData, VoucherAuthorizationInfo, LANRERIAConvert.ToGuid(apiData.user_id), false, out strErrorInfo);
            }
            else
            {
                // Approval does not apply, so the document's status rows from level 1 upward are
                // removed.
                LANRERIAWebDataUtility.SetData(apiData,
                new SetDataInfo(DatabaseType.GarmeroERP , FCADBQueries.LANRERIASetQuerySubType.DeleteAuthorizationStatusThisAndAboveLevel, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.GUID, CommonInfo.ID, 0),
                    new QueryParamML(ParamTypeML.INT, 1, 0)
                }));
            }
        }

        /// <summary>
        /// Master counterpart of SaveAuthorizationOnVoucherSave. There is no exception record, the
        /// template is always stored (with empty texts when there is no definition), and the
        /// master's name is appended to the number shown to approvers.
        /// </summary>
        internal static void SaveAuthorizationOnMasterSave(APIExtendedData apiData, LANRERIAWebMasterCommonInfo CommonInfo,
            LANRERIAWebVoucherAuthorizationInfo MasterAuthorizationInfo, out string strErrorInfo)
        {
            List<EmailSMSMessageDetails> lstMessagesFinal = null;

            strErrorInfo = "";

            if (CommonInfo.ProcessVariables.AuthorizationApplicable)
            {
                // Double quotes become spaces and carriage returns and line feeds are removed, so
                // a code of AB"C followed by CR LF is stored as AB C.
                CommonInfo.Code.CombineVoucherNumber = CommonInfo.Code.CombineVoucherNumber.Replace('"', ' ').Replace("\r", "").Replace("\n", "");
                lstMessagesFinal = LANRERIAWebEmailUtility.CreateEmailSMSListForDocument(apiData, CommonInfo.MasterType, LANRERIAConvert.ToGuid(CommonInfo.ID),
                    LANRERIAEmailSMSFireFrom.Save, Guid.Empty, LANRERIAFileTypes.PDF, Guid.Empty, out strErrorInfo);

                string strSubect = string.Empty;
                string strMessage = string.Empty;
                string strSMS = string.Empty;
                string strAttachment = "";

                if (lstMessagesFinal != null && lstMessagesFinal.Count > 0)
                {
                    strSubect = lstMessagesFinal[0].MessageSubject;
                    strMessage = lstMessagesFinal[0].MessageBody;
                    strSMS = lstMessagesFinal[0].SMSBody;
                    if (lstMessagesFinal[0].AttachmentFilePaths != null && lstMessagesFinal[0].AttachmentFilePaths.Count > 0)
                    {
                        strAttachment = lstMessagesFinal[0].AttachmentFilePaths[0];
                    }
                }

                SaveAuthorizationEmailSMSMessageInData(apiData, CommonInfo.MasterType, LANRERIAConvert.ToGuid(CommonInfo.ID),
                    CommonInfo.Code.CombineVoucherNumber, strSubect, strMessage, strSMS, strAttachment, out strErrorInfo);

                // Approvers see the number followed by " - " and the master's name, for example
                // CODE1 - Widget.
                MasterAuthorizationInfo.CombineVoucherNumber = MasterAuthorizationInfo.CombineVoucherNumber + " - " + CommonInfo.Name;

                CreateNextApprovalRequirement(apiData, MasterAuthorizationInfo, LANRERIAConvert.ToGuid(apiData.user_id), false, out strErrorInfo);
            }
            else
            {
                LANRERIAWebDataUtility.SetData(apiData,
                new SetDataInfo(DatabaseType.GarmeroERP , FCADBQueries.LANRERIASetQuerySubType.DeleteAuthorizationStatusThisAndAboveLevel, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.GUID, CommonInfo.ID, 0),
                    new QueryParamML(ParamTypeML.INT, 1, 0)
                }));
            }
        }

        /// <summary>
        /// Reads the document's ApprovalStatus from its narration table. Returns true only when
        /// that table is accepted by IsTableValidForApprovalStatus, the row exists and the status
        /// equals Authorized. An error, a missing table or a missing row gives false.
        /// </summary>
        internal static bool IsVoucherFinalyAuthorised(APIExtendedData apiData, LANRERIAMenuMaster entryType, Guid VoucherID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            string tblName = LANRERIAQueryUtility.GetTableName(entryType, LANRERIARetrievalInfoType.Naration);

            if (string.IsNullOrWhiteSpace(tblName))
            {
                return false;
            }

            if (LANRERIAConvert.IsTableValidForApprovalStatus(tblName))
            {
                string strQuery = " Select ApprovalStatus From " + tblName + " Where ID = '" + VoucherID + "'";

                DataSet dsData = FWDataFunctions.GetMiscData(strQuery, apiData.db_name, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return false;
                }
                if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
                {
                    if (LANRERIAConvert.ToInt32(dsData.Tables[0].Rows[0]["ApprovalStatus"]) == LANRERIAApprovalStatus.Authorized.GetHashCode())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the exception text for a voucher from the criteria configured in its document
        /// setup, a list of criterion codes separated by ';'. Each criterion that is met adds text
        /// starting with the criterion's name. Returns an empty string for null input or an empty
        /// criteria setting.
        /// </summary>
        internal static string GetVoucherException(APIExtendedData apiData, LANRERIAInputFor_GetVoucherException info, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            if (info == null)
            {
                return string.Empty;
            }

            string strCriteria = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.VType, out strErrorInfo).VoucherExceptionCriteria;

            if (string.IsNullOrWhiteSpace(strCriteria))
            {
                return string.Empty;
            }

            string[] arrCriteria = strCriteria.Split(';');
            string strException = string.Empty;

            foreach (string strCriterua in arrCriteria)
            {
                // A code matching none of the handled criteria adds nothing.
                LANRERIAVoucherExceptionCriteria exCriteria = (LANRERIAVoucherExceptionCriteria)LANRERIAConvert.ToInt32(strCriterua);

                switch (exCriteria)
                {
                    case LANRERIAVoucherExceptionCriteria.CreditLimitExceed:
                        {
                            // Only a positive excess adds a line; a value of 12.5 gives a line
                            // ending in 12.5%.
                            if (info.CreditLimitExceedPercentage > 0)
                            {
                                strException += exCriteria.ToString() + ": Cedit Limit Exceed by " + info.CreditLimitExceedPercentage + "%" + Environment.NewLine;
                            }

                            break;
                        }
                    case LANRERIAVoucherExceptionCriteria.RateDeviation:
                        {
                            break;
                        }
                    case LANRERIAVoucherExceptionCriteria.Discount:
                        {
                            // Either discount being non-zero is enough.
                            if (info.Discount1Value != 0 || info.Discount2Value != 0)
                            {
                                strException += exCriteria.ToString() + ": Discount Exist in the voucher" + Environment.NewLine;
                            }
                            break;
                        }
                }

                // Rate deviation is checked after the switch, using the voucher's date, division,
                // branch, party, sub-party, currency and detail lines.
                if (exCriteria == LANRERIAVoucherExceptionCriteria.RateDeviation)
                {
                    if (LANRERIAWebGenericUtility.IsRateDeviation(apiData, info.VType, LANRERIAConvert.ToDateTimeFromString(info.VDate), LANRERIAConvert.ToGuid(info.DivisionID),
                        LANRERIAConvert.ToGuid(info.BranchID), LANRERIAConvert.ToGuid(info.PartyID), LANRERIAConvert.ToGuid(info.SubPartyID),
                        LANRERIAConvert.ToGuid(info.CurrencyID), info.Detail, out strErrorInfo))
                    {
                        strException += exCriteria.ToString() + ": Rate Deviation in the Voucher";
                    }
                }
            }
            return strException;
        }

        /// <summary>
        /// Stores the voucher's exception text under a new record ID and does nothing when the info
        /// is null or the text is blank. strErrorInfo is always empty on return.
        /// </summary>
        private static void SaveExceptionForVoucher(APIExtendedData apiData, LANRERIAWebVoucherAuthorizationInfo VoucherAuthorizationInfo, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            if (VoucherAuthorizationInfo == null || string.IsNullOrWhiteSpace(VoucherAuthorizationInfo.VoucherException))
            {
                return;
            }

            List<SetDataInfo> listqry = new List<SetDataInfo>();
            listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP , FCADBQueries.LANRERIASetQuerySubType.SaveExceptionForVoucher, new QueryParamML[]
            {
                new QueryParamML(ParamTypeML.GUID, Guid.NewGuid(), 0),
                new QueryParamML(ParamTypeML.GUID, VoucherAuthorizationInfo.DocID, 0),
                new QueryParamML(ParamTypeML.INT, VoucherAuthorizationInfo.DocType.GetHashCode(), 0),
                new QueryParamML(ParamTypeML.STR, VoucherAuthorizationInfo.CombineVoucherNumber, 0),
                new QueryParamML(ParamTypeML.STR, VoucherAuthorizationInfo.VoucherException, 0)
            }));

            FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listqry));
        }

        /// <summary>
        /// Stores the notification template for a document: a file name built from the document
        /// number, the subject, the mail and SMS bodies, and the attachment bytes, all under a new
        /// ID together with the document ID and type.
        /// </summary>
        private static void SaveAuthorizationEmailSMSMessageInData(APIExtendedData apiData, LANRERIAMenuMaster EntryType, Guid VoucherID, string CombineVoucherNumber,
            string subject, string mailBody, string smsBody, string attachmentFilePath, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // Slashes in the number become underscores, so SO/12 becomes SO_12.pdf.
            string strFileName = CombineVoucherNumber.Replace("/", "_") + ".pdf";
            bool dataFound = false;
            byte[] byterow = new byte[0];
            int fileType = 0;

            LANRERIAMessageLogger.LogMessage("Step 4", "", System.Diagnostics.EventLogEntryType.Information);

            // The file is read only when a path is given and the file exists; otherwise byterow
            // stays empty.
            if (!string.IsNullOrWhiteSpace(attachmentFilePath) && System.IO.File.Exists(attachmentFilePath))
            {
                byterow = LANRERIAConvert.FileToByteArray(attachmentFilePath, fileType, out dataFound);
            }

            if (dataFound)
            {
                return;
            }

            LANRERIAMessageLogger.LogMessage("Step 6", "", System.Diagnostics.EventLogEntryType.Information);

            List<SetDataInfo> listqry = new List<SetDataInfo>();

            listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP ,FCADBQueries.LANRERIASetQuerySubType.SaveAuthorizationAttachment, new QueryParamML[]
            {
                new QueryParamML(ParamTypeML.GUID, Guid.NewGuid(), 0),
                new QueryParamML(ParamTypeML.GUID, VoucherID, 0),
                new QueryParamML(ParamTypeML.INT, EntryType.GetHashCode(), 0),
                new QueryParamML(ParamTypeML.STR, strFileName, 0),
                new QueryParamML(ParamTypeML.STR, subject, 0),
                new QueryParamML(ParamTypeML.STR, mailBody, 0),
                new QueryParamML(ParamTypeML.STR, smsBody, 0),
                new QueryParamML(ParamTypeML.BIN, byterow, 0)
            }));

            FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listqry));

            LANRERIAMessageLogger.LogMessage("Step 7", "", System.Diagnostics.EventLogEntryType.Information);
        }

        #endregion

        #region  Approval Methods ----------------

        /// <summary>
        /// Lists the documents waiting on user_id: status rows in NotAuthorized, ForwardAuthorized
        /// or Moveback to which that user is assigned. GetExtendedData checks the API key and fills
        /// RetObj on failure. No rows returns OK with no data; otherwise each row is mapped to an
        /// authorization info object and the list is returned as JSON.
        /// </summary>
        internal static LANRERIAServiceRetObject GetPendingApproval(string user_id)
        {
            LANRERIAServiceRetObject RetObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            string strErrorInfo = string.Empty;

            try
            {
                // Check for API Key
                APIExtendedData apiData = APIExtendedData.GetExtendedData(RetObj);

                if (apiData == null)
                {
                    return RetObj;
                }

                string strFilter = string.Empty;

                // user_id passes through ToGuid before it is written into the filter text.
                strFilter += " And U.UserID = '" + LANRERIAConvert.ToGuid(user_id) + "'";
                strFilter += " And ST.Status IN (" + LANRERIAApprovalStatus.NotAuthorized.GetHashCode() + ", " + LANRERIAApprovalStatus.ForwardAuthorized.GetHashCode() +
                    ",  " + LANRERIAApprovalStatus.Moveback.GetHashCode() + ")";

                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectVoucherAuthorization,
                    apiData.db_name, new object[] { strFilter, LANRERIAWebServerConfiguration.GetCompanyDBName() }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                }

                List<LANRERIAWebVoucherAuthorizationInfo> list = new List<LANRERIAWebVoucherAuthorizationInfo>();

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    LANRERIAWebVoucherAuthorizationInfo Result = new LANRERIAWebVoucherAuthorizationInfo();

                    Result.VDate = LANRERIAConvert.ToDateTimeString(dr["DocumentDate"]);
                    Result.CombineVoucherNumber = LANRERIAConvert.ToString(dr["DocumentNumber"]);
                    Result.Amount = LANRERIAConvert.ToDouble(dr["Amount"]);
                    Result.Status = (LANRERIAApprovalStatus)LANRERIAConvert.ToInt32(dr["Status"]);
                    Result.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]), LANRERIAConvert.ToString(dr["BranchName"]));
                    Result.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]), LANRERIAConvert.ToString(dr["DivisionName"]));
                    Result.Brand.SetValue(LANRERIAConvert.ToString(dr["BrandID"]), LANRERIAConvert.ToString(dr["BrandName"]));
                    Result.Department.SetValue(LANRERIAConvert.ToString(dr["DepartmentID"]), LANRERIAConvert.ToString(dr["DepartmentName"]));
                    Result.Top1ItemGroup.SetValue(LANRERIAConvert.ToString(dr["ItemGroupID"]), LANRERIAConvert.ToString(dr["ItemGroupName"]));
                    Result.Godown.SetValue(LANRERIAConvert.ToString(dr["GodownID"]), LANRERIAConvert.ToString(dr["GodownName"]));
                    Result.Party.SetValue(LANRERIAConvert.ToString(dr["PartyID"]), LANRERIAConvert.ToString(dr["PartyName"]));
                    Result.Salesman.SetValue(LANRERIAConvert.ToString(dr["SalesmanID"]), LANRERIAConvert.ToString(dr["SalesmanName"]));
                    Result.Project.SetValue(LANRERIAConvert.ToString(dr["ProjectID"]), LANRERIAConvert.ToString(dr["ProjectName"]));
                    Result.Classification.SetValue(LANRERIAConvert.ToString(dr["ClassificationCodeID"]), LANRERIAConvert.ToString(dr["ClassificationCodeName"]));

                    Result.Remark = LANRERIAConvert.ToString(dr["Narration"]);
                    Result.DocID = LANRERIAConvert.ToString(dr["DocumentID"]);
                    // When an entry is sent back with a decision, NoOfLevel and currentLevel go
                    // with it to SaveVoucherApproval, which compares them to detect the final
                    // level.
                    Result.NoOfLevel = LANRERIAConvert.ToInt32(dr["NoOfLevels"]);
                    Result.currentLevel = LANRERIAConvert.ToInt32(dr["AuthLevel"]);
                    Result.DocType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["VType"]);
                    Result.DocTypeName = LANRERIAConvert.ToString(dr["VTypeName"]);
                    Result.VoucherException = LANRERIAConvert.ToString(dr["ExceptionRemark"]);
                    Result.AuthRemark = LANRERIAConvert.ToString(dr["AuthRemark"]);
                    Result.RequestedUser.SetValue(LANRERIAConvert.ToString(dr["RequestedUserID"]), LANRERIAConvert.ToString(dr["RequestedUserName"]));
                    Result.Employee.SetValue(LANRERIAConvert.ToString(dr["EmployeeID"]), LANRERIAConvert.ToString(dr["EmployeeName"]));
                    list.Add(Result);
                }

                RetObj.JsonDataTable = LANRERIAConvert.ClassToJson(list);

                return LANRERIAWebGenericFunction.ReturnOK(RetObj);
            }
            catch (Exception excep)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: GetPendingApproval " + Environment.NewLine + excep.Message.ToString());
            }
        }

        #endregion

        #region Support Methods

        /// <summary>
        /// Decides whether the calling user may edit a document that is under approval. A document
        /// without approval, or without authorization rows, is editable by anyone. Otherwise the
        /// user must appear among the users returned for editing, and CurrentLevel reports the
        /// AuthLevel of the first returned row. No returned users means no edit.
        /// </summary>
        internal static bool ValidUserForEditAsPerAuthorization(APIExtendedData apiData, LANRERIAWebVoucherAuthorizationInfo Info, out int CurrentLevel, out string strErrorInfo)
        {
            CurrentLevel = 0;
            strErrorInfo = string.Empty;

            if (!AuthorizationApplicableforThisDoc(apiData, Info, out strErrorInfo))
            {
                return true;
            }

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return false;
            }

            DataSet dsData = null;

            dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectAuthorizationForDocument,
                apiData.db_name, new object[] { Info.DocID }, false, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return false;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                return true;
            }

            dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectAuthorizedUserForEdit,
                apiData.db_name, new object[] { Info.DocID }, false, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return false;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                return false;
            }

            CurrentLevel = LANRERIAConvert.ToInt32(dsData.Tables[0].Rows[0]["AuthLevel"]);

            DataRow[] drCheck = null;

            // The caller's user_id is matched against every returned row, not only the first.
            drCheck = dsData.Tables[0].Select("UserID = '" + apiData.user_id + "'");
            if (drCheck == null || drCheck.Length == 0)
            {
                return false;
            }

            return true;
        }

        #endregion
         
        #region  Authorization Group, Matrix and Override ---------------

        /// <summary>
        /// Replaces a group in one batch. All existing rows for the group ID are deleted, then each
        /// member is inserted with the three attribute choices and their All flags, followed by one
        /// mapping row for each listed ID.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_AuthorizationGroup(APIExtendedData apiData, LANRERIAWebAuthorizationGroupInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject RetObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            List<SetDataInfo> listqry = new List<SetDataInfo>();

            string strErrorInfo = string.Empty;

            try
            {
                // Deleting first means that members left out of info.Detail are removed.
                listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP , FCADBQueries.LANRERIASetQuerySubType.DeleteConAuthorizationGroup, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.GUID, info.ID, 0)
                }));

                foreach (LANRERIAWebAuthorizationGroupDetail infoDetail in info.Detail)
                {
                    listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP , FCADBQueries.LANRERIASetQuerySubType.SaveConAuthorizationGroup, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.GUID, infoDetail.ID, 0),
                        new QueryParamML(ParamTypeML.GUID, info.ID, 0),
                        new QueryParamML(ParamTypeML.STR, info.GroupName, 0),
                        new QueryParamML(ParamTypeML.GUID, infoDetail.User.id, 0),
                        new QueryParamML(ParamTypeML.INT, info.UserAssignedBasedOn1.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.INT, info.UserAssignedBasedOn2.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.INT, info.UserAssignedBasedOn3.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.BOL, (infoDetail.Attribute1MappingIDs.id == "All"), 0),
                        new QueryParamML(ParamTypeML.BOL, (infoDetail.Attribute2MappingIDs.id == "All"), 0),
                        new QueryParamML(ParamTypeML.BOL, (infoDetail.Attribute3MappingIDs.id == "All"), 0)
                    }));

                    // Attribute i pairs with UserAssignedBasedOn i; a blank list or All needs no
                    // mapping rows.
                    for (int i = 1; i <= 3; i++)
                    {
                        string strIDs = "";
                        LANRERIAAuthorizationAttribute AttributeType = LANRERIAAuthorizationAttribute.None;

                        if (i == 1)
                        {
                            strIDs = infoDetail.Attribute1MappingIDs.id;
                            AttributeType = info.UserAssignedBasedOn1;
                        }
                        else if (i == 2)
                        {
                            strIDs = infoDetail.Attribute2MappingIDs.id;
                            AttributeType = info.UserAssignedBasedOn2;
                        }
                        else if (i == 3)
                        {
                            strIDs = infoDetail.Attribute3MappingIDs.id;
                            AttributeType = info.UserAssignedBasedOn3;
                        }

                        if (string.IsNullOrWhiteSpace(strIDs) || strIDs == "All")
                        {
                            continue;
                        }

                        // IDs are comma-separated, and empty or non-GUID pieces are skipped, such
                        // as the trailing empty piece of g1,g2, with its final comma.
                        // Display_AuthorizationGroup produces lists in that trailing-comma form.
                        string[] strArr = strIDs.Split(',');

                        foreach (string ArrValue in strArr)
                        {
                            if (!LANRERIAValidateData.IsValidGUID(ArrValue))
                            {
                                continue;
                            }

                            listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP , FCADBQueries.LANRERIASetQuerySubType.SaveConAuthorizationGroupMapping, new QueryParamML[]
                            {
                                new QueryParamML(ParamTypeML.GUID, infoDetail.ID, 0),
                                new QueryParamML(ParamTypeML.GUID, info.ID, 0),
                                new QueryParamML(ParamTypeML.GUID, infoDetail.ID, 0),
                                new QueryParamML(ParamTypeML.GUID, infoDetail.User.id, 0),
                                new QueryParamML(ParamTypeML.GUID, ArrValue, 0),
                                new QueryParamML(ParamTypeML.INT, AttributeType.GetHashCode(), 0),
                                new QueryParamML(ParamTypeML.STR, AttributeType.ToString(), 0)
                            }));
                        }
                    }
                }

                RetObj = LANRERIAWebDataUtility.SetData(apiData, listqry);
            }
            catch (Exception excep)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, excep.Message);
            }

            return RetObj;
        }

        /// <summary>
        /// Rebuilds a group from its joined rows. Header values come from the first row, then one
        /// detail is built for each run of rows with the same DetailID. Rows of one member must be
        /// adjacent, or that member appears twice. Returns null on an error, when there are no
        /// rows, or when anything throws.
        /// </summary>
        internal static LANRERIAWebAuthorizationGroupInfo Display_AuthorizationGroup(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            try
            {
                DataSet dsData = null;

                dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayConAuthorizationGroup,
                    apiData.db_name, new object[] { ID, LANRERIAWebServerConfiguration.GetCompanyDBName() }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                {
                    return null;
                }

                LANRERIAWebAuthorizationGroupInfo info = new LANRERIAWebAuthorizationGroupInfo();

                DataRow dr = dsData.Tables[0].Rows[0];

                info.GroupName = LANRERIAConvert.ToString(dr["Description"]);
                info.UserAssignedBasedOn1 = (LANRERIAAuthorizationAttribute)LANRERIAConvert.ToInt32(dr["AttributeOption1"]);
                info.UserAssignedBasedOn2 = (LANRERIAAuthorizationAttribute)LANRERIAConvert.ToInt32(dr["AttributeOption2"]);
                info.UserAssignedBasedOn3 = (LANRERIAAuthorizationAttribute)LANRERIAConvert.ToInt32(dr["AttributeOption3"]);

                info.Detail = new List<LANRERIAWebAuthorizationGroupDetail>();

                Guid TmpDetailID = Guid.Empty;

                foreach (DataRow drDetail in dsData.Tables[0].Rows)
                {
                    if (LANRERIAConvert.ToGuid(drDetail["DetailID"]) != TmpDetailID)
                    {
                        TmpDetailID = LANRERIAConvert.ToGuid(drDetail["DetailID"]);

                        LANRERIAWebAuthorizationGroupDetail infoDetail = new LANRERIAWebAuthorizationGroupDetail();
                        infoDetail.ID = TmpDetailID.ToString();
                        infoDetail.User.SetValue(LANRERIAConvert.ToString(drDetail["UserID"]), LANRERIAConvert.ToString(drDetail["UserName"]));

                        DataRow[] DTSelect = dsData.Tables[0].Select("DetailID = '" + TmpDetailID + "'");
                        if (DTSelect == null || DTSelect.Length == 0)
                        {
                            continue;
                        }

                        List<LANRERIAAuthorizationAttribute> AttributeOptionList = new List<LANRERIAAuthorizationAttribute>
                        {
                            info.UserAssignedBasedOn1, info.UserAssignedBasedOn2, info.UserAssignedBasedOn3
                        };

                        List<bool> AllAttributeSelList = new List<bool>
                        {
                            LANRERIAConvert.ToInt32(drDetail["AllAttribute1"]) == 1,
                            LANRERIAConvert.ToInt32(drDetail["AllAttribute2"]) == 1,
                            LANRERIAConvert.ToInt32(drDetail["AllAttribute3"]) == 1
                        };

                        for (int i = 0; i <= 2; i++)
                        {
                            if (AttributeOptionList[i] == LANRERIAAuthorizationAttribute.None)
                            {
                                continue;
                            }

                            // An All member gets the id and name All for that attribute, the same
                            // marker that SaveUpdate_AuthorizationGroup turns back into an All
                            // flag.
                            if (AllAttributeSelList[i])
                            {
                                if (i == 0)
                                {
                                    infoDetail.Attribute1MappingIDs.id = "All";
                                    infoDetail.Attribute1MappingIDs.name = "All";
                                }
                                else if (i == 1)
                                {
                                    infoDetail.Attribute2MappingIDs.id = "All";
                                    infoDetail.Attribute2MappingIDs.name = "All";
                                }
                                else if (i == 2)
                                {
                                    infoDetail.Attribute3MappingIDs.id = "All";
                                    infoDetail.Attribute3MappingIDs.name = "All";
                                }

                                continue;
                            }

                            // Mapping rows are matched to the attribute slot by AttributeType and
                            // appended with a trailing comma, so the id grows from g1, to g1,g2,
                            // as rows are read.
                            foreach (DataRow drSeclected in DTSelect)
                            {
                                if (LANRERIAConvert.ToInt32(drSeclected["AttributeType"]) != (int)AttributeOptionList[i])
                                {
                                    continue;
                                }
                                if (i == 0)
                                {
                                    infoDetail.Attribute1MappingIDs.id += LANRERIAConvert.ToString(drSeclected["AttributeID"]) + ",";
                                    infoDetail.Attribute1MappingIDs.name += LANRERIAConvert.ToString(drSeclected["AttributeName"]) + ",";

                                }
                                else if (i == 1)
                                {
                                    infoDetail.Attribute2MappingIDs.id += LANRERIAConvert.ToString(drSeclected["AttributeID"]) + ",";
                                    infoDetail.Attribute2MappingIDs.name += LANRERIAConvert.ToString(drSeclected["AttributeName"]) + ",";
                                }
                                else if (i == 2)
                                {
                                    infoDetail.Attribute3MappingIDs.id += LANRERIAConvert.ToString(drSeclected["AttributeID"]) + ",";
                                    infoDetail.Attribute3MappingIDs.name += LANRERIAConvert.ToString(drSeclected["AttributeName"]) + ",";

                                }
                            }
                        }
                        info.Detail.Add(infoDetail);
                    }
                }

                return info;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Replaces the matrix for one object and matrix option. The old matrix is deleted, then
        /// each amount band is inserted with its level count and one detail row per level. Bands
        /// are stored in list order, and the last band's upper bound is forced to 999999999999.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_AuthorizationMatrix(APIExtendedData apiData, LANRERIAWebAuthorizationMatrix info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject RetObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            List<SetDataInfo> listqry = new List<SetDataInfo>();

            string strErrorInfo = string.Empty;

            try
            {
                // The delete is keyed by object and matrix option, so other matrix options of the
                // same object are kept.
                listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP , FCADBQueries.LANRERIASetQuerySubType.DeleteConAuthorizationMatrix, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.INT, info.ObjectID.GetHashCode(), 0),
                    new QueryParamML(ParamTypeML.INT, info.MatrixOption.GetHashCode(), 0)
                }));

                int i = 1;
                int MaxLevel = 0;

                // i counts bands from 1 so that the last band can be recognised. With three bands,
                // the third is stored with AmountTo 999999999999 whatever its ToAmount says.
                foreach (LANRERIAWebAuthorizationMatrixDetail infoDetail in info.Detail)
                {
                    List<LANRERIAWebAuthorizationMatrixLevelInfo> levelInfoList = new List<LANRERIAWebAuthorizationMatrixLevelInfo>{
                        infoDetail.Level1, infoDetail.Level2, infoDetail.Level3, infoDetail.Level4, infoDetail.Level5, infoDetail.Level6,
                        infoDetail.Level7, infoDetail.Level8};

                    MaxLevel = 0;

                    // Levels are counted only while they are consecutive. With Level1 and Level2
                    // set, Level3 empty and Level4 set, MaxLevel is 2, and the loop below saves
                    // only the first two levels.
                    foreach (LANRERIAWebAuthorizationMatrixLevelInfo levelInfo in levelInfoList)
                    {
                        if (levelInfo != null && levelInfo.AuthGroup != null && LANRERIAValidateData.IsValidGUID(levelInfo.AuthGroup.id))
                        {
                            MaxLevel++;
                        }
                        else
                        {
                            break;
                        }
                    }

                    listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP , FCADBQueries.LANRERIASetQuerySubType.SaveConAuthorizationMatrix, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.GUID, infoDetail.ID, 0),
                        new QueryParamML(ParamTypeML.INT, info.ObjectID.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.DEC, infoDetail.FromAmount, 0),
                        new QueryParamML(ParamTypeML.DEC, (i==info.Detail.Count)? 999999999999d : infoDetail.ToAmount, 0),
                        new QueryParamML(ParamTypeML.INT, MaxLevel, 0),
                        new QueryParamML(ParamTypeML.INT, info.MatrixOption.GetHashCode(), 0)
                    }));

                    i++;

                    int  j = 1;
                    // j becomes AuthLevel, numbering the saved levels 1, 2 and so on in order;
                    // CreateNextApprovalRequirement looks rows up by this number.
                    foreach (LANRERIAWebAuthorizationMatrixLevelInfo levelInfo in levelInfoList)
                    {
                        if (levelInfo == null || levelInfo.AuthGroup == null || !LANRERIAValidateData.IsValidGUID(levelInfo.AuthGroup.id))
                        {
                            break;
                        }

                        listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP , FCADBQueries.LANRERIASetQuerySubType.SaveConAuthorizationMatrixDetail, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.GUID, Guid.NewGuid(), 0),
                            new QueryParamML(ParamTypeML.INT, info.ObjectID.GetHashCode(), 0),
                            new QueryParamML(ParamTypeML.GUID, infoDetail.ID, 0),
                            new QueryParamML(ParamTypeML.GUID, levelInfo.AuthGroup.id, 0),
                            new QueryParamML(ParamTypeML.INT, levelInfo.ApprovalThrough.GetHashCode(), 0),
                            new QueryParamML(ParamTypeML.INT, levelInfo.Alert.GetHashCode(), 0),
                            new QueryParamML(ParamTypeML.INT, (levelInfo.AttachPrintFormat ? 1 : 0), 0),
                            new QueryParamML(ParamTypeML.INT, j, 0),
                            new QueryParamML(ParamTypeML.INT, info.MatrixOption.GetHashCode(), 0)
                        }));

                        j++;
                    }
                }

                RetObj = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listqry));
            }
            catch (Exception excep)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, excep.Message);
            }

            return RetObj;
        }

        /// <summary>
        /// Rebuilds a matrix for one object and option with no amount filter. Each new DetailID
        /// starts a band, and each row fills the level slot named by its AuthLevel; levels outside
        /// 1 to 8 are ignored. Rows of one band must be adjacent. Returns null on an error, when
        /// there are no rows, or when anything throws.
        /// </summary>
        internal static LANRERIAWebAuthorizationMatrix Display_AuthorizationMatrix(APIExtendedData apiData, LANRERIAMenuMaster ObjectID,
            LANRERIAAuthorizationRequiredOption MatrixOption, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            try
            {
                DataSet dsData = null;

                dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayConAuthorizationMatrix,
                    apiData.db_name, new object[] { ObjectID.GetHashCode(), MatrixOption.GetHashCode(), string.Empty }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                {
                    return null;
                }


                LANRERIAWebAuthorizationMatrix info = new LANRERIAWebAuthorizationMatrix();

                DataRow dr = dsData.Tables[0].Rows[0];

                info.ObjectID = ObjectID;
                info.MatrixOption = MatrixOption;

                Guid TmpDetailID = Guid.Empty;
                LANRERIAWebAuthorizationMatrixDetail infoDetail = null;

                foreach (DataRow drDetail in dsData.Tables[0].Rows)
                {
                    if (LANRERIAConvert.ToGuid(drDetail["DetailID"]) != TmpDetailID)
                    {
                        TmpDetailID = LANRERIAConvert.ToGuid(drDetail["DetailID"]);

                        infoDetail = new LANRERIAWebAuthorizationMatrixDetail();
                        infoDetail.ID = TmpDetailID.ToString();
                        infoDetail.FromAmount = LANRERIAConvert.ToDouble(drDetail["AmountFrom"]);
                        infoDetail.ToAmount = LANRERIAConvert.ToDouble(drDetail["AmountTo"]);
                        info.Detail.Add(infoDetail);
                    }

                    switch (LANRERIAConvert.ToInt32(drDetail["AuthLevel"]))
                    {
                        case 1:
                            {
                                infoDetail.Level1.Display(drDetail);
                                break;
                            }
                        case 2:
                            {
                                infoDetail.Level2.Display(drDetail);
                                break;
                            }
                        case 3:
                            {
                                infoDetail.Level3.Display(drDetail);
                                break;
                            }
                        case 4:
                            {
                                infoDetail.Level4.Display(drDetail);
                                break;
                            }
                        case 5:
                            {
                                infoDetail.Level5.Display(drDetail);
                                break;
                            }
                        case 6:
                            {
                                infoDetail.Level6.Display(drDetail);
                                break;
                            }
                        case 7:
                            {
                                infoDetail.Level7.Display(drDetail);
                                break;
                            }
                        case 8:
                            {
                                infoDetail.Level8.Display(drDetail);
                                break;
                            }
                    }
                }

                return info;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Moves an old user's group memberships to a new user. GroupIDs limits the change to the
        /// listed groups: an empty string means every group, and null is rejected. GetExtendedData
        /// checks the API key.
        /// </summary>
        internal static LANRERIAServiceRetObject Update_AuthorizationGroupUser(string OldUserID, string NewUserID, string GroupIDs)
        {
            if (!LANRERIAValidateData.IsValidString(OldUserID))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: OldUserID");
            }

            if (!LANRERIAValidateData.IsValidString(NewUserID))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: NewUserID");
            }
            if (GroupIDs == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: GroupIDs");
            }
            if (OldUserID == NewUserID)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Old User and New User cannot be same");
            }

            LANRERIAServiceRetObject RetObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            // Check for API Key
            APIExtendedData apiData = APIExtendedData.GetExtendedData(RetObj);

            if (apiData == null)
            {
                return RetObj;
            }

            List<SetDataInfo> listqry = new List<SetDataInfo>();

            string strErrorInfo = string.Empty;

            try
            {
                string filter = string.Empty;

                if (!string.IsNullOrWhiteSpace(GroupIDs))
                {
                    // Each comma-separated ID passes through ToGuid and the results are quoted for
                    // an IN list, so two IDs give And MasterID In ('<first>','<second>').
                    filter = string.Join("','", GroupIDs.Split(',').Select(groupID => LANRERIAConvert.ToGuid(groupID).ToString()));
                    filter = " And MasterID In ('" + filter + "')";
                }

                DataSet dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectAuthGroupForUserUpdate,
                    apiData.db_name, new object[] { OldUserID, filter }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
                }

                // An old user with no memberships is not treated as an error.
                if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                }

                foreach (DataRow dr in dsData.Tables[0].Rows)
                {
                    // Each matched membership row is updated by its own ID, and all updates go in
                    // one batch.
                    listqry.Add(new SetDataInfo(DatabaseType.GarmeroERP , FCADBQueries.LANRERIASetQuerySubType.UpdateUserInAuthGroupNew, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.GUID, dr["ID"], 0),
                        new QueryParamML(ParamTypeML.GUID, NewUserID, 0)
                    }));
                }

                RetObj = LANRERIAWebDataUtility.SetData(apiData, listqry);
            }
            catch (Exception excep)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, excep.Message);
            }

            return RetObj;
        }

        /// <summary>
        /// Saves one authority override: a from user, a to user and the period from FromPeriod to
        /// ToPeriod. The substitution lookup in CreateNextApprovalRequirement reads columns with
        /// the same names, UserFromID and UserToID.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_AuthorityOverride(APIExtendedData apiData, LANRERIAWebAuthorityOverrideInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            try
            {
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData,
                    new SetDataInfo(DatabaseType.GarmeroERP , FCADBQueries.LANRERIASetQuerySubType.SaveAuthorityOverride, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.GUID, info.ID, 0),
                    new QueryParamML(ParamTypeML.GUID, info.FromUser.id, 0),
                    new QueryParamML(ParamTypeML.GUID, info.ToUser.id, 0),
                    new QueryParamML(ParamTypeML.DAT, info.FromPeriod, 0),
                    new QueryParamML(ParamTypeML.DAT, info.ToPeriod, 0)
                })));
            }
            catch (Exception excep)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, excep.Message);
            }
        }

        /// <summary>
        /// Loads one override by ID, with user names from the company database. Returns null on an
        /// error, when no row is found, or when anything throws.
        /// </summary>
        internal static LANRERIAWebAuthorityOverrideInfo Display_AuthorityOverride(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            try
            {
                DataSet dsData = null;

                dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayAuthorityOverrideNew,
                    apiData.db_name, new object[] { LANRERIAWebServerConfiguration.GetCompanyDBName(), ID }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                {
                    return null;
                }

                DataRow dr = dsData.Tables[0].Rows[0];

                LANRERIAWebAuthorityOverrideInfo info = new LANRERIAWebAuthorityOverrideInfo();
                info.ID = LANRERIAConvert.ToString(dr["ID"]);
                info.FromUser.SetValue(LANRERIAConvert.ToString(dr["UserFromID"]), LANRERIAConvert.ToString(dr["UserFromName"]));
                info.ToUser.SetValue(LANRERIAConvert.ToString(dr["UserToID"]), LANRERIAConvert.ToString(dr["UserToName"]));
                info.FromPeriod = LANRERIAConvert.ToDateTimeString(dr["PeriodFrom"]);
                info.ToPeriod = LANRERIAConvert.ToDateTimeString(dr["PeriodTo"]);

                return info;
            }
            catch
            {
                return null;
            }
        }


        #endregion

        /// <summary>
        /// One outgoing notification for one recipient on one channel; email and SMS for the same
        /// user are separate instances. The fields default to empty strings, so links can be
        /// appended to Message without a null check.
        /// </summary>
        private class AuthorizationMessageDetail
        {
            internal string EmailID = string.Empty;
            internal string MobileNos = string.Empty;
            internal string Message = string.Empty;
            internal string SMSMessage = string.Empty;
            /// <summary>
            /// The level's alert option and approval channel are copied here so the send loop can
            /// choose email or SMS after the rows are saved.
            /// </summary>
            internal LANRERIAAuthorizationAlert alretOption = default(LANRERIAAuthorizationAlert);
            internal bool attachPrintFormat = false;
            internal LANRERIAApprovalThrough approvalThrough = default(LANRERIAApprovalThrough);
        }

    }
}
