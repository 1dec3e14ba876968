/*
 * Holds a master record on top of the shared master header, adding a free text field, a parent
 * reference and a numeric sub-type with its display name. Master-number requests are passed
 * straight to CommonInfo.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebPayCommonMasterInfo
    {
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        public string Misc1 = string.Empty;
        public IDName Parent = new IDName();
        public int SubType;
        public string SubTypeName = string.Empty;
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }
        /// <summary>
        /// Uses the parameterless constructor and passes nothing from this record, unlike the
        /// masters that hand their CommonInfo to the authorization input.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo();
        }
    }
}
