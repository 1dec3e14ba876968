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

        private static void Ok(JObject ret)
        {
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
        }

        private static JToken Data(JObject ret)
        {
            Ok(ret);
            return JToken.Parse((string)ret["JsonDataTable"]);
        }

        [Fact]
        public void Locked_payroll_months_are_kept_and_listed()
        {
            Ok(m_Host.Call(Service, "SaveUpdate_LockPayroll", body: new[] { new { Month = 4, Year = 2026, FreezeOn = "05/05/2026" }, new { Month = 5, Year = 2026, FreezeOn = "05/06/2026" } }));

            JArray months = (JArray)Data(m_Host.Call(Service, "Display_LockPayroll"));

            Assert.Equal(2, months.Count);
            Assert.Equal(5, (int)months[1]["Month"]);
        }

        [Fact]
        public void Welfare_fund_slabs_of_a_year_are_saved_with_their_amounts()
        {
            Ok(m_Host.Call(Service, "SaveUpdate_LWFSlabMaster", "Year=2026", new[] { new { StateISID = 27, LWFEmployee = 12.0, LWFEmployer = 36.0 } }));

            JToken slab = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_LWFSlabMaster", "Year=2026")));

            Assert.Equal(27, (int)slab["StateISID"]);
            Assert.Equal(36.0, (double)slab["LWFEmployer"]);
        }

        [Fact]
        public void Professional_tax_slabs_replace_the_state_and_year()
        {
            var slabs = new[] { new { ID = "5a7e0000-0000-4000-8000-000000000b01", FromAmount = 0.0, ToAmount = 10000.0, TaxRate = 0.0 }, new { ID = "5a7e0000-0000-4000-8000-000000000b02", FromAmount = 10000.01, ToAmount = 999999.0, TaxRate = 200.0 } };
            Ok(m_Host.Call(Service, "SaveUpdate_ProfessionalTaxSlabMaster", "StateISID=27&Year=2026", slabs));
            Ok(m_Host.Call(Service, "SaveUpdate_ProfessionalTaxSlabMaster", "StateISID=27&Year=2026", slabs));

            JArray saved = (JArray)Data(m_Host.Call(Service, "Display_ProfessionalTaxSlabMaster", "StateISID=27&Year=2026"));

            Assert.Equal(2, saved.Count);
            Assert.Equal(200.0, (double)saved[1]["TaxRate"]);
        }

        [Fact]
        public void Holidays_of_a_state_and_year_are_listed_by_date()
        {
            var holidays = new[] { new { DateFrom = "15/08/2026", Description = "Independence Day", HolidaysType = 0 }, new { DateFrom = "26/01/2026", Description = "Republic Day", HolidaysType = 0 } };
            Ok(m_Host.Call(Service, "SaveUpdate_Holidays", "Year=2026&StateID=" + StateID, holidays));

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

        /// <summary>The common part of a new master: its ID, a name and a typed code number from it, and the master type.</summary>
        private static object Common(string id, int masterType)
        {
            return new { ID = id, Name = "N" + id.Substring(0, 8), MasterType = masterType, NewMode = true, FLName = "", DisplayJSON = "", Code = new { Prefix = "P", Num = System.Math.Abs(id.GetHashCode() % 100000) + 1, Suffix = "", DirectAlphaNumericNumber = "", CombineVoucherNumber = "" }, ProcessVariables = new { }, VoucherStatusInfo = new { }, AttachmentDetail = new object[0] };
        }

        [Fact]
        public void A_saved_shift_is_displayed_with_its_times()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_Shift", body: new { CommonInfo = Common(id, 2078), SworkTime = "09:00", EWorkTime = "18:00", BreakFrom = "13:00", Breakupto = "13:30" }));

            JToken shift = Data(m_Host.Call(Service, "Display_Shift", "ID=" + id));

            Assert.Equal(id, (string)shift["CommonInfo"]["ID"]);
            Assert.StartsWith("09:00", (string)shift["SworkTime"]);
        }

        [Fact]
        public void A_saved_leave_is_displayed_with_its_yearly_numbers()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_LeaveMaster", body: new { CommonInfo = Common(id, 2054), Numbers = 12.0, LeaveApplicable = 1, Calculation = "Basic" }));

            JToken leave = Data(m_Host.Call(Service, "Display_LeaveMaster", "ID=" + id));

            Assert.Equal(12.0, (double)leave["Numbers"]);
        }

        [Fact]
        public void A_saved_loan_scheme_is_displayed_with_its_limits()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_LoanSchemes", body: new { CommonInfo = Common(id, 2080), MaxAmount = 50000.0, MaxPeriod = 12, InterestRate = 8.5 }));

            JToken scheme = Data(m_Host.Call(Service, "Display_LoanSchemes", "ID=" + id));

            Assert.Equal(50000.0, (double)scheme["MaxAmount"]);
        }

        [Fact]
        public void A_saved_employee_is_displayed_with_the_joining_date()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: new { CommonInfo = Common(id, 2041), JoiningInfo = new { JoiningDate = "01/04/2026" }, EmpImage = "" }));

            JToken emp = Data(m_Host.Call(Service, "Display_EmployeeMaster", "ID=" + id));

            Assert.Equal(id, (string)emp["CommonInfo"]["ID"]);
            Assert.StartsWith("01/04/2026", (string)emp["JoiningInfo"]["JoiningDate"]);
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
