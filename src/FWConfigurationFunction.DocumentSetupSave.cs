/*
 * Saves a document type's setup by turning one UI setup object into a list of database commands
 * and sending the whole list in a single SetData call. Document-wide properties become a few
 * SaveDocumentSetup rows, and each user gets one packed string of permissions. Dashboard alerts,
 * attribute rows and report launcher rows are each handled by queueing a delete first and then one
 * insert per row to keep. The cached document setup for the type is cleared only after the save
 * reports success. Any exception is returned as an Error result and is not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static LANRERIAIntUtility.FCANDocumentSetupUserRow;
using static LANRERIAIntUtility.FCANDocumentSetupReportLauncherRow;


namespace SyreZa
{
    static partial class FWConfigurationFunction
    {
        /// <summary>
        /// Returns Success only if every queued command succeeds through SetData. DocumentType is
        /// the key for every command, sent as the numeric code that GetHashCode gives for the enum.
        /// The caller's DocumentSetup rows are read, and one of them may also be changed.
        /// </summary>
        internal static LANRERIAIntUtility.LANRERIAServiceRetObject Save_DocumentSetup(LANRERIAIntUtility.LANRERIAMenuMaster DocumentType, LANRERIAIntUtility.FCANDocumentSetupForUI DocumentSetup)
        {
            // Only the top-level object is checked here and gets the ExceptionMessage code. A null
            // list inside it, such as ListUserSetup, makes foreach throw a NullReferenceException,
            // which the catch below turns into an Error result.
            if (DocumentSetup == null)
            {
                return new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.ExceptionMessage, "InvalidInput: DocumentSetup");
            }
            // Starts as Error and is passed into GetExtendedData. If that call gives back null,
            // this same object is returned to the caller, carrying whatever GetExtendedData put in
            // it.
            LANRERIAIntUtility.LANRERIAServiceRetObject Ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            try
            {
                // The division_id taken from API is sent with almost every command, which scopes
                // the saved setup to the current division.
                APIExtendedData API = APIExtendedData.GetExtendedData(Ret);
                if (API == null)
                {
                    return Ret;
                }
                // Each command is only queued here and nothing runs until SetData. A failure
                // partway through the building therefore sends nothing at all.
                List<SetDataInfo> QueryList = new List<SetDataInfo>();
                // Collects the document-level properties as "code,value|" pairs. The same variable
                // is later reused for each user's string, but only after the document-level
                // command has already been queued with its value.
                string StrQuerySetupArguments = string.Empty;
                // Stays 0 when no DocumentCategory row exists. If there are several such rows, the
                // last one wins.
                LANRERIAIntUtility.LANRERIAMenuMaster DocumentCategory = 0;
                // A first pass is needed because the category decides how LinkageOption rows are
                // handled in the second pass, and those rows may come before the category row in
                // the list.
                foreach (LANRERIAIntUtility.LANRERIANewDocumentPropertyDisplay SetUp in DocumentSetup.ListDocumentSetup)
                {
                    if (SetUp.PropertyType == LANRERIAIntUtility.LANRERIADocumentSetupType.DocumentCategory)
                    {
                        DocumentCategory = (LANRERIAIntUtility.LANRERIAMenuMaster)LANRERIAIntUtility.LANRERIAConvert.ToInt32(SetUp.Value);
                    }
                }
                foreach (LANRERIAIntUtility.LANRERIANewDocumentPropertyDisplay DocumentSetUp in DocumentSetup.ListDocumentSetup)
                {
                    // For the GoodsDespatched category, any submitted linkage choice is replaced
                    // with the code of Head. The change is written into the caller's row object,
                    // so the caller sees the new Value too.
                    if (DocumentSetUp.PropertyType == LANRERIAIntUtility.LANRERIADocumentSetupType.LinkageOption && DocumentCategory == LANRERIAIntUtility.LANRERIAMenuMaster.GoodsDespatched)
                    {
                        DocumentSetUp.Value = LANRERIAIntUtility.LANRERIALinkageOptionType.Head.GetHashCode().ToString();
                    }

                    // General and DataTransfer rows each become their own command, with control
                    // types Configuration and ConfigurationMM. All other property types are folded
                    // into the single Document-level string.
                    switch (DocumentSetUp.PropertyType)
                    {
                        case LANRERIAIntUtility.LANRERIADocumentSetupType.General:
                            QueryList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.LANRERIADocumentSetup_CORE,
                                                          FCADBQueries.LANRERIASetQuerySubType.SaveDocumentSetup,
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentType.GetHashCode()),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, System.Guid.Empty),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, DocumentSetUp.Value),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, LANRERIAIntUtility.LANRERIADocumentControlType.Configuration.GetHashCode()),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, API.division_id)));
                            break;
                        case LANRERIAIntUtility.LANRERIADocumentSetupType.DataTransfer:
                            QueryList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.LANRERIADocumentSetup_CORE,
                                                          FCADBQueries.LANRERIASetQuerySubType.SaveDocumentSetup,
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentType.GetHashCode()),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, System.Guid.Empty),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, DocumentSetUp.Value),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, LANRERIAIntUtility.LANRERIADocumentControlType.ConfigurationMM.GetHashCode()),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, API.division_id)));
                            break;
                        // These five types may hold values containing commas. Commas would break
                        // the "code,value" pair format, so each comma is turned into a semicolon.
                        // For example, type code 3 with Value "a,b" adds "3,a;b|".
                        case LANRERIAIntUtility.LANRERIADocumentSetupType.DocumentCategory:
                        case LANRERIAIntUtility.LANRERIADocumentSetupType.TransportMode:
                        case LANRERIAIntUtility.LANRERIADocumentSetupType.FreightCharges:
                        case LANRERIAIntUtility.LANRERIADocumentSetupType.MeansofConveyance:
                        case LANRERIAIntUtility.LANRERIADocumentSetupType.CessRate:
                            StrQuerySetupArguments +=
                               DocumentSetUp.PropertyType.GetHashCode() + "," + DocumentSetUp.Value.Replace(",", ";") + "|";
                            break;
                        // All other types, LinkageOption among them, are added without changing
                        // commas. Value "x" for code 9 adds "9,x|".
                        default:
                            StrQuerySetupArguments +=
                               DocumentSetUp.PropertyType.GetHashCode() + "," + DocumentSetUp.Value + "|"; break;
                    }
                }
                // Sends the combined string with control type Document and a user id of
                // Guid.Empty. The trailing "|" is kept here; only the per-user strings below have
                // it removed.
                QueryList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.LANRERIADocumentSetup_CORE,
                                              FCADBQueries.LANRERIASetQuerySubType.SaveDocumentSetup,
                                              new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentType.GetHashCode()),
                                              new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, System.Guid.Empty),
                                              new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, StrQuerySetupArguments),
                                              new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, LANRERIAIntUtility.LANRERIADocumentControlType.Document.GetHashCode()),
                                              new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, API.division_id)));

                // Deletes all existing dashboard alert rows for this division and document type.
                // It is queued ahead of the per-user inserts, so the alert set is fully replaced
                // by what the loop below adds.
                QueryList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.LANRERIADocumentSetup_CORE,
                                              FCADBQueries.LANRERIASetQuerySubType.DeleteDashboardAlertConfig,
                                              new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, API.division_id),
                                              new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentType.GetHashCode())));

                // Each user row produces zero to two alert commands plus one user-setup command.
                // An empty list queues none, so after the delete above no alerts remain.
                foreach (LANRERIAIntUtility.FCANDocumentSetupUserRow NewDocUserSetUp in DocumentSetup.ListUserSetup)
                {
                    // The last integer tells the alert kind apart: 0 is for new documents and 1 is
                    // for edits. A user with both flags set gets two rows.
                    if (NewDocUserSetUp.DashboardAlertForNew == LANRERIAIntUtility.LANRERIAYesNo.Yes)
                    {
                        QueryList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.LANRERIADocumentSetup_CORE,
                                                      FCADBQueries.LANRERIASetQuerySubType.SaveDashboardAlertConfig,
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, API.division_id),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentType.GetHashCode()),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, NewDocUserSetUp.User.id),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, 0)));
                    }

                    if (NewDocUserSetUp.DashboardAlertForEdit == LANRERIAIntUtility.LANRERIAYesNo.Yes)
                    {
                        QueryList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.LANRERIADocumentSetup_CORE,
                                                      FCADBQueries.LANRERIASetQuerySubType.SaveDashboardAlertConfig,
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, API.division_id),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentType.GetHashCode()),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, NewDocUserSetUp.User.id),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, 1)));
                    }

                    // Builds one "type^code;name|" segment per user-wise setting, twenty in all.
                    // For example, if the setting's type code were 40 and AllowExtraItem had code
                    // 1 with name "Yes", this adds "40^1;Yes|".
                    StringBuilder QuerySetupArguments = new StringBuilder(string.Empty);
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowAdditionalItem.GetHashCode() + "^" + NewDocUserSetUp.AllowExtraItem.GetHashCode() + @";"
                                               + NewDocUserSetUp.AllowExtraItem.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowedExtraQty.GetHashCode() + "^" + NewDocUserSetUp.ExtraQtyOption.GetHashCode() + @";"
                                               + NewDocUserSetUp.ExtraQtyOption.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowToChangeItemAttribute.GetHashCode() + "^" + NewDocUserSetUp.AllowToChangeItemAttribute.GetHashCode() + @";"
                                               + NewDocUserSetUp.AllowToChangeItemAttribute.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowToChangePostingGL.GetHashCode() + "^" + NewDocUserSetUp.AllowToChangePostingGL.GetHashCode() + @";"
                                               + NewDocUserSetUp.AllowToChangePostingGL.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowToChangeTax.GetHashCode() + "^" + NewDocUserSetUp.AllowToChangeTax.GetHashCode() + @";"
                                               + NewDocUserSetUp.AllowToChangeTax.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowToChangeRate.GetHashCode() + "^" + NewDocUserSetUp.AllowToChangeRate.GetHashCode() + @";"
                                               + NewDocUserSetUp.AllowToChangeRate.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowToChangeBillCharges.GetHashCode() + "^" + NewDocUserSetUp.AllowToChangeBillCharges.GetHashCode() + @";"
                                               + NewDocUserSetUp.AllowToChangeBillCharges.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowToChangeItemCharges.GetHashCode() + "^" + NewDocUserSetUp.AllowToChangeItemCharges.GetHashCode() + @";"
                                               + NewDocUserSetUp.AllowToChangeItemCharges.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowToChangeAttributeTotalQty.GetHashCode() + "^" + NewDocUserSetUp.AllowToChangeAttributeTotalQty.GetHashCode() + @";"
                                               + NewDocUserSetUp.AllowToChangeAttributeTotalQty.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowToChangeUIControlValidation.GetHashCode() + "^" + NewDocUserSetUp.AllowToChangeUIControlValidation.GetHashCode() + @";"
                                               + NewDocUserSetUp.AllowToChangeUIControlValidation.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowDataTransfer.GetHashCode() + "^" + NewDocUserSetUp.AllowDataTransfer.GetHashCode() + @";"
                                               + NewDocUserSetUp.AllowDataTransfer.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowNarrationConfiguration.GetHashCode() + "^" + NewDocUserSetUp.AllowNarrationConfiguration.GetHashCode() + @";"
                                               + NewDocUserSetUp.AllowNarrationConfiguration.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowFinancialReposting.GetHashCode() + "^" + NewDocUserSetUp.AllowFinancialReposting.GetHashCode() + @";"
                                               + NewDocUserSetUp.AllowFinancialReposting.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_AllowZeroItemRate.GetHashCode() + "^" + NewDocUserSetUp.AllowZeroItemRate.GetHashCode() + @";"
                                               + NewDocUserSetUp.AllowZeroItemRate.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_RateDeviationAllowed.GetHashCode() + "^" + NewDocUserSetUp.RateDeviationAllowed.GetHashCode() + @";"
                                               + NewDocUserSetUp.RateDeviationAllowed.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_DashboardAlertForNew.GetHashCode() + "^" + NewDocUserSetUp.DashboardAlertForNew.GetHashCode() + @";"
                                               + NewDocUserSetUp.DashboardAlertForNew.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_DashboardAlertForEdit.GetHashCode() + "^" + NewDocUserSetUp.DashboardAlertForEdit.GetHashCode() + @";"
                                               + NewDocUserSetUp.DashboardAlertForEdit.ToString() + "|");
                    // This setting and the two variance settings below append their raw values on
                    // both sides of the ";" rather than a code and a name. An ExtraQtyAllowed of 5
                    // gives "type^5;5|".
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_UserExtraQty.GetHashCode() + "^" + NewDocUserSetUp.ExtraQtyAllowed + @";"
                                               + NewDocUserSetUp.ExtraQtyAllowed + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_UserRMCAdditionalItem.GetHashCode() + "^" + NewDocUserSetUp.RMConsumptionAdditionalItem.GetHashCode() + @";"
                                                + NewDocUserSetUp.RMConsumptionAdditionalItem.ToString() + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_UserRMCPositiveVariance.GetHashCode() + "^" + NewDocUserSetUp.RMConsumptionQtyPositiveVariance + @";"
                                               + NewDocUserSetUp.RMConsumptionQtyPositiveVariance + "|");
                    QuerySetupArguments.Append(LANRERIAIntUtility.LANRERIADocumentSetupType.UserWise_UserRMCNegtiveVariance.GetHashCode() + "^" + NewDocUserSetUp.RMConsumptionQtyNegativeVariance + @";"
                                               + NewDocUserSetUp.RMConsumptionQtyNegativeVariance + "|");

                    // The builder is new for each user, so one user's segments never carry over
                    // into the next user's string.
                    StrQuerySetupArguments = QuerySetupArguments.ToString();
                    // After twenty appends the string is never blank, so the trailing "|" is
                    // always removed here. "a|b|" becomes "a|b".
                    if (!string.IsNullOrWhiteSpace(StrQuerySetupArguments))
                    {
                        StrQuerySetupArguments = StrQuerySetupArguments.Remove(StrQuerySetupArguments.Length - 1);
                    }

                    // The user id is sent in the slot that holds Guid.Empty for document-level
                    // rows, as a String parameter. Control type User marks this as a per-user row.
                    QueryList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.LANRERIADocumentSetup_CORE,
                                                  FCADBQueries.LANRERIASetQuerySubType.SaveDocumentSetup,
                                                  new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentType.GetHashCode()),
                                                  new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, NewDocUserSetUp.User.id),
                                                  new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, StrQuerySetupArguments),
                                                  new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, LANRERIAIntUtility.LANRERIADocumentControlType.User.GetHashCode()),
                                                  new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, API.division_id)));
                }

                // Deletes all attribute configuration rows for this document type and division
                // before re-inserting. Rows not sent again are therefore dropped.
                QueryList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.LANRERIADocumentSetup_CORE,
                                              FCADBQueries.LANRERIASetQuerySubType.DeleteGLConAttributeConfig,
                                              new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentType.GetHashCode()),
                                              new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, API.division_id)));

                foreach (LANRERIAIntUtility.FCANDocumentSetupAttributeConfigRow NewDocUDFSetUp in DocumentSetup.ListDocumentUDFSetup)
                {
                    // Rows whose Description fails IsValidString are skipped. Since the delete
                    // above has already been queued, skipping a row removes it from the setup.
                    if (LANRERIAIntUtility.LANRERIAValidateData.IsValidString(NewDocUDFSetUp.Description))
                    {
                        // Each saved row gets a new Guid, so ids do not stay the same across
                        // saves. Only Index, Description, FieldType, Applicable, AllowBlank,
                        // DocumentType and the division come from input; the other parameters are
                        // fixed zeros, empty strings or null.
                        QueryList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.LANRERIADocumentSetup_CORE,
                                                      FCADBQueries.LANRERIASetQuerySubType.SaveConAttributeConfig,
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, System.Guid.NewGuid()),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentType.GetHashCode()),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, null),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, NewDocUDFSetUp.Index),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, NewDocUDFSetUp.Description),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, 0),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, ""),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, 0),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, 0),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, ""),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, NewDocUDFSetUp.FieldType.GetHashCode()),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, 0),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Boolean, NewDocUDFSetUp.Applicable),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Boolean, NewDocUDFSetUp.AllowBlank),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, 0),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, API.division_id),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, 0),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, 0),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, 0),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, 0),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, 0)));
                    }
                }

                // Runs against FCAGLFetch_CORE instead of the document setup database. The delete
                // is keyed by document type only, with no division parameter, so it clears the
                // launcher rows for that type in every division.
                QueryList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.FCAGLFetch_CORE,
                                              FCADBQueries.LANRERIASetQuerySubType.DeleteReportLauncherConfiguration,
                                              new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentType.GetHashCode())));

                // Each launcher becomes one row when it has no target controls, or one row per
                // control. A launcher with three controls gives three rows that share Name, report
                // and view but each have their own Guid.
                foreach (LANRERIAIntUtility.FCANDocumentSetupReportLauncherRow DocumentReportLauncher in DocumentSetup.ListReportLauncherSetup)
                {
                    // A null list and an empty list are handled the same way. The single row saved
                    // has an empty control name and the Information value type, given both as text
                    // and as a number.
                    if (DocumentReportLauncher.TargetControls == null || DocumentReportLauncher.TargetControls.Count <= 0)
                    {
                        QueryList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.FCAGLFetch_CORE,
                                                      FCADBQueries.LANRERIASetQuerySubType.SaveReportLauncherConfiguration,
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, System.Guid.NewGuid()),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, DocumentReportLauncher.Name),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentReportLauncher.TargetObject.GetHashCode()),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, DocumentReportLauncher.TargetReport.id),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, DocumentReportLauncher.TargetView.id),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, string.Empty),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, LANRERIAIntUtility.LANRERIAReportLauncherValueType.Information.ToString()),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentType.GetHashCode()),
                                                      new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, LANRERIAIntUtility.LANRERIAReportLauncherValueType.Information.GetHashCode())));

                    }
                    else
                    {
                        // The value type of each control is stored twice, once as its enum name
                        // and once as its numeric code.
                        foreach (var TargetControlInfo in DocumentReportLauncher.TargetControls)
                        {
                            QueryList.Add(new SetDataInfo(LANRERIAIntUtility.DatabaseType.FCAGLFetch_CORE,
                                                          FCADBQueries.LANRERIASetQuerySubType.SaveReportLauncherConfiguration,
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, System.Guid.NewGuid()),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, DocumentReportLauncher.Name),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentReportLauncher.TargetObject.GetHashCode()),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, DocumentReportLauncher.TargetReport.id),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.Guid, DocumentReportLauncher.TargetView.id),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, TargetControlInfo.Name),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.String, TargetControlInfo.ValueType.ToString()),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, DocumentType.GetHashCode()),
                                                          new QueryParamML(LANRERIAIntUtility.ParamTypeML.Integer, TargetControlInfo.ValueType.GetHashCode())));
                        }
                    }
                }
                // Sends every queued command in the order it was built, in one call, and wraps the
                // result through ReturnWithQuery. TargetReport, TargetView and User are
                // dereferenced earlier, while the commands are being built, so a null among them
                // throws before this call.
                Ret = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(API, QueryList));
                // On failure the cached setup is left as it is and the failing result is returned
                // to the caller unchanged.
                if (Ret.ReturnCode != LANRERIAIntUtility.LANRERIAServiceError.Success)
                {
                    return Ret;
                }
                // Clearing the cache only after a successful save makes later reads load the newly
                // stored setup. If this call throws, the catch still reports Error even though the
                // data has already been saved.
                LANRERIAWebServiceStaticData.ClearDocumentSetup(API, DocumentType);
            }
            catch (System.Exception ex)
            {
                // The message joins a fixed prefix and the exception text across a newline.
                return new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "API: Save_DocumentSetup " +  Environment.NewLine + ex.Message.ToString());
            }
            // Reached only after a successful save and cache clear. It returns Success with an
            // empty message, passed through ReturnWithQuery like the SetData result above.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Success, string.Empty));
        }
    }
}
