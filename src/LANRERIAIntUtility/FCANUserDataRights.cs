/*
 * Carries the data scope of one user as a data contract. It lists which branches, divisions,
 * warehouses, item groups, brands, projects and party categories are allowed, which defaults
 * apply, and which attributes are restricted.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANUserDataRights
    {
        /// <summary>
        /// Each Allowed field is a single string rather than a list and is empty by default. A set
        /// of values therefore travels in whatever text form the sender writes.
        /// </summary>
        [DataMember]
        public string AllowedBranch = string.Empty;
        [DataMember]
        public string AllowedDivisions = string.Empty;
        [DataMember]
        public string AllowedWarehouses = string.Empty;
        [DataMember]
        public string AllowedItemGroups = string.Empty;
        [DataMember]
        public string AllowedReportBranch = string.Empty;
        [DataMember]
        public string AllowedBrand = string.Empty;
        [DataMember]
        public string AllowedProject = string.Empty;
        [DataMember]
        public string AllowedToWarehouse = string.Empty;
        [DataMember]
        public string AllowedPartyCategory = string.Empty;
        [DataMember]
        public string DefaultWarehouseID = string.Empty;
        [DataMember]
        public string DefaultDivisionID = string.Empty;
        [DataMember]
        public string DefaultDivisionName = string.Empty;
        [DataMember]
        public string DefaultBranchID = string.Empty;
        [DataMember]
        public string DefaultBrandID = string.Empty;
        /// <summary>
        /// EmployeeData is the only field without an initializer, so it stays null until set and
        /// readers must check it first.
        /// </summary>
        [DataMember]
        public LANRERIAEmployeeData EmployeeData;
        [DataMember]
        public string DefaultProjectID = string.Empty;
        [DataMember]
        public string RestrictItemAttribute = string.Empty;
        [DataMember]
        public string RestrictSDAttribute = string.Empty;
        [DataMember]
        public string RestrictMDAttribute = string.Empty;
        [DataMember]
        public string RestrictLedgerAttribute = string.Empty;
        [DataMember]
        public string UserID = string.Empty;
    }
}
