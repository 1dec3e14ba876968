/*
 * Computes a ledger or party balance as of a voucher date and wraps it in the output object, after
 * first loading the company division setup. The balance type comes from the first of SubPartyID,
 * SubLedgerID and PartyID that holds a valid GUID, with LedgerID as the fallback. Branch,
 * division, date and voucher are passed through unchanged. Errors travel back through
 * strErrorInfo, so a non-null result can still carry an error message.
 */
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static class LANRERIAWebGetLedgerInfo
    {
        internal static LANRERIAOutputFor_GetLedgerInfo GetLedgerInfoProperty(APIExtendedData apiData, LANRERIAInputFor_GetLedgerInfo info, out string strErrorInfo)
        {
            strErrorInfo = "";
            var fcaoutputFor_GetLedgerInfo = new LANRERIAOutputFor_GetLedgerInfo();
            // The setup supplies the base currency used later; if loading it sets strErrorInfo,
            // all balance work is skipped and the method returns null.
            var FCANCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (string.IsNullOrWhiteSpace(strErrorInfo))
            {
                var num = 0.0;
                // Priority order matters: a request carrying both SubPartyID and PartyID gets the
                // sub-party voucher balance, not the all-party one.
                if (LANRERIAValidateData.IsValidGUID(info.SubPartyID))
                {
                    num = FWDataFunctions.GetLedgerBalance(apiData, GetBalanceType.VOUCHER_BALANCE_PARTY, LANRERIAConvert.ToGuid(info.SubPartyID), info.BranchID, info.DivisionID, LANRERIAConvert.ToDateTimeFromString(info.VDate), LANRERIAConvert.ToGuid(info.VoucherID), out strErrorInfo, "", BalanceDisplayMode.DEFAULT, "", false);
                }
                else if (LANRERIAValidateData.IsValidGUID(info.SubLedgerID))
                {
                    num = FWDataFunctions.GetLedgerBalance(apiData, GetBalanceType.VOUCHER_BALANCE_LEDGER, LANRERIAConvert.ToGuid(info.SubLedgerID), info.BranchID, info.DivisionID, LANRERIAConvert.ToDateTimeFromString(info.VDate), LANRERIAConvert.ToGuid(info.VoucherID), out strErrorInfo, "", BalanceDisplayMode.DEFAULT, "", false);
                }
                else if (LANRERIAValidateData.IsValidGUID(info.PartyID))
                {
                    num = FWDataFunctions.GetLedgerBalance(apiData, GetBalanceType.ALL_PARTY_VOUCHER, LANRERIAConvert.ToGuid(info.PartyID), info.BranchID, info.DivisionID, LANRERIAConvert.ToDateTimeFromString(info.VDate), LANRERIAConvert.ToGuid(info.VoucherID), out strErrorInfo, "", BalanceDisplayMode.DEFAULT, "", false);
                }
                else
                {
                    // LedgerID is converted without a validity check, since none of the other
                    // identifiers qualified.
                    num = FWDataFunctions.GetLedgerBalance(apiData, GetBalanceType.ALL_LEDGER_VOUCHER, LANRERIAConvert.ToGuid(info.LedgerID), info.BranchID, info.DivisionID, LANRERIAConvert.ToDateTimeFromString(info.VDate), LANRERIAConvert.ToGuid(info.VoucherID), out strErrorInfo, "", BalanceDisplayMode.DEFAULT, "", false);
                }

                // The currency lookup runs only when the balance call left no error.
                if (string.IsNullOrWhiteSpace(strErrorInfo))
                    LANRERIAWebServiceStaticData.GetCurrencyMasterInfo(apiData, FCANCompanyDivisionSetup.General.BaseCurrencyID, out strErrorInfo);
                fcaoutputFor_GetLedgerInfo.LedgerBalance = num;
                return fcaoutputFor_GetLedgerInfo;
            }

            return null;
        }
    }
}
