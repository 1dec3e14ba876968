/*
 * Builds the GSTR-4 return payload for one GSTIN and period, and drives its upload and its
 * submit-and-file through the integration layer. It also supplies an e-invoice access token from a
 * store. GetGSTR4Json groups source rows into nested dictionaries keyed by counterparty and by a
 * pipe-joined invoice or note key, then turns each group into the b2b, b2bur, imp_s, cdnr, cdnur
 * and txos sections of one object. It serializes that object into JsonDataTable and puts a derived
 * file name in IDValue. UploadGSTR4 needs a token before it builds and sends that JSON, and it
 * logs the filing only after the upload succeeds. EInvoice.GetToken reuses a stored token and
 * calls the integration layer only when none is stored.
 */
using System;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceModel.Description;
using System.IO.Compression;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Dynamic;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using SendGrid;
using SendGrid.Helpers.Mail;
using SendGrid.Helpers.Reliability;

using LANRERIAIntUtility;
using Integration;
using static Integration.GSPIntegrationService.TaxPro;

namespace SyreZa
{
    internal static partial class FCAGSPIntegrationService
    {
        internal partial class TaxPro
        {
            /// <summary>
            /// Entry points for the GSTR-4 return. Each takes the caller's apiData, the GSTIN and
            /// the period as date strings, and reports through a LANRERIAServiceRetObject.
            /// </summary>
            [DataContract]
            internal class GSTR4
            {
                /// <summary>
                /// Fills the gstr object one section at a time and returns it serialized in
                /// JsonDataTable, with a file name in IDValue. A section is filled only when s1
                /// holds rows at that point. A section with no rows keeps whatever value a new
                /// GSTR4Json gives it.
                /// </summary>
                internal static LANRERIAServiceRetObject GetGSTR4Json(APIExtendedData apiData, string gstin, string from_date, string to_date)
                {
                    LANRERIAServiceRetObject srObj = new LANRERIAServiceRetObject(LANRERIAServiceError.RCException, "Error");
                    LANRERIAServiceRetObject retValue = new LANRERIAServiceRetObject(LANRERIAServiceError.RCException, "Error");

                    DataTable tbl = new DataTable();

                    // The period date is parsed from to_date, not from_date, and only its month
                    // and year are used, for fp.
                    DateTime FromDate = LANRERIAConvert.ToDateTimeFromString(to_date);
                    // Single quotes are stripped from gstin before it goes into gstr.gstin and
                    // later into the file name.
                    gstin = gstin.Replace("'", "");

                    LANRERIAWebReportFilter gstr4;
                    gstr4 = new LANRERIAWebReportFilter();

                    DataTable s1 = null;
                    DataSet ds = null;

                    Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json gstr = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json();
                    gstr.gstin = gstin;
                    // fp is the two-digit month followed by the four-digit year. Month 7 gives
                    // "07" followed by the year.
                    gstr.fp = FromDate.Month.ToString("D2") + FromDate.Year.ToString();

                    // s1 is taken from the first table only when this data set check passes.
                    // Otherwise it keeps its earlier value, which is null at this point.
                    if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        s1 = ds.Tables[0];
                    }

                    // b2b section. Rows are grouped first by counterparty and then by invoice, and
                    // each row becomes one item line.
                    if (s1 != null && s1.Rows.Count > 0)
                    {
                        // The outer key is the counterparty GSTIN from the "gst" column. The inner
                        // key is the composite invoice string built below, and the value is that
                        // invoice's item lines in row order.
                        var s1B2BRow = new Dictionary<string, Dictionary<string, List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm>>>();
                        foreach (DataRow s1Row in s1.Rows)
                        {
                            var B2BRow = LANRERIAConvert.ToString(s1Row["gst"]);
                            if (!s1B2BRow.ContainsKey(B2BRow))
                            {
                                s1B2BRow.Add(B2BRow, new Dictionary<string, List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm>>());
                            }
                            // Rows that agree on reference number, formatted date, bill value,
                            // place of supply (first 2 chars), reverse charge (first char) and
                            // invoice type (first char) merge into one invoice. The trailing "A"
                            // becomes the invoice flag. A place of supply of "27" followed by a
                            // name keys as "27".
                            var B2BInvRow = LANRERIAConvert.ToString(s1Row["ref_no"]) + "|" +
                                LANRERIAConvert.ToDateTimeStringGSTN(s1Row["VDate"]) + "|" +
                                LANRERIAConvert.ToDouble(s1Row["bill_value"]) + "|" +
                                LANRERIAConvert.LeftString(LANRERIAConvert.ToString(s1Row["place_of_supply"]), 2) + "|" +
                                LANRERIAConvert.LeftString(LANRERIAConvert.ToString(s1Row["reverse_charge"]), 1) + "|" +
                                LANRERIAConvert.LeftString(LANRERIAConvert.ToString(s1Row["invoice_type"]), 1) + "|A";
                            if (!s1B2BRow[B2BRow].ContainsKey(B2BInvRow))
                            {
                                s1B2BRow[B2BRow].Add(B2BInvRow, new List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm>());
                            }
                            Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm gstr4_itmv = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm();
                            // Each rate and amount is rounded to two decimals. The same pattern
                            // repeats in every section below.
                            gstr4_itmv.itm_det.rt = Math.Round(LANRERIAConvert.ToDouble(s1Row["tax_rate"]), 2);
                            gstr4_itmv.itm_det.txval = Math.Round(LANRERIAConvert.ToDouble(s1Row["taxable"]), 2);
                            gstr4_itmv.itm_det.iamt = Math.Round(LANRERIAConvert.ToDouble(s1Row["igst"]), 2);
                            gstr4_itmv.itm_det.camt = Math.Round(LANRERIAConvert.ToDouble(s1Row["cgst"]), 2);
                            gstr4_itmv.itm_det.samt = Math.Round(LANRERIAConvert.ToDouble(s1Row["sgst"]), 2);
                            gstr4_itmv.itm_det.csamt = Math.Round(LANRERIAConvert.ToDouble(s1Row["cess"]), 2);
                            gstr4_itmv.num = s1B2BRow[B2BRow][B2BInvRow].Count + 1;
                            s1B2BRow[B2BRow][B2BInvRow].Add(gstr4_itmv);
                        }
                        // Second pass: each counterparty becomes one b2b entry and each of its
                        // invoice keys becomes one invoice.
                        gstr.b2b = new List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_b2b>();
                        foreach (var item in s1B2BRow.Keys)
                        {
                            var b2b = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_b2b();
                            b2b.ctin = item;
                            foreach(var row in s1B2BRow[item].Keys)
                            {
                                var inv = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_b2b.GSTR4_b2b_inv();
                                // The split recovers the fields in the order the key was built: 0
                                // number, 1 date, 2 value, 3 place of supply, 4 reverse charge, 5
                                // invoice type, 6 flag. A changed key layout must change these
                                // indexes too.
                                var data = row.Split('|');
                                inv.inum = data[0];
                                inv.idt = data[1];
                                // The bill value was written into the key as double text and is
                                // parsed back here and rounded. 1180.456 becomes 1180.46.
                                inv.val = Math.Round(LANRERIAConvert.ToDouble(data[2]), 2);
                                inv.pos = data[3];
                                inv.rchrg = data[4];
                                inv.inv_typ = data[5];
                                inv.flag = data[6];
                                inv.itms = new List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm>();
                                // Items are added in the order their rows were read, so num runs
                                // 1, 2, 3 within each invoice.
                                foreach(var item1 in s1B2BRow[item][row])
                                {
                                    inv.itms.Add(item1);
                                }
                                b2b.inv.Add(inv);
                            }
                            gstr.b2b.Add(b2b);
                        }
                    }
                    // b2bur section, for supplies with no counterparty GSTIN. s1 is reassigned
                    // only when the check passes.
                    if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        s1 = ds.Tables[0];
                    }

                    if (s1 != null && s1.Rows.Count > 0)
                    {
                        // One level only: the key is the invoice string and the value is its item
                        // lines.
                        var B2BURRow = new Dictionary<string, List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm>>();
                        foreach (DataRow s1Row in s1.Rows)
                        {
                            // This key has supply type in place of reverse charge and invoice
                            // type. Supply type is cut to 5 chars and upper-cased, so "inter
                            // state" keys as "INTER". The flag "A" is last.
                            var B2BURInvRow = LANRERIAConvert.ToString(s1Row["ref_no"]) + "|" +
                                LANRERIAConvert.ToDateTimeStringGSTN(s1Row["VDate"]) + "|" +
                                LANRERIAConvert.ToDouble(s1Row["bill_value"]) + "|" +
                                LANRERIAConvert.LeftString(LANRERIAConvert.ToString(s1Row["place_of_supply"]), 2) + "|" +
                                LANRERIAConvert.LeftString(LANRERIAConvert.ToString(s1Row["supply_type"]), 5).ToUpper() + "|A";
                            if (!B2BURRow.ContainsKey(B2BURInvRow))
                            {
                                B2BURRow.Add(B2BURInvRow, new List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm>());
                            }
                            Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm gstr4_itmv = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm();
                            gstr4_itmv.itm_det.rt = Math.Round(LANRERIAConvert.ToDouble(s1Row["tax_rate"]), 2);
                            gstr4_itmv.itm_det.txval = Math.Round(LANRERIAConvert.ToDouble(s1Row["taxable"]), 2);
                            gstr4_itmv.itm_det.iamt = Math.Round(LANRERIAConvert.ToDouble(s1Row["igst"]), 2);
                            gstr4_itmv.itm_det.camt = Math.Round(LANRERIAConvert.ToDouble(s1Row["cgst"]), 2);
                            gstr4_itmv.itm_det.samt = Math.Round(LANRERIAConvert.ToDouble(s1Row["sgst"]), 2);
                            gstr4_itmv.itm_det.csamt = Math.Round(LANRERIAConvert.ToDouble(s1Row["cess"]), 2);
                            // Numbering restarts at 1 for each distinct invoice key.
                            gstr4_itmv.num = B2BURRow[B2BURInvRow].Count + 1;
                            B2BURRow[B2BURInvRow].Add(gstr4_itmv);
                        }
                        gstr.b2bur = new List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_b2bur>();
                        foreach (var item in B2BURRow.Keys)
                        {
                            var b2bur = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_b2bur();
                            // Index 4 is supply type and index 5 is the flag here, one position
                            // fewer than the b2b key.
                            var data = item.Split('|');
                            b2bur.inum = data[0];
                            b2bur.idt = data[1];
                            b2bur.val = Math.Round(LANRERIAConvert.ToDouble(data[2]), 2);
                            b2bur.pos = data[3];
                            b2bur.sply_ty = data[4];
                            b2bur.flag = data[5];
                            foreach (var item1 in B2BURRow[item])
                            {
                                b2bur.itms.Add(item1);
                            }
                            gstr.b2bur.Add(b2bur);
                        }
                    }
                    if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        s1 = ds.Tables[0];
                    }

                    if (s1 != null && s1.Rows.Count > 0)
                    {
                        // imp_s section. Its items use a separate item type and carry only rate,
                        // taxable value, igst and cess, with no cgst or sgst.
                        var impSRow = new Dictionary<string, List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_imp_s.GSTR4_imp_s_itm>>();
                        foreach (DataRow s1Row in s1.Rows)
                        {
                            // The key has four fields plus the flag: number, date, bill value and
                            // the 2-char place of supply.
                            var impSInvRow = LANRERIAConvert.ToString(s1Row["ref_no"]) + "|" +
                                LANRERIAConvert.ToDateTimeStringGSTN(s1Row["VDate"]) + "|" +
                                LANRERIAConvert.ToDouble(s1Row["bill_value"]) + "|" +
                                LANRERIAConvert.LeftString(LANRERIAConvert.ToString(s1Row["place_of_supply"]), 2) + "|A";
                            if (!impSRow.ContainsKey(impSInvRow))
                            {
                                impSRow.Add(impSInvRow, new List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_imp_s.GSTR4_imp_s_itm>());
                            }
                            Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_imp_s.GSTR4_imp_s_itm gstr4_itmv = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_imp_s.GSTR4_imp_s_itm();
                            gstr4_itmv.itm_det.rt = Math.Round(LANRERIAConvert.ToDouble(s1Row["tax_rate"]), 2);
                            gstr4_itmv.itm_det.txval = Math.Round(LANRERIAConvert.ToDouble(s1Row["taxable"]), 2);
                            gstr4_itmv.itm_det.iamt = Math.Round(LANRERIAConvert.ToDouble(s1Row["igst"]), 2);
                            gstr4_itmv.itm_det.csamt = Math.Round(LANRERIAConvert.ToDouble(s1Row["cess"]), 2);
                            gstr4_itmv.num = impSRow[impSInvRow].Count + 1;
                            impSRow[impSInvRow].Add(gstr4_itmv);
                        }
                        gstr.imp_s = new List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_imp_s>();
                        foreach (var item in impSRow.Keys)
                        {
                            var imp_s = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_imp_s();
                            var data = item.Split('|');
                            imp_s.inum = data[0];
                            imp_s.idt = data[1];
                            imp_s.val = Math.Round(LANRERIAConvert.ToDouble(data[2]), 2);
                            imp_s.pos = data[3];
                            // The flag sits at index 4 because this key has no supply type or
                            // reverse charge field.
                            imp_s.flag = data[4];
                            foreach (var item1 in impSRow[item])
                            {
                                imp_s.itms.Add(item1);
                            }
                            gstr.imp_s.Add(imp_s);
                        }
                    }

                    if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        s1 = ds.Tables[0];
                    }

                    if (s1 != null && s1.Rows.Count > 0)
                    {
                        // cdnr section: notes grouped by counterparty GSTIN, then by a nine-field
                        // note key.
                        var cdnrRow = new Dictionary<string, Dictionary<string, List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm>>>();
                        foreach (DataRow s1Row in s1.Rows)
                        {
                            var cdnrRowp = LANRERIAConvert.ToString(s1Row["gst"]);
                            if (!cdnrRow.ContainsKey(cdnrRowp))
                            {
                                cdnrRow.Add(cdnrRowp, new Dictionary<string, List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm>>());
                            }
                            var cdnrRowSC = LANRERIAConvert.ToString(s1Row["vno"]) + "|" +
                                LANRERIAConvert.ToDateTimeStringGSTN(s1Row["VDate"]) + "|" +
                                LANRERIAConvert.ToString(s1Row["AgainstInvNo"]) + "|" +
                                LANRERIAConvert.ToDateTimeStringGSTN(s1Row["AgainstInvDate"]) + "|" +
                                LANRERIAConvert.LeftString(LANRERIAConvert.ToString(s1Row["document_type"]), 1) + "|" +
                                LANRERIAConvert.LeftString(LANRERIAConvert.ToString(s1Row["supply_type"]), 5).ToUpper() + "|" +
                                LANRERIAConvert.LeftString(LANRERIAConvert.ToString(s1Row["reverse_charge"]), 1) + "|" +
                                LANRERIAConvert.ToDouble(s1Row["bill_value"]) + "|A";
                            if (!cdnrRow[cdnrRowp].ContainsKey(cdnrRowSC))
                            {
                                cdnrRow[cdnrRowp].Add(cdnrRowSC, new List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm>());
                            }
                            Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm gstr4_itmv = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm();
                            gstr4_itmv.itm_det.rt = Math.Round(LANRERIAConvert.ToDouble(s1Row["tax_rate"]), 2);
                            gstr4_itmv.itm_det.txval = Math.Round(LANRERIAConvert.ToDouble(s1Row["taxable"]), 2);
                            gstr4_itmv.itm_det.iamt = Math.Round(LANRERIAConvert.ToDouble(s1Row["igst"]), 2);
                            gstr4_itmv.itm_det.camt = Math.Round(LANRERIAConvert.ToDouble(s1Row["cgst"]), 2);
                            gstr4_itmv.itm_det.samt = Math.Round(LANRERIAConvert.ToDouble(s1Row["sgst"]), 2);
                            gstr4_itmv.itm_det.csamt = Math.Round(LANRERIAConvert.ToDouble(s1Row["cess"]), 2);
                            // Item numbering restarts for each note within each counterparty.
                            gstr4_itmv.num = cdnrRow[cdnrRowp][cdnrRowSC].Count + 1;
                            cdnrRow[cdnrRowp][cdnrRowSC].Add(gstr4_itmv);
                        }
                        gstr.cdnr = new List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_cdnr>();
                        foreach (var item in cdnrRow.Keys)
                        {
                            var cdnr = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_cdnr();
                            cdnr.ctin = item;
                            foreach(var row in cdnrRow[item].Keys)
                            {
                                var nt = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_cdnr.GSTR4_cdnr_nt();
                                var data = row.Split('|');
                                nt.nt_num = data[0];
                                nt.nt_dt = data[1];
                                nt.inum = data[2];
                                nt.idt = data[3];
                                nt.ntty = data[4];
                                nt.sply_ty = data[5];
                                nt.rchrg = data[6];
                                // The value is at index 7 here, after the note and invoice fields,
                                // unlike the invoice sections where it is at index 2.
                                nt.val = Math.Round(LANRERIAConvert.ToDouble(data[7]),2);
                                nt.flag = data[8];
                                foreach(var item1 in cdnrRow[item][row])
                                {
                                    nt.itms.Add(item1);
                                }
                                cdnr.nt.Add(nt);

                            }
                            gstr.cdnr.Add(cdnr);
                        }
                    }

                    if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        s1 = ds.Tables[0];
                    }

                    if (s1 != null && s1.Rows.Count > 0)
                    {
                        // cdnur section: notes with no counterparty level, keyed only by the note
                        // string.
                        var cdnurRow = new Dictionary<string, List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm>>();
                        foreach (DataRow s1Row in s1.Rows)
                        {
                            // Same layout as the cdnr key, except index 6 holds inward_supply_type
                            // in full and uncut instead of a 1-char reverse charge.
                            var cdnurSC = LANRERIAConvert.ToString(s1Row["vno"]) + "|" +
                                LANRERIAConvert.ToDateTimeStringGSTN(s1Row["VDate"]) + "|" +
                                LANRERIAConvert.ToString(s1Row["AgainstInvNo"]) + "|" +
                                LANRERIAConvert.ToDateTimeStringGSTN(s1Row["AgainstInvDate"]) + "|" +
                                LANRERIAConvert.LeftString(LANRERIAConvert.ToString(s1Row["document_type"]), 1) + "|" +
                                LANRERIAConvert.LeftString(LANRERIAConvert.ToString(s1Row["supply_type"]), 5).ToUpper() + "|" +
                                LANRERIAConvert.ToString(s1Row["inward_supply_type"]) + "|" +
                                LANRERIAConvert.ToDouble(s1Row["bill_value"]) + "|A";
                            if (!cdnurRow.ContainsKey(cdnurSC))
                            {
                                cdnurRow.Add(cdnurSC, new List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm>());
                            }
                            Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm gstr4_itmv = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_itm();
                            gstr4_itmv.itm_det.rt = Math.Round(LANRERIAConvert.ToDouble(s1Row["tax_rate"]), 2);
                            gstr4_itmv.itm_det.txval = Math.Round(LANRERIAConvert.ToDouble(s1Row["taxable"]), 2);
                            gstr4_itmv.itm_det.iamt = Math.Round(LANRERIAConvert.ToDouble(s1Row["igst"]), 2);
                            gstr4_itmv.itm_det.camt = Math.Round(LANRERIAConvert.ToDouble(s1Row["cgst"]), 2);
                            gstr4_itmv.itm_det.samt = Math.Round(LANRERIAConvert.ToDouble(s1Row["sgst"]), 2);
                            gstr4_itmv.itm_det.csamt = Math.Round(LANRERIAConvert.ToDouble(s1Row["cess"]), 2);
                            gstr4_itmv.num = cdnurRow[cdnurSC].Count + 1;
                            cdnurRow[cdnurSC].Add(gstr4_itmv);
                        }
                        gstr.cdnur = new List<Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_cdnur>();
                        foreach (var item in cdnurRow.Keys)
                        {
                            var cdnur = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_cdnur();
                            var data = item.Split('|');
                            cdnur.nt_num = data[0];
                            cdnur.nt_dt = data[1];
                            cdnur.inum = data[2];
                            cdnur.idt = data[3];
                            cdnur.ntty = data[4];
                            cdnur.sply_ty = data[5];
                            // typ receives the whole inward_supply_type text from index 6.
                            cdnur.typ = data[6];
                            cdnur.val = Math.Round(LANRERIAConvert.ToDouble(data[7]),2);
                            cdnur.flag = data[8];
                            foreach (var item1 in cdnurRow[item])
                            {
                                cdnur.itms.Add(item1);
                            }
                            gstr.cdnur.Add(cdnur);
                        }
                    }

                    if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        s1 = ds.Tables[0];
                    }

                    // txos section. No grouping is done: each row adds one item, with the rate
                    // from rate_of_tax, turnover from taxable, and only central and state amounts.
                    if (s1 != null && s1.Rows.Count > 0)
                    {
                        gstr.txos = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_txos();
                        foreach (DataRow s1Row in s1.Rows)
                        {
                            var gstr4_itmv = new Integration.GSPIntegrationService.TaxPro.GSTR4.GSTR4Json.GSTR4_txos.GSTR4_txos_itm();
                            gstr4_itmv.rt = Math.Round(LANRERIAConvert.ToDouble(s1Row["rate_of_tax"]), 2);
                            gstr4_itmv.trnovr = Math.Round(LANRERIAConvert.ToDouble(s1Row["taxable"]), 2);
                            gstr4_itmv.camt = Math.Round(LANRERIAConvert.ToDouble(s1Row["cgst"]), 2);
                            gstr4_itmv.samt = Math.Round(LANRERIAConvert.ToDouble(s1Row["sgst"]), 2);
                            gstr.txos.itms.Add(gstr4_itmv);
                        }
                    }

                    // Serialized only after every section has been filled, so the JSON holds all
                    // of them.
                    retValue.JsonDataTable = LANRERIAConvert.ClassToJson(gstr);
                    
                    // When tbl has rows, it is serialized into JsonDataTableExtn, and each row's
                    // Description and Reason are appended to Message, one line per row.
                    if (tbl.Rows.Count > 0)
                    {
                        retValue.JsonDataTableExtn = LANRERIAConvert.DataTableToJSon(tbl);
                        foreach (DataRow row in tbl.Rows)
                        {
                            retValue.Message += LANRERIAConvert.ToString(row["Description"]) + " " + LANRERIAConvert.ToString(row["Reason"]) + Environment.NewLine;
                        }
                    }

                    // set file name to file
                    string fn = String.Empty;
                    // The file name is built as yyyyMMdd_yyyyMMdd_GSTR4_<gstin>.json, from
                    // from_date then to_date. A day 1 in month 4 contributes the year followed by
                    // "0401".
                    DateTime dts = LANRERIAConvert.ToDateTimeFromString(from_date);
                    fn = fn + (dts.Year).ToString() + (dts.Month).ToString("D2") + (dts.Day).ToString("D2") + "_";
                    dts = LANRERIAConvert.ToDateTimeFromString(to_date);
                    fn = fn + (dts.Year).ToString() + (dts.Month).ToString("D2") + (dts.Day).ToString("D2") + "_";
                    fn = fn + "GSTR4_" + gstin.Replace("'", "") + ".json";
                    retValue.IDValue = fn;
                    // The filled retValue is passed through ReturnOK, and that result is returned.
                    return LANRERIAWebGenericFunction.ReturnOK(retValue);
                }
                /// <summary>
                /// Uploads the GSTR-4 JSON for the period. The order is: token, then the JSON is
                /// built, then the upload, then the filing log. Each failure returns at once, so
                /// later steps do not run.
                /// </summary>
                internal static LANRERIAServiceRetObject UploadGSTR4(APIExtendedData apiData, string gstin, string from_date, string to_date, string otp)
                {
                    // The user's GSTN user name is used both for the token request and for the
                    // upload.
                    var user = GetLANRERIAUserInfo(apiData, gstin, false);
                    var userName = user.GSTNUserName;

                    // On success the token is carried in Message and passed on as the second
                    // argument of the upload call. On failure, that result is returned unchanged
                    // before any JSON is built.
                    LANRERIAServiceRetObject returnObj = TaxPro.GetToken(gstin, otp, userName);
                    if (returnObj.ReturnCode != LANRERIAServiceError.RCOK)
                    {
                        return returnObj;
                    }

                    LANRERIAServiceRetObject returnToSend = GetGSTR4Json(apiData, gstin, from_date, to_date);
                    // Any build failure is replaced by a generic "No data available" result.
                    if (returnToSend == null || returnToSend.ReturnCode != LANRERIAServiceError.RCOK)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.RCException, "No data available");
                    }

                    // The JsonDataTable string from the build is sent as it is, together with
                    // to_date, otp and the user name.
                    IntegrationRetObject integrationReturn = Integration.GSPIntegrationService.TaxPro.GSTR4.UploadGSTR4(gstin, returnObj.Message, to_date, otp, userName, returnToSend.JsonDataTable);
                    if (integrationReturn == null || integrationReturn.ReturnCode != GSTErrorCodes.RCOK)
                    {
                        // A failed or null upload result is converted and returned, and no filing
                        // log is written.
                        return FWDataFunctions.ReturnFromIntegration(integrationReturn);
                    }
                    // The log is written only after a successful upload and records the parsed
                    // from and to dates and the exact JSON that was sent.
                    SaveGSTRFilingLog(apiData, Integration.GSPIntegrationService.GSTRFilingType.GSTR4, gstin, LANRERIAConvert.ToDateTimeFromString(from_date), LANRERIAConvert.ToDateTimeFromString(to_date), returnToSend.JsonDataTable);

                    return FWDataFunctions.ReturnFromIntegration(integrationReturn);
                }

                /// <summary>
                /// Submits and files GSTR-4 for the period. It builds no JSON here and writes no
                /// filing log, only fetching a token and making the integration call.
                /// </summary>
                internal static LANRERIAServiceRetObject SubmitAndFileGSTR4(APIExtendedData apiData, string gstin, string from_date, string to_date, string otp)
                {
                    var user = GetLANRERIAUserInfo(apiData, gstin, false);
                    var userName = user.GSTNUserName;

                    LANRERIAServiceRetObject returnObj = TaxPro.GetToken(gstin, otp, userName);
                    if (returnObj.ReturnCode != LANRERIAServiceError.RCOK)
                    {
                        return returnObj;
                    }

                    // The token from Message is passed along with to_date, otp and the user name,
                    // and the integration result is converted as it is.
                    IntegrationRetObject integrationReturn = Integration.GSPIntegrationService.TaxPro.GSTR4.SubmitAndFileGSTR4(gstin, returnObj.Message, to_date, otp, userName);
                    return FWDataFunctions.ReturnFromIntegration(integrationReturn);
                }
            }
            [DataContract]
            internal partial class EInvoice
            {
                /// <summary>
                /// Returns an e-invoice access token in Message. A stored token is reused, and a
                /// new one is fetched only when none is stored.
                /// </summary>
                private static LANRERIAServiceRetObject GetToken(string user_gstin, string einv_user_name, string einv_password)
                {
                    // The store is keyed by the GSTIN and the kind "einv".
                    string einv_token = LANRERIAWebServiceStaticData.GetTaxProAccessToken(user_gstin, "einv");
                    // A null, empty or whitespace-only stored value counts as missing and triggers
                    // a fresh request.
                    if(String.IsNullOrWhiteSpace(einv_token))
                    {
                        IntegrationRetObject ret = Integration.GSPIntegrationService.TaxPro.EInvoice.GetToken(user_gstin, einv_user_name, einv_password);
                        if (ret == null || ret.ReturnCode != GSTErrorCodes.RCOK)
                        {
                            // A failed fetch is returned without storing anything, so the next
                            // call asks the integration layer again.
                            return FWDataFunctions.ReturnFromIntegration(ret);
                        }
                        einv_token = ret.Message;
                        // Only a successfully fetched token is stored, before it is returned.
                        LANRERIAWebServiceStaticData.SetTaxProAccessToken(user_gstin, "einv", einv_token);
                    }
                    // Both paths return RCOK with the token in Message, the same convention that
                    // the GSTR-4 methods read their token from.
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.RCOK, einv_token);
                }
            }
        }
    }
}
