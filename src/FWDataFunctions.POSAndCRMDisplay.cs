/*
 * Loads saved POS, CRM and field-force documents from the database into their web display models,
 * and works out a transportation charge for sales documents. Each Display_ method runs one query
 * with the document ID as its only parameter and reads header fields from the first row. Most of
 * them then walk every row of the same table to build a detail list, so that single table carries
 * both header and detail columns. Each finishes by passing its CommonInfo to DisplayVoucherCommon
 * and returns the model only when that step reports no error. GetTransportationAmount is separate:
 * it looks up item rates, first by party and then by destination, and sums quantity times rate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;

using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        #region POS

        /// <summary>
        /// Builds a gift card or prepaid card model for ID. Vtype is stored as given and picks
        /// which mapping types supply BrandIDs and StoreIDs; any other Vtype leaves both unset. The
        /// result is null with strErrorInfo set on a query error, on an empty result, on a failure
        /// in the common display step, or on any exception.
        /// </summary>
        internal static LANRERIAWebPOSGiftVoucherInfo Display_POSGiftVoucher(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {

            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.FAILURE, "Error");

            try
            {
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPOSGVPPCard, apiData.db_name,
                    new object[] { ID }, false, out strErrorInfo);

                // A non-blank error from the query is passed through unchanged and the caller gets
                // null.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;
                // An empty or unusable data set is reported as "Data not Exist" rather than as a
                // query error, so callers can tell the two cases apart only by the message text.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }


                var ownedInfo = new LANRERIAWebPOSGiftVoucherInfo();
                // Header fields come from the first row only; the rows are walked again below for
                // the card numbers.
                DataRow dr = ds.Tables[0].Rows[0];

                ownedInfo.CommonInfo.ID = ID;
                ownedInfo.CommonInfo.VType = Vtype;
                ownedInfo.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                ownedInfo.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
                // VNo reads its own columns straight from the row instead of being assigned a
                // single converted value.
                ownedInfo.CommonInfo.VNo.Display(dr);
                ownedInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                ownedInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                ownedInfo.UnderItem.SetValue(LANRERIAConvert.ToString(dr["ItemID"]));
                ownedInfo.CommonInfo.Narration = LANRERIAConvert.ToString(dr["Remark"]);
                // The stored integer is cast directly to CardValidityType; in C# a value outside
                // the enum still casts without error.
                ownedInfo.ValidityFromType = (CardValidityType)LANRERIAConvert.ToInt32(dr["ValidFromType"]);
                ownedInfo.ValidFrom = LANRERIAConvert.ToDateTimeString(dr["ValidFrom"]);
                ownedInfo.ValidFromDays = LANRERIAConvert.ToInt32(dr["ValidFromDays"]);
                ownedInfo.ValidityUptoType = (CardValidityType)LANRERIAConvert.ToInt32(dr["ValidUptoType"]);
                ownedInfo.ValidUpto = LANRERIAConvert.ToDateTimeString(dr["ValidUpto"]);
                ownedInfo.ValidUptoDays = LANRERIAConvert.ToInt32(dr["ValidUptoDays"]);
                ownedInfo.Amount = LANRERIAConvert.ToDouble(dr["Amount"]);

                // Both mapping lookups are keyed by the document ID. Each overwrites strErrorInfo,
                // and the DisplayVoucherCommon call below overwrites it again, so only that later
                // result decides whether null is returned.
                if (ownedInfo.CommonInfo.VType == LANRERIAMenuMaster.GiftCardMaster)
                {
                    ownedInfo.BrandIDs = GetCommonMappingString(apiData,
                        ownedInfo.CommonInfo.ID, LANRERIAMappingType.GIFTCARD_COMPANY, out strErrorInfo);

                    ownedInfo.StoreIDs = GetCommonMappingString(apiData,
                        ownedInfo.CommonInfo.ID, LANRERIAMappingType.GIFTCARD_STORE, out strErrorInfo);
                }
                else if (ownedInfo.CommonInfo.VType == LANRERIAMenuMaster.PrePaidCardMaster)
                {
                    ownedInfo.BrandIDs = GetCommonMappingString(apiData,
                        ownedInfo.CommonInfo.ID, LANRERIAMappingType.PRE_PAID_CARD_COMPANY, out strErrorInfo);

                    ownedInfo.StoreIDs = GetCommonMappingString(apiData,
                        ownedInfo.CommonInfo.ID, LANRERIAMappingType.PRE_PAID_CARD_STORE, out strErrorInfo);
                }

                // Every row, the first included, adds one card entry with detailid as the id and
                // sno as the name; three rows with detailids A, B and C give three entries in row
                // order.
                foreach (DataRow drPayment in ds.Tables[0].Rows)
                {
                    ownedInfo.CardNos.Add(new IDName(
                    LANRERIAConvert.ToString(drPayment["detailid"]), LANRERIAConvert.ToString(drPayment["sno"])));
                }

                // Fills the shared voucher fields in CommonInfo from the model's authorization
                // input; the model is returned only if this reports no error.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, ownedInfo.InputFor_VoucherAuthorizationInfo(),
                    ownedInfo.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                return ownedInfo;
            }
            catch (Exception ex)
            {
                // Any exception ends as a null result carrying the exception message, including
                // the ArgumentException DataRow raises for a column name the query did not return.
                strErrorInfo = ex.Message;
                return null;
            }
        }
        /// <summary>
        /// Builds a POS customer feedback model. VType is always set to POSCustomerFeedback
        /// whatever the caller wanted, and each row of the result supplies one indicator rating.
        /// </summary>
        internal static LANRERIAWebPOSCustomerFeedbackInfo Display_POSCustomerFeedback(APIExtendedData apiData, string ID, out string strErrorInfo)
        {

            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.FAILURE, "Error");

            try
            {
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPOSCustomerFeedback, apiData.db_name,
                    new object[] { ID }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }


                var ownedInfo = new LANRERIAWebPOSCustomerFeedbackInfo();
                DataRow dr = ds.Tables[0].Rows[0];

                ownedInfo.CommonInfo.ID = ID;
                ownedInfo.CommonInfo.VType = LANRERIAMenuMaster.POSCustomerFeedback;
                ownedInfo.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                ownedInfo.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
                ownedInfo.CommonInfo.VNo.Display(dr);
                ownedInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                // Party goes through SetValue, while SubParty and Retailer below get only their id
                // assigned.
                ownedInfo.Party.SetValue(LANRERIAConvert.ToString(dr["PartyID"]));
                ownedInfo.CommonInfo.Narration = LANRERIAConvert.ToString(dr["Remark"]);

                // PartyType is a direct integer cast, so unknown stored values are kept as they
                // are rather than rejected.
                ownedInfo.PartyType = (LANRERIAWebRetailerCustomerType)LANRERIAConvert.ToInt(dr["PartyType"]);
                ownedInfo.SubParty.id = LANRERIAConvert.ToString(dr["SubPartyID"]);
                ownedInfo.Retailer.id = LANRERIAConvert.ToString(dr["RetailerID"]);
                ownedInfo.ContactPerson = LANRERIAConvert.ToString(dr["ContactPerson"]);
                ownedInfo.PhoneNo = LANRERIAConvert.ToString(dr["PhoneNo"]);
                ownedInfo.Email = LANRERIAConvert.ToString(dr["Email"]);
                ownedInfo.Designation = LANRERIAConvert.ToString(dr["Designation"]);
                // One detail per row, the header row included: the indicator id and its points,
                // converted with ToInt32.
                foreach (DataRow drrating in ds.Tables[0].Rows)
                {
                    var detail = new LANRERIAWebPOSCustomerFeedbackDetail();
                    detail.IndicatorID = LANRERIAConvert.ToString(drrating["IndicatorID"]);
                    detail.Points = LANRERIAConvert.ToInt32(drrating["Points"]);

                    ownedInfo.Detail.Add(detail);
                }

                // Fills the common voucher fields; an error here discards the built model.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, ownedInfo.InputFor_VoucherAuthorizationInfo(),
                    ownedInfo.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                return ownedInfo;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }
        #endregion

        #region CRM

        /// <summary>
        /// Builds a CRM customer complaint model with VType fixed to CRMCustomerComplaint. The
        /// party shown depends on PartyType, and each row adds one item line.
        /// </summary>
        internal static LANRERIAWebCRMCustomerComplaint Display_CRMCustomerComplaint(APIExtendedData apiData, string ID, out string strErrorInfo)
        {

            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.FAILURE, "Error");

            try
            {
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayCRMCustomerComplaint, apiData.db_name,
                    new object[] { ID }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }


                var ownedInfo = new LANRERIAWebCRMCustomerComplaint();
                DataRow dr = ds.Tables[0].Rows[0];

                ownedInfo.CommonInfo.ID = ID;
                ownedInfo.CommonInfo.VType = LANRERIAMenuMaster.CRMCustomerComplaint;
                ownedInfo.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                ownedInfo.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
                ownedInfo.CommonInfo.VNo.Display(dr);
                ownedInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                // Party is first filled from PartyID; its id is replaced below for retailer
                // complaints.
                ownedInfo.Party.SetValue(LANRERIAConvert.ToString(dr["PartyID"]));
                ownedInfo.CommonInfo.Narration = LANRERIAConvert.ToString(dr["Remark"]);
                ownedInfo.PartyType = (LANRERIAWebRetailerCustomerType)LANRERIAConvert.ToInt(dr["PartyType"]);
                ownedInfo.SubParty.id = LANRERIAConvert.ToString(dr["SubPartyID"]);
                ownedInfo.Retailer.id = LANRERIAConvert.ToString(dr["RetailerID"]);
                ownedInfo.ContactPerson = LANRERIAConvert.ToString(dr["ContactPerson"]);
                ownedInfo.PhoneNo = LANRERIAConvert.ToString(dr["PhoneNo"]);
                ownedInfo.Email = LANRERIAConvert.ToString(dr["Email"]);
                ownedInfo.Designation = LANRERIAConvert.ToString(dr["Designation"]);
                ownedInfo.Complaint = LANRERIAConvert.ToString(dr["Complaint"]);

                // For PartyType RETAILER, Party.id is taken from RetailerID; for any other type it
                // is set from PartyID again. Only the id is replaced here.
                if (ownedInfo.PartyType != LANRERIAWebRetailerCustomerType.RETAILER)
                    ownedInfo.Party.id = LANRERIAConvert.ToString(dr["PartyID"]);
                else
                    ownedInfo.Party.id = LANRERIAConvert.ToString(dr["RetailerID"]);
               
                // AssignedTo and TaskCategory get only their ids; names are not read from the row.
                ownedInfo.AssignedTo.id = LANRERIAConvert.ToString(dr["AssignedTo"]);
                ownedInfo.TaskCategory.id = LANRERIAConvert.ToString(dr["TaskCategoryID"]);

                foreach (DataRow drrating in ds.Tables[0].Rows)
                {
                    var detail = new LANRERIAWebCRMCustomerComplaintDetail();
                    // A row whose OrderItemID converts to a non-empty Guid also records that
                    // OrderItemID. Item.name is set again from ItemName a few lines below for
                    // every row, so in effect this branch only decides whether OrderItemID is
                    // filled. For example, a row with an empty Guid keeps the default OrderItemID
                    // but still gets its item name.
                    if (LANRERIAConvert.ToGuid(drrating["OrderItemID"]) != Guid.Empty)
                    {
                        detail.Item.name = LANRERIAConvert.ToString(drrating["ItemName"]);
                        detail.OrderItemID = LANRERIAConvert.ToString(drrating["OrderItemID"]);
                    }

                    // Group, subgroup, item and unit each get both a name and an id from the row,
                    // so the detail can be shown without further lookups.
                    detail.ItemGroup.name = LANRERIAConvert.ToString(drrating["ItemGroupName"]);
                    detail.ItemGroup.id = LANRERIAConvert.ToString(drrating["ItemGroupID"]);
                    detail.ItemSubGroup.name = LANRERIAConvert.ToString(drrating["ItemSubGroupName"]);
                    detail.ItemSubGroup.id = LANRERIAConvert.ToString(drrating["ItemSubGroupID"]);
                    detail.Item.name = LANRERIAConvert.ToString(drrating["ItemName"]);
                    detail.Item.id = LANRERIAConvert.ToString(drrating["ItemID"]);
                    detail.Unit.name = LANRERIAConvert.ToString(drrating["UnitName"]);
                    detail.Unit.id = LANRERIAConvert.ToString(drrating["UnitID"]);

                    ownedInfo.Detail.Add(detail);
                }

                // Fills the common voucher fields; the complaint is returned only if this step
                // reports no error.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, ownedInfo.InputFor_VoucherAuthorizationInfo(),
                    ownedInfo.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                return ownedInfo;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }

        #endregion

        #region FIELD FORCE

        /// <summary>
        /// Builds a field-force meeting expense model with VType fixed to MeetingExpense. The
        /// header includes party details and a farmer count, and each row adds one expense line.
        /// </summary>
        internal static LANRERIAWebMeetingExpenseInfo Display_MeetingExpense(APIExtendedData apiData, string ID, out string strErrorInfo)
        {

            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.FAILURE, "Error");

            try
            {
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMeetingExpense, apiData.db_name,
                    new object[] { ID }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }


                var ownedInfo = new LANRERIAWebMeetingExpenseInfo();
                DataRow dr = ds.Tables[0].Rows[0];

                ownedInfo.CommonInfo.ID = ID;
                ownedInfo.CommonInfo.VType = LANRERIAMenuMaster.MeetingExpense;
                ownedInfo.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                ownedInfo.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
                ownedInfo.CommonInfo.VNo.Display(dr);
                ownedInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                ownedInfo.Party.SetValue(LANRERIAConvert.ToString(dr["PartyID"]));
                // Here, unlike the feedback and complaint displays, SubParty and Retailer are
                // filled through SetValue rather than by assigning only the id.
                ownedInfo.SubParty.SetValue(LANRERIAConvert.ToString(dr["SubPartyID"]));
                ownedInfo.Retailer.SetValue(LANRERIAConvert.ToString(dr["RetailerID"]));
                ownedInfo.CommonInfo.Narration = LANRERIAConvert.ToString(dr["Remark"]);
                // The farmer count is read with ToInt and the village name comes from the Village
                // column.
                ownedInfo.NosOfFarmer = LANRERIAConvert.ToInt(dr["NosOfFarmer"]);
                ownedInfo.VillageName = LANRERIAConvert.ToString(dr["Village"]);
                ownedInfo.PartyType = (LANRERIAWebRetailerCustomerType)LANRERIAConvert.ToInt(dr["PartyType"]);
                
                // One expense line per row. Amount is read as stored and is not recomputed from
                // Qty times Rate, so for Qty 4 and Rate 50 the line shows whatever Amount the
                // database holds.
                foreach (DataRow drrating in ds.Tables[0].Rows)
                {
                    var detail = new LANRERIAWebMeetingExpenseDetail();
                    detail.Expense = LANRERIAConvert.ToString(drrating["Expense"]);
                    detail.Qty = LANRERIAConvert.ToDouble(drrating["Qty"]);
                    detail.Rate = LANRERIAConvert.ToDouble(drrating["Rate"]);
                    detail.Amount = LANRERIAConvert.ToDouble(drrating["Amount"]);

                    ownedInfo.Detail.Add(detail);
                }

                // Fills the common voucher fields; an error here discards the built model.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, ownedInfo.InputFor_VoucherAuthorizationInfo(),
                    ownedInfo.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                return ownedInfo;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }

        #endregion

        
        /// <summary>
        /// Builds a POS alteration delivery model. Vtype comes from the caller, only the first row
        /// is used, and the tender lines come from a separate call keyed by the document ID rather
        /// than from this query's rows.
        /// </summary>
        internal static LANRERIAWebPOSAlterationDeliveryInfo Display_POSAlterationDelivery(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {

            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.FAILURE, "Error");

            try
            {
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPOSEtAlterationDelivery, apiData.db_name,
                    new object[] { ID }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }


                var ownedInfo = new LANRERIAWebPOSAlterationDeliveryInfo();
                DataRow dr = ds.Tables[0].Rows[0];

                ownedInfo.CommonInfo.ID = ID;
                ownedInfo.CommonInfo.VType = Vtype;
                ownedInfo.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                // Counter and Godown are filled here. Branch is not read from this query, unlike
                // in the other displays.
                ownedInfo.Counter.SetValue(LANRERIAConvert.ToString(dr["CounterID"]));
                ownedInfo.CommonInfo.VNo.Display(dr);
                ownedInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                ownedInfo.Party.SetValue(LANRERIAConvert.ToString(dr["PartyID"]));
                ownedInfo.Godown.SetValue(LANRERIAConvert.ToString(dr["GodownID"]));
                ownedInfo.OrderID = LANRERIAConvert.ToString(dr["OrderID"]);
                // The ReceiveNow column feeds the ReceivedNow field.
                ownedInfo.ReceivedNow = LANRERIAConvert.ToDouble(dr["ReceiveNow"]);

                // Any error text from the tender lookup is overwritten by the DisplayVoucherCommon
                // call that follows, so only that later call decides whether null is returned.
                ownedInfo.TenderDetail = LANRERIAWebSaveDisplayCommonFunction.DisplayTenderDetail(apiData, ownedInfo.CommonInfo.ID,
                    1d, out strErrorInfo);
                
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, ownedInfo.InputFor_VoucherAuthorizationInfo(),
                    ownedInfo.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                return ownedInfo;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds a POS counter day start or close model. Vtype comes from the caller, and each row
        /// supplies one tender line with its balances and declared denominations.
        /// </summary>
        internal static LANRERIAWebPOSDayStartCloseInfo Display_POSCounterStartEnd(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {

            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.FAILURE, "Error");

            try
            {
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPOSEtCounterStartEnd, apiData.db_name,
                    new object[] { ID }, false, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }


                var ownedInfo = new LANRERIAWebPOSDayStartCloseInfo();
                DataRow dr = ds.Tables[0].Rows[0];

                ownedInfo.CommonInfo.ID = ID;
                ownedInfo.CommonInfo.VType = Vtype;
                ownedInfo.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
                ownedInfo.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                ownedInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                ownedInfo.CommonInfo.VNo.Display(dr);
                ownedInfo.Counter.SetValue(LANRERIAConvert.ToString(dr["CounterID"]));
                // The Time column becomes a date-time string in the time field, read from the
                // first row.
                ownedInfo.time = LANRERIAConvert.ToDateTimeString(dr["Time"]);
                // Every row becomes a tender line, the first included, so the header row also
                // gives the first tender's figures.
                DataRowCollection drDetails = ds.Tables[0].Rows;
                foreach (DataRow drDetail in drDetails)
                {
                    LANRERIAWebPOSDayStartCloseDetail detail = new LANRERIAWebPOSDayStartCloseDetail();
                    detail.Tender.id = LANRERIAConvert.ToString(drDetail["TenderID"]);
                    detail.GLBalance = LANRERIAConvert.ToDouble(drDetail["GLBalance"]);
                    detail.Opening = LANRERIAConvert.ToDouble(drDetail["Opening"]);
                    detail.Sales = LANRERIAConvert.ToDouble(drDetail["Sales"]);
                    detail.Payment = LANRERIAConvert.ToDouble(drDetail["Payment"]);
                    detail.Closing = LANRERIAConvert.ToDouble(drDetail["Closing"]);
                    detail.Declared = LANRERIAConvert.ToDouble(drDetail["Declared"]);
                    // TenderDetails holds denomination pairs separated by '|', each written as
                    // "denomination,count". For example, "500,2|100,5" gives two entries, (500, 2)
                    // and (100, 5). A blank string gives no denominations.
                    string tenderDetails = LANRERIAConvert.ToString(drDetail["TenderDetails"]);

                    if (!string.IsNullOrWhiteSpace(tenderDetails))
                    {
                        string[] strArr = tenderDetails.Split('|');
                        foreach (string str in strArr)
                        {
                            string[] s = str.Split(',');
                            // Pieces with fewer than two comma-separated parts, such as an empty
                            // piece after a trailing '|', are skipped. Any parts beyond the second
                            // are ignored.
                            if (s.Length < 2)
                                continue;

                            LANRERIAWebDenominationDetail denominationDetail = new LANRERIAWebDenominationDetail();

                            denominationDetail.Denomination = LANRERIAConvert.ToDouble(s[0]);
                            denominationDetail.Number = LANRERIAConvert.ToDouble(s[1]);

                            detail.Denomination.Add(denominationDetail);
                        }
                    }
                    ownedInfo.Detail.Add(detail);
                }

                // Fills the common voucher fields; an error here discards the built model.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, ownedInfo.InputFor_VoucherAuthorizationInfo(),
                    ownedInfo.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                return ownedInfo;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }
        /// <summary>
        /// Returns the transportation charge for a sales invoice or sales order. Each item is
        /// priced by a rate row found first by transporter and party, then by transporter and
        /// destination, and the result is the sum of quantity times rate. A return of 0 covers both
        /// "no charge" and failure, so callers must check strErrorInfo.
        /// </summary>
        internal static double GetTransportationAmount(APIExtendedData apiData, LANRERIAMenuMaster VType,
           LANRERIATransportationCharges TransportationChargesType, Guid TransporterID, Guid PartyID, Guid SubPartyID, Guid DestinationID, DateTime VDate,
           List<LANRERIAWebDocItemDetail> ItemDetails, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // Only sales invoices and sales orders are charged; any other document type returns 0
            // with no error.
            if (VType != LANRERIAMenuMaster.SalesInvoice && VType != LANRERIAMenuMaster.SalesOrder)
                return 0;

            // No transporter means no charge.
            if (TransporterID == Guid.Empty)
                return 0;
            // Only the ON_BILLED_QTY charge type is computed here; every other type returns 0.
            if (TransportationChargesType != LANRERIATransportationCharges.ON_BILLED_QTY)
                return 0;


            // Party-wise rates for this transporter that are valid on VDate. The ISNULL against
            // Guid.Empty lets a stored NULL SubPartyID match when the SubPartyID argument is
            // Guid.Empty. Rows are ordered by item and then newest EffectiveFrom first, so the
            // first match per item is the latest rate. SQL Server style 103 expects the date text
            // in dd/mm/yyyy form.
            DataSet ds = GetMiscData(string.Concat("Select ItemID, Rate, MinTol, MaxTol "
                                                + " From MstTransportationRatePartyItemWise "
                                                + " Where TransporterID = '", TransporterID, "' "
                                                + " And PartyID = '", PartyID, "' And ISNULL(SubPartyID, '", Guid.Empty, "') = '", SubPartyID, "' "
                                                + " And EffectiveFrom <= Convert(DateTime, '", VDate, "', 103) "
                                                + " And ValidUpto >= Convert(DateTime, '", VDate, "', 103) "
                                                + " Order By ItemID, EffectiveFrom Desc "
                                            ), apiData.db_name, out strErrorInfo);

            // A query error returns 0 with strErrorInfo set.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return 0;

            // Destination-wise rates for the same transporter and date window; the party is
            // ignored here. These are used only where the party-wise set has no row for an item.
            DataSet ds1 = GetMiscData(string.Concat("Select ItemID, Rate, MinTol, MaxTol "
                                                + " From MstTransportationRatePartyItemWise "
                                                + " Where TransporterID = '", TransporterID, "' "
                                                + " And DestinationID = '", DestinationID, "' "
                                                + " And EffectiveFrom <= Convert(DateTime, '", VDate, "', 103) "
                                                + " And ValidUpto >= Convert(DateTime, '", VDate, "', 103) "
                                                + " Order By ItemID, EffectiveFrom Desc "
                                            ), apiData.db_name, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return 0;

            // Each flag records whether its query returned usable rows.
            bool ItemInDs = !LANRERIAValidateData.IsNotValidDataSet(ds);
            bool ItemInDs1 = !LANRERIAValidateData.IsNotValidDataSet(ds1);

            // With no rates in either set, every item would be skipped, so 0 is returned at once.
            if (!ItemInDs && !ItemInDs1)
                return 0;

            double TransportationAmount = 0;

            // For each item the party-wise rate wins. The destination-wise rate is used when the
            // party-wise set is empty or has no row for that item. Items found in neither set add
            // nothing.
            foreach (LANRERIAWebDocItemDetail Detail in ItemDetails)
            {
                DataRow[] drs = null;

                if (ItemInDs)
                {
                    // DataTable.Select filters by the item id as text. Because of the ordering in
                    // the query, element 0 of the result is the rate with the latest
                    // EffectiveFrom.
                    drs = ds.Tables[0].Select("ItemID = '" + Detail.Item.id + "'");

                    if (drs == null || drs.Length == 0)
                    {
                        if (ItemInDs1)
                        {
                            drs = ds1.Tables[0].Select("ItemID = '" + Detail.Item.id + "'");
                        }
                    }
                }
                else
                {

                    if (ItemInDs1)
                    {
                        drs = ds1.Tables[0].Select("ItemID = '" + Detail.Item.id + "'");
                    }
                }

                if (drs == null || drs.Length == 0)
                    continue;

                // Invoices multiply by BilledQty and orders by DocQty. For example, BilledQty 10
                // at Rate 2.5 adds 25 to the total.
                if (VType == LANRERIAMenuMaster.SalesInvoice)
                    TransportationAmount += (Detail.BilledQty * LANRERIAConvert.ToDouble(drs[0]["Rate"]));
                else if (VType == LANRERIAMenuMaster.SalesOrder)
                    TransportationAmount += (Detail.DocQty * LANRERIAConvert.ToDouble(drs[0]["Rate"]));
            }

            // The total is the plain sum over all items, with no rounding applied.
            return TransportationAmount;
        }


    }
}
