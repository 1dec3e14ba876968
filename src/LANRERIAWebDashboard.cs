/*
 * Builds SQL WHERE-clause fragments for a dashboard widget from the caller's identity and the
 * widget's date filter. It returns a local fragment and a global fragment, and the global one is
 * empty in every case here. Each added condition starts with " And " so that it can be appended
 * after an existing condition.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using LANRERIAIntUtility;
using Integration;
using System.Security.Cryptography;
using System.Security.Policy;
using Newtonsoft.Json.Linq;

namespace SyreZa {
    internal static partial class LANRERIAWebDashboard {
        /// <summary>
        /// Index 0 of the result holds the local fragment and index 1 the global one; any other
        /// widget type gets two empty strings.
        /// </summary>
        private static List<string> GetFilterParam(APIExtendedData apiData, LANRERIADashboardWidgetType WidgetType, LANRERIAWebUserDashboardWidgetFilter filter_data) {
            string localFilter = "";
            string globalFilter = "";
            DateTime fromDate = LANRERIAConvert.ToDateTimeFromString(filter_data.from_date);
            DateTime toDate = LANRERIAConvert.ToDateTimeFromString(filter_data.to_date);

            switch (WidgetType) {

                case LANRERIADashboardWidgetType.TopClosingCustomerBalance: {
                    if (apiData.user_type == LANRERIAServiceUserType.Party || apiData.user_type == LANRERIAServiceUserType.Customer) {
                        // Doubling single quotes keeps the user id inside the SQL literal, so a'b
                        // becomes 'a''b'.
                        localFilter += " And B.PartyID = '" + (Convert.ToString(apiData.user_id) ?? "").Replace("'", "''") + "'";
                    }
                    globalFilter = "";
                    break;
                }
                case LANRERIADashboardWidgetType.TopSellingPeriwiseProductQuantityandValue: {
                    // A date equal to DBMinimumDate counts as unset and its bound is skipped, so
                    // giving only to_date adds just the upper bound.
                    if (fromDate != LANRERIAConvert.DBMinimumDate) {
                        localFilter += " And B.VDate >= Convert(DateTime, '" + fromDate + "', 103)";
                    }
                    if (toDate != LANRERIAConvert.DBMinimumDate) {
                        localFilter += " And B.VDate <= Convert(DateTime, '" + toDate + "', 103)";
                    }
                    break;
                }
            }
            return new List<string>() { localFilter, globalFilter };
        }
    }
}
