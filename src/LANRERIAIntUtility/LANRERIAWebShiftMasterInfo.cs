/*
 * Holds one work shift master: start and end of work time and up to three break spans, all stored
 * as strings, with the shared master header in CommonInfo.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebShiftMasterInfo
    {
        /// <summary>
        /// None of these time strings are parsed or compared here, so their format and order are
        /// not enforced.
        /// </summary>
        public string BreakFrom = string.Empty;
        public string BreakFrom2 = string.Empty;
        public string BreakFrom3 = string.Empty;
        public string Breakupto = string.Empty;
        public string Breakupto2 = string.Empty;
        public string Breakupto3 = string.Empty;
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        public string EWorkTime = string.Empty;
        public string SworkTime = string.Empty;
        /// <summary>
        /// The numbering input comes entirely from the header, so CommonInfo must be non-null.
        /// </summary>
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
