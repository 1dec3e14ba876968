/*
 * Integration tests that drive the host's services through the shared HostFixture and check that
 * masters and documents are saved, read back or displayed, and refused when their name, code or
 * number is already used. Every request body is an anonymous object that the fixture sends as
 * JSON, and every reply is a JObject whose ReturnCode is compared with NoError. Data sends
 * operations to FWDataService, and Rows runs SQL through GetMiscData so a test can check the
 * stored rows directly. All tests in the "host" collection share one host and database and do not
 * run in parallel. Some tests change shared configuration such as numbering, servers, division
 * setup and templates, and the numbering test restores its change in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SyreZa.Tests
{
    /// <summary>
    /// Masters part: the rules that the common save and validation functions (LANRERIAWebDocumentValidation,
    /// LANRERIAWebSaveDisplayCommonFunction) hold, through the service operations that reach them.
    /// </summary>
    [Collection("host")]
    public class MastersTests
    {
        /// <summary>
        /// The ReturnCode a successful call answers with; the refusal tests expect a different code
        /// or a specific Message.
        /// </summary>
        private const int NoError = 8000;
        private const int ITDeductionSection = 2222;   // LANRERIAMenuMaster.ITDeductionSection, kept in PayMstCommon
        /// <summary>
        /// These values are sent as MasterType, VType or DocumentID, which select the master or
        /// document that the service saves and validates.
        /// </summary>
        private const int Ledger = 2039, POSPromotionMaster = 2056, License = 2044, EmpSeparation = 1977, EmployeeTourRequest = 1971, EPGCLicenseMaster = 3106;   // LedgerConfig, PromotionMasterConfig, LicensesAndCertificateConfig ...
        /// <summary>
        /// An empty id/name reference for lookup fields a test leaves unselected; the object is
        /// never changed, so one instance serves every body.
        /// </summary>
        private static readonly object NoID = new { id = "", name = "" };
        /// <summary>
        /// Injected by xUnit through the "host" collection, so every test class in that collection
        /// gets the same instance.
        /// </summary>
        private readonly HostFixture m_Host;

        public MastersTests(HostFixture host)
        {
            m_Host = host;
        }

        /// <summary>
        /// Each call gets a fresh GUID as ID and NewMode true, so two bodies built with the same
        /// name differ only in ID; a refusal between them must come from the name.
        /// </summary>
        private static object PayMaster(string name)
        {
            return new
            {
                CommonInfo = new { ID = Guid.NewGuid().ToString(), Name = name, MasterType = ITDeductionSection, NewMode = true, FLName = "", Code = new { Prefix = "", Num = 0, Suffix = "" },
                    ProcessVariables = new { }, VoucherStatusInfo = new { }, AttachmentDetail = new object[0] },
                SubType = 0,
                SubTypeName = "",
                Parent = new { id = "", name = "" },
                Misc1 = ""
            };
        }

        /// <summary>
        /// A null id becomes a new GUID. The code is sent as DirectAlphaNumericNumber and stays
        /// null unless a test types in a code, as the manual-numbering test does with
        /// Common(License, name, id, "AL-…").
        /// </summary>
        private static object Common(int type, string name, string id = null, string code = null)
        {
            return new { ID = id ?? Guid.NewGuid().ToString(), Name = name, MasterType = type, NewMode = true, FLName = "", Code = new { Prefix = "", Num = 0, Suffix = "", DirectAlphaNumericNumber = code },
                ProcessVariables = new { }, VoucherStatusInfo = new { }, AttachmentDetail = new object[0] };
        }

        /// <summary>
        /// Appends a space and the first six hex digits of a GUID's "N" form (32 digits, no
        /// hyphens), for example "Petty cash 3f9a1c", so repeated runs against the same database do
        /// not fail their first save on a duplicate name.
        /// </summary>
        private static string Unique(string name)
        {
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
        }

        /// <summary>
        /// The query is passed as a query string and the body as JSON; the reply is returned
        /// unchecked, so refusal tests can read its Message.
        /// </summary>
        private JObject Data(string operation, string query = null, object body = null)
        {
            return m_Host.Call("FWDataService", operation, query, body);
        }

        /// <summary>
        /// The SQL is escaped as a single query-string value. JsonDataTable comes back as a JSON
        /// string, which is parsed into an array with one object per row; a failed query fails the
        /// test with the service's message.
        /// </summary>
        private JArray Rows(string sql)
        {
            JObject ret = Data("GetMiscData", "Query=" + Uri.EscapeDataString(sql) + "&IsCompanyDB=false");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            return JArray.Parse((string)ret["JsonDataTable"]);
        }

        /// <summary>
        /// The whole reply goes into the failure message, so a failed save shows its ReturnCode and
        /// Message together.
        /// </summary>
        private static void Saved(JObject ret)
        {
            Assert.True((int)ret["ReturnCode"] == NoError, ret.ToString());
        }

        [Fact]
        public void A_ledger_is_saved_with_its_group_and_read_back()
        {
            // The group GUID is sent as UnderGroup.id and is expected back in GLGroupID.
            string id = Guid.NewGuid().ToString(), group = Guid.NewGuid().ToString();
            Saved(Data("SaveUpdate_Ledger", body: new
            {
                CommonInfo = Common(Ledger, Unique("Petty cash"), id), AttributeApplicable = new bool[10], MDAttributeApplicable = new bool[5], CurrencyIDs = "", IDName = "",
                UnderGroup = new { id = group, name = "" }, BudgetTemplate = NoID, DepreciationGL = NoID, DepreciationSL = NoID, AccumulatedDepreciationGL = NoID, AccumulatedDepreciationSL = NoID,
                Bank = new { Name = "", AccountNumber = "", IFSCCode = "", Address1 = "", Address2 = "", Address3 = "", ChequeFormat = NoID }
            }));

            // Assert.Single requires exactly one row for the new ID; row.First.First is the value
            // of the row's first (and only) column.
            JToken row = Assert.Single(Rows("Select GLGroupID From MstLedger Where ID In ('" + id + "')"));
            // Guid.ToString gives lowercase, so the stored value is lowercased before comparing,
            // whatever case the database returns it in.
            Assert.Equal(group, ((string)row.First.First).ToLowerInvariant());
        }

        [Fact]
        public void A_slab_promotion_is_saved_and_displayed_with_its_slabs()
        {
            string id = Guid.NewGuid().ToString();
            // Two slabs with distinct offers, so the display check can tell them apart.
            var slabs = new[] { new { ID = Guid.NewGuid().ToString(), FromValue = 1000.0, ToValue = 4999.0, Offer = 5.0, FreeItem = NoID }, new { ID = Guid.NewGuid().ToString(), FromValue = 5000.0, ToValue = 0.0, Offer = 10.0, FreeItem = NoID } };
            Saved(Data("SaveUpdate_PromotionMaster", body: new { CommonInfo = Common(POSPromotionMaster, Unique("Festive slabs"), id), CriterionType = 6, OfferType = 0, CampaignMasterID = "", FreeItem = NoID, SlabDetail = slabs }));

            // Display returns the saved promotion as one JSON object inside the JsonDataTable
            // string.
            JObject shown = JObject.Parse((string)Data("Display_PromotionMaster", "ID=" + id)["JsonDataTable"]);
            // The offers are sorted before comparing, so the order in which the slabs come back
            // does not matter.
            Assert.Equal(new[] { 5.0, 10.0 }, shown["SlabDetail"].Select(s => (double)s["Offer"]).OrderBy(o => o));
        }

        [Fact]
        public void An_export_licence_is_saved_and_displayed()
        {
            string id = Guid.NewGuid().ToString();
            // Num 0 with the prefix "AA/" leaves the number to the automatic series of that
            // prefix.
            Saved(Data("SaveUpdate_ExportLicenseMaster", body: new { CommonInfo = new { ID = id, Name = Unique("Advance licence"), MasterType = License, NewMode = true, FLName = "",
                Code = new { Prefix = "AA/", Num = 0, Suffix = "" }, ProcessVariables = new { }, VoucherStatusInfo = new { }, AttachmentDetail = new object[0] }, LicDate = "15/05/2026", FileNo = "F-77", Amount = 250000.0, PortNo = "INNSA1", SaleStatus = 0 }));

            JObject shown = JObject.Parse((string)Data("Display_ExportLicenseMaster", "ID=" + id)["JsonDataTable"]);
            JToken code = shown["CommonInfo"]["Code"];
            // The three parts are joined so one assertion reports all of them. Prefix "AA/" plus
            // the first number 1 padded to three digits gives "AA/001", the digit count the
            // numbering test restores at its end.
            Assert.Equal("AA/001|AA/|1", (string)code["CombineVoucherNumber"] + "|" + (string)code["Prefix"] + "|" + (int)code["Num"]);
            Assert.Equal("F-77", (string)shown["FileNo"]);
            // StartsWith allows the displayed date to carry more after the date part, such as a
            // time.
            Assert.StartsWith("15/05/2026", (string)shown["LicDate"]);
        }

        [Fact]
        public void A_licence_whose_automatic_code_another_licence_holds_is_refused()
        {
            // The seeded licence holds LX/001; the series of the prefix LX/ hands out 1 first.
            JObject second = Data("SaveUpdate_ExportLicenseMaster", body: new { CommonInfo = new { ID = Guid.NewGuid().ToString(), Name = Unique("Advance licence"), MasterType = License, NewMode = true, FLName = "",
                Code = new { Prefix = "LX/", Num = 0, Suffix = "" }, ProcessVariables = new { }, VoucherStatusInfo = new { }, AttachmentDetail = new object[0] }, LicDate = "15/05/2026", FileNo = "F-78", Amount = 1000.0, PortNo = "INNSA1", SaleStatus = 0 });

            // A new LX/ licence would again be numbered 1 and get LX/001, so the save is refused.
            Assert.Equal("Duplicate Voucher No.", (string)second["Message"]);
            // Exactly one LX/ row remains, which shows the refused save wrote nothing.
            Assert.Single(Rows("Select ID From MstLicense Where CodePrefix In ('LX/')"));
        }

        [Fact]
        public void Licences_keep_the_codes_typed_in_and_a_code_already_used_is_refused()
        {
            // Licence codes typed in (manual numbering, 2); the seeded automatic setup is put back afterwards.
            Saved(m_Host.Call("FWConfigurationService", "SaveUpdate_MasterNumberingSetup", body: new { DocumentID = License, CodeAutoMannual = 2 }));
            // Everything after the switch to manual numbering runs inside try, so the automatic
            // setup is put back even when an assertion fails.
            try
            {
                // The typed-in code takes six characters of the licence's own GUID, so it is new
                // on every run.
                string id = Guid.NewGuid().ToString(), code = "AL-" + id.Substring(0, 6);
                // The lambda captures code, so every licence it saves carries the same typed-in
                // code and differs only by the ID passed in.
                Func<string, JObject> licence = licenceID => Data("SaveUpdate_ExportLicenseMaster", body: new { CommonInfo = Common(License, Unique("Advance licence"), licenceID, code),
                    LicDate = "15/05/2026", FileNo = "F-79", Amount = 1000.0, PortNo = "INNSA1", SaleStatus = 0 });
                Saved(licence(id));

                JObject shown = JObject.Parse((string)Data("Display_ExportLicenseMaster", "ID=" + id)["JsonDataTable"]);
                Assert.Equal(code, (string)shown["CommonInfo"]["Code"]["CombineVoucherNumber"]);
                // A second licence with a new ID but the same typed-in code must be refused.
                Assert.Equal("Duplicate Voucher No.", (string)licence(Guid.NewGuid().ToString())["Message"]);
            }
            finally
            {
                // Restores automatic numbering starting at 1 with three digits, the setup the
                // "AA/001" expectation relies on.
                Saved(m_Host.Call("FWConfigurationService", "SaveUpdate_MasterNumberingSetup", body: new { DocumentID = License, CodeAutoMannual = 3, Startfrom = 1, NoOfDigits = 3 }));
            }
        }

        /// <summary>
        /// The licence number travels as the master's Name, so two calls with the same number and
        /// different IDs collide on it.
        /// </summary>
        private JObject EPGCLicence(string id, string number)
        {
            return Data("SaveUpdate_EPGCLicenseMaster", body: new { CommonInfo = Common(EPGCLicenseMaster, number, id), LicDate = "15/05/2026", AuthorisationDate = "16/05/2026", ValidUptoDate = "15/05/2028",
                AuthorisationNo = "A-1", DutySaveValueINR = 1000.0, DutySaveValueForeign = 12.0, PortNo = "INNSA1", Remark = "", Status = 0, Type = 0 });
        }

        [Fact]
        public void A_second_EPCG_licence_under_a_number_already_used_is_refused()
        {
            string number = Unique("EPCG");
            Saved(EPGCLicence(Guid.NewGuid().ToString(), number));

            // StartsWith because the message may continue after this sentence.
            Assert.StartsWith("Following Lic No '" + number + "' already exist.", (string)EPGCLicence(Guid.NewGuid().ToString(), number)["Message"]);
        }

        [Fact]
        public void A_document_dated_outside_the_financial_year_is_refused()
        {
            // The tour request goes through the payroll service with a random employee; the test
            // expects the date check to refuse it.
            JObject ret = m_Host.Call("FWPayrollService", "SaveUpdate_EmpGatePassTroubleTicket", body: new
            {
                CommonInfo = new { ID = Guid.NewGuid().ToString(), VType = EmployeeTourRequest, VDate = "10/05/2025", NewMode = true, Division = new { id = Headers.DivisionID }, Branch = NoID, Narration = "",
                    VNo = new { Prefix = "", Num = 0, Suffix = "" }, VoucherProcessVariables = new { }, VoucherStatusInfo = new { }, ReferenceNo = "", ReferenceDate = "" },
                Employee = new { id = Guid.NewGuid().ToString(), name = "" }, PeriodFrom = "10/05/2025", PeriodTo = "12/05/2025", Reason = "Site visit", HRUpdate = ""
            });

            // Both the code and the message are checked, so a refusal for another reason does not
            // pass.
            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            Assert.Contains("Outside Financial Period", (string)ret["Message"]);
        }

        [Fact]
        public void A_promotion_under_a_name_already_used_is_refused()
        {
            string name = Unique("Buy more");
            // Criterion 5 uses Value and Offer directly with no slabs.
            Saved(Data("SaveUpdate_PromotionMaster", body: new { CommonInfo = Common(POSPromotionMaster, name), CriterionType = 5, OfferType = 0, CampaignMasterID = "", FreeItem = NoID, Value = 500.0, Offer = 5.0, SlabDetail = new object[0] }));

            // Value and Offer differ from the first promotion, so only the repeated name can cause
            // the refusal.
            JObject second = Data("SaveUpdate_PromotionMaster", body: new { CommonInfo = Common(POSPromotionMaster, name), CriterionType = 5, OfferType = 0, CampaignMasterID = "", FreeItem = NoID, Value = 900.0, Offer = 9.0, SlabDetail = new object[0] });
            Assert.Equal("Duplicate Record Exist", (string)second["Message"]);
        }

        [Fact]
        public void A_second_resignation_of_an_employee_still_applied_for_is_refused()
        {
            // One employee ID is captured by the lambda, so both resignations name the same
            // employee, while each call builds a new document ID.
            string employee = Guid.NewGuid().ToString();
            Func<JObject> resign = () => m_Host.Call("FWPayrollService", "SaveUpdate_Resignation", body: new
            {
                CommonInfo = new { ID = Guid.NewGuid().ToString(), VType = EmpSeparation, VDate = "10/05/2026", NewMode = true, Division = new { id = Headers.DivisionID }, Branch = NoID, Narration = "",
                    VNo = new { Prefix = "", Num = 0, Suffix = "" }, VoucherProcessVariables = new { }, VoucherStatusInfo = new { }, ReferenceNo = "", ReferenceDate = "" },
                Employee = new { id = employee, name = "" }, Reason = "Moving", DesiredDate = "31/05/2026", ReleavingDate = "", ResignTerminateStatus = 2, ResignTerminateType = 0
            });
            resign();   // saved, though it answers "Query List is empty": the save has no login-expiry update to make

            // The second save is refused because the first resignation, saved with status 2, is
            // still applied for.
            Assert.Equal("Employee already apply for Resignation/Termination", (string)resign()["Message"]);
        }

        [Fact]
        public void A_second_master_under_a_name_already_used_is_refused()
        {
            // Built like Unique, but with no space in the suffix step, so uppercasing changes the
            // letters of both the name and the hex digits.
            string name = "Section 80C " + Guid.NewGuid().ToString("N").Substring(0, 6);
            JObject first = m_Host.Call("FWPayrollService", "SaveUpdate_PayCommonMaster", body: PayMaster(name));
            // The first save must succeed, or the second refusal would prove nothing.
            Assert.True((int)first["ReturnCode"] == NoError, (string)first["Message"]);

            // The duplicate check compares names as the database does, so the case of the letters does not matter.
            JObject second = m_Host.Call("FWPayrollService", "SaveUpdate_PayCommonMaster", body: PayMaster(name.ToUpperInvariant()));

            // A duplicate must fail with a code other than NoError as well as with the expected
            // message.
            Assert.NotEqual(NoError, (int)second["ReturnCode"]);
            Assert.Equal("Duplicate Record Exist", (string)second["Message"]);
        }

        /// <summary>
        /// Makes the communication server the one the division's alerts go through (setup member MailServer or SMSServer),
        /// gives IT deduction sections an automatic template of that kind to one contact, saves a section, and
        /// waits for what the server received; the template is deleted again.
        /// </summary>
        private string Alert(object server, string setupMember, string description, int messageType, string email, string mobile, Task<string> received)
        {
            // The server configuration is saved as an array holding the one server.
            Saved(m_Host.Call("FWConfigurationService", "SaveUpdate_CommunicationServerConfiguration", body: new[] { server }));
            // The current division setup is read, changed in two members and saved back whole, so
            // its other settings are sent unchanged.
            JObject setup = JObject.Parse((string)m_Host.Call("FWConfigurationService", "Display_CompanyDivisionSetup")["JsonDataTable"]);
            setup["ServerMail"][setupMember] = description;
            setup["ServerMail"]["SenderID"] = "erp@example.com";
            Saved(m_Host.Call("FWConfigurationService", "Save_CompanyDivisionSetup", body: setup));
            // The new contact's ID comes back as the JsonDataTable string and becomes the
            // template's fixed recipient.
            string contact = (string)Data("SaveUpdate_GenericContact", body: new { ID = "", Name = "Accounts", EmailID = email, MobileNo = mobile })["JsonDataTable"];
            string template = Guid.NewGuid().ToString();
            // AutoFire 1 and the fixed contact make the template fire on its own for each IT
            // deduction section saved.
            Saved(m_Host.Call("FWConfigurationService", "SaveUpdate_MessageTemplate", body: new { ID = template, DocumentID = ITDeductionSection, Name = "New section", Subject = "Section added",
                Message = "A new IT deduction section was saved.", MessageType = messageType, AutoFire = 1, SendTo = new int[0], SendToFix = new[] { contact }, DivisionIDs = "" }));

            // This save is what fires the alert that the server is waiting for.
            Saved(m_Host.Call("FWPayrollService", "SaveUpdate_PayCommonMaster", body: PayMaster(Unique("Section 80D"))));

            // Waits at most 30 seconds. The template is deleted before the assertion, so it is
            // removed even when nothing arrived.
            bool arrived = received.Wait(TimeSpan.FromSeconds(30));
            m_Host.Call("FWConfigurationService", "Delete_MessageTemplate", "ID=" + template);
            Assert.True(arrived, "nothing reached the communication server");
            // The task has finished at this point, so Result returns at once.
            return received.Result;
        }

        [Fact]
        public void A_saved_master_mails_its_automatic_alert_through_the_communication_server()
        {
            // Port 0 lets the system choose a free loopback port; the chosen port is read back
            // from LocalEndpoint.
            var smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            try
            {
                // ServerType 0 is the mail kind; PortNo is sent as a string.
                var server = new { ID = Guid.NewGuid().ToString(), ServerType = 0, ServerDescription = "Local mail", ServerName_URL = "127.0.0.1", PortNo = ((IPEndPoint)smtp.LocalEndpoint).Port.ToString(), SSLRequired = false, TimeOut = 30 };
                // The listener is already started and ReceiveOneMail runs on the thread pool, so
                // the connection made by the alert's save is accepted while Alert waits.
                string mail = Alert(server, "MailServer", "Local mail", 0, "accounts@example.com", "", Task.Run(() => ReceiveOneMail(smtp)));

                // The recipient and the subject must both appear in the recorded conversation.
                Assert.Contains("RCPT TO:<accounts@example.com>", mail);
                Assert.Contains("Subject: Section added", mail);
            }
            finally { smtp.Stop(); }
        }

        [Fact]
        public void A_saved_master_texts_its_automatic_alert_through_the_SMS_server()
        {
            using (var sms = new LocalSmsGateway())
            {
                // ServerType 1 is the SMS kind; the URL is a format with {0} and {1} slots.
                var server = new { ID = Guid.NewGuid().ToString(), ServerType = 1, ServerDescription = "Local SMS", ServerName_URL = sms.Url + "send?to={0}&text={1}", PortNo = "", SSLRequired = false, TimeOut = 30 };

                string text = Alert(server, "SMSServer", "Local SMS", 1, "", "9800000009", sms.Received);

                // The assertion expects {0} to be filled with the contact's mobile number and {1}
                // with the template's message text.
                Assert.Equal("?to=9800000009&text=A new IT deduction section was saved.", text);
            }
        }

        /// <summary>A local mail server for one message: answers SMTP and returns the whole conversation.</summary>
        private static string ReceiveOneMail(TcpListener listener)
        {
            // Accepts only one connection; the streams are ASCII with CRLF line ends, as SMTP
            // uses.
            using (TcpClient client = listener.AcceptTcpClient())
            using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                var log = new StringBuilder();
                // The client waits for the 220 greeting before it sends its first command.
                writer.WriteLine("220 localhost");
                // Every command line is logged until the client closes the connection or sends
                // QUIT.
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    log.AppendLine(line);
                    // After DATA the reply is 354, then the body is logged until the line holding
                    // a single dot, which ends the message in SMTP.
                    if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                    {
                        writer.WriteLine("354 go on");
                        while ((line = reader.ReadLine()) != null && line != ".")
                            log.AppendLine(line);
                    }
                    // After a DATA body, line is the "." terminator, so 250 accepts the message;
                    // QUIT gets 221 and every other command gets 250.
                    writer.WriteLine(line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase) ? "221 bye" : "250 ok");
                    if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase)) break;
                }
                // The log holds the commands and the message body, which is where the RCPT TO and
                // Subject lines are searched.
                return log.ToString();
            }
        }

        // Grid saves delete a row through Delete_Document: RowStatus 3/4 (Delete/Deleted) after a save (1/7: Active/New).
        [Fact]
        public void A_function_saved_again_as_deleted_is_removed()
        {
            // The body is an array of grid rows; this first save creates the function.
            string id = Guid.NewGuid().ToString();
            Saved(Data("SaveUpdate_FunctionMaster", body: new[] { new { RowStatus = 7, CommonInfo = Common(852, Unique("Engagement"), id), UnderDepartmentIDs = "" } }));
            // The same ID is sent again with a deleting status; the name is left empty.
            Saved(Data("SaveUpdate_FunctionMaster", body: new[] { new { RowStatus = 3, CommonInfo = Common(852, "", id), UnderDepartmentIDs = "" } }));
            // No row may remain under the ID after the second save.
            Assert.Empty(Rows("Select ID From MstCommon Where ID IN ('" + id + "')"));
        }

        [Fact]
        public void A_budget_template_saved_again_as_deleted_is_removed()
        {
            string id = Guid.NewGuid().ToString();
            // Created with status 7, then removed with status 4 below.
            Saved(Data("SaveUpdate_BudgetTemplate", body: new[] { new { RowStatus = 7, CommonInfo = Common(3180, Unique("Quarterly"), id), XAxis = 1, BranchWise = 1 } }));
            Saved(Data("SaveUpdate_BudgetTemplate", body: new[] { new { RowStatus = 4, CommonInfo = Common(3180, "", id), XAxis = 1, BranchWise = 1 } }));
            Assert.Empty(Rows("Select ID From MstBudgetTemplate Where ID IN ('" + id + "')"));
        }

        [Fact]
        public void A_tax_code_override_saved_again_as_deleted_is_removed()
        {
            // Both saves send the same random StateID and OverrideType in the query string.
            string id = Guid.NewGuid().ToString(), query = "StateID=" + Guid.NewGuid() + "&OverrideType=1";
            // Only RowStatus changes between calls, so each save concerns the same override ID.
            Func<int, object[]> row = status => new object[] { new { RowStatus = status, CommonInfo = Common(2088, "", id), Item = new { id = Guid.NewGuid().ToString(), name = "" }, SlabFrom = 0, SlabTo = 500,
                CST = NoID, VAT = NoID, CSTWithForm = NoID, VATWithForm = NoID, IBTLocal = NoID, IBTCentral = NoID, ImportExport = NoID } };
            Saved(Data("SaveUpdate_TaxCodeOverride", query, row(7)));
            Saved(Data("SaveUpdate_TaxCodeOverride", query, row(4)));
            Assert.Empty(Rows("Select ID From MstTaxCodeOverride Where ID IN ('" + id + "')"));
        }

        [Fact]
        public void A_shortcut_key_saved_again_as_deleted_is_removed()
        {
            string id = Guid.NewGuid().ToString();
            // The key keeps one ID across calls; status 1 saves it and status 3 removes it.
            Func<int, object[]> key = status => new object[] { new { ID = id, ObjectType = 0, ModifierKey = 131072, ShortKeys = 68, RowStatus = status } };
            // MasterType=ShortCutKeys is sent as a query string with both saves.
            Saved(m_Host.Call("FWConfigurationService", "SaveUpdate_UserShortCutKeys", "MasterType=ShortCutKeys", key(1)));
            Saved(m_Host.Call("FWConfigurationService", "SaveUpdate_UserShortCutKeys", "MasterType=ShortCutKeys", key(3)));
            // The table must hold no row under the ID once the second save has run.
            Assert.Empty(Rows("Select ID From UserShortCutKey Where ID IN ('" + id + "')"));
        }
    }
}
