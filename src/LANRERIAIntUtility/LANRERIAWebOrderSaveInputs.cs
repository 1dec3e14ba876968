/*
 * Turns an order or a material adjustment into the separate input objects its save steps take.
 * LANRERIADocumentSaveInputs holds the steps both documents share. Each step stamps the document
 * keys from CommonInfo (ID, VType, branch, division, number, date) onto a new input and copies
 * section or line fields across. The partial methods of LANRERIAWebOrderInfo and
 * LANRERIAWebMaterialAdjustmentInfo choose their own sections and lines and call it, or build the
 * remaining inputs directly. Every method reads CommonInfo, so CommonInfo and its Branch, Division
 * and VNo must be non-null first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// What the common save steps (document extra info, line extra info, multi detail, linkage, batch, order
    /// scheduling, raw/finish detail, tender, GST tax update) take from an order or a material adjustment: the
    /// document's keys from its common info, and the fields of the same name from its sections and lines.
    /// </summary>
    internal static class LANRERIADocumentSaveInputs
    {
        /// <summary>
        /// Sections are copied in the order given, so a later section's copy runs after an earlier
        /// one's. VID, VDate, DocumentUDF and DocLedgerAttributes are set after all copies, so they
        /// always come from the arguments and never from a section. A null DocumentUDF becomes an
        /// empty one.
        /// </summary>
        internal static LANRERIAInputFor_SaveInDocumentExtin DocumentExtin(LANRERIAWebTransactionCommonInfo CommonInfo, LANRERIAWebDocumentUDF DocumentUDF, params object[] Sections)
        {
            LANRERIAInputFor_SaveInDocumentExtin input = new LANRERIAInputFor_SaveInDocumentExtin();
            foreach (object section in Sections)
            {
                LANRERIAInfoCleaner.CopyMatching(section, input);
            }
            input.VID = CommonInfo.ID;
            input.VDate = CommonInfo.VDate;
            input.DocumentUDF = DocumentUDF ?? new LANRERIAWebDocumentUDF();
            input.DocLedgerAttributes = CommonInfo.PostingGLLedgerAttributes;
            return input;
        }

        /// <summary>
        /// Builds one fresh row per line, in line order, from that line's same-named fields. A null
        /// Detail gives a header with no rows, and ConvRate is stored once on the header. Example:
        /// 3 lines with ConvRate 1.5 yield 3 rows under a header carrying 1.5.
        /// </summary>
        internal static LANRERIAInputFor_SaveInDocumentDetailExtin DocumentDetailExtin(LANRERIAWebTransactionCommonInfo CommonInfo, double ConvRate, IEnumerable<object> Detail)
        {
            LANRERIAInputFor_SaveInDocumentDetailExtin input = new LANRERIAInputFor_SaveInDocumentDetailExtin();
            input.VID = CommonInfo.ID;
            input.VType = CommonInfo.VType;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.ConvRate = ConvRate;
            foreach (object row in Detail ?? Enumerable.Empty<object>())
            {
                LANRERIAInputFor_SaveInDocumentDetailExtin_ItemInfo item = new LANRERIAInputFor_SaveInDocumentDetailExtin_ItemInfo();
                LANRERIAInfoCleaner.CopyMatching(row, item);
                input.lstDetail.Add(item);
            }
            return input;
        }

        /// <summary>
        /// Callers pass a deferred Select, so ToList is where each row is actually built. A null
        /// Detail makes ToList throw ArgumentNullException.
        /// </summary>
        internal static LANRERIAInputFor_SaveInMultiDetail MultiDetail(LANRERIAWebTransactionCommonInfo CommonInfo, IEnumerable<LANRERIAInputFor_SaveInMultiDetail_ItemInfo> Detail)
        {
            LANRERIAInputFor_SaveInMultiDetail input = new LANRERIAInputFor_SaveInMultiDetail();
            input.VID = CommonInfo.ID;
            input.VType = CommonInfo.VType;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.VNo = CommonInfo.VNo;
            input.VDate = CommonInfo.VDate;
            input.lstDetail = Detail.ToList();
            return input;
        }

        /// <summary>
        /// Item, SubItem and UPC are read for their id, so each must be non-null. Only a null
        /// MultiDetail is replaced, by an empty list.
        /// </summary>
        internal static LANRERIAInputFor_SaveInMultiDetail_ItemInfo MultiDetailRow(string ID, IDName Item, IDName SubItem, IDName UPC, List<LANRERIAWebDocMultiDetail> MultiDetail)
        {
            LANRERIAInputFor_SaveInMultiDetail_ItemInfo row = new LANRERIAInputFor_SaveInMultiDetail_ItemInfo();
            row.ID = ID;
            row.ItemID = Item.id;
            row.SubItemID = SubItem.id;
            row.UPCID = UPC.id;
            row.lstMultiDetail = MultiDetail ?? new List<LANRERIAWebDocMultiDetail>();
            return row;
        }
    }

    public partial class LANRERIAWebOrderInfo
    {
        /// <summary>
        /// The order passes LogisticInfo, PartyInfo and BillingInfo as sections. PartyAddress is
        /// set after the helper returns, so it wins over anything copied.
        /// </summary>
        public LANRERIAInputFor_SaveInDocumentExtin InputFor_SaveInDocumentExtin()
        {
            LANRERIAInputFor_SaveInDocumentExtin input = LANRERIADocumentSaveInputs.DocumentExtin(CommonInfo, DocumentUDF, LogisticInfo, PartyInfo, BillingInfo);
            input.PartyAddress = PartyInfo.Address;
            return input;
        }

        public LANRERIAInputFor_SaveInDocumentDetailExtin InputFor_SaveInDocumentDetailExtin()
        {
            return LANRERIADocumentSaveInputs.DocumentDetailExtin(CommonInfo, ConvRate, Detail.Cast<object>());
        }

        public LANRERIAInputFor_SaveInMultiDetail InputFor_SaveInMultiDetail()
        {
            // Each line yields one row keyed by its ID and its item, sub-item and UPC ids. A line
            // with a null MultiDetail still yields a row, with an empty list.
            return LANRERIADocumentSaveInputs.MultiDetail(CommonInfo, Detail.Select(d => LANRERIADocumentSaveInputs.MultiDetailRow(d.ID, d.Item, d.SubItem, d.UPC, d.MultiDetail)));
        }

        /// <summary>
        /// Maps each line one to one into a linkage row carrying its linkage info and its document,
        /// gross pack and pack quantities.
        /// </summary>
        public LANRERIAInputFor_SaveInLinkage InputFor_SaveInLinkage()
        {
            LANRERIAInputFor_SaveInLinkage input = new LANRERIAInputFor_SaveInLinkage();
            input.VType = CommonInfo.VType;
            input.ParentDocumentOnUI = ParentDocumentOnUI;
            input.VID = CommonInfo.ID;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.VDate = CommonInfo.VDate;
            foreach (LANRERIAWebDocItemDetail d in Detail)
            {
                LANRERIAInputFor_SaveInLinkageDetail row = new LANRERIAInputFor_SaveInLinkageDetail();
                row.ID = d.ID;
                row.LinkageInfo = d.LinkageInfo;
                row.DocQty = d.DocQty;
                row.GPackQty = d.GPackQty;
                row.PackQty = d.PackQty;
                input.Detail.Add(row);
            }
            return input;
        }

        public LANRERIAInputFor_SaveInRawFinish InputFor_SaveInRawFinish()
        {
            LANRERIAInputFor_SaveInRawFinish input = new LANRERIAInputFor_SaveInRawFinish();
            // Assigns the order's own Detail list, not a copy, so any change the raw/finish step
            // makes to that list shows on the order too.
            input.Detail = Detail;
            input.VID = CommonInfo.ID;
            input.DivisionID = CommonInfo.Division.id;
            input.BranchID = CommonInfo.Branch.id;
            input.VType = CommonInfo.VType;
            input.VNo = CommonInfo.VNo;
            input.VDate = CommonInfo.VDate;
            return input;
        }

        public LANRERIAInputFor_SaveOrderScheduling InputFor_SaveOrderScheduling()
        {
            LANRERIAInputFor_SaveOrderScheduling input = new LANRERIAInputFor_SaveOrderScheduling();
            input.VType = CommonInfo.VType;
            input.VDate = CommonInfo.VDate;
            input.VID = CommonInfo.ID;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            // The copy runs after the keys are set, so any same-named field it finds on the order
            // replaces the value set just above.
            LANRERIAInfoCleaner.CopyMatching(this, input);
            return input;
        }

        public LANRERIAInputFor_SaveTender InputFor_SaveTender()
        {
            LANRERIAInputFor_SaveTender input = new LANRERIAInputFor_SaveTender();
            // BillingInfo is copied first and the keys, party and ConvRate are set after it, so
            // none of them keeps a billing value of the same name.
            LANRERIAInfoCleaner.CopyMatching(BillingInfo, input);
            input.VID = CommonInfo.ID;
            input.VType = CommonInfo.VType;
            input.VDate = CommonInfo.VDate;
            input.CombineVoucherNumber = CommonInfo.VNo.CombineVoucherNumber;
            input.NewMode = CommonInfo.NewMode;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.PartyID = Party.id;
            input.ConvRate = ConvRate;
            return input;
        }

        public LANRERIAInputFor_UpdateTaxInfoAsPerGST InputFor_UpdateTaxInfoAsPerGST()
        {
            LANRERIAInputFor_UpdateTaxInfoAsPerGST input = new LANRERIAInputFor_UpdateTaxInfoAsPerGST();
            // Reads through PartyInfo.PartyEndUserDetail.State and PartyInfo.PlaceOfSupply, so
            // both must be non-null.
            input.EndUserStateID = PartyInfo.PartyEndUserDetail.State.id;
            input.PartyID = Party.id;
            input.SubPartyID = SubParty.id;
            input.BranchID = CommonInfo.Branch.id;
            input.VType = CommonInfo.VType;
            input.GSTType = GSTType;
            input.PlaceOfSupplyID = PartyInfo.PlaceOfSupply.id;
            return input;
        }
    }

    public partial class LANRERIAWebMaterialAdjustmentInfo
    {
        public LANRERIAInputFor_SaveInDocumentExtin InputFor_SaveInDocumentExtin()
        {
            // The adjustment itself is the only section, so its own top-level fields fill the
            // input before the keys are set.
            return LANRERIADocumentSaveInputs.DocumentExtin(CommonInfo, DocumentUDF, this);
        }

        public LANRERIAInputFor_SaveInDocumentDetailExtin InputFor_SaveInDocumentDetailExtin()
        {
            return LANRERIADocumentSaveInputs.DocumentDetailExtin(CommonInfo, ConvRate, Detail.Cast<object>());
        }

        public LANRERIAInputFor_SaveInMultiDetail InputFor_SaveInMultiDetail()
        {
            // One row per adjustment line, built when the helper's ToList runs.
            return LANRERIADocumentSaveInputs.MultiDetail(CommonInfo, Detail.Select(d => LANRERIADocumentSaveInputs.MultiDetailRow(d.ID, d.Item, d.SubItem, d.UPC,
                d.MultiDetail ?? new List<LANRERIAWebDocMultiDetail>())));
        }

        /// <summary>
        /// One batch row per line, in line order. ID, ItemID, SubItemID and ReceiptIssue are set
        /// after the copy, so they always come from the line. GodownID and the combined voucher
        /// number are the same for every row.
        /// </summary>
        public LANRERIAInputFor_SaveInBatch InputFor_SaveInBatch()
        {
            LANRERIAInputFor_SaveInBatch input = new LANRERIAInputFor_SaveInBatch();
            input.VID = CommonInfo.ID;
            input.VType = CommonInfo.VType;
            input.DivisionID = CommonInfo.Division.id;
            input.BranchID = CommonInfo.Branch.id;
            input.GodownID = Godown.id;
            input.CombinedVNo = CommonInfo.VNo.CombineVoucherNumber;
            input.VDate = CommonInfo.VDate;
            foreach (LANRERIAWebDocItemMaterialDetail d in Detail)
            {
                LANRERIAInputFor_SaveInBatchDetail row = new LANRERIAInputFor_SaveInBatchDetail();
                LANRERIAInfoCleaner.CopyMatching(d, row);
                row.ID = d.ID;
                row.ItemID = d.Item.id;
                row.SubItemID = d.SubItem.id;
                row.ReceiptIssue = d.ReceiptIssue;
                input.Detail.Add(row);
            }
            return input;
        }
    }
}
