using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The report part's members of the report filter: the parameter list a data report is run with
    /// (one entry per filter control, by name), and the fixed filter fields the report queries read.
    /// </summary>
    public partial class LANRERIAWebReportFilter
    {
        [DataMember]
        public List<LANRERIADataReportParameterInfo> Parameters = new List<LANRERIADataReportParameterInfo>();
        [DataMember]
        public int Combo2;
        [DataMember]
        public int Combo3;
        [DataMember]
        public bool SkipZeroBalance;
        [DataMember]
        public LANRERIADataReportViewClientType ViewClientType;
        [DataMember]
        public IDName BrandIDs = new IDName();
        [DataMember]
        public IDName ChkCombo1Values = new IDName();
        [DataMember]
        public IDName ProjectIDs = new IDName();
        [DataMember]
        public string MiscTextBox2 = string.Empty;
        [DataMember]
        public string MiscTextBox4 = string.Empty;
        [DataMember]
        public double FromAmount;
        [DataMember]
        public double ToAmount;
        [DataMember]
        public IDName ItemAttribute1IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute2IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute3IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute4IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute5IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute6IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute7IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute8IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute9IDs = new IDName();
        [DataMember]
        public IDName ItemAttribute10IDs = new IDName();

        /// <summary>
        /// The parameter of that name as the client sent it; a parameter the client did not send
        /// comes back empty (no value, not visible, no list state), so callers can read it as is.
        /// </summary>
        public LANRERIADataReportParameterInfo GetParamInfo(LANRERIADataReportParameterNameEnum paramName)
        {
            if (Parameters != null)
            {
                foreach (LANRERIADataReportParameterInfo info in Parameters)
                {
                    if (info != null && info.Name == paramName)
                    {
                        return info;
                    }
                }
            }
            return new LANRERIADataReportParameterInfo() { Name = paramName };
        }

        /// <summary>The value of the parameter of that name; empty when it was not sent.</summary>
        public string GetParamValue(LANRERIADataReportParameterNameEnum paramName)
        {
            return GetParamInfo(paramName).Value ?? string.Empty;
        }

        /// <summary>
        /// Fills what the client left out (null lists, ids and texts) with empty values, so the
        /// report code can read every field without null checks.
        /// </summary>
        public void SetDefault()
        {
            if (Parameters == null)
            {
                Parameters = new List<LANRERIADataReportParameterInfo>();
            }
            Parameters.RemoveAll(p => p == null);
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(this) != null)
                {
                    continue;
                }
                if (field.FieldType == typeof(string))
                {
                    field.SetValue(this, string.Empty);
                }
                else if (field.FieldType == typeof(IDName))
                {
                    field.SetValue(this, new IDName());
                }
                else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    field.SetValue(this, Activator.CreateInstance(field.FieldType));
                }
            }
            foreach (LANRERIADataReportParameterInfo info in Parameters)
            {
                if (info.Value == null)
                {
                    info.Value = string.Empty;
                }
            }
        }
    }
}
