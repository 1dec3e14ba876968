/*
 * Maintenance plan master: the shared master fields and a list of activity strings.
 * InputFor_VoucherAuthorizationInfo passes CommonInfo on, and there is no master-number helper.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebMachineMaintenancePlanMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        /// <summary>
        /// ActivityList starts empty, and nothing here removes duplicates or empty entries.
        /// </summary>
        [DataMember]
        public List<string> ActivityList = new List<string>();

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }
}
