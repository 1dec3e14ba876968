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

        [Fact]
        public void The_user_sees_the_companies_mapped_to_him()
        {
            JArray companies = Rows(m_Host.Call(Service, "GetCompanyListforUser"));

            JToken company = Assert.Single(companies);
            Assert.Equal(Headers.CompanyID, (string)company["ID"], true);
            Assert.Equal("SyreZa Test Company", (string)company["CompanyName"]);
            Assert.Equal(Headers.DBName, (string)company["DBName"]);
        }

        [Fact]
        public void Every_company_is_listed()
        {
            JArray companies = Rows(m_Host.Call(Service, "GetAllCompanyList"));

            Assert.Contains(companies, c => string.Equals((string)c["ID"], Headers.CompanyID, System.StringComparison.OrdinalIgnoreCase));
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
    }
}
