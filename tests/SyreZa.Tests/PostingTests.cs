using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SyreZa.Tests
{
    /// <summary>
    /// Posting part: the dashboard job of FWDataService, and the numbering and authorisation rules
    /// the configuration jobs rest on (LANRERIAWebVoucherNumberingSystem, LANRERIAWebAuthorization).
    /// </summary>
    [Collection("host")]
    public class PostingTests
    {
        private const int OK = 8000;
        private const int SalesInvoice = 2280;      // LANRERIAMenuMaster.frmSalesInvoice
        private const int JournalVoucher = 1315;    // LANRERIAMenuMaster.JournalVoucher
        private readonly HostFixture m_Host;

        public PostingTests(HostFixture host)
        {
            m_Host = host;
        }

        private static void Ok(JObject ret)
        {
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
        }

        private static JToken Data(JObject ret)
        {
            Ok(ret);
            return JToken.Parse((string)ret["JsonDataTable"]);
        }

        [Fact]
        public void Dashboard_configuration_offers_the_admin_sales_purchase_and_finance_key_figures()
        {
            JToken config = Data(m_Host.Call("FWDataService", "Display_UserDashboardMapping", "UserID=" + Headers.UserID + "&UserType=4"));

            // SALES, PURCHASE, FINANCE in that order; nothing saved yet, so none is chosen.
            Assert.Equal(new[] { 1, 2, 3 }, config["KeyFigureList"].Select(k => (int)k["KeyFigureType"]).ToArray());
            Assert.All(config["KeyFigureList"], k => Assert.False((bool)k["IsApplicable"]));
            Assert.Equal(new[] { "Generic", "Sales", "Purchase", "Finance", "HR/Admin" },
                config["WidgetList"].Select(w => (string)w["WidgetGroup"]).Distinct().ToArray());
        }

        [Fact]
        public void Dashboard_configuration_of_hr_offers_only_the_hr_key_figure()
        {
            JToken config = Data(m_Host.Call("FWDataService", "Display_UserDashboardMapping", "UserID=" + Headers.UserID + "&UserType=14"));

            Assert.Equal(new[] { 4 }, config["KeyFigureList"].Select(k => (int)k["KeyFigureType"]).ToArray());
            Assert.DoesNotContain(config["WidgetList"], w => (string)w["WidgetGroup"] == "Finance");
        }

        [Fact]
        public void Dashboard_data_of_a_user_with_no_saved_layout_and_no_role_defaults_is_empty()
        {
            JToken dashboard = Data(m_Host.Call("FWDataService", "GetDashboardData"));

            // The seeded user stands in UserMaster with UserType 0 (Anonymous), a role that has no
            // default widgets or key figures; with nothing saved, the dashboard is empty.
            Assert.Empty(dashboard["WidgetItems"]);
            Assert.Empty(dashboard["KeyFigures"]);
        }

        [Fact]
        public void Numbering_builds_the_prefix_from_the_year_and_starts_the_series_at_its_first_number()
        {
            var setup = new
            {
                DocumentID = JournalVoucher,
                PrefixReq = 1,                      // LANRERIAAutoManual.Auto
                AutoPrefixDetail = new[] { new { Prefix = "JV/", Component = 15, NameStyle = 0, NumberOfCharacter = 0 } },   // Date_YYYY
                Suffixreq = 0,
                Startfrom = 100,
                NoOfDigits = 5,
                ReinitializationType = 2,           // Monthly
                CodeAutoMannual = 3,                // Auto
                SeriesDocument = JournalVoucher
            };
            Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_DocumentNumberingSetup", body: setup));

            JToken number = Data(m_Host.Call("FWConfigurationService", "GenerateDocumentNumber",
                body: new { VoucherType = JournalVoucher, VoucherDate = "15/06/2026", DivisionID = Headers.DivisionID, PrefixDependOnUIIndex = -1 }));

            Assert.Equal("JV/2026", (string)number["Prefix"]);
            Assert.Equal(100, (int)number["Num"]);
            Assert.Equal("00100", (string)number["CombineVoucherNumber"]);
        }

        [Fact]
        public void A_typed_prefix_is_listed_for_its_document_type_only()
        {
            Ok(m_Host.Call("FWConfigurationService", "SavePrefixSuffix", "ObjectID=" + SalesInvoice + "&PrefixSuffix=SI-A&PrefixSuffixType=0"));

            JToken prefixes = Data(m_Host.Call("FWConfigurationService", "FillPrefixSuffix", "ObjectID=" + SalesInvoice + "&PrefixSuffixType=0"));
            // GetData lower-cases the query text by default, so the column names come back lower-case.
            Assert.Contains(prefixes, p => (string)((JObject)p).GetValue("Name", StringComparison.OrdinalIgnoreCase) == "SI-A");

            JObject other = m_Host.Call("FWConfigurationService", "FillPrefixSuffix", "ObjectID=" + JournalVoucher + "&PrefixSuffixType=0");
            Assert.Equal(OK, (int)other["ReturnCode"]);
            Assert.DoesNotContain("SI-A", (string)other["JsonDataTable"] ?? "");
        }

        [Fact]
        public void An_authorisation_matrix_keeps_its_bands_and_the_levels_up_to_the_first_gap()
        {
            string group1 = Guid.NewGuid().ToString(), group2 = Guid.NewGuid().ToString();
            var matrix = new
            {
                ObjectID = SalesInvoice,
                MatrixOption = 3,                   // LANRERIAAuthorizationRequiredOption.Universal
                Detail = new object[]
                {
                    new { ID = Guid.NewGuid().ToString(), FromAmount = 0, ToAmount = 10000,
                          Level1 = new { AuthGroup = new { id = group1, name = "" }, ApprovalThrough = 0, Alert = 0, AttachPrintFormat = false } },
                    new { ID = Guid.NewGuid().ToString(), FromAmount = 10000.01, ToAmount = 50000,
                          Level1 = new { AuthGroup = new { id = group1, name = "" } },
                          Level2 = new { AuthGroup = new { id = group2, name = "" } },
                          Level4 = new { AuthGroup = new { id = group1, name = "" } } }
                }
            };
            Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_AuthorizationMatrix", body: matrix));

            JToken saved = Data(m_Host.Call("FWConfigurationService", "Display_AuthorizationMatrix", "ObjectID=" + SalesInvoice + "&MatrixOption=3"));
            JToken[] bands = saved["Detail"].ToArray();
            Assert.Equal(2, bands.Length);
            Assert.Equal(group1, (string)bands[0]["Level1"]["AuthGroup"]["id"]);
            // A level after an empty one is not kept; the last band is open-ended.
            Assert.Equal(group2, (string)bands[1]["Level2"]["AuthGroup"]["id"]);
            Assert.True(string.IsNullOrEmpty((string)bands[1]["Level4"]["AuthGroup"]["id"]));
            Assert.Equal(999999999999d, (double)bands[1]["ToAmount"]);
        }
    }
}
