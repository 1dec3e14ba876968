/*
 * Common save steps shared by voucher and master entry screens. SaveVoucher and SaveMaster add
 * their numbering updates to the caller's batch and commit it in one SetData call. Only if that
 * succeeds do they run the follow-up steps: document-based attributes, attachments, the new/edit
 * history log, authorization, and the email/SMS trigger. SaveNewEditDeleteLog, SaveAttachment and
 * SaveDocumentBasedAttribute each build and commit their own batch. They report through an out
 * string, which these callers never check, so the main save's result does not depend on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using System.Data.Odbc;
using LANRERIAIntAuthentication;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        /// <summary>
        /// Adds a row to the caller's batch that stores the voucher date against ID and VType. The
        /// row is added, not committed, so it is written only when the batch goes to SetData, in
        /// the same call as the rest of the voucher data.
        /// </summary>
        private static void SaveEtVDate(LANRERIAMenuMaster VType, string ID, string VDate, List<SetDataInfo> lstSetData)
        {
            // A missing or unparsable ID converts to Guid.Empty. In that case nothing is added and
            // the batch is left unchanged.
            if (LANRERIAConvert.ToGuid(ID) == Guid.Empty)
            {
                return;
            }
            // A VDate that converts to DBMinimumDate is treated as unset, and the current server
            // time is stored instead.
            if (LANRERIAConvert.ToDateTimeFromString(VDate) == LANRERIAConvert.DBMinimumDate)
            {
                VDate = LANRERIAConvert.ToDateTimeString(DateTime.Now);
            }
            lstSetData.Add(new SetDataInfo(DatabaseType.DatabaseName,
                                            LANRERIASetQuerySubType.SaveEtVDate,
                                            new QueryParamML(ParamTypeML.ID, ID),   //ID
                                            new QueryParamML(ParamTypeML.DateTime, VDate),
                                            new QueryParamML(ParamTypeML.Int32, (int)VType)
                                            )
            );
        }

        /// <param name="SendEmailSMS">If voucher need not be sent or deleted by background service pass this param as false</param>
        internal static LANRERIAServiceRetObject SaveVoucher(APIExtendedData apiData, LANRERIAWebTransactionCommonInfo CommonInfo, LANRERIAWebVoucherAuthorizationInfo VoucherAuthorizationInfo, List<SetDataInfo> lstSetData, bool SendEmailSMS = true)
        {
            string strErrInfo = string.Empty;
            // Fetches the numbering setup before anything is written, because
            // GetUpdateVoucherNumber needs it to build the number-update row. Any error text it
            // returns is overwritten by later calls without being read.
            LANRERIAWebDocumentNumberingSetupInfo info = LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, CommonInfo.VType, out strErrInfo);

            // Only a new voucher with a nonzero number moves the numbering series forward. An
            // edit, or a VNo with Num 0, adds no number-update row.
            if (CommonInfo != null &&
                CommonInfo.NewMode &&
                CommonInfo.VNo != null &&
                CommonInfo.VNo.Num != 0
                )
            {
                SetDataInfo dr = LANRERIAWebVoucherNumberingSystem.GetUpdateVoucherNumber(apiData, CommonInfo, info);
                // The number update goes into the same batch as the voucher rows, so it is
                // committed or rejected together with them in the single SetData call below.
                lstSetData.Add(dr);
            }
            // Appended last, after the caller's rows and any number update. lstSetData is the
            // caller's own list, so after this call it holds these extra rows too.
            SaveEtVDate(CommonInfo.VType, CommonInfo.ID, CommonInfo.VDate, lstSetData);
            // This is the only write whose result decides the return value. Every step after it
            // runs only when this batch succeeds.
            LANRERIAServiceRetObject retObj = LANRERIAWebDataUtility.SetData(apiData, lstSetData);
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                // On failure the SetData result is returned unchanged. No attribute, attachment,
                // log, authorization or email step runs.
                return retObj;
            }
            else
            {
                // A blank combined voucher number skips attribute creation. Otherwise the number
                // serves as both name and code of an attribute keyed by the voucher ID, for the
                // attribute types set up against this VType.
                if (!string.IsNullOrWhiteSpace(CommonInfo.VNo.CombineVoucherNumber))
                {
                    //Based on Attribute Types using Document Number fill {Attribute Type 01,  Document Number from Voucher},
                    Dictionary<LANRERIAMenuMaster, LANRERIAWebGenericUtility.ApplicableAttribute> dictAttributeTypes = LANRERIAWebGenericUtility.GetAttributeTypes(apiData, CommonInfo.VType, out strErrInfo);
                    // An empty dictionary means no attribute type is configured for this voucher
                    // type, so SaveDocumentBasedAttribute is not called.
                    if (dictAttributeTypes.Count > 0)
                    {
                        LANRERIAInputFor_SaveAsAttribute info1 = new LANRERIAInputFor_SaveAsAttribute();
                        info1.AttributeID = CommonInfo.ID;
                        info1.AttributeName = CommonInfo.VNo.CombineVoucherNumber;
                        info1.AttributeCode = CommonInfo.VNo.CombineVoucherNumber;
                        info1.MasterType = CommonInfo.VType;
                        info1.Prefix = CommonInfo.VNo.Prefix;
                        info1.VNo = CommonInfo.VNo.Num;
                        info1.Suffix = CommonInfo.VNo.Suffix;
                        // Prefix, VNo and Suffix are passed as well as the combined text.
                        // SaveDocumentBasedAttribute uses VNo to replace the server voucher-number
                        // placeholder, and stores the prefix and number on each attribute row.
                        SaveDocumentBasedAttribute(apiData, info1, out strErrInfo);
                    }
                }
                if (CommonInfo != null)
                {
                    // Attachment sync runs on every successful save, even when the attachment list
                    // is empty. In that case SaveAttachment still sends its delete query, with
                    // only the Guid.Empty entry in the kept-ID list.
                    SaveAttachment(apiData, CommonInfo.InputFor_SaveAttachment(), out strErrInfo);
                    //Add Trasaction log
                    SaveNewEditDeleteLog(apiData, CommonInfo.InputFor_NewEditDeleteLog(),
                                         CommonInfo.NewMode ? (int)LANRERIANewEditDeleteMode.New : (int)LANRERIANewEditDeleteMode.Edit,
                                         out strErrInfo);
                }

                // Authorization data is saved only after the voucher rows are committed, and
                // outside that batch.
                LANRERIAWebAuthorization.SaveAuthorizationOnVoucherSave(apiData, CommonInfo, VoucherAuthorizationInfo, out strErrInfo);
                // Callers pass false when the voucher must not be sent or deleted by the
                // background service. The event passed is VoucherAdd or VoucherEdit, chosen from
                // NewMode, with a PDF file type.
                if (SendEmailSMS)
                    LANRERIAWebEmailUtility.SendEmailSMSForVoucher(apiData, CommonInfo.VType, LANRERIAConvert.ToGuid(CommonInfo.ID), (CommonInfo.NewMode ? LANRERIAEmailSMSFireFrom.VoucherAdd : LANRERIAEmailSMSFireFrom.VoucherEdit), LANRERIAFileTypes.PDF, out strErrInfo);

                // Success is returned once the main batch has committed, whatever the follow-up
                // steps reported in strErrInfo.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Success);
            }
        }

        /// <summary>
        /// Master counterpart of SaveVoucher, with the same commit-then-follow-up flow. Masters
        /// differ in three ways: the number counter comes from the master numbering setup, the
        /// attribute name is the master's Name, and the email/SMS step always runs.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveMaster(APIExtendedData apiData, LANRERIAWebMasterCommonInfo CommonInfo, LANRERIAWebVoucherAuthorizationInfo MasterAuthorizationInfo, List<SetDataInfo> lstSetData)
        {
            string strErrInfo = string.Empty;
            // The master numbering setup supplies CodeAutoMannual, which decides below which
            // number value is written back to the series.
            LANRERIAWebMasterNumberingSetupInfo info = LANRERIAWebServiceStaticData.GetMasterNumberingSetup(apiData, CommonInfo.MasterType, out strErrInfo);

            // As for vouchers, only a new master with a nonzero code number adds a number-update
            // row to the batch.
            if (CommonInfo != null &&
                CommonInfo.NewMode &&
                CommonInfo.Code != null &&
                CommonInfo.Code.Num != 0
                )
            {
                // With DirectAuto, the value written is Code.DirectAlphaNumericNumber instead of
                // Code.Num. Both branches use the same query and pass the master type and the
                // prefix as the other two parameters.
                if (info.CodeAutoMannual == LANRERIACodeAutoMannual.DirectAuto)
                {
                    lstSetData.Add(new SetDataInfo(DatabaseType.DatabaseName,
                                                    LANRERIASetQuerySubType.UpdateMasterNumberNever,
                                                    new QueryParamML(ParamTypeML.Int32, CommonInfo.Code.DirectAlphaNumericNumber),
                                                    new QueryParamML(ParamTypeML.Int32, (int)CommonInfo.MasterType),
                                                    new QueryParamML(ParamTypeML.String, CommonInfo.Code.Prefix)));
                }
                else
                {
                    lstSetData.Add(new SetDataInfo(DatabaseType.DatabaseName,
                                                    LANRERIASetQuerySubType.UpdateMasterNumberNever,
                                                    new QueryParamML(ParamTypeML.Int32, CommonInfo.Code.Num),
                                                    new QueryParamML(ParamTypeML.Int32, (int)CommonInfo.MasterType),
                                                    new QueryParamML(ParamTypeML.String, CommonInfo.Code.Prefix)));
                }
            }
            // Caller rows and any number update are committed together. On failure the result is
            // returned, and nothing after it runs.
            LANRERIAServiceRetObject retObj = LANRERIAWebDataUtility.SetData(apiData, lstSetData);
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return retObj;
            }
            else
            {
                // Attribute creation is skipped for item model, item make-model, the three item
                // attribute masters and price lists. SaveDocumentBasedAttribute writes rows only
                // for those item model and item attribute types, so this keeps such a master from
                // adding itself again as an attribute.
                if (!string.IsNullOrWhiteSpace(CommonInfo.Code.CombineVoucherNumber) &&
                    CommonInfo.MasterType != LANRERIAMenuMaster.Master_ItemModel &&
                    CommonInfo.MasterType != LANRERIAMenuMaster.Master_ItemMakModel &&
                    CommonInfo.MasterType != LANRERIAMenuMaster.ItemAttribute01 &&
                    CommonInfo.MasterType != LANRERIAMenuMaster.ItemAttribute02 &&
                    CommonInfo.MasterType != LANRERIAMenuMaster.ItemAttribute03 &&
                    CommonInfo.MasterType != LANRERIAMenuMaster.PriceList
                    )
                {
                    //Based on Attribute Types using Document Number fill {Attribute Type 01,  Document Number from Voucher},
                    Dictionary<LANRERIAMenuMaster, LANRERIAWebGenericUtility.ApplicableAttribute> dictAttributeTypes = LANRERIAWebGenericUtility.GetAttributeTypes(apiData, CommonInfo.MasterType, out strErrInfo);
                    if (dictAttributeTypes.Count > 0)
                    {
                        LANRERIAInputFor_SaveAsAttribute info1 = new LANRERIAInputFor_SaveAsAttribute();
                        info1.AttributeID = CommonInfo.ID;
                        // A master's display Name becomes the attribute name, while the code comes
                        // from the combined code text. SaveVoucher uses the combined number for
                        // both.
                        info1.AttributeName = CommonInfo.Name;
                        info1.AttributeCode = CommonInfo.Code.CombineVoucherNumber;
                        info1.MasterType = CommonInfo.MasterType;
                        info1.Prefix = CommonInfo.Code.Prefix;
                        info1.VNo = CommonInfo.Code.Num;
                        info1.Suffix = CommonInfo.Code.Suffix;
                        SaveDocumentBasedAttribute(apiData, info1, out strErrInfo);
                    }
                }
                if (CommonInfo != null)
                {
                    // Attachments and the history log follow the same rules as in SaveVoucher,
                    // keyed by the master ID taken from CommonInfo.
                    SaveAttachment(apiData, CommonInfo.InputFor_SaveAttachment(), out strErrInfo);

                    //Add Trasaction log
                    SaveNewEditDeleteLog(apiData, CommonInfo.InputFor_NewEditDeleteLog(),
                                         CommonInfo.NewMode ? (int)LANRERIANewEditDeleteMode.New : (int)LANRERIANewEditDeleteMode.Edit,
                                         out strErrInfo);
                }

                // Saves the authorization data only after the master rows are committed. This step
                // has no flag and always runs.
                LANRERIAWebAuthorization.SaveAuthorizationOnMasterSave(apiData, CommonInfo, MasterAuthorizationInfo, out strErrInfo);
                // Unlike SaveVoucher there is no flag to suppress this, so every successful master
                // save fires the add or edit email/SMS event.
                LANRERIAWebEmailUtility.SendEmailSMSForVoucher(apiData, CommonInfo.MasterType, LANRERIAConvert.ToGuid(CommonInfo.ID), (CommonInfo.NewMode ? LANRERIAEmailSMSFireFrom.VoucherAdd : LANRERIAEmailSMSFireFrom.VoucherEdit), LANRERIAFileTypes.PDF, out strErrInfo);

                return new LANRERIAServiceRetObject(LANRERIAServiceError.Success);
            }
        }

        /// <summary>
        /// variable NewEditDeleteMode=0 for insert, 1 for Update, else Delete
        /// Config.SeperateDBForLog=1 then log save in Another DB
        /// </summary>
        /// <param name="apiData"></param>
        /// <param name="info"></param>
        /// <param name="NewEditDeleteMode"></param>
        /// <param name="strErrorInfo"></param>
        internal static void SaveNewEditDeleteLog(APIExtendedData apiData, LANRERIAInputFor_NewEditDeleteLog info, int NewEditDeleteMode, out string strErrorInfo)
        {
            // The "EditLig" messages trace how far the method got, which is useful because it
            // returns nothing and only the company setup lookup sets strErrorInfo.
            LANRERIAMessageLogger.LogMessage("EditLig", "Step 1", System.Diagnostics.EventLogEntryType.Information, false, "");
            strErrorInfo = string.Empty;
            // A company setup error stops the method with that text in strErrorInfo. It is the
            // only error that reaches the caller; later write failures are only logged.
            FCANCompanyDivisionSetup CompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
                return;
            LANRERIAMessageLogger.LogMessage("EditLig", "Step 2 CompanyDivisionSetup.General.ManageDocumentHistory "
                + CompanyDivisionSetup.General.ManageDocumentHistory.ToString()
                + " info.VType " + info.VType.ToString()
                + " info.VID " + info.VID
                + " NewEditDeleteMode: " + NewEditDeleteMode
                + " CompanyDivisionSetup.General.SeperateDBForLog " + CompanyDivisionSetup.General.SeperateDBForLog.ToString()
                , System.Diagnostics.EventLogEntryType.Information, false, "");
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Success);
            // History is written only when document history is enabled, the type is not None, and
            // VID is a valid GUID. Otherwise the method returns quietly with an empty
            // strErrorInfo.
            if (CompanyDivisionSetup.General.ManageDocumentHistory != LANRERIAManageDocumentHistory.No && info.VType != LANRERIAMenuMaster.None &&
                LANRERIAValidateData.IsValidGUID(info.VID))
            {
                List<SetDataInfo> lstSetData = new List<SetDataInfo>();

                // New and Edit use the edit-log query with a JSON snapshot of the document. Any
                // other mode value goes to the delete-log query, which has no snapshot parameter.
                if ((NewEditDeleteMode == (int)LANRERIANewEditDeleteMode.New) ||
                    (NewEditDeleteMode == (int)LANRERIANewEditDeleteMode.Edit))
                {
                    LANRERIAMessageLogger.LogMessage("EditLig", "Step 3", System.Diagnostics.EventLogEntryType.Information, false, "");
                    // With SeperateDBForLog set to Yes, the first write goes to the UserDefined
                    // database, otherwise to the main database. The session id is passed in the
                    // user slot.
                    lstSetData.Add(new SetDataInfo((CompanyDivisionSetup.General.SeperateDBForLog == LANRERIAYesNo.Yes ? DatabaseType.UserDefined : DatabaseType.DatabaseName),
                                                    LANRERIASetQuerySubType.SaveEditLogWeb,
                                                    new QueryParamML(ParamTypeML.ID, info.VID),
                                                    new QueryParamML(ParamTypeML.Int32, (int)info.VType),
                                                    new QueryParamML(ParamTypeML.ID, apiData.session_id), // user_id),
                                                    new QueryParamML(ParamTypeML.Null, "NULL"),   // user_program_id),
                                                    new QueryParamML(ParamTypeML.Int32, 0),    //record Number
                                                    new QueryParamML(ParamTypeML.String, ""),   //record Name
                                                    new QueryParamML(ParamTypeML.String, info.CombineVoucherNumber),
                                                    new QueryParamML(ParamTypeML.VDate, info.VDate),
                                                    new QueryParamML(ParamTypeML.ID, info.BranchID),
                                                    new QueryParamML(ParamTypeML.ID, info.DivisionID),
                                                    new QueryParamML(ParamTypeML.Int32, NewEditDeleteMode),  //new voucher or edit
                                                    new QueryParamML(ParamTypeML.String, LANRERIAConvert.ToString(info.DisplayJSON).Replace("'", "''"))
                        )
                   );
                    retObj = LANRERIAWebDataUtility.SetData(apiData, lstSetData);
                    // A failed first write is only logged as Step 4. The method continues, and
                    // strErrorInfo stays empty.
                    if (retObj.ReturnCode != LANRERIAServiceError.Success)
                        LANRERIAMessageLogger.LogMessage("EditLig", "Step 4 " + retObj.Message, System.Diagnostics.EventLogEntryType.Information, false, "");
                    // With a separate log database, the same row is also written to the main
                    // database. This runs whether or not the first write succeeded.
                    if (CompanyDivisionSetup.General.SeperateDBForLog == LANRERIAYesNo.Yes)
                    {
                        // Reuses the row already built, switching only the target database. Index
                        // 11 is the twelfth parameter, the escaped DisplayJSON, so the
                        // main-database copy keeps every field except the snapshot, which is
                        // blanked.
                        lstSetData[0].dbType = DatabaseType.DatabaseName;
                        lstSetData[0].objParameters[11].m_ParamValue = string.Empty;
                        LANRERIAWebDataUtility.SetData(apiData, lstSetData);
                    }
                }
                else
                {
                    // The delete log always goes to the main database, even when SeperateDBForLog
                    // is Yes. Its parameter list matches the edit log up to the mode and has no
                    // JSON snapshot.
                    lstSetData.Add(new SetDataInfo(DatabaseType.DatabaseName,
                                                    LANRERIASetQuerySubType.SaveDeleteLogWeb,
                                                    new QueryParamML(ParamTypeML.ID, info.VID),
                                                    new QueryParamML(ParamTypeML.Int32, (int)info.VType),
                                                    new QueryParamML(ParamTypeML.ID, apiData.session_id), // user_id),
                                                    new QueryParamML(ParamTypeML.ID, "NULL"),   // user_program_id),
                                                    new QueryParamML(ParamTypeML.Int32, 0),    //record Number
                                                    new QueryParamML(ParamTypeML.String, ""),   //record Name
                                                    new QueryParamML(ParamTypeML.String, info.CombineVoucherNumber),
                                                    new QueryParamML(ParamTypeML.VDate, info.VDate),
                                                    new QueryParamML(ParamTypeML.ID, info.BranchID),
                                                    new QueryParamML(ParamTypeML.ID, info.DivisionID),
                                                    new QueryParamML(ParamTypeML.Int32, NewEditDeleteMode)
                        )
                   );
                    retObj = LANRERIAWebDataUtility.SetData(apiData, lstSetData);
                }
            }
        }

        /// <summary>
        /// Brings stored attachments for info.VID in line with AttachmentDetail. Items with a valid
        /// ID count as existing ones to keep; items without one are inserted as new files. The
        /// deletion and all inserts go in one batch, deletion first.
        /// </summary>
        internal static void SaveAttachment(APIExtendedData apiData, LANRERIAInputFor_SaveAttachment info, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // The list starts with Guid.Empty in quotes, so the IN-clause text is never empty even
            // when nothing is kept. With one kept item whose ID is a, IDs becomes the Guid.Empty
            // entry followed by ,'a'.
            string IDs = "'" + Guid.Empty.ToString() + "'";
            if ((info.AttachmentDetail != null) && (info.AttachmentDetail.Count > 0))
            {
                foreach (LANRERIAWebAttachmentInfo item in info.AttachmentDetail)
                {
                    if (LANRERIAValidateData.IsValidGUID(item.ID))
                    {
                        IDs = IDs + ",'" + item.ID + "'";
                    }
                }
            }
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            // The delete row is added ahead of every insert. Inserts are new rows and their IDs
            // are not in the kept list, so within this batch the delete and the inserts do not
            // clash.
            lstSetData.Add(new SetDataInfo(DatabaseType.DatabaseName,
                                            LANRERIASetQuerySubType.DeleteAttachmentForIDs,
                                            new QueryParamML(ParamTypeML.ID, info.VID),
                                            new QueryParamML(ParamTypeML.InClause, IDs)
                                            )
            );
            if ((info.AttachmentDetail != null) && (info.AttachmentDetail.Count > 0))
            {
                foreach (LANRERIAWebAttachmentInfo item in info.AttachmentDetail)
                {
                    // A missing or invalid ID marks the item as a new upload. Valid IDs were
                    // handled only by the kept-ID list above, and their stored data is not
                    // rewritten.
                    if (LANRERIAValidateData.IsValidGUID(item.ID) == false)
                    {
                        // Defaults and cleanup run on the item itself before its fields are read,
                        // so the caller's list object is changed too.
                        item.SetDefaultValuesAndCleanData();

                        lstSetData.Add(new SetDataInfo(DatabaseType.DatabaseName,
                                            LANRERIASetQuerySubType.SaveAddFileAttachment,
                                            new QueryParamML(ParamTypeML.ID, Guid.NewGuid()),
                                            new QueryParamML(ParamTypeML.Int32, (int)info.VType),
                                            new QueryParamML(ParamTypeML.ID, LANRERIAConvert.ToGuid(info.VID)),
                                            new QueryParamML(ParamTypeML.String, item.Description),  //Discription p_AName
                                            new QueryParamML(ParamTypeML.String, item.FileName),  //FileName
                                            new QueryParamML(ParamTypeML.String, info.CombineVoucherNumber),
                                            new QueryParamML(ParamTypeML.VDate, info.VDate),
                                            new QueryParamML(ParamTypeML.ID, apiData.user_id),
                                            new QueryParamML(ParamTypeML.ID, item.DetailID),
                                            new QueryParamML(ParamTypeML.String, String.Empty),  //AttachmentPath
                                            new QueryParamML(ParamTypeML.ID, item.DocumentCategory.id),
                                            new QueryParamML(ParamTypeML.Binary, item.Attachment), //Electronic Image
                                            new QueryParamML(ParamTypeML.Binary, LANRERIAConvert.ToImageThumbnailArray(item.Attachment)) // Thumnail Image
                                            )
                        );
                    }
                }
            }
            // Inserts and the delete are committed together. The result is passed through
            // ReturnWithQuery and is not used further, and strErrorInfo stays empty whatever
            // happens.
            LANRERIAServiceRetObject retObj = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstSetData));
        }
        /// <summary>
        /// Add or Update Attribute, the following steps are performed,
        /// 1) Add or Update Attrbute
        /// 2) Add or Update Attrbute as Master
        /// 3) Add or Update Item Custom Master  : Masters like ItemAttribute01, ItemAttribute02, etc use common item master table that is why need to inset into Item Custom Masters
        /// </summary>
        /// <param name="apiData"></param>
        /// <param name="info"></param>
        /// <param name="strErrorInfo"></param>
        internal static void SaveDocumentBasedAttribute(APIExtendedData apiData, LANRERIAInputFor_SaveAsAttribute info, out string strErrorInfo)
        {
            strErrorInfo = "";
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();

            // No attribute is written without a valid ID and a non-blank name. This covers
            // vouchers or masters that were never given a key, and blank names.
            if (LANRERIAValidateData.IsValidGUID(info.AttributeID) == false ||
                string.IsNullOrWhiteSpace(info.AttributeName))
                return;

            Dictionary<LANRERIAMenuMaster, LANRERIAWebGenericUtility.ApplicableAttribute> Attributes = null;
            // Ledgers try attribute types in a fixed order: ledger group, then ledger attributes
            // 01, 02 and 03. The first type with any configured attribute wins, and later ones are
            // not queried.
            if (info.MasterType == LANRERIAMenuMaster.Master_Ledger)
            {
                Attributes = LANRERIAWebGenericUtility.GetAttributeTypes(apiData, LANRERIAMenuMaster.Master_LedgerGroup, out strErrorInfo);
                if (Attributes.Count == 0)
                {
                    Attributes = LANRERIAWebGenericUtility.GetAttributeTypes(apiData, LANRERIAMenuMaster.LedgerAttribute01, out strErrorInfo);
                }
                if (Attributes.Count == 0)
                {
                    Attributes = LANRERIAWebGenericUtility.GetAttributeTypes(apiData, LANRERIAMenuMaster.LedgerAttribute02, out strErrorInfo);
                }
                if (Attributes.Count == 0)
                {
                    Attributes = LANRERIAWebGenericUtility.GetAttributeTypes(apiData, LANRERIAMenuMaster.LedgerAttribute03, out strErrorInfo);
                }
            }
            else
            {
                Attributes = LANRERIAWebGenericUtility.GetAttributeTypes(apiData, info.MasterType, out strErrorInfo);
            }

            // A null or empty result, including a lookup that failed and set strErrorInfo, ends
            // the method with nothing written.
            if (Attributes == null || Attributes.Count <= 0)
            {
                return;
            }

            // The server-side voucher number placeholder is replaced with the actual number. For
            // example, with VNo 42 the text "INV/LANRERIA_QUERY_SERVER_VOUCHER_NUMBER" becomes
            // "INV/42".
            info.AttributeName = info.AttributeName.Replace("LANRERIA_QUERY_SERVER_VOUCHER_NUMBER", LANRERIAConvert.ToString(info.VNo));
            // The code gets the same placeholder replacement as the name before it is shortened to
            // 20 characters, so the limit applies to the final text.
            info.AttributeCode = info.AttributeCode.Replace("LANRERIA_QUERY_SERVER_VOUCHER_NUMBER", LANRERIAConvert.ToString(info.VNo));
            // Only the code is limited to 20 characters; the name keeps its full length. A
            // DutyDrawBack value copied in later inside the loop is not shortened.
            info.AttributeCode = LANRERIAConvert.LeftString(info.AttributeCode, 20);
            string prefix = string.Empty;
            string vnum = string.Empty;

            prefix = info.Prefix;
            vnum = LANRERIAConvert.ToString(info.VNo);

            // Every configured attribute type is visited, and each matching one adds its own row
            // keyed by the same AttributeID.
            foreach (LANRERIAMenuMaster Master in Attributes.Keys)
            {
                // For a sales/purchase-detail attribute with a non-blank DutyDrawBack, name and
                // code are replaced by it. The change is made on info itself, so it also applies
                // to every key visited after this one.
                if (((int)Attributes[Master].GetDocumentType() == (int)LANRERIADocumentBased.SalesPurchaseDetail) &&
                    string.IsNullOrWhiteSpace(info.DutyDrawBack) == false
                    )
                {
                    info.AttributeName = info.DutyDrawBack;
                    info.AttributeCode = info.DutyDrawBack;
                }

                // Only item model and item attribute masters produce a row. Any other key in the
                // dictionary adds nothing, and if no key matches, no write is made.
                switch (Master)
                {
                    case LANRERIAMenuMaster.Master_ItemModel:
                    case LANRERIAMenuMaster.Master_ItemMakModel:
                        // Item model masters use the ledger-attribute query, with the code just
                        // after the group ID and a null as the last ID.
                        lstSetData.Add(new SetDataInfo(DatabaseType.DatabaseName,
                                                        LANRERIASetQuerySubType.SaveMstLedgerAttribute,
                                                        new QueryParamML(ParamTypeML.ID, info.AttributeID),
                                                        new QueryParamML(ParamTypeML.String, info.AttributeName),
                                                        new QueryParamML(ParamTypeML.Int32, Attributes[Master].GetSequence()),
                                                        new QueryParamML(ParamTypeML.Int32, (int)Master),
                                                        new QueryParamML(ParamTypeML.ID, Attributes[Master].GetGroupID()),
                                                        new QueryParamML(ParamTypeML.String, info.AttributeCode),
                                                        new QueryParamML(ParamTypeML.String, info.AttributeName),
                                                        new QueryParamML(ParamTypeML.Int32, info.Inactive),
                                                        new QueryParamML(ParamTypeML.String, prefix),
                                                        new QueryParamML(ParamTypeML.Int32, vnum),
                                                        new QueryParamML(ParamTypeML.Int32, (int)info.MasterType),
                                                        new QueryParamML(ParamTypeML.ID, null)
                                                        )
                        );
                        break;

                    case LANRERIAMenuMaster.ItemAttribute01:
                    case LANRERIAMenuMaster.ItemAttribute02:
                    case LANRERIAMenuMaster.ItemAttribute03:
                        // Item attribute masters use the item attribute master query, which has an
                        // extra null ID after the group ID compared with the item model row.
                        lstSetData.Add(new SetDataInfo(DatabaseType.DatabaseName,
                                                        LANRERIASetQuerySubType.SaveItemAttibuteMaster,
                                                        new QueryParamML(ParamTypeML.ID, info.AttributeID),
                                                        new QueryParamML(ParamTypeML.String, info.AttributeName),
                                                        new QueryParamML(ParamTypeML.Int32, Attributes[Master].GetSequence()),
                                                        new QueryParamML(ParamTypeML.Int32, (int)Master),
                                                        new QueryParamML(ParamTypeML.ID, Attributes[Master].GetGroupID()),
                                                        new QueryParamML(ParamTypeML.ID, null),
                                                        new QueryParamML(ParamTypeML.String, info.AttributeCode),
                                                        new QueryParamML(ParamTypeML.String, info.AttributeName),
                                                        new QueryParamML(ParamTypeML.Int32, info.Inactive),
                                                        new QueryParamML(ParamTypeML.String, prefix),
                                                        new QueryParamML(ParamTypeML.Int32, vnum),
                                                        new QueryParamML(ParamTypeML.Int32, (int)info.MasterType),
                                                        new QueryParamML(ParamTypeML.ID, null)
                                                        )
                        );
                        break;
                }
            }
            // The batch is sent only when at least one row was built. Its result is not used, and
            // strErrorInfo keeps whatever the last GetAttributeTypes call set.
            if (lstSetData.Count > 0)
            {
                LANRERIAServiceRetObject retObj = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstSetData));
            }
        }
    }
}
