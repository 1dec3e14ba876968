/*
 * Runs end-to-end checks against a shared host: each test calls service methods through
 * m_Host.Call and reads the answers back, either from the response's JsonDataTable or by querying
 * the company tables through GetMiscData. The helpers Ok and Data check for the success code and
 * unwrap the payload, and Rows turns a SQL query into a JArray. JournalVoucher_ builds the
 * two-line voucher that most posting tests save. The tests cover dashboard configuration and data,
 * document and master numbering, prefix lists, authorisation matrices, groups and overrides,
 * ledger postings and their previews, and an SMS alert. They share one database, so tests that
 * change the seeded user's dashboard put it back, and tests that save numbering or authorisation
 * setups each use their own document type.
 */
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
        /// <summary>
        /// Return code of a successful call; Ok and several tests compare ReturnCode with it.
        /// </summary>
        private const int OK = 8000;
        private const int SalesInvoice = 2280;      // LANRERIAMenuMaster.frmSalesInvoice
        private const int JournalVoucher = 1315;    // LANRERIAMenuMaster.JournalVoucher
        /// <summary>
        /// Voucher type given to the journal vouchers that JournalVoucher_ builds, so they stay
        /// apart from the JournalVoucher numbering series set up in the numbering test.
        /// </summary>
        private const int DirectJournalVoucher = 1955;
        private const string Ledger1 = "5a7e0000-0000-4000-8000-0000000000a1";   // Seed/posting.sql
        private const string Ledger2 = "5a7e0000-0000-4000-8000-0000000000a2";
        private const string TDSLedger = "5a7e0000-0000-4000-8000-0000000000a3";
        private const string Bank = "5a7e0000-0000-4000-8000-0000000000a5", Commission = "5a7e0000-0000-4000-8000-0000000000a6";
        private const string Debtors = "5a7e0000-0000-4000-8000-0000000000a7", Marketplace = "5a7e0000-0000-4000-8000-0000000000c1";
        /// <summary>
        /// Host shared by every test in the xUnit "host" collection, so the database state one test
        /// leaves is seen by the others.
        /// </summary>
        private readonly HostFixture m_Host;

        public PostingTests(HostFixture host)
        {
            m_Host = host;
        }

        /// <summary>
        /// The cast to int? makes a missing ReturnCode fail the assertion rather than throw, and
        /// the whole response is the failure message so the server's error text shows in the test
        /// output.
        /// </summary>
        private static void Ok(JObject ret)
        {
            Assert.True(OK == (int?)ret["ReturnCode"], ret.ToString());
        }

        /// <summary>
        /// JsonDataTable holds JSON as a string, so it is parsed a second time; Ok runs first so an
        /// error response fails with its message before any parse is tried.
        /// </summary>
        private static JToken Data(JObject ret)
        {
            Ok(ret);
            return JToken.Parse((string)ret["JsonDataTable"]);
        }

        [Fact]
        public void Dashboard_configuration_offers_the_admin_sales_purchase_and_finance_key_figures()
        {
            // UserType 4 in the query picks the admin role's offer of key figures and widgets.
            JToken config = Data(m_Host.Call("FWDataService", "Display_UserDashboardMapping", "UserID=" + Headers.UserID + "&UserType=4"));

            // SALES, PURCHASE, FINANCE in that order; nothing saved yet, so none is chosen.
            Assert.Equal(new[] { 1, 2, 3 }, config["KeyFigureList"].Select(k => (int)k["KeyFigureType"]).ToArray());
            // This holds only while no dashboard is saved for the user, which the finally block of
            // the saved-dashboard test restores.
            Assert.All(config["KeyFigureList"], k => Assert.False((bool)k["IsApplicable"]));
            // Distinct keeps the order in which groups are first seen, so this also checks the
            // order of the widget groups.
            Assert.Equal(new[] { "Generic", "Sales", "Purchase", "Finance", "HR/Admin" },
                config["WidgetList"].Select(w => (string)w["WidgetGroup"]).Distinct().ToArray());
        }

        [Fact]
        public void Dashboard_configuration_of_hr_offers_only_the_hr_key_figure()
        {
            // With UserType 14 only key figure 4 is offered, and no widget of the Finance group
            // appears.
            JToken config = Data(m_Host.Call("FWDataService", "Display_UserDashboardMapping", "UserID=" + Headers.UserID + "&UserType=14"));

            Assert.Equal(new[] { 4 }, config["KeyFigureList"].Select(k => (int)k["KeyFigureType"]).ToArray());
            Assert.DoesNotContain(config["WidgetList"], w => (string)w["WidgetGroup"] == "Finance");
        }

        [Fact]
        public void Dashboard_data_of_a_user_with_no_saved_layout_and_no_role_defaults_is_empty()
        {
            // GetDashboardData takes no query, so it reads the dashboard of the user the host
            // calls as.
            JToken dashboard = Data(m_Host.Call("FWDataService", "GetDashboardData"));

            // The seeded user stands in UserMaster with UserType 0 (Anonymous), a role that has no
            // default widgets or key figures; with nothing saved, the dashboard is empty.
            Assert.Empty(dashboard["WidgetItems"]);
            // Like the widget list, this needs the empty layout that the saved-dashboard test puts
            // back.
            Assert.Empty(dashboard["KeyFigures"]);
        }

        [Fact]
        public void A_dashboard_gallery_image_is_stored_with_its_bytes()
        {
            // The image is sent as base64 text, and the stored column is compared with that same
            // text.
            string id = Guid.NewGuid().ToString(), image = Convert.ToBase64String(new byte[] { 71, 73, 70, 56, 57, 97, 1, 0 });
            Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_ImageGallaryConfiguration", body: new
            {
                ID = id, Date = "20/06/2026", Subject = "Store opening", UserTypes = "4", Inactive = false, ImageData = image
            }));

            // Rows queries with In (...) and not =, because the GetMiscData query string takes no
            // '='; Single also proves that exactly one row was stored for the new ID.
            JToken saved = Assert.Single(Rows("Select Subject, GalleryImage From ConImageGallery Where ID In ('" + id + "')"));
            // GetMiscData returns lower-case column names, hence subject and galleryimage.
            Assert.Equal("Store opening", (string)saved["subject"]);
            Assert.Equal(image, (string)saved["galleryimage"]);
        }

        [Fact]
        public void Numbering_builds_the_prefix_from_the_year_and_starts_the_series_at_its_first_number()
        {
            // The prefix has one component: the text "JV/" followed by the voucher date's year.
            // Monthly re-initialisation means the series counts per month.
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
            // Saving the setup for the JournalVoucher type replaces any numbering that type had
            // before this test.
            Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_DocumentNumberingSetup", body: setup));

            // An index of -1 leaves the prefix unaffected by any UI choice, so only the setup's
            // components build it.
            JToken number = Data(m_Host.Call("FWConfigurationService", "GenerateDocumentNumber",
                body: new { VoucherType = JournalVoucher, VoucherDate = "15/06/2026", DivisionID = Headers.DivisionID, PrefixDependOnUIIndex = -1 }));

            // "JV/" plus the year of the voucher date.
            Assert.Equal("JV/2026", (string)number["Prefix"]);
            // No voucher of this type is saved yet in the month, so the series begins at
            // Startfrom, 100.
            Assert.Equal(100, (int)number["Num"]);
            // CombineVoucherNumber carries only the number padded to NoOfDigits: 100 with 5 digits
            // gives "00100", without prefix.
            Assert.Equal("00100", (string)number["CombineVoucherNumber"]);
        }

        [Fact]
        public void A_master_code_takes_its_prefix_from_the_description_and_starts_the_series_at_its_first_number()
        {
            // Master document type whose codes are built here; no other test sets up its
            // numbering.
            const int Region = 1233;                // LANRERIAMenuMaster.Region
            Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_MasterNumberingSetup", body: new
            {
                DocumentID = Region, PrefixReq = 1, CodeAutoMannual = 3, Startfrom = 1, NoOfDigits = 3,
                AutoPrefixDetail = new[] { new { Prefix = "AR-", Component = 18, NameStyle = 0, NumberOfCharacter = 2 } }   // Description
            }));

            // The description drives the prefix component. With NumberOfCharacter 2, "North Zone"
            // turns into "NZ", as the expected "AR-NZ" shows.
            JToken code = Data(m_Host.Call("FWConfigurationService", "GenerateMasterNumber", body: new { MasterType = Region, Description = "North Zone" }));
            Assert.Equal("AR-NZ", (string)code["Prefix"]);
            Assert.Equal(1, (int)code["Num"]);
            // Startfrom 1 padded to NoOfDigits 3 gives "001".
            Assert.Equal("001", (string)code["CombineVoucherNumber"]);
        }

        [Fact]
        public void A_typed_prefix_is_listed_for_its_document_type_only()
        {
            // PrefixSuffixType 0 marks a prefix entry; it is saved for the sales invoice type
            // only.
            Ok(m_Host.Call("FWConfigurationService", "SavePrefixSuffix", "ObjectID=" + SalesInvoice + "&PrefixSuffix=SI-A&PrefixSuffixType=0"));

            JToken prefixes = Data(m_Host.Call("FWConfigurationService", "FillPrefixSuffix", "ObjectID=" + SalesInvoice + "&PrefixSuffixType=0"));
            // GetData lower-cases the query text by default, so the column names come back lower-case.
            Assert.Contains(prefixes, p => (string)((JObject)p).GetValue("Name", StringComparison.OrdinalIgnoreCase) == "SI-A");

            // Called without Data because the list for the other type may be empty; only the
            // success code is checked.
            JObject other = m_Host.Call("FWConfigurationService", "FillPrefixSuffix", "ObjectID=" + JournalVoucher + "&PrefixSuffixType=0");
            Assert.Equal(OK, (int)other["ReturnCode"]);
            // An empty or null JsonDataTable becomes "", and a plain text search then shows that
            // SI-A is not in the other type's list.
            Assert.DoesNotContain("SI-A", (string)other["JsonDataTable"] ?? "");
        }

        [Fact]
        public void An_authorisation_matrix_keeps_its_bands_and_the_levels_up_to_the_first_gap()
        {
            // Fresh group IDs; the matrix stores them as given, and this test creates no groups
            // for them.
            string group1 = Guid.NewGuid().ToString(), group2 = Guid.NewGuid().ToString();
            // The second band sets levels 1, 2 and 4 but not 3, so level 4 follows an empty level.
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
            // Saving for the sales invoice type under the universal option replaces that type's
            // matrix.
            Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_AuthorizationMatrix", body: matrix));

            // Read back with the same ObjectID and MatrixOption it was saved under.
            JToken saved = Data(m_Host.Call("FWConfigurationService", "Display_AuthorizationMatrix", "ObjectID=" + SalesInvoice + "&MatrixOption=3"));
            JToken[] bands = saved["Detail"].ToArray();
            // Both bands survive; the second starts at 10000.01, just above the first band's upper
            // bound of 10000.
            Assert.Equal(2, bands.Length);
            Assert.Equal(group1, (string)bands[0]["Level1"]["AuthGroup"]["id"]);
            // A level after an empty one is not kept; the last band is open-ended.
            Assert.Equal(group2, (string)bands[1]["Level2"]["AuthGroup"]["id"]);
            // Level 4 comes back with an empty group id, because level 3 before it was left empty.
            Assert.True(string.IsNullOrEmpty((string)bands[1]["Level4"]["AuthGroup"]["id"]));
            // The last band was saved with ToAmount 50000 but comes back with this very large
            // bound.
            Assert.Equal(999999999999d, (double)bands[1]["ToAmount"]);
        }

        /// <summary>
        /// Builds a two-line direct journal voucher: the debit row has DebitCredit 0 and the credit
        /// row has 1. Debit and credit are separate arguments so a test can make the voucher
        /// unbalanced on purpose. The trailing underscore keeps the name apart from the
        /// JournalVoucher constant.
        /// </summary>
        private static object JournalVoucher_(string id, double debit, double credit, string ledgerDr, string ledgerCr, string date = "10/05/2026")
        {
            return new
            {
                CommonInfo = new { ID = id, VType = DirectJournalVoucher, VDate = date, NewMode = true, Division = new { id = Headers.DivisionID }, Narration = "Accrual" },
                Detail = new[]
                {
                    new { Ledger = new { id = ledgerDr }, DebitCredit = 0, DebitAmount = debit, CreditAmount = 0.0 },
                    new { Ledger = new { id = ledgerCr }, DebitCredit = 1, DebitAmount = 0.0, CreditAmount = credit }
                }
            };
        }

        /// <summary>Rows of a query on the company's data (GetMiscData: lower-case column names; the query string takes no '=').</summary>
        private JArray Rows(string sql)
        {
            // The SQL text is escaped as one query-string value. IsCompanyDB=false sends the query
            // to the company's data, as the summary says.
            JObject ret = m_Host.Call("FWDataService", "GetMiscData", "Query=" + Uri.EscapeDataString(sql) + "&IsCompanyDB=false");
            Ok(ret);
            // An empty or missing result becomes an empty JArray, so Assert.Empty works when a
            // query finds nothing.
            return string.IsNullOrEmpty((string)ret["JsonDataTable"]) ? new JArray() : JArray.Parse((string)ret["JsonDataTable"]);
        }

        [Fact]
        public void A_saved_journal_voucher_posts_equal_debits_and_credits_to_the_ledgers()
        {
            // A fresh voucher ID, so the posting rows filtered by VID belong to this voucher
            // alone.
            string id = Guid.NewGuid().ToString();
            Ok(m_Host.Call("FWDataService", "SaveUpdate_JournalVoucher", body: JournalVoucher_(id, 1500, 1500, Ledger1, Ledger2)));

            JArray rows = Rows("Select GLID, DebitCredit, Amount From EtTransactionMaster Where VID In ('" + id + "')");
            // One posting row per detail line.
            Assert.Equal(2, rows.Count);
            // DebitCredit 0 marks debits and 1 marks credits; each side must total the 1500 of its
            // line.
            Assert.Equal(1500d, rows.Where(r => (int)r["debitcredit"] == 0).Sum(r => (double)r["amount"]));
            Assert.Equal(1500d, rows.Where(r => (int)r["debitcredit"] == 1).Sum(r => (double)r["amount"]));
        }

        [Fact]
        public void The_posting_preview_of_a_journal_voucher_shows_its_rows_and_writes_none()
        {
            string id = Guid.NewGuid().ToString();
            // The preview returns the posting rows the voucher would create, with the ledger
            // nested under Ledger.Ledger.
            JArray rows = (JArray)Data(m_Host.Call("FWDataService", "GetFinancePosting_JournalVoucher", body: JournalVoucher_(id, 700, 700, Ledger1, Ledger2)));

            // Each row is folded into "ledger:side:amount"; 700.0 turns into "700" when joined as
            // text.
            Assert.Equal(new[] { Ledger1 + ":0:700", Ledger2 + ":1:700" },
                rows.Select(r => (string)r["Ledger"]["Ledger"]["id"] + ":" + (int)r["DebitCredit"] + ":" + (double)r["Amount"]).ToArray());
            // The preview must not write postings: no rows exist for the voucher's ID.
            Assert.Empty(Rows("Select ID From EtTransactionMaster Where VID In ('" + id + "')"));
        }

        [Fact]
        public void A_marketplace_settlement_posts_the_bank_receipt_and_each_charge_against_the_party()
        {
            // Empty ID and VNo mark a new settlement. The settlement has no bill lines, a total of
            // 1000 received in the bank, and one provisional charge, a 150 commission debit.
            var settlement = new
            {
                CommonInfo = new { ID = "", VDate = "16/05/2026", NewMode = true, Division = new { id = Headers.DivisionID }, Branch = new { id = "" }, Narration = "Settlement",
                                   VNo = new { Prefix = "", Num = 0, Suffix = "" }, VoucherProcessVariables = new { }, VoucherStatusInfo = new { } },
                BankGL = new { id = Bank }, BankSL = new { id = "" }, Party = new { id = Marketplace }, SubParty = new { id = "" },
                Detail = new object[0], TotalBillAmount = 1000,
                ProvisionalExpenseList = new[] { new { GL = new { id = Commission }, SL = new { id = "" }, Party = new { id = "" }, SubParty = new { id = "" },
                                                       GLAttributes = new { }, DebitAmount = 150, CreditAmount = 0, Narration = "Commission" } }
            };
            // Only the posting preview is asked for, so nothing is saved.
            JArray rows = (JArray)Data(m_Host.Call("FWDataService", "GetFinancePosting_MarketPlacePayment", body: settlement));

            // The party is booked on its own ledger (the party master's), against the bank and against the charge.
            Assert.Equal(new[] { Bank + ":0:1000", Debtors + ":1:1000", Commission + ":0:150", Debtors + ":1:150" },
                rows.Select(r => (string)r["Ledger"]["Ledger"]["id"] + ":" + (int)r["DebitCredit"] + ":" + (double)r["Amount"]).ToArray());
            // Every Debtors row keeps the marketplace party as its sub-ledger.
            Assert.All(rows.Where(r => (string)r["Ledger"]["Ledger"]["id"] == Debtors), r => Assert.Equal(Marketplace, (string)r["Ledger"]["Party_SubLedger"]["id"]));
        }

        [Fact]
        public void A_journal_voucher_whose_debits_and_credits_differ_is_not_posted()
        {
            string id = Guid.NewGuid().ToString();
            // Debit 1500 against credit 1000, so the totals differ by 500.
            JObject ret = m_Host.Call("FWDataService", "SaveUpdate_JournalVoucher", body: JournalVoucher_(id, 1500, 1000, Ledger1, Ledger2));

            Assert.NotEqual(OK, (int)ret["ReturnCode"]);
            // The message states both totals as saved.
            Assert.Equal("Debit total 1500 does not match credit total 1000", (string)ret["Message"]);
            // Nothing is posted for the rejected voucher.
            Assert.Empty(Rows("Select ID From EtTransactionMaster Where VID In ('" + id + "')"));
        }

        [Fact]
        public void The_tds_deducted_from_a_creditor_is_credited_to_the_tds_ledger_and_the_voucher_stays_balanced()
        {
            string id = Guid.NewGuid().ToString();
            // The credit row is a party in the Sundry Creditors group with TDS info: 10 percent of
            // a gross 10000 gives a TotalTDS of 1000, to be credited to TDSLedger.
            var jv = new
            {
                CommonInfo = new { ID = id, VType = DirectJournalVoucher, VDate = "11/05/2026", NewMode = true, Division = new { id = Headers.DivisionID }, Narration = "Contract work" },
                Detail = new object[]
                {
                    new { Ledger = new { id = Ledger1 }, DebitCredit = 0, DebitAmount = 10000.0, CreditAmount = 0.0 },
                    new { Ledger = new { id = Ledger2 }, DebitCredit = 1, DebitAmount = 0.0, CreditAmount = 10000.0,
                          LedgerUIProperty = new { IsParty = true, LedgerGroupNature = "Sundry Creditors" },
                          TDSInfo = new { TotalTDS = 1000.0, GrossAmount = 10000.0, TDSRate = 10.0, TDSLedger = new { id = TDSLedger } } }
                }
            };
            Ok(m_Host.Call("FWDataService", "SaveUpdate_JournalVoucher", body: jv));

            JArray rows = Rows("Select GLID, DebitCredit, Amount From EtTransactionMaster Where VID In ('" + id + "')");
            // Exactly one posting row goes to the TDS ledger.
            JToken tds = Assert.Single(rows, r => (string)r["glid"] == TDSLedger);
            Assert.Equal(1, (int)tds["debitcredit"]);
            Assert.Equal(1000d, (double)tds["amount"]);
            // Debit and credit totals must still match. The test checks only the totals, not which
            // other rows take up the 1000.
            Assert.Equal(rows.Where(r => (int)r["debitcredit"] == 0).Sum(r => (double)r["amount"]), rows.Where(r => (int)r["debitcredit"] == 1).Sum(r => (double)r["amount"]));
        }

        [Fact]
        public void Numbering_continues_the_series_within_a_month_and_restarts_it_in_the_next()
        {
            // Adjustment voucher type used only by this test, so its series begins empty.
            const int AdjustmentVoucher = 1954;
            // Prefix is "AV/" plus the year; suffix is "-" plus the two-digit month; numbers start
            // at 1 with 3 digits and restart each month.
            Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_DocumentNumberingSetup", body: new
            {
                DocumentID = AdjustmentVoucher,
                PrefixReq = 1,
                AutoPrefixDetail = new[] { new { Prefix = "AV/", Component = 15, NameStyle = 0, NumberOfCharacter = 0 } },   // Date_YYYY
                Suffixreq = 1,
                AutoSuffixDetail = new[] { new { Prefix = "-", Component = 14, NameStyle = 0, NumberOfCharacter = 0 } },   // Date_MM
                Startfrom = 1,
                NoOfDigits = 3,
                ReinitializationType = 2,           // Monthly
                CodeAutoMannual = 3,                // Auto
                SeriesDocument = AdjustmentVoucher
            }));
            string id = Guid.NewGuid().ToString();
            var jv = new
            {
                CommonInfo = new { ID = id, VType = AdjustmentVoucher, VDate = "15/06/2026", NewMode = true, Division = new { id = Headers.DivisionID }, Narration = "Adjustment" },
                Detail = new[]
                {
                    new { Ledger = new { id = Ledger1 }, DebitCredit = 0, DebitAmount = 50.0, CreditAmount = 0.0 },
                    new { Ledger = new { id = Ledger2 }, DebitCredit = 1, DebitAmount = 0.0, CreditAmount = 50.0 }
                }
            };
            // The voucher has no VNo, so saving it draws the first number of the month's series.
            Ok(m_Host.Call("FWDataService", "SaveUpdate_JournalVoucher", body: jv));
            JToken saved = Assert.Single(Rows("Select Prefix, VNo, Suffix From EtJournalVoucher Where ID In ('" + id + "')"));
            Assert.Equal("AV/2026", (string)saved["prefix"]);
            Assert.Equal(1, (int)saved["vno"]);
            // The saved voucher keeps its prefix, number and suffix in separate columns: "AV/" and
            // the year, 1, and "-" and the month.
            Assert.Equal("-06", (string)saved["suffix"]);

            // Asks only for the next number for a given date; it saves nothing, so repeated calls
            // do not advance the series.
            Func<string, JToken> next = date => Data(m_Host.Call("FWConfigurationService", "GenerateDocumentNumber",
                body: new { VoucherType = AdjustmentVoucher, VoucherDate = date, DivisionID = Headers.DivisionID, PrefixDependOnUIIndex = -1 }));
            // Later in the same month the series continues: the saved voucher used 1, so the next
            // number is 2.
            Assert.Equal(2, (int)next("20/06/2026")["Num"]);
            // A date in the following month starts a new series.
            JToken july = next("02/07/2026");
            // The monthly re-initialisation takes the count back to Startfrom, 1, and the suffix
            // follows the new month.
            Assert.Equal(1, (int)july["Num"]);
            Assert.Equal("-07", (string)july["Suffix"]);
        }

        [Fact]
        public void A_saved_dashboard_shows_this_months_posted_expenses_in_thousands_in_its_widget_and_key_figures()
        {
            const int DirectIndirectExpenses = 20;  // LANRERIADashboardWidgetType.Admin_DirectIndirectExpenses
            const int Finance = 3;                  // FCADashboardKeyFigureType.FINANCE, LANRERIADashboardKeyFigureType.Accounting
            // Here the body is passed as the fourth positional argument; it saves the finance key
            // figure and the expenses widget as the user's layout.
            Ok(m_Host.Call("FWDataService", "SaveUpdate_UserDashboardMapping", "UserID=" + Headers.UserID, new
            {
                KeyFigureList = new[] { new { KeyFigureType = Finance, IsApplicable = true } },
                WidgetList = new[] { new { WidgetType = DirectIndirectExpenses, DataType = 1, Sequence = 1 } }     // Chart
            }));
            // Declared outside try so the assertions can run after finally has already restored
            // the layout.
            JToken dashboard, config;
            try
            {
                // Dated today so the 2500 falls in the current month that the widget and key
                // figure read.
                Ok(m_Host.Call("FWDataService", "SaveUpdate_JournalVoucher", body: JournalVoucher_(Guid.NewGuid().ToString(), 2500, 2500, Ledger1, Ledger2, DateTime.Now.ToString("dd/MM/yyyy"))));
                dashboard = Data(m_Host.Call("FWDataService", "GetDashboardData"));
                // The configuration is read while the saved layout is still in place.
                config = Data(m_Host.Call("FWDataService", "Display_UserDashboardMapping", "UserID=" + Headers.UserID + "&UserType=4"));
            }
            finally
            {
                // The other dashboard tests expect the user without a saved layout.
                Ok(m_Host.Call("FWDataService", "SaveUpdate_UserDashboardMapping", "UserID=" + Headers.UserID, new { KeyFigureList = new object[0], WidgetList = new object[0] }));
            }

            // Only one widget was saved, so exactly one is returned.
            JToken widget = Assert.Single(dashboard["WidgetItems"]);
            Assert.Equal("Indirect/Direct Expenses", (string)widget["Title"]);
            // Widget data is a JSON string of monthly rows, keyed by tmonth in the "MM - yyyy"
            // format.
            JToken month = Assert.Single(JArray.Parse((string)widget["Data"]), m => (string)m["tmonth"] == DateTime.Now.ToString("MM - yyyy"));
            // The month's 2500 of expenses is shown in thousands: 2500 / 1000 = 2.5. This also
            // shows that no other test's expenses fall in the current month.
            Assert.Equal(2.5, (double)month["indirectexpense"]);
            // The "Expense MTD" key figure carries the same 2.5, as text.
            Assert.Equal("2.5", (string)dashboard["KeyFigures"].Single(k => (string)k["Description"] == "Expense MTD")["Data"]);
            // The configuration shows the same saved key figure and widget as chosen.
            Assert.True((bool)config["KeyFigureList"].Single(k => (int)k["KeyFigureType"] == Finance)["IsApplicable"]);
            // DataType 1, the chart the layout saved, comes back for the widget.
            Assert.Equal(1, (int)config["WidgetList"].Single(w => (string)w["Title"] == "Last 6 Months - Month wise Indirect/Direct Expenses")["DataType"]);
        }

        [Fact]
        public void An_authorisation_level_with_an_sms_alert_texts_the_sms_to_the_authorisers_mobile()
        {
            const int InterestVoucher = 1318;       // a finance voucher no other test saves
            // The local gateway records the request it receives and is disposed when the test
            // ends.
            using (var sms = new LocalSmsGateway())
            {
                // ServerType 1 registers an SMS server whose URL template takes the mobile number
                // at {0} and the text at {1}.
                Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_CommunicationServerConfiguration", body: new[] { new { ID = Guid.NewGuid().ToString(), ServerType = 1,
                    ServerDescription = "Local SMS", ServerName_URL = sms.Url + "send?to={0}&text={1}", PortNo = "", SSLRequired = false, TimeOut = 30 } }));
                // The full division setup is read, changed and saved back, so that only the SMS
                // server choice, given by description, changes.
                JObject setup = JObject.Parse((string)m_Host.Call("FWConfigurationService", "Display_CompanyDivisionSetup")["JsonDataTable"]);
                setup["ServerMail"]["SMSServer"] = "Local SMS";
                Ok(m_Host.Call("FWConfigurationService", "Save_CompanyDivisionSetup", body: setup));
                // The authoriser (the seeded user) has a mobile number; the document's SMS text comes from its automatic SMS template.
                Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_UserProfile", body: new { Address1 = "", CityName = "", Phone = "", Cell = "9800000044", Email = "", UserImage = "" }));
                // The response's JsonDataTable carries the new contact's ID as a plain string,
                // which the template uses as a fixed recipient.
                string contact = (string)m_Host.Call("FWDataService", "SaveUpdate_GenericContact", body: new { ID = "", Name = "Accounts", EmailID = "accounts@example.com", MobileNo = "" })["JsonDataTable"];
                // MessageType 1 and AutoFire 1 make this the automatic SMS template of the
                // interest voucher, and its text is the SMS that is sent.
                Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_MessageTemplate", body: new { ID = Guid.NewGuid().ToString(), DocumentID = InterestVoucher, Name = "Interest", Subject = "Interest voucher",
                    Message = "An interest voucher waits for you.", MessageType = 1, AutoFire = 1, SendTo = new int[0], SendToFix = new[] { contact }, DivisionIDs = "" }));
                var all = new { id = "All", name = "" };
                string group = Guid.NewGuid().ToString();
                // The group's only member is the seeded user, with all attribute mappings open.
                Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_AuthorizationGroup", body: new { ID = group, GroupName = "Interest approvers",
                    Detail = new[] { new { ID = Guid.NewGuid().ToString(), User = new { id = Headers.UserID, name = "" }, Attribute1MappingIDs = all, Attribute2MappingIDs = all, Attribute3MappingIDs = all } } }));
                // One band from 0 to 1000 whose level 1 alerts by SMS, so any voucher up to 1000
                // goes to that group.
                Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_AuthorizationMatrix", body: new { ObjectID = InterestVoucher, MatrixOption = 3, Detail = new[] { new { ID = Guid.NewGuid().ToString(), FromAmount = 0, ToAmount = 1000,
                    Level1 = new { AuthGroup = new { id = group, name = "" }, ApprovalThrough = 0, Alert = 2, AttachPrintFormat = false } } } }));   // LANRERIAAuthorizationAlert.SMS
                // Property 328 with value 3 switches on universal authorisation for the interest
                // voucher type.
                Ok(m_Host.Call("FWConfigurationService", "Save_DocumentSetup", "DocumentType=" + InterestVoucher, new { ListDocumentSetup = new[] { new { PropertyType = 328, Value = "3" } },   // TransactionAuthorisationRequired: Universal
                    ListUserSetup = new object[0], ListDocumentUDFSetup = new object[0], ListReportLauncherSetup = new object[0] }));

                // At 90 the voucher falls in the 0 to 1000 band, so saving it raises the level-1
                // SMS alert.
                Ok(m_Host.Call("FWDataService", "SaveUpdate_JournalVoucher", body: new
                {
                    CommonInfo = new { ID = Guid.NewGuid().ToString(), VType = InterestVoucher, VDate = "12/05/2026", NewMode = true, VNo = new { Prefix = "", Num = 1, Suffix = "" }, Division = new { id = Headers.DivisionID }, Narration = "Interest" },
                    Detail = new[]
                    {
                        new { Ledger = new { id = Ledger1 }, DebitCredit = 0, DebitAmount = 90.0, CreditAmount = 0.0 },
                        new { Ledger = new { id = Ledger2 }, DebitCredit = 1, DebitAmount = 0.0, CreditAmount = 90.0 }
                    }
                }));

                // The SMS can arrive after the save returns, so the test waits up to ten seconds
                // for the gateway.
                Assert.True(sms.Received.Wait(TimeSpan.FromSeconds(10)), "nothing reached the SMS server");
                // The recorded request is the query part of the template URL, with the profile's
                // mobile number and the template message in place of the placeholders.
                Assert.Equal("?to=9800000044&text=An interest voucher waits for you.", sms.Received.Result);
            }
        }

        [Fact]
        public void Replacing_a_user_in_authorisation_groups_gives_the_new_user_his_place()
        {
            // The user IDs are fresh GUIDs; the group stores them as given.
            string group = Guid.NewGuid().ToString(), oldUser = Guid.NewGuid().ToString(), newUser = Guid.NewGuid().ToString();
            var all = new { id = "All", name = "" };
            Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_AuthorizationGroup", body: new
            {
                ID = group, GroupName = "Approvers",
                Detail = new[] { new { ID = Guid.NewGuid().ToString(), User = new { id = oldUser, name = "" }, Attribute1MappingIDs = all, Attribute2MappingIDs = all, Attribute3MappingIDs = all } }
            }));
            // The query names the old user, the new one and the groups in which to swap them.
            Ok(m_Host.Call("FWConfigurationService", "Update_AuthorizationGroupUser", "OldUserID=" + oldUser + "&NewUserID=" + newUser + "&GroupIDs=" + group));

            JToken saved = Data(m_Host.Call("FWConfigurationService", "Display_AuthorizationGroup", "ID=" + group));
            Assert.Equal("Approvers", (string)saved["GroupName"]);
            // The group keeps its name and its single detail row, which now holds the new user.
            Assert.Equal(newUser, (string)Assert.Single(saved["Detail"])["User"]["id"]);
        }

        [Fact]
        public void An_authority_override_hands_a_users_approvals_to_another_for_a_period()
        {
            string id = Guid.NewGuid().ToString(), deputy = Guid.NewGuid().ToString();
            Ok(m_Host.Call("FWConfigurationService", "SaveUpdate_AuthorityOverride", body: new
            {
                ID = id, FromUser = new { id = Headers.UserID, name = "" }, ToUser = new { id = deputy, name = "" }, FromPeriod = "01/06/2026", ToPeriod = "15/06/2026"
            }));

            JToken saved = Data(m_Host.Call("FWConfigurationService", "Display_AuthorityOverride", "ID=" + id));
            // The FromUser name is filled in by the service, not sent in the request; the seeded
            // user comes back as "admin".
            Assert.Equal("admin", (string)saved["FromUser"]["name"]);
            Assert.Equal(deputy, (string)saved["ToUser"]["id"]);
            // StartsWith allows the stored period to come back with more text after the date, such
            // as a time part.
            Assert.StartsWith("15/06/2026", (string)saved["ToPeriod"]);
        }
    }
}
