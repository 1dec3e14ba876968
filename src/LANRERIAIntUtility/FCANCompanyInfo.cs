using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANCompanyInfo
    {
        [DataMember]
        public LANRERIAAccountingPeriod AccountingPeriod = new LANRERIAAccountingPeriod();
        [DataMember]
        public bool DivisionApplicable;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string Email = string.Empty;
        [DataMember]
        public int StateISID;
        [DataMember]
        public LANRERIABookPeriod BookPeriod = new LANRERIABookPeriod();
        [DataMember]
        public LANRERIAPermissionPeriod PermissionPeriod = new LANRERIAPermissionPeriod();
        [DataMember]
        public LANRERIAReportPeriod ReportPeriod = new LANRERIAReportPeriod();
        [DataMember]
        public IDName DefaultDivision = new IDName();
        [DataMember]
        public IDName DefaultBranch = new IDName();
    }
}
