/*
 * Holds one salesman master as a data contract: the shared header, the linked employee and the
 * person reported to, an address, the commission rate, type and template, the salesman type, and
 * zone, location and circle links.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebSalesTeamMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public IDName Employee = new IDName();
        [DataMember]
        public IDName ReportingTo = new IDName();
        [DataMember]
        public LANRERIAAddress Address = new LANRERIAAddress();
        /// <summary>
        /// A double read alongside CommissionType; nothing here limits its range.
        /// </summary>
        [DataMember]
        public double Rate;
        [DataMember]
        public LANRERIACommissionType CommissionType;
        [DataMember]
        public IDName CommissionTemplate = new IDName();
        [DataMember]
        public LANRERIASalesmanType SalesmanType;
        [DataMember]
        public IDName Zone = new IDName();
        [DataMember]
        public IDName Location = new IDName();
        [DataMember]
        public IDName Circle = new IDName();
        /// <summary>
        /// One plain string, not a list of IDName.
        /// </summary>
        [DataMember]
        public string BranchIDs = string.Empty;
    }
}
