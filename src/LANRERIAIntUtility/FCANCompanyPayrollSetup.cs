using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANCompanyPayrollSetup
    {
        [DataMember]
        public List<object> SalaryStructure = new List<object>();
        [DataMember]
        public LANRERIAStatutory Statutory = new LANRERIAStatutory();
        [DataMember]
        public LANRERIAConfiguration Configuration = new LANRERIAConfiguration();
        [DataMember]
        public List<object> PerquisiteList = new List<object>();
    }
}
