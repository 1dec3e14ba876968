/*
 * Handles the return step of a Shopify authorization. It logs the callback parameters, trades the
 * temporary code for an access token, splits the state value into company, user and database
 * identifiers, and passes them to the web data layer. Errors after the token exchange are logged
 * and returned as an error result.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using System.Reflection;
using System.Diagnostics;
using Newtonsoft.Json;

namespace SyreZa
{
    internal static class LANRERIAShopifyIntegration
    {

        internal static LANRERIAServiceRetObject LANRERIAIntergrationCallback(string code, string hmac, string shop, string state, string timestamp)
        {
            // The code value is logged only as "***" or empty, which keeps the one-time code out
            // of the log.
            LANRERIAMessageLogger.LogMessage("LANRERIAIntergrationCallback", "ShopifyAlignbookIntergrationCallback: code: " + (string.IsNullOrEmpty(code) ? "" : "***") + ", hmac: " + hmac + ", shop: " + shop + ", state: " + state + ", timestamp: " + timestamp,EventLogEntryType.Information,false);

            // This call sits outside the try block, so its exceptions reach the caller instead of
            // becoming an error result.
            string token = Integration.ShopifyIntegration.GetAuthToken(shop, code);

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
            try
            {


                APIExtendedData extended_data = new APIExtendedData();

                // State needs at least three '|'-separated parts: "12|7|shopdb" gives company
                // "12", user "7" and database "shopdb". Fewer parts throw and land in the catch.
                string[] queryparam = state.Split('|');
                extended_data.company_id = queryparam[0];
                extended_data.user_id = queryparam[1];
                extended_data.db_name = queryparam[2];
                extended_data.api_key = LANRERIAGuidConstants.InternalDesktopAPI_Key.ToString();

                Integration.ShopifyIntegration.IntegrationSetup set = new Integration.ShopifyIntegration.IntegrationSetup();
                set.shop_name = shop;
                set.auth_token = token;
                List<SetDataInfo> lst = new List<SetDataInfo>();

                return LANRERIAWebDataUtility.SetData(extended_data, lst);

        

            }
            catch (Exception e)
            {
                LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().ToString(), e);
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: ShopifyAlignbookIntergrationCallback" + Environment.NewLine + e.Message.ToString());

            }

        }

    }
}
