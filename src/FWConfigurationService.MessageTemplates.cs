/*
 * Serves service endpoints for a user's desktop shortcuts and background image, email/SMS message
 * templates, company and division lists, financial periods, the application menu, report print
 * settings and menu captions. Each endpoint first resolves the caller's context through
 * APIExtendedData.GetExtendedData. When no context comes back, it returns the still-failing
 * retValue; otherwise the context supplies user_id, user_type, company_id and db_name. Reads run
 * either against the caller's db_name or against the company database named by
 * GetCompanyDBName(null). Results travel back as JSON in JsonDataTable or as raw bytes in
 * DocumentFile. Every outcome leaves through FWUtilityFunction.ReturnWithQuery or
 * LANRERIAWebGenericFunction.ReturnOK, and most endpoints turn exceptions into a Not_OK result
 * carrying the exception text.
 */
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWConfigurationService : IFWConfigurationInterface
    {
        #region Desktop Configuration

        /// <summary>
        /// Returns the caller's shortcut panel entries, read by user_id from the caller's own
        /// database. Each row becomes one entry whose ObjectType is the integer ObjectID cast to
        /// LANRERIAMenuMaster.
        /// </summary>
        public LANRERIAServiceRetObject Display_ConfigureBriefcase()
        {
            // The out error string from the data call is checked before the dataset, so a query
            // failure surfaces as Not_OK with its text rather than as DataNotExists.
            string strErrorMessage = string.Empty;
            // retValue starts as a failure and becomes OK only through ReturnOK at the end. It is
            // also the object handed to GetExtendedData and returned as is when that call yields
            // no context.
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");

            try
            {
                var ExtendedData = APIExtendedData.GetExtendedData(retValue);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(retValue);

                // The query subtype takes user_id as its only parameter and runs against the
                // caller's own db_name. The trailing false and true arguments are passed the same
                // way by every GetData call in this file.
                DataSet dsUser = LANRERIAWebDataUtility.GetData
                    (
                        FCADBQueries.LANRERIAGetQuerySubType.DisplayConBriefcase,
                        ExtendedData.db_name,
                        new object[]
                        {
                            ExtendedData.user_id
                        },
                        false,
                        out strErrorMessage,
                        true
                    );

                if (!string.IsNullOrWhiteSpace(strErrorMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                if (LANRERIAValidateData.IsNotValidDataSet(dsUser))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotExists, ""));

                var list = new List<LANRERIAWebConfigureBriefcaseInfo>();
                // Only the first table is read, in the order the query returns it, and nothing is
                // deduplicated, so two identical rows give two entries.
                foreach (DataRow dr in dsUser.Tables[0].Rows)
                {
                    var info = new LANRERIAWebConfigureBriefcaseInfo();

                    info.CommonInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
                    // The integer is cast with no range check, so a stored number with no matching
                    // LANRERIAMenuMaster member still yields an entry carrying that raw value.
                    info.ObjectType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["ObjectID"]);
                    info.Caption = LANRERIAConvert.ToString(dr["Caption"]);
                    info.ImageName = LANRERIAConvert.ToString(dr["ImageName"]);
                    info.ToolTipText = LANRERIAConvert.ToString(dr["ToolTipText"]);

                    list.Add(info);
                }

                // Serialization happens only after every row is converted, so an exception in any
                // row goes to the catch and no partial list is returned.
                retValue.JsonDataTable = LANRERIAConvert.ClassToJson(list);
                return LANRERIAWebGenericFunction.ReturnOK(retValue);
            }
            catch (System.Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, ex.Message));
            }
        }

        public LANRERIAServiceRetObject GetUserBackgroundImage()
        {
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");
            string strErrorMessage = string.Empty;

            try
            {
                var ExtendedData = APIExtendedData.GetExtendedData(retValue);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(retValue);

                // The image is read from the company database, not from the caller's db_name.
                // Because the query filters out NULL images, a user without an image gets
                // DataNotExists rather than an empty file.
                DataSet dsData = FWDataFunctions.GetMiscData
                    (
                        "Select BackgroundImage From UserMaster Where ID = '" + ExtendedData.user_id + "' And BackgroundImage IS NOT NULL ",
                        LANRERIAWebServerConfiguration.GetCompanyDBName(null),
                        out strErrorMessage,
                        true
                    );

                if (!string.IsNullOrWhiteSpace(strErrorMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotExists, ""));

                // Only the first row is used. The as cast gives null instead of throwing when the
                // column does not hold a byte array.
                retValue.DocumentFile = dsData.Tables[0].Rows[0]["BackgroundImage"] as byte[];

                return LANRERIAWebGenericFunction.ReturnOK(retValue);
            }
            catch (System.Exception ex)
            {
                // The catch puts the endpoint name and a newline in front of the exception text so
                // the source of the failure is visible to the client.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "API: GetUserBackgroundImage " + System.Environment.NewLine + ex.Message.ToString()));
            }
        }

        public LANRERIAServiceRetObject SetUserBackgroundImage(byte[] ImageData)
        {
            // This null check runs before any context lookup. An empty array is not rejected and
            // is written as is.
            if (ImageData == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ImageData"));

            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");
            string strErrorMessage = string.Empty;

            try
            {
                var ExtendedData = APIExtendedData.GetExtendedData(retValue);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(retValue);

                // The update targets the company database with user_id and then the image bytes as
                // parameters. Null is passed as SetData's first argument, whereas
                // Delete_MessageTemplate passes the resolved context. SetData's own result is
                // returned directly.
                return FWUtilityFunction.ReturnWithQuery
                    (
                        LANRERIAWebDataUtility.SetData
                        (
                            null,
                            new SetDataInfo
                            (
                                DatabaseType.CompanyDatabase,
                                FCADBQueries.LANRERIASetQuerySubType.UpdateUserMasterBackgroundImage,
                                new QueryParamML(ParamTypeML.String, ExtendedData.user_id),
                                new QueryParamML(ParamTypeML.ByteArray, ImageData)
                            )
                        )
                    );
            }
            catch (System.Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, ex.Message));
            }
        }

        public LANRERIAServiceRetObject SaveUpdate_MessageTemplate(LANRERIAWebMessageTemplateInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");
            // No try/catch wraps this method, so an exception from GetExtendedData or from the
            // save reaches the caller instead of becoming a Not_OK result.
            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(retValue);

            if (ExtendedData == null)
                return FWUtilityFunction.ReturnWithQuery(retValue);

            // Checking and storing the template are left entirely to
            // FWConfigurationFunction.SaveUpdate_MessageTemplate, which receives the resolved
            // context together with the info.
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_MessageTemplate(ExtendedData, info));
        }

        public LANRERIAServiceRetObject GetMessageTemplateList(LANRERIAMenuMaster ObjectID)
        {
            string strErrorMessage = string.Empty;
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");

            try
            {
                var ExtendedData = APIExtendedData.GetExtendedData(retValue);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(retValue);

                // Templates are listed from the caller's db_name for one object, and GetHashCode
                // on the enum gives its underlying integer for the filter. The Type column becomes
                // text: 0 gives 'Email', 1 gives 'SMS', and any other value, such as 2, gives
                // 'Email/SMS'.
                DataSet dsData = FWDataFunctions.GetMiscData
                                    (
                                        "Select ID, Name, (Case Type When 0 then 'Email' When 1 then 'SMS' else 'Email/SMS' End) as Type From ConMessageTemplate " + " Where ObjectID = " + ObjectID.GetHashCode()
                                        , ExtendedData.db_name
                                        , out strErrorMessage
                                        , true
                                    );

                // An empty result and a dataset that fails validation both end here as
                // DataNotExists with an empty message.
                if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotExists, ""));

                // The first table is serialized column for column, so the client receives ID, Name
                // and the text Type.
                retValue.JsonDataTable = LANRERIAConvert.DataTableToJSon(dsData.Tables[0]);

                return LANRERIAWebGenericFunction.ReturnOK(retValue);
            }
            catch (System.Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, ex.Message));
            }
        }

        public LANRERIAServiceRetObject Display_MessageTemplate(string ID, LANRERIAMenuMaster ObjectID)
        {
            string strErrorMessage = string.Empty;
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");

            try
            {
                var ExtendedData = APIExtendedData.GetExtendedData(retValue);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(retValue);

                // One info object is filled in three separate stages: the stored template (only
                // for a valid GUID ID), the report names for ObjectID, and the columns of the view
                // query for ObjectID. A non-GUID ID, such as an empty string, therefore returns a
                // blank template that still carries report and column choices.
                LANRERIAWebMessageTemplateInfo info = new LANRERIAWebMessageTemplateInfo();
                DataSet dsData = null;
                if (LANRERIAValidateData.IsValidGUID(ID))
                {
                    // The extra filter text restricts the match to both the ID and the ObjectID,
                    // so a template ID that belongs to another object finds no row and info stays
                    // blank.
                    dsData = LANRERIAWebDataUtility.GetData
                                            (
                                                    FCADBQueries.LANRERIAGetQuerySubType.SelectMessageTemplate,
                                                    ExtendedData.db_name,
                                                    new object[]
                                                    {
                                                        " And ID = '" + ID + "' And ObjectID = " + ObjectID.GetHashCode()
                                                    },
                                                    false,
                                                    out strErrorMessage,
                                                    true
                                            );

                    if (!string.IsNullOrWhiteSpace(strErrorMessage))
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                    // A missing row raises no error; the method goes on to the next stages with
                    // the blank template.
                    if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
                    {
                        DataRow dr = dsData.Tables[0].Rows[0];
                        info.Subject = LANRERIAConvert.ToString(dr["Subject"]);
                        info.Message = LANRERIAConvert.ToString(dr["Message"]);
                        info.AdditionalTemplateCondition = LANRERIAConvert.ToString(dr["AdditionalCondition"]);
                        info.AutoFire = (LANRERIAAutoFire)LANRERIAConvert.ToInt32(dr["IsAuto"]);
                        info.ValueCondition = LANRERIAConvert.ToString(dr["ConditionField"]);
                        info.Operater = LANRERIAConvert.ToString(dr["ConditionOperator"]);
                        info.Amount = LANRERIAConvert.ToDouble(dr["ConditionValue"]);
                        info.AttachedFotmat = (LANRERIAFileTypes)LANRERIAConvert.ToInt32(dr["AttachFormat"]);
                        // These flags are stored as integers: exactly 1 maps to true, and 0 or any
                        // other value maps to false.
                        info.IsDefault = LANRERIAConvert.ToInt32(dr["IsDefault"]) == 1 ? true : false;
                        info.WithDigitalSignature = LANRERIAConvert.ToInt32(dr["WithDigitalSignature"]) == 1 ? true : false;
                        info.DLTApprovalID = LANRERIAConvert.ToString(dr["DLTApprovalID"]);
                        info.AuthorizationDefault = LANRERIAConvert.ToInt32(dr["AuthDefault"]) == 1 ? true : false;
                        info.ReportID = LANRERIAConvert.ToString(dr["AttachDocReportID"]);
                        info.MessageType = (LANRERIAWebMessageType)LANRERIAConvert.ToInt32(dr["Type"]);
                        // SendToObjects holds comma-separated integers. For example, "1, 3" splits
                        // into "1" and " 3", which are trimmed and cast to
                        // LANRERIAWebEmailSMSSendTo values 1 and 3 with no range check.
                        string[] strSendToArr = LANRERIAConvert.ToString(dr["SendToObjects"]).Split(',');
                        info.SendTo = new List<LANRERIAWebEmailSMSSendTo>();
                        foreach (string SendTo in strSendToArr)
                        {
                            info.SendTo.Add((LANRERIAWebEmailSMSSendTo)LANRERIAConvert.ToInt32(SendTo.Trim()));
                        }
                        info.SendToFix = new List<string>();
                        // SendToFixIDs entries are kept as strings and are not trimmed. An empty
                        // column splits into a single empty string, so SendToFix then holds one
                        // empty entry.
                        string[] strSendToFixIDs = LANRERIAConvert.ToString(dr["SendToFixIDs"]).Split(',');
                        foreach (string SendTo in strSendToFixIDs)
                            info.SendToFix.Add(SendTo);

                        // Division IDs are read from the common mapping by template ID under the
                        // EmailSMSTemplates type. The call writes to strErrorMessage, which is
                        // checked right after.
                        info.DivisionIDs = FWDataFunctions.GetCommonMappingString(ExtendedData, ID, LANRERIAMappingType.EmailSMSTemplates, out strErrorMessage);

                        if (!string.IsNullOrWhiteSpace(strErrorMessage))
                            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));
                    }
                }

                // Report names come from the company database, keyed by the caller's company_id
                // and the object's integer. This stage runs whether or not a template was found.
                dsData = LANRERIAWebDataUtility.GetData
                                            (
                                                    FCADBQueries.LANRERIAGetQuerySubType.GetDocReportNameForObject,
                                                    LANRERIAWebServerConfiguration.GetCompanyDBName(null),
                                                    new object[]
                                                    {
                                                        ExtendedData.company_id,
                                                        ObjectID.GetHashCode()
                                                    },
                                                    false,
                                                    out strErrorMessage,
                                                    true
                                            );

                if (!string.IsNullOrWhiteSpace(strErrorMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
                {
                    foreach (DataRow dr in dsData.Tables[0].Rows)
                    {
                        // ReportName is appended to, not replaced, so it depends on the info
                        // object starting with a usable list. Each row adds one ID/name pair.
                        info.ReportName.Add(new IDName(LANRERIAConvert.ToString(dr["ID"]), LANRERIAConvert.ToString(dr["ReportName"])));
                    }
                }

                string TableName = string.Empty;
                // The view table for ObjectID selects the stored message query. An empty table
                // name skips the whole column stage and leaves ColumDetail as constructed.
                TableName = LANRERIAQueryUtility.GetTableName(ObjectID, LANRERIARetrievalInfoType.View);
                if (TableName != string.Empty)
                {
                    // Query definitions are looked up by table name in the company database, and
                    // only the first matching row is used.
                    dsData = LANRERIAWebDataUtility.GetData
                                                (
                                                        FCADBQueries.LANRERIAGetQuerySubType.SelectMessageQuery,
                                                        LANRERIAWebServerConfiguration.GetCompanyDBName(null),
                                                        new object[]
                                                        {
                                                            " And TableName = '" + TableName + "'"
                                                        },
                                                        false,
                                                        out strErrorMessage,
                                                        true
                                                );

                    if (!string.IsNullOrWhiteSpace(strErrorMessage))
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                    if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
                    {
                        DataRow dr = dsData.Tables[0].Rows[0];
                        string Query = LANRERIAConvert.ToString(dr["Query"]);
                        // Appending " Where 1=2" makes the stored query return no rows, so running
                        // it yields only the column schema.
                        Query += " Where 1=2";
                        Query = Query.Replace("u0009", " ");

                        // info.Query receives the stored text unchanged. The local copy, with the
                        // false condition and the replacement, is used only to read the columns.
                        info.Query = LANRERIAConvert.ToString(dr["Query"]);
                        info.IsFreezed = LANRERIAConvert.ToBoolean(dr["IsFreezed"]);
                        info.WhereClause = LANRERIAConvert.ToString(dr["WhereInClause"]);
                        info.IDColumn = LANRERIAConvert.ToString(dr["IDColumn"]);
                        info.QueryID = LANRERIAConvert.ToString(dr["ID"]);
                        // LANRERIA parameters are removed from the text, using the company
                        // database name, before the query is run against the caller's db_name.
                        Query = LANRERIAConvert.RemoveLANRERIAParams(Query, LANRERIAWebServerConfiguration.GetCompanyDBName(null));
                        DataSet dsColumn = FWDataFunctions.GetMiscData(Query, ExtendedData.db_name, out strErrorMessage, true);

                        if (!string.IsNullOrWhiteSpace(strErrorMessage))
                            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                        // A null dataset or one with no tables is reported as a query error,
                        // unlike the earlier stages, which skip missing data silently.
                        if (dsColumn == null || dsColumn.Tables.Count <= 0)
                            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "No Column in Query / Or Error in Query"));

                        foreach (DataColumn dc in dsColumn.Tables[0].Columns)
                        {
                            // GUID and binary columns are never offered as template columns.
                            if (dc.DataType == typeof(System.Guid) ||
                                dc.DataType == typeof(byte[]))
                            {
                                continue;
                            }

                            FCANMessageTemplateColumnDetail Type = new FCANMessageTemplateColumnDetail();
                            Type.ColumnName = dc.ColumnName;

                            // Only double columns are flagged for value conditions. For example, a
                            // double amount column gets AddInValuationCondition true, while int,
                            // decimal or string columns are listed without the flag.
                            if (dc.DataType == typeof(double))
                            {
                                Type.AddInValuationCondition = true;
                            }
                            info.ColumDetail.Add(Type);
                        }
                    }
                }

                // The whole info object is serialized, filled or blank, so the result is OK even
                // when no template, report or query was found.
                retValue.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(retValue);
            }
            catch (System.Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, ex.Message));
            }
        }

        public LANRERIAServiceRetObject Delete_MessageTemplate(string ID)
        {
            // Only null is rejected here; an empty or non-GUID ID goes to the delete query as is.
            if (ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));

            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");
            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(retValue);

            if (ExtendedData == null)
                return FWUtilityFunction.ReturnWithQuery(retValue);

            // The single delete is passed to SetData as a one-element list together with the
            // caller's context, and SetData's result becomes the outcome.
            List<SetDataInfo> ResultList = new List<SetDataInfo>();
            ResultList.Add(new SetDataInfo
                        (
                            DatabaseType.CompanyDB
                            , FCADBQueries.LANRERIASetQuerySubType.DeleteMessageTemplate
                            , new QueryParamML(ParamTypeML.String, ID)
                        ));

            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(ExtendedData, ResultList));
        }

        #endregion

        public LANRERIAServiceRetObject GetCompanyListforUser()
        {
            string strErrorMessage = string.Empty;
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");

            try
            {
                var ExtendedData = APIExtendedData.GetExtendedData(retValue);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(retValue);

                // The companies are read from the company database for the caller's user_id.
                var ds = LANRERIAWebDataUtility.GetData(
                        FCADBQueries.LANRERIAGetQuerySubType.GetCompanyListforUser,
                        LANRERIAWebServerConfiguration.GetCompanyDBName(null),
                        new object[]
                                   {
                                        ExtendedData.user_id
                                   },
                        false,
                        out strErrorMessage,
                        true);

                if (!string.IsNullOrWhiteSpace(strErrorMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                // An empty result is reported as Not_OK with "Data Not Exist", not with the
                // DataNotExists code used by the template endpoints.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Data Not Exist"));

                retValue.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(retValue);
            }
            catch (System.Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, ex.Message));
            }
        }

        public LANRERIAServiceRetObject GetAllCompanyList()
        {
            string strErrorMessage = string.Empty;
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");

            try
            {
                var ExtendedData = APIExtendedData.GetExtendedData(retValue);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(retValue);

                // No parameters are passed, so every row SelectCompanyAll returns is listed,
                // whoever the caller is. The caller only needs a resolved context.
                var ds = LANRERIAWebDataUtility.GetData(
                        FCADBQueries.LANRERIAGetQuerySubType.SelectCompanyAll,
                        LANRERIAWebServerConfiguration.GetCompanyDBName(null),
                        new object[0],
                        false,
                        out strErrorMessage,
                        true);

                if (!string.IsNullOrWhiteSpace(strErrorMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Data Not Exist"));

                retValue.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(retValue);
            }
            catch (System.Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, ex.Message));
            }
        }

        public LANRERIAServiceRetObject GetDivisionListforUser()
        {
            string strErrorMessage = string.Empty;
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");

            try
            {
                var ExtendedData = APIExtendedData.GetExtendedData(retValue);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(retValue);

                DataSet ds = null;
                // Callers of type User are matched by their own user_id. Any other user type is
                // matched by the UserGroupID from its user master record, through the same query
                // subtype against the caller's db_name.
                if (ExtendedData.user_type == LANRERIAServiceUserType.User)
                {
                    ds = LANRERIAWebDataUtility.GetData(
                        FCADBQueries.LANRERIAGetQuerySubType.GetDivisionListforUser,
                        ExtendedData.db_name,
                        new object[]
                                   {
                                        ExtendedData.user_id
                                   },
                        false,
                        out strErrorMessage,
                        true);
                }
                else
                {
                    ds = LANRERIAWebDataUtility.GetData(
                        FCADBQueries.LANRERIAGetQuerySubType.GetDivisionListforUser,
                        ExtendedData.db_name,
                        new object[]
                                   {
                                        LANRERIAWebServiceStaticData.GetUserMasterInfo(ExtendedData, out strErrorMessage).Basic.UserGroupID
                                   },
                        false,
                        out strErrorMessage,
                        true);
                }

                if (!string.IsNullOrWhiteSpace(strErrorMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                // No dataset validity check comes before this, so the first table is serialized as
                // returned, including when it has no rows.
                retValue.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(retValue);
            }
            catch (System.Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, ex.Message));
            }
        }

        public LANRERIAServiceRetObject GetFinancialPeriodList()
        {
            string strErrorMessage = string.Empty;
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");

            try
            {
                var ExtendedData = APIExtendedData.GetExtendedData(retValue);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(retValue);

                // The book period and the permission period both come from the company info for
                // the caller's context.
                var CompanyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(ExtendedData, out strErrorMessage);

                if (!string.IsNullOrWhiteSpace(strErrorMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                LANRERIAPeriodString _LANRERIAPeriodString = CompanyInfo.BookPeriod;

                if (!string.IsNullOrWhiteSpace(strErrorMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                // Periods are generated from the start of the book period, and each step picks its
                // end date from the month of its start date.
                System.DateTime FromPeriodDateTime = LANRERIAConvert.ToDateTimeFromString(_LANRERIAPeriodString.from_period);
                System.DateTime ToPeriodDateTime = LANRERIAConvert.ToDateTimeFromString(_LANRERIAPeriodString.to_period);
                System.DateTime FPDate = FromPeriodDateTime;
                List<LANRERIAPeriodString> _list = new List<LANRERIAPeriodString>();

                System.DateTime FromPermissionPeriodDateTime = LANRERIAConvert.ToDateTimeFromString(CompanyInfo.PermissionPeriod.from_period);
                System.DateTime ToPermissionPeriodDateTime = LANRERIAConvert.ToDateTimeFromString(CompanyInfo.PermissionPeriod.to_period);

                // The loop compares only the start date with the book end, so the last period can
                // end after ToPeriodDateTime. Such a period is kept only if it fits inside the
                // permission range.
                while (FPDate <= ToPeriodDateTime)
                {
                    System.DateTime TPDate = LANRERIAConvert.DBMinimumDate;

                    // ***********Financial Year Calculation**************
                    //// April to March or January to December ////
                    if (FPDate.Month == 4 || FPDate.Month == 1)
                    {
                        // For example, 2020-04-01 gives 2021-03-31 and 2020-01-01 gives
                        // 2020-12-31. A mid-month start such as 2020-04-15 gives 2021-04-14.
                        TPDate = FPDate.AddYears(1).AddDays(-1);
                    }
                    //// Feb or March to March 31
                    else if (FPDate.Month == 2 || FPDate.Month == 3)
                    {
                        // A February or March start is closed at 31 March of the same year, so
                        // 2021-02-01 gives 2021-03-31 and the next period starts on 1 April.
                        TPDate = new System.DateTime(FPDate.Year, 3, 31);
                    }
                    /////Next Year March 31
                    else
                    {
                        // A start from May to December runs to 31 March of the next year, so
                        // 2020-07-01 gives 2021-03-31. Each branch ends on or after FPDate, so
                        // every step moves forward.
                        TPDate = new System.DateTime(FPDate.Year + 1, 3, 31); // next year march 31
                    }

                    // A period is kept only when both of its ends lie inside the permission
                    // period; otherwise it is skipped but FPDate still advances. With a book
                    // period of 2019-04-01 to 2022-03-31 and a permission period of 2020-04-01 to
                    // 2022-03-31, the first year is dropped and the next two are kept.
                    if (FPDate < FromPermissionPeriodDateTime || FPDate > ToPermissionPeriodDateTime ||
                        TPDate < FromPermissionPeriodDateTime || TPDate > ToPermissionPeriodDateTime)
                    {
                        FPDate = TPDate.AddDays(1);
                        continue;
                    }

                    // The dates are stored as strings via ToDateTimeString, and the list stays in
                    // chronological order.
                    _list.Add(new LANRERIAPeriodString(LANRERIAConvert.ToDateTimeString(FPDate), LANRERIAConvert.ToDateTimeString(TPDate)));

                    FPDate = TPDate.AddDays(1);
                }

                retValue.JsonDataTable = LANRERIAConvert.ClassToJson(_list);
                return LANRERIAWebGenericFunction.ReturnOK(retValue);
            }
            catch (System.Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, ex.Message));
            }
        }

        public LANRERIAServiceRetObject GetApplicationMenu(LANRERIAServiceClientType ApplicationType)
        {
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");
            string strErrorMessage = string.Empty;

            try
            {
                var ExtendedData = APIExtendedData.GetExtendedData(retValue);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(retValue);

                // This text is appended to the menu query. It stays empty for every user type
                // other than User, so those callers get menus with no application filter.
                string ApplicationCondition = string.Empty;

                if (ExtendedData.user_type == LANRERIAServiceUserType.User)
                {
                    // Desktop clients require DTApp. Mobile clients require WebApp and only
                    // menu-type objects. Any other client type adds no condition.
                    if (ApplicationType == LANRERIAServiceClientType.DesktopApplication)
                    {
                        ApplicationCondition += " And ObjectMaster.DTApp = 1 ";
                    }
                    else if (ApplicationType == LANRERIAServiceClientType.MobileApplication)
                    {
                        ApplicationCondition += " And ObjectMaster.WebApp = 1 ";
                        ApplicationCondition += " And ObjectMaster.Type in (" + LANRERIAMenuType.Menu.GetHashCode() + ") ";
                    }
                }

                // The parameters are positional: the caller's user group, the switched-on modules
                // wrapped in parentheses, the application condition, then user_id.
                DataSet dsMenu = LANRERIAWebDataUtility.GetData
                    (
                        FCADBQueries.LANRERIAGetQuerySubType.SelectMenuObject,
                        LANRERIAWebServerConfiguration.GetCompanyDBName(null),
                        new object[]
                        {
                            LANRERIAWebServiceStaticData.GetUserMasterInfo(ExtendedData, out strErrorMessage).Basic.UserGroupID,
                            "(" + LANRERIAWebLicenseConfiguration.GetSwitchedOnModules(null) + ")",
                            ApplicationCondition,
                            ExtendedData.user_id
                        },
                        false,
                        out strErrorMessage,
                        true
                    );

                if (!string.IsNullOrWhiteSpace(strErrorMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                // ModifyApplicationMenuDataset changes the dataset in place before serialization,
                // so the JSON shows its changes rather than the raw query result.
                LANRERIAApplicationMethod.ModifyApplicationMenuDataset(dsMenu);

                retValue.JsonDataTable = LANRERIAConvert.DataTableToJSon(dsMenu.Tables[0]);

                return LANRERIAWebGenericFunction.ReturnOK(retValue);
            }
            catch (System.Exception ex)
            {
                // As in the other catches, the endpoint name and a newline go in front of the
                // exception text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "API: GetApplicationMenu " + System.Environment.NewLine + ex.Message.ToString()));
            }
        }

        public LANRERIAServiceRetObject GetReportPrintSetting(string ReportID, string ViewID)
        {
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");
            string strErrorMessage = string.Empty;

            try
            {
                var ExtendedData = APIExtendedData.GetExtendedData(retValue);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(retValue);

                // Both IDs must be valid GUIDs before any query is run; otherwise InvalidInput is
                // returned.
                if (!LANRERIAValidateData.IsValidGUID(ReportID) || !LANRERIAValidateData.IsValidGUID(ViewID))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ReportID / ViewID"));

                // A NULL ViewID is compared as System.Guid.Empty, so rows saved without a view are
                // matched only when the caller passes that same value as ViewID.
                DataSet ds = LANRERIAWebDataUtility.GetData("Select * from ConReportPrintSetting Where ISNull(ViewID, '" + System.Guid.Empty + "') = '" + ViewID + "' and ReportID = '" + ReportID + "'"
                    , LANRERIAWebServerConfiguration.GetCompanyDBName(null), null, false, out strErrorMessage, true);

                if (!string.IsNullOrWhiteSpace(strErrorMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                // Only the first row is read. With no matching row, Rows[0] throws and the catch
                // returns Not_OK with the exception text.
                DataRow dr = ds.Tables[0].Rows[0];
                LANRERIAReportPrintSetting info = new LANRERIAReportPrintSetting();

                info.AutoFitToPagesWidth = LANRERIAConvert.ToInt32(dr["AutoFitToPagesWidth"]);
                info.ScaleFactor = LANRERIAConvert.ToInt32(dr["ScaleFactor"]);
                // The as cast leaves data null when BinaryData is NULL or not a byte array, rather
                // than throwing.
                info.data = dr["BinaryData"] as byte[];

                retValue.JsonDataTable = LANRERIAConvert.ClassToJson(info);

                return LANRERIAWebGenericFunction.ReturnOK(retValue);
            }
            catch (System.Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "API: GetReportPrintSetting " + System.Environment.NewLine + ex.Message.ToString()));
            }
        }

        public LANRERIAServiceRetObject GetMenuString()
        {
            string strErrorMessage = "";
            LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "Error");
            try
            {
                var ExtendedData = APIExtendedData.GetExtendedData(retValue);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(retValue);

                // Each object of the selected types gets a Description: the override caption when
                // one is joined, otherwise its StringID. Overrides are sought per object among
                // rows for this user or rows with no ForUserID.
                DataSet dsMenu = FWDataFunctions.GetMiscData(
                        " Select ObjectMaster.ID, (Case When O.NewCaption IS NULL then StringID Else O.NewCaption End) as Description " 
                        + " From ObjectMaster " 
                        + " LEFT OUTER JOIN ObjectMasterOverride O ON O.ID = (Select Top 1 ID From ObjectMasterOverride Where ObjectID = ObjectMaster.ID And (ForUserID IS NULL OR ForUserID = '" + ExtendedData.user_id + "') Order By ForUserID limit 1) "
                        + " Where ObjectMaster.Type IN (1, 2) ",
                        LANRERIAWebServerConfiguration.GetCompanyDBName(null)
                        , out strErrorMessage
                        , true);

                if (!string.IsNullOrWhiteSpace(strErrorMessage))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, strErrorMessage));

                // Each Description is then replaced by its resource string, found under
                // "MenuCaption" with the raw caption or StringID as the key, before serialization.
                foreach (DataRow dr in dsMenu.Tables[0].Rows)
                {
                    dr["Description"] = LANRERIAResourceUtility.GetStringValue(string.Empty, LANRERIAConvert.ToString(dr["Description"]), "MenuCaption");
                }

                // The JSON holds one row per object, with ID and the translated Description.
                retValue.JsonDataTable = LANRERIAConvert.DataTableToJSon(dsMenu.Tables[0]);

                return LANRERIAWebGenericFunction.ReturnOK(retValue);
            }
            catch (System.Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Not_OK, "API: GetMenuString " + System.Environment.NewLine + ex.Message.ToString()));
            }
        }
    }
}
