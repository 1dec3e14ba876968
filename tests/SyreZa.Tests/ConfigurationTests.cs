/*
 * Drives the configuration service end to end through the shared host. Each test sends m_Host.Call
 * the service name, a method, an optional query string, an optional JSON body and optional
 * headers, then reads the JObject that comes back: ReturnCode equals NoError on success, Message
 * explains a failure, and JsonDataTable holds the result as JSON text. Most tests save a record
 * and read it back through the matching display call. Some look at the stored data directly
 * through GetMiscData, the redis-cli tool or the mysql client. Every test works on the same seeded
 * databases, so a test that changes a shared setup either puts it back or sends a whole
 * replacement.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SyreZa.Tests
{
    /// <summary>
    /// FWConfigurationService through the started host: the company operations first.
    /// </summary>
    [Collection("host")]
    public class ConfigurationTests
    {
        /// <summary>
        /// ReturnCode that every success check expects; any other value is treated as a refusal or
        /// failure.
        /// </summary>
        private const int NoError = 8000;
        /// <summary>
        /// Service name sent with every configuration call; the few FWDataService calls spell their
        /// service out in full.
        /// </summary>
        private const string Service = "FWConfigurationService";
        // LANRERIAMenuMaster.Sales / .Purchase / .Party / .Item and LANRERIAControlNames.Date, as a JSON body carries them.
        private const int Sales = 744;
        /// <summary>
        /// Query strings name these menu entries as text (ObjectID=Sales, DocumentType=Purchase),
        /// while JSON bodies and returned rows carry the numbers below, so a check against a row
        /// compares with these constants.
        /// </summary>
        private const int Purchase = 743;
        private const int Party = 908;
        private const int Item = 914;
        /// <summary>
        /// Sent as ControlName in the UI validation rule and looked for again in the rows that come
        /// back.
        /// </summary>
        private const int DateControl = 2;
        /// <summary>
        /// Set once by the constructor and shared by every test method of the class.
        /// </summary>
        private readonly HostFixture m_Host;

        /// <summary>
        /// xUnit passes in the fixture of the "host" collection, so all test classes in that
        /// collection use one started host rather than each starting its own.
        /// </summary>
        public ConfigurationTests(HostFixture host)
        {
            m_Host = host;
        }

        /// <summary>
        /// Reads a list result: the test fails with the server's Message unless ReturnCode is
        /// NoError, and JsonDataTable is then parsed as a JSON array of row objects. A call whose
        /// JsonDataTable holds a single object is parsed with JObject.Parse instead.
        /// </summary>
        private static JArray Rows(JObject ret)
        {
            // Checking the code first means a refused call fails here with its message rather than
            // later with a parse error on an empty or missing JsonDataTable.
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            return JArray.Parse((string)ret["JsonDataTable"]);
        }

        // GetData sends the query in lower case (its ConvertInLowerCase default), so a column comes back named as
        // the lowered select list writes it, as SQL Server names result columns: rows are read case-insensitively.
        private static string Field(JToken row, string name)
        {
            // Gives null when the row has no such column, because Json.NET's string conversion of
            // a missing token yields null; callers that accept a missing value add "?? ...". The
            // cast to JObject throws if a row is not an object.
            return (string)((JObject)row).GetValue(name, System.StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void The_user_sees_the_companies_mapped_to_him()
        {
            // The seeded admin session is mapped to exactly one company, so Assert.Single fails if
            // the list is empty or has more than one entry.
            JArray companies = Rows(m_Host.Call(Service, "GetCompanyListforUser"));

            JToken company = Assert.Single(companies);
            // The true argument makes the comparison ignore case, since the server may write the
            // GUID in a different case from Headers.CompanyID.
            Assert.Equal(Headers.CompanyID, Field(company, "ID"), true);
            Assert.Equal("SyreZa Test Company", Field(company, "CompanyName"));
            // The database name must match the one the seeded session carries in its headers.
            Assert.Equal(Headers.DBName, Field(company, "DBName"));
        }

        [Fact]
        public void Every_company_is_listed()
        {
            // Unlike the user's list this one may hold other companies, such as one another test
            // inserts briefly, so only the presence of the seeded ID is checked.
            JArray companies = Rows(m_Host.Call(Service, "GetAllCompanyList"));

            // GUIDs are compared without regard to case for the same reason as in the user's
            // company list.
            Assert.Contains(companies, c => string.Equals(Field(c, "ID"), Headers.CompanyID, System.StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void Company_info_gives_the_book_and_accounting_periods()
        {
            // The company is chosen by query string; JsonDataTable here holds one object, not a
            // row array, so Rows is not used.
            JObject ret = m_Host.Call(Service, "GetCompanyInfo", "CompanyID=" + Headers.CompanyID);

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject info = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal("SyreZa Test Company", (string)info["Name"]);
            // StartsWith accepts any text after the day-first date, so a time part added to the
            // period start still passes.
            Assert.StartsWith("01/04/2026", (string)info["BookPeriod"]["from_period"]);
            Assert.StartsWith("01/04/2026", (string)info["AccountingPeriod"]["from_period"]);
        }

        [Fact]
        public void The_company_master_is_displayed_for_editing()
        {
            // Display_ names the call that fills a master form for editing; its JsonDataTable
            // nests the main fields under "Basic".
            JObject ret = m_Host.Call(Service, "Display_CompanyInfo", "ID=" + Headers.CompanyID);

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject info = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal("SyreZa Test Company", (string)info["Basic"]["Name"]);
            Assert.Equal(Headers.DBName, (string)info["Basic"]["DBName"]);

            // Another company is displayed under its own ID, which a save of the record updates.
            string other = "5a7e0000-0000-4000-8000-0000000000fe";
            // Written straight into the company master table through the fixture's SQL helper,
            // because the test needs a second company the seed does not contain.
            HostFixture.Scalar("insert into lanreriacompany.companymaster (id, companyname, dbname) values ('" + other + "', 'Other Company', 'LANRERIAData')");
            JObject shown = m_Host.Call(Service, "Display_CompanyInfo", "ID=" + other);
            // Deleted before any assertion runs, so a failing check below still leaves the company
            // table as the seed made it.
            HostFixture.Scalar("delete from lanreriacompany.companymaster where id = '" + other + "'");
            Assert.True((int)shown["ReturnCode"] == NoError, (string)shown["Message"]);
            // The ID read back is the one asked for, not the session's company, which shows the
            // display is keyed by the query's ID.
            Assert.Equal(other, (string)JObject.Parse((string)shown["JsonDataTable"])["Basic"]["ID"], ignoreCase: true);
        }

        [Fact]
        public void An_unknown_company_is_refused()
        {
            // A well-formed GUID that names no company, so the refusal comes from the lookup and
            // not from parsing the ID.
            JObject ret = m_Host.Call(Service, "GetCompanyInfo", "CompanyID=5a7e0000-0000-4000-8000-0000000000ff");

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            // Only the start of the message is fixed, which leaves room for any detail the server
            // appends after it.
            Assert.StartsWith("Invalid CompanyID", (string)ret["Message"]);
        }

        [Fact]
        public void A_message_template_is_saved_listed_and_deleted()
        {
            // A fresh ID for each run keeps this template apart from ones saved by earlier runs
            // against the same database.
            string id = System.Guid.NewGuid().ToString();
            // The body carries the document as the number Sales, while the list call below names
            // it as text; empty SendTo and SendToFix arrays and an empty DivisionIDs send no
            // recipients and no divisions.
            var template = new { ID = id, DocumentID = Sales, Name = "Order received", Subject = "Your order", Message = "Thank you.", MessageType = 0, SendTo = new int[0], SendToFix = new string[0], DivisionIDs = "" };

            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_MessageTemplate", body: template)["ReturnCode"]);
            // The template must be listed by its Name under the document it was saved for.
            Assert.Contains(Rows(m_Host.Call(Service, "GetMessageTemplateList", "ObjectID=Sales")), t => Field(t, "Name") == "Order received");

            // Deleting by ID is what the next list call checks for.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "Delete_MessageTemplate", "ID=" + id)["ReturnCode"]);
            JObject after = m_Host.Call(Service, "GetMessageTemplateList", "ObjectID=Sales");
            // With no template left the list answers DataNotExists with an empty JsonDataTable.
            string left = (string)after["JsonDataTable"];
            // The substitution turns an empty or missing JsonDataTable into an empty array, so
            // DoesNotContain passes instead of JArray.Parse throwing.
            Assert.DoesNotContain(JArray.Parse(string.IsNullOrEmpty(left) ? "[]" : left), t => Field(t, "Name") == "Order received");
        }

        [Fact]
        public void A_message_template_comes_back_with_its_divisions()
        {
            string id = System.Guid.NewGuid().ToString();
            // Same shape as the template above, but DivisionIDs carries the seeded division.
            var template = new { ID = id, DocumentID = Sales, Name = "Order shipped", Subject = "Shipped", Message = "On its way.", MessageType = 0, SendTo = new int[0], SendToFix = new string[0], DivisionIDs = Headers.DivisionID };
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_MessageTemplate", body: template)["ReturnCode"]);

            // The display needs both the template ID and the document name; its JsonDataTable is
            // one object.
            JObject shown = JObject.Parse((string)m_Host.Call(Service, "Display_MessageTemplate", "ID=" + id + "&ObjectID=Sales")["JsonDataTable"]);
            // Contains, compared without case, accepts a DivisionIDs value that holds several IDs
            // or separators around the seeded one.
            Assert.Contains(Headers.DivisionID, (string)shown["DivisionIDs"], System.StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void UI_control_validation_is_saved_and_displayed()
        {
            // The body is an array of rules, one per control; empty MinDate and MaxDate and zero
            // limits set no range on the date control.
            var rule = new[] { new { ControlName = DateControl, action = 0, AllowBlank = false, TabStop = true, MinDate = "", MaxDate = "", MinValue = 0.0, MaxValue = 0.0 } };

            // ObjectType in the query names the document whose controls the rules belong to.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_UIControlValidation", "ObjectType=Sales", rule)["ReturnCode"]);

            JArray rules = Rows(m_Host.Call(Service, "Display_UIControlValidation", "ObjectType=Sales"));
            // TabStop is read back as a boolean and must still be true for the date control.
            Assert.Contains(rules, r => (int)r["ControlName"] == DateControl && (bool)r["TabStop"]);
        }

        [Fact]
        public void The_narration_of_a_document_is_saved()
        {
            // %20 is the URL encoding of a space, so the narration stored is two words; only the
            // return code is checked.
            JObject ret = m_Host.Call(Service, "SaveUpdate_NarrationConfiguration", "VType=Sales&Narration=Goods%20sold");

            Assert.Equal(NoError, (int)ret["ReturnCode"]);
        }

        [Fact]
        public void The_division_setup_comes_back_as_saved()
        {
            // The setup is read as displayed rather than built by hand, so the test sends back
            // every field the server expects.
            JObject setup = DivisionSetup();

            // The defaults shown before any save are not all what a save keeps: an empty item balance display list
            // is stored as "" and read back as one default level, and the next save writes that level's text into
            // ItemBalanceString. Once those have settled, a saved setup comes back as it was.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "Save_CompanyDivisionSetup", body: setup)["ReturnCode"]);
            // The second save sends what the server shows after the first one, which is where the
            // settled defaults described above come from.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "Save_CompanyDivisionSetup", body: DivisionSetup())["ReturnCode"]);
            JObject saved = DivisionSetup();
            Assert.Equal(NoError, (int)m_Host.Call(Service, "Save_CompanyDivisionSetup", body: saved)["ReturnCode"]);
            // Compares the serialized JSON text of both objects, so field order as well as every
            // value must match after the third save.
            Assert.Equal(saved.ToString(), DivisionSetup().ToString());
        }

        /// <summary>
        /// Reads the current division setup; the test fails with the server's message unless the
        /// display succeeds, and the JSON object is returned as parsed.
        /// </summary>
        private JObject DivisionSetup()
        {
            JObject shown = m_Host.Call(Service, "Display_CompanyDivisionSetup");
            Assert.True((int)shown["ReturnCode"] == NoError, (string)shown["Message"]);
            return JObject.Parse((string)shown["JsonDataTable"]);
        }

        [Fact]
        public void The_custom_menu_is_saved()
        {
            // The body is a bare array of menu numbers.
            JObject ret = m_Host.Call(Service, "SaveCustomMenu", body: new[] { Sales, Purchase });

            Assert.Equal(NoError, (int)ret["ReturnCode"]);
            // The custom menu is read back with each entry's StringID, the text name of the menu
            // entry.
            JArray menu = Rows(m_Host.Call(Service, "GetCustomMenu"));
            // Sorting makes the check independent of the server's order; Assert.Equal on sequences
            // demands exactly these two names, so the save must leave no earlier entries in the
            // list.
            Assert.Equal(new[] { "Purchase", "Sales" }, menu.Select(m => Field(m, "StringID")).OrderBy(n => n));
        }

        [Fact]
        public void The_financial_years_of_the_book_period_are_listed()
        {
            // JsonDataTable is parsed directly without checking ReturnCode; a failed call shows up
            // as a parse error or as a wrong count.
            JArray years = JArray.Parse((string)m_Host.Call(Service, "GetFinancialPeriodList")["JsonDataTable"]);

            // The seed defines exactly one financial year inside the book period.
            JToken year = Assert.Single(years);
            Assert.StartsWith("01/04/2026", (string)year["from_period"]);
            // The year ends on a day-first date; StartsWith again accepts a trailing time part.
            Assert.StartsWith("31/03/2027", (string)year["to_period"]);
        }

        [Fact]
        public void The_briefcase_keeps_what_is_put_in_it()
        {
            // The body is an array of briefcase entries; ObjectType is the Sales number and an
            // empty ImageName sends no image.
            var entries = new[] { new { CommonInfo = new { ID = System.Guid.NewGuid().ToString() }, ObjectType = Sales, Caption = "Sales", ImageName = "", ToolTipText = "Sales invoices" } };

            // MasterType in the query names the kind of master the entries are saved for.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_ConfigureBriefcase", "MasterType=Sales", entries)["ReturnCode"]);

            // The display takes no query and lists every briefcase entry, so the check looks for
            // this one among them.
            JArray briefcase = Rows(m_Host.Call(Service, "Display_ConfigureBriefcase"));
            Assert.Contains(briefcase, e => (int)e["ObjectType"] == Sales && (string)e["Caption"] == "Sales");
        }

        [Fact]
        public void The_user_master_is_displayed_with_its_group()
        {
            // Headers.UserID is the seeded session user, so this displays the user the tests run
            // as.
            JObject ret = m_Host.Call(Service, "Display_UserInfo", "ID=" + Headers.UserID);

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject user = JObject.Parse((string)ret["JsonDataTable"]);
            // The seeded session user is named admin.
            Assert.Equal("admin", (string)user["Basic"]["Name"]);
            // The session user's group ID, the same group the group display and the permission
            // tests use.
            Assert.Equal("5a7e0000-0000-4000-8000-000000000005", (string)user["Basic"]["UserGroupID"], true);
        }

        [Fact]
        public void A_user_group_is_displayed_with_its_rights()
        {
            // The seeded administrators group, whose ID the user display above reports.
            JObject ret = m_Host.Call(Service, "Display_UserGroup", "ID=5a7e0000-0000-4000-8000-000000000005");

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject group = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal("Administrators", (string)group["Name"]);
            // IsAdmin and Active are booleans in the returned object; both must be set on the
            // seeded group.
            Assert.True((bool)group["IsAdmin"]);
            Assert.True((bool)group["Active"]);
        }

        [Fact]
        public void The_document_numbering_comes_back_as_saved()
        {
            // The body sets the numbering for the Sales document; the field names match the
            // server's spelling as sent.
            var numbering = new { CodeAutoMannual = 1, NoOfDigits = 5, DocumentID = Sales, Startfrom = 1 };

            JObject saved = m_Host.Call(Service, "SaveUpdate_DocumentNumberingSetup", body: numbering);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "Display_DocumentNumberingSetup", "ObjectID=Sales");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // NoOfDigits read back shows the save was stored for the document the display names.
            Assert.Equal(5, (int)JObject.Parse((string)ret["JsonDataTable"])["NoOfDigits"]);
        }

        [Fact]
        public void The_billing_setup_of_sales_invoices_is_displayed()
        {
            // The document type is sent by name, with no body.
            JObject ret = m_Host.Call(Service, "Display_BillingSetup", "DocumentType=SalesInvoice");

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // JToken.Parse accepts either an object or an array, so the test only requires the
            // display to give valid JSON of some shape.
            Assert.NotNull(JToken.Parse((string)ret["JsonDataTable"]));
        }

        /// <summary>
        /// Runs a query against the company database through the data service and returns its rows;
        /// a failed query fails the test with the server's message.
        /// </summary>
        private JArray CompanyDB(string query)
        {
            // EscapeDataString keeps the spaces, quotes, commas and parentheses of the SQL intact
            // inside the query string; IsCompanyDB=true chooses the company database, and calls
            // that read postings pass false instead.
            return Rows(m_Host.Call("FWDataService", "GetMiscData", "Query=" + System.Uri.EscapeDataString(query) + "&IsCompanyDB=true"));
        }

        /// <summary>
        /// Runs one redis-cli command and returns its standard output with surrounding whitespace
        /// removed; the exit code is not checked, so a failed command shows up as empty or
        /// unexpected text.
        /// </summary>
        private static string Redis(string command)
        {
            // UseShellExecute must be false for standard output to be redirected, and redis-cli
            // has to be found on the path of the test process.
            var psi = new System.Diagnostics.ProcessStartInfo("redis-cli", command) { RedirectStandardOutput = true, UseShellExecute = false };
            using (var p = System.Diagnostics.Process.Start(psi))
            {
                // Reading the whole output before WaitForExit keeps the child from blocking on a
                // full output pipe while this process waits for it to exit.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Trimming drops the newline redis-cli ends its reply with, so the value can be
                // put straight into a query string.
                return output.Trim();
            }
        }

        /// <summary>
        /// Runs SQL through the mysql client against the local MariaDB server and returns the
        /// result as text; -N leaves out the column names and -B gives tab-separated columns and
        /// one line per row.
        /// </summary>
        private static string MariaDB(string sql)
        {
            // The SQL is wrapped in double quotes on the command line, so the statements passed in
            // must use single quotes for their literals, as every caller does.
            var psi = new System.Diagnostics.ProcessStartInfo("mysql", "-h127.0.0.1 -P3306 -usyreza -psyreza -N -B -e \"" + sql + "\"")
            { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            using (var p = System.Diagnostics.Process.Start(psi))
            {
                // Both streams are read to their end before waiting, and the error text is kept to
                // explain a non-zero exit.
                string output = p.StandardOutput.ReadToEnd();
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                // A statement the server rejects fails the test here with the client's error
                // output as the message.
                Assert.True(p.ExitCode == 0, error);
                // Trimmed so the last row has no trailing newline; two rows read back as
                // "First\t12.50\nSecond\t7.00".
                return output.Trim();
            }
        }

        [Fact]
        public void The_structure_update_writes_the_default_grid_columns()
        {
            // Only the static structure is updated; the flags leave the company and data
            // structures alone.
            JObject ret = m_Host.Call(Service, "UpdateStructure", "UpdateCompany=false&UpdateData=false&UpdateStatic=true");

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // FCAUIGridGroup.LEDGER (1): its first column is the ledger, 200 wide.
            JToken first = CompanyDB("Select DataField, Width From ConUIGridColumn Where GridGroup In (1) And Sequence In (1)").Single();
            Assert.Equal("Ledger", Field(first, "DataField"));
            // Field converts the numeric column to text, which is why the width is compared with
            // "200".
            Assert.Equal("200", Field(first, "Width"));
        }

        [Fact]
        public void A_grid_import_format_is_saved_and_listed()
        {
            // FormatString lists the grid columns joined by '|', and EvaluationField names one of
            // them.
            var format = new { FormatID = 0, GridName = "Grid_Sales", FormatName = "Sales lines", FormatString = "Item|Qty|Rate", EvaluationField = "Item" };

            JObject saved = m_Host.Call(Service, "SaveGridImportFormat", body: format);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // The list is read by grid name, which the save sent as GridName.
            JArray formats = Rows(m_Host.Call(Service, "GetGridImportFormat", "GridType=Grid_Sales"));
            Assert.Contains(formats, f => Field(f, "FormatName") == "Sales lines" && Field(f, "FormatString") == "Item|Qty|Rate");
        }

        [Fact]
        public void The_service_info_names_the_program()
        {
            JObject ret = m_Host.Call(Service, "GetServiceInfo");

            Assert.Equal(NoError, (int)ret["ReturnCode"]);
            // JsonDataTable here is checked as plain text, not parsed, and must include the
            // program's executable name.
            Assert.Contains("SyreZa.exe", (string)ret["JsonDataTable"]);
        }

        /// <summary>Copies the seeded SQL Server database LANRERIATransfer into the MariaDB database named.</summary>
        private JObject TransferTo(string mySqlDBName)
        {
            // SQL Server takes its port after a comma in ServerName, so the seeded server is
            // reached at the fixture's SqlPort; MySQL takes its port as a separate field.
            var info = new
            {
                SQLInfo = new { ServerName = "127.0.0.1," + HostFixture.SqlPort, UserName = "sa", Password = "syreza", DBName = "LANRERIATransfer" },
                MySQLInfo = new { ServerName = "127.0.0.1", Port = "3306", UserName = "syreza", Password = "syreza", DBName = mySqlDBName }
            };
            // The raw response is returned so each caller can assert success or failure itself.
            return m_Host.Call(Service, "TransferDataFromSQLToMySQL", body: info);
        }

        [Fact]
        public void The_data_is_copied_from_SQL_Server_to_MySQL()
        {
            // Prepares the target database so the run does not depend on earlier runs: both tables
            // exist, the check table starts empty, and REPLACE puts a stale row into the second
            // table without failing when it is already there.
            MariaDB("CREATE DATABASE IF NOT EXISTS syreza_transfer; CREATE TABLE IF NOT EXISTS syreza_transfer.MstTransferCheck "
                + "(ID char(36) PRIMARY KEY, Name varchar(100), Amount decimal(18,2), VDate datetime); DELETE FROM syreza_transfer.MstTransferCheck; "
                + "CREATE TABLE IF NOT EXISTS syreza_transfer.MstTransferEmpty (ID char(36) PRIMARY KEY, Name varchar(100)); "
                + "REPLACE INTO syreza_transfer.MstTransferEmpty VALUES ('5a7e0000-0000-4000-8000-0000000000ca', 'Stale');");
            // The copy reads the seeded SQL Server database and writes into the MySQL database
            // just prepared.
            JObject ret = TransferTo("syreza_transfer");

            // JsonDataTable is added to the failure message because a failed transfer reports its
            // detail there, as the next test shows.
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"] + (string)ret["JsonDataTable"]);
            // The two seeded rows arrive with their amounts in the column's two-decimal form,
            // sorted by name and tab-separated by the mysql client.
            Assert.Equal("First\t12.50\nSecond\t7.00", MariaDB("SELECT Name, Amount FROM syreza_transfer.MstTransferCheck ORDER BY Name"));
            // A table emptied in SQL Server is emptied in MySQL too.
            Assert.Equal("0", MariaDB("SELECT COUNT(*) FROM syreza_transfer.MstTransferEmpty"));
        }

        /// <summary>
        /// The transfer empties each MySQL table before copying into it; here that delete is made
        /// to fail so the test can see what happens to the table.
        /// </summary>
        [Fact]
        public void A_MySQL_table_that_cannot_be_emptied_is_reported_and_not_refilled()
        {
            // The old row is still referenced from another MySQL table, so the delete before the copy fails.
            MariaDB("CREATE DATABASE IF NOT EXISTS syreza_transfer_kept; DROP TABLE IF EXISTS syreza_transfer_kept.TrnTransferCheckUse; "
                + "DROP TABLE IF EXISTS syreza_transfer_kept.MstTransferCheck; CREATE TABLE syreza_transfer_kept.MstTransferCheck "
                + "(ID char(36) PRIMARY KEY, Name varchar(100), Amount decimal(18,2), VDate datetime) ENGINE=InnoDB; "
                + "INSERT INTO syreza_transfer_kept.MstTransferCheck VALUES ('5a7e0000-0000-4000-8000-0000000000c9', 'Old', 1, NULL); "
                + "CREATE TABLE syreza_transfer_kept.TrnTransferCheckUse (CheckID char(36), FOREIGN KEY (CheckID) REFERENCES syreza_transfer_kept.MstTransferCheck (ID)) ENGINE=InnoDB; "
                + "INSERT INTO syreza_transfer_kept.TrnTransferCheckUse VALUES ('5a7e0000-0000-4000-8000-0000000000c9');");
            // The same seeded source is copied, but into the database whose check table cannot be
            // emptied.
            JObject ret = TransferTo("syreza_transfer_kept");

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            // The failing statement is reported in JsonDataTable, not in Message.
            Assert.Contains("Delete From MstTransferCheck", (string)ret["JsonDataTable"]);
            // The table still holds only its old row: no seeded row was copied in after the delete
            // failed.
            Assert.Equal("Old", MariaDB("SELECT Name FROM syreza_transfer_kept.MstTransferCheck ORDER BY Name"));
        }

        /// <summary>
        /// One policy shared by the policy tests: at least 6 characters, 1 upper-case letter, 1
        /// lower-case letter and 1 digit, and 3 login attempts.
        /// </summary>
        private static readonly object Policy = new { MinimumLength = 6, MinimumUcaseChar = 1, MinimumLcaseChar = 1, MinimumNoOfDigits = 1, MaxLoginAttempts = 3 };

        [Fact]
        public void The_password_policy_is_saved_and_displayed()
        {
            // Only the return code of the save is checked; the display below shows what was
            // stored.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_PasswordAdministration", body: Policy)["ReturnCode"]);

            JObject ret = m_Host.Call(Service, "Display_PasswordAdministration");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject policy = JObject.Parse((string)ret["JsonDataTable"]);
            // Two of the five limits are enough to show the saved policy, not a default one, comes
            // back.
            Assert.Equal(6, (int)policy["MinimumLength"]);
            Assert.Equal(3, (int)policy["MaxLoginAttempts"]);
        }

        [Fact]
        public void A_password_is_changed_by_giving_the_old_one()
        {
            // %23 is the URL encoding of '#', so the new password sent meets the shared policy: 9
            // characters with upper- and lower-case letters and digits.
            JObject ret = m_Host.Call(Service, "ChangePasswordByOldPassword", "UserName=pwchange&NewPassword=Next%23456a&OldPassword=Start%23123");

            // The Message is shown if the change is refused, for example when the old password
            // does not match.
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // SHA-256 of "Next#456a", as the password is kept.
            Assert.Equal("383262a209d4d489f4a516768d325fe525f3c870c89d84a531ba3cb948dfff18",
                Field(CompanyDB("Select Password From UserMaster Where UserName In ('pwchange')").Single(), "Password"));
        }

        [Fact]
        public void A_password_is_reset()
        {
            // The user is chosen by ID; the check below reads the same user's row by its user
            // name.
            JObject ret = m_Host.Call(Service, "ResetPassword", "UserID=5a7e0000-0000-4000-8000-0000000000a2");

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // The "?? \"\"" treats a null password the same as an empty one, so either outcome of
            // the reset passes.
            Assert.Equal("", Field(CompanyDB("Select Password From UserMaster Where UserName In ('pwreset')").Single(), "Password") ?? "");
        }

        /// <summary>
        /// Each case breaks one rule of the shared policy: "Ab1" has every kind of character but
        /// only 3 of the 6 needed, "abcdef1" lacks an upper-case letter, "ABCDEF1" lacks a
        /// lower-case one and "Abcdefg" lacks a digit.
        /// </summary>
        [Theory]
        [InlineData("Ab1", "InvalidInput: MsgMinimumCharacterMustRequireForAValidPassword")]
        [InlineData("abcdef1", "InvalidInput: MsgMinimumUpperCaseMustRequire")]
        [InlineData("ABCDEF1", "InvalidInput: MsgMinimumLowerCaseMustRequire")]
        [InlineData("Abcdefg", "InvalidInput: MsgMinimumDigitsMustRequire")]
        public void A_new_password_against_the_policy_is_refused(string password, string message)
        {
            // The policy is saved first so each case sees the same limits, whatever policy another
            // test left behind.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_PasswordAdministration", body: Policy)["ReturnCode"]);

            // The password is escaped for the query string; the old password is a throwaway value,
            // since the expected answer is the policy message, not the old-password one.
            JObject ret = m_Host.Call(Service, "ChangePasswordByOldPassword", "UserName=pwchange&NewPassword=" + System.Uri.EscapeDataString(password) + "&OldPassword=x");

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            // The exact message names the rule that was broken.
            Assert.Equal(message, (string)ret["Message"]);
        }

        [Fact]
        public void A_new_user_whose_password_is_against_the_policy_is_not_saved()
        {
            // Saved first for the same reason as in the theory above: the refusal must come from
            // these limits.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_PasswordAdministration", body: Policy)["ReturnCode"]);
            // The admin record is used as a template so every required field of a new user is
            // filled in.
            JObject user = JObject.Parse((string)m_Host.Call(Service, "Display_UserInfo", "ID=" + Headers.UserID)["JsonDataTable"]);
            // A fresh ID and a new name make this a new user rather than an edit of admin.
            user["Basic"]["ID"] = System.Guid.NewGuid().ToString();
            user["Basic"]["Name"] = "pwpolicy";
            // Three characters, short of the policy's minimum of six.
            user["Basic"]["Password"] = "Ab1";

            // new_mode=true asks for an insert.
            JObject ret = m_Host.Call(Service, "Save_UserInfo", "new_mode=true", user);

            Assert.Equal("InvalidInput: MsgMinimumCharacterMustRequireForAValidPassword", (string)ret["Message"]);
            // No row with the new name exists in the user table, so the refused save wrote
            // nothing.
            Assert.Empty(CompanyDB("Select ID From UserMaster Where UserName In ('pwpolicy')"));
        }

        [Fact]
        public void A_password_change_without_the_right_old_password_or_OTP_is_refused()
        {
            // Each check pins the exact refusal text; none of these calls checks ReturnCode.
            JObject byOld = m_Host.Call(Service, "ChangePasswordByOldPassword", "UserName=pwreset&NewPassword=Other%23789b&OldPassword=Wrong%23000");
            Assert.Equal("Old Password not Correct", (string)byOld["Message"]);

            // An OTP that was never generated for the user must be refused.
            JObject byOtp = m_Host.Call(Service, "ChangePassword", "UserName=pwreset&NewPassword=Other%23789b&OTP=123456");
            Assert.Equal("OTP not Correct", (string)byOtp["Message"]);

            // The seeded user pwreset has no phone number, so no OTP can be sent.
            JObject otp = m_Host.Call(Service, "GenerateOTPForChangePassword", "UserName=pwreset");
            Assert.Equal("Phone No. not define for the user", (string)otp["Message"]);
        }

        [Fact]
        public void A_password_is_reset_by_the_otp_sent_to_the_users_phone()
        {
            // ServerType 1 is saved as the SMS gateway, with its URL pointing at the fixture's
            // local HTTP endpoint on GeocodePort, so sending the OTP needs no outside service.
            var sms = new[] { new { ID = System.Guid.NewGuid().ToString(), ServerType = 1, ServerDescription = "SMS gateway", ServerName_URL = "http://127.0.0.1:" + HostFixture.GeocodePort + "/maps/api/geocode/json", PortNo = "", SSLRequired = false, TimeOut = 30 } };
            // The body is an array of server entries, like the mail server saved in another test.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_CommunicationServerConfiguration", body: sms)["ReturnCode"]);

            // The seeded user otpreset must have a phone number, since the generation succeeds.
            JObject otp = m_Host.Call(Service, "GenerateOTPForChangePassword", "UserName=otpreset");
            Assert.True((int)otp["ReturnCode"] == NoError, (string)otp["Message"]);
            // The OTP goes to the phone only, never back to the caller: the test reads the one the program keeps in Redis.
            Assert.True(string.IsNullOrEmpty((string)otp["JsonDataTable"]), "the OTP came back to the caller");
            // The key is built from segments joined by '|', the middle one being the user name the
            // OTP was generated for.
            string sent = Redis("GET SyreZa|otpreset|ChangePasswordOTP");

            // The OTP read from Redis is sent back, so a match proves the service checks against
            // the value it stored.
            JObject changed = m_Host.Call(Service, "ChangePassword", "UserName=otpreset&NewPassword=Other%23789b&OTP=" + sent);
            Assert.True((int)changed["ReturnCode"] == NoError, (string)changed["Message"]);
        }

        [Fact]
        public void The_columns_of_a_grid_are_configured()
        {
            // An empty ID leaves it to the server to give the column row its ID.
            var columns = new[] { new { ID = "", Name = "Item", BandName = "", Caption = "Item name", Width = 180 } };

            // GridType in the query names the grid whose columns are saved.
            JObject saved = m_Host.Call(Service, "SaveUpdate_DataGridViewConfiguration", "GridType=Grid_SalesReturn", columns);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // The display needs the document type as well as the grid name.
            JArray shown = Rows(m_Host.Call(Service, "Display_DataGridViewConfiguration", "VType=SalesReturn&GridType=Grid_SalesReturn"));
            // Name, Caption and Width must all come back as sent, Width as an integer.
            Assert.Contains(shown, c => (string)c["Name"] == "Item" && (string)c["Caption"] == "Item name" && (int)c["Width"] == 180);
        }

        [Fact]
        public void A_mail_distribution_list_is_saved_and_displayed()
        {
            string id = System.Guid.NewGuid().ToString();
            // The list's Detail holds one contact, with its ID left empty for the server to fill.
            var list = new { ID = id, Name = "Accounts", Detail = new[] { new { Name = "Ravi", MobileNo = "9800000001", Email = "ravi@example.com", Fax = "", ID = "", Type = 0 } } };

            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_MailDistributionList", body: list)["ReturnCode"]);

            JObject ret = m_Host.Call(Service, "Display_MailDistributionList", "ID=" + id);
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // The contact's e-mail comes back in the first Detail row of the displayed object.
            Assert.Equal("ravi@example.com", (string)JObject.Parse((string)ret["JsonDataTable"])["Detail"][0]["Email"]);
        }

        [Fact]
        public void A_notification_is_configured()
        {
            string id = System.Guid.NewGuid().ToString();
            // The date is sent as day-first text; UserTypes is a string value.
            var note = new { ID = id, Date = "14/12/2026", Subject = "Stock count", UserTypes = "0", Description = "Count on Friday" };

            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_NotificationConfiguration", body: note)["ReturnCode"]);

            JObject ret = m_Host.Call(Service, "Display_NotificationConfiguration", "ID=" + id);
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // The subject read back by ID shows the notification was stored under the ID sent.
            Assert.Equal("Stock count", (string)JObject.Parse((string)ret["JsonDataTable"])["Subject"]);
        }

        [Fact]
        public void A_mobile_device_is_registered_for_a_user()
        {
            // DeviceID is the key the display is queried by; UserIDs holds the session user's ID.
            var device = new { DeviceID = "van-001", DeviceName = "Van 1", TrackingTimeMinute = 5, UserIDs = Headers.UserID };

            JObject saved = m_Host.Call(Service, "SaveUpdate_MobileDeviceData", body: device);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "Display_MobileDeviceData", "DeviceID=van-001");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject shown = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal("Van 1", (string)shown["DeviceName"]);
            // StartsWith, ignoring case, allows the stored list to end with a separator after the
            // ID, as the next test shows it does.
            Assert.StartsWith(Headers.UserID, (string)shown["UserIDs"], System.StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void A_mobile_device_saved_again_keeps_only_its_new_users()
        {
            // Two seeded users, joined by a comma in the first save.
            const string Clerk = "5a7e0000-0000-4000-8000-0000000000a1", Auditor = "5a7e0000-0000-4000-8000-0000000000a2";
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_MobileDeviceData", body: new { DeviceID = "IMEI-356938035643809", DeviceName = "Counter", UserIDs = Clerk + "," + Auditor })["ReturnCode"]);
            // Saving the same device again with one user replaces its user list rather than adding
            // to it.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_MobileDeviceData", body: new { DeviceID = "IMEI-356938035643809", DeviceName = "Counter", UserIDs = Auditor })["ReturnCode"]);

            JObject shown = JObject.Parse((string)m_Host.Call(Service, "Display_MobileDeviceData", "DeviceID=IMEI-356938035643809")["JsonDataTable"]);
            // Worked through: the first save holds the clerk and the auditor, the second only the
            // auditor, and the display returns that one ID followed by a comma.
            Assert.Equal(Auditor + ",", (string)shown["UserIDs"], true);
        }

        [Fact]
        public void The_rights_of_a_user_group_are_saved_and_displayed()
        {
            // The seeded managers group in object group 1; the same query serves the save and the
            // display.
            const string Managers = "UserGroupID=5a7e0000-0000-4000-8000-0000000000b1&ObjectGroupID=1";
            // Only two rights are set; every right left out of the body must come back false.
            var rights = new[] { new { ObjectID = Sales, Master_View = true, Transaction_New = true } };

            Assert.Equal(NoError, (int)m_Host.Call(Service, "Save_UserGroupPermission", Managers, rights)["ReturnCode"]);

            // Single fails if the Sales row is missing or listed twice.
            JToken sales = Rows(m_Host.Call(Service, "Display_UserGroupPermission", Managers)).Single(r => (int)r["ObjectID"] == Sales);
            Assert.True((bool)sales["Transaction_New"]);
            // Transaction_Delete was never sent, so it is stored as false.
            Assert.False((bool)sales["Transaction_Delete"]);
        }

        [Fact]
        public void The_rights_of_an_unknown_user_group_are_refused()
        {
            // A well-formed GUID that names no group.
            JObject ret = m_Host.Call(Service, "Display_UserGroupPermission", "UserGroupID=5a7e0000-0000-4000-8000-0000000000ff&ObjectGroupID=1");

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            Assert.Equal("Invalid UserGroupID", (string)ret["Message"]);
        }

        [Fact]
        public void The_rights_of_a_group_of_users_are_displayed()
        {
            // A new group made by this test, so its rights start from nothing.
            string id = System.Guid.NewGuid().ToString();
            var group = new { ID = id, Name = "Cashiers", Description = "Cash counter", IsAdmin = false, Active = true, OwnershipID = "", UserType = 5 };
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_UserGroup", body: group)["ReturnCode"]);
            string cashiers = "UserGroupID=" + id + "&ObjectGroupID=1";
            // Each document gets a different mix of rights, so a right put on the wrong row would
            // show below.
            var rights = new[] { new { ObjectID = Sales, Transaction_View = true, Transaction_New = true, Transaction_Delete = false },
                new { ObjectID = Purchase, Transaction_View = true, Transaction_New = false, Transaction_Delete = true } };
            Assert.Equal(NoError, (int)m_Host.Call(Service, "Save_UserGroupPermission", cashiers, rights)["ReturnCode"]);

            // Both documents' rows come back for the new group in object group 1.
            JArray shown = Rows(m_Host.Call(Service, "Display_UserGroupPermission", cashiers));
            Assert.True((bool)shown.Single(r => (int)r["ObjectID"] == Sales)["Transaction_New"]);
            // Purchase keeps the delete right that was sent only for it.
            Assert.True((bool)shown.Single(r => (int)r["ObjectID"] == Purchase)["Transaction_Delete"]);
        }

        [Fact]
        public void The_data_level_rights_of_a_user_are_saved_and_displayed()
        {
            // A seeded branch, sent both as the only allowed branch and as the default.
            const string Branch = "5a7e0000-0000-4000-8000-0000000000b7";
            // The rights are saved for a seeded user other than the session's own.
            var rights = new { UserID = "5a7e0000-0000-4000-8000-0000000000a1", AllowedBranch = Branch, DefaultBranchID = Branch };

            JObject saved = m_Host.Call(Service, "Save_UserDataLevelRight", body: rights);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // A user-type session (5) reads the rights of the user asked for.
            JObject ret = m_Host.Call(Service, "Display_UserDataLevelRight", "UserID=" + rights.UserID, headers: Headers.Seeded().With("user_type", "5"));
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject shown = JObject.Parse((string)ret["JsonDataTable"]);
            // Contains allows AllowedBranch to come back as a list that holds the branch.
            Assert.Contains(Branch, (string)shown["AllowedBranch"]);
            // DefaultBranchID must come back exactly, with no separator.
            Assert.Equal(Branch, (string)shown["DefaultBranchID"]);
        }

        [Fact]
        public void A_default_branch_outside_the_allowed_ones_is_refused()
        {
            // The default branch is not in the allowed list, so the save must be refused.
            var rights = new { UserID = "5a7e0000-0000-4000-8000-0000000000a2", AllowedBranch = "5a7e0000-0000-4000-8000-0000000000b8", DefaultBranchID = "5a7e0000-0000-4000-8000-0000000000b7" };

            JObject ret = m_Host.Call(Service, "Save_UserDataLevelRight", body: rights);

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            // The refusal text is fixed exactly.
            Assert.Equal("Default Branch Not Selected In Allowed Branch", (string)ret["Message"]);
        }

        [Fact]
        public void A_communication_server_is_configured()
        {
            string id = System.Guid.NewGuid().ToString();
            // ServerType 0 is saved with PortNo as text and a 30-second time-out.
            var servers = new[] { new { ID = id, ServerType = 0, ServerDescription = "Office mail", ServerName_URL = "127.0.0.1", PortNo = "2525", SSLRequired = false, TimeOut = 30 } };

            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_CommunicationServerConfiguration", body: servers)["ReturnCode"]);

            JArray shown = Rows(m_Host.Call(Service, "Display_CommunicationServerConfiguration"));
            // The entry is found by its ID, ignoring case, among every configured server.
            Assert.Contains(shown, c => string.Equals((string)c["ID"], id, System.StringComparison.OrdinalIgnoreCase) && (string)c["PortNo"] == "2525");
        }

        [Fact]
        public void A_user_is_restricted_to_an_IP_address()
        {
            // User is sent as an id and name pair; the name given is that seeded user's name.
            var restrictions = new[] { new { User = new { id = "5a7e0000-0000-4000-8000-0000000000a1", name = "pwchange" }, IPAddress = "10.0.0.7" } };

            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_UserIPRestriction", body: restrictions)["ReturnCode"]);

            JArray shown = Rows(m_Host.Call(Service, "Display_UserIPRestriction"));
            // The display returns the user name as sent, along with the address.
            Assert.Contains(shown, r => (string)r["User"]["name"] == "pwchange" && (string)r["IPAddress"] == "10.0.0.7");
        }

        [Fact]
        public void A_shortcut_key_of_the_user_is_saved_and_displayed()
        {
            string id = System.Guid.NewGuid().ToString();
            // RowStatus 1: a new row; modifier Ctrl (131072) with key S (83).
            var keys = new[] { new { ID = id, ObjectType = 0, ModifierKey = 131072, ShortKeys = 83, RowStatus = 1 } };

            // MasterType in the query names the kind of master the keys are saved for; the same
            // value is used to read them back.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_UserShortCutKeys", "MasterType=UserShortcutConfig", keys)["ReturnCode"]);

            JArray shown = Rows(m_Host.Call(Service, "Display_UserShortCutKeys", "MasterType=UserShortcutConfig"));
            // The row is found by its ID, and the key code must come back unchanged.
            Assert.Contains(shown, k => string.Equals((string)k["ID"], id, System.StringComparison.OrdinalIgnoreCase) && (int)k["ShortKeys"] == 83);
        }

        [Fact]
        public void A_users_font_is_kept_with_its_size()
        {
            // Name and size are sent as separate query values.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "UpdateUserFont", "FontName=Verdana&FontSize=11")["ReturnCode"]);

            JObject ret = m_Host.Call(Service, "Display_UserInfo", "ID=" + Headers.UserID);
            // Worked through: the font Verdana at size 11 is stored in the one FontName field as
            // "Verdana,11".
            Assert.Equal("Verdana,11", (string)JObject.Parse((string)ret["JsonDataTable"])["Basic"]["FontName"]);
        }

        [Fact]
        public void The_user_profile_is_saved_and_displayed()
        {
            // The profile is saved for the session user; an empty UserImage sends no picture.
            var profile = new { Address1 = "12 Park Street", CityName = "Kolkata", Phone = "033-2200", Cell = "9800000002", Email = "admin@example.com", UserImage = "" };

            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_UserProfile", body: profile)["ReturnCode"]);

            // The display takes no query, so it reads the session user's profile.
            JObject ret = m_Host.Call(Service, "Display_UserProfile");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject shown = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal("12 Park Street", (string)shown["Address1"]);
            Assert.Equal("Kolkata", (string)shown["CityName"]);
        }

        [Fact]
        public void The_production_tests_of_a_mobile_product_type_are_configured()
        {
            // A new product type ID for each run.
            string type = System.Guid.NewGuid().ToString();
            // LANRERIAMobileProductionTestType.Common_Display (1) and FTP_Upload (11).
            var config = new { ProductTypeID = type, ProductTypeName = "Feature phone", Common_Test = new[] { new { TestType = 1, Value = "Pass" } }, FTP_Test = new[] { new { TestType = 11, Value = "2 MB" } } };

            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_MobileProductionConfiguration", body: config)["ReturnCode"]);

            JObject ret = m_Host.Call(Service, "Display_MobileProductionConfiguration", "ProductTypeID=" + type);
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject shown = JObject.Parse((string)ret["JsonDataTable"]);
            // Each list of tests keeps its own values.
            Assert.Equal("2 MB", (string)shown["FTP_Test"][0]["Value"]);
            Assert.Equal("Pass", (string)shown["Common_Test"][0]["Value"]);
        }

        [Fact]
        public void A_user_is_mapped_to_a_company_for_a_period()
        {
            // A seeded user other than the session's own.
            const string User = "5a7e0000-0000-4000-8000-0000000000a1";
            var period = new { from_period = "01/04/2026", to_period = "31/03/2027" };
            // The names are left empty because the mapping is keyed by the IDs; the same period is
            // sent for permissions and reports.
            var mapping = new[] { new { User = new { id = User, name = "" }, Company = new { id = Headers.CompanyID, name = "" }, Allowed = true, PermissionPeriod = period, ReportPeriod = period } };

            // MasterType=UserMaster says the mappings are keyed by user; the display below uses
            // the same value.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "Save_UserCompanyMapping", "MasterType=UserMaster", mapping)["ReturnCode"]);

            // UserCompanyID names the user whose mappings are listed; the row is picked by company
            // ID, ignoring case.
            JToken company = Rows(m_Host.Call(Service, "Display_UserCompanyMapping", "MasterType=UserMaster&UserCompanyID=" + User))
                .Single(c => string.Equals((string)c["Company"]["id"], Headers.CompanyID, System.StringComparison.OrdinalIgnoreCase));
            Assert.True((bool)company["Allowed"]);
            // The end of the permission period comes back as day-first text, with room for a
            // trailing time part.
            Assert.StartsWith("31/03/2027", (string)company["PermissionPeriod"]["to_period"]);
        }

        [Fact]
        public void A_gallery_image_is_displayed_as_saved()
        {
            string id = System.Guid.NewGuid().ToString();
            // The image data is sent as base64 text; Inactive is false.
            var image = new { ID = id, Date = "14/12/2026", Subject = "New showroom", UserTypes = "0", ImageData = "iVBORw0KGgo=", Inactive = false };

            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_ImageGallaryConfiguration", body: image)["ReturnCode"]);

            JObject ret = m_Host.Call(Service, "Display_ImageGallaryConfiguration", "ID=" + id);
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // The stored image text must come back unchanged.
            Assert.Equal("iVBORw0KGgo=", (string)JObject.Parse((string)ret["JsonDataTable"])["ImageData"]);
        }

        // A layout saved as a master list (kind 1, LANRERIAMasterListType.MLT_Currency 17) or an edit list (kind 2,
        // LANRERIAMenuMaster.Sales_Quotation 752) is what the list and edit-list reads give back.
        [Theory]
        [InlineData(1, 17, "DisplayListviewConfiguration", "listViewType=MLT_Currency")]
        [InlineData(2, 752, "DisplayEditListConfiguration", "ObjectType=Sales_Quotation")]
        public void A_list_layout_comes_back_as_saved(int kind, int list, string display, string query)
        {
            // The layout's ID is fresh each run, and the display must return it, so the read gives
            // back this layout and not an older one for the same list.
            string id = System.Guid.NewGuid().ToString();
            // MasterList_EditList picks the kind of list from the theory's data; IDColumn,
            // AllColumn, FromClause and TransferColumn are stored as text.
            var layout = new { ID = id, MasterList_EditList = kind, ListType = list, IDColumn = "ID", AllColumn = "Name", FromClause = "From MstCurrency", TransferColumn = "Name",
                ColumnDetail = new[] { new { ID = System.Guid.NewGuid().ToString(), Name = "Name", Caption = "Currency", Width = 150 } } };

            JObject saved = m_Host.Call(Service, "SaveUpdate_ListViewConfiguration", body: layout);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // The display method and its query come from the theory's data, one for each kind of
            // list.
            JObject ret = m_Host.Call(Service, display, query);
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject shown = JObject.Parse((string)ret["JsonDataTable"]);
            // ID is compared ignoring case, since the server may change the case of a GUID.
            Assert.Equal(id, (string)shown["ID"], true);
            Assert.Equal("Currency", (string)shown["ColumnDetail"][0]["Caption"]);
            Assert.Equal("From MstCurrency", (string)shown["FromClause"]);
        }

        [Fact]
        public void The_default_ledgers_come_back_as_saved()
        {
            // The current setup is kept to be saved back at the end.
            JArray before = Rows(m_Host.Call(Service, "Display_DefaultGLSetup"));
            // A deep clone lets the setup be changed while before stays as it was, for the restore
            // below.
            JArray setup = (JArray)before.DeepClone();
            // LANRERIADefaultLedger.Advance (1) on the seeded ledger Office Rent.
            setup.Single(g => (int)g["GLType"] == 1)["GL"]["id"] = "5a7e0000-0000-4000-8000-00000000da01";

            JObject saved = m_Host.Call(Service, "SaveUpdate_DefaultGLSetup", body: setup);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);
            JArray shown = Rows(m_Host.Call(Service, "Display_DefaultGLSetup"));
            // Only the ledger's ID was sent; the display fills in the name from it.
            Assert.Equal("Office Rent", (string)shown.Single(g => (int)g["GLType"] == 1)["GL"]["name"]);
            // Saving the original setup back leaves the other default ledgers as the seed made
            // them for other tests.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_DefaultGLSetup", body: before)["ReturnCode"]);
        }

        [Fact]
        public void The_payroll_posting_ledgers_come_back_as_saved()
        {
            // LANRERIAPayExtraComponent.EarnedAllowanceFour (4): salaries post to Office Rent, wages to Rent.
            var none = new { id = "", name = "" };
            // Only the ledger IDs matter in the body; the display fills in the names.
            var setup = new[] { new { Component = 4, ComponentName = "Allowance 4", MapMaster = none, SalaryGL = new { id = "5a7e0000-0000-4000-8000-00000000da01", name = "" }, SalarySL = none,
                WagesGL = new { id = "5a7e0000-0000-4000-8000-00000000da02", name = "" }, WagesSL = none } };

            JObject saved = m_Host.Call(Service, "SaveUpdate_HRPayrollGLSetup", body: setup);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);
            // Single fails if component 4 is missing or appears twice.
            JToken shown = Rows(m_Host.Call(Service, "Display_HRPayrollGLSetup")).Single(c => (int)c["Component"] == 4);
            Assert.Equal("Office Rent", (string)shown["SalaryGL"]["name"]);
            Assert.Equal("Rent", (string)shown["WagesGL"]["name"]);
            // Saving an empty array leaves no payroll posting ledgers behind for other tests.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_HRPayrollGLSetup", body: new object[0])["ReturnCode"]);
        }

        [Fact]
        public void A_document_UDF_and_report_launcher_come_back_as_saved()
        {
            // An id and name pair with both empty, used where no ledger, report or view is chosen.
            var none = new { id = "", name = "" };
            var setup = new
            {
                ListDocumentSetup = new object[0], ListUserSetup = new object[0],
                // A UDF row without a caption is not kept.
                ListDocumentUDFSetup = new[] { new { Index = 0, Applicable = true, Description = "Site", FieldType = 0, AllowBlank = false }, new { Index = 1, Applicable = false, Description = "", FieldType = 0, AllowBlank = false } },
                ListReportLauncherSetup = new[]
                {
                    new { Name = "Party ledger", TargetObject = Party, TargetReport = none, TargetView = none, TargetControls = new[] { new { Name = "Party", ValueType = 0 } } },
                    new { Name = "Item stock", TargetObject = Item, TargetReport = none, TargetView = none, TargetControls = new[] { new { Name = "Item", ValueType = 0 } } }
                }
            };

            // The document type is named in the query; the same name is used for the display.
            JObject saved = m_Host.Call(Service, "Save_DocumentSetup", "DocumentType=Sales_Quotation", setup);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "Display_DocumentSetup", "DocumentType=Sales_Quotation");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject shown = JObject.Parse((string)ret["JsonDataTable"]);
            // Single proves the uncaptioned UDF row was dropped and the captioned one kept.
            JToken udf = shown["ListDocumentUDFSetup"].Single();
            Assert.Equal("Site", (string)udf["Description"]);
            Assert.True((bool)udf["Applicable"]);
            // The launcher is picked by the name it was saved with.
            JToken party = shown["ListReportLauncherSetup"].Single(l => (string)l["Name"] == "Party ledger");
            Assert.Equal("Party", (string)party["TargetControls"][0]["Name"]);
            // Captioned by the name LANRERIAMenuMaster declares first for the value (908 is also FORM_LM_MST_6, PartyMasterId ...).
            Assert.Equal("Party", (string)party["TargetObjectName"]);
            // The item launcher is named from its target object as well.
            Assert.Equal("Item", (string)shown["ListReportLauncherSetup"].Single(l => (string)l["Name"] == "Item stock")["TargetObjectName"]);
            // The launcher list for the document, read by its VType name, includes the saved
            // launcher by name.
            Assert.Contains(Rows(m_Host.Call(Service, "GetReportLauncherList", "VType=Sales_Quotation")), l => Field(l, "LauncherName") == "Party ledger");
        }

        [Fact]
        public void The_attendance_UDFs_come_back_as_saved()
        {
            // AskInDoc is sent as a boolean here, while the item extra fields below send it as a
            // number.
            var udfs = new[] { new { ID = System.Guid.NewGuid().ToString(), Sequence = 1, Description = "Shift", FieldType = 0, AllowBlank = true, AskInDoc = true } };

            // MasterUDFType in the query picks the set of master UDFs saved.
            JObject saved = m_Host.Call(Service, "SaveUpdate_MasterUDF", "MasterUDFType=Attendance", udfs);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // Single means the attendance set holds only this row after the save, so the save
            // replaces the whole set.
            JToken shown = Rows(m_Host.Call(Service, "Display_MasterUDF", "MasterUDFType=Attendance")).Single();
            Assert.Equal("Shift", (string)shown["Description"]);
            Assert.True((bool)shown["AskInDoc"]);
        }

        [Fact]
        public void The_ledger_attributes_come_back_as_saved()
        {
            // Sequence 1 is the first attribute slot.
            var attributes = new[] { new { ID = System.Guid.NewGuid().ToString(), Sequence = 1, Description = "Cost centre", AllowBlank = true } };

            JObject saved = m_Host.Call(Service, "SaveUpdate_GLAttributeSetup", body: attributes);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // As with the attendance UDFs, Single shows the saved array replaced the whole
            // attribute set.
            JToken shown = Rows(m_Host.Call(Service, "Display_GLAttributeSetup")).Single();
            Assert.Equal("Cost centre", (string)shown["Description"]);
            Assert.Equal(1, (int)shown["Sequence"]);
        }

        [Fact]
        public void The_settings_and_status_of_an_integration_come_back_as_saved()
        {
            // The integration type is named in the query, with empty bank and user IDs; the same
            // query keys the save, the status change and the display.
            const string Shopify = "bank_id=&user_id=&IntType=SHOPIFY";

            // The settings are sent as a JSON string escaped into the query, not as a body.
            JObject saved = m_Host.Call(Service, "SaveUpdate_Integration_Config", Shopify + "&JSONData=" + System.Uri.EscapeDataString("{\"shop\":\"demo\"}"));
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);
            // The status is changed by a separate call after the settings are saved.
            JObject started = m_Host.Call(Service, "Update_Integration_ConfigStatus", Shopify + "&Status=Start");
            Assert.True((int)started["ReturnCode"] == NoError, (string)started["Message"]);

            JObject ret = m_Host.Call(Service, "Display_Integration_Config", Shopify);
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject shown = JObject.Parse((string)ret["JsonDataTable"]);
            // config_value comes back as the same JSON text that was sent.
            Assert.Equal("{\"shop\":\"demo\"}", (string)shown["config_value"]);
            // LANRERIAIntegrationConfigStatus.start.
            Assert.Contains((string)shown["status"], new[] { "2", "start" });
        }

        [Fact]
        public void The_login_offers_the_divisions_of_the_user()
        {
            // Single: the seeded session user may log in to exactly one division.
            JToken division = Rows(m_Host.Call(Service, "GetDivisionListforUser")).Single();

            // The division is the seeded one every division-scoped test uses.
            Assert.Equal("Head Office", Field(division, "Name"));
        }

        [Fact]
        public void A_default_report_view_of_a_user_comes_back_as_saved()
        {
            string view = System.Guid.NewGuid().ToString();
            // An empty ID asks for a new override row; ObjectID 752 is sent as a number, and only
            // the IDs are given.
            var overrides = new[] { new { ID = "", ObjectID = 752, User = new { id = "5a7e0000-0000-4000-8000-0000000000a1", name = "" },
                Division = new { id = Headers.DivisionID, name = "" }, Report = new { id = "", name = "" }, View = new { id = view, name = "" } } };

            // ReportType in the query picks the kind of override; the display below reads the same
            // kind.
            JObject saved = m_Host.Call(Service, "SaveUpdate_DefaultReportOverride", "ReportType=Report", overrides);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // Single means the saved array stands for every override of this kind, replacing
            // earlier ones.
            JToken shown = Rows(m_Host.Call(Service, "Display_DefaultReportOverride", "ReportType=Report")).Single();
            Assert.Equal(view, (string)shown["View"]["id"], true);
            // The user's and the division's names are filled in by the display from the IDs.
            Assert.Equal("pwchange", (string)shown["User"]["name"]);
            Assert.Equal("Head Office", (string)shown["Division"]["name"]);
        }

        [Fact]
        public void An_authorisation_group_comes_back_with_its_users()
        {
            string id = System.Guid.NewGuid().ToString();
            // The id "All" is sent for each attribute mapping, in place of a list of IDs.
            var all = new { id = "All", name = "" };
            // The three UserAssignedBasedOn values of 0 go with the "All" mappings, and the single
            // detail row assigns one seeded user.
            var group = new { ID = id, GroupName = "Approvers", UserAssignedBasedOn1 = 0, UserAssignedBasedOn2 = 0, UserAssignedBasedOn3 = 0,
                Detail = new[] { new { ID = System.Guid.NewGuid().ToString(), User = new { id = "5a7e0000-0000-4000-8000-0000000000a1", name = "" }, Attribute1MappingIDs = all, Attribute2MappingIDs = all, Attribute3MappingIDs = all } } };

            JObject saved = m_Host.Call(Service, "SaveUpdate_AuthorizationGroup", body: group);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "Display_AuthorizationGroup", "ID=" + id);
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject shown = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal("Approvers", (string)shown["GroupName"]);
            // The detail row's user comes back by ID, compared ignoring case.
            Assert.Equal("5a7e0000-0000-4000-8000-0000000000a1", (string)shown["Detail"][0]["User"]["id"], true);
        }

        [Fact]
        public void A_print_format_is_copied_with_its_query_lines()
        {
            string id = System.Guid.NewGuid().ToString();
            var none = new { id = "", name = "" };
            // Two query lines, each naming a table, are saved with the format.
            var format = new { ReportID = id, ReportName = "Tax invoice A4", FileName = "TaxInvoiceA4.repx", ObjectType = Sales, DefaultNoOfCopies = 1, QueryDetail = new[] {
                new { ID = System.Guid.NewGuid().ToString(), DesignerQuery = none, TableName = "Invoice", QueryExecutionType = 3, WhereInColumn = "ID" },
                new { ID = System.Guid.NewGuid().ToString(), DesignerQuery = none, TableName = "Lines", QueryExecutionType = 3, WhereInColumn = "VID" } } };
            // Only the return code of the save is checked; the copy below shows what was stored.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_DocumentPrintConfiguration", body: format)["ReturnCode"]);

            // The copy is named in the query with %20 for spaces and points back to the saved
            // format by its ReportID.
            JObject copied = m_Host.Call(Service, "Copy_DocumentPrintConfiguration", "ObjectID=Sales&ReportName=Tax%20invoice%20A5%20copy&CopyFromReportID=" + id);
            Assert.True((int)copied["ReturnCode"] == NoError, (string)copied["Message"]);
            // The copied format is found by its new name, and its detail rows must name the same
            // two tables as the original; sorting makes the server's order irrelevant.
            Assert.Equal(new[] { "Invoice", "Lines" }, CompanyDB("Select TableName From RptDocReportDetail Where ReportID In (Select ID From RptDocReportMaster Where ReportName In ('Tax invoice A5 copy'))")
                .Select(d => Field(d, "TableName")).OrderBy(n => n));
        }

        [Fact]
        public void An_authorisation_group_by_division_names_the_divisions()
        {
            // LANRERIAAuthorizationAttribute.Division (2): the user may approve for the seeded division Head Office.
            string id = System.Guid.NewGuid().ToString();
            // Used for the two attribute slots left unused.
            var none = new { id = "", name = "" };
            // UserAssignedBasedOn1 set to 2 goes with the first mapping carrying the seeded
            // division's ID.
            var group = new { ID = id, GroupName = "Purchase approvers", UserAssignedBasedOn1 = 2, UserAssignedBasedOn2 = 0, UserAssignedBasedOn3 = 0,
                Detail = new[] { new { ID = System.Guid.NewGuid().ToString(), User = new { id = "5a7e0000-0000-4000-8000-0000000000a1", name = "" }, Attribute1MappingIDs = new { id = Headers.DivisionID, name = "" }, Attribute2MappingIDs = none, Attribute3MappingIDs = none } } };
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_AuthorizationGroup", body: group)["ReturnCode"]);

            JObject shown = JObject.Parse((string)m_Host.Call(Service, "Display_AuthorizationGroup", "ID=" + id)["JsonDataTable"]);
            // The display names the division in a comma-terminated list, as other list fields of
            // this service are written.
            Assert.Equal("Head Office,", (string)shown["Detail"][0]["Attribute1MappingIDs"]["name"]);
        }

        [Fact]
        public void An_authorisation_matrix_comes_back_with_its_levels()
        {
            // LANRERIAMenuMaster.Purchase_Quotation (53), LANRERIAAuthorizationRequiredOption.Universal (3): one amount range
            // approved by one group.
            string group = System.Guid.NewGuid().ToString();
            // One range, from 0 to 5000, whose first level is approved by the given group; the
            // group ID is fresh and only has to come back as sent.
            var matrix = new { ObjectID = 53, MatrixOption = 3, Detail = new[] { new { ID = System.Guid.NewGuid().ToString(), FromAmount = 0.0, ToAmount = 5000.0,
                Level1 = new { AuthGroup = new { id = group, name = "" }, ApprovalThrough = 0, Alert = 0, AttachPrintFormat = false } } } };

            JObject saved = m_Host.Call(Service, "SaveUpdate_AuthorizationMatrix", body: matrix);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // The query names the document and the option as text, while the body sent them as the
            // numbers 53 and 3.
            JObject ret = m_Host.Call(Service, "Display_AuthorizationMatrix", "ObjectID=Purchase_Quotation&MatrixOption=Universal");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // Single: exactly one amount range is stored for this matrix.
            JToken range = JObject.Parse((string)ret["JsonDataTable"])["Detail"].Single();
            Assert.Equal(group, (string)range["Level1"]["AuthGroup"]["id"], true);
        }

        [Fact]
        public void An_authority_override_comes_back_as_saved()
        {
            string id = System.Guid.NewGuid().ToString();
            // Authority is handed from the session user to a seeded user for a period given as
            // day-first text.
            var handover = new { ID = id, FromUser = new { id = Headers.UserID, name = "" }, ToUser = new { id = "5a7e0000-0000-4000-8000-0000000000a1", name = "" },
                FromPeriod = "01/12/2026", ToPeriod = "31/12/2026" };

            JObject saved = m_Host.Call(Service, "SaveUpdate_AuthorityOverride", body: handover);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "Display_AuthorityOverride", "ID=" + id);
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject shown = JObject.Parse((string)ret["JsonDataTable"]);
            // The receiving user comes back by ID, compared ignoring case.
            Assert.Equal("5a7e0000-0000-4000-8000-0000000000a1", (string)shown["ToUser"]["id"], true);
            // The end of the period comes back with room for a trailing time part.
            Assert.StartsWith("31/12/2026", (string)shown["ToPeriod"]);
        }

        [Fact]
        public void A_default_report_override_without_its_view_is_refused()
        {
            // Every id is empty, including the view, which is what the refusal names.
            var overrides = new[] { new { ID = "", ObjectID = 752, User = new { id = "", name = "" }, Division = new { id = "", name = "" }, Report = new { id = "", name = "" }, View = new { id = "", name = "" } } };

            JObject ret = m_Host.Call(Service, "SaveUpdate_DefaultReportOverride", "ReportType=Report", overrides);

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            // The refusal text is fixed exactly.
            Assert.Equal("View is required", (string)ret["Message"]);
        }

        [Fact]
        public void An_integration_never_configured_is_shown_as_not_set()
        {
            // An integration type no test saves, queried the same way as the configured one.
            JObject ret = m_Host.Call(Service, "Display_Integration_Config", "bank_id=&user_id=&IntType=Amazon");

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject shown = JObject.Parse((string)ret["JsonDataTable"]);
            // An unset integration answers with an empty config_value rather than a refusal.
            Assert.Equal("", (string)shown["config_value"]);
            // The status is accepted as either its number or its name.
            Assert.Contains((string)shown["status"], new[] { "0", "none" });
        }

        [Fact]
        public void The_item_attribute_behaviour_of_a_document_comes_back_as_saved()
        {
            // FCASDAttributeBehaviourForUI.CustomOnSelectedItems (2): the second attribute slot skipped on every item group.
            var none = new { id = "", name = "" };
            // The other behaviour lists are sent empty; the one slot entry uses empty group and
            // attribute ids to cover every group.
            var behaviour = new { AttributeBehaviour = 2, DefaultSubItemListGroupwise = new object[0], ItemExtinList = new object[0], DefaultSDAttributeList_forGroup = new object[0],
                SkipOrDefaultSDAttributeList_AllGroups = new[] { new { group = none, attribute = none, attribute_index = 2, skip = true } } };

            // The setup is keyed by the document type in the query.
            JObject saved = m_Host.Call(Service, "Save_SDAttributeBehaviour", "DocumentType=Sales_Quotation", behaviour);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "Display_SDAttributeBehaviour", "DocumentType=Sales_Quotation");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject shown = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal(2, (int)shown["AttributeBehaviour"]);
            // Single: exactly one slot entry is stored.
            JToken slot = shown["SkipOrDefaultSDAttributeList_AllGroups"].Single();
            Assert.Equal(2, (int)slot["attribute_index"]);
            Assert.True((bool)slot["skip"]);
        }

        [Fact]
        public void A_label_converted_for_every_screen_and_user_is_listed()
        {
            // The label Party on the Sales screen is replaced by Customer for all screens and
            // users.
            JObject saved = m_Host.Call(Service, "UpdateStringConversion", "ForAllUI=true&ForAllUsers=true&uiId=Sales&StringID=Party&NewString=Customer");
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // The converted label is found by its StringID among all conversions.
            JToken label = Rows(m_Host.Call(Service, "GetStringConversion")).Single(l => Field(l, "StringID") == "Party");
            Assert.Equal("Customer", Field(label, "NewString"));
            // For every user: no user, or the empty id.
            Assert.Equal(System.Guid.Empty, System.Guid.Parse(Field(label, "UserID") ?? System.Guid.Empty.ToString()));
        }

        [Fact]
        public void A_report_format_restricted_to_a_user_comes_back_as_saved()
        {
            string id = System.Guid.NewGuid().ToString();
            // RestrictUserIDs is sent with a trailing comma after the session user's ID.
            var restriction = new { ID = id, ObjectID = Sales, ReportID = System.Guid.NewGuid().ToString(), ReportName = "Invoice A5", ReportType = 0, RestrictUserIDs = Headers.UserID + "," };

            JObject saved = m_Host.Call(Service, "SaveUpdate_UserReportFormatRestriction", body: restriction);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "Display_UserReportFormatRestriction", "ID=" + id);
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject shown = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal("Invoice A5", (string)shown["ReportName"]);
            // Worked through: the ID sent with a trailing comma comes back without it, compared
            // ignoring case.
            Assert.Equal(Headers.UserID, (string)shown["RestrictUserIDs"], true);
        }

        [Fact]
        public void A_custom_report_is_added_renamed_and_listed()
        {
            // ObjectID 0: a new report, numbered from 7001.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_ManageCustomReport", body: new[] { new { ObjectID = 0, ReportName = "Margins", ViewClientType = 0 } })["ReturnCode"]);
            // Single: this one report is the only custom report, so the list held none before the
            // save.
            JToken report = Rows(m_Host.Call(Service, "Display_ManageCustomReport")).Single();
            Assert.Equal(7001, (int)report["ObjectID"]);

            // Sending the number the report was given renames it instead of adding a second one.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_ManageCustomReport", body: new[] { new { ObjectID = 7001, ReportName = "Gross margins", ViewClientType = 0 } })["ReturnCode"]);
            // Single again: still one report, now under its new name.
            Assert.Equal("Gross margins", (string)Rows(m_Host.Call(Service, "Display_ManageCustomReport")).Single()["ReportName"]);
        }

        [Fact]
        public void An_opening_bank_reconciliation_comes_back_with_its_cheques()
        {
            // The voucher's ID, used below to display it.
            string id = System.Guid.NewGuid().ToString();
            // Empty objects stand for the parts of the voucher left unset; the bank account and
            // contra ledger IDs are fresh GUIDs.
            var opening = new
            {
                CommonInfo = new { ID = id, VType = 741, VDate = "01/04/2026", Branch = new { id = "5a7e0000-0000-4000-8000-0000000000b7" }, Division = new { id = Headers.DivisionID }, VNo = new { }, VoucherStatusInfo = new { } },
                BankAccount = new { id = System.Guid.NewGuid().ToString() }, SubAccount = new { },
                Detail = new[] { new { ID = System.Guid.NewGuid().ToString(), ContraGL = new { id = System.Guid.NewGuid().ToString() }, ContraSL = new { }, ContraParty = new { }, ContraSubParty = new { }, Amount = 500.0, DrCr = 1, ChequeNo = "000123", ClearingDate = "", Narration = "Uncleared" } }
            };

            // NewMode=true saves the voucher as new.
            JObject saved = m_Host.Call(Service, "SaveUpdate_OpeningBankReconciliation", "NewMode=true", opening);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "Display_OpeningBankReconciliation", "ID=" + id);
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // Single: the voucher holds the one cheque line sent.
            JToken cheque = JObject.Parse((string)ret["JsonDataTable"])["Detail"].Single();
            Assert.Equal("000123", (string)cheque["ChequeNo"]);
            // The amount comes back as a number equal to the one sent.
            Assert.Equal(500.0, (double)cheque["Amount"]);
        }

        [Fact]
        public void An_opening_duty_drawback_receivable_comes_back_with_its_claims()
        {
            string id = System.Guid.NewGuid().ToString();
            // The opening voucher is shaped like the bank one, but with VType 742 and a receivable
            // ledger in place of the bank account.
            var opening = new
            {
                CommonInfo = new { ID = id, VType = 742, VDate = "01/04/2026", Branch = new { id = "5a7e0000-0000-4000-8000-0000000000b7" }, Division = new { id = Headers.DivisionID } },
                DDBReceivableGL = new { id = System.Guid.NewGuid().ToString() }, DDBReceivableSL = new { },
                Detail = new[] { new { ID = System.Guid.NewGuid().ToString(), DDBNo = "DDB/7", BillNo = "SB-104", BillDate = "15/03/2026", Amount = 1250.0 } }
            };

            // NewMode=true asks for a new voucher, as for the bank opening above.
            JObject saved = m_Host.Call(Service, "SaveUpdate_OpeningDDBReceivable", "NewMode=true", opening);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "Display_OpeningDDBReceivable", "ID=" + id);
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // Single: the one claim line sent is the only one stored.
            JToken claim = JObject.Parse((string)ret["JsonDataTable"])["Detail"].Single();
            Assert.Equal("DDB/7", (string)claim["DDBNo"]);
            // The claim's amount comes back as the number sent.
            Assert.Equal(1250.0, (double)claim["Amount"]);
        }

        [Fact]
        public void Opening_duty_drawback_claims_are_posted_as_a_debit_to_the_receivable()
        {
            // LANRERIADefaultLedger.DutyDrawBack_Ledger (92) on the seeded ledger Rent, the income side.
            JArray before = Rows(m_Host.Call(Service, "Display_DefaultGLSetup"));
            JArray setup = (JArray)before.DeepClone();
            // Only default ledger 92 is changed in the clone, so before still holds the original
            // setup.
            setup.Single(g => (int)g["GLType"] == 92)["GL"]["id"] = "5a7e0000-0000-4000-8000-00000000da02";
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_DefaultGLSetup", body: setup)["ReturnCode"]);
            // The voucher ID and the receivable ledger ID are both fresh, so the balance query
            // below sees only this voucher's postings.
            string id = System.Guid.NewGuid().ToString(), receivable = System.Guid.NewGuid().ToString();
            // Two claims, whose sum the balance check expects on the receivable side.
            var opening = new
            {
                CommonInfo = new { ID = id, VType = 742, VDate = "01/04/2026", Branch = new { id = "5a7e0000-0000-4000-8000-0000000000b7" }, Division = new { id = Headers.DivisionID } },
                DDBReceivableGL = new { id = receivable }, DDBReceivableSL = new { },
                Detail = new[] { new { ID = System.Guid.NewGuid().ToString(), DDBNo = "DDB/8", BillNo = "SB-105", BillDate = "16/03/2026", Amount = 3150.75 },
                    new { ID = System.Guid.NewGuid().ToString(), DDBNo = "DDB/9", BillNo = "SB-106", BillDate = "17/03/2026", Amount = 980.0 } }
            };
            // Sent for a division whose default ledgers are not cached yet: a save of the setup leaves the cache as it was.
            JObject saved = m_Host.Call(Service, "SaveUpdate_OpeningDDBReceivable", "NewMode=true", opening, Headers.Seeded().With("division_id", System.Guid.NewGuid().ToString()));
            // Restoring the original setup before checking the save leaves the default ledgers as
            // they were even when the save failed.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_DefaultGLSetup", body: before)["ReturnCode"]);
            // The save's result is checked only after the restore.
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // Dr 0, Cr 1, as the balances read EtTransactionMaster.DebitCredit.
            string balance = System.Uri.EscapeDataString("Select Sum(Case DebitCredit When 0 Then Amount Else -Amount End) As Balance From EtTransactionMaster Where VID In ('" + id + "') And GLID In ('" + receivable + "')");
            // Worked through: 3150.75 plus 980.00 is 4130.75, all of it debited to the receivable;
            // the column is read as "balance" in lower case because the query is sent lowered, as
            // the note on Field describes.
            Assert.Equal(4130.75, (double)Rows(m_Host.Call("FWDataService", "GetMiscData", "Query=" + balance + "&IsCompanyDB=false")).Single()["balance"]);
        }

        [Fact]
        public void A_user_mapped_to_an_employee_and_a_salesman_is_listed_with_both()
        {
            // A seeded user other than the session's own.
            const string User = "5a7e0000-0000-4000-8000-0000000000a1";
            // Only the IDs are sent; the display fills in the employee's and salesman's names.
            var mapping = new[] { new { User = new { id = User }, Employee = new { id = "5a7e0000-0000-4000-8000-000000000a03" }, Salesman = new { id = "5a7e0000-0000-4000-8000-0000000000c5" } } };

            JObject saved = m_Host.Call(Service, "SaveUpdate_UserVsEmployeeVsSalesmanMapping", body: mapping);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // The row is picked by user ID, ignoring case, among every mapping.
            JToken shown = Rows(m_Host.Call(Service, "Display_UserVsEmployeeVsSalesmanMapping")).Single(m => string.Equals((string)m["User"]["id"], User, System.StringComparison.OrdinalIgnoreCase));
            Assert.Equal("Asha Rao", (string)shown["Employee"]["name"]);
            Assert.Equal("Ravi Kumar", (string)shown["Salesman"]["name"]);
            // The save also writes the employee's ID onto the user's own record, as EmployeeCVID.
            Assert.Equal("5a7e0000-0000-4000-8000-000000000a03", (string)JObject.Parse((string)m_Host.Call(Service, "Display_UserInfo", "ID=" + User)["JsonDataTable"])["Basic"]["EmployeeCVID"], true);
        }

        [Fact]
        public void A_new_user_group_comes_back_as_saved()
        {
            string id = System.Guid.NewGuid().ToString();
            // UserType 0 and an empty OwnershipID; IsAdmin false and Active true are checked
            // below.
            var group = new { ID = id, Name = "Storekeepers", Description = "Stores staff", IsAdmin = false, Active = true, OwnershipID = "", UserType = 0 };

            JObject saved = m_Host.Call(Service, "SaveUpdate_UserGroup", body: group);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // The JsonDataTable is parsed without checking ReturnCode, so a failed display
            // surfaces as a parse error.
            JObject shown = JObject.Parse((string)m_Host.Call(Service, "Display_UserGroup", "ID=" + id)["JsonDataTable"]);
            Assert.Equal("Storekeepers", (string)shown["Name"]);
            Assert.True((bool)shown["Active"]);
            Assert.False((bool)shown["IsAdmin"]);
        }

        [Fact]
        public void The_default_division_of_the_user_is_kept()
        {
            // The default division is saved for the session user.
            JObject saved = m_Host.Call(Service, "UpdateUserDefaultDivision", "DivisionID=" + Headers.DivisionID);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // The user-type header of 5 lets the session read the data-level rights of the user
            // asked for, here the session user.
            JObject ret = m_Host.Call(Service, "Display_UserDataLevelRight", "UserID=" + Headers.UserID, headers: Headers.Seeded().With("user_type", "5"));
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // The default division comes back on the data-level rights, compared ignoring case.
            Assert.Equal(Headers.DivisionID, (string)JObject.Parse((string)ret["JsonDataTable"])["DefaultDivisionID"], true);
        }

        [Fact]
        public void A_user_with_a_mobile_token_is_listed_for_tracking()
        {
            // The seeded user pwreset, who is looked up by that name below.
            const string User = "5a7e0000-0000-4000-8000-0000000000a2";
            JObject token = m_Host.Call("FWDataService", "UpdateUserMobileToken", "UserID=" + User + "&Token=phone-7");
            Assert.True((int)token["ReturnCode"] == NoError, (string)token["Message"]);
            // The result of switching tracking on is not checked here; the listing below shows its
            // effect.
            m_Host.Call("FWDataService", "StartStopUserTracking", "UserID=" + User + "&TrackingOn=true");

            // The user is found by name among all users listed for tracking.
            JToken user = Rows(m_Host.Call("FWDataService", "GetUserListForTracking")).Single(u => Field(u, "UserName") == "pwreset");
            // TrackingOn is read ignoring the column name's case and must come back as 1.
            Assert.Equal(1, (int)((JObject)user).GetValue("TrackingOn", System.StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void A_menu_caption_changed_for_everyone_is_shown_in_the_menu()
        {
            // IsApplicableForAll makes the new caption apply to everyone; the parent and sequence
            // are sent as numbers.
            JObject saved = m_Host.Call(Service, "SaveMenuConfiguration", body: new { MenuID = Purchase, NewCaption = "Vendor", NewParentID = 0, NewSequence = 2, IsApplicableForAll = true });
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // Menu IDs are read ignoring the column name's case and compared with the Purchase
            // number.
            JToken purchase = Rows(m_Host.Call(Service, "GetMenuString")).Single(m => (int)((JObject)m).GetValue("ID", System.StringComparison.OrdinalIgnoreCase) == Purchase);
            Assert.Equal("Vendor", Field(purchase, "Description"));
            // The configured menu list must show the same new caption, under a column named
            // Caption.
            JToken configured = Rows(m_Host.Call(Service, "GetMainGroupwiseAllMenu")).Single(m => (int)((JObject)m).GetValue("ID", System.StringComparison.OrdinalIgnoreCase) == Purchase);
            Assert.Equal("Vendor", Field(configured, "Caption"));
        }

        [Fact]
        public void A_shipped_menu_entry_is_named_in_the_menu_strings()
        {
            // The shipped menu entry Spreading (21).
            JToken spreading = Rows(m_Host.Call(Service, "GetMenuString")).Single(m => (int)((JObject)m).GetValue("ID", System.StringComparison.OrdinalIgnoreCase) == 21);
            Assert.Equal("Spreading", Field(spreading, "Description"));
        }

        [Fact]
        public void A_master_list_never_configured_lists_the_masters_names()
        {
            // Empty ID and None values ask for the whole item list, with no document filter.
            JArray items = Rows(m_Host.Call("FWDataService", "Mobile_ShortList", "ListType=ItemMaster&ListSubType=None&VType=None&ID="));

            // A seeded item must be listed by its name.
            Assert.Contains(items, i => Field(i, "Name") == "Formal Shirt");
        }

        [Fact]
        public void A_posting_whose_project_does_not_match_its_site_is_repaired()
        {
            // The mismatch type in the query names which repair runs.
            JObject ret = m_Host.Call(Service, "ClearMismatch", "MismatchType=ERPLinkMappingProjectData");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);

            string query = System.Uri.EscapeDataString("Select GLAttribID1 From EtTransactionMaster Where ID In ('5a7e0000-0000-4000-8000-0000000000e0')");
            // The seeded posting is read from the data database, where IsCompanyDB=false points.
            JToken posting = Rows(m_Host.Call("FWDataService", "GetMiscData", "Query=" + query + "&IsCompanyDB=false")).Single();
            // After the repair, the posting's first attribute holds the seeded ID the test
            // expects, compared ignoring case.
            Assert.Equal("5a7e0000-0000-4000-8000-0000000000e2", Field(posting, "GLAttribID1"), true);
        }

        [Fact]
        public void The_print_formats_of_a_document_are_offered()
        {
            // The seeded print format must be offered for Sales, with restrictions not applied and
            // the summary, not the detail, list asked for.
            Assert.Contains(Rows(m_Host.Call(Service, "GetObjectWiseDocReportName", "ObjectID=Sales&ApplyRestriction=false&isDetail=false")), f => Field(f, "ReportName") == "Sales invoice A4");

            JObject ret = m_Host.Call(Service, "Display_MessageTemplate", "ID=" + System.Guid.Empty + "&ObjectID=Sales");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // The template display offers the same print format in its ReportName list.
            Assert.Contains(JObject.Parse((string)ret["JsonDataTable"])["ReportName"], f => (string)f["name"] == "Sales invoice A4");
        }

        [Fact]
        public void The_user_mappings_are_read_as_common_mappings()
        {
            // The seeded user pwreset.
            const string User = "5a7e0000-0000-4000-8000-0000000000a2";
            // An empty employee id maps the user to a salesman only.
            var mapping = new[] { new { User = new { id = User }, Employee = new { id = "" }, Salesman = new { id = "5a7e0000-0000-4000-8000-0000000000c5" } } };
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_UserVsEmployeeVsSalesmanMapping", body: mapping)["ReturnCode"]);

            // Single: exactly one user-versus-salesman mapping is expected after this save.
            JToken map = Rows(m_Host.Call(Service, "GetCommonMapping", "MappingType=UserVsSalesman")).Single();
            Assert.Equal(User, Field(map, "ID1"), true);
            // ID1 is the user and ID2 the salesman, both compared ignoring case.
            Assert.Equal("5a7e0000-0000-4000-8000-0000000000c5", Field(map, "ID2"), true);
        }

        [Fact]
        public void A_user_made_for_an_employee_starts_from_his_contacts()
        {
            // The employee is named by ID in the query.
            JObject ret = m_Host.Call(Service, "GetEmployeeInfoOnUserMaster", "EmpID=5a7e0000-0000-4000-8000-000000000a03");

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // The user name proposed for the new user is taken from the employee's record.
            Assert.Equal("Asha Rao", (string)JObject.Parse((string)ret["JsonDataTable"])["UserName"]);
        }

        [Fact]
        public void A_document_set_to_need_authorisation_is_listed()
        {
            // One document property, 32, set to "1"; the other lists are sent empty.
            var setup = new { ListDocumentSetup = new[] { new { PropertyType = 32, Value = "1" } }, ListUserSetup = new object[0], ListDocumentUDFSetup = new object[0], ListReportLauncherSetup = new object[0] };
            JObject saved = m_Host.Call(Service, "Save_DocumentSetup", "DocumentType=Purchase", setup);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // JsonDataTable here is an array of document numbers, not rows.
            JArray documents = JArray.Parse((string)m_Host.Call(Service, "GetDocumentForAuthrizationRequired")["JsonDataTable"]);
            // Each entry is compared as an integer with the Purchase number.
            Assert.Contains(documents, d => (int)d == Purchase);
        }

        [Fact]
        public void The_income_tax_setup_of_a_year_comes_back_as_saved()
        {
            // Only four of the year's figures are sent; the rest are left to the server's
            // defaults.
            var setup = new { ExemptedMale = 300000.0, Slab1TaxRate = 5.0, StandardDeduction = 75000.0, _87A_TaxRebate = 25000.0 };

            // The year is named in the query, and the display below reads the same year.
            JObject saved = m_Host.Call(Service, "Save_PayrollITSetup", "year=2026", setup);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject shown = JObject.Parse((string)m_Host.Call(Service, "Display_PayrollITSetup", "year=2026")["JsonDataTable"]);
            Assert.Equal(300000.0, (double)shown["ExemptedMale"]);
            Assert.Equal(75000.0, (double)shown["StandardDeduction"]);
            // A field whose name starts with an underscore is sent and read under that name.
            Assert.Equal(25000.0, (double)shown["_87A_TaxRebate"]);
        }

        [Fact]
        public void A_new_support_ticket_takes_the_next_number()
        {
            JObject ret = m_Host.Call(Service, "GetSupportTicketNumber");

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // The next number is returned in IDValue, not in JsonDataTable, and must equal the one
            // the seed leads to.
            Assert.Equal("42", (string)ret["IDValue"]);
        }

        [Fact]
        public void A_support_ticket_is_raised_without_a_session_into_the_support_database()
        {
            // The company and user are named in the body, since no session headers are sent.
            var ticket = new { TicketNo = "1", Subject = "Printer", Company = new { id = Headers.CompanyID }, User = new { id = Headers.UserID } };
            // A null query and an empty Headers object send the call with no session at all.
            JObject ret = m_Host.Call(Service, "SaveSupportTicket", null, ticket, new Headers());

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // The message ends with the number the body gave.
            Assert.EndsWith("Ticket No.: 1", (string)ret["Message"]);
        }

        [Fact]
        public void The_theme_and_default_company_of_the_user_are_kept()
        {
            // The theme is set by naming a menu entry in the query.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "UpdateUserTheme", "ThemeMenu=Purchase")["ReturnCode"]);
            // The default company is saved for the session user.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "Update_UserDefaultCompany", "UserID=" + Headers.UserID + "&CompanyID=" + Headers.CompanyID)["ReturnCode"]);

            JObject user = JObject.Parse((string)m_Host.Call(Service, "Display_UserInfo", "ID=" + Headers.UserID)["JsonDataTable"]);
            // The theme is stored as the number of the menu entry named, here Purchase.
            Assert.Equal(Purchase, (int)user["Basic"]["Theme"]);
            // The default company comes back as the seeded company ID, compared ignoring case.
            Assert.Equal(Headers.CompanyID, (string)user["Basic"]["DefCompanyID"], true);
        }

        [Fact]
        public void The_print_setting_of_a_report_view_comes_back_as_saved()
        {
            // Both IDs are fresh, so the setting read back can only be the one saved here.
            string report = System.Guid.NewGuid().ToString(), view = System.Guid.NewGuid().ToString();
            var setting = new { ReportID = report, ViewID = view, AutoFitToPagesWidth = 1, ScaleFactor = 80 };

            JObject saved = m_Host.Call(Service, "SaveReportPrintSetting", body: setting);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "GetReportPrintSetting", "ReportID=" + report + "&ViewID=" + view);
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // The scale factor comes back as the number sent.
            Assert.Equal(80, (int)JObject.Parse((string)ret["JsonDataTable"])["ScaleFactor"]);
        }

        [Fact]
        public void The_application_menu_offers_what_the_group_may_open()
        {
            // ApplicationType picks which menu is built.
            JObject ret = m_Host.Call(Service, "GetApplicationMenu", "ApplicationType=Web");

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // JsonDataTable is checked as text and must mention Sales.
            Assert.Contains("Sales", (string)ret["JsonDataTable"]);
        }

        [Fact]
        public void The_shipped_menu_offers_the_journal_voucher_once_the_group_is_granted_it()
        {
            // The administrators (the test user's group) get the journal voucher (1315), in the menu's one group (0).
            var rights = new[] { new { ObjectID = 1315, Transaction_View = true } };
            // Object group 0 is where the rights are saved, and the session user's group is the
            // one granted.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "Save_UserGroupPermission", "UserGroupID=5a7e0000-0000-4000-8000-000000000005&ObjectGroupID=0", rights)["ReturnCode"]);

            // The user-type header of 5 makes the menu follow the group's rights.
            JArray menu = Rows(m_Host.Call(Service, "GetApplicationMenu", "ApplicationType=DesktopApplication", headers: Headers.Seeded().With("user_type", "5")));
            // Single: the journal voucher must appear exactly once in the menu.
            JToken journal = menu.Single(m => (int)((JObject)m).GetValue("ID", System.StringComparison.OrdinalIgnoreCase) == 1315);
            Assert.Equal("Journal Voucher", Field(journal, "Name"));
        }

        [Fact]
        public void A_billing_charge_comes_back_as_saved()
        {
            var none = new { id = "", name = "" };
            // One charge with a default rate of 2.5; its posting ledgers are left empty.
            var charges = new[] { new { Description = "Freight", Alias = "FRT", Component = "Freight", Calculation = "", DefaultRate = 2.5,
                PostingLedger = new { Ledger = none, Party_SubLedger = none, SubParty = none }, CapitalGoodsLedger = new { Ledger = none, Party_SubLedger = none }, ApplyUserRights = 1, UserWiseChange = "" } };

            // The charges are saved for the document named in the query, as an array body.
            JObject saved = m_Host.Call(Service, "Save_BillingSetup", "DocumentType=ServiceOutward", charges);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            // Single: the document holds only this charge after the save.
            JToken shown = Rows(m_Host.Call(Service, "Display_BillingSetup", "DocumentType=ServiceOutward")).Single();
            Assert.Equal("Freight", (string)shown["Description"]);
            Assert.Equal(1, (int)shown["ApplyUserRights"]);
        }

        [Fact]
        public void The_background_image_of_the_user_comes_back_as_set()
        {
            // The image is sent as a JSON array of byte values.
            JObject saved = m_Host.Call(Service, "SetUserBackgroundImage", body: new[] { 137, 80, 78, 71 });
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "GetUserBackgroundImage");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // The same values come back in order from DocumentFile, not from JsonDataTable.
            Assert.Equal(new[] { 137, 80, 78, 71 }, ret["DocumentFile"].Select(b => (int)b));
        }

        [Fact]
        public void The_item_attributes_of_a_group_come_back_as_saved()
        {
            // A fresh group ID, so only this test's attributes are listed for it.
            string group = System.Guid.NewGuid().ToString();
            // The attribute is tied to the group through ParentID.
            var attributes = new[] { new { ID = System.Guid.NewGuid().ToString(), ParentID = group, Sequence = 1, Description = "Colour", AllowBlank = false, DocumentType = 0, MasterListType_SubType = new { }, FilterBasedOn = 0 } };

            JObject saved = m_Host.Call(Service, "SaveUpdate_ItemAttributeSetup", body: attributes);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "Display_ItemAttributeSetup", "GroupID=" + group);
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // JsonDataTable is an array of attributes, parsed without the ReturnCode check in
            // Rows.
            Assert.Contains(JArray.Parse((string)ret["JsonDataTable"]), a => (string)a["Description"] == "Colour");
        }

        [Fact]
        public void The_item_sub_detail_multi_detail_and_extra_field_setups_of_a_group_come_back_as_saved()
        {
            string group = System.Guid.NewGuid().ToString();
            // Select numbers the descriptions from 1 by index, so Size gets Sequence 1 and Shade
            // Sequence 2.
            var sizes = new[] { "Size", "Shade" }.Select((d, i) => new { ID = System.Guid.NewGuid().ToString(), ParentID = group, Sequence = i + 1, Description = d, AllowBlank = true, DependentType = 0, ApplicableFor = 0, DocumentType = 0, PartOfUPC = true, FilterBasedOn = 0 });
            // The multi-detail setup is one object with its own detail rows, numbered the same
            // way.
            var batches = new { Length = 12, MultiDetailOption = 0, OutwardSelection = 0, Detail = new[] { "Batch no", "Expiry" }.Select((d, i) => new { ID = System.Guid.NewGuid().ToString(), ParentID = group, Sequence = i + 1, Description = d, AllowBlank = false, DependentType = 0, ApplicableFor = 0, DocumentType = 0, Axis = 0, ControlWidth = 80, FilterBasedOn = 0 }) };
            // The extra fields tie to the group through a Parent id and name pair instead of
            // ParentID.
            var fields = new[] { "Shelf life days", "Origin" }.Select((d, i) => new { ID = System.Guid.NewGuid().ToString(), Parent = new { id = group, name = "" }, Sequence = i + 1, Description = d, AllowBlank = true, FieldType = 0, AskInDoc = 0 });

            // ToArray sends the rows as a JSON array.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_ItemSubDetailAttributeSetup", body: sizes.ToArray())["ReturnCode"]);
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_ItemMultiDetailAttributeSetup", body: batches)["ReturnCode"]);
            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_ItemExtraFieldsSetup", body: fields.ToArray())["ReturnCode"]);

            // The group's multi-detail rows and extra fields are not sub-detail attributes.
            JArray shownSizes = Rows(m_Host.Call(Service, "Display_ItemSubDetailAttributeSetup", "GroupID=" + group));
            // The descriptions must come back in the order sent.
            Assert.Equal(new[] { "Size", "Shade" }, shownSizes.Select(a => (string)a["Description"]));
            // Both flags sent as true on the first attribute must still be set.
            Assert.True((bool)shownSizes[0]["AllowBlank"] && (bool)shownSizes[0]["PartOfUPC"]);

            JObject shownBatches = m_Host.Call(Service, "Display_ItemMultiDetailAttributeSetup", "GroupID=" + group);
            Assert.True((int)shownBatches["ReturnCode"] == NoError, (string)shownBatches["Message"]);
            JObject multi = JObject.Parse((string)shownBatches["JsonDataTable"]);
            // The length sent with the multi-detail setup comes back as a number.
            Assert.Equal(12, (int)multi["Length"]);
            Assert.Equal(new[] { "Batch no", "Expiry" }, multi["Detail"].Select(d => (string)d["Description"]));

            JArray shownFields = Rows(m_Host.Call(Service, "Display_ItemExtraFieldsSetup", "GroupID=" + group));
            // The extra fields come back in the order sent.
            Assert.Equal(new[] { "Shelf life days", "Origin" }, shownFields.Select(f => (string)f["Description"]));

            // The all-group list is read by its attribute type name and then narrowed to this
            // group.
            JArray allGroups = Rows(m_Host.Call(Service, "GetItemAttributeSetupForAllGroup", "AttributeType=LANRERIA_MASTER_ITEM_EXTRA_FIELDS_SETUP"));
            // In that list each field's description is in AttribCaption.
            Assert.Equal(new[] { "Shelf life days", "Origin" }, allGroups.Where(f => string.Equals(Field(f, "GroupID"), group, System.StringComparison.OrdinalIgnoreCase)).Select(f => Field(f, "AttribCaption")));
        }

        [Fact]
        public void The_rights_of_a_user_in_a_document_come_back_as_saved()
        {
            // The rights are set for the session user in this document.
            var owner = new { User = new { id = Headers.UserID, name = "admin" }, AllowExtraItem = 1, ExtraQtyAllowed = 5.0, AllowToChangeRate = 1, AllowZeroItemRate = 1 };
            // The user's rights are the only list sent with content.
            var setup = new { ListDocumentSetup = new object[0], ListUserSetup = new[] { owner }, ListDocumentUDFSetup = new object[0], ListReportLauncherSetup = new object[0] };
            JObject saved = m_Host.Call(Service, "Save_DocumentSetup", "DocumentType=SalesProformaInvoice", setup);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "Display_DocumentSetup", "DocumentType=SalesProformaInvoice");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // The session user's row is picked ignoring case.
            JToken shown = JObject.Parse((string)ret["JsonDataTable"])["ListUserSetup"].Single(u => string.Equals((string)u["User"]["id"], Headers.UserID, System.StringComparison.OrdinalIgnoreCase));
            Assert.Equal(1, (int)shown["AllowExtraItem"]);
            Assert.Equal(5.0, (double)shown["ExtraQtyAllowed"]);
            Assert.Equal(1, (int)shown["AllowToChangeRate"]);
            // All four rights come back as sent.
            Assert.Equal(1, (int)shown["AllowZeroItemRate"]);
        }

        [Fact]
        public void A_new_user_made_from_the_owners_record_is_saved_and_edited()
        {
            // The admin record is copied so every required field of a new user is filled.
            JObject user = JObject.Parse((string)m_Host.Call(Service, "Display_UserInfo", "ID=" + Headers.UserID)["JsonDataTable"]);
            string id = System.Guid.NewGuid().ToString();
            // A fresh ID and a new name turn the copy into a new user.
            user["Basic"]["ID"] = id;
            user["Basic"]["Name"] = "meera";
            // An empty password is sent with the new user.
            user["Basic"]["Password"] = "";

            // new_mode=true inserts the user.
            JObject saved = m_Host.Call(Service, "Save_UserInfo", "new_mode=true", user);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);
            user["Basic"]["FullName"] = "Meera Nair";
            // The second save changes the full name and sets Unlock on the same record.
            user["Basic"]["Unlock"] = true;
            // new_mode=false saves the same record again as an edit rather than a second insert.
            JObject edited = m_Host.Call(Service, "Save_UserInfo", "new_mode=false", user);
            Assert.True((int)edited["ReturnCode"] == NoError, (string)edited["Message"]);

            JObject shown = JObject.Parse((string)m_Host.Call(Service, "Display_UserInfo", "ID=" + id)["JsonDataTable"]);
            Assert.Equal("meera", (string)shown["Basic"]["Name"]);
            Assert.Equal("Meera Nair", (string)shown["Basic"]["FullName"]);
            // The new user keeps the group copied from the admin record, compared ignoring case.
            Assert.Equal((string)user["Basic"]["UserGroupID"], (string)shown["Basic"]["UserGroupID"], true);
        }
    }
}
