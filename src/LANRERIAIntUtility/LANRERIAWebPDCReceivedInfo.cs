/*
 * Carries a received post-dated cheque as a data contract: the common header, party, cheque
 * number, date and amount. ChequeNo and ChequeDate have no initializer, so they stay null when not
 * set. InputFor_VoucherAuthorizationInfo wraps CommonInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebPDCReceivedInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public string ChequeNo;
        [DataMember]
        public string ChequeDate;
        [DataMember]
        public double Amount;

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }
}
