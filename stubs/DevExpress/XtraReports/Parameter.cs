// Stand-in for DevExpress: report parameters, kept by name with the type and value the program sets.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public Parameter()
        {
            Type = typeof(string);
            Visible = true;
        }

        public string Name { get; set; }

        public Type Type { get; set; }

        public object Value { get; set; }

        public bool Visible { get; set; }
    }

    public class ParameterCollection : Collection<Parameter>
    {
        /// <summary>The parameter of that name, or null when the report has none.</summary>
        public Parameter this[string parameterName]
        {
            get
            {
                foreach (Parameter parameter in this)
                {
                    if (string.Equals(parameter.Name, parameterName, StringComparison.Ordinal))
                    {
                        return parameter;
                    }
                }
                return null;
            }
        }
    }
}
