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
        public string SalesTeamReportingRequired = string.Empty;
        [DataMember]
        public string UseRollingMillProduction = string.Empty;
        [DataMember]
        public string VehicleGateEntry = string.Empty;
        [DataMember]
        public string SecondarySalesRegistration = string.Empty;
        [DataMember]
        public string UseWarrantySystem = string.Empty;
        [DataMember]
        public string IQCBasedOn = string.Empty;
        [DataMember]
        public string AllowSameSeriesInMultipleDocument = string.Empty;
        [DataMember]
        public string ManageSecondarySales = string.Empty;
    }
}
