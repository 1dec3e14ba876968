/*
 * Builds read-only display models for four master records (business partner sub, sub item,
 * division and state). Each method runs a named query through LANRERIAWebDataUtility.GetData and
 * reads only the first row of the first table into a typed info object. Each method first sets
 * strErrorInfo to empty. It returns null when the query reports an error text, when
 * LANRERIAValidateData rejects the data set, or when an exception is caught. Some methods need
 * extra steps: document setup lookups that supply query arguments, a second query for user
 * mappings, mapping strings, or DisplayMasterCommon to fill the shared CommonInfo fields.
 */
using LANRERIAIntUtility;
using System;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {

        #region BusinessPartnerSub
        /// <summary>
        /// Loads one sub party by ID and returns it as a single-detail
        /// LANRERIAWebBusinessPartnerSubMasterInfo. If an exception is caught, the method returns
        /// null but does not write the exception message, so strErrorInfo keeps whatever value the
        /// last call left, which may be empty.
        /// </summary>
        internal static LANRERIAWebBusinessPartnerSubMasterInfo Display_BusinessPartnerSub(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            DataSet dsDisplayBSMst = null;
            try
            {

                // The ID is the only query argument. The string error from the data layer is
                // checked before the data set itself.
                dsDisplayBSMst = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstSubParty,
                                                           apiData.db_name, new object[] { ID }, false,
                                                           out strErrorInfo, true);
                if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
                    return null;

                if (LANRERIAValidateData.IsNotValidDataSet(dsDisplayBSMst))
                    return null;

                LANRERIAWebBusinessPartnerSubMasterInfo info = new LANRERIAWebBusinessPartnerSubMasterInfo();
                // Only the first row is read. Every column named below must be present in the
                // result. A missing column makes the DataRow indexer throw, and the catch then
                // turns that into a null result.
                DataRow dr = dsDisplayBSMst.Tables[0].Rows[0];

                info.PartyID = LANRERIAConvert.ToString(dr["PartyID"]);

                LANRERIAWebBusinessPartnerSubMasterInfo.LANRERIAWebBusinessPartnerSubMasterDetailInfo detail = new LANRERIAWebBusinessPartnerSubMasterInfo.LANRERIAWebBusinessPartnerSubMasterDetailInfo();
                // The ID comes from the caller's argument, not from a row column.
                detail.CommonInfo.ID = ID;
                detail.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                detail.CommonInfo.MasterType = LANRERIAMenuMaster.frmMstSubParty;
                // The code fields are filled by Code.Display from the whole row rather than from
                // columns named here.
                detail.CommonInfo.Code.Display(dr);
                detail.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);
                detail.IDName = LANRERIAConvert.ToString(dr["IDName"]);
                detail.Territory.id = LANRERIAConvert.ToString(dr["TerritoryID"]);
                detail.Salesman.id = LANRERIAConvert.ToString(dr["SalesmanID"]);
                detail.MultiCurrency = LANRERIAConvert.ToBoolean(dr["MultiCurrency"]);
                detail.Address.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                detail.Address.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                detail.Address.Address3 = LANRERIAConvert.ToString(dr["Address3"]);
                detail.Address.PIN = LANRERIAConvert.ToString(dr["PIN"]);
                // The billing address takes both the ID and the display name of the city, state
                // and country from the row.
                detail.Address.City.id = LANRERIAConvert.ToString(dr["CityID"]);
                detail.Address.City.name = LANRERIAConvert.ToString(dr["City"]);
                detail.Address.State.id = LANRERIAConvert.ToString(dr["StateID"]);
                detail.Address.State.name = LANRERIAConvert.ToString(dr["State"]);
                detail.Address.Country.id = LANRERIAConvert.ToString(dr["CountryID"]);
                detail.Address.Country.name = LANRERIAConvert.ToString(dr["Country"]);

                detail.Address.Cell = LANRERIAConvert.ToString(dr["CellNo"]);
                detail.Address.Phone = LANRERIAConvert.ToString(dr["PhoneNo"]);
                detail.Address.Fax = LANRERIAConvert.ToString(dr["Fax"]);
                detail.Address.Email = LANRERIAConvert.ToString(dr["Email"]);
                detail.Address.Latitude = LANRERIAConvert.ToString(dr["Latitude"]);
                detail.Address.Longitude = LANRERIAConvert.ToString(dr["Longitude"]);

                // The delivery address repeats the address mapping but reads the Del-prefixed
                // columns. Its names come from the DelCityName, DelStateName and DelCountryName
                // columns.
                detail.DelAddress.Address1 = LANRERIAConvert.ToString(dr["DelAddress1"]);
                detail.DelAddress.Address2 = LANRERIAConvert.ToString(dr["DelAddress2"]);
                detail.DelAddress.Address3 = LANRERIAConvert.ToString(dr["DelAddress3"]);
                detail.DelAddress.PIN = LANRERIAConvert.ToString(dr["DelPIN"]);
                detail.DelAddress.City.id = LANRERIAConvert.ToString(dr["DelCityID"]);
                detail.DelAddress.State.id = LANRERIAConvert.ToString(dr["DelStateID"]);
                detail.DelAddress.Country.id = LANRERIAConvert.ToString(dr["DelCountryID"]);

                detail.DelAddress.City.name = LANRERIAConvert.ToString(dr["DelCityName"]);
                detail.DelAddress.State.name = LANRERIAConvert.ToString(dr["DelStateName"]);
                detail.DelAddress.Country.name = LANRERIAConvert.ToString(dr["DelCountryName"]);

                detail.DelAddress.Cell = LANRERIAConvert.ToString(dr["DelCellNo"]);
                detail.DelAddress.Phone = LANRERIAConvert.ToString(dr["DelPhoneNo"]);
                detail.DelAddress.Fax = LANRERIAConvert.ToString(dr["DelFax"]);
                detail.DelAddress.Email = LANRERIAConvert.ToString(dr["DelEmail"]);

                detail.MappingCode = LANRERIAConvert.ToString(dr["MappingCode"]);
                detail.Statutory.PANNo = LANRERIAConvert.ToString(dr["PANNo"]);
                detail.Statutory.GSTIN = LANRERIAConvert.ToString(dr["GSTIN"]);
                // The GST effective date is kept as a string produced by ToDateTimeString, not as
                // a DateTime.
                detail.Statutory.GSTEffectiveFrom = LANRERIAConvert.ToDateTimeString(dr["GSTEffectiveFrom"]);

                // The credit limits are read as doubles, and the day counts as Int32.
                detail.Commercial.CreditLimit = LANRERIAConvert.ToDouble(dr["CreditLimit"]);
                detail.Commercial.MaxCredit = LANRERIAConvert.ToDouble(dr["MaxCredit"]);
                detail.Commercial.CreditDays = LANRERIAConvert.ToInt32(dr["CreditDays"]);
                detail.Commercial.GracePeriod = LANRERIAConvert.ToInt32(dr["GracePeriod"]);
                detail.Commercial.PriceCategory.id = LANRERIAConvert.ToString(dr["PriceCategoryID"]);
                detail.Commercial.DiscountCategory.id = LANRERIAConvert.ToString(dr["DiscountCategoryID"]);
                detail.Commercial.BankName = LANRERIAConvert.ToString(dr["BankName"]);
                detail.Commercial.Branch = LANRERIAConvert.ToString(dr["Branch"]);
                detail.Commercial.BankAcNo = LANRERIAConvert.ToString(dr["BankAcNo"]);
                detail.Commercial.SwiftCode = LANRERIAConvert.ToString(dr["SwiftCode"]);
                detail.Commercial.RTGSCode = LANRERIAConvert.ToString(dr["RTGSCode"]);
                detail.Priority.id = LANRERIAConvert.ToString(dr["PriorityID"]);

                #region UDF
                // The user-defined fields map one to one by number: UDF1 to UDF10 take Extin1 to
                // Extin10.
                detail.UDF.UDF1 = LANRERIAConvert.ToString(dr["Extin1"]);
                detail.UDF.UDF2 = LANRERIAConvert.ToString(dr["Extin2"]);
                detail.UDF.UDF3 = LANRERIAConvert.ToString(dr["Extin3"]);
                detail.UDF.UDF4 = LANRERIAConvert.ToString(dr["Extin4"]);
                detail.UDF.UDF5 = LANRERIAConvert.ToString(dr["Extin5"]);
                detail.UDF.UDF6 = LANRERIAConvert.ToString(dr["Extin6"]);
                detail.UDF.UDF7 = LANRERIAConvert.ToString(dr["Extin7"]);
                detail.UDF.UDF8 = LANRERIAConvert.ToString(dr["Extin8"]);
                detail.UDF.UDF9 = LANRERIAConvert.ToString(dr["Extin9"]);
                detail.UDF.UDF10 = LANRERIAConvert.ToString(dr["Extin10"]);
                #endregion

                detail.Transporter.id = LANRERIAConvert.ToString(dr["TransporterID"]);
                // The integer Type column is cast directly to LANRERIASubPartyType. A cast to an
                // enum does not check that the value has a named member.
                detail.SubPartyType = (LANRERIASubPartyType)LANRERIAConvert.ToInt32(dr["Type"]);
                // Each of the next three calls reassigns strErrorInfo. As a result, the check
                // after DisplayMasterCommon sees only the value left by that last call.
                detail.UnderDivisionIDs = FWDataFunctions.GetCommonMappingString(apiData, ID, LANRERIAMappingType.SubPartyUnderDivision, out strErrorInfo);
                detail.CurrencyIDs = FWDataFunctions.GetCommonMappingString(apiData, ID, LANRERIAMappingType.SubPartyCurrency, out strErrorInfo);
                // DisplayMasterCommon receives CommonInfo after its ID and MasterType are set, so
                // it can fill further shared fields for this record.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(apiData, detail.CommonInfo, out strErrorInfo);
                if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
                    return null;

                // The returned object always carries exactly one detail entry.
                info.lstDetail.Add(detail);

                return info;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region SubItem
        /// <summary>
        /// Loads one sub item with its sales and purchase rates. The two rate list IDs come from
        /// the sub-inventory document setup and are passed to the query so the row includes
        /// SalesRate and PurchaseRate. Unlike the sub-party method, the catch copies the exception
        /// message into strErrorInfo.
        /// </summary>
        internal static LANRERIAWebItemSubMasterInfo Display_SubItem(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                // GetDocumentSetup is called once for each rate list. Any error text from these
                // calls is overwritten by GetData before it is checked, and each setup value is
                // converted to a Guid.
                Guid SalesRateList = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.frmMstSubInventory, out strErrorInfo).SalesRateListToAutoUpdateFromSubItemMaster);

                Guid PurchaseRateList = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.frmMstSubInventory, out strErrorInfo).PurchaseRateListToAutoUpdateFromSubItemMaster);

                // The query arguments are passed in this order: item ID, sales rate list, purchase
                // rate list.
                DataSet dsSubItem = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstItemSub,
                                                              apiData.db_name, new object[] { ID, SalesRateList, PurchaseRateList }, false,
                                                              out strErrorInfo, true);

                if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
                    return null;

                if (LANRERIAValidateData.IsNotValidDataSet(dsSubItem))
                    return null;

                LANRERIAWebItemSubMasterInfo subItemInfo = new LANRERIAWebItemSubMasterInfo();
                // As in the other methods, only the first row is used.
                DataRow dr = dsSubItem.Tables[0].Rows[0];

                // The item ID sits on the outer info object, while all sub-item fields go into one
                // detail.
                subItemInfo.ItemID = LANRERIAConvert.ToString(dr["ItemID"]);

                LANRERIAWebItemSubMasterInfo.LANRERIAWebItemSubMasterDetail subItemDetail = new LANRERIAWebItemSubMasterInfo.LANRERIAWebItemSubMasterDetail();

                // The detail ID is read from the SubID column, not copied from the argument.
                subItemDetail.CommonInfo.ID = LANRERIAConvert.ToString(dr["SubID"]);
                subItemDetail.CommonInfo.MasterType = LANRERIAMenuMaster.frmMstSubInventory;
                subItemDetail.CommonInfo.Name = LANRERIAConvert.ToString(dr["SubName"]);
                subItemDetail.CommonInfo.Code.Prefix = LANRERIAConvert.ToString(dr["SubCodePrefix"]);
                // SubCodeNo feeds two fields: a numeric one through ToInt32 and a text one through
                // ToString.
                subItemDetail.CommonInfo.Code.Num = LANRERIAConvert.ToInt32(dr["SubCodeNo"]);
                subItemDetail.CommonInfo.Code.DirectAlphaNumericNumber = LANRERIAConvert.ToString(dr["SubCodeNo"]);
                subItemDetail.CommonInfo.Code.CombineVoucherNumber = LANRERIAConvert.ToString(dr["SubCode"]);
                subItemDetail.CommonInfo.FLName = LANRERIAConvert.ToString(dr["SubFLName"]);
                subItemDetail.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["InactiveSub"]);
                subItemDetail.Length = LANRERIAConvert.ToDouble(dr["SubItemLength"]);
                subItemDetail.Width = LANRERIAConvert.ToDouble(dr["SubItemWidth"]);
                subItemDetail.Height = LANRERIAConvert.ToDouble(dr["SubItemHeight"]);
                subItemDetail.Volume = LANRERIAConvert.ToDouble(dr["SubItemVolume"]);
                subItemDetail.Weight = LANRERIAConvert.ToDouble(dr["SubItemWeight"]);
                subItemDetail.WeightCBM = LANRERIAConvert.ToDouble(dr["SubItemWeightCBM"]);
                subItemDetail.PackVsStock = LANRERIAConvert.ToDouble(dr["PackVsStock"]);
                subItemDetail.GPackVsPack = LANRERIAConvert.ToDouble(dr["GPackVsPack"]);
                subItemDetail.MappingCode = LANRERIAConvert.ToString(dr["SubItemMappingCode"]);
                // Each SetValue call pairs an ID column with its matching name column from the
                // same row.
                subItemDetail.CorrectionFactor.SetValue(LANRERIAConvert.ToString(dr["CorrectionFactorID"]), LANRERIAConvert.ToString(dr["CorrectionFactor"]));
                subItemDetail.PackUnit.SetValue(LANRERIAConvert.ToString(dr["PackUnitIDSubItem"]), LANRERIAConvert.ToString(dr["PackUnitNameSubItem"]));
                subItemDetail.GPackUnit.SetValue(LANRERIAConvert.ToString(dr["GrandPackUnitIDSubItem"]), LANRERIAConvert.ToString(dr["GrandPackUnitNameSubItem"]));
                subItemDetail.SubItemBasedOn.SetValue(LANRERIAConvert.ToString(dr["SubItemBasedOnID"]), LANRERIAConvert.ToString(dr["SubItemBasedOnName"]));
                subItemDetail.SalesRate = LANRERIAConvert.ToDouble(dr["SalesRate"]);
                subItemDetail.PurchaseRate = LANRERIAConvert.ToDouble(dr["PurchaseRate"]);

                // RequiredENCode is true only when the column converts to exactly 1. For example,
                // 0 or 2 both give false.
                subItemDetail.RequiredENCode = LANRERIAConvert.ToInt32(dr["RequiredENCode"]) == 1 ? true : false;
                subItemDetail.ENCode = LANRERIAConvert.ToString(dr["ENCode"]);
                subItemDetail.ENCodePrefix = LANRERIAConvert.ToString(dr["ENCodePrefix"]);
                subItemDetail.ENCodeNo = LANRERIAConvert.ToInt32(dr["ENCodeNo"]);


                // The result holds a single sub-item detail.
                subItemInfo.SubItemDetail.Add(subItemDetail);

                return subItemInfo;
            }
            catch (Exception x)
            {
                strErrorInfo = x.Message;
                return null;
            }
        }

        #endregion

        #region Division
        /// <summary>
        /// Loads a company division, including its posting accounts, address and statutory numbers.
        /// A second query then collects the users mapped to it and joins their IDs into a comma
        /// string. The image bytes are returned as Base64. Any exception gives null without setting
        /// strErrorInfo.
        /// </summary>
        internal static LANRERIAWebDivisionMasterInfo Display_Division(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            DataSet dsDisplayDivisionMst = null;
            try
            {

                dsDisplayDivisionMst = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstDivision,
                                                           apiData.db_name, new object[] { ID }, false,
                                                           out strErrorInfo, true);
                if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
                    return null;

                if (LANRERIAValidateData.IsNotValidDataSet(dsDisplayDivisionMst))
                    return null;

                LANRERIAWebDivisionMasterInfo info = new LANRERIAWebDivisionMasterInfo();
                DataRow dr = dsDisplayDivisionMst.Tables[0].Rows[0];
                // The division ID and master type are set from the argument and the menu constant,
                // not from the row.
                info.CommonInfo.ID = ID;
                info.CommonInfo.MasterType = LANRERIAMenuMaster.frmMstCompanyDivision;
                // The posting GL, party and sub-party are each stored as an ID and name pair taken
                // from the same row.
                info.PostingPartyGL.SetValue(LANRERIAConvert.ToString(dr["PartyGLID"]), LANRERIAConvert.ToString(dr["PartyGLName"]));
                info.PostingParty.SetValue(LANRERIAConvert.ToString(dr["PartyID"]), LANRERIAConvert.ToString(dr["PartyName"]));
                info.PostingSubParty.SetValue(LANRERIAConvert.ToString(dr["SubPartyID"]), LANRERIAConvert.ToString(dr["SubPartyName"]));
                info.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                // The code fields are filled from the row by Code.Display.
                info.CommonInfo.Code.Display(dr);
                info.CommonInfo.FLName = LANRERIAConvert.ToString(dr["FLName"]);
                info.PrintName = LANRERIAConvert.ToString(dr["PrintName"]);
                info.Address.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                info.Address.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                info.Address.Address3 = LANRERIAConvert.ToString(dr["Address3"]);
                info.Address.City.id = LANRERIAConvert.ToString(dr["CityID"]);
                info.Address.PIN = LANRERIAConvert.ToString(dr["PIN"]);
                info.Address.State.id = LANRERIAConvert.ToString(dr["StateID"]);
                info.Address.Country.id = LANRERIAConvert.ToString(dr["CountryID"]);
                info.Address.Phone = LANRERIAConvert.ToString(dr["PhoneNo"]);
                info.Address.Cell = LANRERIAConvert.ToString(dr["CellNo"]);
                info.Address.Fax = LANRERIAConvert.ToString(dr["FaxNo"]);
                info.Address.Email = LANRERIAConvert.ToString(dr["Email"]);
                info.HomePage = LANRERIAConvert.ToString(dr["HomePage"]);
                info.EstCode = LANRERIAConvert.ToString(dr["EstCode"]);
                info.ESINo = LANRERIAConvert.ToString(dr["ESINo"]);
                info.PFNo = LANRERIAConvert.ToString(dr["PFNo"]);
                info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);

                // GetUser
                DataSet dsUsers = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.selectMapUserData,
                                                            apiData.db_name, new object[] { " And " + "MapMasterID='" + (ID ?? string.Empty).Replace("'", "''") + "'" }, false,
                                                            out strErrorInfo, true);
                // If the user query fails, the division data already read is discarded and null is
                // returned.
                if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
                    return null;

                System.Text.StringBuilder sbUserID = new System.Text.StringBuilder(string.Empty);
                // The Type filter uses the enum's GetHashCode. For an int-based enum this equals
                // its numeric value, so only rows mapped as company-division users match.
                DataRow[] drUser = dsUsers.Tables[0].Select("Type=" + LANRERIAUserVsAllowedMaster.frmMstCompanyDivision.GetHashCode());
                if (drUser != null && drUser.Length > 0)
                {
                    foreach (DataRow item in drUser)
                    {
                        // Every user ID is followed by a comma, so two users A and B give "A,B,".
                        // When no rows match, UserIDs is left untouched.
                        sbUserID.Append(item["UserID"] + ",");
                    }
                    info.UserIDs = sbUserID.ToString();
                }
                // The image column is cast with as. A DBNull or non-byte value becomes null before
                // it reaches ToBase64String.
                info.DivisionImage = LANRERIAConvert.ToBase64String(dsDisplayDivisionMst.Tables[0].Rows[0]["DivisionImage"] as Byte[]);

                return info;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region State
        /// <summary>
        /// Loads one state with its code, WayBill setting and parent country, then fills the shared
        /// fields through DisplayMasterCommon. The exception message is copied into strErrorInfo.
        /// </summary>
        internal static LANRERIAWebStateMasterInfo Display_State(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                string strFlter = "";
                // The ID is added to the filter only when it is a valid GUID. Otherwise the filter
                // stays empty and the first row of the unfiltered query result is returned.
                if (LANRERIAValidateData.IsValidGUID(ID))
                    strFlter = strFlter + " And S.ID = '" + ID + "'";

                DataSet dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstState,
                                                          apiData.db_name, new object[] { LANRERIAWebServerConfiguration.GetCompanyDBName(null), strFlter }, false,
                                                          out strErrorInfo, true);

                if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
                    return null;

                if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                    return null;

                DataRow dr = dsData.Tables[0].Rows[0];

                LANRERIAWebStateMasterInfo info = new LANRERIAWebStateMasterInfo();
                // The ID is read back from the row, because with an empty filter the returned
                // state may differ from the requested one.
                info.CommonInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
                info.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                info.CommonInfo.MasterType = LANRERIAMenuMaster.frmMstState;
                info.CommonInfo.Code.Display(dr);
                info.CommonInfo.FLName = LANRERIAConvert.ToString(dr["FLName"]);
                info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);
                info.ISID = LANRERIAConvert.ToInt32(dr["ISID"]);
                // The integer WayBill column is cast directly to LANRERIAStateWiseWayBill.
                info.WayBill = (LANRERIAStateWiseWayBill)LANRERIAConvert.ToInt32(dr["WayBill"]);
                // The parent country ID is taken from the UnderID column.
                info.CountryID = LANRERIAConvert.ToString(dr["UnderID"]);

                // DisplayMasterCommon runs after the row fields are set, and its error text alone
                // decides whether null is returned.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(apiData, info.CommonInfo, out strErrorInfo);

                if (string.IsNullOrWhiteSpace(strErrorInfo) == false)
                    return null;

                return info;
            }
            catch (Exception x)
            {
                strErrorInfo = x.Message;
                return null;
            }
        }
        #endregion

    }
}
