/*
 * Drives the data service through the shared host: each test sends one or more operations and
 * checks the response envelope's ReturnCode and Message. Many tests then read stored rows back,
 * either through a Display_ operation or through the ad-hoc query that Rows wraps. Some use
 * HostFixture.Scalar for raw SQL instead. Small helpers build the common parts of vouchers and
 * masters, and journal lines, so each test states only what differs. Most tests use fresh Guids so
 * their rows don't collide; those with fixed ids rely on seeded rows, and some of them change
 * those rows (merges, cancellations, year splits), which later tests in the run then see.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SyreZa.Tests
{
    /// <summary>
    /// The data service (FWDataService): one call per job through the started host, then the rules they rest on.
    /// </summary>
    [Collection("host")]
    public class DataTests
    {
        /// <summary>
        /// Success value of ReturnCode. Every success check in the class compares against it.
        /// Refusals are checked in one of two ways: by any other code, or by their exact Message
        /// when the test needs to tell one refusal from another.
        /// </summary>
        private const int OK = 8000;
        /// <summary>
        /// The fixture shared by every test in the "host" collection. xUnit does not run tests of
        /// one collection in parallel. State left behind by one test, such as setups, lock periods
        /// or merged masters, is therefore still in the database for the tests that run after it.
        /// </summary>
        private readonly HostFixture m_Host;

        public DataTests(HostFixture host)
        {
            // Kept for every call. Data and Rows go through it, as do the tests that call
            // FWConfigurationService, FWImportService or HostFixture.Scalar directly.
            m_Host = host;
        }

        /// <summary>
        /// Every FWDataService call in the class goes through here. query is the raw query string,
        /// whose values the caller escapes where needed. body is handed to the fixture unchanged.
        /// The returned envelope carries JsonDataTable as a JSON string, not as nested JSON, which
        /// is why callers parse it a second time with JArray.Parse or JObject.Parse.
        /// </summary>
        private JObject Data(string operation, string query = null, object body = null)
        {
            return m_Host.Call("FWDataService", operation, query, body);
        }

        /// <summary>
        /// Rows of a query on the company's data (the ad-hoc query operation, which runs it in lower case). The host cuts
        /// a query-string value at an '=', so the queries here compare with IN.
        /// </summary>
        private JArray Rows(string sql)
        {
            // Uri.EscapeDataString keeps the spaces, quotes, parentheses and commas of the SQL
            // intact in the query string. Because the query is lower-cased, every caller reads
            // columns by lower-case keys ("id", "clearingdate", "debitcredit") whatever case its
            // SQL uses. Values inside the quoted IN lists are Guids, so lower-casing leaves them
            // matching.
            return JArray.Parse((string)Data("GetMiscData", "Query=" + Uri.EscapeDataString(sql) + "&IsCompanyDB=false")["JsonDataTable"]);
        }

        /// <summary>A new voucher's common part as the entry screens send it.</summary>
        private static object Voucher(string id, int vtype, string date, string narration)
        {
            // One empty id/name pair used for the Branch and Classification lookups the tests
            // leave unset. Callers that need a different lookup build their own object instead of
            // changing this one.
            var none = new { id = "", name = "" };
            // NewMode true marks a new voucher, and VNo is empty (Num 0), leaving the number to
            // the service. The division is Headers.DivisionID. The result is an anonymous object
            // and so cannot be changed afterwards. A test that has to save the same voucher twice
            // turns it into a JObject first and then flips NewMode and AttachmentDetail.
            return new { ID = id, VType = vtype, VDate = date, NewMode = true, Division = new { id = Headers.DivisionID, name = "" }, Branch = none, Classification = none, Narration = narration,
                VNo = new { Prefix = "", Num = 0, Suffix = "" }, VoucherProcessVariables = new { }, VoucherStatusInfo = new { }, ReferenceNo = "", ReferenceDate = "", AttachmentDetail = new object[0] };
        }

        /// <summary>A new master's common part as the entry screens send it.</summary>
        private static object Master(string id, string name, int masterType)
        {
            // Common part of a new master: NewMode true, active, with an empty code. Only the id,
            // name and MasterType vary between callers. The HSN and ledger tests spell their
            // common part out instead, because it needs no MasterType or needs a typed code.
            return new { ID = id, NewMode = true, Name = name, MasterType = masterType, Inactive = false, Code = new { Prefix = "", Num = 0, Suffix = "" }, ProcessVariables = new { }, VoucherStatusInfo = new { }, AttachmentDetail = new object[0] };
        }

        private static object Line(string ledger, double debit, double credit)
        {
            // The line's side comes from the debit alone: a positive debit gives DebitCredit 0,
            // anything else gives 1. So Line(RentLedger, 700, 0) is a 0 line and Line(CashLedger,
            // 0, 700) a 1 line. A line with both amounts zero also lands on 1. ConversionRate is
            // fixed at 1 for every line built here.
            return new { Ledger = new { id = ledger }, DebitCredit = debit > 0 ? 0 : 1, DebitAmount = debit, CreditAmount = credit, ConversionRate = 1.0 };
        }

        // Seeded (Seed/data.sql): two ledgers, two currencies.
        private const string RentLedger = "5a7e0000-0000-4000-8000-00000000da01", CashLedger = "5a7e0000-0000-4000-8000-00000000da02";
        /// <summary>
        /// Rupee appears only as the base CurrencyID of the currency-rate test. Dollar is the
        /// foreign currency both there and in the foreign-currency requisition test.
        /// </summary>
        private const string Rupee = "5a7e0000-0000-4000-8000-00000000da11", Dollar = "5a7e0000-0000-4000-8000-00000000da12";

        /// <summary>
        /// Saves one range and reads the list back. Assert.Single holds only while no other lock is
        /// left in force. The locked-journal test keeps it so by saving an empty list in its
        /// finally block. StartsWith is used so that any time part the display appends after the
        /// date does not matter.
        /// </summary>
        [Fact]
        public void Locked_periods_are_saved_and_read_back()
        {
            var save = Data("SaveUpdate_LockPeriod", body: new[] { new { PeriodFrom = "01/04/2020", PeriodTo = "30/04/2020" } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var periods = JArray.Parse((string)Data("Display_LockPeriod")["JsonDataTable"]);
            Assert.Single(periods);
            Assert.StartsWith("01/04/2020", (string)periods[0]["PeriodFrom"]);
        }

        [Fact]
        public void A_journal_dated_in_a_locked_period_is_refused()
        {
            // A short lock is saved around the date of the journal below; the return of this save
            // is not checked.
            Data("SaveUpdate_LockPeriod", body: new[] { new { PeriodFrom = "20/07/2026", PeriodTo = "22/07/2026" } });
            try
            {
                // The journal is balanced at 10 debit against 10 credit, so the lock period is the
                // only thing that can refuse it. The refusal is recognised by "Lock Period" in the
                // message.
                var save = Data("SaveUpdate_JournalVoucher", body: new { CommonInfo = Voucher(Guid.NewGuid().ToString(), 1315, "21/07/2026", "Locked"), Detail = new[] { Line(RentLedger, 10, 0), Line(CashLedger, 0, 10) } });
                Assert.Contains("Lock Period", (string)save["Message"]);
            }
            finally
            {
                // Saving an empty list runs in finally, so it happens even when the assertion
                // above fails. Without it, the lock would stay in the database for the tests that
                // come after this one.
                Data("SaveUpdate_LockPeriod", body: new object[0]);
            }
        }

        [Fact]
        public void A_lock_period_ending_before_it_starts_is_refused()
        {
            // From falls after To here. Only a non-OK code is required; the wording of the refusal
            // is not pinned.
            var save = Data("SaveUpdate_LockPeriod", body: new[] { new { PeriodFrom = "30/04/2020", PeriodTo = "01/04/2020" } });
            Assert.NotEqual(OK, (int)save["ReturnCode"]);
        }

        [Fact]
        public void A_generic_contact_is_saved_and_displayed()
        {
            // ID "" asks for a new contact. On success, JsonDataTable holds the new contact's id
            // as a plain string, not JSON. The listing check below matches on that id together
            // with the mail address.
            var save = Data("SaveUpdate_GenericContact", body: new { ID = "", Name = "Asha Rao", EmailID = "asha@example.com", MobileNo = "9800000001" });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var contacts = JArray.Parse((string)Data("Display_GenericContacts")["JsonDataTable"]);
            // The contact is looked up among all listed contacts rather than by position, because
            // earlier runs or other tests may have added rows.
            Assert.Contains(contacts, c => (string)c["ID"] == (string)save["JsonDataTable"] && (string)c["EmailID"] == "asha@example.com");
        }

        [Fact]
        public void A_contact_without_mail_or_mobile_is_refused()
        {
            // Mail and mobile are both empty, and that alone must make the save fail; only the
            // code is checked.
            var save = Data("SaveUpdate_GenericContact", body: new { ID = "", Name = "Nobody", EmailID = "", MobileNo = "" });
            Assert.NotEqual(OK, (int)save["ReturnCode"]);
        }

        [Fact]
        public void Bank_statement_lines_are_stored_once_per_date_range()
        {
            // A fresh bank GL id keeps this test's statement lines apart from the seeded bank
            // ledger. The reconciliation tests upload to that seeded ledger.
            string bank = Guid.NewGuid().ToString();
            var line = new { trans_id = "T1", txn_date = "05/05/2026", value_date = "05/05/2026", amount = 1500.0, debit_credit = 1, cheque_no = "000123", remark = "NEFT", type = "C" };
            Assert.Equal(OK, (int)Data("SaveBankStatement", "BankGLID=" + bank, new[] { line })["ReturnCode"]);

            // The very same line for the same bank is uploaded again. Nothing new is stored, and
            // the service answers with the message "Noting To Upload", spelled as it sends it.
            // That message is the only sign that the duplicate was refused, because the code is
            // not checked.
            var again = Data("SaveBankStatement", "BankGLID=" + bank, new[] { line });
            Assert.Equal("Noting To Upload", (string)again["Message"]);
        }

        [Fact]
        public void Item_barcodes_replace_the_items_set()
        {
            string item = Guid.NewGuid().ToString();
            // The item id is fresh, so these two barcodes are the item's whole set. Only the
            // save's code is checked, not the stored rows.
            var save = Data("SaveItemBarcode", "ItemID=" + item, new[] { new { barcode = "8901234567890", qty = 1.0 }, new { barcode = "8901234567891", qty = 6.0 } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
        }

        [Fact]
        public void Tender_handover_of_a_day_is_saved()
        {
            // A handover with fresh branch and tender ids, and empty posting ledger, sub-ledger
            // and bank lookups. Only the save's ReturnCode is checked.
            var info = new
            {
                CommonInfo = new { ID = Guid.NewGuid().ToString(), VDate = "10/05/2026", VType = 0, Branch = new { id = Guid.NewGuid().ToString(), name = "" }, Division = new { id = Headers.DivisionID, name = "" } },
                Detail = new[] { new { Tender = new { id = Guid.NewGuid().ToString(), name = "Cash" }, PostingGL = new { id = "", name = "" }, PostingSL = new { id = "", name = "" }, Bank = new { id = "", name = "" }, Handover = 2500.0, Remark = "" } }
            };
            Assert.Equal(OK, (int)Data("SaveUpdate_POSTenderHandover", body: info)["ReturnCode"]);
        }

        [Fact]
        public void Cancelling_a_document_that_does_not_exist_is_refused()
        {
            // A fresh Guid matches no document of any type, so the cancel must be refused.
            var ret = Data("CancelDocument", body: new { VID = Guid.NewGuid().ToString(), VType = 0, Remark = "test", ActionDate = "" });
            Assert.NotEqual(OK, (int)ret["ReturnCode"]);
        }

        [Fact]
        public void A_field_staff_gps_point_is_saved()
        {
            // A tracking point for the user from Headers. It carries explicit Location and
            // TimeStamp texts and empty party, project and site lookups; only the code is checked.
            // The geocoding test further down sends a point without these two fields.
            var point = new { Emp = new { id = Headers.UserID, name = "" }, Party = new { id = "", name = "" }, SubParty = new { id = "", name = "" }, Project = new { id = "", name = "" }, Site = new { id = "", name = "" }, DeviceID = "", ImageData = "", Location = "Main Road", Latitude = 12.97, Longitude = 77.59, TimeStamp = "10/05/2026 10:00:00", Remark = "" };
            Assert.Equal(OK, (int)Data("SaveUserTrackingData", body: point)["ReturnCode"]);
        }

        [Fact]
        public void An_ad_hoc_query_returns_its_rows()
        {
            // The same operation that Rows wraps. Here it runs a constant select that needs no
            // table, and only ReturnCode is checked.
            var ret = Data("GetMiscData", "Query=" + Uri.EscapeDataString("Select 1 As N") + "&IsCompanyDB=false");
            Assert.Equal(OK, (int)ret["ReturnCode"]);
        }
        [Fact]
        public void Attendance_is_punched_once_a_day_and_read_back()
        {
            string emp = Guid.NewGuid().ToString();
            // Fresh employee id, so the day has no earlier punch. The same query string is sent
            // twice, with OutFlag=false both times.
            string punch = "EmpID=" + emp + "&OutFlag=false&Longitude=77.59&Latitude=12.97&Location=Gate";
            Assert.Equal(OK, (int)Data("MarkAttendence", punch)["ReturnCode"]);
            // The second identical punch on the same day is refused by message alone. The first
            // stays the one read back below.
            Assert.Equal("In Time Already Marked", (string)Data("MarkAttendence", punch)["Message"]);

            // JsonDataTable is a single object here, not an array. Its InLocation is the Location
            // text sent with the in punch.
            var status = JObject.Parse((string)Data("GetAttendenceStatus", "EmpID=" + emp)["JsonDataTable"]);
            Assert.Equal("Gate", (string)status["InLocation"]);
        }
        [Fact]
        public void The_first_unit_serial_number_of_a_prefix_is_one()
        {
            // Ticks make the prefix new on each run, so no unit serial exists under it yet. The
            // first number is then "1", returned in IDValue rather than JsonDataTable.
            var ret = Data("GetMaxItemUniqueSerialNo", "prefix=ZZ" + DateTime.Now.Ticks);
            Assert.Equal(OK, (int)ret["ReturnCode"]);
            Assert.Equal("1", (string)ret["IDValue"]);
        }
        [Fact]
        public void Depreciation_rates_from_a_date_are_read_back()
        {
            string gl = Guid.NewGuid().ToString();
            // The effective date travels in the query string and the ledger rates in the body. The
            // display is asked for the same date, and with one fresh ledger rates[0] is this
            // test's row.
            var save = Data("SaveUpdate_LedgerBasedDepreciationRate", "EffectiveFrom=01/04/2026", new[] { new { GL = new { id = gl, name = "" }, IT_SLM = 10.0, IT_WDM = 15.0, CA_SLM = 5.0, CA_WDM = 6.33 } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var rates = JArray.Parse((string)Data("Display_LedgerBasedDepreciationRate", "EffectiveFrom=01/04/2026")["JsonDataTable"]);
            Assert.Equal(15.0, (double)rates[0]["IT_WDM"]);
        }

        [Fact]
        public void A_material_requisition_is_saved_and_displayed_with_its_lines()
        {
            string id = Guid.NewGuid().ToString();
            // VType 506 is sent in the body. DocQty goes as text and StkQty as a number, as the
            // entry screen sends them.
            var save = Data("SaveUpdate_MaterialRequisition", body: new
            {
                CommonInfo = new { ID = id, VType = 506, VDate = "10/05/2026", NewMode = true, Division = new { id = Headers.DivisionID }, Narration = "Shop floor" },
                ConvRate = 1,
                Detail = new[] { new { Item = new { id = "5a7e0000-0000-4000-8000-00000000da52" }, DocQty = "4", StkQty = 4, Rate = 25, Amount = 100 } }
            });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            // The display is asked by document name (Vtype=M_PurchaseRequisition), not by the
            // number 506 used to save it.
            var shown = Data("Display_MaterialRequisition", "Vtype=M_PurchaseRequisition&ID=" + id + "&CopyDocumentMode=false");
            Assert.True(OK == (int)shown["ReturnCode"], (string)shown["Message"]);
            var info = JObject.Parse((string)shown["JsonDataTable"]);
            Assert.Single((JArray)info["Detail"]);
            Assert.Equal(4.0, (double)info["Detail"][0]["StkQty"]);
            // The item name is not in the saved request. The display fills it in from the seeded
            // item, so this checks the join as well as the stored line.
            Assert.Equal("Formal Shirt", (string)info["Detail"][0]["Item"]["name"]);
        }

        [Fact]
        public void A_material_requisition_in_a_foreign_currency_is_displayed_at_its_own_rate()
        {
            string id = Guid.NewGuid().ToString();
            // Document currency Dollar at ConvRate 80. The line is 4 at 2.5, which makes 10.
            var save = Data("SaveUpdate_MaterialRequisition", body: new { CommonInfo = new { ID = id, VType = 506, VDate = "10/05/2026", NewMode = true, Division = new { id = Headers.DivisionID }, Narration = "In dollars" },
                Currency = new { id = Dollar }, ConvRate = 80, Detail = new[] { new { Item = new { id = "5a7e0000-0000-4000-8000-00000000da52" }, DocQty = "4", StkQty = 4, Rate = 2.5, Amount = 10 } } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var info = JObject.Parse((string)Data("Display_MaterialRequisition", "Vtype=M_PurchaseRequisition&ID=" + id + "&CopyDocumentMode=false")["JsonDataTable"]);
            // The display returns the rate and amount in the document's own currency, 2.5 and 10.
            // At the conversion rate of 80 they would have been 200 and 800 instead.
            Assert.Equal(80.0, (double)info["ConvRate"]);
            Assert.Equal(2.5, (double)info["Detail"][0]["Rate"]);
            Assert.Equal(10.0, (double)info["Detail"][0]["Amount"]);
        }

        [Fact]
        public void A_received_post_dated_cheque_is_saved_and_read_back()
        {
            string id = Guid.NewGuid().ToString();
            string party = "5a7e0000-0000-4000-8000-00000000da61";
            // The party is a fixed seeded partner, reused by the pending check at the end. The
            // cheque number also appears in the narration, which is checked on display.
            var save = Data("SaveUpdate_PDCReceived", body: new { CommonInfo = new { ID = id, VType = 456, VDate = "12/05/2026", NewMode = true, Division = new { id = Headers.DivisionID }, Branch = new { id = "" }, Narration = "Cheque 000123", VNo = new { Prefix = "", Num = 0, Suffix = "" }, VoucherProcessVariables = new { }, VoucherStatusInfo = new { }, ReferenceNo = "", ReferenceDate = "" },
                Party = new { id = party, name = "" }, ChequeNo = "000123", ChequeDate = "15/08/2026", Amount = 4500.0 });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var info = JObject.Parse((string)Data("Display_PDCReceived", "ID=" + id + "&CopyDocumentMode=false")["JsonDataTable"]);
            Assert.Equal("Cheque 000123", (string)info["CommonInfo"]["Narration"]);
            Assert.Equal(4500.0, (double)info["Amount"]);
            // The cheque is pending for its party's sales order.
            var pending = JArray.Parse((string)Data("GetPendingPDC_ForOrder", "VType=0&PartyID=" + party + "&VoucherID=")["JsonDataTable"]);
            // The pending list's columns come back in lower case ("chequeno"). Assert.Single means
            // this party must have no other pending cheque when the test runs.
            Assert.Equal("000123", (string)Assert.Single(pending)["chequeno"]);
        }

        [Fact]
        public void A_sold_gift_voucher_shows_its_balance_and_that_it_was_issued()
        {
            // The card number is fixed and must exist in the host's data. VoucherID is a fresh
            // Guid, so no document being edited is excluded. The card's details come back as one
            // object in JsonDataTable.
            var ret = Data("GetGiftVoucherDetail", "cardNo=GV-0001&entryType=GiftVoucher&StoreID=&BrandID=&VoucherID=" + Guid.NewGuid() + "&VoucherDate=10/05/2026");
            Assert.Equal(OK, (int)ret["ReturnCode"]);
            var card = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal(120.0, (double)card["Balance"]);
            Assert.True((bool)card["Issued"]);
        }

        [Fact]
        public void An_unknown_gift_voucher_is_no_data()
        {
            // A card number the host's data lacks; only a non-OK code is required.
            var ret = Data("GetGiftVoucherDetail", "cardNo=GV-9999&entryType=GiftVoucher&StoreID=&BrandID=&VoucherID=&VoucherDate=10/05/2026");
            Assert.NotEqual(OK, (int)ret["ReturnCode"]);
        }

        [Fact]
        public void Process_rates_of_an_operation_are_written_anew_and_read_back()
        {
            string operation = Guid.NewGuid().ToString(), party = Guid.NewGuid().ToString();
            // The same query string goes to both saves and to the display, so all three address
            // one operation and one effective date.
            string query = "EffectiveFrom=01/06/2026&OperationID=" + operation;
            Data("SaveUpdate_ProcessRateMaster", query, new[] { new { Party = new { id = Guid.NewGuid().ToString() }, Rate = 9.0, ConsumableInclusive = false } });
            // The second save, for a different party, must replace the first save's row rather
            // than add to it. Assert.Single below proves this: one row, at the second rate of
            // 12.5.
            var save = Data("SaveUpdate_ProcessRateMaster", query, new[] { new { Party = new { id = party }, Rate = 12.5, ConsumableInclusive = true } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var rates = JArray.Parse((string)Data("Display_ProcessRateMaster", query)["JsonDataTable"]);
            Assert.Single(rates);
            Assert.Equal(12.5, (double)rates[0]["Rate"]);
        }

        [Fact]
        public void A_tracked_point_is_stored_with_its_geocoded_address()
        {
            // The company's maps key, then a point with no address: the program asks the geocoding stand-in for it.
            JObject setup = JObject.Parse((string)m_Host.Call("FWConfigurationService", "Display_CompanyDivisionSetup")["JsonDataTable"]);
            // The company setup is read whole, one key is changed and the whole object is saved
            // back, so every other setting keeps its value. The key's value is only what the call
            // below needs in order to make the lookup.
            setup["Integration"]["google_api_key"] = "test-maps-key";
            Assert.Equal(OK, (int)m_Host.Call("FWConfigurationService", "Save_CompanyDivisionSetup", body: setup)["ReturnCode"]);

            // The point is the seeded accountant's (Seed/data.sql), listed under the user's name.
            string emp = "5a7e0000-0000-4000-8000-00000000da72", none = Guid.Empty.ToString();
            // The point carries no TimeStamp field. Its time goes to DeviceID as milliseconds
            // since the Unix epoch, and the read-back below asks for that same day. Location is
            // empty, so the stored location text must be filled in by the program.
            long at = (long)(new DateTime(2026, 5, 15, 10, 30, 0) - new DateTime(1970, 1, 1)).TotalMilliseconds;
            var save = Data("SaveUserTrackingData", body: new { Emp = new { id = emp }, Party = new { id = none }, SubParty = new { id = none }, Project = new { id = none }, Site = new { id = none },
                DeviceID = at.ToString(), Latitude = 28.6139, Longitude = 77.209, Location = "", ImageData = "", Remark = "visit" });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var user = Assert.Single(JArray.Parse((string)Data("GetUserTracking", "user_ids=" + emp + "&from_date=15/05/2026&to_date=15/05/2026")["JsonDataTable"]));
            // The expected location is the point's own coordinates in degrees, minutes and
            // seconds. For the latitude, 0.6139 × 60 = 36.834′ and 0.834 × 60 ≈ 50.0″. For the
            // longitude, 0.209 × 60 = 12.54′ and 0.54 × 60 = 32.4″.
            Assert.Equal("28°36'50.0\"N 77°12'32.4\"E", (string)user["location_detail"][0]["location"]);
            // The user_name is read from the seeded user behind the employee id, not from anything
            // in the request.
            Assert.Equal("accounts", (string)user["user_name"]);
        }

        [Fact]
        public void Terms_and_conditions_are_saved_and_displayed()
        {
            string id = Guid.NewGuid().ToString();
            // The condition's text is the master's Name, and MasterType 1035 is passed through
            // Master. The display returns it under CommonInfo.
            var save = Data("SaveUpdate_TermsAndConditions", body: new { CommonInfo = Master(id, "Payment within 30 days", 1035) });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var shown = Data("Display_TermsAndConditions", "ID=" + id);
            Assert.Equal("Payment within 30 days", (string)JObject.Parse((string)shown["JsonDataTable"])["CommonInfo"]["Name"]);
        }

        [Fact]
        public void An_hsn_tariff_is_saved_and_displayed()
        {
            string id = Guid.NewGuid().ToString();
            // The common part is written out because a tariff carries no MasterType. Its Name
            // holds the tariff code, and the sub-heading and description sit beside CommonInfo.
            var save = Data("SaveUpdate_ItemTariff", body: new { CommonInfo = new { ID = id, NewMode = true, Name = "61091000", Inactive = false, Code = new { Prefix = "", Num = 0, Suffix = "" }, ProcessVariables = new { }, VoucherStatusInfo = new { }, AttachmentDetail = new object[0] }, SubHeading = "T-shirts", Description = "Of cotton" });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var shown = Data("Display_ItemTariff", "ID=" + id);
            Assert.True(OK == (int)shown["ReturnCode"], (string)shown["Message"]);
            Assert.Equal("Of cotton", (string)JObject.Parse((string)shown["JsonDataTable"])["Description"]);
        }

        [Fact]
        public void A_journal_whose_debits_differ_from_its_credits_is_refused()
        {
            // Debits of 50 against credits of 40. The exact message carries both totals, so a
            // change to its wording or to how the totals are summed breaks this test.
            var save = Data("SaveUpdate_JournalVoucher", body: new { CommonInfo = Voucher(Guid.NewGuid().ToString(), 1315, "15/05/2026", "Rent"), Detail = new[] { Line(RentLedger, 50, 0), Line(CashLedger, 0, 40) } });
            Assert.Equal("Debit total 50 does not match credit total 40", (string)save["Message"]);
        }

        [Fact]
        public void Currency_rates_from_a_date_are_read_back()
        {
            // The base currency and the effective date travel in the query, and each body row is a
            // foreign currency with its rate. The display with the same query must give exactly
            // the one saved rate.
            string query = "EffectiveFrom=01/05/2026&CurrencyID=" + Rupee;
            var save = Data("SaveUpdate_CurrencyConversionRate", query, new[] { new { Currency = new { id = Dollar, name = "" }, Rate = 83.25 } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var rates = JArray.Parse((string)Data("Display_CurrencyConversionRate", query)["JsonDataTable"]);
            Assert.Equal(83.25, (double)Assert.Single(rates)["Rate"]);
        }

        [Fact]
        public void A_bank_statement_line_reconciles_a_posting()
        {
            // A seeded cheque payment posted on the bank ledger (Seed/data.sql), cleared by the statement's line.
            string bank = "5a7e0000-0000-4000-8000-00000000da03";
            // The statement line has a value date one day after its transaction date. The
            // reconciliation below must clear on the value date, the 21st, not the transaction
            // date, the 20th.
            var line = new { trans_id = "R1", txn_date = "20/05/2026", value_date = "21/05/2026", amount = 300.0, debit_credit = 1, cheque_no = "000777", remark = "Chq", type = "D" };
            Assert.Equal(OK, (int)Data("SaveBankStatement", "BankGLID=" + bank, new[] { line })["ReturnCode"]);
            // The new statement line's id is read back by bank. This assumes no other statement
            // line on that bank, and so no reconciliation test run before it in the same database.
            string statement = (string)Rows("Select ID From LogBankStatement Where BankID IN ('" + bank + "')")[0]["id"];

            // ClearingDateType=1 with one pair that matches the seeded cheque payment's posting to
            // the statement line. The expected clearing date below is the statement's value_date.
            var reco = Data("SaveBankReconciliation", "ClearingDateType=1", new[] { new { transaction_id = "5a7e0000-0000-4000-8000-00000000da31", statement_id = statement } });
            Assert.True(OK == (int)reco["ReturnCode"], (string)reco["Message"]);
            Assert.Equal(new DateTime(2026, 5, 21), (DateTime)Rows("Select ClearingDate From EtTransactionMaster Where ID IN ('5a7e0000-0000-4000-8000-00000000da31')")[0]["clearingdate"]);
        }

        [Fact]
        public void A_bank_statement_line_without_a_posting_gets_a_bank_payment_cleared_by_it()
        {
            string bank = "5a7e0000-0000-4000-8000-00000000da03", statement = Guid.NewGuid().ToString();
            // Numbering has to be set up first: the voucher generated from the statement line
            // takes its number automatically.
            var numbering = new { DocumentID = 2293, CodeAutoMannual = 3, Startfrom = 1, NoOfDigits = 4, SeriesDocument = 2293 };   // bank payment vouchers, automatic
            Assert.Equal(OK, (int)m_Host.Call("FWConfigurationService", "SaveUpdate_DocumentNumberingSetup", body: numbering)["ReturnCode"]);
            // A statement line with no posting behind it. debit_credit 0 is the side of
            // RentLedger, and the service makes a bank payment that carries the statement's id.
            var save = Data("SaveRecoAdditionalVoucher", body: new { statement_id = statement, vdate = "28/06/2026", bank_gl_id = bank, bank_sl_id = "", party_id = "", sub_party_id = "", ledger_id = RentLedger, debit_credit = 0, cheque_no = "", amount = 118.0 });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
            // Exactly one posting carries the statement id: the bank's side, with DebitCredit 1 at
            // the full 118. RentLedger's side does not carry the id.
            var posting = Assert.Single(Rows("Select Amount, DebitCredit From EtTransactionMaster Where BankStatementID IN ('" + statement + "')"));
            Assert.Equal(118.0, (double)posting["amount"]);
            Assert.Equal(1, (int)posting["debitcredit"]);
        }

        [Fact]
        public void A_sales_enquiry_is_saved_and_displayed()
        {
            // SaveEnquiry has already asserted success. The display goes by VType 1437 and must
            // return the one description line that EnquiryInfo always sends.
            string id = SaveEnquiry("Mehta Traders", "9800000002");
            var shown = Data("Display_Enquiry", "Vtype=1437&ID=" + id + "&CopyDocumentMode=false");
            Assert.True(OK == (int)shown["ReturnCode"], (string)shown["Message"]);
            var info = JObject.Parse((string)shown["JsonDataTable"]);
            Assert.Equal("Steel racks", (string)Assert.Single((JArray)info["DescriptionDetail"])["Description"]);
        }

        [Fact]
        public void An_enquiry_takes_its_number_from_the_automatic_numbering()
        {
            // Enquiries are numbered automatically (Seed/data.sql).
            var saved = Rows("Select VNo, CombinedVNo From EtEnquiry Where ID IN ('" + SaveEnquiry("Sundaram Textiles", "9800000005") + "')")[0];
            // The number is set by the service, since EnquiryInfo sends none. It is checked only
            // as a positive VNo with a non-empty combined number, not as an exact value.
            Assert.True((int)saved["vno"] > 0);
            Assert.NotEmpty((string)saved["combinedvno"]);
        }

        [Fact]
        public void An_enquiry_without_prospect_mobile_or_mail_is_refused()
        {
            // The prospect name and mobile are empty, and EnquiryInfo always sends an empty Email.
            // All three contact fields are therefore missing, and the exact refusal message is
            // checked.
            var save = Data("SaveUpdate_Enquiry", body: EnquiryInfo(Guid.NewGuid().ToString(), "", ""));
            Assert.Equal("Prospect, mobile number or e-mail is required", (string)save["Message"]);
        }

        [Fact]
        public void A_document_is_cancelled_once_restored_then_force_closed()
        {
            string id = SaveEnquiry("Rao Stores", "9800000003");
            // One function sends each status operation for the same enquiry, so the steps below
            // differ only in the operation's name.
            Func<string, JObject> status = op => Data(op, body: new { VID = id, VType = 1437, Remark = "by test", ActionDate = "" });
            Func<int> stored = () => (int)Rows("Select Status From EtEnquiry Where ID IN ('" + id + "')")[0]["status"];

            // Cancel succeeds once. A second cancel, and a force close of the cancelled document,
            // are both refused. A restore then succeeds once, after which force close is allowed.
            // Each step depends on the one before it, so the order of these lines is the rule
            // under test.
            Assert.Equal(OK, (int)status("CancelDocument")["ReturnCode"]);
            Assert.NotEqual(OK, (int)status("CancelDocument")["ReturnCode"]);
            Assert.NotEqual(OK, (int)status("ForceCloseDocument")["ReturnCode"]);
            Assert.Equal(OK, (int)status("RestoreDocument")["ReturnCode"]);
            Assert.NotEqual(OK, (int)status("RestoreDocument")["ReturnCode"]);
            Assert.Equal(OK, (int)status("ForceCloseDocument")["ReturnCode"]);
            Assert.Equal(14, stored());   // LANRERIADocumentStatus.Closed
            // Three log rows, one for each action that succeeded: cancel, restore and force close.
            // The refused actions leave no row.
            Assert.Equal(3, Rows("Select ID From LogCancelRestore Where VID IN ('" + id + "')").Count);
        }

        [Fact]
        public void A_cancelled_enquiry_is_displayed_read_only()
        {
            string id = SaveEnquiry("Iyer Traders", "9800000004");
            // The Remark is empty here, unlike the status test above; the cancel still has to
            // succeed.
            Assert.Equal(OK, (int)Data("CancelDocument", body: new { VID = id, VType = 1437, Remark = "", ActionDate = "" })["ReturnCode"]);
            var shown = Data("Display_Enquiry", "Vtype=1437&ID=" + id + "&CopyDocumentMode=false");
            var status = JObject.Parse((string)shown["JsonDataTable"])["CommonInfo"]["VoucherStatusInfo"];
            // The read-only flag and reason come back inside CommonInfo.VoucherStatusInfo. The
            // display's Message is passed so a failure shows it.
            Assert.True((bool)status["isDocumentReadOnly"], (string)shown["Message"]);
            Assert.Contains("Cancelled", (string)status["ReadOnlyReason"]);
        }

        [Fact]
        public void An_invoice_is_cancelled_and_a_line_of_it_closed()
        {
            // Seeded (Seed/data.sql): invoice IN/1 (792) ...dd01 with its line ...dd02.
            const string invoice = "5a7e0000-0000-4000-8000-00000000dd01";
            // The seeded invoice is cancelled by its VType 792. Other tests that read this invoice
            // see it cancelled afterwards.
            var cancel = Data("CancelDocument", body: new { VID = invoice, VType = 792, Remark = "by test", ActionDate = "" });
            Assert.True(OK == (int)cancel["ReturnCode"], (string)cancel["Message"]);
            // Here the VType is sent as a name and the line is addressed by its own id. The line
            // goes from Normal to Closed.
            var row = Data("UpdateGridRowStatus", "VType=Invoice&currentRowStatus=Normal&NewStatus=Closed&ID=5a7e0000-0000-4000-8000-00000000dd02");
            Assert.True(OK == (int)row["ReturnCode"], (string)row["Message"]);
            var stored = Rows("Select Status, (Select RowStatus From EtBillFileItems Where VID IN ('" + invoice + "')) As RowStatus From EtBillFile Where ID IN ('" + invoice + "')")[0];
            // Both statuses are joined into one string so a failure shows them together. The
            // subquery returns the invoice's single line; a second line on it would break the
            // select.
            Assert.Equal("12|14", (int)stored["status"] + "|" + (int)stored["rowstatus"]);   // Cancelled, Closed
        }

        [Fact]
        public void A_ledger_line_with_both_a_debit_and_a_credit_is_refused()
        {
            var none = new { id = "", name = "" };
            // Each call sends one ledger line with the clicked row number 2. The amounts are the
            // only thing that changes between the two calls.
            Func<double, double, JObject> check = (debit, credit) => Data("LedgerDetailInputIsValid", body: new { input = new { ClickedRowSequence = 2 },
                detail = new { Ledger = new { id = RentLedger }, Party = none, SubParty = none, DebitAmount = debit, CreditAmount = credit } });
            Assert.Equal(OK, (int)check(100, 0)["ReturnCode"]);
            // A debit of 100 alone passes. With a credit of 50 beside it, the line is refused, and
            // the message names the row taken from ClickedRowSequence.
            Assert.Equal("Row 2: Amount can be either debit or credit", (string)check(100, 50)["Message"]);
        }

        [Fact]
        public void An_item_line_without_a_quantity_is_refused()
        {
            // Detail is a single line object here, not an array. DocQty 0 must be refused, and the
            // row number 3 in the message comes from ClickedRowSequence.
            var ret = Data("ValidateItemDetailInput", body: new { CommonInfo = Voucher("", 792, "12/05/2026", ""), ClickedRowSequence = 3,
                Detail = new { Item = new { id = "5a7e0000-0000-4000-8000-00000000da52" }, DocQty = 0, Rate = 10 } });
            Assert.Equal("Row 3: Quantity is required", (string)ret["Message"]);
        }

        [Fact]
        public void A_customers_invoice_lines_and_earlier_alterations_but_the_one_being_altered_are_pending()
        {
            // Seeded (Seed/data.sql): invoice IN/1 of customer ...dd05, alterations ALT/1 and ALT/2 (...dd04) of that customer.
            Func<string, JToken> pending = basedOn => Assert.Single(JArray.Parse((string)Data("GetPendingAlterationDetail", "BasedOn=" + basedOn +
                "&PartyID=5a7e0000-0000-4000-8000-00000000dd05&VoucherID=5a7e0000-0000-4000-8000-00000000dd04")["JsonDataTable"]));
            // The same customer and the same voucher being altered are used for both lists. Each
            // must hold a single entry: the invoice, and the alteration other than the one being
            // altered, since that one is left out.
            Assert.Equal("IN/1", (string)pending("Invoice")["voucherno"]);
            Assert.Equal("ALT/1", (string)pending("Alteration")["voucherno"]);
        }

        [Fact]
        public void A_master_merged_into_itself_and_a_row_status_of_a_type_without_lines_are_refused()
        {
            const string ledger = "5a7e0000-0000-4000-8000-00000000da05";
            // Old and new ids are the same ledger, so the merge is refused before anything
            // changes.
            Assert.Equal("Invalid Input: From and To Master cannot be same", (string)Data("MergeMaster", "MasterType=873&OldMasterID=" + ledger + "&OldMasterParentID=&NewMasterID=" + ledger + "&NewMasterParentID=")["Message"]);
            // A VType whose document has no lines table is refused by message. Reusing the ledger
            // id here is harmless because the call stops before the id is used.
            Assert.Equal("Table Name not define for VType", (string)Data("UpdateGridRowStatus", "VType=AlertAddDayConfig&currentRowStatus=Normal&NewStatus=Closed&ID=" + ledger)["Message"]);
        }

        /// <summary>
        /// VType 1437 here matches the Display_Enquiry and status calls in the enquiry tests. Email
        /// is always empty, so prospect and mobile alone decide whether the contact check passes.
        /// The single "Steel racks" line is what the display test reads back.
        /// </summary>
        private object EnquiryInfo(string id, string prospect, string mobile)
        {
            var none = new { id = "", name = "" };
            return new { CommonInfo = Voucher(id, 1437, "17/05/2026", "Lead"), ProspectCustomer = new { id = "", name = prospect }, SourceOfLead = none, TeamOwnership = none, City = none, State = none, Currency = none,
                MobileNo = mobile, Email = "", DescriptionDetail = new[] { new { ID = "", Description = "Steel racks", ExpectedQty = 10.0, ExpectedAmount = 5000.0 } } };
        }

        /// <summary>
        /// The save is asserted here, so a test that needs an enquiry fails at this point with the
        /// service's message. The fresh id is returned for the display, numbering and status calls.
        /// </summary>
        private string SaveEnquiry(string prospect, string mobile)
        {
            string id = Guid.NewGuid().ToString();
            var save = Data("SaveUpdate_Enquiry", body: EnquiryInfo(id, prospect, mobile));
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
            return id;
        }

        [Fact]
        public void A_budget_template_is_saved_and_displayed()
        {
            string id = Guid.NewGuid().ToString();
            // The body is a list of templates with one entry; RowStatus 7 is passed as the other
            // list saves do. The display by id returns a list, which must hold just this template.
            var save = Data("SaveUpdate_BudgetTemplate", body: new[] { new { RowStatus = 7, CommonInfo = Master(id, "Monthly", 0), XAxis = 1, BranchWise = 1 } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var shown = JArray.Parse((string)Data("Display_BudgetTemplate", "ID=" + id)["JsonDataTable"]);
            Assert.Equal("Monthly", (string)Assert.Single(shown)["CommonInfo"]["Name"]);
        }

        [Fact]
        public void A_party_credit_limit_change_is_stored()
        {
            string party = Guid.NewGuid().ToString();
            var limit = new { ID = Guid.NewGuid().ToString(), CreditLimit = 50000.0, MaxLimit = 60000.0, CreditDays = 30, GraceDays = 5, DateFrom = "01/05/2026", DateTo = "31/05/2026", Brand = new { id = "", name = "" }, Remark = "festive" };
            // The party and sub-party go in the query string and the limit rows in the body. The
            // party id is fresh, so the single stored row found below is this save's.
            var save = Data("SaveUpdate_BPCreditLimitAlter", "PartyID=" + party + "&SubPartyID=", new[] { limit });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
            Assert.Equal(50000.0, (double)Rows("Select CreditLimit From MstBPBrandCreditLimit Where PartyID IN ('" + party + "')")[0]["creditlimit"]);
        }

        [Fact]
        public void Cash_discount_slabs_are_saved_and_displayed()
        {
            string id = Guid.NewGuid().ToString();
            var save = Data("SaveUpdate_CashDiscountMaster", body: new { CommonInfo = Master(id, "Prompt payment", 0), Code = "CD1", DiscountOn = 0,
                Detail = new[] { new { UptoDays = 7, DiscountPercentage = 2.0 }, new { UptoDays = 15, DiscountPercentage = 1.0 } } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var info = JObject.Parse((string)Data("Display_CashDiscountMaster", "ID=" + id)["JsonDataTable"]);
            // The slabs come back in the order they were saved, 2 then 1, and the comparison
            // depends on that order.
            Assert.Equal(new[] { 2.0, 1.0 }, ((JArray)info["Detail"]).Select(d => (double)d["DiscountPercentage"]));
        }

        [Fact]
        public void A_function_is_saved_and_listed()
        {
            string id = Guid.NewGuid().ToString();
            string[] departments = { Guid.NewGuid().ToString(), Guid.NewGuid().ToString() };
            // The departments are sent as one comma-joined string of ids.
            var save = Data("SaveUpdate_FunctionMaster", body: new[] { new { RowStatus = 7, CommonInfo = Master(id, "Wedding", 852), UnderDepartmentIDs = string.Join(",", departments) } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var functions = JArray.Parse((string)Data("Display_FinctionMaster")["JsonDataTable"]);
            var function = functions.Single(f => (string)f["CommonInfo"]["ID"] == id);
            // Both lists are sorted before comparing, because only the set of departments is
            // checked, not the order the display returns them in.
            Assert.Equal(departments.OrderBy(d => d), ((string)function["UnderDepartmentIDs"]).Split(',').OrderBy(d => d));
        }

        [Fact]
        public void Tax_code_overrides_of_a_state_are_read_back()
        {
            string query = "StateID=" + Guid.NewGuid() + "&OverrideType=1", item = Guid.NewGuid().ToString();
            var none = new { id = "", name = "" };
            // The state id is fresh on each run and the override type is fixed. The same query is
            // used for the display, so the single row returned is this save's, with its upper slab
            // of 1000.
            var save = Data("SaveUpdate_TaxCodeOverride", query, new[] { new { RowStatus = 7, CommonInfo = Master(Guid.NewGuid().ToString(), "", 0), Item = new { id = item, name = "" }, SlabFrom = 0, SlabTo = 1000,
                CST = none, VAT = none, CSTWithForm = none, VATWithForm = none, IBTLocal = none, IBTCentral = none, ImportExport = none } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var rows = JArray.Parse((string)Data("Display_TaxCodeOverride", query)["JsonDataTable"]);
            Assert.Equal(1000, (int)Assert.Single(rows)["SlabTo"]);
        }

        [Fact]
        public void Export_incentive_licences_are_saved_and_displayed()
        {
            string epcg = Guid.NewGuid().ToString(), ros = Guid.NewGuid().ToString();
            // Both licence kinds use Master with MasterType 0 and fresh ids. Each is displayed by
            // its own id, and one field of each is compared.
            var save = Data("SaveUpdate_EPGCLicenseMaster", body: new { CommonInfo = Master(epcg, "EPCG-0001", 0), LicDate = "01/05/2026", AuthorisationDate = "02/05/2026", ValidUptoDate = "01/05/2032",
                AuthorisationNo = "AUTH-1", DutySaveValueINR = 5000.0, DutySaveValueForeign = 60.0, PortNo = "INNSA1", Remark = "", Status = 0, Type = 0 });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
            save = Data("SaveUpdate_ROSLicenseMaster", body: new { CommonInfo = Master(ros, "ROS-0001", 0), LicDate = "01/05/2026", FileNo = "F-9", PortNo = "INNSA1", Status = 0 });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            Assert.Equal(5000.0, (double)JObject.Parse((string)Data("Display_EPGCLicenseMaster", "ID=" + epcg)["JsonDataTable"])["DutySaveValueINR"]);
            Assert.Equal("F-9", (string)JObject.Parse((string)Data("Display_ROSLicenseMaster", "ID=" + ros)["JsonDataTable"])["FileNo"]);
        }

        [Fact]
        public void Garmero_is_refused_without_an_api_key_the_program_issues_or_for_another_user()
        {
            // A fresh Guid as api_key is refused first. The second call has the key from Headers
            // but a user name the session does not belong to, and is refused by its own message.
            var ret = Data("SaveUpdate_GarmeroToGarmero", "UserName=admin&Password=x&api_key=" + Guid.NewGuid(), new { GarmeroRefNo = "G-1", Invoice = new { } });
            Assert.Equal("Invalid api_key", (string)ret["Message"]);
            ret = Data("SaveUpdate_GarmeroToGarmero", "UserName=someone&Password=x&api_key=" + Headers.ApiKey, new { GarmeroRefNo = "G-1", Invoice = new { } });
            Assert.Equal("User someone does not own this session", (string)ret["Message"]);
        }

        [Fact]
        public void A_printing_press_cartage_rate_is_kept_on_the_press()
        {
            // The press is seeded. The display lists every press's rate, so this press's row is
            // picked out by id rather than by position.
            string press = "5a7e0000-0000-4000-8000-00000000da41";   // seeded (Seed/data.sql)
            var save = Data("SaveUpdate_PrintingPressCartageRate", body: new[] { new { Press = new { id = press, name = "" }, Rate = 12.5 } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var rates = JArray.Parse((string)Data("Display_PrintingPressCartageRate")["JsonDataTable"]);
            Assert.Equal(12.5, (double)rates.Single(r => (string)r["Press"]["id"] == press)["Rate"]);
        }

        [Fact]
        public void A_customers_measurements_of_a_garment_type_come_from_the_alteration_history()
        {
            // Seeded (Seed/data.sql): the shirt's garment type and the customer's chest measurement of 38.
            var ret = Data("GetMeasurementFromHistory", "ItemID=5a7e0000-0000-4000-8000-00000000da52&PartyID=5a7e0000-0000-4000-8000-00000000da55");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            Assert.Equal("38", (string)Assert.Single(JArray.Parse((string)ret["JsonDataTableExtn"]))["measurement"]);
        }

        [Fact]
        public void A_journal_voucher_is_saved_posted_and_displayed()
        {
            string id = Guid.NewGuid().ToString();
            var save = Data("SaveUpdate_JournalVoucher", body: new { CommonInfo = Voucher(id, 1315, "15/05/2026", "May rent"), Detail = new[] { Line(RentLedger, 700, 0), Line(CashLedger, 0, 700) } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
            // Two lines give two posting rows under the voucher's id.
            Assert.Equal(2, Rows("Select GLID From EtTransactionMaster Where VID IN ('" + id + "')").Count);

            var shown = Data("Display_JournalVoucher", "Vtype=1315&ID=" + id + "&CopyDocumentMode=false");
            Assert.True(OK == (int)shown["ReturnCode"], (string)shown["Message"]);
            var info = JObject.Parse((string)shown["JsonDataTable"]);
            // Both lists are compared in line order: debits 700 then 0, and the seeded ledger
            // names.
            Assert.Equal(new[] { 700.0, 0.0 }, ((JArray)info["Detail"]).Select(d => (double)d["DebitAmount"]));
            Assert.Equal(new[] { "Office Rent", "Rent" }, ((JArray)info["Detail"]).Select(d => (string)d["Ledger"]["name"]));
        }

        [Fact]
        public void An_attachment_taken_off_a_voucher_is_deleted_when_it_is_saved_again()
        {
            string id = Guid.NewGuid().ToString();
            // The common part is made a JObject so it can be changed between the two saves below.
            // The attachment is two bytes under a file name.
            JObject common = JObject.FromObject(Voucher(id, 1315, "15/05/2026", "Rent with receipt"));
            common["AttachmentDetail"] = JArray.FromObject(new[] { new { FileName = "receipt.txt", Description = "Receipt", Attachment = new[] { 82, 101 } } });
            var detail = new[] { Line(RentLedger, 70, 0), Line(CashLedger, 0, 70) };
            Assert.True(OK == (int)Data("SaveUpdate_JournalVoucher", body: new { CommonInfo = common, Detail = detail })["ReturnCode"]);
            // After the first save there is one attachment row for the voucher.
            Assert.Single(Rows("Select ID From EtDocumentAttachment Where DocumentID IN ('" + id + "')"));

            // The second save is an edit of the same id, with NewMode false and no attachments.
            // The attachment the voucher no longer lists must be deleted, not kept.
            common["NewMode"] = false;
            common["AttachmentDetail"] = new JArray();
            Assert.True(OK == (int)Data("SaveUpdate_JournalVoucher", body: new { CommonInfo = common, Detail = detail })["ReturnCode"]);
            Assert.Empty(Rows("Select ID From EtDocumentAttachment Where DocumentID IN ('" + id + "')"));
        }

        [Fact]
        public void A_journal_posting_preview_saves_nothing()
        {
            string id = Guid.NewGuid().ToString();
            // Same shape as a journal save, sent to the posting preview. The id is checked in both
            // tables afterwards: no voucher and no posting may exist under it.
            var preview = Data("GetFinancePosting_JournalVoucher", body: new { CommonInfo = Voucher(id, 1315, "15/05/2026", "Preview"), Detail = new[] { Line(RentLedger, 50, 0), Line(CashLedger, 0, 50) } });
            Assert.True(OK == (int)preview["ReturnCode"], (string)preview["Message"]);
            Assert.Empty(Rows("Select ID From EtJournalVoucher Where ID IN ('" + id + "')"));
            Assert.Empty(Rows("Select ID From EtTransactionMaster Where VID IN ('" + id + "')"));
        }

        [Fact]
        public void A_cash_payment_is_saved_and_posted_against_the_cash_ledger()
        {
            string id = Guid.NewGuid().ToString();
            var none = new { id = "", name = "" };
            // A single debit line of 300 on RentLedger. CBLedger names CashLedger, and the service
            // must add the cash side itself.
            var save = Data("SaveUpdate_CashBankVoucher", body: new { CommonInfo = Voucher(id, 1060, "16/05/2026", "Office rent"), CBLedger = new { id = CashLedger, name = "" }, CBSubLedger = none,
                OnBehalfOfBranch = none, OnBehalfOfDivision = none, ChequePrintFormat = none, BankPosting = 1, Detail = new[] { Line(RentLedger, 300, 0) } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var postings = Rows("Select GLID, DebitCredit From EtTransactionMaster Where VID IN ('" + id + "') Order By DebitCredit");
            // Ordered by DebitCredit, the rows are RentLedger (0) then CashLedger (1). That shows
            // the cash ledger credited against the one expense line.
            Assert.Equal(new[] { RentLedger, CashLedger }, postings.Select(p => (string)p["glid"]));
        }

        [Fact]
        public void A_bank_payment_posted_as_one_consolidated_row_credits_the_bank()
        {
            string id = Guid.NewGuid().ToString();
            var none = new { id = "", name = "" };
            // Voucher type 2293 with BankPosting 2: one line of 300.
            var save = Data("SaveUpdate_CashBankVoucher", body: new { CommonInfo = Voucher(id, 2293, "16/05/2026", "Rent by cheque"), CBLedger = new { id = CashLedger, name = "" }, CBSubLedger = none,
                OnBehalfOfBranch = none, OnBehalfOfDivision = none, ChequePrintFormat = none, BankPosting = 2, Detail = new[] { Line(RentLedger, 300, 0) } });   // Bank_Payment_Voucher, Consolidated
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var postings = Rows("Select GLID, DebitCredit From EtTransactionMaster Where VID IN ('" + id + "')");
            // The rows are sorted so that the ":1" entry comes last. false sorts before true,
            // which makes the comparison independent of the order the query returns them in.
            Assert.Equal(new[] { RentLedger + ":0", CashLedger + ":1" }, postings.Select(p => (string)p["glid"] + ":" + (int)p["debitcredit"]).OrderBy(p => p.EndsWith(":1")));
        }

        [Fact]
        public void A_cash_payment_dated_outside_the_year_is_refused()
        {
            var none = new { id = "", name = "" };
            // A copy of the seeded headers with a different financial year. The voucher's date
            // falls before that year's start, so the save is refused with "Outside Financial
            // Period".
            var year = Headers.Seeded().With("fin_start_date", "01/04/2026").With("fin_end_date", "31/03/2027");
            var save = m_Host.Call("FWDataService", "SaveUpdate_CashBankVoucher", body: new { CommonInfo = Voucher(Guid.NewGuid().ToString(), 1060, "20/03/2026", "Last year's rent"), CBLedger = new { id = CashLedger, name = "" },
                CBSubLedger = none, OnBehalfOfBranch = none, OnBehalfOfDivision = none, ChequePrintFormat = none, BankPosting = 1, Detail = new[] { Line(RentLedger, 300, 0) } }, headers: year);
            Assert.Contains("Outside Financial Period", (string)save["Message"]);
        }

        [Fact]
        public void Recurring_journals_are_not_listed_for_a_user_without_the_recurring_posting_right()
        {
            // The seeded user's authority setup grants no recurring postings.
            var ret = Data("GetRecurringJournalOccurs", "Date=15/05/2026");
            // With the default headers the user has no recurring right, so the list comes back
            // with the no-data code rather than OK.
            Assert.Equal(8093, (int)ret["ReturnCode"]);   // NoDBData
        }

        [Fact]
        public void Recurring_journals_due_on_a_day_are_listed_for_a_user_with_the_recurring_posting_right()
        {
            // Seeded (Seed/data.sql): the accountant ...da72 and the recurring journal due on 21/08/2026.
            var ret = m_Host.Call("FWDataService", "GetRecurringJournalOccurs", "Date=21/08/2026", headers: Headers.Seeded().With("user_id", "5a7e0000-0000-4000-8000-00000000da72"));
            // Only the user_id header changes to the seeded accountant; the date is the one the
            // seeded recurring journal falls due on.
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            Assert.Equal("Monthly rent", (string)Assert.Single(JArray.Parse((string)ret["JsonDataTable"]))["name"]);
        }

        [Fact]
        public void The_kinds_of_right_are_listed()
        {
            var kinds = JArray.Parse((string)Data("GetPermissionType")["JsonDataTable"]);
            // Exactly these two kinds, in this order; any added kind breaks this test.
            Assert.Equal(new[] { "Master View", "Master New" }, kinds.Select(k => (string)k["name"]));
        }

        [Fact]
        public void The_reversal_journal_offers_the_document_types_that_have_journals()
        {
            // A journal is saved first, so journal vouchers have at least one document in the
            // database when the types are listed.
            var save = Data("SaveUpdate_JournalVoucher", body: new { CommonInfo = Voucher(Guid.NewGuid().ToString(), 1315, "12/06/2026", "Freight"), Detail = new[] { Line(RentLedger, 250, 0), Line(CashLedger, 0, 250) } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var types = JArray.Parse((string)Data("GetDocumentTypeInReversalJournal")["JsonDataTable"]);
            // The list's entries are matched on both their numeric id and their name.
            Assert.Contains(types, t => (int)t["id"] == 1315 && (string)t["name"] == "Journal Voucher");
        }

        [Fact]
        public void A_marketplace_settlement_is_saved_posted_and_displayed()
        {
            // Seeded (Seed/data.sql): the marketplace ...da61 and the bank ledger ...da03.
            string id = Guid.NewGuid().ToString(), bank = "5a7e0000-0000-4000-8000-00000000da03";
            // Bank on the GL side, no sub-ledger. A line of 1000 billed, settled at 900 with 100
            // of charges: 1000 − 100 = 900.
            var none = new { id = "", name = "" };
            var save = Data("SaveUpdate_MarketPlacePayment", body: new { CommonInfo = Voucher(id, 408, "18/05/2026", "Settlement"), BankGL = new { id = bank, name = "" }, BankSL = none,
                Party = new { id = "5a7e0000-0000-4000-8000-00000000da61", name = "" }, SubParty = none, TotalBillAmount = 1000.0,
                Detail = new[] { new { ID = Guid.NewGuid(), OrderID = "OD-1", InvoiceNo = "INV-1", DetailDate = "15/05/2026", SettlementAmount = 900.0, BillAmount = 1000.0, TotalCharges = 100.0 } } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
            // The posting row with DebitCredit 0 for the voucher is on the bank ledger, so the
            // bank is debited with the settlement.
            Assert.Equal(bank, (string)Rows("Select GLID From EtTransactionMaster Where VID IN ('" + id + "') And DebitCredit IN (0)")[0]["glid"]);

            var shown = JObject.Parse((string)Data("Display_MarketPlacePayment", "ID=" + id + "&CopyDocumentMode=false")["JsonDataTable"]);
            var line = Assert.Single((JArray)shown["Detail"]);
            Assert.Equal("INV-1", (string)line["InvoiceNo"]);
            Assert.Equal(100.0, (double)line["TotalCharges"]);
        }

        [Fact]
        public void A_ledger_is_saved()
        {
            // Ledger codes are typed in (manual numbering of the ledger master, Seed/data.sql).
            string id = Guid.NewGuid().ToString();
            // Code carries DirectAlphaNumericNumber "TEL" because the ledger's numbering is manual
            // and needs the code typed in.
            var none = new { id = "", name = "" };
            var common = new { ID = id, NewMode = true, Name = "Telephone", MasterType = 2039, Code = new { Prefix = "", Num = 0, Suffix = "", DirectAlphaNumericNumber = "TEL" }, ProcessVariables = new { }, VoucherStatusInfo = new { }, AttachmentDetail = new object[0] };
            // The ten and five attribute flags are all false (default bool arrays), and every
            // optional lookup is empty.
            var save = Data("SaveUpdate_Ledger", body: new { CommonInfo = common, AttributeApplicable = new bool[10], MDAttributeApplicable = new bool[5], UnderGroup = none,
                BudgetTemplate = none, DepreciationGL = none, DepreciationSL = none, AccumulatedDepreciationGL = none, AccumulatedDepreciationSL = none, Bank = new { ChequeFormat = none } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
            Assert.Equal("Telephone", (string)Assert.Single(Rows("Select Name From MstLedger Where ID IN ('" + id + "')"))["name"]);
        }

        [Fact]
        public void Merging_a_ledger_moves_its_postings_to_the_other_and_drops_it()
        {
            // Seeded (Seed/data.sql): ledger ...da04 with a posting, merged into ...da05 (873: general ledger).
            string oldLedger = "5a7e0000-0000-4000-8000-00000000da04", newLedger = "5a7e0000-0000-4000-8000-00000000da05";
            // Old and new are both ledgers under MasterType 873, with empty parent ids.
            var ret = Data("MergeMaster", "MasterType=873&OldMasterID=" + oldLedger + "&OldMasterParentID=&NewMasterID=" + newLedger + "&NewMasterParentID=");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            // The seeded posting now points at the kept ledger, and the old ledger row no longer
            // exists.
            Assert.Equal(newLedger, (string)Rows("Select GLID From EtTransactionMaster Where ID IN ('5a7e0000-0000-4000-8000-00000000da33')")[0]["glid"]);
            Assert.Empty(Rows("Select ID From MstLedger Where ID IN ('" + oldLedger + "')"));
        }

        [Fact]
        public void Merging_a_duplicate_customer_moves_its_documents_to_the_other_and_drops_it()
        {
            // Two partners made through the import, a journal line of the duplicate, merged as customers (1405).
            string kept = "Kept " + Guid.NewGuid().ToString("N").Substring(0, 6), duplicate = "Duplicate " + Guid.NewGuid().ToString("N").Substring(0, 6), jv = Guid.NewGuid().ToString();
            // Both partners are created by the import. The data is a compact JSON array escaped
            // into the query string, and its return is not checked.
            m_Host.Call("FWImportService", "Import_Master", "master_type=Party&format_name=&json_data=" + Uri.EscapeDataString(JArray.FromObject(new[] { new { Name = kept }, new { Name = duplicate } }).ToString(Newtonsoft.Json.Formatting.None)));
            // The two new partners' ids are looked up by their unique names.
            var ids = Rows("Select ID, Name From MstBusinessPartner Where Name IN ('" + kept + "', '" + duplicate + "')").ToDictionary(r => (string)r["name"], r => (string)r["id"]);
            // The journal's debit line is the only line tied to the duplicate partner. The merge
            // below must move it to the kept one.
            var line = new { Ledger = new { id = RentLedger }, Party = new { id = ids[duplicate] }, DebitCredit = 0, DebitAmount = 10.0, CreditAmount = 0.0, ConversionRate = 1.0 };
            var save = Data("SaveUpdate_JournalVoucher", body: new { CommonInfo = Voucher(jv, 1315, "15/05/2026", "Merge"), Detail = new object[] { line, Line(CashLedger, 0, 10) } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var ret = Data("MergeMaster", "MasterType=1405&OldMasterID=" + ids[duplicate] + "&OldMasterParentID=&NewMasterID=" + ids[kept] + "&NewMasterParentID=");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            // The line is found by the voucher and DebitCredit 0, which is the party's line.
            Assert.Equal(ids[kept], (string)Rows("Select PartyID From EtJournalVoucherDetail Where VID IN ('" + jv + "') And DebitCredit IN (0)")[0]["partyid"]);
            Assert.Empty(Rows("Select ID From MstBusinessPartner Where ID IN ('" + ids[duplicate] + "')"));
        }

        [Fact]
        public void A_users_dashboard_widgets_are_saved_and_displayed()
        {
            string user = Guid.NewGuid().ToString();
            // The user id is fresh, so the mapping starts empty. One widget is sent with sequence
            // 4, and no key figures.
            var save = Data("SaveUpdate_UserDashboardMapping", "UserID=" + user, new { KeyFigureList = new object[0], WidgetList = new[] { new { WidgetType = 53, DataType = 2, Sequence = 4 } } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var widgets = (JArray)JObject.Parse((string)Data("Display_UserDashboardMapping", "UserID=" + user + "&UserType=0")["JsonDataTable"])["WidgetList"];
            // The widget is picked out by its type, since the mapping may return other widgets
            // beside it.
            Assert.Equal(4, (int)widgets.Single(w => (int)w["WidgetType"] == 53)["Sequence"]);
        }

        [Fact]
        public void The_party_selection_filter_lists_the_parties_with_their_properties()
        {
            // Every party in the list is searched, not a fixed position, for the seeded partner's
            // name.
            var parties = JArray.Parse((string)Data("PartyPropertyToFilterParty")["JsonDataTable"]);
            Assert.Contains(parties, p => (string)p["name"] == "ShopKart Marketplace");
        }

        [Fact]
        public void A_work_orders_items_of_a_site_are_listed()
        {
            // Seeded (Seed/data.sql): work order WO/7 with 12 shirts for site ...da84 and 5 for another site.
            var ret = Data("GetWorkOrderItemsForWorkorderAndSite", "WorkOrderIDs=5a7e0000-0000-4000-8000-00000000da81&siteIDs=5a7e0000-0000-4000-8000-00000000da84");
            // The work order has lines for two sites, and only the asked site's 12 must come back.
            // The columns are lower case ("docqty", "itemname").
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            var line = Assert.Single(JArray.Parse((string)ret["JsonDataTable"]));
            Assert.Equal(12.0, (double)line["docqty"]);
            Assert.Equal("Formal Shirt", (string)line["itemname"]);
        }

        [Fact]
        public void An_approved_service_requisition_line_keeps_its_quantity_and_a_rejected_one_none()
        {
            // Seeded (Seed/data.sql): requisition lines ...da91 (10) and ...da92 (4); 2 approved, 10 rejected.
            var save = Data("Save_AdminPurchase_ServiceRequisitionProcess", body: new[] { new { ID = "5a7e0000-0000-4000-8000-00000000da91", ApprovedStatus = 2, ApprovedQty = 8.0, ApprovedRemark = "ok" },
                new { ID = "5a7e0000-0000-4000-8000-00000000da92", ApprovedStatus = 10, ApprovedQty = 4.0, ApprovedRemark = "no budget" } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
            var lines = Rows("Select ProcessQty, ProcessStatus From EtRequisitionDetail Where VID IN ('5a7e0000-0000-4000-8000-00000000da90') Order By SNo");
            // The stored quantities are read in SNo order. The approved line keeps 8, and the
            // rejected line is stored as 0 whatever quantity was sent.
            Assert.Equal(new[] { 8.0, 0.0 }, lines.Select(l => (double)l["processqty"]));
            Assert.Equal(new[] { 2, 10 }, lines.Select(l => (int)l["processstatus"]));
        }

        [Fact]
        public void A_new_service_requisition_is_offered_for_approval_with_its_quantity()
        {
            var numbering = new { DocumentID = 825, CodeAutoMannual = 3, Startfrom = 1, NoOfDigits = 4, SeriesDocument = 825 };   // requisitions, automatic
            // Numbering for 825 has to be set up first; the requisition save below relies on it.
            Assert.Equal(OK, (int)m_Host.Call("FWConfigurationService", "SaveUpdate_DocumentNumberingSetup", body: numbering)["ReturnCode"]);
            var save = Data("SaveUpdate_MaterialRequisition", body: new { CommonInfo = new { ID = Guid.NewGuid().ToString(), VType = 825, VDate = "17/07/2026", NewMode = true, Division = new { id = Headers.DivisionID }, Narration = "Packing" }, ConvRate = 1,
                Detail = new[] { new { Item = new { id = "5a7e0000-0000-4000-8000-00000000da52" }, DocQty = "12", StkQty = 12, Rate = 0, Amount = 0 } } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            // The filter is by that day with no branch or region, so the new requisition's line is
            // the only one listed.
            var ret = Data("Display_AdminPurchase_ServiceRequisitionProcess", body: new { BranchIDs = "", RegionIDs = "", FromDate = "17/07/2026", ToDate = "17/07/2026", Status = 3 });   // New
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            // Before anyone approves it, the line is offered with ApprovedQty equal to the 12
            // requested.
            Assert.Equal(12.0, (double)Assert.Single(JArray.Parse((string)ret["JsonDataTable"]))["ApprovedQty"]);
        }

        [Fact]
        public void A_pos_promotion_is_saved_and_displayed()
        {
            string id = Guid.NewGuid().ToString();
            // A slab-free promotion of 10 on a value of 1000, valid 30 days. The display checks
            // the Offer that comes back.
            var save = Data("SaveUpdate_PromotionMaster", body: new { CommonInfo = Master(id, "Festival 10%", 2056), Value = 1000.0, Offer = 10.0, FreeItem = new { id = "", name = "" },
                ValidFromDays = 0, ValidUptoDays = 30, GapDays = 0, Nos = 1, CampaignMasterID = "", OfferType = 0, CriterionType = 0, SlabDetail = new object[0] });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var shown = JObject.Parse((string)Data("Display_PromotionMaster", "ID=" + id)["JsonDataTable"]);
            Assert.Equal(10.0, (double)shown["Offer"]);
        }

        [Fact]
        public void A_fixed_asset_revaluation_spreads_the_change_over_the_pending_months_and_posts_a_journal()
        {
            // Seeded (Seed/data.sql): asset FA-1 (...db01); 1000 left over 2 months, revalued to 1200.
            var save = Data("Save_AssetRevaluation", body: new { filter = new { EffectiveFrom = "01/04/2026", PostingBranchID = "", RevaluationGLID = RentLedger, RevaluationSLID = "" },
                info_list = new[] { new { AssetNo = new { id = "5a7e0000-0000-4000-8000-00000000db01", name = "FA-1" }, NetValue = 1000.0, PendingMonth = 2.0, NewValue = 1200.0, NewPendingMonth = 2.0, InventoryGLID = CashLedger, InventorySLID = "" } } });
            // The value goes from 1000 to 1200 over 2 pending months. The difference of 200
            // becomes 100 a month, and 200 is stored as the asset's appreciation.
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
            Assert.Equal(new[] { 100.0, 100.0 }, Rows("Select DepAmount From EtAssetDepreciation Where AssetID IN ('5a7e0000-0000-4000-8000-00000000db01')").Select(r => (double)r["depamount"]));
            Assert.Equal(200.0, (double)Rows("Select AppericiationValue From EtAsset Where ID IN ('5a7e0000-0000-4000-8000-00000000db01')")[0]["appericiationvalue"]);
        }

        [Fact]
        public void The_print_formats_of_a_document_type_are_listed()
        {
            // Seeded (Seed/data.sql): print format "Journal A4" of journal vouchers (1315), and one of another company.
            var ret = Data("GetPrintFormatListForVtype", "VType=1315");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            // The list is read twice: it must hold this company's format for 1315, and must not
            // hold the other company's format of the same type.
            Assert.Contains(JArray.Parse((string)ret["JsonDataTable"]), f => (string)f["name"] == "Journal A4");
            Assert.DoesNotContain(JArray.Parse((string)ret["JsonDataTable"]), f => (string)f["name"] == "Other company's journal");
        }

        [Fact]
        public void The_ways_documents_were_sent_are_offered_in_the_entry_form_combo()
        {
            // Seeded (Seed/data.sql): a document sent by courier.
            var ret = Data("GetMiscComboOption", "DescriptionType=1");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            // The combo's rows come from descriptions already used in documents, matched here by
            // the seeded "Courier".
            Assert.Contains(JArray.Parse((string)ret["JsonDataTable"]), r => (string)r["description"] == "Courier");
        }

        [Fact]
        public void The_stock_of_an_item_left_in_a_rack_is_pending_for_issue()
        {
            // Seeded (Seed/data.sql): 10 received into rack ...db31 of godown ...db30 on 02/05/2026, 4 issued on 03/05/2026.
            var ret = Data("GetPendingRackBinForIssue", "GodownID=5a7e0000-0000-4000-8000-00000000db30&ItemID=5a7e0000-0000-4000-8000-00000000db35&SubItemID=&VoucherID=&VoucherDate=" + Uri.EscapeDataString("10/05/2026"));
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            // 10 received less 4 issued leaves 6.
            Assert.Equal(6.0, (double)Assert.Single(JArray.Parse((string)ret["JsonDataTable"]))["pendingqty"]);

            // The issue being edited (...db37) does not count against the rack.
            ret = Data("GetPendingRackBinForIssue", "GodownID=5a7e0000-0000-4000-8000-00000000db30&ItemID=5a7e0000-0000-4000-8000-00000000db35&SubItemID=&VoucherID=5a7e0000-0000-4000-8000-00000000db37&VoucherDate=" + Uri.EscapeDataString("10/05/2026"));
            // When the issue of 4 is the voucher being edited, its quantity is not taken off, and
            // the whole 10 is pending.
            Assert.Equal(10.0, (double)Assert.Single(JArray.Parse((string)ret["JsonDataTable"]))["pendingqty"]);
        }

        [Fact]
        public void Sales_targets_of_a_template_are_stored_one_row_a_period()
        {
            // Seeded (Seed/data.sql): template ...db11, items by quarter of the financial year.
            string item = Guid.NewGuid().ToString();
            // Three period targets in one detail row, for one fresh item: 100, 0 and 300.
            var save = Data("SaveTargetData", body: new { filter = new { TemplateID = "5a7e0000-0000-4000-8000-00000000db11", ForYear = 2026, FromDate = "", ToDate = "" },
                lstDetail = new[] { new { Level1 = new { id = item, name = "" }, Level2 = new { id = "", name = "" }, Target1 = 100.0, Target2 = 0.0, Target3 = 300.0 } } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
            // Only 100 and 300 come back, ordered by FromDate, so a zero target stores no row for
            // its period.
            Assert.Equal(new[] { 100.0, 300.0 }, Rows("Select Target From EtTarget Where Level4ID IN ('" + item + "') Order By FromDate").Select(r => (double)r["target"]));
        }

        [Fact]
        public void A_forwarders_cargo_receipt_offers_its_ports_and_places_for_the_next()
        {
            // Seeded (Seed/data.sql): a cargo receipt loaded at Chennai.
            var ret = Data("GetUDFListInForwardCargoReceipt");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            // The seeded loading place comes back as a UDF entry with type 2; other ports may come
            // back beside it.
            Assert.Contains(JArray.Parse((string)ret["JsonDataTable"]), u => (string)u["udf"] == "Chennai" && (int)u["udftype"] == 2);
        }

        [Fact]
        public void A_challan_already_in_an_individual_dispatch_is_not_pending_for_another()
        {
            // Seeded (Seed/data.sql): challans DC/1 and DC/2 of branch ...db63; DC/2 is in a dispatch.
            var ret = Data("GetPendingChallanOnIndividualDispatchDetail", "BranchID=5a7e0000-0000-4000-8000-00000000db63&VoucherID=");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            // Of the branch's two challans, the one already in a dispatch is left out. VoucherID
            // is empty, so no dispatch being edited is excluded.
            Assert.Equal("DC/1", (string)Assert.Single(JArray.Parse((string)ret["JsonDataTable"]))["combinedvno"]);
        }

        [Fact]
        public void Raw_material_planning_shows_a_production_orders_needs_against_stock()
        {
            // Seeded (Seed/data.sql): PO/1 needs 40 yarn, 2 a piece; 25 in stock: 12.5 kits can be made.
            var ret = Data("Display_RMPlanning", body: new { BranchID = "5a7e0000-0000-4000-8000-00000000db56", ProdOrderItem = new { id = "5a7e0000-0000-4000-8000-00000000db52", name = "" },
                StockWH = new { id = "5a7e0000-0000-4000-8000-00000000db57", name = "" }, ReserveWH = new { id = "", name = "" }, OperationType = 0, Status = 1, detail = new object[0] });
            // The plan is asked for one production order item against one stock warehouse, with no
            // reserve warehouse and an empty detail list.
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            var line = (JObject)Assert.Single(JObject.Parse((string)ret["JsonDataTable"])["detail"]);
            Assert.Equal(25.0, (double)line["StockInHand"]);
            // 25 in stock at 2 a piece: 25 ÷ 2 = 12.5 kits.
            Assert.Equal(12.5, (double)line["MaxAvailableKit"]);
        }

        [Fact]
        public void Billing_charge_rates_show_each_partys_charges()
        {
            // Seeded (Seed/data.sql): rates "Freight 2026", party ...db72 at 12.5 freight (Misc1).
            var ret = Data("Display_BPBillingChargesMaster", "ID=5a7e0000-0000-4000-8000-00000000db71");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            var rates = JObject.Parse((string)ret["JsonDataTable"]);
            // The charges sit in RateDetail, one row per party, with the freight in Misc1.
            Assert.Equal(12.5, (double)Assert.Single(rates["RateDetail"])["Misc1"]);
        }

        [Fact]
        public void A_counters_day_end_closes_the_days_opening_plus_sales_less_handovers()
        {
            // Seeded (Seed/data.sql): counter ...db81 opened 10/05/2026 with 1500 cash, sold 400, handed over 300.
            var ret = Data("GetTenderDetailForTheDay", "VType=849&CounterID=5a7e0000-0000-4000-8000-00000000db81&StoreID=5a7e0000-0000-4000-8000-00000000db84&VoucherDate=" + Uri.EscapeDataString("10/05/2026"));
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            var cash = Assert.Single(JArray.Parse((string)ret["JsonDataTable"]));
            Assert.Equal(400.0, (double)cash["Sales"]);
            // 1500 opening + 400 sales − 300 handed over = 1600.
            Assert.Equal(1600.0, (double)cash["Closing"]);
        }

        [Fact]
        public void A_marine_insurance_policy_taken_up_by_an_invoice_is_no_longer_pending()
        {
            // Seeded (Seed/data.sql): MI-1 and MI-2 of branch ...db91; invoice ...db94 took MI-2 up.
            var ret = Data("GetPendingMarineInsuranceNo", "BranchID=5a7e0000-0000-4000-8000-00000000db91&VoucherID=");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            // Of the branch's two policies, the one an invoice took up is left out, and only the
            // other is pending.
            Assert.Equal("MI-1", (string)Assert.Single(JArray.Parse((string)ret["JsonDataTable"]))["policyno"]);
        }

        [Fact]
        public void A_trading_promotion_gives_its_slab_incentive_less_the_bill_discount()
        {
            // Seeded (Seed/data.sql): TP-1 ...dbc1, 5% up to 100000; a June bill of 2000 with discount 30.
            var ret = Data("Display_TradingPromotionEvaluation", "PromotionID=5a7e0000-0000-4000-8000-00000000dbc1&BillWise=false");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            var row = Assert.Single(JArray.Parse((string)ret["JsonDataTable"]));
            // 5% of the 2000 bill is 100. Less the bill discount of 30, 70 is credited now.
            Assert.Equal(100.0, (double)row["IncentiveAmount"]);
            Assert.Equal(70.0, (double)row["CreditNow"]);
        }

        [Fact]
        public void A_trading_promotion_evaluated_bill_by_bill_gives_each_bill_its_incentive_less_its_discount_2()
        {
            // Seeded (Seed/data.sql): TP-2 ...dbca, reduced by bill discount 2; the June bill ...dbc8 with discount 2 of 20.
            var ret = Data("Display_TradingPromotionEvaluation", "PromotionID=5a7e0000-0000-4000-8000-00000000dbca&BillWise=true");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            var row = Assert.Single(JArray.Parse((string)ret["JsonDataTable"]));
            Assert.Equal("5a7e0000-0000-4000-8000-00000000dbc8", (string)row["billid"]);
            // BillWise=true gives one row per bill, keyed by billid; the credit is the bill's
            // incentive less its discount of 20.
            Assert.Equal(80.0, (double)row["CreditNow"]);
        }

        [Fact]
        public void A_customer_whose_sales_and_returns_net_to_nothing_gets_no_incentive_on_either_bill()
        {
            // Seeded (Seed/data.sql): TP-3 ...dbce is TP-1 counting returns; a June POS credit note ...dbd2 of 2000 offsets the bill ...dbc8.
            var ret = Data("Display_TradingPromotionEvaluation", "PromotionID=5a7e0000-0000-4000-8000-00000000dbce&BillWise=true");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            var rows = JArray.Parse((string)ret["JsonDataTable"]);
            // Both the bill and the credit note are listed. Netted against each other they leave
            // no sales, so each shows an incentive of 0.
            Assert.Equal(2, rows.Count);
            Assert.All(rows, row => Assert.Equal(0.0, (double)row["IncentiveAmount"]));
        }

        [Fact]
        public void A_trading_promotion_on_margin_pays_its_incentive_on_the_margin_not_on_the_sales()
        {
            // A SKU-wise promotion on margin (amount type 2), 5% up to 100000, for its own division and branch; a June bill
            // of a customer there: 10 pieces sold for 2000 that cost 150 each, a margin of 500.
            string[] id = Enumerable.Range(0, 9).Select(i => Guid.NewGuid().ToString()).ToArray();
            // Raw rows for a promotion of its own. id[0] is the promotion and id[1] its 5% slab.
            // The two map rows tie it to id[3] and id[5], which then serve as the bill's division
            // and branch. id[6] is the customer and id[7] the bill. id[8] is both the bill's item
            // line and its extension row, which carries the cost price of 150.
            HostFixture.Scalar("insert into lanreriadata.msttradingpromotion (id, name, mastertype, promotionfor, periodfrom, periodto, promotiontype, incentiveterms, amounttype, quantitytype, considerreturn, considershortsupply, reducebilldiscount) "
                + "values ('" + id[0] + "', 'TP-M', 0, 0, '2026-06-01', '2026-06-30', 1, 0, 2, 0, 0, 0, 0); "
                + "insert into lanreriadata.msttradingpromotiondetail (id, promotionid, sno, uptoamount, incentive) values ('" + id[1] + "', '" + id[0] + "', 1, 100000, 5); "
                + "insert into lanreriadata.mapcommon (id, type, id1, id2) values ('" + id[2] + "', 28, '" + id[0] + "', '" + id[3] + "'), ('" + id[4] + "', 29, '" + id[0] + "', '" + id[5] + "'); "
                + "insert into lanreriadata.mstbusinesspartner (id, name, type) values ('" + id[6] + "', 'Margin customer', 1); "
                + "insert into lanreriadata.etbillfile (id, branchid, divisionid, vtype, vdate, partyid, billamount) values ('" + id[7] + "', '" + id[5] + "', '" + id[3] + "', 901, '2026-06-10', '" + id[6] + "', 2000); "
                + "insert into lanreriadata.etbillfileitems (id, vid, stockqty, itemvalue) values ('" + id[8] + "', '" + id[7] + "', 10, 2000); "
                + "insert into lanreriadata.etdocumentdetailextin (id, itemcostprice) values ('" + id[8] + "', 150)");

            var ret = Data("Display_TradingPromotionEvaluation", "PromotionID=" + id[0] + "&BillWise=false");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            // A margin of 2000 − 10 × 150 = 500, and 5% of 500 is 25. On the sales of 2000 it
            // would have been 100.
            Assert.Equal(25.0, (double)Assert.Single(JArray.Parse((string)ret["JsonDataTable"]))["IncentiveAmount"]);
        }

        [Fact]
        public void A_unit_whose_testing_is_complete_is_refused_at_testing()
        {
            // Seeded (Seed/data.sql): PT-0001 passed its testing.
            var ret = Data("MobileProductionSerialNoValidationOnTesting", "SerialNo=PT-0001&ProductionLine=&TestingStageID=");
            // No production line or testing stage is given; the unit's completed testing alone
            // makes this refusal.
            Assert.Equal("Process already complete for this PT No", (string)ret["Message"]);
        }

        [Fact]
        public void An_assembled_unit_passes_testing_and_burning_checks_and_a_burned_one_the_packing_check()
        {
            // Seeded (Seed/data.sql): PT-0002 assembled, PT-0003 also tested and burned, on line ...dba1.
            string line = "5a7e0000-0000-4000-8000-00000000dba1";
            // The assembled unit, on the seeded line at a given testing stage. JsonDataTable
            // returns its PCB number as an object field.
            var testing = Data("MobileProductionSerialNoValidationOnTesting", "SerialNo=PT-0002&ProductionLine=" + line + "&TestingStageID=5a7e0000-0000-4000-8000-0000000d2a0a");
            Assert.True(OK == (int)testing["ReturnCode"], (string)testing["Message"]);
            Assert.Equal("PCB-0002", (string)JObject.Parse((string)testing["JsonDataTable"])["PCBNo"]);
            var burning = Data("MobileProductionSerialNoValidationOnSerialBurning", "SerialNo=PT-0002&ProductionLineID=" + line);
            Assert.True(OK == (int)burning["ReturnCode"], (string)burning["Message"]);
            Assert.Equal("PX1", (string)JObject.Parse((string)burning["JsonDataTable"])["ItemCode"]);
            // Packing scans the unit's IMEI.
            var packing = Data("MobileProductionSerialNoValidationOnFinishingAndPack", "SerialNo=356000000000031&ProductionLine=" + line + "&ExeOrderID=&ProdOrdDetail=&ItemID_ExecOrder=");
            // At packing, the unit is looked up by its IMEI, not its serial. The answer gives back
            // the serial and the execution order it belongs to.
            Assert.True(OK == (int)packing["ReturnCode"], (string)packing["Message"]);
            var unit = JObject.Parse((string)packing["JsonDataTable"]);
            Assert.Equal("PT-0003", (string)unit["SerialNo"]);
            Assert.Equal("5a7e0000-0000-4000-8000-0000000d2a04", (string)unit["ExecutionOrderID"]);
        }

        [Fact]
        public void A_purchase_order_taken_from_a_requisition_is_linked_to_it_and_the_requisition_shows_the_quantity_processed()
        {
            // Purchase orders (500) are made against material requisitions (506: the parent document, setup 303).
            var setup = new { ListDocumentSetup = new[] { new { PropertyType = 303, Value = "506" } }, ListUserSetup = new object[0], ListDocumentUDFSetup = new object[0], ListReportLauncherSetup = new object[0] };
            // Save_DocumentSetup for purchase orders sets property 303 to "506", so a purchase
            // order's lines may name a material requisition's line as their parent.
            Assert.Equal(OK, (int)m_Host.Call("FWConfigurationService", "Save_DocumentSetup", "DocumentType=M_PurchaseOrder", setup)["ReturnCode"]);
            string req = Guid.NewGuid().ToString(), reqLine = Guid.NewGuid().ToString(), po = Guid.NewGuid().ToString(), shirt = "5a7e0000-0000-4000-8000-00000000da52";
            var save = Data("SaveUpdate_MaterialRequisition", body: new { CommonInfo = new { ID = req, VType = 506, VDate = "10/05/2026", NewMode = true, Division = new { id = Headers.DivisionID }, Narration = "For PO" }, ConvRate = 1,
                Detail = new[] { new { ID = reqLine, Item = new { id = shirt }, DocQty = "4", StkQty = 4, Rate = 25, Amount = 100 } } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            // Garmero drops the order as a file (AutoImportGarmero); its line names the requisition's line as its parent.
            var order = new { CommonInfo = new { ID = po, VType = 500, NewMode = true, VDate = "12/05/2026", Narration = "Against requisition", Division = new { id = Headers.DivisionID } },
                Party = new { id = "5a7e0000-0000-4000-8000-0000000000c1" }, ConvRate = 1, Detail = new[] { new { ID = Guid.NewGuid().ToString(), Item = new { id = shirt }, DocQty = 3, StkQty = 3, Rate = 25, Amount = 75,
                LinkageInfo = new { DetailID = reqLine, VoucherID = req, VoucherDate = "10/05/2026", VoucherNo = "" } } }, BillingInfo = new { SaleValue = 75, Taxable = 75, BillAmount = 75 } };
            // The file is dropped into a folder under the host's root, created if missing.
            // Directory.CreateDirectory does nothing if the folder already exists. The file name
            // carries the order's id, so runs don't overwrite each other.
            string folder = System.IO.Path.Combine(m_Host.Root, "src/bin/Debug/net48/TempFile/GarmeroImport");
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "PO-" + po + ".json"), Newtonsoft.Json.JsonConvert.SerializeObject(new { Kind = "PurchaseOrder", Info = new { GarmeroRefNo = "G-PO-1", Order = order } }));
            // The import reads the dropped files. Its financial year comes from the query string,
            // and the order date falls inside that year.
            save = Data("AutoImportGarmero", "UserName=admin&Password=x&api_key=" + Headers.ApiKey + "&fin_start_date=01/04/2026&fin_end_date=31/03/2027");
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
            Assert.Equal("G-PO-1", (string)Rows("Select RefDocNo From EtOrderFile Where ID IN ('" + po + "')")[0]["refdocno"]);
            // Exactly one linkage row points from the requisition to the imported order.
            Assert.Equal(po, (string)Assert.Single(Rows("Select VoucherID From EtLinkage Where ParentID IN ('" + req + "')"))["voucherid"]);

            var shown = JObject.Parse((string)Data("Display_MaterialRequisition", "Vtype=M_PurchaseRequisition&ID=" + req + "&CopyDocumentMode=false")["JsonDataTable"]);
            // 3 of the requisition's 4 are processed, so the requisition is partly processed and
            // not closed.
            Assert.Equal(3.0, (double)shown["Detail"][0]["LinkageInfo"]["ProcessedQty"]);
            Assert.Equal(15, (int)shown["CommonInfo"]["VoucherStatusInfo"]["DocumentStatus"]);   // Opened
        }

        [Fact]
        public void A_month_wise_delivery_schedule_runs_from_the_first_to_the_last_day_of_its_month()
        {
            // Purchase orders (8) are scheduled month by month (setup 86: 3).
            var setup = new { ListDocumentSetup = new[] { new { PropertyType = 86, Value = "3" } }, ListUserSetup = new object[0], ListDocumentUDFSetup = new object[0], ListReportLauncherSetup = new object[0] };
            // Save_DocumentSetup for purchase orders sets property 86 to "3", which makes delivery
            // schedules month-wise.
            Assert.Equal(OK, (int)m_Host.Call("FWConfigurationService", "Save_DocumentSetup", "DocumentType=PurchaseOrder", setup)["ReturnCode"]);
            string po = Guid.NewGuid().ToString(), line = Guid.NewGuid().ToString();
            // VNo is given as Num 1 in the common part. The single schedule row names only a month
            // and a year, with no dates.
            var order = new { CommonInfo = new { ID = po, VType = 8, NewMode = true, VDate = "12/05/2026", Narration = "Month-wise", Division = new { id = Headers.DivisionID }, VNo = new { Num = 1 } },
                Party = new { id = "5a7e0000-0000-4000-8000-0000000000c1" }, ConvRate = 1, Detail = new[] { new { ID = line, Item = new { id = "5a7e0000-0000-4000-8000-00000000da52" }, DocQty = 5, StkQty = 5, Rate = 20, Amount = 100,
                SchedulingDetail = new[] { new { Month = 6, Year = 2026, Qty = 5.0 } } } }, BillingInfo = new { SaleValue = 100, Taxable = 100, BillAmount = 100 } };
            string folder = System.IO.Path.Combine(m_Host.Root, "src/bin/Debug/net48/TempFile/GarmeroImport");
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "PO-" + po + ".json"), Newtonsoft.Json.JsonConvert.SerializeObject(new { Kind = "PurchaseOrder", Info = new { GarmeroRefNo = "G-PO-M", Order = order } }));
            var save = Data("AutoImportGarmero", "UserName=admin&Password=x&api_key=" + Headers.ApiKey + "&fin_start_date=01/04/2026&fin_end_date=31/03/2027");
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            // The row's from and to dates come back as one text joined with '|'. The schedule's
            // month becomes its first to its last day.
            Assert.Equal("2026-06-01|2026-06-30", HostFixture.Scalar("select to_char(fromdate, 'YYYY-MM-DD') || '|' || to_char(todate, 'YYYY-MM-DD') from lanreriadata.etorderscheduling where detailid = '" + line + "'"));
        }

        [Fact]
        public void A_unit_serial_number_received_and_not_issued_is_pending_in_its_godown()
        {
            // Seeded (Seed/data.sql): SN-001 and SN-002 received, SN-002 issued by ...d2a37.
            string query = "BranchID=5a7e0000-0000-4000-8000-0000000d2a30&GodownID=5a7e0000-0000-4000-8000-0000000d2a31&ItemID=5a7e0000-0000-4000-8000-0000000d2a32&VoucherDate=" + Uri.EscapeDataString("10/05/2026");
            // An empty VoucherID: of the two received serials, the issued one is left out.
            var ret = Data("GetPendingItemUniqueSerialNo", query + "&VoucherID=");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            Assert.Equal("SN-001", (string)Assert.Single(JArray.Parse((string)ret["JsonDataTable"]))["uniqueserialno"]);

            // The issue being edited does not take its serial out.
            ret = Data("GetPendingItemUniqueSerialNo", query + "&VoucherID=5a7e0000-0000-4000-8000-0000000d2a37");
            // With the issue being edited as VoucherID, its serial counts as pending again, so
            // both come back.
            Assert.Equal(2, JArray.Parse((string)ret["JsonDataTable"]).Count);
        }

        [Fact]
        public void A_pos_kittys_balance_is_its_amount_less_its_postings()
        {
            // Seeded (Seed/data.sql): kitty of 1000 on item ...d2a41 for branch ...d2a44, 150 used.
            var ret = Data("GetPOSKittyBalance", "BranchID=5a7e0000-0000-4000-8000-0000000d2a44&ItemID=5a7e0000-0000-4000-8000-0000000d2a41&VoucherID=&VoucherDate=" + Uri.EscapeDataString("10/05/2026") + "&POSSalesMode=Normal");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            var kitty = Assert.Single(JArray.Parse((string)ret["JsonDataTable"]));
            // 1000 − 150 used = 850.
            Assert.Equal(850.0, (double)kitty["balance"]);
        }

        [Fact]
        public void An_execution_orders_serial_numbers_continue_the_months_series_with_extra_labels()
        {
            // Seeded (Seed/data.sql): serial 41 of May 2026 already given; line code L1.
            var ret = Data("GetBOMSerialDetailOnMobPrdExecutionOrder", body: new { VType = 0, VoucherID = "", VDate = "10/05/2026", BranchID = "", WarehouseID = "", ItemID = "", PODetailID = "",
                LineID = "5a7e0000-0000-4000-8000-00000000dba1", Qty = 2.0, ExtraLabelPer = 50.0, TargetStartDate = "10/05/2026" });
            // A quantity of 2 with 50% extra labels gives 2 × 1.5 = 3 serials.
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            var serials = JObject.Parse((string)ret["JsonDataTable"])["lstSerialDetail"].Select(d => (string)d["CombinedSerialNo"]);
            // Three serials continue the line's series after the seeded 41, as 42, 43 and 44.
            Assert.Equal(new[] { "L1265100000042", "L1265100000043", "L1265100000044" }, serials);
        }

        [Fact]
        public void Splitting_the_financial_year_deletes_the_periods_journals()
        {
            // Seeded (Seed/data.sql): journal ...dbb1 of 15/06/2019 with one line.
            var ret = Data("SplitFinancialYear_DeleteAllTransaction", "FromDate=" + Uri.EscapeDataString("01/01/2019") + "&ToDate=" + Uri.EscapeDataString("31/12/2019"));
            // A failed query would come back with its own SQL text in the message. The assertion
            // rules that out before checking that the journal and its line are gone.
            Assert.DoesNotContain("From EtJournalVoucher", (string)ret["Message"]);
            Assert.Empty(Rows("Select ID From EtJournalVoucherDetail Where VID IN ('5a7e0000-0000-4000-8000-00000000dbb1')"));
            Assert.Empty(Rows("Select ID From EtJournalVoucher Where ID IN ('5a7e0000-0000-4000-8000-00000000dbb1')"));
        }

        [Fact]
        public void Splitting_the_financial_year_keeps_a_prepaid_card_with_a_balance_and_purges_only_the_periods_movements_of_a_settled_one()
        {
            // Card LIVE: 500 loaded in 2018, 200 spent in 2019, so 300 is left on it. Card SETTLED: 100 loaded in 2018,
            // then 300 loaded and 300 spent in 2019 (DebitCredit 1 loads, 0 spends).
            string live = "LIVE-" + Guid.NewGuid().ToString("N"), settled = "SETTLED-" + Guid.NewGuid().ToString("N");
            // Builds one values tuple for the insert: a fresh id, the card, the side, the amount
            // and the date.
            Func<string, int, int, string, string> row = (card, dc, amount, date) => "('" + Guid.NewGuid() + "', '" + card + "', " + dc + ", " + amount + ", '" + date + "')";
            HostFixture.Scalar("insert into lanreriadata.posetprepaidcardtransaction (id, cardno, debitcredit, amount, vdate) values "
                + row(live, 1, 500, "2018-05-01") + ", " + row(live, 0, 200, "2019-05-01") + ", "
                + row(settled, 1, 100, "2018-05-01") + ", " + row(settled, 1, 300, "2019-05-01") + ", " + row(settled, 0, 300, "2019-06-01"));

            Data("SplitFinancialYear_DeleteAllTransaction", "FromDate=" + Uri.EscapeDataString("01/01/2019") + "&ToDate=" + Uri.EscapeDataString("31/12/2019"));
            // LIVE still has 300 on it, so both of its rows are kept, including the 2019 spend.
            Assert.Equal("2", HostFixture.Scalar("select count(*) from lanreriadata.posetprepaidcardtransaction where cardno = '" + live + "'"));
            // SETTLED's 2019 load and spend of 300 net to zero and are purged. Only the 2018 load
            // of 100 is left.
            Assert.Equal("100", HostFixture.Scalar("select string_agg(amount::int::text, ',') from lanreriadata.posetprepaidcardtransaction where cardno = '" + settled + "'"));
        }

        [Fact]
        public void A_revaluation_without_assets_a_target_of_an_unknown_template_and_a_split_from_a_dotted_or_missing_database_are_refused()
        {
            // Each refusal is matched by exact message: no info_list, a template id that exists
            // nowhere, and a database name with a dot.
            Assert.Equal("InvalidInput: info_list", (string)Data("Save_AssetRevaluation", body: new { filter = new { EffectiveFrom = "01/04/2026" } })["Message"]);
            Assert.Equal("Invalid input TemplateID", (string)Data("SaveTargetData", body: new { filter = new { TemplateID = Guid.NewGuid().ToString(), ForYear = 2026 }, lstDetail = new object[0] })["Message"]);
            Assert.Equal("InvalidInput: DbName", (string)Data("SplitFinancialYear_SyncBasicMastersToFetchFinancialsFromOtherDB", "DbName=" + Uri.EscapeDataString("Other.dbo"))["Message"]);
            // The masters can't be copied from a year's database that isn't there.
            Assert.NotEqual(OK, (int)Data("SplitFinancialYear_SyncBasicMastersToFetchFinancialsFromOtherDB", "DbName=LANRERIANoSuchYear")["ReturnCode"]);
        }

        [Fact]
        public void A_counter_without_tenders_and_an_unknown_unit_serial_are_refused()
        {
            // The counter is a fresh id with no tenders, so only a non-OK code is required.
            var tender = Data("GetTenderDetailForTheDay", "VType=847&CounterID=" + Guid.NewGuid() + "&StoreID=&VoucherDate=" + Uri.EscapeDataString("10/05/2026"));
            Assert.NotEqual(OK, (int)tender["ReturnCode"]);
            // "Invalid Seria No." is the message as the service spells it. The three checks use a
            // serial that exists nowhere, a unit already burned, and a unit not yet packed-ready.
            Assert.Equal("Invalid Seria No.", (string)Data("MobileProductionSerialNoValidationOnTesting", "SerialNo=PT-9999&ProductionLine=&TestingStageID=")["Message"]);
            Assert.Equal("Process already complete for this PT No", (string)Data("MobileProductionSerialNoValidationOnSerialBurning", "SerialNo=PT-0003&ProductionLineID=")["Message"]);
            // Trim is applied because the finishing message may come back with spaces around it.
            Assert.Equal("Finish Serial No. Not found", ((string)Data("MobileProductionSerialNoValidationOnFinishingAndPack", "SerialNo=PT-0002&ProductionLine=&ExeOrderID=&ProdOrdDetail=&ItemID_ExecOrder=")["Message"]).Trim());
        }

        [Fact]
        public void The_mobile_short_list_of_ledgers_holds_the_ledgers()
        {
            // The mobile short list for ledger type 258 must hold the seeded RentLedger by id.
            var ret = Data("Mobile_ShortList", "ListType=258&ListSubType=0&VType=0&ID=");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            Assert.Contains(JArray.Parse((string)ret["JsonDataTable"]), l => (string)l["id"] == RentLedger);
        }

        [Fact]
        public void The_mobile_short_lists_of_parties_and_warehouses_hold_them()
        {
            // Seeded (Seed/data.sql): partner ShopKart Marketplace, warehouse Main godown of the test user.
            Func<int, string> list = type => (string)Data("Mobile_ShortList", "ListType=" + type + "&ListSubType=0&VType=0&ID=")["JsonDataTable"];
            // The raw JSON text is searched for the quoted name. Only the name's presence is
            // checked, not its field.
            Assert.Contains("\"ShopKart Marketplace\"", list(259));
            Assert.Contains("\"Main godown\"", list(289));
        }

        [Fact]
        public void Serial_numbers_are_given_for_an_item_under_a_multi_detail_attribute_setup()
        {
            // Seeded (Seed/data.sql): item PS2 (...e264) of sub-group ...e263, whose attributes are set up here.
            var setup = m_Host.Call("FWConfigurationService", "SaveUpdate_ItemMultiDetailAttributeSetup", body: new { Length = 8, Detail = new[] { new { ID = Guid.NewGuid().ToString(), ParentID = "5a7e0000-0000-4000-8000-00000000e263", Sequence = 1, Description = "Colour" } } });
            // The attribute setup has length 8 and one colour attribute on the item's sub-group;
            // the item's serials are given under it.
            Assert.True(OK == (int)setup["ReturnCode"], (string)setup["Message"]);

            var ret = Data("GenerateSerialNo", "ItemID=5a7e0000-0000-4000-8000-00000000e264&Qty=3");
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            // Code length 8: the item's three-character code plus a five-digit counter,
            // zero-padded (PS2 + 00001).
            Assert.Equal(new[] { "PS200001", "PS200002", "PS200003" }, JArray.Parse((string)ret["JsonDataTable"]).Select(n => (string)n));
        }

        // Seeded (Seed/data.sql): capital ledger ...dd03 credit 5000 and sales-return ledger ...dd04 debit 5000, 10/03/2018.
        private JArray SplitRows(int vtype, string ledger)
        {
            // Rows of one type on one ledger, with amount, side and combined number, as the split
            // tests read them.
            return Rows("Select Amount, DebitCredit, CombinedVNo From EtTransactionMaster Where VType IN (" + vtype + ") And GLID IN ('" + ledger + "')");
        }

        [Fact]
        public void Splitting_the_financial_year_opens_the_new_year_with_the_balance_sheet_balances()
        {
            // The balance sheet is carried from this same database up to the year's last day.
            var ret = Data("SplitFinancialYear_UpdateBalanceSheet", "DbName=LANRERIAData&Upto=" + Uri.EscapeDataString("31/03/2018"));
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            var line = Assert.Single(SplitRows(769, "5a7e0000-0000-4000-8000-00000000dd03"));
            Assert.Equal(5000.0, (double)line["amount"]);
            Assert.Equal(1, (int)line["debitcredit"]);
            // The capital ledger's credit of 5000 opens with DebitCredit 1 and 5000. Its combined
            // number is compared as a literal string.
            Assert.Equal("SPL-OP/1/31-3-2018", (string)line["combinedvno"]);

            // A second run replaces the first's entries (its amount counts them too: the year is carried from this database).
            Assert.Equal(OK, (int)Data("SplitFinancialYear_UpdateBalanceSheet", "DbName=LANRERIAData&Upto=" + Uri.EscapeDataString("31/03/2018"))["ReturnCode"]);
            // Running the same split again leaves one row, not two: the second run replaces what
            // the first wrote.
            Assert.Single(SplitRows(769, "5a7e0000-0000-4000-8000-00000000dd03"));
        }

        [Fact]
        public void Splitting_the_financial_year_carries_the_profit_and_loss_balances()
        {
            var ret = Data("SplitFinancialYear_UpdateProfitLoss", "DbName=LANRERIAData&Upto=" + Uri.EscapeDataString("31/03/2018"));
            Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            // The sales-return ledger's debit of 5000 is carried as a DebitCredit 0 row of 5000
            // under type 768.
            var line = Assert.Single(SplitRows(768, "5a7e0000-0000-4000-8000-00000000dd04"));
            Assert.Equal(5000.0, (double)line["amount"]);
            Assert.Equal(0, (int)line["debitcredit"]);
        }

        [Fact]
        public void A_split_without_a_date_or_a_database_name_from_a_dotted_database_or_of_a_year_without_balances_is_refused()
        {
            // The first four refusals are each matched by exact message. The last is a call with
            // no DbName at all.
            Assert.Equal("InvalidInput: ToDate", (string)Data("SplitFinancialYear_DeleteAllTransaction", "FromDate=" + Uri.EscapeDataString("01/01/2019"))["Message"]);
            Assert.Equal("InvalidInput: Upto", (string)Data("SplitFinancialYear_UpdateBalanceSheet", "DbName=LANRERIAData")["Message"]);
            Assert.Equal("InvalidInput: DbName", (string)Data("SplitFinancialYear_UpdateProfitLoss", "DbName=" + Uri.EscapeDataString("Old.dbo") + "&Upto=" + Uri.EscapeDataString("31/03/2018"))["Message"]);
            // Up to a date with no balances, the split answers "No Data To Update".
            Assert.Equal("No Data To Update", (string)Data("SplitFinancialYear_UpdateBalanceSheet", "DbName=LANRERIAData&Upto=" + Uri.EscapeDataString("31/03/2000"))["Message"]);
            Assert.Equal("InvalidInput: DbName", (string)Data("SplitFinancialYear_SyncBasicMastersToFetchFinancialsFromOtherDB")["Message"]);
        }

        [Fact]
        public void Splitting_the_financial_year_copies_the_old_years_masters_once()
        {
            // Seeded (Seed/data.sql): database LANRERIAOldYear with city ...dde1, a partner's details ...dde2 and an item's extra fields ...dde3 this year lacks.
            for (int i = 0; i < 2; i++)
            {
                // The copy runs twice, and each run must succeed.
                var ret = Data("SplitFinancialYear_SyncBasicMastersToFetchFinancialsFromOtherDB", "DbName=LANRERIAOldYear");
                Assert.True(OK == (int)ret["ReturnCode"], (string)ret["Message"]);
            }
            // Each master exists exactly once after the two runs, with the old year's value, so a
            // second run adds nothing.
            Assert.Equal("Old town", (string)Assert.Single(Rows("Select Name From MstCity Where ID IN ('5a7e0000-0000-4000-8000-00000000dde1')"))["name"]);
            Assert.Equal("Old father", (string)Assert.Single(Rows("Select FatherName From MstBusinessPartnerExtin Where ID IN ('5a7e0000-0000-4000-8000-00000000dde2')"))["fathername"]);
            Assert.Equal("Jute", (string)Assert.Single(Rows("Select Extin1 From MstItemExtin Where ItemID IN ('5a7e0000-0000-4000-8000-00000000dde3')"))["extin1"]);
        }

        [Fact]
        public void A_fixed_asset_revaluations_posting_on_the_revaluation_ledger_points_to_its_journal_line()
        {
            // Ledgers of its own, so the journal line and the posting on the revaluation ledger are this revaluation's.
            string revaluation = Guid.NewGuid().ToString();
            // Both the revaluation GL and the inventory GL are fresh ids, so every row on the
            // revaluation GL found below belongs to this save.
            var save = Data("Save_AssetRevaluation", body: new { filter = new { EffectiveFrom = "01/04/2026", PostingBranchID = "", RevaluationGLID = revaluation, RevaluationSLID = "" },
                info_list = new[] { new { AssetNo = new { id = Guid.NewGuid().ToString(), name = "FA-2" }, NetValue = 500.0, PendingMonth = 1.0, NewValue = 600.0, NewPendingMonth = 1.0, InventoryGLID = Guid.NewGuid().ToString(), InventorySLID = "" } } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
            string line = (string)Assert.Single(Rows("Select ID From EtJournalVoucherDetail Where GLID IN ('" + revaluation + "')"))["id"];
            // The single posting on the revaluation GL carries the single journal line's id as its
            // VDetailID.
            Assert.Equal(line, (string)Assert.Single(Rows("Select VDetailID From EtTransactionMaster Where GLID IN ('" + revaluation + "')"))["vdetailid"]);
        }
    }
}
