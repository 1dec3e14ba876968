using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SyreZa.Tests
{
    /// <summary>
    /// The order and invoice saves (SaveUpdate_Order, SaveUpdate_Invoice) through the started host: the import of a
    /// sheet hands each of its documents to them; the saved rows are read back from the test database.
    /// </summary>
    [Collection("host")]
    public class DocumentsTests
    {
        private const string Service = "FWImportService";
        private readonly HostFixture m_Host;

        public DocumentsTests(HostFixture host)
        {
            m_Host = host;
        }

        /// <summary>Saves the format (fields in sheet columns A, B, C ...) and imports the rows, whose properties come in that order.</summary>
        private JObject Import(string kind, string[] fields, object[] sheetRows)
        {
            string format = kind + " documents";
            JObject saved = m_Host.Call(Service, "SaveExcelColumnMapping", "vtype=" + kind + "&format_name=" + Uri.EscapeDataString(format),
                fields.Select((field, i) => new { Description = field, ExcelColumnNo = ((char)('A' + i)).ToString(), Remark = "" }).ToArray());
            Assert.True((int)saved["ReturnCode"] == 8000, (string)saved["Message"]);
            return m_Host.Call(Service, "Import_Master", "master_type=" + kind + "&format_name=" + Uri.EscapeDataString(format) + "&json_data=" + Uri.EscapeDataString(JsonConvert.SerializeObject(sheetRows)));
        }

        /// <summary>The first value the query gives in the test database.</summary>
        private static string Scalar(string sql)
        {
            var info = new System.Diagnostics.ProcessStartInfo("psql", "-h 127.0.0.1 -U syreza -d syreza_test -tAc \"" + sql + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            info.EnvironmentVariables["PGPASSWORD"] = "syreza";
            using (var process = System.Diagnostics.Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Split('\n')[0].Trim();
            }
        }

        [Fact]
        public void A_sales_order_is_saved_with_its_lines()
        {
            string tag = "SO " + Guid.NewGuid().ToString("N").Substring(0, 8);
            JObject ret = Import("SalesOrder", new[] { "VoucherNo", "Date", "Party", "Narration", "POItemID", "Qty", "Rate" }, new object[] {
                new { VoucherNo = "SO-1", Date = "06/05/2026", Party = "Shopmart", Narration = tag, Item = "Formal Shirt", Qty = 2, Rate = 150 } });

            Assert.True(((string)ret["Message"]).StartsWith("Import Result: Success 1"), (string)ret["Message"] + " " + (string)ret["JsonDataTable"]);
            Assert.Equal("20|2026-05-06|1", Scalar("select vtype || '|' || to_char(vdate, 'YYYY-MM-DD') || '|' || (select count(*) from lanreriadata.etorderfileitems i where i.orderid = o.id) from lanreriadata.etorderfile o where narration = '" + tag + "'"));
            Assert.Equal("2|150", Scalar("select docqty::float || '|' || rate::float from lanreriadata.etorderfileitems i join lanreriadata.etorderfile o on o.id = i.orderid where o.narration = '" + tag + "'"));
        }
    }
}
