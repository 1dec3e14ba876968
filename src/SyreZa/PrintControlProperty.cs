/*
 * Carries one report filter control's settings as plain public fields with no logic; each string
 * field starts empty and ComboItems starts as an empty list, so none of them is null on a new
 * instance.
 */
using System;
using System.Collections.Generic;

namespace SyreZa
{
    /// <summary>A filter control of a report as the print designer draws it.</summary>
    public class PrintControlProperty
    {
        public string ControlName = string.Empty;
        public string ControlLabelCaption = string.Empty;
        public string FilterFieldName = string.Empty;
        public LANRERIAIntUtility.LANRERIAReportFilterSelectionOption SelectionOption;
        public string FltName = string.Empty;
        public string FieldOperator = string.Empty;
        public string ParamName = string.Empty;
        public List<LANRERIAIntUtility.IDName> ComboItems = new List<LANRERIAIntUtility.IDName>();
        public string DefaultValue = string.Empty;
        public string FltCriterion = string.Empty;
    }
}
