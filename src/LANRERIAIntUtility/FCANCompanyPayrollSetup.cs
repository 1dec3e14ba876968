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
        public List<LANRERIASalarySetupRow> SalaryStructure = new List<LANRERIASalarySetupRow>();
        [DataMember]
        public LANRERIAPayrollStatutory Statutory = new LANRERIAPayrollStatutory();
        [DataMember]
        public LANRERIAConfiguration Configuration = new LANRERIAConfiguration();
        [DataMember]
        public List<object> PerquisiteList = new List<object>();

        /// <summary>One component of the salary structure, in the structure's order.</summary>
        [DataContract]
        public partial class LANRERIASalarySetupRow
        {
            [DataMember]
            public string Description = string.Empty;
            [DataMember]
            public string Alias = string.Empty;
            [DataMember]
            public string Calculation = string.Empty;
            [DataMember]
            public LANRERIARoundOFF RoundOff;
            [DataMember]
            public LANRERIAYesNo Editable;
            [DataMember]
            public LANRERIAYesNo Taxable;
            [DataMember]
            public LANRERIAYesNo PresenceDependent;
            [DataMember]
            public LANRERIABillSetupAddDeduct AddDeduct;
            [DataMember]
            public LANRERIASalaryComoponentType ComoponentType;
        }
    }
}
