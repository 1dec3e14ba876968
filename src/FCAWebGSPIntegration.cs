/*
 * Builds the payloads for three GST portal integrations from database rows: an e-way bill object,
 * a list of e-invoice objects, and a GSTR upload object for one filing period. GetEWayBillInfo and
 * GetEInvoiceBillInfo each run a bill query and return null when it yields no valid dataset. Both
 * hand back per-bill login values through out parameters. GetEInvoiceBillInfo passes the caller's
 * comma-separated bill ids through ToSafeIdList, then maps and validates each bill; a bill with
 * problems goes to the caller's error list instead of the result. GetGSTNUploadInfo calls
 * GetDataset once per return section with one shared report filter, and groups the report rows
 * into nested section objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using System.Data;
using FCAIntUtility; using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// internal class to impart all FCA Service Functionality
    /// </summary>
    internal static class FCAWebGSPIntegration
    {
        #region Get E-Way Bill Functions

        /// <summary>
        /// Runs the e-way bill query for the given voucher type and ids. It wraps the first result
        /// table, together with the whole ConExportPort table, in an EWayBillUploadMain. Returns
        /// null when the bill dataset is rejected; the login outputs then stay empty and
        /// strErrorInfo keeps what the bill query reported.
        /// </summary>
        internal static EWayBillUploadMain GetEWayBillInfo(APIExtendedData apiData, FCAMenuMaster VType, string voucher_ids, out string fca_eway_user_name, out string fca_eway_password, out string strErrorInfo)
        {
            // Both login outputs are cleared first, so the early null return still leaves them
            // assigned and empty.
            fca_eway_user_name = string.Empty;
            fca_eway_password = string.Empty;

            // The query text comes from a helper keyed on the voucher type. voucher_ids is passed
            // to it as received; the e-invoice path below, by contrast, rebuilds its ids through
            // ToSafeIdList.
            string strQuery = FCAFunctionsUtility.GetEWayBillQuery(VType, voucher_ids);

            DataSet dsBillInfo = FWDataFunctions.GetMiscData(strQuery, apiData.db_name, out strErrorInfo, true);

            // Anything the validity helper rejects ends the call with null before any row is read.
            // So the Tables[0].Rows[0] access below is only reached for a dataset that helper
            // accepted.
            if (LANRERIAValidateData.IsNotValidDataSet(dsBillInfo))
                return null;

            // The second GetMiscData call also writes strErrorInfo. So after this line the caller
            // sees the export-port query's error text, not the bill query's.
            EWayBillUploadMain EWayBillUpload = new EWayBillUploadMain(dsBillInfo.Tables[0], FWDataFunctions.GetMiscData("Select * from ConExportPort", apiData.db_name, out strErrorInfo, true));
            // Only the first row supplies the login values. When the query returns rows for
            // several vouchers, the first row's user name and password are the ones handed back.
            DataRow dBillInfo = dsBillInfo.Tables[0].Rows[0];

            fca_eway_user_name = LANRERIAConvert.ToString(dBillInfo["EWayUserName"]);
            fca_eway_password = LANRERIAConvert.ToString(dBillInfo["EWayPassword"]);

            return EWayBillUpload;
        }

        #endregion Get E-Way Bill Functions

        #region Get E-Invoice(s)

        /// <summary>
        /// Rebuilds a comma-separated id list so that only text that parses as a GUID reaches the
        /// SQL IN clause. Parts that fail to parse are dropped without any message. The survivors
        /// are written back in the standard hyphenated GUID form, each wrapped in single quotes and
        /// joined by commas. Example: "'A', junk, B" with A and B valid GUIDs gives 'a…','b…' in
        /// lowercase hyphenated form, and junk vanishes.
        /// </summary>
        private static string ToSafeIdList(string ids)
        {
            List<string> safeIds = new List<string>();

            // Null, empty or blank input returns an empty string at once; the caller places the
            // result directly inside IN( ).
            if (string.IsNullOrWhiteSpace(ids))
                return string.Empty;

            foreach (string part in ids.Split(','))
            {
                Guid id;
                // The trim order lets quoted and padded input parse: " 'guid' " loses its outer
                // spaces, then the quotes, then any spaces that sat inside the quotes.
                if (Guid.TryParse(part.Trim().Trim('\'').Trim(), out id))
                {
                    // The parsed Guid is written out instead of the caller's text, so no caller
                    // characters reach the query. Duplicate ids are kept as many times as they
                    // were given.
                    safeIds.Add("'" + id.ToString() + "'");
                }
            }

            // When no part parses, the result is an empty string, the same as for blank input.
            return string.Join(",", safeIds);
        }

        /// <summary>
        /// Loads every requested bill, with one result row per bill item, and builds one e-invoice
        /// object per bill. Header fields come from the bill's first row and one item entry from
        /// each row. Every validation failure for a bill is appended to errorString. A bill with
        /// any failure is written to lstError and left out of the returned list, while the other
        /// bills carry on. Returns null only when the query yields no valid dataset; otherwise the
        /// list may be empty. The login outputs and user_gstin end up holding the values of the
        /// last bill that got past the POS filter.
        /// </summary>
        internal static List<EInvoiceUploadMain> GetEInvoiceBillInfo(APIExtendedData apiData, FCAMenuMaster VType, string voucher_ids, out string fca_einv_user_name, out string fca_einv_password, List<string> lstError, out string user_gstin, out string strErrorInfo)
        {
            // Outputs get defaults so they are assigned even when the method returns null.
            fca_einv_user_name = string.Empty;
            fca_einv_password = string.Empty;
            string strQuery = "";
            string errorString = "";
            user_gstin = "";
            // One query joins the bill header with its extension, items and item extensions, plus
            // branch, party, sub-party, consignee, e-commerce customer, transporter, currency,
            // HSN, unit, counter and any stored portal response. Items are a left join, so a bill
            // with n item rows yields n result rows that repeat every header column. The branch
            // GSTIN join picks a single MstBranchGSTIN row through TOP 1, matched on both the
            // bill's branch and division.
            strQuery = " Select B.ApprovalStatus, B.id, B.TaxableAmt, B.CurAmount, B.BillAmount, B.distance, BGSTIN.GSTIN as location_gst_no, MstBranch.PrintName as location_name, MstBranch.Address1 as location_address_1, MstBranch.Address2 as location_address_2, MstBranch.Address3 as location_address_3, BranchState.Name as location_state_name, BranchCity.Name as location_city_name, " +
                       " MstBranch.PIN as location_pin, BranchState.Code as location_state_code, MstBranch.Email as location_email, MstBranch.PhoneNo as location_phone, B.gsttype as gst_type, B.vtype, B.VNo, B.CombinedVNo, B.vdate,B.RefDocNo as ExpInvNo, " +
                       " MstParty.GSTIN as party_gst_no, MstParty.Name as party_name, MstParty.gst_category, MstParty.DelAddress1 as party_del_address_1, MstParty.DelAddress2 as party_del_address_2,MstParty.DelAddress3 as party_del_address_3, MstParty.DelPIN as party_del_pin, " +
                       " MstParty.DelEmail as party_del_email, MstParty.DelPhoneNo as party_del_phone, MstParty.Address1 as party_Bill_address_1, MstParty.Address2 as party_Bill_address_2, MstParty.Address3 as party_Bill_address_3, " +
                       " MstParty.PIN as party_Bill_pin, MstParty.Email as party_Bill_email, MstParty.PhoneNo as party_Bill_phone,  " +
                       " PartyDelState.Name as party_del_state_name, PartyDelState.Code as party_del_state_code, PartyDelCountry.CountryCode as party_del_country, PartyDelCity.Name as party_del_city, " +
                       " PartyBillState.Name as party_Bill_state_name, PartyBillState.Code as party_Bill_state_code, PartyBillCountry.CountryCode as party_Bill_country, PartyBillCity.Name as party_bill_city, " +
                       " MstSubParty.GSTIN as subparty_gst_no,MstSubParty.Name as subparty_name, MstSubParty.DelAddress1 as subparty_del_address_1, MstSubParty.DelAddress2 as subparty_del_address_2, MstSubParty.DelAddress3 as subparty_del_address_3, MstSubParty.DelPIN as subparty_del_pin, " +
                       " MstSubParty.DelEmail as subparty_del_email, MstSubParty.DelPhoneNo as subparty_del_phone, MstSubParty.Address1 as subparty_Bill_address_1, MstSubParty.Address2 as subparty_Bill_address_2,MstSubParty.Address3 as subparty_Bill_address_3, " +
                       " MstSubParty.PIN as subparty_Bill_pin, MstSubParty.Email as subparty_Bill_email, MstSubParty.PhoneNo as subparty_Bill_phone, MstSubParty.Type as SubPartyType, MstSubParty.ID as SubPartyID, " +
                       " SubPartyDelState.Name as subparty_del_state_name, SubPartyDelState.Code as subparty_del_state_code, SubPartyDelCountry.CountryCode as subparty_del_country, SubPartyDelCity.Name as subparty_del_city, " +
                       " SubPartyBillState.Name as subparty_Bill_state_name, SubPartyBillState.Code as subparty_Bill_state_code, SubPartyBillCountry.CountryCode as subparty_Bill_country, SubPartyBillCity.Name as subparty_bill_city, " +

                       " B.ECommPartyGST as ecomm_gst_no, EComm.Name as ecomm_name, EComm.Address1 as ecomm_address1, EComm.Address2 as ecomm_address2, EComm.City as ecomm_city, EComm.PIN as ecomm_pin, ECommState.name as ecomm_state_name, ECommState.Code as ecomm_state_code, " +

                       " Ext.ConsigneeID, MstConsignee.GSTIN as cons_gst_no, MstConsignee.Name as cons_name, MstConsignee.DelAddress1 as cons_address_1, MstConsignee.DelAddress2 as cons_address_2, MstConsignee.DelAddress3 as cons_address_3, MstConsignee.DelPIN as cons_pin, " +
                       " MstConsignee.DelEmail as cons_email, MstConsignee.DelPhoneNo as cons_phone, " +
                       " PartyConState.Name as cons_state_name, PartyConState.Code as cons_state_code, PartyConCountry.CountryCode as cons_country, PartyConCity.Name as cons_city, " +
                       " B.AdvanceAmount, Ext.PortOfDischarge,Ext.PortOfLoading, B.RCMApplicable, MstCurrency.ISID as currency_code, " +
                       " Ext.DispatchMode as shipping_mode, Transporter.Name as transporter_name, Transporter.GSTIN as transporter_id, Ext.ShipDocNo as shipping_tracking_no, " +
                       " Ext.ShipDocDate as shipping_date, Ext.VehicleNo as vehicle_no, BDet.Sequence, MstItem.Name as item_name, MstItem.Code as item_code, MstItem.PrintName as item_description, MstItem.MasterType as item_master_type, MstHSN.Name as hsn_code, BDet.DocQty as qty, MstItemUnit.Name as unit_name, BDet.Rate, BDet.TaxableAmt as taxable, BDet.ItemValue, " +
                       " DetExt.TaxPer, DetExt.CGSTRate as cgst_tax_rate, DetExt.CGSTAmount as cgst_tax_amount, DetExt.SGSTRate as sgst_tax_rate, DetExt.SGSTAmount as sgst_tax_amount, DetExt.IGSTRate as igst_tax_rate, DetExt.IGSTAmount as igst_tax_amount, DetExt.CessRate as cess_rate, DetExt.ItemUDF1 as exportHSN , DetExt.PrintName as exportItemPrintName , " +
                       " DetExt.CessAmount as cess_amount, BDet.TaxAmount, BGSTIN.EInvUserName, BGSTIN.EInvPassword," +
                       " Ext.BillofEntryNo,Ext.BillOfEntryDate," +
                       " B.RoundOff, B.Misc1, B.Misc2, B.Misc3, B.Misc4, B.Misc5, B.Misc6, B.Misc7, B.Misc8, B.Misc9, B.Misc10, B.Discount1, B.Discount2, B.PayType, B.DueDate, Ext.PayTerms, MstParty.BankAcNo, MstParty.RTGSCode, B.Narration, B.RefDocNo, " +
                       " einv.Irn, einv.cancel_dt, " +
                       " BDet.Misc1 as DetMisc1, BDet.Misc2 as DetMisc2, BDet.Misc3 as DetMisc3, BDet.Misc4 as DetMisc4, BDet.Misc5 as DetMisc5, BDet.Misc6 as DetMisc6, BDet.Misc7 as DetMisc7, BDet.Misc8 as DetMisc8, BDet.Misc9 as DetMisc9, BDet.Misc10 as DetMisc10, " +
                       " BDet.TCS , " +
                       " BDet.Discount1 as DetDiscount1, BDet.Discount2 as DetDiscount2, " +
                       " POSMstCounter.Preferences as CounterPreferences " +
                       " From EtBillFile B " +
                       " LEFT OUTER JOIN EtDocumentExtin Ext ON Ext.ID = B.ID " +

                       " LEFT OUTER JOIN EtBillFileItems BDet ON BDet.VID = B.ID " +

                       " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = B.BranchID " +
                       " LEFT OUTER JOIN MstState BranchState ON BranchState.ID = MstBranch.StateID " +
                       " LEFT OUTER JOIN MstCity BranchCity ON BranchCity.ID = MstBranch.CityID " +

                       " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = B.PartyID " +
                       " LEFT OUTER JOIN MstBusinessPartnerSub MstSubParty ON MstSubParty.ID = B.SubPartyID " +

                       " LEFT OUTER JOIN MstState PartyDelState ON PartyDelState.ID = MstParty.DelStateID " +
                       " LEFT OUTER JOIN MstCountry PartyDelCountry ON PartyDelCountry.ID = MstParty.DelCountryID " +
                       " LEFT OUTER JOIN MstCity PartyDelCity ON PartyDelCity.ID = MstParty.DelCityID " +
                       " LEFT OUTER JOIN MstState PartyBillState ON PartyBillState.ID = MstParty.StateID " +
                       " LEFT OUTER JOIN MstCountry PartyBillCountry ON PartyBillCountry.ID = MstParty.CountryID " +
                       " LEFT OUTER JOIN MstCity PartyBillCity ON PartyBillCity.ID = MstParty.CityID " +
                       " LEFT OUTER JOIN MstState SubPartyDelState ON SubPartyDelState.ID = MstSubParty.DelStateID " +
                       " LEFT OUTER JOIN MstCountry SubPartyDelCountry ON SubPartyDelCountry.ID = MstSubParty.DelCountryID " +
                       " LEFT OUTER JOIN MstCity SubPartyDelCity ON SubPartyDelCity.ID = MstSubParty.DelCityID " +
                       " LEFT OUTER JOIN MstState SubPartyBillState ON SubPartyBillState.ID = MstSubParty.StateID " +
                       " LEFT OUTER JOIN MstCountry SubPartyBillCountry ON SubPartyBillCountry.ID = MstSubParty.CountryID " +
                       " LEFT OUTER JOIN MstCity SubPartyBillCity ON SubPartyBillCity.ID = MstSubParty.CityID " +

                       " LEFT OUTER JOIN EtOnlineCustomerInfo EComm ON EComm.ID = B.ID " +
                       " LEFT OUTER JOIN MstState ECommState ON ECommState.ID = EComm.StateID "  +

                       " LEFT OUTER JOIN MstBranchGSTIN BGSTIN ON BGSTIN.ID = (Select Top 1 ID From MstBranchGSTIN Where BranchID = B.BranchID And DivisionID = B.DivisionID) " +
                       " LEFT OUTER JOIN MstBusinessPartner Transporter ON Transporter.ID = Ext.ShipCompID " +

                       " LEFT OUTER JOIN EtDocumentDetailExtin DetExt ON DetExt.ID = BDet.ID " +

                       " LEFT OUTER JOIN MstItem ON MstItem.ID = BDet.ItemID " +
                       " LEFT OUTER JOIN MstCommon MstHSN ON MstHSN.ID = MstItem.HSNCodeID " +
                       " LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = BDet.UnitID " +

                       " LEFT OUTER JOIN MstCurrency ON MstCurrency.ID = B.CurID " +
                       " LEFT OUTER JOIN EtBillFile_GSPResponse einv on einv.BillID = B.ID " +
                       " LEFT OUTER JOIN MstBusinessPartner MstConsignee ON MstConsignee.ID = Ext.ConsigneeID " +
                       " LEFT OUTER JOIN MstState PartyConState ON PartyConState.ID = MstConsignee.DelStateID " +
                       " LEFT OUTER JOIN MstCountry PartyConCountry ON PartyConCountry.ID = MstConsignee.DelCountryID " +
                       " LEFT OUTER JOIN MstCity PartyConCity ON PartyConCity.ID = MstConsignee.DelCityID " +
                       " LEFT OUTER JOIN POSMstCounter ON POSMstCounter.ID = B.CounterID " +

                       " Where B.ID IN(" + ToSafeIdList(voucher_ids) + ") ";

            // strErrorInfo from this call is what the caller sees if the method stops here. Later
            // billing-setup calls inside the item loop overwrite it.
            DataSet dsBillInfo = FWDataFunctions.GetMiscData(strQuery, apiData.db_name, out strErrorInfo, true);

            if (LANRERIAValidateData.IsNotValidDataSet(dsBillInfo))
                return null;
            // lstDone records bills already built. Without it, the second and later item rows of a
            // bill, which repeat its id, would each produce another invoice.
            List<EInvoiceUploadMain> lstEInvoice = new List<EInvoiceUploadMain>();
            List<string> lstDone = new List<string>();
            foreach (DataRow dBillInfo in dsBillInfo.Tables[0].Rows)
            {
                // The id is read as text and used both as the duplicate key and inside the Select
                // filter below.
                string bill_id = LANRERIAConvert.ToString(dBillInfo["id"]);

                if (lstDone.Contains(bill_id))
                    continue;

                // A POS sales bill is only sent when its counter's preferences text contains the
                // numeric value of the e-commerce billing preference, tested as a substring. A
                // bill skipped here is not added to lstDone, so each of its item rows repeats this
                // check and is skipped again.
                if (LANRERIAConvert.ToInt32(dBillInfo["vtype"]) == (int)FCAMenuMaster.pos_sales_voucher)
                {
                    string counterPreferences = LANRERIAConvert.ToString(dBillInfo["CounterPreferences"]);
                    if (!counterPreferences.Contains(((int)FCACounterPreferences.AllowGSTElectronicCommerceBillingGeneration).ToString()))
                        continue;
                }

                // errorString is reset per bill, so messages never carry from one bill to the
                // next.
                errorString = "";
                lstDone.Add(bill_id);

                // Select with the quoted id returns every item row of this bill. These rows drive
                // the item loop further down, and the first one supplies all the header fields
                // read from dd.
                DataRow[] drBillInfo = dsBillInfo.Tables[0].Select("id = '" + bill_id +"'");

                // There is always at least one match, because the current row itself carries this
                // id.
                DataRow dd = drBillInfo[0];

                // user_gstin and the two login outputs are overwritten for each bill that reaches
                // this point. After the loop they hold the values of the last such bill.
                user_gstin = LANRERIAConvert.ToString(dd["location_gst_no"]);
                SalesGSTType gst_type = (SalesGSTType)LANRERIAConvert.ToInt32(dd["gst_type"]);
                FCAMenuMaster vtype = (FCAMenuMaster)LANRERIAConvert.ToInt32(dd["vtype"]);

                // These read the current row instead of dd. Both rows belong to the same bill, and
                // the branch GSTIN join depends only on header columns, so the values match.
                fca_einv_user_name = LANRERIAConvert.ToString(dBillInfo["EInvUserName"]);
                fca_einv_password = LANRERIAConvert.ToString(dBillInfo["EInvPassword"]);

                // The document number is the combined voucher number. For the two export GST types
                // it is instead the reference document number, selected as ExpInvNo. The later
                // length and first-character checks apply to whichever number was chosen, and that
                // number also heads any error entry for the bill.
                string refNo = LANRERIAConvert.ToString(dd["CombinedVNo"]);

                if (gst_type == SalesGSTType.export_goods_without_payment || gst_type == SalesGSTType.export_goods_upon_payment)
                {
                    refNo = LANRERIAConvert.ToString(dd["ExpInvNo"]);
                }

                EInvoiceUploadMain EInvoiceUpload = new EInvoiceUploadMain();

                // The version text is the same fixed value for every invoice built here.
                EInvoiceUpload.Version = "1.0";

                EInvoiceUpload.bill_id = LANRERIAConvert.ToString(dd["ID"]);

                // Irn comes from the joined portal response row and is blank when no such row
                // exists.
                EInvoiceUpload.Irn = LANRERIAConvert.ToString(dd["Irn"]);

                // A bill is treated as still live when it has an Irn and its cancel date is still
                // the database minimum date. Such a bill is reported as already generated and
                // skipped at once, without running the other checks. A bill with a cancelled Irn,
                // or with no Irn, goes on to be rebuilt.
                if(!string.IsNullOrWhiteSpace(EInvoiceUpload.Irn) && LANRERIAConvert.ToDateTime(dd["cancel_dt"]) == LANRERIAConvert.DBMinimumDate )
                {
                    errorString = errorString + "EInvoice No. Already Generated" + System.Environment.NewLine;      
                    lstError.Add("Errors In Bill No: " + refNo + System.Environment.NewLine + errorString);
                    continue;
                }

                // An unapproved bill is not skipped here. The message is added and mapping
                // continues, so all of the bill's problems are reported together at the end.
                if (LANRERIAConvert.ToInt32(dd["ApprovalStatus"]) != (int)FCAApprovalStatus.Approved)
                {
                    errorString = errorString + "Invoice not approved" + System.Environment.NewLine;
                }

                // The tax scheme is always GST.
                EInvoiceUpload.TranDtls.TaxSch = "GST";

                // The two export GST types map to SEZ codes when the party's GST category is SEZ
                // and to export codes otherwise, each with a with-payment and a without-payment
                // form. Every other GST type, B2C large included, is sent as B2B. Example: export
                // without payment to an SEZ party gives SEZWOP; to any other party it gives
                // EXPWOP.
                if (gst_type == SalesGSTType.export_goods_without_payment || gst_type == SalesGSTType.export_goods_upon_payment)
                {
                    if (LANRERIAConvert.ToInt32(dd["gst_category"]) == (int)FCAPartyGSTCategory.SEZ)
                    {
                        if (gst_type == SalesGSTType.export_goods_without_payment)
                        {
                            EInvoiceUpload.TranDtls.SupTyp = "SEZWOP";
                        }
                        else if (gst_type == SalesGSTType.export_goods_upon_payment)
                        {
                            EInvoiceUpload.TranDtls.SupTyp = "SEZWP";
                        }
                    }
                    else
                    {
                        if (gst_type == SalesGSTType.export_goods_without_payment)
                        {
                            EInvoiceUpload.TranDtls.SupTyp = "EXPWOP";
                        }
                        else if (gst_type == SalesGSTType.export_goods_upon_payment)
                        {
                            EInvoiceUpload.TranDtls.SupTyp = "EXPWP";
                        }
                    }
                }
                else
                {
                    EInvoiceUpload.TranDtls.SupTyp = "B2B";
                }

                // The reverse-charge flag is Y only when RCMApplicable equals 1; any other value
                // gives N.
                if (LANRERIAConvert.ToInt32(dd["RCMApplicable"]) == 1)
                {
                    EInvoiceUpload.TranDtls.RegRev = "Y";
                }
                else
                {
                    EInvoiceUpload.TranDtls.RegRev = "N";
                }

                // For B2C large bills the e-commerce operator's GSTIN is sent as the e-commerce GSTIN. It may be
                // blank, but if given it must be 15 characters.
                if (gst_type == SalesGSTType.B2C_large)
                {
                    EInvoiceUpload.TranDtls.EcmGstin = LANRERIAConvert.ToString(dd["ecomm_gst_no"]);
                    if (!string.IsNullOrWhiteSpace(EInvoiceUpload.TranDtls.EcmGstin) && EInvoiceUpload.TranDtls.EcmGstin.Length != 15)
                    {
                        errorString = errorString + "ECommPartyGST No. Length should be 15 only" + System.Environment.NewLine;
                    }
                }
                else
                {
                    EInvoiceUpload.TranDtls.EcmGstin = "";
                }

                // A blank e-commerce GSTIN, whether from a non-B2C-large bill or from an empty
                // column, is stored as null instead of an empty string.
                if (string.IsNullOrWhiteSpace(EInvoiceUpload.TranDtls.EcmGstin))
                {
                    EInvoiceUpload.TranDtls.EcmGstin = null;
                }

                // IgstOnIntra is always N for every invoice built here.
                EInvoiceUpload.TranDtls.IgstOnIntra = "N";

                // The document type follows the voucher type: sales and POS sales give INV, debit
                // notes give DBN, and sales returns, POS sales returns and credit notes give CRN.
                // Any other voucher type leaves Typ empty and fails the bill with the voucher type
                // named in the message.
                if (vtype == FCAMenuMaster.sales_voucher || vtype == FCAMenuMaster.pos_sales_voucher)
                {
                    EInvoiceUpload.DocDtls.Typ = "INV";
                }
                else if (vtype == FCAMenuMaster.debit_note)
                {
                    EInvoiceUpload.DocDtls.Typ = "DBN";
                }
                else if (vtype == FCAMenuMaster.sales_return || vtype == FCAMenuMaster.pos_sales_return ||
                        vtype == FCAMenuMaster.credit_note)
                {
                    EInvoiceUpload.DocDtls.Typ = "CRN";
                }
                else
                {
                    EInvoiceUpload.DocDtls.Typ = "";
                    errorString = errorString + "Invalid VType " + vtype.ToString() + System.Environment.NewLine;
                }

                EInvoiceUpload.DocDtls.No = refNo;

                // A document number may not begin with 0, / or -, and may have at most 16
                // characters. Example: "0042" fails the first rule, and a 17-character number
                // fails the second. Both messages can appear for the same bill.
                if (refNo.StartsWith("0") || refNo.StartsWith("/") || refNo.StartsWith("-"))
                {
                    errorString = errorString + "Bill No start with Invalid character(0, /, -) " + System.Environment.NewLine;
                }

                if (refNo.Length > 16)
                {
                    errorString = errorString + "Bill No Length should not exceed 16 digits " + System.Environment.NewLine;
                }

                // Dates are written as two-digit day, two-digit month and four-digit year
                // separated by slashes. Every date in this payload uses that layout.
                EInvoiceUpload.DocDtls.Dt = LANRERIAConvert.ToDateTime(dd["VDate"]).ToString("dd/MM/yyyy");

                // Seller details come from the bill's branch and the branch GSTIN row, and that
                // GSTIN must be exactly 15 characters.
                EInvoiceUpload.SellerDtls.Gstin = LANRERIAConvert.ToString(dd["location_gst_no"]);

                if (EInvoiceUpload.SellerDtls.Gstin.Length != 15)
                {
                    errorString = errorString + "Location GSTIN length should be 15 only " + System.Environment.NewLine;
                }

                // The branch print name serves as both legal and trade name and must be 3 to 100
                // characters.
                EInvoiceUpload.SellerDtls.LglNm = LANRERIAConvert.ToString(dd["location_name"]);
                EInvoiceUpload.SellerDtls.TrdNm = LANRERIAConvert.ToString(dd["location_name"]);

                if (EInvoiceUpload.SellerDtls.LglNm.Length < 3 || EInvoiceUpload.SellerDtls.LglNm.Length > 100)
                {
                    errorString = errorString + "Location Print name length should between 3 to 100 only " + System.Environment.NewLine;
                }

                // Address lines are cut to 100 characters before the length check, so the upper
                // bound cannot be exceeded afterwards. Only a line under 3 characters is reported.
                EInvoiceUpload.SellerDtls.Addr1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["location_address_1"]), 100);

                if (EInvoiceUpload.SellerDtls.Addr1.Length < 3 || EInvoiceUpload.SellerDtls.Addr1.Length > 100)
                {
                    errorString = errorString + "Location Address 1 length should between 3 to 100 only " + System.Environment.NewLine;
                }

                // The second address line joins address 2, address 3 and the city with single
                // spaces, then cuts the result to 100 characters. Example: "Block A", blank,
                // "CityName" gives "Block A  CityName" with two spaces. When all three parts are
                // blank, only spaces remain, and the next check turns that into null.
                EInvoiceUpload.SellerDtls.Addr2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["location_address_2"]) + " " + LANRERIAConvert.ToString(dd["location_address_3"]) + " " + LANRERIAConvert.ToString(dd["location_city_name"]), 100);

                if (string.IsNullOrWhiteSpace(EInvoiceUpload.SellerDtls.Addr2))
                {
                    EInvoiceUpload.SellerDtls.Addr2 = null;
                }

                // The branch state name is used as the seller location and must be 3 to 50
                // characters.
                EInvoiceUpload.SellerDtls.Loc = LANRERIAConvert.ToString(dd["location_state_name"]);

                if (EInvoiceUpload.SellerDtls.Loc.Length < 3 || EInvoiceUpload.SellerDtls.Loc.Length > 50)
                {
                    errorString = errorString + "Location State Name length should between 3 to 50 only " + System.Environment.NewLine;
                }

                // A PIN must lie in 100000 to 999999, that is, six digits. A value below 100000,
                // such as a five-digit PIN, fails.
                EInvoiceUpload.SellerDtls.Pin = LANRERIAConvert.ToInt32(dd["location_pin"]);

                if (EInvoiceUpload.SellerDtls.Pin < 100000 || EInvoiceUpload.SellerDtls.Pin > 999999)
                {
                    errorString = errorString + "Location Pin is not correct " + System.Environment.NewLine;
                }

                // State codes are zero-padded to two digits, so 7 becomes "07". A code of 0
                // formats as "00", but the next check rejects it.
                EInvoiceUpload.SellerDtls.Stcd = LANRERIAConvert.ToInt32(dd["location_state_code"]).ToString("D2");
                if (LANRERIAConvert.ToInt32(dd["location_state_code"]) == 0)
                {
                    errorString = errorString + "Location State Code cannot be zero " + System.Environment.NewLine;
                }

                // Phone and email are optional. A blank value becomes null, while a value that is
                // present must be 6 to 12 characters for phone and 6 to 100 for email, or the bill
                // fails.
                EInvoiceUpload.SellerDtls.Ph = LANRERIAConvert.ToString(dd["location_phone"]);

                if (!string.IsNullOrWhiteSpace(EInvoiceUpload.SellerDtls.Ph) && (EInvoiceUpload.SellerDtls.Ph.Length < 6 || EInvoiceUpload.SellerDtls.Ph.Length > 12))
                {
                    errorString = errorString + "Location Phone length should between 6 to 12 only " + System.Environment.NewLine;
                }
                else if (string.IsNullOrWhiteSpace(EInvoiceUpload.SellerDtls.Ph))
                {
                    EInvoiceUpload.SellerDtls.Ph = null;
                }

                EInvoiceUpload.SellerDtls.Em = LANRERIAConvert.ToString(dd["location_email"]);

                if (!string.IsNullOrWhiteSpace(EInvoiceUpload.SellerDtls.Em) && (EInvoiceUpload.SellerDtls.Em.Length < 6 || EInvoiceUpload.SellerDtls.Em.Length > 100))
                {
                    errorString = errorString + "Location Email length should between 6 to 100 only " + System.Environment.NewLine;
                }
                else if (string.IsNullOrWhiteSpace(EInvoiceUpload.SellerDtls.Em))
                {
                    EInvoiceUpload.SellerDtls.Em = null;
                }

                // Buyer details come from one of three sources, checked in order. First, the
                // e-commerce operator, for a B2C large bill that has an e-commerce GSTIN. Next, a
                // sub-party with a valid id whose type is not Cash. Otherwise, the main party. The
                // sub-party and party sources use billing addresses. The e-commerce source takes
                // its two address lines as stored and leaves phone and email empty; the later
                // blank checks turn those into null.
                if (gst_type == SalesGSTType.B2C_large && !string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dd["ecomm_gst_no"])))
                {
                    EInvoiceUpload.BuyerDtls.Gstin = LANRERIAConvert.ToString(dd["ecomm_gst_no"]);

                    EInvoiceUpload.BuyerDtls.LglNm = LANRERIAConvert.ToString(dd["ecomm_name"]);
                    EInvoiceUpload.BuyerDtls.TrdNm = LANRERIAConvert.ToString(dd["ecomm_name"]);

                    // For the e-commerce buyer, both place of supply and state code are the
                    // operator's state code.
                    EInvoiceUpload.BuyerDtls.Pos = LANRERIAConvert.ToInt32(dd["ecomm_state_code"]).ToString("D2");

                    EInvoiceUpload.BuyerDtls.Addr1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["ecomm_address1"]), 100);
                    EInvoiceUpload.BuyerDtls.Addr2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["ecomm_address2"]), 100);
                    EInvoiceUpload.BuyerDtls.Loc = LANRERIAConvert.ToString(dd["ecomm_state_name"]);

                    EInvoiceUpload.BuyerDtls.Pin = LANRERIAConvert.ToInt32(dd["ecomm_pin"]);

                    EInvoiceUpload.BuyerDtls.Stcd = LANRERIAConvert.ToInt32(dd["ecomm_state_code"]).ToString("D2");
                    EInvoiceUpload.BuyerDtls.Ph = "";
                    EInvoiceUpload.BuyerDtls.Em = "";
                }
                else if (LANRERIAValidateData.IsValidGUID(dd["SubPartyID"]) && LANRERIAConvert.ToInt32(dd["SubPartyType"]) != (int)FCASubPartyType.Cash)
                {
                    // A Cash-type sub-party does not reach this branch; such a bill falls through
                    // to the main party as buyer.
                    EInvoiceUpload.BuyerDtls.Gstin = LANRERIAConvert.ToString(dd["subparty_gst_no"]);

                    EInvoiceUpload.BuyerDtls.LglNm = LANRERIAConvert.ToString(dd["subparty_name"]);
                    EInvoiceUpload.BuyerDtls.TrdNm = LANRERIAConvert.ToString(dd["subparty_name"]);

                    EInvoiceUpload.BuyerDtls.Pos = LANRERIAConvert.ToInt32(dd["subparty_Bill_state_code"]).ToString("D2");

                    EInvoiceUpload.BuyerDtls.Addr1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["subparty_Bill_address_1"]), 100);
                    // The sub-party's second address line is built the same way as the seller's:
                    // address 2, address 3 and billing city joined with spaces and cut to 100
                    // characters.
                    EInvoiceUpload.BuyerDtls.Addr2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["subparty_Bill_address_2"]) + " " + LANRERIAConvert.ToString(dd["subparty_Bill_address_3"]) + " " + LANRERIAConvert.ToString(dd["subparty_bill_city"]), 100);
                    EInvoiceUpload.BuyerDtls.Loc = LANRERIAConvert.ToString(dd["subparty_Bill_state_name"]);

                    EInvoiceUpload.BuyerDtls.Pin = LANRERIAConvert.ToInt32(dd["subparty_Bill_pin"]);
                    EInvoiceUpload.BuyerDtls.Stcd = LANRERIAConvert.ToInt32(dd["subparty_Bill_state_code"]).ToString("D2");

                    EInvoiceUpload.BuyerDtls.Ph = LANRERIAConvert.ToString(dd["subparty_Bill_phone"]);
                    EInvoiceUpload.BuyerDtls.Em = LANRERIAConvert.ToString(dd["subparty_Bill_email"]);
                }
                else
                {
                    // For the main party, place of supply is taken from the billing state, not the
                    // delivery state.
                    EInvoiceUpload.BuyerDtls.Gstin = LANRERIAConvert.ToString(dd["party_gst_no"]);

                    EInvoiceUpload.BuyerDtls.LglNm = LANRERIAConvert.ToString(dd["party_name"]);
                    EInvoiceUpload.BuyerDtls.TrdNm = LANRERIAConvert.ToString(dd["party_name"]);

                    EInvoiceUpload.BuyerDtls.Pos = LANRERIAConvert.ToInt32(dd["party_Bill_state_code"]).ToString("D2");

                    EInvoiceUpload.BuyerDtls.Addr1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["party_Bill_address_1"]), 100);
                    EInvoiceUpload.BuyerDtls.Addr2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["party_Bill_address_2"]) + " " + LANRERIAConvert.ToString(dd["party_Bill_address_3"]) + " " + LANRERIAConvert.ToString(dd["party_bill_city"]), 100);
                    EInvoiceUpload.BuyerDtls.Loc = LANRERIAConvert.ToString(dd["party_Bill_state_name"]);

                    EInvoiceUpload.BuyerDtls.Pin = LANRERIAConvert.ToInt32(dd["party_Bill_pin"]);
                    EInvoiceUpload.BuyerDtls.Stcd = LANRERIAConvert.ToInt32(dd["party_Bill_state_code"]).ToString("D2");

                    EInvoiceUpload.BuyerDtls.Ph = LANRERIAConvert.ToString(dd["party_Bill_phone"]);
                    EInvoiceUpload.BuyerDtls.Em = LANRERIAConvert.ToString(dd["party_Bill_email"]);
                }

                // The name and first-address checks run for all three buyer sources and for export
                // bills too. An empty name or first address line fails here.
                if (EInvoiceUpload.BuyerDtls.LglNm.Length < 3 || EInvoiceUpload.BuyerDtls.LglNm.Length > 100)
                {
                    errorString = errorString + "Party name length should between 3 to 100 only " + System.Environment.NewLine;
                }

                if (EInvoiceUpload.BuyerDtls.Addr1.Length < 3 || EInvoiceUpload.BuyerDtls.Addr1.Length > 100)
                {
                    errorString = errorString + "Party Address length should between 3 to 100 only " + System.Environment.NewLine;
                }

                // A blank second address line becomes null. Phone and email follow the same rule
                // as the seller's: blank becomes null, and a value that is present must fit its
                // length range.
                if (string.IsNullOrWhiteSpace(EInvoiceUpload.BuyerDtls.Addr2))
                {
                    EInvoiceUpload.BuyerDtls.Addr2 = null;
                }

                if (!string.IsNullOrWhiteSpace(EInvoiceUpload.BuyerDtls.Ph) && (EInvoiceUpload.BuyerDtls.Ph.Length < 6 || EInvoiceUpload.BuyerDtls.Ph.Length > 12))
                {
                    errorString = errorString + "Party Phone length should between 6 to 12 only " + System.Environment.NewLine;
                }
                else if (string.IsNullOrWhiteSpace(EInvoiceUpload.BuyerDtls.Ph))
                {
                    EInvoiceUpload.BuyerDtls.Ph = null;
                }

                if (!string.IsNullOrWhiteSpace(EInvoiceUpload.BuyerDtls.Em) && (EInvoiceUpload.BuyerDtls.Em.Length < 6 || EInvoiceUpload.BuyerDtls.Em.Length > 100))
                {
                    errorString = errorString + "Party Email length should between 6 to 100 only " + System.Environment.NewLine;
                }
                else if (string.IsNullOrWhiteSpace(EInvoiceUpload.BuyerDtls.Em))
                {
                    EInvoiceUpload.BuyerDtls.Em = null;
                }

                // For the two export GST types, the buyer's PIN, GSTIN, place of supply and state
                // code are overwritten with fixed values, and none of the location checks below
                // run. So a foreign buyer with no PIN or state still passes. Every other bill
                // needs a state name of 3 to 100 characters, a 15-character GSTIN, a
                // place-of-supply code of 1 to 2 characters, a six-digit PIN and a non-zero state
                // code.
                if (gst_type == SalesGSTType.export_goods_without_payment || gst_type == SalesGSTType.export_goods_upon_payment)
                {
                    EInvoiceUpload.BuyerDtls.Pin = 999999;
                    EInvoiceUpload.BuyerDtls.Gstin = "URP";
                    EInvoiceUpload.BuyerDtls.Pos = "96";
                    EInvoiceUpload.BuyerDtls.Stcd = "96";
                }
                else
                {
                    if (EInvoiceUpload.BuyerDtls.Loc.Length < 3 || EInvoiceUpload.BuyerDtls.Loc.Length > 100)
                    {
                        errorString = errorString + "Party State Name length should between 3 to 100 only " + System.Environment.NewLine;
                    }

                    if (EInvoiceUpload.BuyerDtls.Gstin.Length != 15)
                    {
                        errorString = errorString + "Buyer GSTIN length should be 15 only " + System.Environment.NewLine;
                    }

                    // Pos was produced with two-digit padding, so this check only fails when the
                    // state code has three or more digits or is negative (e.g. -5 formats as
                    // "-05").
                    if (EInvoiceUpload.BuyerDtls.Pos.Length < 1 || EInvoiceUpload.BuyerDtls.Pos.Length > 2)
                    {
                        errorString = errorString + "Destination Code length should between 1 to 2 only " + System.Environment.NewLine;
                    }

                    if (EInvoiceUpload.BuyerDtls.Pin < 100000 || EInvoiceUpload.BuyerDtls.Pin > 999999)
                    {
                        errorString = errorString + "Party Pin is not correct " + System.Environment.NewLine;
                    }

                    if (LANRERIAConvert.ToInt32(EInvoiceUpload.BuyerDtls.Stcd) == 0)
                    {
                        errorString = errorString + "Party State Code cannot be zero " + System.Environment.NewLine;
                    }
                }

                EInvoiceUpload.DispDtls.Nm = LANRERIAConvert.ToString(dd["location_name"]);
                EInvoiceUpload.DispDtls.Addr1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["location_address_1"]), 100);
                EInvoiceUpload.DispDtls.Addr2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["location_address_2"]) + " " + LANRERIAConvert.ToString(dd["location_address_3"]) + " " + LANRERIAConvert.ToString(dd["location_city_name"]), 100);

                if (string.IsNullOrWhiteSpace(EInvoiceUpload.DispDtls.Addr2))
                {
                    EInvoiceUpload.DispDtls.Addr2 = null;
                }

                EInvoiceUpload.DispDtls.Loc = LANRERIAConvert.ToString(dd["location_state_name"]);
                EInvoiceUpload.DispDtls.Pin = LANRERIAConvert.ToInt32(dd["location_pin"]);
                EInvoiceUpload.DispDtls.Stcd = LANRERIAConvert.ToInt32(dd["location_state_code"]).ToString("D2");
                // validateShipGSTIN starts true. It is switched off for a consignee and for a
                // Cash-type sub-party, where the shipping GSTIN may be absent. It only affects
                // non-export bills.
                bool validateShipGSTIN = true;
                // Shipping details follow a fixed order of sources. First, the same e-commerce
                // condition as for the buyer. Then a consignee with a valid id. Then any sub-party
                // with a valid id, Cash type included, unlike the buyer choice. Finally, the main
                // party. Every source except the e-commerce one uses delivery addresses instead of
                // billing addresses.
                if (gst_type == SalesGSTType.B2C_large && !string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dd["ecomm_gst_no"])))
                {
                    EInvoiceUpload.ShipDtls.Gstin = LANRERIAConvert.ToString(dd["ecomm_gst_no"]);

                    EInvoiceUpload.ShipDtls.LglNm = LANRERIAConvert.ToString(dd["ecomm_name"]);
                    EInvoiceUpload.ShipDtls.TrdNm = LANRERIAConvert.ToString(dd["ecomm_name"]);

                    EInvoiceUpload.ShipDtls.Addr1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["ecomm_address1"]), 100);
                    EInvoiceUpload.ShipDtls.Addr2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["ecomm_address2"]), 100);
                    EInvoiceUpload.ShipDtls.Loc = LANRERIAConvert.ToString(dd["ecomm_state_name"]);

                    EInvoiceUpload.ShipDtls.Pin = LANRERIAConvert.ToInt32(dd["ecomm_pin"]);
                    EInvoiceUpload.ShipDtls.Stcd = LANRERIAConvert.ToInt32(dd["ecomm_state_code"]).ToString("D2");
                }
                else if (LANRERIAValidateData.IsValidGUID(dd["ConsigneeID"]))
                {
                    validateShipGSTIN = false;
                    // A consignee without a GSTIN gets a null shipping GSTIN instead of an empty
                    // string. The sub-party branch below does the same.
                    if (!string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dd["cons_gst_no"])))
                    {
                        EInvoiceUpload.ShipDtls.Gstin = LANRERIAConvert.ToString(dd["cons_gst_no"]);
                    }
                    else
                    {
                        EInvoiceUpload.ShipDtls.Gstin = null;
                    }

                    EInvoiceUpload.ShipDtls.LglNm = LANRERIAConvert.ToString(dd["cons_name"]);
                    EInvoiceUpload.ShipDtls.TrdNm = LANRERIAConvert.ToString(dd["cons_name"]);

                    EInvoiceUpload.ShipDtls.Addr1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["cons_address_1"]), 100);
                    EInvoiceUpload.ShipDtls.Addr2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["cons_address_2"]) + " " + LANRERIAConvert.ToString(dd["cons_address_3"]) + " " + LANRERIAConvert.ToString(dd["cons_city"]), 100);
                    EInvoiceUpload.ShipDtls.Loc = LANRERIAConvert.ToString(dd["cons_state_name"]);

                    EInvoiceUpload.ShipDtls.Pin = LANRERIAConvert.ToInt32(dd["cons_pin"]);
                    EInvoiceUpload.ShipDtls.Stcd = LANRERIAConvert.ToInt32(dd["cons_state_code"]).ToString("D2");
                }
                else if (LANRERIAValidateData.IsValidGUID(dd["SubPartyID"]))
                {
                    if (LANRERIAConvert.ToInt32(dd["SubPartyType"]) == (int)FCASubPartyType.Cash)
                        validateShipGSTIN = false;

                    if (!string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dd["subparty_gst_no"])))
                    {
                        EInvoiceUpload.ShipDtls.Gstin = LANRERIAConvert.ToString(dd["subparty_gst_no"]);
                    }
                    else
                    {
                        EInvoiceUpload.ShipDtls.Gstin = null;
                    }

                    EInvoiceUpload.ShipDtls.LglNm = LANRERIAConvert.ToString(dd["subparty_name"]);
                    EInvoiceUpload.ShipDtls.TrdNm = LANRERIAConvert.ToString(dd["subparty_name"]);

                    EInvoiceUpload.ShipDtls.Addr1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["subparty_del_address_1"]), 100);
                    EInvoiceUpload.ShipDtls.Addr2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["subparty_del_address_2"]) + " " + LANRERIAConvert.ToString(dd["subparty_del_address_3"]) + " " + LANRERIAConvert.ToString(dd["subparty_del_city"]), 100);
                    EInvoiceUpload.ShipDtls.Loc = LANRERIAConvert.ToString(dd["subparty_del_state_name"]);

                    EInvoiceUpload.ShipDtls.Pin = LANRERIAConvert.ToInt32(dd["subparty_del_pin"]);
                    EInvoiceUpload.ShipDtls.Stcd = LANRERIAConvert.ToInt32(dd["subparty_del_state_code"]).ToString("D2");
                }
                else
                {
                    EInvoiceUpload.ShipDtls.Gstin = LANRERIAConvert.ToString(dd["party_gst_no"]);

                    EInvoiceUpload.ShipDtls.LglNm = LANRERIAConvert.ToString(dd["party_name"]);
                    EInvoiceUpload.ShipDtls.TrdNm = LANRERIAConvert.ToString(dd["party_name"]);

                    EInvoiceUpload.ShipDtls.Addr1 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["party_del_address_1"]), 100);
                    EInvoiceUpload.ShipDtls.Addr2 = LANRERIAConvert.LeftString(LANRERIAConvert.ToString(dd["party_del_address_2"]) + " " + LANRERIAConvert.ToString(dd["party_del_address_3"]) + " " + LANRERIAConvert.ToString(dd["party_del_city"]), 100);
                    EInvoiceUpload.ShipDtls.Loc = LANRERIAConvert.ToString(dd["party_del_state_name"]);

                    EInvoiceUpload.ShipDtls.Pin = LANRERIAConvert.ToInt32(dd["party_del_pin"]);
                    EInvoiceUpload.ShipDtls.Stcd = LANRERIAConvert.ToInt32(dd["party_del_state_code"]).ToString("D2");
                }

                // The shipping party's name and first address line are checked for every bill,
                // exports included, with the same 3-to-100 rule as the buyer's.
                if (EInvoiceUpload.ShipDtls.LglNm.Length < 3 || EInvoiceUpload.ShipDtls.LglNm.Length > 100)
                {
                    errorString = errorString + "Shipping Party name length should between 3 to 100 only " + System.Environment.NewLine;
                }

                if (EInvoiceUpload.ShipDtls.Addr1.Length < 3 || EInvoiceUpload.ShipDtls.Addr1.Length > 100)
                {
                    errorString = errorString + "Shipping Party Address length should between 3 to 100 only " + System.Environment.NewLine;
                }

                if (string.IsNullOrWhiteSpace(EInvoiceUpload.ShipDtls.Addr2))
                {
                    EInvoiceUpload.ShipDtls.Addr2 = null;
                }

                // For exports, a zero PIN becomes 999999, an empty-string GSTIN becomes URP, and
                // the state code is forced to 96 whatever the source gave; the PIN, state and
                // GSTIN checks are skipped. A GSTIN that is null, as from a consignee or sub-party
                // without one, does not equal the empty string and stays null.
                if (gst_type == SalesGSTType.export_goods_without_payment || gst_type == SalesGSTType.export_goods_upon_payment)
                {
                    if (EInvoiceUpload.ShipDtls.Pin == 0)
                    {
                        EInvoiceUpload.ShipDtls.Pin = 999999;
                    }

                    if (EInvoiceUpload.ShipDtls.Gstin == "")
                    {
                        EInvoiceUpload.ShipDtls.Gstin = "URP";
                    }

                    EInvoiceUpload.ShipDtls.Stcd = "96";
                }
                else
                {
                    // When validateShipGSTIN is true, the GSTIN converted to text must be 15
                    // characters. The state name, PIN and state code rules match those for the
                    // buyer.
                    if (validateShipGSTIN && LANRERIAConvert.ToString(EInvoiceUpload.ShipDtls.Gstin).Length != 15)
                    {
                        errorString = errorString + "Shipping GSTIN length should be 15 only " + System.Environment.NewLine;
                    }

                    if (EInvoiceUpload.ShipDtls.Loc.Length < 3 || EInvoiceUpload.ShipDtls.Loc.Length > 100)
                    {
                        errorString = errorString + "Shipping Party State Name length should between 3 to 100 only " + System.Environment.NewLine;
                    }

                    if (EInvoiceUpload.ShipDtls.Pin < 100000 || EInvoiceUpload.ShipDtls.Pin > 999999)
                    {
                        errorString = errorString + "Shipping Party Pin is not correct " + System.Environment.NewLine;
                    }

                    if (LANRERIAConvert.ToInt32(EInvoiceUpload.ShipDtls.Stcd) == 0)
                    {
                        errorString = errorString + "Shipping Party State Code cannot be zero " + System.Environment.NewLine;
                    }
                }

                // Payment and reference sections are never filled in; both are set to null for
                // every invoice.
                EInvoiceUpload.PayDtls = null;
                EInvoiceUpload.RefDtls = null;

                // Export details are filled only for the two export GST types. Every other bill
                // has them set to null.
                if (gst_type == SalesGSTType.export_goods_without_payment || gst_type == SalesGSTType.export_goods_upon_payment)
                {
                    EInvoiceUpload.ExpDtls.ShipBNo = LANRERIAConvert.ToString(dd["BillofEntryNo"]);
                    EInvoiceUpload.ExpDtls.ShipBDt = LANRERIAConvert.ToDateTime(dd["BillofEntryDate"]).ToString("dd/MM/yyyy");

                    if (!string.IsNullOrWhiteSpace(EInvoiceUpload.ExpDtls.ShipBNo) && (EInvoiceUpload.ExpDtls.ShipBNo.Length < 1 || EInvoiceUpload.ExpDtls.ShipBNo.Length > 20))
                    {
                        EInvoiceUpload.ExpDtls.ShipBNo = null;
                        EInvoiceUpload.ExpDtls.ShipBDt = null;
                    }
                    else
                    {
                        EInvoiceUpload.ExpDtls.ShipBNo = null;
                        EInvoiceUpload.ExpDtls.ShipBDt = null;
                    }

                    // Port of loading, currency code and the party's billing country code are
                    // optional. When present, they must be 2 to 10 characters, 3 to 16 characters
                    // and exactly 2 characters, in that order.
                    EInvoiceUpload.ExpDtls.Port = LANRERIAConvert.ToString(dd["PortOfLoading"]);

                    if (!string.IsNullOrWhiteSpace(EInvoiceUpload.ExpDtls.Port) && (EInvoiceUpload.ExpDtls.Port.Length < 2 || EInvoiceUpload.ExpDtls.Port.Length > 10))
                    {
                        errorString = errorString + "Port Of Loading code length should be between 2 to 10 only" + System.Environment.NewLine;
                    }

                    // The refund-claim flag is always N, and export duty is always 0.
                    EInvoiceUpload.ExpDtls.RefClm = "N";
                    EInvoiceUpload.ExpDtls.ForCur = LANRERIAConvert.ToString(dd["currency_code"]);

                    if (!string.IsNullOrWhiteSpace(EInvoiceUpload.ExpDtls.ForCur) && (EInvoiceUpload.ExpDtls.ForCur.Length < 3 || EInvoiceUpload.ExpDtls.ForCur.Length > 16))
                    {
                        errorString = errorString + "Currency Code length should be between 3 to 16 only" + System.Environment.NewLine;
                    }

                    EInvoiceUpload.ExpDtls.CntCode = LANRERIAConvert.ToString(dd["party_Bill_country"]);

                    if (!string.IsNullOrWhiteSpace(EInvoiceUpload.ExpDtls.CntCode) && (EInvoiceUpload.ExpDtls.CntCode.Length != 2))
                    {
                        errorString = errorString + "Country Code length should be 2 only" + System.Environment.NewLine;
                    }

                    EInvoiceUpload.ExpDtls.ExpDuty = 0;

                }
                else
                {
                    EInvoiceUpload.ExpDtls = null;
                }

                // Transporter id and name come from the business partner joined through the
                // extension's ship company id. A blank value becomes null.
                if (!string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dd["transporter_id"])))
                {
                    EInvoiceUpload.EwbDtls.TransId = LANRERIAConvert.ToString(dd["transporter_id"]);
                }
                else
                {
                    EInvoiceUpload.EwbDtls.TransId = null;
                }

                if (!string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dd["transporter_name"])))
                {
                    EInvoiceUpload.EwbDtls.TransName = LANRERIAConvert.ToString(dd["transporter_name"]);
                }
                else
                {
                    EInvoiceUpload.EwbDtls.TransName = null;
                }
                // The transport mode is chosen by upper-casing the dispatch mode text and testing
                // substrings. Any text containing ROAD counts as road: mode 1, vehicle type R,
                // with vehicle number and transport document. ROAD is tested before the other
                // words, so text containing both ROAD and RAIL is treated as road.
                if (LANRERIAConvert.ToString(dd["shipping_mode"]).ToUpper().Contains("ROAD"))
                {
                    EInvoiceUpload.EwbDtls.TransMode = "1";
                    EInvoiceUpload.EwbDtls.VehNo = LANRERIAConvert.ToString(dd["vehicle_no"]);
                    EInvoiceUpload.EwbDtls.VehType = "R";
                    EInvoiceUpload.EwbDtls.TransDocNo = LANRERIAConvert.ToString(dd["shipping_tracking_no"]);

                    // A shipping date equal to the database minimum date means no date, so it is
                    // stored as null.
                    if (LANRERIAConvert.ToDateTime(dd["shipping_date"]) == LANRERIAConvert.DBMinimumDate)
                        EInvoiceUpload.EwbDtls.TransDocDt = null;
                    else
                        EInvoiceUpload.EwbDtls.TransDocDt = LANRERIAConvert.ToDateTime(dd["shipping_date"]).ToString("dd/MM/yyyy");

                    // A road shipment without a vehicle number has every transport field cleared,
                    // mode included. Only transporter id, name and distance remain.
                    if (string.IsNullOrWhiteSpace(EInvoiceUpload.EwbDtls.VehNo))
                    {
                        EInvoiceUpload.EwbDtls.VehNo = null;
                        EInvoiceUpload.EwbDtls.VehType = null;
                        EInvoiceUpload.EwbDtls.TransDocNo = null;
                        EInvoiceUpload.EwbDtls.TransDocDt = null;
                        EInvoiceUpload.EwbDtls.TransMode = null;
                    }
                }
                else
                {
                    // Non-road shipments never carry a vehicle. The mode is 3 for text containing
                    // AIR, 2 for RAIL, and 4 for SHIP or SEA, tested in that order. Text matching
                    // none of these leaves TransMode as it was on the newly created object.
                    EInvoiceUpload.EwbDtls.VehNo = null;
                    EInvoiceUpload.EwbDtls.VehType = null;
                    EInvoiceUpload.EwbDtls.TransDocNo = LANRERIAConvert.ToString(dd["shipping_tracking_no"]);

                    if (LANRERIAConvert.ToDateTime(dd["shipping_date"]) == LANRERIAConvert.DBMinimumDate)
                        EInvoiceUpload.EwbDtls.TransDocDt = null;
                    else
                        EInvoiceUpload.EwbDtls.TransDocDt = LANRERIAConvert.ToDateTime(dd["shipping_date"]).ToString("dd/MM/yyyy");

                    if (LANRERIAConvert.ToString(dd["shipping_mode"]).ToUpper().Contains("AIR"))
                    {
                        EInvoiceUpload.EwbDtls.TransMode = "3";
                    }
                    else if (LANRERIAConvert.ToString(dd["shipping_mode"]).ToUpper().Contains("RAIL"))
                    {
                        EInvoiceUpload.EwbDtls.TransMode = "2";
                    }
                    else if (LANRERIAConvert.ToString(dd["shipping_mode"]).ToUpper().Contains("SHIP") || LANRERIAConvert.ToString(dd["shipping_mode"]).ToUpper().Contains("SEA"))
                    {
                        EInvoiceUpload.EwbDtls.TransMode = "4";
                    }
                }

                // Distance is copied from the bill header as a double.
                EInvoiceUpload.EwbDtls.Distance = LANRERIAConvert.ToDouble(dd["distance"]);

                // This final pass turns any blank vehicle number, transport document number or
                // date into null, whichever branch above set them.
                if (string.IsNullOrWhiteSpace(EInvoiceUpload.EwbDtls.VehNo))
                {
                    EInvoiceUpload.EwbDtls.VehNo = null;
                }

                if (string.IsNullOrWhiteSpace(EInvoiceUpload.EwbDtls.TransDocNo))
                {
                    EInvoiceUpload.EwbDtls.TransDocNo = null;
                }

                if (string.IsNullOrWhiteSpace(EInvoiceUpload.EwbDtls.TransDocDt))
                {
                    EInvoiceUpload.EwbDtls.TransDocDt = null;
                }

                //Bill Detail
                int cn = 0;
                // othChrgNeg and othChrgPos gather bill-level charges across all item rows of this
                // bill. They are added into the invoice totals after the item loop, and they start
                // again at 0 for the next bill.
                double othChrgNeg = 0;
                double othChrgPos = 0;
                double discount = 0;
                // Each item row of the bill becomes one item entry. Entries are numbered from 1 in
                // row order through cn.
                foreach (DataRow dr in drBillInfo)
                {
                    EInvoiceUploadItemDetail EInvoiceUploadData = new EInvoiceUploadItemDetail();

                    EInvoiceUploadData.SlNo = (cn + 1).ToString();
                    EInvoiceUploadData.PrdDesc = LANRERIAConvert.ToString(dr["item_description"]);

                    // An item description must be 3 to 300 characters.
                    if (EInvoiceUploadData.PrdDesc.Length < 3 || EInvoiceUploadData.PrdDesc.Length > 300)
                    {
                        errorString = errorString + "Detail: Item Description Length should be between 3 to 300 only" + System.Environment.NewLine;
                    }

                    // An item is flagged as a service when its master type equals the service
                    // master value; every other item is flagged as goods.
                    if (LANRERIAConvert.ToInt32(dr["item_master_type"]) == (int)FCAMenuMaster.service_master)
                    {
                        EInvoiceUploadData.IsServc = "Y";
                    }
                    else
                    {
                        EInvoiceUploadData.IsServc = "N";
                    }

                    EInvoiceUploadData.HsnCd = LANRERIAConvert.ToString(dr["hsn_code"]);
                    // Export bills take the HSN code and description from the item extension
                    // fields instead of the item master.
                    if (gst_type == SalesGSTType.export_goods_without_payment || gst_type == SalesGSTType.export_goods_upon_payment)
                    {
                        EInvoiceUploadData.HsnCd = LANRERIAConvert.ToString(dr["exportHSN"]);
                        EInvoiceUploadData.PrdDesc = LANRERIAConvert.ToString(dr["exportItemPrintName"]);
                    }
                    // The HSN code must be 4 to 8 characters.
                    if (EInvoiceUploadData.HsnCd.Length < 4 || EInvoiceUploadData.HsnCd.Length > 8)
                    {
                        errorString = errorString + "Detail: HSN Code Length should be between 3 to 300 only" + System.Environment.NewLine;
                    }

                    // The item code is sent as the barcode and must be 3 to 30 characters.
                    EInvoiceUploadData.Barcde = LANRERIAConvert.ToString(dr["item_code"]);

                    if (EInvoiceUploadData.Barcde.Length < 3 || EInvoiceUploadData.Barcde.Length > 30)
                    {
                        errorString = errorString + "Detail: Item Code Length should be between 3 to 30 only" + System.Environment.NewLine;
                    }

                    // Quantity is rounded to three decimals, and free quantity is always 0.
                    EInvoiceUploadData.Qty = Math.Round(LANRERIAConvert.ToDouble(dr["qty"]), 3);
                    EInvoiceUploadData.FreeQty = 0;
                    // The unit name is upper-cased and must be 3 to 8 characters.
                    EInvoiceUploadData.Unit = LANRERIAConvert.ToString(dr["unit_name"]).ToUpper();

                    if (EInvoiceUploadData.Unit.Length < 3 || EInvoiceUploadData.Unit.Length > 8)
                    {
                        errorString = errorString + "Detail: Unit Length should be between 3 to 8 only" + System.Environment.NewLine;
                    }

                    // TotAmt starts as the row's item value rounded to two decimals. Included
                    // charges may raise it further down.
                    EInvoiceUploadData.TotAmt = Math.Round(LANRERIAConvert.ToDouble(dr["ItemValue"]), 2);

                    // These accumulators are reset for every item row. otherChargesNeg collects
                    // negative amounts that become the item discount. otherChargesPos becomes the
                    // item's other charges. includedCharges is added onto TotAmt.
                    double otherChargesNeg = 0;
                    double otherChargesPos = 0;
                    string calculation = string.Empty;
                    bool inclusive = false;
                    double includedCharges = 0;

                    // The billing setup for the document type derived from the caller's VType is
                    // fetched again for every item row. Each fetch overwrites strErrorInfo.
                    Dictionary<FCAMiscCharges, FCANBillingSetupRow> dicthActiveBillSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(VType), out strErrorInfo);

                    // This first pass only looks at the GSTRate row. If GST is inclusive in rate,
                    // the item's tax plus cess is recorded as a negative amount, which ends up in
                    // the item discount: tax 180 and cess 20 give -200. The row's Calculation text
                    // is kept because the second pass needs it before classifying any charge,
                    // whatever order the dictionary keys come in.
                    foreach (FCAMiscCharges rowType in dicthActiveBillSetup.Keys)
                    {
                        if (rowType == FCAMiscCharges.GSTRate)
                        {
                            if (dicthActiveBillSetup[rowType].InclusiveInRate)
                            {
                                otherChargesNeg = (LANRERIAConvert.ToDouble(dr["TaxAmount"]) + LANRERIAConvert.ToDouble(dr["cess_amount"])) * -1;
                                inclusive = true;
                            }
                            calculation = dicthActiveBillSetup[rowType].Calculation;
                        }
                    }


                    // The second pass classifies each charge by whether its alias appears in the
                    // calculation text. Misc charges 1 to 10 are read from the DetMisc column
                    // named by the setup row's component index, so index 3 reads DetMisc3. Charges
                    // inside the calculation: positive amounts raise TotAmt, and zero or negative
                    // ones go to the item discount. Charges outside it: negatives go to the bill
                    // discount; positives go to item other charges when mapped to other-charges or
                    // discount-expense detail, and otherwise to bill-level other charges.
                    foreach (FCAMiscCharges rowType in dicthActiveBillSetup.Keys)
                    {
                        if ((int)rowType >= (int)FCAMiscCharges.MiscCharges1 && (int)rowType <= (int)FCAMiscCharges.MiscCharges10)
                        {
                            if (calculation.Contains(dicthActiveBillSetup[rowType].Alias))
                            {
                                //Add Inclusive - Deduct Exclusive
                                if (LANRERIAConvert.ToDouble(dr["DetMisc" + dicthActiveBillSetup[rowType].ComponentIndex]) > 0)
                                {
                                    includedCharges += LANRERIAConvert.ToDouble(dr["DetMisc" + dicthActiveBillSetup[rowType].ComponentIndex]);
                                }
                                else
                                {
                                    otherChargesNeg += LANRERIAConvert.ToDouble(dr["DetMisc" + dicthActiveBillSetup[rowType].ComponentIndex]);
                                }
                            }
                            else
                            {
                                //Incur Negative in Tax Calculation 
                                if (LANRERIAConvert.ToDouble(dr["DetMisc" + dicthActiveBillSetup[rowType].ComponentIndex]) < 0)
                                {
                                    othChrgNeg += LANRERIAConvert.ToDouble(dr["DetMisc" + dicthActiveBillSetup[rowType].ComponentIndex]);
                                }
                                else
                                {
                                    if (dicthActiveBillSetup[rowType].RateMappingOn == FCABillSetupRateMapping.OtherChargesDetail || dicthActiveBillSetup[rowType].RateMappingOn == FCABillSetupRateMapping.DiscountExpenseDetail)
                                    {
                                        otherChargesPos += LANRERIAConvert.ToDouble(dr["DetMisc" + dicthActiveBillSetup[rowType].ComponentIndex]);
                                    }
                                    else
                                    {
                                        othChrgPos += LANRERIAConvert.ToDouble(dr["DetMisc" + dicthActiveBillSetup[rowType].ComponentIndex]);
                                    }
                                }
                            }
                        }
                        else if (rowType == FCAMiscCharges.Discount1)
                        {
                            // Discount 1 adds to the item discount total when its alias is in the
                            // calculation, and to item other charges otherwise, whatever the
                            // amount's sign. Discount 2 below follows the same rule.
                            if (calculation.Contains(dicthActiveBillSetup[rowType].Alias))
                            {
                                otherChargesNeg += LANRERIAConvert.ToDouble(dr["DetDiscount1"]);
                            }
                            else
                            {
                                otherChargesPos += LANRERIAConvert.ToDouble(dr["DetDiscount1"]);
                            }
                        }
                        else if (rowType == FCAMiscCharges.Discount2)
                        {
                            if (calculation.Contains(dicthActiveBillSetup[rowType].Alias))
                            {
                                otherChargesNeg += LANRERIAConvert.ToDouble(dr["DetDiscount2"]);
                            }
                            else
                            {
                                otherChargesPos += LANRERIAConvert.ToDouble(dr["DetDiscount2"]);
                            }
                        }
                        else if (rowType == FCAMiscCharges.TCS)
                        {
                            // TCS always goes to bill-level other charges, never to an item.
                            othChrgPos += LANRERIAConvert.ToDouble(dr["TCS"]);
                        }
                    }

                    // Discount is otherChargesNeg negated and rounded to two decimals. Example:
                    // inclusive tax 180 plus an included misc charge of -20 gives otherChargesNeg
                    // -200 and a Discount of 200.
                    if (otherChargesNeg == 0)
                        EInvoiceUploadData.Discount = 0;
                    else
                        EInvoiceUploadData.Discount = Math.Round(otherChargesNeg * -1, 2);

                    // Item other charges are the positive amounts gathered in otherChargesPos,
                    // rounded to two decimals.
                    EInvoiceUploadData.OthChrg = Math.Round(otherChargesPos, 2);

                    // Included charges raise the item total. Example: ItemValue 1000 with an
                    // included charge of 50 gives TotAmt 1050, rounded again further down.
                    EInvoiceUploadData.TotAmt = EInvoiceUploadData.TotAmt + includedCharges; 

                    // PreTaxVal is always 0. The assessable amount is the row's taxable value
                    // rounded to two decimals.
                    EInvoiceUploadData.PreTaxVal = 0;

                    EInvoiceUploadData.AssAmt = Math.Round(LANRERIAConvert.ToDouble(dr["taxable"]), 2); 

                    // The GST rate and the IGST, CGST, SGST and cess figures are copied from the
                    // item extension, each rounded to two decimals. The state cess and
                    // non-ad-valorem cess fields below are always 0.
                    EInvoiceUploadData.GstRt = Math.Round(LANRERIAConvert.ToDouble(dr["TaxPer"]), 2);
                    EInvoiceUploadData.IgstAmt = Math.Round(LANRERIAConvert.ToDouble(dr["igst_tax_amount"]), 2);
                    EInvoiceUploadData.CgstAmt = Math.Round(LANRERIAConvert.ToDouble(dr["cgst_tax_amount"]), 2);
                    EInvoiceUploadData.SgstAmt = Math.Round(LANRERIAConvert.ToDouble(dr["sgst_tax_amount"]), 2);

                    EInvoiceUploadData.CesRt = Math.Round(LANRERIAConvert.ToDouble(dr["cess_rate"]), 2);
                    EInvoiceUploadData.CesAmt = Math.Round(LANRERIAConvert.ToDouble(dr["cess_amount"]), 2);

                    EInvoiceUploadData.CesNonAdvlAmt = 0;
                    EInvoiceUploadData.StateCesRt = 0;
                    EInvoiceUploadData.StateCesAmt = 0;
                    EInvoiceUploadData.StateCesNonAdvlAmt = 0;

                    //Rounding
                    EInvoiceUploadData.TotAmt = Math.Round(EInvoiceUploadData.TotAmt, 2);

                    // With no included charges, the unit price is the row's stored rate. Otherwise
                    // it is recomputed as TotAmt / Qty to three decimals so that it matches the
                    // raised total: TotAmt 1050 over Qty 10 gives 105.000. A zero quantity leaves
                    // UnitPrice at its default.
                    if (includedCharges == 0)
                        EInvoiceUploadData.UnitPrice = Math.Round(LANRERIAConvert.ToDouble(dr["rate"]), 3);
                    else
                    {
                        if(EInvoiceUploadData.Qty != 0)
                            EInvoiceUploadData.UnitPrice = Math.Round(EInvoiceUploadData.TotAmt / EInvoiceUploadData.Qty, 3);
                    }

                    // Item value = assessable amount + tax amount + cess + item other charges,
                    // rounded to two decimals. Example: 1000 + 180 + 0 + 20 = 1200. The item
                    // discount is not part of this sum.
                    EInvoiceUploadData.TotItemVal = Math.Round(EInvoiceUploadData.AssAmt + LANRERIAConvert.ToDouble(dr["TaxAmount"]) + LANRERIAConvert.ToDouble(dr["cess_amount"]) + EInvoiceUploadData.OthChrg, 2);

                    // Batch and attribute details are never sent for an item.
                    EInvoiceUploadData.BchDtls = null;

                    EInvoiceUploadData.AttribDtls = null;

                    EInvoiceUpload.ItemList.Add(EInvoiceUploadData);

                    cn += 1;
                }

                // The invoice totals start at 0 and are rebuilt from the item list. Each item
                // amount is rounded before it is added.
                EInvoiceUpload.ValDtls.CgstVal = 0;
                EInvoiceUpload.ValDtls.SgstVal = 0;
                EInvoiceUpload.ValDtls.IgstVal = 0;
                EInvoiceUpload.ValDtls.CesVal = 0;
                EInvoiceUpload.ValDtls.StCesVal = 0;
                EInvoiceUpload.ValDtls.TotInvVal = 0;
                
                EInvoiceUpload.ValDtls.AssVal = 0;
                EInvoiceUpload.ValDtls.Discount = 0;
                EInvoiceUpload.ValDtls.OthChrg = 0;

                foreach (var item in EInvoiceUpload.ItemList)
                {
                    EInvoiceUpload.ValDtls.AssVal += Math.Round(item.AssAmt, 2);
                    EInvoiceUpload.ValDtls.CgstVal += Math.Round(item.CgstAmt, 2);
                    EInvoiceUpload.ValDtls.SgstVal += Math.Round(item.SgstAmt, 2);
                    EInvoiceUpload.ValDtls.IgstVal += Math.Round(item.IgstAmt, 2);
                    EInvoiceUpload.ValDtls.CesVal += Math.Round(item.CesAmt, 2);
                    EInvoiceUpload.ValDtls.Discount += 0;
                    EInvoiceUpload.ValDtls.OthChrg += 0;

                    EInvoiceUpload.ValDtls.TotInvVal += Math.Round(item.TotItemVal, 2);
                }

                // The sums are rounded again, because adding many two-decimal doubles can leave
                // tiny binary remainders.
                EInvoiceUpload.ValDtls.AssVal = Math.Round(EInvoiceUpload.ValDtls.AssVal, 2);
                EInvoiceUpload.ValDtls.CgstVal = Math.Round(EInvoiceUpload.ValDtls.CgstVal, 2);
                EInvoiceUpload.ValDtls.SgstVal = Math.Round(EInvoiceUpload.ValDtls.SgstVal, 2);
                EInvoiceUpload.ValDtls.IgstVal = Math.Round(EInvoiceUpload.ValDtls.IgstVal, 2);
                EInvoiceUpload.ValDtls.CesVal = Math.Round(EInvoiceUpload.ValDtls.CesVal, 2);

                // Invoice-level discount and other charges come only from the bill-level
                // accumulators, not from the item entries. The discount is sent as a positive
                // figure.
                EInvoiceUpload.ValDtls.Discount = Math.Round(Math.Abs(othChrgNeg), 2);
                EInvoiceUpload.ValDtls.OthChrg = Math.Round(othChrgPos, 2);

                // An invoice whose assessable values add up to 0, such as one whose rows are all
                // zero-taxable, fails.
                if (EInvoiceUpload.ValDtls.AssVal == 0)
                {
                    errorString = errorString + "Ass. Value cannot be zero" + System.Environment.NewLine;
                }
                // Total invoice value = sum of item values + round-off + bill-level charges.
                // othChrgNeg holds negatives, so it lowers the total. Example: items 1200 and 590,
                // round-off -0.40, othChrgNeg -50 and othChrgPos 25 give 1790 - 0.40 - 50 + 25 =
                // 1764.60.
                EInvoiceUpload.ValDtls.RndOffAmt = Math.Round(LANRERIAConvert.ToDouble(dd["RoundOff"]), 2);
                EInvoiceUpload.ValDtls.TotInvVal += EInvoiceUpload.ValDtls.RndOffAmt;
                EInvoiceUpload.ValDtls.TotInvVal += othChrgNeg + othChrgPos;
                EInvoiceUpload.ValDtls.TotInvVal = Math.Round(EInvoiceUpload.ValDtls.TotInvVal, 2);

                // An invoice whose final total is 0 fails.
                if (EInvoiceUpload.ValDtls.TotInvVal == 0)
                {
                    errorString = errorString + "Bill Amount cannot be zero" + System.Environment.NewLine;
                }

                // The foreign-currency total is the bill's currency amount, rounded to two
                // decimals.
                EInvoiceUpload.ValDtls.TotInvValFc = Math.Round(LANRERIAConvert.ToDouble(dd["CurAmount"]), 2);

                // Dispatch details are set to null for every bill before the bill is returned.
                EInvoiceUpload.DispDtls = null;

                // When every shipping field equals its buyer counterpart, the shipping block is
                // dropped, so it only appears when the goods go to a different party or address.
                // PIN is compared as a number and the other fields as strings. A null on one side
                // and an empty string on the other count as different.
                if (EInvoiceUpload.ShipDtls != null &&
                    EInvoiceUpload.BuyerDtls != null &&
                    EInvoiceUpload.ShipDtls.Addr1 == EInvoiceUpload.BuyerDtls.Addr1 &&
                    EInvoiceUpload.ShipDtls.Addr2 == EInvoiceUpload.BuyerDtls.Addr2 &&
                    EInvoiceUpload.ShipDtls.Gstin == EInvoiceUpload.BuyerDtls.Gstin &&
                    EInvoiceUpload.ShipDtls.LglNm == EInvoiceUpload.BuyerDtls.LglNm &&
                    EInvoiceUpload.ShipDtls.Loc == EInvoiceUpload.BuyerDtls.Loc &&
                    EInvoiceUpload.ShipDtls.Pin == EInvoiceUpload.BuyerDtls.Pin &&
                    EInvoiceUpload.ShipDtls.Stcd == EInvoiceUpload.BuyerDtls.Stcd &&
                    EInvoiceUpload.ShipDtls.TrdNm == EInvoiceUpload.BuyerDtls.TrdNm)
                {
                    EInvoiceUpload.ShipDtls = null;
                }

                // Any collected message keeps this bill out of the result and adds one lstError
                // entry headed by its document number. The remaining bills are still processed.
                if (!string.IsNullOrWhiteSpace(errorString))
                {
                    lstError.Add("Errors In Bill No: " + refNo + System.Environment.NewLine + errorString);
                    continue;
                }

                // Only bills that passed every check reach the returned list.
                lstEInvoice.Add(EInvoiceUpload);
            }

            return lstEInvoice;
        }
        #endregion Get E-Invoice(s)

        #region Get GSTR Upload Object by FP

        /// <summary>
        /// Maps a GSTR section's report type to the id of its data report, writes the GSTIN into
        /// the caller's filter and runs the report, returning its dataset. The filter object is
        /// changed in place. GetGSTNUploadInfo passes the same filter to every section, so each
        /// section runs with these filter settings.
        /// </summary>
        private static DataSet GetDataset(APIExtendedData apiData, FCAMenuMaster ReportType, string gstin, FCAWebReportFilter ReportFilter)
        {
            string guidDataReportID = string.Empty;
            // Each supported report type selects a fixed data report id. The trailing comments
            // name the section that each id feeds.
            switch (ReportType)
            {
                case FCAMenuMaster.b2b_invoice_report:
                    guidDataReportID = "B5B62EF2-87B4-4F76-BB36-F36A28BDF598";                 //B2B Invoices
                    break;
                case FCAMenuMaster.credit_debit_note_report:
                    guidDataReportID = "47F43E07-5A6C-470F-BEC9-3FEFDA2221E8";                 //Credit/Debit Notes
                    break;
                case FCAMenuMaster.credit_debit_note_report_unregistered:
                    guidDataReportID = "C7BAB790-FCEE-487F-8EAB-4E683C1F5A15";                 //Credit/Debit Notes (Unregistered)
                    break;
                case FCAMenuMaster.hsn_invoice_max_row_length:
                    guidDataReportID = "2331FCB1-25D7-415B-B43E-83CF68811000";                 //HSN
                    break;
                case FCAMenuMaster.b2cl_export_invoice_report:
                    guidDataReportID = "53AEB5D3-EB9A-42B1-95AC-EA2F2E0A9F2A";                 //B2CL Invoices
                    break;
                case FCAMenuMaster.b2cs_export_invoice_report:
                    guidDataReportID = "1DA01BD6-26FE-477E-960C-F82BFB42D282";                 //B2CS Invoices
                    break;
                case FCAMenuMaster.export_invoice_report:
                    guidDataReportID = "56B4F934-2554-40F2-B580-FBBD068E1679";                 //Export Invoices
                    break;
            }

            // Quotes are stripped from the GSTIN before it goes into the filter, matching what
            // GetGSTNUploadInfo does for Upload.gstin. The Misc1 ids are cleared.
            ReportFilter.Misc2IDs.id = gstin.Replace("'", "");
            ReportFilter.Misc1IDs.id = "";

            int totalRowsReturn = 0;
            string filterDateInRows;
            string filterDateInReportHeader;
            string filterDateInDocumentHeader;
            string filterDescription;
            string criteriainfo = "";

            ReportFilter.SetDefault();

            // The row count and the four filter-text outputs are required by the report call but
            // discarded here. criteriainfo is passed as an empty string.
            DataSet dsReport = FWReportFunction.GenerateDataSetForDataReport(apiData, ReportType, LANRERIAConvert.ToGuid(guidDataReportID), ReportFilter, ref totalRowsReturn, out filterDateInRows, out filterDateInReportHeader, out filterDateInDocumentHeader, out filterDescription, criteriainfo);

            return dsReport;
        }

        /// <summary>
        /// Builds a GSTR upload object for one GSTIN and filing period by running one report per
        /// section and grouping the rows. Sections run in a fixed order: b2b, b2cl, b2cs, exp,
        /// cdnr, cdnur, HSN, then Table 7. Each section that returns a valid dataset fills its
        /// list. Problems with single rows or invoices are appended to error_message, and the
        /// offending entry is left out. Returns null when none of the first seven reports returned
        /// data; data in the Table 7 report alone does not count.
        /// </summary>
        internal static GSTNUpload GetGSTNUploadInfo(APIExtendedData apiData, string gstin, string fp, double gt, double cur_gt, FCAWebReportFilter ReportFilter, out string error_message)
        {
            // fp is read as MMYYYY: its first two characters give the month and its last four the
            // year. A month outside 1 to 12 makes the DateTime constructor below throw.
            int month = LANRERIAConvert.ToInt32(LANRERIAConvert.LeftString(fp, 2));
            int year = LANRERIAConvert.ToInt32(LANRERIAConvert.RightString(fp, 4));

            DateTime FromDate = new DateTime(year, month, 1);
            // ToDate is the last day of the month. DaysInMonth gives February 28 or 29 days
            // depending on the year.
            DateTime ToDate= new DateTime(year, month, DateTime.DaysInMonth(year, month));

            DataSet dsReport;

            GSTNUpload Upload = new GSTNUpload();
            // The GSTIN is stored with single quotes removed, so a quoted value from the caller is
            // accepted. gt and cur_gt are passed through unchanged.
            Upload.gstin = gstin.Replace("'", "");
            Upload.fp = fp;
            Upload.gt = gt;
            Upload.cur_gt = cur_gt;
            // Version and hash are fixed texts set on every upload.
            Upload.version = "GST3.0.3";
            Upload.hash = "hash";
            error_message = string.Empty;
            // dataFound turns true as soon as any of the first seven sections returns a valid
            // dataset, even if every row in it is then rejected.
            bool dataFound = false;

            #region b2b Section

            Upload.b2b = new List<b2b>();
            // b2b rows are grouped at two levels. The first level is the customer GSTIN. The
            // second is a pipe-joined key of invoice number, date, value, place-of-supply code,
            // reverse-charge flag and invoice type. Rows that share a key become items of one
            // invoice.
            Dictionary<string, Dictionary<string, List<b2b_inv_itms>>> dictb2b = new Dictionary<string, Dictionary<string, List<b2b_inv_itms>>>();

            dsReport = GetDataset(apiData, FCAMenuMaster.b2b_invoice_report, gstin, ReportFilter);

            if (!LANRERIAValidateData.IsNotValidDataSet(dsReport))
            {
                dataFound = true;
                foreach (DataRow dr in dsReport.Tables[0].Rows)
                {
                    // Only the part of PlaceOfSupply before the first hyphen is kept, so
                    // "24-StateName" gives "24". Text with no hyphen is kept whole.
                    string pos = LANRERIAConvert.ToString(dr["PlaceOfSupply"]);
                    string stateCode = pos.Split('-')[0];

                    string ctin = LANRERIAConvert.ToString(dr["GSTIN"]);

                    // A row whose customer GSTIN is not 15 characters is reported and skipped
                    // before any grouping.
                    if (ctin.Length != 15)
                    {
                        error_message = error_message + "b2b: GST_No: " + ctin + System.Environment.NewLine;
                        continue;
                    }

                    if (!dictb2b.ContainsKey(ctin))
                    {
                        dictb2b.Add(ctin, new Dictionary<string, List<b2b_inv_itms>>());
                    }

                    // The key carries every field needed to rebuild the invoice after grouping.
                    // The value is written in the double's default text form and parsed back to a
                    // double when the invoice is built.
                    string invDtl = LANRERIAConvert.ToString(dr["InvNo"]) + "|" + LANRERIAConvert.ToDateTimeStringGSTN(dr["InvDate"]) + "|" + LANRERIAConvert.ToDouble(dr["InvoiceValue"]) + "|" + stateCode + "|" + LANRERIAConvert.ToString(dr["ReverseCharge"]) + "|" + LANRERIAConvert.ToString(dr["InvoiceType"]);

                    if (!dictb2b[ctin].ContainsKey(invDtl))
                    {
                        dictb2b[ctin].Add(invDtl, new List<b2b_inv_itms>());
                    }

                    b2b_inv_itms itm = new b2b_inv_itms();

                    // Each item's number comes from Upload.GetGSTR1Num applied to the rate rounded
                    // to two decimals.
                    itm.num = Upload.GetGSTR1Num(Math.Round(LANRERIAConvert.ToDouble(dr["TaxPer"]), 2));
                    itm.itm_det.txval = Math.Round(LANRERIAConvert.ToDouble(dr["Taxable"]), 2);
                    itm.itm_det.rt = Math.Round(LANRERIAConvert.ToDouble(dr["TaxPer"]), 2);

                    // A row with a non-zero CGST amount carries CGST and SGST. Any other row gets
                    // IGST computed from taxable value and rate: 1000 at 18 gives 180.00. Cess is
                    // copied unrounded.
                    if (LANRERIAConvert.ToDouble(dr["CGSTAmount"]) != 0)
                    {
                        itm.itm_det.camt = Math.Round(LANRERIAConvert.ToDouble(dr["CGSTAmount"]), 2);
                        itm.itm_det.samt = Math.Round(LANRERIAConvert.ToDouble(dr["SGSTAmount"]), 2);
                    }
                    else
                    {
                        itm.itm_det.iamt = Math.Round(LANRERIAConvert.ToDouble(dr["Taxable"]) * LANRERIAConvert.ToDouble(dr["TaxPer"]) / 100, 2);
                    }
                    itm.itm_det.csamt = LANRERIAConvert.ToDouble(dr["Cess"]);
                    dictb2b[ctin][invDtl].Add(itm);
                }

                // Invoices are rebuilt by splitting each key on the pipe, taking inum, idt, val,
                // pos, rchrg and inv_typ in that order.
                foreach (string ctin in dictb2b.Keys)
                {
                    b2b b = new b2b();
                    b.ctin = ctin;

                    foreach (string invDtl in dictb2b[ctin].Keys)
                    {
                        b2b_inv inv = new b2b_inv();
                        string[] data = invDtl.Split('|');
                        // An invoice number over 16 characters drops that invoice and all its
                        // items, with a message. The customer entry is still added, possibly with
                        // no invoices at all.
                        if (data[0].Length > 16)
                        {
                            error_message = error_message + "b2b: Invoice No: " + LANRERIAConvert.ToString(data[0]) + System.Environment.NewLine;
                            continue;
                        }
                        inv.inum = data[0];
                        inv.idt = data[1];
                        inv.val = LANRERIAConvert.ToDouble(data[2]);
                        inv.pos = data[3];
                        inv.rchrg = data[4];
                        inv.inv_typ = data[5];

                        inv.itms = dictb2b[ctin][invDtl];
                        b.inv.Add(inv);
                    }
                    Upload.b2b.Add(b);
                }
            }
            #endregion b2b Section

            
            #region b2cl Section

            Upload.b2cl = new List<b2cl>();
            // b2cl rows are grouped by place-of-supply code, then by a key of e-commerce GSTIN,
            // invoice number, date and value.
            Dictionary<string, Dictionary<string, List<b2cl_inv_itms>>> dictb2cl = new Dictionary<string, Dictionary<string, List<b2cl_inv_itms>>>();

            dsReport = GetDataset(apiData, FCAMenuMaster.b2cl_export_invoice_report, gstin, ReportFilter);

            if (!LANRERIAValidateData.IsNotValidDataSet(dsReport))
            {
                dataFound = true;
                foreach (DataRow dr in dsReport.Tables[0].Rows)
                {
                    string pos = LANRERIAConvert.ToString(dr["PlaceOfSupply"]);
                    string stateCode = pos.Split('-')[0];

                    if (!dictb2cl.ContainsKey(stateCode))
                    {
                        dictb2cl.Add(stateCode, new Dictionary<string, List<b2cl_inv_itms>>());
                    }

                    string invDtl = LANRERIAConvert.ToString(dr["ECommerceGST"]) + "|" + LANRERIAConvert.ToString(dr["InvNo"]) + "|" + LANRERIAConvert.ToDateTimeStringGSTN(dr["InvDate"]) + "|" + LANRERIAConvert.ToDouble(dr["InvoiceValue"]);

                    if (!dictb2cl[stateCode].ContainsKey(invDtl))
                    {
                        dictb2cl[stateCode].Add(invDtl, new List<b2cl_inv_itms>());
                    }

                    b2cl_inv_itms itm = new b2cl_inv_itms();

                    itm.num = Upload.GetGSTR1Num(Math.Round(LANRERIAConvert.ToDouble(dr["TaxPer"]), 2));
                    itm.itm_det.txval = Math.Round(LANRERIAConvert.ToDouble(dr["Taxable"]), 2);
                    itm.itm_det.rt = Math.Round(LANRERIAConvert.ToDouble(dr["TaxPer"]), 2);
                    // IGST here is taxable × rate / 100, with no rounding applied.
                    itm.itm_det.iamt = LANRERIAConvert.ToDouble(dr["Taxable"]) * LANRERIAConvert.ToDouble(dr["TaxPer"]) / 100;
                    itm.itm_det.csamt = LANRERIAConvert.ToDouble(dr["Cess"]);

                    dictb2cl[stateCode][invDtl].Add(itm);
                }

                foreach (string stateCode in dictb2cl.Keys)
                {
                    b2cl b = new b2cl();
                    b.pos = stateCode;

                    foreach (string invDtl in dictb2cl[stateCode].Keys)
                    {
                        b2cl_inv inv = new b2cl_inv();
                        string[] data = invDtl.Split('|');
                        inv.etin = data[0];
                        // An invoice is rejected when an e-commerce GSTIN is present but not 15
                        // characters, or when the invoice number exceeds 16 characters. Both
                        // message lines are written, whichever check failed.
                        if ((!string.IsNullOrWhiteSpace(data[0]) && data[0].Length != 15) || data[1].Length > 16)
                        {
                            error_message = error_message + "b2cl: GST_No: " + data[0] + System.Environment.NewLine;
                            error_message = error_message + "b2cl: Invoice No: " + data[1] + System.Environment.NewLine;
                            continue;
                        }
                        inv.inum = data[1];
                        inv.idt = data[2];
                        inv.val = LANRERIAConvert.ToDouble(data[3]);
                        inv.itms = dictb2cl[stateCode][invDtl];
                        b.inv.Add(inv);
                    }
                    Upload.b2cl.Add(b);
                }
            }

            #endregion b2cl Section

            #region b2cs Section

            // b2cs rows are not grouped; each accepted row becomes one entry.
            Upload.b2cs = new List<b2cs>();

            dsReport = GetDataset(apiData, FCAMenuMaster.b2cs_export_invoice_report, gstin, ReportFilter);

            if (!LANRERIAValidateData.IsNotValidDataSet(dsReport))
            {
                dataFound = true;
                foreach (DataRow dr in dsReport.Tables[0].Rows)
                {
                    // A present e-commerce GSTIN that is not 15 characters drops the row with a
                    // message. A blank one is allowed.
                    if (!string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(dr["ECommerceGST"])) && LANRERIAConvert.ToString(dr["ECommerceGST"]).Length != 15)
                    {
                        error_message = error_message + "b2cs: GST_No: " + LANRERIAConvert.ToString(dr["ECommerceGST"]) + System.Environment.NewLine;
                        continue;
                    }

                    b2cs b = new b2cs();

                    b.sply_ty = LANRERIAConvert.ToString(dr["supply_type"]);
                    b.rt = LANRERIAConvert.ToDouble(dr["TaxPer"]);
                    b.typ = LANRERIAConvert.ToString(dr["Type"]);
                    b.etin = LANRERIAConvert.ToString(dr["ECommerceGST"]);

                    string pos = LANRERIAConvert.ToString(dr["PlaceOfSupply"]);
                    string stateCode = pos.Split('-')[0];
                    b.pos = stateCode;

                    b.txval = LANRERIAConvert.ToDouble(dr["Taxable"]);
                    // This uses the same CGST/SGST-or-IGST choice as b2b, but here the taxable
                    // value and IGST are copied without rounding.
                    if (LANRERIAConvert.ToDouble(dr["CGSTAmount"]) != 0)
                    {
                        b.camt = Math.Round(LANRERIAConvert.ToDouble(dr["CGSTAmount"]), 2);
                        b.samt = Math.Round(LANRERIAConvert.ToDouble(dr["SGSTAmount"]), 2);
                    }
                    else
                    {
                        b.iamt = LANRERIAConvert.ToDouble(dr["Taxable"]) * LANRERIAConvert.ToDouble(dr["TaxPer"]) / 100;
                    }
                    b.csamt = LANRERIAConvert.ToDouble(dr["Cess"]);
                    Upload.b2cs.Add(b);
                }
            }

            #endregion b2cs Section

            #region exp Section

            Upload.exp = new List<exp>();
            // Export rows are grouped by export type. Within each type they are grouped by a key
            // of invoice number, date, value, shipping bill number, shipping bill date and port
            // code.
            Dictionary<string, Dictionary<string, List<exp_inv_itms>>> dictexp = new Dictionary<string, Dictionary<string, List<exp_inv_itms>>>();

            dsReport = GetDataset(apiData, FCAMenuMaster.export_invoice_report, gstin, ReportFilter);

            if (!LANRERIAValidateData.IsNotValidDataSet(dsReport))
            {
                dataFound = true;
                foreach (DataRow dr in dsReport.Tables[0].Rows)
                {
                    string exp_type = LANRERIAConvert.ToString(dr["export_type"]);

                    if (!dictexp.ContainsKey(exp_type))
                    {
                        dictexp.Add(exp_type, new Dictionary<string, List<exp_inv_itms>>());
                    }

                    string invDtl = LANRERIAConvert.ToString(dr["InvNo"]) + "|" + LANRERIAConvert.ToDateTimeStringGSTN(dr["InvDate"]) + "|" + LANRERIAConvert.ToDouble(dr["InvoiceValue"]) + "|" + LANRERIAConvert.ToString(dr["ShipDocNo"]) + "|" + LANRERIAConvert.ToDateTimeStringGSTN(dr["ShipDocDate"]) + "|" + LANRERIAConvert.ToString(dr["PortCode"]);

                    if (!dictexp[exp_type].ContainsKey(invDtl))
                    {
                        dictexp[exp_type].Add(invDtl, new List<exp_inv_itms>());
                    }

                    exp_inv_itms itm = new exp_inv_itms();

                    itm.txval = Math.Round(LANRERIAConvert.ToDouble(dr["Taxable"]), 2);
                    itm.rt = Math.Round(LANRERIAConvert.ToDouble(dr["TaxPer"]), 2);
                    // Export item amounts are all rounded to two decimals and always carry IGST,
                    // never CGST or SGST.
                    itm.iamt = Math.Round(LANRERIAConvert.ToDouble(dr["Taxable"]) * LANRERIAConvert.ToDouble(dr["TaxPer"]) / 100, 2);
                    itm.csamt = Math.Round(LANRERIAConvert.ToDouble(dr["Cess"]), 2);
                    dictexp[exp_type][invDtl].Add(itm);
                }

                foreach (string exp_type in dictexp.Keys)
                {
                    exp e = new exp();

                    e.exp_typ = exp_type;

                    foreach (string invDtl in dictexp[exp_type].Keys)
                    {
                        exp_inv inv = new exp_inv();
                        string[] data = invDtl.Split('|');
                        if(data[0].Length > 16)
                        {
                            error_message = error_message + "exp: Invoice No: " + LANRERIAConvert.ToString(data[0]) + System.Environment.NewLine;
                            continue;
                        }

                        inv.inum = data[0];
                        inv.idt = data[1];
                        inv.val = LANRERIAConvert.ToDouble(data[2]);

                        // Shipping bill number, date and port code are set only when the number
                        // converts to a non-zero integer. Otherwise all three stay unset on the
                        // invoice.
                        if(LANRERIAConvert.ToInt32(data[3]) != 0)
                        {
                            inv.sbnum = LANRERIAConvert.ToInt32(data[3]);
                            inv.sbdt = data[4];
                            inv.sbpcode = data[5];
                        }

                        inv.itms = dictexp[exp_type][invDtl];
                        e.inv.Add(inv);
                    }

                    Upload.exp.Add(e);
                }
            }

            #endregion exp Section

            #region cdnr Section

            Upload.cdnr = new List<cdnr>();
            // Registered credit and debit notes are grouped by the party GSTIN; one that is not 15
            // characters is reported and skipped. Each party's notes are then grouped by a key of
            // note number, date, against-invoice number and date, document type, reason, value and
            // pre-GST flag.
            Dictionary<string, Dictionary<string, List<cdnr_nt_itms>>> dictcdnr = new Dictionary<string, Dictionary<string, List<cdnr_nt_itms>>>();

            dsReport = GetDataset(apiData, FCAMenuMaster.credit_debit_note_report, gstin, ReportFilter);

            if (!LANRERIAValidateData.IsNotValidDataSet(dsReport))
            {
                dataFound = true;
                foreach (DataRow dr in dsReport.Tables[0].Rows)
                {
                    string gstNo = LANRERIAConvert.ToString(dr["GSTNo"]);
                    if (gstNo.Length != 15)
                    {
                        error_message = error_message + "cdnr: ctin: " + gstNo + System.Environment.NewLine;
                        continue;
                    }

                    if (!dictcdnr.ContainsKey(gstNo))
                    {
                        dictcdnr.Add(gstNo, new Dictionary<string, List<cdnr_nt_itms>>());
                    }

                    string invDtl = LANRERIAConvert.ToString(dr["InvNo"]) + "|" + LANRERIAConvert.ToDateTimeStringGSTN(dr["InvDate"]) + "|" + LANRERIAConvert.ToString(dr["AgainstInvNo"]) + "|" + LANRERIAConvert.ToDateTimeStringGSTN(dr["AgainstInvDate"]) + "|" + LANRERIAConvert.ToString(dr["DocumentType"]) + "|" + LANRERIAConvert.ToString(dr["Reason"]) + "|" + LANRERIAConvert.ToDouble(dr["NoteVoucherValue"]) + "|" + LANRERIAConvert.ToString(dr["PreGST"]);

                    if (!dictcdnr[gstNo].ContainsKey(invDtl))
                    {
                        dictcdnr[gstNo].Add(invDtl, new List<cdnr_nt_itms>());
                    }

                    cdnr_nt_itms itm = new cdnr_nt_itms();

                    itm.num = Upload.GetGSTR1Num(Math.Round(LANRERIAConvert.ToDouble(dr["TaxPer"]), 2));
                    itm.itm_det.txval = Math.Round(LANRERIAConvert.ToDouble(dr["Taxable"]), 2);
                    itm.itm_det.rt = Math.Round(LANRERIAConvert.ToDouble(dr["TaxPer"]), 2); 
                    if (LANRERIAConvert.ToDouble(dr["CGSTAmount"]) != 0)
                    {
                        itm.itm_det.camt = Math.Round(LANRERIAConvert.ToDouble(dr["CGSTAmount"]), 2);
                        itm.itm_det.samt = Math.Round(LANRERIAConvert.ToDouble(dr["SGSTAmount"]), 2); 
                    }
                    else
                    {
                        itm.itm_det.iamt = LANRERIAConvert.ToDouble(dr["Taxable"]) * LANRERIAConvert.ToDouble(dr["TaxPer"]) / 100;
                    }
                    dictcdnr[gstNo][invDtl].Add(itm);
                }

                foreach (string ctin in dictcdnr.Keys)
                {
                    cdnr c = new cdnr();

                    c.ctin = ctin;

                    foreach (string invDtl in dictcdnr[ctin].Keys)
                    {
                        cdnr_nt inv = new cdnr_nt();
                        string[] data = invDtl.Split('|');
                        if (data[0].Length > 16)
                        {
                            error_message = error_message + "cdnr: Invoice No: " + LANRERIAConvert.ToString(data[0]) + System.Environment.NewLine;
                            continue;
                        }

                        // Only note number, date, note type (key part 4) and value (key part 6)
                        // are copied out. The other key parts only keep otherwise identical notes
                        // apart.
                        inv.nt_num = data[0];
                        inv.nt_dt = data[1];
                        inv.ntty = data[4];
                        inv.val = LANRERIAConvert.ToDouble(data[6]);

                        inv.itms = dictcdnr[ctin][invDtl];
                        c.nt.Add(inv);
                    }

                    Upload.cdnr.Add(c);
                }
            }
            #endregion cdnr Section

            #region cdnur Section

            Upload.cdnur = new List<cdnur>();

            // Unregistered notes have no party level. They are grouped only by a key like the cdnr
            // one plus ur_type, and every key part is copied onto the note.
            Dictionary<string, List<cdnur_itms>> dictcdnur = new Dictionary<string, List<cdnur_itms>>();

            dsReport = GetDataset(apiData, FCAMenuMaster.credit_debit_note_report_unregistered, gstin, ReportFilter);

            if (!LANRERIAValidateData.IsNotValidDataSet(dsReport))
            {
                dataFound = true;
                foreach (DataRow dr in dsReport.Tables[0].Rows)
                {
                    string invDtl =
                        LANRERIAConvert.ToString(dr["InvNo"]) + "|" +
                        LANRERIAConvert.ToDateTimeStringGSTN(dr["InvDate"]) + "|" +
                        LANRERIAConvert.ToString(dr["AgainstInvNo"]) + "|" +
                        LANRERIAConvert.ToDateTimeStringGSTN(dr["AgainstInvDate"]) + "|" +
                        LANRERIAConvert.ToString(dr["DocumentType"]) + "|" +
                        LANRERIAConvert.ToString(dr["Reason"]) + "|" +
                        LANRERIAConvert.ToDouble(dr["NoteVoucherValue"]) + "|" +
                        LANRERIAConvert.ToString(dr["PreGST"]) +  "|" +
                        LANRERIAConvert.ToString(dr["ur_type"]);


                    if (!dictcdnur.ContainsKey(invDtl))
                    {
                        dictcdnur.Add(invDtl, new List<cdnur_itms>());
                    }

                    cdnur_itms itm = new cdnur_itms();

                    itm.num = Upload.GetGSTR1Num(Math.Round(LANRERIAConvert.ToDouble(dr["TaxPer"]), 2));
                    itm.itm_det.txval = Math.Round(LANRERIAConvert.ToDouble(dr["Taxable"]), 2);
                    itm.itm_det.rt = Math.Round(LANRERIAConvert.ToDouble(dr["TaxPer"]), 2); 
                    if (LANRERIAConvert.ToDouble(dr["CGSTAmount"]) != 0)
                    {
                        itm.itm_det.camt = Math.Round(LANRERIAConvert.ToDouble(dr["CGSTAmount"]), 2);
                        itm.itm_det.samt = Math.Round(LANRERIAConvert.ToDouble(dr["SGSTAmount"]), 2);
                    }
                    else
                    {
                        itm.itm_det.iamt = LANRERIAConvert.ToDouble(dr["Taxable"]) * LANRERIAConvert.ToDouble(dr["TaxPer"]) / 100;
                    }
                    itm.itm_det.csamt = LANRERIAConvert.ToDouble(dr["Cess"]);

                    dictcdnur[invDtl].Add(itm);
                }

                foreach (string invDtl in dictcdnur.Keys)
                {
                    string[] data = invDtl.Split('|');
                    cdnur c = new cdnur();

                    // A note number over 16 characters drops that note and its items, with a
                    // message.
                    if (data[0].Length > 16)
                    {
                        error_message = error_message + "cdnur: Note No: " + data[0] + System.Environment.NewLine;
                        continue;
                    }

                    c.nt_num = data[0];
                    c.nt_dt = data[1];
                    c.inum = data[2];
                    c.idt = data[3];
                    c.ntty = data[4];
                    c.rsn = data[5];
                    c.val = LANRERIAConvert.ToDouble(data[6]);
                    c.p_gst = data[7];
                    c.typ = data[8];

                    c.itms = dictcdnur[invDtl];
                    Upload.cdnur.Add(c);
                }

            }
            #endregion cdnur Section

            #region HSN Section

            // The HSN summary has one entry per report row, numbered from 1 by the list's count at
            // the moment of adding.
            Upload.hsn = new hsn();

            dsReport = GetDataset(apiData, FCAMenuMaster.hsn_invoice_max_row_length, gstin, ReportFilter);

            if (!LANRERIAValidateData.IsNotValidDataSet(dsReport))
            {
                dataFound = true;
                foreach (DataRow dr in dsReport.Tables[0].Rows)
                {
                    hsn_data d = new hsn_data();
                    d.num = Upload.hsn.data.Count + 1;
                    d.hsn_sc = LANRERIAConvert.ToString(dr["HSNCode"]);
                    d.desc = LANRERIAConvert.ToString(dr["Description"]);
                    // Rows of SAC type are sent with unit NA and quantity 0. Other rows carry
                    // their unit and quantity, the quantity rounded to two decimals. The value and
                    // tax totals are copied unrounded.
                    if(LANRERIAConvert.ToInt32(dr["HSNType"]) == (int)FCAGSTMasterType.SAC)
                    {
                        d.uqc = "NA";
                        d.qty = 0;
                    }
                    else
                    {
                        d.uqc = LANRERIAConvert.ToString(dr["Unit"]);
                        d.qty = Math.Round(LANRERIAConvert.ToDouble(dr["Qty"]), 2);
                    }
                    d.txval = LANRERIAConvert.ToDouble(dr["TaxableValue"]);
                    d.iamt = LANRERIAConvert.ToDouble(dr["TotalIGST"]);
                    d.samt = LANRERIAConvert.ToDouble(dr["TotalSGST"]);
                    d.camt = LANRERIAConvert.ToDouble(dr["TotalCGST"]);
                    d.csamt = LANRERIAConvert.ToDouble(dr["Cess"]);
                    Upload.hsn.data.Add(d);
                }
            }
            #endregion HSN Section

            #region Table - 7 Section 

            // The b2cs_stock_transfer_advance_report rows are read last. Upload.at is created only
            // when this report returns data, and this section leaves dataFound untouched.
            dsReport = GetDataset(apiData, FCAMenuMaster.b2cs_stock_transfer_advance_report, gstin, ReportFilter);

            if (!LANRERIAValidateData.IsNotValidDataSet(dsReport))
            {
                Upload.at = new List<at>();

                Dictionary<string, List<at_itms>> dictAtItems = new Dictionary<string, List<at_itms>>();

                foreach (DataRow dr in dsReport.Tables[0].Rows)
                {
                    // Items are grouped by place of supply and supply type joined with a pipe. The
                    // key is split back into those two parts when the entries are built.
                    string key = LANRERIAConvert.ToString(dr["place_of_supply"]) + "|" + LANRERIAConvert.ToString(dr["supply_type"]);

                    if (!dictAtItems.ContainsKey(key))
                    {
                        dictAtItems.Add(key, new List<at_itms>());
                    }

                    at_itms itm = new at_itms();
                    itm.rt = LANRERIAConvert.ToDouble(dr["tax_rate"]);
                    itm.ad_amt = Math.Round(LANRERIAConvert.ToDouble(dr["taxable"]), 2);
                    itm.csamt = LANRERIAConvert.ToDouble(dr["cess"]);

                    // As in the other sections, a non-zero CGST amount selects CGST and SGST, and
                    // otherwise IGST. Here the tax amounts are copied as they come from the
                    // report; only the advance amount is rounded.
                    if (LANRERIAConvert.ToDouble(dr["cgst"]) != 0)
                    {
                        itm.camt = LANRERIAConvert.ToDouble(dr["cgst"]);
                        itm.samt = LANRERIAConvert.ToDouble(dr["sgst"]);
                    }
                    else
                    {
                        itm.iamt = LANRERIAConvert.ToDouble(dr["igst"]);
                    }

                    dictAtItems[key].Add(itm);
                }

                foreach (string key in dictAtItems.Keys)
                {
                    string[] data = key.Split('|');
                    at t = new at();

                    t.pos = data[0];
                    t.sply_ty = data[1];
                    t.itms = dictAtItems[key];
                    Upload.at.Add(t);
                }
            }
            #endregion Table - 7 Section


            // With no section data, the caller gets null instead of an empty upload object.
            if (!dataFound)
                return null;

            return Upload;
        }

        #endregion Get GSTR Upload Object by FP
    }
}
