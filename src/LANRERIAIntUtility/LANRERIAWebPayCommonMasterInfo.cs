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
            LANRERIAInputFor_GetMasterNumber input = new LANRERIAInputFor_GetMasterNumber();
            input.MasterType = CommonInfo.MasterType;
            input.NewMode = CommonInfo.NewMode;
            input.VID = CommonInfo.ID;
            input.Num = LANRERIAConvert.ToInt32(CommonInfo.Code.Num);
            input.Prefix = CommonInfo.Code.Prefix;
            input.VoucherNumberAlphaNumeric = CommonInfo.Code.DirectAlphaNumericNumber;
            return input;
        }
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo();
        }
    }
}
