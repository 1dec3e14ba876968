/*
 * Every field starts as an empty string, and the user type starts as Anonymous, so a header that
 * is never set reads as empty or anonymous rather than null.
 */
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>The request headers APIExtendedData reads, before they are checked.</summary>
    internal class HeaderInfo
    {
        internal string apiname = string.Empty;
        internal string apikey = string.Empty;
        internal string company_id = string.Empty;
        internal string division_id = string.Empty;
        internal string user_id = string.Empty;
        internal string session_id = string.Empty;
        internal string fin_start_date = string.Empty;
        internal string fin_end_date = string.Empty;
        internal LANRERIAServiceUserType user_type = LANRERIAServiceUserType.Anonymous;
    }
}
