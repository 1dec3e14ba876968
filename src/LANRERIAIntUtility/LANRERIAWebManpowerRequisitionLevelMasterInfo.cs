/*
 * Master record that pairs the shared LANRERIAWebMasterCommonInfo with a DesignationIDs string and
 * hands master-number input over to that common part.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebManpowerRequisitionLevelMasterInfo
    {
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        public string DesignationIDs = string.Empty;
        /// <summary>
        /// Forwards to CommonInfo, so the result reflects whatever CommonInfo holds at call time.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }
        /// <summary>
        /// Builds a new, empty object on every call; nothing from this instance is copied into it.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo();
        }
    }
}
