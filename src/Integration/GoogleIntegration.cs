using System;
using System.Configuration;
using System.Net;
using Newtonsoft.Json.Linq;

namespace Integration
{
    /// <summary>
    /// Google Maps reverse geocoding: the address of a point. The service's address is the setting
    /// GoogleGeocodeURL (App.config); without it the call is made to this machine (http://localhost:8091/maps/api/geocode/json).
    /// </summary>
    public static class GoogleIntegration
    {
        /// <summary>
        /// The formatted address of the first result for the point, in JsonDataTable; Nok with Google's status or the
        /// transport error otherwise.
        /// </summary>
        public static IntegrationRetObject GetLocation(string apiKey, string longitude, string latitude)
        {
            string baseUrl = ConfigurationManager.AppSettings["GoogleGeocodeURL"];
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                baseUrl = "http://localhost:8091/maps/api/geocode/json";
            }
            try
            {
                string url = baseUrl + "?latlng=" + Uri.EscapeDataString((latitude ?? "").Trim()) + "," + Uri.EscapeDataString((longitude ?? "").Trim()) + "&key=" + Uri.EscapeDataString(apiKey ?? "");
                using (WebClient client = new WebClient())
                {
                    JObject answer = JObject.Parse(client.DownloadString(url));
                    string status = (string)answer["status"];
                    JArray results = answer["results"] as JArray;
                    if (status != "OK" || results == null || results.Count == 0)
                    {
                        return new IntegrationRetObject(IntegrationReturnCode.Nok, "Geocoding: " + (status ?? "no result") + " " + (string)answer["error_message"]);
                    }
                    IntegrationRetObject ret = new IntegrationRetObject(IntegrationReturnCode.Ok, "");
                    ret.JsonDataTable = (string)results[0]["formatted_address"];
                    return ret;
                }
            }
            catch (Exception ex)
            {
                return new IntegrationRetObject(IntegrationReturnCode.Nok, "Geocoding: " + ex.Message);
            }
        }
    }
}
