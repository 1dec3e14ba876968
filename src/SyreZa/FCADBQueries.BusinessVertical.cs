/*
 * Builds the SQL text for one business-vertical area and files it in two shared tables,
 * m_ListGetSubQuery for reads and m_ListSetSubQuery for writes, each entry keyed by a query
 * subtype and wrapped in a LANRERIAQuery. The text is fixed once it is added; only the {n}
 * placeholders change from call to call, and enum values such as the goods-receipt-note menu type
 * are baked in as integer literals when the text is built. Most saves work as a set: a delete
 * clears a document's or master's child rows, a header query deletes the row by ID and inserts it
 * again, and then each child row is inserted one at a time. A new record and an edited one
 * therefore take the same path, but the child rows must be cleared before they are written again.
 * Several reads take a trailing filter placeholder that the caller fills with either nothing or a
 * clause beginning " And ".
 */
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Catalog queries of the business-vertical service (FWBusinessVerticleService / FWBusinessVerticleFunction).
    /// Column names and aliases are the ones the calling code reads; set queries take their values as parameters
    /// ({n}, in the order the callers build them).
    /// </summary>
    public partial class FCADBQueries
    {
        // Columns a document's or master's number is displayed from.
        private const string VoucherNumberColumns = " H.Prefix, H.VNo, H.Suffix, H.CombinedVNo ";
        /// <summary>
        /// Every query that uses this fragment returns the code prefix under the alias Prefix, so
        /// callers read the same column name whether a row comes from a master or from a voucher
        /// (VoucherNumberColumns also yields H.Prefix). The joined queries qualify the fragment
        /// with MasterCodeColumns.Trim().Replace(", ", ", D.") after writing "D." in front. Traced
        /// through: the fragment trims to "Code, CodePrefix As Prefix, CodeNo", the Replace turns
        /// it into "Code, D.CodePrefix As Prefix, D.CodeNo", and with the leading "D." it reads
        /// "D.Code, D.CodePrefix As Prefix, D.CodeNo". A new column reaches the alias only if it is
        /// separated by exactly ", ".
        /// </summary>
        private const string MasterCodeColumns = " Code, CodePrefix As Prefix, CodeNo ";

        /// <summary>
        /// Registers the read queries. Queries that take one document or master ID filter on
        /// equality, so they return no rows for an unknown ID rather than failing. Queries that
        /// take a filter placeholder put it after a fixed condition (often "1 = 1"), so an empty
        /// filter returns every row and a filter must start with " And ". In header-and-detail
        /// reads, each header column repeats on every detail row, and an inner join means a
        /// document that has no detail rows returns nothing at all.
        /// </summary>
        static partial void AddGetQueriesBusinessVertical()
        {
            #region Garment quality documents
            // {0} document ID: the header on every row, one row per defect line of each roll, rolls together.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.Display_FabricInspection, new LANRERIAQuery(" Select H.ID, H.DivisionID, H.BranchID, H.GodownID, H.BuyerID, H.StyleID, H.VDate, " + VoucherNumberColumns + ", "
                + " H.FabricID, H.ShadeID, H.RecID, H.LotNo, H.TotalRoll, H.InspectedRoll, H.TotalQty, H.InspectedQty, H.ReqWidth, H.ReqGSM, H.ReqInch, H.YarnFabAvg, H.Narration, H.ApprovalStatus, "
                + " D.RollNo, D.GSM, D.Width, D.Weight, D.Yards, D.TotalNoOfPoints, D.PointsPer100Yards, D.Status As DetStatus, D.RelaxtionStart, D.RelaxtionEnd, "
                + " D.TotalDefects, D.Dimension, D.Hole, D.FabricCut, D.Patta, D.NeedleLine, D.Fly, D.ColorStain, D.OilStain, D.Patch, D.DryMarks, D.Bowing, D.Other, D.Remark "
                + " From GarEtFabricInspection H "
                + " Inner Join GarEtFabricInspectionDetail D On D.VID = H.ID "
                + " Where H.ID = '{0}' "
                + " Order By D.RollNo, D.Sequence "));

            // {0} document ID: one row per size of each received item (an item without sizes has one row with no size).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.Display_AccessoriesInspection, new LANRERIAQuery(" Select H.ID, H.DivisionID, H.BranchID, H.DocumentID, H.PartyID, Party.Name As PartyName, H.SubPartyID, SubParty.Name As SubPartyName, "
                + " H.VDate, " + VoucherNumberColumns + ", H.GateEntryNo, H.ApprovalStatus, "
                + " D.ID As DetailID, D.ItemID, MstItem.Name As ItemName, MstItem.Code As ItemCode, D.SubItemID, MstItemSub.Name As SubItemName, D.StyleID, Style.Name As StyleName, D.RecQty, D.Remark, "
                + " S.SizeID, MstSize.Name As SizeName, S.InspectedQty, S.SampleInspected, S.DefectFound, S.Quality As SizeStatus "
                + " From GarEtAccessoriesInspection H "
                + " Inner Join GarEtAccessoriesInspectionDetail D On D.VID = H.ID "
                + " Left Outer Join GarEtAccessoriesInspectionSizeDetail S On S.DetailID = D.ID "
                + " Left Outer Join MstBusinessPartner Party On Party.ID = H.PartyID "
                + " Left Outer Join MstBusinessPartnerSub SubParty On SubParty.ID = H.SubPartyID "
                + " Left Outer Join MstItem On MstItem.ID = D.ItemID "
                + " Left Outer Join MstItemSub On MstItemSub.ID = D.SubItemID "
                + " Left Outer Join MstItem Style On Style.ID = D.StyleID "
                + " Left Outer Join MstCommon MstSize On MstSize.ID = S.SizeID "
                + " Where H.ID = '{0}' "
                + " Order By D.Sequence "));

            // {0} document ID: the header on every row, one row per roll.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.Display_FabricShrinkage, new LANRERIAQuery(" Select H.ID, H.DivisionID, H.BranchID, H.GodownID, H.BuyerID, H.StyleID, H.VDate, " + VoucherNumberColumns + ", "
                + " H.FabricID, H.ShadeID, H.RecID, H.LotNo, H.TotalRoll, H.InspectedRoll, H.TotalQty, H.FabricQuality, H.Narration, H.ApprovalStatus, "
                + " D.RollNo, D.LengthBeforeWash, D.LengthShrinkage, D.GSM, D.WidthBeforeWash, D.WidthShrinkage, D.TroqueBeforeWash, D.TroqueShrinkage, "
                + " D.PRIMARY_SOURCE_LIGHT, D.SECONDARY_SOURCE_LIGHT, D.Colour_bleeding, D.Excessive_Colour_Change, D.Excessive_wrinkling, D.Torque, "
                + " D.Excessive_Pilling, D.Holes, D.Handfeel, D.FINAL_RESULT "
                + " From GarEtFabricShrinkage H "
                + " Inner Join GarEtFabricShrinkageDetail D On D.VID = H.ID "
                + " Where H.ID = '{0}' "
                + " Order By D.Sequence "));

            // {0} document ID.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.Display_SpreadingCutting, new LANRERIAQuery(" Select H.ID, H.DivisionID, H.BranchID, H.GodownID, H.BuyerID, H.SpreaderID, H.StyleID, H.VDate, " + VoucherNumberColumns + ", "
                + " H.LotNo, H.CutterName, H.QAName, H.LayerHeight, H.NoOfSizes, H.PlyCount, H.TotalPcs, H.DefactPer, H.TotalOfNotOK_1, H.TotalOfNotOK_2, H.TotalCuttingDefacts, "
                + " H.Narration, H.ApprovalStatus "
                + " From GarEtSpreadingCuttingQuality H "
                + " Where H.ID = '{0}' "));
            // Display_SpreadingCutting returns only the header, so the screen loads the spreading
            // defect grid separately with this query, using the same document ID as {0}. Rows come
            // back in the Sequence order that SaveGarEtSpreadingDefact wrote, and no master names
            // are joined, so the defect type is read as it was stored.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.Display_SpreadingDefact, new LANRERIAQuery(" Select DefactType, DefactTypeVal, FirstCheck, SecondCheck, Remark From GarEtSpreadingDefact Where VID = '{0}' Order By Sequence "));
            // This is the second grid of a spreading and cutting document, keyed by the same {0}
            // document ID. It carries a defect count per type in place of the first and second
            // checks, and it is ordered by the Sequence written through
            // SaveGarEtSpreadingCuttingDefact.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.Display_SpreadingCuttingDefact, new LANRERIAQuery(" Select DefactType, DefactTypeVal, NoOfDefacts, Remark From GarEtSpreadingCuttingDefact Where VID = '{0}' Order By Sequence "));

            // {0} branch, {1} godown, {2} style, {3} a further filter: the fabric received for the style (goods receipt notes)
            // with its shade and lot, one row per received line.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetFabricOnFabricInspection, new LANRERIAQuery(" Select D.ItemID As FabricID, H.ID As VID, H.CombinedVNo, Fabric.Name As FabricName, Fabric.Code As FabricCode, "
                + " D.SubItemID As ShadeID, Shade.Name As ShadeName, D.LotNo, D.PackQty As Rolls, D.Qty "
                + " From EtBillFile H "
                + " Inner Join EtBillFileItems D On D.VID = H.ID "
                + " Left Outer Join MstItem Fabric On Fabric.ID = D.ItemID "
                + " Left Outer Join MstItemSub Shade On Shade.ID = D.SubItemID "
                + " Where H.VType = " + (int)LANRERIAMenuMaster.GoodsReceiptNote + " And H.BranchID = '{0}' And H.GodownID = '{1}' And D.StyleID = '{2}' {3} "
                + " Order By H.VDate, H.CombinedVNo, Fabric.Name "));

            // {0} branch, {1} godown, {2} style, {3} a further filter: the lots inspected for the style, which spreading
            // takes up, with the quantity passed.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetLotOnSpreadingCutting, new LANRERIAQuery(" Select H.LotNo, H.FabricID, Fabric.Name As FabricName, H.ShadeID, Shade.Name As ShadeName, "
                + " Sum(H.InspectedRoll) As Rolls, Sum(H.InspectedQty) As Qty "
                + " From GarEtFabricInspection H "
                + " Left Outer Join MstItem Fabric On Fabric.ID = H.FabricID "
                + " Left Outer Join MstItemSub Shade On Shade.ID = H.ShadeID "
                + " Where H.BranchID = '{0}' And H.GodownID = '{1}' And H.StyleID = '{2}' {3} "
                + " Group By H.LotNo, H.FabricID, Fabric.Name, H.ShadeID, Shade.Name "
                + " Order By H.LotNo "));

            // {0} branch, {1} the inspection being edited, {2} from date: goods receipt notes not yet inspected (or inspected
            // by this inspection).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetAccessoriesDocumentForInspection, new LANRERIAQuery(" Select H.ID, H.CombinedVNo, H.VDate, H.PartyID, Party.Name As PartyName, H.SubPartyID, SubParty.Name As SubPartyName "
                + " From EtBillFile H "
                + " Left Outer Join MstBusinessPartner Party On Party.ID = H.PartyID "
                + " Left Outer Join MstBusinessPartnerSub SubParty On SubParty.ID = H.SubPartyID "
                + " Where H.VType = " + (int)LANRERIAMenuMaster.GoodsReceiptNote + " And H.BranchID = '{0}' And H.VDate >= '{2}' "
                + " And Not Exists (Select 1 From GarEtAccessoriesInspection I Where I.DocumentID = H.ID And I.ID <> '{1}') "
                + " Order By H.VDate, H.CombinedVNo "));

            // {0} goods receipt note: its lines.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetAccessoriesDetailForInspection, new LANRERIAQuery(" Select D.ItemID, MstItem.Name As ItemName, MstItem.Code As ItemCode, D.SubItemID, MstItemSub.Name As SubItemName, "
                + " D.StyleID, Style.Name As StyleName, D.Qty As RecQty "
                + " From EtBillFileItems D "
                + " Left Outer Join MstItem On MstItem.ID = D.ItemID "
                + " Left Outer Join MstItemSub On MstItemSub.ID = D.SubItemID "
                + " Left Outer Join MstItem Style On Style.ID = D.StyleID "
                + " Where D.VID = '{0}' "
                + " Order By MstItem.Name "));

            // {0} buyer: the buyer's styles (style items mapped to the party).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetStyleForBuyer, new LANRERIAQuery(" Select MstItem.ID, MstItem.Name, MstItem.Code "
                + " From MstItem "
                + " Where MstItem.Inactive = 0 And MstItem.MasterType = " + (int)LANRERIAMenuMaster.LANRERIAMenuMasterStyle
                + " And MstItem.ID In (Select ID1 From MapCommon Where ID2 = '{0}') "
                + " Order By MstItem.Name "));
            #endregion

            #region Garment masters
            // {0} style: its colours (combos), shades and sizes with their names.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.Display_GarStyleVsColor_SizeMapping, new LANRERIAQuery(" Select M.Type, M.ID2, MstCommon.Name As Name2 "
                + " From MapCommon M "
                + " Left Outer Join MstCommon On MstCommon.ID = M.ID2 "
                + " Where M.ID1 = '{0}' And M.Type In (" + (int)LANRERIAMappingType.ColorDetail + ", " + (int)LANRERIAMappingType.ShadeDetail + ", " + (int)LANRERIAMappingType.SizeDetail + ") "
                + " Order By M.Type, M.Sequence "));

            // {0} style, {1} date: each garment type's measurement sheet in force on the date (its latest from that date or before).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayGarMstMeasurementSheet, new LANRERIAQuery(" Select M.StyleID, M.GarmentTypeID, M.EffectiveFrom, M.PointOfMeasurementID, POM.Name As PointOfMeasurementName, "
                + " M.SizeID, MstSize.Name As SizeName, M.Actual, M.Tolerance "
                + " From GarMstMeasurementSheet M "
                + " Left Outer Join MstCommon POM On POM.ID = M.PointOfMeasurementID "
                + " Left Outer Join MstCommon MstSize On MstSize.ID = M.SizeID "
                + " Where M.StyleID = '{0}' "
                + " And M.EffectiveFrom = (Select Max(EffectiveFrom) From GarMstMeasurementSheet Where StyleID = '{0}' And GarmentTypeID = M.GarmentTypeID And EffectiveFrom <= '{1}') "
                + " Order By M.Sequence "));

            // {0} production line.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayGarMstLineStyleCapacity, new LANRERIAQuery(" Select C.ID, C.ItemID, MstItem.Name As StyleName, C.Qty "
                + " From GarMstLineStyleCapacity C "
                + " Left Outer Join MstItem On MstItem.ID = C.ItemID "
                + " Where C.ProductionLineID = '{0}' "
                + " Order By MstItem.Name "));

            // {0} style: its packets' contents in order.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayGarStylePacketDefination, new LANRERIAQuery(" Select P.PacketName, P.ArticleID, Article.Name As ArticleName, P.ColorID, Color.Name As ColorName, P.Qty "
                + " From GarMstStylePacketDefination P "
                + " Left Outer Join MstItem Article On Article.ID = P.ArticleID "
                + " Left Outer Join MstCommon Color On Color.ID = P.ColorID "
                + " Where P.StyleID = '{0}' "
                + " Order By P.Sequence "));

            // {0} finished item (style): one row per raw material and size, raw materials together.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayStyleBOMSizewise, new LANRERIAQuery(" Select B.ID, B.FinItemID, B.FinQty, B.RMItemID, RM.Name As RMItemName, B.RMSubItemID, RMSub.Name As RMSubItemName, "
                + " B.RMUnitID, Unit.Name As RMUnitName, B.StageID, Stage.Name As StageName, B.ExtraPer, S.SizeID, S.Qty, S.Overhead "
                + " From GarMstStyleSizeBOM B "
                + " Left Outer Join GarMstStyleSizeBOMDetail S On S.BOMID = B.ID "
                + " Left Outer Join MstItem RM On RM.ID = B.RMItemID "
                + " Left Outer Join MstItemSub RMSub On RMSub.ID = B.RMSubItemID "
                + " Left Outer Join MstItemUnit Unit On Unit.ID = B.RMUnitID "
                + " Left Outer Join MstCommon Stage On Stage.ID = B.StageID "
                + " Where B.FinItemID = '{0}' "
                + " Order By B.Sequence, S.Sequence "));

            // {0} style.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectStyleComponentDetail, new LANRERIAQuery(" Select C.ComponentID, MstCommon.Name As ComponentName, C.Qty "
                + " From GarMstStyleComponent C "
                + " Left Outer Join MstCommon On MstCommon.ID = C.ComponentID "
                + " Where C.StyleID = '{0}' "
                + " Order By C.Sequence "));

            // {0} a filter on MstItem (" And Name = '...' ").
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectItemID, new LANRERIAQuery(" Select ID From MstItem Where 1 = 1 {0} "));
            #endregion

            #region Embroidery (WD) masters
            // {0} die ID.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayWDMstDie, new LANRERIAQuery(" Select D.ID, D." + MasterCodeColumns.Trim().Replace(", ", ", D.") + ", D.Name, D.Alias, D.Inactive, "
                + " D.DieSupplierID, Supplier.Name As DieSupplierName, D.SupplyDate, D.DieMakerID, Maker.Name As DieMakerName, D.MakingDate, "
                + " D.DieCategoryID, Category.Name As DieCategoryName, D.DieSizeWidth, D.DieSizeThickness, D.DieSizeID, DieSize.Name As DieSizeName, "
                + " D.SubItemID, MstItemSub.Name As SubItemName, D.MetalID, Metal.Name As MetalName, D.PalletSize, D.UnitID, MstItemUnit.Name As UnitName, "
                + " D.PartyID, Party.Name As PartyName, D.SizeFor, D.SizeObtainedWidth, D.SizeObtainedThickness, D.SizeObtainedRadius, D.Area, "
                + " D.WidthThicknessRatio, D.DieWindowsWidth, D.DieWindowsThickness, D.Lead, D.Land, D.ShrinkageWidth, D.ShrinkageThickness "
                + " From WDMstDie D "
                + " Left Outer Join MstBusinessPartner Supplier On Supplier.ID = D.DieSupplierID "
                + " Left Outer Join MstBusinessPartner Maker On Maker.ID = D.DieMakerID "
                + " Left Outer Join MstBusinessPartner Party On Party.ID = D.PartyID "
                + " Left Outer Join MstCommon Category On Category.ID = D.DieCategoryID "
                + " Left Outer Join MstCommon DieSize On DieSize.ID = D.DieSizeID "
                + " Left Outer Join MstCommon Metal On Metal.ID = D.MetalID "
                + " Left Outer Join MstItemSub On MstItemSub.ID = D.SubItemID "
                + " Left Outer Join MstItemUnit On MstItemUnit.ID = D.UnitID "
                + " Where D.ID = '{0}' "));
            #endregion

            #region Mobile-phone production setup
            // {0} a filter (" And ID = '...'").
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMobPrdMstMobileTestingStages, new LANRERIAQuery(" Select ID, Name, " + MasterCodeColumns + ", FLName, Inactive, IsManual "
                + " From MobPrdMstMobileTestingStages Where 1 = 1 {0} Order By Name "));
            // This query takes no placeholder and returns the whole mapping table. That matches
            // its save path, which deletes every row and writes the full list back. The left join
            // keeps a mapping whose item row is gone, but its ItemName is null, and SQL Server
            // sorts such rows first in ascending order.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMobPrdMstItemSerialNoPrefixMapping, new LANRERIAQuery(" Select M.ID, M.ItemID, MstItem.Name As ItemName, M.Prefix "
                + " From MobPrdMstItemSerialNoPrefixMapping M "
                + " Left Outer Join MstItem On MstItem.ID = M.ItemID "
                + " Order By MstItem.Name "));
            // {0} item.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMobileVersionMapping, new LANRERIAQuery(" Select ID, ItemID, MobileVersion, SoftwareVersion, PCBVersion "
                + " From MobPrdMstMobileVersionMapping Where ItemID = '{0}' Order By MobileVersion "));
            #endregion

            #region Project setup
            // {0} a filter (" And PG.ID = '...'"): the group with its ledgers' names.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstProjectGroup, new LANRERIAQuery(" Select PG.ID, PG." + MasterCodeColumns.Trim().Replace(", ", ", PG.") + ", PG.Name, PG.FLName, PG.Inactive, "
                + " PG.GLID, GL.Name As Ledger, PG.SLID, SL.Name As SubLedger, PG.GLIDRet, GLRet.Name As ReturnLedger, PG.SLIDRet, SLRet.Name As ReturnSubLedger, "
                + " PG.UnbilledGLID, UGL.Name As UnbilledSalesLedger, PG.UnbilledSLID, USL.Name As UnbilledSalesSubLedger "
                + " From MstProjectGroup PG "
                + " Left Outer Join MstLedger GL On GL.ID = PG.GLID "
                + " Left Outer Join MstSubLedger SL On SL.ID = PG.SLID "
                + " Left Outer Join MstLedger GLRet On GLRet.ID = PG.GLIDRet "
                + " Left Outer Join MstSubLedger SLRet On SLRet.ID = PG.SLIDRet "
                + " Left Outer Join MstLedger UGL On UGL.ID = PG.UnbilledGLID "
                + " Left Outer Join MstSubLedger USL On USL.ID = PG.UnbilledSLID "
                + " Where 1 = 1 {0} "));

            // {0} project ID.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstProject, new LANRERIAQuery(" Select P.ID, P." + MasterCodeColumns.Trim().Replace(", ", ", P.") + ", P.Name, P.FLName, P.Inactive, "
                + " P.ProjectGroupID, PG.Name As ProjectGroupName, P.PartyID, Party.Name As PartyName, P.BranchID, Branch.Name As BranchName, "
                + " P.StartDate, P.EndDate, P.ProjectValue, P.Remark "
                + " From MstProject P "
                + " Left Outer Join MstProjectGroup PG On PG.ID = P.ProjectGroupID "
                + " Left Outer Join MstBusinessPartner Party On Party.ID = P.PartyID "
                + " Left Outer Join MstBranchWarehouse Branch On Branch.ID = P.BranchID "
                + " Where P.ID = '{0}' "));

            // {0} a filter (" And MstProjectSite.ID = '...'").
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstProjectSite, new LANRERIAQuery(" Select MstProjectSite.ID, MstProjectSite.Name, MstProjectSite." + MasterCodeColumns.Trim().Replace(", ", ", MstProjectSite.") + ", "
                + " MstProjectSite.BranchID, Branch.Name As BranchName, MstProjectSite.Address1, MstProjectSite.Address2, MstProjectSite.Address3, MstProjectSite.Pin, "
                + " MstProjectSite.CityID, MstCity.Name As CityName, MstProjectSite.StateID, MstState.Name As StateName, MstProjectSite.CountryID, MstCountry.Name As CountryName, "
                + " MstProjectSite.CellNo, MstProjectSite.PhoneNo, MstProjectSite.FaxNo, MstProjectSite.Email, "
                + " MstProjectSite.SiteTypeID, SiteType.Name As SiteTypeName, MstProjectSite.ProjectID, MstProject.Name As Project, "
                + " MstProjectSite.Longitude, MstProjectSite.Latitude "
                + " From MstProjectSite "
                + " Left Outer Join MstBranchWarehouse Branch On Branch.ID = MstProjectSite.BranchID "
                + " Left Outer Join MstCity On MstCity.ID = MstProjectSite.CityID "
                + " Left Outer Join MstState On MstState.ID = MstProjectSite.StateID "
                + " Left Outer Join MstCountry On MstCountry.ID = MstProjectSite.CountryID "
                + " Left Outer Join MstCommon SiteType On SiteType.ID = MstProjectSite.SiteTypeID "
                + " Left Outer Join MstProject On MstProject.ID = MstProjectSite.ProjectID "
                + " Where 1 = 1 {0} "));

            // {0} project team, {1} menu type: the team's employees.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayProjectTeamMapping, new LANRERIAQuery(" Select M.ID, M.SalesManID, PayMstEmployee.Name As EmployeeName "
                + " From MstSalesTeamMapping M "
                + " Left Outer Join PayMstEmployee On PayMstEmployee.ID = M.SalesManID "
                + " Where M.ParentID = '{0}' And M.Type = {1} "
                + " Order By PayMstEmployee.Name "));
            #endregion
        }

        static partial void AddSetQueriesBusinessVertical()
        {
            #region Masion influencer app
            // Inf_Influencer_Master: {0}..{22} (FWBusinessVerticleFunction.InfluencerParameters), attachments @bin0..@bin3.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveUpdateInfluencerMaster, new LANRERIAQuery(
                "Insert Into Inf_Influencer_Master (ID, Name, MobileNo, EmailID, Address1, Address2, Address3, CityID, StateID, CountryID, TerritoryID, "
                + "BankName, BankBranchName, BankAccNumber, BankIFSC, TypeOfAccount, BankAccHolderName, Remarks, AdharCardNo, PanCardNo, BrandID, Approve_Status, CreatedOn, "
                + "AdharCardNoAttachment, CancelledChequeAttachment, PanCardNoAttachment, ProfileAttachment) "
                + "Values ('{0}', N'{1}', N'{2}', N'{3}', N'{4}', N'{5}', N'{6}', '{7}', '{8}', '{9}', '{10}', N'{11}', N'{12}', N'{13}', N'{14}', N'{15}', N'{16}', N'{17}', "
                + "N'{18}', N'{19}', '{20}', {21}, '{22}', @bin0, @bin1, @bin2, @bin3)"));
            // The same parameters; the approval, brand and registration date stay, an attachment not sent stays.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateInfluencerProfile, new LANRERIAQuery(
                "Update Inf_Influencer_Master Set Name = N'{1}', MobileNo = N'{2}', EmailID = N'{3}', Address1 = N'{4}', Address2 = N'{5}', Address3 = N'{6}', "
                + "CityID = '{7}', StateID = '{8}', CountryID = '{9}', TerritoryID = '{10}', BankName = N'{11}', BankBranchName = N'{12}', BankAccNumber = N'{13}', "
                + "BankIFSC = N'{14}', TypeOfAccount = N'{15}', BankAccHolderName = N'{16}', Remarks = N'{17}', AdharCardNo = N'{18}', PanCardNo = N'{19}', "
                + "AdharCardNoAttachment = IsNull(@bin0, AdharCardNoAttachment), CancelledChequeAttachment = IsNull(@bin1, CancelledChequeAttachment), "
                + "PanCardNoAttachment = IsNull(@bin2, PanCardNoAttachment), ProfileAttachment = IsNull(@bin3, ProfileAttachment) "
                + "Where ID = '{0}'"));
            // {0} influencer, {1} status, {2} approver, {3} remark.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateInfluencerStatus, new LANRERIAQuery(
                "Update Inf_Influencer_Master Set Approve_Status = {1}, ApprovedBy = '{2}', ApproveRemark = N'{3}', Approved_date = GETDATE() Where ID = '{0}'"));
            // {0} ID, {1} influencer, {2} date, {3} item, {4} stockist, {5} quantity, {6} points (a redemption's), {7} kind,
            // {8} approval, {9} approver. A purchase earns the points of the influencer's territory scheme in force on its
            // date: Rate for every Qty.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveInfluencerPurchase, new LANRERIAQuery(
                "Insert Into Inf_Influencer_Purchase (ID, Inf_ID, VDate, ItemID, StockistID, Qty, PointsEarned, Tran_Type, Approve_Status, App_UserID) "
                + "Values ('{0}', '{1}', '{2}', '{3}', '{4}', {5}, "
                + "Case When {7} = " + (int)LANRERIAInfluencerPurchaseTran_Type.PURCHASE + " Then IsNull((Select Top 1 Round({5} * S.Rate / S.Qty, 2) From inf_scheme S "
                + "Where S.Qty > 0 And S.Edate <= '{2}' And S.TerritoryID = (Select Top 1 TerritoryID From Inf_Influencer_Master Where ID = '{1}') Order By S.Edate Desc), 0) "
                + "Else {6} End, {7}, {8}, '{9}')"));
            // {0} purchase, {1} approving stockist, {2} status, {3} date, {4} remark.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateInfluencerPurchase, new LANRERIAQuery(
                "Update Inf_Influencer_Purchase Set App_UserID = '{1}', Approve_Status = {2}, Approved_date = '{3}', Remarks = N'{4}' Where ID = '{0}'"));
            // {0} ID, {1} influencer, {2} name, {3} login time, {4} logout time, {5} session, {6} last activity.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveInfluencerLoginLog, new LANRERIAQuery(
                "Insert Into Inf_LoginLog (ID, InfluencerID, InfluencerName, LoginTime, LogoutTime, SessionID, LastActivityTime) "
                + "Values ('{0}', '{1}', N'{2}', '{3}', '{4}', '{5}', '{6}')"));
            #endregion

            #region Garment quality documents
            // This clears the roll lines of one fabric inspection ({0} is the document ID stored
            // in VID). It has to run before the detail lines are inserted again, because
            // SaveGarEtFabricInspection replaces only the header row. Without it, the old rolls
            // would stay next to the new ones, and Display_FabricInspection would list both.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtFabricInspectionSecondary, new LANRERIAQuery("Delete From GarEtFabricInspectionDetail Where VID = '{0}'"));
            // The delete and the insert run as one batch, so the same call saves a new inspection
            // or overwrites an edited one. Placeholder map: {1} division, {2} branch, {3} date,
            // {4} combined number, {5} prefix, {6} number, {7} suffix, {8} godown, {9} buyer, {10}
            // style, {11} fabric, {12} shade, {13} receipt, {14} lot, {15} to {22} the numeric
            // roll, quantity and requirement figures, {23} narration and {24} approval status.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarEtFabricInspection, new LANRERIAQuery(
                "Delete From GarEtFabricInspection Where ID = '{0}'; "
                + "Insert Into GarEtFabricInspection (ID, DivisionID, BranchID, VDate, CombinedVNo, Prefix, VNo, Suffix, GodownID, BuyerID, StyleID, FabricID, ShadeID, RecID, "
                + "LotNo, TotalRoll, InspectedRoll, TotalQty, InspectedQty, ReqWidth, ReqGSM, ReqInch, YarnFabAvg, Narration, ApprovalStatus) "
                + "Values ('{0}', '{1}', '{2}', '{3}', N'{4}', N'{5}', {6}, N'{7}', '{8}', '{9}', '{10}', '{11}', '{12}', '{13}', N'{14}', {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, N'{23}', {24})"));
            // This inserts one defect line per call. {1} is the header ID, the value the detail
            // delete and the display join use. {2} is the Sequence that orders lines within a
            // roll, since the display sorts by RollNo and then Sequence. {11} and {12} are the
            // quoted relaxation start and end, and {26} is the Unicode remark. Every other value
            // from {3} to {25} is a bare number, including Status.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarEtFabricInspectionDetail, new LANRERIAQuery(
                "Insert Into GarEtFabricInspectionDetail (ID, VID, Sequence, RollNo, GSM, Width, Weight, Yards, TotalNoOfPoints, PointsPer100Yards, Status, RelaxtionStart, RelaxtionEnd, "
                + "TotalDefects, Dimension, Hole, FabricCut, Patta, NeedleLine, Fly, ColorStain, OilStain, Patch, DryMarks, Bowing, Other, Remark) "
                + "Values ('{0}', '{1}', {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, '{11}', '{12}', {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, N'{26}')"));

            // This removes both child levels of an accessories inspection by document ID. Size
            // rows go first, so at no point between the two statements is a size row left pointing
            // at an item line that has been removed. Run it before the item lines and their sizes
            // are inserted again, because the header save does not touch either table.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtAccessoriesInspectionSecondary, new LANRERIAQuery(
                "Delete From GarEtAccessoriesInspectionSizeDetail Where VID = '{0}'; Delete From GarEtAccessoriesInspectionDetail Where VID = '{0}'"));
            // {8} is the goods receipt note being inspected. GetAccessoriesDocumentForInspection
            // hides any receipt note that another inspection references, so saving this header
            // claims the note for this inspection, while an edit of the same inspection can still
            // see it. Placeholders {1} to {7} follow the same voucher layout as the fabric
            // inspection header, and {11} is the gate entry number as Unicode text.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarEtAccessoriesInspection, new LANRERIAQuery(
                "Delete From GarEtAccessoriesInspection Where ID = '{0}'; "
                + "Insert Into GarEtAccessoriesInspection (ID, DivisionID, BranchID, VDate, CombinedVNo, Prefix, VNo, Suffix, DocumentID, PartyID, SubPartyID, GateEntryNo, ApprovalStatus) "
                + "Values ('{0}', '{1}', '{2}', '{3}', N'{4}', N'{5}', {6}, N'{7}', '{8}', '{9}', '{10}', N'{11}', {12})"));
            // {0} becomes the line's ID, and the size rows refer back to it through their
            // DetailID. The caller therefore has to insert the line and then pass the same ID to
            // SaveGarEtAccessoriesInspectionSizeDetail. {2} is the Sequence that
            // Display_AccessoriesInspection orders by, {6} is the received quantity as a number,
            // and {7} is the Unicode remark.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarEtAccessoriesInspectionDetail, new LANRERIAQuery(
                "Insert Into GarEtAccessoriesInspectionDetail (ID, VID, Sequence, ItemID, SubItemID, StyleID, RecQty, Remark) "
                + "Values ('{0}', '{1}', {2}, '{3}', '{4}', '{5}', {6}, N'{7}')"));
            // {1} is the document ID, which lets the secondary delete remove these rows by
            // document. {2} is the item line's ID from SaveGarEtAccessoriesInspectionDetail, which
            // is what the display joins on. The display uses a left join, so a line with no size
            // rows still shows once with a null size. {4} to {7} are numbers, and Quality comes
            // back under the alias SizeStatus.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarEtAccessoriesInspectionSizeDetail, new LANRERIAQuery(
                "Insert Into GarEtAccessoriesInspectionSizeDetail (ID, VID, DetailID, SizeID, InspectedQty, SampleInspected, DefectFound, Quality) "
                + "Values ('{0}', '{1}', '{2}', '{3}', {4}, {5}, {6}, {7})"));

            // This clears the roll rows of one shrinkage document by its ID ({0} as VID).
            // SaveGarEtFabricShrinkage replaces only its header, so run this before the rolls are
            // inserted again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteGarFabricShrinkageDetail, new LANRERIAQuery("Delete From GarEtFabricShrinkageDetail Where VID = '{0}'"));
            // This header shares the voucher layout of the fabric inspection ({1} to {14}). From
            // there it differs: {15} to {17} are total rolls, inspected rolls and total quantity,
            // {18} is FabricQuality stored as Unicode text, {19} is the narration and {20} is the
            // approval status. There is no inspected-quantity or required-width, GSM or inch
            // column.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarEtFabricShrinkage, new LANRERIAQuery(
                "Delete From GarEtFabricShrinkage Where ID = '{0}'; "
                + "Insert Into GarEtFabricShrinkage (ID, DivisionID, BranchID, VDate, CombinedVNo, Prefix, VNo, Suffix, GodownID, BuyerID, StyleID, FabricID, ShadeID, RecID, "
                + "LotNo, TotalRoll, InspectedRoll, TotalQty, FabricQuality, Narration, ApprovalStatus) "
                + "Values ('{0}', '{1}', '{2}', '{3}', N'{4}', N'{5}', {6}, N'{7}', '{8}', '{9}', '{10}', '{11}', '{12}', '{13}', N'{14}', {15}, {16}, {17}, N'{18}', N'{19}', {20})"));
            // Every value from {2} to {20} is written bare, so each one has to be numeric. That
            // includes the light-source checks, the yes/no style checks and FINAL_RESULT. {2} is
            // Sequence, which is the only ordering Display_FabricShrinkage applies to the rolls;
            // RollNo is stored but not used for sorting.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarEtFabricShrinkageDetail, new LANRERIAQuery(
                "Insert Into GarEtFabricShrinkageDetail (ID, VID, Sequence, RollNo, LengthBeforeWash, LengthShrinkage, GSM, WidthBeforeWash, WidthShrinkage, TroqueBeforeWash, TroqueShrinkage, "
                + "PRIMARY_SOURCE_LIGHT, SECONDARY_SOURCE_LIGHT, Colour_bleeding, Excessive_Colour_Change, Excessive_wrinkling, Torque, Excessive_Pilling, Holes, Handfeel, FINAL_RESULT) "
                + "Values ('{0}', '{1}', {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20})"));

            // This clears both defect grids of a spreading and cutting document with its {0} ID.
            // The header save replaces only GarEtSpreadingCuttingQuality, so this must come before
            // SaveGarEtSpreadingDefact and SaveGarEtSpreadingCuttingDefact are run again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteGarEtSpreadingCuttingDetail, new LANRERIAQuery(
                "Delete From GarEtSpreadingDefact Where VID = '{0}'; Delete From GarEtSpreadingCuttingDefact Where VID = '{0}'"));
            // {12} lot, {13} cutter name and {14} QA name are stored as Unicode text rather than
            // as master IDs. {15} to {22} are the numeric layer, size, ply, piece and defect
            // totals, {23} is the narration and {24} is the approval status. The totals are
            // written as the caller passes them and are not derived here from the defect rows.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarEtSpreadingCutting, new LANRERIAQuery(
                "Delete From GarEtSpreadingCuttingQuality Where ID = '{0}'; "
                + "Insert Into GarEtSpreadingCuttingQuality (ID, DivisionID, BranchID, VDate, CombinedVNo, Prefix, VNo, Suffix, GodownID, BuyerID, SpreaderID, StyleID, LotNo, CutterName, QAName, "
                + "LayerHeight, NoOfSizes, PlyCount, TotalPcs, DefactPer, TotalOfNotOK_1, TotalOfNotOK_2, TotalCuttingDefacts, Narration, ApprovalStatus) "
                + "Values ('{0}', '{1}', '{2}', '{3}', N'{4}', N'{5}', {6}, N'{7}', '{8}', '{9}', '{10}', '{11}', N'{12}', N'{13}', N'{14}', {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, N'{23}', {24})"));
            // This inserts one row of the spreading defect grid. {2} is the Sequence that
            // Display_SpreadingDefact orders by, {3} is the defect type as Unicode text, and {4}
            // to {6} are its value and the first and second check, all numeric.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarEtSpreadingDefact, new LANRERIAQuery(
                "Insert Into GarEtSpreadingDefact (ID, VID, Sequence, DefactType, DefactTypeVal, FirstCheck, SecondCheck, Remark) "
                + "Values ('{0}', '{1}', {2}, N'{3}', {4}, {5}, {6}, N'{7}')"));
            // This is the cutting defect grid. It has the same layout as the spreading grid except
            // that {5} is the number of defects and {6} is the remark.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarEtSpreadingCuttingDefact, new LANRERIAQuery(
                "Insert Into GarEtSpreadingCuttingDefact (ID, VID, Sequence, DefactType, DefactTypeVal, NoOfDefacts, Remark) "
                + "Values ('{0}', '{1}', {2}, N'{3}', {4}, {5}, N'{6}')"));
            #endregion

            #region Garment masters
            // {0} size set.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteSizeSetMaster, new LANRERIAQuery("Delete From GarMstSizeSet Where MasterID = '{0}'"));
            // {0} ID, {1} size set, {2} its name, {3} size, {4} sequence, {5} inactive.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarmentSizeSetMaster, new LANRERIAQuery(
                "Insert Into GarMstSizeSet (ID, MasterID, Description, SizeID, Sequence, Inactive) Values ('{0}', '{1}', N'{2}', '{3}', {4}, {5})"));

            // This removes all element rows of the style given as {0}, so that the full list can
            // be written again through SaveGarMstStyleElementDetail. Any row the caller does not
            // send back is gone after the save.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteGarStyleElementDetailByStyle, new LANRERIAQuery("Delete From GarMstStyleElementDetail Where StyleID = '{0}'"));
            // {2} is the caller's sequence, {3} to {6} are the element, combo, fabric and GSM IDs,
            // all quoted, {7} is the consumption as a number, and {8} is the Unicode remark.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarMstStyleElementDetail, new LANRERIAQuery(
                "Insert Into GarMstStyleElementDetail (ID, StyleID, Sequence, ElementID, ComboID, FabricID, GSMID, Consumption, Remark) "
                + "Values ('{0}', '{1}', {2}, '{3}', '{4}', '{5}', '{6}', {7}, N'{8}')"));

            // {0} style.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteGarMstFabricShadeDetail, new LANRERIAQuery("Delete From GarMstFabricShadeDetail Where StyleID = '{0}'"));
            // All twelve values are quoted IDs: the style, the combo, the element and fabric
            // detail rows, and the yarn, shade, blend and fabric masters. No sequence is stored,
            // and no numeric placeholder appears. Rows for the style are cleared first by
            // DeleteGarMstFabricShadeDetail.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarMstFabricShadeDetail, new LANRERIAQuery(
                "Insert Into GarMstFabricShadeDetail (ID, StyleID, ComboID, ElementDetailID, FabricDetailID, YarnTypeID, YarnShadeID, FabricShadeID, FabricItemID, BlendID, FabricYarnTypeID, FabricYarnShadeID) "
                + "Values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}', '{11}')"));

            // {0} style, {1} effective from, {2} garment type.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteGarMstMeasurementSheet, new LANRERIAQuery("Delete From GarMstMeasurementSheet Where StyleID = '{0}' And EffectiveFrom = '{1}' And GarmentTypeID = '{2}'"));
            // Sequence is counted at insert time as the number of rows already saved for the same
            // style and effective date, plus one. Sheets must therefore be inserted one row at a
            // time after the delete. The count spans every garment type on that date, so three
            // rows of one type get 1 to 3, and a second type saved next gets 4 and 5. Actual and
            // Tolerance are stored as Unicode text. DisplayGarMstMeasurementSheet returns, for
            // each garment type, the sheet with the latest EffectiveFrom on or before its date.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarMstMeasurementSheet, new LANRERIAQuery(
                "Insert Into GarMstMeasurementSheet (ID, StyleID, GarmentTypeID, EffectiveFrom, PointOfMeasurementID, SizeID, Actual, Tolerance, Sequence) "
                + "Values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', N'{6}', N'{7}', (Select Count(*) + 1 From GarMstMeasurementSheet Where StyleID = '{1}' And EffectiveFrom = '{3}'))"));

            // {0} production line.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteGarMstLineStyleCapacity, new LANRERIAQuery("Delete From GarMstLineStyleCapacity Where ProductionLineID = '{0}'"));
            // This writes one style capacity row for a production line. {3} is a numeric quantity.
            // The line's previous rows are removed first by DeleteGarMstLineStyleCapacity, and
            // DisplayGarMstLineStyleCapacity returns them sorted by style name.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveGarMstLineStyleCapacity, new LANRERIAQuery(
                "Insert Into GarMstLineStyleCapacity (ID, ProductionLineID, ItemID, Qty) Values ('{0}', '{1}', '{2}', {3})"));

            // {0} style.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteSylePacketDefination, new LANRERIAQuery("Delete From GarMstStylePacketDefination Where StyleID = '{0}'"));
            // {2} is the packet name as Unicode text, {3} and {4} are the article and colour IDs,
            // {5} is the quantity, and {6} is the caller's sequence, which is the order
            // DisplayGarStylePacketDefination reads back.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveStylePacketDefination, new LANRERIAQuery(
                "Insert Into GarMstStylePacketDefination (ID, StyleID, PacketName, ArticleID, ColorID, Qty, Sequence) Values ('{0}', '{1}', N'{2}', '{3}', '{4}', {5}, {6})"));

            // {0} finished item (style).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteStyleSizeBOM, new LANRERIAQuery(
                "Delete From GarMstStyleSizeBOMDetail Where FinItemID = '{0}'; Delete From GarMstStyleSizeBOM Where FinItemID = '{0}'"));
            // This writes one raw-material row of a style's size-wise bill of materials. Its {0}
            // ID becomes the BOMID of that row's size rows in SaveStyleSizeBomDetail. {3} is the
            // caller's sequence, {4} to {7} are the material, sub-item, unit and stage IDs, and
            // {8} is ExtraPer as a number. DeleteStyleSizeBOM clears both tables by finished item
            // first.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveStyleSizeBom, new LANRERIAQuery(
                "Insert Into GarMstStyleSizeBOM (ID, FinItemID, FinQty, Sequence, RMItemID, RMSubItemID, RMUnitID, StageID, ExtraPer) "
                + "Values ('{0}', '{1}', {2}, {3}, '{4}', '{5}', '{6}', '{7}', {8})"));
            // Sequence is counted per BOMID as the rows already present plus one, so inserting S,
            // M and L for one material gives 1, 2 and 3. DisplayStyleBOMSizewise sorts by material
            // sequence and then by this value. {2} repeats the finished item so that
            // DeleteStyleSizeBOM can remove these rows by item without going through the header
            // table.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveStyleSizeBomDetail, new LANRERIAQuery(
                "Insert Into GarMstStyleSizeBOMDetail (ID, BOMID, FinItemID, SizeID, Qty, Overhead, Sequence) "
                + "Values ('{0}', '{1}', '{2}', '{3}', {4}, {5}, (Select Count(*) + 1 From GarMstStyleSizeBOMDetail Where BOMID = '{1}'))"));

            // {0} style.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteSyleVsComponent, new LANRERIAQuery("Delete From GarMstStyleComponent Where StyleID = '{0}'"));
            // {3} is the component quantity as a number, and {4} is the caller's sequence that
            // SelectStyleComponentDetail orders by. DeleteSyleVsComponent removes every component
            // of the style before these rows are written again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveStyleVsComponent, new LANRERIAQuery(
                "Insert Into GarMstStyleComponent (ID, StyleID, ComponentID, Qty, Sequence) Values ('{0}', '{1}', '{2}', {3}, {4})"));

            // {0} rate list.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstSizeRateDetail, new LANRERIAQuery("Delete From MstRateSizeDetail Where MasterID = '{0}'"));
            // The rate list header is deleted and inserted again in one batch. {2} MasterType and
            // {3} Inactive are numeric. Its size rows are not touched here:
            // DeleteMstSizeRateDetail has to clear them before SaveMstRateSizeDetail inserts them
            // again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstRateSize, new LANRERIAQuery(
                "Delete From MstRateSize Where ID = '{0}'; Insert Into MstRateSize (ID, Name, MasterType, Inactive) Values ('{0}', N'{1}', {2}, {3})"));
            // This inserts one price row of the list given as {1}, for an item, size and price
            // category. {5} MRP, {6} rate and {7} markdown percentage are bare numbers.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstRateSizeDetail, new LANRERIAQuery(
                "Insert Into MstRateSizeDetail (ID, MasterID, ItemID, SizeID, PriceCatID, MRP, Rate, MarkdownPer) Values ('{0}', '{1}', '{2}', '{3}', '{4}', {5}, {6}, {7})"));
            #endregion

            #region Embroidery (WD) masters
            // Placeholder map: {1} to {3} are the code, prefix and numeric code number, {4} name,
            // {5} alias and {6} the numeric inactive flag. {8} and {10} are the supply and making
            // dates, and the remaining IDs are quoted. {12} and {13} are the numeric die width and
            // thickness, and {17} PalletSize is Unicode text. Every value from {20} to {31} is a
            // bare number, running from SizeFor through ShrinkageThickness. DisplayWDMstDie reads
            // CodePrefix back under the alias Prefix.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveWDMstDie, new LANRERIAQuery(
                "Delete From WDMstDie Where ID = '{0}'; "
                + "Insert Into WDMstDie (ID, Code, CodePrefix, CodeNo, Name, Alias, Inactive, DieSupplierID, SupplyDate, DieMakerID, MakingDate, DieCategoryID, DieSizeWidth, DieSizeThickness, "
                + "DieSizeID, SubItemID, MetalID, PalletSize, UnitID, PartyID, SizeFor, SizeObtainedWidth, SizeObtainedThickness, SizeObtainedRadius, Area, WidthThicknessRatio, "
                + "DieWindowsWidth, DieWindowsThickness, Lead, Land, ShrinkageWidth, ShrinkageThickness) "
                + "Values ('{0}', N'{1}', N'{2}', {3}, N'{4}', N'{5}', {6}, '{7}', '{8}', '{9}', '{10}', '{11}', {12}, {13}, '{14}', '{15}', '{16}', N'{17}', '{18}', '{19}', {20}, "
                + "{21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31})"));
            #endregion

            #region Mobile-phone production setup
            // The stage row is deleted and inserted again by {0}. {3} is the numeric code number,
            // {6} Inactive and {7} IsManual are bare flags, and the names go in as Unicode text.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMobPrdMstMobileTestingStages, new LANRERIAQuery(
                "Delete From MobPrdMstMobileTestingStages Where ID = '{0}'; "
                + "Insert Into MobPrdMstMobileTestingStages (ID, Code, CodePrefix, CodeNo, Name, FLName, Inactive, IsManual) Values ('{0}', N'{1}', N'{2}', {3}, N'{4}', N'{5}', {6}, {7})"));
            // No placeholder is used: every prefix mapping is removed. Saving the mapping list
            // therefore means running this once and then SaveMobPrdMstItemSerialNoPrefixMapping
            // for each row the user keeps. Any mapping not sent again is lost.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMobPrdMstItemSerialNoPrefixMappingAll, new LANRERIAQuery("Delete From MobPrdMstItemSerialNoPrefixMapping"));
            // This inserts one mapping row. {2} is the serial-number prefix, stored as Unicode
            // text for the item given as {1}.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMobPrdMstItemSerialNoPrefixMapping, new LANRERIAQuery(
                "Insert Into MobPrdMstItemSerialNoPrefixMapping (ID, ItemID, Prefix) Values ('{0}', '{1}', N'{2}')"));
            // {0} item.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMobPrdMobileVersionMapping, new LANRERIAQuery("Delete From MobPrdMstMobileVersionMapping Where ItemID = '{0}'"));
            // This inserts one version row of the item given as {1}. The mobile, software and PCB
            // versions are all stored as Unicode text, and the item's earlier rows are removed
            // first by DeleteMobPrdMobileVersionMapping.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMobPrdMobileVersionMapping, new LANRERIAQuery(
                "Insert Into MobPrdMstMobileVersionMapping (ID, ItemID, MobileVersion, SoftwareVersion, PCBVersion) Values ('{0}', '{1}', N'{2}', N'{3}', N'{4}')"));
            #endregion

            #region Project setup
            // After the code and name fields, {7} to {12} are six ledger IDs in pairs of ledger
            // and sub-ledger: the normal pair, the return pair and the unbilled-sales pair. This
            // is the order DisplayMstProjectGroup returns them in, under the aliases Ledger,
            // SubLedger, ReturnLedger and so on.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstProjectGroup, new LANRERIAQuery(
                "Delete From MstProjectGroup Where ID = '{0}'; "
                + "Insert Into MstProjectGroup (ID, Code, CodePrefix, CodeNo, Name, FLName, Inactive, GLID, SLID, GLIDRet, SLIDRet, UnbilledGLID, UnbilledSLID) "
                + "Values ('{0}', N'{1}', N'{2}', {3}, N'{4}', N'{5}', {6}, '{7}', '{8}', '{9}', '{10}', '{11}', '{12}')"));
            // {7} to {9} are the project group, party and branch IDs, {10} and {11} are the quoted
            // start and end dates, {12} ProjectValue is a bare number, and {13} is the Unicode
            // remark.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstProject, new LANRERIAQuery(
                "Delete From MstProject Where ID = '{0}'; "
                + "Insert Into MstProject (ID, Code, CodePrefix, CodeNo, Name, FLName, Inactive, ProjectGroupID, PartyID, BranchID, StartDate, EndDate, ProjectValue, Remark) "
                + "Values ('{0}', N'{1}', N'{2}', {3}, N'{4}', N'{5}', {6}, '{7}', '{8}', '{9}', '{10}', '{11}', {12}, N'{13}')"));
            // The column order here differs from DisplayMstProjectSite, so the placeholders follow
            // this list. {5} is the numeric inactive flag, {6} to {8} are the branch, project and
            // site type, {9} to {12} are the address lines and pin as text, and {13} to {15} are
            // the city, state and country IDs. The phone numbers, email, longitude and latitude
            // ({16} to {21}) are Unicode text.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstProjectSiteNew, new LANRERIAQuery(
                "Delete From MstProjectSite Where ID = '{0}'; "
                + "Insert Into MstProjectSite (ID, Code, CodePrefix, CodeNo, Name, Inactive, BranchID, ProjectID, SiteTypeID, Address1, Address2, Address3, Pin, CityID, StateID, CountryID, "
                + "CellNo, PhoneNo, FaxNo, Email, Longitude, Latitude) "
                + "Values ('{0}', N'{1}', N'{2}', {3}, N'{4}', {5}, '{6}', '{7}', '{8}', N'{9}', N'{10}', N'{11}', N'{12}', '{13}', '{14}', '{15}', N'{16}', N'{17}', N'{18}', N'{19}', N'{20}', N'{21}')"));
            // {0} project team.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteSalesTeamMapping, new LANRERIAQuery("Delete From MstSalesTeamMapping Where ParentID = '{0}'"));
            // {3} is stored as Type, and DisplayProjectTeamMapping reads back only the rows whose
            // Type equals its {1}. DeleteSalesTeamMapping, however, clears every row under the
            // parent ID whatever its Type.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveSalesTeamMapping, new LANRERIAQuery(
                "Insert Into MstSalesTeamMapping (ID, ParentID, SalesManID, Type) Values ('{0}', '{1}', '{2}', {3})"));
            #endregion
        }
    }
}
