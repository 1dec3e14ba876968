/*
 * Runs order, invoice and stock write-off saves end to end through the started host and checks the
 * stored rows with SQL read back by Scalar. Sales orders and write-offs go through Import, which
 * saves a column mapping and then imports JSON sheet rows. Invoices are written as a JSON file
 * into the host's import folder before the data service sync is called. Each test tags its
 * document with a random narration or id, so its queries match only that test's rows in the
 * database shared through the "host" collection.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static SyreZa.Tests.HostFixture;

namespace SyreZa.Tests
{
    /// <summary>
    /// The order and invoice saves (SaveUpdate_Order, SaveUpdate_Invoice) through the started host: the import of a
    /// sheet hands each of its documents to them; the saved rows are read back from the test database.
    /// </summary>
    [Collection("host")]
    public class DocumentsTests
    {
        /// <summary>
        /// Service name used for both mapping calls in Import.
        /// </summary>
        private const string Service = "FWImportService";
        /// <summary>
        /// Shared host fixture, handed in by xUnit through the "host" collection and kept for every
        /// call.
        /// </summary>
        private readonly HostFixture m_Host;

        public DocumentsTests(HostFixture host)
        {
            m_Host = host;
        }

        /// <summary>Saves the format (fields in sheet columns A, B, C ...) and imports the rows, whose properties come in that order.</summary>
        private JObject Import(string kind, string[] fields, object[] sheetRows)
        {
            string format = kind + " documents";
            // The mapping must be saved before Import_Master, which names the same format. Field i
            // goes to column 'A' + i, so seven fields take columns A to G.
            JObject saved = m_Host.Call(Service, "SaveExcelColumnMapping", "vtype=" + kind + "&format_name=" + Uri.EscapeDataString(format),
                fields.Select((field, i) => new { Description = field, ExcelColumnNo = ((char)('A' + i)).ToString(), Remark = "" }).ToArray());
            // 8000 is the return code taken as success; the service message becomes the failure
            // text.
            Assert.True((int)saved["ReturnCode"] == 8000, (string)saved["Message"]);
            // The sheet rows are serialized to JSON and URL-escaped into json_data.
            return m_Host.Call(Service, "Import_Master", "master_type=" + kind + "&format_name=" + Uri.EscapeDataString(format) + "&json_data=" + Uri.EscapeDataString(JsonConvert.SerializeObject(sheetRows)));
        }

        [Fact]
        public void A_sales_order_is_saved_with_its_lines()
        {
            // Eight hex digits of a new Guid make the narration unique, so the queries below find
            // only this order.
            string tag = "SO " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Only the position of each value in the row lines it up with its field's column.
            JObject ret = Import("SalesOrder", new[] { "VoucherNo", "Date", "Party", "Narration", "POItemID", "Qty", "Rate" }, new object[] {
                new { VoucherNo = "SO-1", Date = "06/05/2026", Party = "Shopmart", Narration = tag, Item = "Formal Shirt", Qty = 2, Rate = 150 } });

            // On failure, JsonDataTable is shown next to the message.
            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + " " + (string)ret["JsonDataTable"]);
            // Expects the stored voucher type 20, the date 06/05/2026 read as 6 May 2026, and one
            // item row for the order.
            Assert.Equal("20|2026-05-06|1", Scalar("select vtype || '|' || to_char(vdate, 'YYYY-MM-DD') || '|' || (select count(*) from lanreriadata.etorderfileitems i where i.orderid = o.id) from lanreriadata.etorderfile o where narration = '" + tag + "'"));
            // The order amount is docqty times rate: 2 × 150 = 300.
            Assert.Equal("2|150|300", Scalar("select docqty::float || '|' || rate::float || '|' || o.orderamount::float from lanreriadata.etorderfileitems i join lanreriadata.etorderfile o on o.id = i.orderid where o.narration = '" + tag + "'"));
        }

        /// <summary>
        /// Drops a Garmero dispatch invoice of one line (2 x 150 of Formal Shirt to Shopmart) as a file and saves it
        /// through the data service's Garmero sync (AutoImportGarmero); its bill amount and pay type as given.
        /// </summary>
        private JObject SaveGarmeroInvoice(string tag, string id, double billAmount, string cashCredit = "Undefined", int typedNumber = 0)
        {
            // The line carries fixed values, 2 × 150 = 300. Only the header's BillAmount and
            // BillNetAmount follow billAmount, so any value other than 300 leaves the header and
            // the line unequal.
            var line = new { ID = Guid.NewGuid().ToString(), Item = new { id = "5a7e0000-0000-4000-8000-00000000da52" }, DocQty = 2, Rate = 150, Amount = 300, BillingInfo = new { SaleValue = 300, Taxable = 300, BillAmount = 300 } };
            var invoice = new { CommonInfo = new { ID = id, VType = "Invoice", NewMode = true, VDate = "09/05/2026", Narration = tag, Division = new { id = Headers.DivisionID }, VNo = new { Num = typedNumber } },
                Party = new { id = "5a7e0000-0000-4000-8000-0000000000c1" }, CashCredit = cashCredit, ConvRate = 1, Detail = new[] { line }, BillingInfo = new { SaleValue = 300, Taxable = 300, BillAmount = billAmount, BillNetAmount = billAmount } };
            // The folder sits under the host's build output. CreateDirectory does nothing if the
            // folder already exists.
            string folder = System.IO.Path.Combine(m_Host.Root, "src/bin/Debug/net48/TempFile/GarmeroImport");
            System.IO.Directory.CreateDirectory(folder);
            // The file is named from the tag with its spaces turned into dashes, for example
            // "INV-1a2b3c4d.json". It is written before the sync call below.
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, tag.Replace(' ', '-') + ".json"), JsonConvert.SerializeObject(new { Kind = "DispatchToERP", Info = new { Invoice = invoice } }));
            // The financial year given runs from 1 April 2026 to 31 March 2027, which contains the
            // invoice date of 9 May 2026.
            return m_Host.Call("FWDataService", "AutoImportGarmero", "UserName=admin&Password=x&api_key=" + Headers.ApiKey + "&fin_start_date=01/04/2026&fin_end_date=31/03/2027");
        }

        [Fact]
        public void An_invoice_is_saved_with_its_lines_and_its_posting()
        {
            // The fixed id lets the posting and outstanding queries select by vid.
            string tag = "INV " + Guid.NewGuid().ToString("N").Substring(0, 8), id = Guid.NewGuid().ToString();
            JObject ret = SaveGarmeroInvoice(tag, id, 300);

            Assert.True((int)ret["ReturnCode"] == 8000, (string)ret["Message"]);
            // Expects voucher type 792, the date, the bill amount 300 and one detail row.
            Assert.Equal("792|2026-05-09|300|1", Scalar("select vtype || '|' || to_char(vdate, 'YYYY-MM-DD') || '|' || billamount::float || '|' || (select count(*) from lanreriadata.etbillfileitems d where d.vid = i.id) from lanreriadata.etbillfile i where narration = '" + tag + "'"));
            // The two postings, sorted by debitcredit, are 0 and 1, each 300, so debit and credit
            // match.
            Assert.Equal("0:300,1:300", Scalar("select string_agg(debitcredit || ':' || amount::float, ',' order by debitcredit) from lanreriadata.ettransactionmaster where vid = '" + id + "'"));
        }

        [Fact]
        public void A_credit_invoice_leaves_the_party_its_bill_outstanding()
        {
            string tag = "INV " + Guid.NewGuid().ToString("N").Substring(0, 8), id = Guid.NewGuid().ToString();
            JObject ret = SaveGarmeroInvoice(tag, id, 300, "Credit");

            Assert.True((int)ret["ReturnCode"] == 8000, (string)ret["Message"]);
            // A credit sale leaves one outstanding row for the invoice's party, for the full 300.
            Assert.Equal("5a7e0000-0000-4000-8000-0000000000c1|300", Scalar("select partyid || '|' || amount::float from lanreriadata.etbilloutstanding where vid = '" + id + "'"));
        }

        [Fact]
        public void An_invoice_whose_number_was_typed_is_saved_under_that_number()
        {
            // The company has no numbering setup for invoices.
            string tag = "INV " + Guid.NewGuid().ToString("N").Substring(0, 8), id = Guid.NewGuid().ToString();
            // 4711 is sent as VNo.Num.
            JObject ret = SaveGarmeroInvoice(tag, id, 300, typedNumber: 4711);

            Assert.True((int)ret["ReturnCode"] == 8000, (string)ret["Message"]);
            // The stored voucher number must equal the typed 4711 exactly.
            Assert.Equal("4711", Scalar("select vno from lanreriadata.etbillfile where id = '" + id + "'"));
        }

        [Fact]
        public void An_invoice_whose_posting_does_not_balance_is_refused_and_nothing_is_saved()
        {
            // The party is posted the bill amount (280), the sale its line value (300).
            string tag = "INV " + Guid.NewGuid().ToString("N").Substring(0, 8), id = Guid.NewGuid().ToString();
            JObject ret = SaveGarmeroInvoice(tag, id, 280);

            // The refusal names both totals, 280 and 300.
            Assert.Contains("Debit total 280 does not match credit total 300", (string)ret["Message"]);
            // Both counts must be zero, so neither the bill row nor any posting for this id
            // remains.
            Assert.Equal("0|0", Scalar("select (select count(*) from lanreriadata.etbillfile where id = '" + id + "') || '|' || (select count(*) from lanreriadata.ettransactionmaster where vid = '" + id + "')"));
        }

        // Waits for data: SaveEtMaterialRecIssue's text follows the receipt/issue save's values, not the adjustment's.
        [Fact]
        public void A_stock_write_off_is_saved_with_its_stock_posting()
        {
            // The adjustment's line reads quantity, rate and amount under their ItemEnumGrid numbers (29, 32, 34).
            string tag = "WO " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The numeric field names map columns E, F and G to Qty, Rate and Amount; 3 × 100 =
            // 300.
            JObject ret = Import("StockWriteOff", new[] { "VoucherNo", "Date", "Narration", "Item", "29", "32", "34" }, new object[] {
                new { VoucherNo = "W-1", Date = "10/05/2026", Narration = tag, Item = "Formal Shirt", Qty = 3, Rate = 100, Amount = 300 } });

            // A successful import is required before the stock table is read.
            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + " " + (string)ret["JsonDataTable"]);
            // The line's quantity is posted to stock.
            Assert.Equal("3", Scalar("select stockqty::float from lanreriadata.etstocktransfile where vtype = 1342 and vdate = '2026-05-10'"));
        }
    }
}
