using System;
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
        private const int OK = 8000;
        private readonly HostFixture m_Host;

        public DataTests(HostFixture host)
        {
            m_Host = host;
        }

        private JObject Data(string operation, string query = null, object body = null)
        {
            return m_Host.Call("FWDataService", operation, query, body);
        }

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
        public void A_lock_period_ending_before_it_starts_is_refused()
        {
            var save = Data("SaveUpdate_LockPeriod", body: new[] { new { PeriodFrom = "30/04/2020", PeriodTo = "01/04/2020" } });
            Assert.NotEqual(OK, (int)save["ReturnCode"]);
        }

        [Fact]
        public void A_generic_contact_is_saved_and_displayed()
        {
            var save = Data("SaveUpdate_GenericContact", body: new { ID = "", Name = "Asha Rao", EmailID = "asha@example.com", MobileNo = "9800000001" });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var contacts = JArray.Parse((string)Data("Display_GenericContacts")["JsonDataTable"]);
            Assert.Contains(contacts, c => (string)c["ID"] == (string)save["JsonDataTable"] && (string)c["EmailID"] == "asha@example.com");
        }

        [Fact]
        public void A_contact_without_mail_or_mobile_is_refused()
        {
            var save = Data("SaveUpdate_GenericContact", body: new { ID = "", Name = "Nobody", EmailID = "", MobileNo = "" });
            Assert.NotEqual(OK, (int)save["ReturnCode"]);
        }

        [Fact]
        public void Bank_statement_lines_are_stored_once_per_date_range()
        {
            string bank = Guid.NewGuid().ToString();
            var line = new { trans_id = "T1", txn_date = "05/05/2026", value_date = "05/05/2026", amount = 1500.0, debit_credit = 1, cheque_no = "000123", remark = "NEFT", type = "C" };
            Assert.Equal(OK, (int)Data("SaveBankStatement", "BankGLID=" + bank, new[] { line })["ReturnCode"]);

            var again = Data("SaveBankStatement", "BankGLID=" + bank, new[] { line });
            Assert.Equal("Noting To Upload", (string)again["Message"]);
        }

        [Fact]
        public void Item_barcodes_replace_the_items_set()
        {
            string item = Guid.NewGuid().ToString();
            var save = Data("SaveItemBarcode", "ItemID=" + item, new[] { new { barcode = "8901234567890", qty = 1.0 }, new { barcode = "8901234567891", qty = 6.0 } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
        }

        [Fact]
        public void Tender_handover_of_a_day_is_saved()
        {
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
            var ret = Data("CancelDocument", body: new { VID = Guid.NewGuid().ToString(), VType = 0, Remark = "test", ActionDate = "" });
            Assert.NotEqual(OK, (int)ret["ReturnCode"]);
        }

        [Fact]
        public void A_field_staff_gps_point_is_saved()
        {
            var point = new { Emp = new { id = Headers.UserID, name = "" }, Party = new { id = "", name = "" }, SubParty = new { id = "", name = "" }, Project = new { id = "", name = "" }, Site = new { id = "", name = "" }, DeviceID = "", ImageData = "", Location = "Main Road", Latitude = 12.97, Longitude = 77.59, TimeStamp = "10/05/2026 10:00:00", Remark = "" };
            Assert.Equal(OK, (int)Data("SaveUserTrackingData", body: point)["ReturnCode"]);
        }

        [Fact]
        public void An_ad_hoc_query_returns_its_rows()
        {
            var ret = Data("GetMiscData", "Query=" + Uri.EscapeDataString("Select 1 As N") + "&IsCompanyDB=false");
            Assert.Equal(OK, (int)ret["ReturnCode"]);
        }
        [Fact]
        public void Attendance_is_punched_once_a_day_and_read_back()
        {
            string emp = Guid.NewGuid().ToString();
            string punch = "EmpID=" + emp + "&OutFlag=false&Longitude=77.59&Latitude=12.97&Location=Gate";
            Assert.Equal(OK, (int)Data("MarkAttendence", punch)["ReturnCode"]);
            Assert.Equal("In Time Already Marked", (string)Data("MarkAttendence", punch)["Message"]);

            var status = JObject.Parse((string)Data("GetAttendenceStatus", "EmpID=" + emp)["JsonDataTable"]);
            Assert.Equal("Gate", (string)status["InLocation"]);
        }
        [Fact]
        public void The_first_unit_serial_number_of_a_prefix_is_one()
        {
            var ret = Data("GetMaxItemUniqueSerialNo", "prefix=ZZ" + DateTime.Now.Ticks);
            Assert.Equal(OK, (int)ret["ReturnCode"]);
            Assert.Equal("1", (string)ret["IDValue"]);
        }
        [Fact]
        public void Depreciation_rates_from_a_date_are_read_back()
        {
            string gl = Guid.NewGuid().ToString();
            var save = Data("SaveUpdate_LedgerBasedDepreciationRate", "EffectiveFrom=01/04/2026", new[] { new { GL = new { id = gl, name = "" }, IT_SLM = 10.0, IT_WDM = 15.0, CA_SLM = 5.0, CA_WDM = 6.33 } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var rates = JArray.Parse((string)Data("Display_LedgerBasedDepreciationRate", "EffectiveFrom=01/04/2026")["JsonDataTable"]);
            Assert.Equal(15.0, (double)rates[0]["IT_WDM"]);
        }

        [Fact]
        public void A_material_requisition_is_saved_and_displayed_with_its_lines()
        {
            string id = Guid.NewGuid().ToString();
            var save = Data("SaveUpdate_MaterialRequisition", body: new
            {
                CommonInfo = new { ID = id, VType = 506, VDate = "10/05/2026", NewMode = true, Division = new { id = Headers.DivisionID }, Narration = "Shop floor" },
                ConvRate = 1,
                Detail = new[] { new { Item = new { id = Guid.NewGuid().ToString() }, DocQty = "4", StkQty = 4, Rate = 25, Amount = 100 } }
            });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var shown = Data("Display_MaterialRequisition", "Vtype=M_PurchaseRequisition&ID=" + id + "&CopyDocumentMode=false");
            Assert.True(OK == (int)shown["ReturnCode"], (string)shown["Message"]);
            var info = JObject.Parse((string)shown["JsonDataTable"]);
            Assert.Single((JArray)info["Detail"]);
            Assert.Equal(4.0, (double)info["Detail"][0]["StkQty"]);
        }

        [Fact]
        public void A_received_post_dated_cheque_is_saved_and_read_back()
        {
            string id = Guid.NewGuid().ToString();
            var save = Data("SaveUpdate_PDCReceived", body: new { CommonInfo = new { ID = id, VType = 456, VDate = "12/05/2026", NewMode = true, Division = new { id = Headers.DivisionID }, Branch = new { id = "" }, Narration = "Cheque 000123", VNo = new { Prefix = "", Num = 0, Suffix = "" }, VoucherProcessVariables = new { }, VoucherStatusInfo = new { }, ReferenceNo = "", ReferenceDate = "" } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var info = JObject.Parse((string)Data("Display_PDCReceived", "ID=" + id + "&CopyDocumentMode=false")["JsonDataTable"]);
            Assert.Equal("Cheque 000123", (string)info["CommonInfo"]["Narration"]);
        }

        [Fact]
        public void A_sold_gift_voucher_shows_its_balance_and_that_it_was_issued()
        {
            var ret = Data("GetGiftVoucherDetail", "cardNo=GV-0001&entryType=GiftVoucher&StoreID=&BrandID=&VoucherID=" + Guid.NewGuid() + "&VoucherDate=10/05/2026");
            Assert.Equal(OK, (int)ret["ReturnCode"]);
            var card = JObject.Parse((string)ret["JsonDataTable"]);
            Assert.Equal(120.0, (double)card["Balance"]);
            Assert.True((bool)card["Issued"]);
        }

        [Fact]
        public void An_unknown_gift_voucher_is_no_data()
        {
            var ret = Data("GetGiftVoucherDetail", "cardNo=GV-9999&entryType=GiftVoucher&StoreID=&BrandID=&VoucherID=&VoucherDate=10/05/2026");
            Assert.NotEqual(OK, (int)ret["ReturnCode"]);
        }

        [Fact]
        public void Process_rates_of_an_operation_are_written_anew_and_read_back()
        {
            string operation = Guid.NewGuid().ToString(), party = Guid.NewGuid().ToString();
            string query = "EffectiveFrom=01/06/2026&OperationID=" + operation;
            Data("SaveUpdate_ProcessRateMaster", query, new[] { new { Party = new { id = Guid.NewGuid().ToString() }, Rate = 9.0, ConsumableInclusive = false } });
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
            setup["Integration"]["google_api_key"] = "test-maps-key";
            Assert.Equal(OK, (int)m_Host.Call("FWConfigurationService", "Save_CompanyDivisionSetup", body: setup)["ReturnCode"]);

            string emp = Guid.NewGuid().ToString(), none = Guid.Empty.ToString();
            long at = (long)(new DateTime(2026, 5, 15, 10, 30, 0) - new DateTime(1970, 1, 1)).TotalMilliseconds;
            var save = Data("SaveUserTrackingData", body: new { Emp = new { id = emp }, Party = new { id = none }, SubParty = new { id = none }, Project = new { id = none }, Site = new { id = none },
                DeviceID = at.ToString(), Latitude = 28.6139, Longitude = 77.209, Location = "", ImageData = "", Remark = "visit" });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var users = JArray.Parse((string)Data("GetUserTracking", "user_ids=" + emp + "&from_date=15/05/2026&to_date=15/05/2026")["JsonDataTable"]);
            Assert.Equal("28°36'50.0\"N 77°12'32.4\"E", (string)Assert.Single(users)["location_detail"][0]["location"]);
        }

        [Fact]
        public void Terms_and_conditions_are_saved()
        {
            string id = Guid.NewGuid().ToString();
            var save = Data("SaveUpdate_TermsAndConditions", body: new { CommonInfo = new { ID = id, NewMode = true, Name = "Payment within 30 days", Inactive = false, Code = new { Prefix = "", Num = 0, Suffix = "" }, ProcessVariables = new { }, VoucherStatusInfo = new { }, AttachmentDetail = new object[0] } });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);
        }

        [Fact]
        public void An_hsn_tariff_is_saved_and_displayed()
        {
            string id = Guid.NewGuid().ToString();
            var save = Data("SaveUpdate_ItemTariff", body: new { CommonInfo = new { ID = id, NewMode = true, Name = "61091000", Inactive = false, Code = new { Prefix = "", Num = 0, Suffix = "" }, ProcessVariables = new { }, VoucherStatusInfo = new { }, AttachmentDetail = new object[0] }, SubHeading = "T-shirts", Description = "Of cotton" });
            Assert.True(OK == (int)save["ReturnCode"], (string)save["Message"]);

            var shown = Data("Display_ItemTariff", "ID=" + id);
            Assert.True(OK == (int)shown["ReturnCode"], (string)shown["Message"]);
            Assert.Equal("Of cotton", (string)JObject.Parse((string)shown["JsonDataTable"])["Description"]);
        }
    }
}
