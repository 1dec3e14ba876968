using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using LANRERIAIntUtility;
using static SyreZa.FCAGSPIntegrationService.TaxPro;
using static SyreZa.CommitAPI;


namespace SyreZa
{
    internal static partial class FCAGSPIntegrationService
    {
        internal partial class TaxPro
        {
            internal partial class GSTR2B
            {

            }
        }
    }
}
