/*
 * Holds a simple master row as a data contract: the shared header, a sub-type code and name, one
 * free text field and a parent link in UnderID. Unlike masters that call
 * CommonInfo.InputFor_GetMasterNumber, it builds the numbering input itself from the header's
 * type, ID, mode and code parts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebSingleLineMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public int SubType;

        [DataMember]
        public string SubTypeName = string.Empty;

        [DataMember]
        public string Misc1 = string.Empty;

        [DataMember]
        public IDName UnderID = new IDName();

        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            LANRERIAInputFor_GetMasterNumber input = new LANRERIAInputFor_GetMasterNumber();
            // The cast goes through int, so the numeric value carries over unchanged; a value with
            // no matching LANRERIAMenuMaster name still passes.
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
    }
}
