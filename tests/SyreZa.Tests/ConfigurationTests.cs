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
        private const int NoError = 8000;
        private const string Service = "FWConfigurationService";
        // LANRERIAMenuMaster.Sales / .Purchase and LANRERIAControlNames.Date, as a JSON body carries them.
        private const int Sales = 744;
        private const int Purchase = 743;
        private const int DateControl = 2;
        private readonly HostFixture m_Host;

        public ConfigurationTests(HostFixture host)
        {
            m_Host = host;
        }

        private static JArray Rows(JObject ret)
        {
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            return JArray.Parse((string)ret["JsonDataTable"]);
        }

        // GetData sends the query in lower case (its ConvertInLowerCase default), so a column comes back named as
        // the lowered select list writes it, as SQL Server names result columns: rows are read case-insensitively.
        private static string Field(JToken row, string name)
        {
            return (string)((JObject)row).GetValue(name, System.StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void The_user_sees_the_companies_mapped_to_him()
        {
            JArray companies = Rows(m_Host.Call(Service, "GetCompanyListforUser"));

            JToken company = Assert.Single(companies);
            Assert.Equal(Headers.CompanyID, Field(company, "ID"), true);
            Assert.Equal("SyreZa Test Company", Field(company, "CompanyName"));
            Assert.Equal(Headers.DBName, Field(company, "DBName"));
        }

        [Fact]
        public void Every_company_is_listed()
        {
            JArray companies = Rows(m_Host.Call(Service, "GetAllCompanyList"));

            Assert.Contains(companies, c => string.Equals(Field(c, "ID"), Headers.CompanyID, System.StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void Company_info_gives_the_book_and_accounting_periods()
        {
            JObject ret = m_Host.Call(Service, "GetCompanyInfo", "CompanyID=" + Headers.CompanyID);

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject info = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal("SyreZa Test Company", (string)info["Name"]);
            Assert.StartsWith("01/04/2026", (string)info["BookPeriod"]["from_period"]);
            Assert.StartsWith("01/04/2026", (string)info["AccountingPeriod"]["from_period"]);
        }

        [Fact]
        public void The_company_master_is_displayed_for_editing()
        {
            JObject ret = m_Host.Call(Service, "Display_CompanyInfo", "ID=" + Headers.CompanyID);

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject info = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal("SyreZa Test Company", (string)info["Basic"]["Name"]);
            Assert.Equal(Headers.DBName, (string)info["Basic"]["DBName"]);
        }

        [Fact]
        public void An_unknown_company_is_refused()
        {
            JObject ret = m_Host.Call(Service, "GetCompanyInfo", "CompanyID=5a7e0000-0000-4000-8000-0000000000ff");

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            Assert.StartsWith("Invalid CompanyID", (string)ret["Message"]);
        }

        [Fact]
        public void A_message_template_is_saved_listed_and_deleted()
        {
            string id = System.Guid.NewGuid().ToString();
            var template = new { ID = id, DocumentID = Sales, Name = "Order received", Subject = "Your order", Message = "Thank you.", MessageType = 0, SendTo = new int[0], SendToFix = new string[0], DivisionIDs = "" };

            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_MessageTemplate", body: template)["ReturnCode"]);
            Assert.Contains(Rows(m_Host.Call(Service, "GetMessageTemplateList", "ObjectID=Sales")), t => Field(t, "Name") == "Order received");

            Assert.Equal(NoError, (int)m_Host.Call(Service, "Delete_MessageTemplate", "ID=" + id)["ReturnCode"]);
            JObject after = m_Host.Call(Service, "GetMessageTemplateList", "ObjectID=Sales");
            // With no template left the list answers DataNotExists with an empty JsonDataTable.
            string left = (string)after["JsonDataTable"];
            Assert.DoesNotContain(JArray.Parse(string.IsNullOrEmpty(left) ? "[]" : left), t => Field(t, "Name") == "Order received");
        }

        [Fact]
        public void UI_control_validation_is_saved_and_displayed()
        {
            var rule = new[] { new { ControlName = DateControl, action = 0, AllowBlank = false, TabStop = true, MinDate = "", MaxDate = "", MinValue = 0.0, MaxValue = 0.0 } };

            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_UIControlValidation", "ObjectType=Sales", rule)["ReturnCode"]);

            JArray rules = Rows(m_Host.Call(Service, "Display_UIControlValidation", "ObjectType=Sales"));
            Assert.Contains(rules, r => (int)r["ControlName"] == DateControl && (bool)r["TabStop"]);
        }

        [Fact]
        public void The_narration_of_a_document_is_saved()
        {
            JObject ret = m_Host.Call(Service, "SaveUpdate_NarrationConfiguration", "VType=Sales&Narration=Goods%20sold");

            Assert.Equal(NoError, (int)ret["ReturnCode"]);
        }

        [Fact]
        public void The_division_setup_comes_back_as_saved()
        {
            JObject setup = DivisionSetup();

            // The defaults shown before any save are not all what a save keeps: an empty item balance display list
            // is stored as "" and read back as one default level, and the next save writes that level's text into
            // ItemBalanceString. Once those have settled, a saved setup comes back as it was.
            Assert.Equal(NoError, (int)m_Host.Call(Service, "Save_CompanyDivisionSetup", body: setup)["ReturnCode"]);
            Assert.Equal(NoError, (int)m_Host.Call(Service, "Save_CompanyDivisionSetup", body: DivisionSetup())["ReturnCode"]);
            JObject saved = DivisionSetup();
            Assert.Equal(NoError, (int)m_Host.Call(Service, "Save_CompanyDivisionSetup", body: saved)["ReturnCode"]);
            Assert.Equal(saved.ToString(), DivisionSetup().ToString());
        }

        private JObject DivisionSetup()
        {
            JObject shown = m_Host.Call(Service, "Display_CompanyDivisionSetup");
            Assert.True((int)shown["ReturnCode"] == NoError, (string)shown["Message"]);
            return JObject.Parse((string)shown["JsonDataTable"]);
        }

        [Fact]
        public void The_custom_menu_is_saved()
        {
            JObject ret = m_Host.Call(Service, "SaveCustomMenu", body: new[] { Sales, Purchase });

            Assert.Equal(NoError, (int)ret["ReturnCode"]);
        }

        [Fact]
        public void The_financial_years_of_the_book_period_are_listed()
        {
            JArray years = JArray.Parse((string)m_Host.Call(Service, "GetFinancialPeriodList")["JsonDataTable"]);

            JToken year = Assert.Single(years);
            Assert.StartsWith("01/04/2026", (string)year["from_period"]);
            Assert.StartsWith("31/03/2027", (string)year["to_period"]);
        }

        [Fact]
        public void The_briefcase_keeps_what_is_put_in_it()
        {
            var entries = new[] { new { CommonInfo = new { ID = System.Guid.NewGuid().ToString() }, ObjectType = Sales, Caption = "Sales", ImageName = "", ToolTipText = "Sales invoices" } };

            Assert.Equal(NoError, (int)m_Host.Call(Service, "SaveUpdate_ConfigureBriefcase", "MasterType=Sales", entries)["ReturnCode"]);

            JArray briefcase = Rows(m_Host.Call(Service, "Display_ConfigureBriefcase"));
            Assert.Contains(briefcase, e => (int)e["ObjectType"] == Sales && (string)e["Caption"] == "Sales");
        }

        [Fact]
        public void The_user_master_is_displayed_with_its_group()
        {
            JObject ret = m_Host.Call(Service, "Display_UserInfo", "ID=" + Headers.UserID);

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject user = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal("admin", (string)user["Basic"]["Name"]);
            Assert.Equal("5a7e0000-0000-4000-8000-000000000005", (string)user["Basic"]["UserGroupID"], true);
        }

        [Fact]
        public void A_user_group_is_displayed_with_its_rights()
        {
            JObject ret = m_Host.Call(Service, "Display_UserGroup", "ID=5a7e0000-0000-4000-8000-000000000005");

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            JObject group = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal("Administrators", (string)group["Name"]);
            Assert.True((bool)group["IsAdmin"]);
            Assert.True((bool)group["Active"]);
        }

        [Fact]
        public void The_document_numbering_comes_back_as_saved()
        {
            var numbering = new { CodeAutoMannual = 1, NoOfDigits = 5, DocumentID = Sales, Startfrom = 1 };

            JObject saved = m_Host.Call(Service, "SaveUpdate_DocumentNumberingSetup", body: numbering);
            Assert.True((int)saved["ReturnCode"] == NoError, (string)saved["Message"]);

            JObject ret = m_Host.Call(Service, "Display_DocumentNumberingSetup", "ObjectID=Sales");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            Assert.Equal(5, (int)JObject.Parse((string)ret["JsonDataTable"])["NoOfDigits"]);
        }

        [Fact]
        public void The_billing_setup_of_sales_invoices_is_displayed()
        {
            JObject ret = m_Host.Call(Service, "Display_BillingSetup", "DocumentType=SalesInvoice");

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            Assert.NotNull(JToken.Parse((string)ret["JsonDataTable"]));
        }
    }
}
