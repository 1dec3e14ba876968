/*
 * Serves the influencer features of the service: OTP login, registration, influencer lists for a
 * retailer or employee, approval, profile display and update, the finished-goods item list, and
 * purchase recording and listing. Nearly every method first checks its input and then calls
 * SetAPIDataForZennorexMassion. The APIExtendedData it returns supplies db_name, which picks the
 * database for every query, and api_key, which selects brand filters. Reads build SQL text, run it
 * through FWDataFunctions.GetMiscData, and return the first table or a mapped object as JSON in a
 * LANRERIAServiceRetObject. Writes send positional QueryParamML arrays through
 * LANRERIAWebDataUtility.SetData. The caller's masion_user_type (INFLUENCER or ORG) decides how
 * the list queries scope their rows.
 */
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;
using LANRERIAWebUtilityLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyreZa
{
    public partial class FWBusinessVerticleService : IFWBusinessVerticleInterface
    {
        #region ---Masion Influencer---

        #region Login_Influencer  
        /// <summary>
        /// Login_Influencer
        /// </summary> 
        /// <returns></returns>
        public LANRERIAServiceRetObject Login_Influencer(string MobileNo)
        {
            // retObj is only filled and passed to ReturnOK on the success path. Every early exit
            // builds and returns its own fresh result object instead.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "Error");
            string err = "";

            #region Criteria validation
            // The mobile number is checked before any database work, so a malformed number returns
            // INVALIDINPUT without looking anyone up or sending an OTP.
            if (LANRERIAValidateData.IsValidMobileNo(MobileNo) == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.INVALIDINPUT, "InvalidInput: Invalid Mobile No");
            }
            #endregion Criteria validation

            try
            {
                // This call must come first, because db_name and api_key are used by every query
                // below. A non-blank err stops the method and is returned as the message with the
                // NONE error code.
                APIExtendedData apiObj = FWBusinessVerticleFunction.SetAPIDataForZennorexMassion(out err);
                if (!string.IsNullOrWhiteSpace(err))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, err);
                }

                // Brand keys are compared by upper-casing both the api_key string and the GUID's
                // string form, so letter case in the key does not matter. Only the two listed
                // brand keys add an Extin2 condition. Any other key leaves whr empty, and a
                // partner of any brand can match.
                string whr = "";
                if (apiObj.api_key.ToUpper() == LANRERIAGuidConstants.Masion_BigcemBrandID.ToString().ToUpper())
                {
                    whr += " And D.Extin2 = 'BIGCEM'";
                }
                else if (apiObj.api_key.ToUpper() == LANRERIAGuidConstants.Masion_ConcreteBrandID.ToString().ToUpper())
                {
                    whr += " And D.Extin2 = 'CGGOLD'";
                }

                // Single quotes are doubled so the number can sit inside a quoted SQL literal; for
                // example, 98'7 becomes 98''7. The same escaped value is reused by the employee
                // fallback lookup.
                string safeMobileNo = MobileNo.Replace("'", "''");
                // top 1 keeps a single partner row even when several rows share the CellNo. The
                // joins are left outer, so a partner with no city, state, territory or country is
                // still returned, with null names for those joins. D.Email is aliased EmailID
                // because the mapping below reads EmailID.
                DataSet ds = FWDataFunctions.GetMiscData("Select top 1 D.*, D.Email as EmailID, MstCity.Name as CityName, MstState.Name as StateName,MstTerritory.Name as TerritoryName,MstCountry.Name as CountryName " +
                   " from MstBusinessPartnerSub D " +
                   " left outer join MstCity on MstCity.ID = D.CityID " +
                   " left outer join MstState on MstState.ID = D.StateID " +
                   " left outer join MstTerritory on MstTerritory.ID = D.TerritoryID " +
                   " left outer join MstCountry on MstCountry.ID = D.CountryID " +
                   " where D.CellNo = '" + safeMobileNo + "' " + whr, apiObj.db_name, out err, true);

                InfluencerLoginResponse influencer_Info = new InfluencerLoginResponse();
                // A partner match takes priority and produces an INFLUENCER response with address,
                // location and bank details. Only when no partner row exists does the code fall
                // back to the employee table.
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == false)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    // The OTP is sent before the response is filled in. If SendOTP reports an
                    // error, the method returns it through ReturnWithQuery, so no login log row is
                    // written. On success, the value SendOTP returns becomes the response's OTP
                    // field.
                    var respOTP = LANRERIAWebEmailUtility.SendOTP(MobileNo, apiObj, "", LANRERIAConvert.ToString(dr["Name"]), FCAOTPType.INFLUENCERLOGIN, out err);
                    if (!string.IsNullOrWhiteSpace(err))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, err));
                    }

                    influencer_Info.UserType = LANRERIAMasionUserType.INFLUENCER;
                    influencer_Info.Influencer_Info.Influencer.name = LANRERIAConvert.ToString(dr["Name"]);
                    influencer_Info.Influencer_Info.Influencer.id = LANRERIAConvert.ToString(dr["ID"]);
                    influencer_Info.Influencer_Info.MobileNo = MobileNo;
                    influencer_Info.Influencer_Info.Email = LANRERIAConvert.ToString(dr["EmailID"]);
                    influencer_Info.Influencer_Info.BankName = LANRERIAConvert.ToString(dr["BankName"]);
                    influencer_Info.Influencer_Info.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                    influencer_Info.Influencer_Info.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                    influencer_Info.Influencer_Info.Address3 = LANRERIAConvert.ToString(dr["Address3"]);
                    influencer_Info.Influencer_Info.City.id = LANRERIAConvert.ToString(dr["CityID"]);
                    influencer_Info.Influencer_Info.City.name = LANRERIAConvert.ToString(dr["CityName"]);
                    influencer_Info.Influencer_Info.State.id = LANRERIAConvert.ToString(dr["StateID"]);
                    influencer_Info.Influencer_Info.State.name = LANRERIAConvert.ToString(dr["StateName"]);
                    influencer_Info.Influencer_Info.Country.id = LANRERIAConvert.ToString(dr["CountryID"]);
                    influencer_Info.Influencer_Info.Country.name = LANRERIAConvert.ToString(dr["CountryName"]);
                    influencer_Info.Influencer_Info.Territory.id = LANRERIAConvert.ToString(dr["TerritoryID"]);
                    influencer_Info.Influencer_Info.Territory.name = LANRERIAConvert.ToString(dr["TerritoryName"]);
                    influencer_Info.OTP = respOTP;
                    influencer_Info.Influencer_Info.BankBranchName = LANRERIAConvert.ToString(dr["BankName"]);
                    // The account number and IFSC are read from the partner columns BankAcNo and
                    // RTGSCode, whose names differ from the response fields.
                    influencer_Info.Influencer_Info.BankAccNumber = LANRERIAConvert.ToString(dr["BankAcNo"]);
                    influencer_Info.Influencer_Info.BankIFSC = LANRERIAConvert.ToString(dr["RTGSCode"]);
                }
                else
                {
                    // The employee lookup has no brand condition, so any employee with this CellNo
                    // matches whatever the api_key is. If neither table has the number, the method
                    // returns INVALIDINPUT and no OTP is sent.
                    ds = FWDataFunctions.GetMiscData("Select top 1 E.* " +
                   " from PayMstEmployee E " +
                   " where E.CellNo = '" + safeMobileNo + "' ", apiObj.db_name, out err, true);
                    if (LANRERIAValidateData.IsNotValidDataSet(ds) == true)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.INVALIDINPUT, "Mobile No.: " + MobileNo + " Not Register.");
                    }

                    DataRow dr = ds.Tables[0].Rows[0];
                    var respOTP = LANRERIAWebEmailUtility.SendOTP(MobileNo, apiObj, "", LANRERIAConvert.ToString(dr["Name"]), FCAOTPType.INFLUENCERLOGIN, out err);
                    if (!string.IsNullOrWhiteSpace(err))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, err));
                    }

                    // Employees get the ORG user type. Only their name, id, mobile number and
                    // email are set here; address, location and bank fields are not assigned.
                    influencer_Info.UserType = LANRERIAMasionUserType.ORG;
                    influencer_Info.Influencer_Info.Influencer.name = LANRERIAConvert.ToString(dr["Name"]);
                    influencer_Info.Influencer_Info.Influencer.id = LANRERIAConvert.ToString(dr["ID"]);
                    influencer_Info.Influencer_Info.MobileNo = MobileNo;
                    influencer_Info.Influencer_Info.Email = LANRERIAConvert.ToString(dr["Email"]);
                    influencer_Info.OTP = respOTP;
                }

                // whr is reset and rebuilt for the banner table. That table filters on its BrandID
                // column against api_key itself rather than on Extin2. Keys other than the two
                // brands load the banners of every brand.
                whr = "";
                if (apiObj.api_key.ToUpper() == LANRERIAGuidConstants.Masion_BigcemBrandID.ToString().ToUpper() ||
                   apiObj.api_key.ToUpper() == LANRERIAGuidConstants.Masion_ConcreteBrandID.ToString().ToUpper())
                {
                    whr = whr + " And BrandID = '" + apiObj.api_key + "'";
                }

                // Where 1=1 lets the optional " And ..." clause be appended without checking
                // whether a WHERE is already there. No banner rows is not an error; the banner
                // lists simply stay empty.
                ds = FWDataFunctions.GetMiscData("select * from Inf_MstBanner Where 1=1 " + whr, apiObj.db_name, out err, true);
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == false)
                {
                    DataRowCollection drc = ds.Tables[0].Rows;
                    foreach (DataRow dr in drc)
                    {
                        // BannerType is cast from its stored int to the enum. Each row carries
                        // three description and image pairs, and all three are always added. For
                        // example, two HOMESCREEN rows produce six offer banners. Rows of any
                        // other type are skipped. The "as byte[]" cast yields null when a column
                        // does not hold bytes.
                        Influencer_BannerType bannerType = (Influencer_BannerType)LANRERIAConvert.ToInt(dr["BannerType"]);
                        if (bannerType == Influencer_BannerType.HOMESCREEN)
                        {
                            influencer_Info.Offer_BannerList.Add(new InfluencerBanner(LANRERIAConvert.ToString(dr["BannerDesc1"]), LANRERIAConvert.ToBase64String(dr["BannerImage1"] as byte[])));
                            influencer_Info.Offer_BannerList.Add(new InfluencerBanner(LANRERIAConvert.ToString(dr["BannerDesc2"]), LANRERIAConvert.ToBase64String(dr["BannerImage2"] as byte[])));
                            influencer_Info.Offer_BannerList.Add(new InfluencerBanner(LANRERIAConvert.ToString(dr["BannerDesc3"]), LANRERIAConvert.ToBase64String(dr["BannerImage3"] as byte[])));
                        }
                        else if (bannerType == Influencer_BannerType.COMPANYPROFILE)
                        {
                            influencer_Info.CompanyProfile_BannerList.Add(new InfluencerBanner(LANRERIAConvert.ToString(dr["BannerDesc1"]), LANRERIAConvert.ToBase64String(dr["BannerImage1"] as byte[])));
                            influencer_Info.CompanyProfile_BannerList.Add(new InfluencerBanner(LANRERIAConvert.ToString(dr["BannerDesc2"]), LANRERIAConvert.ToBase64String(dr["BannerImage2"] as byte[])));
                            influencer_Info.CompanyProfile_BannerList.Add(new InfluencerBanner(LANRERIAConvert.ToString(dr["BannerDesc3"]), LANRERIAConvert.ToBase64String(dr["BannerImage3"] as byte[])));
                        }
                        else if (bannerType == Influencer_BannerType.PROMOTIONS)
                        {
                            influencer_Info.Promotion_BannerList.Add(new InfluencerBanner(LANRERIAConvert.ToString(dr["BannerDesc1"]), LANRERIAConvert.ToBase64String(dr["BannerImage1"] as byte[])));
                            influencer_Info.Promotion_BannerList.Add(new InfluencerBanner(LANRERIAConvert.ToString(dr["BannerDesc2"]), LANRERIAConvert.ToBase64String(dr["BannerImage2"] as byte[])));
                            influencer_Info.Promotion_BannerList.Add(new InfluencerBanner(LANRERIAConvert.ToString(dr["BannerDesc3"]), LANRERIAConvert.ToBase64String(dr["BannerImage3"] as byte[])));
                        }
                    }
                }

                // The login log is written after the response is built, for both user types.
                // Parameters are positional: a new row GUID, the user id, the user name,
                // DateTime.Now as the login time, then three nulls. The result of SetData is not
                // checked, so a logging failure does not stop the login.
                LANRERIAWebDataUtility.SetData(apiObj, new SetDataInfo(DatabaseType.Masion, LANRERIASetQuerySubType.SaveInfluencerLoginLog, new QueryParamML[] {
                   new QueryParamML(ParamTypeML.GUID,Guid.NewGuid(),LANRERIAWebUtilityCrypto.ENCRYPTNONE),
                   new QueryParamML(ParamTypeML.GUID,influencer_Info.Influencer_Info.Influencer.id,LANRERIAWebUtilityCrypto.ENCRYPTNONE),
                   new QueryParamML(ParamTypeML.STRING,influencer_Info.Influencer_Info.Influencer.name,LANRERIAWebUtilityCrypto.ENCRYPTNONE),
                   new QueryParamML(ParamTypeML.DATETIME,DateTime.Now,LANRERIAWebUtilityCrypto.ENCRYPTNONE),
                   new QueryParamML(ParamTypeML.DATETIME,null,LANRERIAWebUtilityCrypto.ENCRYPTNONE),
                   new QueryParamML(ParamTypeML.GUID,null,LANRERIAWebUtilityCrypto.ENCRYPTNONE),
                   new QueryParamML(ParamTypeML.DATETIME,null,LANRERIAWebUtilityCrypto.ENCRYPTNONE),
                }));

                // The whole InfluencerLoginResponse is serialized into JsonDataTable, and api_key
                // is echoed back in JsonDataTableExtn.
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(influencer_Info);
                retObj.JsonDataTableExtn = apiObj.api_key;
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                // Any exception becomes a NONE-coded result whose message is the API name, a
                // newline, and the exception message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "API: Login_Influencer " + System.Environment.NewLine + ex.Message.ToString());
            }
        }
        #endregion Login_Influencer

        #region Create_Influencer  
        /// <summary>
        /// Create_Influencer 
        /// </summary> 
        /// <returns></returns>
        public LANRERIAServiceRetObject Create_Influencer(Influencer_Info Info)
        {
            // Validation and saving are left entirely to
            // FWBusinessVerticleFunction.Create_Influencer. No API context is fetched here, and
            // its result is passed through ReturnWithQuery.
            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.Create_Influencer(Info));
        }
        #endregion Create_Influencer

        #region GetInfluencerForRetailer  
        /// <summary>
        /// GetInfluencerForRetailer
        /// </summary> 
        /// <returns></returns>
        public LANRERIAServiceRetObject GetInfluencerForRetailer(string retailer_id)
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "Error");
            string err = "";

            #region Criteria validation
            // retailer_id must convert through ToGuid to a value that IsValidGUID accepts;
            // otherwise INVALIDINPUT is returned before any context or database call.
            if (LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(retailer_id)) == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.INVALIDINPUT, "InvalidInput: retailer_id");
            }
            #endregion Criteria validation

            try
            {
                APIExtendedData apiObj = FWBusinessVerticleFunction.SetAPIDataForZennorexMassion(out err);
                if (!string.IsNullOrWhiteSpace(err))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, err);
                }
                
                string whr = "";
                string qry = "";
                // Visibility depends on the caller's user type. For INFLUENCER, the result is the
                // influencers in the retailer's territory, plus one fixed record per brand. For
                // ORG, it is the influencers in every territory mapped to the given ID through
                // MapCommon. For any other type, qry stays empty.
                if (apiObj.masion_user_type == LANRERIAMasionUserType.INFLUENCER)
                {
                    if (apiObj.api_key.ToUpper() == LANRERIAGuidConstants.Masion_BigcemBrandID.ToString().ToUpper() ||
                      apiObj.api_key.ToUpper() == LANRERIAGuidConstants.Masion_ConcreteBrandID.ToString().ToUpper())
                    {
                        whr = whr + " And I.BrandID = '" + apiObj.api_key + "'";
                    }

                    // Each of the three brand keys maps to a fixed GUID that the OR clause below
                    // always includes. The HBM key gets such a GUID but no BrandID condition,
                    // because the check above covers only two brands.
                    Guid emp_id = Guid.Empty;
                    if (apiObj.api_key.ToUpper() == LANRERIAGuidConstants.Masion_BigcemBrandID.ToString().ToUpper())
                    {
                        emp_id = LANRERIAGuidConstants.Masion_BigcemID;
                    }
                    else if (apiObj.api_key.ToUpper() == LANRERIAGuidConstants.Masion_ConcreteBrandID.ToString().ToUpper())
                    {
                        emp_id = LANRERIAGuidConstants.Masion_ConcreteID;
                    }
                    else if (apiObj.api_key.ToUpper() == LANRERIAGuidConstants.Masion_HBMBrandID.ToString().ToUpper())
                    {
                        emp_id = LANRERIAGuidConstants.Masion_HBMID;
                    }

                    // The territory comes from the first TerritoryID of the retailer's
                    // MstBusinessPartnerSub row. The brand condition sits inside the territory
                    // branch's parentheses, so it never restricts the emp_id match on the other
                    // side of the OR.
                    qry = @" Select I.ID, I.Name, I.MobileNo, I.Approve_Status " +
                        " from Inf_Influencer_Master I " +
                        " Where ((I.TerritoryID in (select top 1 TerritoryID from MstBusinessPartnerSub where ID = '" + LANRERIAConvert.ToGuid(retailer_id) + "' ) " + whr + ") " +
                        " OR I.ID in ('" + emp_id + "')) ";
                }
                else if (apiObj.masion_user_type == LANRERIAMasionUserType.ORG)
                {
                    // GetHashCode on these enums supplies their integer value to the Type
                    // comparison. ID1 holds the given ID and ID2 the mapped territories.
                    qry = @" Select I.ID, I.Name, I.MobileNo, I.Approve_Status " +
                    " from Inf_Influencer_Master I " +
                    " Where I.TerritoryID in (select ID2 From MapCommon Where Type = " + LANRERIAMappingType.EMPLOYEETERRITORY.GetHashCode() + " " +
                    " And ID1 = '" + LANRERIAConvert.ToGuid(retailer_id) + "' ) ";
                }

                // An empty result is reported as INVALIDINPUT with a "Not Found" message rather
                // than as an empty list.
                DataSet ds = FWDataFunctions.GetMiscData(qry, apiObj.db_name, out err, true);
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == true)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.INVALIDINPUT, "Not Found Influencer List");
                }

                retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "API: GetInfluencerForRetailer " + System.Environment.NewLine + ex.Message.ToString());
            }
        }
        #endregion GetInfluencerForRetailer

        #region ApproveInfluencer  
        /// <summary>
        /// ApproveInfluencer
        /// </summary> 
        /// <returns></returns>
        public LANRERIAServiceRetObject ApproveInfluencer(string approver_id,List<Influencer_ApprovalInfo> influencer_list)
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "Error");


            #region Criteria validation
            // approver_id must convert to a valid GUID and the list must hold at least one item;
            // otherwise INVALIDINPUT is returned. This method has no try block, so exceptions from
            // the calls below reach the caller.
            if (LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(approver_id)) == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.INVALIDINPUT, "InvalidInput: approver_id");
            }

            if (influencer_list == null || influencer_list.Count <= 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.INVALIDINPUT, "InvalidInput: influencer_list");
            }
            #endregion Criteria validation

            string err = "";
            APIExtendedData apiObj = FWBusinessVerticleFunction.SetAPIDataForZennorexMassion(out err);
            if (!string.IsNullOrWhiteSpace(err))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, err);
            }


            // One UpdateInfluencerStatus entry is built per list item, and all entries go to
            // SetData in a single call. Parameters are positional: influencer ID, status as int,
            // approver_id as the original string, and remark. Influencer_ID values are not
            // validated here, and duplicate items produce duplicate entries.
            List<SetDataInfo> dsi = new List<SetDataInfo>();
            foreach (Influencer_ApprovalInfo inf in influencer_list)
            {
                dsi.Add(new SetDataInfo(DatabaseType.Masion, LANRERIASetQuerySubType.UpdateInfluencerStatus, new QueryParamML[] {
                    new QueryParamML(ParamTypeML.GUID,inf.Influencer_ID,LANRERIAWebUtilityCrypto.ENCRYPTNONE),
                    new QueryParamML(ParamTypeML.INT,inf.status.GetHashCode(),LANRERIAWebUtilityCrypto.ENCRYPTNONE),
                    new QueryParamML(ParamTypeML.GUID,approver_id,LANRERIAWebUtilityCrypto.ENCRYPTNONE),
                    new QueryParamML(ParamTypeML.STRING,inf.Remark,LANRERIAWebUtilityCrypto.ENCRYPTNONE),
                }));
            }

            // SetData's result is returned directly, not wrapped by ReturnWithQuery as the other
            // write paths are.
            return LANRERIAWebDataUtility.SetData(apiObj, dsi);
        }
        #endregion ApproveInfluencer

        #region DisplayInfluencer  
        /// <summary>
        /// DisplayInfluencer  
        /// </summary> 
        /// <returns></returns>
        public LANRERIAServiceRetObject DisplayInfluencer(string ID)
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "Error");
            string err = "";

            #region Criteria validation
            // The ID must convert to a valid GUID. The converted GUID, not the raw string, is what
            // gets placed in the query.
            if (LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(ID)) == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.INVALIDINPUT, "InvalidInput: Invalid Influencer ID");
            }
            #endregion Criteria validation

            try
            {
                APIExtendedData apiObj = FWBusinessVerticleFunction.SetAPIDataForZennorexMassion(out err);
                if (!string.IsNullOrWhiteSpace(err))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, err);
                }

                // Every join is left outer, so an influencer with no city, state, country or
                // territory is still returned, with null names for those joins.
                string qry = " Select I.*, MstCity.Name as CityName, Mststate.Name as StateName, MstCountry.Name as CountryName, MstTerritory.Name as TerritoryName " +
                " from Inf_Influencer_Master I " +
                " left outer join MstCity on MstCity.ID = I.CityID " +
                " left outer join Mststate on Mststate.ID = I.stateID " +
                " left outer join MstCountry on MstCountry.ID = I.CountryID " +
                " left outer join MstTerritory on MstTerritory.ID = I.TerritoryID " +
                " Where I.ID = '" + LANRERIAConvert.ToGuid(ID) + "' ";
                DataSet ds = FWDataFunctions.GetMiscData(qry, apiObj.db_name, out err, true);
                // An ID that passes validation but matches no row gets the same message as a
                // malformed ID.
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == true)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.INVALIDINPUT, "InvalidInput: Invalid Influencer ID");
                }

                DataRow dr = ds.Tables[0].Rows[0];
                Influencer_Info inf = new Influencer_Info();
                inf.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                inf.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                inf.Address3 = LANRERIAConvert.ToString(dr["Address3"]);
                inf.MobileNo = LANRERIAConvert.ToString(dr["MobileNo"]);
                // SetValue takes the id first and the name second, for the influencer and for each
                // location pair below.
                inf.Influencer.SetValue(LANRERIAConvert.ToString(dr["ID"]), LANRERIAConvert.ToString(dr["Name"]));
                inf.Email = LANRERIAConvert.ToString(dr["EmailID"]);
                inf.City.SetValue(LANRERIAConvert.ToString(dr["CityID"]), LANRERIAConvert.ToString(dr["CityName"]));
                inf.State.SetValue(LANRERIAConvert.ToString(dr["stateID"]), LANRERIAConvert.ToString(dr["StateName"]));
                inf.Country.SetValue(LANRERIAConvert.ToString(dr["CountryID"]), LANRERIAConvert.ToString(dr["CountryName"]));
                inf.Territory.SetValue(LANRERIAConvert.ToString(dr["TerritoryID"]), LANRERIAConvert.ToString(dr["TerritoryName"]));
                inf.BankAccNumber = LANRERIAConvert.ToString(dr["BankAccNumber"]);
                inf.BankIFSC = LANRERIAConvert.ToString(dr["BankIFSC"]);
                // Column and property names differ in places: TypeOfAccount fills BankAcc_Type,
                // and the *NoAttachment columns fill the Adhar and Pan attachment fields.
                // Attachments are read as byte[] and returned as Base64 text.
                inf.BankAcc_Type = LANRERIAConvert.ToString(dr["TypeOfAccount"]);
                inf.BankAccHolderName = LANRERIAConvert.ToString(dr["BankAccHolderName"]);
                inf.BankName = LANRERIAConvert.ToString(dr["BankName"]);
                inf.BankBranchName = LANRERIAConvert.ToString(dr["BankBranchName"]);
                inf.Remarks = LANRERIAConvert.ToString(dr["Remarks"]);
                inf.AdharCardNo = LANRERIAConvert.ToString(dr["AdharCardNo"]);
                inf.PanCardNo = LANRERIAConvert.ToString(dr["PanCardNo"]);
                inf.AdharCardAttachment = LANRERIAConvert.ToBase64String(dr["AdharCardNoAttachment"] as byte[]);
                inf.CancelledChequeAttachment = LANRERIAConvert.ToBase64String(dr["CancelledChequeAttachment"] as byte[]);
                inf.PanCardAttachment = LANRERIAConvert.ToBase64String(dr["PanCardNoAttachment"] as byte[]);
                inf.ProfileAttachment = LANRERIAConvert.ToBase64String(dr["ProfileAttachment"] as byte[]);

                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(inf);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "API: DisplayInfluencer " + System.Environment.NewLine + ex.Message.ToString());
            }
        }
        #endregion DisplayInfluencer

        #region Update_Influencer_Profile  
        /// <summary>
        /// Update_Influencer_Profile
        /// </summary> 
        /// <returns></returns>
        public LANRERIAServiceRetObject Update_Influencer_Profile(Influencer_Info Info)
        {
            string err = "";
            // There is no try block here. Context errors are returned as-is. Unlike
            // Create_Influencer, the save helper receives apiObj together with Info.
            APIExtendedData apiObj = FWBusinessVerticleFunction.SetAPIDataForZennorexMassion(out err);
            if (!string.IsNullOrWhiteSpace(err))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, err);
            }

            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_Influencer(apiObj,Info));
        }
        #endregion Update_Influencer_Profile

        #region GetItemtList  
        /// <summary>
        /// GetItemtList  
        /// </summary> 
        /// <returns></returns>
        public LANRERIAServiceRetObject GetItemtList()
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "Error");
            string err = "";

            try
            {
                APIExtendedData apiObj = FWBusinessVerticleFunction.SetAPIDataForZennorexMassion(out err);
                if (!string.IsNullOrWhiteSpace(err))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, err);
                }

                string whr = "";
                // Only the two brand keys add a brand condition. ISNULL replaces a null BrandID
                // with Guid.Empty before the comparison with api_key. Other keys list items of
                // every brand.
                if (apiObj.api_key.ToUpper() == LANRERIAGuidConstants.Masion_BigcemBrandID.ToString().ToUpper() ||
                   apiObj.api_key.ToUpper() == LANRERIAGuidConstants.Masion_ConcreteBrandID.ToString().ToUpper())
                {
                    whr = whr + " And ISNULL(BrandID, '" + Guid.Empty + "') = '" + apiObj.api_key + "'";
                }

                // The list is limited to active items in the finished-goods category and sorted by
                // Name. An empty result returns INVALIDINPUT.
                string qry = "Select ID, Name, Code " +
                " from MstItem " +
                " where Inactive = 0 " +
                " And Category = " + LANRERIAItemMasterCategory.FINISHED_GOODS.GetHashCode() + whr +
                " order by Name ";
                DataSet ds = FWDataFunctions.GetMiscData(qry, apiObj.db_name, out err, true);
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == true)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.INVALIDINPUT, "Not Found Finish Item List");
                }

                retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "API: GetItemtList " + System.Environment.NewLine + ex.Message.ToString());
            }
        }
        #endregion GetItemtList  

        #region SaveInfluencer_Purchase  
        /// <summary>
        /// SaveInfluencer_Purchase  
        /// </summary> 
        /// <returns></returns>
        public LANRERIAServiceRetObject SaveInfluencer_Purchase(Influencer_Purchase Info)
        {
            // Validation and saving are done entirely by
            // FWBusinessVerticleFunction.SaveInfluencer_Purchase, and its result passes through
            // ReturnWithQuery.
            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveInfluencer_Purchase(Info));
        }
        #endregion SaveInfluencer_Purchase


        #region GetRetailerPurchase  
        /// <summary>
        /// GetRetailerPurchase 
        /// </summary> 
        /// <returns></returns>
        public LANRERIAServiceRetObject GetRetailerPurchase(string ID, string From_Date, string To_Date, LANRERIAInfluencerStatus Status)
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "Error");
            string err = "";

            #region Criteria validation
            // An invalid ID returns the NONE code with a message, whereas the other methods here
            // use INVALIDINPUT for bad input.
            if (LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(ID)) == false)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "Invalid Influencer ID");
            }
            #endregion Criteria validation

            try
            {
                APIExtendedData apiObj = FWBusinessVerticleFunction.SetAPIDataForZennorexMassion(out err);
                if (!string.IsNullOrWhiteSpace(err))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, err);
                }

                // Filters accumulate in order: from date (inclusive), to date (inclusive), status,
                // then scope. For example, only From_Date given, Status ALL and an INFLUENCER
                // caller give a VDate >= condition followed by the StockistID condition. Blank
                // dates add nothing.
                string whr = "";
                if (!string.IsNullOrWhiteSpace(From_Date))
                {
                    whr = " And Hdr.VDate >= '" + LANRERIAConvert.ToDateTimeFromString(From_Date) + "'";
                }

                if (!string.IsNullOrWhiteSpace(To_Date))
                {
                    whr = whr + " And Hdr.VDate <= '" + LANRERIAConvert.ToDateTimeFromString(To_Date) + "'";
                }

                // ALL adds no status condition. Any other status is compared as its integer value.
                if (LANRERIAInfluencerStatus.ALL != Status)
                {
                    whr = whr + " And Hdr.Approve_Status = " + LANRERIAConvert.ToInt(Status.GetHashCode());
                }

                // For INFLUENCER callers, ID is matched against the purchase's StockistID. For ORG
                // callers, the stockist's territory must be mapped to ID in MapCommon. Any other
                // user type adds no scope condition.
                if (apiObj.masion_user_type == LANRERIAMasionUserType.INFLUENCER)
                {
                    whr = whr + " and Hdr.StockistID = '" + LANRERIAConvert.ToGuid(ID) + "'";
                }
                else if (apiObj.masion_user_type == LANRERIAMasionUserType.ORG)
                {
                    whr = whr + " And Stockist.TerritoryID in (select ID2 From MapCommon Where Type = " + LANRERIAMappingType.EMPLOYEETERRITORY.GetHashCode() + 
                    " And ID1 = '" + LANRERIAConvert.ToGuid(ID) + "' ) ";
                }

                // The CASE turns Approve_Status into text: 0 Pending, 1 Approved, 2 Rejected,
                // anything else blank. Only rows whose Tran_Type equals the PURCHASE value are
                // listed.
                string qry = " Select Hdr.ID, Hdr.Inf_ID as InfluencerID, inf.Name as InfluencerName, MstItem.Name as ItemName," +       
                "Stockist.Name as StockistName,Hdr.VDate as Pur_Date,Hdr.Qty ,Hdr.PointsEarned , " +
                " (case Hdr.Approve_Status when 0 then 'Pending' when 1 then 'Approved' when 2 then 'Rejected' Else '' end) as Approve_Status, hdr.Approved_date " +
                " from Inf_Influencer_Purchase Hdr " +
                " left outer join Inf_Influencer_Master Inf on Inf.ID = Hdr.Inf_ID " +
                " left outer join MstItem on MstItem.ID = Hdr.ItemID " +
                " left outer join MstBusinessPartnerSub Stockist on Stockist.ID = Hdr.StockistID " +
                " where Hdr.Tran_Type = '" + LANRERIAInfluencerPurchaseTran_Type.PURCHASE.GetHashCode() + "' " + whr;
                DataSet ds = FWDataFunctions.GetMiscData(qry, apiObj.db_name, out err, true);
                // An empty result returns NORECORD with an empty message, unlike the INVALIDINPUT
                // used by the other list methods.
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == true)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.NORECORD, "");
                }

                retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, "API: GetRetailerPurchase " + System.Environment.NewLine + ex.Message.ToString());
            }
        }
        #endregion GetRetailerPurchase
        #endregion ---Influencer---

    }
}
