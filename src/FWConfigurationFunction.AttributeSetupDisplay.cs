/*
 * Reads item and ledger attribute setup rows and item extra-field rows into web info objects,
 * reads one integration config record, and saves communication server, briefcase and shortcut-key
 * settings. Each read builds an optional filter, calls LANRERIAWebDataUtility.GetData, returns
 * null when an error string comes back or the data set is invalid, and then maps each row. Stored
 * Sequence values are zero-based: rows are shown one-based, and a caller's one-based sequence
 * filter is decremented before it goes into the filter. The communication server and briefcase
 * saves queue a delete followed by one insert per item and send the whole list to SetData in a
 * single call. Shortcut keys are instead saved or deleted one row at a time.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Web.Configuration;
using System.Data;
using Integration;
using static SyreZa.FCADBQueries;
using System.Linq;

namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        #region Display_Attribute

        /// <summary>
        /// Builds a where fragment from up to three optional filters and maps each returned row to
        /// a sub-detail attribute setup. Every clause starts with " And ", so any subset can be
        /// concatenated. For example, a valid GroupID, DocumentTypes "1, 3" and sequence 2 give "
        /// And GroupID = '…' And DocumentType In (1,3) And Sequence = 1". This method has no
        /// try/catch, so exceptions thrown while querying or mapping reach the caller. The other
        /// reads here turn them into null.
        /// </summary>
        internal static List<LANRERIAWebItemSubDetailAttributeSetupInfo> Display_ItemSubDetailAttributeSetup(APIExtendedData apiData, string GroupID, string DocumentTypes, int sequence, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            string sWhere = "";

            // A GroupID that fails IsValidGUID adds no clause at all, so rows from every group
            // come back rather than none.
            if (LANRERIAValidateData.IsValidGUID(GroupID))
            {
                sWhere += " And GroupID = '" + GroupID + "'";
            }

            if (!string.IsNullOrWhiteSpace(DocumentTypes))
            {
                // ToSafeNumberList keeps only the integer parts of the list. If no part parses,
                // the clause becomes "In (NULL)", which matches no rows.
                sWhere += " And DocumentType In (" + ToSafeNumberList(DocumentTypes) + ")";
            }

            // Zero or a negative sequence means no sequence filter. Otherwise the one-based input
            // is turned into the stored zero-based value, so 3 filters on Sequence = 2.
            if (sequence > 0)
            {
                sWhere += " And Sequence = " + (sequence - 1);
            }

            DataSet R = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectItemSubDetAttibProperty, apiData.db_name, new object[] { sWhere }, true, out strErrorInfo);

            // A query error and an empty or invalid result both return null, so callers can tell
            // them apart only through strErrorInfo.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(R))
            {
                return null;
            }

            var items = new List<LANRERIAWebItemSubDetailAttributeSetupInfo>();

            foreach (DataRow DR in R.Tables[0].Rows)
            {
                LANRERIAWebItemSubDetailAttributeSetupInfo INFO = new LANRERIAWebItemSubDetailAttributeSetupInfo();

                INFO.ID = LANRERIAConvert.ToString(DR["ID"]);
                INFO.ParentID = LANRERIAConvert.ToString(DR["GroupID"]);
                // Stored sequence is zero-based and is exposed one-based, the reverse of the
                // filter above: a stored 0 becomes 1.
                INFO.Sequence = LANRERIAConvert.ToInt32(DR["Sequence"]) + 1;
                INFO.Description = LANRERIAConvert.ToString(DR["AttribCaption"]);
                INFO.AllowBlank = LANRERIAConvert.ToBoolean(DR["AllowBlank"]);
                // Integer columns are cast straight to enums, so a stored number with no named
                // member still casts without error.
                INFO.DependentType = (LANRERIAItemSDAttributeType)LANRERIAConvert.ToInt32(DR["DependOn"]);
                INFO.ApplicableFor = (LANRERIAApplicableForItem)LANRERIAConvert.ToInt32(DR["ApplicableFor"]);

                INFO.DocumentType = (LANRERIADocumentBased)LANRERIAConvert.ToInt32(DR["DocumentType"]);
                // The list type is not read from the row. It is derived from the document type
                // just mapped, so the two always agree.
                INFO.MasterListType_SubType = LANRERIAConvert.GetListTypeForDocumentType(INFO.DocumentType);

                INFO.PartOfUPC = LANRERIAConvert.ToBoolean(DR["PartOfUPC"]);

                // The ParentID column feeds FilterBasedOn, while the ParentID property comes from
                // the GroupID column.
                INFO.FilterBasedOn = (LANRERIAMasterListType)LANRERIAConvert.ToInt32(DR["ParentID"]);

                items.Add(INFO);
            }

            return items;
        }

        /// <summary>
        /// Returns one header object for the multi-detail attribute setup, with one Detail entry
        /// per returned row, the first row included. Filters come from AddFilter for both the group
        /// and document-type lists. The catch returns null, and strErrorInfo keeps whatever it held
        /// when the exception was thrown, usually empty.
        /// </summary>
        internal static LANRERIAWebItemMultiDetailAttributeSetupInfo GetItemMultiDetailAttributeInfo(APIExtendedData apiData, string GroupIDs, string DocumentTypes, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            try
            {
                string sWhere = "";

                sWhere += LANRERIAWebGenericUtility.AddFilter("GroupID", GroupIDs);
                sWhere += LANRERIAWebGenericUtility.AddFilter("DocumentType", DocumentTypes);

                DataSet R = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectItemMultiDetAttribProperty, apiData.db_name, new object[] { sWhere }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(R))
                {
                    return null;
                }

                LANRERIAWebItemMultiDetailAttributeSetupInfo INFO = new LANRERIAWebItemMultiDetailAttributeSetupInfo();

                // Length, option and outward selection are read only from the first row. Values in
                // later rows are not compared or used for these header fields.
                INFO.Length = LANRERIAConvert.ToInt32(R.Tables[0].Rows[0]["Length"]);
                INFO.MultiDetailOption = (LANRERIAMultiDetailOption)LANRERIAConvert.ToInt32(R.Tables[0].Rows[0]["OptionForMatrix"]);
                INFO.OutwardSelection = (LANRERIAMultiDetailOutwardSelectionOption)LANRERIAConvert.ToInt32(R.Tables[0].Rows[0]["FieldType"]);

                foreach (DataRow DR in R.Tables[0].Rows)
                {
                    LANRERIAWebItemMultiDetailAttributeSetupDetail Detail = new LANRERIAWebItemMultiDetailAttributeSetupDetail();

                    Detail.ID = LANRERIAConvert.ToString(DR["ID"]);
                    Detail.ParentID = LANRERIAConvert.ToString(DR["GroupID"]);
                    Detail.Sequence = LANRERIAConvert.ToInt32(DR["Sequence"]) + 1;
                    Detail.Description = LANRERIAConvert.ToString(DR["AttribCaption"]);
                    Detail.AllowBlank = LANRERIAConvert.ToBoolean(DR["AllowBlank"]);

                    // Multi-detail rows cast DependOn to LANRERIAItemMDAttributeTypeNew, not the
                    // sub-detail enum, so the same stored number can mean a different member here.
                    Detail.DependentType = (LANRERIAItemMDAttributeTypeNew)LANRERIAConvert.ToInt32(DR["DependOn"]);
                    Detail.ApplicableFor = (LANRERIAApplicableForItem)LANRERIAConvert.ToInt32(DR["ApplicableFor"]);

                    Detail.DocumentType = (LANRERIADocumentBased)LANRERIAConvert.ToInt32(DR["DocumentType"]);
                    Detail.MasterListType_SubType = LANRERIAConvert.GetListTypeForDocumentType(Detail.DocumentType);

                    // Axis and ControlWidth exist only on multi-detail entries. They place each
                    // attribute in the matrix layout chosen by MultiDetailOption.
                    Detail.Axis = (LANRERIAAxis)LANRERIAConvert.ToInt32(DR["Axis"]);
                    Detail.ControlWidth = LANRERIAConvert.ToInt32(DR["ControlWidth"]);

                    Detail.FilterBasedOn = (LANRERIAMasterListType)LANRERIAConvert.ToInt32(DR["ParentID"]);

                    INFO.Detail.Add(Detail);
                }

                return INFO;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Fetches every extra-field row with an empty parameter array, then narrows to one group
        /// in memory with DataTable.Select rather than in the query.
        /// </summary>
        internal static List<LANRERIAWebItemExtraFieldsSetupInfo> Display_ItemExtraFieldsSetup(APIExtendedData apiData, string GroupID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            try
            {
                DataSet R = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectItemExtinProperty, apiData.db_name, new object[] { }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(R))
                {
                    return null;
                }

                DataRow[] Rs = null;

                if (LANRERIAValidateData.IsValidGUID(GroupID))
                {
                    // The GUID check comes first, so only a well-formed GroupID reaches this
                    // DataTable filter expression.
                    Rs = R.Tables[0].Select(" GroupID = '" + GroupID + "'");
                }
                else
                {
                    // Select with no expression returns all rows, so an invalid or empty GroupID
                    // yields every extra field.
                    Rs = R.Tables[0].Select();
                }

                List<LANRERIAWebItemExtraFieldsSetupInfo> items = new List<LANRERIAWebItemExtraFieldsSetupInfo>();

                foreach (DataRow DR in Rs)
                {
                    LANRERIAWebItemExtraFieldsSetupInfo INFO = new LANRERIAWebItemExtraFieldsSetupInfo();

                    INFO.ID = LANRERIAConvert.ToString(DR["ID"]);
                    INFO.Parent.id = LANRERIAConvert.ToString(DR["GroupID"]);
                    // Only an IsGroup value of exactly 1 takes GroupName. Zero or any other value
                    // takes SubGroupName, so the parent name follows whichever level the row
                    // belongs to.
                    INFO.Parent.name = (LANRERIAConvert.ToInt32(DR["IsGroup"]) == 1) ? LANRERIAConvert.ToString(DR["GroupName"]) : LANRERIAConvert.ToString(DR["SubGroupName"]);
                    INFO.Sequence = LANRERIAConvert.ToInt32(DR["Sequence"]) + 1;
                    INFO.Description = LANRERIAConvert.ToString(DR["AttribCaption"]);
                    INFO.AllowBlank = LANRERIAConvert.ToBoolean(DR["AllowBlank"]);
                    INFO.FieldType = (LANRERIAFieldType)LANRERIAConvert.ToInt32(DR["FieldType"]);

                    // AskInDoc is cast from its stored integer with no range check, like the other
                    // enum fields.
                    INFO.AskInDoc = (LANRERIAItemExtinAskIn)LANRERIAConvert.ToInt32(DR["AskInDoc"]);

                    items.Add(INFO);
                }

                return items;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same filtering as the sub-detail read but without a sequence filter, and wrapped in
        /// try/catch so failures return null.
        /// </summary>
        internal static List<LANRERIAWebItemAttributeSetupInfo> GetItemAttributeInfo(APIExtendedData apiData, string GroupID, string DocumentTypes, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            try
            {
                string sWhere = "";

                if (LANRERIAValidateData.IsValidGUID(GroupID))
                {
                    sWhere += " And GroupID = '" + GroupID + "'";
                }

                if (!string.IsNullOrWhiteSpace(DocumentTypes))
                {
                    sWhere += " And DocumentType In (" + ToSafeNumberList(DocumentTypes) + ")";
                }

                DataSet R = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectItemAttributeProperty, apiData.db_name, new object[] { sWhere }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(R))
                {
                    return null;
                }

                var items = new List<LANRERIAWebItemAttributeSetupInfo>();

                foreach (DataRow DR in R.Tables[0].Rows)
                {
                    LANRERIAWebItemAttributeSetupInfo INFO = new LANRERIAWebItemAttributeSetupInfo();

                    INFO.ID = LANRERIAConvert.ToString(DR["ID"]);
                    INFO.ParentID = LANRERIAConvert.ToString(DR["GroupID"]);
                    INFO.Sequence = LANRERIAConvert.ToInt32(DR["Sequence"]) + 1;
                    INFO.Description = LANRERIAConvert.ToString(DR["AttribCaption"]);
                    INFO.AllowBlank = LANRERIAConvert.ToBoolean(DR["AllowBlank"]);

                    INFO.DocumentType = (LANRERIADocumentBased)LANRERIAConvert.ToInt32(DR["DocumentType"]);

                    // A document type of None is mapped explicitly to ItemMaster with no subtype,
                    // not through GetListTypeForDocumentType.
                    if (INFO.DocumentType == LANRERIADocumentBased.None)
                    {
                        INFO.MasterListType_SubType = new LANRERIAMasterListType_SubType(LANRERIAMasterListType.ItemMaster, LANRERIAMasterListSubType.None);
                    }
                    else
                    {
                        INFO.MasterListType_SubType = LANRERIAConvert.GetListTypeForDocumentType(INFO.DocumentType);
                    }

                    // Item attributes cast ParentID to LANRERIAItemAttributeParentListType, a
                    // different enum from the sub-detail and ledger reads.
                    INFO.FilterBasedOn = (LANRERIAItemAttributeParentListType)LANRERIAConvert.ToInt32(DR["ParentID"]);

                    items.Add(INFO);
                }

                return items;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads ledger attribute setups filtered by optional sequence and document types. It then
        /// keeps only rows without a real group and orders them by Sequence.
        /// </summary>
        internal static List<LANRERIAWebGLAttributeSetupInfo> GetGLAttributeInfo(APIExtendedData apiData, int sequence, string DocumentTypes, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            try
            {
                string sWhere = "";

                if (sequence > 0)
                {
                    // With sequence 1 the query filters on stored Sequence = 0.
                    sWhere += " And Sequence = " + (sequence - 1);
                }

                if (!string.IsNullOrWhiteSpace(DocumentTypes))
                {
                    sWhere += " And DocumentType In (" + ToSafeNumberList(DocumentTypes) + ")";
                }

                DataSet R = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectLedgerAttributeProperty, apiData.db_name, new object[] { sWhere }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(R))
                {
                    return null;
                }

                // Isnull replaces a null GroupID with Guid.Empty before comparing. Null and
                // Guid.Empty rows are kept, and rows with any other GroupID are dropped. The
                // second argument sorts the kept rows by the stored Sequence.
                DataRow[] Rs = R.Tables[0].Select(" Isnull(GroupID,'" + Guid.Empty + "') = '" + Guid.Empty + "'", "Sequence");

                var items = new List<LANRERIAWebGLAttributeSetupInfo>();

                foreach (DataRow DR in Rs)
                {
                    LANRERIAWebGLAttributeSetupInfo INFO = new LANRERIAWebGLAttributeSetupInfo();

                    INFO.ID = LANRERIAConvert.ToString(DR["ID"]);
                    INFO.Sequence = LANRERIAConvert.ToInt32(DR["Sequence"]) + 1;
                    INFO.Description = LANRERIAConvert.ToString(DR["AttribCaption"]);
                    INFO.AttributeType = (LANRERIAGlAttributeType)LANRERIAConvert.ToInt32(DR["DependOn"]);
                    INFO.ApplicableFor = (LANRERIAApplicableForGL)LANRERIAConvert.ToInt32(DR["ApplicableFor"]);

                    INFO.DocumentType = (LANRERIADocumentBased)LANRERIAConvert.ToInt32(DR["DocumentType"]);
                    INFO.MasterListType_SubType = LANRERIAConvert.GetListTypeForDocumentType(INFO.DocumentType);
                    INFO.FilterBasedOn = (LANRERIAMasterListType)LANRERIAConvert.ToInt32(DR["ParentID"]);
                    // AllowBlank is read last here. The order of these assignments does not matter
                    // because each reads its own column.
                    INFO.AllowBlank = LANRERIAConvert.ToBoolean(DR["AllowBlank"]);

                    items.Add(INFO);

                }

                return items;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same shape as GetGLAttributeInfo but runs the ledger multi-detail query, and returns the
        /// same info type.
        /// </summary>
        internal static List<LANRERIAWebGLAttributeSetupInfo> GetGLMultiDetailAttributeInfo(APIExtendedData apiData, int sequence, string DocumentTypes, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;


            try
            {
                string sWhere = "";

                if (sequence > 0)
                {
                    sWhere += " And Sequence = " + (sequence - 1);
                }

                if (!string.IsNullOrWhiteSpace(DocumentTypes))
                {
                    sWhere += " And DocumentType In (" + ToSafeNumberList(DocumentTypes) + ")";
                }

                DataSet R = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectLedgerMDAttributeProperty, apiData.db_name, new object[] { sWhere }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(R))
                {
                    return null;
                }

                // Applies the same null-or-empty GroupID filter and Sequence ordering as the
                // single-detail ledger read.
                DataRow[] Rs = R.Tables[0].Select(" Isnull(GroupID,'" + Guid.Empty + "') = '" + Guid.Empty + "'", "Sequence");

                var items = new List<LANRERIAWebGLAttributeSetupInfo>();

                foreach (DataRow DR in Rs)
                {
                    LANRERIAWebGLAttributeSetupInfo INFO = new LANRERIAWebGLAttributeSetupInfo();

                    INFO.ID = LANRERIAConvert.ToString(DR["ID"]);
                    INFO.Sequence = LANRERIAConvert.ToInt32(DR["Sequence"]) + 1;
                    INFO.Description = LANRERIAConvert.ToString(DR["AttribCaption"]);
                    INFO.AttributeType = (LANRERIAGlAttributeType)LANRERIAConvert.ToInt32(DR["DependOn"]);
                    INFO.ApplicableFor = (LANRERIAApplicableForGL)LANRERIAConvert.ToInt32(DR["ApplicableFor"]);

                    INFO.DocumentType = (LANRERIADocumentBased)LANRERIAConvert.ToInt32(DR["DocumentType"]);
                    INFO.MasterListType_SubType = LANRERIAConvert.GetListTypeForDocumentType(INFO.DocumentType);
                    INFO.AllowBlank = LANRERIAConvert.ToBoolean(DR["AllowBlank"]);

                    INFO.FilterBasedOn = (LANRERIAMasterListType)LANRERIAConvert.ToInt32(DR["ParentID"]);

                    items.Add(INFO);

                }

                return items;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Turns a comma-separated list into a list of plain integers for an In clause. Each part
        /// has spaces and single quotes trimmed, and only parts int.TryParse accepts are kept,
        /// re-formatted. For example, "1, '3',x,4" gives "1,3,4". A null argument would throw on
        /// Split, so every caller checks IsNullOrWhiteSpace first.
        /// </summary>
        private static string ToSafeNumberList(string values)
        {
            List<string> numbers = new List<string>();

            foreach (string part in values.Split(','))
            {
                int number;

                // Parts such as "1.5", "abc" or an empty part from ",," fail TryParse and are
                // silently skipped instead of causing an error.
                if (int.TryParse(part.Trim().Trim('\''), out number))
                {
                    numbers.Add(number.ToString());
                }
            }

            // "NULL" keeps the In clause syntactically valid when nothing parsed. A SQL In list
            // holding only NULL matches no row.
            return numbers.Count > 0 ? string.Join(",", numbers) : "NULL";
        }

        #endregion

        #region "Save"


        /// <summary>
        /// Replaces the stored communication server configuration with the given list. The delete
        /// is queued first and every insert after it, all in one SetData call, so rows saved in
        /// this call are not removed by it. An empty list queues only the delete and so clears the
        /// configuration. A null list is rejected before anything runs.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_CommunicationServerConfiguration(APIExtendedData apiData, List<LANRERIAWebCommunicationServerConfigurationInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject RetObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            string strErrorInfo = string.Empty;

            try
            {

                List<SetDataInfo> setQueries = new List<SetDataInfo>();

                setQueries.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.DeleteCommServerConfigNew));


                foreach (LANRERIAWebCommunicationServerConfigurationInfo INFO in info_list)
                {
                    // Cleaning runs before the parameters are read, so defaults and cleaned values
                    // are what get saved.
                    INFO.SetDefaultValuesAndCleanData();

                    // ServerType is sent twice: as its integer value and as its enum name.
                    setQueries.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveCommServerConfigNew,
                        new QueryParamML(ParamTypeML.ID, INFO.ID),
                        new QueryParamML(ParamTypeML.Varchar, INFO.ServerDescription),
                        new QueryParamML(ParamTypeML.Varchar, INFO.ServerName_URL),
                        new QueryParamML(ParamTypeML.Varchar, INFO.PortNo),
                         new QueryParamML(ParamTypeML.Int, (int)INFO.ServerType),
                         new QueryParamML(ParamTypeML.Varchar, INFO.ServerType.ToString()),
                        new QueryParamML(ParamTypeML.Bool, INFO.SSLRequired),
                        new QueryParamML(ParamTypeML.Int, INFO.TimeOut)));
                }


                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData,
                                                                                    setQueries));

            }

            catch (Exception ex)
            {
                // Any exception, including one from SetDefaultValuesAndCleanData, is returned as
                // an Error result carrying the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }

        }


        /// <summary>
        /// Replaces the current user's briefcase entries. The delete is scoped to apiData.user_id,
        /// and each insert also carries that user id, so other users' entries are untouched.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ConfigureBriefcase(APIExtendedData apiData, LANRERIAMenuMaster MasterType, List<LANRERIAWebConfigureBriefcaseInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject RetObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            string strErrorInfo = string.Empty;

            List<SetDataInfo> setQueries = new List<SetDataInfo>();

            try
            {
                // Queued before any insert so that the new rows for this user survive the delete
                // within the same SetData call.
                setQueries.Add(new SetDataInfo(DatabaseType.Client, LANRERIASetQuerySubType.DeleteConBriefcaseNew,
                    new QueryParamML(ParamTypeML.ID, apiData.user_id)));


                foreach (LANRERIAWebConfigureBriefcaseInfo INFO in info_list)
                {

                    INFO.SetDefaultValuesAndCleanData();

                    // The row ID comes from CommonInfo.ID, and ObjectType is sent both as a number
                    // and as its name.
                    setQueries.Add(new SetDataInfo(DatabaseType.Client, LANRERIASetQuerySubType.SaveConBriefcase,
                        new QueryParamML(ParamTypeML.ID, INFO.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Int, (int)INFO.ObjectType),
                        new QueryParamML(ParamTypeML.Varchar, INFO.ObjectType.ToString()),
                        new QueryParamML(ParamTypeML.Varchar, INFO.Caption),
                        new QueryParamML(ParamTypeML.Varchar, INFO.ImageName),
                        new QueryParamML(ParamTypeML.Varchar, INFO.ToolTipText),
                        new QueryParamML(ParamTypeML.ID, apiData.user_id)));

                }


                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, setQueries));


            }

            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }

        }

        /// <summary>
        /// Looks up one integration configuration for the current division and integration type,
        /// optionally narrowed to a bank and a user. A query error returns Error. No rows still
        /// returns OK, with status none and an empty config value.
        /// </summary>
        internal static LANRERIAServiceRetObject Display_Integration_Config(APIExtendedData apiData, string bank_id, string user_id, AbIntegrationType IntType)
        {
            LANRERIAServiceRetObject s = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                string str =string.Empty;
                string sWhere = "";
                // A bank or user id is added only when it converts to a non-empty Guid, so a blank
                // or malformed id widens the search instead of failing it.
                if (LANRERIAConvert.ToGuid(bank_id) != Guid.Empty)
                    sWhere += " And BankID = '" + bank_id + "'";

                if (LANRERIAConvert.ToGuid(user_id) != Guid.Empty)
                    sWhere += " And UserID = '" + user_id + "'";
                // Parameter order is division, integration type as an integer, then the where
                // fragment.
                DataSet R = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayIntegrationConfig, apiData.db_name, new object[] { apiData.division_id, (int)IntType, sWhere }, false, out str);
 
                if (!string.IsNullOrWhiteSpace(str))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, str));
                }


                LANRERIAIntegrationConfigResponse response = new LANRERIAIntegrationConfigResponse();
                response.status = LANRERIAIntegrationConfigStatus.none;
                response.config_value = "";

                // When there are no rows, ReturnCode is set directly and the default response is
                // serialized without calling ReturnOK.
                if (LANRERIAValidateData.IsNotValidDataSet(R))
                {
                    s.ReturnCode = LANRERIAServiceError.OK;
                    s.JsonDataTable = LANRERIAConvert.ClassToJson(response);
                    return s;
                }

                // Only the first row is used if several match.
                DataRow row = R.Tables[0].Rows[0];

                response.config_value = LANRERIAConvert.ToString(row["ConfigValue"]);
                // Status text is compared with the names of the Stop and Start members. Any other
                // text leaves the status at none.
                if (LANRERIAConvert.ToString(row["status"]) == FCAICICI_Text.Stop.ToString())
                    response.status = LANRERIAIntegrationConfigStatus.stop;
                else if (LANRERIAConvert.ToString(row["status"]) == FCAICICI_Text.Start.ToString())
                    response.status = LANRERIAIntegrationConfigStatus.start;

                s.JsonDataTable = LANRERIAConvert.ClassToJson(response);
                return LANRERIAWebGenericFunction.ReturnOK(s);

            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Processes each shortcut-key row according to its RowStatus. Active and Modify rows are
        /// saved through SaveMaster one at a time, Delete rows go to Delete_Document, and rows with
        /// any other status are skipped. The first failed save returns its result at once, after
        /// earlier rows have already been handled.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_UserShortCutKeys(APIExtendedData apiData, LANRERIAMenuMaster MasterType, List<LANRERIAWebUserShortCutKeysInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject RetObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            List<SetDataInfo> setQueries = new List<SetDataInfo>();

            string strErrorInfo = string.Empty;

            try
            {

                foreach (LANRERIAWebUserShortCutKeysInfo INFO in info_list)
                {

                    if (INFO.RowStatus == LANRERIARowStatus.Active || INFO.RowStatus == LANRERIARowStatus.Modify) //save or update
                    {

                        INFO.SetDefaultValuesAndCleanData();

                        // The list is cleared for each row, so every SaveMaster call receives only
                        // the current row's insert.
                        setQueries.Clear();

                        setQueries.Add(new SetDataInfo(DatabaseType.Client, LANRERIASetQuerySubType.SaveShortCutKeys
                            , new QueryParamML(ParamTypeML.ID, INFO.ID)
                            , new QueryParamML(ParamTypeML.ID, apiData.user_id)
                            , new QueryParamML(ParamTypeML.Int, (int)INFO.ObjectType)
                            , new QueryParamML(ParamTypeML.Varchar, INFO.ObjectType.ToString())
                            , new QueryParamML(ParamTypeML.Int, (int)INFO.ModifierKey)
                            , new QueryParamML(ParamTypeML.Int, (int)INFO.ShortKeys)));


                        LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

                        CommonInfo.ID = INFO.ID;
                        // Active means a new row and Modify an existing one. The mode passed to
                        // SaveMaster follows from this, with the same query in both cases.
                        CommonInfo.NewMode = (INFO.RowStatus == LANRERIARowStatus.Active);

                        RetObj = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, CommonInfo, null, setQueries);

                        if (RetObj.ReturnCode != LANRERIAServiceError.OK)
                        {
                            return RetObj;
                        }

                    }
                    else if (INFO.RowStatus == LANRERIARowStatus.Delete)
                    {
                        // Uses the current time, formatted by ToDateTimeString, as the deletion
                        // timestamp, and an empty string for the last argument.
                        FWDataFunctions.Delete_Document(apiData, MasterType, INFO.ID, LANRERIAConvert.ToDateTimeString(DateTime.Now), "");
                    }
                }


            }

            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }

            // Reached only when every row was processed without a failed save. An empty list also
            // ends here with OK.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
        }

        #endregion
    }
}
