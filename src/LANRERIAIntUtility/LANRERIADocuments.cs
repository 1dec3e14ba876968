/*
 * Document-level settings kept as one serialized record: mostly LANRERIAYesNo switches, plus
 * vehicle gate entry, secondary sale registration and IQC basis options.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIADocuments
    {
        [DataMember]
        public LANRERIAYesNo SalesTeamReportingRequired;
        [DataMember]
        public LANRERIAYesNo UseRollingMillProduction;
        [DataMember]
        public LANRERIAVehicleGateEntry VehicleGateEntry;
        /// <summary>
        /// The member name differs from its type name; serialization uses the member name, so
        /// renaming it changes the contract.
        /// </summary>
        [DataMember]
        public LANRERIASecondarySaleRegistration SecondarySalesRegistration;
        [DataMember]
        public LANRERIAYesNo UseWarrantySystem;
        [DataMember]
        public FCAIQCBasedOn IQCBasedOn;
        [DataMember]
        public LANRERIAYesNo AllowSameSeriesInMultipleDocument;
        [DataMember]
        public LANRERIAYesNo ManageSecondarySales;
    }
}
