using Newtonsoft.Json.Linq;
using Xunit;

namespace SyreZa.Tests
{
    /// <summary>
    /// FWPayrollService through the started host: the payroll setups and masters, then the rules
    /// they rest on.
    /// </summary>
    [Collection("host")]
    public class PayrollTests
    {
        private const int NoError = 8000;
        private const string Service = "FWPayrollService";
        private const string StateID = "5a7e0000-0000-4000-8000-000000000a01";
        private readonly HostFixture m_Host;

        public PayrollTests(HostFixture host)
        {
            m_Host = host;
        }

        private static JToken Data(JObject ret)
        {
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            return JToken.Parse((string)ret["JsonDataTable"]);
        }

        [Fact]
        public void Locked_payroll_months_are_kept_and_listed()
        {
            Data(m_Host.Call(Service, "SaveUpdate_LockPayroll", body: new[] { new { Month = 4, Year = 2026, FreezeOn = "05/05/2026" }, new { Month = 5, Year = 2026, FreezeOn = "05/06/2026" } }));

            JArray months = (JArray)Data(m_Host.Call(Service, "Display_LockPayroll"));

            Assert.Equal(2, months.Count);
            Assert.Equal(5, (int)months[1]["Month"]);
        }

        [Fact]
        public void Welfare_fund_slabs_of_a_year_are_saved_with_their_amounts()
        {
            Data(m_Host.Call(Service, "SaveUpdate_LWFSlabMaster", "Year=2026", new[] { new { StateISID = 27, LWFEmployee = 12.0, LWFEmployer = 36.0 } }));

            JToken slab = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_LWFSlabMaster", "Year=2026")));

            Assert.Equal(27, (int)slab["StateISID"]);
            Assert.Equal(36.0, (double)slab["LWFEmployer"]);
        }

        [Fact]
        public void Professional_tax_slabs_replace_the_state_and_year()
        {
            var slabs = new[] { new { FromAmount = 0.0, ToAmount = 10000.0, TaxRate = 0.0 }, new { FromAmount = 10000.01, ToAmount = 999999.0, TaxRate = 200.0 } };
            Data(m_Host.Call(Service, "SaveUpdate_ProfessionalTaxSlabMaster", "StateISID=27&Year=2026", slabs));
            Data(m_Host.Call(Service, "SaveUpdate_ProfessionalTaxSlabMaster", "StateISID=27&Year=2026", slabs));

            JArray saved = (JArray)Data(m_Host.Call(Service, "Display_ProfessionalTaxSlabMaster", "StateISID=27&Year=2026"));

            Assert.Equal(2, saved.Count);
            Assert.Equal(200.0, (double)saved[1]["TaxRate"]);
        }

        [Fact]
        public void Holidays_of_a_state_and_year_are_listed_by_date()
        {
            var holidays = new[] { new { DateFrom = "15/08/2026", Description = "Independence Day", HolidaysType = 0 }, new { DateFrom = "26/01/2026", Description = "Republic Day", HolidaysType = 0 } };
            Data(m_Host.Call(Service, "SaveUpdate_Holidays", "Year=2026&StateID=" + StateID, holidays));

            JArray saved = (JArray)Data(m_Host.Call(Service, "Display_Holidays", "Year=2026&StateID=" + StateID));

            Assert.Equal(2, saved.Count);
            Assert.Equal("Republic Day", (string)saved[0]["Description"]);
        }

        [Fact]
        public void Leave_opening_balances_are_taken_in_one_request()
        {
            var request = new { Filter = new { }, lstDetail = new[] { new { EmpInfo = new { ID = "5a7e0000-0000-4000-8000-000000000a03" }, BalanceLeave = 12.5, BalanceAmount = 6250.0 } } };

            JObject ret = m_Host.Call(Service, "Save_LeaveOpening", "LeaveID=5a7e0000-0000-4000-8000-000000000a02&EffectiveFrom=01/04/2026", request);

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
        }

        [Fact]
        public void A_leave_opening_without_its_balances_is_refused()
        {
            JObject ret = m_Host.Call(Service, "Save_LeaveOpening", "LeaveID=5a7e0000-0000-4000-8000-000000000a02&EffectiveFrom=01/04/2026", JValue.CreateNull());

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            Assert.StartsWith("InvalidInput", (string)ret["Message"]);
        }

        [Fact]
        public void An_unknown_shift_is_not_displayed()
        {
            JObject ret = m_Host.Call(Service, "Display_Shift", "ID=5a7e0000-0000-4000-8000-0000000000ff");

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            Assert.Equal("Data Not Exist", (string)ret["Message"]);
        }
    }
}
