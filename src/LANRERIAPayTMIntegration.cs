/*
 * Creates PayTM payment links and QR codes for bills, records each one in the log_payment_link
 * table, checks payments against PayTM, and reports link and QR statistics. Every public entry
 * point first loads the PayTM setup through GetSetup and stops with its error text if that fails.
 * Generation methods call the PayTM integration and then write one log row keyed by bill id and
 * payment link type. Verification reads that row back, uses its stored reference and amount to
 * query PayTM, and writes the returned transaction id into the row. The statistics query counts
 * rows that have a transaction id as paid.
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
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using System.ServiceModel;
using Integration;

namespace SyreZa
{
    internal static class LANRERIAPayTMIntegration
    {
        /// <summary>
        /// Fills the customer and link details on info, asks PayTM for a link, and logs the link.
        /// The setup is loaded first so a missing or incomplete configuration stops the call before
        /// any database read. The customer_id must match a MstBusinessPartner row, or the call
        /// fails with "Invalid Input: customer_id".
        /// </summary>
        internal static LANRERIAServiceRetObject GeneratePayTMLink(APIExtendedData apiData, Integration.PayTMIntegration.LinkGenerationInput info)
        {
            string strError = "";
            Integration.PayTMIntegration.IntegrationSetup setup = GetSetup(apiData, out strError);
            if (!string.IsNullOrWhiteSpace(strError))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strError);

            DataSet dsInfo = FWDataFunctions.GetMiscData("select Name, PhoneNo, Email " +
                " from MstBusinessPartner " +
                " where id = '" + EscapeSql(info.customer_id) + "'", apiData.db_name, out strError);

            if (LANRERIAValidateData.IsNotValidDataSet(dsInfo))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Invalid Input: customer_id");

            // Only the first matching partner row is used; its name, phone and email overwrite
            // whatever the caller put on info.
            DataRow drInfo = dsInfo.Tables[0].Rows[0];
            info.customer_email = LANRERIAConvert.ToString(drInfo["Email"]);
            info.customer_mobile = LANRERIAConvert.ToString(drInfo["PhoneNo"]);
            info.customer_name = LANRERIAConvert.ToString(drInfo["Name"]);
            // The company name has spaces, underscores, hyphens, apostrophes and ampersands
            // removed, so "A & B-Co" becomes "ABCo".
            info.linkName = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strError).Name
                .Replace(" ", "").Replace("_", "").Replace("-", "").Replace("'", "").Replace("&", "");
            // The notes carry company, user and database joined by '|', in the same order the
            // Razorpay flow later splits apart.
            info.linkNotes = apiData.company_id + "|" + apiData.user_id + "|" + apiData.db_name;

            IntegrationRetObject retVal = Integration.PayTMIntegration.GenerateLink(setup, info);
            // A null or unsuccessful integration result is passed on through
            // ReturnFromIntegration, and nothing is logged.
            if (retVal == null || retVal.ReturnCode != IntegrationReturnCode.success)
                return FWDataFunctions.ReturnFromIntegration(retVal);

            Integration.PayTMIntegration.create_link_response jsonResponse = IntegrationConvert.JsonToClass
                (typeof(Integration.PayTMIntegration.create_link_response), retVal.Message) as Integration.PayTMIntegration.create_link_response;

            // The log row stores the PayTM link id as its reference and the serialized response
            // with a length of 250. The parameter order matches the other SaveLogPaymentLink calls
            // in these files, so keep them in step. The result of SetData is not checked, so the
            // caller still gets OK if the log write fails.
            List<SetDataInfo> qList = new List<SetDataInfo>();
            qList.Add(new SetDataInfo(DatabaseType.global, LANRERIASetQuerySubType.SaveLogPaymentLink, new QueryParamML[] {
                new QueryParamML(ParamTypeML._uid_, Guid.NewGuid()),
                new QueryParamML(ParamTypeML._datetime_, DateTime.UtcNow),
                new QueryParamML(ParamTypeML._int_, info.vtype),
                new QueryParamML(ParamTypeML._int_, LANRERIAPaymentLink.paytm_payment_link.GetHashCode()),
                new QueryParamML(ParamTypeML._uid_, info.bill_id),
                new QueryParamML(ParamTypeML._nvarchar50_, ""),
                new QueryParamML(ParamTypeML._numeric_, LANRERIAConvert.ToDouble(info.amount)),
                new QueryParamML(ParamTypeML._uid_, info.customer_id),
                new QueryParamML(ParamTypeML._nvarchar50_, jsonResponse.linkId),
                new QueryParamML(ParamTypeML._nvarchar50_, info.bill_id),
                new QueryParamML(ParamTypeML._nvarchar50_, LANRERIAConvert.ClassToJson(jsonResponse), 250)
            }));
            LANRERIAWebDataUtility.SetData(apiData, qList);

            LANRERIAServiceRetObject vRetVal = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
            // The caller receives the integration's JsonDataTable, not the parsed response that
            // was logged.
            vRetVal.JsonDataTable = retVal.JsonDataTable;
            return vRetVal;
        }

        /// <summary>
        /// Handles PayTM's callback for a link payment. ORDERID is looked up as an EtBillFile id,
        /// and the voucher type decides the branch.
        /// </summary>
        internal static LANRERIAServiceRetObject PayTMLinkGenerationCallback(APIExtendedData apiData, Integration.PayTMIntegration.create_link_callback_response info)
        {
            string strError = "";

            DataSet dr = FWDataFunctions.GetMiscData("select i.id, i.CombinedVNo as vno, i.vtype, i.vdate, i.BranchID as branch_id, i.PartyID as party_id, MstBusinessPartner.email " +
                " from EtBillFile i " +
                " left outer join MstBusinessPartner on MstBusinessPartner.id = i.PartyID " +
                " where i.id = '" + EscapeSql(info.ORDERID) + "'", apiData.db_name, out strError);

            if (LANRERIAValidateData.IsNotValidDataSet(dr))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Invalid Order ID in response");

            DataRow dr1 = dr.Tables[0].Rows[0];
            // Acts as the default failure: it is returned if verification gives null, and it is
            // returned from the other branch.
            LANRERIAServiceRetObject vRetVal = new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Error");

            // For purchase bills, the payment is confirmed with VerifyPayTMPayment in link mode
            // before anything is written.
            if (LANRERIAConvert.ToInt32(dr1["vtype"]) == LANRERIAMenuMaster.purchase_bill.GetHashCode())
            {
                LANRERIAServiceRetObject verifyRetVal = VerifyPayTMPayment(apiData, info.ORDERID, true);
                if (verifyRetVal == null || verifyRetVal.ReturnCode != LANRERIAServiceError.OK)
                    return verifyRetVal ?? vRetVal;

                // The callback's TXNID must be non-blank and must equal, with a case-sensitive
                // ordinal compare, the transaction id returned by verification. Otherwise the log
                // row is left unchanged.
                if (string.IsNullOrWhiteSpace(info.TXNID) || !string.Equals(LANRERIAConvert.ToString(verifyRetVal.JsonDataTable), info.TXNID, StringComparison.Ordinal))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Payment not verified");

                // Marks the link row as received and stores the transaction id. Only the row for
                // this bill with the PayTM link type is changed.
                List<SetDataInfo> qList = new List<SetDataInfo>();
                qList.Add(new SetDataInfo(DatabaseType.global, LANRERIASetQuerySubType.ExecuteMiscQuery, new QueryParamML[] {
                    new QueryParamML(ParamTypeML._script_, "update log_payment_link " +
                    " set payment_received = 1, payment_received_id = '" + EscapeSql(info.TXNID) + "' " +
                    " where vid = '" + EscapeSql(info.ORDERID) + "' and payment_link_type = " + LANRERIAPaymentLink.paytm_payment_link.GetHashCode())
                }));
                LANRERIAWebDataUtility.SetData(apiData, qList);
            }
            else
            {
                strError = "";
                Integration.PayTMIntegration.IntegrationSetup setup = GetSetup(apiData, out strError);
                if (!string.IsNullOrWhiteSpace(strError))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strError);

                double doubleData = LANRERIAConvert.ToDouble(info.TXNAMOUNT);

                if (vRetVal.ReturnCode != LANRERIAServiceError.OK)
                    return vRetVal;
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }

        /// <summary>
        /// Returns the PayTM transaction id in JsonDataTable and the amount in JsonDataTableExtn
        /// for a bill. Link payments and QR payments are kept apart by payment_link_type, which is
        /// chosen from verify_for_link_payment. The bill must already have a log row of that type,
        /// or the call fails with "Invalid bill_id".
        /// </summary>
        internal static LANRERIAServiceRetObject VerifyPayTMPayment(APIExtendedData apiData, string bill_id, bool verify_for_link_payment)
        {
            string strError = "";
            Integration.PayTMIntegration.IntegrationSetup setup = GetSetup(apiData, out strError);
            if (!string.IsNullOrWhiteSpace(strError))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strError);

            int payment_link_type = LANRERIAPaymentLink.paytm_payment_link.GetHashCode();
            if (!verify_for_link_payment)
                payment_link_type = LANRERIAPaymentLink.paytm_qrcode_payment.GetHashCode();

            string sql = "select resp_ref_no as link_id, amount, payment_received_id " +
                " from log_payment_link " +
                " where vid = '" + EscapeSql(bill_id) + "' and payment_link_type = " + payment_link_type;

            DataSet dr = FWDataFunctions.GetMiscData(sql, apiData.db_name, out strError);
            if (LANRERIAValidateData.IsNotValidDataSet(dr))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Invalid bill_id");

            LANRERIAServiceRetObject vRetVal = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");

            DataRow row = dr.Tables[0].Rows[0];
            // If a transaction id is already stored, it is returned with the logged amount and
            // PayTM is not called again. Repeated checks after one confirmed payment therefore
            // need no network call.
            if (!string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(row["payment_received_id"])))
            {
                vRetVal.JsonDataTable = LANRERIAConvert.ToString(row["payment_received_id"]);
                vRetVal.JsonDataTableExtn = LANRERIAConvert.ToString(row["amount"]);
                return vRetVal;
            }

            // PayTM is queried with the stored reference (the link id or QR code id) and the
            // logged amount.
            IntegrationRetObject retVal = Integration.PayTMIntegration.VerifyPayment(setup, bill_id, LANRERIAConvert.ToString(row["link_id"]), verify_for_link_payment, LANRERIAConvert.ToDouble(row["amount"]));
            if (retVal == null || retVal.ReturnCode != IntegrationReturnCode.success)
                return FWDataFunctions.ReturnFromIntegration(retVal);

            Integration.PayTMIntegration.VerifyPayment_response response = LANRERIAConvert.JsonToClass
                (typeof(Integration.PayTMIntegration.VerifyPayment_response), retVal.Message) as Integration.PayTMIntegration.VerifyPayment_response;

            // Link rows only get the transaction id. QR rows also take PayTM's reported amount and
            // are further filtered by the caller's company_id.
            if (verify_for_link_payment)
                LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.global, "update log_payment_link set payment_received_id = '" + EscapeSql(response.txn_id) + "' " +
                    " where vid = '" + EscapeSql(bill_id) + "' and payment_link_type = " + LANRERIAPaymentLink.paytm_payment_link.GetHashCode()));
            else
                LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.global, "update log_payment_link set amount=" + response.amount + ", payment_received_id = '" + EscapeSql(response.txn_id) + "' " +
                    " where company_id = '" + EscapeSql(apiData.company_id) + "' and vid = '" + EscapeSql(bill_id) + "' and payment_link_type = " + LANRERIAPaymentLink.paytm_qrcode_payment.GetHashCode()));

            // PayTM's message becomes the result message, and the amount is turned into a string
            // for JsonDataTableExtn.
            vRetVal = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, response.message);
            vRetVal.JsonDataTable = response.txn_id;
            vRetVal.JsonDataTableExtn = LANRERIAConvert.ToString(response.amount);
            return vRetVal;
        }

        /// <summary>
        /// Builds the PayTM setup from the stored integration configuration, whose config_value
        /// holds the setup as JSON. It returns null with strError set at the first failed step.
        /// Callers test strError, not the returned setup. A setup counts as usable only when both
        /// merchant_id and merchant_key are non-blank.
        /// </summary>
        private static Integration.PayTMIntegration.IntegrationSetup GetSetup(APIExtendedData apiData, out string strError)
        {
            strError = "";

            LANRERIAServiceRetObject vRetVal = FWConfigurationFunction.Display_Integration_Config(apiData, "", "", Integration.AbIntegrationType.PayTM);
            if (vRetVal == null || vRetVal.ReturnCode != LANRERIAServiceError.OK)
            {
                strError = "Integration_Config not found";
                return null;
            }

            LANRERIAIntegrationConfigResponse response = LANRERIAConvert.JsonToClass(typeof(LANRERIAIntegrationConfigResponse), vRetVal.JsonDataTable) as LANRERIAIntegrationConfigResponse;
            if (response == null)
            {
                strError = "Integration_Config not found";
                return null;
            }

            Integration.PayTMIntegration.IntegrationSetup setup = LANRERIAConvert.JsonToClass(typeof(Integration.PayTMIntegration.IntegrationSetup), response.config_value) as Integration.PayTMIntegration.IntegrationSetup;
            if (setup == null)
            {
                strError = "Integration_Config not found";
                return null;
            }

            if (string.IsNullOrWhiteSpace(setup.merchant_id))
            {
                strError = "Merchant ID not define in setup";
                return null;
            }
            
            if (string.IsNullOrWhiteSpace(setup.merchant_key))
            {
                strError = "Merchant Key not define in setup";
                return null;
            }

            return setup;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, turning O'Brien
        /// into O''Brien. A null value becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Asks PayTM for a QR code for the bill and logs it. Any earlier QR row for the same bill
        /// is removed first, so each bill keeps one QR log row.
        /// </summary>
        internal static LANRERIAServiceRetObject GeneratePayTMQRCode(APIExtendedData apiData, Integration.PayTMIntegration.QRCodeGenerationInput info)
        {
            string strError = "";
            Integration.PayTMIntegration.IntegrationSetup setup = GetSetup(apiData, out strError);
            if (!string.IsNullOrWhiteSpace(strError))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strError);

            IntegrationRetObject retVal = Integration.PayTMIntegration.GenerateQRCode(setup, info);
            if (retVal == null || retVal.ReturnCode != IntegrationReturnCode.success)
                return FWDataFunctions.ReturnFromIntegration(retVal);

            Integration.PayTMIntegration.create_qrcode_response jsonResponse = IntegrationConvert.JsonToClass
               (typeof(Integration.PayTMIntegration.create_qrcode_response), retVal.Message) as Integration.PayTMIntegration.create_qrcode_response;

            List<SetDataInfo> qList = new List<SetDataInfo>();
            // The delete is queued before the insert in the same list, so the new row is not
            // deleted.
            qList.Add(new SetDataInfo(DatabaseType.global, LANRERIASetQuerySubType.ExecuteMiscQuery, new QueryParamML[] {
                new QueryParamML(ParamTypeML._script_, "Delete from log_payment_link " +
                    "where vid='" + EscapeSql(info.bill_id) + "' and payment_link_type = " + LANRERIAPaymentLink.paytm_qrcode_payment.GetHashCode())
            }));
            qList.Add(new SetDataInfo(DatabaseType.global, LANRERIASetQuerySubType.SaveLogPaymentLink, new QueryParamML[] {
                new QueryParamML(ParamTypeML._uid_, Guid.NewGuid()),
                new QueryParamML(ParamTypeML._datetime_, DateTime.UtcNow),
                new QueryParamML(ParamTypeML._int_, info.vtype),
                new QueryParamML(ParamTypeML._int_, LANRERIAPaymentLink.paytm_qrcode_payment.GetHashCode()),
                new QueryParamML(ParamTypeML._uid_, info.bill_id),
                new QueryParamML(ParamTypeML._nvarchar50_, ""),
                new QueryParamML(ParamTypeML._numeric_, LANRERIAConvert.ToDouble(info.amount)),
                new QueryParamML(ParamTypeML._uid_, info.customer_id),
                new QueryParamML(ParamTypeML._nvarchar50_, jsonResponse.qrCodeId),
                new QueryParamML(ParamTypeML._nvarchar50_, info.bill_id),
                new QueryParamML(ParamTypeML._nvarchar50_, LANRERIAConvert.ClassToJson(jsonResponse), 250)
            }));
            LANRERIAServiceRetObject vRetVal = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
            // The SetData result replaces the OK object, so a failed write is reported to the
            // caller. The serialized QR response is still attached for the caller.
            vRetVal = LANRERIAWebDataUtility.SetData(apiData, qList);

            vRetVal.JsonDataTable = LANRERIAConvert.ClassToJson(jsonResponse);
            return vRetVal;
        }

        /// <summary>
        /// Summarises PayTM links and QR codes from log_payment_link for the caller's database. If
        /// the request context cannot be built, the failure object filled by GetExtendedData is
        /// returned.
        /// </summary>
        internal static LANRERIAServiceRetObject GetPayTMStastics()
        {
            LANRERIAServiceRetObject vRetVal = new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Error");

            APIExtendedData apiData = APIExtendedData.GetExtendedData(vRetVal);
            if (apiData == null)
                return vRetVal;

            Integration.PayTMIntegration.StatsticsInfo info = new Integration.PayTMIntegration.StatsticsInfo();

            string strError = "";
            // Rows are grouped by type. A row counts as paid when payment_received_id is not null.
            // For example, link rows of 100, 200 and 50 with only the 200 paid give
            // Generated_Count 3, Generated_Amount 350, Paid_Count 1 and Paid_Amount 200.
            DataSet ds = FWDataFunctions.GetMiscData("select p.payment_link_type, count(*) as Generated_Count, sum(p.amount) as Generated_Amount, " +
                " sum(case when p.payment_received_id is not null then 1 else 0 end) as Paid_Count, sum(case when p.payment_received_id is not null then p.amount else 0 end) as Paid_Amount " +
                " from log_payment_link p " +
                " where p.payment_link_type in (" + LANRERIAPaymentLink.paytm_payment_link.GetHashCode() + ", " + LANRERIAPaymentLink.paytm_qrcode_payment.GetHashCode() + ") group by p.payment_link_type ", apiData.db_name, out strError);

            if (!LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                // Each group row fills either the QR fields or the link fields. A type with no
                // rows leaves its fields at their defaults.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (LANRERIAConvert.ToInt32(dr["payment_link_type"]) == LANRERIAPaymentLink.paytm_qrcode_payment.GetHashCode())
                    {
                        info.QRCodeGenerated_Count = LANRERIAConvert.ToInt32(dr["Generated_Count"]);
                        info.QRCodeGenerated_Amount = LANRERIAConvert.ToDouble(dr["Generated_Amount"]);
                        info.QRCodePaid_Count = LANRERIAConvert.ToInt32(dr["Paid_Count"]);
                        info.QRCodePaid_Amount = LANRERIAConvert.ToDouble(dr["Paid_Amount"]);
                    }
                    else
                    {
                        info.LinkGenerated_Count = LANRERIAConvert.ToInt32(dr["Generated_Count"]);
                        info.LinkGenerated_Amount = LANRERIAConvert.ToDouble(dr["Generated_Amount"]);
                        info.LinkPaid_Count = LANRERIAConvert.ToInt32(dr["Paid_Count"]);
                        info.LinkPaid_Amount = LANRERIAConvert.ToDouble(dr["Paid_Amount"]);
                    }
                }
            }

            vRetVal.JsonDataTable = LANRERIAConvert.ClassToJson(info);
            return LANRERIAWebGenericFunction.ReturnOK(vRetVal);
        }
    }
}
