/*
 * Master record for an ESI dispensary with three address lines. The master number input comes from
 * its CommonInfo, and the authorization info is built empty, with no common info passed in.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebESIDispensaryMasterInfo
    {
        public string Address1 = string.Empty;
        public string Address2 = string.Empty;
        public string Address3 = string.Empty;
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo();
        }
    }
}
