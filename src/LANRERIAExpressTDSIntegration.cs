/*
 * Sends a company's TDS entries to the Express TDS service and reads return and payment details
 * back from it. Each public entry point builds an APIExtendedData from the current request and
 * then calls GetDedID. GetDedID reads deductor_id and TAN from CompanyMaster and logs in with the
 * mobile number and password held in the ExpressTDS integration config, which GetSetup loads. When
 * no deductor id is stored yet, GetDedID fetches one by TAN through GetDeductorID. GetDedID hands
 * back the deductor id in Message and the login token in JsonDataTable, and callers unpack that
 * pair. ExpressTDS_AddTransaction creates missing deductees through SaveDeductee, posts each row,
 * and collects per-row failures into a table.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LANRERIAIntUtility;
using static Integration.ExpressTDSIntegration;
using System.Data;

namespace SyreZa
{
    internal static class LANRERIAExpressTDSIntegration
    {
        #region Get Section

        
        /// <summary>
        /// Asks the service for the deductor id of a TAN, writes it to CompanyMaster.deductor_id
        /// for apiData.company_id, and returns the update's result with JsonDataTable set to the
        /// id. A non-zero service code returns an Error carrying the service message. A failed
        /// update returns the update result without the id.
        /// </summary>
        static LANRERIAServiceRetObject GetDeductorID(APIExtendedData apiData, string tan, string login_token)
        {
            if (apiData == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Invalid api data");
            try
            {
                Integration.IntegrationRetObject r = Integration.ExpressTDSIntegration.GetDeductorID(tan, login_token);

                if(r == null)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Null Response");
                }
                else
                {
                    if (r.ReturnCode != 0)
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, r.Message);
                    else
                    {
                        // The service returns the id in JsonDataTable, not in Message.
                        string deductor_id = r.JsonDataTable;
                        LANRERIAServiceRetObject ret = LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.Master, "Update CompanyMaster set deductor_id='" + SqlText(deductor_id) + "' where id = '" + SqlText(apiData.company_id) + "'"));

                        if (ret.ReturnCode != LANRERIAServiceError.Success)
                        {
                            return ret;
                        }
                        else
                        {
                            // GetDedID reads the id from JsonDataTable, so it must be placed there
                            // and not in Message.
                            ret.JsonDataTable = deductor_id;
                            return ret;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Takes two JSON steps: the stored config row becomes a LANRERIAIntegrationConfigResponse,
        /// and that object's config_value then becomes an IntegrationSetup. A failure at any of the
        /// three steps returns null with the same strError text. On success strError stays empty.
        /// </summary>
        static IntegrationSetup GetSetup(APIExtendedData apiData, out string strError)
        {
            strError = "";

            LANRERIAServiceRetObject svrConfig = FWConfigurationFunction.Display_Integration_Config(apiData, "", "", Integration.AbIntegrationType.ExpressTDS);

            if (svrConfig == null || svrConfig.ReturnCode != LANRERIAServiceError.Success)
            {
                strError = "Integration_Config not found";
                return null;
            }
            LANRERIAIntegrationConfigResponse res = LANRERIAConvert.JsonToClass(typeof(LANRERIAIntegrationConfigResponse), svrConfig.JsonDataTable) as LANRERIAIntegrationConfigResponse;
            if (res == null)
            {
                strError = "Integration_Config not found";
                return null;
            }
            IntegrationSetup info = LANRERIAConvert.JsonToClass(typeof(IntegrationSetup), res.config_value) as IntegrationSetup;
            if (info == null)
            {
                strError = "Integration_Config not found";
                return null;
            }
            return info;
        }


        static LANRERIAServiceRetObject GetDedID(APIExtendedData apiData)
        {
            string strError = "";

            DataSet ds = FWDataFunctions.GetMiscData("select deductor_id, TAN  from CompanyMaster  where ID = '" + SqlText(apiData.company_id) + "'", apiData.db_name, out strError, true);
            // A missing or empty CompanyMaster result returns Success with an empty Message.
            // Callers stop on a blank Message and pass this result on, so the whole operation ends
            // as a success with no work done.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
             return new LANRERIAServiceRetObject( LANRERIAServiceError.Success, "");

            IntegrationSetup info = GetSetup(apiData,out strError);
            if (info == null)
                return new LANRERIAServiceRetObject( LANRERIAServiceError.Error, strError);
            // The login runs on every call, even when a deductor id is already stored, because
            // every caller needs a fresh token.
            Integration.IntegrationRetObject r = Integration.ExpressTDSIntegration.Login(info.mobile_no, info.password);
            if(r.ReturnCode != 0)
                return new LANRERIAServiceRetObject( LANRERIAServiceError.Error, "Invalid login credential to Express TDS");


            string login_token = r.JsonDataTable;

            string deductor_id = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["deductor_id"]);
            string tan = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["TAN"]);
            // The id is looked up by TAN only when none is stored. GetDeductorID also saves it to
            // CompanyMaster, so later calls skip this lookup.
            if (string.IsNullOrWhiteSpace(deductor_id))
            {
                LANRERIAServiceRetObject r2 = GetDeductorID( apiData, tan,  login_token);
                if(r2.ReturnCode != LANRERIAServiceError.Success)
                    return r2;
                deductor_id = r2.JsonDataTable;
            }

            // Callers read Message as the deductor id and JsonDataTable as the login token.
            LANRERIAServiceRetObject  r3 = new LANRERIAServiceRetObject( LANRERIAServiceError.Success, deductor_id);
            r3.JsonDataTable = login_token;
            return r3;
        }
        #endregion

        #region Save Section
        /// <summary>
        /// Creates the deductee on the service, then inserts a mapping row of type
        /// ExpressTDS_DB_Deductee for the local deductee. A null or non-zero service response is
        /// turned into the returned result by ReturnFromIntegration, and no mapping is written in
        /// that case. On success the service's reply Message comes back in JsonDataTable.
        /// </summary>
        static LANRERIAServiceRetObject SaveDeductee(APIExtendedData apiData,string ab_deductee_id , string exp_tds_deductee_id , string deductor_id , string deductee_name , 
                                            string pan , string login_token,  Integration.AbFirmType deductee_type)
        {
            Integration.IntegrationRetObject r = Integration.ExpressTDSIntegration.SaveDeductee(ab_deductee_id , exp_tds_deductee_id , deductor_id, deductee_name ,  pan , login_token, deductee_type);
            if (r == null || r.ReturnCode != 0)
                return FWDataFunctions.ReturnFromIntegration(r);

            LANRERIAServiceRetObject svrData = new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");

            List<SetDataInfo> lstSetQuery = new List<SetDataInfo>();
            // The values, in order, are the current time, a new row Guid, the mapping type as a
            // number and as a name, the local and service deductee ids, and four zero integers.
            lstSetQuery.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveMapCommon, new QueryParamML[]
            {
                new QueryParamML(ParamTypeML.DateTime, DateTime.Now, 0),
                new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0),
                new QueryParamML(ParamTypeML.Int, (int)LANRERIAMappingType.ExpressTDS_DB_Deductee, 0),
                new QueryParamML(ParamTypeML.String, LANRERIAMappingType.ExpressTDS_DB_Deductee.ToString(), 0),
                new QueryParamML(ParamTypeML.Guid, ab_deductee_id, 0),
                new QueryParamML(ParamTypeML.String, exp_tds_deductee_id, 0),
                new QueryParamML(ParamTypeML.Int, 0, 0),
                new QueryParamML(ParamTypeML.Int, 0, 0),
                new QueryParamML(ParamTypeML.Int, 0, 0),
                new QueryParamML(ParamTypeML.Int, 0, 0)
            }));
           
            LANRERIAWebDataUtility.SetData(apiData, lstSetQuery);
            

            svrData = new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
            // ExpressTDS_AddTransaction reads this value as the deductee id to use in the
            // transaction.
            svrData.JsonDataTable = r.Message;

            return svrData;
        }
       

        #endregion

        #region Variables and String functions
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; for
        /// example, O'Neil becomes O''Neil. Convert.ToString of a null object gives an empty
        /// string, so a null value ends up as ''.
        /// </summary>
        static string SqlText(object value)
        {
            return Convert.ToString(value)?.Replace("'", "''");
        }

        /// <summary>
        /// Passes the request straight to the service, and ReturnFromIntegration turns the reply
        /// into a service result.
        /// </summary>
        internal static LANRERIAServiceRetObject GetOTPForSignup(string mobile_no, string email)
        {
            Integration.IntegrationRetObject r = Integration.ExpressTDSIntegration.GetOTPForSignup(mobile_no, email);
            return FWDataFunctions.ReturnFromIntegration(r);
        }
        #endregion

        #region Service Public Section

        /// <summary>
        /// Registers with the service using the setup details and the OTP pair. If no
        /// APIExtendedData can be built, the preset Error result is returned and the service is not
        /// called.
        /// </summary>
        internal static LANRERIAServiceRetObject ExpressTDS_Signup(IntegrationSetup info, string otp , string otp_verification_id)
        {
            LANRERIAServiceRetObject svrData = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData apiData = APIExtendedData.GetExtendedData(svrData);

            if (apiData == null)
            {
                return svrData;
            }


            Integration.IntegrationRetObject r = Integration.ExpressTDSIntegration.Signup(info,  otp,  otp_verification_id, "");
            if(r == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Null Response");


            if(r.ReturnCode != 0)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, r.Message);

            // The JSON returned by signup is stored as the ExpressTDS integration config. GetSetup
            // later reads it to get the login credentials.
            svrData = FWConfigurationFunction.SaveUpdate_Integration_Config(apiData, "" , "" , Integration.AbIntegrationType.ExpressTDS , r.JsonDataTable);
            if (svrData.ReturnCode != LANRERIAServiceError.Success)
            {
                return svrData;
            }

            return svrData;
        }

        /// <summary>
        /// Only null dates are rejected; an empty string is passed on to the query as it stands.
        /// </summary>
        internal static LANRERIAServiceRetObject ExpressTDS_AddTransaction(string from_date , string to_date)
        {
            if (from_date == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Invalid Input: from_date");
            if (to_date == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Invalid Input: to_date");

            LANRERIAServiceRetObject svrData = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedData(svrData);
                if (apiData == null)
                {
                    return svrData;
                }
                
                string strErr = "";
                // The query takes the company database name, the company id and the date range.
                // Each returned row is one TDS entry, and the loop below reads its columns by
                // name.
                DataSet ds2 = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.ExpressTDS_AddTransaction, apiData.db_name, new object[] { LANRERIAWebServerConfiguration.GetCompanyDBName(), apiData.company_id, from_date, to_date }, false, out strErr, true);
                if (LANRERIAValidateData.IsNotValidDataSet(ds2))
                {
                    // With nothing to post, the call returns before any login.
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
                }

                svrData = GetDedID(apiData);
                // A blank Message means GetDedID found no CompanyMaster row, and its Success
                // result is passed through unchanged.
                if (svrData.ReturnCode != LANRERIAServiceError.Success || string.IsNullOrWhiteSpace(svrData.Message))
                {
                    return svrData;
                }

                string deductor_id = svrData.Message;
                string login_token = svrData.JsonDataTable;
                // dtFail collects one entry per failed row. iCtr is a 1-based position that
                // advances for every row, whether it fails or not, so a failure on the third row
                // is recorded as 3.
                DataTable dtFail = new DataTable();
                int iCtr = 1;
                foreach (DataRow dr2 in ds2.Tables[0].Rows)
                {
                    Integration.ExpressTDSIntegration.TransactionInfo data = new Integration.ExpressTDSIntegration.TransactionInfo();
                    string exp_tds_deductee_id = LANRERIAConvert.ToString(dr2["exp_tds_deductee_id"]);
                    string ab_deductee_id = LANRERIAConvert.ToString(dr2["ab_deductee_id"]);
                    // A row that has no service deductee id needs one created first, and that
                    // requires a PAN. A row with a blank PAN is recorded as failed and skipped.
                    if (string.IsNullOrWhiteSpace(exp_tds_deductee_id))
                    {
                        if(LANRERIAConvert.ToString(dr2["deductee_pan"]) == "")
                        {
                            LANRERIAWebGenericFunction.AddInFail(dtFail, iCtr, LANRERIAConvert.ToString(dr2["deductee_name"]), "Error in Save Deductee, PAN Number Blank ");
                            iCtr++;
                            continue;
                        }
                            // The stored integer deductee_type is cast directly to AbFirmType.
                            Integration.AbFirmType deductee_type = (Integration.AbFirmType)LANRERIAConvert.ToInt(dr2["deductee_type"]);
                        svrData = SaveDeductee( apiData, ab_deductee_id, exp_tds_deductee_id, deductor_id, LANRERIAConvert.ToString(dr2["deductee_name"]), LANRERIAConvert.ToString(dr2["deductee_pan"]), login_token, deductee_type);
                        if (svrData.ReturnCode != LANRERIAServiceError.Success)
                        {
                            LANRERIAWebGenericFunction.AddInFail(dtFail, iCtr, LANRERIAConvert.ToString(dr2["deductee_name"]), "Error in Save Deductee " + svrData.Message);
                            iCtr++;
                            continue;
                        }
                        // Only this row's local variable gets the new id. Each later row keeps its
                        // own exp_tds_deductee_id value from the query result.
                        exp_tds_deductee_id = svrData.JsonDataTable;
                    }

                    data.deductor_id = deductor_id;
                    data.deductee_id = exp_tds_deductee_id;
                    // challan_id takes the row's vid. return_id and nature_of_payment_id are sent
                    // empty.
                    data.challan_id = LANRERIAConvert.ToString(dr2["vid"]);
                    data.return_id = "";
                    data.nature_of_payment_id = "";
                    data.tds_rate_b100 = LANRERIAConvert.ToDouble(dr2["tds_rate"]);
                    data.paid_amtp = LANRERIAConvert.ToDouble(dr2["gross_amount"]);
                    // Both dates are sent as text in the yyyy-MM-dd form, for example 2024-04-15.
                    data.payment_date = LANRERIAConvert.ToDateTime(dr2["vdate"]).ToString("yyyy-MM-dd");
                    data.deduction_date = LANRERIAConvert.ToDateTime(dr2["deduction_date"]).ToString("yyyy-MM-dd");
                    data.tds_amtp = LANRERIAConvert.ToDouble(dr2["tds_amount"]);
                    // Surcharge and education cess are always sent as zero.
                    data.surcharge_paid_amtp = 0;
                    data.education_cess_amtp = 0;
                    data.deduction_reason = "";
                    data.lower_deduction_certificate_no = "";

                    Integration.IntegrationRetObject r = Integration.ExpressTDSIntegration.AddTransaction(data, login_token);
                    // Transaction failures are recorded by vno, while deductee failures above are
                    // recorded by deductee_name.
                    if(r.ReturnCode != 0)
                     LANRERIAWebGenericFunction.AddInFail(dtFail, iCtr, LANRERIAConvert.ToString(dr2["vno"]), "Error in AddTransaction " + r.Message );
                    else
                    {
                        // Only a successful post marks the et_tds row with this id as posted.
                        LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.Master, "update et_tds set posted = 1 where id = '" + SqlText(LANRERIAConvert.ToString(dr2["id"])) + "'"));
                    }
                    iCtr++;
                }
                // If any row failed, the whole call returns Error, even when other rows were
                // posted. JsonDataTable then holds the failure table as JSON and Message holds the
                // count; for example, two failures give "2 Records Failed".
                if(dtFail != null && dtFail.Rows.Count > 0)
                {
                    svrData.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtFail);
                    svrData.Message = dtFail.Rows.Count + " Records Failed";
                    svrData.ReturnCode = LANRERIAServiceError.Error;
                    svrData.ReturnCode = LANRERIAServiceError.Error;
                    return svrData;
                }
                else
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
                
            }
            catch (Exception exp)
            {
                // The exception is logged under this method's name, and its message is returned
                // after an API label line.
                LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, exp);
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: ExpressTDS_AddTransaction" + Environment.NewLine + exp.Message.ToString());
            }
        }


        /// <summary>
        /// Fetches return details for the company's deductor. GetDedID still logs in and may save a
        /// deductor id, but only the deductor id is passed to the service.
        /// </summary>
        internal static LANRERIAServiceRetObject ExpressTDS_GetTDSReturnDetail()
        {
            LANRERIAServiceRetObject svrData = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedData(svrData);
                if (apiData == null)
                {
                    return svrData;
                }

                svrData = GetDedID(apiData);
                if (svrData.ReturnCode != LANRERIAServiceError.Success || string.IsNullOrWhiteSpace(svrData.Message))
                {
                    return svrData;
                }
               
                string deductor_id = svrData.Message;
                Integration.IntegrationRetObject r = Integration.ExpressTDSIntegration.GetReturnDetail(deductor_id);

                return FWDataFunctions.ReturnFromIntegration(r);

            }
            catch (Exception exp)
            {
                LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, exp);
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: ExpressTDS_GetTDSReturnDetail" + Environment.NewLine + exp.Message.ToString());
            }
        }

        /// <summary>
        /// Works like ExpressTDS_GetTDSReturnDetail but fetches payment details. Only the deductor
        /// id from GetDedID is passed, and the service reply is converted by ReturnFromIntegration.
        /// </summary>
        internal static LANRERIAServiceRetObject ExpressTDS_GetTDSPaymentDetail()
        {
            LANRERIAServiceRetObject svrData = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedData(svrData);
                if (apiData == null)
                {
                    return svrData;
                }

                svrData = GetDedID(apiData);
                if (svrData.ReturnCode != LANRERIAServiceError.Success || string.IsNullOrWhiteSpace(svrData.Message))
                {
                    return svrData;
                }

                string deductor_id = svrData.Message;
                Integration.IntegrationRetObject r = Integration.ExpressTDSIntegration.GetPaymentDetail(deductor_id);

                return FWDataFunctions.ReturnFromIntegration(r);

            }
            catch (Exception exp)
            {
                LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, exp);
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: ExpressTDS_GetTDSPaymentDetail" + Environment.NewLine + exp.Message.ToString());
            }
        }
        #endregion
    }
}
