/*
 * Serves influencer-app requests: approving purchases after a stock balance check, recording
 * redeem requests, totalling earned and redeemed points, listing master data, checking a mobile
 * number before sending a registration OTP, and showing the scheme in force for an influencer's
 * territory. Every public method follows the same path. It validates its input, gets the
 * APIExtendedData from FWBusinessVerticleFunction.SetAPIDataForZennorexMassion and stops on any
 * error message, runs a raw SQL read through FWDataFunctions.GetMiscData or a write through
 * LANRERIAWebDataUtility.SetData, then wraps the outcome in a LANRERIAServiceRetObject. Caller
 * text placed in SQL goes through EscapeSqlValue or ToGuid first, and exceptions come back as
 * messages prefixed with the method name instead of being thrown.
 */
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyreZa
{
    public partial class FWBusinessVerticleService : IFWBusinessVerticleInterface
    {
        #region Influencer's Purchase Approval 
        /// <summary>
        /// Checks each approval in Info_List and queues one UpdateInfluencerPurchase write per
        /// item. Nothing is sent until every Approved item has passed its balance check, so one
        /// short item returns "Insufficient Balance" and no item is updated. Items with any other
        /// Status skip the check but are still written.
        /// </summary>
        public LANRERIAServiceRetObject ApproveInfluencerPurchase(List<InfluencerPurchase_ApprovalInfo> Info_List)
        {
            LANRERIAServiceRetObject s = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            // A null or empty list is rejected before any database context is set up. The error
            // code stays None, so only the message marks the failure.
            if (Info_List == null || !(Info_List.Count > 0))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Invalid Info_List ");
            }

            try
            {
                string errormsg = "";

                // Supplies dr.db_name for every query below; a non-blank errormsg means the
                // context could not be set up, and the method returns that text.
                APIExtendedData dr = FWBusinessVerticleFunction.SetAPIDataForZennorexMassion(out errormsg);

                if (!string.IsNullOrWhiteSpace(errormsg))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.None, errormsg);
                }


                List<SetDataInfo> setDataInfoList = new List<SetDataInfo>();

                foreach (InfluencerPurchase_ApprovalInfo item in Info_List)
                {

                    if (item.Status == LANRERIAInfluencerStatus.Approved)
                    {
                        // Starts at zero, so if the balance query returns no rows any positive Qty
                        // fails the check below.
                        double Balance = 0;

                        // Per stockist and item, sums PackQty over EtBillFile lines, adding it
                        // where VType is 22 and subtracting it for VType 25. It then subtracts the
                        // Qty already in approved (Approve_Status = 1) Inf_Influencer_Purchase
                        // rows for that stockist and item. Example: 100 on type 22, 20 on type 25
                        // and 30 already approved gives Balance 50. Only ItemIDs found in the
                        // purchase row named by PurchaseID are included.
                        string SQuery = "" +
                            @" Select B.SubPartyID, Det.ItemID, " +
                            @" Sum(Case When B.VType = 22 then Det.PackQty Else -Det.PackQty End) " +
                            @" - ISNULL((Select Sum(Qty) From Inf_Influencer_Purchase Where StockistID = B.SubPartyID And ItemID = Det.ItemID And ISNULL(Approve_Status, 0) = 1), 0) as Balance " +
                            @" from EtBillFile B " +
                            @" LEFT OUTER JOIN EtBillFileItems Det ON Det.VID = B.ID " +
                            @" Where B.VType in (22, 25) " +
                            @" And B.SubPartyID IS NOT NULL And B.SubPartyID = '" + EscapeSqlValue(item.App_UserID) + "'  " +
                            @" And Det.ItemID in (Select ItemID From Inf_Influencer_Purchase Where ID = '" + EscapeSqlValue(item.PurchaseID) + "') " +
                            @" Group By B.SubPartyID, Det.ItemID ";


                        DataSet ds_Balance = FWDataFunctions.GetMiscData(SQuery, dr.db_name, out errormsg, true);

                        if (!LANRERIAValidateData.IsNotValidDataSet(ds_Balance))
                        {
                            // Only the Balance of the first returned row is read.
                            Balance = ds_Balance.Tables[0].Rows[0]["Balance"].ToDouble();
                        }

                        // With Balance 50, a Qty of 60 stops the whole batch, while a Qty of 50
                        // passes.
                        if (Balance < item.Qty)
                        {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Insufficient Balance");
                        }

                    }

                    // The positional parameters are PurchaseID, App_UserID, Status, App_Date and
                    // Remarks, and they must stay in the order the UpdateInfluencerPurchase query
                    // expects. Status is sent as a byte through its enum hash code, which equals
                    // its integer value.
                    setDataInfoList.Add(new SetDataInfo(DatabaseType.Generic, LANRERIASetQuerySubType.UpdateInfluencerPurchase,
                         new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid, item.PurchaseID),
                        new QueryParamML(ParamTypeML.Guid, item.App_UserID),
                        new QueryParamML(ParamTypeML.byte_, item.Status.GetHashCode()),
                        new QueryParamML(ParamTypeML.DateTime, item.App_Date),
                        new QueryParamML(ParamTypeML.String, item.Remarks),

                         }));
                }


                // Writes are sent only here, after the loop, so any early return above leaves
                // every item unchanged.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(dr, setDataInfoList));

            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.None, "API: ApproveInfluencerPurchase " + System.Environment.NewLine + ex.Message.ToString());
            }

        }
        #endregion

        #region InfluencerRequestRedeem 

        /// <summary>
        /// Saves a redeem request with a new record ID, the current time, type Redeem and status
        /// Pending. No balance check is made before saving.
        /// </summary>
        public LANRERIAServiceRetObject InfluencerRequestRedeem(string ID, double RedeemPoint)
        {
            LANRERIAServiceRetObject s = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");


            // ID is converted with ToGuid, and the result must pass IsValidGUID before anything is
            // saved.
            if (!LANRERIAValidateData.IsValidGUID(ID.ToGuid()))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Invalid Influencer ID");
            }

            try
            {
                string errormsg = "";

                APIExtendedData dr = FWBusinessVerticleFunction.SetAPIDataForZennorexMassion(out errormsg);

                if (!string.IsNullOrWhiteSpace(errormsg))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.None, errormsg);
                }



                // The parameters, in order, are the new record ID, the influencer ID, the request
                // time, two null GUIDs, 0, RedeemPoint, type Redeem, status Pending and one more
                // null GUID. This order must match the SaveInfluencerPurchase query.
                LANRERIAServiceRetObject retobj = LANRERIAWebDataUtility.SetData(dr, new SetDataInfo(DatabaseType.Generic, LANRERIASetQuerySubType.SaveInfluencerPurchase,
                     new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid, System.Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Guid, ID),
                        new QueryParamML(ParamTypeML.DateTime, DateTime.Now),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.double_, 0),
                        new QueryParamML(ParamTypeML.double_, RedeemPoint),
                        new QueryParamML(ParamTypeML.byte_, LANRERIAInfluencerPurchaseTran_Type.Redeem.GetHashCode()),
                        new QueryParamML(ParamTypeML.byte_, LANRERIAApprovalStatus.Pending.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid, null),
                     }));

                return retobj;


            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.None, "API: InfluencerRequestRedeem " + System.Environment.NewLine + ex.Message.ToString());
            }

        }
        #endregion

        #region Influencer's Balance

        /// <summary>
        /// Returns one row of point totals for the influencer as JSON, or "Balance Not Found" when
        /// the read yields no usable dataset.
        /// </summary>
        public LANRERIAServiceRetObject GetInfluencerEarning(string ID)
        {
            LANRERIAServiceRetObject s = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            string errormsg = "";

            if (!LANRERIAValidateData.IsValidGUID(ID.ToGuid()))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Invalid Influencer ID");
            }

            try
            {
                APIExtendedData dr = FWBusinessVerticleFunction.SetAPIDataForZennorexMassion(out errormsg);

                if (!string.IsNullOrWhiteSpace(errormsg))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.None, errormsg);
                }

                // PointsEarned counts only approved Earn rows, while PointsRedeem counts every
                // Redeem row whatever its approval status. Redeem amounts are read from the
                // PointsEarned column too. Example: approved earns of 100 and 50, a pending earn
                // of 40 and a redeem of 30 give PointsEarned 150, PointsRedeem 30 and Balance 120.
                // ISNULL turns empty sums into 0, so an ID with no rows still gets a row of zeros.
                string SQuery = "" +
                @" Select " +
                @"	isnull(sum(case when Tran_Type = " + LANRERIAInfluencerPurchaseTran_Type.Earn.GetHashCode() + @" And Approve_Status = " + LANRERIAConvert.ToInt(LANRERIAInfluencerStatus.Approved.GetHashCode()) + @" then PointsEarned end),0) as PointsEarned, " +
                @"	isnull(sum(case when Tran_Type = " + LANRERIAInfluencerPurchaseTran_Type.Redeem.GetHashCode() + @" then PointsEarned end),0) as PointsRedeem, " +
                @"	isnull(sum(case when Tran_Type = " + LANRERIAInfluencerPurchaseTran_Type.Earn.GetHashCode() + @" And Approve_Status = " + LANRERIAConvert.ToInt(LANRERIAInfluencerStatus.Approved.GetHashCode()) + @" then PointsEarned " +
                                             @" when Tran_Type = " + LANRERIAInfluencerPurchaseTran_Type.Redeem.GetHashCode() + @" then -PointsEarned end),0) as Balance " +
                @" from Inf_Influencer_Purchase " +
                @"  where Inf_ID = '" + ID.ToGuid() + @"'";



                DataSet ds_Details = FWDataFunctions.GetMiscData(SQuery, dr.db_name, out errormsg, true);

                // An aggregate without GROUP BY yields a row even for an unknown ID, so this
                // branch covers a failed or empty result from GetMiscData.
                if (LANRERIAValidateData.IsNotValidDataSet(ds_Details))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Balance Not Found");
                }
                else
                {
                    s.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds_Details.Tables[0]);
                }



                return LANRERIAWebGenericFunction.ReturnOK(s);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.None, "API: GetInfluencerEarning " + System.Environment.NewLine + ex.Message.ToString());
            }
        }
        #endregion

        #region

        /// <summary>
        /// Fetches a master list for the mobile menu through FWListFunction.GetMaterListData, with
        /// the supporting, SEC-order and ERP-API flags all false.
        /// </summary>
        public LANRERIAServiceRetObject ShortListForInfluencerApp(LANRERIAMasterListType ListType, LANRERIAMasterListSubType ListSubType, string ID)
        {

            // ListType None and a null ID are rejected before any database work.
            if (ListType == LANRERIAMasterListType.None) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ListType")); }
            if (ID == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID")); }

            LANRERIAServiceRetObject s = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            bool IsEnableSupporting = false; bool IsSECOrder = false; bool IsERP_API = false;


            try
            {

                string errormsg = string.Empty;

                APIExtendedData dr = FWBusinessVerticleFunction.SetAPIDataForZennorexMassion(out errormsg);
                if (!string.IsNullOrWhiteSpace(errormsg))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.None, errormsg);
                }


                DataSet dataset = FWListFunction.GetMaterListData(dr, ListType, ListSubType, LANRERIAMenuMaster.Mobile, ID, "", IsEnableSupporting, "", IsSECOrder, false, null, IsERP_API, out errormsg);
                if (!string.IsNullOrWhiteSpace(errormsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, errormsg));
                }

                // With no rows, the dataset's schema is written instead, so the caller still
                // receives the column layout.
                if (dataset.Tables[0].Rows.Count > 0)
                {
                    s.JsonDataTable = LANRERIAConvert.DataTableToJSon(dataset.Tables[0]);
                }
                else
                {
                    s.WriteDatasetSchema(dataset);
                }


                return LANRERIAWebGenericFunction.ReturnOK(s);


            }
            catch (Exception ex)
            {

                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, "API: ShortList, ListType: " + ListType + " " + ex.Message));
            }

        }

        #endregion


        #region Verify Influencer Registration 
        /// <summary>
        /// Refuses a mobile number that is already registered. Otherwise it sends a registration
        /// OTP and returns that OTP in JsonDataTable.
        /// </summary>
        public LANRERIAServiceRetObject Verify_Influncer_Registration(string UserName, string MobileNo, string Email)
        {

            LANRERIAServiceRetObject s = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            string errormsg = "";

            // UserName must be non-blank and MobileNo must pass IsValidMobileNo before the
            // database is touched.
            if (string.IsNullOrWhiteSpace(UserName))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: UserName");
            }

            if (!LANRERIAValidateData.IsValidMobileNo(MobileNo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Invalid Mobile No");
            }



            try
            {


                APIExtendedData dr = FWBusinessVerticleFunction.SetAPIDataForZennorexMassion(out errormsg);

                if (!string.IsNullOrWhiteSpace(errormsg))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.None, errormsg);
                }


                // Any Inf_Influencer_Master row with this MobileNo blocks registration, and the
                // error message names that row's Name.
                string ssql = @" Select top 1 Name, MobileNo " +
                                @" from Inf_Influencer_Master " +
                                @" where MobileNo = '" + EscapeSqlValue(MobileNo) + "' ";


                DataSet dt_Details = FWDataFunctions.GetMiscData(ssql, dr.db_name, out errormsg, true);

                if (!LANRERIAValidateData.IsNotValidDataSet(dt_Details))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Mobile No.: " + MobileNo + " Already register with " + LANRERIAConvert.ToString(dt_Details.Tables[0].Rows[0]["Name"]) + ".");
                }

                // SendOTP returns the OTP it generated; a non-blank errormsg means sending failed,
                // and no OTP is returned to the caller.
                string otp = LANRERIAWebEmailUtility.SendOTP(MobileNo, dr, "", UserName, FCAOTPType.InfluencerResgistration, out errormsg);

                if (!string.IsNullOrWhiteSpace(errormsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, errormsg));
                }


                // The OTP string itself is serialized into JsonDataTable for the caller.
                s.JsonDataTable = LANRERIAConvert.ClassToJson(otp);

                return LANRERIAWebGenericFunction.ReturnOK(s);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.None, "API: Verify_Influncer_Registration " + System.Environment.NewLine + ex.Message.ToString());
            }

        }


        #endregion

        #region DisplayInfluencer_Scheme
        /// <summary>
        /// Returns Qty and Rate for every scheme row of the influencer's territory that carries the
        /// latest Edate not later than today.
        /// </summary>
        public LANRERIAServiceRetObject DisplayInfluencer_Scheme(string ID)
        {
            LANRERIAServiceRetObject s = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            string errormsg = "";
            if (!LANRERIAValidateData.IsValidGUID(ID.ToGuid()))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Invalid Influencer ID");
            }



            try
            {
                APIExtendedData dr = FWBusinessVerticleFunction.SetAPIDataForZennorexMassion(out errormsg);

                if (!string.IsNullOrWhiteSpace(errormsg))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.None, errormsg);
                }

                // The territory comes from the influencer's master row. The inner query takes the
                // greatest Edate on or before today, with DateAdd and DateDiff dropping the time
                // part. Example: Edates on the 1st and the 15th, with today the 10th, select the
                // 1st. A scheme dated later than today is never chosen.
                string SQuery = "" +
                @" Select S.Qty, S.Rate " +
                @" from inf_scheme S " +
                @" Where S.Edate = (Select Max(Edate) From inf_scheme Where TerritoryID = S.TerritoryID And Edate <= DateAdd(D,0,DateDiff(D,0,convert(datetime,'" +
                DateTime.Now + @"',103)))) " +
                @"  And S.TerritoryID = (select top 1 TerritoryID from Inf_Influencer_Master where ID = '" + ID.ToGuid() + @"' ) ";



                DataSet ds_Details = FWDataFunctions.GetMiscData(SQuery, dr.db_name, out errormsg, true);

                // No scheme for the territory, or an influencer with no master row, leads to
                // "Scheme not found".
                if (LANRERIAValidateData.IsNotValidDataSet(ds_Details))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Scheme not found");
                }
                else
                {
                    s.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds_Details.Tables[0]);
                }



                return LANRERIAWebGenericFunction.ReturnOK(s);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.None, "API: DisplayInfluencer_Scheme " + System.Environment.NewLine + ex.Message.ToString());
            }

        }

        #endregion

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; for
        /// example, it's becomes it''s. Non-string values are converted with Convert.ToString
        /// first.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

    }

}
