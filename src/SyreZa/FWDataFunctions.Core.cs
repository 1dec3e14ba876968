using System;
using System.Data;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        [ThreadStatic]
        private static string m_LogQuery;

        /// <summary>
        /// The queries the current request has run, in order, with their times; APIExtendedData starts it with
        /// the operation's name and FWUtilityFunction.ReturnWithQuery hands it back in the result. Each request
        /// thread has its own.
        /// </summary>
        internal static string LogQuery
        {
            get { return m_LogQuery ?? string.Empty; }
            set { m_LogQuery = value; }
        }

        /// <summary>Runs a query written out in full on the named database; errors come back in strErrorInfo.</summary>
        internal static DataSet GetMiscData(string strQuery, string strDBName, out string strErrorInfo, bool ConvertInLowerCase = true)
        {
            return LANRERIAWebDataUtility.GetData(strQuery, strDBName, null, false, out strErrorInfo, ConvertInLowerCase);
        }
    }
}
