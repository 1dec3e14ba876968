/*
 * Checks whether a detail line duplicates another line in a list, unless the document setup allows
 * duplicate items. It builds a pipe-joined key from the item, sub-item, UPC and ten attribute ids,
 * each converted to a Guid. It then builds the same key for every other row and compares the two,
 * skipping the row at the clicked position so that a row edited in place is not matched against
 * itself.
 */
using LANRERIAIntUtility;
using LANRERIAIntUserControl;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.ServiceModel;
using System.Transactions;
using DevExpress.Printing.Core;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.PivotTree;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json.Linq;
using static SyreZa.FWDataFunctions;
using System.Timers;
using System.Security.Cryptography;
using SendGrid;
using SendGrid.Helpers.Mail;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.XtraSplashScreen;
namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// A ClickedRowSequence of zero or less, or one beyond the list count, skips no row, so
        /// every list element is compared.
        /// </summary>
        static bool IsDuplicateItemExist(LANRERIAWebDocItemDetail Detail, List<LANRERIAWebDocItemDetail> lstDetails, int ClickedRowSequence, FCANDocumentSetupForUse DocumentSetup)
        {
            // When duplicates are allowed the list is never enumerated, so a null or empty list is
            // not touched.
            if (DocumentSetup.AllowDuplicateItem == LANRERIAYesNo.Yes)
                return false;
            // Values are joined by position, so two lines that differ only in Attribute10 produce
            // different keys and do not count as duplicates.
            string ChkDetail = (LANRERIAConvert.ToGuid(Detail.Item.id)) + "|" +
                (LANRERIAConvert.ToGuid(Detail.SubItem.id)) + "|" +
                (LANRERIAConvert.ToGuid(Detail.UPC.id)) + "|" +
                (LANRERIAConvert.ToGuid(Detail.ItemSDAttributes.Attribute1.id)) + "|" +
                (LANRERIAConvert.ToGuid(Detail.ItemSDAttributes.Attribute2.id)) + "|" +
                (LANRERIAConvert.ToGuid(Detail.ItemSDAttributes.Attribute3.id)) + "|" +
                (LANRERIAConvert.ToGuid(Detail.ItemSDAttributes.Attribute4.id)) + "|" +
                (LANRERIAConvert.ToGuid(Detail.ItemSDAttributes.Attribute5.id)) + "|" +
                (LANRERIAConvert.ToGuid(Detail.ItemSDAttributes.Attribute6.id)) + "|" +
                (LANRERIAConvert.ToGuid(Detail.ItemSDAttributes.Attribute7.id)) + "|" +
                (LANRERIAConvert.ToGuid(Detail.ItemSDAttributes.Attribute8.id)) + "|" +
                (LANRERIAConvert.ToGuid(Detail.ItemSDAttributes.Attribute9.id)) + "|" +
                (LANRERIAConvert.ToGuid(Detail.ItemSDAttributes.Attribute10.id));
            int ir = 0;
            // Each element is read through dynamic, so the member lookups below are resolved at
            // run time.
            foreach (dynamic ds in lstDetails)
            {
                // The counter is raised before the check, so the first row is 1; with
                // ClickedRowSequence 3, the third row is skipped.
                ir = ir + 1;
                if (ir == ClickedRowSequence)
                    continue;
                string dt = (LANRERIAConvert.ToGuid(ds.Item.id)) + "|" +
                    (LANRERIAConvert.ToGuid(ds.SubItem.id)) + "|" +
                    (LANRERIAConvert.ToGuid(ds.UPC.id)) + "|" +
                    (LANRERIAConvert.ToGuid(ds.ItemSDAttributes.Attribute1.id)) + "|" +
                    (LANRERIAConvert.ToGuid(ds.ItemSDAttributes.Attribute2.id)) + "|" +
                    (LANRERIAConvert.ToGuid(ds.ItemSDAttributes.Attribute3.id)) + "|" +
                    (LANRERIAConvert.ToGuid(ds.ItemSDAttributes.Attribute4.id)) + "|" +
                    (LANRERIAConvert.ToGuid(ds.ItemSDAttributes.Attribute5.id)) + "|" +
                    (LANRERIAConvert.ToGuid(ds.ItemSDAttributes.Attribute6.id)) + "|" +
                    (LANRERIAConvert.ToGuid(ds.ItemSDAttributes.Attribute7.id)) + "|" +
                    (LANRERIAConvert.ToGuid(ds.ItemSDAttributes.Attribute8.id)) + "|" +
                    (LANRERIAConvert.ToGuid(ds.ItemSDAttributes.Attribute9.id)) + "|" +
                    (LANRERIAConvert.ToGuid(ds.ItemSDAttributes.Attribute10.id));
                // Stops at the first exact key match.
                if (dt == ChkDetail) return true;
            }
            // Reached when no other row matched, including when the list is empty.
            return false;
        }

    }
}
