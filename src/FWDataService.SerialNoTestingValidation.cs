/*
 * Two mobile-production service calls check whether a serial number may go on to a testing stage
 * or to IME and serial burning, and on success return execution-order, item and count data as
 * JSON. Each runs an ordered chain of lookups through GetMiscData against the database named in
 * the request's extended data. The first check that fails returns an error object at once, so
 * later lookups run only when every earlier gate has passed. Both calls share the same opening
 * gates: no finished record may already exist, the serial's carton must not have reached transfer
 * to finish, and assembly must be complete where required. Document setup and company-division
 * setup switch the production-line filter and the count lookups on or off.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using CR2emb;
using DevExpress.XtraReports.UI;
using LANRERIAIntUtility;
using Newtonsoft.Json.Linq;
using System.Web.Script.Serialization;
using System.Data.Common;
using System.Data.SqlClient;
using Newtonsoft.Json;
using SendGrid;
using SendGrid.Helpers.Mail;
using System.Net.Http;
using System.Reflection;


namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface{
        #region "Mobile"
        /// <summary>
        /// Checks that SerialNo may be recorded against the stage TestingStageID on ProductionLine.
        /// It then returns the execution order, item, PO item, stage sequence, last sequence and
        /// PCB number for that serial.
        /// </summary>
        public LANRERIAServiceRetObject MobileProductionSerialNoValidationOnTesting(string SerialNo, string ProductionLine, string TestingStageID)
        {
            // retObject starts as a generic Error and is handed to GetExtendedData. It is returned
            // unchanged when no extended data comes back, and at the end it carries the JSON
            // result into ReturnOK.
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData gKey = APIExtendedData.GetExtendedData(retObject);
            if (gKey == null) return FWUtilityFunction.ReturnWithQuery(retObject);

            string lastError = string.Empty;
            // A null serial becomes an empty string, and each single quote is doubled so the value
            // stays inside the quoted SQL literals below. For example, AB'12 is sent as AB''12.
            // The doubled form is also what the incomplete-assembly error text shows.
            SerialNo = (SerialNo ?? string.Empty).Replace("'", "''");

            LANRERIAMobileProdSerialNoValidationOnTesting returnData = new LANRERIAMobileProdSerialNoValidationOnTesting();
            // The testing menu selects which document setup is read for the production-line
            // switch.
            LANRERIAMenuMaster menu = LANRERIAMenuMaster.MobPrdTestingMenu;

            DataSet dt_user = null;
            DataRow dr_header = null;
            //#Check if the JC is already complete and TRC is successful or not
            dt_user = FWDataFunctions.GetMiscData(" Select ID  from MobPrdEtTesting " +
                " Where ItemSerialNo = '" + SerialNo + "' and IsNull(ProcessComplete,0) = 1 and IsNull(TRCFail,0) = " + LANRERIAMobTRCStatus.NONE.GetHashCode(), gKey.db_name, out lastError);
            // A finished testing row with no TRC failure for this serial means the process is
            // done, so the request is refused before any other lookup.
            if (LANRERIAValidateData.IsValidDataSet(dt_user))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Process already complete for this PT No", LANRERIASubErrorCode.NONE));
            }

            //if it is OK with No FAIL then check for inward transfer to finish
            dt_user = FWDataFunctions.GetMiscData(" Select TDet.ID " +
                    " From MobPrdEtMasterCartonCreationDetail CartonDet " +
                    " Left Outer Join MobPrdEtMobileProduction Carton on Carton.ID = CartonDet.VID " +
                    " LEFT OUTER JOIN MobPrdEtTransferToFinishDetail TDet ON Carton.CartonNo = TDet.CartonNo " +
                    " Where TDet.ID IS NOT NULL And IsNull(CartonDet.SerialNo, '') = '" + SerialNo + "'", gKey.db_name, out lastError);
            // A row here means a carton containing this serial already has a transfer-to-finish
            // detail. The condition TDet.ID IS NOT NULL drops cartons that have no such detail,
            // even though the join is an outer one.
            if (LANRERIAValidateData.IsValidDataSet(dt_user))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "PTN No. Already Transfer to Finish", LANRERIASubErrorCode.NONE));
            }

            // Now check if the PA is Fail for the given PTN's
            dt_user = FWDataFunctions.GetMiscData(" Select Top 1 ID " +
                " From MobPrdEtTesting " +
                " Where ItemSerialNo = '" + SerialNo + "' And ISNULL(TRCFail,0) = " + LANRERIAMobTRCStatus.FAIL.GetHashCode() + " limit 1", gKey.db_name, out lastError);
            // Any testing row for this serial marked with the FAIL status blocks the request until
            // that TRC action is dealt with.
            if (LANRERIAValidateData.IsValidDataSet(dt_user))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "TRC Action Pending for the PTN No.", LANRERIASubErrorCode.NONE));
            }

            // Finds the execution order whose serial-number detail holds SerialNo, with its PO
            // item and the item master's ID, name and code. The production-line filter may be
            // appended below before the query runs.
            string strSQl = " Select EO.ID,EO.POItemID,MstItem.ID as ItemID ,MstItem.Name as ItemName,MstItem.code as ItemCode " +
                            " From MobPrdEtExecutionOrder EO " +
                            " LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = EO.POItemID " +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = PODet.ItemID " +
                            " Left Outer Join MobPrdEtExecutionOrderSerialNoDetail Det on Det.VID = EO.ID " +
                            " Where Det.CombinedSerialNo = '" + SerialNo + "'";

            //Get Document Setup
            FCANDocumentSetupForUse setting = LANRERIAWebServiceStaticData.GetDocumentSetup(gKey, menu, out lastError);

            //Load PTN No's by production line
            if (setting.MobProdSkipLineCheckingProdTRC == LANRERIAYesNo.No)
            {
                // Only when the setup does not skip line checking is the order limited to the
                // given line. ProductionLine passes through ToGuid before it is placed in the SQL.
                strSQl += " And EO.ProductionLineID = '" + LANRERIAConvert.ToGuid(ProductionLine) + "'";
            }

            dt_user = FWDataFunctions.GetMiscData(strSQl, gKey.db_name, out lastError);
            if (!LANRERIAValidateData.IsValidDataSet(dt_user))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Invalid Seria No."));
            }
            // Only the first matching row is used. If several execution orders list the same
            // serial, whichever the database returns first supplies every later value.
            dr_header = dt_user.Tables[0].Rows[0];

            returnData.ExecutionOrderID = LANRERIAConvert.ToString(dr_header["ID"]);
            returnData.ItemCode = LANRERIAConvert.ToString(dr_header["ItemCode"]);
            returnData.Item.SetValue(LANRERIAConvert.ToString(dr_header["ItemID"])
                                    , LANRERIAConvert.ToString(dr_header["ItemName"]));
            // POItemID is kept because the job card lookup below is keyed by it.
            returnData.POItemID = LANRERIAConvert.ToString(dr_header["POItemID"]);

            //TRC can be done for Semi FG in case of only mobile production from region & company division setup
            if(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(gKey, out lastError).MobileProduction.IssueSFGOnPackagingLine == LANRERIAYesNo.No)
            {
                // For the execution order found above, reads its TargetQty and counts the VType
                // 410 testing rows for this stage, split into FAIL and NONE TRC status.
                strSQl = "Select TargetQty, " +
                    " (Select Count(*) From MobPrdEtTesting Where ExecutionOrderID = MobPrdEtExecutionOrder.ID and VType = 410 " +
                    " And ItemID='" + LANRERIAConvert.ToGuid(TestingStageID) + "' And IsNull(TRCFail, 0) = " + LANRERIAMobTRCStatus.FAIL.GetHashCode() + ") as TotalFailScaned, " +
                    " (Select Count(*) From MobPrdEtTesting Where ExecutionOrderID = MobPrdEtExecutionOrder.ID and VType = 410 " +
                    " And ItemID='" + LANRERIAConvert.ToGuid(TestingStageID) + "' And IsNull(TRCFail, 0) = " + LANRERIAMobTRCStatus.NONE.GetHashCode() + ") as TotalPassScaned " +
                    " from MobPrdEtExecutionOrder Where MobPrdEtExecutionOrder.ID = '" + LANRERIAConvert.ToGuid(returnData.ExecutionOrderID) + "'";

                dt_user = FWDataFunctions.GetMiscData(strSQl, gKey.db_name, out lastError);
                if (!LANRERIAValidateData.IsValidDataSet(dt_user))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Invalid Seria No."));
                }
                dr_header = dt_user.Tables[0].Rows[0];

                // When the company-division setup issues SFG on the packaging line, this block is
                // skipped and TargetQty and both counts keep the values returnData starts with.
                returnData.TargetQty = LANRERIAConvert.ToInt32(dr_header["TargetQty"]);
                returnData.TotalFailScaned = LANRERIAConvert.ToInt32(dr_header["TotalFailScaned"]);
                returnData.TotalPassScaned = LANRERIAConvert.ToInt32(dr_header["TotalPassScaned"]);
            }

            // Job Card detail and Operation
            strSQl = " Select Jc.ID, Detail.ItemID, IsNull(Detail.SubItemID, '" + LANRERIAConvert.ToString(Guid.Empty) + "') as SubItemID, Detail.Sequence, " +
                        "  MobPrdMstMobileTestingStages.IsManual From MobPrdEtProductionJobCard JC  " +
                        "  Left Outer Join MobPrdEtProductionJobCardDetail Detail on Detail.VID = JC.ID " +
                        "  Left Outer Join MobPrdMstMobileTestingStages on MobPrdMstMobileTestingStages.ID = Detail.ItemID" +
                        "  Where Detail.OperationID = '" + LANRERIAGuidConstants.DefMobPrdOperation_Testing.ToString() +
                        "'  and Jc.POItemID = '" + LANRERIAConvert.ToGuid(returnData.POItemID) +
                        "'  Order by Detail.Sequence";

            // Rows come back ordered by Sequence, and the last-row read below depends on that
            // order. SubItemID falls back to the empty-GUID text when it is null.
            dt_user = FWDataFunctions.GetMiscData(strSQl, gKey.db_name, out lastError);
            if (!LANRERIAValidateData.IsValidDataSet(dt_user))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Job card detail not found."));
            }

            // Find the given testing stage in the job card detail
            DataRow[] drDets = dt_user.Tables[0].Select("ItemID = '" + (TestingStageID ?? string.Empty).Replace("'", "''") + "'");
            // The stage must appear among the job card's testing operations. Quotes in
            // TestingStageID are doubled for the DataTable filter, the same way as for SerialNo.
            if (drDets == null || drDets.Length == 0)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Invalid Test Case"));
            }

            // Sequence comes from the stage's first matching row, and LastSequence from the final
            // row of the ordered list. For job card rows with sequences 1, 2 and 3, stage 2 gives
            // Sequence 2 and LastSequence 3.
            returnData.Sequence = LANRERIAConvert.ToInt32(drDets[0]["Sequence"]);
            returnData.LastSequence = LANRERIAConvert.ToInt32(dt_user.Tables[0].Rows[dt_user.Tables[0].Rows.Count - 1]["Sequence"]);

            //Check for the Valid Data's
            strSQl = " Select ID " +
                " From MobPrdEtAssembling Where VType = " + LANRERIAMenuMaster.MobPrdAssemblingMenu.GetHashCode() +
                " And ExecutionOrderID = '" + LANRERIAConvert.ToGuid(returnData.ExecutionOrderID) + "' " +
                " And ItemSerialNo = '" + SerialNo + "' And ISNULL(ProcessComplete,0) = 1 " +
                " And ISNULL(TRCFail,0) = " + LANRERIAMobTRCStatus.NONE.GetHashCode();
            dt_user = FWDataFunctions.GetMiscData(strSQl, gKey.db_name, out lastError);
            // Assembly must be complete for this serial on the same execution order. That means a
            // row under the assembling menu's VType with ProcessComplete set and no TRC failure.
            if (!LANRERIAValidateData.IsValidDataSet(dt_user))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "All Assembly Steps not completed for Serial No : " + SerialNo, LANRERIASubErrorCode.NONE));
            }


            //Check the Testing Sequence
            // Check Previous Sequence Test is complete on given PT No or not
            strSQl = " Select * From MobPrdEtTesting " +
                " Where ItemSerialNo = '" + SerialNo + "' And ISNULL(TRCFail,0) = " + LANRERIAMobTRCStatus.NONE.GetHashCode() + " Order by Sequence";
            // Lists every non-failed testing row already recorded for the serial, lowest Sequence
            // first, so the last row holds the highest stage done.
            dt_user = FWDataFunctions.GetMiscData(strSQl, gKey.db_name, out lastError);
            if (LANRERIAValidateData.IsValidDataSet(dt_user))
            {
                //to check if this test was already performed on PT No or not
                drDets = dt_user.Tables[0].Select("Sequence = " + returnData.Sequence);
                // A row with the requested Sequence means this stage was already recorded.
                if (drDets != null && drDets.Length != 0)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Test Already performed ", LANRERIASubErrorCode.NONE));
                }

                //Check for previous TRC was complete in sequential manner
                if (returnData.Sequence != LANRERIAConvert.ToInt32(dt_user.Tables[0].Rows[dt_user.Tables[0].Rows.Count - 1]["Sequence"]) + 1)
                {
                    // Stages go one at a time, so the requested Sequence must equal the highest
                    // recorded Sequence plus one. With rows for 1 and 2, only 3 passes: 4 is
                    // refused here, and 2 was already refused above.
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Invalid Test Sequence", LANRERIASubErrorCode.NONE));
                }

                //Check if the previous testing stage failed on given PT No or not
                foreach (DataRow dr in dt_user.Tables[0].Rows)
                {
                    // Every earlier stage row must carry the PASS result. The first row with any
                    // other result ends the call, and the error names that row's Sequence.
                    if (LANRERIAConvert.ToInt32(dr["Result"]) != LANRERIACheckingStatus.PASS.GetHashCode())
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Previous Test fail for Sequence " + dr["Sequence"], LANRERIASubErrorCode.NONE));
                    }
                }
            }
            else
            {
                //to check if first TRC was started in sequential manner
                if (returnData.Sequence != 1)
                {
                    // With no earlier stage rows, only the stage at Sequence 1 can start.
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Invalid Test Sequence", LANRERIASubErrorCode.NONE));
                }
            }

            // Check for the PCB Item Scaned in Assembly
            strSQl = " Select A.ChildPartSerialNo as PCBNo " +
                        "	From MobPrdEtAssembling A " +
                        "	Left Outer Join MobPrdEtProductionJobCard J on J.PCBItemID = A.ItemID" +
                        "	Where A.ItemSerialNo ='" + SerialNo + "' " +
                        "	And ISNULL(A.TRCFail,0) = " + LANRERIAMobTRCStatus.NONE.GetHashCode() + " And J.PCBItemID is not null" +
                        " And A.ExecutionOrderID = '" + LANRERIAConvert.ToGuid(returnData.ExecutionOrderID) + "'";
            // The PCB number is the child-part serial from a non-failed assembling row of this
            // execution order whose item is the PCB item of some job card.
            dt_user = FWDataFunctions.GetMiscData(strSQl, gKey.db_name, out lastError);
            if (!LANRERIAValidateData.IsValidDataSet(dt_user))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "PCB Item Not Found ", LANRERIASubErrorCode.NONE));
            }

            dr_header = dt_user.Tables[0].Rows[0];
            // Only the first PCB row is used when several match.
            returnData.PCBNo = LANRERIAConvert.ToString(dr_header["PCBNo"]);

            // All gathered fields are serialized into JsonDataTable on the original retObject,
            // which ReturnOK then returns.
            retObject.JsonDataTable = LANRERIAConvert.ClassToJson(returnData);

            return LANRERIAWebGenericFunction.ReturnOK(retObject);
        }
        /// <summary>
        /// Checks that SerialNo may go to IME and serial burning on ProductionLineID, and returns
        /// its execution order, item and burning counts. The gates mirror the testing check.
        /// Assembly and testing, however, are enforced only when the job card for the serial has
        /// those operations.
        /// </summary>
        public LANRERIAServiceRetObject MobileProductionSerialNoValidationOnSerialBurning(string SerialNo, string ProductionLineID)
        {
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData gKey = APIExtendedData.GetExtendedData(retObject);
            if (gKey == null) return FWUtilityFunction.ReturnWithQuery(retObject);

            string lastError = string.Empty;
            // Quotes are doubled as in the testing check, so the serial fits the SQL literals
            // below.
            SerialNo = (SerialNo ?? string.Empty).Replace("'", "''");

            LANRERIAMobileProdSerialNoValidationOnSerialBurning returnData = new LANRERIAMobileProdSerialNoValidationOnSerialBurning();

            DataSet dt_user = null;
            DataRow dr_header = null;
            string strSQl = "";

            // The burning menu selects the document setup read for the testing and line switches.
            LANRERIAMenuMaster menu = LANRERIAMenuMaster.MobPrdIMEAndSerialBurningMenu;

            //#Check if the JC is already complete and TRC is successful or not
            dt_user = FWDataFunctions.GetMiscData(" Select ID  from MobPrdEtIMEAndSerialBurningDetail " +
                " Where ItemSerialNo = '" + SerialNo + "' and IsNull(TRCFail,0) = " + LANRERIAMobTRCStatus.NONE.GetHashCode(), gKey.db_name, out lastError);
            // Any burning detail row for the serial without a TRC failure counts as already done.
            // Unlike the testing check, this row needs no completion flag.
            if (LANRERIAValidateData.IsValidDataSet(dt_user))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Process already complete for this PT No", LANRERIASubErrorCode.NONE));
            }

            //if it is OK with No FAIL then check for inward transfer to finish
            dt_user = FWDataFunctions.GetMiscData(" Select TDet.ID " +
                    " From MobPrdEtMasterCartonCreationDetail CartonDet " +
                    " Left Outer Join MobPrdEtMobileProduction Carton on Carton.ID = CartonDet.VID " +
                    " LEFT OUTER JOIN MobPrdEtTransferToFinishDetail TDet ON Carton.CartonNo = TDet.CartonNo " +
                    " Where TDet.ID IS NOT NULL And IsNull(CartonDet.SerialNo, '') = '" + SerialNo + "'", gKey.db_name, out lastError);
            if (LANRERIAValidateData.IsValidDataSet(dt_user))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Unique No. Already Transfer to Finish", LANRERIASubErrorCode.NONE));
            }


            //Validate that all assembly steps are completed and there is no TRC pending on the Unique No.
            strSQl = " Select Top 1 Det.CombinedSerialNo " +
                     " From MobPrdEtExecutionOrderSerialNoDetail Det " +
                     " LEFT OUTER JOIN MobPrdEtExecutionOrder ExeOrd ON ExeOrd.ID = Det.VID " +
                     " LEFT OUTER JOIN MobPrdEtProductionJobCard JC ON JC.POItemID = ExeOrd.POItemID " +
                     " LEFT OUTER JOIN MobPrdEtProductionJobCardDetail JCDet ON JCDet.VID = JC.ID " +
                     " Where Det.CombinedSerialNo = '" + SerialNo + "' " +
                     " And JCDet.OperationID = '" + LANRERIAGuidConstants.DefMobPrdOperation_Assembling + "' " +
                     " limit 1 ";
            dt_user = FWDataFunctions.GetMiscData(strSQl, gKey.db_name, out lastError);
            // Assembly completion is checked only when the job card for the serial's PO item has
            // an assembling operation. With no such operation, the check is skipped.
            if (LANRERIAValidateData.IsValidDataSet(dt_user))
            {
                strSQl = " Select ID " +
                     " From MobPrdEtAssembling " +
                     " Where VTYpe = " + LANRERIAMenuMaster.MobPrdAssemblingMenu.GetHashCode() + " " +
                     " And ItemSerialNo = '" + SerialNo + "' And ISNULL(ProcessComplete,0) = 1 " +
                     " And ISNULL(TRCFail,0) = " + LANRERIAMobTRCStatus.NONE.GetHashCode();
                dt_user = FWDataFunctions.GetMiscData(strSQl, gKey.db_name, out lastError);
                // When that operation exists, a complete, non-failed assembling row must exist.
                // Unlike the testing check, this row is not tied to one execution order.
                if (!LANRERIAValidateData.IsValidDataSet(dt_user))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error,
                        "All Assembly steps are not yet completed for Serial No : " + SerialNo + " ,So can not burn IME", LANRERIASubErrorCode.NONE));
                }
            }

            //Check Validate Down Testing
            if (LANRERIAWebServiceStaticData.GetDocumentSetup(gKey, menu, out lastError).MobProdValidateTesting == LANRERIAYesNo.Yes)
            {
                // Testing Operation detail
               strSQl = " Select Top 1 Det.CombinedSerialNo " +
                        " From MobPrdEtExecutionOrderSerialNoDetail Det " +
                        " LEFT OUTER JOIN MobPrdEtExecutionOrder ExeOrd ON ExeOrd.ID = Det.VID " +
                        " LEFT OUTER JOIN MobPrdEtProductionJobCard JC ON JC.POItemID = ExeOrd.POItemID " +
                        " LEFT OUTER JOIN MobPrdEtProductionJobCardDetail JCDet ON JCDet.VID = JC.ID " +
                        " Where Det.CombinedSerialNo = '" + SerialNo + "' " +
                        " And JCDet.OperationID = '" + LANRERIAGuidConstants.DefMobPrdOperation_Testing + "' " +
                        " limit 1 ";
                dt_user = FWDataFunctions.GetMiscData(strSQl, gKey.db_name, out lastError);
                // When the setup asks for testing validation and the job card has a testing
                // operation, a finished, non-failed testing row must exist for the serial.
                if (LANRERIAValidateData.IsValidDataSet(dt_user))
                {
                    strSQl = " Select ID " +
                        " From MobPrdEtTesting " +
                        " Where ItemSerialNo = '" + SerialNo + "' And ISNull(ProcessComplete,0) = 1 and ISNull(TRCFail, 0) = " + LANRERIAMobTRCStatus.NONE.GetHashCode();
                    dt_user = FWDataFunctions.GetMiscData(strSQl, gKey.db_name, out lastError);
                    if (!LANRERIAValidateData.IsValidDataSet(dt_user))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Testing Not complete for this PTN", LANRERIASubErrorCode.NONE));
                    }
                }
            }


            // Execution Order No and Item
            strSQl = " Select EO.ID,EO.POItemID,MstItem.ID as ItemID ,MstItem.Name as ItemName,MstItem.code as ItemCode " +
                            " From MobPrdEtExecutionOrder EO " +
                            " LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = EO.POItemID " +
                            " LEFT OUTER JOIN MstItem ON MstItem.ID = PODet.ItemID " +
                            " Left Outer Join MobPrdEtExecutionOrderSerialNoDetail Det on Det.VID = EO.ID " +
                            " Where Det.CombinedSerialNo = '" + SerialNo + "'";

            //Load PTN No's by production line
            if (LANRERIAWebServiceStaticData.GetDocumentSetup(gKey, menu, out lastError).MobProdSkipLineCheckingProdTRC == LANRERIAYesNo.No)
            {
                // The line filter is appended under the same setup switch as in the testing check,
                // read here from the burning menu's setup.
                strSQl += " And EO.ProductionLineID = '" + LANRERIAConvert.ToGuid(ProductionLineID) + "'";
            }


            dt_user = FWDataFunctions.GetMiscData(strSQl, gKey.db_name, out lastError);
            if (!LANRERIAValidateData.IsValidDataSet(dt_user))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Invalid Seria No."));
            }
            // As in the testing check, the first matching execution order supplies every later
            // value.
            dr_header = dt_user.Tables[0].Rows[0];

            // POItemID is not read on this path. Only the order ID, item code and item are
            // returned.
            returnData.ExecutionOrderID = LANRERIAConvert.ToString(dr_header["ID"]);
            returnData.ItemCode = LANRERIAConvert.ToString(dr_header["ItemCode"]);
            returnData.Item.SetValue(LANRERIAConvert.ToString(dr_header["ItemID"])
                                    , LANRERIAConvert.ToString(dr_header["ItemName"]));

            //IME and Barcode Burning can be done for Semi FG in case of only mobile production from region & company division setup
            if (LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(gKey, out lastError).MobileProduction.IssueSFGOnPackagingLine == LANRERIAYesNo.No)
            {
                // Counts cover the burning production rows of this execution order: a TRCFail of
                // zero or null counts as a pass, and any other value as a fail. Through the left
                // join, a production row with no burning detail also counts as a pass, since
                // ISNULL turns the missing value into 0.
                strSQl = "Select TargetQty, " +
                        " (Select Count(*) From MobPrdEtMobileProduction P LEFT OUTER JOIN MobPrdEtIMEAndSerialBurningDetail IMEI ON IMEI.VID = P.ID " +
                        " Where P.ExecutionOrderID = MobPrdEtExecutionOrder.ID " +
                        " And P.VType = " + LANRERIAMenuMaster.MobPrdIMEAndSerialBurningMenu.GetHashCode() + " And ISNULL(IMEI.TRCFail, 0) = 0) as TotalPassScaned, " +
                        " (Select Count(*) From MobPrdEtMobileProduction P LEFT OUTER JOIN MobPrdEtIMEAndSerialBurningDetail IMEI ON IMEI.VID = P.ID " +
                        " Where P.ExecutionOrderID = MobPrdEtExecutionOrder.ID " +
                        " And P.VType = " + LANRERIAMenuMaster.MobPrdIMEAndSerialBurningMenu.GetHashCode() + " And ISNULL(IMEI.TRCFail, 0) <> 0) as TotalFailScaned " +
                        " From MobPrdEtExecutionOrder " +
                        " Where MobPrdEtExecutionOrder.ID = '" + LANRERIAConvert.ToGuid(returnData.ExecutionOrderID) + "'";
                dt_user = FWDataFunctions.GetMiscData(strSQl, gKey.db_name, out lastError);
                if (!LANRERIAValidateData.IsValidDataSet(dt_user))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Invalid Seria No."));
                }
                dr_header = dt_user.Tables[0].Rows[0];

                // The target goes into TargetOrderQty here, where the testing result uses
                // TargetQty.
                returnData.TargetOrderQty = LANRERIAConvert.ToInt32(dr_header["TargetQty"]);
                returnData.TotalFailScaned = LANRERIAConvert.ToInt32(dr_header["TotalFailScaned"]);
                returnData.TotalPassScaned = LANRERIAConvert.ToInt32(dr_header["TotalPassScaned"]);
            }

            // The result is serialized into the same retObject that was set up at the start, then
            // returned through ReturnOK.
            retObject.JsonDataTable = LANRERIAConvert.ClassToJson(returnData);

            return LANRERIAWebGenericFunction.ReturnOK(retObject);
        }
        #endregion
    }
    
}
