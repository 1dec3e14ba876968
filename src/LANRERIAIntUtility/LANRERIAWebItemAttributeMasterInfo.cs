/*
 * Serializable item attribute master with sequence, group, item and parent references; its two
 * helpers hand the embedded CommonInfo to master numbering and voucher authorization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebItemAttributeMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public int Sequence;

        [DataMember]
        public IDName Group = new IDName();

        [DataMember]
        public IDName Item = new IDName();

        [DataMember]
        public IDName UnderParent = new IDName();

        /// <summary>
        /// Delegates to CommonInfo and uses nothing else from this object.
        /// </summary>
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
