/*
 * Describes one filter control of a data report configuration as a data contract: control name and
 * caption, operator and criterion, the field and parameter it binds to, its combo items, a default
 * value and its selection option.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>One filter control of a data report configuration (RptDataFilterDetail row).</summary>
    [DataContract]
    public class LANRERIAWebReportConfig_FilterDetailInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string ControlName = string.Empty;
        [DataMember]
        public string Caption = string.Empty;
        [DataMember]
        public string Operator = string.Empty;
        [DataMember]
        public string FltCriterion = string.Empty;
        [DataMember]
        public string FilterFieldName = string.Empty;
        [DataMember]
        public string ParamName = string.Empty;
        /// <summary>
        /// Starts empty, so a control without items needs no null check.
        /// </summary>
        [DataMember]
        public List<IDName> ComboItems = new List<IDName>();
        [DataMember]
        public string DefaultValue = string.Empty;
        /// <summary>
        /// The selection option is held as an enum rather than a bool.
        /// </summary>
        [DataMember]
        public LANRERIAReportFilterSelectionOption AllowMultiSelect;
        [DataMember]
        public string FltName = string.Empty;
    }
}
