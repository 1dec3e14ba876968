using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebShiftMasterInfo
    {
        public string BreakFrom = string.Empty;
        public string BreakFrom2 = string.Empty;
        public string BreakFrom3 = string.Empty;
        public string Breakupto = string.Empty;
        public string Breakupto2 = string.Empty;
        public string Breakupto3 = string.Empty;
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        public string EWorkTime = string.Empty;
        public string SworkTime = string.Empty;
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            LANRERIAInputFor_GetMasterNumber input = new LANRERIAInputFor_GetMasterNumber();
            input.MasterType = CommonInfo.MasterType;
            input.NewMode = CommonInfo.NewMode;
            input.VID = CommonInfo.ID;
            input.Num = LANRERIAConvert.ToInt32(CommonInfo.Code.Num);
            input.Prefix = CommonInfo.Code.Prefix;
            return input;
        }
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo();
        }
    }
}
