/*
 * General ledger group master: the common fields, a row status, the group it sits under, a nature
 * type, an order, and a level sequence string. Groups form a tree through UnderGroup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebGeneralLedgerGroupInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public LANRERIARowStatus RowStatus;

        [DataMember]
        public IDName UnderGroup = new IDName();

        [DataMember]
        public int NatureType;

        [DataMember]
        public int OrderSeq;

        [DataMember]
        public string LevelSeq = string.Empty;

        /// <summary>
        /// Authorization is built from CommonInfo alone, so the parent group and ordering fields
        /// play no part in it.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }
}
