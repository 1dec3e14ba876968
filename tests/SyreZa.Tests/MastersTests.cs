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
        private const int NoError = 8000;
        private const int ITDeductionSection = 2222;   // LANRERIAMenuMaster.ITDeductionSection, kept in PayMstCommon
        private const int Ledger = 2039, POSPromotionMaster = 2056, License = 2044, CashDiscountMaster = 1662, EmpSeparation = 1977, EmployeeTourRequest = 1971, EPGCLicenseMaster = 3106, ROSCTLLicenseMaster = 3107, BudgetTemplateConfig = 2082, FunctionMaster = 852, New = 7;   // LedgerConfig, PromotionMasterConfig, LicensesAndCertificateConfig ...
        private static readonly object NoID = new { id = "", name = "" };
        private const string Rupee = "5a7e0000-0000-4000-8000-0000000000c1", Dollar = "5a7e0000-0000-4000-8000-0000000000c2", CityPress = "5a7e0000-0000-4000-8000-0000000000d1";   // Seed/masters.sql
        private readonly HostFixture m_Host;

        public MastersTests(HostFixture host)
        {
            m_Host = host;
        }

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

        private static object Common(int type, string name, string id = null)
        {
            return new { ID = id ?? Guid.NewGuid().ToString(), Name = name, MasterType = type, NewMode = true, FLName = "", Code = new { Prefix = "", Num = 0, Suffix = "" },
                ProcessVariables = new { }, VoucherStatusInfo = new { }, AttachmentDetail = new object[0] };
        }

        private static string Unique(string name)
        {
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
        }

        private JObject Data(string operation, string query = null, object body = null)
        {
            return m_Host.Call("FWDataService", operation, query, body);
        }

        private JArray Rows(string sql)
        {
            JObject ret = Data("GetMiscData", "Query=" + Uri.EscapeDataString(sql) + "&IsCompanyDB=false");
            Assert.True((int)ret["ReturnCode"] == NoError, (string)ret["Message"]);
            return JArray.Parse((string)ret["JsonDataTable"]);
        }

        private static void Saved(JObject ret)
        {
            Assert.True((int)ret["ReturnCode"] == NoError, ret.ToString());
        }

        [Fact]
        public void A_ledger_is_saved_with_its_group_and_read_back()
        {
            string id = Guid.NewGuid().ToString(), group = Guid.NewGuid().ToString();
            Saved(Data("SaveUpdate_Ledger", body: new
            {
                CommonInfo = Common(Ledger, Unique("Petty cash"), id), AttributeApplicable = new bool[10], MDAttributeApplicable = new bool[5], CurrencyIDs = "", IDName = "",
                UnderGroup = new { id = group, name = "" }, BudgetTemplate = NoID, DepreciationGL = NoID, DepreciationSL = NoID, AccumulatedDepreciationGL = NoID, AccumulatedDepreciationSL = NoID,
                Bank = new { Name = "", AccountNumber = "", IFSCCode = "", Address1 = "", Address2 = "", Address3 = "", ChequeFormat = NoID }
            }));

            JToken row = Assert.Single(Rows("Select GLGroupID From MstLedger Where ID In ('" + id + "')"));
            Assert.Equal(group, ((string)row.First.First).ToLowerInvariant());
        }

        [Fact]
        public void A_slab_promotion_is_saved_and_displayed_with_its_slabs()
        {
            string id = Guid.NewGuid().ToString();
            var slabs = new[] { new { ID = Guid.NewGuid().ToString(), FromValue = 1000.0, ToValue = 4999.0, Offer = 5.0, FreeItem = NoID }, new { ID = Guid.NewGuid().ToString(), FromValue = 5000.0, ToValue = 0.0, Offer = 10.0, FreeItem = NoID } };
            Saved(Data("SaveUpdate_PromotionMaster", body: new { CommonInfo = Common(POSPromotionMaster, Unique("Festive slabs"), id), CriterionType = 6, OfferType = 0, CampaignMasterID = "", FreeItem = NoID, SlabDetail = slabs }));

            JObject shown = JObject.Parse((string)Data("Display_PromotionMaster", "ID=" + id)["JsonDataTable"]);
            Assert.Equal(new[] { 5.0, 10.0 }, shown["SlabDetail"].Select(s => (double)s["Offer"]).OrderBy(o => o));
        }

        [Fact]
        public void An_export_licence_is_saved_and_displayed()
        {
            string id = Guid.NewGuid().ToString();
            Saved(Data("SaveUpdate_ExportLicenseMaster", body: new { CommonInfo = Common(License, Unique("Advance licence"), id), LicDate = "15/05/2026", FileNo = "F-77", Amount = 250000.0, PortNo = "INNSA1", SaleStatus = 0 }));

            JObject shown = JObject.Parse((string)Data("Display_ExportLicenseMaster", "ID=" + id)["JsonDataTable"]);
            Assert.Equal("F-77", (string)shown["FileNo"]);
            Assert.StartsWith("15/05/2026", (string)shown["LicDate"]);
        }

        private JObject EPGCLicence(string id, string number)
        {
            return Data("SaveUpdate_EPGCLicenseMaster", body: new { CommonInfo = Common(EPGCLicenseMaster, number, id), LicDate = "15/05/2026", AuthorisationDate = "16/05/2026", ValidUptoDate = "15/05/2028",
                AuthorisationNo = "A-1", DutySaveValueINR = 1000.0, DutySaveValueForeign = 12.0, PortNo = "INNSA1", Remark = "", Status = 0, Type = 0 });
        }

        [Fact]
        public void An_EPCG_licence_is_saved_and_displayed()
        {
            string id = Guid.NewGuid().ToString();
            Saved(EPGCLicence(id, Unique("EPCG")));

            JObject shown = JObject.Parse((string)Data("Display_EPGCLicenseMaster", "ID=" + id)["JsonDataTable"]);
            Assert.Equal("A-1", (string)shown["AuthorisationNo"]);
            Assert.StartsWith("15/05/2028", (string)shown["ValidUptoDate"]);
        }

        [Fact]
        public void A_second_EPCG_licence_under_a_number_already_used_is_refused()
        {
            string number = Unique("EPCG");
            Saved(EPGCLicence(Guid.NewGuid().ToString(), number));

            Assert.StartsWith("Following Lic No '" + number + "' already exist.", (string)EPGCLicence(Guid.NewGuid().ToString(), number)["Message"]);
        }

        [Fact]
        public void A_ROSCTL_licence_is_saved_and_displayed()
        {
            string id = Guid.NewGuid().ToString();
            Saved(Data("SaveUpdate_ROSLicenseMaster", body: new { CommonInfo = Common(ROSCTLLicenseMaster, Unique("ROSCTL"), id), LicDate = "15/05/2026", FileNo = "R-9", DutySaveValueINR = 500.0, DutySaveValueForeign = 6.0, PortNo = "INNSA1", Status = 0 }));

            JObject shown = JObject.Parse((string)Data("Display_ROSLicenseMaster", "ID=" + id)["JsonDataTable"]);
            Assert.Equal("R-9", (string)shown["FileNo"]);
        }

        [Fact]
        public void Currency_conversion_rates_from_a_date_are_saved_and_displayed()
        {
            string query = "EffectiveFrom=01/06/2026&CurrencyID=" + Rupee;
            Saved(Data("SaveUpdate_CurrencyConversionRate", query, new[] { new { Currency = new { id = Dollar, name = "" }, Rate = 83.25 } }));

            JArray rates = JArray.Parse((string)Data("Display_CurrencyConversionRate", query)["JsonDataTable"]);
            Assert.Contains(rates, r => (string)r["Currency"]["id"] == Dollar && (double)r["Rate"] == 83.25);
        }

        [Fact]
        public void Budget_templates_are_saved_as_a_list_and_displayed()
        {
            string sales = Guid.NewGuid().ToString(), cost = Guid.NewGuid().ToString();
            Saved(Data("SaveUpdate_BudgetTemplate", body: new[]
            {
                new { CommonInfo = Common(BudgetTemplateConfig, Unique("Sales budget"), sales), RowStatus = New, YAxisLevel1 = 1, YAxisLevel2 = 0, XAxis = 2, BranchWise = 1, DivisionWise = 0, CarryOverBalance = 0 },
                new { CommonInfo = Common(BudgetTemplateConfig, Unique("Cost budget"), cost), RowStatus = New, YAxisLevel1 = 1, YAxisLevel2 = 0, XAxis = 2, BranchWise = 0, DivisionWise = 1, CarryOverBalance = 1 }
            }));

            JToken shown = Assert.Single(JArray.Parse((string)Data("Display_BudgetTemplate", "ID=" + cost)["JsonDataTable"]));
            Assert.Equal(1, (int)shown["CarryOverBalance"]);
        }

        [Fact]
        public void Tax_code_overrides_of_a_state_are_saved_and_displayed()
        {
            string query = "StateID=" + Guid.NewGuid() + "&OverrideType=1", item = Guid.NewGuid().ToString(), vat = Guid.NewGuid().ToString();
            Saved(Data("SaveUpdate_TaxCodeOverride", query, new[] { new { CommonInfo = Common(0, ""), RowStatus = New, Item = new { id = item, name = "" }, SlabFrom = 0, SlabTo = 1000,
                CST = NoID, VAT = new { id = vat, name = "" }, CSTWithForm = NoID, VATWithForm = NoID, IBTLocal = NoID, IBTCentral = NoID, ImportExport = NoID } }));

            JToken shown = Assert.Single(JArray.Parse((string)Data("Display_TaxCodeOverride", query)["JsonDataTable"]));
            Assert.Equal(vat, (string)shown["VAT"]["id"]);
        }

        [Fact]
        public void Functions_are_saved_and_listed()
        {
            string id = Guid.NewGuid().ToString();
            Saved(Data("SaveUpdate_FunctionMaster", body: new[] { new { CommonInfo = Common(FunctionMaster, Unique("Stores"), id), UnderDepartmentIDs = "", RowStatus = New } }));

            Assert.Contains(JArray.Parse((string)Data("Display_FinctionMaster")["JsonDataTable"]), f => (string)f["CommonInfo"]["ID"] == id);
        }

        [Fact]
        public void The_cartage_rate_of_a_printing_press_is_saved_and_displayed()
        {
            Saved(Data("SaveUpdate_PrintingPressCartageRate", body: new[] { new { Press = new { id = CityPress, name = "" }, Rate = 12.0 } }));

            JArray presses = JArray.Parse((string)Data("Display_PrintingPressCartageRate")["JsonDataTable"]);
            Assert.Contains(presses, p => (string)p["Press"]["id"] == CityPress && (double)p["Rate"] == 12.0);
        }

        [Fact]
        public void A_partys_credit_limits_are_replaced_by_an_alteration()
        {
            string party = Guid.NewGuid().ToString();
            Func<double, JObject> alter = limit => Data("SaveUpdate_BPCreditLimitAlter", "PartyID=" + party + "&SubPartyID=", new[] { new { ID = Guid.NewGuid().ToString(), CreditLimit = limit,
                MaxLimit = limit * 1.2, CreditDays = 30, GraceDays = 5, DateFrom = "01/06/2026", DateTo = "30/06/2026", Brand = NoID, Remark = "Season" } });
            Saved(alter(50000));
            Saved(alter(80000));

            JToken row = Assert.Single(Rows("Select CreditLimit From MstBPBrandCreditLimit Where PartyID In ('" + party + "')"));
            Assert.Equal(80000.0, (double)row.First.First);
        }

        [Fact]
        public void Cash_discount_slabs_are_saved_and_displayed()
        {
            string id = Guid.NewGuid().ToString();
            var slabs = new[] { new { UptoDays = 7, DiscountPercentage = 2.0 }, new { UptoDays = 30, DiscountPercentage = 1.0 } };
            Saved(Data("SaveUpdate_CashDiscountMaster", body: new { CommonInfo = Common(CashDiscountMaster, Unique("Prompt payment"), id), Code = "CD7", DiscountOn = 0, Detail = slabs }));

            JObject shown = JObject.Parse((string)Data("Display_CashDiscountMaster", "ID=" + id)["JsonDataTable"]);
            Assert.Equal(new[] { 7, 30 }, shown["Detail"].Select(d => (int)d["UptoDays"]).OrderBy(d => d));
        }

        [Fact]
        public void A_document_dated_outside_the_financial_year_is_refused()
        {
            JObject ret = m_Host.Call("FWPayrollService", "SaveUpdate_EmpGatePassTroubleTicket", body: new
            {
                CommonInfo = new { ID = Guid.NewGuid().ToString(), VType = EmployeeTourRequest, VDate = "10/05/2025", NewMode = true, Division = new { id = Headers.DivisionID }, Branch = NoID, Narration = "",
                    VNo = new { Prefix = "", Num = 0, Suffix = "" }, VoucherProcessVariables = new { }, VoucherStatusInfo = new { }, ReferenceNo = "", ReferenceDate = "" },
                Employee = new { id = Guid.NewGuid().ToString(), name = "" }, PeriodFrom = "10/05/2025", PeriodTo = "12/05/2025", Reason = "Site visit", HRUpdate = ""
            });

            Assert.NotEqual(NoError, (int)ret["ReturnCode"]);
            Assert.Contains("Outside Financial Period", (string)ret["Message"]);
        }

        [Fact]
        public void A_promotion_under_a_name_already_used_is_refused()
        {
            string name = Unique("Buy more");
            Saved(Data("SaveUpdate_PromotionMaster", body: new { CommonInfo = Common(POSPromotionMaster, name), CriterionType = 5, OfferType = 0, CampaignMasterID = "", FreeItem = NoID, Value = 500.0, Offer = 5.0, SlabDetail = new object[0] }));

            JObject second = Data("SaveUpdate_PromotionMaster", body: new { CommonInfo = Common(POSPromotionMaster, name), CriterionType = 5, OfferType = 0, CampaignMasterID = "", FreeItem = NoID, Value = 900.0, Offer = 9.0, SlabDetail = new object[0] });
            Assert.Equal("Duplicate Record Exist", (string)second["Message"]);
        }

        [Fact]
        public void A_second_resignation_of_an_employee_still_applied_for_is_refused()
        {
            string employee = Guid.NewGuid().ToString();
            Func<JObject> resign = () => m_Host.Call("FWPayrollService", "SaveUpdate_Resignation", body: new
            {
                CommonInfo = new { ID = Guid.NewGuid().ToString(), VType = EmpSeparation, VDate = "10/05/2026", NewMode = true, Division = new { id = Headers.DivisionID }, Branch = NoID, Narration = "",
                    VNo = new { Prefix = "", Num = 0, Suffix = "" }, VoucherProcessVariables = new { }, VoucherStatusInfo = new { }, ReferenceNo = "", ReferenceDate = "" },
                Employee = new { id = employee, name = "" }, Reason = "Moving", DesiredDate = "31/05/2026", ReleavingDate = "", ResignTerminateStatus = 2, ResignTerminateType = 0
            });
            resign();   // saved, though it answers "Query List is empty": the save has no login-expiry update to make

            Assert.Equal("Employee already apply for Resignation/Termination", (string)resign()["Message"]);
        }

        [Fact]
        public void A_second_master_under_a_name_already_used_is_refused()
        {
            string name = "Section 80C " + Guid.NewGuid().ToString("N").Substring(0, 6);
            JObject first = m_Host.Call("FWPayrollService", "SaveUpdate_PayCommonMaster", body: PayMaster(name));
            Assert.True((int)first["ReturnCode"] == NoError, (string)first["Message"]);

            // The duplicate check compares names as the database does, so the case of the letters does not matter.
            JObject second = m_Host.Call("FWPayrollService", "SaveUpdate_PayCommonMaster", body: PayMaster(name.ToUpperInvariant()));

            Assert.NotEqual(NoError, (int)second["ReturnCode"]);
            Assert.Equal("Duplicate Record Exist", (string)second["Message"]);
        }

        [Fact]
        public void A_saved_master_mails_its_automatic_alert_through_the_communication_server()
        {
            var smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            Task<string> mail = Task.Run(() => ReceiveOneMail(smtp));
            var server = new { ID = Guid.NewGuid().ToString(), ServerType = 0, ServerDescription = "Local mail", ServerName_URL = "127.0.0.1", PortNo = ((IPEndPoint)smtp.LocalEndpoint).Port.ToString(), SSLRequired = false, TimeOut = 30 };
            Saved(m_Host.Call("FWConfigurationService", "SaveUpdate_CommunicationServerConfiguration", body: new[] { server }));
            JObject setup = JObject.Parse((string)m_Host.Call("FWConfigurationService", "Display_CompanyDivisionSetup")["JsonDataTable"]);
            setup["ServerMail"]["MailServer"] = "Local mail";
            setup["ServerMail"]["SenderID"] = "erp@example.com";
            Saved(m_Host.Call("FWConfigurationService", "Save_CompanyDivisionSetup", body: setup));
            string contact = (string)Data("SaveUpdate_GenericContact", body: new { ID = "", Name = "Accounts", EmailID = "accounts@example.com", MobileNo = "" })["JsonDataTable"];
            string template = Guid.NewGuid().ToString();
            Saved(m_Host.Call("FWConfigurationService", "SaveUpdate_MessageTemplate", body: new { ID = template, DocumentID = ITDeductionSection, Name = "New section", Subject = "Section added",
                Message = "A new IT deduction section was saved.", MessageType = 0, AutoFire = 1, SendTo = new int[0], SendToFix = new[] { contact }, DivisionIDs = "" }));

            Saved(m_Host.Call("FWPayrollService", "SaveUpdate_PayCommonMaster", body: PayMaster(Unique("Section 80D"))));

            bool received = mail.Wait(TimeSpan.FromSeconds(30));
            m_Host.Call("FWConfigurationService", "Delete_MessageTemplate", "ID=" + template);
            smtp.Stop();
            Assert.True(received, "no mail reached the communication server");
            Assert.Contains("RCPT TO:<accounts@example.com>", mail.Result);
            Assert.Contains("Subject: Section added", mail.Result);
        }

        /// <summary>A local mail server for one message: answers SMTP and returns the whole conversation.</summary>
        private static string ReceiveOneMail(TcpListener listener)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                var log = new StringBuilder();
                writer.WriteLine("220 localhost");
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    log.AppendLine(line);
                    if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                    {
                        writer.WriteLine("354 go on");
                        while ((line = reader.ReadLine()) != null && line != ".")
                            log.AppendLine(line);
                    }
                    writer.WriteLine(line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase) ? "221 bye" : "250 ok");
                    if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase)) break;
                }
                return log.ToString();
            }
        }
    }
}
