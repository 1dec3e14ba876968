/*
 * Exposes service operations that save and display fabric inspection, accessories inspection and
 * fabric shrinkage vouchers, plus a save for spreading and cutting. Each save checks its input for
 * null, gets the request context from APIExtendedData.GetExtendedData and passes both to the
 * matching FWBusinessVerticleFunction method. Each display loads one flat DataSet by voucher ID
 * and the context's database name, then builds the voucher object. It copies the header fields
 * from the first row and groups all rows into nested detail lists. DisplayVoucherCommon then
 * completes the common voucher data, and the object is serialized into JsonDataTable. Failures
 * come back as service objects carrying a message, and exceptions are caught and turned into the
 * same form.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using static LANRERIAIntUtility.LANRERIAConvert;
using static SyreZa.FCADBQueries;
using static LANRERIAIntUtility.LANRERIAValidateData;

namespace SyreZa
{
    public partial class FWBusinessVerticleService : IFWBusinessVerticleInterface
    {
        //Fabric Inspection
        public LANRERIAServiceRetObject SaveUpdate_FabricInspection(LANRERIAWebFabricInspection info)
        {
            // A null payload is rejected before any context lookup, so the business layer never
            // receives null. Whatever the business call returns is passed on through
            // ReturnWithQuery.
            if (info == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info")); }
            LANRERIAServiceRetObject so = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(so);
            if (dr == null) { return FWUtilityFunction.ReturnWithQuery(so); }
            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_FabricInspection(dr, info));
        }

        /// <summary>
        /// Reads a fabric inspection voucher whose rows carry the header, roll and defect columns
        /// together, and rebuilds it as header, then rolls, then defect entries per roll.
        /// </summary>
        public LANRERIAServiceRetObject Display_FabricInspection(string ID, bool CopyDocumentMode)
        {
            // Only null is rejected here; an empty or unknown ID goes on to the query and ends up
            // as "Data Not Exist" or a query error.
            if (ID == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID")); }
            string ErrStr = string.Empty;
            LANRERIAServiceRetObject so = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData dr = APIExtendedData.GetExtendedData(so);
                if (dr == null) { return FWUtilityFunction.ReturnWithQuery(so); }
                // GetData reports query failures through ErrStr rather than by throwing, so ErrStr
                // is checked before the DataSet is touched.
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.Display_FabricInspection, dr.db_name, new object[] { ID }, false, out ErrStr, true);
                if (!string.IsNullOrWhiteSpace(ErrStr)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(0, ErrStr)); }
                // Errors built from here on use code 0 with the message text, unlike the named
                // InvalidInput code used for null arguments.
                if (IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(0, "Data Not Exist")); }
                LANRERIAWebFabricInspection otd = new LANRERIAWebFabricInspection();
                // Header values are repeated on every row, so the first row alone supplies them.
                DataRow dro = ds.Tables[0].Rows[0];
                otd.CommonInfo.ID = ID;
                otd.CommonInfo.VType = LANRERIAMenuMaster.Fabric_Inspection;
                // Lookup fields get only their ID with an empty second argument, whereas the
                // accessories display passes the matching name column in that place.
                otd.CommonInfo.Division.SetValue($"{LANRERIAConvert.ToString(dro["DivisionID"])}", "");
                otd.CommonInfo.Branch.SetValue($"{LANRERIAConvert.ToString(dro["BranchID"])}", "");
                otd.Godown.SetValue($"{LANRERIAConvert.ToString(dro["GodownID"])}", "");
                otd.Party.SetValue($"{LANRERIAConvert.ToString(dro["BuyerID"])}", "");
                otd.Style.SetValue($"{LANRERIAConvert.ToString(dro["StyleID"])}", "");
                otd.CommonInfo.VDate = ToDateTimeString(dro["VDate"]);
                otd.CommonInfo.VNo.Display(dro);
                // The fabric key joins FabricID and RecID with a pipe, for example "F1|R7"; the
                // shade key adds ShadeID in the middle, giving "F1|S3|R7".
                otd.Fabric.SetValue($"{LANRERIAConvert.ToString(dro["FabricID"])}|{LANRERIAConvert.ToString(dro["RecID"])}", "");
                otd.Shade.SetValue($"{LANRERIAConvert.ToString(dro["FabricID"])}|{LANRERIAConvert.ToString(dro["ShadeID"])}|{LANRERIAConvert.ToString(dro["RecID"])}", "");
                otd.LotNo = LANRERIAConvert.ToString(dro["LotNo"]);
                otd.TotalRoll = ToInt32(dro["TotalRoll"]);
                otd.InspectedRoll = ToInt32(dro["InspectedRoll"]);
                otd.TotalQty = ToDouble(dro["TotalQty"]);
                otd.InspectedQty = ToDouble(dro["InspectedQty"]);
                otd.ReqWidth = ToDouble(dro["ReqWidth"]);
                otd.ReqGSM = ToDouble(dro["ReqGSM"]);
                otd.ReqInch = ToDouble(dro["ReqInch"]);
                otd.YarnFabAvg = ToDouble(dro["YarnFabAvg"]);
                otd.CommonInfo.Narration = LANRERIAConvert.ToString(dro["Narration"]);
                // The stored integer is cast straight to the approval status enum without a range
                // check.
                otd.CommonInfo.VoucherStatusInfo.ApprovalStatus = (LANRERIAApprovalStatus)ToInt32(dro["ApprovalStatus"]);

                // n holds the roll number of the current detail, and ofd is the detail that the
                // following defect rows attach to.
                int n = 0;
                LANRERIAWebFabricInspectionDetail ofd = null;
                LANRERIAWebFabricInspectionSubDetail sofd = null;
                foreach (DataRow d in ds.Tables[0].Rows)
                {
                    // A new roll detail starts whenever RollNo differs from the previous row's, so
                    // rows of one roll must be consecutive. For rows with RollNo 1, 1, 2 this
                    // yields two details: roll 1 with two defect entries and roll 2 with one.
                    if (!(ToInt32(d["RollNo"]) == n))
                    {
                        n = ToInt32(d["RollNo"]);
                        ofd = new LANRERIAWebFabricInspectionDetail();
                        ofd.RollNo = ToInt32(d["RollNo"]);
                        ofd.GSM = ToDouble(d["GSM"]);
                        ofd.Width = ToDouble(d["Width"]);
                        ofd.Weight = ToDouble(d["Weight"]);
                        ofd.Yards = ToDouble(d["Yards"]);
                        ofd.TotalPoints = ToInt32(d["TotalNoOfPoints"]);
                        ofd.PointsPer100Yard = ToDouble(d["PointsPer100Yards"]);
                        ofd.Status = (LANRERIAInspectionStatus)ToInt32(d["DetStatus"]);
                        ofd.RelaxtionStart = ToDateTimeString(d["RelaxtionStart"]);
                        ofd.RelaxtionEnd = ToDateTimeString(d["RelaxtionEnd"]);
                        otd.Detail.Add(ofd);
                    }
                    // Every row, including the one that opened a roll, adds one defect entry to
                    // the current roll.
                    sofd = new LANRERIAWebFabricInspectionSubDetail();
                    sofd.TotalDefects = ToInt32(d["TotalDefects"]);
                    sofd.Dimension = ToInt32(d["Dimension"]);
                    sofd.Hole = ToInt32(d["Hole"]);
                    sofd.FabricCut = ToInt32(d["FabricCut"]);
                    sofd.Patta = ToInt32(d["Patta"]);
                    sofd.NeedleLine = ToInt32(d["NeedleLine"]);
                    sofd.Fly = ToInt32(d["Fly"]);
                    sofd.ColorStain = ToInt32(d["ColorStain"]);
                    sofd.OilStain = ToInt32(d["OilStain"]);
                    sofd.Patch = ToInt32(d["Patch"]);
                    sofd.DryMarks = ToInt32(d["DryMarks"]);
                    sofd.Bowing = ToInt32(d["Bowing"]);
                    sofd.Other = ToInt32(d["Other"]);
                    sofd.Remark = LANRERIAConvert.ToString(d["Remark"]);
                    ofd.DefectList.Add(sofd);
                }
                // Runs after the voucher fields are filled, because it receives the authorization
                // input built from otd and writes into otd.CommonInfo; an error it reports through
                // ErrStr stops the response.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(dr, otd.InputFor_VoucherAuthorizationInfo(), otd.CommonInfo, out ErrStr, false);
                if (!string.IsNullOrWhiteSpace(ErrStr)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(0, ErrStr)); }
                // The serialized voucher goes into the same object that was created with Error
                // status, and ReturnOK then marks it as a success.
                so.JsonDataTable = ClassToJson(otd);
                return LANRERIAWebGenericFunction.ReturnOK(so);
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(0, ex.Message)); }
        }

        //Accessories Inspection
        public LANRERIAServiceRetObject SaveUpdate_AccessoriesInspection(LANRERIAWebAccessoriesInspection info)
        {
            // The accessories save follows the same order as the fabric save: null check, context
            // lookup, then delegation to the business layer.
            if (info == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info")); }
            LANRERIAServiceRetObject so = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(so);
            if (dr == null) { return FWUtilityFunction.ReturnWithQuery(so); }
            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_AccessoriesInspection(dr, info));
        }

        /// <summary>
        /// Reads an accessories inspection voucher whose rows join item details with their size
        /// breakdown, and groups them into item details that carry per-size results.
        /// </summary>
        public LANRERIAServiceRetObject Display_AccessoriesInspection(string ID, bool CopyDocumentMode)
        {
            if (ID == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID")); }
            string ErrStr = string.Empty;
            LANRERIAServiceRetObject so = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData dr = APIExtendedData.GetExtendedData(so);
                if (dr == null) { return FWUtilityFunction.ReturnWithQuery(so); }
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.Display_AccessoriesInspection, dr.db_name, new object[] { ID }, false, out ErrStr, true);
                if (!string.IsNullOrWhiteSpace(ErrStr)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(0, ErrStr)); }
                if (IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(0, "Data Not Exist")); }
                LANRERIAWebAccessoriesInspection otd = new LANRERIAWebAccessoriesInspection();
                DataRow dro = ds.Tables[0].Rows[0];
                otd.CommonInfo.ID = ID;
                otd.CommonInfo.VType = LANRERIAMenuMaster.Accessories_Inspection;
                otd.CommonInfo.Division.SetValue($"{LANRERIAConvert.ToString(dro["DivisionID"])}", "");
                otd.CommonInfo.Branch.SetValue($"{LANRERIAConvert.ToString(dro["BranchID"])}", "");
                // Unlike the fabric displays, this header carries Document, Party with name,
                // SubParty with name and GateEntryNo, and has no Narration.
                otd.Document.SetValue($"{LANRERIAConvert.ToString(dro["DocumentID"])}", "");
                otd.Party.SetValue($"{LANRERIAConvert.ToString(dro["PartyID"])}", LANRERIAConvert.ToString(dro["PartyName"]));
                otd.SubParty.SetValue($"{LANRERIAConvert.ToString(dro["SubPartyID"])}", LANRERIAConvert.ToString(dro["SubPartyName"]));
                otd.CommonInfo.VDate = ToDateTimeString(dro["VDate"]);
                otd.CommonInfo.VNo.Display(dro);
                otd.GateEntryNo = LANRERIAConvert.ToString(dro["GateEntryNo"]);
                otd.CommonInfo.VoucherStatusInfo.ApprovalStatus = (LANRERIAApprovalStatus)ToInt32(dro["ApprovalStatus"]);
                // DetailID remembers the last detail processed, starting at Guid.Empty, so that
                // consecutive rows of the same detail are built once.
                Guid DetailID = Guid.Empty;
                LANRERIAWebAccessoriesInspectionDetail ofd = null;
                foreach (DataRow d in ds.Tables[0].Rows)
                {
                    Guid _DetailID = ToGuid(d["DetailID"]);
                    // Rows whose DetailID matches the previous row are skipped, because the Select
                    // below already collected every row of that detail.
                    if (_DetailID == DetailID) { continue; }
                    ofd = new LANRERIAWebAccessoriesInspectionDetail();
                    ofd.Item.SetValue($"{LANRERIAConvert.ToString(d["ItemID"])}", LANRERIAConvert.ToString(d["ItemName"]));
                    ofd.ItemCode = LANRERIAConvert.ToString(d["ItemCode"]);
                    ofd.SubItem.SetValue($"{LANRERIAConvert.ToString(d["SubItemID"])}", LANRERIAConvert.ToString(d["SubItemName"]));
                    ofd.Style.SetValue($"{LANRERIAConvert.ToString(d["StyleID"])}", LANRERIAConvert.ToString(d["StyleName"]));
                    ofd.RecQty = ToDouble(d["RecQty"]);
                    ofd.Remark = LANRERIAConvert.ToString(d["Remark"]);
                    // The filter takes all rows of the table with this DetailID, not only the
                    // adjacent ones. Rows 1 and 2 with DetailID A and sizes S1 and S2 therefore
                    // give detail A two size entries, and row 2 is then skipped.
                    DataRow[] drs = ds.Tables[0].Select($"DetailID = '{_DetailID}'");
                    foreach (DataRow sd in drs)
                    {
                        // Rows without a size, read as Guid.Empty, add no size entry; a detail
                        // whose rows all lack a size keeps SizeDetail null instead of an empty
                        // list.
                        if (ToGuid(sd["SizeID"]) == Guid.Empty) { continue; }
                        // The size list is created only when the first sized row appears, which
                        // gives the null-versus-list behavior described above.
                        if(ofd.SizeDetail == null) { ofd.SizeDetail = new List<LANRERIAWebAccessoriesInspectionDetailSizeInfo>(); }
                        LANRERIAWebAccessoriesInspectionDetailSizeInfo add = new LANRERIAWebAccessoriesInspectionDetailSizeInfo();
                        add.Size.SetValue($"{LANRERIAConvert.ToString(sd["SizeID"])}", LANRERIAConvert.ToString(sd["SizeName"]));
                        add.InspectedQty = ToDouble(sd["InspectedQty"]);
                        add.SampleInspected = ToDouble(sd["SampleInspected"]);
                        add.DefectFound = ToDouble(sd["DefectFound"]);
                        add.Quality = (LANRERIAInspectionStatus)ToInt32(sd["SizeStatus"]);
                        ofd.SizeDetail.Add(add);
                    }
                    otd.Detail.Add(ofd);
                    // Updating DetailID after the add is what makes the next rows of the same
                    // detail hit the skip above.
                    DetailID = _DetailID;
                }
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(dr, otd.InputFor_VoucherAuthorizationInfo(), otd.CommonInfo, out ErrStr, false);
                if (!string.IsNullOrWhiteSpace(ErrStr)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(0, ErrStr)); }
                so.JsonDataTable = ClassToJson(otd);
                return LANRERIAWebGenericFunction.ReturnOK(so);
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(0, ex.Message)); }
        }

        /// <summary>
        /// The shrinkage save follows the same guard-then-delegate pattern as the other saves.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_FabricShrinkage(LANRERIAWebFabricShrinkage info)
        {
            if (info == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info")); }
            LANRERIAServiceRetObject so = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(so);
            if (dr == null) { return FWUtilityFunction.ReturnWithQuery(so); }
            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_FabricShrinkage(dr, info));
        }

        /// <summary>
        /// Reads a fabric shrinkage voucher, with the same header handling as the fabric inspection
        /// display but with FabricQuality in place of the width, GSM, inch and average fields.
        /// </summary>
        public LANRERIAServiceRetObject Display_FabricShrinkage(string ID, bool CopyDocumentMode)
        {
            if (ID == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID")); }
            string ErrStr = string.Empty;
            LANRERIAServiceRetObject so = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData dr = APIExtendedData.GetExtendedData(so);
                if (dr == null) { return FWUtilityFunction.ReturnWithQuery(so); }
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.Display_FabricShrinkage, dr.db_name, new object[] { ID }, false, out ErrStr, true);
                if (!string.IsNullOrWhiteSpace(ErrStr)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(0, ErrStr)); }
                if (IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(0, "Data Not Exist")); }
                LANRERIAWebFabricShrinkage otd = new LANRERIAWebFabricShrinkage();
                DataRow dro = ds.Tables[0].Rows[0];
                otd.CommonInfo.ID = ID;
                otd.CommonInfo.VType = LANRERIAMenuMaster.Fabric_Shrinkage;
                otd.CommonInfo.Division.SetValue($"{LANRERIAConvert.ToString(dro["DivisionID"])}", "");
                otd.CommonInfo.Branch.SetValue($"{LANRERIAConvert.ToString(dro["BranchID"])}", "");
                otd.Godown.SetValue($"{LANRERIAConvert.ToString(dro["GodownID"])}", "");
                otd.Party.SetValue($"{LANRERIAConvert.ToString(dro["BuyerID"])}", "");
                otd.Style.SetValue($"{LANRERIAConvert.ToString(dro["StyleID"])}", "");
                otd.CommonInfo.VDate = ToDateTimeString(dro["VDate"]);
                otd.CommonInfo.VNo.Display(dro);
                otd.Fabric.SetValue($"{LANRERIAConvert.ToString(dro["FabricID"])}|{LANRERIAConvert.ToString(dro["RecID"])}", "");
                otd.Shade.SetValue($"{LANRERIAConvert.ToString(dro["FabricID"])}|{LANRERIAConvert.ToString(dro["ShadeID"])}|{LANRERIAConvert.ToString(dro["RecID"])}", "");
                otd.LotNo = LANRERIAConvert.ToString(dro["LotNo"]);
                otd.TotalRoll = ToInt32(dro["TotalRoll"]);
                otd.InspectedRoll = ToInt32(dro["InspectedRoll"]);
                otd.TotalQty = ToDouble(dro["TotalQty"]);
                otd.FabricQuality = LANRERIAConvert.ToString(dro["FabricQuality"]);
                otd.CommonInfo.Narration = LANRERIAConvert.ToString(dro["Narration"]);
                otd.CommonInfo.VoucherStatusInfo.ApprovalStatus = (LANRERIAApprovalStatus)ToInt32(dro["ApprovalStatus"]);
                // No grouping here: each row becomes exactly one shrinkage detail, so three rows
                // give three entries in lstDetail.
                foreach (DataRow d in ds.Tables[0].Rows)
                {
                    LANRERIAWebFabricShrinkageDetail ofd = new LANRERIAWebFabricShrinkageDetail();
                    // RollNo is read as a 16-bit integer here, while the fabric inspection display
                    // reads it as 32-bit.
                    ofd.RollNo = ToInt16(d["RollNo"]);
                    ofd.LengthBeforeWash = ToDouble(d["LengthBeforeWash"]);
                    ofd.LengthShrinkage = ToDouble(d["LengthShrinkage"]);
                    ofd.GSM = ToDouble(d["GSM"]);
                    ofd.WidthBeforeWash = ToDouble(d["WidthBeforeWash"]);
                    ofd.WidthShrinkage = ToDouble(d["WidthShrinkage"]);
                    ofd.TroqueBeforeWash = ToDouble(d["TroqueBeforeWash"]);
                    ofd.TroqueShrinkage = ToDouble(d["TroqueShrinkage"]);
                    // Each result column is an integer cast directly to GarFabricShrinkageStatus,
                    // with no check that the value is a defined member.
                    ofd.PRIMARY_SOURCE_LIGHT = (GarFabricShrinkageStatus)ToInt32(d["PRIMARY_SOURCE_LIGHT"]);
                    ofd.SECONDARY_SOURCE_LIGHT = (GarFabricShrinkageStatus)ToInt32(d["SECONDARY_SOURCE_LIGHT"]);
                    ofd.Colour_bleeding = (GarFabricShrinkageStatus)ToInt32(d["Colour_bleeding"]);
                    ofd.Excessive_Colour_Change = (GarFabricShrinkageStatus)ToInt32(d["Excessive_Colour_Change"]);
                    ofd.Excessive_wrinkling = (GarFabricShrinkageStatus)ToInt32(d["Excessive_wrinkling"]);
                    ofd.Torque = (GarFabricShrinkageStatus)ToInt32(d["Torque"]);
                    ofd.Excessive_Pilling = (GarFabricShrinkageStatus)ToInt32(d["Excessive_Pilling"]);
                    ofd.Holes = (GarFabricShrinkageStatus)ToInt32(d["Holes"]);
                    ofd.Handfeel = (GarFabricShrinkageStatus)ToInt32(d["Handfeel"]);
                    ofd.FINAL_RESULT = (GarFabricShrinkageStatus)ToInt32(d["FINAL_RESULT"]);
                    otd.lstDetail.Add(ofd);
                }
                // Fills the common voucher data only after lstDetail is complete, as in the other
                // two displays.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(dr, otd.InputFor_VoucherAuthorizationInfo(), otd.CommonInfo, out ErrStr, false);
                if (!string.IsNullOrWhiteSpace(ErrStr)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(0, ErrStr)); }
                so.JsonDataTable = ClassToJson(otd);
                return LANRERIAWebGenericFunction.ReturnOK(so);
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(0, ex.Message)); }
        }

        /// <summary>
        /// Only the save for spreading and cutting appears here, with the same null check and
        /// context lookup as the other saves.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_SpreadingCutting(LANRERIAWebSpreadingCutting info)
        {
            if (info == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info")); }
            LANRERIAServiceRetObject so = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(so);
            if (dr == null) { return FWUtilityFunction.ReturnWithQuery(so); }
            // The business result is passed through ReturnWithQuery unchanged, as in every other
            // save.
            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_SpreadingCutting(dr, info));
        }

    }
}
