/*
 * Exercises FWPayrollService end to end through a host shared by the "host" test collection: each
 * test builds a request as an anonymous object or a JObject, sends it with m_Host.Call and checks
 * the JSON reply. Most tests save something and then read it back through a Display_ or Get_
 * method, so they pin a whole round trip rather than one method. Ok and Data unwrap the replies:
 * ReturnCode 8000 marks success, and the payload arrives as JSON text inside JsonDataTable. Common
 * and Voucher build the shared header of masters and documents. Many tests make fresh GUIDs to
 * keep their rows apart, while EmpID, PerqEmpID, LeaveID and other constant IDs name records these
 * tests read but never create, so counts and sums over those IDs depend on every test that writes
 * to them.
 */
using System.Linq;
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
        /// <summary>
        /// ReturnCode the service sends on success. Ok and the refusal tests compare against it, so
        /// a refused call is any reply with another code, whatever its message says.
        /// </summary>
        private const int NoError = 8000;
        private const string Service = "FWPayrollService";
        /// <summary>
        /// State the holiday test saves under and reads back. It goes into the query as StateID, a
        /// GUID, unlike the slab masters, which take a numeric StateISID.
        /// </summary>
        private const string StateID = "5a7e0000-0000-4000-8000-000000000a01";
        /// <summary>
        /// Host shared through the collection fixture. As used here, Call takes the service, the
        /// method, an optional query string and an optional body (headers by name) and returns the
        /// reply as a JObject.
        /// </summary>
        private readonly HostFixture m_Host;

        public PayrollTests(HostFixture host)
        {
            m_Host = host;
        }

        /// <summary>
        /// Fails the test unless the reply carries the success code, and passes the service's
        /// Message as the failure text, so a refused save reports the server's own reason instead
        /// of a bare false. It is used alone after saves and also inside Data.
        /// </summary>
        private static void Ok(JObject ret)
        {
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
        }

        /// <summary>
        /// Checks success first, then parses JsonDataTable, which holds JSON as a string rather
        /// than as nested JSON. The result can be an object, an array or a bare number such as the
        /// balance GetBalanceLeave returns, so callers cast it to what they expect. An empty
        /// JsonDataTable would not parse as a token, which is why the Aadhar test checks its empty
        /// reply with Ok and reads the field directly.
        /// </summary>
        private static JToken Data(JObject ret)
        {
            Ok(ret);
            return JToken.Parse((string)ret["JsonDataTable"]);
        }

        [Fact]
        public void A_saved_payroll_setup_is_displayed_for_its_division()
        {
            // Only the save and the second display carry this division. The first display uses the
            // default headers, so the body saved here starts from the setup as it is first shown.
            Headers division = Headers.Seeded().With("division_id", "5a7e0000-0000-4000-8000-000000000a0d");
            JObject setup = (JObject)Data(m_Host.Call("FWConfigurationService", "Display_CompanyPayrollSetup"));
            // Two fields are changed before the save: a scalar under Statutory and one entry
            // inside PerquisiteList. The round trip must keep both. Index 2 needs the list that is
            // read back to hold at least three entries.
            setup["Statutory"]["ProfessionalTax"] = "175";
            setup["PerquisiteList"][2]["Description"] = "Fuel";
            Ok(m_Host.Call("FWConfigurationService", "Save_CompanyPayrollSetup", body: setup, headers: division));

            JToken saved = Data(m_Host.Call("FWConfigurationService", "Display_CompanyPayrollSetup", headers: division));

            Assert.Equal("175", (string)saved["Statutory"]["ProfessionalTax"]);
            Assert.Equal("Fuel", (string)saved["PerquisiteList"][2]["Description"]);
            // The salary structure is left as it came back, so its single Basic entry must come
            // from the setup as first displayed and must survive the save unchanged.
            Assert.Equal("Basic", (string)Assert.Single((JArray)saved["SalaryStructure"])["Description"]);
        }

        [Fact]
        public void Locked_payroll_months_are_kept_and_listed()
        {
            // Two months are locked in one request. The list read back must hold exactly these
            // two, with May second, so a test that locks any other month would change this count.
            // Dates in these requests are written day first.
            Ok(m_Host.Call(Service, "SaveUpdate_LockPayroll", body: new[] { new { Month = 4, Year = 2026, FreezeOn = "05/05/2026" }, new { Month = 5, Year = 2026, FreezeOn = "05/06/2026" } }));

            JArray months = (JArray)Data(m_Host.Call(Service, "Display_LockPayroll"));

            Assert.Equal(2, months.Count);
            Assert.Equal(5, (int)months[1]["Month"]);
        }

        [Fact]
        public void Welfare_fund_slabs_of_a_year_are_saved_with_their_amounts()
        {
            // The year goes in the query and the slab rows in the body. The display for the same
            // year must return exactly one slab, so welfare fund data for 2026 belongs to this
            // test alone.
            Ok(m_Host.Call(Service, "SaveUpdate_LWFSlabMaster", "Year=2026", new[] { new { StateISID = 27, LWFEmployee = 12.0, LWFEmployer = 36.0 } }));

            JToken slab = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_LWFSlabMaster", "Year=2026")));

            Assert.Equal(27, (int)slab["StateISID"]);
            Assert.Equal(36.0, (double)slab["LWFEmployer"]);
        }

        [Fact]
        public void Professional_tax_slabs_replace_the_state_and_year()
        {
            // Two bands meet at 10000: amounts up to 10000 carry 0, and from 10000.01 upward they
            // carry 200. The row IDs are constant, so a second save of the same list can be told
            // apart from an added one.
            var slabs = new[] { new { ID = "5a7e0000-0000-4000-8000-000000000b01", FromAmount = 0.0, ToAmount = 10000.0, TaxRate = 0.0 }, new { ID = "5a7e0000-0000-4000-8000-000000000b02", FromAmount = 10000.01, ToAmount = 999999.0, TaxRate = 200.0 } };
            Ok(m_Host.Call(Service, "SaveUpdate_ProfessionalTaxSlabMaster", "StateISID=27&Year=2026", slabs));
            // The same slabs are saved again for the same state and year. The display must still
            // hold two rows, not four, which shows that a save replaces the slabs of that state
            // and year instead of adding to them.
            Ok(m_Host.Call(Service, "SaveUpdate_ProfessionalTaxSlabMaster", "StateISID=27&Year=2026", slabs));

            JArray saved = (JArray)Data(m_Host.Call(Service, "Display_ProfessionalTaxSlabMaster", "StateISID=27&Year=2026"));

            Assert.Equal(2, saved.Count);
            Assert.Equal(200.0, (double)saved[1]["TaxRate"]);
        }

        [Fact]
        public void Holidays_of_a_state_and_year_are_listed_by_date()
        {
            // The holidays are sent out of date order, Independence Day first. The display must
            // list Republic Day first, which shows the service sorts by date instead of keeping
            // the order of the request.
            var holidays = new[] { new { DateFrom = "15/08/2026", Description = "Independence Day", HolidaysType = 0 }, new { DateFrom = "26/01/2026", Description = "Republic Day", HolidaysType = 0 } };
            Ok(m_Host.Call(Service, "SaveUpdate_Holidays", "Year=2026&StateID=" + StateID, holidays));

            JArray saved = (JArray)Data(m_Host.Call(Service, "Display_Holidays", "Year=2026&StateID=" + StateID));

            Assert.Equal(2, saved.Count);
            Assert.Equal("Republic Day", (string)saved[0]["Description"]);
        }

        [Fact]
        public void Leave_opening_balances_are_taken_in_one_request()
        {
            // A leave opening takes a Filter and a list of employees with their balances.
            // BalanceAmount travels along with BalanceLeave, but only the days are checked
            // afterwards.
            var request = new { Filter = new { }, lstDetail = new[] { new { EmpInfo = new { ID = "5a7e0000-0000-4000-8000-000000000a03" }, BalanceLeave = 12.5, BalanceAmount = 6250.0 } } };

            JObject ret = m_Host.Call(Service, "Save_LeaveOpening", "LeaveID=5a7e0000-0000-4000-8000-000000000a02&EffectiveFrom=01/04/2026", request);

            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            // The display reads back the openings for the same leave and date with the
            // all-employees filter, which can return other rows. The row is therefore picked by
            // employee ID, and exactly one row must match it.
            JToken opening = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_LeaveOpening", "LeaveID=5a7e0000-0000-4000-8000-000000000a02&EffectiveFrom=01/04/2026", AllEmployees)), o => (string)o["EmpInfo"]["ID"] == "5a7e0000-0000-4000-8000-000000000a03");
            Assert.Equal(12.5, (double)opening["BalanceLeave"]);
        }

        [Fact]
        public void The_leave_balance_is_the_opening_less_the_days_applied_for()
        {
            const string employee = "5a7e0000-0000-4000-8000-000000000a06";
            // An opening of 12.5 days from 01/04/2026 is saved for an employee kept apart from
            // EmpID. The application below takes the 2 days of 06/04 and 07/04, so the balance on
            // 10/04 must be 12.5 - 2 = 10.5.
            Ok(m_Host.Call(Service, "Save_LeaveOpening", "LeaveID=" + LeaveID + "&EffectiveFrom=01/04/2026", new { Filter = new { }, lstDetail = new[] { new { EmpInfo = new { ID = employee }, BalanceLeave = 12.5 } } }));
            var days = new[] { new { ID = System.Guid.NewGuid().ToString(), LeaveCode = new { id = LeaveID }, FromDate = "06/04/2026", ToDate = "07/04/2026", Days = 2.0, LeavePeriodType = 4 } };
            // 1348 is the document type used for every leave application in this class. The
            // voucher date, 05/04/2026, falls after the opening's effective date and before the
            // leave.
            Ok(m_Host.Call(Service, "SaveUpdate_LeaveApplication", body: new { CommonInfo = Voucher(System.Guid.NewGuid().ToString(), 1348, "05/04/2026"), Employee = new { id = employee }, lstDetail = days }));

            JObject ret = m_Host.Call(Service, "GetBalanceLeave", "EmployeeID=" + employee + "&LeaveID=" + LeaveID + "&VDate=10/04/2026&VoucherId=");

            Assert.Equal(10.5, (double)Data(ret));
        }

        [Fact]
        public void A_leave_opening_without_its_balances_is_refused()
        {
            // A null body sends the request without any detail list. The service must refuse it
            // with a message beginning InvalidInput instead of saving an empty opening.
            JObject ret = m_Host.Call(Service, "Save_LeaveOpening", "LeaveID=5a7e0000-0000-4000-8000-000000000a02&EffectiveFrom=01/04/2026", JValue.CreateNull());

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            Assert.StartsWith("InvalidInput", (string)ret["Message"]);
        }

        /// <summary>The common part of a new master: its ID, a name and a typed code number from it, the master type, and a code typed in.</summary>
        private static object Common(string id, int masterType, string code = "")
        {
            // Num stays within 1 to 100000. The remainder of the hash lies between -99999 and
            // 99999, so Math.Abs never meets int.MinValue, and adding 1 keeps it above zero: a
            // remainder of -42 gives 43. String hash codes in .NET can change between processes,
            // so the number is stable only within one run, and two IDs can share it. Name is N
            // followed by the first eight characters of the ID, which later tests compare against.
            return new { ID = id, Name = "N" + id.Substring(0, 8), MasterType = masterType, NewMode = true, FLName = "", DisplayJSON = "", Code = new { Prefix = "P", Num = System.Math.Abs(id.GetHashCode() % 100000) + 1, Suffix = "", DirectAlphaNumericNumber = code, CombineVoucherNumber = "" }, ProcessVariables = new { }, VoucherStatusInfo = new { }, AttachmentDetail = new object[0] };
        }

        [Fact]
        public void A_saved_shift_is_displayed_with_its_times()
        {
            string id = System.Guid.NewGuid().ToString();
            // The times go as hours and minutes. The display may add more after them, so the check
            // only asks that the start begins with 09:00.
            Ok(m_Host.Call(Service, "SaveUpdate_Shift", body: new { CommonInfo = Common(id, 2078), SworkTime = "09:00", EWorkTime = "18:00", BreakFrom = "13:00", Breakupto = "13:30" }));

            JToken shift = Data(m_Host.Call(Service, "Display_Shift", "ID=" + id));

            Assert.Equal(id, (string)shift["CommonInfo"]["ID"]);
            Assert.StartsWith("09:00", (string)shift["SworkTime"]);
        }

        [Fact]
        public void A_saved_leave_is_displayed_with_its_yearly_numbers()
        {
            string id = System.Guid.NewGuid().ToString();
            // Numbers, 12 here, is the only field read back. The display is looked up by the
            // master's own ID from Common.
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
            // A minimal employee: the master header, a joining date and an empty image. The
            // joining date is checked with StartsWith, so a time part after the date still passes.
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: new { CommonInfo = Common(id, 2041), JoiningInfo = new { JoiningDate = "01/04/2026" }, EmpImage = "" }));

            JToken emp = Data(m_Host.Call(Service, "Display_EmployeeMaster", "ID=" + id));

            Assert.Equal(id, (string)emp["CommonInfo"]["ID"]);
            Assert.StartsWith("01/04/2026", (string)emp["JoiningInfo"]["JoiningDate"]);
        }

        [Fact]
        public void An_employee_saved_again_from_the_same_dates_shows_the_new_salary_and_shift()
        {
            string id = System.Guid.NewGuid().ToString(), night = System.Guid.NewGuid().ToString();
            // Built as a JObject so that the same body can be edited and sent again. Salary and
            // posting both take effect on the joining date, 01/04/2026.
            var employee = JObject.FromObject(new { CommonInfo = Common(id, 2041), JoiningInfo = new { JoiningDate = "01/04/2026" }, BenefitInfo = new { SalaryInfo = new { EffectiveFrom = "01/04/2026", Misc1 = "32000" } }, PostingInfo = new { EffectiveFrom = "01/04/2026", Shift = new { id = System.Guid.NewGuid().ToString() } }, EmpImage = "" });
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: employee));
            // With NewMode false the second send updates the same employee. The salary and the
            // shift change while their effective dates stay the same, so the display must show
            // 34000 and the new shift, not the first values.
            employee["CommonInfo"]["NewMode"] = false;
            employee["BenefitInfo"]["SalaryInfo"]["Misc1"] = "34000";
            employee["PostingInfo"]["Shift"]["id"] = night;
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: employee));

            JToken emp = Data(m_Host.Call(Service, "Display_EmployeeMaster", "ID=" + id));

            Assert.Equal("34000", (string)emp["BenefitInfo"]["SalaryInfo"]["Misc1"]);
            Assert.Equal(night, (string)emp["PostingInfo"]["Shift"]["id"]);
        }

        [Fact]
        public void An_esi_dispensary_is_displayed_with_its_address()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_ESIDispensaryMaster", body: new { CommonInfo = Common(id, 2070), Address1 = "12 Station Road" }));

            Assert.Equal("12 Station Road", (string)Data(m_Host.Call(Service, "Display_ESIDispensaryMaster", "ID=" + id))["Address1"]);
        }

        [Fact]
        public void A_pay_group_and_an_esi_dispensary_keep_the_codes_typed_in()
        {
            // Codes typed in (manual numbering, 2) of pay groups (1242) and ESI dispensaries (2070); afterwards no setup chosen (0), as before.
            int[] types = { 1242, 2070 };
            // Both master types switch to typed-in codes before anything is saved, so the codes
            // sent in DirectAlphaNumericNumber are the ones the service must keep.
            foreach (int type in types)
                Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_MasterNumberingSetup", body: new { DocumentID = type, CodeAutoMannual = 2 }));
            // The finally sets both types back to 0 even when a save or an assert inside fails.
            // Later tests that create pay groups or dispensaries therefore do not inherit typed-in
            // numbering.
            try
            {
                // The pay group's code comes from its own ID, PG- and six characters, so it
                // differs on each run. The dispensary uses the constant code ED1.
                string group = System.Guid.NewGuid().ToString(), dispensary = System.Guid.NewGuid().ToString(), code = "PG-" + group.Substring(0, 6);
                Ok(m_Host.Call(Service, "SaveUpdate_PayCommonMaster", body: new { CommonInfo = Common(group, 1242, code), Parent = new { id = "" }, Misc1 = "" }));
                Ok(m_Host.Call(Service, "SaveUpdate_ESIDispensaryMaster", body: new { CommonInfo = Common(dispensary, 2070, "ED1"), Address1 = "12 Station Road" }));

                // With typed-in numbering, CombineVoucherNumber on display must equal the code as
                // typed, not a code built from the P prefix and the hashed Num that Common also
                // sends.
                Assert.Equal(code, (string)Data(m_Host.Call(Service, "Display_PayCommonMaster", "ID=" + group))["CommonInfo"]["Code"]["CombineVoucherNumber"]);
                Assert.Equal("ED1", (string)Data(m_Host.Call(Service, "Display_ESIDispensaryMaster", "ID=" + dispensary))["CommonInfo"]["Code"]["CombineVoucherNumber"]);
            }
            finally
            {
                foreach (int type in types)
                    Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_MasterNumberingSetup", body: new { DocumentID = type, CodeAutoMannual = 0 }));
            }
        }

        [Fact]
        public void An_it_deduction_head_is_displayed_with_its_section()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_ITDeductionMaster", body: new { CommonInfo = Common(id, 2081), Section = 1, SubSection = 1 }));

            Assert.Equal(1, (int)Data(m_Host.Call(Service, "Display_ITDeductionMaster", "ID=" + id))["Section"]);
        }

        [Fact]
        public void A_payroll_category_is_displayed_with_its_name()
        {
            string id = System.Guid.NewGuid().ToString();
            // The body has the same shape as the designation test. Only the master type differs,
            // and the name read back must be the one Common built from the ID.
            Ok(m_Host.Call(Service, "SaveUpdate_PayCommonMaster", body: new { CommonInfo = Common(id, 2219), Parent = new { id = "" }, Misc1 = "" }));

            Assert.Equal("N" + id.Substring(0, 8), (string)Data(m_Host.Call(Service, "Display_PayCommonMaster", "ID=" + id))["CommonInfo"]["Name"]);
        }

        [Fact]
        public void A_designation_is_saved_as_a_payroll_common_master()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_PayCommonMaster", body: new { CommonInfo = Common(id, 1240), Parent = new { id = "" }, Misc1 = "" }));

            Assert.Equal("N" + id.Substring(0, 8), (string)Data(m_Host.Call(Service, "Display_PayCommonMaster", "ID=" + id))["CommonInfo"]["Name"]);
        }

        [Fact]
        public void A_late_in_rule_is_displayed_with_its_slabs()
        {
            string id = System.Guid.NewGuid().ToString();
            // Two slabs with their points, read back in Detail together with the rule's
            // PointValue. Only the count of slabs and PointValue are checked.
            var slabs = new[] { new { LateUpto = 15, Points = 1 }, new { LateUpto = 60, Points = 2 } };
            Ok(m_Host.Call(Service, "SaveUpdate_LateInEarlyOutRule", body: new { CommonInfo = Common(id, 2122), PointValue = 3.0, AllowedPoints = 2.0, Detail = slabs }));

            JToken rule = Data(m_Host.Call(Service, "Display_LateInEarlyOutRule", "ID=" + id));

            Assert.Equal(2, ((JArray)rule["Detail"]).Count);
            Assert.Equal(3.0, (double)rule["PointValue"]);
        }

        private const string EmpID = "5a7e0000-0000-4000-8000-000000000a03";
        private const string LeaveID = "5a7e0000-0000-4000-8000-000000000a02";
        private const string NoTerminal = "00000000-0000-0000-0000-000000000000";
        /// <summary>The unpaid leave the program keeps by a fixed ID (LANRERIAGuidConstants.DefUnpaidLeaveID).</summary>
        private const string UnpaidLeaveID = "5b2dd671-b1b9-5811-bc60-28e7c46529ba";
        /// <summary>
        /// A filter body for the list displays. It carries SalaryWages = 1 and no EmployeeIDs, so
        /// the lists are not narrowed to one employee and tests pick their row by ID. Tests that
        /// need a single row pass EmployeeIDs together with the same SalaryWages instead.
        /// </summary>
        private static readonly object AllEmployees = new { SalaryWages = 1 };

        /// <summary>The common part of a new document of the test division: its ID, type and date.</summary>
        private static object Voucher(string id, int vtype, string vdate)
        {
            // Unlike Common, this header carries no name or code. VNo is sent with Num 0, Branch
            // with an empty id, and Division with Headers.DivisionID, so every document made here
            // belongs to the test division.
            return new { ID = id, VType = vtype, VDate = vdate, NewMode = true, Division = new { id = Headers.DivisionID }, Branch = new { id = "" }, VNo = new { Prefix = "", Num = 0, Suffix = "" }, VoucherProcessVariables = new { }, VoucherStatusInfo = new { }, ReferenceNo = "", ReferenceDate = "", AttachmentDetail = new object[0] };
        }

        [Fact]
        public void A_days_attendance_is_shown_with_its_in_time()
        {
            // Presence 2 is sent with an in time and an out time on the same day. The display must
            // give back that presence and an in time containing 09:05, whatever format it uses for
            // the rest.
            var marks = new[] { new { EmpInfo = new { ID = EmpID }, Presence = 2, InDateTime = "10/02/2026 09:05:00", OutDateTime = "10/02/2026 18:00:00" } };
            Ok(m_Host.Call(Service, "Save_DailyAttendance", "ForDate=10/02/2026&TerminalID=" + NoTerminal, marks));

            // The row is picked out of the all-employees list by EmpID, and exactly one row must
            // match. InputType 0 is the form the marked-attendance tests use; the shift test asks
            // with 1.
            JToken row = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_DailyAttendance", "ForDate=10/02/2026&InputType=0&TerminalID=" + NoTerminal, AllEmployees)), r => (string)r["EmpInfo"]["ID"] == EmpID);

            Assert.Equal(2, (int)row["Presence"]);
            Assert.Contains("09:05", (string)row["InDateTime"]);
        }

        [Fact]
        public void A_leave_application_is_displayed_with_its_days()
        {
            string id = System.Guid.NewGuid().ToString();
            // One detail line of two days, 02/03 to 03/03/2026. The voucher date of 01/03/2026
            // comes a day before the leave starts.
            var detail = new[] { new { ID = System.Guid.NewGuid().ToString(), LeaveCode = new { id = LeaveID }, FromDate = "02/03/2026", ToDate = "03/03/2026", Days = 2.0, Reason = "Family" } };
            Ok(m_Host.Call(Service, "SaveUpdate_LeaveApplication", body: new { CommonInfo = Voucher(id, 1348, "01/03/2026"), Employee = new { id = EmpID }, lstDetail = detail }));

            // Documents are read back by their kind (Vtype), CopyDocumentMode and ID. With
            // CopyDocumentMode=false the display returns the saved document itself.
            JToken leave = Data(m_Host.Call(Service, "Display_LeaveApplication", "Vtype=LeaveApplication&CopyDocumentMode=false&ID=" + id));

            Assert.Equal(2.0, (double)Assert.Single((JArray)leave["lstDetail"])["Days"]);
        }

        [Fact]
        public void A_resignation_is_displayed_with_its_relieving_date()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_Resignation", body: new { CommonInfo = Voucher(id, 1511, "01/06/2026"), Employee = new { id = EmpID }, Reason = "Higher studies", DesiredDate = "30/06/2026", ReleavingDate = "30/06/2026" }));

            JToken resignation = Data(m_Host.Call(Service, "Display_Resignation", "ID=" + id));

            Assert.StartsWith("30/06/2026", (string)resignation["ReleavingDate"]);
        }

        [Fact]
        public void A_valid_resignation_ends_the_login_of_the_employees_user_on_the_relieving_date()
        {
            // The login that the mapping ties to a new employee. The user must already exist,
            // since only its UserValidUpto is read back through Display_UserInfo.
            const string User = "5a7e0000-0000-4000-8000-0000000000a1";
            string emp = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: new { CommonInfo = Common(emp, 2041), JoiningInfo = new { JoiningDate = "01/04/2026" }, EmpImage = "" }));
            // The mapping links the user to the new employee, with no salesman. Without this link
            // the resignation would have no login to end.
            Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_UserVsEmployeeVsSalesmanMapping", body: new[] { new { User = new { id = User }, Employee = new { id = emp }, Salesman = new { id = "" } } }));

            // ResignTerminateStatus 1 is sent here and not in the plain resignation test. The
            // relieving date, 30/11/2026, is what the user's UserValidUpto must then begin with.
            Ok(m_Host.Call(Service, "SaveUpdate_Resignation", body: new { CommonInfo = Voucher(System.Guid.NewGuid().ToString(), 1511, "01/11/2026"), Employee = new { id = emp }, Reason = "Relocating", DesiredDate = "30/11/2026", ResignTerminateStatus = 1, ReleavingDate = "30/11/2026" }));

            Assert.StartsWith("30/11/2026", (string)Data(m_Host.Call("FWConfigurationService", "Display_UserInfo", "ID=" + User))["Basic"]["UserValidUpto"]);
        }

        [Fact]
        public void An_esi_challan_is_displayed_with_its_amounts()
        {
            string id = System.Guid.NewGuid().ToString();
            // The amounts add up: 150 from the employee and 650 from the employer give the Total
            // of 800 that the display must return.
            Ok(m_Host.Call(Service, "SaveUpdate_ESIChallan", body: new { CommonInfo = Voucher(id, 2524, "15/02/2026"), Month = 1, Year = 2026, NoOfEmployee = 1, TotalWages = 20000.0, EmployeeAmount = 150.0, EmployerAmount = 650.0, Total = 800.0, Bank = new { id = "" } }));

            JToken challan = Data(m_Host.Call(Service, "Display_ESIChallan", "ID=" + id));

            Assert.Equal(800.0, (double)challan["Total"]);
        }

        [Fact]
        public void A_pf_challan_is_displayed_with_its_wages()
        {
            string id = System.Guid.NewGuid().ToString();
            // Only AC1_Wages, 15000, is read back. The challan is for January 2026 and carries no
            // bank.
            Ok(m_Host.Call(Service, "SaveUpdate_PFChallan", body: new { CommonInfo = Voucher(id, 1513, "15/02/2026"), Month = 1, Year = 2026, AC1_Nos = 1, AC1_Wages = 15000.0, Bank = new { id = "" } }));

            JToken challan = Data(m_Host.Call(Service, "Display_PFChallan", "ID=" + id));

            Assert.Equal(15000.0, (double)challan["AC1_Wages"]);
        }

        [Fact]
        public void A_loan_application_is_displayed_with_its_installments()
        {
            string id = System.Guid.NewGuid().ToString();
            // 12000 is asked and approved as 12 installments of 1000 from 01/03/2026. The display
            // must return the count as it was saved.
            Ok(m_Host.Call(Service, "SaveUpdate_LoanApplication", body: new { CommonInfo = Voucher(id, 1941, "01/02/2026"), Employee = new { id = EmpID }, LoanType = new { id = "" }, Bank = new { id = "" }, Amount = 12000.0, ApprovedAmount = 12000.0, TotalAmount = 12000.0, NoofInstallment = 12, InstallmentAmount = 1000.0, FirstInstallmentDate = "01/03/2026", Purpose = "Medical" }));

            JToken loan = Data(m_Host.Call(Service, "Display_LoanApplication", "Vtype=Loan&CopyDocumentMode=false&ID=" + id));

            Assert.Equal(12, (int)loan["NoofInstallment"]);
        }

        [Fact]
        public void A_loan_disbursed_below_the_asked_amount_is_repaid_in_the_periods_installments()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_LoanApplication", body: new { CommonInfo = Voucher(id, 1941, "01/02/2026"), Employee = new { id = EmpID }, LoanType = new { id = "" }, Bank = new { id = "" }, Amount = 12000.0, TotalAmount = 12000.0, NoofInstallment = 12, InstallmentAmount = 1000.0, FirstInstallmentDate = "01/03/2026" }));
            // 6000 of the 12000 asked is approved and spread over 6 periods. The display must show
            // 6 installments of 6000 / 6 = 1000, although the application itself asked for 12.
            var disbursement = new[] { new { ID = id, EmpInfo = new { ID = EmpID }, LoanAmount = 12000.0, ApprovalAmount = 6000.0, ForPeriod = 6, LoanStatus = 1, FirstInstallmentDate = "01/03/2026" } };
            // The disbursement line carries the application's ID, which is how it reaches the loan
            // it updates.
            Ok(m_Host.Call(Service, "Save_LoanDisbursement", body: disbursement));

            JToken loan = Data(m_Host.Call(Service, "Display_LoanApplication", "Vtype=Loan&CopyDocumentMode=false&ID=" + id));

            Assert.Equal(6000.0, (double)loan["ApprovedAmount"]);
            Assert.All((JArray)loan["Detail"], installment => Assert.Equal(1000.0, (double)installment["Amount"]));
            Assert.Equal(6, ((JArray)loan["Detail"]).Count);
        }

        [Fact]
        public void A_loan_payable_half_yearly_is_repaid_in_two_installments_a_year()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_LoanApplication", body: new { CommonInfo = Voucher(id, 1941, "01/02/2026"), Employee = new { id = EmpID }, LoanType = new { id = "" }, Bank = new { id = "" }, Amount = 12000.0, TotalAmount = 12000.0, NoofInstallment = 12, InstallmentAmount = 1000.0, FirstInstallmentDate = "01/03/2026" }));
            // Payable 2 spreads the 10000 approved over 12 months in half-year steps: 12 / 6 = 2
            // installments of 10000 / 2 = 5000 each. They are compared in the order the display
            // returns them.
            var disbursement = new[] { new { ID = id, EmpInfo = new { ID = EmpID }, LoanAmount = 12000.0, ApprovalAmount = 10000.0, ForPeriod = 12, Payable = 2, LoanStatus = 1, FirstInstallmentDate = "01/03/2026" } };
            Ok(m_Host.Call(Service, "Save_LoanDisbursement", body: disbursement));

            JArray installments = (JArray)Data(m_Host.Call(Service, "Display_LoanApplication", "Vtype=Loan&CopyDocumentMode=false&ID=" + id))["Detail"];

            Assert.Equal(new[] { 5000.0, 5000.0 }, installments.Select(i => (double)i["Amount"]));
        }

        [Fact]
        public void A_loan_payable_yearly_falls_due_a_year_apart()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_LoanApplication", body: new { CommonInfo = Voucher(id, 1941, "01/02/2026"), Employee = new { id = EmpID }, LoanType = new { id = "" }, Bank = new { id = "" }, Amount = 12000.0, TotalAmount = 12000.0, NoofInstallment = 12, InstallmentAmount = 1000.0, FirstInstallmentDate = "01/03/2026" }));
            // Payable 3 over 3 periods gives one installment a year, from the first installment
            // date: 01/03/2026, 01/03/2027 and 01/03/2028. Each date is cut to its first ten
            // characters and the list is sorted, so a time part or the display's order does not
            // matter.
            var disbursement = new[] { new { ID = id, EmpInfo = new { ID = EmpID }, LoanAmount = 12000.0, ApprovalAmount = 9000.0, ForPeriod = 3, Payable = 3, LoanStatus = 1, FirstInstallmentDate = "01/03/2026" } };
            Ok(m_Host.Call(Service, "Save_LoanDisbursement", body: disbursement));

            JArray installments = (JArray)Data(m_Host.Call(Service, "Display_LoanApplication", "Vtype=Loan&CopyDocumentMode=false&ID=" + id))["Detail"];

            Assert.Equal(new[] { "01/03/2026", "01/03/2027", "01/03/2028" }, installments.Select(i => ((string)i["Date"]).Substring(0, 10)).OrderBy(d => d));
        }

        [Fact]
        public void A_recruitment_vacancy_is_displayed_with_its_openings()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_PayRecruitmentVacancy", body: new { CommonInfo = Voucher(id, 3090, "01/02/2026"), Nos = 3, JobDescription = "Accountant" }));

            JToken vacancy = Data(m_Host.Call(Service, "Display_PayRecruitmentVacancy", "Vtype=RecruitVacancy&CopyDocumentMode=false&ID=" + id));

            Assert.Equal(3, (int)vacancy["Nos"]);
        }

        [Fact]
        public void A_full_and_final_settlement_is_displayed_with_its_net_payable()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_FullAndFinal", body: new { CommonInfo = Voucher(id, 1516, "05/07/2026"), Employee = new { id = EmpID }, ReleivingDate = "30/06/2026", SalaryDays = 30.0, SalaryAmount = 30000.0, NetPayable = 30000.0 }));

            JToken settlement = Data(m_Host.Call(Service, "Display_FullAndFinal", "ID=" + id));

            Assert.Equal(30000.0, (double)settlement["NetPayable"]);
        }

        [Fact]
        public void An_expense_claim_is_displayed_with_its_lines()
        {
            string id = System.Guid.NewGuid().ToString();
            // One claim line with its invoice number and date. The display must return exactly one
            // line with an Amount of 450.
            var lines = new[] { new { ID = System.Guid.NewGuid().ToString(), Amount = 450.0, Remark = "Taxi", InvoiceNo = "T-17", InvoiceDate = "03/02/2027" } };
            Ok(m_Host.Call(Service, "SaveUpdate_ExpenseClaim", body: new { CommonInfo = Voucher(id, 1345, "05/02/2027"), ConversionRate = 1.0, lstDetail = lines }));

            JToken claim = Data(m_Host.Call(Service, "Display_ExpenseClaim", "Vtype=ExpenseClaim&CopyDocumentMode=false&ID=" + id));

            Assert.Equal(450.0, (double)Assert.Single((JArray)claim["lstDetail"])["Amount"]);
        }

        [Fact]
        public void An_it_declaration_is_taken_in_a_permitted_month_and_displayed()
        {
            // April 2026 is opened for declarations, with a freeze date at the end of the month.
            // The declaration dated 10/04/2026 falls inside that window; the refusal test sends
            // September and is turned down.
            Ok(m_Host.Call(Service, "SaveUpdate_PermitITDeclaration", body: new[] { new { Month = 4, Year = 2026, FreezeOn = "30/04/2026" } }));
            // The declaration is built with Common and master type 0 rather than with Voucher. It
            // is read back by year and employee instead of by its ID.
            var declaration = new { CommonInfo = Common(System.Guid.NewGuid().ToString(), 0), Employee = new { id = EmpID }, Year = 2026, VDate = "10/04/2026", TaxableIncome = 600000.0, PF = 21600.0 };
            Ok(m_Host.Call(Service, "SaveUpdate_IT_Declaration", body: declaration));

            JToken shown = Data(m_Host.Call(Service, "Display_IT_Declaration", "year=2026&employee_id=" + EmpID));

            Assert.Equal(600000.0, (double)shown["TaxableIncome"]);
        }

        [Fact]
        public void An_it_declarations_other_income_is_displayed_apart_from_its_deductions()
        {
            string deduction = System.Guid.NewGuid().ToString(), emp = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_ITDeductionMaster", body: new { CommonInfo = Common(deduction, 2081), Section = 1, SubSection = 1 }));
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: new { CommonInfo = Common(emp, 2041), JoiningInfo = new { JoiningDate = "01/04/2026" }, EmpImage = "" }));
            Ok(m_Host.Call(Service, "SaveUpdate_PermitITDeclaration", body: new[] { new { Month = 4, Year = 2026, FreezeOn = "30/04/2026" } }));
            // The deduction line refers to the head saved just above, and the income line is free
            // text. The display must keep them in separate lists: exactly one deduction, and the
            // income found by its description.
            var declaration = new { CommonInfo = Common(System.Guid.NewGuid().ToString(), 0), Employee = new { id = emp }, Year = 2026, VDate = "10/04/2026", DeductionDetail = new[] { new { Deduction = new { id = deduction }, Amount = 60000.0 } }, IncomeDetail = new[] { new { Description = "Rent from flat", Amount = 96000.0 } } };
            Ok(m_Host.Call(Service, "SaveUpdate_IT_Declaration", body: declaration));

            JToken shown = Data(m_Host.Call(Service, "Display_IT_Declaration", "year=2026&employee_id=" + emp));

            // The last argument makes the ID comparison ignore case, so a GUID read back in other
            // letter case still matches.
            Assert.Equal(deduction, (string)Assert.Single((JArray)shown["DeductionDetail"])["Deduction"]["id"], true);
            Assert.Equal(96000.0, (double)Assert.Single((JArray)shown["IncomeDetail"], i => (string)i["Description"] == "Rent from flat")["Amount"]);
        }

        [Fact]
        public void A_travel_ticket_is_displayed_with_the_issue()
        {
            string id = System.Guid.NewGuid().ToString();
            // The ticket must be displayed with VType=EmployeeTravelTicket. The answered-ticket
            // test shows that another VType finds nothing for the same ID.
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeTroubleTicket", body: new { CommonInfo = Voucher(id, 3081, "02/02/2026"), Employee = new { id = EmpID }, IssueCategory = new { id = "" }, IssueReported = "Ticket to Pune" }));

            Assert.Equal("Ticket to Pune", (string)Data(m_Host.Call(Service, "Display_EmployeeTroubleTicket", "VType=EmployeeTravelTicket&ID=" + id))["IssueReported"]);
        }

        [Fact]
        public void A_gate_pass_is_displayed_with_its_reason()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_EmpGatePassTroubleTicket", body: new { CommonInfo = Voucher(id, 3080, "02/02/2026"), Employee = new { id = EmpID }, PeriodFrom = "02/02/2026 15:00:00", PeriodTo = "02/02/2026 16:00:00", Reason = "Bank" }));

            Assert.Equal("Bank", (string)Data(m_Host.Call(Service, "Display_EmpGatePassTroubleTicket", "Vtype=EmployeeGatePass&CopyDocumentMode=false&ID=" + id))["Reason"]);
        }

        [Fact]
        public void A_tds_challan_is_displayed_with_its_total()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_TDSChallan", body: new { CommonInfo = Voucher(id, 1512, "07/02/2026"), Month = 1, Year = 2026, TDS = 5000, Total = 5000.0, Bank = new { id = "" } }));

            Assert.Equal(5000.0, (double)Data(m_Host.Call(Service, "Display_TDSChallan", "ID=" + id))["Total"]);
        }

        [Fact]
        public void A_leave_adjustment_is_displayed_with_its_days()
        {
            string id = System.Guid.NewGuid().ToString();
            // Each adjustment line names its own employee and leave, so one document can adjust
            // several employees. Here there is a single two-day line for EmpID.
            var lines = new[] { new { ID = System.Guid.NewGuid().ToString(), Employee = new { id = EmpID }, Leave = new { id = LeaveID }, Days = 2.0, Remark = "Comp off" } };
            Ok(m_Host.Call(Service, "SaveUpdate_PayLeaveAdjustment", body: new { CommonInfo = Voucher(id, 1454, "09/02/2027"), lstDetail = lines }));

            JToken adjustment = Data(m_Host.Call(Service, "Display_PayLeaveAdjustment", "Vtype=LeaveAdjustment&CopyDocumentMode=false&ID=" + id));

            Assert.Equal(2.0, (double)Assert.Single((JArray)adjustment["lstDetail"])["Days"]);
        }

        [Fact]
        public void A_leave_adjustment_copied_and_saved_leaves_the_original_as_it_was()
        {
            string id = System.Guid.NewGuid().ToString();
            var lines = new[] { new { ID = System.Guid.NewGuid().ToString(), Employee = new { id = EmpID }, Leave = new { id = LeaveID }, Days = 2.0, Remark = "Comp off" } };
            Ok(m_Host.Call(Service, "SaveUpdate_PayLeaveAdjustment", body: new { CommonInfo = Voucher(id, 1454, "12/02/2027"), lstDetail = lines }));
            // CopyDocumentMode=true returns the saved adjustment as a copy. The test relies on
            // that copy carrying a new CommonInfo.ID, which it reads below to find the second
            // document.
            JObject copy = (JObject)Data(m_Host.Call(Service, "Display_PayLeaveAdjustment", "Vtype=LeaveAdjustment&CopyDocumentMode=true&ID=" + id));
            copy["lstDetail"][0]["Days"] = 5.0;

            // Saving the copy with Days raised to 5 must create a second document and leave the
            // first at 2 days. If the copy kept the first document's ID, the first assert would
            // see 5.
            Ok(m_Host.Call(Service, "SaveUpdate_PayLeaveAdjustment", body: copy));

            JToken original = Data(m_Host.Call(Service, "Display_PayLeaveAdjustment", "Vtype=LeaveAdjustment&CopyDocumentMode=false&ID=" + id));
            Assert.Equal(2.0, (double)Assert.Single((JArray)original["lstDetail"])["Days"]);
            Assert.Equal(5.0, (double)Assert.Single((JArray)Data(m_Host.Call(Service, "Display_PayLeaveAdjustment", "Vtype=LeaveAdjustment&CopyDocumentMode=false&ID=" + (string)copy["CommonInfo"]["ID"]))["lstDetail"])["Days"]);
        }

        [Fact]
        public void A_leave_adjustment_adds_its_credit_and_takes_off_its_debit_from_the_balance()
        {
            string employee = System.Guid.NewGuid().ToString();
            // The test name says AdjustmentType 0 adds and 1 takes off: 3 days in and 1 day out
            // give 3 - 1 = 2. The employee is new and has no opening, so nothing else enters the
            // balance.
            var lines = new[] { new { ID = System.Guid.NewGuid().ToString(), Employee = new { id = employee }, Leave = new { id = LeaveID }, AdjustmentType = 0, Days = 3.0 }, new { ID = System.Guid.NewGuid().ToString(), Employee = new { id = employee }, Leave = new { id = LeaveID }, AdjustmentType = 1, Days = 1.0 } };
            Ok(m_Host.Call(Service, "SaveUpdate_PayLeaveAdjustment", body: new { CommonInfo = Voucher(System.Guid.NewGuid().ToString(), 1454, "10/02/2027"), lstDetail = lines }));

            Assert.Equal(2.0, (double)Data(m_Host.Call(Service, "GetBalanceLeave", "EmployeeID=" + employee + "&LeaveID=" + LeaveID + "&VDate=11/02/2027&VoucherId=")));
        }

        [Fact]
        public void An_applicant_is_displayed_with_the_vacancy_applied_for()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_PayRecruitmentApplicant", body: new { CommonInfo = Voucher(id, 3089, "10/02/2026"), Vacancy = new { id = "" }, Name = "Ravi Kumar", Qualification = "B.Com", ExperienceYears = 3.0 }));

            Assert.Equal("Ravi Kumar", (string)Data(m_Host.Call(Service, "Display_PayRecruitmentApplicant", "ID=" + id))["Name"]);
        }

        [Fact]
        public void Position_types_are_listed_with_their_salary_band()
        {
            // Position types are sent as a list. The display lists all of them, so the new one is
            // found by its description and upper band.
            var types = new[] { new { ID = System.Guid.NewGuid().ToString(), Description = "Junior accountant", CTCMin = 300000.0, CTCMax = 450000.0 } };
            Ok(m_Host.Call(Service, "SaveUpdate_PayPositionTypeMaster", body: types));

            JArray listed = (JArray)Data(m_Host.Call(Service, "Display_PayPositionTypeMaster"));

            Assert.Contains(listed, t => (string)t["Description"] == "Junior accountant" && (double)t["CTCMax"] == 450000.0);
        }

        [Fact]
        public void A_confirmation_recorded_by_a_status_change_shows_on_the_employee()
        {
            // A status change dated 01/07/2026 carries a confirmation date. That date must then
            // appear in the employee master's JoiningInfo, which is read through a different
            // method.
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeStatus", body: new { CommonInfo = Voucher(System.Guid.NewGuid().ToString(), 2017, "01/07/2026"), Employee = new { id = EmpID }, EffectiveFrom = "01/07/2026", ConfirmationDate = "01/07/2026" }));

            JToken emp = Data(m_Host.Call(Service, "Display_EmployeeMaster", "ID=" + EmpID));

            Assert.StartsWith("01/07/2026", (string)emp["JoiningInfo"]["ConfirmationDate"]);
        }

        [Fact]
        public void A_salary_hold_is_displayed_for_the_employee()
        {
            // The hold period goes in the body and the employee in the query. The display is asked
            // with ID set to that employee, not to a hold, and must return exactly one hold.
            Ok(m_Host.Call(Service, "Save_EmployeeOnHold", "EmpID=" + EmpID, new[] { new { FromDate = "01/08/2026", ToDate = "31/08/2026", Reason = "Inquiry", HoldFor = 0 } }));

            JToken hold = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_EmployeeOnHold", "ID=" + EmpID)));

            Assert.Equal("Inquiry", (string)hold["Reason"]);
        }

        [Fact]
        public void A_timesheet_is_displayed_with_its_hours()
        {
            string id = System.Guid.NewGuid().ToString();
            var lines = new[] { new { ID = System.Guid.NewGuid().ToString(), ScheduleDate = "12/02/2027", NormalHours = 8.0, TotalHours = 8.0, Description = "Audit" } };
            Ok(m_Host.Call(Service, "SaveUpdate_Timesheet", body: new { CommonInfo = Voucher(id, 1980, "12/02/2027"), Employee = new { id = EmpID }, ToDate = "12/02/2027", lstDetail = lines }));

            JToken sheet = Data(m_Host.Call(Service, "Display_Timesheet", "Vtype=TimeSheet&CopyDocumentMode=false&ID=" + id));

            Assert.Equal(8.0, (double)Assert.Single((JArray)sheet["lstDetail"])["NormalHours"]);
        }

        [Fact]
        public void A_perquisite_claim_is_displayed_with_its_claims()
        {
            string id = System.Guid.NewGuid().ToString();
            // Slot 1 is given a limit of 15000 and a claim of 2500. The display returns the detail
            // line as it was saved.
            var lines = new[] { new { ID = System.Guid.NewGuid().ToString(), PerqIndex = 1, Limit = 15000.0, Claim = 2500.0, Amount = 2500.0 } };
            Ok(m_Host.Call(Service, "SaveUpdate_PerquisiteClaim", body: new { CommonInfo = Voucher(id, 1728, "15/02/2026"), Employee = new { id = EmpID }, Month = 2, Year = 2026, lstDetail = lines }));

            JToken claim = Data(m_Host.Call(Service, "Display_PerquisiteClaim", "ID=" + id));

            Assert.Equal(2500.0, (double)Assert.Single((JArray)claim["lstDetail"])["Amount"]);
        }

        [Fact]
        public void A_recruitment_action_is_displayed_with_its_action()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_PayRecruitmentAction", body: new { CommonInfo = Voucher(id, 3088, "11/02/2026"), Vacancy = new { id = "" }, Candidate = new { id = "" }, Action = "Interview call", ActionDate = "14/02/2026" }));

            Assert.Equal("Interview call", (string)Data(m_Host.Call(Service, "Display_PayRecruitmentAction", "Vtype=RecruitAction&CopyDocumentMode=false&ID=" + id))["Action"]);
        }

        [Fact]
        public void A_candidate_evaluation_is_displayed_with_the_offered_salary()
        {
            string id = System.Guid.NewGuid().ToString();
            // The candidate is a fresh ID with no applicant behind it. Only the offered salary is
            // read back.
            Ok(m_Host.Call(Service, "SaveUpdate_PayRecruitEvaluation", body: new { CommonInfo = Voucher(id, 3087, "14/02/2026"), Vacancy = new { id = "" }, Candidate = new { id = System.Guid.NewGuid().ToString() }, Reviewby = new { id = "" }, ReviewLevel = 1, OfferedSalary = 480000.0 }));

            Assert.Equal(480000.0, (double)Data(m_Host.Call(Service, "Display_PayRecruitEvaluation", "Vtype=RecruitEvaluation&CopyDocumentMode=false&ID=" + id))["OfferedSalary"]);
        }

        [Fact]
        public void An_appointment_is_displayed_with_the_joining_date()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_PayAppointment", body: new { CommonInfo = Voucher(id, 3086, "16/02/2026"), Candidate = new { id = System.Guid.NewGuid().ToString() }, JoiningDate = "02/03/2026", OfferedSalary = 480000.0 }));

            Assert.StartsWith("02/03/2026", (string)Data(m_Host.Call(Service, "Display_PayAppointment", "Vtype=CandidateAppointment&CopyDocumentMode=false&ID=" + id))["JoiningDate"]);
            // The employee master takes an appointment's details over (SetAppointmentInfo).
            Assert.Equal(480000.0, (double)Assert.Single((JArray)Data(m_Host.Call(Service, "SetAppointmentInfo", "appointmentID=" + id)))["OfferedSalary"]);
        }

        /// <summary>
        /// Turns pairs of dates into leave lines: periods[0] and periods[1] are the first line's
        /// from and to dates, periods[2] and periods[3] the second's, and so on. An odd number of
        /// dates runs past the end of the array. Each line claims one day whatever its span, every
        /// application uses LeaveID and the voucher date 01/05/2026, and the reply is returned
        /// unchecked so that tests can assert refusals.
        /// </summary>
        private JObject ApplyLeave(string employeeID, params string[] periods)
        {
            var lines = new System.Collections.Generic.List<object>();
            for (int i = 0; i < periods.Length; i += 2)
                lines.Add(new { ID = System.Guid.NewGuid().ToString(), LeaveCode = new { id = LeaveID }, FromDate = periods[i], ToDate = periods[i + 1], Days = 1.0 });
            return m_Host.Call(Service, "SaveUpdate_LeaveApplication", body: new { CommonInfo = Voucher(System.Guid.NewGuid().ToString(), 1348, "01/05/2026"), Employee = new { id = employeeID }, lstDetail = lines });
        }

        [Fact]
        public void A_second_leave_while_the_first_is_not_resumed_is_refused()
        {
            string employee = System.Guid.NewGuid().ToString();
            // The first leave is saved for a fresh employee, and no report after leave is saved
            // for it. The employee is therefore still on leave when the application for 11/05
            // arrives.
            Ok(ApplyLeave(employee, "04/05/2026", "04/05/2026"));

            JObject ret = ApplyLeave(employee, "11/05/2026", "11/05/2026");

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            Assert.Equal("Employee already on leave", (string)ret["Message"]);
        }

        [Fact]
        public void Leave_lines_with_a_gap_between_them_are_refused()
        {
            // The lines run from 04/05 to 05/05 and then cover 07/05, leaving 06/05 uncovered. The
            // expected text must match the service's message letter for letter.
            JObject ret = ApplyLeave(System.Guid.NewGuid().ToString(), "04/05/2026", "05/05/2026", "07/05/2026", "07/05/2026");

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            Assert.Equal("Leave Period not in Continuaton", (string)ret["Message"]);
        }

        [Fact]
        public void An_it_declaration_outside_a_permitted_month_is_refused()
        {
            // No month is opened here, and other tests open only April and May 2026 and April
            // 2025. A declaration dated 10/09/2026 is refused, and the message names the month as
            // 09/2026.
            var declaration = new { CommonInfo = Common(System.Guid.NewGuid().ToString(), 0), Employee = new { id = EmpID }, Year = 2026, VDate = "10/09/2026" };

            JObject ret = m_Host.Call(Service, "SaveUpdate_IT_Declaration", body: declaration);

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            Assert.Equal("IT Declaration Not permitted for the Month: 09/2026", (string)ret["Message"]);
        }

        [Fact]
        public void An_unknown_shift_is_not_displayed()
        {
            // No record has this ID. The display must answer with a failure code and Data Not
            // Exist, not with an empty shift.
            JObject ret = m_Host.Call(Service, "Display_Shift", "ID=5a7e0000-0000-4000-8000-0000000000ff");

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            Assert.Equal("Data Not Exist", (string)ret["Message"]);
        }

        [Fact]
        public void The_monthly_attendance_process_gives_the_employee_his_days()
        {
            // IsProcess=true works January 2026 out instead of showing a saved month. MonthDays
            // and WorkingDays therefore come from the calendar and from the data held for EmpID.
            JArray rows = (JArray)Data(m_Host.Call(Service, "Display_MonthlyAttendanceProcess", "Month=1&Year=2026&ProcessMonthlyAlso=false&IsProcess=true", AllEmployees));

            JToken row = Assert.Single(rows, r => (string)r["EmpInfo"]["ID"] == EmpID);
            Assert.Equal(31.0, (double)row["MonthDays"]);
            Assert.Equal(27.0, (double)row["WorkingDays"]);
        }

        [Fact]
        public void The_monthly_attendance_process_tells_the_unpaid_leave_days_from_the_paid_ones()
        {
            string id = System.Guid.NewGuid().ToString(), leave = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: new { CommonInfo = Common(id, 2041), JoiningInfo = new { JoiningDate = "01/04/2026" }, EmpImage = "" }));
            // The unpaid leave covers 24 and 25 August, two days, and the ordinary leave covers 26
            // to 28 August, three days. The process must report them as 2 without pay and 3 with
            // pay.
            var lines = new[] { new { ID = System.Guid.NewGuid().ToString(), LeaveCode = new { id = UnpaidLeaveID }, FromDate = "24/08/2026", ToDate = "25/08/2026", Days = 2.0 }, new { ID = System.Guid.NewGuid().ToString(), LeaveCode = new { id = LeaveID }, FromDate = "26/08/2026", ToDate = "28/08/2026", Days = 3.0 } };
            Ok(m_Host.Call(Service, "SaveUpdate_LeaveApplication", body: new { CommonInfo = Voucher(leave, 1348, "20/08/2026"), Employee = new { id = id }, lstDetail = lines }));
            // Back on time: no days of absence are added after the leave.
            Ok(m_Host.Call(Service, "Save_ReportAfterLeave", body: new[] { new { LeaveApplicationID = leave, EmpInfo = new { ID = id }, ResumeDate = "29/08/2026", SancTo = "28/08/2026" } }));

            // EmployeeIDs narrows the process to the new employee, so exactly one row comes back.
            JToken row = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_MonthlyAttendanceProcess", "Month=8&Year=2026&ProcessMonthlyAlso=false&IsProcess=true", new { EmployeeIDs = id, SalaryWages = 1 })));

            Assert.Equal(2.0, (double)row["LeaveWithoutPay"]);
            Assert.Equal(3.0, (double)row["LeaveWithPay"]);
        }

        [Fact]
        public void A_saved_monthly_attendance_is_shown_with_its_paid_days()
        {
            // PaidFactor is paid days over month days, 26.5 / 28 ≈ 0.946. The month is then
            // displayed with IsProcess=false, which reads the saved line back instead of working
            // it out again.
            var line = new[] { new { ID = System.Guid.NewGuid().ToString(), EmpInfo = new { ID = EmpID }, MonthDays = 28.0, WorkingDays = 24.0, Holidays = 4.0, PaidDays = 26.5, PaidFactor = 26.5 / 28 } };
            Ok(m_Host.Call(Service, "Save_MonthlyAttendanceProcess", "Month=2&Year=2026", line));

            JArray rows = (JArray)Data(m_Host.Call(Service, "Display_MonthlyAttendanceProcess", "Month=2&Year=2026&ProcessMonthlyAlso=false&IsProcess=false", AllEmployees));

            Assert.Equal(26.5, (double)Assert.Single(rows, r => (string)r["EmpInfo"]["ID"] == EmpID)["PaidDays"]);
        }

        [Fact]
        public void The_payroll_process_pays_the_basic_for_the_paid_days()
        {
            // Works March 2026 out with IsProcess=true. The basic for EmpID must come to 15500, a
            // figure that rests on the salary and attendance held for that employee.
            JArray rows = (JArray)Data(m_Host.Call(Service, "Display_PayrollProcess", "Month=3&Year=2026&IsProcess=true", AllEmployees));

            JToken row = Assert.Single(rows, r => (string)r["EmpInfo"]["ID"] == EmpID);
            Assert.Equal(15500.0, (double)row["SalaryInfo"]["MiscValue1"]);
        }

        [Fact]
        public void A_saved_payroll_is_shown_with_its_earnings()
        {
            // One March line is saved with 15.5 paid days and 15500 as basic, total earning and
            // net. The display with IsProcess=false must return all three as they were saved.
            var line = new[] { new { ID = System.Guid.NewGuid().ToString(), EmpInfo = new { ID = EmpID }, PaidDays = 15.5, SalaryInfo = new { MiscValue1 = 15500.0, TotalEarning = 15500.0, NetPayable = 15500.0 } } };
            Ok(m_Host.Call(Service, "Save_PayrollProcess", "Month=3&Year=2026", line));

            JArray rows = (JArray)Data(m_Host.Call(Service, "Display_PayrollProcess", "Month=3&Year=2026&IsProcess=false", AllEmployees));

            JToken row = Assert.Single(rows, r => (string)r["EmpInfo"]["ID"] == EmpID);
            Assert.Equal(15500.0, (double)row["SalaryInfo"]["MiscValue1"]);
            Assert.Equal(15500.0, (double)row["SalaryInfo"]["TotalEarning"]);
            Assert.Equal(15500.0, (double)row["SalaryInfo"]["NetPayable"]);
        }

        [Fact]
        public void A_saved_payroll_shows_the_employee_and_employer_nps_apart()
        {
            // Employee and employer NPS are saved in separate fields for December 2026. The
            // display must keep 500 and 700 apart.
            var line = new[] { new { ID = System.Guid.NewGuid().ToString(), EmpInfo = new { ID = EmpID }, PaidDays = 31.0, SalaryInfo = new { NPSValue = 500.0, EmployerNPS = 700.0 } } };
            Ok(m_Host.Call(Service, "Save_PayrollProcess", "Month=12&Year=2026", line));

            JToken row = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_PayrollProcess", "Month=12&Year=2026&IsProcess=false", AllEmployees)), r => (string)r["EmpInfo"]["ID"] == EmpID);

            Assert.Equal(500.0, (double)row["SalaryInfo"]["NPSValue"]);
            Assert.Equal(700.0, (double)row["SalaryInfo"]["EmployerNPS"]);
        }

        [Fact]
        public void An_employee_whose_salary_is_on_hold_is_left_out_of_the_payroll_process()
        {
            // The employee is on hold for the whole of April 2026, so the April process must leave
            // that employee out. The list must still hold EmpID, which shows it is not simply
            // empty.
            const string held = "5a7e0000-0000-4000-8000-000000000a06";
            Ok(m_Host.Call(Service, "Save_EmployeeOnHold", "EmpID=" + held, new[] { new { FromDate = "01/04/2026", ToDate = "30/04/2026", Reason = "Inquiry", HoldFor = 0 } }));

            JArray rows = (JArray)Data(m_Host.Call(Service, "Display_PayrollProcess", "Month=4&Year=2026&IsProcess=true", AllEmployees));

            Assert.Contains(rows, r => (string)r["EmpInfo"]["ID"] == EmpID);
            Assert.DoesNotContain(rows, r => (string)r["EmpInfo"]["ID"] == held);
        }

        private const string PerqEmpID = "5a7e0000-0000-4000-8000-000000000a07";
        /// <summary>
        /// The branch used by the welfare fund lookup. The 2027 slab is saved under state ISID 29,
        /// so for that test to find its 40 this branch must lie in state 29.
        /// </summary>
        private const string PayrollBranchID = "5a7e0000-0000-4000-8000-000000000f01";

        [Fact]
        public void A_joining_checklist_item_marked_received_is_listed_with_its_status()
        {
            string document = System.Guid.NewGuid().ToString();
            // The checklist document is itself a common master. Its line uses the employee's ID as
            // its ID and Status 1, and the Status=1 display must list it under EmpID.
            Ok(m_Host.Call(Service, "SaveUpdate_PayCommonMaster", body: new { CommonInfo = Common(document, 1519), Parent = new { id = "" }, Misc1 = "" }));
            Ok(m_Host.Call(Service, "Save_UpdateEmployeeJoiningCheckList", body: new[] { new { ID = EmpID, Document = new { id = document }, Status = 1 } }));

            JArray rows = (JArray)Data(m_Host.Call(Service, "Display_UpdateEmployeeJoiningCheckList", "Status=1", AllEmployees));

            Assert.Equal(EmpID, (string)Assert.Single(rows, r => (string)r["Document"]["id"] == document)["ID"]);
        }

        [Fact]
        public void A_salary_review_shows_on_the_employee_from_its_date()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: new { CommonInfo = Common(id, 2041), JoiningInfo = new { JoiningDate = "01/04/2026" }, EmpImage = "" }));
            // The new salary takes effect from 01/05/2026, a month after joining. The master must
            // then show Misc1 as the string 42000, the form the request sent.
            Ok(m_Host.Call(Service, "Save_SalaryReview", "EffectiveFrom=01/05/2026", new[] { new { EmpInfo = new { ID = id }, SalaryInfo = new { Misc1 = "42000", MiscValue1 = 42000.0 } } }));

            JToken emp = Data(m_Host.Call(Service, "Display_EmployeeMaster", "ID=" + id));

            Assert.Equal("42000", (string)emp["BenefitInfo"]["SalaryInfo"]["Misc1"]);
        }

        [Fact]
        public void A_grades_salary_calculator_is_kept_in_order_without_the_ctc_line()
        {
            string grade = System.Guid.NewGuid().ToString();
            // The lines go as BASIC, CTC, HRA under this grade. The CTC line is not kept and the
            // others keep their order, so the read returns BASIC followed by HRA.
            var lines = new[] { new { Alias = "BASIC", Calculation = "CTC*0.4" }, new { Alias = "CTC", Calculation = "" }, new { Alias = "HRA", Calculation = "BASIC*0.5" } };
            Ok(m_Host.Call(Service, "SaveUpdate_PaySalaryCalculator", "MasterType=2219&GradeID=" + grade, lines));

            JArray saved = (JArray)Data(m_Host.Call(Service, "Get_PaySalaryCalculator", "GradeID=" + grade));

            // The catalog read sends its query in lower case, so the columns come back so named.
            Assert.Equal(new[] { "BASIC", "HRA" }, saved.Select(l => (string)l["alias"]));
        }

        [Fact]
        public void A_manpower_requisition_level_is_displayed_with_its_designations()
        {
            string id = System.Guid.NewGuid().ToString(), designation = System.Guid.NewGuid().ToString();
            // DesignationIDs is a string. One ID is sent, and the display only has to contain it,
            // so a longer list form would still pass.
            Ok(m_Host.Call(Service, "SaveUpdate_ManpowerRequisitionLevelMaster", body: new { CommonInfo = Common(id, 2219), DesignationIDs = designation }));

            Assert.Contains(designation, (string)Data(m_Host.Call(Service, "Display_ManpowerRequisitionLevelMaster", "ID=" + id))["DesignationIDs"]);
        }

        [Fact]
        public void A_tour_cleared_in_trouble_shooting_is_listed_as_approved_with_the_remark()
        {
            // The trouble-shooting row has a constant ID and must already be pending. It is saved
            // with ApprovalStatus 2, and the Status=3 display for the same date must then hold
            // exactly one row carrying the remark.
            Ok(m_Host.Call(Service, "Save_TroubleShooting", "EffectiveFrom=10/02/2026", new[] { new { ID = "5a7e0000-0000-4000-8000-000000000d05", ApprovalRemark = "Cleared by HR", ApprovalStatus = 2 } }));

            JToken row = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_TroubleShooting", "Status=3&EffectiveFrom=10/02/2026", AllEmployees)));

            Assert.Equal("Cleared by HR", (string)row["ApprovalRemark"]);
        }

        [Fact]
        public void A_resumption_reported_after_leave_is_listed_for_its_month()
        {
            var filter = new { EmployeeIDs = PerqEmpID, SalaryWages = 1 };
            // Exactly one pending resumption must exist for PerqEmpID in September 2026 before the
            // save. Its LeaveApplicationID is reused, so the report attaches to that leave.
            JToken pending = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_ReportAfterLeave", "PendingClearAll=0&Month=9&Year=2026", filter)));
            // Resuming on 16/09 after leave sanctioned up to 15/09. The PendingClearAll=1 list
            // must then show one row with that resume date.
            Ok(m_Host.Call(Service, "Save_ReportAfterLeave", body: new[] { new { LeaveApplicationID = (string)pending["LeaveApplicationID"], EmpInfo = new { ID = PerqEmpID }, ResumeDate = "16/09/2026", SancTo = "15/09/2026" } }));

            JToken resumed = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_ReportAfterLeave", "PendingClearAll=1&Month=9&Year=2026", filter)));

            Assert.StartsWith("16/09/2026", (string)resumed["ResumeDate"]);
        }

        [Fact]
        public void The_it_declaration_permit_window_lists_its_months()
        {
            // Contains is used instead of an exact list because other tests open April 2026 and
            // April 2025 too, so the display may hold more months.
            Ok(m_Host.Call(Service, "SaveUpdate_PermitITDeclaration", body: new[] { new { Month = 4, Year = 2026, FreezeOn = "30/04/2026" }, new { Month = 5, Year = 2026, FreezeOn = "31/05/2026" } }));

            JArray months = (JArray)Data(m_Host.Call(Service, "Display_PermitITDeclaration"));

            Assert.Contains(months, m => (int)m["Month"] == 5 && (int)m["Year"] == 2026);
        }

        [Fact]
        public void The_salary_arrear_process_gives_the_difference_a_raise_makes_to_a_paid_month()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: new { CommonInfo = Common(id, 2041), JoiningInfo = new { JoiningDate = "01/04/2026" }, EmpImage = "" }));
            // Salary is 30000 from joining. August is then attended in full, 31 of 31 days, and
            // paid at 30000.
            Ok(m_Host.Call(Service, "Save_SalaryReview", "EffectiveFrom=01/04/2026", new[] { new { EmpInfo = new { ID = id }, SalaryInfo = new { Misc1 = "30000", MiscValue1 = 30000.0 } } }));
            Ok(m_Host.Call(Service, "Save_MonthlyAttendanceProcess", "Month=8&Year=2026", new[] { new { ID = System.Guid.NewGuid().ToString(), EmpInfo = new { ID = id }, MonthDays = 31.0, PaidDays = 31.0, PaidFactor = 1.0 } }));
            Ok(m_Host.Call(Service, "Save_PayrollProcess", "Month=8&Year=2026", new[] { new { ID = System.Guid.NewGuid().ToString(), EmpInfo = new { ID = id }, PaidDays = 31.0, SalaryInfo = new { MiscValue1 = 30000.0, TotalEarning = 30000.0, NetPayable = 30000.0 } } }));
            // The raise to 36000 is saved after August is paid and dates from 15/08/2026, so
            // August was paid at the old rate. The expected arrear is 36000 - 30000 = 6000, the
            // whole monthly difference, not a share for the 17 days from the 15th.
            Ok(m_Host.Call(Service, "Save_SalaryReview", "EffectiveFrom=15/08/2026", new[] { new { EmpInfo = new { ID = id }, SalaryInfo = new { Misc1 = "36000", MiscValue1 = 36000.0 } } }));

            JToken row = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_Arrear", "Month=8&Year=2026&IsProcess=true", new { EmployeeIDs = id, SalaryWages = 1 })));

            Assert.Equal(6000.0, (double)row["SalaryInfo"]["TotalEarning"]);
        }

        [Fact]
        public void A_processed_perquisite_is_shown_for_its_month()
        {
            // Twenty perquisite slots are sent and only the first has an amount, 1200. The display
            // must keep the slots in order so that slot 0 carries it.
            var perquisites = Enumerable.Range(1, 20).Select(i => new { Amount = i == 1 ? 1200.0 : 0.0 }).ToArray();
            Ok(m_Host.Call(Service, "Save_PerquisiteProcess", "Month=7&Year=2026", new[] { new { EmpInfo = new { ID = PerqEmpID }, lstPerquisite = perquisites } }));

            JArray rows = (JArray)Data(m_Host.Call(Service, "Display_PerquisiteProcess", "Month=7&Year=2026&IsProcess=false", AllEmployees));

            Assert.Equal(1200.0, (double)Assert.Single(rows, r => (string)r["EmpInfo"]["ID"] == PerqEmpID)["lstPerquisite"][0]["Amount"]);
        }

        [Fact]
        public void The_payroll_payment_process_lists_the_net_salary_posted()
        {
            // No save comes before this read. The June 2026 net salary of 25000 rests on payroll
            // data held for EmpID.
            JArray rows = (JArray)Data(m_Host.Call(Service, "Display_PayrollPaymentProcess", "Month=6&Year=2026", AllEmployees));

            Assert.Equal(25000.0, (double)Assert.Single(rows, r => (string)r["EmpInfo"]["ID"] == EmpID)["NetSalary"]);
        }

        [Fact]
        public void A_second_timesheet_for_the_same_day_is_flagged_but_the_sheet_itself_is_not()
        {
            string employee = System.Guid.NewGuid().ToString(), id = System.Guid.NewGuid().ToString();
            // A timesheet with no lines still counts as entered for that employee and day.
            Ok(m_Host.Call(Service, "SaveUpdate_Timesheet", body: new { CommonInfo = Voucher(id, 1980, "18/02/2027"), Employee = new { id = employee }, ToDate = "18/02/2027", lstDetail = new object[0] }));

            // Asked with another voucher's ID, the check must report the clash. Asked below with
            // the sheet's own ID, it must pass, so editing a sheet does not flag the sheet itself.
            JObject other = m_Host.Call(Service, "IsTimeSheetAlreadyEntered", "employee_id=" + employee + "&vdate=18/02/2027&voucher_id=" + System.Guid.NewGuid());

            Assert.Equal("Timesheet already entered for the employee", (string)other["Message"]);
            Ok(m_Host.Call(Service, "IsTimeSheetAlreadyEntered", "employee_id=" + employee + "&vdate=18/02/2027&voucher_id=" + id));
        }

        [Fact]
        public void Attendance_for_an_unknown_employee_code_or_a_disbursement_without_loans_is_refused()
        {
            // The employee is given by code only, with an empty ID. Code E999 matches no employee,
            // so the save stops with Employee ID not found. The empty array sent to the
            // disbursement is refused as an empty lstDetail.
            JObject attendance = m_Host.Call(Service, "Save_DailyAttendance", "ForDate=11/02/2026&TerminalID=" + NoTerminal, new[] { new { EmpInfo = new { ID = "", Code = "E999" }, Presence = 2 } });
            JObject disbursement = m_Host.Call(Service, "Save_LoanDisbursement", body: new object[0]);

            Assert.Equal("Employee ID not found", (string)attendance["Message"]);
            Assert.Equal("InvalidInput: lstDetail", (string)disbursement["Message"]);
        }

        [Fact]
        public void Perquisite_limits_are_shown_by_slot_from_their_date()
        {
            // Slot i gets i * 100, so slot 1 holds 100 and slot 20 holds 2000, which sit at
            // indexes 0 and 19 in the list read back. The limits take effect on 01/06/2026 and are
            // read on 15/06/2026.
            var limits = Enumerable.Range(1, 20).Select(i => new { Amount = i * 100.0 }).ToArray();
            Ok(m_Host.Call(Service, "Save_PerquisiteLimitMaster", "Date=01/06/2026", new[] { new { EmpInfo = new { ID = PerqEmpID }, lstPerquisite = limits } }));

            JArray rows = (JArray)Data(m_Host.Call(Service, "Display_EmployeePerquisiteLimitMaster", "Month=6&Year=2026&Date=15/06/2026", new { EmployeeIDs = PerqEmpID, SalaryWages = 1 }));

            JArray slots = (JArray)Assert.Single(rows)["lstPerquisite"];
            Assert.Equal(100.0, (double)slots[0]["Amount"]);
            Assert.Equal(2000.0, (double)slots[19]["Amount"]);
        }

        [Fact]
        public void An_employee_saved_again_from_the_same_date_shows_the_new_perquisite_limit()
        {
            string id = System.Guid.NewGuid().ToString();
            // The limit for slot 1 starts at 1200 from 01/04/2026. The second save keeps that date
            // and raises the limit to 1800, so the June read must show 1800.
            var employee = JObject.FromObject(new { CommonInfo = Common(id, 2041), JoiningInfo = new { JoiningDate = "01/04/2026" }, BenefitInfo = new { PerquisiteApplicable = true, PerquisiteEffectiveFrom = "01/04/2026", PerqusiteDetail = new[] { new { PerqIndex = 1, Limit = 1200.0 } } }, EmpImage = "" });
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: employee));
            employee["CommonInfo"]["NewMode"] = false;
            employee["BenefitInfo"]["PerqusiteDetail"][0]["Limit"] = 1800.0;
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: employee));

            JArray rows = (JArray)Data(m_Host.Call(Service, "Display_EmployeePerquisiteLimitMaster", "Month=6&Year=2026&Date=15/06/2026", new { EmployeeIDs = id, SalaryWages = 1 }));

            Assert.Equal(1800.0, (double)Assert.Single(rows)["lstPerquisite"][0]["Amount"]);
        }

        [Fact]
        public void An_it_declaration_approved_in_the_process_moves_to_the_approved_list()
        {
            var filter = new { EmployeeIDs = PerqEmpID, SalaryWages = 1 };
            // Exactly one pending declaration for PerqEmpID in 2026 is expected. Approving it by
            // its ID must move it to the Status=1 list together with its remark.
            JToken pending = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_ITDeclarationProcess", "Status=0&Year=2026", filter)));
            Ok(m_Host.Call(Service, "Save_ITDeclarationProcess", body: new[] { new { ID = (string)pending["ID"], Approved = true, ApprovalRemark = "Rent receipts seen" } }));

            JToken approved = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_ITDeclarationProcess", "Status=1&Year=2026", filter)));

            Assert.Equal("Rent receipts seen", (string)approved["ApprovalRemark"]);
        }

        [Fact]
        public void The_it_declaration_process_lists_the_declarations_of_the_year_asked_for()
        {
            string emp = System.Guid.NewGuid().ToString();
            // Joining in 2024 lets the employee declare for both 2025 and 2026. Each year's April
            // is opened first and one declaration is saved per year, so the 2026 list must hold
            // only the 600000 declaration, shown as Taxable, and not the 500000 one from 2025.
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: new { CommonInfo = Common(emp, 2041), JoiningInfo = new { JoiningDate = "01/04/2024" }, EmpImage = "" }));
            Ok(m_Host.Call(Service, "SaveUpdate_PermitITDeclaration", body: new[] { new { Month = 4, Year = 2025, FreezeOn = "30/04/2025" }, new { Month = 4, Year = 2026, FreezeOn = "30/04/2026" } }));
            Ok(m_Host.Call(Service, "SaveUpdate_IT_Declaration", body: new { CommonInfo = Common(System.Guid.NewGuid().ToString(), 0), Employee = new { id = emp }, Year = 2025, VDate = "10/04/2025", TaxableIncome = 500000.0 }));
            Ok(m_Host.Call(Service, "SaveUpdate_IT_Declaration", body: new { CommonInfo = Common(System.Guid.NewGuid().ToString(), 0), Employee = new { id = emp }, Year = 2026, VDate = "10/04/2026", TaxableIncome = 600000.0 }));

            JArray listed = (JArray)Data(m_Host.Call(Service, "Display_ITDeclarationProcess", "Status=0&Year=2026", new { EmployeeIDs = emp, SalaryWages = 1 }));

            Assert.Equal(600000.0, (double)Assert.Single(listed)["Taxable"]);
        }

        [Fact]
        public void One_employees_attendance_is_shown_with_the_punch_times()
        {
            // The single-employee form sends in and out as objects with a date_time, and the in
            // object also has a location. DayType 2 is sent alongside them.
            var punch = new { Date = "05/02/2026", DayType = 2, Employee = new { id = PerqEmpID }, in_info = new { date_time = "05/02/2026 09:10:00", location = "Gate 1" }, out_info = new { date_time = "05/02/2026 18:05:00" } };
            Ok(m_Host.Call(Service, "SaveUpdate_DailyAttendanceSingleEmployee", body: punch));

            JToken shown = Data(m_Host.Call(Service, "Display_DailyAttendanceSingleEmployee", "emp_id=" + PerqEmpID + "&for_date=05/02/2026"));

            Assert.Contains("09:10", (string)shown["in_info"]["date_time"]);
            Assert.Equal("Gate 1", (string)shown["in_info"]["location"]);
        }

        [Fact]
        public void A_position_code_given_to_an_employee_is_no_longer_offered()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: new { CommonInfo = Common(id, 2041), JoiningInfo = new { JoiningDate = "01/04/2026" }, EmpImage = "" }));
            var any = new { id = System.Guid.NewGuid().ToString() };
            var none = new { id = "" };
            // The posting gives position code PC-101 from 01/05/2026. Shift and LateIn point at
            // one fresh ID and the other references are empty.
            var posting = new { EffectiveFrom = "01/05/2026", PositionCode = "PC-101", Division = new { id = Headers.DivisionID }, ReportingTo = none, Designation = none, Department = none, Branch = none, Grade = none, Category = none, Shift = any, LateIn = any, EarlyOut = none, Section = none, Circle = none, Zone = none, Location = none };
            Ok(m_Host.Call(Service, "Update_EmployeePosting", "EmpID=" + id, posting));
            Ok(m_Host.Call(Service, "SaveUpdate_PayPositionTypeMaster", body: new[] { new { ID = "5a7e0000-0000-4000-8000-000000000d0d", Description = "Clerk" } }));

            // For a new voucher the code list must then hold PC-102 and nothing else, so the code
            // already given out is no longer offered.
            JArray codes = (JArray)Data(m_Host.Call(Service, "GetPostingCodeList", "VoucherID=" + System.Guid.NewGuid(), new { }));

            Assert.Equal(new[] { "PC-102" }, codes.Select(c => (string)c["code"]));
        }

        [Fact]
        public void An_expense_claims_posting_preview_saves_nothing()
        {
            string id = System.Guid.NewGuid().ToString();
            var lines = new[] { new { ID = System.Guid.NewGuid().ToString(), Amount = 300.0, Remark = "Meals" } };
            // The posting preview is built for a claim that is never saved. The preview succeeds,
            // and the display of the same ID fails, which shows the preview writes no claim.
            JObject preview = m_Host.Call(Service, "GetFinancePosting_ExpenseClaim", body: new { CommonInfo = Voucher(id, 1345, "06/02/2026"), ConversionRate = 1.0, lstDetail = lines });

            Ok(preview);
            Assert.NotEqual(NoError, (int)m_Host.Call(Service, "Display_ExpenseClaim", "Vtype=ExpenseClaim&CopyDocumentMode=false&ID=" + id)["ReturnCode"]);
        }

        [Fact]
        public void An_expense_claims_gst_preview_splits_the_tax_between_input_cgst_and_input_sgst()
        {
            const string TaxCode = "5a7e0000-0000-4000-8000-000000000241";
            // GSTType 2 is the value the claim's posting compares with GST.
            var lines = new[] { 120.0, 60.5 }.Select(tax => new { ID = System.Guid.NewGuid().ToString(), Amount = tax * 100 / 12, Taxable = tax * 100 / 12, TaxAmount = tax, Taxcode = new { id = TaxCode } }).ToArray();
            JArray rows = (JArray)Data(m_Host.Call(Service, "GetFinancePosting_ExpenseClaim", body: new { CommonInfo = Voucher(System.Guid.NewGuid().ToString(), 1345, "06/02/2026"), ConversionRate = 1.0, GSTType = 2, lstDetail = lines }));

            Assert.Equal(90.25, (double)Assert.Single(rows, r => (string)r["Ledger"]["Ledger"]["id"] == "5a7e0000-0000-4000-8000-000000000242")["Amount"]);
            Assert.Equal(90.25, (double)Assert.Single(rows, r => (string)r["Ledger"]["Ledger"]["id"] == "5a7e0000-0000-4000-8000-000000000243")["Amount"]);
        }
    
        [Fact]
        public void The_tax_fixed_by_the_tds_process_is_deducted_in_the_next_payroll()
        {
            // The August TDS process must list EmpID before any deduction is saved. The Branch
            // inside EmpInfo is sent empty.
            Assert.Contains((JArray)Data(m_Host.Call(Service, "Display_TDSProcess", "Month=8&Year=2026&IsProcess=true", AllEmployees)), r => (string)r["EmpInfo"]["ID"] == EmpID);
            // The 1500 set for August must show as TDSDeduction when September, the following
            // month, is worked out.
            Ok(m_Host.Call(Service, "Save_TDSProcess", "Month=8&Year=2026", new[] { new { EmpInfo = new { ID = EmpID, Branch = new { id = "" } }, Deduct = 1500.0 } }));

            JArray rows = (JArray)Data(m_Host.Call(Service, "Display_PayrollProcess", "Month=9&Year=2026&IsProcess=true", AllEmployees));

            Assert.Equal(1500.0, (double)Assert.Single(rows, r => (string)r["EmpInfo"]["ID"] == EmpID)["SalaryInfo"]["TDSDeduction"]);
        }

        [Fact]
        public void The_pf_and_esi_challans_take_their_figures_from_the_saved_payroll()
        {
            // One October line carries the PF and ESI parts. The PF challan must take the 15000
            // wages and the 1800 deduction, and the ESI total must be 150 + 650 = 800, employee
            // plus employer.
            var line = new[] { new { ID = System.Guid.NewGuid().ToString(), EmpInfo = new { ID = EmpID }, PaidDays = 31.0, SalaryInfo = new { PFValue = 1800.0, PFEmployeeOn = 15000.0, EmployerPFAc1 = 550.0, ESIValue = 150.0, ESIOn = 20000.0, EmployerESI = 650.0 } } };
            Ok(m_Host.Call(Service, "Save_PayrollProcess", "Month=10&Year=2026", line));

            JToken pf = Data(m_Host.Call(Service, "GetPFChallanValueFromPayChart", "Month=10&Year=2026"));
            JToken esi = Data(m_Host.Call(Service, "GetESIChallanValueFromPayChart", "Month=10&Year=2026"));

            Assert.Equal(15000.0, (double)pf["AC1_Wages"]);
            Assert.Equal(1800.0, (double)pf["PFDeduction"]);
            Assert.Equal(800.0, (double)esi["Total"]);
        }

        [Fact]
        public void A_settlement_offers_the_last_net_salary_and_keeps_its_paid_dates()
        {
            const string employee = "5a7e0000-0000-4000-8000-000000000a06";
            // November's net of 20000 for this employee is what GetNetPaidOnFullAndFinal must
            // offer for a relieving on 30/11/2026.
            Ok(m_Host.Call(Service, "Save_PayrollProcess", "Month=11&Year=2026", new[] { new { ID = System.Guid.NewGuid().ToString(), EmpInfo = new { ID = employee }, PaidDays = 30.0, SalaryInfo = new { NetPayable = 20000.0 } } }));
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_FullAndFinal", body: new { CommonInfo = Voucher(id, 1516, "05/12/2026"), Employee = new { id = employee }, ReleivingDate = "30/11/2026" }));
            // The update sends the same voucher header and only the paid date. It must change that
            // date on the saved settlement.
            Ok(m_Host.Call(Service, "UpdatePaidDateInFullAndFinal", body: new { CommonInfo = Voucher(id, 1516, "05/12/2026"), Employee = new { id = employee }, LeavePaidDate = "10/12/2026" }));

            JToken net = Data(m_Host.Call(Service, "GetNetPaidOnFullAndFinal", "EmpID=" + employee + "&ApplicationDate=30/11/2026"));

            Assert.Equal(20000.0, (double)net["NetPaid"]);
            Assert.StartsWith("10/12/2026", (string)Data(m_Host.Call(Service, "Display_FullAndFinal", "ID=" + id))["LeavePaidDate"]);
        }

        [Fact]
        public void The_year_end_close_clears_a_leave_balance_that_is_not_carried_over()
        {
            // The date is 2 January of the year the test runs in, so the balance read depends on
            // the clock. The employee must hold 3 days of LeaveID then, and the close run through
            // FWDataService must bring it to 0.
            string query = "EmployeeID=5a7e0000-0000-4000-8000-000000000a0e&LeaveID=" + LeaveID + "&VDate=02/01/" + System.DateTime.Now.Year + "&VoucherId=";
            Assert.Equal(3.0, (double)Data(m_Host.Call(Service, "GetBalanceLeave", query)));

            Ok(m_Host.Call("FWDataService", "CloseLeaveBalance"));

            Assert.Equal(0.0, (double)Data(m_Host.Call(Service, "GetBalanceLeave", query)));
        }

        [Fact]
        public void Attendance_from_timesheets_lists_the_days_without_hours_until_they_are_marked_absent()
        {
            // Ten empty attributes plus the employee, built as a dictionary so that the keys go
            // out as Attribute1 to Attribute10 and Employee.
            var attribute = Enumerable.Range(1, 10).ToDictionary(i => "Attribute" + i, i => (object)new { id = "" });
            attribute["Employee"] = new { id = PerqEmpID };
            var worked = new[] { new { ID = System.Guid.NewGuid().ToString(), ScheduleDate = "18/02/2027", TotalHours = 8.0, Attribute = attribute } };
            Ok(m_Host.Call(Service, "SaveUpdate_Timesheet", body: new { CommonInfo = Voucher(System.Guid.NewGuid().ToString(), 1980, "18/02/2027"), Employee = new { id = PerqEmpID }, ToDate = "18/02/2027", lstDetail = worked }));
            // 16/02/2027 is saved as a day without a timesheet, 18/02 has 8 hours from the sheet
            // above, and 17/02 has neither. Only 17/02 must still be listed.
            Ok(m_Host.Call(Service, "Save_PayAttendanceProcess_TimeSheet", "Month=2&Year=2027", new[] { new { EmpInfo = new { ID = PerqEmpID }, TimesheetMissing = "16/02/2027" } }));

            JArray missing = (JArray)Data(m_Host.Call(Service, "Display_PayAttendanceProcess_TimeSheet", "Month=2&Year=2027", new { EmployeeIDs = PerqEmpID, SalaryWages = 1 }));

            var days = missing.Select(r => ((string)r["TimesheetMissing"]).Substring(0, 10)).ToList();
            Assert.Contains("17/02/2027", days);
            Assert.DoesNotContain("16/02/2027", days);
            Assert.DoesNotContain("18/02/2027", days);
        }

        [Fact]
        public void An_open_vacancy_is_offered_to_the_recruitment_panel_at_its_level()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_PayRecruitmentVacancy", body: new { CommonInfo = Voucher(id, 3090, "03/02/2026"), Nos = 2, JobDescription = "Storekeeper" }));

            // The list is asked for a fresh voucher ID. The vacancy saved above must be in it, and
            // its recuritmentlevel must be 1.
            JArray open = (JArray)Data(m_Host.Call(Service, "GetPayPendingRecruitVacancy", "VoucherID=" + System.Guid.NewGuid()));

            // The plain query goes in lower case, so the columns come back so named.
            Assert.Equal(1, (int)Assert.Single(open, v => (string)v["id"] == id)["recuritmentlevel"]);
        }

        [Fact]
        public void Process_saves_without_their_lines_are_refused()
        {
            // Each of the three saves gets a null body, and each must answer with the same
            // InvalidInput: lstDetail message.
            JObject tds = m_Host.Call(Service, "Save_TDSProcess", "Month=8&Year=2026", JValue.CreateNull());
            JObject absent = m_Host.Call(Service, "Save_PayAttendanceProcess_TimeSheet", "Month=2&Year=2026", JValue.CreateNull());
            JObject payment = m_Host.Call(Service, "Save_PayrollPaymentProcess", "Month=6&Year=2026&PostingBranchID=&CashBankGLID=&Dated=30/06/2026", JValue.CreateNull());

            Assert.Equal("InvalidInput: lstDetail", (string)tds["Message"]);
            Assert.Equal("InvalidInput: lstDetail", (string)absent["Message"]);
            Assert.Equal("InvalidInput: lstDetail", (string)payment["Message"]);
        }

        [Fact]
        public void A_calculation_pays_the_basic_by_the_paid_factor_and_totals_it_once()
        {
            // A paid factor of 0.5 on a component calculated as 31000 gives 31000 * 0.5 = 15500.
            // TotalEarnings must also be 15500; it would read 31000 if the component were counted
            // twice.
            var input = new { EmployeeID = EmpID, Date = "31/03/2026", PaidFactor = 0.5, Component = new { Components = new[] { new { Key = "AdditionMisc1", Value = new { Calculation = "31000" } } } } };

            JToken components = Data(m_Host.Call(Service, "CalculatePayroll", body: input))["Component"]["Components"];

            Assert.Equal(15500.0, (double)components["AdditionMisc1"]["Value"]);
            Assert.Equal(15500.0, (double)components["TotalEarnings"]["Value"]);
        }

        [Fact]
        public void An_employee_evaluation_is_displayed_with_its_scores()
        {
            string id = System.Guid.NewGuid().ToString();
            // The score line has an empty ID, as a new line, and a fresh criterion ID. Only the
            // score is read back.
            var scores = new[] { new { ID = "", Criteria = new { id = System.Guid.NewGuid().ToString() }, Score = 4.5, Remark = "Punctual" } };
            Ok(m_Host.Call(Service, "SaveUpdate_PayEmployeeEvaluation", body: new { CommonInfo = Voucher(id, 1979, "30/06/2026"), Employee = new { id = EmpID }, Reviewby = new { id = PerqEmpID }, FromDate = "01/04/2026", ToDate = "30/06/2026", lstDetail = scores }));

            JToken evaluation = Data(m_Host.Call(Service, "Display_PayEmployeeEvaluation", "Vtype=EmployeeEvaluation&CopyDocumentMode=false&ID=" + id));

            Assert.Equal(4.5, (double)Assert.Single((JArray)evaluation["lstDetail"])["Score"]);
        }

        [Fact]
        public void An_employee_is_found_by_his_aadhar_number_from_another_record_only()
        {
            // The Aadhar number is 9 followed by the first eight characters of the ID, so it is
            // new on each run. It is saved as CivilIdNo.
            string id = System.Guid.NewGuid().ToString(), aadhar = "9" + id.Substring(0, 8);
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: new { CommonInfo = Common(id, 2041), JoiningInfo = new { JoiningDate = "01/04/2026" }, IdentificationInfo = new { CivilIdNo = aadhar }, EmpImage = "" }));

            // A lookup made from another voucher finds the employee by that number. With the
            // employee's own ID as voucher_id the employee is left out, and that reply succeeds
            // with an empty JsonDataTable, which is why it is checked with Ok and read directly.
            JToken other = Assert.Single((JArray)Data(m_Host.Call(Service, "GetEmployeeInfoByAadharCard", "aadhar_card=" + aadhar + "&voucher_id=" + System.Guid.NewGuid())));
            JObject own = m_Host.Call(Service, "GetEmployeeInfoByAadharCard", "aadhar_card=" + aadhar + "&voucher_id=" + id);

            Assert.Equal(id, (string)other["id"]);
            Ok(own);
            Assert.True(string.IsNullOrEmpty((string)own["JsonDataTable"]));
            Assert.StartsWith("01/04/2026", (string)Data(m_Host.Call(Service, "GetEmployeeInfo", "employee_id=" + id + "&vdate=01/05/2026"))["JoiningInfo"]["JoiningDate"]);
        }

        [Fact]
        public void An_employee_is_offered_his_applicable_leaves_and_his_leave_days_in_a_period_are_counted()
        {
            // All three lookups read data held for these employees: LeaveID must be offered to
            // EmpID, the master's leave list must pair them in lower-case columns, and PerqEmpID
            // must have 2 days of LeaveID in the September 2026 period sent in the body.
            JArray offered = (JArray)Data(m_Host.Call(Service, "GetLeaveApplicableForEmployee", "emp_id=" + EmpID));
            JArray master = (JArray)Data(m_Host.Call(Service, "GetLeaveInEmployeeMaster"));
            JObject days = m_Host.Call(Service, "GetLeaveInPeriod", "employeeID=" + PerqEmpID + "&leaveID=" + LeaveID + "&voucherid=" + System.Guid.NewGuid(), new { from_period = "01/09/2026", to_period = "30/09/2026" });

            Assert.Contains(offered, l => (string)l["id"] == LeaveID);
            Assert.Contains(master, l => (string)l["empid"] == EmpID && (string)l["leaveid"] == LeaveID);
            Assert.Equal(2.0, (double)Data(days));
        }

        [Fact]
        public void The_tax_slabs_of_a_year_and_the_welfare_fund_of_a_branchs_state_are_read()
        {
            // State 29 and the year 2027 are used by this test alone, so the slab list for 2027
            // must hold exactly this one band at 150.
            Ok(m_Host.Call(Service, "SaveUpdate_ProfessionalTaxSlabMaster", "StateISID=29&Year=2027", new[] { new { ID = System.Guid.NewGuid().ToString(), FromAmount = 0.0, ToAmount = 999999.0, TaxRate = 150.0 } }));
            Ok(m_Host.Call(Service, "SaveUpdate_LWFSlabMaster", "Year=2027", new[] { new { StateISID = 29, LWFEmployee = 20.0, LWFEmployer = 40.0 } }));

            JArray slabs = (JArray)Data(m_Host.Call(Service, "GetProfessionalTaxSlab", "year=2027"));
            JToken lwf = Data(m_Host.Call(Service, "GetLWFDetail", "BranchID=" + PayrollBranchID + "&Year=2027"));

            Assert.Equal(150.0, (double)Assert.Single(slabs)["taxrate"]);
            Assert.Equal(40.0, (double)lwf["LWFEmployer"]);
        }

        [Fact]
        public void Evaluation_criteria_are_listed_each_followed_by_its_components()
        {
            string criterion = System.Guid.NewGuid().ToString(), component = System.Guid.NewGuid().ToString();
            // The criterion is one common master, and the component is another whose Parent is
            // that criterion.
            Ok(m_Host.Call(Service, "SaveUpdate_PayCommonMaster", body: new { CommonInfo = Common(criterion, 1514), Parent = new { id = "" }, Misc1 = "" }));
            Ok(m_Host.Call(Service, "SaveUpdate_PayCommonMaster", body: new { CommonInfo = Common(component, 1515), Parent = new { id = criterion }, Misc1 = "" }));
            JArray criteria = (JArray)Data(m_Host.Call(Service, "GetPayCommonMasterList", "MasterType=Evaluation_Criteria"));

            var listed = ((JArray)Data(m_Host.Call(Service, "GetEvaluationCriteria"))).Select(c => (string)c["id"]).ToList();

            Assert.Contains(criteria, c => (string)c["id"] == criterion);
            // The component must come right after its criterion: a criterion at index 4 puts its
            // component at 5. IndexOf gives -1 for an absent ID, and the criterion's index plus
            // one is never below 0, so an absent component fails the check.
            Assert.Equal(listed.IndexOf(criterion) + 1, listed.IndexOf(component));
        }

        [Fact]
        public void An_applicant_awaits_evaluation_until_selected_and_then_awaits_his_appointment()
        {
            string vacancy = System.Guid.NewGuid().ToString(), candidate = System.Guid.NewGuid().ToString(), evaluation = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_PayRecruitmentApplicant", body: new { CommonInfo = Voucher(candidate, 3089, "10/03/2026"), Vacancy = new { id = vacancy }, Name = "Leela Das" }));
            // VoucherID is left open at the end of the query. Callers add a fresh ID, meaning a
            // new evaluation, or the evaluation's own ID.
            string pending = "ReviewLevel=1&VacancyID=" + vacancy + "&VoucherID=";
            Assert.Equal(candidate, (string)Assert.Single((JArray)Data(m_Host.Call(Service, "GetPayPendingRecruitApplicant", pending + System.Guid.NewGuid())))["id"]);

            // Result 1 at level 1 selects the candidate. After that, a new evaluation no longer
            // gets the candidate, the evaluation that made the selection still does, and the
            // appointment list offers the candidate with 510000.
            Ok(m_Host.Call(Service, "SaveUpdate_PayRecruitEvaluation", body: new { CommonInfo = Voucher(evaluation, 3087, "12/03/2026"), Vacancy = new { id = vacancy }, Candidate = new { id = candidate }, Reviewby = new { id = "" }, ReviewLevel = 1, Result = 1, OfferedSalary = 510000.0 }));

            // For a new evaluation the pending list is now empty, and the service reports that
            // with a failure code rather than as an empty success.
            Assert.NotEqual(NoError, (int)m_Host.Call(Service, "GetPayPendingRecruitApplicant", pending + System.Guid.NewGuid())["ReturnCode"]);
            Assert.Single((JArray)Data(m_Host.Call(Service, "GetPayPendingRecruitApplicant", pending + evaluation)));
            JToken selected = Assert.Single((JArray)Data(m_Host.Call(Service, "GetPayPendingRecruitApplicantAtAppointment", "VoucherID=" + System.Guid.NewGuid())), c => (string)c["id"] == candidate);
            Assert.Equal(510000.0, (double)selected["offeredsalary"]);
        }

        [Fact]
        public void A_perquisite_claimed_in_a_month_leaves_the_rest_of_its_limit()
        {
            string employee = System.Guid.NewGuid().ToString();
            // Slot 1's limit is 5000 from 01/10/2026. A claim of 1200 in October leaves 5000 -
            // 1200 = 3800, which GetPerquisiteLimit returns as Amount beside the unchanged Limit.
            var limits = Enumerable.Range(1, 20).Select(i => new { Amount = i == 1 ? 5000.0 : 0.0 }).ToArray();
            Ok(m_Host.Call(Service, "Save_PerquisiteLimitMaster", "Date=01/10/2026", new[] { new { EmpInfo = new { ID = employee }, lstPerquisite = limits } }));
            var claim = new[] { new { ID = System.Guid.NewGuid().ToString(), PerqIndex = 1, Limit = 5000.0, Claim = 1200.0, Amount = 1200.0 } };
            Ok(m_Host.Call(Service, "SaveUpdate_PerquisiteClaim", body: new { CommonInfo = Voucher(System.Guid.NewGuid().ToString(), 1728, "15/10/2026"), Employee = new { id = employee }, Month = 10, Year = 2026, lstDetail = claim }));

            JArray slots = (JArray)Data(m_Host.Call(Service, "GetPerquisiteLimit", "EmpID=" + employee + "&VDate=20/10/2026&Month=10&Year=2026&VID=" + System.Guid.NewGuid()));

            JToken first = slots.First(s => (int)s["PerqIndex"] == 1);
            Assert.Equal(5000.0, (double)first["Limit"]);
            Assert.Equal(3800.0, (double)first["Amount"]);
        }

        [Fact]
        public void An_employees_escrow_postings_of_a_period_and_his_finance_debits_are_read()
        {
            // Both figures rest on data held for EmpID: exactly one escrow posting of 700 in May
            // 2026, and finance debits of 900 up to 31/05/2026.
            JToken escrow = Assert.Single((JArray)Data(m_Host.Call(Service, "GetMonthlyDeductionProcessDetail", "EmpID=" + EmpID + "&FromDate=01/05/2026&ToDate=31/05/2026")));
            JToken debits = Data(m_Host.Call(Service, "GetFinanceDebitsAmount", "EmployeeID=" + EmpID + "&VDate=31/05/2026"));

            Assert.Equal(700.0, (double)escrow["amount"]);
            Assert.Equal(900.0, (double)debits);
        }

        [Fact]
        public void An_expense_claim_edited_without_a_line_keeps_the_other_and_a_default_narration()
        {
            string id = System.Guid.NewGuid().ToString(), taxi = System.Guid.NewGuid().ToString(), meals = System.Guid.NewGuid().ToString();
            var both = new[] { new { ID = taxi, Amount = 450.0, Remark = "Taxi" }, new { ID = meals, Amount = 300.0, Remark = "Meals" } };
            Ok(m_Host.Call(Service, "SaveUpdate_ExpenseClaim", body: new { CommonInfo = Voucher(id, 1345, "07/02/2027"), ConversionRate = 1.0, lstDetail = both }));
            // The edit sends only the meals line and names the taxi line in DetailDeleteIDs, so
            // the display must hold meals alone. No narration is sent on either save, yet the
            // display must carry one.
            var edited = JObject.FromObject(new { CommonInfo = Voucher(id, 1345, "07/02/2027"), ConversionRate = 1.0, lstDetail = new[] { both[1] } });
            edited["CommonInfo"]["NewMode"] = false;
            edited["CommonInfo"]["DetailDeleteIDs"] = taxi;
            Ok(m_Host.Call(Service, "SaveUpdate_ExpenseClaim", body: edited));

            JToken claim = Data(m_Host.Call(Service, "Display_ExpenseClaim", "Vtype=ExpenseClaim&CopyDocumentMode=false&ID=" + id));

            Assert.Equal(meals, (string)Assert.Single((JArray)claim["lstDetail"])["ID"]);
            Assert.False(string.IsNullOrWhiteSpace((string)claim["CommonInfo"]["Narration"]));
        }

        [Fact]
        public void Lookups_given_a_bad_employee_year_or_month_or_a_state_without_a_rate_are_refused()
        {
            // Each lookup breaks a different input: a code where an ID belongs, a year without
            // slabs, an empty employee, month 13, and a year without a welfare fund. The expected
            // messages differ in form, with and without a space after Invalid, and must match
            // exactly.
            JObject leaves = m_Host.Call(Service, "GetLeaveApplicableForEmployee", "emp_id=E001");
            JObject slabs = m_Host.Call(Service, "GetProfessionalTaxSlab", "year=1999");
            JObject debits = m_Host.Call(Service, "GetFinanceDebitsAmount", "EmployeeID=&VDate=31/05/2026");
            JObject limit = m_Host.Call(Service, "GetPerquisiteLimit", "EmpID=" + PerqEmpID + "&VDate=20/10/2026&Month=13&Year=2026&VID=");
            JObject lwf = m_Host.Call(Service, "GetLWFDetail", "BranchID=" + PayrollBranchID + "&Year=2031");

            Assert.Equal("Invalid Input: emp_id", (string)leaves["Message"]);
            Assert.Equal("InvalidInput: year", (string)slabs["Message"]);
            Assert.Equal("InvalidInput", (string)debits["Message"]);
            Assert.NotEqual(NoError, (int)limit["ReturnCode"]);
            Assert.Equal("Data Not Exist", (string)lwf["Message"]);
        }

        [Fact]
        public void An_employee_ticket_answered_by_hr_shows_the_reply_under_its_own_kind_only()
        {
            string id = System.Guid.NewGuid().ToString();
            // HRUpdate starts empty, and the second save, sent as an update, fills it in. The
            // issue text must survive the update.
            var ticket = JObject.FromObject(new { CommonInfo = Voucher(id, 3081, "03/02/2026"), Employee = new { id = EmpID }, IssueCategory = new { id = "" }, IssueReported = "Ticket to Goa", HRUpdate = "" });
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeTroubleTicket", body: ticket));
            ticket["CommonInfo"]["NewMode"] = false;
            ticket["HRUpdate"] = "Booked for the 12th";
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeTroubleTicket", body: ticket));

            JToken shown = Data(m_Host.Call(Service, "Display_EmployeeTroubleTicket", "VType=EmployeeTravelTicket&ID=" + id));

            Assert.Equal("Booked for the 12th", (string)shown["HRUpdate"]);
            Assert.Equal("Ticket to Goa", (string)shown["IssueReported"]);
            // The same ID asked for as a gate pass finds nothing, so the ticket is kept under its
            // own kind.
            Assert.Equal("Data Not Exist", (string)m_Host.Call(Service, "Display_EmployeeTroubleTicket", "VType=EmployeeGatePass&ID=" + id)["Message"]);
        }

        [Fact]
        public void Attendance_taken_by_employee_code_shows_on_its_own_day_only()
        {
            // Attendance is taken for two days by code E003 alone. The display for the first day,
            // narrowed to PerqEmpID, must hold one row with that day's time, so the code must
            // belong to PerqEmpID and the second day's mark must not appear on the first day.
            foreach (string day in new[] { "12/02/2026", "13/02/2026" })
                Ok(m_Host.Call(Service, "Save_DailyAttendance", "ForDate=" + day + "&TerminalID=" + NoTerminal, new[] { new { EmpInfo = new { ID = "", Code = "E003" }, Presence = 2, InDateTime = day + " 09:30:00", OutDateTime = day + " 18:00:00" } }));

            JArray rows = (JArray)Data(m_Host.Call(Service, "Display_DailyAttendance", "ForDate=12/02/2026&InputType=0&TerminalID=" + NoTerminal, new { EmployeeIDs = PerqEmpID, SalaryWages = 1 }));

            Assert.StartsWith("12/02/2026 09:30", (string)Assert.Single(rows)["InDateTime"]);
        }

        [Fact]
        public void A_day_of_leave_or_of_the_weekly_off_is_offered_as_such_in_the_days_attendance()
        {
            // A format string whose {0} takes the date, shared by both displays below.
            string day = "ForDate={0}&InputType=0&TerminalID=" + NoTerminal;
            JToken leave = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_DailyAttendance", string.Format(day, "14/09/2026"), new { EmployeeIDs = PerqEmpID, SalaryWages = 1 })));
            // PerqEmpID must be on LeaveID on 14/09/2026, and 15/02/2026 is a Sunday. Presence
            // must come back as 1 with the leave code for the leave day and as 4 for the weekly
            // off.
            JToken sunday = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_DailyAttendance", string.Format(day, "15/02/2026"), new { EmployeeIDs = EmpID, SalaryWages = 1 })));

            Assert.Equal(1, (int)leave["Presence"]);
            Assert.Equal(LeaveID, (string)leave["LeaveCodeID"]);
            Assert.Equal(4, (int)sunday["Presence"]);
        }

        [Fact]
        public void An_employee_posted_to_a_shift_is_offered_its_times_in_the_days_attendance()
        {
            string shift = System.Guid.NewGuid().ToString(), id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_Shift", body: new { CommonInfo = Common(shift, 2078), SworkTime = "07:00", EWorkTime = "15:00", BreakFrom = "11:00", Breakupto = "11:30" }));
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: new { CommonInfo = Common(id, 2041), JoiningInfo = new { JoiningDate = "01/04/2026" }, EmpImage = "" }));
            var any = new { id = System.Guid.NewGuid().ToString() };
            // Every posting field except Shift and Division points at one fresh ID, so the shift
            // saved above is the only record the posting refers to.
            Ok(m_Host.Call(Service, "Update_EmployeePosting", "EmpID=" + id, new { EffectiveFrom = "01/05/2026", Division = new { id = Headers.DivisionID }, ReportingTo = any, Designation = any, Department = any, Branch = any, Grade = any, Category = any, Shift = new { id = shift }, LateIn = any, EarlyOut = any, Section = any, Circle = any, Zone = any, Location = any }));

            // InputType=1 offers the shift's times for the day. No time was marked, so the in time
            // itself must be filled from the shift's 07:00 start.
            JToken row = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_DailyAttendance", "ForDate=05/05/2026&InputType=1&TerminalID=" + NoTerminal, new { EmployeeIDs = id, SalaryWages = 1 })));

            Assert.Contains("07:00", (string)row["ShiftInDateTime"]);
            Assert.Contains("15:00", (string)row["ShiftOutDateTime"]);
            Assert.Contains("07:00", (string)row["InDateTime"]);
        }

        [Fact]
        public void A_claim_line_is_displayed_with_the_employee_it_is_for_and_its_tax_rate()
        {
            string id = System.Guid.NewGuid().ToString();
            var attribute = Enumerable.Range(1, 10).ToDictionary(i => "Attribute" + i, i => (object)new { id = "" });
            attribute["Employee"] = new { id = EmpID };
            // Amount 118 is the taxable 100 plus 18 of tax at 18%. The line is for EmpID through
            // Attribute.Employee, and the display must give the name held for EmpID and keep the
            // rate.
            var line = new { ID = System.Guid.NewGuid().ToString(), Amount = 118.0, Taxable = 100.0, TaxRate = 18.0, TaxAmount = 18.0, Item = new { id = System.Guid.NewGuid().ToString() }, Taxcode = new { id = System.Guid.NewGuid().ToString() }, Attribute = attribute };
            Ok(m_Host.Call(Service, "SaveUpdate_ExpenseClaim", body: new { CommonInfo = Voucher(id, 1345, "08/02/2027"), ConversionRate = 1.0, lstDetail = new[] { line } }));

            JToken shown = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_ExpenseClaim", "Vtype=ExpenseClaim&CopyDocumentMode=false&ID=" + id))["lstDetail"]);

            Assert.Equal("Asha Rao", (string)shown["Attribute"]["Employee"]["name"]);
            Assert.Equal(18.0, (double)shown["TaxRate"]);
        }

        [Fact]
        public void Attendance_of_one_employee_without_employee_or_date_and_a_balance_of_a_bad_leave_are_refused()
        {
            JObject noEmployee = m_Host.Call(Service, "SaveUpdate_DailyAttendanceSingleEmployee", body: new { Date = "05/02/2026", DayType = 2, Employee = new { id = "" } });
            JObject noDate = m_Host.Call(Service, "SaveUpdate_DailyAttendanceSingleEmployee", body: new { Date = "", DayType = 2, Employee = new { id = PerqEmpID } });
            JObject badLeave = m_Host.Call(Service, "GetBalanceLeave", "EmployeeID=" + EmpID + "&LeaveID=CL&VDate=10/04/2026&VoucherId=");

            Assert.Equal("InvalidInput: Employee", (string)noEmployee["Message"]);
            Assert.Equal("InvalidInput: Date", (string)noDate["Message"]);
            Assert.Equal("LeaveID: CL", (string)badLeave["Message"]);
        }

        [Fact]
        public void A_payroll_payment_is_saved_as_a_bank_payment_of_the_net_salaries()
        {
            string gl = System.Guid.NewGuid().ToString();
            // A net salary of 1200 is paid under a fresh GL ID. The cash or bank GL and the date
            // go in the query, while PostingBranchID is left empty.
            var line = new { GLID = gl, SLID = "", EmpID = EmpID, NetSalary = 1200, ChequeNo = 0, ChequeDate = "", EmpInfo = new { Name = "Payee" } };
            Ok(m_Host.Call(Service, "Save_PayrollPaymentProcess", "Month=6&Year=2026&PostingBranchID=&CashBankGLID=5a7e0000-0000-4000-8000-00000000da02&Dated=30/06/2026", new[] { line }));

            // The bank payment is found with raw SQL through GetMiscData: the voucher whose detail
            // uses the fresh GL. Column names come back in lower case, hence narration and amount.
            // The narration gives the month as year-month, 2026-06 for Month=6 and Year=2026.
            JToken row = Assert.Single((JArray)Data(m_Host.Call("FWDataService", "GetMiscData", "IsCompanyDB=false&Query=" + System.Uri.EscapeDataString(
                "Select Narration, Amount From EtCBVoucherMaster Where ID IN (Select VID From EtCBVoucherDetail Where GLID IN ('" + gl + "'))"))));
            Assert.Equal("Auto Payroll Payment Process For the Month of 2026-06", (string)row["narration"]);
            Assert.Equal(1200.0, (double)row["amount"]);
        }

        [Fact]
        public void An_expense_claims_taxed_item_lines_are_saved_as_a_bill_of_their_total_with_tax()
        {
            string id = System.Guid.NewGuid().ToString();
            // Taxable 100 plus tax of 18 must give a bill of 118 in both the bill amount and the
            // current amount. The bill is read from the bill table under the claim's own ID.
            var line = new { ID = System.Guid.NewGuid().ToString(), Amount = 100.0, Taxable = 100.0, TaxAmount = 18.0, InvoiceNo = "B-9", InvoiceDate = "04/02/2027", Item = new { id = System.Guid.NewGuid().ToString() }, Taxcode = new { id = System.Guid.NewGuid().ToString() } };
            Ok(m_Host.Call(Service, "SaveUpdate_ExpenseClaim", body: new { CommonInfo = Voucher(id, 1345, "05/02/2027"), ConversionRate = 1.0, lstDetail = new[] { line } }));

            JToken bill = Assert.Single((JArray)Data(m_Host.Call("FWDataService", "GetMiscData", "IsCompanyDB=false&Query=" + System.Uri.EscapeDataString("Select BillAmount, CurAmount From EtBillFile Where ID IN ('" + id + "')"))));
            Assert.Equal(118.0, (double)bill["billamount"]);
            Assert.Equal(118.0, (double)bill["curamount"]);
        }

        [Fact]
        public void An_expense_claims_item_lines_of_two_invoices_are_saved_as_two_bills_each_with_its_own_lines()
        {
            string id = System.Guid.NewGuid().ToString(), taxi = System.Guid.NewGuid().ToString(), hotel = System.Guid.NewGuid().ToString();
            var lines = new[]
            {
                new { ID = taxi, Amount = 100.0, Taxable = 100.0, TaxAmount = 18.0, InvoiceNo = "B-10", InvoiceDate = "04/02/2027", Item = new { id = System.Guid.NewGuid().ToString() }, Taxcode = new { id = System.Guid.NewGuid().ToString() } },
                new { ID = hotel, Amount = 200.0, Taxable = 200.0, TaxAmount = 36.0, InvoiceNo = "B-11", InvoiceDate = "04/02/2027", Item = new { id = System.Guid.NewGuid().ToString() }, Taxcode = new { id = System.Guid.NewGuid().ToString() } }
            };
            Ok(m_Host.Call(Service, "SaveUpdate_ExpenseClaim", body: new { CommonInfo = Voucher(id, 1345, "05/02/2027"), ConversionRate = 1.0, lstDetail = lines }));

            // HostFixture.Scalar runs SQL directly, listing each bill as amount:line count in
            // order of amount. Invoices B-10 and B-11 must become two bills, 100 + 18 = 118 and
            // 200 + 36 = 236, each with one line, hence 118:1,236:1.
            Assert.Equal("118:1,236:1", HostFixture.Scalar("select string_agg(b.billamount::float || ':' || (select count(*) from lanreriadata.etbillfileitems d where d.vid = b.id), ',' order by b.billamount) from lanreriadata.etbillfile b where b.id in (select vid from lanreriadata.etbillfileitems where id in ('" + taxi + "', '" + hotel + "'))"));
        }

        [Fact]
        public void An_expense_claim_with_a_taxed_item_line_saved_again_keeps_one_bill()
        {
            string id = System.Guid.NewGuid().ToString();
            var line = new { ID = System.Guid.NewGuid().ToString(), Amount = 100.0, Taxable = 100.0, TaxAmount = 18.0, InvoiceNo = "B-12", InvoiceDate = "04/02/2027", Item = new { id = System.Guid.NewGuid().ToString() }, Taxcode = new { id = System.Guid.NewGuid().ToString() } };
            var claim = JObject.FromObject(new { CommonInfo = Voucher(id, 1345, "05/02/2027"), ConversionRate = 1.0, lstDetail = new[] { line } });
            Ok(m_Host.Call(Service, "SaveUpdate_ExpenseClaim", body: claim));
            claim["CommonInfo"]["NewMode"] = false;
            claim["lstDetail"][0]["Amount"] = 150.0;
            // The resave raises the amount to 150. The single bill must become 150 + 18 = 168,
            // still with one line, and no second bill may appear beside it.
            Ok(m_Host.Call(Service, "SaveUpdate_ExpenseClaim", body: claim));

            Assert.Equal("168:1", HostFixture.Scalar("select string_agg(b.billamount::float || ':' || (select count(*) from lanreriadata.etbillfileitems d where d.vid = b.id), ',') from lanreriadata.etbillfile b where b.id in (select vid from lanreriadata.etbillfileitems where id = '" + line.ID + "')"));
        }

        [Fact]
        public void A_payroll_calculation_after_an_employee_is_saved_again_takes_his_new_gross()
        {
            string id = System.Guid.NewGuid().ToString();
            var employee = JObject.FromObject(new { CommonInfo = Common(id, 2041), JoiningInfo = new { JoiningDate = "01/04/2026" }, BenefitInfo = new { SalaryInfo = new { EffectiveFrom = "01/04/2026", Gross = 20000.0 } }, EmpImage = "" });
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: employee));
            // The calculation GR takes the employee's gross. It must give 20000 first, and 30000
            // after the update that keeps the same effective date.
            var input = new { EmployeeID = id, Date = "30/04/2026", PaidFactor = 1.0, Component = new { Components = new[] { new { Key = "AdditionMisc1", Value = new { Calculation = "GR" } } } } };
            Assert.Equal(20000.0, (double)Data(m_Host.Call(Service, "CalculatePayroll", body: input))["Component"]["Components"]["AdditionMisc1"]["Value"]);
            employee["CommonInfo"]["NewMode"] = false;
            employee["BenefitInfo"]["SalaryInfo"]["Gross"] = 30000.0;
            Ok(m_Host.Call(Service, "SaveUpdate_EmployeeMaster", body: employee));

            JToken components = Data(m_Host.Call(Service, "CalculatePayroll", body: input))["Component"]["Components"];

            Assert.Equal(30000.0, (double)components["AdditionMisc1"]["Value"]);
        }

        [Fact]
        public void A_resaved_tds_process_shows_the_last_deduction_from_its_journal_rows()
        {
            var detail = new[] { new { EmpInfo = new { ID = EmpID, Branch = new { id = "" } }, Deduct = 700.0 } };
            Ok(m_Host.Call(Service, "Save_TDSProcess", "Month=1&Year=2027", detail));
            // The replacement has the same property names and types as the anonymous object it
            // replaces, so it fits the same array. It keeps EmpInfo and raises Deduct from 700 to
            // 900.
            detail[0] = new { EmpInfo = detail[0].EmpInfo, Deduct = 900.0 };
            Ok(m_Host.Call(Service, "Save_TDSProcess", "Month=1&Year=2027", detail));

            JArray rows = (JArray)Data(m_Host.Call(Service, "Display_TDSProcess", "Month=1&Year=2027&IsProcess=false", AllEmployees));

            Assert.Equal(900.0, (double)Assert.Single(rows, r => (string)r["EmpInfo"]["ID"] == EmpID)["Deduct"]);
        }

        private const string PendingLoanID = "5a7e0000-0000-4000-8000-000000000e05";

        [Fact]
        public void A_loan_awaiting_disbursement_is_listed_and_once_approved_moves_to_the_approved_list()
        {
            // The pending loan with this constant ID must show 24000 asked under Status=1 before
            // it is approved.
            Assert.Equal(24000.0, (double)Assert.Single((JArray)Data(m_Host.Call(Service, "Display_LoanDisbursement", "EffectiveFrom=01/03/2026&Status=1", AllEmployees)), r => (string)r["ID"] == PendingLoanID)["LoanAmount"]);
            // LoanStatus 2 approves 18000 of the 24000 over 9 periods, so the installment must be
            // 18000 / 9 = 2000 and TotalAmount must follow the approved amount.
            var line = new { ID = PendingLoanID, EmpInfo = new { ID = EmpID }, LoanAmount = 24000.0, ApprovalAmount = 18000.0, ApprovalRemark = "Capped", ForPeriod = 9, LoanStatus = 2, FirstInstallmentDate = "01/04/2026" };
            Ok(m_Host.Call(Service, "Save_LoanDisbursement", body: new[] { line }));

            JToken approved = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_LoanDisbursement", "EffectiveFrom=01/03/2026&Status=2", AllEmployees)), r => (string)r["ID"] == PendingLoanID);

            Assert.Equal(18000.0, (double)approved["ApprovalAmount"]);
            Assert.Equal(18000.0, (double)approved["TotalAmount"]);
            Assert.Equal(2000.0, (double)approved["InstallmentAmount"]);
            Assert.Equal("Capped", (string)approved["ApprovalRemark"]);
        }

        [Fact]
        public void Disbursement_lines_rejected_or_without_an_approved_amount_leave_the_loan_as_applied()
        {
            string id = System.Guid.NewGuid().ToString();
            // The application already has one detail row of 6000. Both disbursement lines below
            // are skipped, so the loan keeps that row and an approved amount of 0.
            Ok(m_Host.Call(Service, "SaveUpdate_LoanApplication", body: new { CommonInfo = Voucher(id, 1941, "02/02/2026"), Employee = new { id = EmpID }, LoanType = new { id = "" }, Bank = new { id = "" }, Amount = 6000.0, TotalAmount = 6000.0, NoofInstallment = 6, InstallmentAmount = 1000.0, FirstInstallmentDate = "01/03/2026", Detail = new[] { new { ID = System.Guid.NewGuid().ToString(), Date = "01/03/2026", Amount = 6000.0, InstallmentNo = 1 } } }));
            var rejected = new { ID = id, EmpInfo = new { ID = EmpID }, LoanAmount = 6000.0, ApprovalAmount = 3000.0, ForPeriod = 3, LoanStatus = 0, FirstInstallmentDate = "01/03/2026" };
            var unapproved = new { ID = id, EmpInfo = new { ID = EmpID }, LoanAmount = 6000.0, ApprovalAmount = 0.0, ForPeriod = 3, LoanStatus = 2, FirstInstallmentDate = "01/03/2026" };
            // Both lines are passed over, so there is nothing to save.
            Assert.Equal("Query List is empty", (string)m_Host.Call(Service, "Save_LoanDisbursement", body: new[] { rejected, unapproved })["Message"]);

            JToken loan = Data(m_Host.Call(Service, "Display_LoanApplication", "Vtype=Loan&CopyDocumentMode=false&ID=" + id));

            Assert.Equal(0.0, (double)loan["ApprovedAmount"]);
            Assert.Equal(6000.0, (double)Assert.Single((JArray)loan["Detail"])["Amount"]);
        }

        [Fact]
        public void Loan_and_tds_requests_without_their_input_or_for_an_unknown_loan_are_refused()
        {
            // A null body goes where each method expects its Filter or info, and each message
            // names the part it did not get.
            Assert.Equal("InvalidInput: Filter", (string)m_Host.Call(Service, "Display_TDSProcess", "Month=1&Year=2027&IsProcess=false", JValue.CreateNull())["Message"]);
            Assert.Equal("InvalidInput: info", (string)m_Host.Call(Service, "SaveUpdate_LoanApplication", body: JValue.CreateNull())["Message"]);
            Assert.Equal("InvalidInput: Filter", (string)m_Host.Call(Service, "Display_LoanDisbursement", "EffectiveFrom=01/03/2026&Status=1", JValue.CreateNull())["Message"]);
            Assert.Equal("Data Not Exist", (string)m_Host.Call(Service, "Display_LoanApplication", "Vtype=Loan&CopyDocumentMode=false&ID=" + System.Guid.NewGuid())["Message"]);
            // E-1 is not an employee ID, and the pending-loan lookup answers with the bare
            // InvalidInput.
            Assert.Equal("InvalidInput", (string)m_Host.Call(Service, "GetPendingLoan", "EmployeeID=E-1")["Message"]);
        }

        [Fact]
        public void A_loan_type_offers_its_schemes_limits_for_an_application()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_LoanSchemes", body: new { CommonInfo = Common(id, 2080), MaxAmount = 75000.0, MaxPeriod = 24, InterestRate = 6.0 }));

            // The scheme's own ID serves as the loan type ID. Keys are looked up ignoring case, so
            // either letter case in the returned column names passes.
            JObject scheme = (JObject)Assert.Single((JArray)Data(m_Host.Call(Service, "GetLoanTypeInfo", "LoanTypeID=" + id)));

            Assert.Equal(75000.0, (double)scheme.GetValue("MaxAmount", System.StringComparison.OrdinalIgnoreCase));
            Assert.Equal(24, (int)scheme.GetValue("MaxPeriod", System.StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void A_disbursed_loans_instalment_is_deducted_in_the_payroll_of_its_month_and_then_no_longer_due()
        {
            string id = System.Guid.NewGuid().ToString();
            Ok(m_Host.Call(Service, "SaveUpdate_LoanApplication", body: new { CommonInfo = Voucher(id, 1941, "02/01/2027"), Employee = new { id = PerqEmpID }, LoanType = new { id = "" }, Bank = new { id = "" }, Amount = 6000.0, TotalAmount = 6000.0, FirstInstallmentDate = "01/02/2027", Detail = new object[0] }));
            // 3000 approved over 3 periods from 01/02/2027 gives 1000 a month. All 3000 is pending
            // before any payroll is saved.
            Ok(m_Host.Call(Service, "Save_LoanDisbursement", body: new[] { new { ID = id, EmpInfo = new { ID = PerqEmpID }, LoanAmount = 6000.0, ApprovalAmount = 3000.0, ForPeriod = 3, LoanStatus = 2, FirstInstallmentDate = "01/02/2027" } }));
            Assert.Equal(3000.0, (double)Data(m_Host.Call(Service, "GetPendingLoan", "EmployeeID=" + PerqEmpID)));

            JToken february = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_PayrollProcess", "Month=2&Year=2027&IsProcess=true", AllEmployees)), r => (string)r["EmpInfo"]["ID"] == PerqEmpID);
            Assert.Equal(1000.0, (double)february["SalaryInfo"]["LoanDeduction"]);
            // Saving February's payroll with the 1000 deducted marks that installment as repaid,
            // which is what the March check below relies on.
            Ok(m_Host.Call(Service, "Save_PayrollProcess", "Month=2&Year=2027", new[] { new { ID = System.Guid.NewGuid().ToString(), EmpInfo = new { ID = PerqEmpID }, PaidDays = 28.0, SalaryInfo = new { LoanDeduction = 1000.0 } } }));

            // March owes its own instalment only: February's is repaid.
            JToken march = Assert.Single((JArray)Data(m_Host.Call(Service, "Display_PayrollProcess", "Month=3&Year=2027&IsProcess=true", AllEmployees)), r => (string)r["EmpInfo"]["ID"] == PerqEmpID);
            Assert.Equal(1000.0, (double)march["SalaryInfo"]["LoanDeduction"]);
        }
    }
}
