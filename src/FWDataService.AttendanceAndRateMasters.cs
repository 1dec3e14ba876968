/*
 * Exposes service endpoints for gift voucher and prepaid card lookup, employee attendance marking,
 * leave balance closing, recurring journal listing, and saving or displaying process rate,
 * printing press cartage, function and item tariff masters. Nearly every endpoint follows the same
 * path. It checks its arguments, then gets APIExtendedData from GetExtendedData and returns retobj
 * as-is when that yields null. It then reads through GetData or writes through SetData and wraps
 * the outcome in ReturnWithQuery. Display endpoints turn rows into info objects and put them into
 * JsonDataTable as JSON. Save endpoints hand the work to FWSaveDisplayMasterFunction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;
using System.Web;
using System.Net;
using System.Net.Mime;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using CR2emb;

namespace SyreZa
{
    public partial class FWDataService
    {
        /// <summary>
        /// Returns amount, balance, validity and issue status for one card number. It can be
        /// narrowed to cards mapped to a given store and/or brand.
        /// </summary>
        public LANRERIAServiceRetObject GetGiftVoucherDetail(string cardNo, LANRERIAMenuMaster entryType, string StoreID, string BrandID, string VoucherID, string VoucherDate)
        {
            // A blank card number is rejected before any lookup.
            if (string.IsNullOrWhiteSpace(cardNo))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: cardNo"));
            }
            string storebranchQuery = string.Empty;
            // GiftVoucher selects the gift voucher mapping types, and every other entry type falls
            // back to the prepaid card mappings.
            var queryMpSto = entryType == LANRERIAMenuMaster.GiftVoucher ? LANRERIAMappingType.GiftVoucherVsStore : LANRERIAMappingType.PrepaidCardVsStore;
            var queryMpBra = entryType == LANRERIAMenuMaster.GiftVoucher ? LANRERIAMappingType.GiftVoucherVsBrand : LANRERIAMappingType.PrepaidCardVsBrand;
            
            // A store or brand value that converts to Guid.Empty adds no filter for that
            // dimension.
            var storeGuid = LANRERIAConvert.ToGuid(StoreID);
            var brandGuid = LANRERIAConvert.ToGuid(BrandID);
            // The store filter keeps cards whose VID appears as ID1 in MapCommon for this store
            // and mapping type. The "D" format writes the GUID in hyphenated form. When both
            // filters apply, they are joined with AND.
            if (storeGuid != Guid.Empty)
                storebranchQuery += " And POSEtGVPrepaidCardSNo.VID IN (Select ID1 From MapCommon Where Type = " + queryMpSto.GetHashCode() + " and ID2 = '" + storeGuid.ToString("D") + "') ";
            if (brandGuid != Guid.Empty)
                storebranchQuery += " And POSEtGVPrepaidCardSNo.VID IN (Select ID1 From MapCommon Where Type = " + queryMpBra.GetHashCode() + " and ID2 = '" + brandGuid.ToString("D") + "') ";
           
            // retobj is handed to GetExtendedData, and when that returns null, retobj is returned
            // as the response.
            var retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            try
            {
                var _apiData = APIExtendedData.GetExtendedData(retobj);
                if (_apiData == null)
                    return FWUtilityFunction.ReturnWithQuery(retobj);

                var errorString = string.Empty;
                // The store/brand filter text goes in as the third query argument, after the card
                // number and the entry type's integer value.
                var ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectGiftVoucherDetail, _apiData.db_name, new Object[] { cardNo, entryType.GetHashCode(), storebranchQuery }, false, out errorString, true);
                if (!string.IsNullOrWhiteSpace(errorString))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, errorString));
                // An unknown card, or one filtered out by store or brand, gives NoDBData with an
                // empty message.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoDBData, ""));
                }
                // This second query, with the card and VoucherID, decides Issued and Redim below.
                var dsIssued = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectIsValidGV, _apiData.db_name, new Object[] { cardNo, VoucherID }, false, out errorString, true);
                // Only the first row of the first table is read. Any further matches are ignored.
                var row = ds.Tables[0].Rows[0];
                var response = new LANRERIAGiftVoucherDetail();
                response.Amount = LANRERIAConvert.ToDouble(row["Amount"]);
                response.Balance = LANRERIAConvert.ToDouble(row["Balance"]);
                response.ValidFrom = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(row["ValidFrom"]));
                response.ValidUpto = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(row["ValidUpto"]));
                response.CardSalesDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(row["CardSalesDate"]));
                response.ValidFromDays = LANRERIAConvert.ToInt32(row["ValidFromDays"]);
                response.ValidUptoDays = LANRERIAConvert.ToInt32(row["ValidUptoDays"]);
                // The stored integers are cast straight to CardValidityType, with no range check.
                response.ValidFromType = (CardValidityType)LANRERIAConvert.ToInt32(row["ValidFromType"]);
                response.ValidUptoType = (CardValidityType)LANRERIAConvert.ToInt32(row["ValidUptoType"]);
                // Issued is true only when the issue query returned data, and Redim comes from its
                // first row.
                if (!LANRERIAValidateData.IsNotValidDataSet(dsIssued))
                {
                    response.Redim = LANRERIAConvert.ToInt32(dsIssued.Tables[0].Rows[0]["Redim"]);
                    response.Issued = true;
                }
                else
                {
                    response.Issued = false;
                }

                // The detail object is put into JsonDataTable as JSON before the OK result is
                // built.
                retobj.JsonDataTable = LANRERIAConvert.ClassToJson(response);
                return LANRERIAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "API: GetGiftVoucherDetail: " + ex.Message));
            }
        }



        #region MARK ATTENDENCE

        /// <summary>
        /// Records an employee's in-time or out-time, chosen by OutFlag, on the row found by
        /// GetAttendenceStatus. An in-time inserts a new row, and an out-time updates that row.
        /// </summary>
        public LANRERIAServiceRetObject MarkAttendence(string EmpID, bool OutFlag, double Longitude, double Latitude, string Location)
        {
            // EmpID must be a valid GUID string because it is used as a database GUID.
            if (!LANRERIAValidateData.IsValidGUID(EmpID))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: EmpID"));

            var retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            try
            {
                var _apiData = APIExtendedData.GetExtendedData(retobj);
                if (_apiData == null)
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                string outerrstring = string.Empty;
                // The existing attendance row for the employee, if any, decides which path below
                // is taken.
                var dsTime = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetAttendenceStatus, _apiData.db_name, new Object[] { EmpID }, false, out outerrstring, true);
                if (!string.IsNullOrWhiteSpace(outerrstring))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, outerrstring));
                // With OutFlag false, an existing status row means the in-time is already
                // recorded, so nothing is written.
                if (!OutFlag)
                {
                    // IN TIME                                
                    if (!LANRERIAValidateData.IsNotValidDataSet(dsTime))
                    {


                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "In Time Already Marked"));


                    }
                    else
                    {
                        // Without employee info, the valid in/out bounds stay at DBMinimumDate.
                        var dinValid = LANRERIAConvert.DBMinimumDate;
                        var doutValid = LANRERIAConvert.DBMinimumDate;
                        var dsEmpInfo = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetEmpInfoForMarkAttendence, _apiData.db_name, new Object[] { EmpID }, false, out outerrstring, true);
                        if (!string.IsNullOrWhiteSpace(outerrstring))
                            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, outerrstring));
                        if (!LANRERIAValidateData.IsNotValidDataSet(dsEmpInfo))
                        {
                            var rowEmp = dsEmpInfo.Tables[0].Rows[0];

                            // Only the time of day of the shift start and end is kept, moved onto
                            // today's date. Example: an SworkTime of 09:30:00 on any date becomes
                            // today at 09:30:00.
                            dinValid = LANRERIAConvert.ToDateTime(rowEmp["SworkTime"]);
                            doutValid = LANRERIAConvert.ToDateTime(rowEmp["EWorkTime"]);
                            dinValid = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, dinValid.Hour, dinValid.Minute, dinValid.Second);
                            doutValid = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, doutValid.Hour, doutValid.Minute, doutValid.Second);
                        }
                        // The new row gets a fresh ID, the employee, the current time in two
                        // datetime fields, the shift bounds, and the coordinates and location as
                        // text.
                        return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(_apiData,
                         new SetDataInfo(DatabaseType.Web, FCADBQueries.LANRERIASetQuerySubType.MarkAttendenceInTime, new QueryParamML[]{
                            new QueryParamML(ParamTypeML.GUIDDB,  Guid.NewGuid()),
                            new QueryParamML(ParamTypeML.GUIDDB,  EmpID),

                            new QueryParamML(ParamTypeML.DateTimeDB,  DateTime.Now),
                            new QueryParamML(ParamTypeML.DateTimeDB,  DateTime.Now),
                            new QueryParamML(ParamTypeML.DateTimeDB,  dinValid),
                            new QueryParamML(ParamTypeML.DateTimeDB,  doutValid),
                            new QueryParamML(ParamTypeML.String,  Longitude.ToString()),
                            new QueryParamML(ParamTypeML.String,  Latitude.ToString()),
                            new QueryParamML(ParamTypeML.String,  Location)
                                 })));




                    }
                }
                else
                {
                    // OUT TIME

                    if (LANRERIAValidateData.IsNotValidDataSet(dsTime))
                    {

                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "In Time Not Marked Till Now"));


                    }
                    else
                    {
                        // An OutDateTime other than DBMinimumDate means the out-time is already
                        // set. DBMinimumDate marks "not yet marked".
                        if (LANRERIAConvert.ToDateTime(dsTime.Tables[0].Rows[0]["OutDateTime"]) != LANRERIAConvert.DBMinimumDate)
                        {
                            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Out Time Already Marked"));
                        }
                        // The out-time updates the same row by its ID with the current time and
                        // location.
                        return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(_apiData,
                         new SetDataInfo(DatabaseType.Web, FCADBQueries.LANRERIASetQuerySubType.MarkAttendenceOutTime, new QueryParamML[]{
                            new QueryParamML(ParamTypeML.GUIDDB,  dsTime.Tables[0].Rows[0]["ID"]),
                            new QueryParamML(ParamTypeML.DateTimeDB,  DateTime.Now),
                            new QueryParamML(ParamTypeML.String,  Longitude.ToString()),
                            new QueryParamML(ParamTypeML.String,  Latitude.ToString()),
                            new QueryParamML(ParamTypeML.String,  Location)
                                 })));






                    }

                }



            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "API: SaveUserTrackingData: " + ex.Message));
            }
        }








        #endregion














        #region LEAVE MODULE API SERVICE


        /// <summary>
        /// Reads permission types from the company database named by the server configuration, not
        /// from the caller's db_name. A valid APIExtendedData is still required.
        /// </summary>
        public LANRERIAServiceRetObject GetPermissionType()
        {
            var retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            string msgLog = string.Empty;
            try
            {

                var _apiData = APIExtendedData.GetExtendedData(retobj);
                if (_apiData == null)
                    return FWUtilityFunction.ReturnWithQuery(retobj);

                var ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPermissionType, LANRERIAWebServerConfiguration.GetCompanyDBName(), new Object[] { }, false, out msgLog, true);
                if (!string.IsNullOrWhiteSpace(msgLog))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, msgLog));
                // No rows gives NoDBData. Otherwise the first table is returned as JSON as it
                // stands.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoDBData, ""));
                }
                retobj.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(retobj);

            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "API: GetPermissionType " + Environment.NewLine + ex.Message.ToString()));
            }

        }



        /// <summary>
        /// Writes one closing entry per employee and leave so that each non-zero leave balance up
        /// to the first day of the current year is brought back to zero. Only leaves with no
        /// BalTrans flag, or with Monthly applicability, are included.
        /// </summary>
        public LANRERIAServiceRetObject CloseLeaveBalance()
        {
            var retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            string msgLog = string.Empty;
            try
            {

                var _apiData = APIExtendedData.GetExtendedData(retobj);
                if (_apiData == null)
                    return FWUtilityFunction.ReturnWithQuery(retobj);



                // All closing rows written by one call share this VID.
                var vid = Guid.NewGuid();
                // The cutoff is the first day of the current year. The rows are dated on it, and
                // transactions up to it are summed.
                var vDate = new DateTime(DateTime.Now.Year, 1, 1);
                List<SetDataInfo> setInfo = new List<SetDataInfo>();
                // Balance is credits (DebitCredit 1) minus debits, in days and in amount. The
                // entry goes the other way: DebitCredit 0 when Balance is positive, else 1, with
                // the absolute values. Example: 10 days worth 5000 credited and 4 days worth 2000
                // debited give Balance 6 and amount 3000, so a debit of 6 days at Rate 500 for
                // 3000 is written. The HAVING clause drops zero balances, so Rate never divides by
                // zero. VNo is today's date as dd/mm/yyyy text.
                setInfo.Add(new SetDataInfo(DatabaseType.Web, FCADBQueries.LANRERIASetQuerySubType.ExecuteMiscQuery, new QueryParamML[]{
                     new QueryParamML(ParamTypeML.Query,
                     @" INSERT INTO [PayEtLeaveTransaction]([ID],[EmpID],[LeaveID],[VID],[VNo],[DebitCredit],[LeaveNo],[Rate],[Amount],[Vtype],[VDate],[Exclude])  " +
                    @"Select NewID(), A.EmpID, A.LeaveID, '" + vid + "', Convert(varchar(10), GetDate(), 103),  (Case When Balance > 0 then 0 else 1 end), Abs(Balance), Abs(BalanceAmount) / Abs(Balance), Abs(BalanceAmount), " + ((int)LANRERIAMenuMaster.LeaveTransaction).GetHashCode() + ", Convert(DateTime, '" + vDate + "', 103), 0 " +
                   @" From(  select T.EmpID, T.LeaveID,  Sum(Case When DebitCredit = 1 then LeaveNo Else - LeaveNo End) as Balance,  Sum(Case When DebitCredit = 1 then Amount Else - Amount End) as BalanceAmount  from PayEtLeaveTransaction T  LEFT OUTER JOIN PayMstLeave ON PayMstLeave.ID = T.LeaveID  Where T.VDate <= Convert(DateTime, '" + vDate + "', 103)  And(ISNULL(PayMstLeave.BalTrans, 0) = 0 OR ISNULL(PayMstLeave.Applicable, 0) = " + LANRERIALeaveApplicable.Monthly.GetHashCode() + ")  Group By T.EmpID, T.LeaveID  Having Sum(Case When DebitCredit = 1 then LeaveNo Else - LeaveNo End) <> 0  ) as A ")
                     }));

                // The whole close runs as a single INSERT…SELECT through SetData.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(_apiData, setInfo));

            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }
        }


        #endregion






        #region ACCOUNTING JOURNAL MODULE

        /// <summary>
        /// Lists the recurring journals due on the given date. It answers only for users allowed
        /// recurring posting, in the current division, and on branches the user is mapped to.
        /// </summary>
        public LANRERIAServiceRetObject GetRecurringJournalOccurs(string Date)
        {
            var retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            string msgLog = string.Empty;
            try
            {
                var _apiData = APIExtendedData.GetExtendedData(retobj);
                if (_apiData == null)
                    return FWUtilityFunction.ReturnWithQuery(retobj);
                // Users without AllowRecurringPosting get NoDBData and an empty message, the same
                // as when nothing is found.
                var granted = LANRERIAWebServiceStaticData.GetUserMasterInfo(_apiData, out msgLog).Authorization.AllowRecurringPosting == FCAIntUtility.FCAYesNo.Yes;
				if (!granted)
				{
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoDBData, ""));
				}

				string branchquery = string.Empty;
				// Users outside the default user group only see journals whose BranchID is mapped
				// to them as User_Vs_Branch in MapUserData.
				if (LANRERIAWebServiceStaticData.GetUserMasterInfo(_apiData, out msgLog).Basic.UserGroupID != LANRERIAGuidConstants.DefUserGroupID.ToString())
				{
					branchquery += " And Exists (Select ID From MapUserData Where UserID = '" + LANRERIAWebServiceStaticData.GetUserMasterInfo(_apiData, out msgLog).Basic.ID + "' And Type = " + LANRERIAUserVsAllowedMaster.User_Vs_Branch.GetHashCode() + " And MapMasterID = EtRecurringJournal.BranchID)";
					if (!string.IsNullOrWhiteSpace(msgLog))
						return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, msgLog));
				}

				// The division filter always applies, whatever the user group.
				branchquery += " And EtRecurringJournal.DivisionID = '" + _apiData.division_id + "'";

				// The date string is converted before use, and the combined branch and division
				// filter goes in as the second query argument.
				var qryDate = LANRERIAConvert.ToDateTimeFromString(Date);
                var ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectRecurringJournalForTheDay, _apiData.db_name, new Object[] { qryDate, branchquery }, false, out msgLog, true);
                if (!string.IsNullOrWhiteSpace(msgLog))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, msgLog));
                retobj.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(retobj);

            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "API: GetRecurringJournalOccursToday " + Environment.NewLine + ex.Message.ToString()));
            }

        }
        #endregion




        #region PROCESS RATE MASTER
        /// <summary>
        /// Checks for a list and a session, then hands saving of the rates for one effective date
        /// and operation to FWSaveDisplayMasterFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ProcessRateMaster(string EffectiveFrom, string OperationID, List<LANRERIAWebProcessRateDetailInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            var retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            var _apiData = APIExtendedData.GetExtendedData(retobj);
            if (_apiData == null)
                return FWUtilityFunction.ReturnWithQuery(retobj);
            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_ProcessRateMaster(_apiData, EffectiveFrom, OperationID, info_list));

        }

        /// <summary>
        /// Returns the rates stored for one effective date and operation. Null arguments are
        /// rejected, but empty strings are passed through to the query.
        /// </summary>
        public LANRERIAServiceRetObject Display_ProcessRateMaster(string EffectiveFrom, string OperationID)
        {
            if (EffectiveFrom == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: EffectiveFrom"));
            if (OperationID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: OperationID"));
            var querystr = string.Empty;
            var retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            try
            {
                var _apiData = APIExtendedData.GetExtendedData(retobj);
                if (_apiData == null)
                    return FWUtilityFunction.ReturnWithQuery(retobj);

                var ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayProcessRateMasterNew, _apiData.db_name, new Object[] { EffectiveFrom, OperationID }, false, out querystr, true);
                if (!string.IsNullOrWhiteSpace(querystr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, querystr));
                // An empty result gives an OK status with the text "Data Not Exist" rather than
                // NoDBData.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Data Not Exist"));
                }
                var responselist = new List<LANRERIAWebProcessRateDetailInfo>();
                // Each row becomes a party (ID and Name), its Rate and its ConsumableInclusive
                // flag, in the order the query returned them.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    var response = new LANRERIAWebProcessRateDetailInfo();
                    response.Party.SetValue(LANRERIAConvert.ToString(row["ID"]), LANRERIAConvert.ToString(row["Name"]));
                    response.Rate = LANRERIAConvert.ToDouble(row["Rate"]);
					response.ConsumableInclusive = LANRERIAConvert.ToBoolean(row["ConsumableInclusive"]);

					responselist.Add(response);
                }

                retobj.JsonDataTable = LANRERIAConvert.ClassToJson(responselist);
                return LANRERIAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }

        }

        #endregion
        #region Printing Press Cartage Rate Master

        /// <summary>
        /// Checks for a list and a session, then hands the cartage rate list to
        /// FWSaveDisplayMasterFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_PrintingPressCartageRate(List<LANRERIAWebPrintingPressCartageRateDetailInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            var retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            var _apiData = APIExtendedData.GetExtendedData(retobj);
            if (_apiData == null)
                return FWUtilityFunction.ReturnWithQuery(retobj);
            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_PrintingPressCartageRate(_apiData, info_list));

        }

        /// <summary>
        /// Returns every printing press with its cartage rate, and takes no filter.
        /// </summary>
        public LANRERIAServiceRetObject Display_PrintingPressCartageRate()
        {
            var querystr = string.Empty;
            var retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            try
            {
                var _apiData = APIExtendedData.GetExtendedData(retobj);
                if (_apiData == null)
                    return FWUtilityFunction.ReturnWithQuery(retobj);

                var ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPrintingPressRateAllNew, _apiData.db_name, new Object[] { }, false, out querystr, true);
                if (!string.IsNullOrWhiteSpace(querystr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, querystr));
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Data Not Exist"));
                }
                var responselist = new List<LANRERIAWebPrintingPressCartageRateDetailInfo>();
                // Each row's ID and Name fill Press, and Rate is read as a double.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    var response = new LANRERIAWebPrintingPressCartageRateDetailInfo();
                    response.Press.SetValue(LANRERIAConvert.ToString(row["ID"]), LANRERIAConvert.ToString(row["Name"]));
                    response.Rate = LANRERIAConvert.ToDouble(row["Rate"]);
                    responselist.Add(response);
                }

                retobj.JsonDataTable = LANRERIAConvert.ClassToJson(responselist);
                return LANRERIAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }

        }
        #endregion






        #region FUNCTION MASTER 

        /// <summary>
        /// Checks for a list and a session, then hands the function master list to
        /// FWSaveDisplayMasterFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_FunctionMaster(List<LANRERIAWebFunctionMasterInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            var retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            var _apiData = APIExtendedData.GetExtendedData(retobj);
            if (_apiData == null)
                return FWUtilityFunction.ReturnWithQuery(retobj);
            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_FunctionMaster(_apiData, info_list));
        }



        /// <summary>
        /// Returns every function master entry with its code, names, inactive flag, mapped
        /// departments and common master fields.
        /// </summary>
        public LANRERIAServiceRetObject Display_FinctionMaster()
        {

            var retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            var output = string.Empty;
            try
            {
                var _apiData = APIExtendedData.GetExtendedData(retobj);
                if (_apiData == null)
                    return FWUtilityFunction.ReturnWithQuery(retobj);

                // The shared master table is filtered by the FunctionMaster menu type's integer
                // value.
                var ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstCommon,  _apiData.db_name, new Object[] { ((int)LANRERIAMenuMaster.FunctionMaster).GetHashCode() }, false, out output, true);
                if (!string.IsNullOrWhiteSpace(output))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, output));
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Data Not Exist"));
                }
                var responselist = new List<LANRERIAWebFunctionMasterInfo>();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    var response = new LANRERIAWebFunctionMasterInfo();
                    response.CommonInfo.ID = LANRERIAConvert.ToString(row["ID"]);
                    // Code fills itself from the whole row, not from a single column.
                    response.CommonInfo.Code.Display(row);
                    response.CommonInfo.Name = LANRERIAConvert.ToString(row["Name"]);
                    response.CommonInfo.FLName = LANRERIAConvert.ToString(row["FLName"]);
					response.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(row["Inactive"]);
					// Each function's department IDs are read from the FunctionVsDepartment
					// mapping, one extra read per row.
					response.UnderDepartmentIDs = FWDataFunctions.GetCommonMappingString(_apiData, response.CommonInfo.ID, LANRERIAMappingType.FunctionVsDepartment, out output);
                    // An error on any row abandons the whole list, and only the message is
                    // returned.
                    if (!string.IsNullOrWhiteSpace(output))
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, output));
                    LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(_apiData, response.CommonInfo, out output);
                    if (!string.IsNullOrWhiteSpace(output))
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, output));
                    responselist.Add(response);
                }

                retobj.JsonDataTable = LANRERIAConvert.ClassToJson(responselist);
                return LANRERIAWebGenericFunction.ReturnOK(retobj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }


        }
        #endregion





        #region ITEM TARIFF MASTER
        /// <summary>
        /// Rejects a null tariff and checks for a session, then hands the tariff to
        /// FWSaveDisplayMasterFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ItemTariff(LANRERIAWebItemTariffMasterInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            var retobj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            var _apiData = APIExtendedData.GetExtendedData(retobj);
            if (_apiData == null)
                return FWUtilityFunction.ReturnWithQuery(retobj);
            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_ItemTariff(_apiData, info));

        }

        #endregion

    }
}
