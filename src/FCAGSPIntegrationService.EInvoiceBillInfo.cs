/*
 * Builds the e-invoice upload payload for one or more bills. A single joined query reads each bill
 * with its item lines and its branch, party, sub-party, consignee, e-commerce operator, transport
 * and tax data. Each bill is then mapped to an EInvoiceDataInput holding one
 * EInvoiceDataDetailInput per item line, and the list goes to
 * Integration.GSPIntegrationService.TaxPro.EInvoice.GetEInvoice, whose result is returned. The
 * query yields one row per item line, so rows are grouped by bill id and header values come from
 * the first row of each group. Problems found while mapping go into one DataTable that is passed
 * to GetEInvoice with the list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FCAGSPIntegrationService
    {
        internal partial class TaxPro
        {
            internal partial class EInvoice
            {
                /// <summary>
                /// Returns null when the query gives no usable dataset. Otherwise it returns
                /// whatever GetEInvoice produces for the mapped bills. voucher_ids is a
                /// comma-separated list of bill ids. VType picks the billing setup used for every
                /// item line of every bill, whatever each bill's own vtype is. user_gstin receives
                /// the branch GSTIN read from the first result row, and strErrorInfo holds the
                /// message of the last data call made.
                /// </summary>
                internal static List<Integration.GSPIntegrationService.TaxPro.EInvoice.UploadMain> GetEInvoiceBillInfo(APIExtendedData apiData, LANRERIAMenuMaster VType, string voucher_ids, out string user_gstin, out string strErrorInfo)
                {
                    string strCmd = "";
                    // An out parameter must be assigned before any return, including the early
                    // null return below.
                    user_gstin = "";

                    // Each id is trimmed, loses any surrounding single quotes, has inner quotes
                    // doubled and is wrapped in quotes. For example, "a1, 'b2'" becomes 'a1','b2'
                    // for the IN list. A null input is treated as empty and yields a single ''
                    // entry.
                    string safeVoucherIds = string.Join(",", (voucher_ids ?? "").Split(',')
                        .Select(v => "'" + v.Trim().Trim('\'').Replace("'", "''") + "'"));

                    // LEFT OUTER JOINs keep a bill with no item lines as one row of nulls, and
                    // they repeat the header columns on every item row. The branch GSTIN row is
                    // the first MstBranchGSTIN match for the bill's branch and division. The
                    // e-commerce customer info and the GSP response are joined on the bill id
                    // itself. Column aliases such as party_Bill_state_code or DetMisc1 are the
                    // names the mapping code below reads, so renaming one here means renaming its
                    // reader too.
                    strCmd = @" Select B.ApprovalStatus, B.id, B.TaxableAmt, B.CurAmount, B.BillAmount, B.distance, " +
                        @" BGSTIN.GSTIN as location_gst_no, MstBranch.PrintName as location_name, " +
                        @" MstBranch.Address1 as location_address_1, MstBranch.Address2 as location_address_2, MstBranch.Address3 as location_address_3, BranchState.Name as location_state_name, BranchCity.Name as location_city_name, " +
                        @" MstBranch.PIN as location_pin, BranchState.Code as location_state_code, MstBranch.Email as location_email, MstBranch.PhoneNo as location_phone, " +
                        @" B.gsttype as gst_type, B.vtype, B.VNo, B.CombinedVNo, B.vdate,B.RefDocNo as ExpInvNo, " +
                        // Party Info
                        @" MstParty.GSTIN as party_gst_no, MstParty.Name as party_name, MstParty.gst_category, MstParty.DelAddress1 as party_del_address_1, " +
                        @" MstParty.DelAddress2 as party_del_address_2,MstParty.DelAddress3 as party_del_address_3, MstParty.DelPIN as party_del_pin, " + 
                        @" MstParty.DelEmail as party_del_email, MstParty.DelPhoneNo as party_del_phone, " +
                        // Party Bill Info
                        @" MstParty.Address1 as party_Bill_address_1, MstParty.Address2 as party_Bill_address_2, MstParty.Address3 as party_Bill_address_3, " + 
                        @" MstParty.PIN as party_Bill_pin, MstParty.Email as party_Bill_email, MstParty.PhoneNo as party_Bill_phone,  " +
                        // Del Address Info
                        @" PartyDelState.Name as party_del_state_name, PartyDelState.Code as party_del_state_code, PartyDelCountry.CountryCode as party_del_country, PartyDelCity.Name as party_del_city, " + 
                        // Bill Address Info
                        @" PartyBillState.Name as party_Bill_state_name, PartyBillState.Code as party_Bill_state_code, PartyBillCountry.CountryCode as party_Bill_country, PartyBillCity.Name as party_bill_city, " +
                        // Sub Party Info
                        @" MstSubParty.GSTIN as subparty_gst_no,MstSubParty.Name as subparty_name, MstSubParty.DelAddress1 as subparty_del_address_1, " +
                        @" MstSubParty.DelAddress2 as subparty_del_address_2, MstSubParty.DelAddress3 as subparty_del_address_3, " +
                        @" MstSubParty.DelPIN as subparty_del_pin, MstSubParty.DelEmail as subparty_del_email, MstSubParty.DelPhoneNo as subparty_del_phone, " +
                        @" MstSubParty.Address1 as subparty_Bill_address_1, MstSubParty.Address2 as subparty_Bill_address_2,MstSubParty.Address3 as subparty_Bill_address_3, " +
                        @" MstSubParty.PIN as subparty_Bill_pin, MstSubParty.Email as subparty_Bill_email, MstSubParty.PhoneNo as subparty_Bill_phone, MstSubParty.Type as SubPartyType, MstSubParty.ID as SubPartyID, " +
                        // Del Address Info
                        @" SubPartyDelState.Name as subparty_del_state_name, SubPartyDelState.Code as subparty_del_state_code, SubPartyDelCountry.CountryCode as subparty_del_country, SubPartyDelCity.Name as subparty_del_city, " +
                        // Bill Address Info
                        @" SubPartyBillState.Name as subparty_Bill_state_name, SubPartyBillState.Code as subparty_Bill_state_code, SubPartyBillCountry.CountryCode as subparty_Bill_country, SubPartyBillCity.Name as subparty_bill_city, " +
                        // ECommerce Party Info
                        @" B.ECommPartyGST as ecomm_gst_no, EComm.Name as ecomm_name, EComm.Address1 as ecomm_address1, EComm.Address2 as ecomm_address2, EComm.City as ecomm_city, EComm.PIN as ecomm_pin, ECommState.name as ecomm_state_name, ECommState.Code as ecomm_state_code, " +
                        // Consignee Info
                        @" Ext.ConsigneeID, MstConsignee.GSTIN as cons_gst_no, MstConsignee.Name as cons_name, MstConsignee.DelAddress1 as cons_address_1, MstConsignee.DelAddress2 as cons_address_2, MstConsignee.DelAddress3 as cons_address_3, MstConsignee.DelPIN as cons_pin, " + 
                        @" MstConsignee.DelEmail as cons_email, MstConsignee.DelPhoneNo as cons_phone, " +
                        // Del Address Info
                        @" PartyConState.Name as cons_state_name, PartyConState.Code as cons_state_code, PartyConCountry.CountryCode as cons_country, PartyConCity.Name as cons_city, " +
                        @" B.AdvanceAmount, Ext.PortOfDischarge,Ext.PortOfLoading, B.RCMApplicable, MstCurrency.ISID as currency_code, " +
                        // Logistics Info
                        @" Ext.DispatchMode as shipping_mode, Transporter.Name as transporter_name, Transporter.GSTIN as transporter_id, Ext.ShipDocNo as shipping_tracking_no, " +
                        @" Ext.ShipDocDate as shipping_date, Ext.VehicleNo as vehicle_no, " +
                        // Detail Info
                        @" BDet.Sequence, MstItem.Name as item_name, MstItem.Code as item_code, MstItem.PrintName as item_description, MstItem.MasterType as item_master_type, MstHSN.Name as hsn_code, BDet.DocQty as qty, MstItemUnit.Name as unit_name, " +
                        @" BDet.Rate, BDet.TaxableAmt as taxable, BDet.ItemValue, " +
                        // Tax Info
                        @" DetExt.TaxPer, DetExt.CGSTRate as cgst_tax_rate, DetExt.CGSTAmount as cgst_tax_amount, DetExt.SGSTRate as sgst_tax_rate, DetExt.SGSTAmount as sgst_tax_amount, DetExt.IGSTRate as igst_tax_rate, DetExt.IGSTAmount as igst_tax_amount, " +
                        // Export Invoice Info
                        @" DetExt.CessRate as cess_rate, DetExt.ItemUDF1 as exportHSN , DetExt.PrintName as exportItemPrintName , " +
                        // Others
                        @" DetExt.CessAmount as cess_amount, BDet.TaxAmount, BGSTIN.EInvUserName, BGSTIN.EInvPassword,Ext.BillofEntryNo,Ext.BillOfEntryDate, " +
                        @" B.RoundOff, B.Misc1, B.Misc2, B.Misc3, B.Misc4, B.Misc5, B.Misc6, B.Misc7, B.Misc8, B.Misc9, B.Misc10, B.Discount1, B.Discount2, B.PayType, B.DueDate, Ext.PayTerms, MstParty.BankAcNo, MstParty.RTGSCode, B.Narration, B.RefDocNo, " +
                        @" einv.Irn, einv.cancel_dt, BDet.Misc1 as DetMisc1, BDet.Misc2 as DetMisc2, BDet.Misc3 as DetMisc3, BDet.Misc4 as DetMisc4, BDet.Misc5 as DetMisc5, BDet.Misc6 as DetMisc6, BDet.Misc7 as DetMisc7, BDet.Misc8 as DetMisc8, BDet.Misc9 as DetMisc9, BDet.Misc10 as DetMisc10, BDet.TCS , BDet.Discount1 as DetDiscount1, BDet.Discount2 as DetDiscount2, POSMstCounter.Preferences as CounterPreferences " +
                        @" From EtBillFile B " +
                        @" LEFT OUTER JOIN EtDocumentExtin Ext ON Ext.ID = B.ID " +
                        @" LEFT OUTER JOIN EtBillFileItems BDet ON BDet.VID = B.ID " +
                        @" LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = B.BranchID " +
                        @" LEFT OUTER JOIN MstState BranchState ON BranchState.ID = MstBranch.StateID " +
                        @" LEFT OUTER JOIN MstCity BranchCity ON BranchCity.ID = MstBranch.CityID " +
                        @" LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = B.PartyID " + 
                        @" LEFT OUTER JOIN MstBusinessPartnerSub MstSubParty ON MstSubParty.ID = B.SubPartyID " +
                        @" LEFT OUTER JOIN MstState PartyDelState ON PartyDelState.ID = MstParty.DelStateID " +
                        @" LEFT OUTER JOIN MstCountry PartyDelCountry ON PartyDelCountry.ID = MstParty.DelCountryID " +
                        @" LEFT OUTER JOIN MstCity PartyDelCity ON PartyDelCity.ID = MstParty.DelCityID " +
                        @" LEFT OUTER JOIN MstState PartyBillState ON PartyBillState.ID = MstParty.StateID " +
                        @" LEFT OUTER JOIN MstCountry PartyBillCountry ON PartyBillCountry.ID = MstParty.CountryID " +
                        @" LEFT OUTER JOIN MstCity PartyBillCity ON PartyBillCity.ID = MstParty.CityID " +
                        @" LEFT OUTER JOIN MstState SubPartyDelState ON SubPartyDelState.ID = MstSubParty.DelStateID " +
                        @" LEFT OUTER JOIN MstCountry SubPartyDelCountry ON SubPartyDelCountry.ID = MstSubParty.DelCountryID " +
                        @" LEFT OUTER JOIN MstCity SubPartyDelCity ON SubPartyDelCity.ID = MstSubParty.DelCityID " +
                        @" LEFT OUTER JOIN MstState SubPartyBillState ON SubPartyBillState.ID = MstSubParty.StateID " +
                        @" LEFT OUTER JOIN MstCountry SubPartyBillCountry ON SubPartyBillCountry.ID = MstSubParty.CountryID " +
                        @" LEFT OUTER JOIN MstCity SubPartyBillCity ON SubPartyBillCity.ID = MstSubParty.CityID " +
                        @" LEFT OUTER JOIN EtOnlineCustomerInfo EComm ON EComm.ID = B.ID " +
                        @" LEFT OUTER JOIN MstState ECommState ON ECommState.ID = EComm.StateID " +
                        @" LEFT OUTER JOIN MstBranchGSTIN BGSTIN ON BGSTIN.ID = (Select Top 1 ID From MstBranchGSTIN Where BranchID = B.BranchID And DivisionID = B.DivisionID) " +
                        @" LEFT OUTER JOIN MstBusinessPartner Transporter ON Transporter.ID = Ext.ShipCompID " +
                        @" LEFT OUTER JOIN EtDocumentDetailExtin DetExt ON DetExt.ID = BDet.ID " + 
                        @" LEFT OUTER JOIN MstItem ON MstItem.ID = BDet.ItemID " +
                        @" LEFT OUTER JOIN MstCommon MstHSN ON MstHSN.ID = MstItem.HSNCodeID " + 
                        @" LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = BDet.UnitID " +
                        @" LEFT OUTER JOIN MstCurrency ON MstCurrency.ID = B.CurID " +
                        @" LEFT OUTER JOIN EtBillFile_GSPResponse einv on einv.BillID = B.ID " +
                        @" LEFT OUTER JOIN MstBusinessPartner MstConsignee ON MstConsignee.ID = Ext.ConsigneeID " +
                        @" LEFT OUTER JOIN MstState PartyConState ON PartyConState.ID = MstConsignee.DelStateID " +
                        @" LEFT OUTER JOIN MstCountry PartyConCountry ON PartyConCountry.ID = MstConsignee.DelCountryID " +
                        @" LEFT OUTER JOIN MstCity PartyConCity ON PartyConCity.ID = MstConsignee.DelCityID " +
                        @" LEFT OUTER JOIN POSMstCounter ON POSMstCounter.ID = B.CounterID " +
                        " Where B.ID IN(" + safeVoucherIds + ") ";

                    // Runs the query against the database named in apiData. Any message from this
                    // call lands in strErrorInfo, though a later billing setup call can replace
                    // it.
                    DataSet ds = FWDataFunctions.GetMiscData(strCmd, apiData.db_name, out strErrorInfo, true);

                    if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        // Nothing is mapped or sent in this case. user_gstin stays empty and
                        // strErrorInfo keeps what GetMiscData reported.
                        return null;
                    }

                    // Only the first row is read, so when several bills from different branches
                    // are passed together, the caller gets the GSTIN of whichever bill's row comes
                    // first.
                    user_gstin = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["location_gst_no"]);
                    List<Integration.GSPIntegrationService.TaxPro.EInvoice.EInvoiceDataInput> lstEInv = new List<Integration.GSPIntegrationService.TaxPro.EInvoice.EInvoiceDataInput>();
                    // Collects per-document messages, such as the not-approved notice, and is
                    // passed to GetEInvoice together with the mapped list.
                    DataTable myErrors = new DataTable();
                    // Holds the ids of bills already mapped, so that the later item rows of the
                    // same bill are skipped by the outer loop.
                    List<string> rowsUpdated = new List<string>();

                    // Fill values
                    foreach (DataRow dr1 in ds.Tables[0].Rows)
                    {
                        // The outer loop visits every item row, but each bill is mapped only once,
                        // on the first of its rows that gets past the checks below.
                        string id = LANRERIAConvert.ToString(dr1["id"]);

                        // Check if row already updated the values
                        if (rowsUpdated.Contains(id))
                        {
                            // The bill was already built from an earlier row, including all of its
                            // item lines.
                            continue;
                        }

                        ///
                        /// Counter not proper
                        /// 
                        if (LANRERIAConvert.ToInt32(dr1["vtype"]) == LANRERIAMenuMaster.CounterSalesBill.GetHashCode())
                        {
                            // Counter sales bills are mapped only when the counter's preferences
                            // string contains the numeric value of EInvoiceEWayBill. This is a
                            // plain substring test on that text.
                            string counterPreferences = LANRERIAConvert.ToString(dr1["CounterPreferences"]);
                            if (!counterPreferences.Contains(LANRERIACounterPreferences.EInvoiceEWayBill.GetHashCode().ToString()))
                            {
                                // The id is not recorded for a skipped counter bill, so each of
                                // its rows repeats this check and is skipped the same way.
                                continue;
                            }
                        }

                        // The id is recorded before mapping, so every later row of this bill is
                        // skipped even though the bill is built only from here.
                        rowsUpdated.Add(id);
                        // Gathers every row of this bill, one per item line, for example with the
                        // filter id = 'abc'. The first match supplies the header values and all
                        // matches feed the item loop.
                        DataRow[] dataRow = ds.Tables[0].Select("id = '" + id + "'");
                        DataRow dr = dataRow[0];

                        /// 
                        /// Document level Info
                        /// 
                        SalesGSTType gstType = (SalesGSTType)LANRERIAConvert.ToInt32(dr["gst_type"]);
                        // This is the bill's own voucher type, read from its row. It drives the
                        // invoice type below, while the VType argument drives the billing setup
                        // lookup.
                        LANRERIAMenuMaster vtype = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["vtype"]);
                        string doc_no = LANRERIAConvert.ToString(dr["CombinedVNo"]);

                        if (gstType == SalesGSTType.Export || gstType == SalesGSTType.Import)
                        {
                            // For export and import bills the reference document number replaces
                            // the combined voucher number. Here doc_no is used only to label error
                            // messages.
                            doc_no = LANRERIAConvert.ToString(dr["ExpInvNo"]);
                        }

                        Integration.GSPIntegrationService.TaxPro.EInvoice.EInvoiceDataInput objEInv = new Integration.GSPIntegrationService.TaxPro.EInvoice.EInvoiceDataInput();

                        #region IRN Info

                        // DataTable column lookup ignores case when only one column matches, so
                        // "ID" resolves to the id column and "VDate" to vdate.
                        objEInv.vid = LANRERIAConvert.ToString(dr["ID"]);
                        objEInv.irn = LANRERIAConvert.ToString(dr["Irn"]);
                        objEInv.cancel_dt = LANRERIAConvert.ToDateTime(dr["cancel_dt"]);

                        if (LANRERIAConvert.ToInt32(dr["ApprovalStatus"]) != LANRERIAApprovalStatus.Approved.GetHashCode())
                        {
                            // An unapproved bill is still mapped and added to the list. Only an
                            // error entry keyed by its document number is recorded.
                            Integration.GSPIntegrationService.AddEWayResponse(myErrors, doc_no, "", "Invoice not approved");
                        }

                        #endregion IRN Info

                        #region Party Info

                        if (gstType == SalesGSTType.Export || gstType == SalesGSTType.Import)
                        {
                            // Supply type depends on the bill's GST type and the party's GST
                            // category. With an Import-category party, Export maps to IMPS and
                            // Import to IMPG. With any other party, Export maps to EXPORTE and
                            // Import to EXPORTI. Every other GST type maps to OutwardSupplies.
                            if (LANRERIAConvert.ToInt32(dr["gst_category"]) == LANRERIAPartyGSTCategory.Import.GetHashCode())
                            {
                                if (gstType == SalesGSTType.Export)
                                {
                                    objEInv.supply_type = Integration.GSPIntegrationService.TaxPro.EInvoice.SupplyType.IMPS;
                                }
                                else
                                {
                                    objEInv.supply_type = Integration.GSPIntegrationService.TaxPro.EInvoice.SupplyType.IMPG;
                                }
                            }
                            else
                            {
                                if (gstType == SalesGSTType.Export)
                                {
                                    objEInv.supply_type = Integration.GSPIntegrationService.TaxPro.EInvoice.SupplyType.EXPORTE;
                                }
                                else
                                {
                                    objEInv.supply_type = Integration.GSPIntegrationService.TaxPro.EInvoice.SupplyType.EXPORTI;
                                }
                            }
                        }
                        else
                        {
                            objEInv.supply_type = Integration.GSPIntegrationService.TaxPro.EInvoice.SupplyType.OutwardSupplies;
                        }

                        // Only a stored value of exactly 1 counts as reverse charge applicable.
                        objEInv.rcm_applicable = LANRERIAConvert.ToInt32(dr["RCMApplicable"]) == 1;
                        objEInv.e_commerce_supply = gstType == SalesGSTType.ECommerce;

                        objEInv.party_gst_no = LANRERIAConvert.ToString(dr["party_gst_no"]);

                        // The listed credit note types map to CRN and PurchaseDebitNote maps to
                        // DBN. The party or transporter shortage and excess types, like every
                        // other voucher type, map to INV.
                        if (vtype == LANRERIAMenuMaster.PurchaseCreditNote ||
                            vtype == LANRERIAMenuMaster.CounterPurchaseCreditNote ||
                            vtype == LANRERIAMenuMaster.SalesCreditNote ||
                            vtype == LANRERIAMenuMaster.ECommSalesCreditNote)
                        {
                            objEInv.invoice_type = Integration.GSPIntegrationService.TaxPro.EInvoice.InvType.CRN;
                        }
                        else if (vtype == LANRERIAMenuMaster.PurchaseDebitNote)
                        {
                            objEInv.invoice_type = Integration.GSPIntegrationService.TaxPro.EInvoice.InvType.DBN;
                        }
                        else if (vtype == LANRERIAMenuMaster.T_PartyShortages ||
                            vtype == LANRERIAMenuMaster.T_TransporterShortages ||
                            vtype == LANRERIAMenuMaster.T_PartyExcess ||
                            vtype == LANRERIAMenuMaster.T_TransporterExcess)
                        {
                            objEInv.invoice_type = Integration.GSPIntegrationService.TaxPro.EInvoice.InvType.INV;
                        }
                        else
                        {
                            objEInv.invoice_type = Integration.GSPIntegrationService.TaxPro.EInvoice.InvType.INV;
                        }

                        objEInv.vdate = LANRERIAConvert.ToDateTime(dr["VDate"]);

                        // Location Info
                        objEInv.location_gst_no = LANRERIAConvert.ToString(dr["location_gst_no"]);
                        objEInv.location_name = LANRERIAConvert.ToString(dr["location_name"]);
                        objEInv.location_address_1 = LANRERIAConvert.ToString(dr["location_address_1"]);
                        objEInv.location_address_2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["location_address_2"]) + " " +
                            LANRERIAConvert.ToString(dr["location_address_3"]) + " " + LANRERIAConvert.ToString(dr["location_city_name"]), 100);
                        objEInv.location_state_name = LANRERIAConvert.ToString(dr["location_state_name"]);
                        objEInv.location_pin =  LANRERIAConvert.ToInt32(dr["location_pin"]);
                        objEInv.location_state_code = LANRERIAConvert.ToInt32(dr["location_state_code"]);
                        objEInv.location_phone = LANRERIAConvert.ToString(dr["location_phone"]);
                        objEInv.location_email =LANRERIAConvert.ToString(dr["location_email"]);

                        // Party Info
                        objEInv.e_comm_party_gst = LANRERIAConvert.ToString(dr["ecomm_gst_no"]);
                        // The billing party is chosen in priority order. First comes the
                        // e-commerce operator, when the bill's GST type is ECommerce and an
                        // operator GSTIN is present. Next comes the sub-party, when its id is a
                        // valid GUID and its type is not ShowCustomerActsAs. Otherwise the main
                        // party's billing address is used.
                        if (gstType == SalesGSTType.ECommerce && !string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dr["ecomm_gst_no"])))
                        {
                            objEInv.party_gst_no = LANRERIAConvert.ToString(dr["ecomm_gst_no"]);
                            objEInv.party_name = LANRERIAConvert.ToString(dr["ecomm_name"]);
                            objEInv.party_state_code = LANRERIAConvert.ToInt32(dr["ecomm_state_code"]);

                            objEInv.party_address_1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["ecomm_address1"]), 100);
                            objEInv.party_address_2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["ecomm_address2"]), 100);
                            objEInv.party_state_name = LANRERIAConvert.ToString(dr["ecomm_state_name"]);
                            objEInv.party_pin = LANRERIAConvert.ToInt32(dr["ecomm_pin"]);
                            objEInv.party_state_code = LANRERIAConvert.ToInt32(dr["ecomm_state_code"]);
                            // The operator's phone and email are not selected by the query, so
                            // both are set empty.
                            objEInv.party_phone = "";
                            objEInv.party_email = "";

                        }
                        else if (LANRERIAValidateData.IsValidGUID(dr["SubPartyID"]) &&
                      LANRERIAConvert.ToInt32(dr["SubPartyType"]) != LANRERIASubPartyType.ShowCustomerActsAs.GetHashCode())
                        {
                            // The sub-party's billing address columns are used here, not its
                            // delivery address.
                            objEInv.party_gst_no = LANRERIAConvert.ToString(dr["subparty_gst_no"]);
                            objEInv.party_name = LANRERIAConvert.ToString(dr["subparty_name"]);
                            objEInv.party_state_code = LANRERIAConvert.ToInt32(dr["subparty_Bill_state_code"]);

                            objEInv.party_address_1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["subparty_Bill_address_1"]), 100);
                            objEInv.party_address_2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["subparty_Bill_address_2"]) + " " +
                                LANRERIAConvert.ToString(dr["subparty_Bill_address_3"]) + " " +LANRERIAConvert.ToString(dr["subparty_bill_city"]), 100);
                            objEInv.party_state_name = LANRERIAConvert.ToString(dr["subparty_Bill_state_name"]);
                            objEInv.party_pin = LANRERIAConvert.ToInt32(dr["subparty_Bill_pin"]);
                            objEInv.party_state_code = LANRERIAConvert.ToInt32(dr["subparty_Bill_state_code"]);
                            objEInv.party_phone = LANRERIAConvert.ToString(dr["subparty_Bill_phone"]);
                            objEInv.party_email = LANRERIAConvert.ToString(dr["subparty_Bill_email"]);

                        }
                        else
                        {
                            // The main party's billing state, PIN, phone and email come from the
                            // address rows joined on StateID, CountryID and CityID, not from the
                            // Del ones.
                            objEInv.party_gst_no = LANRERIAConvert.ToString(dr["party_gst_no"]);
                            objEInv.party_name = LANRERIAConvert.ToString(dr["party_name"]);
                            objEInv.party_name = LANRERIAConvert.ToString(dr["party_name"]);
                            objEInv.party_state_code = LANRERIAConvert.ToInt32(dr["party_Bill_state_code"]);

                            objEInv.party_address_1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["party_Bill_address_1"]),100);
                            objEInv.party_address_2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["party_Bill_address_2"]) + " " +
                                LANRERIAConvert.ToString(dr["party_Bill_address_3"]) + " " + LANRERIAConvert.ToString(dr["party_bill_city"]), 100);
                            objEInv.party_state_name = LANRERIAConvert.ToString(dr["party_Bill_state_name"]);
                            // Party Bill Address
                            objEInv.party_pin = LANRERIAConvert.ToInt32(dr["party_Bill_pin"]);
                            objEInv.party_state_code = LANRERIAConvert.ToInt32(dr["party_Bill_state_code"]);
                            objEInv.party_phone = LANRERIAConvert.ToString(dr["party_Bill_phone"]);
                            objEInv.party_email = LANRERIAConvert.ToString(dr["party_Bill_email"]);

                        }

                        // Export
                        objEInv.export_case = gstType == SalesGSTType.Import || gstType == SalesGSTType.Export;

                        // Export and import bills also carry the bill of entry number and date,
                        // port of discharge, currency code and party country.
                        if (objEInv.export_case)
                        {
                            objEInv.export_transporter_doc_no = LANRERIAConvert.ToString(dr["BillofEntryNo"]);
                            // The bill of entry date is converted to text first and then parsed
                            // back into a DateTime by the conversion helper.
                            objEInv.export_transporter_doc_date =LANRERIAConvert.ToDateTime( LANRERIAConvert.ToString(dr["BillofEntryDate"]));

                            objEInv.port_of_discharge = LANRERIAConvert.ToString(dr["PortOfDischarge"]);
                            objEInv.currency_code = LANRERIAConvert.ToString(dr["currency_code"]);
                            // The country always comes from the main party's billing address,
                            // whichever party was chosen in the billing block above.
                            objEInv.party_country = LANRERIAConvert.ToString(dr["party_Bill_country"]);
                        }

                        // Setup Party GST info 
                        objEInv.e_comm_party_gst = LANRERIAConvert.ToString(dr["ecomm_gst_no"]);
                        // Both GST fields set in the billing block are reset here to the operator
                        // and main party values. The shipping branches below may then replace
                        // party_gst_no with the consignee or sub-party GSTIN, or with an empty
                        // string when those are blank. party_name is also replaced by each branch,
                        // so the name sent is the shipping party's.
                        objEInv.party_gst_no = LANRERIAConvert.ToString(dr["party_gst_no"]);
                        if (gstType == SalesGSTType.ECommerce && !string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dr["ecomm_gst_no"])))
                        {
                            // Shipping Address
                            objEInv.party_name = LANRERIAConvert.ToString(dr["ecomm_name"]);
                            objEInv.party_shipping_address_1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["ecomm_address1"]), 100);
                            objEInv.party_shipping_address_2 = LANRERIAConvert.LeftString( LANRERIAConvert.ToString(dr["ecomm_address2"]), 100);
                            
                            objEInv.party_shipping_state_name = LANRERIAConvert.ToString(dr["ecomm_state_name"]);
                            objEInv.party_shipping_pin =  LANRERIAConvert.ToInt32(dr["ecomm_pin"]);
                            objEInv.party_shipping_state_code = LANRERIAConvert.ToInt32(dr["ecomm_state_code"]);
                        }
                        else if (LANRERIAValidateData.IsValidGUID(dr["ConsigneeID"]))
                        {
                            // A consignee with a valid id is used as the ship-to party ahead of
                            // any sub-party. Its delivery address columns are used.
                            if (!string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dr["cons_gst_no"])))
                            {
                                objEInv.party_gst_no = LANRERIAConvert.ToString(dr["cons_gst_no"]);
                            }
                            else
                            {
                                objEInv.party_gst_no = "";
                            }
                            objEInv.party_name = LANRERIAConvert.ToString(dr["cons_name"]);
                            objEInv.party_shipping_address_1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["cons_address_1"]), 100);
                            objEInv.party_shipping_address_2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["cons_address_2"]) + " " +
                                LANRERIAConvert.ToString(dr["cons_address_3"]) + " " + LANRERIAConvert.ToString(dr["cons_city"]), 100);
                            objEInv.party_shipping_state_name = LANRERIAConvert.ToString(dr["cons_state_name"]);
                            objEInv.party_shipping_pin = LANRERIAConvert.ToInt32(dr["cons_pin"]);
                            objEInv.party_shipping_state_code = LANRERIAConvert.ToInt32(dr["cons_state_code"]);
                        }
                        // Use Sub Party Info As Del Details If exist
                        else if (LANRERIAValidateData.IsValidGUID(dr["SubPartyID"]))
                        {
                            // A sub-party is used for shipping whenever its id is a valid GUID.
                            // Unlike the billing block, its type is not checked here.
                            if (!string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dr["subparty_gst_no"])))
                            {
                                objEInv.party_gst_no = LANRERIAConvert.ToString(dr["subparty_gst_no"]);
                            }
                            else
                            {
                                objEInv.party_gst_no = "";
                            }
                            objEInv.party_name = LANRERIAConvert.ToString(dr["subparty_name"]);
                            objEInv.party_shipping_address_1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["subparty_del_address_1"]), 100);
                            objEInv.party_shipping_address_2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["subparty_del_address_2"]) + " " +
                                LANRERIAConvert.ToString(dr["subparty_del_address_3"]) + " " + LANRERIAConvert.ToString(dr["subparty_del_city"]), 100);
                            objEInv.party_shipping_state_name = LANRERIAConvert.ToString(dr["subparty_del_state_name"]);
                            objEInv.party_shipping_pin = LANRERIAConvert.ToInt32(dr["subparty_del_pin"]);
                            objEInv.party_shipping_state_code = LANRERIAConvert.ToInt32(dr["subparty_del_state_code"]);
                        }
                        else
                        {
                            // Without an operator, consignee or sub-party, the main party's
                            // delivery address is the shipping address. party_gst_no keeps the
                            // main party GSTIN set above.
                            objEInv.party_name = LANRERIAConvert.ToString(dr["party_name"]);
                            objEInv.party_shipping_address_1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["party_del_address_1"]), 100);
                            objEInv.party_shipping_address_2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dr["party_del_address_2"]) + " "
                                     + LANRERIAConvert.ToString(dr["party_del_address_3"]) + " " + LANRERIAConvert.ToString(dr["party_del_city"]),100);
                            objEInv.party_shipping_state_name = LANRERIAConvert.ToString(dr["party_del_state_name"]);
                            objEInv.party_shipping_pin =  LANRERIAConvert.ToInt32(dr["party_del_pin"]);
                            objEInv.party_shipping_state_code = LANRERIAConvert.ToInt32(dr["party_del_state_code"]);
                        }

                        #endregion Party Info

                        // Logistics Info
                        objEInv.transporter_gstn = LANRERIAConvert.ToString(dr["transporter_id"]);
                        // The transporter's GSTIN and name come from the business partner row
                        // joined through ShipCompID.
                        objEInv.transporter_name = LANRERIAConvert.ToString(dr["transporter_name"]);
                        objEInv.vehicle_no = LANRERIAConvert.ToString(dr["vehicle_no"]);
                        objEInv.transporter_doc_no = LANRERIAConvert.ToString(dr["shipping_tracking_no"]);
                        objEInv.transporter_doc_date = LANRERIAConvert.ToDateTime(dr["shipping_date"]);
                        // Mode is picked by a case-insensitive substring test in this order: AIR,
                        // then RAIL, then SHIP or SEA, then road for anything else, including an
                        // empty mode. For example, "By Air Cargo" gives Air, "Railway" gives Rail
                        // and "Airship" gives Air because AIR is tested first.
                        if (LANRERIAConvert.ToString(dr["shipping_mode"]).ToUpper().Contains("AIR"))
                        {
                            objEInv.trans_mode = Integration.GSPIntegrationService.TaxPro.EWay.TransMode.Air;
                        }
                        else if (LANRERIAConvert.ToString(dr["shipping_mode"]).ToUpper().Contains("RAIL"))
                        {
                            objEInv.trans_mode = Integration.GSPIntegrationService.TaxPro.EWay.TransMode.Rail;
                        }
                        else if (LANRERIAConvert.ToString(dr["shipping_mode"]).ToUpper().Contains("SHIP") ||
                            LANRERIAConvert.ToString(dr["shipping_mode"]).ToUpper().Contains("SEA"))
                        {
                            objEInv.trans_mode = Integration.GSPIntegrationService.TaxPro.EWay.TransMode.Ship;
                        }
                        else
                        {
                            objEInv.trans_mode = Integration.GSPIntegrationService.TaxPro.EWay.TransMode.ByRoad;
                        }

                        // Distance
                        objEInv.distance =  LANRERIAConvert.ToInt32(dr["distance"]);

                        /// 
                        /// Item Level Info
                        /// 

                        foreach (DataRow dr2 in dataRow)
                        {
                            // One detail entry is built per row of this bill. A bill joined
                            // without item lines still yields one entry, built from null item
                            // columns.
                            Integration.GSPIntegrationService.TaxPro.EInvoice.EInvoiceDataDetailInput objEInvDetail = new Integration.GSPIntegrationService.TaxPro.EInvoice.EInvoiceDataDetailInput();

                            // A line counts as a service when the item's master type equals the
                            // numeric value of MasterTypeService.
                            objEInvDetail.is_service_item = LANRERIAConvert.ToInt32(dr2["item_master_type"]) == LANRERIAMenuMaster.MasterTypeService.GetHashCode();

                            if (gstType == SalesGSTType.Import || gstType == SalesGSTType.Export)
                            {
                                // Export and import lines take the HSN code and description from
                                // the detail extension's ItemUDF1 and PrintName, not from the item
                                // master.
                                objEInvDetail.hsn_code = LANRERIAConvert.ToString(dr2["exportHSN"]);
                                objEInvDetail.item_description = LANRERIAConvert.ToString(dr2["exportItemPrintName"]);
                            }
                            else
                            {
                                objEInvDetail.hsn_code = LANRERIAConvert.ToString(dr2["hsn_code"]);
                                objEInvDetail.item_description = LANRERIAConvert.ToString(dr2["item_description"]);
                            }

                            // The item code is sent as the barcode, and free quantity is always
                            // zero.
                            objEInvDetail.barcode = LANRERIAConvert.ToString(dr2["item_code"]);
                            objEInvDetail.qty = LANRERIAConvert.ToDouble(dr2["qty"]);
                            objEInvDetail.free_qty = 0;
                            objEInvDetail.unit_name = LANRERIAConvert.ToString(dr2["unit_name"]);
                            objEInvDetail.amount = LANRERIAConvert.ToDouble(dr2["ItemValue"]);
                            string strCalculation = string.Empty;

                            double undependentValue = 0;
                            // The setup is fetched again for every item line using the document
                            // type derived from VType. The strErrorInfo out parameter then holds
                            // what this call reported.
                            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow > dicBillSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData,
                                LANRERIAConvert.GetBillingSetupDocumentType(VType),out strErrorInfo);
                            // Only the BillRounded entry is used in this pass. Its Calculation
                            // formula decides, in the next loop, whether a charge's alias counts
                            // as part of the formula. With no BillRounded entry the formula stays
                            // empty, so a non-empty alias is never found in it.
                            foreach (LANRERIAMiscCharges key in dicBillSetup.Keys)
                            {
                                // Bill Rounded
                                if (key == LANRERIAMiscCharges.BillRounded)
                                {
                                    if (dicBillSetup[key].InclusiveInRate)
                                    {
                                        // When bill rounding is inclusive in rate, the line's tax
                                        // and cess are first taken out as a negative discount. For
                                        // example, a tax of 18 and a cess of 2 start
                                        // discount_before_tax at -20.
                                        objEInvDetail.discount_before_tax = (LANRERIAConvert.ToDouble(dr2["TaxAmount"]) + LANRERIAConvert.ToDouble(dr2["cess_amount"])) * -1;
                                    }

                                    strCalculation = dicBillSetup[key].Calculation;
                                }                                 
                            }

                            // Only 1 - 10
                            foreach (LANRERIAMiscCharges key in dicBillSetup.Keys)
                            {
                                // The range test relies on OtherCharge1 through OtherCharge10
                                // having consecutive numeric values, so any key whose value falls
                                // between them is treated as an other charge.
                                if (key.GetHashCode() >= LANRERIAMiscCharges.OtherCharge1.GetHashCode() &&
                                    key.GetHashCode() <= LANRERIAMiscCharges.OtherCharge10.GetHashCode())
                                {
                                    if (strCalculation.Contains(dicBillSetup[key].Alias))
                                    {
                                        // ComponentIndex picks the line column by name. An index
                                        // of 3 reads DetMisc3, which is BDet.Misc3 in the query,
                                        // so only indexes 1 to 10 have a column.
                                        if (LANRERIAConvert.ToDouble(dr2["DetMisc" + dicBillSetup[key].ComponentIndex]) > 0)
                                        {
                                            // Positive charges named in the formula are added to
                                            // undependentValue and not to any payload field. Zero
                                            // or negative ones go into the line's discount.
                                            undependentValue += LANRERIAConvert.ToDouble(dr2["DetMisc" + dicBillSetup[key].ComponentIndex]);
                                        }
                                        else
                                        {
                                            objEInvDetail.discount_before_tax += LANRERIAConvert.ToDouble(dr2["DetMisc" + dicBillSetup[key].ComponentIndex]);
                                        }
                                    }
                                    else
                                    {
                                        if (LANRERIAConvert.ToDouble(dr2["DetMisc" + dicBillSetup[key].ComponentIndex]) < 0)
                                        {
                                            // Charges outside the formula are split by sign.
                                            // Negative amounts build the bill-level discount after
                                            // tax, summed over all of the bill's lines. Positive
                                            // amounts, and zero, go to other charges.
                                            objEInv.discount_after_tax += LANRERIAConvert.ToDouble(dr2["DetMisc" + dicBillSetup[key].ComponentIndex]);
                                        }
                                        else
                                        {
                                            // Other Charges (Rate Mapped)
                                            if (dicBillSetup[key].RateMappingOn == LANRERIABillSetupRateMapping.FullAmount ||  
                                                dicBillSetup[key].RateMappingOn == LANRERIABillSetupRateMapping.TaxableAmount)
                                            {
                                                // Charges mapped on the full or taxable amount
                                                // become a line-level other charge before tax. Any
                                                // other mapping adds to the bill-level other charges
                                                // after tax.
                                                objEInvDetail.othchrg_before_tax += LANRERIAConvert.ToDouble(dr2["DetMisc" + dicBillSetup[key].ComponentIndex]);
                                            }
                                            else
                                            {
                                                // Other Charges (Non Rate Mapped)
                                                objEInv.othchrg_after_tax += LANRERIAConvert.ToDouble(dr2["DetMisc" + dicBillSetup[key].ComponentIndex]);
                                            }
                                        }
                                    }
                                }
                                else if (key == LANRERIAMiscCharges.Discount1)
                                {
                                    // Line discounts 1 and 2 go into the line discount when their
                                    // alias appears in the formula. Otherwise they go into the
                                    // line's other charges before tax, with their sign unchanged.
                                    if (strCalculation.Contains(dicBillSetup[key].Alias))
                                    {
                                        objEInvDetail.discount_before_tax += LANRERIAConvert.ToDouble(dr2["DetDiscount1"]);
                                    }
                                    else
                                    {
                                        objEInvDetail.othchrg_before_tax += LANRERIAConvert.ToDouble(dr2["DetDiscount1"]);
                                    }
                                }
                                else if (key == LANRERIAMiscCharges.Discount2)
                                {
                                    if (strCalculation.Contains(dicBillSetup[key].Alias))
                                    {
                                        objEInvDetail.discount_before_tax += LANRERIAConvert.ToDouble(dr2["DetDiscount2"]);
                                    }
                                    else
                                    {
                                        objEInvDetail.othchrg_before_tax += LANRERIAConvert.ToDouble(dr2["DetDiscount2"]);
                                    }
                                }
                                else if (key == LANRERIAMiscCharges.TCS)
                                {
                                    // TCS is summed into the bill-level other charges after tax
                                    // for every line, with no formula check.
                                    objEInv.othchrg_after_tax += LANRERIAConvert.ToDouble(dr2["TCS"]);
                                }
                            }

                            if (objEInvDetail.discount_before_tax != 0)
                            {
                                // The accumulated discount is usually negative, so it is flipped
                                // to a positive value and rounded to two places using Math.Round's
                                // default to-even rounding. For example, -20 plus -5.004 gives
                                // -25.004, which becomes 25.0.
                                objEInvDetail.discount_before_tax = Math.Round(objEInvDetail.discount_before_tax * -1, 2);
                            }

                            // Taxable value, rates and tax amounts are copied from the stored line
                            // as they are, with nothing recomputed. Only the IGST, CGST and SGST
                            // amounts are sent, not their individual rates.
                            objEInvDetail.taxable = LANRERIAConvert.ToDouble(dr2["taxable"]);
                            objEInvDetail.tax_rate = LANRERIAConvert.ToDouble(dr2["TaxPer"]);

                            objEInvDetail.igst_tax_amount = LANRERIAConvert.ToDouble(dr2["igst_tax_amount"]);
                            objEInvDetail.cgst_tax_amount = LANRERIAConvert.ToDouble(dr2["cgst_tax_amount"]);
                            objEInvDetail.sgst_tax_amount = LANRERIAConvert.ToDouble(dr2["sgst_tax_amount"]);
                            objEInvDetail.cess_rate = LANRERIAConvert.ToDouble(dr2["cess_rate"]);
                            objEInvDetail.cess_amount = LANRERIAConvert.ToDouble(dr2["cess_amount"]);
                            objEInvDetail.rate =  LANRERIAConvert.ToDouble(dr2["rate"]);
                            
                            // Lines are added in the order Select returned them for this bill.
                            objEInv.detail.Add(objEInvDetail);
                        }

                        // Round-off and bill amount are taken from the bill's first row, after all
                        // lines are added. CurAmount is sent as the bill amount, not BillAmount.
                        objEInv.round_off = LANRERIAConvert.ToDouble(dr["RoundOff"]);
                        objEInv.cur_bill_amount = LANRERIAConvert.ToDouble(dr["CurAmount"]);
                        lstEInv.Add(objEInv);
                    }

                    string strEInvoiceJson = "";
                    // The project mode text in apiData is converted to the ProjectMode enum.
                    // GetEInvoice receives all mapped bills together with the collected errors,
                    // and it fills strEInvoiceJson through ref. Only its return value leaves this
                    // method.
                    var data = Integration.GSPIntegrationService.TaxPro.EInvoice.GetEInvoice(lstEInv, myErrors, LANRERIAConvert.ToEnum<Integration.ProjectMode>(apiData.Project_mode), ref strEInvoiceJson);
                    return data;
                }
            }
        }
    }
}
