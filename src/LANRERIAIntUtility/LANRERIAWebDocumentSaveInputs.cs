/*
 * Builds the separate input objects that each save step takes, for an invoice and for a branch
 * issue request. Each call creates a new object and fills it by plain copying from the document's
 * CommonInfo, BillingInfo, LogisticInfo, DocumentExtraInfo, party members and lines. The methods
 * only read the document and share no state with one another. They can therefore be called in any
 * order and as often as needed, and each call reflects the document at that moment. Header methods
 * copy single values, while the line methods walk Detail in order and add one row per line, so an
 * empty Detail gives an input with no rows. Every method reads through nested members such as
 * CommonInfo.Branch.id or Party.id, so those objects must be set before any call or the read
 * throws.
 */
using System;
using System.Collections.Generic;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // The save inputs of the invoice and the branch issue request: each filled from the document's common info,
    // billing, logistic and extra info, and its lines, member by member under the same names.

    public partial class LANRERIAWebInvoiceInfo
    {
        /// <summary>
        /// Gathers the invoice's header extension values: the voucher keys, every header percentage
        /// from BillingInfo, the transport, e-way bill, bill-of-entry, port and weight details from
        /// LogisticInfo, the quantity totals and AgGE, AgAlert and AgDoc references from
        /// DocumentExtraInfo, and the document's UDF set. Transporter, Branch and Division are read
        /// through their id, so each must be non-null. The order of the assignments carries no
        /// meaning.
        /// </summary>
        public LANRERIAInputFor_SaveInDocumentExtin InputFor_SaveInDocumentExtin()
        {
            LANRERIAInputFor_SaveInDocumentExtin input = new LANRERIAInputFor_SaveInDocumentExtin();
            input.VDate = CommonInfo.VDate;
            input.TimeOfInvoice = LogisticInfo.TimeOfInvoice;
            input.TimeOfRemoval = LogisticInfo.TimeOfRemoval;
            input.VID = CommonInfo.ID;
            input.DocumentUDF = DocumentUDF;
            input.TaxRate = BillingInfo.TaxRate;
            input.Misc1Percent = BillingInfo.Misc1Percent;
            input.Misc2Percent = BillingInfo.Misc2Percent;
            input.Misc3Percent = BillingInfo.Misc3Percent;
            input.Misc4Percent = BillingInfo.Misc4Percent;
            input.Misc5Percent = BillingInfo.Misc5Percent;
            input.Misc6Percent = BillingInfo.Misc6Percent;
            input.Misc7Percent = BillingInfo.Misc7Percent;
            input.Misc8Percent = BillingInfo.Misc8Percent;
            input.Misc9Percent = BillingInfo.Misc9Percent;
            input.Misc10Percent = BillingInfo.Misc10Percent;
            input.Discount1Percent = BillingInfo.Discount1Percent;
            input.Discount2Percent = BillingInfo.Discount2Percent;
            input.TCSPercentage = BillingInfo.TCSPercentage;
            input.EWayBillNo = LogisticInfo.EWayBillNo;
            input.TransporterRecpNo = LogisticInfo.TransporterRecpNo;
            input.TransporterRecpDate = LogisticInfo.TransporterRecpDate;
            // Only the transporter's id is sent; its name stays behind, as with Branch and
            // Division below.
            input.TransporterID = LogisticInfo.Transporter.id;
            input.Vehicle = LogisticInfo.Vehicle;
            input.DocumentThrough = LogisticInfo.DocumentThrough;
            input.Destination = LogisticInfo.Destination;
            input.VType = CommonInfo.VType;
            input.ClaimedPercentage = BillingInfo.ClaimedPercentage;
            input.AdvancePercentage = BillingInfo.AdvancePercentage;
            input.Retention1Per = BillingInfo.Retention1Per;
            input.Retention2Per = BillingInfo.Retention2Per;
            // Branch and Division go by id only, here as in every other input in this file.
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.PromDiscount1Percent = BillingInfo.PromDiscount1Percent;
            input.CardDiscountPercentage = BillingInfo.CardDiscountPercentage;
            // The totals are taken as already held in DocumentExtraInfo and are not summed from
            // Detail here, so they must be brought up to date before this call.
            input.TotalDocQty = DocumentExtraInfo.TotalDocQty;
            input.TotalStkQty = DocumentExtraInfo.TotalStkQty;
            input.TotalGPackQty = DocumentExtraInfo.TotalGPackQty;
            input.TotalPackQty = DocumentExtraInfo.TotalPackQty;
            input.AgGENo = DocumentExtraInfo.AgGENo;
            input.AgGEDate = DocumentExtraInfo.AgGEDate;
            input.AgAlertNo = DocumentExtraInfo.AgAlertNo;
            input.AgAlertDate = DocumentExtraInfo.AgAlertDate;
            // The same LogisticInfo.TransportationAmount also goes into the transportation input,
            // so both inputs carry one value.
            input.TransportationAmount = LogisticInfo.TransportationAmount;
            input.AutoExpiryDate = DocumentExtraInfo.AutoExpiryDate;
            input.NoOfBoxes_Packets = LogisticInfo.NoOfBoxes_Packets;
            input.DispatchMode = LogisticInfo.DispatchMode;
            input.RetentionOtherPer = BillingInfo.RetentionOtherPer;
            input.TotalNetWeight = LogisticInfo.TotalNetWeight;
            input.FocusLicenseValue = LogisticInfo.FocusLicenseValue;
            input.BillOfEntryNo = LogisticInfo.BillOfEntryNo;
            input.BillOfEntryDate = LogisticInfo.BillOfEntryDate;
            input.BillOfEntryValue = LogisticInfo.BillOfEntryValue;
            input.CessValue = BillingInfo.CessValue;
            input.PortOfDischarge = LogisticInfo.PortOfDischarge;
            input.EWayBillDate = LogisticInfo.EWayBillDate;
            input.EWayValidUpto = LogisticInfo.EWayValidUpto;
            input.PortOfLoading = LogisticInfo.PortOfLoading;
            input.INCOPlace = LogisticInfo.INCOPlace;
            input.TotalCBM = LogisticInfo.TotalCBM;
            input.VolumeWeight = LogisticInfo.VolumeWeight;
            input.TotalGrossWt = LogisticInfo.TotalGrossWt;
            input.Marka = LogisticInfo.Marka;
            input.AgDocNo = DocumentExtraInfo.AgDocNo;
            input.AgDocDate = DocumentExtraInfo.AgDocDate;
            return input;
        }

        /// <summary>
        /// Collects the keys the TDS detail save needs: party and sub-party ids, combined voucher
        /// number, date, type, branch, division and ConvRate. Party and SubParty must both be set,
        /// because their ids are read unconditionally.
        /// </summary>
        public LANRERIAInputFor_SaveInTDSDetail InputFor_SaveInTDSDetail()
        {
            LANRERIAInputFor_SaveInTDSDetail input = new LANRERIAInputFor_SaveInTDSDetail();
            input.PartyID = Party.id;
            input.VID = CommonInfo.ID;
            input.CombineVoucherNumber = CommonInfo.VNo.CombineVoucherNumber;
            input.VDate = CommonInfo.VDate;
            input.VType = CommonInfo.VType;
            input.SubPartyID = SubParty.id;
            // ConvRate is a member of the document itself, not of CommonInfo or BillingInfo.
            input.ConvRate = ConvRate;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            return input;
        }

        /// <summary>
        /// Builds the outstanding-bill entry for the party. It carries the usual voucher keys plus
        /// CurrencyID and ConvRate, with BillingInfo.BillAmount passed as TotalAmount. Currency
        /// must be set, as its id is read here.
        /// </summary>
        public LANRERIAInputFor_BillOutstandingDetail InputFor_BillOutstandingDetail()
        {
            LANRERIAInputFor_BillOutstandingDetail input = new LANRERIAInputFor_BillOutstandingDetail();
            input.VType = CommonInfo.VType;
            input.PartyID = Party.id;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.VID = CommonInfo.ID;
            input.CombineVoucherNumber = CommonInfo.VNo.CombineVoucherNumber;
            input.VDate = CommonInfo.VDate;
            input.SubPartyID = SubParty.id;
            input.ConvRate = ConvRate;
            input.CurrencyID = Currency.id;
            // TotalAmount is the bill amount as the document holds it, with no conversion here.
            // ConvRate and CurrencyID travel alongside it, so the receiver gets the amount
            // together with its currency and rate.
            input.TotalAmount = BillingInfo.BillAmount;
            return input;
        }

        /// <summary>
        /// Tender input for the invoice: voucher keys, NewMode from CommonInfo, the party id, and
        /// BillAmount with ConvRate. It has the same fields and sources as the branch issue
        /// request's version.
        /// </summary>
        public LANRERIAInputFor_SaveTender InputFor_SaveTender()
        {
            LANRERIAInputFor_SaveTender input = new LANRERIAInputFor_SaveTender();
            input.VID = CommonInfo.ID;
            input.VType = CommonInfo.VType;
            input.VDate = CommonInfo.VDate;
            input.CombineVoucherNumber = CommonInfo.VNo.CombineVoucherNumber;
            input.NewMode = CommonInfo.NewMode;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.PartyID = Party.id;
            input.BillAmount = BillingInfo.BillAmount;
            input.ConvRate = ConvRate;
            return input;
        }

        /// <summary>
        /// Pairs the header keys and ParentDocumentOnUI with one linkage row per line. Each row
        /// carries the line's ID, its LinkageInfo and its three quantities (document, GPack and
        /// pack). Rows are added straight to the new input's Detail list, so that list must exist
        /// when the input is created.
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
            // Rows follow Detail in order. A document with three lines gives rows for lines one,
            // two and three, each with that line's quantities. With no lines, the input carries
            // only the header keys.
            foreach (LANRERIAWebDocItemDetail item in Detail)
            {
                LANRERIAInputFor_SaveInLinkageDetail row = new LANRERIAInputFor_SaveInLinkageDetail();
                // Each row keeps the line's ID beside its LinkageInfo, so the saved linkage can be
                // matched to its line.
                row.LinkageInfo = item.LinkageInfo;
                row.ID = item.ID;
                row.DocQty = item.DocQty;
                row.GPackQty = item.GPackQty;
                row.PackQty = item.PackQty;
                input.Detail.Add(row);
            }
            return input;
        }

        /// <summary>
        /// Batch input: header keys, with the combined voucher number under CombinedVNo. Then, per
        /// line, it adds the ReceiptIssue value, the line ID and the item and sub-item ids. Every
        /// line must have Item and SubItem set, or reading their id throws.
        /// </summary>
        public LANRERIAInputFor_SaveInBatch InputFor_SaveInBatch()
        {
            LANRERIAInputFor_SaveInBatch input = new LANRERIAInputFor_SaveInBatch();
            input.VID = CommonInfo.ID;
            input.VType = CommonInfo.VType;
            input.DivisionID = CommonInfo.Division.id;
            input.BranchID = CommonInfo.Branch.id;
            input.CombinedVNo = CommonInfo.VNo.CombineVoucherNumber;
            input.VDate = CommonInfo.VDate;
            foreach (LANRERIAWebDocItemDetail item in Detail)
            {
                LANRERIAInputFor_SaveInBatchDetail row = new LANRERIAInputFor_SaveInBatchDetail();
                // ReceiptIssue is taken from each line, not from the header, so lines in one
                // document can differ.
                row.ReceiptIssue = item.ReceiptIssue;
                row.ID = item.ID;
                row.ItemID = item.Item.id;
                row.SubItemID = item.SubItem.id;
                input.Detail.Add(row);
            }
            return input;
        }

        /// <summary>
        /// Multi-detail input: per line it passes the line's MultiDetail list as lstMultiDetail,
        /// together with the line ID and the item, sub-item and UPC ids.
        /// </summary>
        public LANRERIAInputFor_SaveInMultiDetail InputFor_SaveInMultiDetail()
        {
            LANRERIAInputFor_SaveInMultiDetail input = new LANRERIAInputFor_SaveInMultiDetail();
            input.VID = CommonInfo.ID;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            // Unlike the other inputs, this one takes the whole VNo object rather than only its
            // CombineVoucherNumber.
            input.VNo = CommonInfo.VNo;
            input.VDate = CommonInfo.VDate;
            foreach (LANRERIAWebDocItemDetail item in Detail)
            {
                LANRERIAInputFor_SaveInMultiDetail_ItemInfo row = new LANRERIAInputFor_SaveInMultiDetail_ItemInfo();
                row.lstMultiDetail = item.MultiDetail;
                row.ID = item.ID;
                row.ItemID = item.Item.id;
                row.SubItemID = item.SubItem.id;
                // UPC must be set on every line as well, not only Item and SubItem.
                row.UPCID = item.UPC.id;
                input.lstDetail.Add(row);
            }
            return input;
        }

        /// <summary>
        /// Per-line extension input: header keys and ConvRate, then one row per line. Each row
        /// holds the line's own percentages, its GST rates and amounts (CGST, SGST, IGST and cess),
        /// remark, print name, effective and cost rates, serial values and delivery fields. Each
        /// line's BillingInfo must be set.
        /// </summary>
        public LANRERIAInputFor_SaveInDocumentDetailExtin InputFor_SaveInDocumentDetailExtin()
        {
            LANRERIAInputFor_SaveInDocumentDetailExtin input = new LANRERIAInputFor_SaveInDocumentDetailExtin();
            input.VID = CommonInfo.ID;
            input.VType = CommonInfo.VType;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.ConvRate = ConvRate;
            foreach (LANRERIAWebDocItemDetail item in Detail)
            {
                LANRERIAInputFor_SaveInDocumentDetailExtin_ItemInfo row = new LANRERIAInputFor_SaveInDocumentDetailExtin_ItemInfo();
                row.ID = item.ID;
                // These are the line's own percentages from item.BillingInfo, not the header
                // values that go into the header extension input.
                row.TaxRate = item.BillingInfo.TaxRate;
                row.Misc1Percent = item.BillingInfo.Misc1Percent;
                row.Misc2Percent = item.BillingInfo.Misc2Percent;
                row.Misc3Percent = item.BillingInfo.Misc3Percent;
                row.Misc4Percent = item.BillingInfo.Misc4Percent;
                row.Misc5Percent = item.BillingInfo.Misc5Percent;
                row.Misc6Percent = item.BillingInfo.Misc6Percent;
                row.Misc7Percent = item.BillingInfo.Misc7Percent;
                row.Misc8Percent = item.BillingInfo.Misc8Percent;
                row.Misc9Percent = item.BillingInfo.Misc9Percent;
                row.Misc10Percent = item.BillingInfo.Misc10Percent;
                row.Discount1Percent = item.BillingInfo.Discount1Percent;
                row.Discount2Percent = item.BillingInfo.Discount2Percent;
                row.TCSPercentage = item.BillingInfo.TCSPercentage;
                row.ClaimedPercentage = item.BillingInfo.ClaimedPercentage;
                row.AdvancePercentage = item.BillingInfo.AdvancePercentage;
                row.Retention1Per = item.BillingInfo.Retention1Per;
                row.Retention2Per = item.BillingInfo.Retention2Per;
                row.PromDiscount1Percent = item.BillingInfo.PromDiscount1Percent;
                row.CardDiscountPercentage = item.BillingInfo.CardDiscountPercentage;
                row.Remark = item.Remark;
                row.PrintName = item.PrintName;
                // EffectiveRate and ItemCostPrice come from the line itself, not from its
                // BillingInfo.
                row.EffectiveRate = item.EffectiveRate;
                row.ItemCostPrice = item.ItemCostPrice;
                row.UniqueSerialNo = item.UniqueSerialNo;
                row.UniqueSerialValue = item.UniqueSerialValue;
                row.ExpectedDeliveryDate = item.ExpectedDeliveryDate;
                row.DeliveryRequiredBy = item.DeliveryRequiredBy;
                row.UrgencyLevel = item.UrgencyLevel;
                row.RetentionOtherPer = item.BillingInfo.RetentionOtherPer;
                // Rates are copied together with the amounts already worked out on the line;
                // nothing here computes an amount from a rate.
                row.CGSTRate = item.BillingInfo.CGSTRate;
                row.CGSTAmount = item.BillingInfo.CGSTAmount;
                row.SGSTRate = item.BillingInfo.SGSTRate;
                row.SGSTAmount = item.BillingInfo.SGSTAmount;
                row.IGSTRate = item.BillingInfo.IGSTRate;
                row.IGSTAmount = item.BillingInfo.IGSTAmount;
                row.CessRate = item.BillingInfo.CessRate;
                row.CessValue = item.BillingInfo.CessValue;
                input.lstDetail.Add(row);
            }
            return input;
        }

        /// <summary>
        /// Secondary sales input: voucher keys, combined voucher number and party id only, with no
        /// line data.
        /// </summary>
        public LANRERIAInputFor_SaveInSecondarySales InputFor_SaveInSecondarySales()
        {
            LANRERIAInputFor_SaveInSecondarySales input = new LANRERIAInputFor_SaveInSecondarySales();
            input.VType = CommonInfo.VType;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.VID = CommonInfo.ID;
            input.VDate = CommonInfo.VDate;
            input.CombinedVNo = CommonInfo.VNo.CombineVoucherNumber;
            input.PartyID = Party.id;
            return input;
        }

        /// <summary>
        /// Passes the document's ProvisionalExpenseList as it stands, together with the voucher
        /// keys; the list is neither walked nor checked here.
        /// </summary>
        public LANRERIAInputFor_SaveInProvisionalExpense InputFor_SaveInProvisionalExpense()
        {
            LANRERIAInputFor_SaveInProvisionalExpense input = new LANRERIAInputFor_SaveInProvisionalExpense();
            input.ProvisionalExpenseList = ProvisionalExpenseList;
            input.VDate = CommonInfo.VDate;
            input.VID = CommonInfo.ID;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.VType = CommonInfo.VType;
            return input;
        }

        /// <summary>
        /// Transport input: transporter, charges type, box count, destination, vehicle and amount
        /// from LogisticInfo, with the party, sub-party and voucher keys. Party, SubParty and
        /// Transporter must all be set. It has the same fields and sources as the branch issue
        /// request's version.
        /// </summary>
        public LANRERIAInputFor_SaveTransportation InputFor_SaveTransportation()
        {
            LANRERIAInputFor_SaveTransportation input = new LANRERIAInputFor_SaveTransportation();
            input.TransporterID = LogisticInfo.Transporter.id;
            input.TransportationChargesType = LogisticInfo.TransportationChargesType;
            input.VType = CommonInfo.VType;
            input.VID = CommonInfo.ID;
            input.NoOfBoxes_Packets = LogisticInfo.NoOfBoxes_Packets;
            input.BranchID = CommonInfo.Branch.id;
            input.Destination = LogisticInfo.Destination;
            input.PartyID = Party.id;
            input.SubPartyID = SubParty.id;
            input.VDate = CommonInfo.VDate;
            input.TransportationAmount = LogisticInfo.TransportationAmount;
            input.CombineVoucherNumber = CommonInfo.VNo.CombineVoucherNumber;
            input.Vehicle = LogisticInfo.Vehicle;
            input.DivisionID = CommonInfo.Division.id;
            return input;
        }

        /// <summary>
        /// Input for updating tax info by GST: party, sub-party, branch, voucher type and the
        /// document's GSTType.
        /// </summary>
        public LANRERIAInputFor_UpdateTaxInfoAsPerGST InputFor_UpdateTaxInfoAsPerGST()
        {
            LANRERIAInputFor_UpdateTaxInfoAsPerGST input = new LANRERIAInputFor_UpdateTaxInfoAsPerGST();
            input.PartyID = Party.id;
            input.SubPartyID = SubParty.id;
            input.BranchID = CommonInfo.Branch.id;
            input.VType = CommonInfo.VType;
            input.GSTType = GSTType;
            return input;
        }
    }

    public partial class LANRERIAWebBranchIssueRequestInfo
    {
        /// <summary>
        /// Tender input for the branch issue request, filled from the same members as the invoice's
        /// version.
        /// </summary>
        public LANRERIAInputFor_SaveTender InputFor_SaveTender()
        {
            LANRERIAInputFor_SaveTender input = new LANRERIAInputFor_SaveTender();
            input.VID = CommonInfo.ID;
            input.VType = CommonInfo.VType;
            input.VDate = CommonInfo.VDate;
            input.CombineVoucherNumber = CommonInfo.VNo.CombineVoucherNumber;
            input.NewMode = CommonInfo.NewMode;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.PartyID = Party.id;
            input.BillAmount = BillingInfo.BillAmount;
            input.ConvRate = ConvRate;
            return input;
        }

        /// <summary>
        /// Header extension input for the branch issue request. It copies the same voucher,
        /// percentage, transport, e-way bill, bill-of-entry and port fields as the invoice's
        /// version. It does not set DocumentUDF, the DocumentExtraInfo quantity totals, the AgGE,
        /// AgAlert and AgDoc references, or AutoExpiryDate; those keep whatever the new input
        /// starts with.
        /// </summary>
        public LANRERIAInputFor_SaveInDocumentExtin InputFor_SaveInDocumentExtin()
        {
            LANRERIAInputFor_SaveInDocumentExtin input = new LANRERIAInputFor_SaveInDocumentExtin();
            input.VDate = CommonInfo.VDate;
            input.TimeOfInvoice = LogisticInfo.TimeOfInvoice;
            input.TimeOfRemoval = LogisticInfo.TimeOfRemoval;
            input.VID = CommonInfo.ID;
            input.TaxRate = BillingInfo.TaxRate;
            input.Misc1Percent = BillingInfo.Misc1Percent;
            input.Misc2Percent = BillingInfo.Misc2Percent;
            input.Misc3Percent = BillingInfo.Misc3Percent;
            input.Misc4Percent = BillingInfo.Misc4Percent;
            input.Misc5Percent = BillingInfo.Misc5Percent;
            input.Misc6Percent = BillingInfo.Misc6Percent;
            input.Misc7Percent = BillingInfo.Misc7Percent;
            input.Misc8Percent = BillingInfo.Misc8Percent;
            input.Misc9Percent = BillingInfo.Misc9Percent;
            input.Misc10Percent = BillingInfo.Misc10Percent;
            input.Discount1Percent = BillingInfo.Discount1Percent;
            input.Discount2Percent = BillingInfo.Discount2Percent;
            input.TCSPercentage = BillingInfo.TCSPercentage;
            input.EWayBillNo = LogisticInfo.EWayBillNo;
            input.TransporterRecpNo = LogisticInfo.TransporterRecpNo;
            input.TransporterRecpDate = LogisticInfo.TransporterRecpDate;
            input.TransporterID = LogisticInfo.Transporter.id;
            input.Vehicle = LogisticInfo.Vehicle;
            input.DocumentThrough = LogisticInfo.DocumentThrough;
            input.Destination = LogisticInfo.Destination;
            input.VType = CommonInfo.VType;
            input.ClaimedPercentage = BillingInfo.ClaimedPercentage;
            input.AdvancePercentage = BillingInfo.AdvancePercentage;
            input.Retention1Per = BillingInfo.Retention1Per;
            input.Retention2Per = BillingInfo.Retention2Per;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.PromDiscount1Percent = BillingInfo.PromDiscount1Percent;
            input.CardDiscountPercentage = BillingInfo.CardDiscountPercentage;
            input.TransportationAmount = LogisticInfo.TransportationAmount;
            input.NoOfBoxes_Packets = LogisticInfo.NoOfBoxes_Packets;
            input.DispatchMode = LogisticInfo.DispatchMode;
            input.RetentionOtherPer = BillingInfo.RetentionOtherPer;
            input.TotalNetWeight = LogisticInfo.TotalNetWeight;
            input.FocusLicenseValue = LogisticInfo.FocusLicenseValue;
            input.BillOfEntryNo = LogisticInfo.BillOfEntryNo;
            input.BillOfEntryDate = LogisticInfo.BillOfEntryDate;
            input.BillOfEntryValue = LogisticInfo.BillOfEntryValue;
            input.CessValue = BillingInfo.CessValue;
            input.PortOfDischarge = LogisticInfo.PortOfDischarge;
            input.EWayBillDate = LogisticInfo.EWayBillDate;
            input.EWayValidUpto = LogisticInfo.EWayValidUpto;
            input.PortOfLoading = LogisticInfo.PortOfLoading;
            input.INCOPlace = LogisticInfo.INCOPlace;
            input.TotalCBM = LogisticInfo.TotalCBM;
            input.VolumeWeight = LogisticInfo.VolumeWeight;
            input.TotalGrossWt = LogisticInfo.TotalGrossWt;
            input.Marka = LogisticInfo.Marka;
            return input;
        }

        /// <summary>
        /// Transport input for the branch issue request, with the same fields and sources as the
        /// invoice's version.
        /// </summary>
        public LANRERIAInputFor_SaveTransportation InputFor_SaveTransportation()
        {
            LANRERIAInputFor_SaveTransportation input = new LANRERIAInputFor_SaveTransportation();
            input.TransporterID = LogisticInfo.Transporter.id;
            input.TransportationChargesType = LogisticInfo.TransportationChargesType;
            input.VType = CommonInfo.VType;
            input.VID = CommonInfo.ID;
            input.NoOfBoxes_Packets = LogisticInfo.NoOfBoxes_Packets;
            input.BranchID = CommonInfo.Branch.id;
            input.Destination = LogisticInfo.Destination;
            input.PartyID = Party.id;
            input.SubPartyID = SubParty.id;
            input.VDate = CommonInfo.VDate;
            input.TransportationAmount = LogisticInfo.TransportationAmount;
            input.CombineVoucherNumber = CommonInfo.VNo.CombineVoucherNumber;
            input.Vehicle = LogisticInfo.Vehicle;
            input.DivisionID = CommonInfo.Division.id;
            return input;
        }

        /// <summary>
        /// Per-line extension input for the branch issue request, mapped row for row as in the
        /// invoice's version. When a field is added to one mapping, keep the two in step.
        /// </summary>
        public LANRERIAInputFor_SaveInDocumentDetailExtin InputFor_SaveInDocumentDetailExtin()
        {
            LANRERIAInputFor_SaveInDocumentDetailExtin input = new LANRERIAInputFor_SaveInDocumentDetailExtin();
            input.VID = CommonInfo.ID;
            input.VType = CommonInfo.VType;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.ConvRate = ConvRate;
            foreach (LANRERIAWebDocItemDetail item in Detail)
            {
                LANRERIAInputFor_SaveInDocumentDetailExtin_ItemInfo row = new LANRERIAInputFor_SaveInDocumentDetailExtin_ItemInfo();
                row.ID = item.ID;
                row.TaxRate = item.BillingInfo.TaxRate;
                row.Misc1Percent = item.BillingInfo.Misc1Percent;
                row.Misc2Percent = item.BillingInfo.Misc2Percent;
                row.Misc3Percent = item.BillingInfo.Misc3Percent;
                row.Misc4Percent = item.BillingInfo.Misc4Percent;
                row.Misc5Percent = item.BillingInfo.Misc5Percent;
                row.Misc6Percent = item.BillingInfo.Misc6Percent;
                row.Misc7Percent = item.BillingInfo.Misc7Percent;
                row.Misc8Percent = item.BillingInfo.Misc8Percent;
                row.Misc9Percent = item.BillingInfo.Misc9Percent;
                row.Misc10Percent = item.BillingInfo.Misc10Percent;
                row.Discount1Percent = item.BillingInfo.Discount1Percent;
                row.Discount2Percent = item.BillingInfo.Discount2Percent;
                row.TCSPercentage = item.BillingInfo.TCSPercentage;
                row.ClaimedPercentage = item.BillingInfo.ClaimedPercentage;
                row.AdvancePercentage = item.BillingInfo.AdvancePercentage;
                row.Retention1Per = item.BillingInfo.Retention1Per;
                row.Retention2Per = item.BillingInfo.Retention2Per;
                row.PromDiscount1Percent = item.BillingInfo.PromDiscount1Percent;
                row.CardDiscountPercentage = item.BillingInfo.CardDiscountPercentage;
                row.Remark = item.Remark;
                row.PrintName = item.PrintName;
                row.EffectiveRate = item.EffectiveRate;
                row.ItemCostPrice = item.ItemCostPrice;
                row.UniqueSerialNo = item.UniqueSerialNo;
                row.UniqueSerialValue = item.UniqueSerialValue;
                row.ExpectedDeliveryDate = item.ExpectedDeliveryDate;
                row.DeliveryRequiredBy = item.DeliveryRequiredBy;
                row.UrgencyLevel = item.UrgencyLevel;
                row.RetentionOtherPer = item.BillingInfo.RetentionOtherPer;
                row.CGSTRate = item.BillingInfo.CGSTRate;
                row.CGSTAmount = item.BillingInfo.CGSTAmount;
                row.SGSTRate = item.BillingInfo.SGSTRate;
                row.SGSTAmount = item.BillingInfo.SGSTAmount;
                row.IGSTRate = item.BillingInfo.IGSTRate;
                row.IGSTAmount = item.BillingInfo.IGSTAmount;
                row.CessRate = item.BillingInfo.CessRate;
                row.CessValue = item.BillingInfo.CessValue;
                input.lstDetail.Add(row);
            }
            return input;
        }

        /// <summary>
        /// Multi-detail input for the branch issue request, mapped as in the invoice's version and
        /// likewise passing the whole VNo.
        /// </summary>
        public LANRERIAInputFor_SaveInMultiDetail InputFor_SaveInMultiDetail()
        {
            LANRERIAInputFor_SaveInMultiDetail input = new LANRERIAInputFor_SaveInMultiDetail();
            input.VID = CommonInfo.ID;
            input.BranchID = CommonInfo.Branch.id;
            input.DivisionID = CommonInfo.Division.id;
            input.VNo = CommonInfo.VNo;
            input.VDate = CommonInfo.VDate;
            foreach (LANRERIAWebDocItemDetail item in Detail)
            {
                LANRERIAInputFor_SaveInMultiDetail_ItemInfo row = new LANRERIAInputFor_SaveInMultiDetail_ItemInfo();
                row.lstMultiDetail = item.MultiDetail;
                row.ID = item.ID;
                row.ItemID = item.Item.id;
                row.SubItemID = item.SubItem.id;
                row.UPCID = item.UPC.id;
                input.lstDetail.Add(row);
            }
            return input;
        }

        /// <summary>
        /// Tax-update input for the branch issue request: party, sub-party, branch and voucher type
        /// only; no GSTType is set here.
        /// </summary>
        public LANRERIAInputFor_UpdateTaxInfoAsPerGST InputFor_UpdateTaxInfoAsPerGST()
        {
            LANRERIAInputFor_UpdateTaxInfoAsPerGST input = new LANRERIAInputFor_UpdateTaxInfoAsPerGST();
            input.PartyID = Party.id;
            input.SubPartyID = SubParty.id;
            input.BranchID = CommonInfo.Branch.id;
            input.VType = CommonInfo.VType;
            return input;
        }
    }

}
