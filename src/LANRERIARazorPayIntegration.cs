/*
 * Creates Razorpay payment links for vouchers, handles Razorpay's paid-invoice notification, and
 * reports link statistics, all through the log_payment_link table. GeneratePaymentLink sends
 * company, user and database to Razorpay as one '|'-joined string. AutoPaymentByRazorpay splits
 * that string apart again to rebuild the request context, then checks the signature and marks the
 * logged link as paid. The Razorpay setup comes from the stored integration configuration in both
 * flows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using LANRERIAIntUtility;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using FCADBQueries;
using System.Reflection;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using System.ServiceModel;
using Integration;

namespace SyreZa
{
    internal static class LANRERIARazorPayIntegration
    {
        /// <summary>
        /// Returns null when no Razorpay setup can be loaded, so callers must check for null before
        /// reading the response. Any other failure, including an exception, comes back as a
        /// response with Success false and ErrorMessage set.
        /// </summary>
        internal static Integration.RazorPayIntegration.LinkResponse GeneratePaymentLink(APIExtendedData apiData, LANRERIAMenuMaster VType, string vid, string vno, double amount, string party_id)
        {
            Integration.RazorPayIntegration.IntegrationSetup setup = GetSetup(apiData);
            if (setup == null)
                return null;

            string shortDesciption = "";
            // Only sales invoices get a description ("Payment for invoice no. " plus the voucher
            // number). Every other type sends an empty one.
            if (VType == LANRERIAMenuMaster.sales_invoice)
                shortDesciption = "Payment for invoice no. " + vno;

            Integration.RazorPayIntegration.LinkResponse vRetVal = new Integration.RazorPayIntegration.LinkResponse();
            Integration.IntegrationRetObject retVal = new IntegrationRetObject(IntegrationReturnCode.OperationFailed, "");
            try
            {
                // The PayTM input type is reused only to carry the bill id, number, amount and
                // description to Razorpay.
                Integration.PayTMIntegration.LinkGenerationInput info = new PayTMIntegration.LinkGenerationInput();
                info.bill_id = vid;
                info.vno = vno;
                info.amount = amount;
                info.linkName = shortDesciption;
                retVal = Integration.RazorPayIntegration.GeneratePaymentLink(apiData.company_id + "|" + apiData.user_id + "|" + apiData.db_name, setup.api_key, setup.secret_api_key, info);

                // A log row is written whether or not Razorpay succeeded. On failure both
                // reference columns are blank and the message column holds the error text, cut to
                // 250 by the parameter's length. The notification handler later finds the row
                // through the reference stored from JsonDataTable.
                List<SetDataInfo> qList = new List<SetDataInfo>();
                qList.Add(new SetDataInfo(DatabaseType.global, LANRERIASetQuerySubType.SaveLogPaymentLink, new QueryParamML[] {
                    new QueryParamML(ParamTypeML._uid_, Guid.NewGuid()),
                    new QueryParamML(ParamTypeML._datetime_, DateTime.UtcNow),
                    new QueryParamML(ParamTypeML._int_, VType.GetHashCode()),
                    new QueryParamML(ParamTypeML._int_, LANRERIAPaymentLink.razorpay_generated.GetHashCode()),
                    new QueryParamML(ParamTypeML._uid_, vid),
                    new QueryParamML(ParamTypeML._nvarchar50_, vno),
                    new QueryParamML(ParamTypeML._numeric_, amount),
                    new QueryParamML(ParamTypeML._uid_, party_id),
                    new QueryParamML(ParamTypeML._nvarchar50_, (retVal.ReturnCode != IntegrationReturnCode.success ? "" : retVal.JsonDataTable)),
                    new QueryParamML(ParamTypeML._nvarchar50_, (retVal.ReturnCode != IntegrationReturnCode.success ? "" : retVal.JsonDataTableExtn)),
                    new QueryParamML(ParamTypeML._nvarchar50_, retVal.Message, 250)
                }));
                LANRERIAWebDataUtility.SetData(apiData, qList);

                // On success the integration's Message holds the short URL; otherwise it holds the
                // error.
                vRetVal.Success = retVal.ReturnCode == IntegrationReturnCode.success;
                if (vRetVal.Success)
                    vRetVal.short_url = retVal.Message;
                else
                    vRetVal.ErrorMessage = retVal.Message;
                return vRetVal;
            }
            catch (Exception ex)
            {
                vRetVal.Success = false;
                vRetVal.ErrorMessage = ex.Message;
                return vRetVal;
            }
        }

        /// <summary>
        /// Takes Razorpay's payment callback fields and returns a status string instead of
        /// throwing. Any exception is logged and returned as text. The invoice status must be
        /// exactly "paid", compared case-sensitively, and abid must be present.
        /// </summary>
        internal static string AutoPaymentByRazorpay(string razorpay_payment_id, string razorpay_invoice_id, string razorpay_invoice_status,
            string razorpay_invoice_receipt, string razorpay_signature, string abid)
        {
            if (razorpay_invoice_status != "paid")
                return "Not paid";

            if (string.IsNullOrWhiteSpace(abid))
                return "Not initialise by Fentemex";

            LANRERIAServiceRetObject vRetVal = new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Error");
            try
            {
                APIExtendedData apiData = new APIExtendedData();

                // The abid parts are read in company, user, database order. Fewer than three parts
                // make the indexing throw, which the catch below turns into a message. The
                // internal desktop API key is set so the configuration lookup can run without a
                // caller's key.
                string[] arrayME = abid.Split('|');
                apiData.company_id = arrayME[0];
                apiData.user_id = arrayME[1];
                apiData.db_name = arrayME[2];
                apiData.api_key = LANRERIAGuidConstants.InternalDesktopAPI_Key.ToString();

                Integration.RazorPayIntegration.IntegrationSetup setup = GetSetup(apiData);
                if (setup == null)
                    return "Integration_Config not found";

                // The signature is checked with the secret key from setup before any database read
                // or write, so an unverified notification changes nothing.
                if (!Integration.RazorPayIntegration.VerifySignature(
                    razorpay_invoice_id, razorpay_invoice_receipt, razorpay_invoice_status,
                    razorpay_payment_id, razorpay_signature, setup.secret_api_key))
                    return "signature not verified";

                string strError = "";
                // The invoice id must match a logged reference (resp_ref_no), or "Invalid Invoice
                // ID" is returned.
                DataSet ds = FWDataFunctions.GetMiscData("Select L.*, EtBillFile.BranchID, " +
                    " MstBusinessPartner.Email, EtBillFile.VDate " +
                    " from log_payment_link L " +
                    " left outer join EtBillFile on EtBillFile.id = L.vid " +
                    " left outer join MstBusinessPartner on MstBusinessPartner.id = L.party_id " +
                    " where L.resp_ref_no = '" + EscapeSql(razorpay_invoice_id) + "' ", apiData.db_name, out strError);

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return "Invalid Invoice ID";

                DataRow dr = ds.Tables[0].Rows[0];

                List<SetDataInfo> qList = new List<SetDataInfo>();
                // The status update is keyed by the Razorpay invoice id and stores the Razorpay
                // payment id.
                qList.Add(new SetDataInfo(DatabaseType.global, LANRERIASetQuerySubType.UpdatePaymentLinkStatus, new QueryParamML[] {
                    new QueryParamML(ParamTypeML._nvarchar50_, razorpay_invoice_id),
                    new QueryParamML(ParamTypeML._nvarchar50_, razorpay_payment_id)
                }));
                LANRERIAWebDataUtility.SetData(apiData, qList);

                return "Success";
            }
            catch (Exception ex)
            {
                LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, ex);
                return "API: AutoPaymentByRazorpay " + Environment.NewLine + ex.Message.ToString();
            }
        }

        /// <summary>
        /// Loads the Razorpay setup from config_value in the stored integration configuration. It
        /// returns null at the first step that fails. Unlike the PayTM version, it does not check
        /// that the keys are present.
        /// </summary>
        private static Integration.RazorPayIntegration.IntegrationSetup GetSetup(APIExtendedData apiData)
        {
            LANRERIAServiceRetObject vRetVal = FWConfigurationFunction.Display_Integration_Config(apiData, "", "", Integration.AbIntegrationType.RazorPay);
            if (vRetVal == null || vRetVal.ReturnCode != LANRERIAServiceError.OK)
                return null;

            LANRERIAIntegrationConfigResponse response = LANRERIAConvert.JsonToClass(typeof(LANRERIAIntegrationConfigResponse), vRetVal.JsonDataTable) as LANRERIAIntegrationConfigResponse;
            if (response == null)
                return null;

            Integration.RazorPayIntegration.IntegrationSetup setup = LANRERIAConvert.JsonToClass(typeof(Integration.RazorPayIntegration.IntegrationSetup), response.config_value) as Integration.RazorPayIntegration.IntegrationSetup;
            if (setup == null)
                return null;

            return setup;
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal. A null value becomes an empty
        /// string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Summarises Razorpay links from log_payment_link into link counts and amounts. A row
        /// counts as paid when payment_received_id is not null. There is no grouping, so the query
        /// gives a single summary row.
        /// </summary>
        internal static LANRERIAServiceRetObject GetRazorPayStastics()
        {
            LANRERIAServiceRetObject vRetVal = new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Error");

            APIExtendedData apiData = APIExtendedData.GetExtendedData(vRetVal);
            if (apiData == null)
                return vRetVal;

            Integration.RazorPayIntegration.StatsticsInfo info = new Integration.RazorPayIntegration.StatsticsInfo();

            string strError = "";
            DataSet ds = FWDataFunctions.GetMiscData("select count(*) as Generated_Count, sum(p.amount) as Generated_Amount, " +
                " sum(case when p.payment_received_id is not null then 1 else 0 end) as Paid_Count, sum(case when p.payment_received_id is not null then p.amount else 0 end) as Paid_Amount " +
                " from log_payment_link p " +
                " where p.payment_link_type in (" + LANRERIAPaymentLink.razorpay_generated.GetHashCode() + ")", apiData.db_name, out strError);

            if (!LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                // Only the first row is read, which is the single aggregate row.
                DataRow dr = ds.Tables[0].Rows[0];
                info.LinkGenerated_Count = LANRERIAConvert.ToInt32(dr["Generated_Count"]);
                info.LinkGenerated_Amount = LANRERIAConvert.ToDouble(dr["Generated_Amount"]);
                info.LinkPaid_Count = LANRERIAConvert.ToInt32(dr["Paid_Count"]);
                info.LinkPaid_Amount = LANRERIAConvert.ToDouble(dr["Paid_Amount"]);
            }

            vRetVal.JsonDataTable = LANRERIAConvert.ClassToJson(info);
            return LANRERIAWebGenericFunction.ReturnOK(vRetVal);
        }
    }
}
