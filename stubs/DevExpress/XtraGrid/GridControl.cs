// Stand-in for DevExpress: the grid, pivot grid and tree list that the report views are built on, as far
// as the program sets them up for printing: data binding, columns from the bound table, print options.
// They are window controls, as the views that host them are placed on a form.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : System.Windows.Forms.Control
    {
        public GridControl()
        {
            MainView = new GridView(this);
        }

        public object DataSource { get; set; }

        public string DataMember { get; set; }

        /// <summary>
        /// MainView is always the GridView made in the constructor here, while DevExpress lets
        /// another view be assigned.
        /// </summary>
        public GridView MainView { get; private set; }

        /// <summary>The table the grid shows: the data member's table of a data set, or the table itself.</summary>
        internal DataTable BoundTable
        {
            get
            {
                DataSet ds = DataSource as DataSet;
                if (ds != null)
                {
                    if (!string.IsNullOrEmpty(DataMember) && ds.Tables.Contains(DataMember)) return ds.Tables[DataMember];
                    return ds.Tables.Count > 0 ? ds.Tables[0] : null;
                }
                DataView view = DataSource as DataView;
                return view != null ? view.Table : DataSource as DataTable;
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string FieldName { get; set; }

        public string Caption { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView
    {
        readonly GridControl m_GridControl;

        internal GridView(GridControl gridControl)
        {
            m_GridControl = gridControl;
            Columns = new List<GridColumn>();
            AppearancePrint = new GridViewPrintAppearances();
            OptionsPrint = new GridOptionsPrint();
        }

        /// <summary>
        /// A plain list here, where DevExpress uses a GridColumnCollection.
        /// </summary>
        public List<GridColumn> Columns { get; private set; }

        public GridViewPrintAppearances AppearancePrint { get; private set; }

        public GridOptionsPrint OptionsPrint { get; private set; }

        /// <summary>Replaces the columns with one column per column of the bound table.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            DataTable table = m_GridControl.BoundTable;
            if (table == null)
            {
                return;
            }
            foreach (DataColumn column in table.Columns)
            {
                Columns.Add(new GridColumn { FieldName = column.ColumnName, Caption = column.Caption });
            }
        }
    }

    public class GridViewPrintAppearances
    {
        public GridViewPrintAppearances()
        {
            HeaderPanel = new AppearanceObject();
            GroupRow = new AppearanceObject();
            Row = new AppearanceObject();
            GroupFooter = new AppearanceObject();
            FooterPanel = new AppearanceObject();
        }

        public AppearanceObject HeaderPanel { get; private set; }

        public AppearanceObject GroupRow { get; private set; }

        public AppearanceObject Row { get; private set; }

        public AppearanceObject GroupFooter { get; private set; }

        public AppearanceObject FooterPanel { get; private set; }
    }

    public class GridOptionsPrint
    {
        public bool UsePrintStyles { get; set; }
    }
}

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        public AppearanceObject()
        {
            Options = new AppearanceOptions();
        }

        public Font Font { get; set; }

        public AppearanceOptions Options { get; private set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }
}

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridControl : System.Windows.Forms.Control
    {
        public PivotGridControl()
        {
            OptionsPrint = new PivotGridOptionsPrint();
        }

        public PivotGridOptionsPrint OptionsPrint { get; private set; }
    }

    public class PivotGridOptionsPrint
    {
        public bool PrintHeadersOnEveryPage { get; set; }
    }
}

namespace DevExpress.XtraTreeList
{
    public class TreeList : System.Windows.Forms.Control
    {
        public TreeList()
        {
            OptionsPrint = new TreeListOptionsPrint();
        }

        public TreeListOptionsPrint OptionsPrint { get; private set; }
    }

    public class TreeListOptionsPrint
    {
        public bool UsePrintStyles { get; set; }
    }
}
