/*
 * Downloads Shopify orders created within a date window and replaces the stored rows for that
 * window in the integration database. It reads the shop name and token from setup, fetches the
 * orders as JSON and turns them into a dynamic object. From that it builds one batch: a delete for
 * the date range, then one insert per order line item. The batch goes to SetData in a single call.
 * Any failure before that call returns an error object, and nothing is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using LANRERIAIntUtility;
using Integration;
using LANRERIAIntUserControl;
using Newtonsoft.Json;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraPrinting;

namespace SyreZa
{
    internal static partial class LANRERIAShopifyIntegration
    {
        #region Shopify
        /// <summary>
        /// The same created_at_min and created_at_max bound both the Shopify download and the
        /// delete. This means the rows removed match the window being reloaded.
        /// </summary>
        internal static LANRERIAServiceRetObject DownloadOrder(APIExtendedData apiData, string created_at_min, string created_at_max)
        {
            string GetSetup_error = "";
            var setupObj = LANRERIAShopifyIntegration.GetSetup(apiData, out GetSetup_error);
            // Any non-blank error text from GetSetup stops the method, whether or not a setup
            // object came back.
            if (!string.IsNullOrWhiteSpace(GetSetup_error)) return new LANRERIAServiceRetObject(LANRERIAServiceError.UNKOWN_ERROR, "Error in Getting Shopify Setup: " + GetSetup_error);

            // On success Message holds the JSON body that is parsed below. On failure the same
            // field holds the error text that is passed back.
            var retObj = ShopifyIntegration.DownloadOrder(created_at_min, created_at_max, setupObj.shop_name, setupObj.auth_token);
            if (retObj == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.UNKOWN_ERROR, "Null from DownloadOrder");
            if (retObj.ReturnCode != IntegrationRetCode.SUCCESS) return new LANRERIAServiceRetObject(LANRERIAServiceError.UNKOWN_ERROR, retObj.Message);

            // Parsing sits outside the try below, so anything it throws reaches the caller instead
            // of becoming an error object.
            dynamic orders = LANRERIAConvert.JsonToDynamicObject(retObj.Message);

            List<SetDataInfo> SQLList = new List<SetDataInfo>();
            // The delete is added first, so in list order the window's old rows are cleared before
            // the fresh inserts. This lets the same window be downloaded again.
            SQLList.Add(new SetDataInfo(DatabaseType.LANRERIAIntegration_Main, FCADBQueries.LANRERIASetQuerySubType.DeleteShopifyOrder, new QueryParamML[] { new QueryParamML(ParamTypeML.DB_DATE, created_at_min), new QueryParamML(ParamTypeML.DB_DATE, created_at_max) }));
            try
            {
                // Members of the dynamic order are resolved at runtime. If a nested object such as
                // customer or billing_address is null, reading its fields throws, and the catch
                // below abandons the whole batch.
                foreach (var order in orders.orders)
                {
                    foreach (var item in order.line_items)
                    {
                        string created_at = LANRERIAConvert.ToString(order.created_at);
                        // Only the discounted_price of the first shipping line is used. It stays 0
                        // when shipping_lines is null or empty.
                        double shipping_price = 0;
                        // Hard code get first line item from shipping lines
                        if (order.shipping_lines != null) foreach (var line in order.shipping_lines) { shipping_price = LANRERIAConvert.ToDouble(line.discounted_price); break; }

                        // Each line item becomes one row with a fresh Guid and the local time.
                        // Order-level values such as total_price, total_discounts and
                        // shipping_price are repeated on every row of the order. For example, an
                        // order with two line items and total_price 50 gives two rows that each
                        // carry 50. The phone falls back to shipping_address.phone when
                        // order.phone converts to an empty string. taxes_included is bound as the
                        // result of comparing its Int32 value with 1.
                        SQLList.Add(new SetDataInfo(DatabaseType.LANRERIAIntegration_Main,
                            FCADBQueries.LANRERIASetQuerySubType.SetShopifyOrder,
                            new QueryParamML[] {
                                new QueryParamML( ParamTypeML.DB_STRING_NO_QUOTE, Guid.NewGuid()),
                                new QueryParamML( ParamTypeML.DB_DATETIME, DateTime.Now),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.ToString(order.id), MaxStringLen: 20),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.ToString(order.customer.id), MaxStringLen: 20),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.customer.first_name), 45)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.customer.last_name), 45)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.email), 45)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.phone) == "" ? LANRERIAConvert.ToString(order.shipping_address.phone) : LANRERIAConvert.ToString(order.phone), 20)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.billing_address.address1), 145)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.billing_address.address2), 145)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.ToString(order.billing_address.zip)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.billing_address.longitude), 20)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.billing_address.latitude), 20)),

                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.billing_address.country), 45)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.billing_address.city), 45)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.billing_address.province), 45)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.shipping_address.address1), 145)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.shipping_address.address2), 145)),
                                new QueryParamML( ParamTypeML.DB_DATE, ShopifyIntegration.GetDate(LANRERIAConvert.ToString(order.created_at))),
                                new QueryParamML( ParamTypeML.DB_DOUBLE, LANRERIAConvert.ToDouble(order.total_price)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.cancel_reason), 45)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.gateway), 45)),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.LeftString(LANRERIAConvert.ToString(order.order_number), 20)),
                                new QueryParamML( ParamTypeML.DB_INT, LANRERIAConvert.ToInt32(order.taxes_included) == 1),
                                new QueryParamML( ParamTypeML.DB_STRING, LANRERIAConvert.ToString(item.sku)),
                                new QueryParamML( ParamTypeML.DB_DOUBLE, LANRERIAConvert.ToDouble(item.quantity)),
                                new QueryParamML( ParamTypeML.DB_DOUBLE, LANRERIAConvert.ToDouble(item.price)),
                                new QueryParamML( ParamTypeML.DB_DOUBLE, LANRERIAConvert.ToDouble(item.total_discount)),
                                new QueryParamML( ParamTypeML.DB_DOUBLE, LANRERIAConvert.ToDouble(order.total_discounts)),
                                new QueryParamML( ParamTypeML.DB_DOUBLE, shipping_price),

                            }));
                    }
                }
            }
            catch (Exception Ex)
            {
                // Returning here drops SQLList, including the delete, so one unreadable order
                // leaves the stored rows untouched.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.UNKOWN_ERROR, Ex.Message);
            }

            // The delete and all inserts are sent together, and SetData's result is returned
            // unchanged.
            var SetData_retObj = LANRERIAWebDataUtility.SetData(apiData, SQLList);

            return SetData_retObj;
        }
        #endregion 
    }
}
