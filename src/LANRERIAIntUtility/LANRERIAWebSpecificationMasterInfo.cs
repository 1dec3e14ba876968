/*
 * Holds one specification master as a data contract: the shared header, a description, and links
 * to a specification type, an item and an operation. The numbering input is taken from CommonInfo,
 * and the authorization info is built around the same header.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebSpecificationMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public string Description = string.Empty;

        [DataMember]
        public IDName SpecificationType = new IDName();

        [DataMember]
        public IDName Item = new IDName();

        [DataMember]
        public IDName Operation = new IDName();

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
