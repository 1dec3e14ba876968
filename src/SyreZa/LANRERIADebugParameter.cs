using System.Configuration;

namespace SyreZa
{
    /// <summary>
    /// Debug mode: when the appSetting "DebugMode" is "1", APIExtendedData takes the headers from headerInfo
    /// (appSettings "Debug_apikey", "Debug_company_id", "Debug_division_id", "Debug_user_id", "Debug_session_id")
    /// instead of from the request.
    /// </summary>
    internal static class LANRERIADebugParameter
    {
        internal static bool DebugMode = ConfigurationManager.AppSettings["DebugMode"] == "1";

        internal static HeaderInfo headerInfo = new HeaderInfo
        {
            apikey = ConfigurationManager.AppSettings["Debug_apikey"] ?? string.Empty,
            company_id = ConfigurationManager.AppSettings["Debug_company_id"] ?? string.Empty,
            division_id = ConfigurationManager.AppSettings["Debug_division_id"] ?? string.Empty,
            user_id = ConfigurationManager.AppSettings["Debug_user_id"] ?? string.Empty,
            session_id = ConfigurationManager.AppSettings["Debug_session_id"] ?? string.Empty
        };
    }
}
