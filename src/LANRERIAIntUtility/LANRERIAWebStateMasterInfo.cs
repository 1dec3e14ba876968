/*
 * Carries a state master record for data contract transfer: shared master fields in CommonInfo, an
 * ISID number, a LANRERIAStateWiseWayBill value and the country id. WayBill has no initializer and
 * starts null, unlike CommonInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebStateMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public int ISID;
        [DataMember]
        public LANRERIAStateWiseWayBill WayBill;
        [DataMember]
        public string CountryID = string.Empty;
    }
}
