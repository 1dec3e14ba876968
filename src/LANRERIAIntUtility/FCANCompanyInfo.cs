/*
 * Holds a company's identity together with its accounting, book, permission and report periods as
 * one serialized contract. Each period, and the default division and branch, gets its own new
 * instance. Editing one of them therefore never changes another. StateISID is an int that starts
 * at 0.
 */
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
        public LANRERIAPeriodString AccountingPeriod = new LANRERIAPeriodString();
        [DataMember]
        public bool DivisionApplicable;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string Email = string.Empty;
        /// <summary>
        /// StateISID is 0 until it is set.
        /// </summary>
        [DataMember]
        public int StateISID;
        [DataMember]
        public LANRERIAPeriodString BookPeriod = new LANRERIAPeriodString();
        [DataMember]
        public LANRERIAPeriodString PermissionPeriod = new LANRERIAPeriodString();
        [DataMember]
        public LANRERIAPeriodString ReportPeriod = new LANRERIAPeriodString();
        [DataMember]
        public IDName DefaultDivision = new IDName();
        [DataMember]
        public IDName DefaultBranch = new IDName();
    }
}
