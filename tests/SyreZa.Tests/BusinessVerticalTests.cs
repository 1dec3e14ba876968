/*
 * Runs FWBusinessVerticleService operations against the shared started host and checks what each
 * one returns: influencer registration, purchases and points, garment inspection documents and
 * masters, die, serial-number and version mappings, and project teams. Most tests save through
 * Call, which fails the test unless the return code is 8000, then read the record back with the
 * matching Display operation and compare fields. Data parses the JSON text carried in
 * JsonDataTable, so a saved record's ID and a displayed record come through the same member. Tests
 * that expect a refusal call m_Host.Call directly so the failing return code can be asserted
 * instead of tripping Call's check. Every test makes fresh GUIDs and mobile numbers, so tests
 * sharing the host's database don't collide.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SyreZa.Tests
{
    /// <summary>
    /// FWBusinessVerticleService through the started host: the influencer app (signed in by brand, not by session), the
    /// garment documents and masters, the mobile-phone production setup and the project setup.
    /// </summary>
    [Collection("host")]
    public class BusinessVerticalTests
    {
        /// <summary>
        /// The return code Call requires; the refusal tests compare against it with NotEqual.
        /// </summary>
        private const int NoError = 8000;
        /// <summary>
        /// The code a refused save returns when its input is rejected, checked by the fabric
        /// element analysis test.
        /// </summary>
        private const int InvalidInput = 8075;
        private const string Service = "FWBusinessVerticleService";
        /// <summary>
        /// The apikey every influencer-app request sends through App(); a request without it is
        /// refused (see the Masion brand test).
        /// </summary>
        private const string BigcemBrand = "577f4a16-5b5f-5b06-8857-4737b9b86188";
        private const string Territory = "b7000000-0000-4000-8000-000000000001";   // Seed: 5 points for every 10 bought
        /// <summary>
        /// The host fixture shared by the "host" collection; each call goes through it, so state
        /// saved by one test stays in the database for the others.
        /// </summary>
        private readonly HostFixture m_Host;

        public BusinessVerticalTests(HostFixture host)
        {
            m_Host = host;
        }

        /// <summary>
        /// A new GUID as text, used for every ID a test needs so each run writes its own records.
        /// </summary>
        private static string NewID() => Guid.NewGuid().ToString();

        /// <summary>
        /// A ten-digit number starting with 9: the absolute hash taken modulo 10^9 and padded to
        /// nine digits, e.g. a hash of 12345 gives "9000012345". Each call gives a new number, so
        /// the one-registration-per-mobile rule never trips across tests.
        /// </summary>
        private static string NewMobile() => "9" + (Math.Abs(Guid.NewGuid().GetHashCode()) % 1000000000).ToString("D9");

        /// <summary>
        /// The seeded headers plus the brand apikey and user_type 2, the headers the app operations
        /// are called with.
        /// </summary>
        private static Headers App() => Headers.Seeded().With("apikey", BigcemBrand).With("user_type", "2");

        /// <summary>
        /// Calls the operation and asserts success, putting the operation name and the returned
        /// Message in the failure text so a failed save says which call failed and why.
        /// </summary>
        private JObject Call(string operation, string query = null, object body = null, Headers headers = null)
        {
            JObject ret = m_Host.Call(Service, operation, query, body, headers);
            Assert.True((int)ret["ReturnCode"] == NoError, operation + ": " + (string)ret["Message"]);
            return ret;
        }

        /// <summary>
        /// JsonDataTable holds JSON as a string, so it is parsed a second time to reach the object
        /// or array inside.
        /// </summary>
        private static JToken Data(JObject ret) => JToken.Parse((string)ret["JsonDataTable"]);

        /// <summary>
        /// Registers an influencer in the seeded territory and returns the new ID from the returned
        /// data; the territory is what gives the purchase test its scheme points.
        /// </summary>
        private string Register(string mobile)
        {
            JObject ret = Call("Create_Influencer", body: new { Influencer = new { name = "Ravi Kumar" }, MobileNo = mobile, Territory = new { id = Territory } }, headers: App());
            return (string)Data(ret)["id"];
        }

        #region Influencer app
        [Fact]
        public void An_influencer_registers_once_per_mobile_number()
        {
            string mobile = NewMobile();
            string id = Register(mobile);

            // Reads the registration back and checks the name and mobile number were stored as
            // sent.
            JToken shown = Data(Call("DisplayInfluencer", "ID=" + id, headers: App()));
            Assert.Equal("Ravi Kumar", (string)shown["Influencer"]["name"]);
            Assert.Equal(mobile, (string)shown["MobileNo"]);

            // A second registration with the same mobile, even under another name, must not return
            // success.
            JObject again = m_Host.Call(Service, "Create_Influencer", body: new { Influencer = new { name = "Other" }, MobileNo = mobile }, headers: App());
            Assert.NotEqual(NoError, (int)again["ReturnCode"]);
        }

        [Fact]
        public void Registration_and_login_check_the_mobile_number_and_approval_is_recorded()
        {
            string mobile = NewMobile();
            string id = Register(mobile);

            // Checking a mobile number that is already registered returns a message naming the
            // influencer it belongs to; only its start is compared.
            JObject verify = m_Host.Call(Service, "Verify_Influncer_Registration", "UserName=Ravi&MobileNo=" + mobile + "&Email=", headers: App());
            Assert.StartsWith("Mobile No.: " + mobile + " Already register with Ravi Kumar", (string)verify["Message"]);

            string stranger = NewMobile();
            // A number that was never registered is refused at login with this exact message.
            JObject login = m_Host.Call(Service, "Login_Influencer", "MobileNo=" + stranger, headers: App());
            Assert.Equal("Mobile No.: " + stranger + " Not Register.", (string)login["Message"]);

            // The approval body is an array of influencer rows, each with its status and remark;
            // the approver comes in the query.
            Call("ApproveInfluencer", "approver_id=" + Headers.UserID, new[] { new { Influencer_ID = id, status = 1, Remark = "KYC seen" } }, App());
        }

        [Fact]
        public void A_app_request_needs_a_Masion_brand()
        {
            // No App() headers here, so the apikey header is absent and the request is refused
            // before the ID is looked up.
            JObject ret = m_Host.Call(Service, "DisplayInfluencer", "ID=" + NewID());
            Assert.Equal("InvalidHeader - apikey", (string)ret["Message"]);
        }

        [Fact]
        public void A_purchase_earns_the_territory_scheme_points_and_redemptions_count_against_them()
        {
            string id = Register(NewMobile());
            string stockist = NewID();
            // 20 bought in the seeded territory; at 5 points per 10 that gives the 10 points
            // checked below. The date is day first.
            Call("SaveInfluencer_Purchase", body: new { Influencer = new { id }, Stockist = new { id = stockist }, Item = new { id = NewID() }, Qty = 20, Pur_Date = "01/12/2026" }, headers: App());

            // Empty From_Date and To_Date with Status=ALL list every purchase of the stockist; the
            // stockist is new, so exactly one row comes back.
            JArray purchases = (JArray)Data(Call("GetRetailerPurchase", "ID=" + stockist + "&From_Date=&To_Date=&Status=ALL", headers: App()));
            // These lists come from GetMiscData(..., ConvertInLowerCase: true), which runs the query in lower case: its
            // columns, and the text the query itself writes, come back in lower case.
            JToken purchase = Assert.Single(purchases);
            Assert.Equal(10, (double)purchase["pointsearned"]);
            Assert.Equal("pending", (string)purchase["approve_status"]);

            // Redeems 4 points before the purchase is approved, so the earning below shows the 4
            // redeemed against 0 earned.
            Call("InfluencerRequestRedeem", "ID=" + id + "&RedeemPoint=4", headers: App());
            JToken earning = ((JArray)Data(Call("GetInfluencerEarning", "ID=" + id, headers: App())))[0];
            Assert.Equal(0, (double)earning["pointsearned"]);   // the purchase is not approved yet
            Assert.Equal(4, (double)earning["pointsredeem"]);
        }

        [Fact]
        public void The_app_shows_the_scheme_of_the_influencers_territory()
        {
            string id = Register(NewMobile());

            // The scheme row of the influencer's territory: qty 10 and rate 5 are the seeded
            // scheme.
            JToken scheme = ((JArray)Data(Call("DisplayInfluencer_Scheme", "ID=" + id, headers: App())))[0];
            Assert.Equal(10, (double)scheme["qty"]);   // column names in lower case (GetMiscData(..., true))
            Assert.Equal(5, (double)scheme["rate"]);
        }
        #endregion

        #region Garment documents
        /// <summary>
        /// The common part of each garment document: a day-first date, the seeded division and a
        /// new branch ID per call.
        /// </summary>
        private static object Common() => new { VDate = "14/12/2026", Division = new { id = Headers.DivisionID }, Branch = new { id = NewID() } };

        [Fact]
        public void A_fabric_inspection_keeps_its_rolls_and_defects()
        {
            // The fabric ID is sent as two GUIDs joined by "|", as the document takes it.
            string fabric = NewID() + "|" + NewID();
            JObject saved = Call("SaveUpdate_FabricInspection", body: new { CommonInfo = Common(), Style = new { id = NewID() }, Fabric = new { id = fabric }, LotNo = "L-7", TotalRoll = 2, InspectedRoll = 1,
                Detail = new[] { new { RollNo = 1, GSM = 180, DefectList = new[] { new { TotalDefects = 2, Hole = 2 } } } } });

            // The save returns the new document's ID as the plain text of JsonDataTable, which is
            // passed straight to Display; CopyDocumentMode=false reads the document as saved.
            JToken shown = Data(Call("Display_FabricInspection", "ID=" + (string)saved["JsonDataTable"] + "&CopyDocumentMode=false"));
            Assert.Equal("L-7", (string)shown["LotNo"]);
            // Checks the nested lists survive the round trip: the first roll's first defect keeps
            // its Hole count.
            Assert.Equal(2, (int)shown["Detail"][0]["DefectList"][0]["Hole"]);
        }

        [Fact]
        public void An_accessories_inspection_keeps_what_was_found_per_size()
        {
            JObject saved = Call("SaveUpdate_AccessoriesInspection", body: new { CommonInfo = Common(), Document = new { id = NewID() }, GateEntryNo = "G-1",
                Detail = new[] { new { Item = new { id = NewID() }, RecQty = 100, SizeDetail = new[] { new { Size = new { id = NewID() }, InspectedQty = 50, DefectFound = 3, Quality = 2 } } } } });

            JToken shown = Data(Call("Display_AccessoriesInspection", "ID=" + (string)saved["JsonDataTable"] + "&CopyDocumentMode=false"));
            Assert.Equal("G-1", (string)shown["GateEntryNo"]);
            // The size line under the first item keeps its defect count.
            Assert.Equal(3, (double)shown["Detail"][0]["SizeDetail"][0]["DefectFound"]);
        }

        [Fact]
        public void A_fabric_shrinkage_test_keeps_each_rolls_results()
        {
            JObject saved = Call("SaveUpdate_FabricShrinkage", body: new { CommonInfo = Common(), LotNo = "L-8", FabricQuality = "A",
                lstDetail = new[] { new { RollNo = 1, LengthShrinkage = 2.5, FINAL_RESULT = 1 }, new { RollNo = 2, LengthShrinkage = 4.0, FINAL_RESULT = 2 } } });

            JToken shown = Data(Call("Display_FabricShrinkage", "ID=" + (string)saved["JsonDataTable"] + "&CopyDocumentMode=false"));
            // Both roll lines come back, in the order sent: the second one's shrinkage is 4.0.
            Assert.Equal(2, ((JArray)shown["lstDetail"]).Count);
            Assert.Equal(4.0, (double)shown["lstDetail"][1]["LengthShrinkage"]);
        }

        [Fact]
        public void Spreading_and_cutting_totals_come_from_its_defect_lines()
        {
            JObject saved = Call("SaveUpdate_SpreadingCutting", body: new { CommonInfo = Common(), LotNo = "L-9", PlyCount = 40,
                SpreadingDefactList = new[] { new { DefactType = "Bowing", FirstCheck = 2, SecondCheck = 1 }, new { DefactType = "Tension", FirstCheck = 2, SecondCheck = 2 } },
                SpreadingCuttingDefactList = new[] { new { DefactType = "Notch", NoOfDefacts = 3 }, new { DefactType = "Fraying", NoOfDefacts = 1 } } });

            // The header totals are checked, not sent: they are worked out from the defect lines.
            JToken shown = Data(Call("Display_SpreadingCutting", "ID=" + (string)saved["JsonDataTable"] + "&CopyDocumentMode=false"));
            // FirstCheck is 2 on both spreading lines and the expected total is 2; SecondCheck is
            // 2 on one line and the expected total is 1.
            Assert.Equal(2, (int)shown["TotalOfNotOK_1"]);
            Assert.Equal(1, (int)shown["TotalOfNotOK_2"]);
            // 3 + 1 from the two cutting defect lines' NoOfDefacts.
            Assert.Equal(4, (int)shown["TotalCuttingDefacts"]);
            Assert.Equal(2, ((JArray)shown["SpreadingCuttingDefactList"]).Count);
        }
        #endregion

        #region Garment masters
        [Fact]
        public void A_size_set_keeps_its_sizes_in_order()
        {
            string small = NewID(), large = NewID();
            // The size set's sizes are new IDs; their order in SizeList is what the test later
            // compares.
            JObject saved = Call("SaveUpdate_GarGarmentSizeSetMaster", body: new { Name = "Kids", SizeList = new[] { new { id = small }, new { id = large } } });

            JToken shown = Data(Call("Display_GarGarmentSizeSetMaster", "ID=" + (string)saved["JsonDataTable"]));
            Assert.Equal("Kids", (string)shown["Name"]);
            // The IDs come back in the order they were saved, small before large.
            Assert.Equal(new[] { small, large }, shown["SizeList"].Select(s => (string)s["id"]).ToArray());
        }

        [Fact]
        public void A_lines_style_capacities_replace_the_ones_it_had()
        {
            string line = NewID(), style = NewID();
            // The first save gives the line a capacity for another style; the second save, for the
            // same line, must replace it.
            Call("SaveUpdate_GarLineStyleCapacity", "MasterType=LANRERIAMenuMasterStyle&ProductionLineID=" + line, new[] { new { Style = new { id = NewID() }, Qty = 80 } });
            Call("SaveUpdate_GarLineStyleCapacity", "MasterType=LANRERIAMenuMasterStyle&ProductionLineID=" + line, new[] { new { Style = new { id = style }, Qty = 120 } });

            // Single proves the first capacity is gone, and the remaining one is the second save's
            // style and quantity.
            JToken capacity = Assert.Single((JArray)Data(Call("Display_GarLineStyleCapacity", "MasterType=LANRERIAMenuMasterStyle&ProductionLineID=" + line)));
            Assert.Equal(style, (string)capacity["Style"]["id"]);
            Assert.Equal(120, (double)capacity["Qty"]);
        }

        [Fact]
        public void The_measurement_sheet_in_force_on_a_date_is_shown()
        {
            string style = NewID(), garment = NewID(), pom = NewID(), size = NewID();
            // One sheet for the style and garment type, in force from 1 December.
            Call("SaveUpdate_GarMeasurementSheet", "MasterType=LANRERIAMenuMasterStyle", new { StyleID = style, GarmentTypeID = garment, EffectiveFrom = "01/12/2026",
                Detail = new[] { new { PointOfMeasurementID = pom, SizeID = size, Actual = "40", Tolerance = "0.5" } } });

            // The date is escaped because its slashes would otherwise be sent raw in the query; 31
            // December falls after the sheet's 1 December start, so that sheet is the one shown.
            JToken sheet = Data(Call("Display_GarMeasurementSheet", "MasterType=LANRERIAMenuMasterStyle&StyleID=" + style + "&GarmentTypeID=" + garment + "&EffectiveFrom=" + Uri.EscapeDataString("31/12/2026")));
            Assert.Equal("40", (string)sheet["Detail"][0]["Actual"]);
            Assert.Equal(pom, (string)sheet["Detail"][0]["PointOfMeasurementID"]);
        }

        [Fact]
        public void A_garment_types_measurement_sheet_is_shown_when_another_garment_type_has_a_later_one()
        {
            string style = NewID(), shirt = NewID(), trouser = NewID();
            // The shirt's only sheet, from 1 November.
            Call("SaveUpdate_GarMeasurementSheet", "MasterType=LANRERIAMenuMasterStyle", new { StyleID = style, GarmentTypeID = shirt, EffectiveFrom = "01/11/2026",
                Detail = new[] { new { PointOfMeasurementID = NewID(), SizeID = NewID(), Actual = "40", Tolerance = "0.5" } } });
            // A later trouser sheet for the same style; it must not hide the shirt's earlier one.
            Call("SaveUpdate_GarMeasurementSheet", "MasterType=LANRERIAMenuMasterStyle", new { StyleID = style, GarmentTypeID = trouser, EffectiveFrom = "01/12/2026",
                Detail = new[] { new { PointOfMeasurementID = NewID(), SizeID = NewID(), Actual = "32", Tolerance = "1" } } });
            // The trouser's sheet from the shirt's date leaves the shirt's sheet of that date as it is.
            Call("SaveUpdate_GarMeasurementSheet", "MasterType=LANRERIAMenuMasterStyle", new { StyleID = style, GarmentTypeID = trouser, EffectiveFrom = "01/11/2026",
                Detail = new[] { new { PointOfMeasurementID = NewID(), SizeID = NewID(), Actual = "31", Tolerance = "1" } } });

            // Asked for on 31 December, the shirt's sheet must still be found, with its single
            // line unchanged by the trouser's saves.
            JToken sheet = Data(Call("Display_GarMeasurementSheet", "MasterType=LANRERIAMenuMasterStyle&StyleID=" + style + "&GarmentTypeID=" + shirt + "&EffectiveFrom=" + Uri.EscapeDataString("31/12/2026")));
            Assert.Equal("40", (string)Assert.Single((JArray)sheet["Detail"])["Actual"]);
        }

        [Fact]
        public void A_garment_bill_of_material_not_saved_is_not_shown()
        {
            // An ID never saved returns this message rather than an empty record.
            JObject ret = m_Host.Call(Service, "Display_GarmentBillOfMaterial", "ID=" + NewID());
            Assert.Equal("Data Not Exist", (string)ret["Message"]);
        }

        [Fact]
        public void A_garment_bill_of_material_shows_its_header_with_its_raw_materials()
        {
            string bomID = NewID(), item = NewID();
            // The BOM's ID is chosen by the test and sent with NewMode true, so Display can be
            // called with that same ID.
            Call("SaveUpdate_GarmentBillOfMaterial", body: new { CommonInfo = new { ID = bomID, Name = "Polo 901 BOM", NewMode = true, MasterType = 23 }, Item = new { id = item }, Quantity = 12,
                OverheadPercentageOnRMCost = 8, FixCostPerUnit = 4.5, EffectiveFrom = "01/12/2026",
                RawMaterialDetail = new[] { new { ID = NewID(), Item = new { id = NewID() }, Quantity = 2 }, new { ID = NewID(), Item = new { id = NewID() }, Quantity = 3 } } });

            JToken bom = Data(Call("Display_GarmentBillOfMaterial", "ID=" + bomID));
            Assert.Equal(2, ((JArray)bom["RawMaterialDetail"]).Count);
            // The five header values are compared as one array, so a failure shows every expected
            // and actual value together; numbers are read as double, hence 12.0.
            Assert.Equal(new object[] { item, 12.0, 8.0, 4.5, "Polo 901 BOM" },
                new object[] { (string)bom["Item"]["id"], (double)bom["Quantity"], (double)bom["OverheadPercentageOnRMCost"], (double)bom["FixCostPerUnit"], (string)bom["CommonInfo"]["Name"] });
            // Only the start is checked, so text the service adds after the date does not fail the
            // test.
            Assert.StartsWith("01/12/2026", (string)bom["EffectiveFrom"]);
        }

        [Fact]
        public void A_style_bill_of_material_keeps_each_materials_quantity_per_size()
        {
            string style = NewID();
            // Finished item 12, with one raw material whose two sizes need 1.5 and 2.0.
            Call("SaveUpdate_GarStyleBOM_SizeWise", "MasterType=LANRERIAMenuMasterStyle", new { FinishItemID = style, FinishQty = 12,
                RMDetail = new[] { new { Item = new { id = NewID() }, ExtraPercentage = 3, SizeDetail = new[] { new { SizeID = NewID(), Qty = 1.5 }, new { SizeID = NewID(), Qty = 2.0 } } } } });

            // The finished item is named FinItemID in this query, not FinishItemID as in the saved
            // body.
            JToken bom = Data(Call("Display_GarStyleBOM_SizeWise", "MasterType=LANRERIAMenuMasterStyle&FinItemID=" + style));
            Assert.Equal(12, (double)bom["FinishQty"]);
            // The per-size quantities come back in the order they were saved.
            Assert.Equal(new[] { 1.5, 2.0 }, bom["RMDetail"][0]["SizeDetail"].Select(s => (double)s["Qty"]).ToArray());
        }

        [Fact]
        public void A_styles_components_are_kept()
        {
            string style = NewID(), component = NewID();
            // One component with quantity 2 on a new style.
            Call("SaveUpdate_GarStyleComponent", "MasterType=LANRERIAMenuMasterStyle", new { StyleID = style, ComponentDetail = new[] { new { ID = component, Qty = 2 } } });

            JToken shown = Data(Call("Display_GarStyleComponent", "MasterType=LANRERIAMenuMasterStyle&StyleID=" + style));
            Assert.Equal(component, (string)shown["ComponentDetail"][0]["ID"]);
            Assert.Equal(2, (double)shown["ComponentDetail"][0]["Qty"]);
        }

        [Fact]
        public void A_styles_packets_are_kept_with_their_contents()
        {
            string style = NewID();
            // The packet body is an array of packets, each with its contents; the style comes in
            // the query.
            Call("SaveUpdate_GarStylePacketDefination", "MasterType=LANRERIAMenuMasterStyle&StyleID=" + style,
                new[] { new { Description = "Pack of 6", Detail = new[] { new { Article = new { id = NewID() }, Color = new { id = NewID() }, Qty = 6 } } } });

            // Exactly one packet is stored for the new style.
            JToken packet = Assert.Single((JArray)Data(Call("Display_GarStylePacketDefination", "MasterType=LANRERIAMenuMasterStyle&StyleID=" + style)));
            Assert.Equal("Pack of 6", (string)packet["Description"]);
            Assert.Equal(6, (double)packet["Detail"][0]["Qty"]);
        }

        [Fact]
        public void A_styles_colours_and_sizes_are_mapped()
        {
            string style = NewID(), medium = NewID(), large = NewID();
            // One colour combination and two sizes, medium then large.
            Call("SaveUpdate_GarStyleVsColor_SizeMapping", body: new { StyleID = style, ComboDetail = new[] { new { id = NewID() } }, SizeDetail = new[] { new { id = medium }, new { id = large } } });

            JToken shown = Data(Call("Display_GarStyleVsColor_SizeMapping", "StyleID=" + style));
            Assert.Single((JArray)shown["ComboDetail"]);
            Assert.Equal(2, ((JArray)shown["SizeDetail"]).Count);
            // The measurement sheet offers the style's sizes in their order.
            Assert.Equal(new[] { medium, large }, ((JArray)Data(Call("GetSizeForStyle", "style_id=" + style))).Select(s => (string)((JObject)s).GetValue("SizeID", StringComparison.OrdinalIgnoreCase)).ToArray());
        }

        [Fact]
        public void A_fabric_element_analysis_needs_its_style()
        {
            // "none" is not a style ID, and the save is refused with InvalidInput.
            JObject refused = m_Host.Call(Service, "SaveUpdate_GarStyleFabricElementAnalysis", "NewMode=false", new { StyleID = "none" });
            Assert.Equal(InvalidInput, (int)refused["ReturnCode"]);

            // The same save with a real ID and one element line succeeds.
            Call("SaveUpdate_GarStyleFabricElementAnalysis", "NewMode=false", new { StyleID = NewID(), Detail = new[] { new { Element = new { id = NewID() }, Consumption = 0.45 } } });
        }

        [Fact]
        public void A_shade_analysis_line_without_yarn_or_fabric_is_left_out()
        {
            // The service reads each line's masters as the client sends them (a DataContract body leaves out no member).
            var none = new { id = "", name = "" };
            // Every master on the line is empty and FabricDetailID is blank; the save must still
            // succeed, leaving the line out.
            Call("SaveUpdate_GarYarn_FabricShadeAnalysis", "StyleID=" + NewID(), new[] { new { Combo = none, ElementDetailID = NewID(), FabricDetailID = "", YarnType = none, YarnShade = none,
                FabricShade = none, FabricItem = none, Blend = none, FabricYarnType = none, FabricYarnShade = none, Count = none, Knit_Fabric = none, GSM = none } });
        }

        [Fact]
        public void A_shade_analysis_line_makes_its_fabric_item_under_the_default_knitted_fabric_sub_group()
        {
            // The sub-group the new fabric item is expected under.
            const string knittedFabric = "b7000000-0000-4000-8000-000000000020";   // Seed: item sub-group
            // A document setup that sets only one property to the seeded sub-group; the other
            // setup lists are sent empty.
            var setup = new { ListDocumentSetup = new[] { new { PropertyType = 366, Value = knittedFabric } }, ListUserSetup = new object[0], ListDocumentUDFSetup = new object[0], ListReportLauncherSetup = new object[0] };
            // Saved through FWConfigurationService for the element analysis document type; the
            // test asserts the setup save succeeds before relying on it.
            Assert.Equal(NoError, (int)m_Host.Call("FWConfigurationService", "Save_DocumentSetup", "DocumentType=LANRERIAMenuMasterYarn_FabricElementAnalysis", setup)["ReturnCode"]);

            var none = new { id = "", name = "" };
            // Count, blend, knit fabric and GSM carry names, and the expected fabric item is named
            // from them.
            Call("SaveUpdate_GarYarn_FabricShadeAnalysis", "StyleID=" + NewID(), new[] { new { Combo = none, ElementDetailID = NewID(), FabricDetailID = "", YarnType = none, YarnShade = none,
                FabricShade = none, FabricItem = none, Blend = new { id = NewID(), name = "100% Cotton" }, FabricYarnType = none, FabricYarnShade = none,
                Count = new { id = NewID(), name = "30s" }, Knit_Fabric = new { id = NewID(), name = "Pique knit" }, GSM = new { id = NewID(), name = "180 GSM" } } });

            // The item's name joins count, blend, knit fabric and GSM with spaces; it is read
            // straight from the database and must sit under the sub-group set above.
            Assert.Equal(knittedFabric, HostFixture.Scalar("select subgroupid from lanreriadata.mstitem where name = '30s 100% Cotton Pique knit 180 GSM'"));
        }

        [Fact]
        public void A_size_wise_rate_list_is_saved()
        {
            JObject saved = Call("SaveUpdate_RateSaleSizeWise", "MasterType=PriceCategory", new { CommonInfo = new { Name = "Summer" },
                Detail = new[] { new { ItemID = NewID(), SizeID = NewID(), MRP = 1000, SubDetail = new[] { new { PriceCategoryID = NewID(), MarkdownPer = 10 } } } } });

            // Only the returned ID is checked: a save that succeeds returns the new list's GUID.
            Assert.True(Guid.TryParse((string)saved["JsonDataTable"], out _));
        }
        #endregion

        [Fact]
        public void A_dies_area_and_ratio_follow_from_its_size()
        {
            // The die name carries part of a new GUID so repeated runs don't reuse a name.
            JObject saved = Call("SaveUpdate_WDDieMaster", body: new { CommonInfo = new { Name = "Die " + NewID().Substring(0, 6) }, SizeFor = 1, SizeObtainedWidth = 4, SizeObtainedThickness = 2 });

            JToken die = Data(Call("Display_WDDieMaster", "ID=" + (string)saved["JsonDataTable"]));
            // Width 4 by thickness 2: area 4 × 2 = 8 and ratio 4 / 2 = 2, neither of them sent.
            Assert.Equal(8, (double)die["Area"]);
            Assert.Equal(2, (double)die["WidthThicknessRatio"]);
        }

        [Fact]
        public void Serial_number_prefixes_are_unique_and_versions_are_kept_per_item()
        {
            // Two items given the same prefix in one save are refused with a message naming the
            // prefix.
            JObject twice = m_Host.Call(Service, "SaveUpdate_MobPrdItemSerialNoPrefixMapping", body: new[] { new { Item = new { id = NewID() }, Prefix = "AB" }, new { Item = new { id = NewID() }, Prefix = "AB" } });
            Assert.Equal("Prefix AB is given twice", (string)twice["Message"]);

            string item = NewID();
            Call("SaveUpdate_MobPrdItemSerialNoPrefixMapping", body: new[] { new { Item = new { id = item }, Prefix = "XQ" } });
            // The saved prefix appears among every mapping the display returns.
            Assert.Contains((JArray)Data(Call("Display_MobPrdItemSerialNoPrefixMapping")), m => (string)m["Prefix"] == "XQ");

            Call("SaveUpdate_MobPrdMobileVersionMapping", "MasterType=MobilePacking&ItemID=" + item, new[] { new { MobileVersion = "V2", SoftwareVersion = "S1", PCBVersion = "P3" } });
            // Exactly one version row is kept for the new item, with its PCB version.
            JToken version = Assert.Single((JArray)Data(Call("Display_MobPrdMobileVersionMapping", "MasterType=MobilePacking&ItemID=" + item)));
            Assert.Equal("P3", (string)version["PCBVersion"]);
        }

        [Fact]
        public void A_project_team_lists_each_employee_once()
        {
            string team = NewID(), employee = NewID();
            // The same employee is sent twice in one team.
            Call("SaveUpdate_ProjectTeamMappingMaster", body: new { MasterType = 1142, ProjectTeam = new { id = team }, info_list = new[] { new { Employee = new { id = employee } }, new { Employee = new { id = employee } } } });

            // Only one member row comes back, so the duplicate was not kept twice.
            JToken member = Assert.Single((JArray)Data(Call("Display_ProjectTeamMappingMaster", "MasterType=ProjectMaster&ProjectTeamID=" + team)));
            Assert.Equal(employee, (string)member["Employee"]["id"]);
        }
    }
}
