/*
 * Late-in/early-out master: AllowedPoints, a PointValue and a list of LateUpto/Points slab rows,
 * alongside the shared master fields.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebLateInEarlyOutInfo
    {
        public double AllowedPoints;
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        public List<LANRERIAWebLateInEarlyOutDetail> Detail = new List<LANRERIAWebLateInEarlyOutDetail>();
        public double PointValue;
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }
        /// <summary>
        /// Uses the parameterless constructor, so unlike InputFor_GetMasterNumber nothing from
        /// CommonInfo is passed on.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo();
        }
    }
}
