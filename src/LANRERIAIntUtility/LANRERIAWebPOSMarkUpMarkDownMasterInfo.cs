using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebPOSMarkUpMarkDownMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public string Date = string.Empty;

        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public string ValidFrom = string.Empty;

        [DataMember]
        public string ValidUpto = string.Empty;

        [DataMember]
        public string BrandID = string.Empty;

        [DataMember]
        public string Detail = string.Empty;

        public void SetDefaultValuesAndCleanData()
        {
            CommonInfo = CommonInfo ?? new LANRERIAWebMasterCommonInfo();
            Date = Date ?? string.Empty;
            BranchID = BranchID ?? string.Empty;
            ValidFrom = ValidFrom ?? string.Empty;
            ValidUpto = ValidUpto ?? string.Empty;
            BrandID = BrandID ?? string.Empty;
            Detail = Detail ?? string.Empty;
        }
    }
}
