/*
 * Loan scheme master: the shared master fields plus interest rate and type, maximum amount and
 * period, and a gross percentage. InputFor_GetMasterNumber delegates to CommonInfo.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebLoanSchemesMasterInfo
    {
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        /// <summary>
        /// GrossPercetage keeps this spelling as its member and serialized name, so callers must
        /// use it exactly.
        /// </summary>
        public double GrossPercetage;
        public double InterestRate;
        public LANRERIALoanInterestType InterestType;
        public double MaxAmount;
        public int MaxPeriod;
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }
        /// <summary>
        /// Uses the parameterless constructor, so unlike InputFor_GetMasterNumber this passes
        /// nothing from CommonInfo.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo();
        }
    }
}
