/*
 * A warehouse group master: the shared master header, two flags for skipping gate out and gate in,
 * and the branches the group sits under. Its methods pass the header on to numbering and
 * authorization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebWarehouseGroupMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public bool SkipGateOutForSame;

        [DataMember]
        public bool SkipGateInForSame;

        /// <summary>
        /// UnderBranchIDs is a single string, not a list. This class neither splits nor checks it.
        /// </summary>
        [DataMember]
        public string UnderBranchIDs = string.Empty;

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
