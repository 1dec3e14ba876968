/*
 * Lists Shopify orders held in the shopify_order table that are not yet linked to a POS document,
 * and turns chosen ones into POS orders or invoices. An order counts as processed once its
 * shopify_id appears in EtDocumentExtin.udf1 for the matching vtype, so both the listing query and
 * the save query exclude those IDs. SaveOrderOrInvoice first loads and checks the Shopify setup
 * through GetSetup, then builds and saves one document per distinct requested ID, collecting
 * per-order failures in a table returned as JSON. ClearShopifyOrder deletes the given IDs through
 * a predefined delete query.
 */
namespace SyreZa
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.ServiceModel;
    using System.Text;
    using System.ServiceModel.Web;

    using MySql.Data.MySqlClient;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using Integration;
    using Integration.ShopifyIntegration;

    using LANRERIAIntUtility;

    internal static partial class LANRERIAShopifyIntegration
    {
        /// <summary>
        /// Get information of shopify Order and Invoice pending for integration
        /// </summary>
        /// <param name="apiData"></param>
        /// <param name="pending_for"></param>
        /// <returns></returns>
        internal static LANRERIAServiceRetObject GetPendingOrder(APIExtendedData apiData, LANRERIAMenuMaster pending_for)
        {
            string strSQLWhere = "";
            // The null check inside the subquery matters because SQL NOT IN against a list holding
            // a null matches no rows, which would hide every order.
            strSQLWhere += " and shopify_id Not in (select udf1 from EtDocumentExtin where vtype = " + pending_for.GetHashCode() + " and udf1 is not null) ";

            string strErrorReport = "";
            // "where 1=1" lets the filter be appended with a leading "and", and ordering by
            // created_at then shopify_id returns the oldest orders first.
            DataSet dsOrder = FWDataFunctions.GetMiscData(" select *  from shopify_order " + " where 1=1 " + strSQLWhere + " order by created_at, shopify_id ", apiData.db_name, out strErrorReport, true);

            // An empty result is not an error: the caller gets SUCCESS with no JsonDataTable.
            if (LANRERIAValidateData.IsNotValidDataSet(dsOrder))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.SUCCESS);
            }

            LANRERIAServiceRetObject retResponse = new LANRERIAServiceRetObject(LANRERIAServiceError.SUCCESS);

            retResponse.JsonDataTable = LANRERIAConvert.DataTableToJSon(dsOrder.Tables[0]);
            return retResponse;
        }

        internal static LANRERIAServiceRetObject ClearShopifyOrder(APIExtendedData apiData, List<string> lstOrder)
        {
            // A null or empty list is rejected, which also ensures the trailing-comma removal
            // below has a character to drop.
            if (lstOrder == null || lstOrder.Count <= 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.INVALID_INPUT, "Invalid Input: lstOrders");
            }

            StringBuilder sbOrder = new StringBuilder();
            foreach (string strOrder in lstOrder)
            {
                // Each ID is escaped and single-quoted, with null treated as empty; for
                // ["101","102"] the builder holds '101','102', and the last comma is then removed.
                sbOrder.Append("'" + MySqlHelper.EscapeString(strOrder ?? "") + "'" + ",");
            }
            string strOrderToSave = sbOrder.ToString();
            strOrderToSave = strOrderToSave.Remove(strOrderToSave.Length - 1);

            List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();
            // The joined ID list is passed as a string expression parameter to the predefined
            // delete query, and SetData's result is returned unchanged.
            lstSetDataInfo.Add(new SetDataInfo(DatabaseType.MYSQL,
                FCADBQueries.LANRERIASetQuerySubType.DeleteShopifyOrderByIDs,
                new QueryParamML(ParamTypeML.Expr, strOrderToSave, FormatFieldType.STRING)));

            return LANRERIAWebDataUtility.SetData(apiData, lstSetDataInfo);
        }

        internal static LANRERIAServiceRetObject SaveOrderOrInvoice(APIExtendedData apiData, string counter_id,
            List<string> lstOrders, LANRERIAMenuMaster save_for)
        {
            if (lstOrders == null || lstOrders.Count <= 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.INVALID_INPUT, "Invalid Input: lstOrders");
            }

            StringBuilder sbOrder = new StringBuilder();
            foreach (string strOrder in lstOrders)
            {
                sbOrder.Append("'" + MySqlHelper.EscapeString(strOrder ?? "") + "'" + ",");
            }
            string strOrderToSave = sbOrder.ToString();
            strOrderToSave = strOrderToSave.Remove(strOrderToSave.Length - 1);

            string strError = "";
            // The setup must exist and carry a shop name and auth token; otherwise GetSetup's
            // message is returned as INVALID_INPUT.
            Integration.ShopifyIntegration.IntegrationSetup integrationSetup = GetSetup(apiData, out strError);
            if (integrationSetup == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.INVALID_INPUT, strError);
            }

            // The document type comes from the setup's posting option, overriding whatever
            // save_for the caller passed.
            save_for = (integrationSetup.posting_option == PostingOption.INVOICE ? LANRERIAMenuMaster.INVOICE : LANRERIAMenuMaster.ORDER);

            string strSQLWhere = "";
            strSQLWhere += " and shopify_id Not in (select udf1 from EtDocumentExtin where vtype = " + save_for.GetHashCode() + " and udf1 is not null) ";

            string strErrorReport = "";
            // Rows must be both still unprocessed for this document type and in the requested
            // list; if none qualify, the call fails as a whole.
            DataSet dsOrder = FWDataFunctions.GetMiscData(" select *  from shopify_order " + " where 1=1 " + strSQLWhere +
                " and shopify_id in (" + strOrderToSave + ") " + " order by created_at, shopify_id ", apiData.db_name, out strErrorReport, true);

            if (LANRERIAValidateData.IsNotValidDataSet(dsOrder))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.INVALID_INPUT, "No order is pending for process");
            }

            // The response is created as SUCCESS and stays so; individual failures are reported
            // only through the JSON failure table.
            LANRERIAServiceRetObject retResponse = new LANRERIAServiceRetObject(LANRERIAServiceError.SUCCESS);
            DataTable dtFailed = new DataTable();

            // Tracks IDs already handled so a duplicate in lstOrders is processed once and gets no
            // second failure row.
            List<string> orderDone = new List<string>();
            foreach (string orderID in lstOrders)
            {
                if (orderDone.Contains(orderID))
                    continue;

                orderDone.Add(orderID);

                // Single quotes are doubled for DataTable filter syntax; an ID missing here was
                // either never stored or already processed.
                DataRow[] drArray = dsOrder.Tables[0].Select("shopify_id = '" + (orderID ?? "").Replace("'", "''") + "'");
                if (drArray == null || drArray.Length == 0)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, 0, orderID, "Invalid Order or Already Processed");
                    continue;
                }

                if (save_for == LANRERIAMenuMaster.ORDER)
                {
                    LANRERIAWebPOSOrderInfo lanreriaOrder = new LANRERIAWebPOSOrderInfo();
                    // A null result skips the ID without a failure row here; the builder receives
                    // dtFailed so it can record its own reason.
                    if ((lanreriaOrder = GetLANRERIAOrders(apiData, counter_id, drArray, dtFailed)) == null)
                        continue;

                    // A document with no detail lines is reported as a failure and not sent to the
                    // save call.
                    if (lanreriaOrder.Detail.Count <= 0)
                    {
                        LANRERIAWebGenericFunction.AddInFail(dtFailed, 0, "Error in Saving: " + orderID, "No Item to Save");
                        continue;
                    }

                    // A failed save is recorded with the service message and the loop continues,
                    // so one bad order does not stop the rest.
                    LANRERIAServiceRetObject lanreriaRes = FWDataFunctions.SaveUpdate_POSOrder(apiData, lanreriaOrder);
                    if (lanreriaRes.ReturnCode != LANRERIAServiceError.SUCCESS)
                    {
                        LANRERIAWebGenericFunction.AddInFail(dtFailed, 0, "Error in Saving: " + orderID, lanreriaRes.Message);
                    }
                }
                else
                {
                    LANRERIAWebPOSInvoiceInfo lanreriaInvoices = new LANRERIAWebPOSInvoiceInfo();
                    if ((lanreriaInvoices = GetLANRERIAInvoices(apiData, counter_id, drArray, dtFailed)) == null)
                        continue;

                    if (lanreriaInvoices.Detail.Count <= 0)
                    {
                        LANRERIAWebGenericFunction.AddInFail(dtFailed, 0, "Error in Saving: " + orderID, "No Item to Save");
                        continue;
                    }

                    LANRERIAServiceRetObject lanreriaRes = FWDataFunctions.SaveUpdate_POSInvoice(apiData, lanreriaInvoices);
                    if (lanreriaRes.ReturnCode != LANRERIAServiceError.SUCCESS)
                    {
                        LANRERIAWebGenericFunction.AddInFail(dtFailed, 0, "Error in Saving: " + orderID, lanreriaRes.Message);
                    }
                }
            }

            // The failure table is serialized only when it has rows, so a fully successful run
            // returns no JsonDataTable.
            if (dtFailed.Rows.Count > 0)
            {
                retResponse.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtFailed);
            }
            return retResponse;
        }

        /// <summary>
        /// Create LANRERIAOrder object for saving in POS System
        /// </summary>
        /// <param name="apiData"></param>
        /// <param name="counter_id"></param>
        /// <param name="drArray"></param>
        /// <returns></returns>
        private static LANRERIAWebPOSOrderInfo GetLANRERIAOrders(APIExtendedData apiData,
            string counter_id, DataRow[] drArray, DataTable dtFailed)
        {
            // Only the first matching row is used; the caller guarantees the array is non-empty.
            DataRow drOrder = drArray[0];
            LANRERIAWebPOSOrderInfo lanreriaOrder = new LANRERIAWebPOSOrderInfo();

            string shopify_id = LANRERIAConvert.ToString(drOrder["shopify_id"]);

            // A fresh GUID is generated on every call, so each attempt produces a document with a
            // new ID.
            lanreriaOrder.CommonInfo.ID = Guid.NewGuid().ToString();

            lanreriaOrder.Counter.id = counter_id;

            // Customer codes are prefixed with "SP_", so customer_id 42 gives "SP_42".
            string strCustomerCode = ("SP_" + LANRERIAConvert.ToString(drOrder["customer_id"]));

            return lanreriaOrder;
        }

        /// <summary>
        /// Create LANRERIAInvoice object for saving in POS System
        /// </summary>
        /// <param name="apiData"></param>
        /// <param name="counter_id"></param>
        /// <param name="drArray"></param>
        /// <returns></returns>
        private static LANRERIAWebPOSInvoiceInfo GetLANRERIAInvoices(APIExtendedData apiData,
            string counter_id, DataRow[] drArray, DataTable dtFailed)
        {
            // Same construction as GetLANRERIAOrders, but builds an invoice object: first row, new
            // GUID and the given counter.
            DataRow drOrder = drArray[0];
            LANRERIAWebPOSInvoiceInfo lanreriaOrder = new LANRERIAWebPOSInvoiceInfo();

            string shopify_id = LANRERIAConvert.ToString(drOrder["shopify_id"]);

            lanreriaOrder.CommonInfo.ID = Guid.NewGuid().ToString();

            lanreriaOrder.Counter.id = counter_id;

            return lanreriaOrder;
        }

        /// <summary>
        /// Returns the Shopify setup, or null with strError set to a reason, after reading and
        /// validating the stored integration configuration.
        /// </summary>
        private static Integration.ShopifyIntegration.IntegrationSetup GetSetup(APIExtendedData apiData,
            out string strError)
        {
            strError = "";
            // Fetches the configuration for the SHOPIFY integration type with empty filter
            // arguments; a null or non-success response ends the lookup.
            LANRERIAServiceRetObject retResponse = FWConfigurationFunction.Display_Integration_Config(apiData, "", "", AbIntegrationType.SHOPIFY);
            if (retResponse == null || retResponse.ReturnCode != LANRERIAServiceError.SUCCESS)
            {
                strError = "Integration_Config not found";
                return null;
            }

            // Deserialization happens in two stages: the response JSON becomes the config record,
            // whose config_value string holds the setup JSON.
            LANRERIAIntegrationConfigResponse integrationConfig =
                LANRERIAConvert.JsonToClass(typeof(LANRERIAIntegrationConfigResponse), retResponse.JsonDataTable) as LANRERIAIntegrationConfigResponse;
            if (integrationConfig == null)
            {
                strError = "Integration_Config not found";
                return null;
            }

            Integration.ShopifyIntegration.IntegrationSetup integrationSetup = 
                LANRERIAConvert.JsonToClass(typeof(Integration.ShopifyIntegration.IntegrationSetup), integrationConfig.config_value) as
                Integration.ShopifyIntegration.IntegrationSetup;
            if (integrationSetup == null)
            {
                strError = "Integration_Config not found";
                return null;
            }

            // Shop name and auth token are both required; they are checked in this order, so only
            // the first missing one is reported.
            if (string.IsNullOrWhiteSpace(integrationSetup.shop_name))
            {
                strError = "Shop Name not define in setup";
                return null;
            }

            if (string.IsNullOrWhiteSpace(integrationSetup.auth_token))
            {
                strError = "Auth Token not define in setup";
                return null;
            }

            return integrationSetup;
        }
    }
}
