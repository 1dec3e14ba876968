// Stand-in for DevExpress: namespaces the program imports and takes no type from; each needs one
// type to exist.
namespace DevExpress.Data { internal static class NamespaceAnchor { } }
namespace DevExpress.Data.Helpers { internal static class NamespaceAnchor { } }
namespace DevExpress.Data.Parameters { internal static class NamespaceAnchor { } }
namespace DevExpress.PivotGrid { internal static class NamespaceAnchor { } }
namespace DevExpress.PivotGrid.QueryMode { internal static class NamespaceAnchor { } }
namespace DevExpress.PivotGrid.QueryMode.Builder { internal static class NamespaceAnchor { } }
namespace DevExpress.Printing { internal static class NamespaceAnchor { } }
namespace DevExpress.Printing.Core { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraBars { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraEditors { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraGrid.Views.Base { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraGrid.Views.Card { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraGrid.Views.Layout { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraGrid.Views.Layout.Drawing { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraNavBar { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraPivotGrid.PivotTree { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraPrinting.Preview { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraSplashScreen { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraTreeList.Nodes { internal static class NamespaceAnchor { } }
