/*
 * Checks a serial scanned at the mobile production finishing and packaging step. If every check
 * passes, it returns the unit's resolved details as JSON. The scanned value may be an item serial,
 * either IMEI or an input serial, and is first resolved to the item serial. A fixed chain of
 * database checks then runs on that item serial: not already completed, no failed burning TRC, not
 * transferred to finish, linked to an execution order, job card and checksum data present, testing
 * and burning done, bin QC done, and not already packed. The company-division flag
 * IssueSFGOnPackagingLine picks the serial source tables and how the execution order is found. The
 * first failing check returns its own error object, and only a run through all checks reaches
 * ReturnOK.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        #region Start Writeup
        #region M 274 ... MobileProductionSerialNoValidationOnFinishingAndPack
        public LANRERIAServiceRetObject MobileProductionSerialNoValidationOnFinishingAndPack(string SerialNo, string ProductionLine, string ExeOrderID, string ProdOrdDetail, string ItemID_ExecOrder)
        {
            // Return starts as an error and is handed to ReturnOK only at the very end. Every
            // early exit builds a fresh error object instead of changing this one.
            LANRERIAServiceRetObject Return = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            // eData supplies the database name used by every query below. Without it, the method
            // returns the starting error at once.
            APIExtendedData eData = APIExtendedData.GetExtendedData(Return);
            if (eData == null) return FWUtilityFunction.ReturnWithQuery(Return);

            string query = string.Empty;
            DataSet ds = null;
            DataSet dsJobCard = null;
            LANRERIAMobileProdSerialNoInfo SerialNoDetail = new LANRERIAMobileProdSerialNoInfo();
            LANRERIAMenuMaster ModObjectID = LANRERIAMenuMaster.FinAndPackPackaging;
            string IMEI1 = "";
            string extraQry = "";
            string setDocQuery = "";
            // Single quotes are doubled because the serial is spliced into SQL string literals, so
            // O'B becomes O''B. A null serial becomes empty text.
            string serialNoSql = (SerialNo ?? string.Empty).Replace("'", "''");

            // The flag picks the serial source. Yes reads packaging serial records linked to the
            // execution order by ExecutionOrderID. No reads execution order serial details linked
            // by VID.
            LANRERIAYesNo issueSFGOnPackagingLine = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(eData, out query).MobileProduction.IssueSFGOnPackagingLine;

            if (issueSFGOnPackagingLine == LANRERIAYesNo.Yes)
            {
                // Unless the document setup skips line checking, the lookup is narrowed to
                // execution orders on the given production line. This happens only when
                // ProductionLine parses as a GUID.
                if(LANRERIAWebServiceStaticData.GetDocumentSetup(eData, ModObjectID, out query).MobProdSkipLineCheckingProdTRC == LANRERIAYesNo.No)
                {
                    if (ModObjectID != LANRERIAMenuMaster.MobSemiConductorPackaging
                    && LANRERIAValidateData.IsValidGUID(ProductionLine))
                        extraQry = " And EO.ProductionLineID = '" + LANRERIAConvert.ToGuid(ProductionLine) + "' ";
                }

                // Rows are kept only where the burning record's TRCFail, read as 0 when null,
                // equals the TRC pass value. The scanned value is matched against the item serial,
                // both IMEIs and the input serial, so any of these finds the unit.
                setDocQuery = " Select SDet.ID, SDet.SerialNo as ItemSerialNo, Burning.InputIMEI1 as IMEI1, Burning.InputIMEI2 as IMEI2, Burning.InputCSN as SerialNo, Burning.InputSerialNo"
                                    + ", EO.POItemID, MstItem.ID as ItemID, MstItem.Name as ItemName"
                                        +" From MobPrdEtPackagingSerialNo SDet"
                                        +" Left Outer Join MobPrdEtExecutionOrder EO ON EO.ID = SDet.ExecutionOrderID"
                                        +" Left Outer Join MobPrdEtIMEAndSerialBurningDetail Burning on Burning.ItemSerialNo = SDet.SerialNo"
                                            +" LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = EO.POItemID"
                                            +" LEFT OUTER JOIN MstItem ON MstItem.ID = PODet.ItemID"
                                        +" Where 1=1 " + extraQry + " And IsNull(Burning.TRCFail, 0) = " + LANRERIAMobTRCStatus.TRCPass.GetHashCode() + ""
                                        +" And (SDet.SerialNo = '" + serialNoSql + "' or IsNull(InputIMEI1,'') = '" + serialNoSql + "' or IsNull(InputIMEI2,'') = '" + serialNoSql + "' or IsNull(InputSerialNo,'') = '" + serialNoSql + "')" ;
            }
            else
            {
                // Here the match is limited to the given production order detail when
                // ProdOrdDetail parses as a GUID. Otherwise serials from any order can match.
                if (LANRERIAValidateData.IsValidGUID(ProdOrdDetail))
                    extraQry += " And PODet.ID = '" + LANRERIAConvert.ToGuid(ProdOrdDetail) + "'";

                setDocQuery = " Select Det.ID, Det.CombinedSerialNo as ItemSerialNo, Burning.InputIMEI1 as IMEI1, Burning.InputIMEI2 as IMEI2, Burning.InputCSN as SerialNo, Burning.InputSerialNo"
                                + ", EO.POItemID, MstItem.ID as ItemID, MstItem.Name as ItemName"
                                    +" From MobPrdEtExecutionOrderSerialNoDetail Det"
                                    +" Left Outer Join MobPrdEtExecutionOrder EO ON EO.ID = Det.VID"
                                    +" Left Outer Join MobPrdEtIMEAndSerialBurningDetail Burning on Burning.ItemSerialNo = Det.CombinedSerialNo"
                                        +" LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = EO.POItemID"
                                        +" LEFT OUTER JOIN MstItem ON MstItem.ID = PODet.ItemID"
                                    +" Where IsNull(Burning.TRCFail, 0) = " + LANRERIAMobTRCStatus.TRCPass.GetHashCode() + " "+ extraQry + " And (Det.CombinedSerialNo = '" + serialNoSql + "' or IsNull(InputIMEI1,'') = '" + serialNoSql + "' or IsNull(InputIMEI2,'') = '" + serialNoSql + "' or IsNull(InputSerialNo,'') = '" + serialNoSql + "')";
            }


            // Only the first row is used later. The query has no ORDER BY, so if several rows
            // match, the database decides which comes first.
            ds = FWDataFunctions.GetMiscData(setDocQuery, eData.db_name, out query, true);
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, " Finish Serial No. Not found ", LANRERIASubErrorCode.Ok));
            }

            // SerialNoDetail.SerialNo holds the resolved item serial. The checks below filter on
            // it, so a unit scanned by IMEI or input serial is checked as its item serial.
            SerialNoDetail.SerialNo = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["ItemSerialNo"]);
            // The escaped text is rebuilt from the resolved serial. Later queries use the item
            // serial, while error messages still echo the scanned SerialNo.
            serialNoSql = SerialNoDetail.SerialNo.Replace("'", "''");
            // IMEI1 is kept for the checksum lookup further down, which is keyed by IMEI rather
            // than by serial.
            IMEI1 = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["IMEI1"]);

            // A finishing record marked complete and not TRC failed means the unit has already
            // passed this step.
            ds = FWDataFunctions.GetMiscData(" Select ID "
                                                +" From MobPrdEtFinishingAndPackaging "
                                                +" Where ItemSerialNo = '" + serialNoSql + "' and IsNull(ProcessComplete,0) = 1 and IsNull(TRCFail,0) = " + LANRERIAMobTRCStatus.TRCPass.GetHashCode() + " ", eData.db_name, out query, true);
            if (LANRERIAValidateData.IsValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Process already complete for this PT No :" + SerialNo, LANRERIASubErrorCode.Ok));
            }

            // Count(*) always yields one row, so the count value, not the row, decides whether a
            // failed burning TRC still awaits action.
            ds = FWDataFunctions.GetMiscData(" Select Count(*) as PendingTRCAction " 
                                               +" From MobPrdEtIMEAndSerialBurningDetail "
                                               +" Where ItemSerialNo = '" + serialNoSql + "' And ISNULL(TRCFail,0) = " + LANRERIAMobTRCStatus.TRCFail.GetHashCode() +"", eData.db_name, out query, true);
            if (LANRERIAValidateData.IsValidDataSet(ds))
            {
                if (LANRERIAConvert.ToInt32(ds.Tables[0].Rows[0]["PendingTRCAction"]) > 0)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "TRC Action Pending for Burning for the Serial No : " + SerialNo, LANRERIASubErrorCode.Ok));
                }
            }

            // The unit is rejected if it sits in a master carton whose carton number appears in a
            // transfer to finish detail. The WHERE on TDet.ID makes that join a required match.
            ds = FWDataFunctions.GetMiscData(" Select TDet.ID  " 
                                                + " From MobPrdEtMasterCartonCreationDetail CartonDet " 
                                                + " Left Outer Join MobPrdEtMobileProduction Carton on Carton.ID = CartonDet.VID "
                                                +" LEFT OUTER JOIN MobPrdEtTransferToFinishDetail TDet ON Carton.CartonNo = TDet.CartonNo "
                                                    + " Where TDet.ID IS NOT NULL And IsNull(CartonDet.SerialNo, '') = '" + serialNoSql + "'", eData.db_name, out query, true);
            if (LANRERIAValidateData.IsValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Unique No. '" + SerialNo + "' Already Transfer to Finish", LANRERIASubErrorCode.Ok));
            }

            //To check wether Serial no. is belong to any active production order of finishing line.

            if (issueSFGOnPackagingLine == LANRERIAYesNo.Yes)
            {
                // extraQry still holds the production line filter from the first branch. The
                // inactive filter is appended to it when active order checking is skipped on Both
                // or Transaction.
                if (LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(eData, out query).Inventory.SkipActiveOrderCheckingOn == LANRERIASkipActiveOrderCheckingOn.Both
                   || LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(eData, out query).Inventory.SkipActiveOrderCheckingOn == LANRERIASkipActiveOrderCheckingOn.Transaction)
                {
                    extraQry = extraQry + " And ISNULL(EO.Inactive,0) = 0";
                }

                setDocQuery = " Select EO.ID, EO.POItemID " 
                                + " From MobPrdEtExecutionOrder EO "
                                + " Left Outer Join MobPrdEtPackagingSerialNo Det on Det.ExecutionOrderID = EO.ID "
                                + " Where Det.SerialNo = '" + serialNoSql + "'" + extraQry + "";

                ds = FWDataFunctions.GetMiscData(setDocQuery, eData.db_name, out query, true);
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Execution Order Not Exist"));
                }
                // In this branch the execution order and production order detail come from the
                // database, taken from the first matching row.
                SerialNoDetail.ExecutionOrderID = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["ID"]);
                SerialNoDetail.POItemID = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["POItemID"]);
            }
            else
            {
                // In this branch they come straight from the caller's arguments, and the order's
                // remaining quantity is checked instead.
                SerialNoDetail.ExecutionOrderID = ExeOrderID;
                SerialNoDetail.POItemID = ProdOrdDetail;

                // TotalScaned counts this order's completed finishing records whose VType equals
                // the packaging menu value. For example, TargetQty 100 with 100 scanned is
                // rejected, while 99 scanned lets the scan continue.
                setDocQuery = " Select TargetQty, (Select Count(*) From MobPrdEtFinishingAndPackaging " 
                                + " Where ExecutionOrderID = MobPrdEtExecutionOrder.ID" 
                                + " and VType = " + ModObjectID.GetHashCode() + " and IsNull(ProcessComplete, 0) = 1) as TotalScaned"
                                + " from MobPrdEtExecutionOrder" 
                                + " Where MobPrdEtExecutionOrder.ID = '" + LANRERIAConvert.ToGuid(ExeOrderID) + "'";


                ds = FWDataFunctions.GetMiscData(setDocQuery, eData.db_name, out query, true);
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Target & Totalscanned Qty Not Found"));
                }

                if (LANRERIAConvert.ToInt32(ds.Tables[0].Rows[0]["TotalScaned"]) >= LANRERIAConvert.ToInt32(ds.Tables[0].Rows[0]["TargetQty"]))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Qunatity already finished for the order"));                    
                }

                // The item check runs only when ItemID_ExecOrder converts to a non-empty GUID. The
                // serial must then belong to an execution order whose production order detail has
                // both the given item and the given ProdOrdDetail id.
                if (LANRERIAConvert.ToGuid(ItemID_ExecOrder)!= System.Guid.Empty)
                {
                    setDocQuery = " Select PODet.ItemID" 
                                + " From MobPrdEtExecutionOrder EO "
                                + " Left Outer Join MobPrdEtExecutionOrderSerialNoDetail Det on Det.VID = EO.ID "
                                + " LEFT OUTER JOIN EtProductionOrderDetail PODet ON PODet.ID = EO.POItemID"
                                + " Where Det.CombinedSerialNo = '" + serialNoSql + "'"
                                + " And PODet.ItemID = '" + LANRERIAConvert.ToGuid(ItemID_ExecOrder) + "'"
                                + " And PODet.ID = '" + LANRERIAConvert.ToGuid(ProdOrdDetail) + "'";

                    ds = FWDataFunctions.GetMiscData(setDocQuery, eData.db_name, out query, true);
                    if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Finish Item mismatch for the PTN and Execution Order selected"));
                    }

                }
            }

            // This reads the job card lines for the packaging operation of the resolved POItemID,
            // sorted by Sequence. POItemID comes from either branch above, so that branch must run
            // first.
            setDocQuery = " Select Jc.ID, Detail.ItemID, IsNull(Detail.SubItemID, '00000000-0000-0000-0000-000000000000') as SubItemID, Detail.Sequence"
                            +",isnull(JC.IsChecksum,0) as IsChecksum, isnull(JC.IsCheckSoftVer,0) as IsCheckSoftVer, JC.SoftwareVersion " 
                            + " From MobPrdEtProductionJobCard JC " 
                                + "  Left Outer Join MobPrdEtProductionJobCardDetail Detail on Detail.VID = JC.ID "
                            + " Where Detail.OperationID = '" + LANRERIAGuidConstants.DefMobPrdOperation_Packaging 
                            +"'  And Jc.POItemID = '"+LANRERIAConvert.ToGuid(SerialNoDetail.POItemID)+"' Order by Detail.Sequence";

            dsJobCard = FWDataFunctions.GetMiscData(setDocQuery, eData.db_name, out query, true);
            if (LANRERIAValidateData.IsNotValidDataSet(dsJobCard))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Job card detail not found" + query, LANRERIASubErrorCode.Ok));
            }
            DataRow drItem = dsJobCard.Tables[0].Rows[0];
            // The checksum and software version flags are taken from the first job card row only.
            bool IsChecksum = LANRERIAConvert.ToInt32(drItem["IsChecksum"]) == 1;
            bool IsCheckSoftVer = LANRERIAConvert.ToInt32(drItem["IsCheckSoftVer"]) == 1;

            // Rows are ordered by Sequence, so the last row holds the highest step. For example,
            // sequences 1, 2 and 4 give JobCardMaxStep 4.
            SerialNoDetail.JobCardMaxStep = LANRERIAConvert.ToInt32(dsJobCard.Tables[0].Rows[dsJobCard.Tables[0].Rows.Count - 1]["Sequence"]);

            // For the unit's IMEI, rows with an empty software version count as checksum data, and
            // rows with a version count as software data.
            setDocQuery = "Select Sum(Case When ISNULL(SoftwareVersion,'') = '' then 1 else 0 end) as DataChecksumCount,"+
                            " Sum(Case When ISNULL(SoftwareVersion,'') <> '' then 1 else 0 end) as DataSoftwareCount " +
                            " From MobPrdEtMobileDataCheck " +
                            " Where IMEINo = '"+(IMEI1 ?? string.Empty).Replace("'", "''") +"' ";


            ds = FWDataFunctions.GetMiscData(setDocQuery, eData.db_name, out query, true);
            // Checksum data is required only when IsChecksum is set, and software data only when
            // IsCheckSoftVer is set. With both flags off, this check passes.
            if (!LANRERIAValidateData.IsValidDataSet(dsJobCard) || (IsChecksum && LANRERIAConvert.ToInt32(ds.Tables[0].Rows[0]["DataChecksumCount"]) == 0) || (IsCheckSoftVer && LANRERIAConvert.ToInt32(ds.Tables[0].Rows[0]["DataSoftwareCount"]) == 0))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Checksum data required", LANRERIASubErrorCode.Ok));
            }                                       
            
            // Testing is required only when a job card for the serial's production order includes
            // the testing operation. Otherwise the whole testing check is skipped.
            setDocQuery = " Select Top 1 Det.CombinedSerialNo " 
                            +" From MobPrdEtExecutionOrderSerialNoDetail Det " 
                            +" LEFT OUTER JOIN MobPrdEtExecutionOrder ExeOrd ON ExeOrd.ID = Det.VID " 
                            +" LEFT OUTER JOIN MobPrdEtProductionJobCard JC ON JC.POItemID = ExeOrd.POItemID " 
                            +" LEFT OUTER JOIN MobPrdEtProductionJobCardDetail JCDet ON JCDet.VID = JC.ID " 
                            +" Where Det.CombinedSerialNo = '" + serialNoSql + "' "
                            +" And JCDet.OperationID = '" + LANRERIAGuidConstants.DefMobPrdOperation_Testing + "' limit 1";

            ds = FWDataFunctions.GetMiscData(setDocQuery, eData.db_name, out query, true);
            if (LANRERIAValidateData.IsValidDataSet(ds))
            {
                // A completed testing record of the testing menu type, not marked as TRC fail,
                // must exist for the item serial.
                setDocQuery = " Select ID "
                                + " From MobPrdEtTesting Where VType = " + LANRERIAMenuMaster.MobPrdTesting.GetHashCode() + " And ItemSerialNo = '" + serialNoSql + "' And ISNULL(ProcessComplete,0) = 1 " 
                                + " And ISNULL(TRCFail,0) = "+ LANRERIAMobTRCStatus.TRCPass.GetHashCode() +" ";
                
                ds = FWDataFunctions.GetMiscData(setDocQuery, eData.db_name, out query, true);
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "All Testing Steps not completed for SerialNo :" + SerialNo, LANRERIASubErrorCode.Ok));
                }
            }
            // At least one burning record for the serial that is not marked as TRC fail must
            // exist.
            setDocQuery = " Select Top 1 ID " 
                            + " From MobPrdEtIMEAndSerialBurningDetail " 
                            + " Where ItemSerialNo = '" + serialNoSql + "' and IsNull(TRCFail, 0) = " + LANRERIAMobTRCStatus.TRCPass.GetHashCode() + " limit 1";

            ds = FWDataFunctions.GetMiscData(setDocQuery, eData.db_name, out query, true);
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Burning not completed for SerialNo :" + SerialNo, LANRERIASubErrorCode.Ok));
            }

            // This check runs only when the division setup enables bin QC. The serial must be in a
            // bin, and that bin's carton number must have a quality control record.
            if (LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(eData, out query).Production.UseBinQC == LANRERIAYesNo.Yes)
            {
                setDocQuery = " Select BD.ID, QC.ID as QCID" 
                             + " From MobPrdEtBinCreationDetail BD " 
                             + " LEFT OUTER JOIN MobPrdEtMobileProduction B ON B.ID = BD.VID "
                             + " LEFT OUTER JOIN MobPrdEtMobileProduction QC ON (QC.CartonNo = B.CartonNo And QC.VType = " + LANRERIAMenuMaster.ERPQualityControl.GetHashCode() +") " 
                               + " Where BD.SerialNo = '" + serialNoSql + "'";

                ds = FWDataFunctions.GetMiscData(setDocQuery, eData.db_name, out query, true);
                if (LANRERIAValidateData.IsValidDataSet(ds))
                {
                    // Only the first matching row is inspected. A missing QC row leaves QCID null
                    // through the outer join, it converts to Guid.Empty, and QC is reported as
                    // pending.
                    if (LANRERIAConvert.ToGuid(ds.Tables[0].Rows[0]["QCID"]) == Guid.Empty)
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Bin QC is Pending", LANRERIASubErrorCode.Ok));
                    }
                }
                else
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "SerialNo. '" + SerialNo + "' not in Bin Creation.", LANRERIASubErrorCode.Ok));
                }
            }

            // Any finishing record with an item for this serial that is not TRC failed means child
            // parts were already scanned, so the serial counts as packed.
            setDocQuery = " Select P.ID, P.ItemID, MstItem.Name as ItemName, P.SubItemID, MstSubItem.Name as SubItemName" 
                            + ", P.ChildPartSerialNo, P.Sequence" 
                            + " From MobPrdEtFinishingAndPackaging P " 
                            + " Left Outer Join MstItem ON MstItem.ID = P.ItemID"
                            + " Left Outer Join MstItemsub MstSubItem on MstSubItem.ID = P.SubItemID" 
                            + " Where P.ItemSerialNo = '" + serialNoSql + "'" 
                            + " And P.ItemID IS NOT NULL " 
                            + " And ISNULL(P.TRCFail,0) = " + LANRERIAMobTRCStatus.TRCPass.GetHashCode() + ""
                            + " Order by P.Sequence";

            ds = FWDataFunctions.GetMiscData(setDocQuery, eData.db_name, out query, true);
            if (LANRERIAValidateData.IsValidDataSet(ds))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Already Packed following SerialNo : " + SerialNo, LANRERIASubErrorCode.Ok));
            }

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                LANRERIAMobileProdChildPartDetail childPartDetail = new LANRERIAMobileProdChildPartDetail();
                childPartDetail.Item.name = LANRERIAConvert.ToString(dr["ItemName"]);
                childPartDetail.Item.id = LANRERIAConvert.ToString(dr["ItemID"]);
                childPartDetail.SubItem.name = LANRERIAConvert.ToString(dr["SubItemName"]);
                childPartDetail.SubItem.id = LANRERIAConvert.ToString(dr["SubItemID"]);
                childPartDetail.ChildPartSerialNo = LANRERIAConvert.ToString(dr["ChildPartSerialNo"]);
                childPartDetail.Seq = LANRERIAConvert.ToInt32(dr["Sequence"]);

                SerialNoDetail.lstChildPartAlreadyScanned.Add(childPartDetail);
            }

            // SerialNoDetail is serialized into the return object's JsonDataTable. It carries the
            // resolved serial, execution order, POItemID and job card max step.
            Return.JsonDataTable = LANRERIAConvert.ClassToJson(SerialNoDetail);
            return LANRERIAWebGenericFunction.ReturnOK(Return);
        }
        #endregion
        #endregion
    }
}
