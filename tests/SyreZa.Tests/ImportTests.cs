/*
 * Drives the import service of the host that the shared fixture starts. Each test saves or reads
 * an Excel column format, or sends sheet rows as a JSON array in the query string, then checks the
 * reply's ReturnCode, Message and JsonDataTable. Saved records are read back straight from the
 * test database with Scalar. Each query finds its rows by a random tag put into a name or
 * narration, so tests that share the one database do not see each other's rows. Some tests first
 * change the numbering or company setup through the configuration service, and that setting then
 * holds for every later import in the run.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static SyreZa.Tests.HostFixture;

namespace SyreZa.Tests
{
    /// <summary>
    /// FWImportService through the started host: Excel import formats (column mapping) and the
    /// import of the rows of a small workbook the test makes (the client sends a sheet as JSON rows).
    /// </summary>
    [Collection("host")]
    public class ImportTests
    {
        /// <summary>
        /// The ReturnCode a service reply carries when the call succeeded. Any other value is a
        /// refusal, and its reason is in Message.
        /// </summary>
        private const int NoError = 8000;
        /// <summary>
        /// Every import call goes to FWImportService.svc. Setup and list calls name
        /// FWConfigurationService or FWDataService directly.
        /// </summary>
        private const string Service = "FWImportService";
        /// <summary>
        /// The single host of the "host" collection. xUnit builds one HostFixture for the whole
        /// collection and hands the same instance to each test class in it, so the database and its
        /// rows are shared by all tests.
        /// </summary>
        private readonly HostFixture m_Host;

        /// <summary>
        /// xUnit passes in the collection's fixture. The class has no per-test setup of its own.
        /// </summary>
        public ImportTests(HostFixture host)
        {
            m_Host = host;
        }

        /// <summary>
        /// One entry of a column mapping as SaveExcelColumnMapping takes it: a field name, the
        /// sheet column letter it is read from, and an empty remark.
        /// </summary>
        private static object Column(string description, string excelColumn)
        {
            return new { Description = description, ExcelColumnNo = excelColumn, Remark = "" };
        }

        /// <summary>
        /// Call sends a GET here because no body is given, so the whole sheet travels in the query
        /// string. The rows are serialized to a JSON array and escaped, and so is the format name.
        /// An empty format name leaves the service to pick its default format. master_type goes in
        /// unescaped, which holds for the plain type names used here.
        /// </summary>
        private JObject Import(string masterType, object[] sheetRows, string formatName = "")
        {
            return m_Host.Call(Service, "Import_Master", "master_type=" + masterType + "&format_name=" + Uri.EscapeDataString(formatName) + "&json_data=" + Uri.EscapeDataString(JsonConvert.SerializeObject(sheetRows)));
        }

        /// <summary>Item codes are typed in (manual numbering of the item master, 2124).</summary>
        private void TypeItemCodesIn()
        {
            NumberMasters(2124, 2);
        }

        /// <summary>The master numbering setup of a master type: codes typed in (2) or numbered automatically (3).</summary>
        private void NumberMasters(int masterType, int codeAutoManual)
        {
            // Passing a body makes Call POST it as JSON. The setting stays in the database for the
            // rest of the run, so later imports of the same master type see it too.
            JObject numbering = m_Host.Call("FWConfigurationService", "SaveUpdate_MasterNumberingSetup", body: new { DocumentID = masterType, CodeAutoMannual = codeAutoManual });
            Assert.True((int)numbering["ReturnCode"] == NoError, (string)numbering["Message"]);
        }

        /// <summary>Saves the format (fields in sheet columns A, B, C ...) and imports the rows, whose properties come in that order.</summary>
        private JObject ImportWithFormat(string masterType, string[] fields, object[] sheetRows)
        {
            // The format is named after the type, for example "Invoice sheet". Every test of one
            // type saves under that same name just before it imports with it.
            string format = masterType + " sheet";
            // Field i gets letter 'A' + i. With the fields VoucherNo, Item and Qty that gives
            // VoucherNo:A, Item:B and Qty:C. Json.NET writes the rows' properties in declaration
            // order, so each property meets its column by position, whatever its own name.
            JObject saved = m_Host.Call(Service, "SaveExcelColumnMapping", "vtype=" + masterType + "&format_name=" + Uri.EscapeDataString(format),
                fields.Select((field, i) => Column(field, ((char)('A' + i)).ToString())).ToArray());
            // A refused format stops the test here, before any row is sent, and the service's
            // message becomes the failure text.
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);
            return Import(masterType, sheetRows, format);
        }

        [Fact]
        public void A_saved_format_is_read_back_in_its_order()
        {
            // The columns are given out of letter order (C before B), so the check below can tell
            // saved order from letter order. The format name is already URL-escaped in the
            // literal.
            JObject saved = m_Host.Call(Service, "SaveExcelColumnMapping", "vtype=SalesOrder&format_name=Branch%20orders",
                new[] { Column("VoucherNo", "A"), Column("Party", "C"), Column("Date", "B") });
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "GetExcelColumnMapping", "vtype=SalesOrder&format_name=Branch%20orders");
            // JsonDataTable is itself a JSON string that holds the table, so it is parsed a second
            // time into an array of column rows.
            JArray columns = JArray.Parse((string)ret["JsonDataTable"]);
            // Each column is flattened to Description:ExcelColumnNo and compared as a sequence, so
            // both the pairs and their order must match what was saved.
            Assert.Equal(new[] { "VoucherNo:A", "Party:C", "Date:B" }, columns.Select(c => (string)c["Description"] + ":" + (string)c["ExcelColumnNo"]));
        }

        [Fact]
        public void Without_a_format_name_the_default_format_starts_with_the_voucher_columns()
        {
            // An empty format_name asks for the type's default mapping.
            JObject ret = m_Host.Call(Service, "GetExcelColumnMapping", "vtype=SalesOrder&format_name=");
            JArray columns = JArray.Parse((string)ret["JsonDataTable"]);
            // Only the first two columns are checked. The default format may hold more columns
            // after them.
            Assert.Equal(new[] { "VoucherNo:A", "Date:B" }, columns.Take(2).Select(c => (string)c["Description"] + ":" + (string)c["ExcelColumnNo"]));
        }

        [Fact]
        public void A_type_without_an_import_template_gets_none()
        {
            // format_id is left empty. The reply carries the refusal in Message.
            JObject ret = m_Host.Call(Service, "DownloadExcelImportFormat", "master_type=Area&format_id=");
            Assert.Equal("No import format available for the master/voucher", (string)ret["Message"]);
        }

        [Fact]
        public void A_format_that_maps_two_fields_to_one_column_or_is_named_Default_is_refused()
        {
            // Two fields are mapped to column A. The save must refuse with a ReturnCode other than
            // NoError and name the repeated column.
            JObject repeat = m_Host.Call(Service, "SaveExcelColumnMapping", "vtype=SalesOrder&format_name=Twice",
                new[] { Column("VoucherNo", "A"), Column("Party", "A") });
            Assert.NotEqual(NoError, (int)repeat["ReturnCode"]);
            Assert.Equal("Excel Column [A] repeat", (string)repeat["Message"]);

            // The name Default is refused even when the format has a single valid column. Only the
            // Message is checked here.
            JObject named = m_Host.Call(Service, "SaveExcelColumnMapping", "vtype=SalesOrder&format_name=Default", new[] { Column("VoucherNo", "A") });
            Assert.Equal("format_name cannot be Default", (string)named["Message"]);
        }

        [Fact]
        public void Sheet_rows_import_and_a_row_without_a_name_is_reported_failed()
        {
            // Six hex digits from a new Guid keep this area's name apart from other tests' areas
            // in the shared database.
            string name = "Import Area " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The first row has a name and the second has none. Code is blank in both, and the row
            // order decides which row is reported.
            JObject ret = Import("Area", new object[] { new { Name = name, Code = "" }, new { Name = "", Code = "" } });

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // Assert.True takes the failed rows as its message, so a mismatch shows why rows
            // failed. The count text must match exactly.
            Assert.True("Import Result: Success 1 Failed 1" == (string)ret["Message"], (string)ret["JsonDataTable"]);
            // Assert.Single fails unless exactly one failed row came back, and it returns that
            // row.
            JToken failed = Assert.Single(JArray.Parse((string)ret["JsonDataTable"]));
            Assert.Equal("Name cannot be left blank", (string)failed["Reason"]);
            // An area is a payroll common master (the area save writes PayMstCommon).
            Assert.Equal("913", Scalar("select mastertype from lanreriadata.paymstcommon where name = '" + name + "'"));
        }

        [Fact]
        public void A_document_sheet_without_the_voucher_number_column_or_without_rows_is_refused()
        {
            // No format name is given, so the default SalesOrder mapping applies. The single row
            // has no VoucherNo property, and the reply's Message names the missing column.
            JObject missing = Import("SalesOrder", new object[] { new { Party = "Someone", Qty = 2 } });
            Assert.Equal("VoucherNo Column Not Defined in Format Mapping", (string)missing["Message"]);

            // An empty array gets its own message, which differs from the ones for a blank or null
            // json_data tested further down.
            JObject empty = Import("SalesOrder", new object[0]);
            Assert.Equal("No row to import", (string)empty["Message"]);
        }

        [Fact]
        public void Each_kind_of_document_reads_its_sheet_through_the_saved_format()
        {
            // Orders, invoices, journal and cash/bank vouchers, deliveries, stock adjustment, production order,
            // requisition, inter-branch and material issue: the format's VoucherNo column (C) is not in the sheet.
            foreach (string kind in new[] { "SalesOrder", "Invoice", "JournalVoucher", "CashVoucher", "DeliveryNote", "StockWriteOff",
                "ProdOrder", "ProdOrderRequest", "InterbranchIssue", "ProductionIssue" })
            {
                // The fields map Narration:A, Party:B and VoucherNo:C, but each row holds only two
                // properties. Column C is therefore empty, and every kind must report the voucher
                // number as absent.
                JObject ret = ImportWithFormat(kind, new[] { "Narration", "Party", "VoucherNo" }, new object[] { new { Narration = "From the sheet", Party = "Someone" } });
                // The expected text ends in a space and is compared exactly. The kind goes into
                // the failure message to show which document type differed.
                Assert.True("VoucherNo not exist " == (string)ret["Message"], kind + ": " + (string)ret["Message"]);
            }
        }

        [Fact]
        public void Document_rows_without_a_voucher_number_or_with_an_unknown_item_are_reported_failed()
        {
            // Both rows go through one Invoice format: VoucherNo:A, Item:B, Qty:C. The first row's
            // voucher number is blank, and the second names an item the test expects to find no
            // match for.
            JObject ret = ImportWithFormat("Invoice", new[] { "VoucherNo", "Item", "Qty" }, new object[] {
                new { VoucherNo = "", Item = "Import Item", Qty = 1 },
                new { VoucherNo = "INV-1", Item = "No such item", Qty = 1 } });

            // A failing row does not fail the import call. ReturnCode stays NoError, and the
            // failures come back as rows in JsonDataTable.
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JArray failed = JArray.Parse((string)ret["JsonDataTable"]);
            // RowNo counts sheet rows from zero, so the blank voucher number is row 0 and the
            // unknown item is row 1. Only the first two failures are compared.
            Assert.Equal(new[] { "0:VoucherNo cannot be left blank", "1:Item Not Proper" },
                failed.Take(2).Select(row => (string)row["RowNo"] + ":" + (string)row["Reason"]));
        }
    
    
        [Fact]
        public void A_requisition_sheet_saves_one_requisition_per_voucher_number_with_its_first_row_as_header()
        {
            // An eight-digit tag goes into each narration so that the queries below find only this
            // test's requisitions.
            string tag = "Req " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Rows one and two share voucher number R-1 but differ in date, narration and
            // reference. The third row is R-2. All dates are written day first.
            JObject ret = ImportWithFormat("ProdOrderRequest", new[] { "VoucherNo", "Date", "Narration", "PartyRefNo" }, new object[] {
                new { VoucherNo = "R-1", Date = "02/05/2026", Narration = tag + " one", PartyRefNo = "REF-1" },
                new { VoucherNo = "R-1", Date = "09/05/2026", Narration = tag + " again", PartyRefNo = "REF-9" },
                new { VoucherNo = "R-2", Date = "03/05/2026", Narration = tag + " two", PartyRefNo = "REF-2" } });

            // StartsWith leaves the rest of the message free. Three rows must give two successes,
            // one for each voucher number.
            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 2"), (string)ret["Message"]);
            // The count is taken by vtype and narration tag. Two requisitions are expected because
            // the second R-1 row does not start a document of its own.
            Assert.Equal("2", Scalar("select count(*) from lanreriadata.etrequisition where vtype = 1280 and narration like '" + tag + "%'"));
            // The document with the first row's narration carries that row's reference and date,
            // read back as YYYY-MM-DD. This shows the sheet date was read as day, then month.
            Assert.Equal("REF-1|2026-05-02", Scalar("select refdocno || '|' || to_char(vdate, 'YYYY-MM-DD') from lanreriadata.etrequisition where narration = '" + tag + " one'"));
        }

        [Fact]
        public void A_material_issue_sheet_saves_its_documents()
        {
            string tag = "Issue " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The narration goes in as FooterNarration, and the query below finds the issue by
            // that text in its narration column.
            JObject ret = ImportWithFormat("ProductionIssue", new[] { "VoucherNo", "Date", "FooterNarration", "PartyRefNo" }, new object[] {
                new { VoucherNo = "MI-1", Date = "04/05/2026", FooterNarration = tag, PartyRefNo = "ISS-1" } });

            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"]);
            // vtype and reference number are joined with a bar, so one scalar checks both.
            Assert.Equal("1350|ISS-1", Scalar("select vtype || '|' || refdocno from lanreriadata.etmaterialreceiptissue where narration = '" + tag + "'"));
        }
    
        [Fact]
        public void A_material_issue_row_naming_a_party_and_an_item_saves_them()
        {
            // The line's quantity, rate and amount are mapped by their ItemEnumGrid numbers, as the material line reads them.
            string tag = "Issue " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Counting columns, VoucherNo takes A and ItemName takes F, then 29 falls on G, 32 on
            // H and 34 on I. The row's Qty, Rate and Amount stand in those positions, so their
            // property names play no part.
            JObject ret = ImportWithFormat("ProductionIssue", new[] { "VoucherNo", "Date", "FooterNarration", "Branch", "Party", "ItemName", "29", "32", "34" }, new object[] {
                new { VoucherNo = "MI-2", Date = "04/05/2026", FooterNarration = tag, Branch = "Split branch", Party = "Shopmart", ItemName = "Formal Shirt", Qty = 2, Rate = 50, Amount = 100 } });

            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // The expected value is the seeded party's id and the seeded item's id, as the header
            // and its detail line store them.
            Assert.Equal("5a7e0000-0000-4000-8000-0000000000c1|5a7e0000-0000-4000-8000-00000000da52", Scalar("select m.partyid || '|' || d.itemid from lanreriadata.etmaterialreceiptissue m"
                + " join lanreriadata.etmaterialreceiptissuedetail d on d.vid = m.id where m.narration = '" + tag + "'"));
        }

        [Fact]
        public void A_material_issue_sheet_without_an_Amount_column_saves_its_line_at_quantity_times_rate()
        {
            // Quantity (29) and rate (32) are mapped, the amount (34) is not: the line's amount is derived from them.
            string tag = "Issue " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Eight fields, A to H. The row's Qty lands on 29 and Rate on 32, and there is no
            // ninth column for 34.
            JObject ret = ImportWithFormat("ProductionIssue", new[] { "VoucherNo", "Date", "FooterNarration", "Branch", "Party", "ItemName", "29", "32" }, new object[] {
                new { VoucherNo = "MI-3", Date = "04/05/2026", FooterNarration = tag, Branch = "Split branch", Party = "Shopmart", ItemName = "Formal Shirt", Qty = 2, Rate = 50 } });

            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // A quantity of 2 at a rate of 50 must give an item value of 2 × 50 = 100. The float
            // casts print whole numbers without a decimal part, so the text reads 2|100.
            Assert.Equal("2|100", Scalar("select d.docqty::float || '|' || d.itemvalue::float from lanreriadata.etmaterialreceiptissue m"
                + " join lanreriadata.etmaterialreceiptissuedetail d on d.vid = m.id where m.narration = '" + tag + "'"));
        }

        [Fact]
        public void A_stock_write_off_row_naming_a_ledger_attribute_is_saved()
        {
            string tag = "SW " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // LedgerAttribute1 takes column D and the row's Item takes E. The ledger attribute is
            // given by its seeded name.
            JObject ret = ImportWithFormat("StockWriteOff", new[] { "VoucherNo", "Date", "Narration", "LedgerAttribute1", "Item", "29", "32", "34" }, new object[] {
                new { VoucherNo = "W-1", Date = "12/05/2026", Narration = tag, LedgerAttribute1 = "North zone", Item = "Formal Shirt", Qty = 1, Rate = 50, Amount = 50 } });

            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // The attribute is read from the document's extension row, joined on the shared id,
            // not from the material issue header. The expected id is the seeded attribute's.
            Assert.Equal("1342|5a7e0000-0000-4000-8000-000000001e13", Scalar("select m.vtype || '|' || x.glattribid1 from lanreriadata.etmaterialreceiptissue m"
                + " join lanreriadata.etdocumentextin x on x.id = m.id where m.narration = '" + tag + "'"));
        }

        [Fact]
        public void A_sales_order_row_naming_a_warehouse_and_a_ledger_attribute_saves_both_on_the_order()
        {
            // The order looks them up as Godown and LedgerAttribute1: warehouse Main godown (Seed/data.sql) and ledger
            // attribute North zone (Seed/import.sql); no operation here saves either (the branch import saves branches).
            string tag = "SO " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The format names the item column POItemID while the row's property is Item. Both
            // stand seventh, and that position is what places the item.
            JObject ret = ImportWithFormat("SalesOrder", new[] { "VoucherNo", "Date", "Narration", "Party", "WarehouseName", "LedgerAttribute1", "POItemID", "Qty", "Rate" }, new object[] {
                new { VoucherNo = "O-1", Date = "13/05/2026", Narration = tag, Party = "Shopmart", WarehouseName = "Main godown", LedgerAttribute1 = "North zone", Item = "Formal Shirt", Qty = 2, Rate = 100 } });

            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // 20 is the order's vtype. godownid and glattribid1 must hold the ids of the seeded
            // warehouse and the seeded ledger attribute.
            Assert.Equal("20|5a7e0000-0000-4000-8000-00000000e261|5a7e0000-0000-4000-8000-000000001e13", Scalar("select o.vtype || '|' || o.godownid || '|' || x.glattribid1 from lanreriadata.etorderfile o"
                + " join lanreriadata.etdocumentextin x on x.id = o.id where o.narration = '" + tag + "'"));
        }

        [Fact]
        public void An_unknown_format_name_or_a_master_sheet_without_its_Name_column_is_refused()
        {
            // A format name that was never saved is refused for the whole sheet, whatever the rows
            // hold.
            JObject unknown = Import("SalesOrder", new object[] { new { VoucherNo = "SO-9" } }, "No such format");
            Assert.Equal("Invalid Format", (string)unknown["Message"]);

            // Area rows need a Name column. A Code alone is not enough.
            JObject noName = Import("Area", new object[] { new { Code = "A-1" } });
            Assert.Equal("Name column not define", (string)noName["Message"]);
        }

        [Fact]
        public void The_menu_properties_class_the_imported_kinds_as_documents_masters_and_import_screens()
        {
            // GetMenuItemProperty takes no query. Its table has one row per menu vtype.
            JArray menus = JArray.Parse((string)m_Host.Call("FWConfigurationService", "GetMenuItemProperty")["JsonDataTable"]);
            // First throws when no menu row has that vtype, so a missing menu fails the test.
            Func<int, JToken> menu = vtype => menus.First(m => (int)m["VType"] == vtype);

            // Invoice (register too): transaction; cash voucher: voucher; delivery note: challan after a sales order;
            // Area: master; the Excel import screen: master import, the purchase of imported goods: none.
            Assert.Equal(new[] { 11, 11, 9, 12, 6, 5 }, new[] { 792, 1299, 1320, 770, 913, 1922 }.Select(v => (int)menu(v)["UICategory"]));
            // The six vtypes and six categories above are paired by position. The delivery note
            // (770) must list the sales order (20) as its only parent document.
            Assert.Equal(new[] { 20 }, menu(770)["ParentDocumentList"].Select(p => (int)p));
            // 2377 must not share category 5, which the pairing above gives the Excel import
            // screen (1922).
            Assert.NotEqual(5, (int)menu(2377)["UICategory"]);
        }

        [Fact]
        public void A_journal_voucher_sheet_saves_one_voucher_with_its_ledger_lines()
        {
            string tag = "JV " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Columns 79, 80 and 81 fall on E, F and G and take each row's DrCr, Dr and Cr. The
            // two rows share J-1: one debits Expenses with 100 and the other credits 100.
            JObject ret = ImportWithFormat("JournalVoucher", new[] { "VoucherNo", "Date", "Narration", "LedgerName", "79", "80", "81" }, new object[] {
                new { VoucherNo = "J-1", Date = "05/05/2026", Narration = tag, LedgerName = "Expenses", DrCr = 0, Dr = 100, Cr = 0 },
                new { VoucherNo = "J-1", Date = "05/05/2026", Narration = tag, LedgerName = "CRD", DrCr = 1, Dr = 0, Cr = 100 } });

            // The two rows make one voucher, so one success is expected.
            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // The tagged voucher must have two detail lines, one for each sheet row.
            Assert.True("2" == Scalar("select count(*) from lanreriadata.etjournalvoucherdetail d join lanreriadata.etjournalvoucher v on v.id = d.vid where v.narration = '" + tag + "'"), (string)ret["JsonDataTable"]);
        }
    

        [Fact]
        public void A_cash_voucher_sheet_saves_a_voucher_posted_against_its_cash_ledger()
        {
            string tag = "CV " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The fields run A to H: VoucherNo, Date, DocNarration, CashBankLedger, Ledger, then
            // 79, 80 and 81 for DrCr, Dr and Cr. The row debits Expenses with 250 and names Bank
            // as the cash or bank ledger.
            JObject ret = ImportWithFormat("CashVoucher", new[] { "VoucherNo", "Date", "DocNarration", "CashBankLedger", "Ledger", "79", "80", "81" }, new object[] {
                new { VoucherNo = "C-1", Date = "06/05/2026", DocNarration = tag, CashBankLedger = "Bank", Ledger = "Expenses", DrCr = 0, Dr = 250, Cr = 0 } });

            // One row gives one voucher, and the query below finds it through the narration the
            // row sent as DocNarration.
            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // The bank ledger (BNK) takes the other side of the expense line.
            Assert.Equal("1320|250", Scalar("select m.vtype || '|' || t.amount::int from lanreriadata.etcbvouchermaster m join lanreriadata.ettransactionmaster t on t.vid = m.id"
                + " where m.narration = '" + tag + "' and t.glid = '5a7e0000-0000-4000-8000-0000000000a5' and t.debitcredit = 1"));
        }

        [Fact]
        public void A_cash_voucher_row_naming_an_on_behalf_division_by_its_code_saves_that_division()
        {
            // HO is the code of the division Head Office (Seed/configuration.sql).
            string tag = "CD " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // OnBehalfDivision sits fifth (E), before the ledger. The row gives the division's
            // code, not its name.
            JObject ret = ImportWithFormat("CashVoucher", new[] { "VoucherNo", "Date", "DocNarration", "CashBankLedger", "OnBehalfDivision", "Ledger", "79", "80", "81" }, new object[] {
                new { VoucherNo = "C-2", Date = "06/05/2026", DocNarration = tag, CashBankLedger = "Bank", OnBehalfDivision = "HO", Ledger = "Expenses", DrCr = 0, Dr = 50, Cr = 0 } });

            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // The stored division id equals Headers.DivisionID, which is also the division_id the
            // seeded session sends in its headers.
            Assert.Equal("5a7e0000-0000-4000-8000-000000000002", Scalar("select onbehalfofdivisionid from lanreriadata.etcbvouchermaster where narration = '" + tag + "'"));
        }

        [Fact]
        public void A_cash_voucher_row_whose_tds_ledger_cannot_be_made_is_reported_failed_though_later_lookups_succeed()
        {
            // Column 67 is the TDS ledger (a ledger is not made by a name alone) and 49 the bank name, looked up after it.
            string tag = "CT " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Ten fields, A to J. The row's TDSLedger falls on 67 (I) and BankName on 49 (J). The
            // TDS ledger name carries the tag, so it names a ledger this run has not made.
            JObject ret = ImportWithFormat("CashVoucher", new[] { "VoucherNo", "Date", "DocNarration", "CashBankLedger", "Ledger", "79", "80", "81", "67", "49" }, new object[] {
                new { VoucherNo = "C-3", Date = "06/05/2026", DocNarration = tag, CashBankLedger = "Bank", Ledger = "Expenses", DrCr = 0, Dr = 50, Cr = 0, TDSLedger = "TDS " + tag, BankName = "HDFC" } });

            // The failed row may show up in Message or in JsonDataTable, so the two are joined
            // before the search. The raw JSON text pins RowNo 0, voucher C-3 and the start of the
            // reason.
            Assert.Contains("\"RowNo\":0,\"VoucherNo\":\"C-3\",\"Reason\":\"Error in Ledger Detail", (string)ret["Message"] + (string)ret["JsonDataTable"]);
        }
    

        [Fact]
        public void A_delivery_note_sheet_saves_a_challan_for_its_party_with_its_item_lines()
        {
            string tag = "DN " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // ItemCode takes column E, where the row's Item property stands, with Qty 3 and Rate
            // 100.
            JObject ret = ImportWithFormat("DeliveryNote", new[] { "VoucherNo", "Date", "FooterNarration", "Party", "ItemCode", "Qty", "Rate" }, new object[] {
                new { VoucherNo = "D-1", Date = "08/05/2026", FooterNarration = tag, Party = "Shopmart", Item = "Formal Shirt", Qty = 3, Rate = 100 } });

            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // 770 is the delivery note's vtype. The detail line's quantity must be 3 and the bill
            // amount 3 × 100 = 300, each cast to int.
            Assert.Equal("770|5a7e0000-0000-4000-8000-0000000000c1|3|300", Scalar("select v.vtype || '|' || v.partyid || '|' || d.docqty::int || '|' || v.billamount::int from lanreriadata.etdelivery v"
                + " join lanreriadata.etdeliverydetail d on d.deliveryid = v.id where v.narration = '" + tag + "'"));
        }

        [Fact]
        public void A_delivery_note_line_keeps_the_warehouse_its_row_names_and_a_row_without_a_voucher_number_is_reported_failed()
        {
            // The second line's warehouse is Main godown (Seed/data.sql), the header's (the first row's) none; the third
            // row's voucher number cell is empty.
            string tag = "DG " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Rows one and two share G-1 and become one note with two lines. Row three has a null
            // voucher number, which Json.NET writes as JSON null.
            JObject ret = ImportWithFormat("DeliveryNote", new[] { "VoucherNo", "Date", "FooterNarration", "Party", "ItemCode", "Warehouse", "Qty", "Rate" }, new object[] {
                new { VoucherNo = "G-1", Date = "08/05/2026", FooterNarration = tag, Party = "Shopmart", Item = "Power bank", Warehouse = "", Qty = 1, Rate = 100 },
                new { VoucherNo = "G-1", Date = "08/05/2026", FooterNarration = tag, Party = "Shopmart", Item = "Formal Shirt", Warehouse = "Main godown", Qty = 1, Rate = 100 },
                new { VoucherNo = (string)null, Date = "08/05/2026", FooterNarration = tag, Party = "Shopmart", Item = "Formal Shirt", Warehouse = "", Qty = 1, Rate = 100 } });

            // Exactly one note saved and one row failed.
            Assert.True("Import Result: Success 1 Failed 1" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // Single fails unless exactly one failed row came back: the null voucher number at
            // zero-based row 2.
            Assert.Equal("2:VoucherNo cannot be left blank", JArray.Parse((string)ret["JsonDataTable"]).Select(row => (string)row["RowNo"] + ":" + (string)row["Reason"]).Single());
            // Exactly one detail line of the tagged note holds the seeded warehouse id. That is
            // the second row's line, while the first row's blank cell leaves its own line without
            // it.
            Assert.Equal("1", Scalar("select count(*) from lanreriadata.etdelivery v join lanreriadata.etdeliverydetail d on d.deliveryid = v.id"
                + " where v.narration = '" + tag + "' and d.godownid = '5a7e0000-0000-4000-8000-00000000e261'"));
        }

        [Fact]
        public void A_delivery_challan_takes_the_number_of_an_existing_delivery_note()
        {
            string tag = "DC " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The delivery note is saved first. Its narration ends in " note" so its number can be
            // read back alone.
            JObject note = ImportWithFormat("DeliveryNote", new[] { "VoucherNo", "Date", "FooterNarration", "Party", "ItemCode", "Qty", "Rate" }, new object[] {
                new { VoucherNo = "N-1", Date = "10/05/2026", FooterNarration = tag + " note", Party = "Shopmart", Item = "Formal Shirt", Qty = 1, Rate = 100 } });
            Assert.True(((string)note["Message"]).StartsWith("Import Result: Success 1"), (string)note["Message"] + (string)note["JsonDataTable"]);
            // Scalar returns the first output line, which here is the vno the note was given.
            string number = Scalar("select vno from lanreriadata.etdelivery where narration = '" + tag + " note'");

            // Numbers are handed out per document type: the challan (5) may carry the delivery note's (770) number.
            JObject challan = ImportWithFormat("DeliveryChallan", new[] { "VoucherNo", "VNo", "Date", "FooterNarration", "Party", "ItemCode", "Qty", "Rate" }, new object[] {
                new { VoucherNo = "C-1", VNo = number, Date = "10/05/2026", FooterNarration = tag + " challan", Party = "Shopmart", Item = "Formal Shirt", Qty = 1, Rate = 100 } });
            // The challan takes the note's number from its VNo column (B), while VoucherNo C-1
            // only names the sheet's document.
            Assert.True(((string)challan["Message"]).StartsWith("Import Result: Success 1"), (string)challan["Message"] + (string)challan["JsonDataTable"]);
            // The challan's vtype 5 and the reused number are checked in one value.
            Assert.Equal("5|" + number, Scalar("select vtype || '|' || vno from lanreriadata.etdelivery where narration = '" + tag + " challan'"));
        }

        [Fact]
        public void An_inter_branch_issue_sheet_saves_its_issue()
        {
            string tag = "IB " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The layout is the same as the delivery note's, except that Narration takes column C.
            JObject ret = ImportWithFormat("InterbranchIssue", new[] { "VoucherNo", "Date", "Narration", "Party", "ItemCode", "Qty", "Rate" }, new object[] {
                new { VoucherNo = "I-1", Date = "09/05/2026", Narration = tag, Party = "Shopmart", Item = "Formal Shirt", Qty = 4, Rate = 100 } });

            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // 1293 is the vtype the issue is stored under, in the same delivery table as notes and
            // challans.
            Assert.Equal("1293", Scalar("select vtype from lanreriadata.etdelivery where narration = '" + tag + "'"));
        }

        [Fact]
        public void A_cash_voucher_row_whose_ledger_is_not_found_is_reported_failed()
        {
            // The Ledger cell names no seeded ledger, while Bank is the same cash ledger the other
            // cash voucher tests save with.
            JObject ret = ImportWithFormat("CashVoucher", new[] { "VoucherNo", "Date", "CashBankLedger", "Ledger", "79", "80", "81" }, new object[] {
                new { VoucherNo = "C-9", Date = "06/05/2026", CashBankLedger = "Bank", Ledger = "No such ledger", DrCr = 0, Dr = 10, Cr = 0 } });

            // First takes the first failed row, and it throws if the table is empty.
            JToken failed = JArray.Parse((string)ret["JsonDataTable"]).First;
            // Row number and reason are joined and compared as one string, with the whole table as
            // the failure text.
            Assert.True("0:Ledger Not Proper" == (string)failed["RowNo"] + ":" + (string)failed["Reason"], (string)ret["JsonDataTable"]);
        }

        [Fact]
        public void A_blank_sheet_or_one_that_holds_no_rows_is_refused()
        {
            // json_data goes into the query unescaped here, so each case passes raw query text.
            // %20 reaches the service as a single space.
            Func<string, string> import = json => (string)m_Host.Call(Service, "Import_Master", "master_type=SalesOrder&format_name=&json_data=" + json)["Message"];
            // A blank value is refused as invalid input.
            Assert.Equal("Invalid Input: json_data", import("%20"));
            // The literal null is valid JSON but holds no rows, and it gets the format message
            // instead.
            Assert.Equal("Invalid excel format", import("null"));
        }

        [Fact]
        public void A_job_booking_sheet_reports_a_row_without_a_name_and_hands_each_named_row_to_the_save()
        {
            string name = "Job " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Row 0 has an empty name and row 1 the generated one. No format name is given, so the
            // default mapping is used.
            JObject ret = Import("JobBookingRepair", new object[] { new { Name = "" }, new { Name = name } });

            // Both rows end up in the failed table: the first for its blank name, the second
            // refused later by the save.
            JArray failed = JArray.Parse((string)ret["JsonDataTable"]);
            Assert.True("0:Name cannot be left blank" == (string)failed[0]["RowNo"] + ":" + (string)failed[0]["Reason"], (string)ret["JsonDataTable"]);
            // The named row reaches the save, which refuses a booking without its party.
            Assert.Equal("1:" + name, (string)failed[1]["RowNo"] + ":" + (string)failed[1]["VoucherNo"]);
        }

        // Waits for the stock posting's empty ids: SaveEtStockTrans sends "" for the ids a line lacks into uniqueidentifier columns.
        [Fact]
        public void An_opening_stock_sheet_receives_its_items_into_stock_and_reports_a_row_without_an_item()
        {
            string tag = "OS " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Opening stock rows carry Item, Qty, Rate, Date and Remark. The second row is empty
            // apart from a quantity of 1 and a rate of 0.
            JObject ret = Import("OpeningStock", new object[] {
                new { Item = "Formal Shirt", Qty = 5, Rate = 40, Date = "01/04/2026", Remark = tag }, new { Item = "", Qty = 1, Rate = 0, Date = "", Remark = "" } });

            // The empty row fails and the filled one is saved, and the count text must match
            // exactly.
            Assert.True("Import Result: Success 1 Failed 1" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // 782 is the stock entry's vtype. 5 units at a rate of 40 give an item value of 5 × 40
            // = 200, and ritag reads 0. The date is read day first, and the tag sent as Remark is
            // found as the narration.
            Assert.Equal("782|5|0|200|2026-04-01", Scalar("select vtype || '|' || stockqty::int || '|' || ritag || '|' || itemvalue::int || '|' || to_char(vdate, 'YYYY-MM-DD')"
                + " from lanreriadata.etstocktransfile where narration = '" + tag + "'"));
        }

        [Fact]
        public void A_production_order_sheet_saves_an_order_with_its_item_lines()
        {
            string tag = "PO " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Seven fields, A to G. The item comes from the row's Item property, which stands
            // where ItemCode is mapped.
            JObject ret = ImportWithFormat("ProdOrder", new[] { "VoucherNo", "Date", "Narration", "Party", "ItemCode", "Qty", "Rate" }, new object[] {
                new { VoucherNo = "P-1", Date = "07/05/2026", Narration = tag, Party = "Shopmart", Item = "Formal Shirt", Qty = 6, Rate = 100 } });

            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // 1279 is the order's vtype. The date is read back day first, and the item line,
            // joined through orderid, holds the quantity 6.
            Assert.Equal("1279|2026-05-07|6", Scalar("select o.vtype || '|' || to_char(o.vdate, 'YYYY-MM-DD') || '|' || i.docqty::int from lanreriadata.etorderfile o"
                + " join lanreriadata.etorderfileitems i on i.orderid = o.id where o.narration = '" + tag + "'"));
        }

        [Fact]
        public void A_production_order_row_with_a_party_reference_date_and_an_order_date_keeps_the_party_reference_date()
        {
            string tag = "PO " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Eleven fields, A to K. PartyRefDate (F) and OrderDate (H) differ, and the order's
            // refdate must keep the former.
            JObject ret = ImportWithFormat("ProdOrder", new[] { "VoucherNo", "Date", "Narration", "Party", "PartyRefNo", "PartyRefDate", "OrderNo", "OrderDate", "ItemCode", "Qty", "Rate" }, new object[] {
                new { VoucherNo = "P-2", Date = "07/05/2026", Narration = tag, Party = "Shopmart", PartyRefNo = "PR-7", PartyRefDate = "01/05/2026", OrderNo = "SO-7", OrderDate = "03/05/2026", Item = "Formal Shirt", Qty = 1, Rate = 100 } });

            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // refdocno and refdate hold the party reference, not the order number or the order
            // date.
            Assert.Equal("PR-7|2026-05-01", Scalar("select refdocno || '|' || to_char(refdate, 'YYYY-MM-DD') from lanreriadata.etorderfile where narration = '" + tag + "'"));
        }

        [Fact]
        public void A_business_partner_sheet_saves_numbered_partners_and_reports_a_row_without_a_name()
        {
            string name = "Partner " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // No format name is given. The second row is blank in every field, so it is the one
            // reported failed.
            JObject ret = Import("Party", new object[] { new { Name = name, Address1 = "12 Mill Road", Phone = "0221 5550", City = "Pune", State = "Maharashtra" }, new { Name = "", Address1 = "", Phone = "", City = "", State = "" } });

            Assert.True("Import Result: Success 1 Failed 1" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // 1663 is the partner's mastertype. City and state are stored as ids, so the query
            // joins their masters to read the names back.
            Assert.Equal("1663|12 Mill Road|0221 5550|Pune|Maharashtra", Scalar("select p.mastertype || '|' || p.address1 || '|' || p.phoneno || '|' || c.name || '|' || s.name from lanreriadata.mstbusinesspartner p"
                + " join lanreriadata.mstcity c on c.id = p.cityid join lanreriadata.mststate s on s.id = p.stateid where p.name = '" + name + "'"));
            // The sheet brought no code, so the code comes from numbering, and it must be exactly
            // four digits.
            Assert.Matches("^[0-9]{4}$", Scalar("select code from lanreriadata.mstbusinesspartner where name = '" + name + "'"));
        }

        [Fact]
        public void Regions_with_typed_codes_are_listed_with_their_codes()
        {
            // Region (1233) is set to typed codes, because the rows bring their own codes.
            NumberMasters(1233, 2);
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            JObject ret = Import("Region", new object[] { new { Name = "West Region " + tag, Code = "WR" + tag }, new { Name = "East Region " + tag, Code = "ER" + tag } });

            // The text has no Failed part: exactly two successes.
            Assert.True("Import Result: Success 2" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // ListType=13 of the mobile short list gives the regions, with lower-case name and
            // code fields.
            JArray regions = JArray.Parse((string)m_Host.Call("FWDataService", "Mobile_ShortList", "ListType=13&ListSubType=0&VType=0&ID=")["JsonDataTable"]);
            // Only this test's regions are kept, by the tag at the end of their names. They are
            // then sorted, which puts East before West.
            Assert.Equal(new[] { "East Region " + tag + ":ER" + tag, "West Region " + tag + ":WR" + tag },
                regions.Where(r => ((string)r["name"]).EndsWith(tag)).Select(r => (string)r["name"] + ":" + (string)r["code"]).OrderBy(r => r));
        }

        [Fact]
        public void Masters_of_two_common_types_are_numbered_each_from_its_own_counter()
        {
            // Blood groups (1218) and HSN codes (1197), both kept in MstCommon, numbered automatically.
            NumberMasters(1218, 3);
            NumberMasters(1197, 3);
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            // Two blood groups and then one HSN code are imported, all ending in the same tag.
            JObject groups = Import("BloodGroup", new object[] { new { Name = "A+ " + tag }, new { Name = "B+ " + tag } });
            Assert.True("Import Result: Success 2" == (string)groups["Message"], (string)groups["Message"] + (string)groups["JsonDataTable"]);

            JObject hsn = Import("HSNCodeMaster", new object[] { new { Name = "HSN " + tag } });
            Assert.True("Import Result: Success 1" == (string)hsn["Message"], (string)hsn["Message"] + (string)hsn["JsonDataTable"]);
            // string_agg sorts by mastertype, then by code. The HSN counter gives 1 to its only
            // row, and the blood group counter gives 1 and 2 to its two, so the types do not share
            // a count. These exact codes hold only if no earlier import in the run numbered these
            // types.
            Assert.Equal("1197:1,1218:1,1218:2", Scalar("select string_agg(mastertype || ':' || code, ',' order by mastertype, code) from lanreriadata.mstcommon where name like '% " + tag + "'"));
        }

        [Fact]
        public void A_ledger_sheet_saves_its_ledgers_through_the_ledger_save()
        {
            string name = "Ledger " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // "Ledger " is seven characters long, so Substring(7) leaves the six-digit tag as the
            // code. Under names the ledger group by its name.
            JObject ret = Import("GL", new object[] { new { Name = name, Code = name.Substring(7), Under = "Indirect Expenses" } });

            Assert.True("Import Result: Success 1" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // 2039 is the ledger's mastertype. The group is read back by name through glgroupid.
            Assert.Equal("2039|Indirect Expenses", Scalar("select l.mastertype || '|' || g.name from lanreriadata.mstledger l join lanreriadata.mstledgergroup g on g.id = l.glgroupid where l.name = '" + name + "'"));
        }

        [Fact]
        public void An_item_sheet_saves_its_items_through_the_item_master()
        {
            // The sheet brings the item codes, so the item master is first switched to typed
            // codes.
            TypeItemCodesIn();
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            JObject ret = Import("Item", new object[] { new { Name = "Steel Jug " + tag, Code = "SJ" + tag }, new { Name = "Steel Mug " + tag, Code = "SM" + tag } });

            Assert.True("Import Result: Success 2" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // Both items must be under mastertype 2124 with the sheet's codes. Ordering by code
            // puts SJ before SM.
            Assert.Equal("2124|SJ" + tag + ",2124|SM" + tag, Scalar("select string_agg(mastertype || '|' || code, ',' order by code) from lanreriadata.mstitem where name like 'Steel %" + tag + "'"));
        }

        [Fact]
        public void An_item_row_that_names_its_sub_group_under_Under_is_saved_in_it()
        {
            TypeItemCodesIn();
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            // Under names the item sub group by its seeded name.
            JObject ret = Import("Item", new object[] { new { Name = "Phone " + tag, Code = "PH" + tag, Under = "Smart phones" } });

            Assert.True("Import Result: Success 1" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // The expected id is the seeded sub group's.
            Assert.Equal("5a7e0000-0000-4000-8000-00000000e263", Scalar("select subgroupid from lanreriadata.mstitem where code = 'PH" + tag + "'"));
        }

        [Fact]
        public void With_multi_detail_UPCs_generated_an_imported_item_is_reported_saved()
        {
            TypeItemCodesIn();
            // Reads the whole company and division setup, changes the one Garment flag and saves
            // the object back, so every other setting is sent just as it was read.
            Func<int, JObject> generateUPC = yesNo =>
            {
                JObject setup = JObject.Parse((string)m_Host.Call("FWConfigurationService", "Display_CompanyDivisionSetup")["JsonDataTable"]);
                setup["Garment"]["GenerateMultiDetailUPC"] = yesNo;
                return m_Host.Call("FWConfigurationService", "Save_CompanyDivisionSetup", body: setup);
            };
            // Turning the flag on is checked outside the try, so a failed save stops the test
            // before any reset.
            Assert.Equal(NoError, (int)generateUPC(1)["ReturnCode"]);
            // The finally turns the flag off again even if the import check fails, because the
            // setup is shared with every later test in the run.
            try
            {
                string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
                JObject ret = Import("Item", new object[] { new { Name = "Denim Jacket " + tag, Code = "DJ" + tag } });

                Assert.True("Import Result: Success 1" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
                Assert.Equal("2124", Scalar("select mastertype from lanreriadata.mstitem where code = 'DJ" + tag + "'"));
            }
            finally
            {
                generateUPC(0);
            }
        }

        /// <summary>The header row of the import format workbook that DownloadExcelImportFormat gives for the type.</summary>
        private string[] DownloadedHeader(string masterType)
        {
            // format_id is left empty, as in the test for a type without a template.
            JObject format = m_Host.Call(Service, "DownloadExcelImportFormat", "master_type=" + masterType + "&format_id=");
            Assert.True((int)format["ReturnCode"] == NoError, (string)format["Message"]);
            // JsonDataTable holds the workbook bytes as a base64 JSON string, which Json.NET turns
            // into byte[]. An xlsx workbook is a zip archive, read here in memory.
            using (var workbook = new ZipArchive(new MemoryStream(JsonConvert.DeserializeObject<byte[]>((string)format["JsonDataTable"]))))
                return XDocument.Load(workbook.GetEntry("xl/worksheets/sheet1.xml").Open()).Descendants().Where(e => e.Name.LocalName == "t").Select(e => e.Value).ToArray();
        }

        [Fact]
        public void A_downloaded_import_format_filled_in_with_two_rows_imports_them()
        {
            // The customer template is downloaded, but its rows are imported as Party.
            string[] header = DownloadedHeader("CustomerMaster");

            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            // Each row is a dictionary keyed by every header in order, with Name filled in and
            // every other cell blank. A repeated header would make ToDictionary throw.
            Func<string, object> row = name => header.ToDictionary(column => column, column => column == "Name" ? name : "");
            JObject ret = Import("Party", new[] { row("Partner A " + tag), row("Partner B " + tag) });

            Assert.True("Import Result: Success 2" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // In LIKE, _ matches the single letter A or B.
            Assert.Equal("2", Scalar("select count(*) from lanreriadata.mstbusinesspartner where name like 'Partner _ " + tag + "'"));
        }

        [Fact]
        public void A_goods_receipt_note_filled_in_from_its_downloaded_format_imports_its_two_lines_with_the_Default_format()
        {
            string[] header = DownloadedHeader("GoodsReceiptNote");

            // The workbook heads the item column POItemID; the goods receipt note reads its item as ItemCode and its narration as FooterNarration.
            string tag = "GRN " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The quantities go as JSON numbers, as a sheet reader gives them: a whole one, then a fraction in the same column;
            // in a second sheet a whole one, then one kept as text in the sheet.
            Func<string, object, object> row = (item, qty) => header.ToDictionary(column => column, column => column == "VoucherNo" ? "G-1" : column == "Date" ? "11/05/2026"
                : column == "Narration" ? tag : column == "Party" ? "Shopmart" : column == "POItemID" ? item : column == "Qty" ? qty : column == "Rate" ? "100" : "");
            // Sheet one holds two lines of voucher G-1, with quantities 2 and 2.75, imported under
            // the format name Default instead of an empty name.
            JObject ret = Import("GoodsReceiptNote", new[] { row("Formal Shirt", 2), row("Power bank", 2.75) }, "Default");
            Assert.True("Import Result: Success 1" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // Sheet two reuses the voucher number and the tag. Its second quantity is the string
            // 3.5.
            ret = Import("GoodsReceiptNote", new[] { row("Formal Shirt", 2), row("Power bank", "3.5") }, "Default");

            Assert.True("Import Result: Success 1" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // Each sheet saved one receipt under vtype 1128, so grouping by vtype gives one row
            // with all four lines, sorted by item name and then quantity. docqty and stockqty both
            // equal what the sheet gave, fractions included.
            Assert.Equal("1128|Formal Shirt:2:2,Formal Shirt:2:2,Power bank:2.75:2.75,Power bank:3.5:3.5", Scalar("select v.vtype || '|' || string_agg(i.name || ':' || d.docqty::float || ':' || d.stockqty::float, ',' order by i.name, d.docqty) from lanreriadata.etdelivery v"
                + " join lanreriadata.etdeliverydetail d on d.deliveryid = v.id join lanreriadata.mstitem i on i.id = d.itemid where v.narration = '" + tag + "' group by v.vtype"));
        }

        [Fact]
        public void A_delivery_note_filled_in_from_its_downloaded_format_keeps_its_warehouse_with_the_Default_format()
        {
            // The Delivery workbook (given for the outward types) heads the warehouse column WarehouseName; the delivery note reads it
            // as Warehouse (Main godown, Seed/data.sql).
            string[] header = DownloadedHeader("CustomerSalesInvoice");
            string tag = "DW " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // One row is filled in by header name. The warehouse goes under WarehouseName, and Qty
            // and Rate go as text.
            JObject ret = Import("DeliveryNote", new[] { header.ToDictionary(column => column, column => column == "VoucherNo" ? "W-1" : column == "Date" ? "12/05/2026"
                : column == "Narration" ? tag : column == "Party" ? "Shopmart" : column == "POItemID" ? "Formal Shirt" : column == "WarehouseName" ? "Main godown"
                : column == "Qty" ? "1" : column == "Rate" ? "100" : "") }, "Default");

            Assert.True("Import Result: Success 1" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // The stored godownid, on the note itself, is the seeded warehouse's.
            Assert.Equal("770|5a7e0000-0000-4000-8000-00000000e261", Scalar("select vtype || '|' || godownid from lanreriadata.etdelivery where narration = '" + tag + "'"));
        }

        [Fact]
        public void A_stock_write_off_filled_in_from_its_downloaded_format_posts_its_quantity_with_the_Default_format()
        {
            // The Material Adjustment workbook heads the line columns Qty, Rate and Amount; the adjustment's material line reads them
            // under their ItemEnumGrid numbers.
            string[] header = DownloadedHeader("AdjustmentOut");
            string tag = "WD " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The write-off row fills no Party column. Qty 3 and Rate 100 go as text.
            JObject ret = Import("StockWriteOff", new[] { header.ToDictionary(column => column, column => column == "VoucherNo" ? "WD-1" : column == "Date" ? "13/05/2026"
                : column == "Narration" ? tag : column == "POItemID" ? "Formal Shirt" : column == "Qty" ? "3" : column == "Rate" ? "100" : "") }, "Default");

            Assert.True("Import Result: Success 1" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // The stock row, joined to the write-off by vid, must show the quantity 3.
            Assert.Equal("1342|3", Scalar("select m.vtype || '|' || s.stockqty::float from lanreriadata.etmaterialreceiptissue m"
                + " join lanreriadata.etstocktransfile s on s.vid = m.id where m.narration = '" + tag + "'"));
        }

        [Fact]
        public void An_item_group_sheet_saves_numbered_groups()
        {
            // Item group codes are numbered (automatic numbering of the item group master, 2102, four digits).
            JObject numbering = m_Host.Call("FWConfigurationService", "SaveUpdate_MasterNumberingSetup", body: new { DocumentID = 2102, CodeAutoMannual = 3, Startfrom = 1, NoOfDigits = 4 });
            Assert.True((int)numbering["ReturnCode"] == NoError, (string)numbering["Message"]);
            string name = "Group " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The row brings only a name, so the code is generated.
            JObject ret = Import("ItemGroups", new object[] { new { Name = name } });

            Assert.True("Import Result: Success 1" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // The group must have mastertype 2102 and a code of exactly four digits, as the setup
            // asked.
            Assert.Matches("^2102\\|[0-9]{4}$", Scalar("select mastertype || '|' || code from lanreriadata.mstitemgroup where name = '" + name + "'"));
        }

        [Fact]
        public void Territories_imported_after_their_numbering_setup_are_in_the_territory_list()
        {
            // Territory codes are typed in (manual numbering of the territory master, 2072).
            NumberMasters(2072, 2);
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            // Each territory brings its typed code, and Under is blank in both rows.
            JObject ret = Import("Territory", new object[] { new { Name = "North Territory " + tag, Code = "N" + tag, Under = "" }, new { Name = "South Territory " + tag, Code = "S" + tag, Under = "" } });

            Assert.True("Import Result: Success 2" == (string)ret["Message"], (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // ListType=30 of the mobile short list gives the territories.
            JArray territories = JArray.Parse((string)m_Host.Call("FWDataService", "Mobile_ShortList", "ListType=30&ListSubType=0&VType=0&ID=")["JsonDataTable"]);
            // Entries are flattened to code, a space and name, filtered by the tag and sorted, so
            // N comes before S.
            Assert.Equal(new[] { "N" + tag + " North Territory " + tag, "S" + tag + " South Territory " + tag },
                territories.Where(d => ((string)d["name"]).EndsWith(tag)).Select(d => (string)d["code"] + " " + (string)d["name"]).OrderBy(d => d));
        }

        [Fact]
        public void An_invoice_sheet_saves_an_invoice_worth_its_lines_with_a_balanced_posting()
        {
            string tag = "SI " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Seven fields, A to G: 3 units of the seeded item at 100.
            JObject ret = ImportWithFormat("Invoice", new[] { "VoucherNo", "Date", "Narration", "Party", "Item", "Qty", "Rate" }, new object[] {
                new { VoucherNo = "S-1", Date = "09/05/2026", Narration = tag, Party = "Shopmart", Item = "Formal Shirt", Qty = 3, Rate = 100 } });

            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // The invoice must be worth 3 × 100 = 300. Its postings, ordered by debitcredit, must
            // be one of 300 on side 0 and one of 300 on side 1, so they balance.
            Assert.Equal("300|0:300,1:300", Scalar("select i.billamount::float || '|' || (select string_agg(t.debitcredit || ':' || t.amount::float, ',' order by t.debitcredit)"
                + " from lanreriadata.ettransactionmaster t where t.vid = i.id) from lanreriadata.etbillfile i where i.narration = '" + tag + "'"));
        }
    }
}
