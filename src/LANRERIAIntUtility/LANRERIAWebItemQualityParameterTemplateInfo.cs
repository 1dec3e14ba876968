/*
 * Serializable quality parameter template: common master info and a list of parameter references,
 * with a helper that builds a voucher authorization input from CommonInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebItemQualityParameterTemplateInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        /// <summary>
        /// Starts empty on a new template.
        /// </summary>
        [DataMember]
        public List<IDName> ParameterList = new List<IDName>();

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }
}
