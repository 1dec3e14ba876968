/*
 * Serializable description of one report filter: its control, caption, field, operator, parameter
 * name, selection option, combo choices, default value and criterion.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A filter control of a report as the print designer lists it.</summary>
    [DataContract]
    public class LANRERIAReportFilterDetail
    {
        [DataMember]
        public string ControlName = string.Empty;
        [DataMember]
        public string Caption = string.Empty;
        [DataMember]
        public string FilterFieldName = string.Empty;
        [DataMember]
        public LANRERIAReportFilterSelectionOption SelectionOption;
        [DataMember]
        public string FltName = string.Empty;
        [DataMember]
        public string Operator = string.Empty;
        [DataMember]
        public string ParamName = string.Empty;
        /// <summary>
        /// Starts as an empty list, not null, on construction.
        /// </summary>
        [DataMember]
        public List<IDName> ComboItems = new List<IDName>();
        /// <summary>
        /// Held as a string whatever the filter's type; empty when none is set.
        /// </summary>
        [DataMember]
        public string DefaultValue = string.Empty;
        [DataMember]
        public string FltCriterion = string.Empty;
    }
}
