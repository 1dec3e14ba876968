using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebTermsAndConditionsInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();

        public void SetDefaultValuesAndCleanData()
        {
            CommonInfo = CommonInfo ?? new LANRERIAWebTransactionCommonInfo();
        }
    }
}
