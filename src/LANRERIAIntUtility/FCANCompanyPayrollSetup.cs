/*
 * Holds a company's payroll setup as one serialized contract. It carries an ordered list of
 * salary-structure rows, the statutory and configuration settings, and a perquisite list
 * pre-filled by NewPerquisiteList. The salary rows describe each component by description, alias,
 * calculation text and YesNo flags. The perquisite rows hold only a description and a taxable
 * amount. The only logic builds the fixed-size perquisite list when the setup is constructed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANCompanyPayrollSetup
    {
        /// <summary>
        /// The salary structure starts empty, and rows are kept in list order.
        /// </summary>
        [DataMember]
        public List<LANRERIASalarySetupRow> SalaryStructure = new List<LANRERIASalarySetupRow>();
        [DataMember]
        public LANRERIAPayrollStatutory Statutory = new LANRERIAPayrollStatutory();
        [DataMember]
        public LANRERIAConfiguration Configuration = new LANRERIAConfiguration();
        /// <summary>
        /// The twenty slots come from the field initializer. A serializer that skips constructors,
        /// such as DataContractSerializer, leaves this list exactly as the payload sends it.
        /// </summary>
        [DataMember]
        public List<LANRERIAPerquisiteSetupRow> PerquisiteList = NewPerquisiteList();

        /// <summary>One component of the salary structure, in the structure's order.</summary>
        [DataContract]
        public partial class LANRERIASalarySetupRow
        {
            [DataMember]
            public string Description = string.Empty;
            [DataMember]
            public string Alias = string.Empty;
            /// <summary>
            /// Calculation is free text. Nothing here parses or checks it.
            /// </summary>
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

        /// <summary>One of the twenty perquisite slots of the payroll setup (stored as "Description|||Taxable").</summary>
        [DataContract]
        public partial class LANRERIAPerquisiteSetupRow
        {
            [DataMember]
            public string Description = string.Empty;
            /// <summary>
            /// Taxable is a double, not a flag, and starts at 0.
            /// </summary>
            [DataMember]
            public double Taxable;
        }

        // The setup always holds its twenty perquisite slots; the stored values are read into them by slot.
        private static List<LANRERIAPerquisiteSetupRow> NewPerquisiteList()
        {
            // Each pass adds a distinct new row, so editing one slot never changes another. For i
            // = 0..19 this gives Count 20.
            List<LANRERIAPerquisiteSetupRow> list = new List<LANRERIAPerquisiteSetupRow>();
            for (int i = 0; i < 20; i++) list.Add(new LANRERIAPerquisiteSetupRow());
            return list;
        }
    }
}
