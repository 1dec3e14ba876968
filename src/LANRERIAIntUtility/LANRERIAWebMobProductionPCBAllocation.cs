using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebMobProductionPCBAllocation
    {


        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();

        [DataMember]
        public string PCBAno = string.Empty;

        [DataMember]
        public IDName ExecOrder = new IDName();

        [DataMember]
        public IDName PCBItem = new IDName();

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }

        // TODO-METHOD GetDefaultNarration
    }
}
