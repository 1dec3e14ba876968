/*
 * FPC purchase transaction: the shared header, the FPC purchase number as an IDName, and the
 * amount in USD, all serialized, with authorization info built from the header.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebFPCPurchaseInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();

        [DataMember]
        public IDName FPCPurchaseNo = new IDName();

        [DataMember]
        public double USDAmount;

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }
}
