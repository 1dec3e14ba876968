using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebTerritoryMasterInfo
    {
        [DataMember]
        public IDName Parent = new IDName();

        [DataMember]
        public int TerritoryType;

        [DataMember]
        public IDName State = new IDName();

        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            LANRERIAInputFor_GetMasterNumber input = new LANRERIAInputFor_GetMasterNumber();
            input.MasterType = (LANRERIAMenuMaster)(int)CommonInfo.MasterType;
            input.VID = LANRERIAConvert.ToString(CommonInfo.ID);
            input.NewMode = CommonInfo.NewMode;
            input.Prefix = LANRERIAConvert.ToString(CommonInfo.Code.Prefix);
            input.Num = LANRERIAConvert.ToInt32(CommonInfo.Code.Num);
            input.VoucherNumberAlphaNumeric = CommonInfo.Code.DirectAlphaNumericNumber;
            return input;
        }

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
    }
}
