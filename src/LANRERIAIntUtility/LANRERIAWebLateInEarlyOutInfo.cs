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
