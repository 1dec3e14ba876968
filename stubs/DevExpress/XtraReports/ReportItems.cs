// Stand-in for DevExpress: the parts of a report layout that the program reads (bands, controls,
// data bindings, pivot grid fields, calculated fields).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.XtraReports.UI
{
    public class Band
    {
        public Band()
        {
            Controls = new List<XRControl>();
        }

        public string Name { get; set; }

        public List<XRControl> Controls { get; private set; }
    }

    public class XRControl
    {
        public XRControl()
        {
            DataBindings = new List<XRBinding>();
            Controls = new List<XRControl>();
        }

        public string Name { get; set; }

        public List<XRBinding> DataBindings { get; private set; }

        public List<XRControl> Controls { get; private set; }
    }

    /// <summary>A control's binding to a data field, written "Table.Field".</summary>
    public class XRBinding
    {
        public string DataMember { get; set; }
    }

    public class XRPivotGrid : XRControl
    {
        public XRPivotGrid()
        {
            Fields = new List<PivotGrid.XRPivotGridField>();
        }

        public string DataMember { get; set; }

        public List<PivotGrid.XRPivotGridField> Fields { get; private set; }
    }

    public class CalculatedField
    {
        public string Name { get; set; }

        /// <summary>The table the expression's fields are read from.</summary>
        public string DataMember { get; set; }

        public string Expression { get; set; }
    }

    public class CalculatedFieldCollection : Collection<CalculatedField>
    {
    }
}

namespace DevExpress.XtraReports.UI.PivotGrid
{
    public class XRPivotGridField
    {
        public string FieldName { get; set; }
    }
}
