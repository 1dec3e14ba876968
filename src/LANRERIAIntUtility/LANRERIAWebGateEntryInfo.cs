using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebGateEntryInfo
    {


        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();

        [DataMember]
        public List<LANRERIAWebDocItemDetail> Detail = new List<LANRERIAWebDocItemDetail>();

        [DataMember]
        public LANRERIAMenuMaster ParentDocumentOnUI;

        [DataMember]
        public IDName Brand = new IDName();

        [DataMember]
        public IDName Party = new IDName();

        [DataMember]
        public IDName SubParty = new IDName();

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }

        // TODO-METHOD GetDefaultNarration
    }
}
