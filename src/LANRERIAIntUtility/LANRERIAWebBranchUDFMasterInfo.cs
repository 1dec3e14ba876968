/*
 * Carries a branch UDF master, with its common master data and a sequence number. It hands
 * CommonInfo to the master-number and voucher authorization helpers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebBranchUDFMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public int Sequence;

        /// <summary>
        /// Call this after deserialization and before the InputFor methods, since they read
        /// CommonInfo and would fail on a null left by the serializer.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            CommonInfo = CommonInfo ?? new LANRERIAWebMasterCommonInfo();
        }

        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }
}
