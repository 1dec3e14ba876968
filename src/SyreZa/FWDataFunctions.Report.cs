using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>FWDataFunctions' lookups that only the report files call.</summary>
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// The balance of each of several parties (or ledgers, as BalanceType says) up to a date, by ID: the postings
        /// limited to the given branches, ledgers and sub ledgers (comma-separated ids, quoted or not; empty means all).
        /// </summary>
        internal static Dictionary<Guid, double> GetLedgerBalance(APIExtendedData apiData, GetBalanceType BalanceType, List<Guid> IDs, string Branches, string Ledgers, DateTime UptoDate, Guid ExcludeVoucherID, out string strErrorInfo, string SubLedgers = "")
        {
            strErrorInfo = string.Empty;
            Dictionary<Guid, double> balances = new Dictionary<Guid, double>();
            if (IDs == null)
            {
                return balances;
            }
            string extra = IDListCriteria("GLID", Ledgers) + IDListCriteria("SLID", SubLedgers);
            foreach (Guid id in IDs)
            {
                if (balances.ContainsKey(id))
                {
                    continue;
                }
                balances.Add(id, GetLedgerBalance(apiData, BalanceType, id, Branches, "", UptoDate, ExcludeVoucherID, out strErrorInfo, "", BalanceDisplayMode.DEFAULT, extra));
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    break;
                }
            }
            return balances;
        }
    }
}
