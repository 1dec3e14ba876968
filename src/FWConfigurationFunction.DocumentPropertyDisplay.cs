/*
 * Builds the UI model of a document type's setup from several configuration queries: general
 * settings, per-user permissions, document UDF attributes and report launchers. Setup rows come
 * back in one DataSet and are filtered in memory, always trying the request's division first and
 * falling back to the combined default division only when that yields nothing. Each stored value
 * is a delimited string; settings and user options are parsed into the result's lists. The
 * AutoClose setting is then adjusted per document type, sometimes from another document type's
 * stored setup. Any reported query error or thrown exception makes the method return null instead
 * of a partial model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        #region Document Setup

        /// <summary>
        /// Returns a filled FCANDocumentSetupForUI, or null when a checked query sets strErrorInfo
        /// or anything throws. LoadSetup chooses which per-user rows are read: true reads only the
        /// calling user's rows, false reads every non-default user's rows.
        /// </summary>
        internal static FCANDocumentSetupForUI Display_DocumentProperty(APIExtendedData apiData, LANRERIAMenuMaster DocumentType, Boolean LoadSetup, out string strErrorInfo)
        {
            // Set first so every return path leaves the out value defined; each data call below
            // reassigns it with its own error text.
            strErrorInfo = string.Empty;
            try
            {
                // The result's lists are filled in this order: document settings (including UDF
                // and Label rows), user rows, document UDF attributes, then report launchers.
                FCANDocumentSetupForUI uiDocumentSetup = new FCANDocumentSetupForUI();

                // A single query returns rows for both the request division and the combined
                // default division, and for both default and per-user setup. Every later Select
                // runs on this one table, so the method reads the database once for all of them.
                DataSet dtDocumentSetup = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayDocumentSetup, apiData.db_name, new object[]
               {
                    apiData.division_id,
                    LANRERIAGuidConstants.DefCombinedDivisionID,
                    (int) DocumentType,
                    LANRERIAWebServerConfiguration.GetCompanyDBName()
               }, false, out strErrorInfo);

                // On a reported error the DataSet is not read at all, so a caller sees null plus
                // the error text.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

                DataRow[] rowDocumentSetup = null;
                // Default rows are the ones whose UserID is Guid.Empty. Rows for the request's own
                // division are tried first.
                rowDocumentSetup = dtDocumentSetup.Tables[0].Select(" UserID = '" + Guid.Empty + "' And DivisionID = '" + apiData.division_id + "'");
                if (rowDocumentSetup.Length == 0)
                {
                    // The combined division is used only when the request division has no default
                    // rows at all. Rows are never merged: if the division has only a Label row,
                    // the combined division's Setting row is not read.
                    rowDocumentSetup = dtDocumentSetup.Tables[0].Select("UserID = '" + Guid.Empty + "' And DivisionID = '" + LANRERIAGuidConstants.DefCombinedDivisionID + "'");
                }

                if (rowDocumentSetup != null && rowDocumentSetup.Length > 0)
                {
                    foreach (DataRow dr in rowDocumentSetup)
                    {
                        // The row's Type column decides how Value is read. Types other than
                        // Setting, UDF and Label add nothing.
                        switch ((LANRERIADocumentControlType)LANRERIAConvert.ToInt32(dr["Type"]))
                        {
                            case LANRERIADocumentControlType.Setting:

                                // The dictionary is seeded with every setup type except UDF and
                                // the UserWise_ ones, each with an empty string. Every such type
                                // then appears in the output, even when the stored string leaves
                                // it out.
                                Array aryDocumentSetup = Enum.GetValues(typeof(LANRERIADocumentSetupType));
                                Dictionary<LANRERIADocumentSetupType, string> dicDocumentSetup = new Dictionary<LANRERIADocumentSetupType, string>();

                                foreach (LANRERIADocumentSetupType val in aryDocumentSetup)
                                {
                                    if (val == LANRERIADocumentSetupType.UDF || val.ToString().StartsWith("UserWise_"))
                                        continue;

                                    dicDocumentSetup.Add(val, "");
                                }

                                // Value has the form "key,value|key,value", for example
                                // "5,1|7,2.5". Pieces with fewer than two comma parts are skipped,
                                // such as an empty piece after a trailing '|'. Parts after the
                                // second are ignored.
                                string[] rows = LANRERIAConvert.ToString(dr["Value"]).Split('|');
                                foreach (var row in rows)
                                {
                                    string[] nv = row.Split(',');
                                    if (nv.Length < 2) continue;
                                    // The key is cast from the stored number without a range
                                    // check. The indexer set below adds a key the seeding skipped,
                                    // so any such key found in the string also reaches the output.
                                    LANRERIADocumentSetupType key = (LANRERIADocumentSetupType)LANRERIAConvert.ToInt32(nv[0]);
                                    string val = nv[1];
                                    // Values are normalised by kind. Bool is rewritten as an int
                                    // string, so "1" stays "1". Number is rewritten through
                                    // double, so "2.50" becomes "2.5" in the current culture's
                                    // format. Date and all other kinds are kept as written.
                                    switch (LANRERIAApplicationMethod.GetTypeofDocumentSetupType(key))
                                    {
                                        case LANRERIATypeOfDocumentSetupType.Bool:
                                            dicDocumentSetup[key] = LANRERIAConvert.ToInt32(val).ToString();
                                            break;
                                        case LANRERIATypeOfDocumentSetupType.Number:
                                            dicDocumentSetup[key] = LANRERIAConvert.ToDouble(val).ToString();
                                            break;
                                        case LANRERIATypeOfDocumentSetupType.Date:
                                            dicDocumentSetup[key] = val;
                                            break;
                                        default:
                                            dicDocumentSetup[key] = val;
                                            break;
                                    }
                                }


                                // refID starts as the document type itself, and the switch may
                                // point it at another document type whose stored AutoClose value
                                // is read below. ValueFound stays true only for the cases that
                                // just assign refID. Every other branch, including default, clears
                                // it, so no second lookup runs for them.
                                LANRERIAMenuMaster refID = DocumentType;
                                bool IsReverseBox = false;
                                bool ValueFound = true;
                                switch (DocumentType)
                                {
                                    case LANRERIAMenuMaster.Document_Sales_Invoice:
                                    case LANRERIAMenuMaster.Document_Sales_Invoice_with_Order:
                                    case LANRERIAMenuMaster.Document_Sales_Return:
                                        // The sales invoice family takes its AutoClose value
                                        // straight from the revision setup. Bill of Supply takes
                                        // the same source but inverted.
                                        refID = LANRERIAMenuMaster.Document_Sales_Quotation_Revision;
                                        break;
                                    case LANRERIAMenuMaster.Document_Sales_Bill_of_Supply:
                                        refID = LANRERIAMenuMaster.Document_Sales_Quotation_Revision;
                                        // IsReverseBox makes the looked-up AutoClose value
                                        // inverted rather than copied.
                                        IsReverseBox = true;
                                        break;
                                    case LANRERIAMenuMaster.Document_Store_Issue:
                                        refID = LANRERIAMenuMaster.Document_Store_Receive;
                                        IsReverseBox = true;
                                        break;

                                    case LANRERIAMenuMaster.Document_Work_Order_Multiple_Variant:
                                        refID = LANRERIAMenuMaster.Document_Work_Order_Template;
                                        break;

                                    case LANRERIAMenuMaster.Document_Sales_Debit_Note:
                                        refID = LANRERIAMenuMaster.Document_Debit_Credit_Note;
                                        break;

                                    case LANRERIAMenuMaster.Document_Demand_Estimation:
                                    case LANRERIAMenuMaster.Document_Demand_Planning:
                                    case LANRERIAMenuMaster.Document_Demand_Planning_for_Multiple_Variant:
                                        refID = LANRERIAMenuMaster.Document_Demand_Forecasting;
                                        IsReverseBox = true;
                                        break;

                                    case LANRERIAMenuMaster.Document_Production_Plan:
                                        refID = LANRERIAMenuMaster.Document_Production_Sheet;
                                        IsReverseBox = true;
                                        break;

                                    case LANRERIAMenuMaster.Document_Weaver_Pavu_Consumption:
                                    case LANRERIAMenuMaster.Document_Purchase_Invoice:
                                    case LANRERIAMenuMaster.Purchase_Quotation:
                                    case LANRERIAMenuMaster.Document_Purchase_Return:
                                    case LANRERIAMenuMaster.Document_Purchase_Indent:
                                    case LANRERIAMenuMaster.Document_Stock_Assortment_Package_Search:
                                    case LANRERIAMenuMaster.Document_Sales_EDD:
                                    case LANRERIAMenuMaster.Document_Purchase_EDD:
                                    case LANRERIAMenuMaster.Document_Express_Sales_Order:
                                    case LANRERIAMenuMaster.Document_Yarn_Loan_Jobwork:
                                    case LANRERIAMenuMaster.Document_Yarn_Loan_Jobwork_Return:
                                    case LANRERIAMenuMaster.Production_Intimation:
                                    case LANRERIAMenuMaster.Document_Yarn_Jobwork_Order_with_Quotation:
                                    case LANRERIAMenuMaster.Search_Jobwork_Order:
                                    case LANRERIAMenuMaster.Search_Inward_Gate_Entry:
                                    case LANRERIAMenuMaster.Process_Stitching_Unit_Challan:
                                    case LANRERIAMenuMaster.Document_Payment:
                                    case LANRERIAMenuMaster.Document_Receipt:
                                    case LANRERIAMenuMaster.Document_Bank_to_Bank_Contra:
                                    case LANRERIAMenuMaster.Document_Electronic_Challan:
                                    case LANRERIAMenuMaster.Document_Recurring_Journal:
                                    case LANRERIAMenuMaster.Document_RCM_Journal_including_Input_Tax_Claim:
                                    case LANRERIAMenuMaster.Document_Transporter_Jobwork_Order:
                                    case LANRERIAMenuMaster.Document_Purchase_Invoice_along_with_Yarn_Lifting:
                                    case LANRERIAMenuMaster.Document_Purchase_Quotation_Comparison:
                                    case LANRERIAMenuMaster.Document_Jobwork_Invoice:
                                        // For these document types AutoClose is forced to "0",
                                        // replacing whatever the stored string held.
                                        dicDocumentSetup[LANRERIADocumentSetupType.AutoClose] = "0";
                                        ValueFound = false;
                                        break;
                                    case LANRERIAMenuMaster.Document_Purchase_Order:
                                    case LANRERIAMenuMaster.Document_Jobwork_Order:
                                    case LANRERIAMenuMaster.Document_Budget:
                                    case LANRERIAMenuMaster.Document_MIS:
                                    case LANRERIAMenuMaster.Document_Marketing_EDD:
                                    case LANRERIAMenuMaster.Document_Transaction_Form:
                                    case LANRERIAMenuMaster.Document_Edit_Existing_TF:
                                    case LANRERIAMenuMaster.Document_Append_Existing_TF:
                                    case LANRERIAMenuMaster.Document_Fashion_Trend_Editor:
                                    case LANRERIAMenuMaster.Document_Tailor_Measurement:
                                    case LANRERIAMenuMaster.Document_Tailor_Measurement_Basic:
                                    case LANRERIAMenuMaster.Document_Tailor_Design:
                                    case LANRERIAMenuMaster.Document_Tailor_Disposition:
                                    case LANRERIAMenuMaster.Document_Tailor_Disposition_Revision:
                                    case LANRERIAMenuMaster.Document_Tailor_Disposition_Revision_Basic:
                                        // For these document types AutoClose is forced to "1",
                                        // whatever was stored.
                                        dicDocumentSetup[LANRERIADocumentSetupType.AutoClose] = "1";
                                        ValueFound = false;
                                        break;
                                    case LANRERIAMenuMaster.Document_Store_Receive:
                                    case LANRERIAMenuMaster.Document_Sales_Quotation_Revision:
                                    case LANRERIAMenuMaster.Document_Work_Order_Template:
                                    case LANRERIAMenuMaster.Document_Demand_Forecasting:
                                    case LANRERIAMenuMaster.Document_Production_Sheet:
                                    case LANRERIAMenuMaster.Document_Purchase_DC:
                                        // These are the types other documents read from, so they
                                        // keep the AutoClose value parsed from their own string
                                        // unchanged.
                                        ValueFound = false;
                                        break;
                                    default:
                                        // Any type not listed gets AutoClose "1".
                                        dicDocumentSetup[LANRERIADocumentSetupType.AutoClose] = "1";
                                        ValueFound = false;
                                        break;
                                }

                                if (ValueFound)
                                {
                                    // Reads one Value from ConDocumentSetup for refID's Setting
                                    // row. The ORDER BY sorts the request division as 0 and the
                                    // combined division as 1, so TOP 1 prefers the division's own
                                    // row. Single quotes in the division id are doubled to keep
                                    // the SQL string literal intact.
                                    DataSet dt = FWDataFunctions.GetMiscData(@"select Top 1 Value " +
                                        " from ConDocumentSetup " +
                                        " where ObjectID = " + refID.GetHashCode() + " And Type = " + LANRERIADocumentControlType.Setting.GetHashCode() +
                                        " And DivisionID in ('" + LANRERIAConvert.ToString(apiData.division_id).Replace("'", "''") + "', '" + LANRERIAGuidConstants.DefCombinedDivisionID + "') " +
                                        " Order By (Case When DivisionID = '" + LANRERIAConvert.ToString(apiData.division_id).Replace("'", "''") + "' then 0 else 1 end) ",
                                        apiData.db_name, out strErrorInfo);

                                    // When the referenced type has no setup row, AutoClose keeps
                                    // the value parsed or forced above.
                                    if (!LANRERIAValidateData.IsNotValidDataSet(dt))
                                    {
                                        // The referenced string is scanned only for its AutoClose
                                        // entry, and the first match ends the scan.
                                        string[] revRows = LANRERIAConvert.ToString(dt.Tables[0].Rows[0]["Value"]).Split('|');
                                        foreach (var row in revRows)
                                        {
                                            string[] nv = row.Split(',');
                                            if (nv.Length < 2) continue;
                                            if (LANRERIAConvert.ToInt32(nv[0]) == (int)LANRERIADocumentSetupType.AutoClose)
                                            {
                                                // With inversion, a stored 1 gives "0" and any other
                                                // number gives "1". Example: Store Receive stores
                                                // AutoClose 1, so Store Issue shows "0"; a stored 0
                                                // gives "1". Without inversion the stored number is
                                                // copied as a string.
                                                if (IsReverseBox)
                                                    dicDocumentSetup[LANRERIADocumentSetupType.AutoClose] = LANRERIAConvert.ToInt32(nv[1]) == 1 ? "0" : "1";
                                                else
                                                    dicDocumentSetup[LANRERIADocumentSetupType.AutoClose] = LANRERIAConvert.ToInt32(nv[1]).ToString();
                                                break;
                                            }
                                        }
                                    }
                                }

                                // One display entry is added per dictionary key. If several
                                // Setting rows were selected, each one adds its own full set of
                                // entries.
                                foreach (var key in dicDocumentSetup.Keys)
                                {
                                    uiDocumentSetup.ListDocumentSetup.Add(new LANRERIANewDocumentPropertyDisplay(key, dicDocumentSetup[key]));
                                }
                                break;
                            case LANRERIADocumentControlType.UDF:
                                // UDF and Label rows pass their raw Value through without parsing.
                                uiDocumentSetup.ListDocumentSetup.Add(new LANRERIANewDocumentPropertyDisplay(LANRERIADocumentSetupType.UDF, LANRERIAConvert.ToString(dr["Value"])));
                                break;
                            case LANRERIADocumentControlType.Label:
                                uiDocumentSetup.ListDocumentSetup.Add(new LANRERIANewDocumentPropertyDisplay(LANRERIADocumentSetupType.Label, LANRERIAConvert.ToString(dr["Value"])));
                                break;
                            default:
                                break;
                        }
                    }



                }

                // Per-user rows use the same division-then-combined fallback as the default rows.
                // The UserID filter depends on LoadSetup.
                if (LoadSetup)
                {
                    rowDocumentSetup = dtDocumentSetup.Tables[0].Select(" UserID = '" + apiData.user_id + "' And DivisionID = '" + apiData.division_id + "'");
                    if (rowDocumentSetup.Length == 0)
                    {
                        rowDocumentSetup = dtDocumentSetup.Tables[0].Select("UserID = '" + apiData.user_id + "' And DivisionID = '" + LANRERIAGuidConstants.DefCombinedDivisionID + "'");
                    }
                }
                else
                {
                    // Without LoadSetup, every row whose UserID is not Guid.Empty is taken, giving
                    // one entry per configured user.
                    rowDocumentSetup = dtDocumentSetup.Tables[0].Select(" UserID <> '" + Guid.Empty + "' And DivisionID = '" + apiData.division_id + "'");
                    if (rowDocumentSetup.Length == 0)
                    {
                        rowDocumentSetup = dtDocumentSetup.Tables[0].Select("UserID <> '" + Guid.Empty + "' And DivisionID = '" + LANRERIAGuidConstants.DefCombinedDivisionID + "'");
                    }
                }

                if (rowDocumentSetup != null && rowDocumentSetup.Length > 0)
                {
                    foreach (DataRow dr in rowDocumentSetup)
                    {
                        // Each selected DataRow becomes one user entry carrying its UserID and
                        // UserName pair.
                        FCANDocumentSetupUserRow user = new FCANDocumentSetupUserRow();
                        user.User.SetValue(LANRERIAConvert.ToString(dr["UserID"]), LANRERIAConvert.ToString(dr["UserName"]));

                        // The user Value has the form "type^a;b|type^a;b". Pieces without a '^'
                        // part are skipped, and setup types not handled in the switch are ignored.
                        string[] rows = LANRERIAConvert.ToString(dr["Value"]).Split('|');
                        foreach (var row in rows)
                        {
                            string[] nv = row.Split("^".ToCharArray());
                            if (nv.Length <= 1) continue;

                            // Most options read only the first ';' part. The extra-quantity and
                            // raw-material variance amounts read the second part. For example, an
                            // entry of that kind written as "type^1;10.5" sets the amount to 10.5.
                            string[] v = nv[1].Split(";".ToCharArray());

                            switch ((LANRERIADocumentSetupType)LANRERIAConvert.ToInt32(nv[0]))
                            {
                                case LANRERIADocumentSetupType.UserWise_AllowAdditionalItem:
                                    // The stored integers are cast straight into the option enums
                                    // without a range check.
                                    user.AllowExtraItem = (LANRERIAAdditionalItemOption)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_AllowedExtraQty:
                                    user.ExtraQtyOption = (LANRERIAUserWise_AllowedExtraQty)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_AllowToChangeItemAttribute:
                                    user.AllowToChangeItemAttribute = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_AllowToChangePostingGL:
                                    user.AllowToChangePostingGL = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_AllowToChangeTax:
                                    user.AllowToChangeTax = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_AllowToChangeRate:
                                    user.AllowToChangeRate = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_AllowToChangeBillCharges:
                                    user.AllowToChangeBillCharges = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_AllowToChangeItemCharges:
                                    user.AllowToChangeItemCharges = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_AllowToChangeAttributeTotalQty:
                                    user.AllowToChangeAttributeTotalQty = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_AllowToChangeUIControlValidation:
                                    user.AllowToChangeUIControlValidation = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_AllowDataTransfer:
                                    user.AllowDataTransfer = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_AllowNarrationConfiguration:
                                    user.AllowNarrationConfiguration = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_AllowFinancialReposting:
                                    user.AllowFinancialReposting = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_AllowZeroItemRate:
                                    user.AllowZeroItemRate = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_RateDeviationAllowed:
                                    user.RateDeviationAllowed = (LANRERIARateDeviation)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_DashboardAlertForNew:
                                    user.DashboardAlertForNew = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_DashboardAlertForEdit:
                                    user.DashboardAlertForEdit = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;

                                case LANRERIADocumentSetupType.UserWise_UserExtraQty:
                                    // An entry of this kind needs at least two ';' parts. With
                                    // only one, v[1] throws, and the outer catch returns null for
                                    // the whole call.
                                    user.ExtraQtyAllowed = LANRERIAConvert.ToDouble(v[1]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_UserRMCAdditionalItem:
                                    user.RMConsumptionAdditionalItem = (LANRERIAYesNo)LANRERIAConvert.ToInt32(v[0]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_UserRMCPositiveVariance:
                                    user.RMConsumptionQtyPositiveVariance = LANRERIAConvert.ToDouble(v[1]);
                                    break;
                                case LANRERIADocumentSetupType.UserWise_UserRMCNegtiveVariance:
                                    user.RMConsumptionQtyNegativeVariance = LANRERIAConvert.ToDouble(v[1]);
                                    break;
                            }

                        }

                        // The user row is added even when none of its pieces matched a handled
                        // type, leaving its options at their defaults.
                        uiDocumentSetup.ListUserSetup.Add(user);
                    }
                }

                /*CONFIGURATION -> Document UDF Setup*/

                LANRERIAMenuMaster eMenuID = LANRERIAConvert.GetDocumentUDFBasedOnMenuItem(DocumentType);
                // GetDocumentUDFBasedOnMenuItem gives the menu whose UDF setup this document uses.
                // When it returns the document type itself, the document owns editable UDFs.
                // Otherwise the UDFs come from another menu and are marked non-editable.
                if (eMenuID == DocumentType)
                {
                    uiDocumentSetup.DocumentUDFType = LANRERIADocumentUDFType.Document;
                }
                else
                {
                    uiDocumentSetup.DocumentUDFType = LANRERIADocumentUDFType.DocumentNonEditable;
                }

                // Attribute rows are requested by source menu, division and document type. An
                // empty result for the division is retried with the combined division. An error at
                // either step returns null.
                DataSet dtAttributeConfig = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectEntryAttribute,
                        apiData.db_name,
                        new object[] { eMenuID.GetHashCode(), apiData.division_id, DocumentType.GetHashCode() }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

                if (LANRERIAValidateData.IsNotValidDataSet(dtAttributeConfig))
                {
                    dtAttributeConfig = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectEntryAttribute,
                        apiData.db_name,
                        new object[] { eMenuID.GetHashCode(), LANRERIAGuidConstants.DefCombinedDivisionID, DocumentType.GetHashCode() }, false, out strErrorInfo);

                    if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;
                }

                if (!LANRERIAValidateData.IsNotValidDataSet(dtAttributeConfig))
                {
                    foreach (DataRow dr in dtAttributeConfig.Tables[0].Rows)
                    {
                        FCANDocumentSetupAttributeConfigRow row = new FCANDocumentSetupAttributeConfigRow();
                        // Each attribute row maps Sequence to Index. ApplicableInChild and
                        // AllowBlank count as true only when they equal exactly 1.
                        row.Index = LANRERIAConvert.ToInt32(dr["Sequence"]);
                        row.Applicable = LANRERIAConvert.ToInt32(dr["ApplicableInChild"]) == 1;
                        row.Description = LANRERIAConvert.ToString(dr["AttribCaption"]);
                        row.FieldType = (LANRERIAFieldType)LANRERIAConvert.ToInt32(dr["FieldType"]);
                        row.AllowBlank = LANRERIAConvert.ToInt32(dr["AllowBlank"]) == 1;
                        uiDocumentSetup.ListDocumentUDFSetup.Add(row);
                    }
                }

                /*CONFIGURATION -> Report Launcher Setup*/

                DataSet dtLauncher = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayReportLauncherConfiguration,
                    LANRERIAWebServerConfiguration.GetCompanyDBName(),
                    new object[] { DocumentType.GetHashCode() }, false, out strErrorInfo);

                // The launcher configuration is read from the company database, not the request's
                // db_name, so a failure there also returns null after the earlier lists are
                // filled.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

                if (!LANRERIAValidateData.IsNotValidDataSet(dtLauncher))
                {
                    // Rows are grouped by consecutive LauncherName: a new launcher entry starts
                    // whenever the name differs from the previous row's. Example: names A, A, B
                    // give two launchers, A with two target controls and B with one. A name that
                    // reappears after another name starts a second entry.
                    string preName = string.Empty;
                    FCANDocumentSetupReportLauncherRow row = null;
                    foreach (DataRow dr in dtLauncher.Tables[0].Rows)
                    {

                        if (preName != LANRERIAConvert.ToString(dr["LauncherName"]))
                        {
                            // The first row of each group supplies the launcher's target object,
                            // report and view. Later rows in the group add only their target
                            // control.
                            row = new FCANDocumentSetupReportLauncherRow();
                            row.Name = LANRERIAConvert.ToString(dr["LauncherName"]);
                            row.TargetObject = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["TargetObjectID"]);
                            // The display name is looked up in the resources by the target's enum
                            // name.
                            row.TargetObjectName = LANRERIAResourceUtility.GetStringValue("", row.TargetObject.ToString(), "");
                            row.TargetReport.SetValue(LANRERIAConvert.ToString(dr["TargetReportID"]), LANRERIAConvert.ToString(dr["TargetReportName"]));
                            row.TargetView.SetValue(LANRERIAConvert.ToString(dr["TargetViewID"]), LANRERIAConvert.ToString(dr["TargetViewName"]));
                            uiDocumentSetup.ListReportLauncherSetup.Add(row);
                        }

                        preName = LANRERIAConvert.ToString(dr["LauncherName"]);
                        // Every row adds one target control to the current launcher. The first row
                        // always creates a launcher, because preName starts empty, so row is never
                        // null here unless a LauncherName is itself empty.
                        row.TargetControls.Add(new FCANDocumentSetupReportLauncherRow.TargetControlInfo(
                            LANRERIAConvert.ToString(dr["TargetControlName"]), (LANRERIAReportLauncherValueType)LANRERIAConvert.ToInt32(dr["ValueTypeValue"])));
                    }
                }

                return uiDocumentSetup;
            }
            catch
            {
                // Any exception, including a bad cast or a missing column, yields null.
                // strErrorInfo is not set here, so it holds whatever the last data call left,
                // possibly empty.
                return null;
            }
        }
        #endregion
    }
}
