/*
 * Serves the attribute configuration endpoints of the partial FWConfigurationService. These cover
 * a pick list of document-based sources filtered by the company's business vertical, save and
 * display pairs for the GL, GL multi-detail, master UDF, item, item sub-detail, item multi-detail
 * and item extra-field setups, SD attribute behaviour, and password administration. Nearly every
 * method first resolves APIExtendedData from a fresh result object and stops if that is null. It
 * then either delegates to FWConfigurationFunction or runs a query through LANRERIAWebDataUtility.
 * Display results are serialized into JsonDataTable and sent back through ReturnOK, and failures
 * go back through ReturnWithQuery with a message or RecordNotFound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// FWConfigurationService Class
    /// </summary>
    /// <generation_identifiers>
    /// <gi class="FWConfigurationService" />
    /// </generation_identifiers>
    ///
    public partial class FWConfigurationService : IFWConfigurationInterface
    {
        //*************************************************
        /// <summary>
        /// GetAttributeDocumentBasedOnList
        /// </summary>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        /// <generation_identifiers>
        /// <gi module="FWConfigurationService" type="function" behaviour="POST" dbtask="M_CF_DocBasedList" function="GetAttributeDocumentBasedOnList" encription="NONE" acccheck="NONE" />
        /// </generation_identifiers>
        public LANRERIAServiceRetObject GetAttributeDocumentBasedOnList()
        {
            // msg is filled by GetCompanyDivisionSetup, and any non-blank text there ends the
            // request before the list is built.
            string msg = "";
            // This one object is handed to GetExtendedData and is what comes back if that call
            // yields null, so whatever it holds after the call reaches the caller. On success the
            // same object later receives the JSON and passes through ReturnOK.
            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");

            //<------ Get List -------
            List<LANRERIADocumentBased> list = new List<LANRERIADocumentBased>();

            //<---END   -------

            //<--- Get Extended Info -------
            APIExtendedData info = APIExtendedData.GetExtendedData(result);
            // Without extended data there is no company context to read the business vertical
            // from, so the list cannot be filtered and the request ends here.
            if (info == null) return FWUtilityFunction.ReturnWithQuery(result);

            // The company division setup supplies the business vertical that decides which extra
            // document sources are offered below.
            FCANCompanyDivisionSetup objCDS = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(info, out msg);
            // A blank or whitespace-only msg means success. Any text is returned as the message of
            // a result whose code is still Ok, so callers must read the text rather than the code
            // to tell this outcome from success.
            if (!string.IsNullOrWhiteSpace(msg)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, msg));

            // bVertical is read once and compared against three verticals after the common entries
            // are added; any other vertical gets only the common set.
            LANRERIABusinessVertical bVertical = objCDS.General.BusinessVertical;
            if (!string.IsNullOrWhiteSpace(msg)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, msg));

            //<--- END  Get Extended Info -------

            //<------ Populate data -------
            //add list

            list.Add(LANRERIADocumentBased.Balance_Quotation_Order_LC);
            list.Add(LANRERIADocumentBased.Balance_Quotation_Order_Export_LC);
            list.Add(LANRERIADocumentBased.Balance_Quotation_Order_Project);
            list.Add(LANRERIADocumentBased.Balance_Quotation_Order_NonProject_Sales_Order);
            list.Add(LANRERIADocumentBased.Balance_Quotation_Order_NonProject_Sales_Quotation);
            list.Add(LANRERIADocumentBased.Balance_Sales_Order);
            list.Add(LANRERIADocumentBased.Balance_Sales_Quotation);
            list.Add(LANRERIADocumentBased.Balance_Sales_Contract);
            list.Add(LANRERIADocumentBased.Balance_Necessity_Section_Requisition);
            list.Add(LANRERIADocumentBased.Balance_Necessity_Section_Receipt);
            list.Add(LANRERIADocumentBased.Balance_Store_Indent);
            list.Add(LANRERIADocumentBased.Balance_Store_Issue);
            list.Add(LANRERIADocumentBased.Balance_Purchase_Invoice);
            list.Add(LANRERIADocumentBased.Balance_Purchase_Order);
            list.Add(LANRERIADocumentBased.Balance_Purchase_Requisition);
            list.Add(LANRERIADocumentBased.Balance_Purchase_Order_Extended_Material);
            list.Add(LANRERIADocumentBased.Balance_GateIn_Import);
            list.Add(LANRERIADocumentBased.Balance_Purchase_Receipt);
            list.Add(LANRERIADocumentBased.Balance_PurchaseReceipt_PurchaseOrder);
            list.Add(LANRERIADocumentBased.Balance_Production_Receipt);
            list.Add(LANRERIADocumentBased.Balance_PL_Plan);
            list.Add(LANRERIADocumentBased.Balance_PL_Schedule);
            list.Add(LANRERIADocumentBased.Balance_PL_Issue_to_Production);
            list.Add(LANRERIADocumentBased.Balance_Stock_Purchase_Order);
            list.Add(LANRERIADocumentBased.Balance_BOM_Quotation);
            list.Add(LANRERIADocumentBased.Balance_BOM_Standard);
            list.Add(LANRERIADocumentBased.Balance_PL_Routing);
            list.Add(LANRERIADocumentBased.Balance_PL_Process_Standard);
            list.Add(LANRERIADocumentBased.Project_GeneralDetails);
            list.Add(LANRERIADocumentBased.Project_SalesOrder);
            list.Add(LANRERIADocumentBased.Project_Plan);
            list.Add(LANRERIADocumentBased.UDF_GroupXI);
            list.Add(LANRERIADocumentBased.UDF_GroupXIII);
            list.Add(LANRERIADocumentBased.UDF_GroupI);
            list.Add(LANRERIADocumentBased.UDF_GroupII);
            list.Add(LANRERIADocumentBased.UDF_GroupIII);
            list.Add(LANRERIADocumentBased.UDF_GroupIV);
            list.Add(LANRERIADocumentBased.UDF_GroupV);
            list.Add(LANRERIADocumentBased.UDF_GroupVI);
            list.Add(LANRERIADocumentBased.UDF_GroupVII);
            list.Add(LANRERIADocumentBased.UDF_GroupVIII);
            list.Add(LANRERIADocumentBased.UDF_GroupIX);
            list.Add(LANRERIADocumentBased.UDF_GroupX);
            

            // Vertical-specific entries are appended after the 43 common ones, so they always sit
            // at the end, just before Not Applicable. Worked counts including that final row:
            // DATACENTER gives 43 + 12 + 1 = 56 rows, HOTEL and MASTERACCOUNTING each give 43 + 4
            // + 1 = 48, and any other vertical gives 44.
            if (bVertical == LANRERIABusinessVertical.DATACENTER)
            {
                // DATACENTER adds the CRM balances and plans, job requisition, and the UDF group
                // XII that the common set leaves out.
                list.Add(LANRERIADocumentBased.Balance_CRM_Plan);
                list.Add(LANRERIADocumentBased.Balance_CRM_Salesmen_Plan);
                list.Add(LANRERIADocumentBased.Balance_CRM_AccountsReceivable);
                list.Add(LANRERIADocumentBased.Balance_CRM_DocumentRegister);
                list.Add(LANRERIADocumentBased.Balance_CRM_ProjectDocumentRegister);
                list.Add(LANRERIADocumentBased.Balance_CRM_Timesheet);
                list.Add(LANRERIADocumentBased.Project_CRM_Plan);
                list.Add(LANRERIADocumentBased.Project_CRM_Salesmen_Plan);
                list.Add(LANRERIADocumentBased.Project_CRM_Schedule);
                list.Add(LANRERIADocumentBased.Project_CRM_DemandNote);
                list.Add(LANRERIADocumentBased.Balance_Job_Requisition);
                list.Add(LANRERIADocumentBased.UDF_GroupXII);
            }
            else if (bVertical == LANRERIABusinessVertical.HOTEL)
            {
                list.Add(LANRERIADocumentBased.Balance_Room_Invoice);
                list.Add(LANRERIADocumentBased.Balance_IdentityCard);
                list.Add(LANRERIADocumentBased.Balance_Folio_Invoice);
                list.Add(LANRERIADocumentBased.Balance_Room_Reservation);
            }
            else if (bVertical == LANRERIABusinessVertical.MASTERACCOUNTING)

            {
                // MASTERACCOUNTING adds the four GSTR return balances. The branches are exclusive,
                // so a company gets at most one of these three extra sets.
                list.Add(LANRERIADocumentBased.Balance_GSTR1);
                list.Add(LANRERIADocumentBased.Balance_GSTR2);
                list.Add(LANRERIADocumentBased.Balance_GSTR3B);
                list.Add(LANRERIADocumentBased.Balance_GSTR9);
            }
            // Each enum value becomes an IDName pair. The ID is item.GetHashCode() as text, which
            // for an int-backed enum is the member's numeric value, so the client receives a
            // number rather than the member name. The caption is looked up through
            // LANRERIAResourceUtility with the member name from ToString() as the key, so renaming
            // an enum member changes the lookup key.
            List<IDName> info_list = new List<IDName>();
            // The foreach walks the list in insertion order, so the pick list order is exactly the
            // order of the Add calls above.
            foreach (LANRERIADocumentBased item in list)
                info_list.Add(new IDName(item.GetHashCode().ToString(), LANRERIAResourceUtility.GetStringValue("", item.ToString(), "")));

            //add the last item 
            info_list.Add(new IDName("0", "Not Applicable"));

            //<------ Populate Json -------
            result.JsonDataTable = LANRERIAConvert.ClassToJson(info_list);

            // By this point the trailing Not Applicable row with ID "0" has been added after every
            // enum entry, so the serialized list is never empty and that row is always last.
            return LANRERIAWebGenericFunction.ReturnOK(result);
        }

        //*************************************************
        /// <summary>
        /// SaveUpdate_GLAttributeSetup
        /// </summary>
        /// <param name="info_list">List of LANRERIAWebGLAttributeSetupInfo(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        /// <generation_identifiers>
        /// <gi module="FWConfigurationService" type="function" behaviour="POST" dbtask="M_F_GL_ATTRIBUTE_SETUP_SAVEUPDATE" function="SaveUpdate_GLAttributeSetup" encription="LANRERIAInput" acccheck="NONE" />
        /// </generation_identifiers>
        public LANRERIAServiceRetObject SaveUpdate_GLAttributeSetup(List<LANRERIAWebGLAttributeSetupInfo> info_list)
        {
            // The null check runs before extended data is fetched, so a missing list is rejected
            // as InvalidInput without touching company context. An empty list is not rejected here
            // and is passed on to FWConfigurationFunction.
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            // Unlike the Display methods, this save path has no try/catch, so an exception from
            // GetExtendedData or the save function propagates out of the method.
            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");

            //<--- Get Extended Info -------
            APIExtendedData info = APIExtendedData.GetExtendedData(result);
            // The menu master LANRERIA_MASTER_JOURNAL_ATTRIBUTE_DEFINITION passed below selects
            // the GL attribute set. SaveUpdate_GLMultiDetailAttributeSetup calls the same function
            // with LANRERIA_MASTER_JAA_ATTRIBUTE_DEFINITION, so that key is the only difference
            // between the two saves.
            if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
            //<--- END  Get Extended Info -------

            return FWUtilityFunction.ReturnWithQuery(
                            FWConfigurationFunction.SaveUpdate_GLAttributeSetup(info,
                            LANRERIAMenuMaster.LANRERIA_MASTER_JOURNAL_ATTRIBUTE_DEFINITION,
                            info_list));
        }
        /// <summary>
        /// Display_GLAttributeSetup
        /// </summary>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        public LANRERIAServiceRetObject Display_GLAttributeSetup()
        {
            // msg receives the error text from the fetch, and its blank or non-blank state decides
            // whether the call failed, independently of the list.
            string msg = string.Empty;

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");
            // The try block turns any exception, including one thrown while fetching extended
            // data, into a result whose code is Ok and whose text is the exception message.
            try
            {
                //<--- Get Extended Info -------
                APIExtendedData info = APIExtendedData.GetExtendedData(result);
                if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
                //<--- END  Get Extended Info -------

                List<LANRERIAWebGLAttributeSetupInfo> oList = FWConfigurationFunction.GetGLAttributeInfo(info, 0, "", out msg);
                // The message is checked before the null list, so when the fetch reports both, the
                // caller sees the message rather than RecordNotFound. The 0 and empty string given
                // to GetGLAttributeInfo above are fixed at this layer.
                if (!string.IsNullOrWhiteSpace(msg)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, msg));
                // Only a null list yields RecordNotFound. An empty non-null list is serialized and
                // returned as success.
                if (oList == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotFound, ""));

                //formate result
                // <-------------- User Section Starts Here -------------->


                result.JsonDataTable = LANRERIAConvert.ClassToJson(oList);
                

                return LANRERIAWebGenericFunction.ReturnOK(result);
            }
            catch (Exception ex)
            {
                // The exception text becomes the result message under an Ok code, matching the
                // message-only convention used for fetch errors above.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, ex.Message));
            }
        }
        //*************************************************
        /// <summary>
        /// SaveUpdate_GLMultiDetailAttributeSetup
        /// </summary>
        /// <param name="info_list">List of LANRERIAWebGLAttributeSetupInfo(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        /// <generation_identifiers>
        /// <gi module="FWConfigurationService" type="function" behaviour="POST" dbtask="M_F_GL_ADA_ATTRIBUTE_SETUP_SAVEUPDATE" function="SaveUpdate_GLMultiDetailAttributeSetup" encription="LANRERIAInput" acccheck="NONE" />
        /// </generation_identifiers>
        public LANRERIAServiceRetObject SaveUpdate_GLMultiDetailAttributeSetup(List<LANRERIAWebGLAttributeSetupInfo> info_list)
        {
            // Same input rule as the GL save: null is InvalidInput, and an empty list goes
            // through.
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");

            //<--- Get Extended Info -------
            APIExtendedData info = APIExtendedData.GetExtendedData(result);
            // The multi-detail save differs from the GL save only in the menu master key,
            // LANRERIA_MASTER_JAA_ATTRIBUTE_DEFINITION, so both setups share one save routine and
            // are told apart by that key.
            if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
            //<--- END  Get Extended Info -------

            return FWUtilityFunction.ReturnWithQuery(
                            FWConfigurationFunction.SaveUpdate_GLAttributeSetup(info,
                            LANRERIAMenuMaster.LANRERIA_MASTER_JAA_ATTRIBUTE_DEFINITION,
                            info_list));
        }
        //*************************************************
        /// <summary>
        /// Display_GLMultiDetailAttributeSetup
        /// </summary>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        /// <generation_identifiers>
        /// <gi module="FWConfigurationService" type="function" behaviour="POST" dbtask="M_F_GL_ADA_ATTRIBUTE_SETUP" function="Display_GLMultiDetailAttributeSetup" encription="NONE" acccheck="NONE" />
        /// </generation_identifiers>
        public LANRERIAServiceRetObject Display_GLMultiDetailAttributeSetup()
        {
            string msg = string.Empty;

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");
            try
            {
                //<--- Get Extended Info -------
                APIExtendedData info = APIExtendedData.GetExtendedData(result);
                if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
                //<--- END  Get Extended Info -------

                List<LANRERIAWebGLAttributeSetupInfo> oList = FWConfigurationFunction.GetGLMultiDetailAttributeInfo(info, 0, "", out msg);
                // This mirrors Display_GLAttributeSetup step for step. Only the fetch function
                // differs, GetGLMultiDetailAttributeInfo instead of GetGLAttributeInfo, with the
                // same 0 and empty-string arguments.
                if (!string.IsNullOrWhiteSpace(msg)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, msg));
                if (oList == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotFound, ""));

                //formate result
                // <-------------- User Section Starts Here -------------->


                result.JsonDataTable = LANRERIAConvert.ClassToJson(oList);
                

                // Success returns the same result object that GetExtendedData received, now
                // carrying the serialized list.
                return LANRERIAWebGenericFunction.ReturnOK(result);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, ex.Message));
            }
        }
        //*************************************************
        /// <summary>
        /// SaveUpdate_MasterUDF
        /// </summary>
        /// <param name="MasterUDFType">Master UDF Type(in) </param>
        /// <param name="info_list">List of LANRERIAWebMasterUDFSetupInfo(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        public LANRERIAServiceRetObject SaveUpdate_MasterUDF(LANRERIAMasterUDFType MasterUDFType,List<LANRERIAWebMasterUDFSetupInfo> info_list)
        {
            // MasterUDFType is an enum value type and cannot be null, so only the list is checked;
            // both are later handed to SaveUpdate_MasterUDF with the extended data.
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");

            //<--- Get Extended Info -------
            APIExtendedData info = APIExtendedData.GetExtendedData(result);
            // Unlike the other saves, no menu master constant is supplied here. The MasterUDFType
            // chosen by the caller selects which UDF set is written.
            if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
            //<--- END  Get Extended Info -------

            return FWUtilityFunction.ReturnWithQuery(
                            FWConfigurationFunction.SaveUpdate_MasterUDF(info,MasterUDFType,
                            info_list));
        }
        /// <summary>
        /// Display_MasterUDF
        /// </summary>
        /// <param name="MasterUDFType">Master UDF Type(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        public LANRERIAServiceRetObject Display_MasterUDF(LANRERIAMasterUDFType MasterUDFType)
        {
            string msg = string.Empty;

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");
            // The try covers both the query and the row mapping, so a conversion failure in any
            // row ends the whole call with the exception text instead of returning a partial list.
            try
            {
                //<--- Get Extended Info -------
                APIExtendedData info = APIExtendedData.GetExtendedData(result);
                if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
                //<--- END  Get Extended Info -------

                DataSet oDs = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMasterUDFConfig, info.db_name, new object[] { (int)MasterUDFType }, false, out msg, true);
                // The query is chosen by SelectMasterUDFConfig and receives the UDF type as its
                // integer value, and info.db_name names the database it runs against. A message
                // from GetData ends the call before the result set is looked at.
                if (!string.IsNullOrWhiteSpace(msg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, msg));

                // The list is created before the data set is checked, so when no valid data comes
                // back the method still returns success with an empty list.
                // GetItemAttributeSetupForAllGroup, by contrast, returns RecordNotFound for an
                // invalid data set.
                List<LANRERIAWebMasterUDFSetupInfo> oList = new List<LANRERIAWebMasterUDFSetupInfo>();
                if (!LANRERIAValidateData.IsNotValidDataSet(oDs))
                {
                    // The filter keeps only rows with no group. Isnull swaps a null GroupID for
                    // the empty Guid, so rows whose GroupID is null and rows whose GroupID already
                    // is the empty Guid both match. Rows are ordered by the Sequence column before
                    // mapping, which fixes the order of the JSON list.
                    DataRow[] childRows = oDs.Tables[0].Select(" Isnull(GroupID,'" + Guid.Empty + "') = '" + Guid.Empty + "'", "Sequence");

                    foreach (DataRow drInfo in childRows)
                    {
                        LANRERIAWebMasterUDFSetupInfo info1 = new LANRERIAWebMasterUDFSetupInfo();
                        info1.ID = LANRERIAConvert.ToString(drInfo["ID"]);
                        // Sequence is shifted up by one on the way out, so stored values 0, 1 and
                        // 2 come back as 1, 2 and 3.
                        info1.Sequence = (LANRERIAConvert.ToInt32(drInfo["Sequence"]) +1);
                        info1.Description = LANRERIAConvert.ToString(drInfo["AttribCaption"]);
                        // This is a raw cast from the stored integer. A value that has no
                        // LANRERIAFieldType member still converts without error and is serialized
                        // as a number.
                        info1.FieldType = (LANRERIAFieldType)LANRERIAConvert.ToInt32(drInfo["FieldType"]);
                        info1.AllowBlank = LANRERIAConvert.ToBoolean(drInfo["AllowBlank"]);
                        info1.AskInDoc = LANRERIAConvert.ToBoolean(drInfo["AskInDoc"]);
                        // Rows whose GroupID is set never reach this list, so grouped UDF entries
                        // are absent from the result.
                        oList.Add(info1);
                    }
                }


                result.JsonDataTable = LANRERIAConvert.ClassToJson(oList);

                return LANRERIAWebGenericFunction.ReturnOK(result);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, ex.Message));
            }
        }

        //*************************************************
        /// <summary>
        /// SaveUpdate_ItemSubDetailAttributeSetup
        /// </summary>
        /// <param name="info_list">List of LANRERIAWebItemSubDetailAttributeSetupInfo(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        /// <generation_identifiers>
        /// <gi module="FWConfigurationService" type="function" behaviour="POST" dbtask="M_F_ATTRIBSETUP_ITEM_SAVEUPDATE" function="SaveUpdate_ItemSubDetailAttributeSetup" encription="LANRERIAInput" acccheck="NONE" />
        /// </generation_identifiers>
        public LANRERIAServiceRetObject SaveUpdate_ItemSubDetailAttributeSetup(List<LANRERIAWebItemSubDetailAttributeSetupInfo> info_list)
        {
            // The checks follow the same order as the other saves: the list first, then extended
            // data.
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");

            //<--- Get Extended Info -------
            APIExtendedData info = APIExtendedData.GetExtendedData(result);
            // The sub-detail save passes LANRERIA_MASTER_ITEM_ADA_ATTRIBUTE, while
            // SaveUpdate_ItemAttributeSetup passes LANRERIA_MASTER_ITEM_ATTRIBUTE. The two saves
            // use separate functions as well as separate keys.
            if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
            //<--- END  Get Extended Info -------

            return FWUtilityFunction.ReturnWithQuery(
                            FWConfigurationFunction.SaveUpdate_ItemSubDetailAttributeSetup(info,
                            LANRERIAMenuMaster.LANRERIA_MASTER_ITEM_ADA_ATTRIBUTE,
                            info_list));
        }
        //*************************************************
        /// <summary>
        /// Display_ItemSubDetailAttributeSetup
        /// </summary>
        /// <param name="GroupID">Group ID(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        public LANRERIAServiceRetObject Display_ItemSubDetailAttributeSetup(string GroupID)
        {
            string msg = string.Empty;

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");
            try
            {
                //<--- Get Extended Info -------
                APIExtendedData info = APIExtendedData.GetExtendedData(result);
                if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
                //<--- END  Get Extended Info -------

                List<LANRERIAWebItemSubDetailAttributeSetupInfo> oList = FWConfigurationFunction.Display_ItemSubDetailAttributeSetup(info, GroupID, "", 0, out msg);
                // GroupID is passed through as received, followed by an empty string and 0. No
                // check on GroupID is made here, so a null or empty group reaches
                // FWConfigurationFunction.Display_ItemSubDetailAttributeSetup as is.
                if (!string.IsNullOrWhiteSpace(msg)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, msg));
                if (oList == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotFound, ""));

                //formate result
                // <-------------- User Section Starts Here -------------->


                result.JsonDataTable = LANRERIAConvert.ClassToJson(oList);
                

                // A non-null list, even an empty one, is returned as success here.
                return LANRERIAWebGenericFunction.ReturnOK(result);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, ex.Message));
            }
        }
        //*************************************************
        /// <summary>
        /// SaveUpdate_ItemMultiDetailAttributeSetup
        /// </summary>
        /// <param name="info">LANRERIAWebItemMultiDetailAttributeSetupInfo(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        /// <generation_identifiers>
        /// <gi module="FWConfigurationService" type="function" behaviour="POST" dbtask="M_F_ATTRIBSETUP_ITEMADA_SAVEUPDATE" function="SaveUpdate_ItemMultiDetailAttributeSetup" encription="LANRERIAInput" acccheck="NONE" />
        /// </generation_identifiers>
        public LANRERIAServiceRetObject SaveUpdate_ItemMultiDetailAttributeSetup(LANRERIAWebItemMultiDetailAttributeSetupInfo info)
        {
            // This save takes a single LANRERIAWebItemMultiDetailAttributeSetupInfo rather than a
            // list, so the null check is on that object. The extended data is held as ext_info
            // because the name info is already taken by the input.
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");

            //<--- Get Extended Info -------
            APIExtendedData ext_info = APIExtendedData.GetExtendedData(result);
            // No menu master key is passed here; the object and the extended data are all that
            // SaveUpdate_ItemMultiDetailAttributeSetup receives from this layer.
            if (ext_info == null) return FWUtilityFunction.ReturnWithQuery(result);
            //<--- END  Get Extended Info -------

            return FWUtilityFunction.ReturnWithQuery(
                            FWConfigurationFunction.SaveUpdate_ItemMultiDetailAttributeSetup(ext_info,info
                           ));
        }
        //*************************************************
        /// <summary>
        /// Display_ItemMultiDetailAttributeSetup
        /// </summary>
        /// <param name="GroupID">Group ID(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        public LANRERIAServiceRetObject Display_ItemMultiDetailAttributeSetup(string GroupID)
        {
            string msg = string.Empty;

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");
            try
            {
                //<--- Get Extended Info -------
                APIExtendedData info = APIExtendedData.GetExtendedData(result);
                if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
                //<--- END  Get Extended Info -------

                LANRERIAWebItemMultiDetailAttributeSetupInfo oList = FWConfigurationFunction.GetItemMultiDetailAttributeInfo(info, GroupID, "", out msg);
                // GetItemMultiDetailAttributeInfo returns one object for the group rather than a
                // list, despite the variable name oList, and that single object is what gets
                // serialized.
                if (!string.IsNullOrWhiteSpace(msg)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, msg));
                // A null result with no message is reported as RecordNotFound with an empty
                // message.
                if (oList == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotFound, ""));

                //formate result
                // <-------------- User Section Starts Here -------------->


                result.JsonDataTable = LANRERIAConvert.ClassToJson(oList);
                

                return LANRERIAWebGenericFunction.ReturnOK(result);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, ex.Message));
            }
        }
        //*************************************************
        /// <summary>
        /// SaveUpdate_ItemAttributeSetup
        /// </summary>
        /// <param name="info_list">List of LANRERIAWebItemAttributeSetupInfo(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        /// <generation_identifiers>
        /// <gi module="FWConfigurationService" type="function" behaviour="POST" dbtask="M_F_ATTRIBSETUP_ITEM_SAVEUPDATE" function="SaveUpdate_ItemAttributeSetup" encription="LANRERIAInput" acccheck="NONE" />
        /// </generation_identifiers>
        public LANRERIAServiceRetObject SaveUpdate_ItemAttributeSetup(List<LANRERIAWebItemAttributeSetupInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");

            //<--- Get Extended Info -------
            APIExtendedData info = APIExtendedData.GetExtendedData(result);
            // LANRERIA_MASTER_ITEM_ATTRIBUTE is the key passed here, and the switch in
            // GetItemAttributeSetupForAllGroup maps the ADA setup screen to the same key. A change
            // to this key therefore has to be matched in that switch.
            if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
            //<--- END  Get Extended Info -------

            return FWUtilityFunction.ReturnWithQuery(
                            FWConfigurationFunction.SaveUpdate_ItemAttributeSetup(info,
                            LANRERIAMenuMaster.LANRERIA_MASTER_ITEM_ATTRIBUTE,
                            info_list));
        }
        //*************************************************
        /// <summary>
        /// Display_ItemAttributeSetup
        /// </summary>
        /// <param name="GroupID">Group ID(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        /// <generation_identifiers>
        /// <gi module="FWConfigurationService" type="function" behaviour="POST" dbtask="M_F_ATTRIBSETUP_ITEM_DIS" function="Display_ItemAttributeSetup" encription="NONE" acccheck="NONE" />
        /// </generation_identifiers>
        public LANRERIAServiceRetObject Display_ItemAttributeSetup(string GroupID)
        {
            string msg = string.Empty;

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");
            try
            {
                //<--- Get Extended Info -------
                APIExtendedData info = APIExtendedData.GetExtendedData(result);
                if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
                //<--- END  Get Extended Info -------

                List<LANRERIAWebItemAttributeSetupInfo> oList = FWConfigurationFunction.GetItemAttributeInfo(info, GroupID, "", out msg);
                // GetItemAttributeInfo gets GroupID and an empty string. The remaining steps match
                // the other Display methods: message first, then null, then serialize.
                if (!string.IsNullOrWhiteSpace(msg)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, msg));
                if (oList == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotFound, ""));

                //formate result
                // <-------------- User Section Starts Here -------------->


                result.JsonDataTable = LANRERIAConvert.ClassToJson(oList);
                

                return LANRERIAWebGenericFunction.ReturnOK(result);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, ex.Message));
            }
        }
        //*************************************************
        /// <summary>
        /// SaveUpdate_ItemExtraFieldsSetup
        /// </summary>
        /// <param name="info_list">List of LANRERIAWebItemExtraFieldsSetupInfo(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        public LANRERIAServiceRetObject SaveUpdate_ItemExtraFieldsSetup(List<LANRERIAWebItemExtraFieldsSetupInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");

            //<--- Get Extended Info -------
            APIExtendedData info = APIExtendedData.GetExtendedData(result);
            // The save routine gets the extra-fields menu master key and the list. As with the
            // other saves, its result is returned through ReturnWithQuery whether it succeeded or
            // not.
            if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
            //<--- END  Get Extended Info -------

            return FWUtilityFunction.ReturnWithQuery(
                            FWConfigurationFunction.SaveUpdate_ItemExtraFieldsSetup(info,
                            LANRERIAMenuMaster.LANRERIA_MASTER_ITEM_EXTRA_FIELDS,
                            info_list));
        }
        /// <summary>
        /// Display_ItemExtraFieldsSetup
        /// </summary>
        /// <param name="GroupID">Group ID(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        public LANRERIAServiceRetObject Display_ItemExtraFieldsSetup(string GroupID)
        {
            string msg = string.Empty;

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");
            try
            {
                //<--- Get Extended Info -------
                APIExtendedData info = APIExtendedData.GetExtendedData(result);
                if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
                //<--- END  Get Extended Info -------

                List<LANRERIAWebItemExtraFieldsSetupInfo> oList = FWConfigurationFunction.Display_ItemExtraFieldsSetup(info, GroupID,  out msg);
                // Display_ItemExtraFieldsSetup takes only GroupID and the out message, without the
                // extra empty-string or numeric arguments that the other item displays pass.
                if (!string.IsNullOrWhiteSpace(msg)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, msg));
                if (oList == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotFound, ""));

                //formate result
                // <-------------- User Section Starts Here -------------->


                result.JsonDataTable = LANRERIAConvert.ClassToJson(oList);
                

                return LANRERIAWebGenericFunction.ReturnOK(result);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, ex.Message));
            }
        }

        /// <summary>
        /// GetItemAttributeSetupForAllGroup
        /// </summary>
        /// <param name="AttributeType">AttributeType(in)</param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        public LANRERIAServiceRetObject GetItemAttributeSetupForAllGroup(LANRERIAMenuMaster AttributeType)
        {
            string msg = string.Empty;

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");
            try
            {
                //<--- Get Extended Info -------
                APIExtendedData info = APIExtendedData.GetExtendedData(result);
                // Past this check, iMenuMaster starts as Invalid and is changed only by a matching
                // case of the switch, so it also serves as the validation flag.
                if (info == null) return FWUtilityFunction.ReturnWithQuery(result);
                //<--- END  Get Extended Info -------

                LANRERIAMenuMaster iMenuMaster = LANRERIAMenuMaster.Invalid;

                //validate
                switch (AttributeType)
                {
                    // This maps the requested setup screen to the menu master under which its
                    // attributes are stored. The ADA setup reads LANRERIA_MASTER_ITEM_ATTRIBUTE
                    // and the multi-detail setup reads LANRERIA_MASTER_ITEM_ADA_ATTRIBUTE, which
                    // is the same key SaveUpdate_ItemSubDetailAttributeSetup writes with.
                    case LANRERIAMenuMaster.LANRERIA_MASTER_ITEM_ADA_ATTRIBUTE_SETUP:
                        iMenuMaster = LANRERIAMenuMaster.LANRERIA_MASTER_ITEM_ATTRIBUTE;
                        break;
                    case LANRERIAMenuMaster.LANRERIA_MASTER_ITEM_MULTIDETAIL_ATT_SETUP:
                        iMenuMaster = LANRERIAMenuMaster.LANRERIA_MASTER_ITEM_ADA_ATTRIBUTE;
                        break;
                    case LANRERIAMenuMaster.LANRERIA_MASTER_ITEM_EXTRA_FIELDS_SETUP:
                        // The extra-fields screen is read under its own attribute key, separate
                        // from the two item attribute keys above.
                        iMenuMaster = LANRERIAMenuMaster.LANRERIA_MASTER_ITEM_EXTRA_FIELDS_ATTRIBUTE;
                        break;
                }

                // The switch has no default, so iMenuMaster stays Invalid for every value other
                // than the three setup screens. For example, passing the storage key
                // LANRERIA_MASTER_ITEM_ATTRIBUTE itself, rather than
                // LANRERIA_MASTER_ITEM_ADA_ATTRIBUTE_SETUP, is rejected here as InvalidInput.
                if (iMenuMaster == LANRERIAMenuMaster.Invalid)
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Invalid Input: MasterType"));


                // The mapped key, not the requested screen, is sent to the query as an integer,
                // and no GroupID is passed.
                DataSet oDs = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetItemAttributeSetupForAllGroup,
                                                        info.db_name,
                                                        new object[] { (int)iMenuMaster },
                                                        false, out msg, true);
                if (!string.IsNullOrWhiteSpace(msg)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, msg));
                // Unlike the list-based Display methods, emptiness here is judged on the data set
                // itself: when IsNotValidDataSet is true, the result is RecordNotFound.
                if (LANRERIAValidateData.IsNotValidDataSet(oDs)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordNotFound, ""));

                // Only the first table is used, and DataTableToJSon converts it directly instead
                // of mapping it into a setup class. The JSON shape therefore follows the query's
                // columns.
                result.JsonDataTable = LANRERIAConvert.DataTableToJSon(oDs.Tables[0]);


                return LANRERIAWebGenericFunction.ReturnOK(result);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, ex.Message));
            }
        }


        //*************************************************
        /// <summary>
        /// Display_SDAttributeBehaviour
        /// </summary>
        /// <param name="DocumentType">Document Type(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        /// <generation_identifiers>
        /// <gi module="FWConfigurationService" type="function" behaviour="GET" dbtask="M_F_ATTRDATA_DIS" function="Display_SDAttributeBehaviour" encription="NONE" acccheck="NONE" />
        /// </generation_identifiers>
        public LANRERIAServiceRetObject Display_SDAttributeBehaviour(LANRERIAMenuMaster DocumentType)
        {
            string msg = "";

            //<------ Default return value -------
            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");

            // This method has no try/catch, so exceptions from GetExtendedData or the fetch
            // propagate to the caller.
            APIExtendedData info = APIExtendedData.GetExtendedData(result);
            if (info == null) return FWUtilityFunction.ReturnWithQuery(result);

            //<--- Calling API function -------
            FCANDocumentItemProperty ret = FWConfigurationFunction.Display_SDAttributeBehaviour(info, DocumentType, out msg);
            // DocumentType is passed straight to the fetch, and a message from it takes priority
            // over the null check that follows. A null FCANDocumentItemProperty without a message
            // comes back as an Ok-coded result whose text names the API, not as RecordNotFound.
            if (!string.IsNullOrWhiteSpace(msg))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, msg));

            //<--- Check inner msg from inner task -------
            if (ret == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "API: Display_SDAttributeBehaviour "));

            //<------ Populate Json -------
            result.JsonDataTable = LANRERIAConvert.ClassToJson(ret);

            return LANRERIAWebGenericFunction.ReturnOK(result);
        }
        //*************************************************
        /// <summary>
        /// Save_SDAttributeBehaviour
        /// </summary>
        /// <param name="DocumentType">Document Type(in) </param>
        /// <param name="DocumentItemProperty">Document Item Property(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        /// <generation_identifiers>
        /// <gi module="FWConfigurationService" type="function" behaviour="POST" dbtask="M_F_ATTRDATA_SAVE" function="Save_SDAttributeBehaviour" encription="NONE" acccheck="NONE" />
        /// </generation_identifiers>
        public LANRERIAServiceRetObject Save_SDAttributeBehaviour(LANRERIAMenuMaster DocumentType,FCANDocumentItemProperty DocumentItemProperty)
        {
            // This save neither checks DocumentItemProperty for null nor fetches extended data.
            // Both arguments go straight to FWConfigurationFunction.Save_SDAttributeBehaviour, and
            // its result is returned through ReturnWithQuery.
            return FWUtilityFunction.ReturnWithQuery(
                            FWConfigurationFunction.Save_SDAttributeBehaviour(DocumentType,
                            DocumentItemProperty));
        }
        /// <summary>
        /// SaveUpdate_PasswordAdministration
        /// </summary>
        /// <param name="info">LANRERIAWebPasswordAdministrationInfo(in) </param>
        /// <returns> LANRERIAServiceRetObject  </returns>
        /// <pre></pre>
        public LANRERIAServiceRetObject SaveUpdate_PasswordAdministration(LANRERIAWebPasswordAdministrationInfo info)
        {
            // Only a null info object is rejected here; its fields are not inspected before it
            // reaches SaveUpdate_PasswordAdministration.
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.Ok, "Error");

            //<--- Get Extended Info -------
            APIExtendedData ext_info = APIExtendedData.GetExtendedData(result);
            // As in SaveUpdate_ItemMultiDetailAttributeSetup, the extended data is named ext_info
            // because info is the input, and both are handed to the save routine.
            if (ext_info == null) return FWUtilityFunction.ReturnWithQuery(result);
            //<--- END  Get Extended Info -------

            return FWUtilityFunction.ReturnWithQuery(
                            FWConfigurationFunction.SaveUpdate_PasswordAdministration(ext_info,
                            info
                            ));
        }
    }  //end class
} //end namespace
