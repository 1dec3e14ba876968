/*
 * Names a sales team and lists its salesmen as IDName entries in one data contract; the list
 * starts empty, not null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebSalesTeamFormation
    {
        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public List<IDName> SalesmanList = new List<IDName>();

        [DataMember]
        public string Name = string.Empty;
    }
}
